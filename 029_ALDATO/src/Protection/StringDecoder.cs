/*
 * Sets up static buffers, bounds and a lock once in the static constructor. The ge method ignores
 * its key and stream and returns null.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Protection
{
  internal class StringDecoder
  {
    // static fields
    private static readonly object _lock;
    private static readonly int _maxValue;
    private static readonly int _minValue;
    private static readonly MemoryStream _inputBuffer;
    private static readonly MemoryStream _outputBuffer;
    private static readonly byte _seed;

    static StringDecoder()
    {
      _inputBuffer = (MemoryStream)null;
      _outputBuffer = (MemoryStream)null;
      _maxValue = int.MaxValue;
      _minValue = int.MinValue;
      // A capacity of zero starts each memory stream empty; it grows on demand.
      _inputBuffer = new MemoryStream((int)byte.MinValue);
      _outputBuffer = new MemoryStream((int)byte.MinValue);
      _lock = new object();
    }

    // The decoding is hidden and not part of these sources: nothing is decoded.
    internal static byte[] ge(long key, Stream input) => null;
  }
}
