/*
 * A context menu with Cut, Copy, Paste, a separator and Select All for an EditorWithMask. Each
 * click is forwarded to a matching ContextMenu_ method on the editor passed to the constructor.
 * OnPopup sets each item's Enabled state again every time the menu opens, from edit mode,
 * read-only state, selection and clipboard, and reloads its text from resources.
 */
using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Context menu with cut, copy, paste and select all for the masked editor.
	/// </summary>
	internal class EditContextMenu : System.Windows.Forms.ContextMenu
	{
		/// <summary>
		/// The editor that receives every menu command; it is set once in the constructor.
		/// </summary>
		private EditorWithMask			maskedEdit;
		private System.Windows.Forms.MenuItem cutMenuItem;
		private System.Windows.Forms.MenuItem copyMenuItem;
		private System.Windows.Forms.MenuItem pasteMenuItem;
		private System.Windows.Forms.MenuItem selectAllMenuItem;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="maskedEdit"></param>
		internal EditContextMenu( EditorWithMask maskedEdit ) : base( )
		{
			this.maskedEdit		= maskedEdit;

			this.MenuItems.Add( cutMenuItem				= new System.Windows.Forms.MenuItem( Shared.SR.GetString("EditContextMenuCut"),
				new EventHandler( this.CutEventHandler ) ) );
			this.MenuItems.Add( copyMenuItem			= new System.Windows.Forms.MenuItem( Shared.SR.GetString("EditContextMenuCopy"),
				new EventHandler( this.CopyEventHandler ) ) );
			this.MenuItems.Add( pasteMenuItem			= new System.Windows.Forms.MenuItem( Shared.SR.GetString("EditContextMenuPaste"),
				new EventHandler( this.PasteEventHandler ) ) );
			this.MenuItems.Add( "-" );
			this.MenuItems.Add( selectAllMenuItem		= new System.Windows.Forms.MenuItem( Shared.SR.GetString("EditContextMenuSelectAll"), 
				new EventHandler( this.SelectAllEventHandler ) ) );
		}

		#endregion // Constructor

		#region Event Handlers

		private void CutEventHandler(object sender, EventArgs e)
		{
			this.MaskedEdit.ContextMenu_CutEventHandler( );
		}

		private void CopyEventHandler(object sender, EventArgs e)
		{
			this.MaskedEdit.ContextMenu_CopyEventHandler( );
		}

		private void PasteEventHandler(object sender, EventArgs e)
		{
			this.MaskedEdit.ContextMenu_PasteEventHandler( );
		}

		private void SelectAllEventHandler(object sender, EventArgs e)
		{
			this.MaskedEdit.ContextMenu_SelectAllEventHandler( );
		}

		#endregion // Event Handlers

		#region MaskedEdit

		private EditorWithMask MaskedEdit
		{
			get
			{
				return this.maskedEdit;
			}
		}

		#endregion // MaskedEdit

		#region OnPopup
        
        /// <summary>
        /// Invoked just before the System.Windows.Forms.ContextMenu.Popup event occurs, which happens just before the menu is displayed.
        /// </summary>
		protected override void OnPopup( EventArgs e )
		{
			// Read before the try blocks, so a failure here is not caught.
			EditInfo editInfo = this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo;

			if ( this.pasteMenuItem != null )
			{
				try
				{
					// Clipboard access can throw, so any failure disables Paste; otherwise Paste
					// needs clipboard data, edit mode and a writable editor.
					this.pasteMenuItem.Enabled     = ( System.Windows.Forms.Clipboard.GetDataObject( ) != null ) && this.MaskedEdit.IsInEditMode && editInfo != null && !editInfo.ReadOnly;
				}
				catch
				{
					this.pasteMenuItem.Enabled    = false;
				}

				this.pasteMenuItem.Text = Shared.SR.GetString("EditContextMenuPaste"); 
			}

			if ( this.copyMenuItem != null )
			{
				try
				{
					// Copy needs edit mode and a selection; any exception disables it.
					this.copyMenuItem.Enabled  = this.MaskedEdit.IsInEditMode && editInfo != null && editInfo.IsAnyTextSelected;
				}
				catch
				{
					this.copyMenuItem.Enabled  = false;
				}
			
				this.copyMenuItem.Text = Shared.SR.GetString("EditContextMenuCopy");
			}

			if ( this.cutMenuItem != null )
			{
				try
				{
					// Cut needs the same as Copy, plus a writable editor.
					this.cutMenuItem.Enabled   = this.MaskedEdit.IsInEditMode && editInfo != null && editInfo.IsAnyTextSelected && !editInfo.ReadOnly;
				}
				catch
				{
					this.cutMenuItem.Enabled  = false;
				}

				this.cutMenuItem.Text = Shared.SR.GetString("EditContextMenuCut");
			}

			if ( this.selectAllMenuItem != null )
			{
				// Enabled only when not everything is already selected. Example: 10 display
				// characters with start 0 and length 10 disables it, while start 2 or length 5
				// enables it.
				this.selectAllMenuItem.Enabled = this.MaskedEdit.IsInEditMode && editInfo != null && editInfo.IsInitialized
					&& ( editInfo.SelectionStart > 0 || editInfo.SelectionLength < editInfo.GetTotalNumberOfDisplayChars( ) );

				this.selectAllMenuItem.Text = Shared.SR.GetString("EditContextMenuSelectAll");
			}

			// Called after the items are updated, so handlers of the Popup event see the current
			// states.
			base.OnPopup (e);
		}

		#endregion // OnPopup
	}
}
