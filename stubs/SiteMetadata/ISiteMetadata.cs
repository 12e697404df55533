// Stand-in for the native site metadata interface of the C++ half, which is not part of this build.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct ISiteMetadata
{
}
