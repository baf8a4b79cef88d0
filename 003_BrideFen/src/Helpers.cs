/*
 * Static helpers for a WPF application: open and save file dialogs, opening Windows Explorer on a
 * folder, reading and writing whole text files, switching the current thread's culture, loading
 * brushes, and converting metric values to inch-based values. The methods keep no shared state and
 * may be called in any order. The dialog helpers block until the user closes the dialog.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Windows.Media;
using System.Windows;
using BrideFen.Metadata;

namespace BrideFen
{
    public static class Helpers
    {
        #region Public Methods

        public static bool FileDialog(string defaultExt, string filter, out string filePath)
        {
            var dlg = new OpenFileDialog();

            dlg.DefaultExt = defaultExt;
            dlg.Filter = filter;

            bool? result = dlg.ShowDialog();

            // ShowDialog returns a nullable bool, so only an explicit true counts as opened. On
            // cancel or null, filePath is set to an empty string.
            bool opend = result.HasValue && result.Value == true;
            filePath = opend? dlg.FileName: String.Empty;
            return opend;
        }

        public static bool SaveDialog(string defaultExt, string filter, Action<string> action)
        {
            return SaveDialog(defaultExt, filter, string.Empty, string.Empty, action);
        }

        public static bool SaveDialog(string defaultExt, string filter, string filename, string title, Action<string> action)
        {
            var dlg = new SaveFileDialog();

            dlg.DefaultExt = defaultExt;
            dlg.Filter = filter;
            dlg.FileName = filename;
            dlg.Title = title;

            bool? result = dlg.ShowDialog();

            if (result != true)
            {
                return false;
            }

            string filePath = dlg.FileName;
            // The callback receives the chosen path only after the user confirms. On cancel it is
            // never invoked and false is returned.
            action(filePath);

            return true;
        }

        public static void OpenWinExplorer(string directoryPath)
        {
            var windir = Environment.GetEnvironmentVariable("WINDIR");

            // The Explorer path is built from the WINDIR variable, for example C:\Windows plus
            // \explorer.exe.
            var p = new Process
            {
                StartInfo = { FileName = windir + "\\explorer.exe", Arguments = directoryPath, }
            };

            p.Start();
        }

        public static string ReadTextFromFile(string filePath)
        {
            using (var stream = new StreamReader(filePath))
            {
                return stream.ReadToEnd();
            }
        }

        public static void WriteTextToFile(string filePath, string text)
        {
            using (var stream = new StreamWriter(filePath))
            {
                stream.Write(text);
            }
        }

        public static void SetCulture(int lcid)
        {
            var newCulture = new CultureInfo(lcid);
            // Both formatting and UI culture change, but only for the calling thread.
            Thread.CurrentThread.CurrentCulture = newCulture;
            Thread.CurrentThread.CurrentUICulture = newCulture;
        }

        public static ImageBrush GetImageBrush(string uri)
        {
            var ib = new ImageBrush();
            var imgSrcConverter = new ImageSourceConverter();
            // The as cast yields null for a non-ImageSource result, which leaves the brush without
            // an image.
            var imgSrc = imgSrcConverter.ConvertFromString(uri) as ImageSource;
            ib.ImageSource = imgSrc;
            return ib;
        }

        public static T GetBrush<T>(string resourceUri, string key) where T : Brush
        {
            // A fresh dictionary is loaded on every call. The cast below throws if the key's
            // resource is not a T.
            var dictionary = new ResourceDictionary();
            dictionary.Source = new Uri(resourceUri, UriKind.RelativeOrAbsolute);
            return (T)dictionary[key];
        }

        public static double GetImperialValue(double value, EUnit unit)
        {
            double result;

            switch (unit)
            {
                // Angle, time and rotation units have no imperial form and pass through unchanged.
                case EUnit.None:
                case EUnit.Degree:
                case EUnit.Second:
                case EUnit.DegreePerSecond:
                case EUnit.DegreePerSecondSquared:
                case EUnit.RevolutionsPerMinute:
                    result = value;
                    break;

                case EUnit.MeterPerSecond:
                case EUnit.MeterPerSecondSquared:
                    // 1000 / 25.4 converts meters to inches (about 39.37), so 2 m/s becomes about
                    // 78.74 in/s.
                    result = 1000.0 / 25.4 * value;
                    break;

                case EUnit.Millimeter:
                case EUnit.MillimeterPerSecond:
                case EUnit.MillimeterPerMinute:
                case EUnit.MillimeterPerRevolution:
                    // 1 / 25.4 converts millimeters to inches, so 254 mm becomes 10 in. The time
                    // or revolution denominator stays as it is.
                    result = 1.0 / 25.4 * value;
                    break;

                default:
                    // Any unlisted unit throws rather than returning an unconverted value.
                    throw new NotSupportedException("Unconsidered unit.");
            }

            return result;
        }

        #endregion
    }
}
