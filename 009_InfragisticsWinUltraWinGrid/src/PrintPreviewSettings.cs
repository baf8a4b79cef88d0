using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The settings the grid's print preview dialog is shown with: its zoom, position, size,
	/// caption and icon. -1 (or null) leaves a setting at the dialog's own value.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PrintPreviewSettings
	{
		#region Private Members

		private double zoom = -1;
		private int dialogLeft = -1;
		private int dialogTop = -1;
		private int dialogWidth = -1;
		private int dialogHeight = -1;
		private string dialogCaption;
		private Icon dialogIcon;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates the settings with every value left at the dialog's own.
		/// </summary>
		public PrintPreviewSettings( )
		{
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The zoom of the preview, 1.0 being 100%; -1 lets the dialog choose.
		/// </summary>
		public double Zoom
		{
			get { return this.zoom; }
			set
			{
				if ( value <= 0 && -1 != value )
					throw new ArgumentOutOfRangeException( "value" );

				this.zoom = value;
			}
		}

		/// <summary>
		/// The left edge of the dialog on the screen; -1 lets the dialog place itself.
		/// </summary>
		public int DialogLeft
		{
			get { return this.dialogLeft; }
			set { this.dialogLeft = value; }
		}

		/// <summary>
		/// The top edge of the dialog on the screen; -1 lets the dialog place itself.
		/// </summary>
		public int DialogTop
		{
			get { return this.dialogTop; }
			set { this.dialogTop = value; }
		}

		/// <summary>
		/// The width of the dialog; -1 keeps the default width.
		/// </summary>
		public int DialogWidth
		{
			get { return this.dialogWidth; }
			set
			{
				if ( value < -1 )
					throw new ArgumentOutOfRangeException( "value" );

				this.dialogWidth = value;
			}
		}

		/// <summary>
		/// The height of the dialog; -1 keeps the default height.
		/// </summary>
		public int DialogHeight
		{
			get { return this.dialogHeight; }
			set
			{
				if ( value < -1 )
					throw new ArgumentOutOfRangeException( "value" );

				this.dialogHeight = value;
			}
		}

		/// <summary>
		/// The caption of the dialog; null keeps the dialog's caption.
		/// </summary>
		public string DialogCaption
		{
			get { return this.dialogCaption; }
			set { this.dialogCaption = value; }
		}

		/// <summary>
		/// The icon of the dialog; null keeps the dialog's icon.
		/// </summary>
		public Icon DialogIcon
		{
			get { return this.dialogIcon; }
			set { this.dialogIcon = value; }
		}

		#endregion // Properties
	}
}
