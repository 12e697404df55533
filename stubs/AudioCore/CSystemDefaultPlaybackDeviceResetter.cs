// Stand-in for the native system default playback device resetter of the C++ half, which is not part of this build.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CSystemDefaultPlaybackDeviceResetter
{
}
