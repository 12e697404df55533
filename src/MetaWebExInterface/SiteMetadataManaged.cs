/*
 * Wraps a native site metadata object held as a raw pointer. GetNative returns it cast to the
 * ISiteMetadata interface, and both dispose paths end in ReleaseUnmanaged.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MetaWebEx
{
	public partial class SiteMetadataManaged : SiteMetadata, IDisposable
	{
		public enum eContentType
		{
			FILENAME,
			RAW_DATA
		}

		private void DisposeManaged()
		{
			this.ReleaseUnmanaged();
		}

		public unsafe ISiteMetadata* GetNative()
		{
			return (ISiteMetadata*)this.m_pSiteMetadata;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ReleaseUnmanaged();
			}
		}

		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe CSiteMetadataNativeGeneric* m_pSiteMetadata;
	}
}
