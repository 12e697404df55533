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

		public virtual bool IsInstalled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool isInstalled = this._isInstalled;
				return isInstalled;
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

		public int MaxAllowedInstances
		{
			get
			{
				int maxAllowedInstances = this._maxAllowedInstances;
				return maxAllowedInstances;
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

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Launch()
		{
			bool result = this.IsInstalled && Module1.StartApp(this._installPath, null);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRunning()
		{
			bool result = Module1.IsAppRunning(this._mainModuleName);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Close()
		{
			bool result = Module1.CloseApp(this._mainModuleName);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Kill()
		{
			bool result = Module1.KillApp(this._mainModuleName);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool BringToTop()
		{
			HWND__* window = Module1.FindAppWindow(this._mainModuleName, this._windowClassName, 0);
			bool result = window != null && Module1.SetForegroundWindow(window) != 0;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRestartNeededForRecordingQuality(RecordingQuality quality)
		{
			bool result = false;
			return result;
		}

		public virtual List<RecordingQualityProfile> GetRecordingQualityProfiles()
		{
			List<RecordingQualityProfile> result = new List<RecordingQualityProfile>();
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRestartNeededForRecordingQualityProfile(RecordingQualityProfile oldQualityProfile, RecordingQualityProfile newQualityProfile)
		{
			bool result = false;
			return result;
		}

		public virtual List<RecordingSpeed> GetRecordingSpeeds()
		{
			List<RecordingSpeed> result = new List<RecordingSpeed>();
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

		protected string _installPath;

		protected bool _isTagPollingSupported;

		protected string _windowClassName;

		protected int _maxAllowedInstances;
	}
}
