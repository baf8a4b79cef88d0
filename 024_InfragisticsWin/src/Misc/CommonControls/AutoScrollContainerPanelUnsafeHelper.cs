#region Using directives

using System;
using System.Windows.Forms;

using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win.UltraWinScrollBar;
using System.Runtime.InteropServices;
using Infragistics.Win.AppStyling;

#endregion //Using directives

namespace Infragistics.Win.Misc.CommonControls
{
	#region AutoScrollContainerPanelUnsafeHelper Class

	/// <summary>
	/// Routes the panel's scrolling and non-client messages so the native scrollbars stay hidden
	/// while the panel draws its own scrollbar elements from the native scroll info.
	/// </summary>
	internal class AutoScrollContainerPanelUnsafeHelper
	{
		private bool isAdjustingScrollInfo;
		private AutoScrollContainerPanel panel;
		private IAutoScrollContainerPanelUnsafe panelUnsafe;

		public AutoScrollContainerPanelUnsafeHelper( AutoScrollContainerPanel panel, IAutoScrollContainerPanelUnsafe panelUnsafe )
		{
			this.panel = panel;
			this.panelUnsafe = panelUnsafe;
		}

		internal void AdjustFormScrollbars(bool enable)
		{
			if (!panel.ShouldInterceptAdjustFormScrollbars)
			{
				this.panelUnsafe.InternalAdjustFormScrollbars(enable);

				// Call FixupScrollbars which will fixup the scrollbar visibility. Since we don't want
				// to duplicate effort below and since this is the simple case just call FixupScrollbars
				// and return.
				this.FixupScrollbars();

				return;
			}

			this.panel.Owner.DirtyControlElement( );
			
			// Change in design and visibility.
			if ( ! panel.InternalDesignMode && panel.Visible )
                            NativeWindowMethods.SendMessage(panel.Handle, NativeWindowMethods.WM_SETREDRAW, System.IntPtr.Zero, System.IntPtr.Zero);

			// Saved so a nested call restores the outer value and does not re-run the final
			// SetWindowPos and redraw step.
			bool oldFlag = this.isAdjustingScrollInfo;

			// Use a try/finally to restore the flag we use in case an exception is thrown,
			// which is very unlikely.
			try
			{
				this.isAdjustingScrollInfo = true;
				this.panelUnsafe.InternalAdjustFormScrollbars(enable);
				
				// Call FixupScrollbars which will fixup the scrollbar visibility.
				this.FixupScrollbars();

				// Must come after the base adjustment and FixupScrollbars, since either may turn
				// native scrollbars back on; hiding them last keeps only the drawn scrollbars
				// visible.
				NativeWindowMethods.ShowScrollBar(panel.Handle, NativeWindowMethods.SB_BOTH, false);
			}
			finally
			{
				this.isAdjustingScrollInfo = oldFlag;
			}

			// Let the panel know that the window position changed
			// because non-client area may have changed.
			// Even though the panel has requested it, the buffer doesn't need
			// to be disposed and repainted since this is only a scrollbar change.
			// However, the panel should be laid out with its children which
			// we can request here.
			//
			// Do this only if we didn't come here because of a nested call.
			if ( ! oldFlag && ! panel.InternalDesignMode )
			{
                                // Zero position and size with these flags only makes the window
                                // recompute its frame, so the non-client area changed by the
                                // scrollbar update is applied without moving the panel.
                                NativeWindowMethods.SetWindowPos(panel.Handle.ToInt32(), 0, 0, 0, 0, 0, 0x063F);
				if ( panel.Visible )
				{
                                    // Undoes the WM_SETREDRAW off sent above; only done when
                                    // visible, matching the condition that turned redraw off in
                                    // the non-design case.
                                    NativeWindowMethods.SendMessage(panel.Handle, NativeWindowMethods.WM_SETREDRAW, new System.IntPtr(1), System.IntPtr.Zero);
					RedrawWindow( );
				}
			}
		}

		/// <summary>
		/// Reads the native scroll range, page and position of one axis into the drawn scrollbar's
		/// info.
		/// </summary>
		internal void InitializeScrollInfo( bool vertical, ScrollBarInfo scrollBarInfo )
		{
            this.InitializeScrollInfo(vertical, scrollBarInfo, true);
	    }

        private void InitializeScrollInfo(bool vertical, ScrollBarInfo scrollBarInfo, bool allowRecursion)
        {
            if (!this.panel.IsHandleCreated)
                return;

            bool scrollbarVisible;
            if (vertical)
                scrollbarVisible = this.panel.IsVerticalScrollbarVisible;
            else
                scrollbarVisible = this.panel.IsHorizontalScrollbarVisible;

            if (!scrollbarVisible)
            {
                // A hidden scrollbar is reported as a 0..0 range.
                scrollBarInfo.Minimum = scrollBarInfo.Maximum = 0;
                return;
            }

            NativeWindowMethods.SCROLLINFO si = new NativeWindowMethods.SCROLLINFO();
            si.cbSize = Marshal.SizeOf(typeof(NativeWindowMethods.SCROLLINFO));
            // 0x10 requests the tracking position as well.
            si.fMask = (
                NativeWindowMethods.SIF_RANGE |
                NativeWindowMethods.SIF_PAGE |
                NativeWindowMethods.SIF_POS |
                0x10);

            int bar = vertical ? NativeWindowMethods.SB_VERT : NativeWindowMethods.SB_HORZ;
            NativeWindowMethods.GetScrollInfo(this.panel.Handle, bar, ref si);

            // Don't set the Minimum and Maximum properties if the thumb is in drag mode because
            // otherwise it will cause the thumb to jump around as we scroll.
            if (false == scrollBarInfo.IsThumbInDrag)
            {
                scrollBarInfo.Minimum = si.nMin;
                scrollBarInfo.Maximum = si.nMax;

                // Set the value because that can also cause the thumb to jump around.
                scrollBarInfo.Value = si.nPos;

                // SCROLLINFO.nPage is how much the window displays. PageSize
                // property should also be the same. So, use nPage for it.
                scrollBarInfo.LargeChange = si.nPage;
            }

            // A 0..0 range after reading means the native info was not set up yet; one forced
            // adjustment and one re-read follow, and passing false stops this from recursing
            // again.
            if (allowRecursion && scrollBarInfo.Minimum == 0 && scrollBarInfo.Maximum == 0)
            {
                // The scroll bar info is not yet initialized. Force the control to
                // check its visible scroll bars. Pass in true to force a re-scan
                // even when we are not in autoscroll mode.
                this.AdjustFormScrollbars(true);
                this.InitializeScrollInfo(vertical, scrollBarInfo, false);

                return;
            }

            scrollBarInfo.Enabled = vertical ?
                this.panel.VerticalScroll.Enabled :
                this.panel.HorizontalScroll.Enabled;

            // The scroll type is required by the right-to-left helper but its flipped value is
            // thrown away here; only the mirrored value is used.
            ScrollEventType scrollType = ScrollEventType.EndScroll;
            int value = scrollBarInfo.Value;
            if (!scrollBarInfo.IsThumbInDrag)
                AdjustInfoForRightToLeftScrolling(vertical, scrollBarInfo, ref value, ref scrollType);
            scrollBarInfo.Value = value;
        }

		internal void RedrawWindow( )
		{
                    // Repaints the frame, the client and all children at once, so the drawn
                    // scrollbars and content update together.
                    NativeWindowMethods.RedrawWindow(this.panel.Handle,System.IntPtr.Zero,System.IntPtr.Zero, NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_INVALIDATE | NativeWindowMethods.RDW_FRAME | NativeWindowMethods.RDW_ALLCHILDREN| NativeWindowMethods.RDW_UPDATENOW | 0x0002);
		}


		internal Point ScrollToControl(Control activeControl)
		{
			this.panel.Owner.DirtyControlElement( );
			return this.panelUnsafe.InternalScrollToControl(activeControl);
		}



		internal void UpdateCreateParams(CreateParams cp)
		{
			cp.Style = this.UpdateStyle(cp.Style);
		}

		/// <summary>
		/// Turns a scroll event from the drawn scrollbar into a native WM_HSCROLL or WM_VSCROLL
		/// message, then reads the resulting position back into the event.
		/// </summary>
		internal void UpdateScrollInfo( ScrollEventArgs e, bool vertical, ScrollBarInfo scrollBarInfo )
		{
			if (!this.panel.IsHandleCreated)
                return;

			// Let the base Control class handle the raw windows messages.
			int msg = vertical ? NativeWindowMethods.WM_VSCROLL : NativeWindowMethods.WM_HSCROLL;
			int newValue = e.NewValue;
			ScrollEventType scrollType = e.Type;
			// Right-to-left horizontal scrolling is mirrored before it goes to the native window,
			// whose positions run left to right.
			this.AdjustInfoForRightToLeftScrolling(vertical, scrollBarInfo, ref newValue, ref scrollType);
			// The position goes in the high word and the scroll type in the low word, e.g.
			// position 40 with ThumbTrack (5) gives 0x00280005; unchecked because positions of
			// 32768 or more set the sign bit.
			int wParam = unchecked((newValue << 16) | (int)scrollType);

			// The scroll messages do not actually do anything in the form or control's proc.
			// We needed these messages to trigger events so that the WinTree could respond
			// to them.
			//
			// The WinTree will simply change the position of the scroll bar to adjust.
			// It does not actually do the work of moving the scroll area itself (since
			// it's minimal to do).
			//
			// So, when we process these messages, first set the other part of the scroll
			// bar, then call the base Control's proc.
			//
			// For thumbtrack events, we need to set the position of the scroll bar since the
			// base isn't going to do it now.
            if (e.Type == ScrollEventType.ThumbPosition || e.Type == ScrollEventType.ThumbTrack)
            {
                int bar = vertical ? NativeWindowMethods.SB_VERT : NativeWindowMethods.SB_HORZ;
                NativeWindowMethods.SCROLLINFO si = new NativeWindowMethods.SCROLLINFO();
                si.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(si);
				si.fMask = NativeWindowMethods.SIF_POS;
                si.nPos = newValue;
                // Thumb messages carry the position only in wParam, so it is written into the
                // native scroll info first for the base handler to act on.
                NativeWindowMethods.SetScrollInfo(this.panel.Handle, bar, ref si, false);
            }

            NativeWindowMethods.SendMessage(this.panel.Handle, msg, new System.IntPtr(wParam), System.IntPtr.Zero);

			// For thumbtrack events, we don't want to get the new position because
			// it'll mess up the tracking movements since this will go down on events
			// too fast.
            if (e.Type != ScrollEventType.ThumbTrack)
            {
                this.InitializeScrollInfo(vertical, scrollBarInfo);
                e.NewValue = scrollBarInfo.Value;
            }
        }

		/// <summary>
		/// Messages the helpers do not claim fall through to the panel's own procedure.
		/// </summary>
		internal void WndProc(ref Message m)
		{
			bool handled = false;
			switch ( m.Msg )
			{
				case NativeWindowMethods.WM_HSCROLL:
					handled = this.WmHScroll( ref m );
					break;
				case NativeWindowMethods.WM_MOUSEWHEEL:
					handled = this.WmMouseWheel( ref m );
					break;
				case NativeWindowMethods.WM_STYLECHANGING:
					handled = this.WmStyleChanging( ref m );
					break;
				case NativeWindowMethods.WM_NCCALCSIZE :
					handled = this.WmNCCalcSize( ref m );
					break;
				case NativeWindowMethods.WM_NCPAINT:
					handled = this.WmNCPaint( ref m );
					break;
				case NativeWindowMethods.WM_VSCROLL:
					handled = this.WmVScroll( ref m );
					break;
			}
			if ( ! handled )
				this.panelUnsafe.InternalWndProc( ref m );
		}

		/// <summary>
		/// Mirrors a horizontal position in right-to-left layout, e.g. min 0 and max drag value 100
		/// turn 30 into 70, and swaps the direction of the step scroll types so they move the right
		/// way.
		/// </summary>
		private void AdjustInfoForRightToLeftScrolling(bool vertical, ScrollBarInfo scrollBarInfo, ref int newValue, ref ScrollEventType scrollType)
		{
			if (vertical || this.panel.Owner.RightToLeft != RightToLeft.Yes)
				return;

			int min = scrollBarInfo.Minimum;
			int max = scrollBarInfo.MaximumDragValue;

			int tmp = newValue - min;
			tmp = max - tmp;

			newValue = tmp + min;

			switch (scrollType)
			{
				case ScrollEventType.First:
					scrollType = ScrollEventType.Last;
					break;
				case ScrollEventType.Last:
					scrollType = ScrollEventType.First;
					break;
				case ScrollEventType.LargeDecrement:
					scrollType = ScrollEventType.LargeIncrement;
					break;
				case ScrollEventType.LargeIncrement:
					scrollType = ScrollEventType.LargeDecrement;
					break;
				case ScrollEventType.SmallDecrement:
					scrollType = ScrollEventType.SmallIncrement;
					break;
				case ScrollEventType.SmallIncrement:
					scrollType = ScrollEventType.SmallDecrement;
					break;
			}

		}

		/// <summary>
		/// With AutoScroll on, scrollbars are dropped on any axis where the display rectangle fits
		/// the client rectangle.
		/// </summary>
		private void FixupScrollbars()
		{
			if (!this.panel.AutoScroll)
				return;

			Rectangle r = this.panel.ClientRectangle;
			Rectangle d = this.panel.DisplayRectangle;

			// If there is nothing for them to scroll to, remove the scroll bars.
			//
			if (this.panel.HScrollInternal && d.Width <= r.Width)
				this.panel.HScrollInternal = false;

			if (this.panel.VScrollInternal && d.Height <= r.Height)
				this.panel.VScrollInternal = false;
		}

		/// <summary>
		/// Returns true when the message was fully handled here, so WndProc does not pass it on a
		/// second time.
		/// </summary>
		private bool ProcessScrollMessage(ref Message m)
		{
			// If we're already processing internally, let the original
			// SetDisplayRectLocation from Control go and let the messages
			// cascade.
			//
			if (this.isAdjustingScrollInfo)
				return false;

			// Small optimization, use the orientation of the scroll bar which corresponds
			// to the message type to determine whether it's visible or not. If it's not,
			// then these messages don't fall-through to the base class.
			//
			ScrollEventType scrollType = (ScrollEventType)(m.WParam.ToInt32() & 0xffff);

			bool scrollbarVisible = false;
			
			if ( m.Msg == NativeWindowMethods.WM_HSCROLL )
				scrollbarVisible = this.panel.IsHorizontalScrollbarVisible;
			else
				scrollbarVisible = this.panel.IsVerticalScrollbarVisible;

			// Thumb tracking on a visible scrollbar goes straight to the base handler without the
			// redraw suppression below, so dragging stays responsive.
			if (scrollType == ScrollEventType.ThumbTrack & scrollbarVisible)
				return false;

            // Redraw is off during the base handling so the content moves without intermediate
            // paints; RedrawWindow then repaints everything once.
            NativeWindowMethods.SendMessage(this.panel.Handle, NativeWindowMethods.WM_SETREDRAW, System.IntPtr.Zero, System.IntPtr.Zero);

            this.panelUnsafe.InternalWndProc(ref m);

            NativeWindowMethods.SendMessage(this.panel.Handle, NativeWindowMethods.WM_SETREDRAW, new System.IntPtr(1), System.IntPtr.Zero);

			if (this.panel.DirtyOnNextScrollMessage)
			{
				this.panel.Owner.ControlElement.DirtyChildElements();
				this.panel.DirtyOnNextScrollMessage = false;
			}

			this.RedrawWindow();

			return true;
		}

		/// <summary>
		/// Strips the native scrollbar styles so Windows never draws its own scrollbars.
		/// </summary>
		private int UpdateStyle(int wsStyle)
		{
			wsStyle &= ~( NativeWindowMethods.WS_HSCROLL | NativeWindowMethods.WS_VSCROLL );
			return wsStyle;
		}

		private bool WmHScroll(ref Message m)
		{
			return this.ProcessScrollMessage(ref m);
		}

		private bool WmMouseWheel(ref Message m)
		{
			// Only dirty the owner's element since we're only allocating the control area
			// and the scrollbar.
			//
			this.panel.DirtyOwnerElement( );

			return false;
		}

		private bool WmStyleChanging(ref Message m)
		{
			if (m.WParam.ToInt32() != NativeWindowMethods.GWL_STYLE)
				return false;

            NativeWindowMethods.StyleStruct ss = (NativeWindowMethods.StyleStruct)Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.StyleStruct));
            ss.styleNew = this.UpdateStyle(ss.styleNew);
			// The changed style is written back into the message's struct before Windows applies
			// it, so scrollbar styles cannot be added later through SetWindowLong.
			Marshal.StructureToPtr(ss, m.LParam, true);
			return false;
		}

		/// <summary>
		/// Only the wParam = 1 form is changed; the base computes the client rect, then the
		/// proposed rect is put back to its value from before.
		/// </summary>
		private bool WmNCCalcSize(ref Message m)
		{
			// Only if wParam is 1.
			// Passing the message on unconditionally caused the scrollbars to overlap with the
			// content by the width of the border when a non default border style such as fixed3d
			// or fixed solid was used, since the xy position of the proposed rect was changed.
			if ( 1L != m.WParam.ToInt64( ) )
				return false;

			NativeWindowMethods.NCCALCSIZE_PARAMS ncParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
			NativeWindowMethods.RECT originalProposed = ncParams.rectProposed;

			this.panelUnsafe.InternalWndProc( ref m );

			ncParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
			ncParams.rectProposed = originalProposed;
			Marshal.StructureToPtr(ncParams, m.LParam, false);
			return true;
		}

		/// <summary>
		/// Claims every WM_NCPAINT so the base procedure never paints the non-client area.
		/// </summary>
		private bool WmNCPaint(ref Message m)
		{
			// Control's default WndProc will only call the expensive
			// DefWndProc if their Style contains scrollbar elements.
			//
			// Since we aren't changing this, we needn't call WndProc at all because the
			// client is responsible for all painting.
			//
			// We could even leave the scroll bars in a control's style -- they aren't visible
			// (otherwise, we'd draw them ourselves) and to detect them would add enormous overhead
			// to every NcPaint.
			//
			// Off Windows the runtime's own non-client paint must run: it clears the window's
			// pending frame paint, and until it does no client paint follows.
			return NativeWindowMethods.IsWin32Available;
		}

		private bool WmVScroll(ref Message m)
		{			
			return this.ProcessScrollMessage(ref m);
		}
	}

	#endregion // AutoScrollContainerPanelUnsafeHelper Class
}
