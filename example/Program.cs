/*
 * Prints each browser's and player app's install state, then, if a command-line argument is given,
 * runs a speed detector for that player id. Program is its own listener, and a ManualResetEvent
 * lets Main wait for the Finished callback.
 */
using System;
using System.Threading;
using MetaWebEx;

// Prints the browsers and player apps that MetaWebEx knows, and, given a player id, the recording speed recommended for it.
internal class Program : IRecommendedRecordingSpeedDetectorListener
{
	/// <summary>
	/// Starts unsignaled. Finished sets it, which releases Main's untimed WaitOne, so Main blocks
	/// forever if Finished never comes.
	/// </summary>
	private readonly ManualResetEvent finished = new ManualResetEvent(false);

	public void Started()
	{
	}

	public void Finished(RecordingSpeed speed)
	{
		Console.WriteLine("recommended recording speed: " + speed.AccurateSpeed + " (" + speed.Speed + "x)");
		finished.Set();
	}

	private static string Installed(bool isInstalled, string installPath)
	{
		return isInstalled ? "installed at " + installPath : "not installed";
	}

	private static void Main(string[] args)
	{
		foreach (WebBrowser browser in new WebBrowser[] { new ChromeBrowser(1), new FirefoxBrowser(), new InternetExplorerBrowser(), new EdgeBrowser(), new MsEdgeBrowser(1) })
		{
			Console.WriteLine("browser " + browser.Id + ": " + Installed(browser.IsInstalled, browser.InstallPath) + (browser.IsDefault ? ", default" : ", not default"));
		}
		foreach (PlayerApp app in new PlayerApp[] { new SpotifyPlayerApp(), new TidalPlayerApp(), new PandoraPlayerApp() })
		{
			Console.WriteLine("player app " + app.Id + ": " + Installed(app.IsInstalled, app.InstallPath));
		}
		if (args.Length > 0)
		{
			Program listener = new Program();
			// Only PlayerId is set, from the first argument. PluginName and SitehintSourceKey stay
			// null.
			IRecommendedRecordingSpeedDetector detector = new RecommendedRecordingSpeedFactory().CreateRecommendedSpeedDetector(
				new IRecommendedRecordingSpeedFactory.DetectorCreationParams { PlayerId = args[0] });
			// The listener is attached before Start so that any callback from Start has a target.
			detector.SetListener(listener);
			detector.Start();
			listener.finished.WaitOne();
		}
	}
}
