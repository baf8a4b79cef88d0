namespace Infragistics.Win.UltraWinGrid
{
	using System.Drawing;

	using Infragistics.Win;
	using Infragistics.Win.Touch;

	/// <summary>
    /// Element representing the expansion indicator for a child band.
	/// </summary>
	/// <remarks>
	/// <p class="body">Represents the expansion indicator for a child band which is
	/// displayed in place of a row connector.</p>
	/// </remarks>
	public class ChildBandExpansionIndicatorUIElement : ExpansionIndicatorUIElement
	{
		#region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="ChildBandExpansionIndicatorUIElement"/>
        /// </summary>
        /// <param name="parent">Its parent UIElement</param>
        public ChildBandExpansionIndicatorUIElement(UIElement parent) : 
            base(parent)
        {
        }
		#endregion Constructor

		#region Overridden Members

		/// <summary>
		/// Overridden. Determines whether the ExpansionIndicatorUIElement 
		/// currently reflects that its associated items are displayed to the user.
		/// </summary>
		public override bool IsOpen
		{
			get
			{
				// The child band comes from the parent element's context, so this element must
				// only be placed under an element that supplies an UltraGridChildBand.
				UltraGridChildBand childBand = this.ChildBand;
					
				return ! childBand.CollapsedResolved;
			}
		}

		/// <summary>
		/// Toggles the expansion indicator state to expanded if it is currently collapsed, or vice-versa.
		/// </summary>
		protected override void Toggle()
		{
			UltraGridChildBand childBand = this.ChildBand;
			UltraGridLayout layout = childBand.Band.Layout;

			// A disabled indicator ignores clicks entirely; edit mode is left only when a toggle
			// will actually happen.
			if ( this.Enabled )
			{
				// Before we expand/collapse do the editing verification on the top-level row
				// collection because when a child rows is expanded, active cell can end up becoming
				// inactive (this.Band.Layout.ActiveRow is set do null).
				//
				if (!layout.ExitEditModeHelper(true, true))
					return;
				
				childBand.Expanded = !childBand.Expanded;
			}
		}

		/// <summary>
		/// Determines whether the element can expand.
		/// </summary>
		protected override bool CanExpand
		{
			get
			{
                ViewStyleBase vsb = this.ChildBand.Band.Layout.ViewStyleImpl;
				return vsb.CanCollapseChildBands();
			}
		}

		/// <summary>
		/// Initializes the element's appearance
		/// </summary>
		/// <param name="appearance">An AppearanceData struct with the object's resolved appearance properties</param>
		/// <param name="requestedProps">Property flags to resolve</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridChildBand childBand = this.ChildBand;

			UltraGridBand band = childBand.Band;
			UltraGridLayout layout = band.Layout;

			AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( layout );			
			AppStyling.UIRole role = this.UIRole;
            
			// The Expanded role state is resolved before Normal so that, when open, expanded
			// values take precedence for any property both states supply.
			if ( order.UseStyleBefore || order.UseStyleAfter )
			{
				if ( null != role )
				{
					if ( this.IsOpen )
						role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Expanded);

					role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );
				}
			}

			// Determine if the element can expand.
			//
			bool canExpand = this.CanExpand;

			// Each default below is applied only when the flag is still requested, so values
			// already set by the style role are kept; XOR clears the flag because it is known to
			// be set.
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearance.BackColor = canExpand ? SystemColors.Window : SystemColors.Control;
				requestedProps ^= AppearancePropFlags.BackColor;
			}
			
			if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) )
			{
				appearance.ForeColor = canExpand ? SystemColors.WindowText : SystemColors.ControlDark;
				requestedProps ^= AppearancePropFlags.ForeColor;
			}

			RowConnectorStyle style = layout.RowConnectorStyleResolved;
			// Inset and Raised connectors draw with a fixed dark border; every other style uses
			// the layout's resolved row connector color.
			if ( RowConnectorStyle.Inset == style || RowConnectorStyle.Raised == style )
			{
				if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
				{
					appearance.BorderColor = SystemColors.ControlDark;
					requestedProps ^= AppearancePropFlags.BorderColor;
				}
			}
			else if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
			{
				appearance.BorderColor = layout.RowConnectorColorResolved;
				requestedProps ^= AppearancePropFlags.BorderColor;
			}
		}
		#endregion Overridden Members

		#region ChildBand

		/// <summary>
		/// Returns the associated ChildBand.
		/// </summary>
		public UltraGridChildBand ChildBand
		{
			get
			{
				return this.Parent.GetContext( typeof( UltraGridChildBand ) ) as UltraGridChildBand;
			}
		}

		#endregion ChildBand

		#region UIRole

		/// <summary>
		/// Returns the UIRole of the element, resolved from the band of the associated child band.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.ChildBand.Band, StyleUtils.Role.ChildBandExpansionIndicator );
			}
		}

		#endregion // UIRole

		#region BorderStyle

		/// <summary>
		/// Overridden. Returns the resolved border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraGridBand band = this.ChildBand.Band;

				object val;
				// The border style is computed once per band and cached; later reads return the
				// cached value until the cache is cleared.
				if ( ! StyleUtils.GetCachedPropertyVal( band, StyleUtils.CachedProperty.BorderStyleChildBandExpansionIndicator, out val ) )
					val = StyleUtils.CacheBorderStylePropertyValue( band, StyleUtils.CachedProperty.BorderStyleChildBandExpansionIndicator, 
						StyleUtils.Role.ChildBandExpansionIndicator, 
						UIElementBorderStyle.Default, base.BorderStyle );

				return (UIElementBorderStyle)val;
			}
		}

		#endregion // BorderStyle

        #region Contains

        /// <summary>
        /// Returns true if the specified point is within the element. Accounts clipping (if the pararmeter is false)
        /// as well as for if the point is in element's merged borders which represent the touch borders of an adjacent
        /// element.
        /// </summary>
        /// <param name="point">Point to test</param>
        /// <param name="ignoreClipping">If true then the point is not test for against element's clipping.</param>
        /// <returns>Returns true if the point is contained by the element.</returns>
        public override bool Contains(Point point, bool ignoreClipping)
        {
            // With touch metrics on, hit testing uses a touch-sized box offset by half the touch
            // size. For a touch size of 20x20 and a rect at (100,50), the box is (90,40) to
            // (110,60), whatever the element's own size.
            if ( this.AreTouchMetricsEnabled && ignoreClipping )
            {
                Size tsize = Infragistics.Win.Touch.TouchUtilities.GetTouchElementSize( );
                Rectangle rect = this.Rect;

                Rectangle enbiggenedRect = new Rectangle( rect.X - tsize.Width / 2, rect.Y - tsize.Height / 2,
                    tsize.Width, tsize.Height );

                return enbiggenedRect.Contains( point );
            }

            return base.Contains( point, ignoreClipping );
        }

        #endregion // Contains
	}
}
