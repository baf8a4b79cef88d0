/*
 * A variant of the summary control that swaps the inbox background panel and OK/Cancel buttons for
 * an UltraGroupBox and UltraButtons, right after the base constructor has built and labelled them.
 * The check box and radio panels are moved into the group box, and the buttons are copied with
 * their bounds, text and dialog results. The old controls are removed and disposed. The style
 * overrides push the library, style set and app-styling flag to the three new controls before the
 * base sets its styler, and the button properties return the new buttons.
 */
#region Using directives
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.Misc;
#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	internal class SummaryControlUltra : SummaryControl
	{
		#region Member Variables

		private UltraButton okUltraButton;
		private UltraButton cancelUltraButton;
		private UltraGroupBox ultraBackgroundPanel;

		#endregion // Member Variables

		#region Constructor

		public SummaryControlUltra( UltraGridColumn column ) : base( column )
		{
			// Runs after the base constructor, so the localized text and accessible names that
			// CopyButton copies are already set.
			this.ReplaceInboxControls( );
		}

		#endregion // Constructor

		#region Overrides

		protected override void AssignStyleLibraryName( string libraryName )
		{
			// The group box and both buttons take the name directly, then the base sets the
			// styler's default.
			this.okUltraButton.StyleLibraryName = this.ultraBackgroundPanel.StyleLibraryName = this.cancelUltraButton.StyleLibraryName = libraryName;
			base.AssignStyleLibraryName( libraryName );
		}

		protected override void AssignStyleSetName( string styleSetName )
		{
			this.okUltraButton.StyleSetName = this.ultraBackgroundPanel.StyleSetName = this.cancelUltraButton.StyleSetName = styleSetName;
			base.AssignStyleSetName( styleSetName );
		}

		protected override void AssignUseAppStyling( bool useAppStyling )
		{
			this.okUltraButton.UseAppStyling = this.ultraBackgroundPanel.UseAppStyling = this.cancelUltraButton.UseAppStyling = useAppStyling;
			base.AssignUseAppStyling( useAppStyling );
		}

		#endregion // Overrides

		#region Internal Properties

		internal override System.Windows.Forms.IButtonControl CancelButton
		{
			get { return this.cancelUltraButton; }
		}

		internal override System.Windows.Forms.IButtonControl OKButton
		{
			get { return this.okUltraButton; }
		}

		#endregion // Internal Properties

		#region Private Methods

		#region Initialization Methods

		/// <summary>
		/// Copies bounds, tab order, text, accessible name and dialog result, so the replacement
		/// sits where the inbox button did and closes with the same result.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton CopyButton( System.Windows.Forms.Button inboxButton )
		{
			Infragistics.Win.Misc.UltraButton newButton = new Infragistics.Win.Misc.UltraButton( );
			newButton.Bounds = inboxButton.Bounds;
			newButton.TabIndex = inboxButton.TabIndex;
			newButton.Text = inboxButton.Text;
			newButton.AccessibleName = inboxButton.AccessibleName;
			newButton.DialogResult = inboxButton.DialogResult;
			return newButton;
		}

		private void ReplaceInboxControls( )
		{
			this.ultraBackgroundPanel = new UltraGroupBox( );

			((ISupportInitialize)this.ultraBackgroundPanel).BeginInit( );
			this.ultraBackgroundPanel.SuspendLayout( );

			// Moves both panels out of the inbox panel before it is disposed below, so they
			// survive that disposal.
			this.panelRadios.Parent = this.ultraBackgroundPanel;
			this.panelCheckboxes.Parent = this.ultraBackgroundPanel;

			this.okUltraButton = this.CopyButton( this.okButton );
			this.okUltraButton.Name = "okUltraButton";

			this.cancelUltraButton = this.CopyButton( this.cancelButton );
			this.cancelUltraButton.Name = "cancelUltraButton";
			
			this.ultraBackgroundPanel.BorderStyle = GroupBoxBorderStyle.RectangularInset;
			this.ultraBackgroundPanel.Controls.Add( this.cancelUltraButton );
			this.ultraBackgroundPanel.Controls.Add( this.okUltraButton );
			// Takes the old panel's dock and bounds so the layout stays the same.
			this.ultraBackgroundPanel.Dock = this.backgroundPanel.Dock;
			this.ultraBackgroundPanel.Bounds = this.backgroundPanel.Bounds;
			this.ultraBackgroundPanel.Name = "ultraBackgroundPanel";

			this.Controls.Remove( this.backgroundPanel );
			this.Controls.Remove( this.okButton );
			this.Controls.Remove( this.cancelButton );

			// clean up the old panel
			this.backgroundPanel.Dispose( );
			this.okButton.Dispose( );
			this.cancelButton.Dispose( );
			// The fields are cleared after disposal; the overridden OKButton and CancelButton
			// return the new buttons instead.
			this.backgroundPanel = null;
			this.okButton = null;
			this.cancelButton = null;

			this.Controls.Add( this.ultraBackgroundPanel );

			((ISupportInitialize)this.ultraBackgroundPanel).EndInit( );

			this.ultraBackgroundPanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion // Initialization Methods

		#endregion // Private Methods


	}
}
