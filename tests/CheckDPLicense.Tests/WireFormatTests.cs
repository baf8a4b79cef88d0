/*
 * Writes null, empty and non-ASCII strings, an int and a double to one stream and reads them back
 * in order. Null and empty stay distinct, and GetBytes returns the int's four little-endian bytes
 * with their count.
 */
using System.IO;
using Xunit;

namespace CheckDPLicense.Tests
{
  public class WireFormatTests
  {
    [Fact]
    public void ValuesTravelAsMessagesOfTheirOwn()
    {
      var stream = new MemoryStream();
      ((string)null).Serialize(stream);
      "".Serialize(stream);
      "Grüße".Serialize(stream);
      42.Serialize(stream);
      (-2.5).Serialize(stream);
      stream.Position = 0;

      Assert.Null(DPLicense.DeserializeString(stream));
      Assert.Equal("", DPLicense.DeserializeString(stream));
      Assert.Equal("Grüße", DPLicense.DeserializeString(stream));
      int count;
      var bytes = DPLicense.GetBytes(stream, out count);
      Assert.Equal(new byte[] { 42, 0, 0, 0 }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });
      Assert.Equal(4, count);
      Assert.Equal(-2.5, DPLicense.DeserializeDouble(stream));
    }
  }
}
