/*
 * Abstract factory that builds detectors from a settable parameter object. Dispose is a plain
 * abstract method and the class does not implement IDisposable, so a using statement cannot call
 * it.
 */
namespace MetaWebEx
{
	public abstract class IRecommendedRecordingSpeedFactory
	{
		public class DetectorCreationParams
		{
			public string PlayerId { get; set; }

			public string PluginName { get; set; }

			public string SitehintSourceKey { get; set; }
		}

		public abstract IRecommendedRecordingSpeedDetector CreateRecommendedSpeedDetector(DetectorCreationParams creationParams);

		public abstract void Dispose();
	}
}
