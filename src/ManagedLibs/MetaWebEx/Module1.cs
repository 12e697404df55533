/*
 * Runtime helpers for module startup. InitializeLanguageSupport stores a load-failure message,
 * counts the initialization and runs the core setup; if anything throws, it cleans up and raises a
 * load exception carrying that message. The gcroot helpers keep a GCHandle as a 32-bit int in
 * unmanaged memory: AllocRoot creates an empty handle, SetRootString and GetRootString set and
 * read its target, and FreeRoot frees the handle and zeroes the slot.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		bool initialized = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.SetRootString((gcroot*)languageSupport, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment sits in the finally block of a constrained region so it cannot be
				// interrupted halfway; initialized then tells the catch blocks whether cleanup is
				// owed.
				Interlocked.Increment(ref InitializationCount);
				initialized = true;
			}
			Module1.InitializeLanguageSupportCore(languageSupport);
		}
		catch (Exception ex)
		{
			if (initialized)
			{
				Module1.CleanupLanguageSupport(languageSupport, ex);
			}
			Module1.RaiseLoadException(Module1.GetRootString((gcroot*)languageSupport), ex);
		}
		catch
		{
			if (initialized)
			{
				Module1.CleanupLanguageSupport(languageSupport, null);
			}
			Module1.RaiseLoadException(Module1.GetRootString((gcroot*)languageSupport), null);
		}
	}

	[SecuritySafeCritical]
	internal static unsafe string GetRootString(gcroot* root)
	{
		IntPtr address = new IntPtr(*(int*)root);
		GCHandle gchandle = GCHandle.FromIntPtr(address);
		return (string)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe gcroot* SetRootString(gcroot* root, string text)
	{
		IntPtr address = new IntPtr(*(int*)root);
		GCHandle gchandle = GCHandle.FromIntPtr(address);
		gchandle.Target = text;
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeRoot(gcroot* root)
	{
		IntPtr address = new IntPtr(*(int*)root);
		GCHandle gchandle = GCHandle.FromIntPtr(address);
		gchandle.Free();
		*(int*)root = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe gcroot* AllocRoot(gcroot* root)
	{
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(int*)root = intPtr.ToInt32();
		return root;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// Treats the pointer value as a metadata token in this module and returns the native entry
		// point of the method it names.
		ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		return (delegate*<void*>)runtimeMethodHandle.GetFunctionPointer().ToPointer();
	}
}
