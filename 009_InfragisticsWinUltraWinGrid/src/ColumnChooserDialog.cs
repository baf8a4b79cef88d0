#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Form encapsulating an UltraGridColumnChooser used to display the column chooser.
	/// </summary>
	public class ColumnChooserDialog : System.Windows.Forms.Form
	{
		#region Private Vars

        private Infragistics.Win.DefaultableBoolean	disposeOnClose;

		private UltraGridColumnChooser ultraGridColumnChooser;

		// While handling the Closing event of the ColumnChooserDialog, we need to set DisposeOn
		// Close to No and show the dialog again. In that case, the Closing event will get called twice
		// causing stack overflow exception because setting DisposeOnClose to No initiates the showing
		// of the dialog again that is handled in the Closing event. Also in general it appears that
		// there is some potential for recursive handling of the Closing event. Added codude to prevent
		// that. The bug was caused by the recursive handling of the Closing event.
		//
		private bool inColumnChooserDialog_Closing = false;

		#endregion Private Vars

		#region Constructor

        /// <summary>
        /// Creates an instance of the ColumnChooserDialog.
        /// </summary>
        public ColumnChooserDialog(float zoomFactor = 1.0f)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

            // The size set in InitializeComponent is replaced by the chooser's ideal size at the
            // given zoom, so the dialog opens fitted to its content.
            this.ClientSize = ultraGridColumnChooser.GetIdealSize(false, zoomFactor);

            // This records the zoom the layout was sized for, and VisibleChanged compares against
            // it.
            this.LastZoomFactor = zoomFactor;
		}
        #endregion Constructor 

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Dispose 

		#region Component Designer generated code
		private System.ComponentModel.Container components = null;

		#endregion Component Designer generated code

        #region Properties

		#region ColumnChooserControl

        /// <summary>
        /// Returns an UltraGridColumnChooser used to display the column chooser.
        /// </summary>
        public UltraGridColumnChooser ColumnChooserControl
		{
			get { return this.ultraGridColumnChooser; }
		}


		#endregion ColumnChooserControl

		#region DisposeOnClose

        /// <summary>
        /// Determines what action is taken when the form is closed using its close box is clicked. Setting the property to True causes the form to be disposed when its close button is clicked. Setting the property to False causes the form to be hidden when its close button is clicked.
        /// </summary>
		public Infragistics.Win.DefaultableBoolean DisposeOnClose
		{
			get
			{
				return this.disposeOnClose;
			}
			set
			{
				this.disposeOnClose = value;
			}
		}

		#endregion DisposeOnClose

        #region LastZoomFactor

        private float LastZoomFactor { get; set; }

        #endregion //LastZoomFactor

        #endregion Properties

		#region Methods

		#region InitializeComponent

		private void InitializeComponent()
		{
            this.ultraGridColumnChooser = new UltraGridColumnChooser();
            this.SuspendLayout();
            ultraGridColumnChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraGridColumnChooser.Name = "ultraGridColumnChooser";
            ultraGridColumnChooser.Size = new System.Drawing.Size(240, 254);
            ultraGridColumnChooser.SourceGrid = null;
            ultraGridColumnChooser.TabIndex = 0;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(240, 254);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          ultraGridColumnChooser});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ColumnChooserDialog";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ColumnChooserDialog_Closing);
            this.Load += new System.EventHandler(this.ColumnChooserDialog_Load);
            this.VisibleChanged += new System.EventHandler(ColumnChooserDialog_VisibleChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each time visibility changes, the display grid is repainted only if its zoom has moved
        /// since the last check.
        /// </summary>
        void ColumnChooserDialog_VisibleChanged(object sender, EventArgs e)
        {
            float currZoomFactor = this.ultraGridColumnChooser.DisplayGrid.ZoomFactor;

            // The 0.01 tolerance keeps float rounding from forcing a repaint; for example, 1.0
            // against 1.004 gives no refresh, but 1.0 against 1.25 does.
            if (Math.Abs(this.LastZoomFactor - currZoomFactor) >= 0.01f)
            {
                ((Control)this.ultraGridColumnChooser.DisplayGrid).Refresh(); 
                this.LastZoomFactor = currZoomFactor;
            }
        }

        #endregion

		#region Events
		
		#region ColumnChooserDialog_Closing

		/// <summary>
		/// Guarded against re-entry because hiding or disposing the form from inside its own
		/// Closing handler can raise Closing again; the nested call returns without touching
		/// e.Cancel.
		/// </summary>
		private void ColumnChooserDialog_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// While handling the Closing event of the ColumnChooserDialog, we need to set DisposeOn
			// Close to No and show the dialog again. In that case, the Closing event will get called twice
			// causing stack overflow exception because setting DisposeOnClose to No initiates the showing
			// of the dialog again that is handled in the Closing event. Also in general it appears that
			// there is some potential for recursive handling of the Closing event. Added codude to prevent
			// that. The bug was caused by the recursive handling of the Closing event.
			//
			if ( this.inColumnChooserDialog_Closing )
				return;

			this.inColumnChooserDialog_Closing = true;

			try
			{
				// Only True and False take action here; Default cancels nothing, so the form
				// closes as usual.
				if ( DefaultableBoolean.True == this.DisposeOnClose )
				{
					// The close is cancelled before the form is disposed, so the base close path
					// never runs on a disposed form.
					e.Cancel = true;
					this.Dispose();
				}
				else if ( DefaultableBoolean.False == this.DisposeOnClose )
				{
					// The close is cancelled and the form is only hidden, so the same instance can
					// be shown again later.
					e.Cancel = true;
					this.Visible = false;
				}
			}
			finally
			{
				// The flag is reset in finally so an exception thrown while disposing or hiding
				// cannot leave the guard stuck and block every later close.
				this.inColumnChooserDialog_Closing = false;
			}
		}


		#endregion ColumnChooserDialog_Closing
		
		#region ColumnChooserDialog_Load

		private void ColumnChooserDialog_Load( object sender, System.EventArgs e )
		{

		}


		#endregion ColumnChooserDialog_Load
		
		#endregion Events

		#endregion Methods
	}
}
