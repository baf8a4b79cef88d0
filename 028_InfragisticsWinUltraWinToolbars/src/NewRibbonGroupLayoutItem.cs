using System.Drawing;

using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;

// Hide RCS1036: Remove unnecessary blank lines
#pragma warning disable RCS1036

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A simple layout item that represents a button the user can click when in the designer to create a new RibbonGroup.
	/// </summary>
	internal class NewRibbonGroupLayoutItem : RibbonLayoutItemBase
	{
		// The RibbonTab
		private RibbonTab tab;
		
		/// <summary>
		/// Initializes a new instance of the NewRibbonGroupLayoutItem class.
		/// </summary>
		/// <param name="tab">The RibbonTab</param>
		internal NewRibbonGroupLayoutItem( RibbonTab tab )
		{
			this.tab				= tab;
			// Fills vertically so the button spans the full height of the tab.
			this.Constraint.Fill	= FillType.Vertical;
		}

		/// <summary>
		/// Indicates if this is visible
		/// </summary>
		protected override bool IsVisible
		{
			get
			{
				// Visible only in design mode while the manager is customizing.
				return this.tab.Ribbon != null && this.tab.Ribbon.IsDesignMode 
					&& this.tab.Ribbon.ToolbarsManager.Customizing;
			}
		}

		/// <summary>
		/// The minimum size of this layout item
		/// </summary>
		protected override Size MinimumSize
		{
			get
			{
                // The size stays empty when there is no ribbon or no manager.
                Size	result	=	Size.Empty;
                
                // The size is read from the manager on every call, so nothing is cached to reset.
                if(	null				!=	this.tab.Ribbon		&&
                    null				!=	this.tab.Ribbon.ToolbarsManager )
                    result	=	this.tab.Ribbon.ToolbarsManager.NewRibbonGroupButtonSize;

				return result;
			}
		}

		/// <summary>
		/// The preferred size of this layout item
		/// </summary>
		protected override Size PreferredSize
		{
			// Preferred equals minimum, so the button never grows beyond the manager's button
			// size.
			get { return this.MinimumSize; }
		}

        /// <summary>
        /// Overridden. Resets cached sizes.
        /// </summary>
		protected internal override void ResetCachedSizes()
		{
            // constant size so can't be reset
		}

		/// <summary>
		/// Returns the tab this item belongs to
		/// </summary>
		internal RibbonTab Tab
		{
			get { return this.tab; }
		}
	}
}
