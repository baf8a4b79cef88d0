using System;
using System.Drawing;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// The default images of the desktop alert, each loaded from the embedded bitmap of the same name.
	/// </summary>
	public enum ImageName
	{
		CloseButton_Office2007 = 0,
		CloseButton_WindowsLiveMessenger,
		Default_Button_16,
		Default_Caption_16,
		Default_Image_32,
		DropDownButton,
		GripIndicator,
		PinButton,
		UnpinButton
	}

	/// <summary>
	/// Loads the desktop alert's default images from the embedded bitmaps beside the given type,
	/// and keeps each one until disposed. An image whose bitmap is not embedded is a blank one.
	/// </summary>
	internal class DesktopAlertImageManager : IDisposable
	{
		private const string ImageFolderName = "UltraDesktopAlert.Images";
		private Type resourceType;
		private Bitmap[] bitmaps = new Bitmap[Enum.GetNames(typeof(ImageName)).Length];

		internal DesktopAlertImageManager(Type resourceType)
		{
			this.resourceType = resourceType;
		}

		internal Bitmap GetBitmap(ImageName imageName)
		{
			int index = (int)imageName;
			if (this.bitmaps[index] == null)
			{
				string name = string.Format("{0}.{1}.bmp", ImageFolderName, imageName);
				System.IO.Stream stream = this.resourceType.Assembly.GetManifestResourceStream(this.resourceType, name);
				this.bitmaps[index] = stream != null
					? (Bitmap)Image.FromStream(stream)
					: new Bitmap(imageName == ImageName.Default_Image_32 ? 32 : 16, imageName == ImageName.Default_Image_32 ? 32 : 16);
			}

			return this.bitmaps[index];
		}

		public void Dispose()
		{
			for (int i = 0; i < this.bitmaps.Length; i++)
			{
				if (this.bitmaps[i] != null)
					this.bitmaps[i].Dispose();

				this.bitmaps[i] = null;
			}
		}
	}
}
