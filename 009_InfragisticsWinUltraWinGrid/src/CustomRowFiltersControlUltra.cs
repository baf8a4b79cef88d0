/*
 * Swaps the base filter control's standard buttons and background panel for UltraButton copies
 * hosted in an UltraGroupBox, once, during construction. The copies are wired to the base class
 * click handlers, and the overridden button properties return them, so the base class and the
 * hosting dialog work with the new buttons. Style library, style set and app-styling values go to
 * the five new controls before the base class applies them. Add and delete button images are
 * reassigned each time the control is shown, and the add, delete and panel controls are disposed
 * after the base class disposes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinGrid
{
	internal class CustomRowFiltersControlUltra : CustomRowFiltersControl
	{
		private Infragistics.Win.Misc.UltraButton okUltraButton;
		private Infragistics.Win.Misc.UltraButton cancelUltraButton;
		private Infragistics.Win.Misc.UltraButton addUltraButton;
		private Infragistics.Win.Misc.UltraButton deleteUltraButton;
		private Infragistics.Win.Misc.UltraGroupBox ultraBackgroundPanel;

		public CustomRowFiltersControlUltra(UltraGridBase owningGrid)
			: base(owningGrid)
		{
			// Runs after the base constructor has built the standard controls, which this copies
			// and then disposes, leaving the base fields for those controls null.
			this.ReplaceInboxControls();
		}
		
		/// <summary>
		/// A reference to add button.
		/// </summary>
		protected override Control AddButton
		{
			get
			{
				return this.addUltraButton;
			}
            
		}

        protected override void AssignStyleLibraryName(string libraryName)
        {
            // A chained assignment, so every new control gets the same library name before the
            // base class handles the rest.
            this.okUltraButton.StyleLibraryName = this.cancelUltraButton.StyleLibraryName = this.addUltraButton.StyleLibraryName = this.deleteUltraButton.StyleLibraryName = this.ultraBackgroundPanel.StyleLibraryName = libraryName;
            base.AssignStyleLibraryName(libraryName);
        }

        protected override void AssignStyleSetName(string styleSetName)
        {
            this.okUltraButton.StyleSetName = this.cancelUltraButton.StyleSetName = this.addUltraButton.StyleSetName = this.deleteUltraButton.StyleSetName = this.ultraBackgroundPanel.StyleSetName = styleSetName;
            base.AssignStyleSetName(styleSetName);
        }

        protected override void AssignUseAppStyling(bool useAppStyling)
        {
            this.okUltraButton.UseAppStyling = this.cancelUltraButton.UseAppStyling = this.addUltraButton.UseAppStyling = this.deleteUltraButton.UseAppStyling = this.ultraBackgroundPanel.UseAppStyling = useAppStyling;
            base.AssignUseAppStyling(useAppStyling);
        }

		internal override Control CancelButton
		{
			get 
			{
				return this.cancelUltraButton;
			}
		}

		/// <summary>
		/// A reference to delete button.
		/// </summary>
		protected override Control DeleteButton
		{
			get
			{
				return this.deleteUltraButton;
			}
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// call the base class Dispose
			base.Dispose( disposing );

			if ( disposing )
			{
				this.DisposeMiscControls();
			}
		}

		internal override Control OKButton
		{
			get 
			{
				return this.okUltraButton;
			}
		}

		protected override void OnVisibleChanged( EventArgs e )
		{
			base.OnVisibleChanged( e );
			// Image assignment and arranging are skipped in the designer and when the control is
			// being hidden.
			if ( this.DesignMode || !this.Visible )
				return;
			if ( this.addUltraButton != null )
				this.addUltraButton.Appearance.Image = this.ImageAddButton;
			if ( this.deleteUltraButton != null )
				this.deleteUltraButton.Appearance.Image = this.ImageDeleteButton;
			// Arranging runs after the images are assigned, each time the control becomes visible.
			this.ArrangeControls();
		}

		/// <summary>
		/// Copies layout, tab order, text, accessible name, DialogResult and anchor so the new
		/// button sits and behaves where the old one did; Click handlers are not copied and are
		/// attached by the caller.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton CopyButton( Button inboxButton )
		{
			Infragistics.Win.Misc.UltraButton ultraButton = new Infragistics.Win.Misc.UltraButton();
			ultraButton.Bounds = inboxButton.Bounds;
			ultraButton.TabIndex = inboxButton.TabIndex;
			ultraButton.Text = inboxButton.Text;
			ultraButton.AccessibleName = inboxButton.AccessibleName;
			ultraButton.DialogResult = inboxButton.DialogResult;
			ultraButton.Anchor = inboxButton.Anchor;

			return ultraButton;
		}

		/// <summary>
		/// Only the add, delete and panel controls are released here, each nulled so a second call
		/// does nothing; the button image is detached rather than disposed.
		/// </summary>
		private void DisposeMiscControls()
		{
			if ( this.addUltraButton != null )
			{
				if ( addUltraButton.HasAppearance )
					this.addUltraButton.Appearance.Image = null;
				this.addUltraButton.Dispose();
				this.addUltraButton = null;
			}
			if ( this.deleteUltraButton != null )
			{
				if ( this.deleteUltraButton.HasAppearance )
					this.deleteUltraButton.Appearance.Image = null;
				this.deleteUltraButton.Dispose();
				this.deleteUltraButton = null;
			}
			if ( this.ultraBackgroundPanel != null )
			{
				this.ultraBackgroundPanel.Dispose();
				this.ultraBackgroundPanel = null;
			}
		}

		/// <summary>
		/// The order matters: the group box is created and suspended, the controls panel is moved
		/// into it, the copies are made from the standard buttons while they still exist, and only
		/// then are the originals removed, disposed and nulled.
		/// </summary>
		private void ReplaceInboxControls()
		{
			this.ultraBackgroundPanel = new Infragistics.Win.Misc.UltraGroupBox();
			((System.ComponentModel.ISupportInitialize)this.ultraBackgroundPanel).BeginInit();
			this.ultraBackgroundPanel.SuspendLayout();

			// controlsPanel
			this.controlsPanel.Parent = this.ultraBackgroundPanel;

			// setupups
			this.okUltraButton = this.CopyButton( this.okButton );
			this.okUltraButton.Name = "okUltraButton";
			// Each copy reuses the base class handler of the button it replaces, so button actions
			// are unchanged.
			this.okUltraButton.Click += new EventHandler( this.okButton_Click );
			this.cancelUltraButton = this.CopyButton( this.cancelButton );
			this.cancelUltraButton.Name = "cancelUltraButton";
			this.cancelUltraButton.Click += new EventHandler( this.cancelButton_Click );
			this.addUltraButton = this.CopyButton( this.addConditionButton );
			this.addUltraButton.Name = "addUltraButton";
			this.addUltraButton.Click += new EventHandler( this.addConditionButton_Click );
			this.deleteUltraButton = this.CopyButton( this.deleteButton );
			this.deleteUltraButton.Name = "deleteUltraButton";
			this.deleteUltraButton.Click += new EventHandler( this.deleteButton_Click );

			// The copies go into the controls panel, which now lives inside the group box.
			this.controlsPanel.Controls.AddRange( new Control[]{ this.okUltraButton, this.cancelUltraButton,
															this.addUltraButton, this.deleteUltraButton } );

			this.ultraBackgroundPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSoftShadow;
            this.ultraBackgroundPanel.Dock = backgroundPanel.Dock;
			// Dock and bounds must be read here, before the standard background panel is disposed
			// below.
			this.ultraBackgroundPanel.Bounds = this.backgroundPanel.Bounds;
			this.ultraBackgroundPanel.Name = "ultraBackgroundPanel";

			// remove original controls
			this.Controls.Remove(this.backgroundPanel);
			this.Controls.Remove(this.okButton);
			this.Controls.Remove(this.cancelButton);
			this.Controls.Remove(this.addConditionButton);
			this.Controls.Remove(this.deleteButton);

			this.backgroundPanel.Dispose();
			this.okButton.Dispose();
			this.cancelButton.Dispose();
			this.addConditionButton.Dispose();
			this.deleteButton.Dispose();

			this.backgroundPanel = null;
			this.okButton = null;
			this.cancelButton = null;
			this.addConditionButton = null;
			this.deleteButton = null;

			// add the ultra panel
			this.Controls.Add(this.ultraBackgroundPanel);
			((System.ComponentModel.ISupportInitialize)this.ultraBackgroundPanel).EndInit();
			// The group box is added to this control before its initialization and layout are
			// resumed.
			this.ultraBackgroundPanel.ResumeLayout( false );
			this.ResumeLayout(false);
		}
	}
}
