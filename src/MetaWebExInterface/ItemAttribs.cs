/*
 * An empty class; its instances hold no data.
 */
namespace MetaWebEx
{
	public class ItemAttribs
	{
	}
}
