/*
 * Starts a WPF file drag from an element and extracts the first path from dropped data; the
 * single-path overload wraps its path in a one-element array.
 */
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BrideFen.Interaction
{
	public static class DragDropHelpers
	{
		public static void DragFileDrop(DependencyObject dragSource, string filePath)
		{
			DragFileDrop(dragSource, new[] { filePath });
		}

		public static void DragFileDrop(DependencyObject dragSource, string[] filePaths)
		{
			// A single missing file cancels the whole drag without any notice.
			if (filePaths.Any(filePath => File.Exists(filePath) == false))
			{
				return;
			}

			var dataObject = new DataObject(DataFormats.FileDrop, filePaths, true);
			DragDrop.DoDragDrop(dragSource, dataObject, DragDropEffects.All);
		}

		public static string GetDropFilePath(IDataObject data)
		{
			if (data.GetDataPresent(DataFormats.FileDrop) == false)
			{
				return string.Empty;
			}

			var filePaths = data.GetData(DataFormats.FileDrop) as string[];
			// A failed cast or an empty array returns an empty string, just like a non-file drop.
			if (filePaths == null || filePaths.Any() == false)
			{
				return string.Empty;
			}

			return filePaths.First();
		}
	}
}
