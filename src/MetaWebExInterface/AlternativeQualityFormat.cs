/*
 * One alternative format: audio, video or both, with its video size.
 */
namespace MetaWebEx
{
	public class AlternativeQualityFormat
	{
		public enum FormatType
		{
			Audio,
			Video,
			AudioVideo
		}

		public FormatType Type { get; set; }

		public int VideoWidth { get; set; }

		public int VideoHeight { get; set; }
	}
}
