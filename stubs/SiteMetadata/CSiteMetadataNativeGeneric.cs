// Stand-in for the native generic site metadata of the C++ half, which is not part of this build.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CSiteMetadataNativeGeneric
{
}
