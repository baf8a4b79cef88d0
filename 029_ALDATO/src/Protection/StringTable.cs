using System;
using System.IO;

namespace Protection
{
  /// <summary>
  /// Holds the bytes of an embedded resource stream, loaded once when the type is first used.
  /// </summary>
  internal class StringTable
  {
    internal static readonly byte[] Data;

    static StringTable()
    {
      if (Data == null)
      {
        string fullName = "TVRCJA==";
        var bytes = Convert.FromBase64String(fullName);
        string work = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);

        // GetManifestResourceStream returns null when no resource has the given name.
        Stream str = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(work);
        Data = StringDecoder.ge(97L, str);
      }
    }

    // The table's text is hidden and its resource is not part of these sources: no index gives readable text.
    internal static string fx(int index) => string.Empty;
  }
}
