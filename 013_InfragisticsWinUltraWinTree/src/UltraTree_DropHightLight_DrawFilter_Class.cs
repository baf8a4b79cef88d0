using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A draw filter that marks where dragged nodes will drop: the node under the cursor is
	/// highlighted when they drop onto it, or a line is drawn above or below it. The upper and
	/// lower <see cref="EdgeSensitivity"/> pixels of a node mean above and below; the
	/// QueryStateAllowedForNode event can limit the positions a node accepts.
	/// </summary>
	public class UltraTree_DropHightLight_DrawFilter_Class : IUIElementDrawFilter
	{
		#region Nested types

		/// <summary>Event arguments that let a handler limit the drop positions of a node.</summary>
		public class QueryStateAllowedForNodeEventArgs : EventArgs
		{
			private UltraTreeNode node;
			private DropLinePositionEnum dropLinePosition;
			private DropLinePositionEnum statesAllowed;

			internal QueryStateAllowedForNodeEventArgs( UltraTreeNode node, DropLinePositionEnum dropLinePosition, DropLinePositionEnum statesAllowed )
			{
				this.node = node;
				this.dropLinePosition = dropLinePosition;
				this.statesAllowed = statesAllowed;
			}

			/// <summary>The node under the cursor.</summary>
			public UltraTreeNode Node { get { return this.node; } }

			/// <summary>Where the cursor is on the node.</summary>
			public DropLinePositionEnum DropLinePosition { get { return this.dropLinePosition; } }

			/// <summary>The positions the node accepts.</summary>
			public DropLinePositionEnum StatesAllowed
			{
				get { return this.statesAllowed; }
				set { this.statesAllowed = value; }
			}
		}

		/// <summary>Handles the QueryStateAllowedForNode event.</summary>
		public delegate void QueryStateAllowedForNodeEventHandler( object sender, QueryStateAllowedForNodeEventArgs e );

		#endregion //Nested types

		private UltraTreeNode dropHighlightNode;
		private DropLinePositionEnum dropLinePosition = DropLinePositionEnum.None;
		private int edgeSensitivity;
		private Color dropHighlightBackColor = SystemColors.Highlight;
		private Color dropHighlightForeColor = SystemColors.HighlightText;
		private Color dropLineColor = SystemColors.ControlText;
		private int dropLineWidth = 2;

		/// <summary>Raised when the highlight changes and the tree must repaint.</summary>
		public event EventHandler Invalidate;

		/// <summary>Raised to ask which drop positions the node under the cursor accepts.</summary>
		public event QueryStateAllowedForNodeEventHandler QueryStateAllowedForNode;

		/// <summary>The node the dragged nodes will drop on, above or below; null when there is none.</summary>
		public UltraTreeNode DropHightLightNode
		{
			get { return this.dropHighlightNode; }
		}

		/// <summary>Where the dragged nodes will drop relative to <see cref="DropHightLightNode"/>.</summary>
		public DropLinePositionEnum DropLinePosition
		{
			get { return this.dropLinePosition; }
		}

		/// <summary>How many pixels at the top and bottom of a node mean above and below it; 0 uses a third of the node's height.</summary>
		public int EdgeSensitivity
		{
			get { return this.edgeSensitivity; }
			set { this.edgeSensitivity = value; }
		}

		/// <summary>Removes the highlight.</summary>
		public void ClearDropHighlight()
		{
			this.SetDropHighlight( null, DropLinePositionEnum.None );
		}

		/// <summary>Highlights the node for the cursor at the point, in the tree's client coordinates.</summary>
		public void SetDropHighlightNode( UltraTreeNode node, Point point )
		{
			if ( null == node )
			{
				this.ClearDropHighlight();
				return;
			}

			Rectangle bounds = node.Bounds;
			int edge = this.edgeSensitivity > 0 ? this.edgeSensitivity : bounds.Height / 3;
			DropLinePositionEnum position;
			if ( point.Y < bounds.Top + edge )
				position = DropLinePositionEnum.AboveNode;
			else if ( point.Y >= bounds.Bottom - edge )
				position = DropLinePositionEnum.BelowNode;
			else
				position = DropLinePositionEnum.OnNode;

			QueryStateAllowedForNodeEventArgs e = new QueryStateAllowedForNodeEventArgs( node, position, DropLinePositionEnum.All );
			if ( null != this.QueryStateAllowedForNode )
			{
				this.QueryStateAllowedForNode( this, e );

				// The handler may have changed the edge sensitivity for this node.
				edge = this.edgeSensitivity > 0 ? this.edgeSensitivity : bounds.Height / 3;
				if ( point.Y < bounds.Top + edge )
					position = DropLinePositionEnum.AboveNode;
				else if ( point.Y >= bounds.Bottom - edge )
					position = DropLinePositionEnum.BelowNode;
				else
					position = DropLinePositionEnum.OnNode;
			}

			if ( ( e.StatesAllowed & position ) == 0 )
			{
				// Not allowed where the cursor is: fall back to the nearest position allowed.
				if ( position == DropLinePositionEnum.OnNode && ( e.StatesAllowed & ( DropLinePositionEnum.AboveNode | DropLinePositionEnum.BelowNode ) ) != 0 )
					position = point.Y < bounds.Top + bounds.Height / 2 && ( e.StatesAllowed & DropLinePositionEnum.AboveNode ) != 0 || ( e.StatesAllowed & DropLinePositionEnum.BelowNode ) == 0
						? DropLinePositionEnum.AboveNode : DropLinePositionEnum.BelowNode;
				else if ( ( e.StatesAllowed & DropLinePositionEnum.OnNode ) != 0 )
					position = DropLinePositionEnum.OnNode;
				else
				{
					this.ClearDropHighlight();
					return;
				}
			}

			this.SetDropHighlight( node, position );
		}

		private void SetDropHighlight( UltraTreeNode node, DropLinePositionEnum position )
		{
			if ( node == this.dropHighlightNode && position == this.dropLinePosition )
				return;

			this.dropHighlightNode = node;
			this.dropLinePosition = position;
			if ( null != this.Invalidate )
				this.Invalidate( this, EventArgs.Empty );
		}

		DrawPhase IUIElementDrawFilter.GetPhasesToFilter( ref UIElementDrawParams drawParams )
		{
			if ( null == this.dropHighlightNode || !( drawParams.Element is TreeNodeUIElement || drawParams.Element is NodeSelectableAreaUIElement ) )
				return DrawPhase.None;

			return drawParams.Element is NodeSelectableAreaUIElement ? DrawPhase.BeforeDrawElement : DrawPhase.AfterDrawElement;
		}

		bool IUIElementDrawFilter.DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams )
		{
			UltraTreeNode node = drawParams.Element.GetContext( typeof( UltraTreeNode ) ) as UltraTreeNode;
			if ( node != this.dropHighlightNode )
				return false;

			if ( drawPhase == DrawPhase.BeforeDrawElement )
			{
				if ( this.dropLinePosition == DropLinePositionEnum.OnNode )
				{
					drawParams.AppearanceData.BackColor = this.dropHighlightBackColor;
					drawParams.AppearanceData.ForeColor = this.dropHighlightForeColor;
				}

				return false;
			}

			if ( this.dropLinePosition == DropLinePositionEnum.AboveNode || this.dropLinePosition == DropLinePositionEnum.BelowNode )
			{
				Rectangle rect = drawParams.Element.Rect;
				int y = this.dropLinePosition == DropLinePositionEnum.AboveNode ? rect.Top : rect.Bottom - this.dropLineWidth;
				using ( Brush brush = new SolidBrush( this.dropLineColor ) )
					drawParams.Graphics.FillRectangle( brush, rect.Left, y, rect.Width, this.dropLineWidth );
			}

			return false;
		}
	}
}
