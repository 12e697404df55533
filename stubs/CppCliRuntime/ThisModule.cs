// Stand-in for the C++/CLI runtime's ThisModule: a type whose module is this assembly's.
namespace d
{
	internal class ThisModule
	{
	}
}
