/*
 * Abstract base for a player application. Subclasses fill in its descriptive state and implement
 * process control (launching, killing, closing, raising the window) and queries for recording
 * quality profiles and speeds.
 */
using System.Collections.Generic;

namespace MetaWebEx
{
	public abstract class SiteHintPlayerApp
	{
		/// <summary>
		/// The protected setters mean only subclasses assign these properties.
		/// </summary>
		public string Id { get; protected set; }

		public string Name { get; protected set; }

		public bool IsInstalled { get; protected set; }

		public int MaxAllowedInstances { get; protected set; }

		public bool IsTagPollingSupported { get; protected set; }

		public abstract bool Launch();

		public abstract bool IsRunning();

		public abstract bool Kill();

		public abstract bool Close();

		public abstract bool BringToTop();

		public abstract bool IsRestartNeededForRecordingQuality(RecordingQuality quality);

		public abstract List<RecordingQualityProfile> GetRecordingQualityProfiles();

		/// <summary>
		/// Compares an old and a new profile and reports whether switching between them needs an
		/// application restart.
		/// </summary>
		public abstract bool IsRestartNeededForRecordingQualityProfile(RecordingQualityProfile oldQualityProfile, RecordingQualityProfile newQualityProfile);

		public abstract List<RecordingSpeed> GetRecordingSpeeds();

		public abstract void Update();

		public abstract void Dispose();
	}
}
