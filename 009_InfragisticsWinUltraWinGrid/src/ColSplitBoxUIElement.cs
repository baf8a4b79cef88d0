using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element drawing the split box used to split column scroll regions.
	/// </summary>
	public class ColSplitBoxUIElement : SplitterUIElement 
	{
		// Column scroll regions this split box belongs to.
		//
		private ColScrollRegionsCollection colScrollRegions;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent UIElement object</param>
		/// <param name="colScrollRegions">ColScrollRegions collection.</param>
		public ColSplitBoxUIElement( UIElement parent, ColScrollRegionsCollection colScrollRegions): base( parent, true )
		{
			this.colScrollRegions = colScrollRegions;
		}

		/// <summary>
		/// Initializes the appearance data structure.
		/// </summary>
		/// <param name="appearance">The appearance object to resolve (passed by ref).</param>
		/// <param name="requestedProps">The properties to resolve (passed by ref).</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// With no collection there is no layout, so the default appearance is left as it is.
			UltraGridLayout layout = this.colScrollRegions != null ? this.colScrollRegions.Layout : null;

			if ( null != layout )
			{
                // Merge in layout's SplitterBarVerticalAppearance
                layout.MergeLayoutAppearances( ref appearance,
                    ref requestedProps,
                    UltraGridLayout.LayoutAppearanceIndex.SplitterBarVerticalAppearance,
					StyleUtils.Role.ColScrollRegionSplitBox,
                    RoleState.Normal);
            }
		}


		/// <summary>
		///  Overriden to customize the border style and sides for this Element type.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		/// <summary>
		/// Called to handle splitter splits.
		/// </summary>
		public override void ApplyAdjustment(Point delta) 
		{
			// Only a drag that moves farther than the box's own width counts as a drop; the delta
			// is then offset by the box's position into a point in grid coordinates.
			if (delta.X > this.Rect.Width)
			{
				delta.Offset(this.Rect.Left, this.Rect.Top);
				colScrollRegions.OnSplitBoxDrop(delta);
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
			if ( this.colScrollRegions != null )
				this.colScrollRegions.Layout.ExitEditModeHelper(true, true);

			return result;
		}

		/// <summary>
		/// Returns information about the UI role for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( null == this.colScrollRegions )
					return null;

				return StyleUtils.GetRole(
					this.colScrollRegions.Layout,
					StyleUtils.Role.ColScrollRegionSplitBox );
			}
		}
	}
}
