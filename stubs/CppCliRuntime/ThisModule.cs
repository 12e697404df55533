// Stand-in for the C++/CLI runtime's ThisModule: a type whose module is this assembly's.
namespace CrtImplementationDetails
{
	internal class ThisModule
	{
	}
}
