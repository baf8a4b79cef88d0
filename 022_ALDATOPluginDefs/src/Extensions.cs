using System;
using System.IO;
using System.Linq;

namespace ALDATO.PluginDefs
{
    /// <summary>
    /// Extensions to various ALDATO classes
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Pump contents of stream from input and write them to output stream (with optional progress callback)
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <param name="progress"></param>
        public static void PumpInto(this Stream input, Stream output, Action<int, int> progress = null)
        {
            // Copies from the input's current position in chunks of at most 40960 bytes until Read
            // returns 0. Neither stream is rewound, flushed or closed here.
            byte[] buffer = new byte[40960];
            int total = 0;
            while (true)
            {
                var read = input.Read(buffer, 0, buffer.Length);
                if (read == 0)
                    break;
                output.Write(buffer, 0, read);
                // The callback gets the running total, then this chunk's size. For chunks of 40960
                // and 8000 it gets (40960, 40960), then (48960, 8000).
                if (progress != null)
                    progress(total += read, read);
            }
        }
        /// <summary>
        /// Return the maximum message type
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static MessageType Max(this MessageType a, MessageType b)
        {
            // This relies on the declared order Success < Information < Warning < Error. For
            // example, Warning.Max(Information) is Warning.
            return (MessageType)Math.Max((int)a, (int)b);
        }
    }
}
