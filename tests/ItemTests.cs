/*
 * Tests MetaWebExItem and MetaWebExItemList by behaviour. The tests cover lookup by id, where the
 * video size comes from, file deletion, which file is joined, tag and caching state, keeping a
 * RecordableAppDesc, and padding of thumbnail rows. Each test builds its own items.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace MetaWebEx.Tests
{
	public class ItemTests
	{
		[Fact]
		public void ListAddsGetsHasRemovesAndListsByIds()
		{
			MetaWebExItemList list = new MetaWebExItemList();
			MetaWebExItem first = new MetaWebExItem(), second = new MetaWebExItem();
			list.AddItem(1, first);
			list.AddItem(2, second);
			// Adding id 1 again must keep the first item, not replace it.
			list.AddItem(1, second);

			Assert.Same(first, list.GetItem(1));
			Assert.True(list.HasItem(2));
			// Items come back in the order of the ids asked for, and the unknown id 3 is skipped.
			Assert.Equal(new[] { second, first }, list.GetItemList(new List<int> { 2, 3, 1 }));
			list.RemoveItem(1);
			Assert.False(list.HasItem(1));
			Assert.Null(list.GetItem(1));
			Assert.Equal(new[] { second }, list.GetItemList());
		}

		[Fact]
		public void VideoSizeComesFromAdaptivePartOrMovie()
		{
			MetaWebExItem item = new MetaWebExItem();
			item.videoWidth = 1;
			item.AdaptiveStreaming.IsMovie = true;
			item.AdaptiveStreaming.Movie_ScaledVideoWidth = 1280;
			item.AdaptiveStreaming.Movie_ScaledVideoHeight = 720;
			Assert.Equal((1280, 720), (item.VideoWidth, item.VideoHeight));

			// With both IsMovie and IsPart set, the part's size must win.
			item.AdaptiveStreaming.IsPart = true;
			item.AdaptiveStreaming.Part_ScaledVideoWidth = 640;
			item.AdaptiveStreaming.Part_ScaledVideoHeight = 360;
			Assert.Equal((640, 360), (item.VideoWidth, item.VideoHeight));
		}

		[Fact]
		public void DownloadTakesFirstSizedVideoFormatAndResolvingResultOnlyWithoutFormats()
		{
			MetaWebExItem item = new MetaWebExItem { IsVideo = true, Source = Source.Download };
			ResolvingResult result = new ResolvingResult { VideoWidth = 320, VideoHeight = 240 };
			// With no formats yet, the size comes from the resolving result.
			item.UpdateVideoSize(result);
			Assert.Equal((320, 240), (item.VideoWidth, item.VideoHeight));

			// The audio format and the sizeless video format must both be skipped. That leaves
			// 1920x1080, the first sized format with video, as the one chosen.
			item.AlternativeQualityFormatList.Add(new AlternativeQualityFormat { Type = AlternativeQualityFormat.FormatType.Audio, VideoWidth = 1, VideoHeight = 1 });
			item.AlternativeQualityFormatList.Add(new AlternativeQualityFormat { Type = AlternativeQualityFormat.FormatType.Video });
			item.AlternativeQualityFormatList.Add(new AlternativeQualityFormat { Type = AlternativeQualityFormat.FormatType.AudioVideo, VideoWidth = 1920, VideoHeight = 1080 });
			item.AlternativeQualityFormatList.Add(new AlternativeQualityFormat { Type = AlternativeQualityFormat.FormatType.Video, VideoWidth = 640, VideoHeight = 480 });
			item.UpdateVideoSize();
			// A later resolving result must not override the size taken from the formats.
			item.UpdateVideoSize(result);
			Assert.Equal((1920, 1080), (item.VideoWidth, item.VideoHeight));

			MetaWebExItem recording = new MetaWebExItem { IsVideo = true, Source = Source.Recording };
			recording.UpdateVideoSize(result);
			// A recording never takes its size from a resolving result.
			Assert.Equal(0, recording.VideoWidth);
		}

		[Fact]
		public void DeletesBackupAndMultiplexableFilesAndOwnFileOnlyForAdaptivePart()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			string[] paths = { "own", "backup", "audio", "video" };
			for (int i = 0; i < paths.Length; i++)
			{
				File.WriteAllText(paths[i] = Path.Combine(folder, paths[i]), "");
			}
			MetaWebExItem item = new MetaWebExItem { FilePath = paths[0], BackupFilePath = paths[1], MultiplexableAudioFilePath = paths[2], MultiplexableVideoFilePath = paths[3] };

			item.DeleteFiles();
			// DeleteFiles must remove the backup and both multiplexable files but keep the item's
			// own file.
			Assert.Equal(new[] { true, false, false, false }, System.Array.ConvertAll(paths, File.Exists));

			item.AdaptiveStreaming.IsPart = true;
			// Disposing an adaptive streaming part must also delete its own file.
			item.Dispose();
			Assert.False(File.Exists(paths[0]));
			Directory.Delete(folder);
		}

		[Fact]
		public void JoinsBackupFileWhenThereIsOneAndOnlyRecordingsHaveBackups()
		{
			MetaWebExItem item = new MetaWebExItem { FilePath = "item.mp4", Source = Source.Recording };
			// With no backup file, the item's own path is the one joined.
			Assert.Equal("item.mp4", item.GetFilePathForJoining());
			Assert.True(item.HasBackupFileSupport());

			item.BackupFilePath = "item.bak";
			item.Source = Source.Download;
			// Once a backup exists it is joined instead, while backup support follows only from
			// Source being Recording.
			Assert.Equal("item.bak", item.GetFilePathForJoining());
			Assert.False(item.HasBackupFileSupport());
		}

		[Fact]
		public void TagsAndCachingState()
		{
			MetaWebExItem item = new MetaWebExItem();
			Assert.False(item.hasArtistOrTitle());
			item.Tags.Title = "Title";
			Assert.True(item.hasArtistOrTitle());
			item.Tags = new Tags { Artist = "Artist" };
			Assert.True(item.hasArtistOrTitle());

			item.IsInProgress = true;
			Assert.True(item.IsCaching());
			// An item the user started is not caching, even while in progress.
			item.wasStartedByUser = true;
			Assert.False(item.IsCaching());
		}

		[Fact]
		public unsafe void UpdateAppDescKeepsTheRecordableApp()
		{
			RecordableAppDesc desc = new RecordableAppDesc
			{
				ProcessId = 4321,
				ProcessName = new ATL.CStringW("Spotify.exe"),
				WindowHandle = 77,
				WindowTitle = new ATL.CStringW("Song - Artist"),
				ProcessVersion = new ATL.CStringW("1.2.3")
			};
			MetaWebExItem item = new MetaWebExItem();
			item.UpdateAppDesc(&desc);
			// Clearing desc after the call shows that the item kept its own values.
			desc = default(RecordableAppDesc);

			Assert.Equal(4321u, item.ProcessId);
			Assert.Equal("Spotify.exe", item.ProcessName);
			Assert.Equal(77, (int)item.AppMainWindowHandle);
			Assert.Equal("Spotify.exe", item.AppMainProcessName);
			Assert.Equal("1.2.3", item.AppMainProcessVersion);
			Assert.Equal("Song - Artist", item.AppMainWindowTitle);
		}

		[Fact]
		public void ThumbnailRowsArePaddedToFourBytes()
		{
			ThumbnailPropertiesImpl thumbnail = new ThumbnailPropertiesImpl();
			thumbnail.Init(0, 3, 2, 24, false);
			// 3 pixels at 24 bits make 9 bytes, padded to 12 per row; two rows make 24.
			Assert.Equal(12, thumbnail.GetStride());
			Assert.Equal(24, thumbnail.GetSize());

			ThumbnailPropertiesImpl copy = new ThumbnailPropertiesImpl();
			copy.Init(new ThumbnailProperties { Width = 4, Height = 2, BitsPerPixel = 32 });
			// 4 pixels at 32 bits make 16 bytes, already a multiple of 4, so two rows make 32.
			Assert.Equal(32, copy.GetSize());
		}
	}
}
