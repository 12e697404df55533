/*
 * Checks that the factory's detector reports a recommended speed for each kind of creation params,
 * null included. The test starts every detector first and then waits on each listener.
 */
using System.Threading;
using Xunit;

namespace MetaWebEx.Tests
{
	public class SpeedDetectionTests
	{
		private class Listener : IRecommendedRecordingSpeedDetectorListener
		{
			public readonly ManualResetEvent Done = new ManualResetEvent(false);

			public bool WasStarted;

			public RecordingSpeed Speed;

			public void Started()
			{
				WasStarted = true;
			}

			public void Finished(RecordingSpeed speed)
			{
				// A speed reported without a prior Started call is stored as null, so the checks
				// below fail. That makes the order Started then Finished part of the test.
				Speed = WasStarted ? speed : null;
				Done.Set();
			}
		}

		[Fact]
		public void DetectorReportsTheSpeedForItsCreationParams()
		{
			// Both empty params and null expect the speed 2.5.
			var cases = new (IRecommendedRecordingSpeedFactory.DetectorCreationParams creationParams, double speed)[]
			{
				(new IRecommendedRecordingSpeedFactory.DetectorCreationParams { PlayerId = "www.amazon.de" }, 5),
				(new IRecommendedRecordingSpeedFactory.DetectorCreationParams { PlayerId = "napster" }, 2),
				(new IRecommendedRecordingSpeedFactory.DetectorCreationParams { PlayerId = "app.rhapsody.com" }, 2),
				(new IRecommendedRecordingSpeedFactory.DetectorCreationParams { PlayerId = "deezer" }, 3),
				(new IRecommendedRecordingSpeedFactory.DetectorCreationParams { PlayerId = "amazon", PluginName = "plugin" }, 10),
				(new IRecommendedRecordingSpeedFactory.DetectorCreationParams { SitehintSourceKey = "spotify.app" }, 10),
				(new IRecommendedRecordingSpeedFactory.DetectorCreationParams(), 2.5),
				(null, 2.5),
			};
			RecommendedRecordingSpeedFactory factory = new RecommendedRecordingSpeedFactory();
			Listener[] listeners = new Listener[cases.Length];
			for (int i = 0; i < cases.Length; i++)
			{
				IRecommendedRecordingSpeedDetector detector = factory.CreateRecommendedSpeedDetector(cases[i].creationParams);
				detector.SetListener(listeners[i] = new Listener());
				// All detectors start before any wait, so they may run at the same time.
				detector.Start();
			}
			for (int i = 0; i < cases.Length; i++)
			{
				Assert.True(listeners[i].Done.WaitOne(10000));
				Assert.Equal(cases[i].speed, listeners[i].Speed.AccurateSpeed);
				// Speed must be AccurateSpeed truncated, so 2.5 gives 2.
				Assert.Equal((uint)cases[i].speed, listeners[i].Speed.Speed);
			}
		}
	}
}
