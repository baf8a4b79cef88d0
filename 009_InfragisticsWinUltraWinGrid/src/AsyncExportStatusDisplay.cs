/*
 * Shows a semi-transparent overlay that reports the progress of an asynchronous grid export, then
 * switches to a completion panel when the export completes or is cancelled. Assigning Grid
 * registers the control with AsynchronousExportManager and copies the layout's complete image and
 * cancel-button setting. UpdateStatus reads the phase and row count from an AsyncExportOperation,
 * and VerifyUI passes control to UpdateUI, which picks localized text and a display mode. The
 * CurrentDisplayMode setter swaps the two panels. Unless an image is set explicitly, the
 * completion image is the embedded checkmark with its black pixels recoloured to the completion
 * label's resolved fore color, cached until that color changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraActivityIndicator;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinGrid
{
	[ToolboxItem(false)] // Prevent users from adding AsyncExportStatusDisplay instances to the Toolbox
	internal class AsyncExportStatusDisplay : Control
	{
		#region Enum DisplayMode
		/// <summary>
		/// Uninitialized is the zero default of currentDisplayMode, so the first assignment of
		/// Normal or Complete passes the redundancy check and sets the panels.
		/// </summary>
		enum DisplayMode 
		{
			Uninitialized	= 0, 
			Normal			= 1,
			Complete		= 2,
		}
		#endregion // Enum DisplayMode

		#region Fields
		private UltraGrid		grid;
		private Image			exportCompleteImage;
		private Image			exportCompleteImageResolved;
		private Image			asyncExportCompleteImage;
		int						rowCount;
		/// <summary>
		/// Starts true so the first VerifyUI call runs UpdateUI.
		/// </summary>
		bool					needsUpdate				= true;
		DisplayMode				currentDisplayMode;
		AsyncExportOperation.AsyncExportPhase?		status;
		private string			exportDocumentType;
		/// <summary>
		/// Remembers the fore color the cached recoloured image was built with, so a color change
		/// can be detected and the cache dropped.
		/// </summary>
		private Color			lastResolvedCompleteImageForeColor		= Color.Empty;

		private IContainer				components;
		private Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator	ultraActivityIndicator1;
		private UltraButton				btnCancel;
		private UltraLabel				lblStatus;
		private UltraPanel				upProgress;
		private UltraPanel				upProgressComplete;
		private UltraLabel				lblStatusComplete;
		#endregion // Fields

		#region Constructor
		internal AsyncExportStatusDisplay()
		{
			this.InitializeComponent();

			// Must come before the BackColor assignment, because WinForms rejects a translucent
			// BackColor unless this style is enabled.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Alpha 128 out of 255 makes a half-opaque black overlay over whatever lies beneath.
			this.BackColor = Color.FromArgb(128, 0x00, 0x00, 0x00);
		}
		#endregion // Constructor

		#region Properties

		#region AsyncExportCompleteImage
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Image AsyncExportCompleteImage
		{
			get
			{
				return this.asyncExportCompleteImage;
			}
			set
			{

				if ( value != this.asyncExportCompleteImage )
				{
					if ( this.asyncExportCompleteImage == value )
						return;

					this.asyncExportCompleteImage = value;

					this.UpdateCompletedImage();
				}
			}
		}

		/// <summary>
		/// Loads the embedded checkmark once and keeps it for every later recolouring.
		/// </summary>
		private Image DefaultExportCompleteImage
		{
			get
			{
				if ( null == this.exportCompleteImage )
					this.exportCompleteImage = UltraGridLayout.GetImageFromResourse("Images.AsyncExportCompletedCheckMark.png");

				return this.exportCompleteImage;
			}
		}
		#endregion // AsyncExportCompleteImage

		#region ExportCompleteImageResolved
		/// <summary>
		/// Returns the explicit image as given; otherwise builds a recoloured copy of the default
		/// image and reuses it while the resolved fore color stays the same.
		/// </summary>
		private Image ExportCompleteImageResolved
		{
			get
			{
				// If the user explicitly set the image, return it.
				//				
				if ( null != this.asyncExportCompleteImage )
					return this.asyncExportCompleteImage;

				Color currentForeColor = this.GetResolvedCompleteImageForeColor();
				// If the label's fore color changed since the last build, the cached bitmap no
				// longer matches and is discarded.
				if ( !IsSameColor(currentForeColor, this.lastResolvedCompleteImageForeColor) )
				{
					this.exportCompleteImageResolved = null;
					this.lastResolvedCompleteImageForeColor = currentForeColor;
				}
				
				if ( null == this.exportCompleteImageResolved )
				{
					Image defaultImage = this.DefaultExportCompleteImage;
					// Works on a copy so the cached default image is never altered.
					Bitmap resolvedImage = new Bitmap( defaultImage );

					using ( Graphics gResolvedImage = Graphics.FromImage( resolvedImage ) )
					{
						using ( ImageAttributes attributes = new ImageAttributes() )
						{
                            // Only pixels equal to opaque Color.Black are mapped to the fore
                            // color; other pixels are drawn unchanged.
                            ColorMap[] maps = new ColorMap[] {
                                new ColorMap()
                                {
                                    OldColor = Color.Black,
                                    NewColor = currentForeColor
                                }
                            };
							attributes.SetRemapTable( maps );
							Rectangle imageRect = new Rectangle( 0, 0, defaultImage.Width, defaultImage.Height );
							gResolvedImage.DrawImage( defaultImage, imageRect, 0, 0, defaultImage.Width, defaultImage.Height, GraphicsUnit.Pixel, attributes );
						}
					}

					this.exportCompleteImageResolved = resolvedImage;
				}

				return this.exportCompleteImageResolved;
			}
		}
		#endregion // ExportCompleteImageResolved

		#region Grid
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGrid Grid
		{
			get
			{
				return this.grid;
			}
			set
			{
				if ( value == this.grid )
					return;

				UltraGrid oldControl = this.grid;

				this.grid = value;

				// Clearing the grid unregisters the control; going from no grid to a grid
				// registers it. Moving from one grid to another leaves the registration as it is.
				if ( null == this.grid )
					AsynchronousExportManager.RemoveExportStatusControl( this );
				else if ( null == oldControl )
					AsynchronousExportManager.AddExportStatusControl( this );

				if ( null != this.grid )
				{
					// Each new grid's layout supplies the complete image and whether cancelling is
					// allowed.
					this.AsyncExportCompleteImage = this.grid.DisplayLayout.AsyncExportCompleteImage;
					this.ShowCancelButton = this.grid.DisplayLayout.AllowCancelAsyncExport;
				}
			}
		}
		#endregion // Grid

		#region ExportDocumentType
		internal string ExportDocumentType
		{
			get
			{
				return this.exportDocumentType;
			}
			set
			{
				this.exportDocumentType = value;
			}
		}
		#endregion // ExportDocumentType

		#region RowCount
		internal int RowCount
		{
			get
			{
				return this.rowCount;
			}
			set
			{
				if ( value == this.rowCount )
					return;

				this.rowCount = value;

				this.needsUpdate = true;
			}
		}
		#endregion // RowCount

		#region ShowCancelButton
		/// <summary>
		/// Stored only in the button's Visible state. The getter follows WinForms rules, so it can
		/// read false while a parent is hidden.
		/// </summary>
		public bool ShowCancelButton
		{
			get
			{
				return this.btnCancel.Visible;
			}

			set
			{
				this.btnCancel.Visible = value;
			}
		}
		#endregion // ShowCancelButton

		#region Status
		internal AsyncExportOperation.AsyncExportPhase? Status
		{
			get
			{
				return this.status;
			}
			set
			{
				// Nullable comparison, so assigning null twice also counts as no change and raises
				// no event.
				if ( this.status == value )
					return;

				this.status = value;

				this.needsUpdate = true;

				this.OnStatusChanged( EventArgs.Empty );
			}
		}
		#endregion // Status

		#endregion // Properties

		#region Methods

		#region IsSameColor
		/// <summary>
		/// Compares ARGB values after converting system colors, so a system color and a literal
		/// color with the same ARGB count as equal, unlike Color's own equality.
		/// </summary>
		static private bool IsSameColor( Color color1, Color color2 )
		{
			color1 = Infragistics.Win.Utilities.GetNonSystemColor( color1 );
			color2 = Infragistics.Win.Utilities.GetNonSystemColor( color2 );
			return color1.ToArgb() == color2.ToArgb();
		}
		#endregion // IsSameColor

		#region GetResolvedCompleteImageForeColor
		private Color GetResolvedCompleteImageForeColor()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ForeColor;

			// ResolveAppearance clears each flag it resolves, so a ForeColor bit that is still set
			// afterwards means no appearance supplied a fore color.
			this.lblStatusComplete.ResolveAppearance( ref appearance, ref flags );

			Color color;

			// For example, if no appearance sets ForeColor the bit stays set and
			// SystemColors.ControlText is used.
			if ( AppearancePropFlags.ForeColor != ( AppearancePropFlags.ForeColor & flags ) )
				color = appearance.ForeColor;
			else
				color = SystemColors.ControlText;

			// Call the internal GetNonSystemColors method instead of the
			// Appearance objects so users don't have to call it on every
			// appearance prop
			//
			color = Infragistics.Win.Utilities.GetNonSystemColor(color);

			return color;
		}
		#endregion // GetResolvedCompleteImageForeColor

		#region Localization
		/// <summary>
		/// Localizes the text of the cancel button.
		/// </summary>
		private void LocalizeStrings()
		{
			this.btnCancel.Text = Infragistics.Shared.SR.GetString("Async_Export_Status_Cancel_Button");
		}
		#endregion // Localization

		#region OnStatusChanged
		public event EventHandler StatusChanged;

		protected virtual void OnStatusChanged( EventArgs e )
		{
			if ( null != this.StatusChanged )
				this.StatusChanged( this, e );
		}
		#endregion // OnStatusChanged

		#region UpdateCompletedImage
		/// <summary>
		/// Called from the image setter and on every visibility change, so the label picks up
		/// explicit images and fore-color changes. ImageSize matches the bitmap so it is shown at
		/// its own size.
		/// </summary>
		private void UpdateCompletedImage()
		{
			Image resolvedImage = this.ExportCompleteImageResolved;

			this.lblStatusComplete.Appearance.Image = resolvedImage;
			this.lblStatusComplete.ImageSize = resolvedImage.Size;
		}
		#endregion // UpdateCompletedImage

		#region UpdateStatus
		/// <summary>
		/// Status is set before RowCount, so StatusChanged handlers still see the previous row
		/// count.
		/// </summary>
		internal void UpdateStatus( AsyncExportOperation asyncExportOperation )
		{
			this.Status = asyncExportOperation.CurrentAsyncExportPhase;
			this.RowCount = asyncExportOperation.RowCount;
			this.VerifyUI();
		}
		#endregion // UpdateStatus

		#region UpdateUI
		/// <summary>
		/// Manages control visibility and positioning based on data from the grid and sets the text for visible UI elements.
		/// </summary>
		private void UpdateUI()
		{
			// Nothing is shown until a phase has been assigned.
			if ( !this.Status.HasValue )
				return;

			switch( this.Status.Value )
			{
				case AsyncExportOperation.AsyncExportPhase.Pending:
				{
					this.lblStatus.Text = Infragistics.Shared.SR.GetString("Async_Export_Status_Waiting");
					this.CurrentDisplayMode = DisplayMode.Normal;
					break;
				}
				case AsyncExportOperation.AsyncExportPhase.PrepareForExport:
				case AsyncExportOperation.AsyncExportPhase.AutoSizeColumns:
				{
					this.lblStatus.Text = Infragistics.Shared.SR.GetString("Async_Export_Status_Preparing", this.ExportDocumentType);
					this.CurrentDisplayMode = DisplayMode.Normal;
					break;
				}
				case AsyncExportOperation.AsyncExportPhase.ProcessRows:
				case AsyncExportOperation.AsyncExportPhase.BeginExport:
				case AsyncExportOperation.AsyncExportPhase.EndExport:
				{
					// Anything other than exactly one row, including zero, uses the plural string.
					// For example, 0 gives "Plural" and 1 gives "Singular".
					if ( 1 != this.RowCount )
						this.lblStatus.Text = Infragistics.Shared.SR.GetString("Async_Export_Status_InProgress_Plural", this.ExportDocumentType, this.RowCount);
					else
						this.lblStatus.Text = Infragistics.Shared.SR.GetString("Async_Export_Status_InProgress_Singular", this.ExportDocumentType, this.RowCount);

					this.CurrentDisplayMode = DisplayMode.Normal;
					break;
				}
				// A cancelled export shows the same completion text and panel as a finished one.
				case AsyncExportOperation.AsyncExportPhase.Completed:
				case AsyncExportOperation.AsyncExportPhase.Cancelled:
				{
					if ( 1 != this.RowCount )
						this.lblStatusComplete.Text = Infragistics.Shared.SR.GetString("Async_Export_Status_Complete_Plural", this.RowCount);
					else
						this.lblStatusComplete.Text = Infragistics.Shared.SR.GetString("Async_Export_Status_Complete_Singular", this.RowCount);

                    this.CurrentDisplayMode = DisplayMode.Complete;
					break;
				}
			}
		}
		#endregion UpdateUI

		#region VerifyUI
		/// <summary>
		/// Verifies the visibility and position of UI elements.
		/// </summary>
		private void VerifyUI()
		{
			// If nothing has changed since the last time we updated, return.
			if ( !this.needsUpdate )
				return;

			this.UpdateUI();
		}
		#endregion VerifyUI

		#endregion // Methods

		#region Overriden Methods

		#region OnVisibleChanged
		/// <summary>
		/// The image is refreshed before the base raises VisibleChanged; the strings are localized
		/// afterwards.
		/// </summary>
		protected override void OnVisibleChanged( EventArgs e )
		{
			this.UpdateCompletedImage();
			base.OnVisibleChanged( e );

			this.LocalizeStrings();
		}
		#endregion // OnVisibleChanged

		#region Dispose
		/// <summary>
		/// Disposes the designer container before the base control releases its children.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.components )
				this.components.Dispose();

			base.Dispose( disposing );
		}
		#endregion // Dispose

		#region CurrentDisplayMode
		/// <summary>
		/// The setter only changes panel visibility when the mode actually changes. Uninitialized
		/// matches neither case, so assigning it leaves the panels unchanged.
		/// </summary>
		private DisplayMode CurrentDisplayMode
		{
			[DebuggerStepThrough]
			get
			{
				return this.currentDisplayMode;
			}
			[DebuggerStepThrough]
			set
			{
				#region Redundancy Check
				if ( this.currentDisplayMode == value )
					return;
				#endregion Redundancy Check

				this.currentDisplayMode = value;

				#region Change DisplayMode
				switch( this.currentDisplayMode )
				{
					case DisplayMode.Normal:
					{
						// The progress panel should be visible and the completed panels shouldn't overlap it.
						this.upProgress.Visible = true;
						this.upProgressComplete.Visible = false;

						// Animation runs only while the progress panel is shown.
						this.ultraActivityIndicator1.AnimationEnabled = true;

						break;
					}
					case DisplayMode.Complete:
					{
						// The normal panel should be invisible and the completed panel should overlap it.
						this.ultraActivityIndicator1.AnimationEnabled = false;

						// The completion panel takes the progress panel's exact bounds, because
						// the two were placed at different positions.
						this.upProgressComplete.SetBounds(this.upProgress.Left, this.upProgress.Top, this.upProgress.Width, this.upProgress.Height);
						
						this.upProgressComplete.Visible = true;
						this.upProgress.Visible = false;
						break;
					}
				}
				#endregion Change DisplayMode
				
			}
		}
		#endregion CurrentDisplayMode

		#endregion // Overriden Methods

		#region Event Handlers

		#region btnCancel_Click

		/// <summary>
		/// Finds the running operation for this grid; if there is none, the click does nothing.
		/// </summary>
		private void btnCancel_Click( object sender, EventArgs e )
		{
			// Cancel the export operation of the grid
			AsyncExportOperation asyncExportOperation = AsynchronousExportManager.FindExportOperation( this.Grid );

			if ( null != asyncExportOperation )
				asyncExportOperation.Cancel();
		}
		#endregion // btnCancel_Click

		#region lblStatusComplete_SizeChanged
		private void lblStatusComplete_SizeChanged( object sender, EventArgs e )
		{
			// We want to keep this control centered inside the upProgressComplete panel.
			this.lblStatusComplete.Location = new Point( ( this.upProgressComplete.Width - this.lblStatusComplete.Width ) / 2, ( this.upProgressComplete.Height - this.lblStatusComplete.Height ) / 2 );
		}
		#endregion // lblStatusComplete_SizeChanged

		#endregion // Event Handlers

		#region Component Designer generated code
		/// <summary>
		/// Builds both panels: the progress panel holds the indicator, status label and cancel
		/// button, and the hidden completion panel holds only the centred completion label. Layout
		/// is suspended while they are built and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.ultraActivityIndicator1 = new Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator();
			this.btnCancel = new UltraButton();
			this.lblStatus = new UltraLabel();
			this.upProgress = new UltraPanel();
			this.upProgressComplete = new UltraPanel();
			this.lblStatusComplete = new UltraLabel();
			this.upProgress.ClientArea.SuspendLayout();
			this.upProgress.SuspendLayout();
			this.upProgressComplete.ClientArea.SuspendLayout();
			this.upProgressComplete.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraActivityIndicator1
			// 
			this.ultraActivityIndicator1.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.ultraActivityIndicator1.CausesValidation = true;
			this.ultraActivityIndicator1.Location = new Point( 12, 14 );
			this.ultraActivityIndicator1.Name = "ultraActivityIndicator1";
			this.ultraActivityIndicator1.Size = new Size( 275, 17 );
			this.ultraActivityIndicator1.TabIndex = 0;
			this.ultraActivityIndicator1.TabStop = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Right ) ) );
			this.btnCancel.Location = new Point( 198, 63 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size( 90, 23 );
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler( this.btnCancel_Click );
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ( (AnchorStyles)( ( ( ( AnchorStyles.Top | AnchorStyles.Bottom ) | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.lblStatus.Location = new Point( 13, 37 );
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size( 179, 49 );
			this.lblStatus.TabIndex = 2;
			this.lblStatus.Text = "lblStatus";
			// 
			// upProgress
			// 
			this.upProgress.Anchor = ( (AnchorStyles)( ( AnchorStyles.Left | AnchorStyles.Right ) ) );
			appearance1.BackColor = SystemColors.Control;
			this.upProgress.Appearance = appearance1;
			// 
			// upProgress.ClientArea
			// 
			this.upProgress.ClientArea.Controls.Add( this.ultraActivityIndicator1 );
			this.upProgress.ClientArea.Controls.Add( this.btnCancel );
			this.upProgress.ClientArea.Controls.Add( this.lblStatus );
			this.upProgress.Location = new Point( 51, 117 );
			this.upProgress.Name = "upProgress";
			this.upProgress.Size = new Size( 299, 97 );
			this.upProgress.TabIndex = 3;
			// 
			// upProgressComplete
			// 
			this.upProgressComplete.Anchor = ( (AnchorStyles)( ( AnchorStyles.Left | AnchorStyles.Right ) ) );
			appearance2.BackColor = SystemColors.Control;
			this.upProgressComplete.Appearance = appearance2;
			// 
			// upProgressComplete.ClientArea
			// 
			this.upProgressComplete.ClientArea.Controls.Add( this.lblStatusComplete );
			this.upProgressComplete.Location = new Point( 51, 14 );
			this.upProgressComplete.Name = "upProgressComplete";
			this.upProgressComplete.Size = new Size( 299, 85 );
			this.upProgressComplete.TabIndex = 4;
			this.upProgressComplete.Visible = false;
			// 
			// lblStatusComplete
			// 
			this.lblStatusComplete.Anchor = AnchorStyles.None;
			appearance3.TextVAlignAsString = "Middle";
			this.lblStatusComplete.Appearance = appearance3;
			this.lblStatusComplete.AutoSize = true;
			this.lblStatusComplete.Location = new Point( 96, 36 );
			this.lblStatusComplete.Name = "lblStatusComplete";
			this.lblStatusComplete.Size = new Size( 96, 14 );
			this.lblStatusComplete.TabIndex = 2;
			this.lblStatusComplete.Text = "lblStatusComplete";
			this.lblStatusComplete.SizeChanged += new EventHandler( this.lblStatusComplete_SizeChanged );
			// 
			// AsyncExportStatusDisplay
			// 
			this.Controls.Add( this.upProgressComplete );
			this.Controls.Add( this.upProgress );
			this.Name = "AsyncExportStatusDisplay";
			this.Size = new Size( 401, 331 );
			this.upProgress.ClientArea.ResumeLayout( false );
			this.upProgress.ResumeLayout( false );
			this.upProgressComplete.ClientArea.ResumeLayout( false );
			this.upProgressComplete.ClientArea.PerformLayout();
			this.upProgressComplete.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion // Component Designer generated code
	}
}
