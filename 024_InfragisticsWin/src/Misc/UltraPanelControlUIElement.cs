using System;
using System.Drawing;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Misc.CommonControls;

namespace Infragistics.Win.Misc
{
	#region UltraPanelControlUIElement

	/// <summary>
	/// The UI element that represents the autoscrolling control on the UltraPanel.
	/// </summary>
	public class UltraPanelControlUIElement : AutoScrollControlUIElement
	{
		#region Constructor

        private UltraPanel panel;

        private bool wasShowingHorizontalScrollbarOnLastPosition;
        private bool wasShowingVerticalScrollbarOnLastPosition;

		/// <summary>
		/// Creates an instance of <b>UltraPanelControlUIElement</b>
		/// </summary>
		public UltraPanelControlUIElement( UltraPanel panel ) : base( panel, panel )
		{
			if ( panel == null )
				throw new System.ArgumentNullException( "panel" );
			
			this.panel = panel;
		}

		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// The border style that should be used to draw a border around the 
		/// element. Default implementation always returns <b>UIElementBorderStyle.None</b>
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.panel.BorderStyleResolved;
			}
		}

        #region InitAppearance

		/// <summary>
		/// Initializes the <see cref="AppearanceData"/> with values from this UIElement.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> that should be initialized.</param>
		/// <param name="requestedProps">The properties that should be initialized. </param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The request is split by a fixed flag mask: only masked properties are resolved from
			// the panel, the rest are restored afterward for the base to resolve.
			AppearancePropFlags filteredImageTaskAppearanceProps = requestedProps & unchecked( (AppearancePropFlags)(~ 69793480708L) );
            requestedProps = requestedProps & (AppearancePropFlags)69793480708L;
			
			this.panel.ResolveAppearance( ref appearance, ref requestedProps );

			requestedProps = requestedProps | filteredImageTaskAppearanceProps;

			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion

		#region PositionChildElements

		/// <summary>
		/// Performs the actual task of positioning the elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// Old children are detached so PositionScrollBars can reuse them; whatever is left in
			// tmpElements is disposed in finally.
			UIElementsCollection tmpElements = this.childElementsCollection;
			this.childElementsCollection = null;

			UltraPanelClientArea clientArea = this.panel.ClientArea;
			Rectangle clientAreaBounds = this.RectInsideBorders;
                
			// May be null when no look was allocated; the static size methods below take that
			// case.
			ScrollBarLook resolvedScrollBarLook = panel.GetScrollBarLookIfAllocated( );
				
			// If CustomScrollBars are off, then its okay, because the bar sizes
			// will not be used.
			int hScrollbarSize = ScrollBarLook.GetHorizontalScrollBarHeightResolved( 
				resolvedScrollBarLook, panel.ComponentRole );
			int vScrollbarSize = ScrollBarLook.GetVerticalScrollBarWidthResolved( 
				resolvedScrollBarLook, panel.ComponentRole );

			// Without custom scroll bars the client area fills the space inside the borders and no
			// scroll bar elements are kept.
			if ( !panel.ShouldDisplayCustomScrollbars )
			{
				clientArea.InternalSetSize( clientAreaBounds.Size );
				return;
			}

			bool preventDirtyOfControlElementOld = panel.PreventDirtyOfControlElement;
			try
			{
				// Resizing the client area below would otherwise dirty this element while it is
				// being positioned; the previous value is restored in finally.
				panel.PreventDirtyOfControlElement = true;
					
				Size clientAreaSize = clientAreaBounds.Size;

				// Starts from the previous pass's scroll bar state to cut iterations. Example:
				// 200x150 inside borders with only the horizontal bar shown before and height 17
				// starts at 200x133.
				if ( wasShowingHorizontalScrollbarOnLastPosition ) 
					clientAreaSize.Height -= hScrollbarSize;

				if ( wasShowingVerticalScrollbarOnLastPosition ) 
					clientAreaSize.Width -= vScrollbarSize;

				bool wasOldShowingHScrollbar = wasShowingHorizontalScrollbarOnLastPosition;
				bool wasOldShowingVScrollbar = wasShowingVerticalScrollbarOnLastPosition;

				bool newIsShowingHScrollbar;
				bool newIsShowingVScrollbar;

				// Showing one bar shrinks the area, which can make the other bar needed, so
				// resizing repeats until neither visibility changes. Termination relies on the
				// client area's visibility settling.
				while ( true )
				{
					clientArea.InternalSetSize( clientAreaSize );

					newIsShowingHScrollbar = clientArea.IsHorizontalScrollbarVisible;
					newIsShowingVScrollbar = clientArea.IsVerticalScrollbarVisible;

					ScrollBarChangeType horizontalChange = 
						GetChangeType( wasOldShowingHScrollbar, newIsShowingHScrollbar );
					ScrollBarChangeType verticalChange = 
						GetChangeType( wasOldShowingVScrollbar, newIsShowingVScrollbar );

					// If no change, we are done.
					//
					if ( horizontalChange == ScrollBarChangeType.NoChange 
						&& verticalChange == ScrollBarChangeType.NoChange )
						break;

					switch ( horizontalChange )
					{
						case ScrollBarChangeType.AddScrollBar:
							// Subtracted from height because a horizontal bar sits along the
							// bottom; a vertical bar takes width.
							clientAreaSize.Height -= hScrollbarSize;
							break;

						case ScrollBarChangeType.RemoveScrollBar:
							clientAreaSize.Height += hScrollbarSize;
							break;
					}

					switch ( verticalChange )
					{
						case ScrollBarChangeType.AddScrollBar:
							clientAreaSize.Width -= vScrollbarSize;
							break;

						case ScrollBarChangeType.RemoveScrollBar:
							clientAreaSize.Width += vScrollbarSize;
							break;
					}
						
					wasOldShowingHScrollbar = newIsShowingHScrollbar;
					wasOldShowingVScrollbar = newIsShowingVScrollbar;
				}
					
				// Remember the scrollbar state and position the scroll bars.
				//
				this.wasShowingHorizontalScrollbarOnLastPosition = newIsShowingHScrollbar;
				this.wasShowingVerticalScrollbarOnLastPosition = newIsShowingVScrollbar;

				// Bounds are passed by ref; the location used next is the adjusted client
				// rectangle.
				this.PositionScrollBars( clientArea,
					ref clientAreaBounds,
					this.wasShowingVerticalScrollbarOnLastPosition,
					this.wasShowingHorizontalScrollbarOnLastPosition,
					tmpElements );

				clientArea.InternalSetLocation( clientAreaBounds.Location );
			}
			finally
			{
				panel.PreventDirtyOfControlElement = preventDirtyOfControlElementOld;							   

				if( tmpElements != null )
				{
					// Entries may be null; only elements not reused by PositionScrollBars remain
					// here to dispose.
					for ( int i = 0; i < tmpElements.Count; i++ )
					{
						UIElement e = tmpElements[ i ];
						if ( null != e )
							e.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// An enumeration used to indicate what type of change when
		/// comparing before and after values.
		/// </summary>
		private enum ScrollBarChangeType
		{
			/// <summary>
			/// Add a scroll bar.
			/// </summary>
			AddScrollBar,

			/// <summary>
			/// Remove a scroll bar.
			/// </summary>
			RemoveScrollBar,

			/// <summary>
			/// No change.
			/// </summary>
			NoChange,
		}

		/// <summary>
		/// Returns type of change.
		/// </summary>
		/// <param name="wasScrollBarVisible"></param>
		/// <param name="isScrollBarVisible"></param>
		/// <returns>One of the enumeration indicating the type of change.</returns>
		private static ScrollBarChangeType GetChangeType( bool wasScrollBarVisible, bool isScrollBarVisible )
		{
			// Compares visibility before and after one resize pass; equal values need no size
			// change.
			if ( wasScrollBarVisible == isScrollBarVisible )
				return ScrollBarChangeType.NoChange;
			else if ( ! isScrollBarVisible )
				return ScrollBarChangeType.RemoveScrollBar;
			else
				return ScrollBarChangeType.AddScrollBar;
		}
		#endregion // PositionChildElements

		#endregion // Base Class Overrides
	}
	#endregion // UltraPanelControlUIElement
}
