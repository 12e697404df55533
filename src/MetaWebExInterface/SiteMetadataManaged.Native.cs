/*
 * Frees the native site metadata once and clears the pointer, so a second release does nothing.
 */
namespace MetaWebEx
{
	public partial class SiteMetadataManaged
	{
		private unsafe void ReleaseUnmanaged()
		{
			if (this.m_pSiteMetadata != null)
			{
				Module1.delete(this.m_pSiteMetadata, 4u);
				this.m_pSiteMetadata = null;
			}
		}
	}
}
