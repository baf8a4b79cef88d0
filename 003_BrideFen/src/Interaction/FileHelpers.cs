/*
 * Wraps the Win32 open and save file dialogs, opens Explorer on a folder, and reads or writes
 * whole text files. The dialog helpers turn the nullable dialog result into a plain bool, treating
 * both cancel and null as false.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace BrideFen.Interaction
{
    public static class FileHelpers
    {
        public static bool FileDialog(string defaultExt, string filter, out string filePath)
        {
            var openFileDialog = new OpenFileDialog
                                     {
                                         DefaultExt = defaultExt,
                                         Filter = filter
                                     };

            var fileResult = openFileDialog.ShowDialog();
            // ShowDialog returns bool?, and only true means the user confirmed. On cancel,
            // filePath is set to an empty string, not null.
            var result = fileResult.HasValue && fileResult.Value;
            filePath = result ? openFileDialog.FileName : string.Empty;

            return result;
        }

        public static bool SaveDialog(string defaultExt, string filter, Action<string> action)
        {
            // Shortcut that passes an empty suggested file name and an empty title.
            return SaveDialog(defaultExt, filter, string.Empty, string.Empty, action);
        }

        public static bool SaveDialog(string defaultExt, string filter, string filename, string title, Action<string> action)
        {
            var saveFileDialog = new SaveFileDialog
                                     {
                                         DefaultExt = defaultExt,
                                         Filter = filter,
                                         FileName = filename,
                                         Title = title
                                     };

            var saveResult = saveFileDialog.ShowDialog();
            if (!(saveResult.HasValue && saveResult.Value))
            {
                return false;
            }
            var fileName = saveFileDialog.FileName;
            // The action runs only after confirmation, and any exception it throws reaches the
            // caller. A false return means the user canceled and nothing was done.
            action(fileName);
            return true;
        }

        public static void OpenWinExplorer(string directoryPath)
        {
            // Builds the Explorer path from the WINDIR environment variable and passes
            // directoryPath unchanged as the command-line argument.
            var windowsFolder = Environment.GetEnvironmentVariable("WINDIR");

            new Process
                {
                    StartInfo =
                        {
                            FileName = windowsFolder + "\\" + "explorer.exe",
                            Arguments = directoryPath
                        }
                }.Start();
        }

        public static string ReadTextFromFile(string filePath)
        {
            // StreamReader honors a byte order mark and otherwise reads UTF-8. The file must
            // exist, or the constructor throws.
            using (var reader = new StreamReader(filePath))
            {
                return reader.ReadToEnd();
            }
        }

        public static void WriteTextToFile(string filePath, string text)
        {
            // Creates the file or overwrites an existing one, writing UTF-8 without a byte order
            // mark.
            using (var writer = new StreamWriter(filePath))
            {
                writer.Write(text);
            }
        }
    }
}
