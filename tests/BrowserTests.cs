/*
 * Tests the browser classes against executables and App Paths entries made through TestApps. Each
 * test's Dispose removes the http UserChoice key and disposes TestApps. The tests cover each
 * browser's fixed identity and capabilities, install detection and choice of default browser from
 * the ProgId. They also cover launch arguments, detecting and ending a running browser, and
 * Firefox's fullscreen switch by window message.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace MetaWebEx.Tests
{
	public class BrowserTests : IDisposable
	{
		private const string UserChoice = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";

		private readonly TestApps apps = new TestApps();

		public void Dispose()
		{
			// The false argument lets Dispose succeed when a test never created the key.
			Registry.CurrentUser.DeleteSubKeyTree(UserChoice, false);
			apps.Dispose();
		}

		/// <summary>
		/// Exposes the protected SwitchFullscreen so the test can call it.
		/// </summary>
		private class FullscreenFirefox : FirefoxBrowser
		{
			public bool Switch() => SwitchFullscreen();
		}

		[Fact]
		public void BrowsersTellTheirIdentityAndCapabilities()
		{
			WebBrowser[] browsers = { new ChromeBrowser(1), new FirefoxBrowser(), new InternetExplorerBrowser(), new EdgeBrowser(), new MsEdgeBrowser(1) };
			Assert.Equal(new[] { "Chrome", "Firefox", "InternetExplorer", "Edge", "MsEdge" }, Array.ConvertAll(browsers, b => b.Id));
			// MsEdge shares the display name Edge with EdgeBrowser but keeps its own id.
			Assert.Equal(new[] { "Chrome", "Firefox", "InternetExplorer", "Edge", "Edge" }, Array.ConvertAll(browsers, b => b.Name));
			Assert.Equal(new[] { true, false, false, false, true }, Array.ConvertAll(browsers, b => b.IsSandboxable));
			Assert.Equal(new[] { false, true, false, false, false }, Array.ConvertAll(browsers, b => b.IsVideoRecordable));
			Assert.Equal(new[] { true, true, false, false, true }, Array.ConvertAll(browsers, b => b.IsHighSpeedVideoRecordingSupported));
			Assert.All(browsers, b => Assert.False(b.DoesSubtitleCaptureRequireWorkaround));
			Assert.All(browsers, b => Assert.True(b.IsTagPollingSupported));
			Assert.Equal("--no-sandbox --enable-features=AudioServiceLaunchOnStartup", browsers[0].GetCommandLineArguments(null));
			Assert.Equal("", browsers[0].GetJavascriptCodeToInject());
			Assert.Equal((19224, 19225), (ChromeBrowser.GetDebuggingPort(), MsEdgeBrowser.GetDebuggingPort()));
		}

		[Fact]
		public void BrowserIsInstalledWhenItsAppPathExists()
		{
			string path = apps.Install("chrome.exe");
			// Firefox is registered to a path that does not exist, so it must count as not
			// installed.
			apps.Register("firefox.exe", Path.Combine(apps.Folder, "missing"));

			ChromeBrowser chrome = new ChromeBrowser(1);
			Assert.True(chrome.IsInstalled);
			Assert.Equal(path, chrome.InstallPath);
			Assert.False(new FirefoxBrowser().IsInstalled);
			Assert.Equal("", new MsEdgeBrowser(1).InstallPath);
		}

		[Theory]
		[InlineData("ChromeHTML", "Chrome")]
		[InlineData("FirefoxURL-308046B0AF4A39CB", "Firefox")]
		[InlineData("IE.HTTP", "InternetExplorer")]
		[InlineData("MSEdgeHTM", "MsEdge")]
		public void DefaultBrowserFollowsTheUsersProgId(string progId, string defaultBrowserId)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UserChoice))
			{
				key.SetValue("ProgId", progId);
			}
			WebBrowser[] browsers = { new ChromeBrowser(1), new FirefoxBrowser(), new InternetExplorerBrowser(), new EdgeBrowser(), new MsEdgeBrowser(1) };
			// Exactly one browser must claim IsDefault for each ProgId.
			Assert.Equal(new[] { defaultBrowserId }, Array.ConvertAll(Array.FindAll(browsers, b => b.IsDefault), b => b.Id));
		}

		[Fact]
		public void LaunchStartsTheInstalledBrowserWithItsArgumentsAndTheUrl()
		{
			string arguments = Path.Combine(apps.Folder, "arguments");
			string script = apps.Register("chrome.exe", Path.Combine(apps.Folder, "chrome"));
			// The script writes its arguments to a temporary file and then renames it, so the wait
			// below never sees a half-written file.
			File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > " + arguments + ".tmp && mv " + arguments + ".tmp " + arguments + "\n");
			Process.Start("chmod", "+x " + script).WaitForExit();

			// The ? and & in the URL must reach the script intact.
			Assert.True(new ChromeBrowser(1).Launch("https://example.test/watch?v=1&t=2"));
			Assert.True(TestApps.WaitFor(() => File.Exists(arguments)));
			// The expected line holds --no-sandbox alone, not the full string that
			// GetCommandLineArguments gives, followed by the URL.
			Assert.Equal("--no-sandbox https://example.test/watch?v=1&t=2\n", File.ReadAllText(arguments));

			Assert.False(new FirefoxBrowser().Launch("https://example.test/"));
			Assert.False(new EdgeBrowser().Launch("https://example.test/"));
		}

		[Fact]
		public void RunningBrowserIsTerminated()
		{
			ChromeBrowser chrome = new ChromeBrowser(1);
			SiteHintBrowser.RunningParams runningParams = null;
			// runningParams starts null and must be set once a running Chrome is found.
			Assert.False(chrome.IsRunning(ref runningParams));

			TestApps.Start(apps.Install("chrome.exe"));
			Assert.True(TestApps.WaitFor(() => chrome.IsRunning(ref runningParams)));
			Assert.NotNull(runningParams);
			chrome.TerminateProcess();
			// TerminateProcess must finish its work before returning, since no wait comes before
			// this check.
			Assert.False(chrome.IsRunning(ref runningParams));
		}

		[Fact]
		public void FirefoxSwitchesToFullscreenOnlyWhenItsWindowHasACaption()
		{
			Process firefox = TestApps.Start(apps.Install("firefox.exe"));
			// A window of the same class owned by process 1 must be skipped, so only Firefox's own
			// window 0x30 gets the message.
			User32StandIn.AddTopLevelWindow((IntPtr)0x20, "MozillaWindowClass", 1, User32StandIn.WS_CAPTION);
			User32StandIn.AddTopLevelWindow((IntPtr)0x30, "MozillaWindowClass", firefox.Id, User32StandIn.WS_CAPTION);

			Assert.True(new FullscreenFirefox().Switch());
			Assert.Equal((IntPtr)0x30, User32StandIn.GetLastMessage(out uint message, out uint wParam, out int lParam));
			Assert.Equal((0x0100u, 0x7Au, 1), (message, wParam, lParam));

			User32StandIn.RemoveTopLevelWindows();
			// With style 0 instead of WS_CAPTION, the same window must make the switch fail.
			User32StandIn.AddTopLevelWindow((IntPtr)0x30, "MozillaWindowClass", firefox.Id, 0);
			Assert.False(new FullscreenFirefox().Switch());
		}
	}
}
