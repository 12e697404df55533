// Windows' window handle type: only pointers to it are used.
internal struct HWND__
{
}
