using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element drawing the splitter between column regions.
	/// </summary>
	public class ColSplitterBarUIElement : SplitterUIElement 
	{
		/// <summary>
		///  Col scr region this spliter element belongs to.
		/// </summary>
		ColScrollRegion	colScrollRegion;

		internal ColSplitterBarUIElement( UIElement parent ): base( parent, true )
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
				this.ColScrollRegion != null 
				? this.ColScrollRegion.Layout 
				: null;

			if ( null != layout )
			{
                // Merge in layout's SplitterBarVerticalAppearance
                //
                layout.MergeLayoutAppearances( ref appearance,
                    ref requestedProps,
                    UltraGridLayout.LayoutAppearanceIndex.SplitterBarVerticalAppearance,
					StyleUtils.Role.ColScrollRegionSplitterBar,
                    RoleState.Normal);
            }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent UIElement object</param>
		/// <param name="colScrollRegion">ColScrollRegions object.</param>
		public ColSplitterBarUIElement( UIElement parent, ColScrollRegion colScrollRegion ): this( parent )
		{
			this.initialize( colScrollRegion );
		}

		internal void initialize( ColScrollRegion colScrollRegion )
		{
			this.colScrollRegion = colScrollRegion;
			this.PrimaryContext = colScrollRegion;
		}

		/// <summary>
		/// Returns the ColScrollRegion object.
		/// </summary>
		public  ColScrollRegion	ColScrollRegion
		{
			get
			{ 
				return colScrollRegion;
			}
		}

		/// <summary>
		///  Overriden to customize the border style to use the thicker splitter border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// This reads Layout with no null check, so it needs colScrollRegion to be set.
			get { return colScrollRegion.Layout.BorderStyleSplitter; }
		}

		/// <summary>
		/// Called to check if this element supports left/right adjustments
		/// from the specified point.
		/// </summary>
		/// <returns></returns>
		public override bool SupportsLeftRightAdjustmentsFromPoint(Point point)
		{
			ColScrollRegionsCollection csrs = this.ColScrollRegion.Layout.ColScrollRegions;
			int count = csrs.Count;
			int index = this.ColScrollRegion.Index;

			// If this col scr region and the right col scr region
			// are fixed, then don't allow resizing of this col scr
			// region.
			if ( this.ColScrollRegion.SizingMode == SizingMode.Fixed
				&& this.ColScrollRegion.Layout.ColScrollRegions[index + 1].SizingMode == SizingMode.Fixed )
				return false;

			// Check if there are any col scr regions to the right. If there are,
			// then make sure there are atleast one non-fixed col scr region.
			//
			for ( int i = index + 1; i < count; i++ )
				if ( this.ColScrollRegion.Layout.ColScrollRegions[i].SizingMode == SizingMode.Standard )
				{
					// Now check if there are atleast one visible col scr region to the left.
					//
					for ( int j = index; j >= 0; j-- )
						if ( this.ColScrollRegion.Layout.ColScrollRegions[j].SizingMode == SizingMode.Standard )
							return true;
				}

			return false;
		}

		/// <summary>
		/// Called to handle splitter adjustments.
		/// </summary>
		public override void ApplyAdjustment(Point delta) 
		{
			if (delta.X != 0)
			{
				// handle right-of-splitbox colScrollRegion.
				//
				// we need to search to the left to see if we find
				// any are Standard to resize the csrs per the sizing mode rules
				//
				if ( this.colScrollRegion.SizingMode == SizingMode.Fixed )
				{
                    // I'm not sure logically why this is looping from
                    // the end to the front.
                    //
                    for ( int i = colScrollRegion.Index ; i >= 0; i-- )
					{
						if ( colScrollRegion.Layout.ColScrollRegions[i].SizingMode == SizingMode.Standard )
						{
							colScrollRegion.Layout.ColScrollRegions.OnResize( colScrollRegion.Layout.ColScrollRegions[i], delta.X );
							break;
						}
						else
						{
							colScrollRegion.Layout.ColScrollRegions.OnResize( colScrollRegion.Layout.ColScrollRegions[i], delta.X );
						// Don't break out of the loop. Just reaching to a resizable col scr region
						// is not enough. We need to apply our resizing logic even to the fixed
						// non-resizable region, otherwise, the fixed region will not be resized.
						// For example, if the next col scr region is resizable, then it will be
						// resized inside this fixed non-resizable region's OnResize code.
						}
					}
				}
				else
					colScrollRegion.Layout.ColScrollRegions.OnResize(colScrollRegion, delta.X);

				// handle all following column regions.
				//
				for ( int i = colScrollRegion.Index + 1; i < colScrollRegion.Layout.ColScrollRegions.Count; i++ )
				{
					if ( colScrollRegion.Layout.ColScrollRegions[i].SizingMode == SizingMode.Standard )
					{
						return;
					}
					colScrollRegion.Layout.ColScrollRegions.OnResize( colScrollRegion.Layout.ColScrollRegions[i], delta.X);
				}
			}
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
			if ( this.ColScrollRegion != null )
				this.ColScrollRegion.Layout.ExitEditModeHelper(true, true);

			return result;
		}

		/// <summary>
		/// Returns information about the UI role for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( null == this.colScrollRegion )
					return null;

				return StyleUtils.GetRole(
					this.colScrollRegion.Layout,
					StyleUtils.Role.ColScrollRegionSplitterBar );
			}
		}
	}
}
