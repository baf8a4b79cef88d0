/*
 * Builds the small modal dialogs the customize dialog opens, and two helpers it uses.
 * CustomizeSubDialogBase lays out a fixed dialog with OK and Cancel buttons. OK calls the virtual
 * Apply and closes with DialogResult.OK only when Apply returns true. Each subclass adds its
 * controls in its constructor through AddLabel and AddControl. The new-toolbar, rename and convert
 * dialogs do their work in Apply. The keyboard, load/save and rearrange dialogs change the manager
 * from event handlers as the user acts, and hide the button they don't need.
 * DescriptionToolTipDialog is a dismissable info window, and CustomizeToolSurrogate narrows what a
 * property grid shows for a tool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CustomizeSubDialogBase class

	/// <summary>
	/// The base of the small dialogs the customize dialog opens: a fixed dialog with OK and Cancel
	/// buttons at the bottom right and its own controls above them.
	/// </summary>
	[ToolboxItem(false)]
	internal class CustomizeSubDialogBase : Form
	{
		/// <summary>
		/// Wired to cmdOK_Click, so OK never closes the form by itself; Apply decides first.
		/// </summary>
		internal Button cmdOK;
		/// <summary>
		/// Its DialogResult is Cancel, so clicking it closes the modal dialog without calling
		/// Apply.
		/// </summary>
		internal Button cmdCancel;

		/// <summary>
		/// Buttons are placed from the client size. For 280x100, OK sits at (110, 68) and Cancel at
		/// (195, 68); each is 75 wide, which leaves a 10 px gap and a 10 px right margin.
		/// </summary>
		internal CustomizeSubDialogBase( string caption, Size clientSize )
		{
			this.Text = caption;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = clientSize;

			this.cmdOK = this.AddButton( Literal( "OK", "OK" ), clientSize.Width - 170, clientSize.Height - 32 );
			this.cmdCancel = this.AddButton( Literal( "Cancel", "Cancel" ), clientSize.Width - 85, clientSize.Height - 32 );
			// Only Cancel gets a DialogResult. OK's result is set in cmdOK_Click after Apply
			// succeeds.
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdOK.Click += new EventHandler( this.cmdOK_Click );
			// Enter runs the OK path, Apply included, and Escape acts as Cancel.
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
		}

		// Adds a button at the given place.
		internal Button AddButton( string text, int x, int y )
		{
			Button button = new Button();
			button.Text = text;
			// Every button is 75x23; only its position comes from the caller.
			button.Bounds = new Rectangle( x, y, 75, 23 );
			this.Controls.Add( button );
			return button;
		}

		// Adds a label at the given place.
		internal Label AddLabel( string text, int x, int y, int width )
		{
			Label label = new Label();
			label.Text = text;
			// Labels get a fixed 16 px height and the caller's width.
			label.Bounds = new Rectangle( x, y, width, 16 );
			this.Controls.Add( label );
			return label;
		}

		// Adds a control at the given bounds.
		internal T AddControl<T>( T control, Rectangle bounds ) where T : Control
		{
			// Returns the same instance with its own type, so a constructor can create, place and
			// keep a control in one statement.
			control.Bounds = bounds;
			this.Controls.Add( control );
			return control;
		}

		private void cmdOK_Click( object sender, EventArgs e )
		{
			// When Apply returns false, the dialog stays open and its DialogResult is left as it
			// was, so the user can correct the input.
			if ( this.Apply() )
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		// Applies the dialog; false keeps it open.
		internal virtual bool Apply()
		{
			// The default accepts. It suits dialogs whose changes are made in event handlers.
			return true;
		}

		// A resource string, or the given text when the resources have none.
		internal static string Literal( string name, string fallback )
		{
			// A null or empty resource string falls back to the given text.
			string literal = SR.GetString( name );
			return literal != null && literal.Length > 0 ? literal : fallback;
		}
	}

	#endregion //CustomizeSubDialogBase class

	#region CustomizeDialogNewToolbar class

	/// <summary>
	/// Asks for the name of a new toolbar and adds it to the manager.
	/// </summary>
	[ToolboxItem(false)]
	internal class CustomizeDialogNewToolbar : CustomizeSubDialogBase
	{
		private UltraToolbarsManager toolbarsManager;
		private TextBox txtName;
		private UltraToolbar newToolbar;

		internal CustomizeDialogNewToolbar( UltraToolbarsManager toolbarsManager )
			: base( Literal( "CustomizeNewToolbarTitle", "New Toolbar" ), new Size( 280, 100 ) )
		{
			this.toolbarsManager = toolbarsManager;
			this.AddLabel( Literal( "CustomizeToolbarNameLabel", "Toolbar name:" ), 8, 8, 260 );
			this.txtName = this.AddControl( new TextBox(), new Rectangle( 8, 28, 264, 20 ) );
			// The suggested name is whatever Ribbon.GetUniqueKey returns for the existing toolbars
			// and the base name.
			this.txtName.Text = Ribbon.GetUniqueKey( toolbarsManager.Toolbars, Literal( "CustomizeNewToolbarBaseName", "Custom " ) );
		}

		// The toolbar the dialog added, or null.
		internal UltraToolbar NewToolbar
		{
			get { return this.newToolbar; }
		}

		internal override bool Apply()
		{
			// Trimming makes a name of only spaces count as empty. An empty name keeps the dialog
			// open without any message.
			string name = this.txtName.Text.Trim();

			if ( name.Length == 0 )
				return false;

			// Key and caption can differ. Entering "Standard" when a toolbar keyed "Standard"
			// exists adds the toolbar under the key GetUniqueKey derives, while its Text is still
			// "Standard".
			string key = this.toolbarsManager.Toolbars.Exists( name ) ? Ribbon.GetUniqueKey( this.toolbarsManager.Toolbars, name ) : name;

			// newToolbar is set only here, so NewToolbar stays null after Cancel or an empty name.
			this.newToolbar = this.toolbarsManager.Toolbars.AddToolbar( key );
			this.newToolbar.Text = name;
			return true;
		}
	}

	#endregion //CustomizeDialogNewToolbar class

	#region CustomizeDialogRenameToolbar class

	/// <summary>
	/// Changes the caption of a toolbar.
	/// </summary>
	[ToolboxItem(false)]
	internal class CustomizeDialogRenameToolbar : CustomizeSubDialogBase
	{
		private UltraToolbar toolbar;
		private TextBox txtName;

		internal CustomizeDialogRenameToolbar( UltraToolbarsManager toolbarsManager, UltraToolbar toolbar )
			: base( Literal( "CustomizeRenameToolbarTitle", "Rename Toolbar" ), new Size( 280, 100 ) )
		{
			this.toolbar = toolbar;
			this.AddLabel( Literal( "CustomizeToolbarNameLabel", "Toolbar name:" ), 8, 8, 260 );
			this.txtName = this.AddControl( new TextBox(), new Rectangle( 8, 28, 264, 20 ) );
			// The box starts with the current caption.
			this.txtName.Text = toolbar.Text;
		}

		internal override bool Apply()
		{
			string name = this.txtName.Text.Trim();

			if ( name.Length == 0 )
				return false;

			// Only the caption changes; the toolbar's key is untouched.
			this.toolbar.Text = name;
			return true;
		}
	}

	#endregion //CustomizeDialogRenameToolbar class

	#region CustomizeDialogKeyboard class

	/// <summary>
	/// Assigns shortcut keys to the tools of the manager. At design time the tool's shortcut is set,
	/// at run time its customized shortcut.
	/// </summary>
	[ToolboxItem(false)]
	internal class CustomizeDialogKeyboard : CustomizeSubDialogBase
	{
		/// <summary>
		/// Chooses which shortcut is read and written: Shortcut when true, CustomizedShortcut
		/// otherwise.
		/// </summary>
		private bool designMode;
		private ListBox lstTools;
		private ComboBox cboShortcut;

		internal CustomizeDialogKeyboard( UltraToolbarsManager toolbarsManager, bool designMode )
			: base( Literal( "CustomizeKeyboardTitle", "Customize Keyboard" ), new Size( 360, 300 ) )
		{
			this.designMode = designMode;
			// Each shortcut choice is written to the tool at once, so the dialog only needs a
			// button to close.
			this.cmdCancel.Visible = false;
			this.AddLabel( Literal( "CustomizeCommandsLabel", "Commands:" ), 8, 8, 200 );
			this.lstTools = this.AddControl( new ListBox(), new Rectangle( 8, 28, 200, 224 ) );
			this.AddLabel( Literal( "CustomizeShortcutLabel", "Shortcut:" ), 216, 8, 136 );
			this.cboShortcut = this.AddControl( new ComboBox(), new Rectangle( 216, 28, 136, 21 ) );
			this.cboShortcut.DropDownStyle = ComboBoxStyle.DropDownList;

			// Lists every Shortcut value, so OnToolSelected can select a tool's current value by
			// equality.
			foreach ( Shortcut shortcut in Enum.GetValues( typeof( Shortcut ) ) )
				this.cboShortcut.Items.Add( shortcut );

			foreach ( ToolBase tool in toolbarsManager.Tools )
				this.lstTools.Items.Add( new ToolWrapper( tool ) );

			// SelectionChangeCommitted fires only for a user's choice. Setting SelectedItem in
			// OnToolSelected to show a tool's shortcut therefore does not write it back.
			this.lstTools.SelectedIndexChanged += new EventHandler( this.OnToolSelected );
			this.cboShortcut.SelectionChangeCommitted += new EventHandler( this.OnShortcutSelected );
		}

		private ToolBase SelectedTool
		{
			get
			{
				ToolWrapper wrapper = this.lstTools.SelectedItem as ToolWrapper;
				return wrapper != null ? wrapper.Tool : null;
			}
		}

		private void OnToolSelected( object sender, EventArgs e )
		{
			ToolBase tool = this.SelectedTool;

			if ( tool != null )
				this.cboShortcut.SelectedItem = this.designMode ? tool.SharedProps.Shortcut : tool.SharedProps.CustomizedShortcut;
		}

		private void OnShortcutSelected( object sender, EventArgs e )
		{
			ToolBase tool = this.SelectedTool;

			if ( tool == null || this.cboShortcut.SelectedItem == null )
				return;

			// The items are the Shortcut values added in the constructor, so the cast holds.
			Shortcut shortcut = (Shortcut)this.cboShortcut.SelectedItem;

			if ( this.designMode )
				tool.SharedProps.Shortcut = shortcut;
			else
				tool.SharedProps.CustomizedShortcut = shortcut;
		}
	}

	#endregion //CustomizeDialogKeyboard class

	#region CustomizeDialogLoadSave class

	/// <summary>
	/// Saves the layout of the manager to an XML file, or loads it from one.
	/// </summary>
	[ToolboxItem(false)]
	internal class CustomizeDialogLoadSave : CustomizeSubDialogBase
	{
		private UltraToolbarsManager toolbarsManager;

		internal CustomizeDialogLoadSave( UltraToolbarsManager toolbarsManager )
			: base( Literal( "CustomizeLoadSaveTitle", "Load/Save Layout" ), new Size( 260, 80 ) )
		{
			this.toolbarsManager = toolbarsManager;
			this.cmdOK.Visible = false;
			this.cmdCancel.Text = Literal( "Close", "Close" );
			// The two buttons are 75 wide at x 8 and 91, which leaves an 8 px gap.
			this.AddButton( Literal( "CustomizeLoadLayout", "Load..." ), 8, 8 ).Click += new EventHandler( this.OnLoad );
			this.AddButton( Literal( "CustomizeSaveLayout", "Save..." ), 91, 8 ).Click += new EventHandler( this.OnSave );
		}

		private const string FILTER = "Layout files (*.xml)|*.xml|All files (*.*)|*.*";

		private void OnLoad( object sender, EventArgs e )
		{
			using ( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.Filter = FILTER;

				// The layout is loaded as soon as a file is chosen; Close only closes the window.
				if ( dialog.ShowDialog( this ) == DialogResult.OK )
					this.toolbarsManager.LoadFromXml( dialog.FileName );
			}
		}

		private void OnSave( object sender, EventArgs e )
		{
			using ( SaveFileDialog dialog = new SaveFileDialog() )
			{
				dialog.Filter = FILTER;

				if ( dialog.ShowDialog( this ) == DialogResult.OK )
					this.toolbarsManager.SaveAsXml( dialog.FileName, true );
			}
		}
	}

	#endregion //CustomizeDialogLoadSave class

	#region CustomizeDialogRearrangeCommands class

	/// <summary>
	/// Reorders or removes the tools of a toolbar or of a popup menu.
	/// </summary>
	[ToolboxItem(false)]
	internal class CustomizeDialogRearrangeCommands : CustomizeSubDialogBase
	{
		private ComboBox cboOwner;
		private ListBox lstTools;

		internal CustomizeDialogRearrangeCommands( UltraToolbarsManager toolbarsManager, CustomizeDialog owner )
			: base( Literal( "CustomizeRearrangeTitle", "Rearrange Commands" ), new Size( 360, 300 ) )
		{
			this.cmdCancel.Visible = false;
			// The owner list holds all toolbars first, then every popup menu in the order of the
			// manager's Tools.
			this.cboOwner = this.AddControl( new ComboBox(), new Rectangle( 8, 8, 344, 21 ) );
			this.cboOwner.DropDownStyle = ComboBoxStyle.DropDownList;
			this.lstTools = this.AddControl( new ListBox(), new Rectangle( 8, 36, 260, 216 ) );
			this.AddButton( Literal( "CustomizeMoveUp", "Move Up" ), 276, 36 ).Click += new EventHandler( this.OnMoveUp );
			this.AddButton( Literal( "CustomizeMoveDown", "Move Down" ), 276, 64 ).Click += new EventHandler( this.OnMoveDown );
			this.AddButton( Literal( "CustomizeDelete", "Delete" ), 276, 92 ).Click += new EventHandler( this.OnDelete );

			foreach ( UltraToolbar toolbar in toolbarsManager.Toolbars )
				this.cboOwner.Items.Add( new OwnerItem( toolbar.Text, toolbar.Tools ) );

			foreach ( ToolBase tool in toolbarsManager.Tools )
			{
				PopupMenuTool menu = tool as PopupMenuTool;
				if ( menu != null )
					this.cboOwner.Items.Add( new OwnerItem( menu.CaptionResolved, menu.Tools ) );
			}

			this.cboOwner.SelectedIndexChanged += new EventHandler( this.OnOwnerSelected );

			// The handler is attached before index 0 is selected, so the first owner's tools are
			// listed right away.
			if ( this.cboOwner.Items.Count > 0 )
				this.cboOwner.SelectedIndex = 0;
		}

		/// <summary>
		/// This is the owner's own collection, so Move and OnDelete change the toolbar or menu
		/// directly.
		/// </summary>
		private ToolsCollection Tools
		{
			get
			{
				OwnerItem item = this.cboOwner.SelectedItem as OwnerItem;
				return item != null ? item.Tools : null;
			}
		}

		/// <summary>
		/// Rebuilds the list from the collection. An index out of range, such as -1 after the last
		/// tool is deleted, leaves nothing selected.
		/// </summary>
		private void FillTools( int selectedIndex )
		{
			this.lstTools.Items.Clear();

			if ( this.Tools == null )
				return;

			foreach ( ToolBase tool in this.Tools )
				this.lstTools.Items.Add( new ToolWrapper( tool ) );

			if ( selectedIndex >= 0 && selectedIndex < this.lstTools.Items.Count )
				this.lstTools.SelectedIndex = selectedIndex;
		}

		private void OnOwnerSelected( object sender, EventArgs e )
		{
			this.FillTools( 0 );
		}

		// Moves the selected tool by the given number of places.
		private void Move( int delta )
		{
			int index = this.lstTools.SelectedIndex;
			ToolsCollection tools = this.Tools;

			// Rejects moves past either end: index 0 with -1, or the last index with +1.
			if ( tools == null || index < 0 || index + delta < 0 || index + delta >= tools.Count )
				return;

			ToolBase tool = tools[index];
			// Remove, then insert at index + delta. Moving B down in [A, B, C]: removal gives [A,
			// C], and inserting at 2 gives [A, C, B].
			tools.RemoveAt( index );
			tools.Insert( index + delta, tool );
			this.FillTools( index + delta );
		}

		private void OnMoveUp( object sender, EventArgs e )
		{
			this.Move( -1 );
		}

		private void OnMoveDown( object sender, EventArgs e )
		{
			this.Move( 1 );
		}

		private void OnDelete( object sender, EventArgs e )
		{
			int index = this.lstTools.SelectedIndex;

			if ( this.Tools == null || index < 0 )
				return;

			this.Tools.RemoveAt( index );
			// Keeps the selection at the same position, or on the new last item. Deleting the only
			// tool gives Min(0, -1) = -1, so nothing is selected.
			this.FillTools( Math.Min( index, this.Tools.Count - 1 ) );
		}

		// A toolbar or a menu in the owner list.
		private class OwnerItem
		{
			internal readonly string Text;
			internal readonly ToolsCollection Tools;

			internal OwnerItem( string text, ToolsCollection tools )
			{
				this.Text = text;
				this.Tools = tools;
			}

			/// <summary>
			/// The combo box shows the owner's caption through this override.
			/// </summary>
			public override string ToString()
			{
				return this.Text;
			}
		}
	}

	#endregion //CustomizeDialogRearrangeCommands class

	#region CustomizeDialogConvertTool class

	/// <summary>
	/// Replaces a tool with a tool of another type under the same key: the new tool takes the
	/// caption of the old one and its place in every toolbar and menu.
	/// </summary>
	[ToolboxItem(false)]
	internal class CustomizeDialogConvertTool : CustomizeSubDialogBase
	{
		private ToolBase tool;
		private ComboBox cboType;

		internal CustomizeDialogConvertTool( ToolBase tool )
			: base( Literal( "CustomizeDlgConvertToolType", "Convert Tool Type" ), new Size( 280, 100 ) )
		{
			// When the tool has an UnderlyingTool, that tool is the one converted, so its key and
			// manager are used.
			this.tool = tool.UnderlyingTool != null ? tool.UnderlyingTool : tool;
			this.AddLabel( Literal( "CustomizeToolTypeLabel", "New tool type:" ), 8, 8, 260 );
			this.cboType = this.AddControl( new ComboBox(), new Rectangle( 8, 28, 264, 21 ) );
			this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;

			// Only ToolDefinition values in ToolTypes are offered; any other entries are skipped.
			foreach ( object key in UltraToolbarsManager.ToolTypes.Keys )
			{
				ToolDefinition definition = UltraToolbarsManager.ToolTypes[key] as ToolDefinition;

				if ( definition != null )
					this.cboType.Items.Add( definition );
			}
		}

		internal override bool Apply()
		{
			ToolDefinition definition = this.cboType.SelectedItem as ToolDefinition;
			UltraToolbarsManager manager = this.tool.ToolbarsManager;

			// With no type chosen, the dialog stays open and nothing has changed.
			if ( definition == null || manager == null )
				return false;

			string key = this.tool.Key;

			// Where the tool stands: each tools collection of a toolbar or a menu, with its index.
			List<KeyValuePair<ToolsCollection, int>> places = new List<KeyValuePair<ToolsCollection, int>>();

			// Places are gathered before the old tool is removed, so the indexes describe the
			// layout as it stood.
			foreach ( UltraToolbar toolbar in manager.Toolbars )
				AddPlaces( toolbar.Tools, key, places );

			foreach ( ToolBase rootTool in manager.Tools )
			{
				PopupMenuTool menu = rootTool as PopupMenuTool;
				// A menu being converted is not searched, so the new tool is never inserted into
				// the tools of the tool it replaces.
				if ( menu != null && rootTool != this.tool )
					AddPlaces( menu.Tools, key, places );
			}

			// The new tool is created under the same key. If creation fails, false is returned
			// before anything in the manager has changed.
			ToolBase newTool = definition.ToolProvider.CreateToolInstance( definition.ToolID, key );

			if ( newTool == null )
				return false;

			// Only the caption is carried over from the old tool's shared props.
			newTool.SharedProps.Caption = this.tool.SharedProps.Caption;
			manager.Tools.Remove( this.tool );
			manager.Tools.Add( newTool );

			foreach ( KeyValuePair<ToolsCollection, int> place in places )
				place.Key.Insert( Math.Min( place.Value, place.Key.Count ), newTool );

			return true;
		}

		private static void AddPlaces( ToolsCollection tools, string key, List<KeyValuePair<ToolsCollection, int>> places )
		{
			for ( int i = 0; i < tools.Count; i++ )
			{
				// Every occurrence counts, so a tool that appears twice in one toolbar gets two
				// places.
				if ( tools[i].Key == key )
					places.Add( new KeyValuePair<ToolsCollection, int>( tools, i ) );
			}
		}
	}

	#endregion //CustomizeDialogConvertTool class

	#region DescriptionToolTipDialog class

	/// <summary>
	/// A small borderless window that shows the caption and the description of a command until it
	/// is clicked or loses focus.
	/// </summary>
	[ToolboxItem(false)]
	internal class DescriptionToolTipDialog : Form
	{
		internal DescriptionToolTipDialog( string caption, string description )
		{
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.BackColor = SystemColors.Info;
			this.ForeColor = SystemColors.InfoText;

			Label label = new Label();
			label.AutoSize = true;
			// A maximum width of 300 with a height of 0 wraps the text at 300 px and does not
			// limit the height.
			label.MaximumSize = new Size( 300, 0 );
			label.Padding = new Padding( 4 );
			// A null caption or description is shown as empty text; the caption goes on the first
			// line.
			label.Text = ( caption ?? string.Empty ) + Environment.NewLine + ( description ?? string.Empty );
			label.Click += new EventHandler( this.OnDismiss );
			this.Controls.Add( label );

			// The window takes the label's preferred size, padding included.
			this.ClientSize = label.PreferredSize;
			this.Click += new EventHandler( this.OnDismiss );
			// Deactivate closes the window when focus moves elsewhere, as a click on the label or
			// form does.
			this.Deactivate += new EventHandler( this.OnDismiss );
		}

		private void OnDismiss( object sender, EventArgs e )
		{
			this.Close();
		}
	}

	#endregion //DescriptionToolTipDialog class

	#region CustomizeToolSurrogate class

	/// <summary>
	/// Stands for a tool in the property grid of the customize dialog and shows only the
	/// properties its type adds to <see cref="ToolBase"/>.
	/// </summary>
	internal class CustomizeToolSurrogate : CustomTypeDescriptor
	{
		private ToolBase tool;

		/// <summary>
		/// Starts from the tool's default descriptor, so everything except the property list
		/// behaves as usual.
		/// </summary>
		internal CustomizeToolSurrogate( ToolBase tool )
			: base( TypeDescriptor.GetProvider( tool ).GetTypeDescriptor( tool ) )
		{
			this.tool = tool;
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			// A null attribute array applies no filter.
			return this.GetProperties( null );
		}

		public override PropertyDescriptorCollection GetProperties( Attribute[] attributes )
		{
			List<PropertyDescriptor> unique = new List<PropertyDescriptor>();

			// A property declared only on ToolBase is dropped. One that a subclass declares, or
			// overrides, is kept, because DeclaredOnly matches it on that subclass before the walk
			// reaches ToolBase.
			foreach ( PropertyDescriptor property in TypeDescriptor.GetProperties( this.tool, attributes ) )
			{
				// A property counts when a type between the tool's type and ToolBase declares it.
				for ( Type type = this.tool.GetType(); type != null && type != typeof( ToolBase ); type = type.BaseType )
				{
					if ( type.GetProperty( property.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly ) != null )
					{
						unique.Add( property );
						break;
					}
				}
			}

			return new PropertyDescriptorCollection( unique.ToArray() );
		}

		public override object GetPropertyOwner( PropertyDescriptor pd )
		{
			// Edits made in the property grid go to the tool itself rather than to the surrogate.
			return this.tool;
		}
	}

	#endregion //CustomizeToolSurrogate class
}
