using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Design;



namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Event that is raised after an image has been edited
	/// </summary>
	public class AfterImageEditedEventArgs : EventArgs
	{
		private Bitmap image;

		public AfterImageEditedEventArgs( Bitmap image )
		{
			this.image = image;
		}

		/// <summary>
		/// The image enclosed in this event args
		/// </summary>
		public Bitmap Image
		{
			get
			{
				return this.image;
			}
		}
	}

	/// <summary>
	/// Event that is raised before an image has been edited
	/// </summary>
	public class BeforeImageEditedEventArgs : EventArgs
	{
		private Bitmap newImage;
		private Bitmap oldImage;
		private bool cancel;
		private ImageChangeType type;

		public BeforeImageEditedEventArgs( Bitmap newImage, Bitmap oldImage, ImageChangeType type )
		{
			// Edits go ahead unless a handler sets Cancel.
			this.cancel = false;
			this.newImage = newImage;
			this.oldImage = oldImage;
			this.type = type;
		}

		/// <summary>
		/// Determines whether editing the image will be cancelled
		/// </summary>
		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}

		/// <summary>
		/// The new image that will take the place of the old one, should the editing 
		/// not be cancelled
		/// </summary>
		public Bitmap NewImage
		{
			get
			{
				return this.newImage;
			}
		}

		/// <summary>
		/// The old image that exists prior to image editing
		/// </summary>
		public Bitmap OldImage
		{
			get
			{
				return this.oldImage;
			}
		}

		/// <summary>
		/// The type of image change, to allow for a user to specify different behavior, depending
		/// on this edit type
		/// </summary>
		public ImageChangeType Type
		{
			get
			{
				return this.type;
			}
		}
	}

	/// <summary>
	/// Arguments to indicate when color has changed
	/// </summary>
	internal class ColorChangedEventArgs : EventArgs
	{
		private ColorHandler.RGB mRGB;
        private ColorHandler.HSV mHSV;

		public ColorChangedEventArgs(ColorHandler.RGB RGB, ColorHandler.HSV HSV) 
		{
            this.mRGB = RGB;
            this.mHSV = HSV;
		}

		public ColorHandler.RGB RGB
		{
			get { return this.mRGB; }
		}

        public ColorHandler.HSV HSV
        {
            get { return this.mHSV; }
        }
    }

	/// <summary>
	/// Event that is raised when the user selects a new color
	/// </summary>
	public class ColorSelectedEventArgs : EventArgs
	{
		private Color color;
		private ImageEditColorType type;

		public ColorSelectedEventArgs( Color color, ImageEditColorType type )
		{
			this.color = color;
			this.type = type;
		}

		public Color Color
		{
			get
			{
				return this.color;
			}
		}

		public ImageEditColorType Type
		{
			get
			{
				return this.type;
			}
		}
	}

	/// <summary>
	/// Event that is raised when the drawing font has changed
	/// </summary>
	public class DrawingFontChangedEventArgs : EventArgs
	{
		private Font font;

		public DrawingFontChangedEventArgs( Font font )
		{
			this.font = font;
		}

		/// <summary>
		/// The new font that the user wants to draw with
		/// </summary>
		public Font Font
		{
			get
			{
				return this.font;
			}
		}
	}

	/// <summary>
	/// Event that is raised while the image is editing (i.e. while the user moves the mouse)
	/// </summary>
	public class DuringImageEditEventArgs : EventArgs
	{
		private Bitmap image;

		public DuringImageEditEventArgs( Bitmap image )
		{
			this.image = image;
		}

		public Bitmap Image
		{
			get
			{
				return this.image;
			}
		}
	}

	/// <summary>
	/// Event that is raised when the mouse moves to a new virtual position in the edit image
	/// </summary>
	public class MouseVirtualPositionChangedEventArgs : EventArgs
	{
		private bool isInBitmap;
		private int x;
		private int y;

		public MouseVirtualPositionChangedEventArgs( int x, int y, bool isInBitmap )
		{
			this.x = x;
			this.y = y;
			this.isInBitmap = isInBitmap;
		}

		/// <summary>
		/// Determines whether the mouse position is inside of the edited image
		/// </summary>
		public bool IsInBitmap
		{
			get
			{
				return this.isInBitmap;
			}
		}

		/// <summary>
		/// The mouses X position on the edit image
		/// </summary>
		public int X
		{
			get
			{
				return this.x;
			}
		}

		/// <summary>
		/// The mouses Y position on the edit image
		/// </summary>
		public int Y
		{
			get
			{
				return this.y;
			}
		}
	}
}
