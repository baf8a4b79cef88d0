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

		/// <summary>Starts editing the node's text; returns false when it can't be edited.</summary>
		public bool BeginEdit()
		{
			UltraTree tree = this.Control;
			if ( null == tree || !this.Enabled )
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
