/*
 * An interface with no members, usable only as a marker type.
 */
namespace MetaWebEx
{
	public interface Item
	{
	}
}
