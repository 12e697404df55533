/*
 * An abstract base whose only contract is a Dispose that subclasses implement.
 */
namespace MetaWebEx
{
	public abstract class SiteMetadata
	{
		public abstract void Dispose();
	}
}
