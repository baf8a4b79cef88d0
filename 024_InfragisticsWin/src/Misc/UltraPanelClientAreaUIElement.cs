using System;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraPanelClientAreaUIElement

	/// <summary>
	/// The UI element that represents the client area on the UltraPanel.
	/// </summary>
	public class UltraPanelClientAreaUIElement : ControlUIElementBase
	{
		#region Private Vars

		private UltraPanelClientArea clientArea;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Creates an instance of <b>UltraPanelClientAreaUIElement</b>
		/// </summary>
		/// <param name="clientArea">The client area to which the element belongs.</param>
		public UltraPanelClientAreaUIElement( UltraPanelClientArea clientArea ) : base( clientArea, clientArea.OwnerPanel )
		{
			this.clientArea = clientArea;
		}

		#endregion // Constructor

		#region Base Class Oveerrides

		#region DrawBackColor

		/// <summary>
		/// When overridden in a derived class, causes the element to draw in the provided gradient.
		/// </summary>
		/// <param name="drawParams">Contains the information necessary to perform the draw operation.</param>
		/// 
		/// <remarks>
		/// <para><b>Note:</b> The default implementation of this method contains logic to abort the operation if the element is not in a visible state.</para>
		/// </remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// With element alignment the gradient spans this element's bounds; otherwise it spans
			// DisplayRectangle, which includes the scrolled area, so it moves with scrolled
			// content.
			if ( drawParams.AppearanceData.BackGradientAlignment == GradientAlignment.Element )
				base.DrawBackColor( ref drawParams );
			else
				drawParams.DrawBackColor( ref drawParams.AppearanceData,
					this.clientArea.DisplayRectangle,
					drawParams.InvalidRect, this.Enabled );
		}
		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// When overridden in a derived class, draws the image background.
		/// </summary>
		/// <param name="drawParams">struct containing parameters for drawing element</param>
		/// 
		/// <remarks>
		/// <para><b>Note:</b> The default implementation of this method contains logic to abort the operation if the element is not in a visible state.</para> 
		/// </remarks>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
            // Same rule as DrawBackColor: only Element origin anchors the image to the visible
            // element rather than the scrolled display rectangle.
            if (drawParams.AppearanceData.ImageBackgroundOrigin == ImageBackgroundOrigin.Relative)
            {
			    base.DrawImageBackground (ref drawParams);
                return;
            }

            drawParams.DrawImageBackground(ref drawParams.AppearanceData,
                this.clientArea.DisplayRectangle,
                drawParams.InvalidRect, 
                this.Enabled);
		}

		#endregion // DrawImageBackground

		#region InitAppearance

		/// <summary>
		/// Initializes the <see cref="AppearanceData"/> with values from this UIElement.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> that should be initialized.</param>
		/// <param name="requestedProps">The properties that should be initialized. </param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The panel's appearance is resolved first, so properties it sets are taken before the
			// base defaults fill the rest.
			this.clientArea.OwnerPanel.ResolveAppearance( ref appearance, ref requestedProps );

            base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Performs the actual task of positioning the elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// This element has no child elements; any left from earlier are disposed and the
			// collection dropped.
			if ( null != this.childElementsCollection)
			{
				this.childElementsCollection.DisposeElements();
				this.childElementsCollection = null;
			}
		}
		#endregion // PositionChildElements

		#region UIRole

		/// <summary>
		/// Returns the resolved UI Role of this element. First the ComponentRole is checked for an assigned UIRole. If assigned, that is the resolved role.
		/// If the UIRole is not set on the ComponentRole, then each parent element is checked for an assigned role, with the first one found being the resolved role.
		/// If no role is assigned to any parent elements, the default role &quot;Object&quot; will be used.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> <see cref="ComponentRole"/> is different than <see cref="UIRole"/>. Most actual elements will not use a ComponentRole.</p>
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// Shares the panel's role so app styling treats the client area like the panel
				// itself.
				return this.clientArea.OwnerPanel.MainRole;
			}
		}
		#endregion // UIRole

		#endregion // Base Class Overrides
		#region InitAppearanceInternal
		/// <summary>
		/// Initializes the appearance of the element, resolving it from the owner panel.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> that should be initialized.</param>
		/// <param name="requestedProps">The properties that should be initialized. </param>
		internal void InitAppearanceInternal( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearanceInternal
	}

	#endregion // UltraPanelClientAreaUIElement
}
