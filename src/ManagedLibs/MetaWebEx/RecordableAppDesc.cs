using System.Runtime.InteropServices;

// The native recorder's description of a recordable app, in its 32-bit layout.
[StructLayout(LayoutKind.Explicit, Size = 48)]
internal struct RecordableAppDesc
{
	[FieldOffset(0)]
	public int ProcessId;

	[FieldOffset(4)]
	public ATL.CStringW ProcessName;

	[FieldOffset(8)]
	public int WindowHandle;

	[FieldOffset(12)]
	public ATL.CStringW WindowTitle;

	[FieldOffset(16)]
	public int WindowTitleDomain;

	/// <summary>
	/// Bytes 20 to 43 have no field here; Size still keeps the struct at 48 bytes.
	/// </summary>
	[FieldOffset(44)]
	public ATL.CStringW ProcessVersion;
}
