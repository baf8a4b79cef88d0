/*
 * Edits a ScrollButtonTypes flag value in a drop-down. The editor gets the host's editor service
 * and shows a borderless form, seeded with the current value, as the drop-down. It reads the
 * result back once DropDownControl returns. Both form buttons close the form, and the editor's
 * Closing handler then closes the drop-down through the shared edSvc field, which unblocks
 * EditValue. The form rebuilds the flags from its controls, or returns the starting value if Close
 * was pressed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Infragistics.Win.UltraWinTabs.Design
{
	/// <summary>
	/// Drop-down editor for selecting <see cref="ScrollButtonTypes"/> values.
	/// </summary>
	[ ComVisibleAttribute( false ) ]
	public class ScrollButtonTypesUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// Set by EditValue and read by OnEditorFormClosing, so it must be assigned before the form
		/// can close.
		/// </summary>
		private IWindowsFormsEditorService edSvc;

		#region overrided methods

		/// <summary>
		/// Edits the control.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="provider">The provider.</param>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public override object EditValue ( System.ComponentModel.ITypeDescriptorContext context,
			IServiceProvider provider,
			object value )
		{
			// If any of these is null, or the service is missing, the incoming value is returned
			// unchanged.
			if ( context != null && context.Instance != null && provider != null )
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if ( this.edSvc != null )
				{
					ScrollButtonTypesUITypeEditorForm form = new ScrollButtonTypesUITypeEditorForm( (ScrollButtonTypes) value );
					// Not top-level, so the form can be hosted as a child control inside the
					// drop-down.
					form.TopLevel = false;
					form.Closing += new System.ComponentModel.CancelEventHandler( this.OnEditorFormClosing );
					// Blocks until the drop-down closes.
					this.edSvc.DropDownControl( form );
					// Read only after the drop-down has closed, so it reflects the buttons the
					// user pressed.
					value = form.ScrollButtonTypes;
					form.Dispose();
				}
			}
			return value;
		}

		/// <summary>
		/// Gets the edit style.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		#endregion
		#region Events
		/// <summary>
		/// Runs when either form button calls Close, which ends the blocking DropDownControl call
		/// in EditValue.
		/// </summary>
		private void OnEditorFormClosing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			if ( this.edSvc != null )
				this.edSvc.CloseDropDown();
		}
		#endregion
	}

	/// <summary>
	/// Form to enter scroll button types
	/// </summary>
	internal sealed class ScrollButtonTypesUITypeEditorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.Button cmdClose;
		private ScrollButtonTypes currentScrollButtonTypes;
		/// <summary>
		/// Set only by cmdClose_Click, so the property returns the value the form was created with.
		/// </summary>
		private bool cancelled;
		private System.Windows.Forms.GroupBox grpSpecific;
		private System.Windows.Forms.CheckBox chkFirstLast;
		private System.Windows.Forms.CheckBox chkNextPagePreviousPage;
		private System.Windows.Forms.CheckBox chkNextPrevious;
		private System.Windows.Forms.RadioButton optDefault;
		private System.Windows.Forms.RadioButton optSpecific;
		private System.Windows.Forms.CheckBox chkThumb;

		private System.ComponentModel.Container components = null;

		public ScrollButtonTypesUITypeEditorForm( ScrollButtonTypes scrollButtonTypes )
		{
			this.currentScrollButtonTypes = scrollButtonTypes;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Set text of controls
			//
			this.chkNextPrevious.Text = Infragistics.Shared.SR.GetString( "ScrollButtonTypesEditorNextPrevious" );
			this.chkNextPagePreviousPage.Text = Infragistics.Shared.SR.GetString( "ScrollButtonTypesEditorNextPagePreviousPage" );
			this.chkFirstLast.Text = Infragistics.Shared.SR.GetString( "ScrollButtonTypesEditorFirstLast" );			
			this.chkThumb.Text = Infragistics.Shared.SR.GetString( "ScrollButtonTypesEditorThumb" );
			this.optSpecific.Text = Infragistics.Shared.SR.GetString( "ScrollButtonTypesEditorSpecific" );
			this.optDefault.Text = Infragistics.Shared.SR.GetString( "ScrollButtonTypesEditorDefault" );

			// A box is checked only when every bit of its flag is present in the value.
			this.chkNextPrevious.Checked = ( scrollButtonTypes & ScrollButtonTypes.NextPrevious ) == ScrollButtonTypes.NextPrevious;
			this.chkNextPagePreviousPage.Checked = ( scrollButtonTypes & ScrollButtonTypes.NextPagePreviousPage ) == ScrollButtonTypes.NextPagePreviousPage;
			this.chkFirstLast.Checked = ( scrollButtonTypes & ScrollButtonTypes.FirstLast ) == ScrollButtonTypes.FirstLast;
			this.chkThumb.Checked = ( scrollButtonTypes & ScrollButtonTypes.Thumb ) == ScrollButtonTypes.Thumb;
			// Checking a radio button fires its CheckedChanged handler, already wired by
			// InitializeComponent, so the group is enabled or disabled to match.
			if ( ( scrollButtonTypes & ScrollButtonTypes.Default ) == ScrollButtonTypes.Default )
			{
				this.optDefault.Checked = true;
			}
			else
			{
				this.optSpecific.Checked = true;
			}
		}
		/// <summary>
		/// ScrollButtonTypes
		/// </summary>
		public ScrollButtonTypes ScrollButtonTypes
		{
			get
			{
				// Checked before anything else, so a cancelled edit ignores the control states.
				if ( this.cancelled )
					return this.currentScrollButtonTypes;
				ScrollButtonTypes result = ScrollButtonTypes.None;
				// Default wins even if boxes are still checked. With Specific selected and no
				// boxes checked, the result is None. With NextPrevious and Thumb checked, it is
				// NextPrevious | Thumb.
				if ( this.optDefault.Checked )
					return ScrollButtonTypes.Default;
				if ( this.chkNextPrevious.Checked )
					result |= ScrollButtonTypes.NextPrevious;
				if ( this.chkNextPagePreviousPage.Checked )
					result |= ScrollButtonTypes.NextPagePreviousPage;
				if ( this.chkFirstLast.Checked )
					result |= ScrollButtonTypes.FirstLast;
				if ( this.chkThumb.Checked )
					result |= ScrollButtonTypes.Thumb;
				return result;
			}
		}
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdEnter = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.grpSpecific = new System.Windows.Forms.GroupBox();
			this.chkThumb = new System.Windows.Forms.CheckBox();
			this.chkFirstLast = new System.Windows.Forms.CheckBox();
			this.chkNextPagePreviousPage = new System.Windows.Forms.CheckBox();
			this.chkNextPrevious = new System.Windows.Forms.CheckBox();
			this.optDefault = new System.Windows.Forms.RadioButton();
			this.optSpecific = new System.Windows.Forms.RadioButton();
			this.grpSpecific.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdEnter
			// 
			this.cmdEnter.Location = new System.Drawing.Point(8, 312);
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.Size = new System.Drawing.Size(136, 24);
			this.cmdEnter.TabIndex = 3;
			this.cmdEnter.TabStop = false;
			this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(200, 312);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(136, 24);
			this.cmdClose.TabIndex = 4;
			this.cmdClose.TabStop = false;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// grpSpecific
			// 
			this.grpSpecific.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.chkThumb,
																					  this.chkFirstLast,
																					  this.chkNextPagePreviousPage,
																					  this.chkNextPrevious});
			this.grpSpecific.Location = new System.Drawing.Point(10, 50);
			this.grpSpecific.Name = "grpSpecific";
			this.grpSpecific.Size = new System.Drawing.Size(240, 215);
			this.grpSpecific.TabIndex = 5;
			this.grpSpecific.TabStop = false;
			// 
			// chkThumb
			// 
			this.chkThumb.Location = new System.Drawing.Point(16, 166);
			this.chkThumb.Name = "chkThumb";
			this.chkThumb.Size = new System.Drawing.Size(210, 36);
			this.chkThumb.TabIndex = 6;
			this.chkThumb.Text = "&Thumb";
			this.chkThumb.CheckedChanged += new System.EventHandler(this.chkThumb_CheckedChanged);
			// 
			// chkFirstLast
			// 
			this.chkFirstLast.Location = new System.Drawing.Point(16, 122);
			this.chkFirstLast.Name = "chkFirstLast";
			this.chkFirstLast.Size = new System.Drawing.Size(210, 36);
			this.chkFirstLast.TabIndex = 5;
			this.chkFirstLast.Text = "&First and last";
			// 
			// chkNextPagePreviousPage
			// 
			this.chkNextPagePreviousPage.Location = new System.Drawing.Point(16, 78);
			this.chkNextPagePreviousPage.Name = "chkNextPagePreviousPage";
			this.chkNextPagePreviousPage.Size = new System.Drawing.Size(210, 36);
			this.chkNextPagePreviousPage.TabIndex = 4;
			this.chkNextPagePreviousPage.Text = "Next &page and previous page";
			// 
			// chkNextPrevious
			// 
			this.chkNextPrevious.Location = new System.Drawing.Point(16, 34);
			this.chkNextPrevious.Name = "chkNextPrevious";
			this.chkNextPrevious.Size = new System.Drawing.Size(210, 36);
			this.chkNextPrevious.TabIndex = 3;
			this.chkNextPrevious.Text = "&Next and previous";
			// 
			// optDefault
			// 
			this.optDefault.Location = new System.Drawing.Point(19, 10);
			this.optDefault.Name = "optDefault";
			this.optDefault.Size = new System.Drawing.Size(224, 30);
			this.optDefault.TabIndex = 6;
			this.optDefault.Text = "&Default";
			this.optDefault.CheckedChanged += new System.EventHandler(this.optDefault_CheckedChanged);
			// 
			// optSpecific
			// 
			this.optSpecific.Location = new System.Drawing.Point(19, 47);
			this.optSpecific.Name = "optSpecific";
			this.optSpecific.Size = new System.Drawing.Size(214, 22);
			this.optSpecific.TabIndex = 7;
			this.optSpecific.Text = "&Specific buttons";
			this.optSpecific.CheckedChanged += new System.EventHandler(this.optSpecific_CheckedChanged);
			// 
			// ScrollButtonTypesUITypeEditorForm
			// 
			this.AcceptButton = this.cmdEnter;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(258, 275);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.optSpecific,
																		  this.optDefault,
																		  this.grpSpecific,
																		  this.cmdClose,
																		  this.cmdEnter});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(258, 275);
			this.Name = "ScrollButtonTypesUITypeEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.grpSpecific.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Event Handling
		private void cmdClose_Click( object sender, System.EventArgs e )
		{
			this.cancelled = true;
			// Close raises Closing, which the editor uses to close the drop-down.
			this.Close();
		}
		private void cmdEnter_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}
		private void optDefault_CheckedChanged( object sender, System.EventArgs e )
		{
			// Both radio buttons fire CheckedChanged on a switch, and each handler enables the
			// group only while Specific is checked.
			this.grpSpecific.Enabled = this.optSpecific.Checked;
		}
		private void optSpecific_CheckedChanged( object sender, System.EventArgs e )
		{
			this.grpSpecific.Enabled = this.optSpecific.Checked;
		}
		#endregion

		#region Event Stubs
		private void chkThumb_CheckedChanged( object sender, System.EventArgs e )
		{
		}
		#endregion
	}
}
