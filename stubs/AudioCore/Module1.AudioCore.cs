// Stand-in for the native audio core of the C++ half: gku gives the process's audio core, gkv readies it.
using System.Runtime.InteropServices;

internal partial class Module1
{
	private static readonly object audioCoreLock = new object();

	private static unsafe IAudioCore* audioCore;

	internal static unsafe IAudioCore* gku()
	{
		lock (audioCoreLock)
		{
			if (audioCore == null)
			{
				audioCore = (IAudioCore*)Marshal.AllocHGlobal(sizeof(IAudioCore));
				*audioCore = default(IAudioCore);
			}
			return audioCore;
		}
	}

	internal static unsafe void gkv(IAudioCore* core)
	{
		core->IsReady = 1;
	}
}
