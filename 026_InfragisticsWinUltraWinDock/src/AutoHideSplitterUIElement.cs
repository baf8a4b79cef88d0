using System;
using System.Windows.Forms;
using System.Drawing;


namespace Infragistics.Win.UltraWinDock
{

		/// <summary>
		/// A splitter for resizing auto-hide panes.
		/// </summary>
		public class AutoHideSplitterUIElement : PaneSplitterUIElementBase
		{
			/// <summary>
			/// Initializes an instance of <see cref="AutoHideSplitterUIElement"/>
			/// </summary>
			public AutoHideSplitterUIElement( Infragistics.Win.UIElement parent, bool verticalSplit )
				: base( parent, verticalSplit )
			{
			}

			/// <summary>
			/// The splitter's control is expected to be an AutoHideControl; any other control
			/// yields null here.
			/// </summary>
			private AutoHideControl AutoHideControl
			{
				get 
				{
					return this.Control as AutoHideControl;
				}
			}

			/// <summary>
			/// Null when the splitter is not hosted by an AutoHideControl; the flyout pane it
			/// reports is the one being resized.
			/// </summary>
			private DockableControlPane Pane
			{
				get
				{
					AutoHideControl autoHideControl = this.AutoHideControl;
					if ( null != autoHideControl )
						return autoHideControl.FlyoutPane;

					return null;
				}
			}

			/// <summary>
			/// Returns <see cref="DockablePaneBase"/> array 
			/// </summary>
			protected override DockablePaneBase[] Panes
			{
				get
				{
					// Always a one-element array, even when Pane is null.
					return new DockablePaneBase[] { 
						this.Pane
					};
				}
			}


            internal override StyleUtils.SplitterRole Role
            {
                get
                {
                    if (this.IsVerticalSplitterBar)
                    {
                        return StyleUtils.SplitterRole.FlyoutPaneSplitterVert;
                    }
                    else
                    {
                        return StyleUtils.SplitterRole.FlyoutPaneSplitterHorz;
                    }
                }
            }

			public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
			{
				base.GetAdjustmentRange( point, out range );
	
				if ( this.Disposed )
					return;

				// Deltas are clamped so the flyout never grows past the unpinned tab area or
				// leaves its minimum and maximum size.
				Rectangle rectUnpinnedAreaBounds 
					= this.UltraDockManager.InnerUnpinnedTabAreaBounds;
					
				// This step and the next two dereference Pane without a null check, so the
				// splitter must sit on an AutoHideControl showing a flyout.
				Size flyoutMinualSize = this.Pane.MinimumSizeResolved;
				Size flyoutMaxSize = this.Pane.MaximumSizeResolved;
				Size curFlyoutSize = this.Pane.FlyoutSize;
				
				if ( this.IsVerticalSplitterBar )
				{
					// top left, bottom right
					range.leftRightAdjustmentBar.Width = this.Rect.Width;
					if ( DockStyle.Right == this.AutoHideControl.DockLocation )
					{
						// A right-docked flyout grows leftward, so a negative delta enlarges it.
						// Example: current width 200, maximum 300 gives maxDeltaLeft = min(0, -300
						// + 200) = -100.
						range.maxDeltaLeft = rectUnpinnedAreaBounds.Left - this.Control.Left;
						range.maxDeltaRight = rectUnpinnedAreaBounds.Right - this.Control.Left;	
	
						// we want to preven the resizing of flyout upon resizing the splitter
						// too much otherwise the layout with the unpinned tabs will get messed
						// up because the tabs won't have enough room to display themselves
						//
						if ( flyoutMaxSize.Width > 0 && ( curFlyoutSize.Width - range.maxDeltaLeft ) > flyoutMaxSize.Width )
							range.maxDeltaLeft = System.Math.Min( 0, - flyoutMaxSize.Width + curFlyoutSize.Width );
		
						// Dragging right shrinks the flyout. Example: current 200, minimum 50 caps
						// maxDeltaRight at 150; Max(0, ...) keeps it from going negative when
						// already below the minimum.
						if ( range.maxDeltaRight > ( - flyoutMinualSize.Width + curFlyoutSize.Width ) )
							range.maxDeltaRight = System.Math.Max( 0, - flyoutMinualSize.Width + curFlyoutSize.Width );
					}
					else if ( DockStyle.Left == this.AutoHideControl.DockLocation )
					{
						// A left-docked flyout has its splitter at the right edge, so the left
						// limit is measured from the splitter's left side.
						range.maxDeltaLeft = rectUnpinnedAreaBounds.Left - ( this.Control.Right - this.Rect.Width );
						range.maxDeltaRight = rectUnpinnedAreaBounds.Right - this.Control.Right;

						// Dragging left shrinks the flyout. Example: current 200, minimum 50 gives
						// maxDeltaLeft = -150.
						if ( ( curFlyoutSize.Width + range.maxDeltaLeft ) < flyoutMinualSize.Width )
							range.maxDeltaLeft = System.Math.Min( 0, flyoutMinualSize.Width - curFlyoutSize.Width );

						// A maximum of zero or less means no maximum, so only the tab area bounds
						// limit growth.
						if ( flyoutMaxSize.Width > 0 && range.maxDeltaRight > ( flyoutMaxSize.Width - curFlyoutSize.Width ) )
							range.maxDeltaRight = System.Math.Max( 0, flyoutMaxSize.Width - curFlyoutSize.Width );
					}
				}
				else
				{
					// top left, bottom right
					range.upDownAdjustmentBar.Height = this.Rect.Height;
					
					if ( DockStyle.Bottom == this.AutoHideControl.DockLocation )
					{
						// A bottom-docked flyout grows upward, which mirrors the right-docked case
						// on the vertical axis.
						range.maxDeltaDown = rectUnpinnedAreaBounds.Bottom - this.Control.Top;
						range.maxDeltaUp = rectUnpinnedAreaBounds.Top - this.Control.Top;

						// we want to preven the resizing of flyout upon resizing the splitter
						// too much otherwise the layout with the unpinned tabs will get messed
						// up because the tabs won't have enough room to display themselves
						//
						if ( flyoutMaxSize.Height > 0 && ( curFlyoutSize.Height - range.maxDeltaUp ) > flyoutMaxSize.Height )
							range.maxDeltaUp = System.Math.Min( 0, - flyoutMaxSize.Height + curFlyoutSize.Height );
		
						// Dragging down shrinks a bottom flyout; the delta is capped at current
						// height minus minimum height.
						if ( range.maxDeltaDown > ( - flyoutMinualSize.Height + curFlyoutSize.Height ) )
							range.maxDeltaDown = System.Math.Max( 0, - flyoutMinualSize.Height + curFlyoutSize.Height );
					}
					else if ( DockStyle.Top == this.AutoHideControl.DockLocation )
					{
						// A top-docked flyout has its splitter along the bottom edge, which
						// mirrors the left-docked case.
						range.maxDeltaDown = rectUnpinnedAreaBounds.Bottom - this.Control.Bottom;
						range.maxDeltaUp = rectUnpinnedAreaBounds.Top - ( this.Control.Bottom - this.Rect.Height );

						if ( ( curFlyoutSize.Height + range.maxDeltaUp ) < flyoutMinualSize.Height )
							range.maxDeltaUp = System.Math.Min( 0, flyoutMinualSize.Height - curFlyoutSize.Height );

						if ( flyoutMaxSize.Height > 0 && range.maxDeltaDown > ( flyoutMaxSize.Height - curFlyoutSize.Height ) )
							range.maxDeltaDown = System.Math.Max( 0, flyoutMaxSize.Height - curFlyoutSize.Height );
					}
				}
			}

			/// <summary>
			/// Resizes the flyout control by the drag delta, then stores the new size on the pane,
			/// excluding the splitter's own thickness.
			/// </summary>
			public override void ApplyAdjustment( Point delta )
			{
				DockableControlPane pane = this.Pane;
				Control control = this.Control;
				// Added below check for null controls.
				// 
				if ( null == control )
					return;

				// This dereferences pane without a null check, so a pane must be present whenever
				// control is.
				if ( null == pane.Manager )
					return;

				if ( this.IsVerticalSplitterBar )
				{
					if ( DockStyle.Right == this.AutoHideControl.DockLocation )
					{
						// For right and bottom docking the control grows in the direction opposite
						// to the drag, so its location has to be re-synced after the size change.
						control.Width -= delta.X;

						this.AutoHideControl.SyncControlBounds( );
					}
					else
					{
						control.Width += delta.X;
					}

					// Raise the FlyoutSizeChanged event before calling InternalSetFlyoutSize so the
					// last flyout size is saved.
					pane.FlyoutSize = new Size( this.Control.Width - this.Rect.Width, pane.FlyoutSize.Height );
					pane.InternalSetFlyoutSize( new Size( this.Control.Width - this.Rect.Width, pane.FlyoutSize.Height ) );
				}
				else
				{
					if ( DockStyle.Bottom == this.AutoHideControl.DockLocation )
					{
						control.Height -= delta.Y;

						this.AutoHideControl.SyncControlBounds( );
					}
					else
					{
						control.Height += delta.Y;
					}

					// Raise the FlyoutSizeChanged event before getting calling InternalSetFlyoutSize because we need
					// to save the last flyout size.
					// 
					pane.FlyoutSize = new Size( pane.FlyoutSize.Width, this.Control.Height - this.Rect.Height );

					// The value is already stored by the setter above; this call only writes the
					// same value again.
					pane.InternalSetFlyoutSize( new Size( pane.FlyoutSize.Width, this.Control.Height - this.Rect.Height ) );
				}

				// update ControlContainer
				if ( null != this.ControlElement )
					this.ControlElement.DirtyChildElements( );

				// Child elements are verified before the repaint so the update draws the new
				// layout.
				this.UltraDockManager.VerifyPaneControlElements( this.Control );
				this.Control.Update( );
				base.ApplyAdjustment( delta );
			}
		}

}
