/*
 * Holds the state of one captured or downloaded item. Its properties wrap private fields, its
 * public fields are shared with other code, and an unmanaged RecordableAppDesc block is allocated
 * in the constructor and freed on dispose. VideoWidth and VideoHeight prefer the adaptive
 * streaming part or movie sizes over the stored videoWidth and videoHeight, which the two
 * UpdateVideoSize overloads fill for downloads. Either dispose path also deletes the backup file,
 * both multiplexable files and, for an adaptive streaming part, the main file, so dispose an item
 * only once those files are no longer needed.
 */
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
		// The block is zeroed at once, so the App* getters read a cleared struct rather than
		// leftover memory before UpdateAppDesc fills it.
		this.appDesc = (RecordableAppDesc*)Marshal.AllocHGlobal(sizeof(RecordableAppDesc));
		*this.appDesc = default(RecordableAppDesc);
		this._tags = new Tags();
		this._alternativeQualityFormatList = new List<AlternativeQualityFormat>();
	}

	/// <summary>
	/// Both branches of Dispose(bool) end in ReleaseUnmanaged, so they do the same work.
	/// </summary>
	private void DisposeManaged()
	{
		this.ReleaseUnmanaged();
	}

	/// <summary>
	/// Drops the capture status reference, deletes the item's files and frees appDesc. The null
	/// check and reset stop a second call from freeing the block twice; repeated calls only retry
	/// the deletions, which skip missing files.
	/// </summary>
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
			return this.m_id;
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
			return this.m_streamingProcessId;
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
			return this._tormeraItemInfoKey;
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
			return this.m_creationTime;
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
			return this._sessionName;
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
			return this.m_source;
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
			return this._isVideo;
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
			return this._name;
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
			return this._description;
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
			return this._domainName;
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
			return this._filePath;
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
			return this._fileName;
		}
		set
		{
			this._fileName = value;
		}
	}

	/// <summary>
	/// Reads the string held in appDesc, so it reflects the last UpdateAppDesc call; it must not be
	/// read after release, when appDesc is null.
	/// </summary>
	public virtual unsafe string AppMainProcessName
	{
		get
		{
			return new string(Module1.GetString(&this.appDesc->ProcessName));
		}
	}

	public virtual unsafe string AppMainProcessVersion
	{
		get
		{
			return new string(Module1.GetString(&this.appDesc->ProcessVersion));
		}
	}

	public virtual unsafe string AppMainWindowTitle
	{
		get
		{
			return new string(Module1.GetString(&this.appDesc->WindowTitle));
		}
	}

	public virtual string AppName
	{
		get
		{
			return this._appName;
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
			return this._totalSize;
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
			return this._downloadUrl;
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
			return this._urlNeedsResolving;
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
			return this._pluginName;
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
			return this._sourceKey;
		}
		set
		{
			this._sourceKey = value;
		}
	}

	/// <summary>
	/// Wraps the raw VideoWindowHandle pointer value in an IntPtr.
	/// </summary>
	public virtual unsafe IntPtr VideoHWnd
	{
		get
		{
			return new IntPtr(this.VideoWindowHandle);
		}
	}

	public virtual int VideoWidth
	{
		get
		{
			int num;
			// Priority: a part's scaled width wins over a movie's, and the stored videoWidth is
			// used only when neither flag is set. Example: IsPart true with Part_ScaledVideoWidth
			// 640 returns 640 even if videoWidth is 1920.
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
			return num;
		}
	}

	public virtual int VideoHeight
	{
		get
		{
			int num;
			// Same priority as VideoWidth, applied to heights.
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
			return num;
		}
	}

	public virtual bool IsTagged
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this._isTagged;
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
			return this._tags;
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
			return this._alternativeQualityFormatList;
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
			return this._attribs;
		}
	}

	public virtual Stats NewItemStats
	{
		get
		{
			return this._newItemStats;
		}
	}

	public virtual Stats FinishedItemStats
	{
		get
		{
			return this._finishedItemStats;
		}
	}

	public virtual string ResolvedThumbnailUrl
	{
		get
		{
			return this._resolvedThumbnailUrl;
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
			return this._tormeraClipUID;
		}
		set
		{
			this._tormeraClipUID = value;
		}
	}

	public string GetFilePathForJoining()
	{
		string text;
		// Joining uses the backup copy when one is recorded and the main file otherwise; a null or
		// empty BackupFilePath counts as none.
		if (!string.IsNullOrEmpty(this.BackupFilePath))
		{
			text = this.BackupFilePath;
		}
		else
		{
			text = this.FilePath;
		}
		return text;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool HasBackupFileSupport()
	{
		// Only recorded items report backup file support; every other Source returns false.
		return this.Source == Source.Recording;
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
		// The main file is removed only for adaptive streaming parts; for other items it is kept
		// and only the side files are deleted.
		if (this.AdaptiveStreaming.IsPart)
		{
			this.DeleteFile(this.FilePath);
		}
	}

	private void DeleteFile(string filePath)
	{
		// Null, empty or missing paths are skipped, so a call with nothing to remove does nothing;
		// File.Delete can still throw, for example on a locked file.
		if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
		{
			File.Delete(filePath);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool hasArtistOrTitle()
	{
		bool result;
		// True when either tag has text; only when both are null or empty is the result false.
		if (string.IsNullOrEmpty(this.Tags.Artist) && string.IsNullOrEmpty(this.Tags.Title))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Passes both descriptions to Module1.CopyAppDesc, then copies the process id, name, window
	/// handle and title domain from the caller's struct into fields. The caller's pointer must be
	/// valid for the call.
	/// </summary>
	public unsafe void UpdateAppDesc(RecordableAppDesc* appDesc)
	{
		Module1.CopyAppDesc(this.appDesc, appDesc);
		this.ProcessId = (uint)appDesc->ProcessId;
		this.ProcessName = new string(Module1.GetString(&appDesc->ProcessName));
		this.AppMainWindowHandle = (HWND__*)appDesc->WindowHandle;
		this.AppMainWindowTitleDomain = (Domain)appDesc->WindowTitleDomain;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsCaching()
	{
		bool result;
		// An item counts as caching only when it is in progress and was not started by the user;
		// any user-started item returns false.
		if (!this.wasStartedByUser && this.IsInProgress)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public void UpdateVideoSize(ResolvingResult result)
	{
		// Acts only on video downloads with no alternative formats, and only when both resolved
		// dimensions are positive; a result of 1280x0 leaves the stored size unchanged.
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
			// Resets the size to 0x0 first, so if no format qualifies the item reports 0x0.
			this.videoWidth = 0;
			this.videoHeight = 0;
			foreach (AlternativeQualityFormat alternativeQualityFormat in this.AlternativeQualityFormatList)
			{
				// Takes the first video or audio-video format, in list order, whose width and
				// height are both positive; list order therefore decides which size wins.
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
		// The flag only chooses between DisposeManaged and ReleaseUnmanaged, which lead to the
		// same work.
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

	/// <summary>
	/// Preferred by GetFilePathForJoining and deleted when the item is released.
	/// </summary>
	public string BackupFilePath;

	public int videoWidth;

	public int videoHeight;

	public uint ProcessId;

	public string ProcessName;

	/// <summary>
	/// Raw window pointer exposed through VideoHWnd.
	/// </summary>
	public unsafe HWND__* VideoWindowHandle;

	public Domain AppMainWindowTitleDomain;

	public unsafe HWND__* AppMainWindowHandle;

	public bool VideoHookingStreamDestroyed;

	public bool VideoHookingStreamActive;

	public bool videoHookingStreamSplittingDisabled;

	public bool videoHookingStreamFinalizedOnStop;

	public AdaptiveStreamingProperties AdaptiveStreaming;

	/// <summary>
	/// Set to null when the item is released.
	/// </summary>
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

	/// <summary>
	/// Owned unmanaged block: allocated in the constructor, freed and set to null in
	/// ReleaseUnmanaged.
	/// </summary>
	public unsafe RecordableAppDesc* appDesc;

	public bool urlResolvingFailed;

	public bool finalizeIt;

	public string fileExtByResolvingPlugins;

	public TimeSpan Duration;

	public bool HasAppliedSessionTags;

	public bool wasSentToListener;

	/// <summary>
	/// Deleted on release along with the video side file and the backup file.
	/// </summary>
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
