/*
 * Finds, starts, stops and focuses an app by its main module name, such as "chrome.exe".
 * FindAppPath reads the app's App Paths registration, and StartApp runs the executable it returns.
 * GetAppProcesses turns the module name into running processes, which IsAppRunning, CloseApp,
 * KillApp and FindAppWindow all build on. FindAppWindow matches top-level windows of a class to
 * those processes through the user32 imports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

internal partial class Module1
{
	internal static unsafe void CopyAppDesc(RecordableAppDesc* destination, RecordableAppDesc* source)
	{
		*destination = *source;
	}

	internal static unsafe void delete(void* pointer, uint size)
	{
		// The pointer must come from the HGlobal heap, as Marshal.AllocHGlobal gives.
		Marshal.FreeHGlobal(new IntPtr(pointer));
	}

	[DllImport("user32.dll", CharSet = CharSet.Unicode)]
	internal static unsafe extern HWND__* FindWindowExW(HWND__* parent, HWND__* childAfter, string className, string windowName);

	[DllImport("user32.dll")]
	internal static unsafe extern uint GetWindowThreadProcessId(HWND__* window, out uint processId);

	[DllImport("user32.dll")]
	internal static unsafe extern int GetWindowLongW(HWND__* window, int index);

	[DllImport("user32.dll")]
	internal static unsafe extern int SendMessageW(HWND__* window, uint message, uint wParam, int lParam);

	[DllImport("user32.dll")]
	internal static unsafe extern int SetForegroundWindow(HWND__* window);

	// The executable that the app registered under App Paths, or an empty string when it is not there.
	internal static string FindAppPath(string mainModuleName)
	{
		// For "Spotify.exe" this ends in App Paths\Spotify.exe. The per-user root is tried before
		// the machine root, so a per-user registration wins.
		string subKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\" + mainModuleName;
		foreach (RegistryKey root in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
		{
			using (RegistryKey key = root.OpenSubKey(subKey))
			{
				string path = (key != null) ? (key.GetValue(null) as string) : null;
				// A default value that names a missing file is passed over, so the lookup falls to
				// the next root and at last to the empty string.
				if (!string.IsNullOrEmpty(path) && File.Exists(path))
				{
					return path;
				}
			}
		}
		return string.Empty;
	}

	internal static bool StartApp(string path, string arguments)
	{
		try
		{
			ProcessStartInfo startInfo = new ProcessStartInfo(path, arguments ?? string.Empty);
			startInfo.UseShellExecute = false;
			// The Process object is disposed at once while the app keeps running, so true means
			// only that it started.
			using (Process.Start(startInfo))
			{
			}
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	internal static Process[] GetAppProcesses(string mainModuleName)
	{
		return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(mainModuleName));
	}

	internal static bool IsAppRunning(string mainModuleName)
	{
		return Module1.GetAppProcesses(mainModuleName).Length > 0;
	}

	// Asks each of the app's processes to close; true when all of them did.
	internal static bool CloseApp(string mainModuleName)
	{
		bool closed = true;
		foreach (Process process in Module1.GetAppProcesses(mainModuleName))
		{
			// When CloseMainWindow fails, the && skips the wait, and the remaining processes still
			// get their wait of up to 5 seconds. With no processes the result stays true.
			closed &= process.CloseMainWindow() && process.WaitForExit(5000);
		}
		return closed;
	}

	internal static bool KillApp(string mainModuleName)
	{
		bool killed = true;
		foreach (Process process in Module1.GetAppProcesses(mainModuleName))
		{
			try
			{
				process.Kill();
				process.WaitForExit();
			}
			catch (Exception)
			{
				killed = false;
			}
		}
		return killed;
	}

	// The app's top-level window of the class, owned by one of its processes, waited for up to the timeout.
	internal static unsafe HWND__* FindAppWindow(string mainModuleName, string windowClassName, int timeout)
	{
		Stopwatch stopwatch = Stopwatch.StartNew();
		while (true)
		{
			Process[] processes = Module1.GetAppProcesses(mainModuleName);
			for (HWND__* window = FindWindowExW(null, null, windowClassName, null); window != null; window = FindWindowExW(null, window, windowClassName, null))
			{
				uint processId;
				Module1.GetWindowThreadProcessId(window, out processId);
				if (Array.Exists(processes, process => process.Id == processId))
				{
					return window;
				}
			}
			// This check comes after a full scan, so a timeout of 0 still scans once. With 250 the
			// scans run near 0, 100, 200 and 300 ms before null is returned.
			if (stopwatch.ElapsedMilliseconds >= timeout)
			{
				return null;
			}
			Thread.Sleep(100);
		}
	}
}
