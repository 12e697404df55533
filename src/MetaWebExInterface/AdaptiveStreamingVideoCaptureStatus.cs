/*
 * An empty status type with no members; it holds no data.
 */
namespace MetaWebEx
{
	public class AdaptiveStreamingVideoCaptureStatus
	{
	}
}
