// Stand-in for the C++/CLI runtime's module set-up (LanguageSupport's initialize, clean-up and load failure).
using System;

internal partial class Module1
{
	internal static int InitializationCount;

	internal static unsafe void InitializeLanguageSupportCore(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		languageSupport->IsInitialized = 1;
	}

	internal static unsafe void CleanupLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport, Exception innerException)
	{
		languageSupport->IsInitialized = 0;
	}

	internal static void RaiseLoadException(string message, Exception innerException)
	{
		// Throws TypeLoadException here, where the C++/CLI runtime throws its ModuleLoadException.
		throw new TypeLoadException(message, innerException);
	}
}
