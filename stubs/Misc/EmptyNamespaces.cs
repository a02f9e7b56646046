// Stand-in for two outside packages the game names only in using directives (Arena_Script.cs):
// taecg.tools and GameFontsForProBuilder. No type of theirs is used; a namespace exists in C# only if it holds
// a type, so each gets one internal placeholder class that nothing uses.
namespace taecg.tools
{
    // Placeholder only: makes the namespace exist.
    internal static class NamespacePlaceholder
    {
    }
}

namespace GameFontsForProBuilder
{
    // Placeholder only: makes the namespace exist.
    internal static class NamespacePlaceholder
    {
    }
}
