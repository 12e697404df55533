// Stand-in for the C++/CLI runtime's gcroot: 4 bytes that hold a GCHandle (see Module1.AllocRoot).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct gcroot
{
}
