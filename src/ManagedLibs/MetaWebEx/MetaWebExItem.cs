using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal class MetaWebExItem : Item, IDisposable
{
	public unsafe MetaWebExItem()
	{
		this.AdaptiveStreaming = new AdaptiveStreamingProperties();
		this.appDesc = (RecordableAppDesc*)Marshal.AllocHGlobal(sizeof(RecordableAppDesc));
		*this.appDesc = default(RecordableAppDesc);
		this._tags = new Tags();
		this._alternativeQualityFormatList = new List<AlternativeQualityFormat>();
	}

	private void DisposeManaged()
	{
		this.ReleaseUnmanaged();
	}

	private unsafe void ReleaseUnmanaged()
	{
		this.adaptiveStreamingVideoCaptureStatus = null;
		this.DeleteFiles();
		if (this.appDesc != null)
		{
			Marshal.FreeHGlobal((IntPtr)this.appDesc);
			this.appDesc = null;
		}
	}

	public virtual int Id
	{
		get
		{
			int num = this.m_id;
			return num;
		}
		set
		{
			this.m_id = value;
		}
	}

	public virtual int StreamingProcessId
	{
		get
		{
			int num = this.m_streamingProcessId;
			return num;
		}
		set
		{
			this.m_streamingProcessId = value;
		}
	}

	public virtual string TormeraItemInfoKey
	{
		get
		{
			string tormeraItemInfoKey = this._tormeraItemInfoKey;
			return tormeraItemInfoKey;
		}
		set
		{
			this._tormeraItemInfoKey = value;
		}
	}

	public virtual double CreationTime
	{
		get
		{
			double num = this.m_creationTime;
			return num;
		}
		set
		{
			this.m_creationTime = value;
		}
	}

	public virtual string SessionName
	{
		get
		{
			string sessionName = this._sessionName;
			return sessionName;
		}
		set
		{
			this._sessionName = value;
		}
	}

	public virtual Source Source
	{
		get
		{
			Source source = this.m_source;
			return source;
		}
		set
		{
			this.m_source = value;
		}
	}

	public virtual bool IsVideo
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool isVideo = this._isVideo;
			return isVideo;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this._isVideo = value;
		}
	}

	public virtual string Name
	{
		get
		{
			string name = this._name;
			return name;
		}
		set
		{
			this._name = value;
		}
	}

	public virtual string Description
	{
		get
		{
			string description = this._description;
			return description;
		}
		set
		{
			this._description = value;
		}
	}

	public virtual string DomainName
	{
		get
		{
			string domainName = this._domainName;
			return domainName;
		}
		set
		{
			this._domainName = value;
		}
	}

	public virtual string FilePath
	{
		get
		{
			string filePath = this._filePath;
			return filePath;
		}
		set
		{
			this._filePath = value;
		}
	}

	public virtual string FileName
	{
		get
		{
			string fileName = this._fileName;
			return fileName;
		}
		set
		{
			this._fileName = value;
		}
	}

	public virtual unsafe string AppMainProcessName
	{
		get
		{
			string result = new string(Module1.GetString((ATL.CStringW*)((byte*)this.appDesc + 4)));
			return result;
		}
	}

	public virtual unsafe string AppMainProcessVersion
	{
		get
		{
			string result = new string(Module1.GetString((ATL.CStringW*)((byte*)this.appDesc + 44)));
			return result;
		}
	}

	public virtual unsafe string AppMainWindowTitle
	{
		get
		{
			string result = new string(Module1.GetString((ATL.CStringW*)((byte*)this.appDesc + 12)));
			return result;
		}
	}

	public virtual string AppName
	{
		get
		{
			string appName = this._appName;
			return appName;
		}
		set
		{
			this._appName = value;
		}
	}

	public virtual long TotalSize
	{
		get
		{
			long totalSize = this._totalSize;
			return totalSize;
		}
		set
		{
			this._totalSize = value;
		}
	}

	public virtual string DownloadUrl
	{
		get
		{
			string downloadUrl = this._downloadUrl;
			return downloadUrl;
		}
		set
		{
			this._downloadUrl = value;
		}
	}

	public virtual bool UrlNeedsResolving
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool urlNeedsResolving = this._urlNeedsResolving;
			return urlNeedsResolving;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this._urlNeedsResolving = value;
		}
	}

	public virtual string PluginName
	{
		get
		{
			string pluginName = this._pluginName;
			return pluginName;
		}
		set
		{
			this._pluginName = value;
		}
	}

	public virtual string SourceKey
	{
		get
		{
			string sourceKey = this._sourceKey;
			return sourceKey;
		}
		set
		{
			this._sourceKey = value;
		}
	}

	public virtual unsafe IntPtr VideoHWnd
	{
		get
		{
			IntPtr intPtr = new IntPtr((void*)this.VideoWindowHandle);
			return intPtr;
		}
	}

	public virtual int VideoWidth
	{
		get
		{
			int num;
			if (this.AdaptiveStreaming.IsPart)
			{
				num = this.AdaptiveStreaming.Part_ScaledVideoWidth;
			}
			else if (this.AdaptiveStreaming.IsMovie)
			{
				num = this.AdaptiveStreaming.Movie_ScaledVideoWidth;
			}
			else
			{
				num = this.videoWidth;
			}
			int num2 = num;
			return num2;
		}
	}

	public virtual int VideoHeight
	{
		get
		{
			int num;
			if (this.AdaptiveStreaming.IsPart)
			{
				num = this.AdaptiveStreaming.Part_ScaledVideoHeight;
			}
			else if (this.AdaptiveStreaming.IsMovie)
			{
				num = this.AdaptiveStreaming.Movie_ScaledVideoHeight;
			}
			else
			{
				num = this.videoHeight;
			}
			int num2 = num;
			return num2;
		}
	}

	public virtual bool IsTagged
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool isTagged = this._isTagged;
			return isTagged;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this._isTagged = value;
		}
	}

	public virtual TagsSource TagsSource
	{
		set
		{
			this._tagsSource = value;
		}
	}

	public virtual Tags Tags
	{
		get
		{
			Tags tags = this._tags;
			return tags;
		}
		set
		{
			this._tags = value;
		}
	}

	public virtual List<AlternativeQualityFormat> AlternativeQualityFormatList
	{
		get
		{
			List<AlternativeQualityFormat> alternativeQualityFormatList = this._alternativeQualityFormatList;
			return alternativeQualityFormatList;
		}
		set
		{
			this._alternativeQualityFormatList = value;
		}
	}

	public virtual ItemAttribs Attribs
	{
		get
		{
			ItemAttribs attribs = this._attribs;
			return attribs;
		}
	}

	public virtual Stats NewItemStats
	{
		get
		{
			Stats newItemStats = this._newItemStats;
			return newItemStats;
		}
	}

	public virtual Stats FinishedItemStats
	{
		get
		{
			Stats finishedItemStats = this._finishedItemStats;
			return finishedItemStats;
		}
	}

	public virtual string ResolvedThumbnailUrl
	{
		get
		{
			string resolvedThumbnailUrl = this._resolvedThumbnailUrl;
			return resolvedThumbnailUrl;
		}
		set
		{
			this._resolvedThumbnailUrl = value;
		}
	}

	public virtual string TormeraClipUID
	{
		get
		{
			string tormeraClipUID = this._tormeraClipUID;
			return tormeraClipUID;
		}
		set
		{
			this._tormeraClipUID = value;
		}
	}

	public string GetFilePathForJoining()
	{
		string text;
		if (!string.IsNullOrEmpty(this.BackupFilePath))
		{
			text = this.BackupFilePath;
		}
		else
		{
			text = this.FilePath;
		}
		string text2 = text;
		return text2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool HasBackupFileSupport()
	{
		bool flag = this.Source == Source.Recording;
		return flag;
	}

	public void DeleteBackupFile()
	{
		this.DeleteFile(this.BackupFilePath);
	}

	public void DeleteFiles()
	{
		this.DeleteBackupFile();
		this.DeleteFile(this.MultiplexableAudioFilePath);
		this.DeleteFile(this.MultiplexableVideoFilePath);
		if (this.AdaptiveStreaming.IsPart)
		{
			this.DeleteFile(this.FilePath);
		}
	}

	private void DeleteFile(string filePath)
	{
		if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
		{
			File.Delete(filePath);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool hasArtistOrTitle()
	{
		int num;
		if (string.IsNullOrEmpty(this.Tags.Artist) && string.IsNullOrEmpty(this.Tags.Title))
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		bool flag = num != 0;
		return flag;
	}

	public unsafe void UpdateAppDesc(RecordableAppDesc* appDesc)
	{
		Module1.CopyAppDesc(this.appDesc, appDesc);
		this.ProcessId = (uint)(*(int*)appDesc);
		this.ProcessName = new string(Module1.GetString((ATL.CStringW*)((byte*)appDesc + 4)));
		this.AppMainWindowHandle = (HWND__*)(*(int*)((byte*)appDesc + 8));
		this.AppMainWindowTitleDomain = (Domain)(*(int*)((byte*)appDesc + 16));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsCaching()
	{
		int num;
		if (!this.wasStartedByUser && this.IsInProgress)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool flag = num != 0;
		return flag;
	}

	public void UpdateVideoSize(ResolvingResult result)
	{
		if (!this.IsVideo)
		{
			return;
		}
		if (this.Source == Source.Download)
		{
			if (this.AlternativeQualityFormatList.Count == 0 && result.VideoWidth > 0 && result.VideoHeight > 0)
			{
				this.videoWidth = result.VideoWidth;
				this.videoHeight = result.VideoHeight;
			}
		}
	}

	public void UpdateVideoSize()
	{
		if (!this.IsVideo)
		{
			return;
		}
		if (this.Source == Source.Download)
		{
			this.videoWidth = 0;
			this.videoHeight = 0;
			foreach (AlternativeQualityFormat alternativeQualityFormat in this.AlternativeQualityFormatList)
			{
				if (alternativeQualityFormat.Type == AlternativeQualityFormat.FormatType.Video || alternativeQualityFormat.Type == AlternativeQualityFormat.FormatType.AudioVideo)
				{
					if (alternativeQualityFormat.VideoWidth > 0 && alternativeQualityFormat.VideoHeight > 0)
					{
						this.videoWidth = alternativeQualityFormat.VideoWidth;
						this.videoHeight = alternativeQualityFormat.VideoHeight;
						break;
					}
				}
			}
		}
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

	public bool IsFakeAudio;

	public string BackupFilePath;

	public int videoWidth;

	public int videoHeight;

	public uint ProcessId;

	public string ProcessName;

	public unsafe HWND__* VideoWindowHandle;

	public Domain AppMainWindowTitleDomain;

	public unsafe HWND__* AppMainWindowHandle;

	public bool VideoHookingStreamDestroyed;

	public bool VideoHookingStreamActive;

	public bool videoHookingStreamSplittingDisabled;

	public bool videoHookingStreamFinalizedOnStop;

	public AdaptiveStreamingProperties AdaptiveStreaming;

	public AdaptiveStreamingVideoCaptureStatus adaptiveStreamingVideoCaptureStatus;

	public string DownloadUrlExtraData;

	public string RRPartsFilePath;

	public int AlternativeQualityFormatNumber;

	public ItemLimits limits;

	public bool ManualDownloadRequired;

	public bool tagPollingSucceeded;

	public uint MappedItemId;

	public ThumbnailPropertiesImpl thumbnailProperties;

	public bool wasStartedByUser;

	public bool IsInProgress;

	public unsafe RecordableAppDesc* appDesc;

	public bool urlResolvingFailed;

	public bool finalizeIt;

	public string fileExtByResolvingPlugins;

	public TimeSpan Duration;

	public bool HasAppliedSessionTags;

	public bool wasSentToListener;

	public string MultiplexableAudioFilePath;

	public string MultiplexableVideoFilePath;

	private int m_id;

	private int m_streamingProcessId;

	private double m_creationTime;

	private Source m_source;

	private Feature m_feature;

	private string _tormeraItemInfoKey;

	private string _sessionName;

	private bool _isVideo;

	private string _name;

	private string _description;

	private string _domainName;

	private string _appName;

	private string _filePath;

	private string _fileName;

	private long _totalSize;

	private string _downloadUrl;

	private bool _urlNeedsResolving;

	private string _pluginName;

	private string _sourceKey;

	private bool _isTagged;

	private TagsSource _tagsSource;

	private Tags _tags;

	private List<AlternativeQualityFormat> _alternativeQualityFormatList;

	private ItemAttribs _attribs;

	private Stats _newItemStats;

	private Stats _finishedItemStats;

	private string _resolvedThumbnailUrl;

	private string _tormeraClipUID;
}
