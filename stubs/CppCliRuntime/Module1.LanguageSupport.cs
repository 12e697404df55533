// Stand-in for the C++/CLI runtime's module set-up (LanguageSupport's initialize, clean-up and load failure).
using System;

internal partial class Module1
{
	internal static int cur;

	internal static unsafe void ggk(d.LanguageSupport* languageSupport)
	{
		languageSupport->IsInitialized = 1;
	}

	internal static unsafe void ggp(d.LanguageSupport* languageSupport, Exception innerException)
	{
		languageSupport->IsInitialized = 0;
	}

	internal static void gfm(string message, Exception innerException)
	{
		throw new TypeLoadException(message, innerException);
	}
}
