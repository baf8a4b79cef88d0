using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTreeNode
	{
		private bool recalcSize = true;

		/// <summary>The element that shows the node, or null when the node is not in view.</summary>
		public TreeNodeUIElement UIElement
		{
			get
			{
				UltraTree tree = this.Control;
				if ( null == tree || !this.IsInView )
					return null;

				UltraTreeUIElement main = tree.UIElement;
				main.VerifyChildElements( true );
				foreach ( Infragistics.Win.UIElement child in main.ChildElements )
				{
					TreeNodeUIElement nodeElement = child as TreeNodeUIElement;
					if ( null != nodeElement && nodeElement.Node == this )
						return nodeElement;
				}

				return null;
			}
		}

		/// <summary>The rectangle of the node's element, or an empty rectangle when it is not in view.</summary>
		public Rectangle Bounds
		{
			get
			{
				TreeNodeUIElement element = this.UIElement;
				return null != element ? element.Rect : Rectangle.Empty;
			}
		}

		/// <summary>True when the node has child nodes to show, or its override always shows the indicator.</summary>
		internal bool HasExpansionIndicator
		{
			get
			{
				foreach ( Override o in this.OverridesInPrecedence( false ) )
				{
					switch ( o.ShowExpansionIndicator )
					{
						case ShowExpansionIndicator.Always:
							return true;
						case ShowExpansionIndicator.Never:
							return false;
					}
				}

				return this.HasNodes;
			}
		}

		internal bool RecalcSize
		{
			get { return this.recalcSize; }
			set
			{
				this.recalcSize = value;
				UltraTree tree = this.Control;
				if ( value && null != tree )
					tree.BumpMetricsVersion();
			}
		}

		/// <summary>True while the node's text is being edited.</summary>
		public bool IsEditing
		{
			get
			{
				UltraTree tree = this.Control;
				return null != tree && tree.LabelEditNode.EditingNode == this;
			}
		}

		/// <summary>Starts editing the node's text when its LabelEdit setting allows it; returns false when it can't be edited.</summary>
		public bool BeginEdit()
		{
			return this.BeginEdit( false );
		}

		/// <summary>
		/// Starts editing the node's text. With <paramref name="ignoreLabelEdit"/> the node's
		/// LabelEdit setting is not checked. Returns false when it can't be edited.
		/// </summary>
		public bool BeginEdit( bool ignoreLabelEdit )
		{
			UltraTree tree = this.Control;
			if ( null == tree || !this.Enabled )
				return false;

			if ( !ignoreLabelEdit && !this.LabelEditResolved )
				return false;

			tree.ActiveNode = this;
			return tree.LabelEditNode.BeginEdit( this );
		}

		/// <summary>Ends editing the node's text, keeping or dropping the new text.</summary>
		public void EndEdit( bool cancel )
		{
			UltraTree tree = this.Control;
			if ( null != tree )
				tree.EndEdit( this, cancel );
		}

		internal bool LabelEditResolved
		{
			get
			{
				foreach ( Override o in this.OverridesInPrecedence( false ) )
				{
					if ( o.LabelEdit != DefaultableBoolean.Default )
						return o.LabelEdit == DefaultableBoolean.True;
				}

				return false;
			}
		}

		/// <summary>
		/// Takes the key, text, tag, states and override of another node; the child nodes stay as
		/// they are.
		/// </summary>
		public void InitializeFrom( UltraTreeNode source )
		{
			if ( null == source )
				throw new ArgumentNullException( "source" );

			UltraTree tree = this.Control;
			if ( this.Key != source.Key )
			{
				string key = source.Key;
				if ( null != tree && null != key && key.Length > 0 && null != tree.GetNodeByKey( key ) && tree.GetNodeByKey( key ) != this )
					throw new ArgumentException( SR.GetString( "LE_DuplicateNodeKey", key ), "source" );

				if ( null != tree && null != this.Key && tree.GetNodeByKey( this.Key ) == this )
					tree.TreeNodeKeys.Remove( this.Key );

				this.Key = key;
				if ( null != tree )
					tree.AddNodeKey( this, false );
			}

			this.Text = source.Text;
			this.Tag = source.Tag;
			this.Visible = source.Visible;
			this.Enabled = source.Enabled;
			this.CheckedState = source.CheckedState;
			this.Expanded = source.Expanded;
			this.Override = source.HasOverride ? source.Override.Clone() : null;
		}

		internal bool AllowCopyResolved
		{
			get { return this.ResolveAllow( true ); }
		}

		internal bool AllowCutResolved
		{
			get { return this.ResolveAllow( false ); }
		}

		private bool ResolveAllow( bool copy )
		{
			foreach ( Override o in this.OverridesInPrecedence( false ) )
			{
				DefaultableBoolean value = copy ? o.AllowCopy : o.AllowCut;
				if ( value != DefaultableBoolean.Default )
					return value == DefaultableBoolean.True;
			}

			return false;
		}

		/// <summary>Throws when the node can't be cut, copied or pasted because it is in no tree.</summary>
		internal void VerifyCanCutCopyOrPaste()
		{
			if ( null == this.Control )
				throw new InvalidOperationException( SR.GetString( "LE_NodeNotInTree" ) );
		}
	}
}
