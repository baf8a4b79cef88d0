/*
 * Encodes values for the license pipe as one message each. An int or a double is sent as its
 * BitConverter bytes and a string as UTF-8, with null sent as one zero byte and empty as two. A
 * request is six such messages in a fixed field order, which Serialize and Deserialize must keep
 * in step. Each message is read into a 1024-byte buffer; under Mono, where messages carry a
 * four-byte length, GetBytes reads that length first.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using DPTechnology.SecSystem.SecInterfaces;

namespace CheckDPLicense
{
  internal static class DPLicense
  {
    private static readonly UTF8Encoding Utf8;

    /// <summary>
    /// Mono has no message-mode pipes: there each message travels behind its length, as four
    /// bytes, over a byte-mode pipe.
    /// </summary>
    public static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

    /// <summary>
    /// Mode the server pipe is created with; GetBytes and WriteMessage frame each message to match
    /// it.
    /// </summary>
    public static PipeTransmissionMode TransmissionMode =>
      IsMono ? PipeTransmissionMode.Byte : PipeTransmissionMode.Message;

    static DPLicense()
    {
      Utf8 = new UTF8Encoding(false);
    }

    /// <summary>
    /// Reads the fields in the order Serialize writes them; each field is its own message, so
    /// reordering either side puts values into the wrong properties.
    /// </summary>
    public static void Deserialize(this IDptSecLicenseRequest request, Stream stream)
    {
      using (LoggingStack.Push())
      {
        request.OemId = DeserializeInt32(stream);
        request.ProductType = DeserializeInt32(stream);
        request.ActivationId = DeserializeInt32(stream);
        request.Address = DeserializeString(stream);
        request.Port = DeserializeInt32(stream);
        request.HeartbeatInterval = DeserializeInt32(stream);
      }
    }

    /// <summary>
    /// In message mode one Read returns at most one message, and a longer message leaves its
    /// remainder for the next read. Under Mono the length prefix is capped at 1024: a prefix of
    /// 2000 reads 1024 bytes and leaves 976 in the pipe. A negative prefix, or a prefix or body cut
    /// short, yields a count of 0.
    /// </summary>
    public static byte[] GetBytes(Stream stream, out int count)
    {
      var bytes = new byte[1024];
      if (!IsMono)
      {
        count = stream.Read(bytes, 0, bytes.Length);
        return bytes;
      }

      count = ReadFully(stream, bytes, 4) ? Math.Min(BitConverter.ToInt32(bytes, 0), bytes.Length) : 0;
      if (!ReadFully(stream, bytes, count))
      {
        count = 0;
      }

      return bytes;
    }

    /// <summary>
    /// Loops because a byte-mode Read may return fewer bytes than asked for, and gives false if the
    /// stream ends first. A length of 0 returns true at once.
    /// </summary>
    private static bool ReadFully(Stream stream, byte[] bytes, int length)
    {
      var done = 0;
      int read;
      while (done < length && (read = stream.Read(bytes, done, length - done)) > 0)
      {
        done += read;
      }

      return done == length;
    }

    /// <summary>
    /// Writes one message: all bytes in one write, behind their length where the pipe has no
    /// messages.
    /// </summary>
    private static void WriteMessage(Stream stream, byte[] bytes)
    {
      if (IsMono)
      {
        // The prefix is in this machine's byte order, which is how GetBytes reads it back with
        // BitConverter.
        stream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
      }

      stream.Write(bytes, 0, bytes.Length);
    }

    public static string DeserializeString(Stream stream)
    {
      int count;
      var bytes = GetBytes(stream, out count);
      // One zero byte means null and two mean empty, as Serialize writes them. A real string made
      // of one or two NUL characters therefore reads back as null or as empty.
      if (count == 1 && bytes[0] == 0)
      {
        return null;
      }

      if (count == 2 && bytes[0] == 0 && bytes[1] == 0)
      {
        return "";
      }

      return Utf8.GetString(bytes, 0, count);
    }

    public static int DeserializeInt32(Stream stream)
    {
      int count;
      var bytes = GetBytes(stream, out count);
      // Reads the first four bytes whatever the count is, so a message shorter than four bytes is
      // padded with the fresh buffer's zeros.
      return BitConverter.ToInt32(bytes, 0);
    }

    public static double DeserializeDouble(Stream stream)
    {
      int count;
      var bytes = GetBytes(stream, out count);
      // Like DeserializeInt32, but with eight bytes.
      return BitConverter.ToDouble(bytes, 0);
    }

    /// <summary>
    /// The field order must match Deserialize exactly.
    /// </summary>
    public static void Serialize(this IDptSecLicenseRequest request, Stream stream)
    {
      using (LoggingStack.Push())
      {
        Serialize(request.OemId, stream);
        Serialize(request.ProductType, stream);
        Serialize(request.ActivationId, stream);
        Serialize(request.Address, stream);
        Serialize(request.Port, stream);
        Serialize(request.HeartbeatInterval, stream);
      }
    }

    public static void Serialize(this int value, Stream stream)
    {
      var bytes = BitConverter.GetBytes(value);
      WriteMessage(stream, bytes);
    }

    public static void Serialize(this double value, Stream stream)
    {
      var bytes = BitConverter.GetBytes(value);
      WriteMessage(stream, bytes);
    }

    public static void Serialize(this string value, Stream stream)
    {
      byte[] bytes;
      switch (value)
      {
        // Null and empty get distinct all-zero markers that DeserializeString checks for.
        case null:
          bytes = new byte[1];
          break;
        case "":
          bytes = new byte[2];
          break;
        default:
          bytes = Utf8.GetBytes(value);
          break;
      }

      WriteMessage(stream, bytes);
    }
  }
}
