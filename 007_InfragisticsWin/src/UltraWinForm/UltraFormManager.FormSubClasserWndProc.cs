/*
 * Hooks the managed form's window procedure and, while the hook is active, rewrites the form's
 * window messages before or after default processing. Sizing messages (WM_GETMINMAXINFO,
 * WM_WINDOWPOSCHANGING, WM_NCCALCSIZE) shrink or widen the proposed rectangles by the non-client
 * size that GetNonClientSize derives from the window styles. Non-client painting and hit testing
 * are suppressed or redirected, and several messages run with WS_CAPTION temporarily removed
 * through CallWndProcBaseWithoutCaption. Flags set while one message is processed are read by
 * others: WM_CREATE arms a one-shot correction for the first WM_NCCALCSIZE, and a height recorded
 * in WM_NCCALCSIZE is subtracted in a later WM_WINDOWPOSCHANGING. The style-change flags stop
 * WM_STYLECHANGED from reacting to the hook's own temporary edits.
 */
namespace Infragistics.Win.UltraWinForm
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Runtime.InteropServices;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win;
	using NativeWindowMethods = Infragistics.Win.NativeWindowMethods;

	public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region FormSubClasser class

		private partial class FormSubClasser : NativeWindow
		{
			/// <summary>
			/// Message numbers that NativeWindowMethods does not expose, used as case labels below;
			/// PRF_NONCLIENT is a flag bit of the WM_PRINT lParam.
			/// </summary>
			private const int WM_NCUAHDRAWCAPTION = 0x00AE;
			private const int WM_UNINITMENUPOPUP = 0x0125;
			private const int WM_QUERYUISTATE = 0x0129;
			private const int WM_POPUPSYSTEMMENU = 0x0313;
			private const int WM_DWMCOMPOSITIONCHANGED = 0x031E;
			private const int PRF_NONCLIENT = 0x0002;

			// WS_SYSMENU | WS_MINIMIZEBOX | WS_MAXIMIZEBOX
			private const int CaptionButtonStyleBits = 0x000B0000;

			/// <summary>
			/// Inactive hooks send every message straight to the final base.WndProc. Cases that
			/// return have already called base.WndProc themselves or deliberately skip it, while
			/// cases that break fall through to the single base call at the end.
			/// </summary>
			private void WndProcImpl( ref System.Windows.Forms.Message m )
			{
				if ( this.active )
				{
					switch ( m.Msg )
					{
						case NativeWindowMethods.WM_CREATE:
						{
							// Armed here and consumed, then cleared, by the first WM_NCCALCSIZE
							// that arrives for a non-standard display style.
							this.correctFormSizeInNCCalcSize = true;

							// Saving and restoring the previous value in finally keeps inWMCreate
							// correct for nested creation and when default processing throws.
							bool oldValue = this.inWMCreate;

							try
							{
								this.inWMCreate = true;

								base.WndProc( ref m );
							}
							finally
							{
								this.inWMCreate = oldValue;
							}

							return;
						}

						// With delayDeactiveUntilDestroyed set, default destroy processing runs
						// first and the hook is detached only afterwards, then returns so base is
						// not called twice.
						case NativeWindowMethods.WM_DESTROY:

							// Reset the corrective flags for the size.
							//
							this.correctFormSizeInNCCalcSize = false;
							this.correctFormSizeInWindowPosChanging = false;

							if ( this.delayDeactiveUntilDestroyed )
							{
								base.WndProc( ref m );
								this.Deactivate( false );
								return;
							}

							break;

						case NativeWindowMethods.WM_SETTEXT:
						{
							// A maximized MDI child is handled separately because its text is
							// shown in the parent's caption.
							if ( this.form.IsMdiChild )
							{
								FormWindowState state = NativeWindowMethods.GetWindowState( this.form );

								if ( FormWindowState.Maximized == state )
								{
									// A maximized mdi child shows its text in the caption of the mdi parent.
									//
									Form mdiParent = FormManagerUtilities.GetMdiParent( this.form );
									UltraFormManager parentManager = UltraFormManager.FromForm( mdiParent );

									if ( null != parentManager && parentManager.IsFormRounded )
									{
										// The caption bit is stripped from the MDI parent's
										// window, not the child's, because the parent's caption
										// receives the text and the parent's manager draws it.
										this.CallWndProcBaseWithoutBits( ref m, mdiParent.Handle, (int)NativeWindowMethods.WS_CAPTION );
										return;
									}

									base.WndProc( ref m );
									return;
								}
							}

							// Every other case, including a non-maximized MDI child, runs default
							// text processing with WS_CAPTION removed from this window.
							this.CallWndProcBaseWithoutCaption( ref m );
							return;
						}

						case NativeWindowMethods.WM_PAINT:
							// When PreventMdiParentPaintProcessing is set, the message gets a zero
							// result and default painting is skipped entirely.
							if ( !this.formManager.PreventMdiParentPaintProcessing )
								break;

							m.Result = IntPtr.Zero;
							return;

						case NativeWindowMethods.WM_ERASEBKGND:
							if ( !this.formManager.PreventMdiParentPaintProcessing )
								break;

							// The erase is recorded in the MDI parent invalidation flags before
							// the message is swallowed.
							this.formManager.UpdateMdiParentInvalidationFlags( UltraFormManager.WmPaintEvents.WM_ERASEBKGND );

							// Mark the message as handled so the DefWndProc doesn't erase the background causing flickering.
							m.Result = IntPtr.Zero;
							return;

						case NativeWindowMethods.WM_SHOWWINDOW:
							// A nonzero wParam means the window is being shown; in design mode
							// with the manager on a base form the WM_WINDOWPOSCHANGING size
							// correction is armed, and during designer load the counts are set to
							// one.
							if ( 0 != m.WParam.ToInt32( ) && this.DesignMode && this.IsManagerDefinedOnBaseForm )
							{
								this.correctFormSizeInWindowPosChanging = true;

								if ( this.IsDesignerLoading )
								{
									this.correctFormSizeInWindowPosChangingCount = 1;

									this.performAutoScaleBaseSizeCheckCount = 1;
								}
							}
							break;

						case NativeWindowMethods.WM_SETCURSOR:
						{
							// wParam is the window under the cursor and the low word of lParam is
							// the hit-test code, sign-extended through the short cast; for example
							// a low word of 0xFFFE becomes -2.
							bool isOverThisWindow = ( m.HWnd == m.WParam );
							int hitTestCode = unchecked( (short)( m.LParam.ToInt32() & 0xFFFF ) );

							// A non-client hit on this window in the normal state without themed
							// non-client rendering runs default cursor processing with the caption
							// removed.
							if ( isOverThisWindow && (int)NativeWindowMethods.HitTest.CLIENT != hitTestCode &&
								FormWindowState.Normal == this.form.WindowState &&
								!( XPThemes.IsThemeActive && XPThemes.NonClientAreaThemed ) )
							{
								this.CallWndProcBaseWithoutCaption( ref m );
								return;
							}

							break;
						}

						case NativeWindowMethods.WM_GETMINMAXINFO:
						{
							// It appears that there is no other hook to the windows message
							// that controls the minimum size.
							// 
							base.WndProc( ref m );
							
							// base.WndProc has already filled MINMAXINFO with defaults, so only
							// the minimum track size is raised afterwards.
							Form f = formManager.Form;

							if ( f != null )
							{
								NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO) 
									Marshal.PtrToStructure( m.LParam, typeof(NativeWindowMethods.MINMAXINFO ) );

								if ( NativeWindowMethods.GetWindowState( f ) == FormWindowState.Normal )
								{
									// For example, default minimum 136x39 and calculated minimum
									// 300x120 give 300x120; a larger value already present is
									// kept.
									Size minSize = this.CalculateMinSize( );

									// If a larger minimum track size was already specified, keep it.
									//
									mmi.ptMinTrackSize.X = Math.Max( mmi.ptMinTrackSize.X, minSize.Width );
									mmi.ptMinTrackSize.Y = Math.Max( mmi.ptMinTrackSize.Y, minSize.Height );								
								}

								// The structure is written back even when the form is not in the
								// normal state, in which case it is unchanged.
								Marshal.StructureToPtr( mmi, m.LParam, false );
							}

							return;
						}

						case NativeWindowMethods.WM_WINDOWPOSCHANGING:
						{
							// Correction runs only when armed, outside a form region update, and
							// for a non-standard display style.
							if ( this.correctFormSizeInWindowPosChanging && !this.formManager.updatingFormRegion
								&& this.formManager.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard )
							{
								// Whether the correction stays armed for the following message is
								// decided by ShouldFixSizeOnNextWindowPosChanging.
								correctFormSizeInWindowPosChanging = this.ShouldFixSizeOnNextWindowPosChanging;

								NativeWindowMethods.WINDOWPOS positions = (NativeWindowMethods.WINDOWPOS)m.GetLParam(
									typeof(NativeWindowMethods.WINDOWPOS));

								// Only messages that change the size are adjusted; for example cx
								// 400 with a non-client width of 16 becomes 384.
								if ( 0 == ( positions.flags & NativeWindowMethods.SWP_NOSIZE ) )
								{
									Size nonClientSize = this.GetNonClientSize( new Size(positions.cx, positions.cy) );
									
									positions.cx -= nonClientSize.Width;
									positions.cy -= nonClientSize.Height;

									Marshal.StructureToPtr( positions, m.LParam, false );
								}
							}

							// The state is read before default processing and stored afterwards,
							// so the next message can detect a transition into Normal.
							FormWindowState state = NativeWindowMethods.GetWindowState(this.form);

							if ( this.formManager.FormStyleSettings.HasGlassArea )
							{
								NativeWindowMethods.WINDOWPOS positions = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

								// The extra height added after restoring from a maximized state is
								// subtracted from the height of the form when the next form size
								// setting request is received.
								//
								if ( positions.cy > 0 && this.nextSizeChangeIndicatesFormRestoringWindowBounds )
								{
									this.nextSizeChangeIndicatesFormRestoringWindowBounds = false;
									// The flag is cleared on the first message with a positive
									// height whether or not it applies. The correction is applied
									// only when positive and smaller than the height, e.g. cy 600
									// with correction 8 gives 592.
									if ( this.windowHeightCorrectionAfterRestore > 0 && positions.cy > this.windowHeightCorrectionAfterRestore )
									{
										positions.cy -= this.windowHeightCorrectionAfterRestore;
										Marshal.StructureToPtr( positions, m.LParam, false );
									}
								}
								else if ( FormWindowState.Normal == state && FormWindowState.Normal != this.lastWindowStateInWM_WINDOWPOSCHANGING )
								{
									// Entering Normal from another state arms the flag, so the
									// next sized message applies the height recorded in
									// WM_NCCALCSIZE.
									this.nextSizeChangeIndicatesFormRestoringWindowBounds = true;
								}
							}

							if ( this.formManager.updatingFormRegion )
							{
								NativeWindowMethods.WINDOWPOS positions = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
								if ( 0 == ( positions.flags & NativeWindowMethods.SWP_NOSIZE ) )
								{
									// While the form region is being updated, SWP_NOSIZE is forced
									// so the region change cannot resize the form.
									positions.flags |= NativeWindowMethods.SWP_NOSIZE;
								
									Marshal.StructureToPtr( positions, m.LParam, false );
								}
							}

							// Both flags true means this is a nested position change inside
							// WM_WINDOWPOSCHANGED during a restore from minimized; unlike the
							// first correction, SWP_NOSIZE is not checked here.
							if ( this.restoringFromMinimizedState && this.processingWM_WINDOWPOSCHANGED && !this.formManager.FormStyleSettings.HasGlassArea )
							{
								NativeWindowMethods.WINDOWPOS positions = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
								Size nonClientSize = this.GetNonClientSize( new Size(positions.cx, positions.cy) );
								positions.cx -= nonClientSize.Width;
								positions.cy -= nonClientSize.Height;
								Marshal.StructureToPtr( positions, m.LParam, false );
							}

							base.WndProc( ref m );

							this.lastWindowStateInWM_WINDOWPOSCHANGING = state;

							return;
						}

						case NativeWindowMethods.WM_WINDOWPOSCHANGED:
						{
							// The flag is visible to WM_WINDOWPOSCHANGING messages sent during
							// default processing and is restored in finally.
							bool oldValue = this.processingWM_WINDOWPOSCHANGED;

							try
							{
								this.processingWM_WINDOWPOSCHANGED = true;
								base.WndProc( ref m );
							}
							finally
							{
								this.processingWM_WINDOWPOSCHANGED = oldValue;
							}

							// In the designer, the form region is recomputed after each position
							// change that includes a size change.
							if ( this.formManager.IsDesignMode )
							{
								NativeWindowMethods.WINDOWPOS positions = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
								
								if ( 0 == ( positions.flags & NativeWindowMethods.SWP_NOSIZE ) )
									this.formManager.UpdateFormRegion( );
							}

							// A layout deferred while minimized is performed once, on the first
							// position change after leaving the minimized state.
							if ( this.needsLayoutWhenRestored && FormWindowState.Minimized != this.form.WindowState )
							{
								this.needsLayoutWhenRestored = false;
								this.form.PerformLayout( );
							}

							return;
						}

						case NativeWindowMethods.WM_STYLECHANGED:
						{
							// Style changes made by CallWndProcBaseWithoutBits itself are ignored,
							// so the temporary caption removal does not dirty the caption.
							if ( this.areStyleBitsBeingReAdded || this.areStyleBitsBeingRemoved )
								break;

							NativeWindowMethods.STYLESTRUCT styleStruct = (NativeWindowMethods.STYLESTRUCT)m.GetLParam(
								typeof(NativeWindowMethods.STYLESTRUCT));

							// Continues only for GWL_STYLE changes where the caption-button bits
							// differ between the old and new styles.
							if ( !NativeWindowMethods.AreBitsPresent( m.WParam, NativeWindowMethods.GWL_STYLE ) ||
								( CaptionButtonStyleBits & styleStruct.styleOld ) == ( CaptionButtonStyleBits & styleStruct.styleNew ) )
								break;

							this.formManager.FormStyleSettings.DirtyCaptionArea();
							this.formManager.FormStyleSettings.DirtyUltraFormCaptionAreaElement();

							// For example, old style WS_SYSMENU|WS_MINIMIZEBOX and new style
							// WS_SYSMENU only: both masked values are nonzero and both keep
							// WS_SYSMENU, so the caption height stays valid.
							if ( ( CaptionButtonStyleBits & styleStruct.styleOld ) != 0 &&
								 ( CaptionButtonStyleBits & styleStruct.styleNew ) != 0
								&& ( (int)NativeWindowMethods.WS_SYSMENU & styleStruct.styleOld ) != 0 &&
								 ( (int)NativeWindowMethods.WS_SYSMENU & styleStruct.styleNew ) != 0 )
							{
								break; // no op
							}

							// Removing all caption-button bits, or adding or removing WS_SYSMENU,
							// can change the caption height, so that metric is recalculated.
							this.formManager.FormStyleSettings.Metrics.Dirty( Infragistics.Win.UltraWinForm.FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight );

							UltraFormDockArea childElement = this.formManager.FormStyleSettings.CaptionContainer;
							// The caption container is skipped when absent or while the manager is
							// updating.
							if ( null == childElement || formManager.IsUpdating )
								break;

							// Mark the child elements as dirty so the form manager will go thru
							// the GetChildElements again and create the required elements.
							//
							childElement.DirtyChildElements( );
							break;
						}

						case NativeWindowMethods.WM_SETICON:

							// Remove the caption.
							this.CallWndProcBaseWithoutCaption(ref m);

							// For rounded forms the new icon must reach the custom caption, so the
							// system menu and caption elements are marked dirty.
							if ( this.formManager.IsFormRounded )
							{
								this.formManager.isSystemMenuDirty = true;

								// Invalidate other state
								this.formManager.FormStyleSettings.DirtyCaptionArea();
								this.formManager.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
							}

							return;

						case NativeWindowMethods.WM_NCCALCSIZE:
						{
							// One-shot size correction armed by WM_CREATE; it is cleared before
							// use so it runs only once.
							if ( correctFormSizeInNCCalcSize && this.formManager.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard )
							{
								this.correctFormSizeInNCCalcSize = false;

								// A zero wParam means lParam points to a single RECT holding the
								// proposed window rectangle.
								if ( m.WParam == IntPtr.Zero )
								{
									NativeWindowMethods.RECT rect = (NativeWindowMethods.RECT)m.GetLParam( typeof( NativeWindowMethods.RECT ) );

									Size nonClientSize = GetNonClientSize( rect.Rect.Size );
									
									rect.right -= nonClientSize.Width;
									rect.bottom -= nonClientSize.Height;

									Marshal.StructureToPtr( rect, m.LParam, false );

									bool oldValue = this.correctFormSizeInWindowPosChanging;

									try
									{
										// The WM_WINDOWPOSCHANGING correction is disabled while
										// Size is set so the already corrected size is not reduced
										// a second time.
										this.correctFormSizeInWindowPosChanging = false;
										
										this.form.Size = rect.Rect.Size;

										// When the form start position is center screen, shift the location of
										// the form by half the adjustment we made so it stays centered.
										//
										if ( FormStartPosition.CenterScreen == this.form.StartPosition && !this.form.Created )
										{
											Point loc = this.form.Location;
											// Half of the non-client size moves the form, using
											// integer division; for example a non-client size of
											// 16x39 shifts it by 8 and 19.
											loc.X += nonClientSize.Width / 2;
											loc.Y += nonClientSize.Height / 2;
											this.form.Location = loc;
										}
									}
									finally
									{
										this.correctFormSizeInWindowPosChanging = oldValue;
									}
								}
								else if ( !this.DesignMode )
								{
									// A nonzero wParam means lParam holds NCCALCSIZE_PARAMS; the
									// WINDOWPOS it points to is shrunk instead, outside design
									// mode.
									NativeWindowMethods.NCCALCSIZE_PARAMS ncCalcSizeParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)
										m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );

									// Marshal to positions using the rect from the structure.
									//
									NativeWindowMethods.WINDOWPOS positions = (NativeWindowMethods.WINDOWPOS)Marshal.PtrToStructure(
										ncCalcSizeParams.ptrWindowPos, typeof( NativeWindowMethods.WINDOWPOS ) );

									// Adjust sizes.
									//
									Size nonClientSize = GetNonClientSize( new Size( positions.cx, positions.cy ) );
									positions.cx -= nonClientSize.Width;
									positions.cy -= nonClientSize.Height;

									// Marshal back.
									//
									Marshal.StructureToPtr( positions, ncCalcSizeParams.ptrWindowPos, false );
								}
							}

							if ( FormDisplayStyle.Standard != this.formManager.currentFormDisplayStyle )
							{
								Form targetForm = this.formManager.Form;
								FormWindowState state = NativeWindowMethods.GetWindowState( targetForm );

								if ( null == targetForm )
									break;

								// Only handle the message when WParam is 0x0001 and the window is not minimized.
								//
								if ( 0x0001 != m.WParam.ToInt64() || FormWindowState.Minimized == state )
									break;

								// Captured before default processing, so rectProposed still holds
								// the rectangle the system proposed; later branches reuse its top
								// edge.
								NativeWindowMethods.NCCALCSIZE_PARAMS ncCalcSizeParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)
									m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );

								// The branches below choose how default processing runs: normally,
								// or with WS_CAPTION removed for an MDI container with children or
								// a normal, non-MDI form.
								if ( this.formManager.FormStyleSettings.HasGlassArea )
								{
									base.WndProc( ref m );
								}
								else if (XPThemes.IsAppThemed && XPThemes.AppControlsThemeThemed)
								{
									base.WndProc( ref m );
								}
								else if ( targetForm.IsMdiContainer && targetForm.MdiChildren.Length > 0 )
								{
									this.CallWndProcBaseWithoutCaption(ref m);
								}
								else if ( FormWindowState.Normal == state && !targetForm.IsMdiChild )
								{
									if ( !this.restoringFromMinimizedState && !NativeWindowMethods.IsDWMCompositionEnabled && !XPThemes.IsAppThemed )
										this.CallWndProcBaseWithoutCaption(ref m);
									else
										base.WndProc( ref m );
								}
								else
								{
									base.WndProc( ref m );
								}

								if ( targetForm.IsMdiChild && FormWindowState.Maximized == state )
								{
									ncCalcSizeParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)
										m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );

									// After default processing, a maximized MDI child whose
									// caption was stripped takes its client rectangle from
									// rectClientBeforeMove. Otherwise the rectangle is widened
									// left, right and bottom by the rounded border width, and the
									// result is written back at the end.
									if ( this.isCaptionBitStrippedFromStyle )
										ncCalcSizeParams.rectProposed = ncCalcSizeParams.rectClientBeforeMove;
									else
									{
										int roundedFormBorderWidth = this.formManager.RoundedFormBorderWidth;

										ncCalcSizeParams.rectProposed.left -= roundedFormBorderWidth;
										ncCalcSizeParams.rectProposed.right += roundedFormBorderWidth;
										ncCalcSizeParams.rectProposed.bottom += roundedFormBorderWidth;
									}
								}
								else if ( this.formManager.FormStyleSettings.HasGlassArea )
								{
									// clonedParams holds the result of default processing, while
									// ncCalcSizeParams still holds the rectangle from before it.
									NativeWindowMethods.NCCALCSIZE_PARAMS clonedParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)
										m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );

									// Keep track of the extra height added after restoring so it can be
									// subtracted in the next WM_WINDOWPOSCHANGING.
									//
									if ( FormWindowState.Normal == state )
										this.windowHeightCorrectionAfterRestore = clonedParams.rectProposed.top - ncCalcSizeParams.rectProposed.top;

									// Restoring the original top lets the client area extend over
									// the caption for the glass area.
									clonedParams.rectProposed.top = ncCalcSizeParams.rectProposed.top;

									if ( FormWindowState.Maximized == state && UltraFormManager.IsFullScreen( clonedParams.rectProposed.Rect ) )
										clonedParams.rectProposed.bottom--;

									Marshal.StructureToPtr( clonedParams, m.LParam, false );
									return;
								}

								if ( FormWindowState.Maximized == state && !targetForm.IsMdiChild )
								{
									NativeWindowMethods.NCCALCSIZE_PARAMS maximizedParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)
										m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );

									// Subtract the border widths from the left/right/bottom edges of the client rect.
									//
									Rectangle rect = maximizedParams.rectProposed.Rect;
									Size ncSize = this.GetNonClientSize( rect.Size );
									// Half the non-client width becomes each side border; for
									// example a non-client width of 16 widens the client 8 pixels
									// on the left, right and bottom.
									int borderWidth = ncSize.Width / 2;
									maximizedParams.rectProposed.left -= borderWidth;
									maximizedParams.rectProposed.right += borderWidth;
									maximizedParams.rectProposed.bottom += borderWidth;

									maximizedParams.rectProposed.top = ncCalcSizeParams.rectProposed.top;

									if ( UltraFormManager.IsFullScreen( maximizedParams.rectProposed.Rect ) )
									{
										Screen screen = Utilities.ScreenFromRectangle( maximizedParams.rectProposed.Rect );
										// A full-screen result keeps its bottom edge one pixel
										// above the screen bottom.
										maximizedParams.rectProposed.bottom = screen.Bounds.Bottom - 1;
									}

									Marshal.StructureToPtr( maximizedParams, m.LParam, false );
									return;
								}

								// Remaining paths write back the values captured before default
								// processing, with any MDI-child change; in the normal state this
								// makes the proposed window rectangle the client rectangle.
								Marshal.StructureToPtr( ncCalcSizeParams, m.LParam, false );
							}

							return;
						}

						case NativeWindowMethods.WM_NCHITTEST:
						{
							// Call WndProc before accessing the metrics to ensure the metrics are up to date.
							//
							base.WndProc( ref m );

							Form formToCheck = formManager.Form;

							// With a glass area, DwmDefWindowProc first reports hits handled by
							// the desktop window manager.
							if (formManager.FormStyleSettings.HasGlassArea)
							{
								int result;
								NativeWindowMethods.DwmDefWindowProc(Handle, (uint)m.Msg, m.WParam, m.LParam, out result);

								// When the dwm doesn't report a hit, use the sizing border codes
								// of the default processing.
								// 
								if ( 0 == result && IntPtr.Zero != m.Result )
								{
									int defaultResult = m.Result.ToInt32();

									switch (defaultResult)
									{
										case 10:
										case 11:
										case 12:
										case 13:
										case 14:
										case 15:
										case 16:
										case 17:
											result = defaultResult;
											break;
									}
								}
								
								// The first listed codes are returned directly. For sizing codes
								// on a fixed border style with StandardWithRibbon, BORDER is
								// returned so the form cannot be resized.
								switch (result)
								{
									case 8:
									case 9:
									case 20:
									case 21:
										m.Result = new IntPtr(result);
										return;
									case 10:
									case 11:
									case 12:
									case 13:
									case 14:
									case 15:
									case 16:
									case 17:
										if (this.formManager.currentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon)
										{
											switch (formToCheck.FormBorderStyle)
											{
												case FormBorderStyle.FixedSingle:
												case FormBorderStyle.Fixed3D:
												case FormBorderStyle.FixedDialog:
												case FormBorderStyle.FixedToolWindow:
													m.Result = new IntPtr((int)NativeWindowMethods.HitTest.BORDER);
													return;
											}
										}
										break;
								}
							}

							// The stored code is reset to zero so each value is used once. It
							// replaces the default result only for a non-standard style, a nonzero
							// code, a form that is not a tabbed MDI child, and an existing form.
							int lastNCHitTestCode = formManager.LastNCHitTestCode;
							formManager.LastNCHitTestCode = 0;

							FormDisplayStyle resolvedFormDisplayStyle = formManager.currentFormDisplayStyle;

							if (resolvedFormDisplayStyle == FormDisplayStyle.Standard)
								return;

							if (lastNCHitTestCode == 0)
								return;

							if ( formManager.IsTabbedMdiChild )
								return;

							if ( null == formToCheck )
								return;

							// Use the user hit result as the default result.
							//
							m.Result = new IntPtr(lastNCHitTestCode);
							return;
						}

						case NativeWindowMethods.WM_NCPAINT:
							// Default non-client painting is suppressed for tabbed MDI children
							// and for rounded forms without glass, except when minimized.
							if ( ( this.formManager.IsTabbedMdiChild || ( this.formManager.IsFormRounded && !this.formManager.FormStyleSettings.HasGlassArea ) )
								&& FormWindowState.Minimized != NativeWindowMethods.GetWindowState( this.form ) )
							{
								m.Result = IntPtr.Zero;
								return;
							}

							break;

						case NativeWindowMethods.WM_NCACTIVATE:
							// wParam is nonzero when the window becomes active, and that value is
							// stored as IsApplicationActive.
							this.formManager.IsApplicationActive = m.WParam != IntPtr.Zero;
							if ( FormWindowState.Minimized == this.form.WindowState || this.formManager.FormStyleSettings.HasGlassArea )
								break;

							// An LParam of -1 keeps the default processing from repainting the non-client area.
							//
							m.LParam = new IntPtr( -1 );
							break;

						case NativeWindowMethods.WM_NCLBUTTONDOWN:
						case WM_POPUPSYSTEMMENU:
							// The caption is stripped for these messages except for MDI children,
							// minimized forms, and when IsWindows7OrLater is true.
							if ( this.form.IsMdiChild || UltraFormUtilities.IsWindows7OrLater ||
								FormWindowState.Minimized == NativeWindowMethods.GetWindowState( this.form ) )
								break;

							this.CallWndProcBaseWithoutCaption( ref m );
							return;

						case NativeWindowMethods.WM_NCRBUTTONUP:
						{
							base.WndProc( ref m );

							// After default processing, a right click on the caption of a rounded
							// form shows the manager's system menu at the screen point taken from
							// lParam.
							if ( (int)NativeWindowMethods.HitTest.CAPTION == m.WParam.ToInt32() && this.formManager.IsFormRounded )
							{
								Point point = FormManagerUtilities.PointFromLParam(m.LParam);
								this.formManager.ShowSystemMenu(point, false, this.formManager.Form);
							}

							return;
						}

						case WM_NCUAHDRAWCAPTION:
						case NativeWindowMethods.WM_NCUAHDRAWFRAME:
							// Both messages are swallowed with a zero result and never reach
							// default processing.
							m.Result = IntPtr.Zero;
							return;

						case NativeWindowMethods.WM_SYSCOMMAND:
						{
							// Restoring from minimized sets restoringFromMinimizedState, which the
							// nested WM_WINDOWPOSCHANGING and WM_NCCALCSIZE messages read; this
							// check compares wParam unmasked.
							if ( NativeWindowMethods.GetWindowState( this.form ) == FormWindowState.Minimized &&
								m.WParam.ToInt32() == NativeWindowMethods.SC_RESTORE )
							{
								bool oldValue = this.restoringFromMinimizedState;
								try
								{
									this.restoringFromMinimizedState = true;
									base.WndProc( ref m );
								}
								finally
								{
									this.restoringFromMinimizedState = oldValue;
								}
								return;
							}

							// The low four bits of a system command are masked off; for example
							// 0xF101 becomes 0xF100.
							int command = m.WParam.ToInt32() & 0xFFF0;

							if ( ( command == NativeWindowMethods.SC_KEYMENU || command == NativeWindowMethods.SC_MOUSEMENU )
								&& null != this.form && FormWindowState.Minimized == this.form.WindowState )
							{
								// For a minimized form, the menu opens at the top-left of the
								// form's screen rectangle, and the message is not passed on.
								Rectangle rect = this.form.RectangleToScreen( new Rectangle( Point.Empty, this.form.Size ) );
								Point pt = rect.Location;

								this.formManager.ShowSystemMenu( pt, false, this.form, rect, true );

								m.Result = IntPtr.Zero;
								return;
							}

							break;
						}

						case NativeWindowMethods.WM_INITMENUPOPUP:
						case WM_UNINITMENUPOPUP:
						{
							// The high word of lParam is read, and only the two flag values
							// checked below run default processing without the caption.
							int menuFlags = ( m.LParam.ToInt32() >> 16 ) & 0xFFFF;

							if ( 0x2000 != menuFlags && 0x1000 != menuFlags )
								break;

							this.CallWndProcBaseWithoutCaption( ref m );
							return;
						}

						case NativeWindowMethods.WM_MDIACTIVATE:
							// Only a tabbed MDI child that is itself being activated, shown by
							// wParam equal to its own handle, strips the caption.
							if ( !this.formManager.IsTabbedMdiChild || m.WParam != m.HWnd )
								break;

							this.CallWndProcBaseWithoutCaption( ref m );
							return;

						case NativeWindowMethods.WM_PRINT:
							// The non-client flag is removed so printing covers only the client
							// area, unless the form is minimized.
							if ( NativeWindowMethods.AreBitsPresent( m.LParam, PRF_NONCLIENT ) && FormWindowState.Minimized != this.form.WindowState )
								m.LParam = NativeWindowMethods.RemoveBits( m.LParam, PRF_NONCLIENT );

							break;

						case WM_DWMCOMPOSITIONCHANGED:
							// When the manager renders the glass area itself, the handle is
							// recreated; otherwise the frame is updated. The glass is refreshed in
							// both cases.
							if ( !this.formManager.DesignMode && this.formManager.FormStyleSettings.IsGlassSupportedResolved &&
								FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( this.formManager.CurrentFormDisplayStyle ) )
							{
								UltraFormManager.ForceRecreateHandle( this.form );
							}
							else
							{
								this.UpdateWindowFrame( );
							}

							this.formManager.RefreshGlass( );
							break;

						case NativeWindowMethods.WM_ENTERSIZEMOVE:
							// isInResize brackets the modal move or size loop, and the entered
							// elements of the dock areas are refreshed at both ends.
							this.formManager.isInResize = true;
							this.formManager.RefreshEnteredElementsOnDockAreas( );
							break;

						case NativeWindowMethods.WM_EXITSIZEMOVE:
							this.formManager.isInResize = false;
							this.formManager.RefreshEnteredElementsOnDockAreas( );
							break;

						case WM_QUERYUISTATE:
							// During designer load on a base form, this message arms the
							// WM_WINDOWPOSCHANGING size correction.
							if ( this.DesignMode && this.IsDesignerLoading && this.IsManagerDefinedOnBaseForm )
								this.correctFormSizeInWindowPosChanging = true;

							break;
					}
				}

				base.WndProc(ref m);
			}

			private void CallWndProcBaseWithoutBits( ref System.Windows.Forms.Message m, int excludedBits )
			{
				// Strips the bits from the message's own window.
				this.CallWndProcBaseWithoutBits( ref m, m.HWnd, excludedBits );
			}
			
			/// <summary>
			/// Removes excludedBits from the style of hwnd, runs default processing, then puts the
			/// bits back. The areStyleBitsBeingRemoved and areStyleBitsBeingReAdded flags make
			/// WM_STYLECHANGED ignore both edits, and when none of the bits are set the style is
			/// never changed.
			/// </summary>
			private void CallWndProcBaseWithoutBits( ref System.Windows.Forms.Message m, IntPtr hwnd, int excludedBits )
			{
				// Don't need to strip off the bits when the form has a glass area.
				//
				if ( this.formManager.FormStyleSettings.HasGlassArea )
				{
					base.WndProc( ref m );
					return;
				}

				IntPtr origStyle = NativeWindowMethods.GetWindowLong( hwnd, NativeWindowMethods.GWL_STYLE );
				// Only the excluded bits that were actually set are remembered, so re-adding never
				// sets a bit the window did not have.
				int addBits = Convert.ToInt32( NativeWindowMethods.FindBitsInType( origStyle, excludedBits ) );
				IntPtr newStyle = NativeWindowMethods.RemoveBits( origStyle, excludedBits );

				if ( newStyle != origStyle )
				{
					bool oldValue = this.areStyleBitsBeingRemoved;
					try
					{
						this.areStyleBitsBeingRemoved = true;
						NativeWindowMethods.SetWindowLong( hwnd, NativeWindowMethods.GWL_STYLE, newStyle );
					}
					finally
					{
						this.areStyleBitsBeingRemoved = oldValue;
					}
				}

				base.WndProc( ref m );

				if ( newStyle != origStyle )
				{
					Version version = Environment.OSVersion.Version;

					// On OS version 6.1 or later the bits are added to the current style, keeping
					// style changes made during default processing, and nothing is written when
					// they are already present. Earlier versions restore the style captured before
					// the call.
					if ( version.Major > 6 || ( version.Major == 6 && version.Minor >= 1 ) )
					{
						// Re-add the removed bits to the current style and skip the update
						// when nothing would change.
						//
						IntPtr style = NativeWindowMethods.GetWindowLong( hwnd, NativeWindowMethods.GWL_STYLE );
						origStyle = NativeWindowMethods.AddBits( style, addBits );
						if ( style == origStyle )
							return;
					}

					bool oldValue = this.areStyleBitsBeingReAdded;
					try
					{
						this.areStyleBitsBeingReAdded = true;
						NativeWindowMethods.SetWindowLong( hwnd, NativeWindowMethods.GWL_STYLE, origStyle );
					}
					finally
					{
						this.areStyleBitsBeingReAdded = oldValue;
					}
				}
			}

			/// <summary>
			/// isCaptionBitStrippedFromStyle is true only for the duration of the call;
			/// WM_NCCALCSIZE reads it for maximized MDI children.
			/// </summary>
			private void CallWndProcBaseWithoutCaption( ref System.Windows.Forms.Message m  )
			{
				bool oldValue = this.isCaptionBitStrippedFromStyle;
				try
				{
					this.isCaptionBitStrippedFromStyle = true;
					this.CallWndProcBaseWithoutBits( ref m, (int)NativeWindowMethods.WS_CAPTION );
				}
				finally
				{
					this.isCaptionBitStrippedFromStyle = oldValue;
				}
			}

			/// <summary>
			/// Left and top docked controls are summed into sizeDocked, right and bottom docked
			/// controls into sizeUndocked, and hidden or undocked controls are ignored. For
			/// example, left width 100 and right width 150 with a border of 4 give a width of 154,
			/// raised to the minimum caption width if that is larger.
			/// </summary>
			private Size CalculateMinSize( )
			{
				Size sizeDocked = new Size( 0, 0 );
				Size sizeUndocked = new Size( 0, 0 );

				int formControls = this.form.Controls.Count;
				Control.ControlCollection controls = this.form.Controls;
				for ( int i = 0; i < formControls; i++ )
				{
					Control control = controls[i];

					if ( !control.Visible )
						continue;

					switch ( control.Dock )
					{
						case DockStyle.Left:
							sizeDocked.Width += control.Size.Width;
							break;

						case DockStyle.Right:
							sizeUndocked.Width += control.Size.Width;
							break;

						case DockStyle.Top:
							sizeDocked.Height += control.Size.Height;
							break;

						case DockStyle.Bottom:
							sizeUndocked.Height += control.Size.Height;
							break;
					}
				}

				int roundedFormBorderWidth = this.formManager.RoundedFormBorderWidth;
				sizeUndocked.Width = Math.Max( sizeDocked.Width, sizeUndocked.Width ) + roundedFormBorderWidth;
				sizeUndocked.Height = Math.Max( sizeDocked.Height, sizeUndocked.Height ) + roundedFormBorderWidth;

				// Keep into account the minimum form width
				//
				int minCaptionAreaWidth = this.formManager.FormStyleSettings.Metrics.MinimumCaptionAreaWidth;
				sizeUndocked.Width = Math.Max( sizeUndocked.Width, minCaptionAreaWidth );

				return sizeUndocked;
			}

			/// <summary>
			/// Sets it so that the next WM_WINDOWPOSCHANGING is corrected.
			/// </summary>
			private void FixSizeOnNextWindowPosChanging()
			{
				// A correction that is already armed gets its count increased so one more message
				// is corrected; otherwise it is armed.
				if ( this.correctFormSizeInWindowPosChanging )
					this.correctFormSizeInWindowPosChangingCount++;
				else
					this.correctFormSizeInWindowPosChanging = true;
			}

			/// <summary>
			/// Resolves the DesignSurface and LoadedEventHandler types by name, gets the surface
			/// from the designer host, and binds a delegate to this instance's nonpublic
			/// OnDesignSurfaceLoaded method. Any missing piece or any exception returns false, and
			/// the out values may then be partly set.
			/// </summary>
			private bool GetDesignSurfaceLoadedEventInfo( out object designSurface, out System.Reflection.EventInfo loadedEvent, out Delegate loadedEventHandler )
			{
				designSurface = null;
				loadedEvent = null;
				loadedEventHandler = null;

				try
				{
					IDesignerHost host = this.DesignerHost ;

					if ( null == host )
						return false;
					
					Type desighSurfaceType = Type.GetType( "System.ComponentModel.Design.DesignSurface,System.Design" );
					if ( null == desighSurfaceType )
						return false;

					designSurface = host.GetService( desighSurfaceType );
					if ( null == designSurface )
						return false;

					Type loadedEventHanderType = Type.GetType( "System.ComponentModel.Design.LoadedEventHandler,System.Design" );
					loadedEvent = desighSurfaceType.GetEvent( "Loaded" );
					System.Reflection.MethodInfo methodInfo = this.GetType( ).GetMethod( "OnDesignSurfaceLoaded", System.Reflection.BindingFlags.NonPublic	| System.Reflection.BindingFlags.Instance );
					if ( null == loadedEventHanderType || null == loadedEvent || null == methodInfo )
						return false;

					loadedEventHandler = Delegate.CreateDelegate( loadedEventHanderType, this, methodInfo );
					return true;
				}
				catch ( Exception )
				{
					return false;
				}
			}

			/// <summary>
			/// AdjustWindowRectEx grows a client rectangle to a window rectangle for the current
			/// styles and menu, and the difference is the non-client size; for example client
			/// 400x300 adjusted to 416x339 gives 16x39. A SecurityException returns Size.Empty, so
			/// callers subtract nothing.
			/// </summary>
			private Size GetNonClientSize( Size clentSize )
			{
				// Start out by creating a Rect that corresponds to the client rect that 
				// we are passed in.
				//
				NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT(0, 0, clentSize.Width, clentSize.Height); 

				// Fetch the requested parameters for our target.
				//
				Size size;

				try
				{
					int styles = (int)NativeWindowMethods.GetWindowLong( this.form.Handle, NativeWindowMethods.GWL_STYLE ).ToInt64();
					int extendedStyles = (int)NativeWindowMethods.GetWindowLong( this.form.Handle, NativeWindowMethods.GWL_EXSTYLE ).ToInt64();

					// AdjstWindowRectsEx gives us the client's size with the NC's size included.
					// This NC size includes the caption and borders (depending on the form border style).
					//
					NativeWindowMethods.AdjustWindowRectExApi( ref rect, styles, this.FormHasMenu, extendedStyles );
				}
				catch ( System.Security.SecurityException )
				{
					return Size.Empty;
				}

				size = rect.Rect.Size;
				return new Size( size.Width - clentSize.Width, size.Height - clentSize.Height );
			}
			
			/// <summary>
			/// The Loaded handler is attached only when every piece was resolved.
			/// </summary>
			private void HookDesignSurfaceLoaded( )
			{
				object designHostSurface;
				System.Reflection.EventInfo loadedEvent; Delegate loadedEventHandler;
				if ( this.GetDesignSurfaceLoadedEventInfo( out designHostSurface, out loadedEvent, out loadedEventHandler ) )
					loadedEvent.AddEventHandler( designHostSurface, loadedEventHandler );
			}
		}

		#endregion // FormSubClasser class
	}
}
