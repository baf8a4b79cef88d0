using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree
	{
		#region Member Variables

		private UltraTreeUIElement element;
		private ScrollbarControl scrollbarControl;
		private ScrollBarLook scrollbarLook;
		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		private UltraTreeColumnSettings columnSettings;
		private VisibleNodesManager visibleNodesManager;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private LabelEditNodeBase labelEditNode;
		private UltraTreeEditorOwner editorOwner;
		private EmbeddableEditorBase defaultEditor;
		private EmbeddableEditorBase defaultCellEditor;
		private Timer mouseDownTimer;
		private Timer keyboardTimer;
		private Timer dragHoverTimer;
		private Timer expansionIndicatorAnimationTimer;
		private Timer horizontalScrollAnimationTimer;
		private Cursor spanResizeCursorHorz;
		private Cursor spanResizeCursorVert;
		private System.Windows.Forms.ToolTip toolTip;
		private UIElement lastTooltipNodeElementEntered;
		private object pendingBringIntoViewInfo;
		private object dataSource;
		private string dataMember = string.Empty;
		private int metricsVersion;
		private int nextNodeIndex;
		private bool isDeserializing;
		private bool inEndEdit;
		private bool initializing;
		private bool isScrollingVertically;
		private bool isOnNodePropertyEditor;
		private bool designerChangeNotificationsDisabled;
		private Control editorControlContainer;
		private string keyboardSearchText = string.Empty;
		private DateTime lastKeyboardSearch = DateTime.MinValue;
		private Dictionary<SelectType, ISelectionStrategy> selectionStrategies;

		private static readonly object EventSelectionDragStart = new object();

		#endregion //Member Variables

		#region UI element

		/// <summary>The main element of the tree.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeUIElement UIElement
		{
			get
			{
				if ( null == this.element )
					this.element = new UltraTreeUIElement( this );

				return this.element;
			}
		}

		/// <summary>The main element of the tree.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>Creates the application styling role of the tree.</summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new UltraTreeRole( this );
		}

		/// <summary>The node whose element is at the point, in client coordinates, or null.</summary>
		public UltraTreeNode GetNodeFromPoint( Point point )
		{
			UIElement hit = this.UIElement.ElementFromPoint( point );
			return null != hit ? hit.GetContext( typeof( UltraTreeNode ) ) as UltraTreeNode : null;
		}

		/// <summary>The node whose element is at the point, in client coordinates, or null.</summary>
		public UltraTreeNode GetNodeFromPoint( int x, int y )
		{
			return this.GetNodeFromPoint( new Point( x, y ) );
		}

		internal VisibleNodesManager VisibleNodesManager
		{
			get
			{
				if ( null == this.visibleNodesManager )
					this.visibleNodesManager = new VisibleNodesManager( this );

				return this.visibleNodesManager;
			}
		}

		internal ScrollbarControl ScrollbarControl
		{
			get
			{
				if ( null == this.scrollbarControl )
					this.scrollbarControl = new ScrollbarControl( this );

				return this.scrollbarControl;
			}
		}

		#endregion //UI element

		#region Resolved metrics

		internal int ItemHeightResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ItemHeight > 0 )
					return this.overrideObj.ItemHeight;

				return Math.Max( this.Font.Height + 4, 16 );
			}
		}

		internal int IndentResolved
		{
			get { return this.indent >= 0 ? this.indent : 19; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return this.borderStyle != UIElementBorderStyle.Default ? this.borderStyle : UIElementBorderStyle.Solid; }
		}

		internal Size ExpansionIndicatorSizeResolved
		{
			get { return this.expansionIndicatorSize.IsEmpty ? defaultExpansionIndicatorSizeStandard : this.expansionIndicatorSize; }
		}

		internal Color NodeConnectorColorResolved
		{
			get { return this.nodeConnectorColor.IsEmpty ? defaultNodeConnectorColor : this.nodeConnectorColor; }
		}

		internal UIElementBorderStyle NodeConnectorBorderStyle
		{
			get
			{
				switch ( this.nodeConnectorStyle == NodeConnectorStyle.Default ? defaultNodeConnectorStyle : this.nodeConnectorStyle )
				{
					case NodeConnectorStyle.None: return UIElementBorderStyle.None;
					case NodeConnectorStyle.Dashed: return UIElementBorderStyle.Dashed;
					case NodeConnectorStyle.Solid: return UIElementBorderStyle.Solid;
					case NodeConnectorStyle.Inset: return UIElementBorderStyle.InsetSoft;
					default: return UIElementBorderStyle.Dotted;
				}
			}
		}

		internal bool IsInFullRowSelectMode
		{
			get { return this.fullRowSelect; }
		}

		internal bool IsViewStyleStandard
		{
			get { return this.viewStyle != ViewStyle.Grid; }
		}

		internal bool IsScrollingVertically
		{
			get { return this.isScrollingVertically; }
			set { this.isScrollingVertically = value; }
		}

		internal bool Initializing
		{
			get { return this.initializing; }
		}

		internal bool IsOnNodePropertyEditor
		{
			get { return this.isOnNodePropertyEditor; }
			set { this.isOnNodePropertyEditor = value; }
		}

		internal Control EditorControlContainer
		{
			get { return null != this.editorControlContainer ? this.editorControlContainer : this; }
			set { this.editorControlContainer = value; }
		}

		internal static bool HasUnmanagedCodeRights
		{
			get { return true; }
		}

		#endregion //Resolved metrics

		#region Appearances

		/// <summary>The appearances the tree and its nodes can share.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( this );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>Clears the appearances.</summary>
		public void ResetAppearances()
		{
			if ( null != this.appearances )
				this.appearances.Clear();
		}

		/// <summary>The appearance of the tree's background.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.Appearances;
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.Appearances;
				this.appearanceHolder.Appearance = value;
				this.SynchBackColor();
				this.OnTreePropChanged( PropertyIds.Appearance );
			}
		}

		internal AppearanceHolder AppearanceHolderInternal
		{
			get { return this.appearanceHolder; }
		}

		internal bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>Resets the tree's appearance.</summary>
		public void ResetAppearance()
		{
			if ( null != this.appearanceHolder )
				this.appearanceHolder.Reset();
		}

		internal void ResolveClientAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance )
				AppearanceData.MergeAppearance( ref appearance, this.Appearance.Data, ref requestedProps );
		}

		/// <summary>The look of the tree's scrollbars.</summary>
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				if ( null == this.scrollbarLook )
				{
					this.scrollbarLook = new ScrollBarLook();
					this.scrollbarLook.InitializeAppearances( this.Appearances );
					this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.scrollbarLook;
			}
		}

		internal ScrollBarLook GetScrollBarLookIfAllocated()
		{
			return this.scrollbarLook;
		}

		/// <summary>Resets the look of the scrollbars.</summary>
		public void ResetScrollBarLook()
		{
			if ( null != this.scrollbarLook )
				this.scrollbarLook.Reset();
		}

		/// <summary>The column settings of the tree.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraTreeColumnSettings ColumnSettings
		{
			get
			{
				if ( null == this.columnSettings )
				{
					this.columnSettings = new UltraTreeColumnSettings();
					this.columnSettings.InitControl( this );
					this.columnSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.columnSettings;
			}
		}

		/// <summary>Resets the column settings.</summary>
		public void ResetColumnSettings()
		{
			if ( null != this.columnSettings )
				this.columnSettings.Reset();
		}

		/// <summary>The data source the root nodes are bound to.</summary>
		[AttributeProvider( typeof( IListSource ) )]
		public object DataSource
		{
			get { return this.dataSource; }
			set
			{
				if ( this.dataSource == value )
					return;

				this.dataSource = value;
				this.Nodes.InitDataBindingMembers( this.dataSource, this.dataMember );
				this.OnTreePropChanged( PropertyIds.DataSource );
			}
		}

		/// <summary>Clears the data source.</summary>
		public void ResetDataSource()
		{
			this.DataSource = null;
		}

		/// <summary>The list of the data source the root nodes are bound to.</summary>
		public string DataMember
		{
			get { return this.dataMember; }
			set
			{
				value = value ?? string.Empty;
				if ( this.dataMember == value )
					return;

				this.dataMember = value;
				this.Nodes.InitDataBindingMembers( this.dataSource, this.dataMember );
				this.OnTreePropChanged( PropertyIds.DataMember );
			}
		}

		/// <summary>Clears the data member.</summary>
		public void ResetDataMember()
		{
			this.DataMember = null;
		}

		/// <summary>Restarts the numbering of the default texts of new nodes.</summary>
		public void ResetNextNodeIndex()
		{
			this.nextNodeIndex = 0;
		}

		private void SynchBackColor()
		{
			if ( this.HasAppearance && this.Appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				base.BackColor = this.Appearance.BackColor;
		}

		/// <summary>
		/// While true, changes made by loading a layout are not reported to the designer (the
		/// node editor loads the edited nodes back into the tree this way).
		/// </summary>
		internal bool InternalDesignerChangeNotificationsDisabled
		{
			get { return this.designerChangeNotificationsDisabled; }
			set { this.designerChangeNotificationsDisabled = value; }
		}

		private new void NotifyDesignEnvironmentOfChange()
		{
			if ( !this.designerChangeNotificationsDisabled )
				base.NotifyDesignEnvironmentOfChange();
		}

		internal bool AutoScrollHorizontalResolved
		{
			get { return this.autoScrollHorizontal && this.scrollable != Scrollbar.Hide; }
		}

		/// <summary>Called by the tree's role when the application style changed: the layout is built again.</summary>
		internal void OnApplicationStyleChanged()
		{
			this.BumpMetricsVersion( true );
			if ( null != this.element )
				this.element.DirtyChildElements( true );

			this.Invalidate();
		}

		private void ClearBitmapCache()
		{
			this.pendingBringIntoViewInfo = null;
		}

		private void StopExpansionIndicatorAlphaAnimationTimer()
		{
			if ( null != this.expansionIndicatorAnimationTimer )
				this.expansionIndicatorAnimationTimer.Stop();
		}

		private void StopHorizontalScrollAnimationTimer()
		{
			if ( null != this.horizontalScrollAnimationTimer )
				this.horizontalScrollAnimationTimer.Stop();
		}

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			this.AccessibilityNotifyClients( accEvent, childID );
		}

		#endregion //Appearances

		#region Property change

		/// <summary>Passes on a change of a sub object (override, appearance, nodes).</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.overrideObj || propChange.Source == this.nodeLevelOverrides )
			{
				PropChangeInfo sortChange = propChange.FindPropId( PropertyIds.Sort ) ?? propChange.FindPropId( PropertyIds.SortComparer );
				if ( null != sortChange && null != this.nodes )
					this.nodes.RefreshSort( true );
			}

			this.DirtyNodes();
			this.NotifyPropChange( PropertyIds.Override, propChange );
		}

		private void OnTreePropChanged( PropertyIds propId )
		{
			this.DirtyNodes();
			this.NotifyPropChange( propId );
		}

		#endregion //Property change

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.OnEndInit();
			this.DirtyNodes();
		}

		#endregion //ISupportInitialize

		#region Editing

		internal bool EndEdit( UltraTreeNode node, bool cancel )
		{
			return this.EndEdit( node, cancel, true );
		}

		/// <summary>
		/// Ends the editing of the node's text. Returns true when the edit could not end, which
		/// cancels the editor's exit.
		/// </summary>
		internal bool EndEdit( UltraTreeNode node, bool cancel, bool exitEditor )
		{
			if ( null == node || !node.IsEditing || this.inEndEdit )
				return false;

			this.inEndEdit = true;
			try
			{
				return !this.LabelEditNode.EndEdit( node, cancel );
			}
			finally
			{
				this.inEndEdit = false;
			}
		}

		internal bool VerifyEditModeExited()
		{
			UltraTreeNode active = this.ActiveNode;
			return null == active || !active.IsEditing || !this.EndEdit( active, false );
		}

		#endregion //Editing

		#region Mouse and keyboard

		/// <summary>
		/// A press on a node activates it and selects it. With Ctrl, a node under an extended
		/// selection type is added to or removed from the selection.
		/// </summary>
		internal void OnNodeMouseDown( UltraTreeNode node, MouseButtons buttons )
		{
			if ( !this.Focused && this.CanFocus )
				this.Focus();

			if ( !node.Enabled )
				return;

			this.ActiveNode = node;
			if ( this.ActiveNode != node )
				return;

			if ( buttons == MouseButtons.Right && node.Selected )
				return;

			if ( ( Control.ModifierKeys & Keys.Control ) != 0 && node.Selected )
				this.SetNodeSelected( node, false );
			else if ( ( Control.ModifierKeys & Keys.Control ) != 0 )
				this.SetNodeSelected( node, true );
			else
				this.InternalSelectItem( node, true, true );
		}

		/// <summary>Does the node's NodeDoubleClickAction.</summary>
		internal void OnNodeDoubleClick( UltraTreeNode node )
		{
			switch ( node.NodeDoubleClickActionResolved )
			{
				case NodeDoubleClickAction.ToggleExpansion:
					node.Toggle();
					break;
				case NodeDoubleClickAction.ToggleCheck:
					this.ToggleCheck( node );
					break;
			}
		}

		/// <summary>
		/// Selects the node. With <paramref name="clearExisting"/> the node replaces the
		/// selection; with <paramref name="activate"/> it also becomes the active node.
		/// </summary>
		internal void InternalSelectItem( UltraTreeNode node, bool clearExisting, bool activate )
		{
			if ( activate )
				this.ActiveNode = node;

			if ( clearExisting && ( this.SelectedNodes.Count != 1 || this.SelectedNodes[0] != node ) )
			{
				SelectedNodesCollection newSelection = new SelectedNodesCollection( true );
				if ( this.SelectTypeResolved( node ) != SelectType.None && node.Enabled )
					newSelection.AddNode( node );

				this.ApplySelection( newSelection );
			}
			else if ( !clearExisting )
				this.SetNodeSelected( node, true );
		}

		/// <summary>Handles the navigation and check keys.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( !e.Handled )
				this.ProcessKeyMessage( KeyMessageType.KeyDown, e );
		}

		/// <summary>Handles keyboard search.</summary>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );
			if ( !e.Handled )
				this.ProcessKeyMessage( KeyMessageType.KeyPress, e );
		}

		/// <summary>The arrow keys are the tree's own.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}

			return base.IsInputKey( keyData );
		}

		/// <summary>
		/// Up and Down move the active node through the nodes in view, Home and End to the first
		/// and last; Right expands the active node or moves to its first child, Left collapses it
		/// or moves to its parent; Add and Subtract expand and collapse; Space toggles the check
		/// box. Keys that come from a node's editor are left to the editor. A typed character
		/// moves to the next node whose text starts with the characters typed in the last second.
		/// </summary>
		internal void ProcessKeyMessage( KeyMessageType type, EventArgs e )
		{
			if ( ( type & KeyMessageType.Node ) != 0 )
				return;

			UltraTreeNode active = this.ActiveNode;
			if ( ( type & KeyMessageType.KeyPress ) != 0 )
			{
				KeyPressEventArgs kp = (KeyPressEventArgs)e;
				if ( this.allowKeyboardSearch && !char.IsControl( kp.KeyChar ) && kp.KeyChar != ' ' )
				{
					kp.Handled = this.KeyboardSearch( kp.KeyChar );
				}
				return;
			}

			if ( ( type & KeyMessageType.KeyDown ) == 0 )
				return;

			KeyEventArgs ke = (KeyEventArgs)e;
			VisibleNodesManager visible = this.VisibleNodesManager;
			int index = null != active ? visible.IndexOf( active ) : -1;
			UltraTreeNode target = null;

			switch ( ke.KeyCode )
			{
				case Keys.Down:
					target = index + 1 < visible.Count ? visible[index + 1] : null;
					break;
				case Keys.Up:
					target = index > 0 ? visible[index - 1] : ( index < 0 && visible.Count > 0 ? visible[0] : null );
					break;
				case Keys.Home:
					target = visible.Count > 0 ? visible[0] : null;
					break;
				case Keys.End:
					target = visible.Count > 0 ? visible[visible.Count - 1] : null;
					break;
				case Keys.Right:
					if ( null != active && active.HasNodes )
					{
						if ( !active.Expanded )
							active.Expanded = true;
						else
							target = active.Nodes[0];
					}
					break;
				case Keys.Left:
					if ( null != active )
					{
						if ( active.Expanded && active.HasNodes )
							active.Expanded = false;
						else
							target = active.Parent;
					}
					break;
				case Keys.Add:
					if ( null != active )
						active.Expanded = true;
					break;
				case Keys.Subtract:
					if ( null != active )
						active.Expanded = false;
					break;
				case Keys.Multiply:
					if ( null != active )
						active.ExpandAll();
					break;
				case Keys.Space:
					if ( null != active )
						this.ToggleCheck( active );
					break;
				default:
					return;
			}

			ke.Handled = true;
			if ( null != target )
				this.InternalSelectItem( target, !ke.Control, true );
		}

		private bool KeyboardSearch( char c )
		{
			DateTime now = DateTime.Now;
			if ( ( now - this.lastKeyboardSearch ).TotalMilliseconds > 1000 )
				this.keyboardSearchText = string.Empty;

			this.lastKeyboardSearch = now;
			this.keyboardSearchText += c;

			VisibleNodesManager visible = this.VisibleNodesManager;
			if ( visible.Count == 0 )
				return false;

			UltraTreeNode active = this.ActiveNode;
			int start = null != active ? visible.IndexOf( active ) : -1;
			// A single character moves past the active node; a longer prefix may stay on it.
			int first = this.keyboardSearchText.Length == 1 ? start + 1 : Math.Max( start, 0 );
			for ( int i = 0; i < visible.Count; i++ )
			{
				UltraTreeNode node = visible[( first + i ) % visible.Count];
				if ( node.Text.StartsWith( this.keyboardSearchText, true, System.Globalization.CultureInfo.CurrentCulture ) )
				{
					this.InternalSelectItem( node, true, true );
					return true;
				}
			}

			return false;
		}

		/// <summary>Occurs when the user starts dragging the selected nodes.</summary>
		public event EventHandler SelectionDragStart
		{
			add { this.Events.AddHandler( EventSelectionDragStart, value ); }
			remove { this.Events.RemoveHandler( EventSelectionDragStart, value ); }
		}

		/// <summary>Raises the SelectionDragStart event.</summary>
		protected virtual void OnSelectionDragStart( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[EventSelectionDragStart];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Scrolls the tree with the mouse wheel, three nodes a notch.</summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			VisibleNodesManager visible = this.VisibleNodesManager;
			UltraTreeNode top = this.TopNode;
			if ( null == top )
				return;

			int index = visible.IndexOf( top ) - e.Delta / 120 * 3;
			index = Math.Max( 0, Math.Min( visible.Count - 1, index ) );
			this.TopNode = visible[index];
		}

		#endregion //Mouse and keyboard

		#region Clipboard

		/// <summary>
		/// Pastes the lines of text on the clipboard as new nodes under the parent node (the root
		/// when it is null), from the given index on.
		/// </summary>
		public bool PasteNodes( UltraTreeNode parentNode, int index )
		{
			string text = Clipboard.GetText();
			if ( string.IsNullOrEmpty( text ) )
				return false;

			TreeNodesCollection target = null != parentNode ? parentNode.Nodes : this.Nodes;
			index = Math.Max( 0, Math.Min( index, target.Count ) );
			foreach ( string line in text.Split( new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries ) )
				target.Insert( index++, null, line );

			return true;
		}

		#endregion //Clipboard

		#region IImageListProvider, IValidatorClient

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageList; }
		}

		bool IValidatorClient.IsValidatorSupported
		{
			get { return false; }
		}

		#endregion //IImageListProvider, IValidatorClient

		#region IPersistComponentSettings

		private UltraTreeApplicationSettings settings;

		private UltraTreeApplicationSettings Settings
		{
			get
			{
				if ( null == this.settings )
					this.settings = new UltraTreeApplicationSettings( this, this.settingsKey );

				return this.settings;
			}
		}

		/// <summary>Loads the layout saved with the application settings.</summary>
		public void LoadComponentSettings()
		{
			using ( System.IO.MemoryStream stream = new System.IO.MemoryStream() )
			{
				byte[] data = this.saveSettingsFormat == SaveSettingsFormat.Binary ? this.Settings.BinaryData : System.Text.Encoding.UTF8.GetBytes( this.Settings.XmlData ?? string.Empty );
				if ( null == data || data.Length == 0 )
					return;

				stream.Write( data, 0, data.Length );
				stream.Position = 0;
				if ( this.saveSettingsFormat == SaveSettingsFormat.Binary )
					this.LoadFromBinary( stream );
				else
					this.LoadFromXml( stream );
			}
		}

		/// <summary>Clears the saved layout.</summary>
		public void ResetComponentSettings()
		{
			this.Settings.Reset();
		}

		/// <summary>Saves the layout with the application settings.</summary>
		public void SaveComponentSettings()
		{
			using ( System.IO.MemoryStream stream = new System.IO.MemoryStream() )
			{
				if ( this.saveSettingsFormat == SaveSettingsFormat.Binary )
				{
					this.SaveAsBinary( stream );
					this.Settings.BinaryData = stream.ToArray();
				}
				else
				{
					this.SaveAsXml( stream );
					this.Settings.XmlData = System.Text.Encoding.UTF8.GetString( stream.ToArray() );
				}

				this.Settings.Save();
			}
		}

		/// <summary>The application settings that hold the tree's saved layout.</summary>
		internal sealed class UltraTreeApplicationSettings : UltraApplicationSettingsBase
		{
			internal UltraTreeApplicationSettings( IComponent owner, string settingsKey ) : base( owner, settingsKey )
			{
			}

			[System.Configuration.UserScopedSetting]
			public byte[] BinaryData
			{
				get { return (byte[])this["BinaryData"]; }
				set { this["BinaryData"] = value; }
			}

			[System.Configuration.UserScopedSetting]
			public string XmlData
			{
				get { return (string)this["XmlData"]; }
				set { this["XmlData"] = value; }
			}
		}

		#endregion //IPersistComponentSettings
	}
}
