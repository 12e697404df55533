/*
 * Where an item comes from: a download or a recording.
 */
namespace MetaWebEx
{
	public enum Source
	{
		Download,
		Recording
	}
}
