using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	#region Interfaces

	/// <summary>A control whose contents the <see cref="ScrollbarControl"/> scrolls.</summary>
	internal interface IScrollableControl
	{
		/// <summary>Marks the layout dirty and repaints.</summary>
		void DirtyControl();

		/// <summary>The area inside the borders, where the scrollbars go.</summary>
		Rectangle RectInsideBorders { get; }

		/// <summary>The scroll range of the scrollbar.</summary>
		int MaxSize( ScrollBarType type );

		/// <summary>The small step of the scrollbar.</summary>
		int MinSize( ScrollBarType type );

		/// <summary>The large step of the scrollbar.</summary>
		int LargeChange( ScrollBarType type );

		/// <summary>Called when the scrollbar scrolls; may change the new position.</summary>
		void OnScroll( ScrollBarType type, ScrollEventArgs e, ref int position );
	}

	/// <summary>The owner of the text box a node's text is edited in.</summary>
	internal interface ISilentTextBoxOwner
	{
	}

	/// <summary>Marks the tree for its design-time services.</summary>
	internal interface ITreeDesignInfo
	{
	}

	#endregion //Interfaces

	#region VisibleNodesManager

	/// <summary>
	/// The nodes in view, top to bottom: the visible root nodes and, under each expanded visible
	/// node, its visible children. Rebuilt when marked dirty.
	/// </summary>
	internal class VisibleNodesManager
	{
		private UltraTree tree;
		private List<UltraTreeNode> nodes = new List<UltraTreeNode>();
		private bool isDirty = true;

		internal VisibleNodesManager( UltraTree tree )
		{
			this.tree = tree;
		}

		internal bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		internal int Count
		{
			get { return this.Nodes.Count; }
		}

		internal UltraTreeNode this[int index]
		{
			get { return this.Nodes[index]; }
		}

		/// <summary>Marks the nodes in view for a rebuild, as the room for them changed.</summary>
		internal void DirtyMaxTopNodeVisibleIndex()
		{
			this.isDirty = true;
		}

		internal int IndexOf( UltraTreeNode node )
		{
			return this.Nodes.IndexOf( node );
		}

		private List<UltraTreeNode> Nodes
		{
			get
			{
				if ( this.isDirty )
				{
					this.nodes.Clear();
					this.Add( this.tree.Nodes );
					this.isDirty = false;
				}

				return this.nodes;
			}
		}

		private void Add( TreeNodesCollection collection )
		{
			foreach ( UltraTreeNode node in collection )
			{
				if ( !node.Visible )
					continue;

				this.nodes.Add( node );
				if ( node.Expanded && node.HasNodes )
					this.Add( node.Nodes );
			}
		}
	}

	#endregion //VisibleNodesManager

	#region Label editing

	/// <summary>
	/// Edits a node's text in a text box laid over it: Enter or leaving the box keeps the new
	/// text, Escape drops it. The tree raises AfterLabelEdit when a new text is kept.
	/// </summary>
	internal class LabelEditNodeBase : IDisposable
	{
		private UltraTree tree;
		private TextBox textBox;
		private UltraTreeNode node;

		internal LabelEditNodeBase( UltraTree tree )
		{
			this.tree = tree;
		}

		internal UltraTreeNode EditingNode
		{
			get { return this.node; }
		}

		internal bool BeginEdit( UltraTreeNode node )
		{
			if ( null != this.node && !this.EndEdit( this.node, false ) )
				return false;

			UIElement element = node.UIElement;
			this.node = node;
			if ( null == this.textBox )
			{
				this.textBox = this.CreateTextBox();
				this.textBox.KeyDown += this.OnTextBoxKeyDown;
				this.textBox.LostFocus += this.OnTextBoxLostFocus;
			}

			Rectangle rect = null != element ? element.Rect : new Rectangle( 0, 0, this.tree.Width, this.tree.ItemHeightResolved );
			NodeSelectableAreaUIElement textArea = null != element ? (NodeSelectableAreaUIElement)element.GetDescendant( typeof( NodeSelectableAreaUIElement ) ) : null;
			if ( null != textArea )
				rect = new Rectangle( textArea.Rect.Left, textArea.Rect.Top, Math.Max( 60, this.tree.ClientSize.Width - textArea.Rect.Left ), textArea.Rect.Height );

			this.textBox.Bounds = rect;
			this.textBox.Text = node.Text;
			this.textBox.Parent = this.tree;
			this.textBox.Visible = true;
			this.textBox.Focus();
			this.textBox.SelectAll();
			return true;
		}

		protected virtual TextBox CreateTextBox()
		{
			return new TextBox();
		}

		/// <summary>Ends the edit; returns false when the node is not being edited.</summary>
		internal bool EndEdit( UltraTreeNode node, bool cancel )
		{
			if ( null == this.node || node != this.node )
				return false;

			this.node = null;
			string text = this.textBox.Text;
			this.textBox.Visible = false;

			if ( !cancel && text != node.Text )
			{
				node.Text = text;
				this.tree.FireEvent( TreeEventIds.AfterLabelEdit, new NodeEventArgs( node ) );
			}

			if ( this.tree.CanFocus )
				this.tree.Focus();

			return true;
		}

		private void OnTextBoxKeyDown( object sender, KeyEventArgs e )
		{
			if ( null == this.node )
				return;

			if ( e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape )
			{
				this.EndEdit( this.node, e.KeyCode == Keys.Escape );
				e.Handled = true;
			}
		}

		private void OnTextBoxLostFocus( object sender, EventArgs e )
		{
			if ( null != this.node )
				this.EndEdit( this.node, false );
		}

		public void Dispose()
		{
			if ( null != this.textBox )
			{
				this.textBox.Dispose();
				this.textBox = null;
			}
		}
	}

	/// <summary>The label editor used when the code may call unmanaged code.</summary>
	internal class LabelEditNode : LabelEditNodeBase
	{
		internal LabelEditNode( UltraTree tree ) : base( tree )
		{
		}
	}

	#endregion //Label editing

	#region UltraTreeEditorOwner

	/// <summary>Hands a node's text and the tree's editor to an embeddable editor.</summary>
	internal class UltraTreeEditorOwner : EmbeddableEditorOwnerBase
	{
		private UltraTree tree;

		internal UltraTreeEditorOwner( UltraTree tree )
		{
			this.tree = tree;
		}

		public override object GetValue( object ownerContext )
		{
			UltraTreeNode node = ownerContext as UltraTreeNode;
			return null != node ? node.Text : null;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.tree.EditorResolved;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			UltraTreeNode node = ownerContext as UltraTreeNode;
			UIElement element = null != node ? node.UIElement : null;
			return null != element ? (EmbeddableUIElementBase)element.GetDescendant( typeof( EmbeddableUIElementBase ) ) : null;
		}

		public override bool DesignMode
		{
			get { return this.tree.IsDesignMode; }
		}
	}

	#endregion //UltraTreeEditorOwner

	#region Column settings

	/// <summary>The column sets of a tree and the settings its columns share.</summary>
	[Serializable]
	public class UltraTreeColumnSettings : SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		private UltraTree control;
		private ColumnSetsCollection columnSets;
		private bool autoFitColumns;
		private int borderStyleVersion;

		/// <summary>Initializes settings with no column sets.</summary>
		public UltraTreeColumnSettings()
		{
		}

		/// <summary>Reads the settings and the keys of the column sets.</summary>
		protected UltraTreeColumnSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			this.autoFitColumns = info.GetBoolean( "AutoFitColumns" );
			foreach ( string key in (string[])info.GetValue( "ColumnSets", typeof( string[] ) ) )
				this.ColumnSets.Add( key );
		}

		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			string[] keys = new string[null != this.columnSets ? this.columnSets.Count : 0];
			for ( int i = 0; i < keys.Length; i++ )
				keys[i] = this.columnSets[i].Key;

			info.AddValue( "AutoFitColumns", this.autoFitColumns );
			info.AddValue( "ColumnSets", keys );
		}

		/// <summary>The tree the settings belong to.</summary>
		public UltraTree Control
		{
			get { return this.control; }
		}

		/// <summary>The column sets of the tree.</summary>
		public ColumnSetsCollection ColumnSets
		{
			get
			{
				if ( null == this.columnSets )
				{
					this.columnSets = new ColumnSetsCollection( this );
					this.columnSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.columnSets;
			}
		}

		internal bool HasColumnSets
		{
			get { return null != this.columnSets && this.columnSets.Count > 0; }
		}

		/// <summary>Whether the columns are sized to fill the width of the tree.</summary>
		public bool AutoFitColumns
		{
			get { return this.autoFitColumns; }
			set
			{
				if ( this.autoFitColumns == value )
					return;

				this.autoFitColumns = value;
				this.NotifyPropChange( PropertyIds.ColumnSettings );
			}
		}

		internal UltraTreeColumnSettings SettingsResolved
		{
			get { return this; }
		}

		internal int BorderStyleVersionNumber
		{
			get { return this.borderStyleVersion; }
		}

		internal void DirtyBorderStyleVersionNumber()
		{
			this.borderStyleVersion++;
		}

		internal void InitControl( UltraTree control )
		{
			this.control = control;
			if ( null != this.columnSets )
			{
				foreach ( UltraTreeColumnSet columnSet in this.columnSets )
					columnSet.InitControl( control );
			}
		}

		/// <summary>Clears the column sets and the shared settings.</summary>
		public void Reset()
		{
			this.autoFitColumns = false;
			if ( null != this.columnSets )
				this.columnSets.Clear();

			this.NotifyPropChange( PropertyIds.ColumnSettings );
		}

		/// <summary>Passes on a change of a column set.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.ColumnSet, propChange );
		}

		/// <summary>Releases the column sets.</summary>
		protected override void OnDispose()
		{
			if ( null != this.columnSets )
			{
				this.columnSets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.columnSets.Dispose();
				this.columnSets = null;
			}

			base.OnDispose();
		}
	}

	/// <summary>A set of columns that nodes can show.</summary>
	[Serializable]
	public class UltraTreeColumnSet : KeyedSubObjectBase
	{
		private UltraTree control;

		/// <summary>Initializes a column set with no key.</summary>
		public UltraTreeColumnSet()
		{
		}

		/// <summary>Initializes a column set with the given key.</summary>
		public UltraTreeColumnSet( string key ) : base( key )
		{
		}

		/// <summary>The tree the column set belongs to.</summary>
		public UltraTree Control
		{
			get { return this.control; }
		}

		internal void InitControl( UltraTree control )
		{
			this.control = control;
		}

		/// <summary>Returns true when the column set has a key or a tag to keep.</summary>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeKey() || null != this.Tag;
		}
	}

	/// <summary>The column sets of a tree.</summary>
	public class ColumnSetsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraTreeColumnSettings settings;

		internal ColumnSetsCollection( UltraTreeColumnSettings settings )
		{
			this.settings = settings;
		}

		/// <summary>The column set at the given index.</summary>
		public UltraTreeColumnSet this[int index]
		{
			get { return (UltraTreeColumnSet)this.GetItem( index ); }
		}

		/// <summary>The column set with the given key.</summary>
		public UltraTreeColumnSet this[string key]
		{
			get { return (UltraTreeColumnSet)this.GetItem( key ); }
		}

		/// <summary>False: column sets can be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 2; }
		}

		/// <summary>Adds a column set with the given key.</summary>
		public UltraTreeColumnSet Add( string key )
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet( key );
			this.ValidateKeyDoesNotExist( key );
			columnSet.InitControl( this.settings.Control );
			this.InternalAdd( columnSet );
			this.NotifyPropChange( PropertyIds.ColumnSet );
			return columnSet;
		}

		/// <summary>Removes every column set.</summary>
		public void Clear()
		{
			this.InternalClear();
			this.NotifyPropChange( PropertyIds.ColumnSet );
		}
	}

	#endregion //Column settings
}
