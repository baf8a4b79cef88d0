/*
 * Provides the scrolling child panel that an UltraTilePanel uses for its tiles of one state
 * (Normal or Large), painting through a lazily created TileContainerPanelUIElement and taking its
 * bounds from the owner panel. Between OnTileDragBegin and OnTileDragEnd it records the display
 * size at the start of the drag, and the drag-time scroll limits are measured against that size
 * rather than the live scrollbar. Its control collection sends non-tile controls added at design
 * time to the tile panel designer's AddTile method by reflection. TileContainerPanelUnsafe passes
 * scrollbar, window procedure, create-params and scroll-to-control work to an
 * AutoScrollContainerPanelUnsafeHelper, which calls back into the base implementations through
 * IAutoScrollContainerPanelUnsafe. While a drag is in progress it turns off auto-scroll and takes
 * scrollbar visibility from the owner panel.
 */
#region Using directives

using System;
using Infragistics.Win.UltraWinScrollBar;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Shared;
using System.ComponentModel.Design;
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win.Layout;

#endregion Using directives

namespace Infragistics.Win.Misc
{
	#region TileContainerPanel class

    /// <summary>
    /// Control containing all tiles of a given state within an <see cref="UltraTilePanel"/>.
    /// </summary>
    /// <remarks>
    /// <p class="body">This class will scroll all tiles of a given state within an <see cref="UltraTilePanel"/>.</p>
    /// </remarks>
	/// <seealso cref="UltraTilePanel"/>
    [Designer("Infragistics.Win.Misc.Design.TileContainerPanelDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    public class TileContainerPanel : AutoScrollContainerPanel, IUltraControlElement
    {
		#region Constants
		/// <summary>
		/// PanelName returns one of these two names; every state other than Large falls back to the
		/// normal name.
		/// </summary>
		internal const string NormalPanelName = "TileContainerNormal";
		internal const string LargePanelName = "TileContainerLarge";
		#endregion //Constants

		#region Member Variables

		/// <summary>
		/// Fixed at construction, with no setter; it decides which rectangle VerifyBounds requests
		/// from the owner and which name PanelName reports.
		/// </summary>
		private TileState containerState = TileState.Normal;
		/// <summary>
		/// Created on first use by ControlUIElement, so OnPaint and
		/// IUltraControlElement.MainUIElement share one instance.
		/// </summary>
		private TileContainerPanelUIElement controlElement;
		/// <summary>
		/// Empty outside a drag; a zero width or height makes the drag-time maximum scroll values
		/// fall back to the live scrollbar Maximum.
		/// </summary>
		private System.Drawing.Size displaySizeAtStartOfTileDrag = Size.Empty;

        /// <summary>
        /// While true, the custom control collection reroutes non-tile controls through the
        /// designer and redirects child index calls to the control's current parent.
        /// </summary>
        private bool isAddingControlAtDesignTime = false;

        /// <summary>
        /// Set only by OnTileDragBegin and cleared only by OnTileDragEnd; the subclass reads it to
        /// suspend scroll-info updates and scrollbar interception during a drag.
        /// </summary>
        private bool isInTileDragOperation = false;
        #endregion //Member Variables

        #region Constructor


		internal TileContainerPanel(UltraTilePanel panel, TileState containerState)
			: base(panel)
		{
			this.containerState = containerState;
		}
        #endregion //Constructor

        #region Base class overrides

        #region CreateControlsInstance

        /// <summary>
        /// Returns a new <see cref="ControlCollection"/> instance that can be stored in the <see cref="Control.Controls"/> property.
        /// </summary>
        /// <returns>A new collection of type <b>TileContainerPanel.TileContainerPanelControlCollection</b>.</returns>
        protected override ControlCollection CreateControlsInstance()
        {
            // Swapping in the custom collection is what lets Add, GetChildIndex and SetChildIndex
            // intercept design-time additions of controls that are not tiles.
            return new TileContainerPanelControlCollection(this);
        }
        #endregion //CreateControlsInstance

        #region DirtyOwnerElement()

		/// <summary>
		/// Invalidation goes to the owner's control element, not to this panel's own element.
		/// </summary>
		internal override void DirtyOwnerElement()
		{
			// delgate this off to the primary owner
			this.Owner.DirtyControlElement();
		} 
		#endregion //DirtyOwnerElement()

        #region ExceptionClassName
		internal override string ExceptionClassName
		{
			get { return typeof(TileContainerPanel).Name; }
		}
        #endregion ExceptionClassName
        #region OnPaint
		/// <summary>
		/// Paints the control.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The third argument is true when optimized double buffering is off for this control;
			// the alpha blend mode comes from the owning tile panel, so both panels draw the same
			// way.
			this.ControlUIElement.Draw(e.Graphics, e.ClipRectangle, !this.GetStyle(ControlStyles.OptimizedDoubleBuffer), this.OwnerTilePanel.AlphaBlendMode);

			base.OnPaint(e);
		}
        #endregion //OnPaint

		#region PanelName
		internal override string PanelName
		{
			get
			{
				// For example, a panel built with TileState.Large reports LargePanelName, and one
				// built with Normal or any other state reports NormalPanelName.
				switch(this.containerState)
				{
					case TileState.Normal:		
						return NormalPanelName;

					case TileState.Large:
						return LargePanelName;
				}

                return NormalPanelName;
			}
		}
		#endregion //PanelName
		#region SetVisibleCore

        protected override void SetVisibleCore( bool value )
		{
			// don't change the visibility while the designer is initializing
			//
			if (this.InitializingDesigner)
				return;

			// When designer initialization is in progress the base call never happens, so that
			// visibility request is dropped, not deferred.
			base.SetVisibleCore(value);
		}
		#endregion //SetVisibleCore

		#endregion //Base class overrides

		#region Properties

		#region Controls

		/// <summary>
		/// Hides the <see cref="Control.Controls"/> property for this control
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ControlCollection Controls
		{
			get
			{
				// Returns the same collection as the base property; the new declaration and
				// attributes only hide it from the property grid and from designer serialization.
				return base.Controls;
			}
		}
		#endregion //Controls

		#region ContainerState

		internal TileState ContainerState
        {
            get 
            { 
                return this.containerState; 
            }
        }
		#endregion //ContainerState

		#region ControlUIElement
		internal TileContainerPanelUIElement ControlUIElement
		{
			get
			{
				// Lazy creation means the element exists only after the first paint or
				// MainUIElement access.
				if (null == this.controlElement)
				{
					this.controlElement = new TileContainerPanelUIElement(this);
				}

				return this.controlElement;
			}
		}
		#endregion //ControlUIElement

		#region IUltraControlElement.MainUIElement
		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}
		#endregion //IUltraControlElement.MainUIElement

		#region IsAddingControlAtDesignTime

        internal bool IsAddingControlAtDesignTime
        {
            get { return this.isAddingControlAtDesignTime; }
            set { this.isAddingControlAtDesignTime = value; }
        }
		#endregion //IsAddingControlAtDesignTime

        #region IsInTileDragOperation

        /// <summary>
        /// Read-only here, so the drag begin and end methods are the only way to change the flag.
        /// </summary>
        internal bool IsInTileDragOperation { get { return this.isInTileDragOperation; } }
        #endregion IsInTileDragOperation

        #region HorizontalScrollValue
        internal virtual int HorizontalScrollValue
		{
			get
			{
				// In right-to-left layout the native value is mirrored so callers see an offset
				// measured from the logical start. With Maximum 500 and LargeChange 101, a native
				// value of 0 reads as 500 - 101 + 1 - 0 = 400.
				int scrollValue = this.HorizontalScroll.Value;

				if (this.RightToLeft == RightToLeft.Yes)
					return this.HorizontalScroll.Maximum - this.HorizontalScroll.LargeChange + 1 - scrollValue;

				return scrollValue;
			}
			set
			{
				// The comparison uses logical values, so a redundant assignment is skipped before
				// the setter applies the same mirroring formula.
				if (this.HorizontalScrollValue == value)
					return;

				if (this.RightToLeft == RightToLeft.Yes)
					value = this.HorizontalScroll.Maximum - this.HorizontalScroll.LargeChange + 1 - value;

				this.HorizontalScroll.Value = value;
			}
		}
		#endregion //HorizontalScrollValue

		#region MaximumHorizontalScrollValueDuringTileDrag
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal virtual int MaximumHorizontalScrollValueDuringTileDrag
		{
			get
			{
				// The limit uses the width captured at drag start, so it does not grow while the
				// scrollable area is temporarily enlarged during the drag.
				int max = this.displaySizeAtStartOfTileDrag.Width;

				if (max == 0)
					max = this.HorizontalScroll.Maximum;

				// For example, a captured width of 800 and LargeChange 300 give 500; the clamp
				// keeps the result in the range 0 to max, so a LargeChange larger than max yields
				// 0.
				int absMax = max - this.HorizontalScroll.LargeChange + 1 - 1;

				return Math.Max(0, Math.Min(absMax, max));
			}
		}
		#endregion //MaximumHorizontalScrollValueDuringTileDrag

		#region MaximumVerticalScrollValueDuringTileDrag
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal virtual int MaximumVerticalScrollValueDuringTileDrag
		{
			get
			{
				// Same calculation as the horizontal limit, using the captured height and the
				// vertical scrollbar's LargeChange.
				int max = this.displaySizeAtStartOfTileDrag.Height;

				if (max == 0)
					max = this.VerticalScroll.Maximum;

				int absMax = max - this.VerticalScroll.LargeChange + 1 - 1;

				return Math.Max(0, Math.Min(absMax, max));
			}
		}
		#endregion //MaximumVerticalScrollValueDuringTileDrag

		#region OwnerTilePanel
		internal UltraTilePanel OwnerTilePanel
		{
			// The cast throws InvalidCastException if the owner's control is not an
			// UltraTilePanel, so these panels are only meant to be owned by one.
			get { return (UltraTilePanel)this.Owner.Control; }
		}
		#endregion //OwnerTilePanel

		#region VerticalScrollValue
		internal virtual int VerticalScrollValue
		{
			// Unlike HorizontalScrollValue, no right-to-left mirroring is applied vertically.
			get { return this.VerticalScroll.Value; }
			set { this.VerticalScroll.Value = value; }
		}
		#endregion //VerticalScrollValue

		#endregion //Properties

		#region Methods

		#region InternalAdjustFormScrollbars

		internal void InternalAdjustFormScrollbars(bool enable)
		{
			// Gives internal callers access to the protected AdjustFormScrollbars; in the subclass
			// that call reaches the unsafe helper.
			this.AdjustFormScrollbars(enable);
		} 
		#endregion //InternalAdjustFormScrollbars

        #region OnTileDragBegin

        internal virtual void OnTileDragBegin()
		{
			this.isInTileDragOperation = true;

			// Captures the current display size so the drag-time maximum scroll values stay stable
			// for the whole drag.
			this.displaySizeAtStartOfTileDrag = this.DisplayRectangle.Size;
		}	
		#endregion //OnTileDragBegin

        #region OnTileDragEnd

        internal void OnTileDragEnd()
		{
			this.isInTileDragOperation = false;

			// Resetting to Empty brings back the fallback to the live scrollbar Maximum.
			this.displaySizeAtStartOfTileDrag = Size.Empty;
		}	
		#endregion //OnTileDragEnd

        #region VerifyBounds

		internal void VerifyBounds()
		{
			// The owner computes the rectangle for this panel's state, so calling this after the
			// owner's layout changes moves the panel to match.
			Rectangle newBounds = this.OwnerTilePanel.GetContainerClientRectangle(this.ContainerState);

			this.InternalSetBounds(newBounds);
		}
		#endregion //VerifyBounds

		#endregion //Methods

		#region TileContainerPanelControlCollection class

		private class TileContainerPanelControlCollection : ControlCollection
        {
            private TileContainerPanel tileContainerPanel;

            public TileContainerPanelControlCollection(TileContainerPanel tileContainerPanel)
                : base(tileContainerPanel)
            {
                this.tileContainerPanel = tileContainerPanel;
            }

            /// <summary>
            /// If the designer's AddTile returns null nothing is added. If the type, method or
            /// invoke fails, the exception is swallowed and the original control is added
            /// unchanged.
            /// </summary>
            public override void Add(Control value)
            {
                // At design-time controls that are not tiles are passed to the
                // tile panel's designer, which returns the control to add in
                // their place.
                //
                if (this.tileContainerPanel.IsAddingControlAtDesignTime &&
                    !(value is UltraTile))
                {
                    IDesignerHost host = (IDesignerHost)tileContainerPanel.Site.GetService(typeof(IDesignerHost));

                    if (host != null)
                    {
                        IDesigner designer = host.GetDesigner(this.tileContainerPanel.OwnerTilePanel);

                        if (designer != null)
                        {
                            try
                            {
                                // Type.GetType returns null when the type cannot be resolved, and
                                // in that case the original control is added as is.
                                Type designerType = Type.GetType("Infragistics.Win.Misc.Design.UltraTilePanelDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb");

                                if (designerType != null)
                                {
                                    MethodInfo mi = designerType.GetMethod("AddTile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                                        null,
                                        new Type[] { typeof(Control) },
                                        new ParameterModifier[] { });

                                    if (mi != null)
                                    {
                                        // The control returned by the designer replaces the one
                                        // being added, so base.Add receives that control instead.
                                        value = (Control)mi.Invoke(designer, new object[] { value });

                                        if (value == null)
                                            return;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                base.Add(value);

                // At design time a newly added tile is scrolled into view so it is visible on the
                // design surface.
                if (this.tileContainerPanel.DesignMode && value is UltraTile)
                    this.tileContainerPanel.ScrollControlIntoView(value);
            }

            public override int GetChildIndex(Control child, bool throwException)
            {
                // While a control that is not a tile is being added at design-time,
                // its index is taken from the collection of its current parent.
                //
                if (this.tileContainerPanel.IsAddingControlAtDesignTime &&
                    !(child is UltraTile))
                {
                    return child.Parent.Controls.GetChildIndex(child, throwException);
                }

                return base.GetChildIndex(child, throwException);
            }

            public override void SetChildIndex(Control child, int newIndex)
            {
                // Matches GetChildIndex: during a design-time add of a non-tile control the index
                // change goes to the parent's collection, and this collection is left alone.
                if (this.tileContainerPanel.IsAddingControlAtDesignTime &&
                    !(child is UltraTile))
                {
                    child.Parent.Controls.SetChildIndex(child, newIndex);
                    return;
                }

                base.SetChildIndex(child, newIndex);
            }
        }
		#endregion //TileContainerPanelControlCollection class
	}
	#endregion //TileContainerPanel class

	#region Unsafe

	/// <summary>
	/// Routes scrolling, the window procedure, create params and scroll-to-control through
	/// AutoScrollContainerPanelUnsafeHelper. The explicit IAutoScrollContainerPanelUnsafe members
	/// give the helper the base behavior without re-entering these overrides.
	/// </summary>
	internal class TileContainerPanelUnsafe : TileContainerPanel, IAutoScrollContainerPanelUnsafe
	{
		#region Constants

		/// <summary>
		/// Win32 message and SetWindowPos flag values used by OnTileDragBegin to suspend redraw and
		/// refresh the window frame.
		/// </summary>
		private const int WM_SETREDRAW = 0x000B;

		private const int SWP_NOSIZE = 0x0001;
		private const int SWP_NOMOVE = 0x0002;
		private const int SWP_NOZORDER = 0x0004;
		private const int SWP_NOREDRAW = 0x0008;
		private const int SWP_NOACTIVATE = 0x0010;
		private const int SWP_FRAMECHANGED = 0x0020;
		private const int SWP_NOOWNERZORDER = 0x0200;
		private const int SWP_NOSENDCHANGING = 0x0400;

		#endregion //Constants

		#region Member Variables

		/// <summary>
		/// Created on first access by UnsafeHelper, with this panel passed both as the control and
		/// as the callback interface.
		/// </summary>
		private AutoScrollContainerPanelUnsafeHelper unsafeHelper;

		#endregion //Member Variables

		#region Constructor

		internal TileContainerPanelUnsafe(UltraTilePanel panel, TileState containerState)
			: base(panel, containerState)
		{
		}
		#endregion //Constructor

		#region Methods
		#region AdjustFormScrollbars
		protected override void AdjustFormScrollbars(bool enable)
		{
			this.UnsafeHelper.AdjustFormScrollbars(enable);			
		}
		#endregion //AdjustFormScrollbars

		#region ShouldUpdateScrollInfo
		/// <summary>
		/// Returns false during a drag so scroll information from the temporarily enlarged area is
		/// not applied.
		/// </summary>
		internal override bool ShouldUpdateScrollInfo
		{
			get
			{
				// don't want to update these changes
				if (this.IsInTileDragOperation)
					return false;

				return base.ShouldUpdateScrollInfo;
			}
		}
		#endregion //ShouldUpdateScrollInfo
		#endregion //Methods

		#region Properties

		#region CreateParams
		protected override CreateParams CreateParams
		{
			get 
			{ 
				CreateParams cp = base.CreateParams;

				// The helper edits the window creation parameters before the handle is created.
				this.UnsafeHelper.UpdateCreateParams(cp);

				return cp; 
			}
		} 
		#endregion //CreateParams

		#region HorizontalScrollValue
		internal override int HorizontalScrollValue
		{
			get
			{
				// Reads the helper-managed scrollbar info directly, with no right-to-left
				// mirroring; the value is 0 when there is no info, and the setter does nothing in
				// that case.
				ScrollBarInfo sbInfo = this.GetHorizontalScrollbarInfo();

				if (null == sbInfo)
					return 0;

				return sbInfo.Value;
			}
			set
			{
				ScrollBarInfo sbInfo = this.GetHorizontalScrollbarInfo();

				if (null == sbInfo)
					return;

				sbInfo.Value = value;
			}
		}
		#endregion //HorizontalScrollValue

		#region InitializeScrollInfo
		internal override void InitializeScrollInfo(bool vertical, ScrollBarInfo scrollBarInfo)
		{
			UnsafeHelper.InitializeScrollInfo(vertical, scrollBarInfo);
		} 
		#endregion //InitializeScrollInfo

		#region ShouldInterceptAdjustFormScrollbars
		internal override bool ShouldInterceptAdjustFormScrollbars
		{
			get
			{
				// don't want to do this while we're dragging
				if (this.IsInTileDragOperation)
					return false;

				// Outside a drag the base decision applies; during a drag interception is turned
				// off.
				return base.ShouldInterceptAdjustFormScrollbars;
			}
		}
		#endregion //ShouldInterceptAdjustFormScrollbars

		#region IsFullTrust

		internal override bool IsFullTrust
		{
			get
			{
				// the unsafe scroll container panel calls native window methods
				return true;

			}
		}

		#endregion //IsFullTrust

		#region IsHorizontalScrollbarVisible
		internal override bool IsHorizontalScrollbarVisible
		{
			get
			{
				// During a drag, our ScrollBarInfo is affected by the temporarily expanded bounds of the 
				// scrollable area so we need to get this information from the ultra tile panel.
				//
				if (!this.IsInTileDragOperation)
					return base.IsHorizontalScrollbarVisible;

				// During a drag, horizontal visibility comes from hasHiddenTiles and vertical
				// visibility from hasVisibleSmallTiles, both computed by the owner for this
				// panel's state.
				bool hasHiddenTiles, hasVisibleSmallTiles;
				this.OwnerTilePanel.AreScrollBarsVisible(this.ContainerState, out hasHiddenTiles, out hasVisibleSmallTiles);

				return hasHiddenTiles;
			}
		} 
		#endregion //IsHorizontalScrollbarVisible
		
		#region IsVerticalScrollbarVisible
		internal override bool IsVerticalScrollbarVisible
		{
			get
			{
				// During a drag, our ScrollBarInfo is affected by the temporarily expanded bounds of the 
				// scrollable area so we need to get this information from the ultra tile panel.
				//
				if (!this.IsInTileDragOperation)
					return base.IsVerticalScrollbarVisible;

				bool hasHiddenTiles, hasVisibleSmallTiles;
				this.OwnerTilePanel.AreScrollBarsVisible(this.ContainerState, out hasHiddenTiles, out hasVisibleSmallTiles);

				return hasVisibleSmallTiles;
			}
		} 
		#endregion //IsVerticalScrollbarVisible

		#region MaximumHorizontalScrollValueDuringTileDrag

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override int MaximumHorizontalScrollValueDuringTileDrag
		{
			get
			{
				ScrollBarInfo sbInfo = this.GetHorizontalScrollbarInfo();

				// With no scrollbar info, the captured-display-size calculation of the base class
				// is used; otherwise the limit is one less than the info's MaximumDragValue.
				if (null == sbInfo)
					return base.MaximumHorizontalScrollValueDuringTileDrag;

				return sbInfo.MaximumDragValue - 1;
			}
		}
		#endregion //MaximumHorizontalScrollValueDuringTileDrag

		#region MaximumVerticalScrollValueDuringTileDrag

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal override int MaximumVerticalScrollValueDuringTileDrag
		{
			get
			{
				ScrollBarInfo sbInfo = this.GetVerticalScrollbarInfo();

				if (null == sbInfo)
					return base.MaximumVerticalScrollValueDuringTileDrag;

				return sbInfo.MaximumDragValue - 1;
			}
		}
		#endregion //MaximumVerticalScrollValueDuringTileDrag

		#region UnsafeHelper
		private AutoScrollContainerPanelUnsafeHelper UnsafeHelper
		{
			get
			{
				if (null == this.unsafeHelper)
				{
					// The panel is passed twice: once as the control and once as the
					// IAutoScrollContainerPanelUnsafe that the helper calls back into.
					this.unsafeHelper = new AutoScrollContainerPanelUnsafeHelper(this, this);
				}

				return unsafeHelper;
			}
		}
		#endregion //UnsafeHelper

		#region VerticalScrollValue
		internal override int VerticalScrollValue
		{
			get
			{
				ScrollBarInfo sbInfo = this.GetVerticalScrollbarInfo();

				if (null == sbInfo)
					return 0;

				return sbInfo.Value;
			}
			set
			{
				ScrollBarInfo sbInfo = this.GetVerticalScrollbarInfo();

				if (null == sbInfo)
					return;

				sbInfo.Value = value;
			}
		}
		#endregion //VerticalScrollValue

		#endregion //Properties

		#region Methods

		#region OnTileDragBegin
		internal override void OnTileDragBegin()
		{
			// Called first so the drag flag and display size are already set before auto-scroll is
			// turned off, and the drag-aware overrides see the drag as started.
			base.OnTileDragBegin();

			try
			{
				// temporarily turn off redraw to the control
				NativeWindowMethods.SendMessage(this.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);

				// AutoScrollPosition reads back as negative offsets but is set with positive ones,
				// hence the negation. A panel scrolled 120 pixels down reads (0, -120) and is
				// restored with (0, 120).
				Point orgAutoScrollPos = this.AutoScrollPosition;

				// turn off scrolling while keeping the current scroll position
				this.InternalSetAutoScroll(false);
				// This runs inside the try, so the finally block still refreshes the frame and
				// turns redraw back on even if restoring the position throws.
				this.AutoScrollPosition = new Point(-orgAutoScrollPos.X, -orgAutoScrollPos.Y);
			}
			finally
			{
				// update the frame of the control to ensure the scrollbars are removed
				NativeWindowMethods.SetWindowPos(this.Handle.ToInt32(), 0, 0, 0, 0, 0, SWP_FRAMECHANGED
					| SWP_NOMOVE 
					| SWP_NOSIZE 
					| SWP_NOZORDER 
					| SWP_NOREDRAW
					| SWP_NOACTIVATE
					| SWP_NOOWNERZORDER
					| SWP_NOSENDCHANGING);

				// reenable redraw
				NativeWindowMethods.SendMessage(this.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);

				// invalidate the entire control to redraw it
				this.UnsafeHelper.RedrawWindow();
			}
		} 
		#endregion //OnTileDragBegin

		#region ScrollToControl
		protected override Point ScrollToControl(Control activeControl)
		{
			return this.UnsafeHelper.ScrollToControl(activeControl);
		}
		#endregion //ScrollToControl

		#region UpdateScrollInfo
		internal override void UpdateScrollInfo(ScrollEventArgs e, bool vertical, ScrollBarInfo scrollBarInfo)
		{
			// After the helper updates the scroll info, the tiles are laid out again for the new
			// offset; the glyph flag is restored in the finally block even if layout throws.
			this.UnsafeHelper.UpdateScrollInfo(e, vertical, scrollBarInfo);
			
			// suppress the dirtying of designer glyphs while the tiles are laid out
			bool origPreventDirtyOfDesignerGlyphs = this.OwnerTilePanel.PreventDirtyOfDesignerGlyphs;
			try
			{
				this.OwnerTilePanel.PreventDirtyOfDesignerGlyphs = true;
				this.OwnerTilePanel.LayoutTiles();
			}
			finally
			{
				this.OwnerTilePanel.PreventDirtyOfDesignerGlyphs = origPreventDirtyOfDesignerGlyphs;
			}
		}
		#endregion //UpdateScrollInfo

		#region WndProc

		protected override void WndProc(ref Message m)
		{
			// Every message goes to the helper, which can pass it on to the base procedure through
			// InternalWndProc.
			this.UnsafeHelper.WndProc(ref m);
		} 
		#endregion //WndProc

		#region IAutoScrollContainerPanelUnsafe

		void IAutoScrollContainerPanelUnsafe.InternalAdjustFormScrollbars(bool enable)
		{
			// A base call skips this class's overrides, so a helper that calls these members gets
			// the default behavior instead of looping back into itself.
			base.AdjustFormScrollbars(enable);
		}

		Point IAutoScrollContainerPanelUnsafe.InternalScrollToControl(Control activeControl)
		{
			return base.ScrollToControl(activeControl);
		}

		void IAutoScrollContainerPanelUnsafe.InternalWndProc(ref Message m)
		{
			base.WndProc(ref m);
		}


		#endregion //IAutoScrollContainerPanelUnsafe

		#endregion //Methods
	}

	#endregion //Unsafe
}
