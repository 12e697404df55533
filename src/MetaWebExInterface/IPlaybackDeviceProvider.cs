/*
 * An abstract base whose only contract is a Dispose that subclasses implement.
 */
namespace MetaWebEx
{
	public abstract class IPlaybackDeviceProvider
	{
		public abstract void Dispose();
	}
}
