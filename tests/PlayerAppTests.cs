/*
 * Tests player apps through SiteHintPlayerAppManaged, with executables installed by TestApps,
 * which each test disposes. The tests cover identity and install state, and detection of an
 * install made later. They also cover launching, focusing and killing, and the empty lists of
 * recording quality profiles and speeds.
 */
using System;
using System.Diagnostics;
using Xunit;

namespace MetaWebEx.Tests
{
	public class PlayerAppTests : IDisposable
	{
		private readonly TestApps apps = new TestApps();

		public void Dispose()
		{
			apps.Dispose();
		}

		[Fact]
		public void InstalledAppIsReportedAndUpdateFollowsANewInstall()
		{
			apps.Install("Spotify.exe");
			SiteHintPlayerAppManaged spotify = new SiteHintPlayerAppManaged(new SpotifyPlayerApp());
			// Spotify allows 2 instances, while Tidal keeps the default of 1.
			Assert.Equal(("Spotify", "Spotify", true, 2, true), (spotify.Id, spotify.Name, spotify.IsInstalled, spotify.MaxAllowedInstances, spotify.IsTagPollingSupported));

			SiteHintPlayerAppManaged tidal = new SiteHintPlayerAppManaged(new TidalPlayerApp());
			Assert.Equal(("Tidal", false, 1), (tidal.Id, tidal.IsInstalled, tidal.MaxAllowedInstances));
			apps.Install("TIDAL.exe");
			// Update must repeat the install lookup rather than keep the earlier result.
			tidal.Update();
			Assert.True(tidal.IsInstalled);
		}

		[Fact]
		public void RunningAppIsBroughtToTopAndKilled()
		{
			apps.Install("Pandora.exe");
			SiteHintPlayerAppManaged pandora = new SiteHintPlayerAppManaged(new PandoraPlayerApp());
			Assert.False(pandora.IsRunning());
			// With no matching window yet, BringToTop fails at once.
			Assert.False(pandora.BringToTop());

			Assert.True(pandora.Launch());
			Assert.True(TestApps.WaitFor(() => pandora.IsRunning()));
			// The window belongs to the launched process, so FindAppWindow matches it by process
			// id.
			User32StandIn.AddTopLevelWindow((IntPtr)0x40, "ApplicationFrameWindow", Process.GetProcessesByName("Pandora")[0].Id, 0);
			Assert.True(pandora.BringToTop());
			Assert.Equal((IntPtr)0x40, User32StandIn.GetForegroundWindow());

			Assert.True(pandora.Kill());
			Assert.False(pandora.IsRunning());
		}

		[Fact]
		public void AppThatIsNotInstalledIsNotLaunched()
		{
			// Nothing is installed in this test, so Pandora has no install path.
			Assert.False(new SiteHintPlayerAppManaged(new PandoraPlayerApp()).Launch());
		}

		[Fact]
		public void AppsDeclareNoRecordingQualityProfilesOrSpeeds()
		{
			SiteHintPlayerAppManaged spotify = new SiteHintPlayerAppManaged(new SpotifyPlayerApp());
			Assert.False(spotify.IsRestartNeededForRecordingQuality(new RecordingQuality()));
			Assert.Empty(spotify.GetRecordingQualityProfiles());
			Assert.False(spotify.IsRestartNeededForRecordingQualityProfile(new RecordingQualityProfile(), new RecordingQualityProfile()));
			Assert.Empty(spotify.GetRecordingSpeeds());
		}
	}
}
