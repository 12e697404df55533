// Stand-in for ATL's CStringW of the native C++ half, which is not part of this build: 4 bytes, as in the
// 32-bit layout that RecordableAppDesc keeps, holding a handle to a pinned managed string (Module1.GetString gives its characters).
using System.Runtime.InteropServices;

namespace ATL
{
	internal struct CStringW
	{
		public CStringW(string text)
		{
			this.handle = GCHandle.ToIntPtr(GCHandle.Alloc(text, GCHandleType.Pinned)).ToInt32();
		}

		internal int handle;
	}
}
