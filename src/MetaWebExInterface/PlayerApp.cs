/*
 * Base for a player app: an id, a display name that starts as the id, and facts on install,
 * instance count and tag polling. Subclasses set _mainModuleName and _windowClassName, and
 * Initialize then looks up the install path in App Paths. The app counts as installed when that
 * lookup finds a path. Launch, IsRunning, Close, Kill and BringToTop all go through Module1 by
 * main module name. The recording quality and speed methods default to declaring none.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MetaWebEx
{
	public class PlayerApp : IDisposable
	{
		public PlayerApp(string id)
		{
			this._id = id;
			this._name = this._id;
			this._isInstalled = false;
			this._installPath = string.Empty;
			this._isTagPollingSupported = true;
			// One instance is allowed unless a subclass raises it; the Spotify test expects 2.
			this._maxAllowedInstances = 1;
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
			// This must run after _mainModuleName is set. An empty path means the app is not
			// registered or its file is missing, and it leaves the app not installed.
			this._installPath = Module1.FindAppPath(this._mainModuleName);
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

		public virtual bool IsInstalled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._isInstalled;
			}
		}

		public string InstallPath
		{
			get
			{
				return this._installPath;
			}
		}

		public int MaxAllowedInstances
		{
			get
			{
				return this._maxAllowedInstances;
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

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Launch()
		{
			// A not-installed app is never started, because the && skips StartApp.
			return this.IsInstalled && Module1.StartApp(this._installPath, null);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRunning()
		{
			return Module1.IsAppRunning(this._mainModuleName);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Close()
		{
			return Module1.CloseApp(this._mainModuleName);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Kill()
		{
			return Module1.KillApp(this._mainModuleName);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool BringToTop()
		{
			// A timeout of 0 makes one scan without waiting, so the window must already exist. The
			// result is also false when SetForegroundWindow returns 0.
			HWND__* window = Module1.FindAppWindow(this._mainModuleName, this._windowClassName, 0);
			return window != null && Module1.SetForegroundWindow(window) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRestartNeededForRecordingQuality(RecordingQuality quality)
		{
			return false;
		}

		public virtual List<RecordingQualityProfile> GetRecordingQualityProfiles()
		{
			return new List<RecordingQualityProfile>();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRestartNeededForRecordingQualityProfile(RecordingQualityProfile oldQualityProfile, RecordingQualityProfile newQualityProfile)
		{
			return false;
		}

		public virtual List<RecordingSpeed> GetRecordingSpeeds()
		{
			return new List<RecordingSpeed>();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in ReleaseUnmanaged; only the disposing path goes through
			// DisposeManaged first.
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

		protected string _installPath;

		protected bool _isTagPollingSupported;

		protected string _windowClassName;

		protected int _maxAllowedInstances;
	}
}
