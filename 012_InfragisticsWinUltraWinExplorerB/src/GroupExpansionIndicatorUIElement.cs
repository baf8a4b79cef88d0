using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Derived from ExpansionIndicatorUIElement
	/// </summary>
	public class GroupExpansionIndicatorUIElement : ExpansionIndicatorUIElement
	{
		/// <summary>
		/// Constructor for UI element
		/// </summary>
		/// <param name="parent"></param>
		public GroupExpansionIndicatorUIElement( UIElement parent) : base( parent )
		{}

		/// <summary>
		/// Returns the group by looking through the context
		/// </summary>
		internal UltraExplorerBarGroup Group
		{
			get
			{				
				return this.GetContext( typeof( UltraExplorerBarGroup ), true ) as UltraExplorerBarGroup;
			}
		}

		/// <summary>
		/// Returns true if the group is expanded
		/// </summary>
		public override bool IsOpen
		{
			// Reports false when the element has no group in its context.
			get { return null != this.Group && this.Group.Expanded; }
		}

		#region Expansion Indicator Functionality

		/// <summary>
		/// Implementation of abstract method defined in ExpansionIndicatorUIElement
		/// </summary>
		protected override void Toggle( )
		{
			// Always toggle the underlying group regardless of whether it's in auto scroll mode
			// or not.
			// 
            if ( null != this.Group && this.Group.EnabledResolved && this.Group.CanBeModified )
				Group.Expanded = !Group.Expanded;
		}
		#endregion //Expansion Indicator Functionality

		#region Mouse Handling

		/// <summary>
		/// Called when the left mouse button is clicked down on this element
		/// </summary>
		/// <param name="e">Parameters</param>
		/// <param name="adjustableArea">Are the lines on this element adjustable</param>
		/// <param name="captureMouseForElement">An element (possibly this one) to call to handle attempted resizing</param>
		/// <returns></returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// There was a repaint problem when the group was hot and a right button was
			// pressed down but not released (for a context menu). This prevents it.
			//
			if (e.Button != MouseButtons.Left)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// Invalidate repaints the indicator so the image matches the new expanded state.
			this.Toggle( );
			this.Invalidate( );
			
			// We don't need to capture the mouse on our ExpansionIndicator
			return false;
		}
		#endregion //Mouse Handling

		#region Drawing

		/// <summary>
		/// Draws the image associated with this element
		/// </summary>
		/// <param name="drawParams">Parameters</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			if ( null == this.Group )
				return;

			// The group supplies the image; when it has none, nothing is drawn.
			Image expansionIndicatorImage = Group.ExpansionIndicatorImage;

			if ( null != expansionIndicatorImage )
				drawParams.DrawImage( expansionIndicatorImage, drawParams.Element.Rect, false, null );
		}

		/// <summary>
		/// For drawing the forground of this element.
		/// Since we draw the image ourselves it does nothing
		/// </summary>
		/// <param name="drawParams">Parameters</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Draws the border for this element.
		/// </summary>
		/// <param name="drawParams">Parameters</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBorders();
		}

		#endregion //Drawing

        #region UIAutomation Related
        /// <summary>
        /// This assumes Group is non-null; the provider comes from the group's stub, not from this
        /// element.
        /// </summary>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {            
            return this.Group.GetGroupExpansionIndicatorUiaProviderStub().Provider;
        }

        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            // Each access calls CreateUIAutomationProvider again instead of caching a result.
            get { return this.CreateUIAutomationProvider(); }
        }

        public override bool IsUiaElement
        {
            get { return true; }
        }
        #endregion //UIAutomation Related
	}
}
