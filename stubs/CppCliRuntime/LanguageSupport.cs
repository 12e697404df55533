// Stand-in for the C++/CLI runtime's LanguageSupport: the root of its load-failure message, then whether the module is set up.
namespace CrtImplementationDetails
{
	internal struct LanguageSupport
	{
		public gcroot ErrorMessage;

		public int IsInitialized;
	}
}
