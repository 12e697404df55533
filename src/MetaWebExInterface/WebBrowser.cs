using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MetaWebEx
{
	public partial class WebBrowser : IDisposable
	{
		/// <summary>
		/// Base description of a web browser. The constructor sets default capabilities, and
		/// Initialize looks up the install path from _mainModuleName and derives IsInstalled from
		/// it. The virtual launch, running and termination methods supply defaults that subclasses
		/// may override. Launch hands the URL to the system's handler rather than to this browser's
		/// own path.
		/// </summary>
		public WebBrowser(string id)
		{
			this._id = id;
			// The name starts out equal to the id until a subclass sets it.
			this._name = this._id;
			this._isInstalled = false;
			this._isDefault = false;
			this._installPath = string.Empty;
			this._isTagPollingSupported = true;
			this._isSandboxable = false;
			this._isVideoRecordable = false;
			this._isHighSpeedVideoRecordingSupported = true;
		}

		private void DisposeManaged()
		{
			this.ReleaseUnmanaged();
		}

		private void ReleaseUnmanaged()
		{
		}

		public virtual void Initialize()
		{
			this._installPath = Module1.FindAppPath(this._mainModuleName);
			// Call this before Launch: until then the install path is empty and IsInstalled is
			// false, so Launch returns false.
			this._isInstalled = this._installPath.Length > 0;
		}

		public string Id
		{
			get
			{
				return this._id;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
		}

		public bool IsInstalled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._isInstalled;
			}
		}

		public bool IsDefault
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._isDefault;
			}
		}

		public string InstallPath
		{
			get
			{
				return this._installPath;
			}
		}

		public bool IsTagPollingSupported
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._isTagPollingSupported;
			}
		}

		public bool IsSandboxable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._isSandboxable;
			}
		}

		public bool IsVideoRecordable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._isVideoRecordable;
			}
		}

		public bool DoesSubtitleCaptureRequireWorkaround
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Computed from SupportsVideoOverlays rather than from a stored flag.
				return this.SupportsVideoOverlays();
			}
		}

		public bool IsHighSpeedVideoRecordingSupported
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._isHighSpeedVideoRecordingSupported;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool PreLaunch(SiteHintBrowser.LaunchParams param)
		{
			// The base accepts any parameters and never blocks a launch.
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Launch(SiteHintBrowser.LaunchParams param)
		{
			bool result;
			// A null param or an uninstalled browser returns false before anything starts;
			// otherwise the URL goes to LaunchDefaultBrowser, which may open a different browser.
			if (param == null)
			{
				result = false;
			}
			else if (!this.IsInstalled)
			{
				result = false;
			}
			else
			{
				result = this.LaunchDefaultBrowser(param.Url);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Launch(string url)
		{
			// Wraps the URL so both overloads share the null and install checks in
			// Launch(LaunchParams).
			SiteHintBrowser.LaunchParams launchParams = new SiteHintBrowser.LaunchParams();
			launchParams.Url = url;
			return this.Launch(launchParams);
		}

		public virtual string GetCommandLineArguments(SiteHintBrowser.LaunchParams param)
		{
			// Returns the same fixed flags whatever param holds.
			return "--no-sandbox --enable-features=AudioServiceLaunchOnStartup";
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRunning(ref SiteHintBrowser.RunningParams param)
		{
			// param is replaced by a new default instance, and the result comes from the
			// parameterless IsRunning.
			param = new SiteHintBrowser.RunningParams();
			return this.IsRunning();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TerminateProcess()
		{
			bool result;
			// Returns true only when Close succeeds. If Close fails, the process is killed and the
			// result is still false, so false does not mean the process survived.
			if (!this.Close())
			{
				this.Kill();
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public virtual string GetJavascriptCodeToInject()
		{
			// Empty by default, meaning no script is injected.
			return "";
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool LaunchDefaultBrowser(string url)
		{
			bool result = false;
			try
			{
				// Process.Start with a URL opens it with the program the system associates with
				// it; any exception is swallowed and turns into false.
				System.Diagnostics.Process.Start(url);
				result = true;
			}
			catch (Exception)
			{
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool LaunchUsingDefaultPath(string url, string browserName)
		{
			// Passes null as the third argument of the three-parameter overload.
			return this.LaunchUsingDefaultPath(url, browserName, null);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected string _id;

		protected string _name;

		/// <summary>
		/// Module name that Initialize passes to Module1.FindAppPath; set it before calling
		/// Initialize.
		/// </summary>
		protected string _mainModuleName;

		protected bool _isInstalled;

		protected bool _isDefault;

		protected string _installPath;

		protected bool _isTagPollingSupported;

		protected string _windowClassName;

		protected bool _isSandboxable;

		protected bool _isVideoRecordable;

		protected bool _isHighSpeedVideoRecordingSupported;
	}
}
