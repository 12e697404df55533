/*
 * Installs throwaway programs for tests by copying a "sleeper" binary into a per-instance temp
 * folder and registering it under an HKCU App Paths key, then starts and polls them. Dispose
 * undoes every registration, kills matching processes, clears the user32 library's window list and
 * deletes the folder. Tests run one at a time, since they share the registry and that window list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MetaWebEx.Tests
{
	// Apps that a test installs: App Paths keys under HKEY_CURRENT_USER and executables in a folder of its own.
	internal sealed class TestApps : IDisposable
	{
		private const string AppPaths = @"Software\Microsoft\Windows\CurrentVersion\App Paths\";

		/// <summary>
		/// A GUID in "N" form keeps each instance's folder distinct.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "MetaWebEx.Tests." + Guid.NewGuid().ToString("N"));

		private readonly List<string> modules = new List<string>();

		public TestApps()
		{
			Directory.CreateDirectory(Folder);
		}

		// A program that runs until it is ended, named after the module as Mono names its process.
		public string Install(string mainModuleName)
		{
			// "foo.exe" becomes Folder\foo, and any earlier copy is overwritten.
			string path = Path.Combine(Folder, Path.GetFileNameWithoutExtension(mainModuleName));
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sleeper"), path, true);
			return Register(mainModuleName, path);
		}

		public string Register(string mainModuleName, string path)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppPaths + mainModuleName))
			{
				// The key's default value holds the program path.
				key.SetValue(null, path);
			}
			// Recorded so Dispose removes the key and kills its processes.
			modules.Add(mainModuleName);
			return path;
		}

		public static Process Start(string path)
		{
			return Process.Start(new ProcessStartInfo(path) { UseShellExecute = false });
		}

		public static bool WaitFor(Func<bool> condition)
		{
			// Polls up to 100 times, 50 ms apart (about 5 s), then returns one final check.
			for (int i = 0; i < 100 && !condition(); i++)
			{
				Thread.Sleep(50);
			}
			return condition();
		}

		public void Dispose()
		{
			foreach (string module in modules)
			{
				Registry.CurrentUser.DeleteSubKeyTree(AppPaths + module, false);
				// Processes are matched by module name without its extension, as Install names the
				// file.
				foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(module)))
				{
					process.Kill();
				}
			}
			User32StandIn.RemoveTopLevelWindows();
			Directory.Delete(Folder, true);
		}
	}

	// What the tests set and read of the user32 stand-in (stubs/user32).
	internal static class User32StandIn
	{
		public const int WS_CAPTION = 0x00C00000;

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern void AddTopLevelWindow(IntPtr handle, string className, int processId, int style);

		[DllImport("user32.dll")]
		public static extern void RemoveTopLevelWindows();

		[DllImport("user32.dll")]
		public static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll")]
		public static extern IntPtr GetLastMessage(out uint message, out uint wParam, out int lParam);
	}
}
