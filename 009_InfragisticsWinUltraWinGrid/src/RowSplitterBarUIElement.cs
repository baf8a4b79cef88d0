using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element drawing the splitter between row scroll regions.
	/// </summary>
	public class RowSplitterBarUIElement : SplitterUIElement 
	{
		/// <summary>
		///  Row scroll region above this splitter element.
		/// </summary>
		RowScrollRegion	rowScrollRegion;

		internal RowSplitterBarUIElement( UIElement parent ): base( parent, false )
		{
		}

		/// <summary>
		/// Initializes the appearance data structure.
		/// </summary>
		/// <param name="appearance">The appearance object to resolve (passed by ref).</param>
		/// <param name="requestedProps">The properties to resolve (passed by ref).</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridLayout layout = 
				this.rowScrollRegion != null 
				? this.rowScrollRegion.Layout 
				: null;

			if ( null != layout )
			{
				// Merge in layout's SplitterBarHorizontalAppearance
				//
				layout.MergeLayoutAppearances( ref appearance,
					ref requestedProps,
					UltraGridLayout.LayoutAppearanceIndex.SplitterBarHorizontalAppearance,
					StyleUtils.Role.RowScrollRegionSplitterBar,
					RoleState.Normal);
			}
		}

		internal void initialize( RowScrollRegion rowScrollRegion )
		{
			this.rowScrollRegion = rowScrollRegion;
			this.PrimaryContext = rowScrollRegion;
		}

		/// <summary>
		/// Returns the RowScrollRegion above the splitter.
		/// </summary>
		public RowScrollRegion RowScrollRegion
		{
			get { return this.rowScrollRegion; }
		}

		/// <summary>
		///  Overriden to customize the border style to use the thicker splitter border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.rowScrollRegion.Layout.BorderStyleSplitter; }
		}

		/// <summary>
		/// Called to handle splitter adjustments: the region above grows by the drag and the next
		/// visible region below gives up the same height.
		/// </summary>
		public override void ApplyAdjustment(Point delta) 
		{
			if ( delta.Y == 0 || null == this.rowScrollRegion )
				return;

			RowScrollRegionsCollection rsrs = this.rowScrollRegion.Layout.RowScrollRegions;
			RowScrollRegion next = rsrs.GetNextVisibleRegion( this.rowScrollRegion, false );

			// Neither region may go below 2 pixels.
			int dy = delta.Y;
			dy = Math.Max( dy, 2 - this.rowScrollRegion.Extent );
			if ( null != next )
				dy = Math.Min( dy, next.Extent - 2 );

			this.rowScrollRegion.SetOriginAndExtent( this.rowScrollRegion.Origin, this.rowScrollRegion.Extent + dy );

			if ( null != next )
				next.SetOriginAndExtent( next.Origin + dy, next.Extent - dy );

			this.rowScrollRegion.Layout.DirtyGridElement();
		}

		/// <summary>
		/// Ends any edit operations when the mouse goes down asynchronously
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns>True if this element supports adjustment from the specified point</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool result = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// Cancel any previous edit mode.
			if ( this.rowScrollRegion != null )
				this.rowScrollRegion.Layout.ExitEditModeHelper(true, true);

			return result;
		}

		/// <summary>
		/// Returns information about the UI role for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( null == this.rowScrollRegion )
					return null;

				return StyleUtils.GetRole(
					this.rowScrollRegion.Layout,
					StyleUtils.Role.RowScrollRegionSplitterBar );
			}
		}
	}
}
