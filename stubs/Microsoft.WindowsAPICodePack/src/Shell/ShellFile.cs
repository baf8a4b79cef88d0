// Stand-in for Microsoft.WindowsAPICodePack.Shell.ShellFile and its thumbnail (Windows API Code Pack):
// the file's small picture is the icon associated with it.
using System.Drawing;
using System.IO;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public class ShellFile
    {
        private ShellFile(string path)
        {
            Path = path;
            Thumbnail = new ShellThumbnail(path);
        }

        public static ShellFile FromFilePath(string path)
        {
            return new ShellFile(path);
        }

        public string Path { get; private set; }

        public ShellThumbnail Thumbnail { get; private set; }
    }

    public class ShellThumbnail
    {
        private readonly string path;
        private Bitmap smallBitmap;

        internal ShellThumbnail(string path)
        {
            this.path = path;
        }

        /// <summary>The 16x16 icon associated with the file; null while the file does not exist.</summary>
        public Bitmap SmallBitmap
        {
            get
            {
                if (smallBitmap == null && File.Exists(path))
                {
                    using (Icon icon = Icon.ExtractAssociatedIcon(System.IO.Path.GetFullPath(path)))
                    using (Bitmap bitmap = icon.ToBitmap())
                        smallBitmap = new Bitmap(bitmap, 16, 16);
                }
                return smallBitmap;
            }
        }
    }
}
