// Stand-in for the native audio core of the C++ half: GetAudioCore gives the process's audio core, InitializeAudioCore readies it.
using System.Runtime.InteropServices;

internal partial class Module1
{
	private static readonly object audioCoreLock = new object();

	private static unsafe IAudioCore* audioCore;

	internal static unsafe IAudioCore* GetAudioCore()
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

	internal static unsafe void InitializeAudioCore(IAudioCore* core)
	{
		core->IsReady = 1;
	}
}
