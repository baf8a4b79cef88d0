using System;
using System.Drawing;
using Infragistics.Shared;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The UIElement under which the pre-node area buttons (node images, expansion indicators and node connecting lines) are positioned.
	/// </summary>
	public  class PreNodeAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of PreNodeAreaUIElement
		/// </summary>
		/// <param name="parent">UIElement that will be used as the parent of this element</param>
		public PreNodeAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion //Constructor

		#region Protected Virtual Methods

        /// <summary>
        /// Called to get the appearance data for this element
        /// </summary>
        /// <param name="appearance">The appearance to resolve</param>
        /// <param name="requestedProps">Flags that indicate what properties are being requested</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Outside an UltraTree there is no connector colour to resolve, so the appearance is
            // left untouched.
            UltraTree tree = this.Control as UltraTree;
            if ( tree == null )
                return;

            // The connector lines are drawn as borders in DrawForeground, so the connector colour
            // is carried in BorderColor.
            appearance.BorderColor = tree.NodeConnectorColorResolved;
        }

        #endregion //Protected Virtual Methods

        #region Public Properties

        /// <summary>
		/// Returns the UltraTreeNode object that Node button element is associated with.
		/// </summary>
        public UltraTreeNode Node
        {
            get
            {
                return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) );
            }
        }

        /// <summary>
        /// Returns a value that indicates whether this UI element selectable and if so
        /// returns the object that represents the object selected when this element gains focus.
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                UltraTree tree = this.Control as UltraTree;

                // The tree is cast without a null check, so this element assumes it is always
                // hosted by an UltraTree.
                return tree.IsInFullRowSelectMode ? this.Node : null;
            }
        }

        #endregion //Public Properties

        #region Base Class Overrides

		/// <summary>
		/// Invoked by the ChildElements property to reposition the child elements to fit within the confines of the current element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// A node without an expansion indicator drops any indicator created earlier, so a node
			// that loses its button stops showing it.
			if ( !this.Node.HasExpansionIndicator )
			{
				if ( null != this.childElementsCollection && ((ArrayList)this.childElementsCollection).Count > 0 )
					((ArrayList)this.childElementsCollection).Clear( );

				return;
			}

			ExpansionIndicatorUIElement expansionIndicatorElement = null;

			// An existing indicator element is reused rather than recreated on every layout pass.
			if ( null != this.childElementsCollection && ((ArrayList)this.childElementsCollection).Count > 0 )
				expansionIndicatorElement = (ExpansionIndicatorUIElement)
					UIElement.ExtractExistingElement( (ArrayList)this.childElementsCollection,
					typeof( ExpansionIndicatorUIElement ), false );

			if ( null == expansionIndicatorElement )
			{
				expansionIndicatorElement = new ExpansionIndicatorUIElement( this );
				this.ChildElements.Add( expansionIndicatorElement );
			}

			// Position the expansion indicator in a rectangle inset with the face of this 
			// element, centered horizontally and vertically.
			//
			Rectangle deflated = this.rectValue;

			// When the node is not attached to a tree, a 9 pixel indicator size is assumed, here
			// and in the rectangle below.
			int expandButtonHeight = null != this.Node.Control ? this.Node.Control.ExpansionIndicatorSizeResolved.Height : 9;

			// For example, a 20 pixel tall area at Top 10 with a 9 pixel button gives 10 + 1 + 5 =
			// 16; this value is then adjusted but never used, since the rectangle below is centred
			// by the alignment helpers.
			int vind = deflated.Top + 1 + ( deflated.Height - expandButtonHeight ) / 2;

			// The vertical position of the expansion indicator is set to match the vertical position
			// of the text of the node. Because text is always drawn on even number of scan lines from top, make 
			// the expansion indicator's top position even as well to make it look better. Otherwise the jitter
			// is very noticeable.
			//
			if ( 0 < deflated.Top % 2 )
				vind--;

			Rectangle expansionRect = new Rectangle( 0, 0, 
				null != Node.Control ? Node.Control.ExpansionIndicatorSizeResolved.Width : 9,
				null != Node.Control ? Node.Control.ExpansionIndicatorSizeResolved.Height : 9 );

			// Centring inside the element's own rectangle places the indicator in the middle of
			// the pre-node area on both axes.
			DrawUtility.AdjustHAlign( HAlign.Center, ref expansionRect, deflated );
			DrawUtility.AdjustVAlign( VAlign.Middle, ref expansionRect, deflated );

			expansionIndicatorElement.Rect = expansionRect;
		}
        #endregion //Base Class Overrides

        #region Draw Methods
        /// <summary>
        /// Draws the element's background
        /// </summary>
        /// <param name="drawParams">Settings for drawing the element.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Draws the element's custom background image
        /// </summary>
        /// <param name="drawParams">Settings for drawing the element.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Draws the element's border
        /// </summary>
        /// <param name="drawParams">Settings for drawing the element.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
			UltraTree tree = this.Control as UltraTree;
			if ( tree == null )
				return;

            // Connector lines are drawn only when the tree's ShowLines setting is on.
            if ( !tree.ShowLines )
                return;

            // Nothing is drawn when the invalidated region does not touch this element.
            if ( !drawParams.InvalidRect.IntersectsWith( drawParams.ElementDrawingRect ) )
                return;

			Rectangle drawRect = this.rectValue;

			// The vertical position of the vertical line is set to match the vertical position
			// of the text of the node. Because text is always drawn on even number of scan lines from top, make 
			// the expansion indicator's top position even as well to make it look better. Otherwise the jitter
			// is very noticeable.
			//
			int middle = ( drawRect.Top + drawRect.Bottom + 1 ) / 2;
			// For example, Top 11 and Bottom 31 give a middle of 21, which drops to 20 so the line
			// shares the even row used by the text.
			if ( 0 < drawRect.Top % 2 )
			{
				middle--;
			}

			int x = drawRect.Left + drawRect.Width / 2;
			// With an indicator, the line starts at the indicator's right half instead of the
			// element's centre, so it is not drawn across the button.
			if ( this.Node.HasExpansionIndicator )
				x += null != this.Node.Control 
					? this.Node.Control.ExpansionIndicatorSizeResolved.Width / 2
					: 4;

			// Draw 1 pixel wide line
			//
			drawRect.X = x;
			// The horizontal line runs from its start point to the element's right edge inclusive,
			// reaching toward the node.
			drawRect.Width = 1 + this.Rect.Right - drawRect.Left;
			drawRect.Y = middle;
			drawRect.Height = 1;

			Border3DSide borderSides = Border3DSide.Top;

			// Add all the border, according to settings
			UIElementBorderStyle borderStyle = tree.NodeConnectorBorderStyle;

			// The soft 3D styles need a second pixel row so both a top and a bottom edge can be
			// drawn; RaisedSoft grows upward and InsetSoft downward.
			switch ( borderStyle )
			{
				case UIElementBorderStyle.InsetSoft:
					drawRect.Height += 1;
					borderSides |= Border3DSide.Bottom;
					break;
				case UIElementBorderStyle.RaisedSoft:
					drawRect.Y -= 1;
					drawRect.Height += 1;
					borderSides |= Border3DSide.Bottom;
					break;
			}

            drawParams.DrawBorders( borderStyle,
				borderSides,
                drawParams.AppearanceData.BorderColor,
				drawRect,
				drawParams.InvalidRect );
		}
        #endregion //Draw Methods

		/// <summary>
		/// Border style of the element.
		/// </summary>
        public override UIElementBorderStyle BorderStyle
        {
			// No border is drawn for the element itself; DrawForeground draws only the connector
			// line.
			get
			{
				return UIElementBorderStyle.None;
			}
        }

		/// <summary>
		/// Sides of the element to draw the borders on.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return 0;
			}
		}
    } // class PreNodeAreaUIElement
}
