/*
 * Gives WebBrowser the same process handling as PlayerApp, keyed on _mainModuleName and
 * _windowClassName. Running checks, closing, killing and window lookup all go through Module1.
 * LaunchUsingDefaultPath starts the install path with the URL quoted last, and
 * GetDefaultBrowserName reads the user's http choice from the registry.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace MetaWebEx
{
	public partial class WebBrowser
	{
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool IsRunning()
		{
			return Module1.IsAppRunning(this._mainModuleName);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool Close()
		{
			return Module1.CloseApp(this._mainModuleName);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool Kill()
		{
			return Module1.KillApp(this._mainModuleName);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool LaunchUsingDefaultPath(string url, string browserName, string arguments)
		{
			bool result = false;
			if (this.IsInstalled)
			{
				// The URL is quoted so a space or & in it stays one argument. With arguments "--x"
				// and URL U, the command line is --x "U".
				string urlArgument = "\"" + url + "\"";
				result = Module1.StartApp(this._installPath, string.IsNullOrEmpty(arguments) ? urlArgument : (arguments + " " + urlArgument));
			}
			return result;
		}

		// The ProgId of the user's choice for http, or an empty string when there is none.
		protected static string GetDefaultBrowserName()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice"))
			{
				string progId = (key != null) ? (key.GetValue("ProgId") as string) : null;
				return progId ?? string.Empty;
			}
		}

		internal unsafe HWND__* GetBrowserWindow(int timeout)
		{
			return Module1.FindAppWindow(this._mainModuleName, this._windowClassName, timeout);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool SupportsVideoOverlays()
		{
			return false;
		}
	}
}
