// Stand-in for ATL's CStringW of the native C++ half, which is not part of this build: 4 bytes, as in the
// 32-bit layout that RecordableAppDesc keeps, holding a handle to a pinned managed string (Module1.gjv gives its characters).
using System.Runtime.InteropServices;

namespace ATL
{
	internal struct li
	{
		public li(string text)
		{
			this.handle = GCHandle.ToIntPtr(GCHandle.Alloc(text, GCHandleType.Pinned)).ToInt32();
		}

		internal int handle;
	}
}
