// Placeholder for the Boo runtime (Boo.Lang), which no registry serves: the scripts import the
// namespace and use nothing from it, so this only lets `using Boo.Lang;` compile.
namespace Boo.Lang
{
	internal static class Placeholder { }
}
