using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Represents an item in the resolved UI.  This UI element is the base class for the <see cref="ButtonItemUIElement"/>, 
    /// <see cref="StandardItemUIElement"/> and <see cref="SeparatorUIElement"/> elements.
	/// </summary>
	public class ItemUIElementBase : UIElement, IToolTipItem
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ItemUIElementBase"/>.
		/// </summary>
		/// <param name="parent">The parent element of this element.</param>
		/// <param name="item">The <see cref="UltraExplorerBarItem"/> instance.</param>
		public ItemUIElementBase( ItemAreaInnerUIElement parent, UltraExplorerBarItem item ) : base( parent )
		{
			// The tooltip choice is made once, when the element is created. If ShowToolTips or the
			// tooltip text changes later, the element has to be rebuilt before the change shows.
			this.InitializeElement( item );
		}

		#endregion // Constructor

		#region Sizing
		
		#region IsValidDropLocation

		/// <summary>
		/// The top half counts only for the first visible item, which is the only place to drop
		/// above the whole list. Every other item accepts drops in its bottom half only, so each
		/// gap between items has exactly one target.
		/// </summary>
		internal bool IsValidDropLocation( Point point )
		{
			// make sure the item is not being dropped onto itself
			if ( this.Item.VisibleIndex == 0 && this.IsPointInDropArea( true, point ) )
				return true;
			else if ( this.IsPointInDropArea( false, point ) )
				return true;

			return false;
		}

		#endregion // IsValidDropLocation

		#region IsPointInDropArea

        internal bool IsPointInDropArea(bool top, Point point)
		{
			// get the rect
			Rectangle rect = this.Rect;

			// create a test rect
			Rectangle dropRect;
			// Integer halving means that with an odd height the middle row belongs to neither
			// half. For example, with Height 21 the halves are rows 0 to 9 and rows 11 to 20, and
			// row 10 is not a drop location.
			int height = rect.Height / 2;
			if (top)
				dropRect = new Rectangle(rect.Left, rect.Top, rect.Width, height);
			else
				dropRect = new Rectangle(rect.Left, rect.Bottom - height, rect.Width, height);
            

			// see if the dropRect contains the point
			if (dropRect.Contains(point))
				return true;

            return false;
		}

		#endregion // IsPointInDropArea
		
		#endregion // Sizing

		#region Infrastructure

		internal void InitializeElement( UltraExplorerBarItem item )
		{
            // Item reads PrimaryContext, so it must be set before anything below uses this.Item.
            this.PrimaryContext = item;

			// if the item is a separator and the developer does not set the ToolTipText, then we do not want to show the tooltip
			// this is a hack because we dont want the tooltip to show on the separator item.
            if(this.Item.IsSeparatorStyle && !this.IsToolTipTextExplicitlySet)
			    this.ToolTipItem = null;

            else if(this.Item.SettingsResolved.ShowToolTips)
			    this.ToolTipItem = this;

			else 
				this.ToolTipItem = null;

		}

		#endregion // Infrastructure

		#region Base class overrides

        #region IToolTipItem and ToolTipText

        
        


        internal bool IsToolTipTextExplicitlySet
        {
            get
            {
                // A tooltip set to an empty string counts as not set.
                return null != this.Item.ToolTipText && this.Item.ToolTipText.Length > 0;
            }
        }


        internal Point ToolTipLocation
        {
            get
            {
                // Since the location specified in the ToolTipInfo is ignored in the UltraToolTipManager,
                // adjust the location ourselves. Logic copied from UltraToolTipManager.HandleToolTipShowingInternal API.
                // 
                Point toolTipLocation = Cursor.Position;

                // Places the tooltip 20 pixels below the cursor, the same offset as the tooltip
                // manager's own placement.
                const int ultraToolTipVerticalOffset = 20;
                toolTipLocation.Offset( 0, ultraToolTipVerticalOffset );

                return toolTipLocation;
            }
        }


        internal int ToolTipMaxWidth
        {
            get
            {
                // Use large max width so we can accomodate really long text on one line. We use the width
                // of the actual text rect if the the text is not explicitly set at the button control level.
                // 
                int maxToolTipWidthWhenTextNotSet = 120;
                int maxWidth = maxToolTipWidthWhenTextNotSet;

                // With a plain text element, explicit tooltip text gets 0, which leaves the width
                // unlimited. Otherwise the width is that of the visible text. With no text element
                // at all, the width of the embeddable editor is used, and 120 is the fallback.
                TextUIElement textUIElement = (TextUIElement)this.GetDescendant( typeof( TextUIElement ) );
                if ( null == textUIElement )
                {
                    EmbeddableUIElementBase embeddableUIElementBase = (EmbeddableUIElementBase)this.GetDescendant( typeof( EmbeddableUIElementBase ) );
                    if ( null != embeddableUIElementBase )
                        maxWidth = embeddableUIElementBase.Rect.Width;
                }
                else
                {
                    if ( null != this.Item && null != this.Item.ToolTipText && this.Item.ToolTipText.Length > 0 )
                        maxWidth = 0;
                    else
                        maxWidth = textUIElement.Rect.Width;
                }

                return maxWidth;
            }
        }


        internal bool IsTextFullyVisible
        {
            get
            {
                // An item with no text has nothing that can be cut off, so it never asks for an
                // overflow tooltip.
                if ( null == this.Item.Text )
                    return true;

                EmbeddableUIElementBase embeddableUIElementBase = (EmbeddableUIElementBase)this.GetDescendant( typeof( EmbeddableUIElementBase ) );
                // If there is no editor element to measure, the text is treated as fully visible.
                return null == embeddableUIElementBase || embeddableUIElementBase.IsDataFullyVisible;
            }
        }


        ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo )
		{
            // Returning the toolTipInfo unchanged means no tooltip text is supplied for this
            // element.
            if ( !this.Item.SettingsResolved.Enabled )
				return toolTipInfo;

			if ( !this.Item.SettingsResolved.ShowToolTips )
				return toolTipInfo;

            // Use the button's explicitly set tooltip text.
            // 
            // If the tooltip text is not explicitly set and the appearance text is fully visible, 
            // then don't show the tooltip since the tooltip adds entropy to the UI.
            // 
            // --------------------------------------------------------------------------------
            if ( !this.IsToolTipTextExplicitlySet && this.IsTextFullyVisible )
                return toolTipInfo;
            // --------------------------------------------------------------------------------			

            toolTipInfo.ToolTipText = this.Item.ToolTipTextResolved;



			// We need to set the location of the tool tip because item may not show up if the 
			// tooltip is being shown on the item at its mouse hover location. This is because if 
			// the item does not hide (which it typically does) then the tool tip will auto close
			// at its AutoPopDelay without being reshown which will not cause it to show on the item for which
			// the tooltip got displayed the last time and delete the tooltip.
			toolTipInfo.Location = this.ToolTipLocation;

            // Just in case we want to trim the text at some point, set the max width.
            if ( this.Item.SettingsResolved.MaxLines > 1 )
                toolTipInfo.MaxWidth = this.ToolTipMaxWidth;

			return toolTipInfo;			
		}

        #endregion // IToolTipItem and ToolTipText

        #region AccessibilityObject

        /// <summary>
        /// Implies whether or not this <see cref="UIElement"/> supports accessibility.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get 
            {
                return true;
            }
        }

        /// <summary>
        /// The IAccessible implementation for the element
        /// </summary>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get
            {
                // Accessibility is delegated to the item, so every element for the same item
                // reports the same accessible object.
                return this.Item.AccessibilityObject;
            }
        }

        #endregion // AccessibilityObject

        #region UIRole

        /// <summary>
		/// Returns the <see cref="AppStyling.UIRole"/> enum value used to resolve an instance of the <see cref="AppStyling.AppearanceBase"/> object from an <see cref="AppStyling.AppearancesCollection"/> object.
		/// </summary>
		public override UIRole UIRole { get { return StyleUtils.GetRole( this.ExplorerBar, StyleUtils.Role.Item ); } }

		#endregion // UIRole

		#region ExplorerBar

		/// <summary>
		/// Returns the UltraExplorerBar containing single item(s) associated with this UI element, or a null reference (Nothing in Visual Basic) if the UltraExplorerBar cannot be determined.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				// Returns null when the item or its bar is missing, before ControlElement is used.
				if ( null == this.Item || null == this.Item.ExplorerBar )
					return null;

                return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}

		#endregion // ExplorerBar

		#region Item

        /// <summary>
        /// The item instance
        /// </summary>
		public UltraExplorerBarItem Item
		{
			get
			{
				// Null if PrimaryContext is not an UltraExplorerBarItem.
				return this.PrimaryContext as UltraExplorerBarItem;
			}
		}

		#endregion // Item

		#endregion // Base class overrides
	}
}
