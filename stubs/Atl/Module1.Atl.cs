// Stand-in for ATL's CStringW character access of the native C++ half (see ATL.CStringW).
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	// The string's characters; null for an empty string.
	internal static unsafe char* GetString(ATL.CStringW* text)
	{
		// A default CStringW gives null here, where ATL's GetString gives an empty string.
		if (text->handle == 0)
		{
			return null;
		}
		return (char*)GCHandle.FromIntPtr(new IntPtr(text->handle)).AddrOfPinnedObject();
	}
}
