/*
 * An interface with no members; implementing it requires nothing.
 */
namespace MetaWebEx
{
	public interface ISoundDeviceUtils
	{
	}
}
