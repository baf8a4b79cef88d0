// The program hides its own strings behind the lookups A.j.fx and
// ObfuscatedStrings.fx; their tables are not part of these sources. They stand here only so that the
// callers compile and run: every index gives an empty string, no readable text, and nothing is decoded.
namespace A
{
  internal static class j
  {
    internal static string fx(int index) => string.Empty;
  }
}

namespace ALDATO
{
  internal static class ObfuscatedStrings
  {
    internal static string fx(int index) => string.Empty;
  }
}
