using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Keys = System.Windows.Forms.Keys;
using Infragistics.Win;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A UIElement for row expansion indicators.
    /// </summary>
    public class ExpansionIndicatorUIElement : Infragistics.Win.ExpansionIndicatorUIElement
    {
        #region Constructor

        /// <summary>
        ///	Initializes a new ExpansionIndicatorUIElement.
        /// </summary>
        /// <param name="parent">Reference to the parent UIElement.</param>
        public ExpansionIndicatorUIElement(Infragistics.Win.UIElement parent)
            : base(parent)
        {
        }
        #endregion	// Constructor

        /// <summary>
        /// Indicates whether the row is expanded.
        /// </summary>
        public override bool IsOpen
        {
            get 
            {
                return this.Row.Expanded;
            }
		}

        /// <summary>
        ///	Toggles the expansion state of the element's corresponding row.
        /// </summary>
        protected override void Toggle()
        {
			// Reads the row once and reuses it, since Row is looked up through the parent
			// element's context on every access.
			UltraGridRow row = this.Row;

			// Does nothing for a disabled indicator or a band whose rows cannot expand.
			if (this.Enabled && row.Band.Expandable)
			{
                
                // Any cell editing is ended first; if leaving edit mode fails, the row keeps its
                // current expansion state.
                if (!row.Layout.ExitEditModeHelper(true, true))
                    return;

				// get the fixed resolved location so we'll know if/what child row to bring into view after toggling the expanded
				//
				FixedRowStyle fixedRowStyle = row.FixedResolvedLocation;

				// flip the expanded
				//
				row.Expanded = !row.ShowAsExpanded;

				// Scrolling is only needed for a fixed row that ended up expanded and still
				// belongs to the grid after the toggle.
				if ( fixedRowStyle != FixedRowStyle.Default && 
					row.Expanded && row.IsStillValid )
				{
					RowScrollRegion rsr = row.Layout.ActiveRowScrollRegion;

					if ( rsr != null )
					{
						// Saves the scroll region's flag so nested or repeated toggles get it back
						// as they found it.
						bool saveDontUpdateInOnScroll = rsr.dontUpdateInOnScroll;

						rsr.dontUpdateInOnScroll = true;

						// The finally block puts the flag back even if scrolling throws.
						try
						{
							// Bring the first or last child row into view depending on where
							// the row is fixed.
							// 
							UltraGridRow firstChild = row.GetChild( FixedRowStyle.Top == fixedRowStyle ? ChildRow.First : ChildRow.Last, IncludeRowTypes.SpecialRows );
							// A row with no child rows has nothing to bring into view, so only the
							// row itself is scrolled.
							if ( null != firstChild )
								rsr.ScrollRowIntoView(firstChild);

							// The expanded row is scrolled in last, so it stays visible even when
							// bringing its child into view would push it out.
							rsr.ScrollRowIntoView(row);
						}
						finally
						{
							rsr.dontUpdateInOnScroll = saveDontUpdateInOnScroll;
						}
					}
				}
			}
        }
        #region Expanded

        /// <summary>
        /// Indicates whether the row can be expanded.
        /// </summary>
        protected override bool CanExpand
        {
            get 
            { 
                return this.Row.Band.Expandable;
            }
        }
        #endregion	//Expanded

        #region Appearance Init

        /// <summary>
        /// Initializes the AppearanceData structre with the resolved property values.
        /// </summary>
        /// <param name="appearance">Reference to AppearanceData structure.</param>
        /// <param name="requestedProps">AppearanceProps.</param>
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
			UltraGridRow row = this.Row;
			UltraGridBand band = row.BandInternal;
			UltraGridLayout layout = band.Layout;

            ResolutionOrderInfo info = StyleUtils.GetResolutionOrder( layout );
            UIRole role = this.UIRole;

            // Style roles only apply when the layout's resolution order uses style before or after
            // the control's own settings.
            if ( info.UseStyleBefore || info.UseStyleAfter )
			{
                if ( null != role )
				{
					// The expanded state is resolved before the normal state, so settings for the
					// expanded state win where both give a value.
					if (this.IsOpen)
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.RowExpanded);
					
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal);
				}
            }

			bool expandable = band.Expandable;

			// Each step below fills a property only if nothing earlier has filled it. XOR clears
			// the flag, and that is only correct because the flag was just tested as set.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor) )
			{
				appearance.BackColor	= expandable ? SystemColors.Window : SystemColors.Control;
				requestedProps ^= AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor) )
			{
				appearance.ForeColor	= expandable ? SystemColors.WindowText : SystemColors.ControlDark;
				requestedProps ^= AppearancePropFlags.ForeColor;
			}


			
			RowConnectorStyle rowConnStyle = layout.RowConnectorStyleResolved;

			// Inset and Raised connectors get a fixed dark border; other styles take the resolved
			// row connector color.
			if ( ( rowConnStyle == RowConnectorStyle.Inset || rowConnStyle == RowConnectorStyle.Raised ) )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor) )
				{
					appearance.BorderColor	= SystemColors.ControlDark;
					requestedProps ^= AppearancePropFlags.BorderColor;
				}
			}
			else
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor) )
				{
					appearance.BorderColor	= layout.RowConnectorColorResolved;
					requestedProps ^= AppearancePropFlags.BorderColor;
				}
			}
        }
        #endregion	//Appearance Init

        #region Row

        /// <summary>
        /// The row associated with the row expansion indicator.
        /// </summary>
        public UltraGridRow Row
        {
            get
            {
				// Walks up to the parent element's row context, so this only works while the
				// element sits under a row element.
				return (UltraGridRow)this.Parent.GetContext(typeof(UltraGridRow));
            }
        }
        #endregion	//Row

        #region UIRole

        /// <summary>
        /// Returns the UIRole object for this UIElement.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is called by the UIElement to obtain its UIRole property, which is then used 
        /// by the use by the UIElement's InitAppearance method resolve the element's appearance based on its role.</para>
        /// </remarks>
        /// <value>A UIRole object.</value>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get 
            {
                return StyleUtils.GetRole( this.Row.BandInternal, StyleUtils.Role.ExpansionIndicator );
            }
        }
        #endregion	//UIRole

        #region BorderStyle

        /// <summary>
        /// Returns the resolved BorderStyle for the row expansion indicator.
        /// </summary>
        public override Infragistics.Win.UIElementBorderStyle BorderStyle
        { 
            get 
            { 
				UltraGridBand band = this.Row.BandInternal;
				object cachedVal;
				// The resolved border style is cached per band; the first request computes and
				// stores it, falling back to the base style.
				if ( !StyleUtils.GetCachedPropertyVal(band,StyleUtils.CachedProperty.BorderStyleExpansionIndicator, out cachedVal) )
				{
					cachedVal = StyleUtils.CacheBorderStylePropertyValue( band,StyleUtils.CachedProperty.BorderStyleExpansionIndicator,StyleUtils.Role.ExpansionIndicator, UIElementBorderStyle.Default, base.BorderStyle );
				}
				return (UIElementBorderStyle)cachedVal;		
            }
        }
		#endregion //BorderStyle

		#region Contains

		/// <summary>
		/// Overridden. Returns true if the element's rectangle contains the
		/// passed in point.
		/// </summary>
		/// <param name="point">The point to check</param>
		/// <param name="ignoreClipping">If true then the method normalizes the clip rect prior to checking if the point is contained.</param>
		/// <returns>True if this element's rect contains the point, False otherwise</returns>
		public override bool Contains(System.Drawing.Point point, bool ignoreClipping)
		{
			// Touch hit testing only applies when clipping is ignored. Otherwise the normal
			// element bounds are used.
			if (this.AreTouchMetricsEnabled && ignoreClipping)
			{
				Size touchElementSize = TouchUtilities.GetTouchElementSize();
				Rectangle rect = this.Rect;

				// The touch area is one touch-element size wide and high, centred on the element's
				// centre. For a 40x40 touch size and a 10x10 rect at (100,50), it spans (85,35)
				// to (125,75).
				Rectangle touchableRect = new Rectangle(rect.X + rect.Width / 2 - touchElementSize.Width / 2, rect.Y + rect.Height / 2 - touchElementSize.Height / 2, touchElementSize.Width, touchElementSize.Height);

				return touchableRect.Contains(point);
			}

			return base.Contains(point, ignoreClipping);
		}
		#endregion
	}
}
