// The 007 columnizers import these two namespaces without using anything in them; a namespace
// exists for a referencing assembly only through a type declared in it.
namespace Selmetra.Fentetra.Lib.Ohco.Interfaces
{
	internal static class NamespaceMarker
	{
	}
}

namespace Selmetra.Fentetra.Lib.Ohco.Tables.Interfaces
{
	internal static class NamespaceMarker
	{
	}
}
