using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MetaWebEx
{
	public partial class WebBrowser : IDisposable
	{
		public WebBrowser(string id)
		{
			this._id = id;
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
			this._isInstalled = this._installPath.Length > 0;
		}

		public string Id
		{
			get
			{
				string id = this._id;
				return id;
			}
		}

		public string Name
		{
			get
			{
				string name = this._name;
				return name;
			}
		}

		public bool IsInstalled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool isInstalled = this._isInstalled;
				return isInstalled;
			}
		}

		public bool IsDefault
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool isDefault = this._isDefault;
				return isDefault;
			}
		}

		public string InstallPath
		{
			get
			{
				string installPath = this._installPath;
				return installPath;
			}
		}

		public bool IsTagPollingSupported
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool isTagPollingSupported = this._isTagPollingSupported;
				return isTagPollingSupported;
			}
		}

		public bool IsSandboxable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool isSandboxable = this._isSandboxable;
				return isSandboxable;
			}
		}

		public bool IsVideoRecordable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool isVideoRecordable = this._isVideoRecordable;
				return isVideoRecordable;
			}
		}

		public bool DoesSubtitleCaptureRequireWorkaround
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool flag = this.SupportsVideoOverlays();
				return flag;
			}
		}

		public bool IsHighSpeedVideoRecordingSupported
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool isHighSpeedVideoRecordingSupported = this._isHighSpeedVideoRecordingSupported;
				return isHighSpeedVideoRecordingSupported;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool PreLaunch(SiteHintBrowser.LaunchParams param)
		{
			bool result = true;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Launch(SiteHintBrowser.LaunchParams param)
		{
			bool result;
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
			SiteHintBrowser.LaunchParams launchParams = null;
			launchParams = new SiteHintBrowser.LaunchParams();
			launchParams.Url = url;
			bool result = this.Launch(launchParams);
			return result;
		}

		public virtual string GetCommandLineArguments(SiteHintBrowser.LaunchParams param)
		{
			string result = "--no-sandbox --enable-features=AudioServiceLaunchOnStartup";
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRunning(ref SiteHintBrowser.RunningParams param)
		{
			param = new SiteHintBrowser.RunningParams();
			bool result = this.IsRunning();
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TerminateProcess()
		{
			bool result;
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
			string result = "";
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool LaunchDefaultBrowser(string url)
		{
			bool result = false;
			try
			{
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
			bool result = this.LaunchUsingDefaultPath(url, browserName, null);
			return result;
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
