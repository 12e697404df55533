// Stand-in for the C++/CLI runtime's LanguageSupport: the root of its load-failure message, then whether the module is set up.
namespace d
{
	internal struct LanguageSupport
	{
		public adr ErrorMessage;

		public int IsInitialized;
	}
}
