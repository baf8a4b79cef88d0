/*
 * Builds a WinForms context menu in which every command item carries a tag from MenuItemTags and
 * shares one click handler. Both popup-time enabling and click handling go through
 * ProcessMenuItemClickHelper: true for queryOnly asks whether a command applies, and false runs
 * it. Plain edit commands are handed to the edit info's CanPerformAction and PerformAction. The
 * font, image and link commands first show a dialog, then apply a style string or insert markup.
 * All state is read through the editor's current EditInfo, so a null EditInfo disables every item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The context menu of the formatted text editor: undo/redo, clipboard, select all, the
	/// character formats, font, image and link. Each item carries a <see cref="MenuItemTags"/>
	/// value; <see cref="ProcessMenuItemClickHelper"/> tells whether an item applies and carries
	/// it out, so the editor's ShowFontDialog/ShowImageDialog/ShowLinkDialog reuse it.
	/// </summary>
	internal class EditContextMenu : ContextMenu
	{
		#region MenuItemTags

		/// <summary>
		/// The commands of the menu.
		/// </summary>
		internal enum MenuItemTags
		{
			/// <summary>
			/// These values are stored in each MenuItem.Tag. OnPopup and OnItemClick skip items
			/// whose Tag is not one of them, such as the "-" separators.
			/// </summary>
			Undo,
			Redo,
			Cut,
			Copy,
			Paste,
			Delete,
			SelectAll,
			Bold,
			Italics,
			Underline,
			Strikeout,
			ChangeFont,
			InsertImage,
			InsertLink,
			CreateLink,
			LinkSettings
		}

		#endregion MenuItemTags

		#region Members

		/// <summary>
		/// Passed as the point when a command does not come from a click on the menu.
		/// </summary>
		internal static readonly Point NULL_POINT = new Point( int.MinValue, int.MinValue );

		/// <summary>
		/// Set once and checked for null in the constructor. Every command reads the editor's
		/// current EditInfo through it, so the menu follows whatever the editor is editing at that
		/// moment.
		/// </summary>
		private readonly FormattedLinkEditor editor;

		#endregion Members

		#region Constructor

		internal EditContextMenu( FormattedLinkEditor editor )
		{
			if ( editor == null )
				throw new ArgumentNullException( "editor" );

			this.editor = editor;

			// The order of these calls is the menu order. The separators added with "-" carry no
			// tag. Only the clipboard and Select All captions are looked up through GetString; the
			// rest are fixed text.
			this.AddItem( "Undo", MenuItemTags.Undo, Shortcut.CtrlZ );
			this.AddItem( "Redo", MenuItemTags.Redo, Shortcut.CtrlY );
			this.MenuItems.Add( "-" );
			this.AddItem( GetString( "EditContextMenuCut", "Cut" ), MenuItemTags.Cut, Shortcut.CtrlX );
			this.AddItem( GetString( "EditContextMenuCopy", "Copy" ), MenuItemTags.Copy, Shortcut.CtrlC );
			this.AddItem( GetString( "EditContextMenuPaste", "Paste" ), MenuItemTags.Paste, Shortcut.CtrlV );
			this.AddItem( "Delete", MenuItemTags.Delete, Shortcut.Del );
			this.MenuItems.Add( "-" );
			this.AddItem( GetString( "EditContextMenuSelectAll", "Select All" ), MenuItemTags.SelectAll, Shortcut.CtrlA );
			this.MenuItems.Add( "-" );
			this.AddItem( "Bold", MenuItemTags.Bold, Shortcut.CtrlB );
			this.AddItem( "Italic", MenuItemTags.Italics, Shortcut.CtrlI );
			this.AddItem( "Underline", MenuItemTags.Underline, Shortcut.CtrlU );
			this.AddItem( "Strikeout", MenuItemTags.Strikeout, Shortcut.None );
			this.AddItem( "Font...", MenuItemTags.ChangeFont, Shortcut.None );
			this.MenuItems.Add( "-" );
			this.AddItem( "Insert Image...", MenuItemTags.InsertImage, Shortcut.None );
			this.AddItem( "Insert Link...", MenuItemTags.InsertLink, Shortcut.None );
			this.AddItem( "Create Link...", MenuItemTags.CreateLink, Shortcut.None );
			this.AddItem( "Link Settings...", MenuItemTags.LinkSettings, Shortcut.None );
		}

		/// <summary>
		/// Every item shares OnItemClick. The shortcut text is shown only for items that have a
		/// real shortcut.
		/// </summary>
		private void AddItem( string text, MenuItemTags tag, Shortcut shortcut )
		{
			MenuItem item = new MenuItem( text, this.OnItemClick, shortcut );
			item.ShowShortcut = shortcut != Shortcut.None;
			item.Tag = tag;
			this.MenuItems.Add( item );
		}

		/// <summary>
		/// Any exception from the resource lookup is swallowed. A null or empty result falls back,
		/// so a missing "EditContextMenuCut" entry yields "Cut".
		/// </summary>
		private static string GetString( string name, string fallback )
		{
			string s = null;

			try
			{
				s = Infragistics.Shared.SR.GetString( name );
			}
			catch ( Exception )
			{
			}

			return string.IsNullOrEmpty( s ) ? fallback : s;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// This may be null. ProcessMenuItemClickHelper then returns false for every command.
		/// </summary>
		private FormattedTextEditInfo EditInfo
		{
			get { return this.editor.EditInfo; }
		}

		#endregion Properties

		#region Popup

		/// <summary>
		/// Enables the items that apply to the current selection, checks the formats in effect,
		/// and hides the link items that do not apply.
		/// </summary>
		protected override void OnPopup( EventArgs e )
		{
			base.OnPopup( e );

			StyleInfo style = null;

			// If resolving the current style throws, style stays null. All check marks are then
			// cleared, but enabling still runs.
			try
			{
				FormattedTextEditInfo editInfo = this.EditInfo;
				style = editInfo != null ? editInfo.ResolveCurrStyleInfo() : null;
			}
			catch ( Exception )
			{
			}

			foreach ( MenuItem item in this.MenuItems )
			{
				if ( !( item.Tag is MenuItemTags ) )
					continue;

				MenuItemTags tag = (MenuItemTags)item.Tag;
				// Query mode with NULL_POINT never carries a command out. Its answer becomes the
				// item's Enabled state.
				bool enabled = this.ProcessMenuItemClickHelper( tag, true, NULL_POINT );
				item.Enabled = enabled;

				switch ( tag )
				{
					case MenuItemTags.InsertLink:
					case MenuItemTags.CreateLink:
					case MenuItemTags.LinkSettings:
						// Create Link and Link Settings are hidden when they do not apply. Insert
						// Link always stays visible but may be disabled.
						item.Visible = enabled || tag == MenuItemTags.InsertLink;
						break;
					case MenuItemTags.Bold:
						item.Checked = style != null && IsStyleSet( style, "font-weight", "bold" );
						break;
					case MenuItemTags.Italics:
						item.Checked = style != null && IsStyleSet( style, "font-style", "italic" );
						break;
					case MenuItemTags.Underline:
						item.Checked = style != null && IsStyleSet( style, "text-decoration", "underline" );
						break;
					case MenuItemTags.Strikeout:
						item.Checked = style != null && IsStyleSet( style, "text-decoration", "line-through" );
						break;
				}
			}
		}

		/// <summary>
		/// True when the serialized style holds <paramref name="value"/> for the attribute.
		/// </summary>
		private static bool IsStyleSet( StyleInfo style, string attribute, string value )
		{
			// Finds "attribute:" ignoring case, takes the text up to the next ';' or the end, and
			// tests whether the value occurs in it. For example, "font-weight:bold;color:red" with
			// font-weight gives "font-weight:bold", which contains "bold", so the result is true.
			string text = style.ToString() ?? string.Empty;
			int start = text.IndexOf( attribute + ":", StringComparison.OrdinalIgnoreCase );

			if ( start < 0 )
				return false;

			int end = text.IndexOf( ';', start );
			string setting = end < 0 ? text.Substring( start ) : text.Substring( start, end - start );
			return setting.IndexOf( value, StringComparison.OrdinalIgnoreCase ) >= 0;
		}

		private void OnItemClick( object sender, EventArgs e )
		{
			MenuItem item = sender as MenuItem;

			// The returned bool is ignored here.
			if ( item != null && item.Tag is MenuItemTags )
				this.ProcessMenuItemClickHelper( (MenuItemTags)item.Tag, false, NULL_POINT );
		}

		#endregion Popup

		#region ProcessMenuItemClickHelper

		/// <summary>
		/// With <paramref name="queryOnly"/>, returns whether the command applies now; otherwise
		/// carries it out and returns whether it did anything.
		/// </summary>
		internal bool ProcessMenuItemClickHelper( MenuItemTags tag, bool queryOnly, Point point )
		{
			FormattedTextEditInfo editInfo = this.EditInfo;

			if ( editInfo == null )
				return false;

			switch ( tag )
			{
				case MenuItemTags.Undo:
					return this.Action( editInfo, FormattedLinkEditorAction.Undo, queryOnly );
				case MenuItemTags.Redo:
					return this.Action( editInfo, FormattedLinkEditorAction.Redo, queryOnly );
				case MenuItemTags.Cut:
					return this.Action( editInfo, FormattedLinkEditorAction.Cut, queryOnly );
				case MenuItemTags.Copy:
					return this.Action( editInfo, FormattedLinkEditorAction.Copy, queryOnly );
				case MenuItemTags.Paste:
					return this.Action( editInfo, FormattedLinkEditorAction.Paste, queryOnly );
				case MenuItemTags.Delete:
					return this.Action( editInfo, FormattedLinkEditorAction.Delete, queryOnly );
				case MenuItemTags.SelectAll:
					return this.Action( editInfo, FormattedLinkEditorAction.SelectAll, queryOnly );
				case MenuItemTags.Bold:
					return this.Action( editInfo, FormattedLinkEditorAction.ToggleBold, queryOnly );
				case MenuItemTags.Italics:
					return this.Action( editInfo, FormattedLinkEditorAction.ToggleItalics, queryOnly );
				case MenuItemTags.Underline:
					return this.Action( editInfo, FormattedLinkEditorAction.ToggleUnderline, queryOnly );
				case MenuItemTags.Strikeout:
					return this.Action( editInfo, FormattedLinkEditorAction.ToggleStrikeout, queryOnly );

				case MenuItemTags.ChangeFont:
					if ( editInfo.ReadOnly )
						return false;
					// The || short-circuits, so in query mode no dialog is shown and true means
					// the command is available.
					return queryOnly || this.ShowFontDialog( editInfo );

				case MenuItemTags.InsertImage:
					if ( editInfo.ReadOnly )
						return false;
					return queryOnly || this.ShowImageDialog( editInfo );

				case MenuItemTags.InsertLink:
					// Insert Link applies only when there is no selection. Create Link needs a
					// selection that can become a link.
					if ( editInfo.ReadOnly || editInfo.HasSelection )
						return false;
					return queryOnly || this.InsertLink( editInfo );

				case MenuItemTags.CreateLink:
					if ( !editInfo.CanMakeSelectionIntoLink() )
						return false;
					return queryOnly || this.CreateLink( editInfo );

				case MenuItemTags.LinkSettings:
				{
					// Link Settings applies only when the selection is within an anchor.
					NodeAnchor anchor = GetSelectedAnchor( editInfo );

					if ( anchor == null || editInfo.ReadOnly )
						return false;

					return queryOnly || this.EditLink( editInfo, anchor );
				}
			}

			return false;
		}

		private bool Action( FormattedTextEditInfo editInfo, FormattedLinkEditorAction action, bool queryOnly )
		{
			// The check always runs first. In query mode it alone is the answer; otherwise
			// PerformAction's result is returned.
			if ( !editInfo.CanPerformAction( action, false, false, true ) )
				return false;

			return queryOnly || editInfo.PerformAction( action, false, false );
		}

		#endregion ProcessMenuItemClickHelper

		#region Font

		private bool ShowFontDialog( FormattedTextEditInfo editInfo )
		{
			using ( FontDialog dialog = new FontDialog() )
			{
				dialog.ShowEffects = true;
				// The dialog starts from the owner control's font, or Control.DefaultFont when no
				// control is found.
				dialog.Font = this.GetControlFont();

				// On cancel or a null font nothing is applied and the result is false.
				if ( dialog.ShowDialog( this.GetOwnerWindow() ) != DialogResult.OK || dialog.Font == null )
					return false;

				Font font = dialog.Font;
				StringBuilder style = new StringBuilder();
				// Invariant culture keeps the decimal point, so 10.5 points becomes
				// "font-size:10.5pt;".
				style.AppendFormat( CultureInfo.InvariantCulture, "font-family:{0};", font.FontFamily.Name );
				style.AppendFormat( CultureInfo.InvariantCulture, "font-size:{0}pt;", font.SizeInPoints );
				style.Append( FormattedTextEditInfo.FormatStringFromFontStyle( font.Style ) );

				// Color is written only when it is not empty and not black, so choosing black
				// leaves color out. R=255, G=0, B=128 gives "color:#FF0080;".
				if ( !dialog.Color.IsEmpty && dialog.Color != Color.Black )
					style.AppendFormat( CultureInfo.InvariantCulture, "color:#{0:X2}{1:X2}{2:X2};", dialog.Color.R, dialog.Color.G, dialog.Color.B );

				// The whole style string goes to the edit info in one call.
				editInfo.ApplyStyle( style.ToString(), false );
				return true;
			}
		}

		#endregion Font

		#region Image

		private bool ShowImageDialog( FormattedTextEditInfo editInfo )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico|All files|*.*";

				if ( dialog.ShowDialog( this.GetOwnerWindow() ) != DialogResult.OK )
					return false;

				string data;

				try
				{
					// The using disposes the image right after encoding, which releases the file.
					// Any failure in loading or encoding returns false without inserting anything.
					using ( Image image = Image.FromFile( dialog.FileName ) )
						data = editInfo.EncodeImage( image );
				}
				catch ( Exception )
				{
					return false;
				}

				// An empty encoding inserts nothing.
				if ( string.IsNullOrEmpty( data ) )
					return false;

				// Inserts a self-closing image element whose embedded-source attribute holds the
				// escaped encoded data.
				editInfo.InsertValue( "<" + NodeImage.XML_ELEMENT_NAME + " " + NodeImage.ATTRIBUTE_SRC_EMBEDDED + "=\"" +
					Parser.EscapeText( data, true ) + "\" />" );
				return true;
			}
		}

		#endregion Image

		#region Links

		private static NodeAnchor GetSelectedAnchor( FormattedTextEditInfo editInfo )
		{
			// Walks up from each selected node through its parents and returns the first anchor
			// found. A selection inside a link's text therefore finds that link.
			IEnumerable<NodeBase> nodes = editInfo.GetSelectedNodes( true );

			if ( nodes == null )
				return null;

			foreach ( NodeBase node in nodes )
			{
				for ( NodeBase n = node; n != null; n = n.Parent )
				{
					NodeAnchor anchor = n as NodeAnchor;

					if ( anchor != null )
						return anchor;
				}
			}

			return null;
		}

		private bool InsertLink( FormattedTextEditInfo editInfo )
		{
			string text, href;

			if ( !LinkForm.Show( this.GetOwnerWindow(), true, string.Empty, "http://", out text, out href ) )
				return false;

			if ( string.IsNullOrEmpty( href ) )
				return false;

			// An address typed with no text becomes the link's visible text.
			if ( string.IsNullOrEmpty( text ) )
				text = href;

			editInfo.InsertValue( BuildAnchor( href ) + Parser.EscapeText( text, false ) + "</" + NodeAnchor.XML_ELEMENT_NAME + ">" );
			return true;
		}

		private bool CreateLink( FormattedTextEditInfo editInfo )
		{
			string text, href;

			// Only the address is asked for. The selection is wrapped by passing an empty opening
			// and closing anchor pair.
			if ( !LinkForm.Show( this.GetOwnerWindow(), false, null, "http://", out text, out href ) || string.IsNullOrEmpty( href ) )
				return false;

			return editInfo.MakeSelectionIntoLink( BuildAnchor( href ) + "</" + NodeAnchor.XML_ELEMENT_NAME + ">" );
		}

		private bool EditLink( FormattedTextEditInfo editInfo, NodeAnchor anchor )
		{
			string text, href;

			// The dialog starts from the anchor's current HRef. The text output is ignored because
			// this mode has no text box.
			if ( !LinkForm.Show( this.GetOwnerWindow(), false, null, anchor.HRef ?? string.Empty, out text, out href ) )
				return false;

			// The change is bracketed as one atomic operation. The finally ensures
			// EndAtomicOperation runs even if setting HRef or DirtyElem throws.
			editInfo.BeginAtomicOperation( true );

			try
			{
				anchor.HRef = href;
				editInfo.DirtyElem( true, true );
			}
			finally
			{
				editInfo.EndAtomicOperation( true );
			}

			return true;
		}

		private static string BuildAnchor( string href )
		{
			// The address is escaped with the same flag used for the image's attribute value.
			return "<" + NodeAnchor.XML_ELEMENT_NAME + " " + NodeAnchor.ATTRIBUTE_HREF + "=\"" + Parser.EscapeText( href, true ) + "\">";
		}

		/// <summary>
		/// A small dialog asking for a link's address (and text when inserting a new link).
		/// </summary>
		private sealed class LinkForm : Form
		{
			private readonly TextBox textBox;
			private readonly TextBox hrefBox;

			/// <summary>
			/// With the text row, the text box sits at y=12, the address at 42 and the buttons at
			/// 76 in a 110-high client area. Without it, the address sits at 12 and the buttons at
			/// 46 in an 80-high area.
			/// </summary>
			private LinkForm( bool askText, string text, string href )
			{
				this.Text = "Link";
				this.FormBorderStyle = FormBorderStyle.FixedDialog;
				this.StartPosition = FormStartPosition.CenterParent;
				this.MinimizeBox = false;
				this.MaximizeBox = false;
				this.ShowInTaskbar = false;
				this.ClientSize = new Size( 360, askText ? 110 : 80 );

				int y = 12;

				if ( askText )
				{
					this.Controls.Add( new Label { Text = "Text:", Location = new Point( 10, y + 3 ), AutoSize = true } );
					this.textBox = new TextBox { Location = new Point( 80, y ), Width = 268, Text = text ?? string.Empty };
					this.Controls.Add( this.textBox );
					y += 30;
				}

				this.Controls.Add( new Label { Text = "Address:", Location = new Point( 10, y + 3 ), AutoSize = true } );
				this.hrefBox = new TextBox { Location = new Point( 80, y ), Width = 268, Text = href ?? string.Empty };
				this.Controls.Add( this.hrefBox );
				y += 34;

				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point( 192, y ), Width = 75 };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point( 273, y ), Width = 75 };
				this.Controls.Add( ok );
				this.Controls.Add( cancel );
				// Enter and Escape map to OK and Cancel.
				this.AcceptButton = ok;
				this.CancelButton = cancel;
			}

			internal static bool Show( IWin32Window owner, bool askText, string text, string href, out string newText, out string newHref )
			{
				using ( LinkForm form = new LinkForm( askText, text, href ) )
				{
					// The box texts are read before the using disposes the form. They are returned
					// even on cancel, so callers must check the bool. newText is null when there
					// is no text box.
					bool ok = form.ShowDialog( owner ) == DialogResult.OK;
					newText = form.textBox != null ? form.textBox.Text : null;
					newHref = form.hrefBox.Text.Trim();
					return ok;
				}
			}
		}

		#endregion Links

		#region Helpers

		private Control GetOwnerControl()
		{
			// Null when no element is being edited or it has no owner.
			EmbeddableUIElementBase element = this.editor.ElementBeingEdited;
			return element != null && element.Owner != null ? element.Owner.GetControl( element.OwnerContext ) : null;
		}

		private IWin32Window GetOwnerWindow()
		{
			Control control = this.GetOwnerControl();
			// FindForm can return null, in which case the dialogs get no owner window.
			return control != null ? control.FindForm() : null;
		}

		private Font GetControlFont()
		{
			Control control = this.GetOwnerControl();
			return control != null ? control.Font : Control.DefaultFont;
		}

		#endregion Helpers
	}
}
