using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element drawing the split box above the vertical scrollbar of the row scroll regions.
	/// </summary>
	public class RowSplitBoxUIElement : SplitterUIElement 
	{
		// Row scroll regions this split box belongs to.
		//
		private RowScrollRegionsCollection rowScrollRegions;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent UIElement object</param>
		/// <param name="rowScrollRegions">RowScrollRegions collection.</param>
		public RowSplitBoxUIElement( UIElement parent, RowScrollRegionsCollection rowScrollRegions ): base( parent, false )
		{
			this.rowScrollRegions = rowScrollRegions;
		}

		/// <summary>
		/// Initializes the appearance data structure.
		/// </summary>
		/// <param name="appearance">The appearance object to resolve (passed by ref).</param>
		/// <param name="requestedProps">The properties to resolve (passed by ref).</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridLayout layout = this.rowScrollRegions != null ? this.rowScrollRegions.Layout : null;

			if ( null != layout )
			{
				// Merge in layout's SplitterBarHorizontalAppearance
				layout.MergeLayoutAppearances( ref appearance,
					ref requestedProps,
					UltraGridLayout.LayoutAppearanceIndex.SplitterBarHorizontalAppearance,
					StyleUtils.Role.RowScrollRegionSplitBox,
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
		/// Row scroll regions have no split: a drag of the box leaves the regions as they are.
		/// </summary>
		public override void ApplyAdjustment(Point delta) 
		{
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
			if ( this.rowScrollRegions != null )
				this.rowScrollRegions.Layout.ExitEditModeHelper(true, true);

			return result;
		}

		/// <summary>
		/// Returns information about the UI role for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( null == this.rowScrollRegions )
					return null;

				return StyleUtils.GetRole(
					this.rowScrollRegions.Layout,
					StyleUtils.Role.RowScrollRegionSplitBox );
			}
		}
	}
}
