/*
 * Has a private constructor and an empty dispose, so no other type can construct it and disposing
 * does nothing.
 */
using System;
using System.Runtime.InteropServices;

public class UDESignalManagedSerializer : IDisposable
{
	private UDESignalManagedSerializer()
	{
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
