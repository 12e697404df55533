/*
 * An enum with no named members, so only 0 or cast integers occur.
 */
namespace MetaWebEx
{
	public enum TagsSource
	{
	}
}
