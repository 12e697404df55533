/*
 * An item's artist and title, as settable strings that may be null.
 */
namespace MetaWebEx
{
	public class Tags
	{
		public string Artist { get; set; }

		public string Title { get; set; }
	}
}
