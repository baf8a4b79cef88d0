#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinListBar
{
	/// <summary>
	/// A control that stacks <see cref="Group"/>s of <see cref="Item"/>s and shows the items of the
	/// selected group as image buttons.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "ItemSelected" )]
	public class UltraListBar : UltraControlBase, IImageListProvider
	{
		#region Member variables

		private GroupsCollection groups;
		private Group selectedGroup;
		private Item selectedItem;
		private AppearancesCollection appearances;
		private ImageList largeImageList;
		private ImageList smallImageList;
		private Image defaultImageLarge;
		private Image defaultImageSmall;
		private UIElementButtonStyle itemButtonStyle = UIElementButtonStyle.Default;
		private bool showContextMenus = true;
		private UltraListBarUIElement controlElement;

		// The text box over a caption being renamed, and the group or item it renames.
		private TextBox editor;
		private Group editGroup;
		private Item editItem;

		#endregion // Member variables

		#region Properties

		/// <summary>
		/// The groups of the list bar.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GroupsCollection Groups
		{
			get
			{
				if ( null == this.groups )
					this.groups = new GroupsCollection( this );

				return this.groups;
			}
		}

		/// <summary>
		/// The group whose items are shown; the first group added until another is selected.
		/// </summary>
		[Browsable( false )]
		public Group SelectedGroup
		{
			get { return this.selectedGroup; }
			set
			{
				if ( this.selectedGroup == value )
					return;

				this.selectedGroup = value;
				this.DirtyElements( );
			}
		}

		/// <summary>
		/// The item last clicked.
		/// </summary>
		[Browsable( false )]
		public Item SelectedItem
		{
			get { return this.selectedItem; }
		}

		/// <summary>
		/// The appearances the items' appearances are taken from.
		/// </summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
					this.appearances = new AppearancesCollection( this );

				return this.appearances;
			}
		}

		/// <summary>
		/// The images of the items of LargeImage groups.
		/// </summary>
		public ImageList LargeImageList
		{
			get { return this.largeImageList; }
			set { this.largeImageList = value; this.DirtyElements( ); }
		}

		/// <summary>
		/// The images of the items of Normal groups.
		/// </summary>
		public ImageList SmallImageList
		{
			get { return this.smallImageList; }
			set { this.smallImageList = value; this.DirtyElements( ); }
		}

		ImageList IImageListProvider.ImageList
		{
			get { return this.smallImageList; }
		}

		/// <summary>
		/// The button style of the items.
		/// </summary>
		public UIElementButtonStyle ItemButtonStyle
		{
			get { return this.itemButtonStyle; }
			set { this.itemButtonStyle = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Whether right-clicking an item shows its context menu.
		/// </summary>
		[DefaultValue( true )]
		public bool ShowContextMenus
		{
			get { return this.showContextMenus; }
			set { this.showContextMenus = value; }
		}

		#endregion // Properties

		#region Internal properties

		internal UIElementButtonStyle ItemButtonStyleResolved
		{
			get { return UIElementButtonStyle.Default == this.itemButtonStyle ? UIElementButtonStyle.Button3D : this.itemButtonStyle; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		// Blank placeholders for items whose image list has no image at their index.
		internal Image DefaultImageLarge
		{
			get
			{
				if ( null == this.defaultImageLarge )
					this.defaultImageLarge = new Bitmap( 32, 32 );

				return this.defaultImageLarge;
			}
		}

		internal Image DefaultImageSmall
		{
			get
			{
				if ( null == this.defaultImageSmall )
					this.defaultImageSmall = new Bitmap( 16, 16 );

				return this.defaultImageSmall;
			}
		}

		internal UltraListBarUIElement UIElement
		{
			get { return (UltraListBarUIElement)this.ControlUIElement; }
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new UltraListBarUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // Internal properties

		#region Events

		/// <summary>
		/// Raised when an item is clicked; the item is in <see cref="SelectedItem"/>.
		/// </summary>
		public event EventHandler ItemSelected;

		#endregion // Events

		#region Methods

		internal void SelectedItemChanged( Item item )
		{
			this.selectedItem = item;

			if ( null != this.ItemSelected )
				this.ItemSelected( this, EventArgs.Empty );
		}

		internal ContextMenu GetItemContextMenu( Item item )
		{
			MenuItem rename = new MenuItem( SR.GetString( "LDR_UltraListBar_Rename" ) );
			rename.Click += delegate { item.Rename( ); };
			return new ContextMenu( new MenuItem[] { rename } );
		}

		// Puts a text box over the caption of the group or item; Enter or leaving it keeps the
		// new text, Escape drops it.
		internal void EnterEditModeHelper( Group group, Item item, Rectangle rect, HorizontalAlignment alignment )
		{
			this.ExitEditMode( );

			this.editGroup = group;
			this.editItem = item;
			this.editor = new TextBox( );
			this.editor.TextAlign = alignment;
			this.editor.Bounds = rect;
			this.editor.Text = null != item ? item.Text : group.Text;
			this.editor.KeyDown += new KeyEventHandler( this.OnEditorKeyDown );
			this.editor.Leave += delegate { this.ExitEditMode( ); };
			this.Controls.Add( this.editor );
			this.editor.Focus( );
			this.editor.SelectAll( );
		}

		internal void ExitEditMode( )
		{
			this.ExitEditMode( true );
		}

		private void ExitEditMode( bool commit )
		{
			TextBox textBox = this.editor;
			if ( null == textBox )
				return;

			this.editor = null;
			if ( commit && null != this.editItem )
				this.editItem.Text = textBox.Text;
			else if ( commit && null != this.editGroup )
				this.editGroup.Text = textBox.Text;

			this.editItem = null;
			this.editGroup = null;
			this.Controls.Remove( textBox );
			textBox.Dispose( );
			this.DirtyElements( );
		}

		private void OnEditorKeyDown( object sender, KeyEventArgs e )
		{
			if ( Keys.Enter == e.KeyCode || Keys.Escape == e.KeyCode )
			{
				this.ExitEditMode( Keys.Enter == e.KeyCode );
				e.Handled = true;
			}
		}

		// Colors the items' own appearances leave unset come from the control.
		internal void ResolveItemAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		internal void DirtyElements( )
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( true );

			this.Invalidate( );
		}

		#endregion // Methods

		#region GroupsCollection

		/// <summary>
		/// The groups of an <see cref="UltraListBar"/>.
		/// </summary>
		public class GroupsCollection : KeyedSubObjectsCollectionBase
		{
			private UltraListBar listBar;

			internal GroupsCollection( UltraListBar listBar )
			{
				this.listBar = listBar;
			}

			protected override int InitialCapacity
			{
				get { return 4; }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public Group this[ int index ]
			{
				get { return (Group)this.GetItem( index ); }
			}

			public Group this[ string key ]
			{
				get { return (Group)this.GetItem( key ); }
			}

			/// <summary>
			/// Adds the group to the list bar; the first group added becomes the selected one.
			/// </summary>
			public Group Add( Group group )
			{
				group.InitControl( this.listBar );
				this.InternalAdd( group );

				if ( null == this.listBar.SelectedGroup )
					this.listBar.SelectedGroup = group;
				else
					this.listBar.DirtyElements( );

				return group;
			}
		}

		#endregion // GroupsCollection
	}
}
