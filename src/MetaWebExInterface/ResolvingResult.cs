/*
 * Width and height of a video, as a resolving result gives them.
 */
namespace MetaWebEx
{
	public class ResolvingResult
	{
		public int VideoWidth { get; set; }

		public int VideoHeight { get; set; }
	}
}
