// Stand-in for the native audio core of the C++ half, which is not part of this build: it only knows whether it is ready.
internal struct IAudioCore
{
	public int IsReady;
}
