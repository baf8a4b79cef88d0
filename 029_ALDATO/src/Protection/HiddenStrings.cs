// The program hides its own strings behind the lookups A.j.fx, A.lib.GetStringRes, Dict64K,
// ObfuscatedStrings.fx and the milling builder's table xl; their tables are not part of these
// sources. They stand here only so that the callers compile and run: every index gives an empty
// string, no readable text, and nothing is decoded.
namespace A
{
  internal static class j
  {
    internal static string fx(int index) => string.Empty;
  }

  internal static class lib
  {
    internal static string GetStringRes(int index) => string.Empty;
  }
}

namespace ALDATO
{
  internal static class Dict64K
  {
    internal static string AUnit => string.Empty;
    internal static string AUnit1 => string.Empty;
    internal static string CentroidPropName => string.Empty;
    internal static string ClipSolid => string.Empty;
    internal static string CutSolid => string.Empty;
    internal static string DotDescr => string.Empty;
    internal static string DotTypeHint => string.Empty;
    internal static string FUnitPropName => string.Empty;
    internal static string FileOpen16 => string.Empty;
    internal static string ImageProperty => string.Empty;
    internal static string LCodePropName => string.Empty;
    internal static string LCodePropName1 => string.Empty;
    internal static string LCodePropName2 => string.Empty;
    internal static string MatRef => string.Empty;
    internal static string RenderSolid => string.Empty;
    internal static string SolidType => string.Empty;
    internal static string SurfaceAreaPropName => string.Empty;
    internal static string TransparentImageEmpty => string.Empty;
    internal static string VUnitPropName => string.Empty;
  }

  internal static class ObfuscatedStrings
  {
    internal static string fx(int index) => string.Empty;
  }
}

namespace ALDATO.Dialogs
{
  public partial class NewFromEMS
  {
    public partial class Milling
    {
      internal struct HiddenString
      {
        internal string As() => string.Empty;
      }

      internal static readonly HiddenString[] xl = new HiddenString[38];
    }
  }
}

namespace ALDATO.TreeNodes.V01_00
{
  // In these tree nodes A also has Symbol, which names a property or parameter by the written name
  // it is given (nothing is hidden there); A.j is the lookup above.
  internal static class A
  {
    internal static string Symbol(string name) => name;

    internal static class j
    {
      internal static string fx(int index) => global::A.j.fx(index);
    }
  }
}

namespace ALDATO
{
  // Further hidden names: property names recorded for undo and the wizard's controller-name format.
  internal static class _Texts
  {
    internal static string PROP_NAME => string.Empty;
  }

  internal static class Strings
  {
    internal static string PN_ReferenceAxisPosition_Name => string.Empty;
  }

  internal static class RS
  {
    internal static string mxid_814fd13c17a342b5ab260e3c1d6ce0c8 => string.Empty;
  }

  internal static class GfxMaterialLathe_BalusterLathe
  {
    internal static class GdmlSchema
    {
      internal static class TableFat
      {
        internal static string Name => string.Empty;
      }
    }
  }
}
