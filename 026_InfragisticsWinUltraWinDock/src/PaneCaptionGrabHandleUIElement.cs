using System;

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// UIElement used for the grab handle portion of a pane caption.
    /// </summary>
    public class PaneCaptionGrabHandleUIElement : UIElement
    {
		#region Constants
    
		/// <summary>
		/// The three offsets are internal layout constants read by code outside this file; they are
		/// not used by the drawing below.
		/// </summary>
		internal const int PreGrabHandleOffset = 3;
		internal const int DefaultGrabHandleExtent = 3;
		internal const int PostGrabHandleOffset = 3;

		#endregion Constants

		#region Members

		/// <summary>
		/// Set only by Initialize, which rejects null, so the null checks in DrawForeground and
		/// InitAppearance never see a null pane once construction has finished.
		/// </summary>
		private DockablePaneBase	pane;
		/// <summary>
		/// True when the caption sits on the left or right edge. It picks both the style role and
		/// the direction the dots run in.
		/// </summary>
		bool						isVertical;

		#endregion Members

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="PaneCaptionGrabHandleUIElement"/> instance.
		/// </summary>
		/// <param name="parent">Reference to the parent element.</param>
		/// <param name="pane">The <see cref="DockablePaneBase"/> for which to create a grab handle element.</param>
		public PaneCaptionGrabHandleUIElement( UIElement parent, DockablePaneBase pane )
			: base( parent )
		{
			// initialize the element
			//
			this.Initialize(pane);
		}

		#endregion Constructors

		#region Methods

		#region Initialize

		/// <summary>
		/// Initializes the element with the specified <see cref="DockablePaneBase"/>.
		/// </summary>
		/// <param name="pane">The <see cref="DockablePaneBase"/> for which to display a grab handle.</param>
		/// <exception cref="System.ArgumentNullException">The parameter can not be null.</exception>
		public void Initialize(DockablePaneBase pane)
		{
			// sanity check the parameter
			//
			if (pane == null)
				throw new ArgumentNullException();


			this.pane = pane;

			// determine the orientation of the grab handle
			//
			Location location = pane.CaptionLocation;
			// Any other location, including Top, Bottom and Default, gives a horizontal handle.
			this.isVertical = location == Location.Left || location == Location.Right;
		}
	
		#endregion Initialize

		#region Cursor

		/// <summary>
		/// Returns the cursor for the element.
		/// </summary>
		/// <value>The base returns null. Derived classes should override this to provide a custom cursor for the element.</value>
		/// <remarks>
		/// <para class="body">
		/// Changing the cursor for the element will take effect immediately if the element already has the mouse over it. Otherwise the new cursor will take effect the next time the mouse enters the element. To force the new cursor to take effect immediately whether or not the element has the mouse over it, call <b>ApplyCursor</b> method on the UIElementsCollection that this element is a member of.
		/// </para>
		/// </remarks>
		public override Cursor Cursor
		{
			get
			{
				// The size-all cursor shows only while dragging is allowed. With AllowDragging
				// False the handle falls back to the base cursor.
				if ( this.pane.SettingsResolved.AllowDragging == DefaultableBoolean.False )
					return base.Cursor;
				
				return Cursors.SizeAll;
			}
		}

		#endregion Cursor

		#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> to be used by the element. If an applicable UIRole is not resolved, the method will return null.
		/// </summary>
		/// <value>
		/// <p class="body">The default implementation of this method returns null. Derived classes should override
		/// this method to return an appropriate <see cref="UIRole"/> and return null if the appropriate
		/// UIRole instance is not resolved.
		/// </p>
		/// <p class="note"><b>Note: </b>This method is cached when establishing the <see cref="StyleProperty"/>(s) for
		/// the element. The cached value is used when
		/// resolving the properties, so that this method is not called frequently. The <see cref="UIElement.DirtyStyleProperties"/>
		/// method can be called to dirty the cached UIRole. The next time the element establishes its <see cref="StyleProperty"/>
		/// (as required when a <see cref="UIElement.Rect"/> is drawn), this method will be called. This can happen if the element's
		/// <see cref="UIElement.ElementRole"/> changes, such as when a grid row or cell is selected or activated.
		/// </p>
		/// </value>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.pane, this.isVertical ? StyleUtils.Role.DockCaptionGrabHandleVert : StyleUtils.Role.DockCaptionGrabHandleHorz);
			}
		}

		#endregion UIRole

		#region DrawForeground

		/// <summary>
		/// Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> instance to use for drawing the element.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Any style other than NoGlyph draws the same Office2003 dots.
			if (this.pane != null && this.pane.SettingsResolved.GrabHandleStyle != CaptionGrabHandleStyle.NoGlyph)
			{
				this.DrawGrabHandleStyleOffice2003(drawParams);
			}
		}

		#endregion

		#region InitAppearance

		/// <summary>
		/// Initializes an resolves an instance of <see cref="AppearanceData"/> with the appropriate appearance properties for the element.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> instance that should be initialized with or have unresolved appearance property values resolved from the element's appearance properties.</param>
		/// <param name="requestedProps">The flags for the properties requesting resolution.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.pane != null)
			{
				this.pane.SettingsResolved.ResolveCaptionGrabHandleAppearance(ref appearance, ref requestedProps);
			}
		}

		#endregion InitAppearance

		#region DrawGrabHandleStyleOffice2003

		private void DrawGrabHandleStyleOffice2003(UIElementDrawParams drawParams)
		{
			// Position is measured inside the borders, so the dots never overlap the element's
			// border.
			Rectangle bounds = this.RectInsideBorders;

			// This brush is created per paint and disposed at the end. The white brush is a shared
			// system brush and must not be disposed.
			Brush darkSquare = Infragistics.Win.Utilities.CreateSolidBrush(Office2003Colors.GrabHandleDarkSquare);
			Brush lightestSquare = System.Drawing.Brushes.White;

			// The gap is always zero here, so it leaves the starting point unchanged.
			int gap = 0;// use for additional shading

			int left = bounds.X;
			int top = bounds.Y;
			if ( this.isVertical )
			{
				top += gap;
				left += 4;
				// This is a do/while loop, so one dot is always drawn, even when the bounds are
				// too short to hold it.
				do
				{
					// The white square is offset by (1,1) and drawn first, so the dark square
					// painted over it leaves a highlight showing at the lower right. Each step
					// moves 4px: a 2px dot and a 2px space.
					drawParams.Graphics.FillRectangle(lightestSquare, left + 1, top + 1, 2, 2);
					drawParams.Graphics.FillRectangle(darkSquare, left, top, 2, 2);
					left += 4;
				}
				while ( left <= bounds.Right - 5 );
			}
			else
			{
				left += gap;
				top += 4;
				// Same pattern stepping down the handle. The inset of 4 on the cross axis centres
				// the row of dots for the default 3px extent plus padding.
				do
				{
					drawParams.Graphics.FillRectangle(lightestSquare, left + 1, top + 1, 2, 2);
					drawParams.Graphics.FillRectangle(darkSquare, left, top, 2, 2);
					top += 4;
				}
				while ( top <= bounds.Bottom - 5 );
			}

            darkSquare.Dispose();
		}

		#endregion //DrawGrabHandleStyleOffice2003
		
		#endregion Methods	
    }
}
