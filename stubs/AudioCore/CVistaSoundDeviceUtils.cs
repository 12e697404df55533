// Stand-in for the native sound device utilities of the C++ half, which is not part of this build.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CVistaSoundDeviceUtils
{
}
