using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UIElement-derived class that can be used for drawing PopupToolBasee derived classes.
	/// </summary>
	public abstract class SpecialPopupToolUIElement : UIElement
	{
		#region Member variable definitions

		/// <summary>
		/// Set only through Initialize; the null checks below allow it to be null, though several
		/// members use it without checking.
		/// </summary>
		private PopupToolBase tool;

		#endregion //Member variable definitions

		#region Constructor
		internal SpecialPopupToolUIElement(UIElement parent, PopupToolBase tool) : base(parent)
		{
			this.Initialize( tool );
		}
		#endregion //Constructor

		#region Methods

			#region Initialize

		internal void Initialize( PopupToolBase tool )
		{
			this.tool = tool;
			// The tool is also set as the primary context so context lookups on this element find
			// it.
			this.PrimaryContext = tool;
		}

			#endregion //Initialize

		#endregion //Methods

		#region Properties

			#region Public
		
				#region Tool

		/// <summary>
		/// Returns the tool instance that contains this UIElement.
		/// </summary>
		internal PopupToolBase Tool
		{
			get
			{
				return tool;
			}
		} //	internal ToolBase Tool

				#endregion //Tool

				#region ToolbarsManager

		/// <summary>
		/// Returns the <b>UltraToolbarsManager</b> instance to which the specified tool  associated.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Returns null with no tool; callers here check for null before using the manager.
				if ( null == tool )
					return null;

				return tool.ToolbarsManager;
			}
		}

				#endregion //ToolbarsManager

			#endregion //Public

			#region ActiveBorders

		/// <summary>
		/// Returns true if the element may show active borders, i.e. no tool is being edited
		/// and no other tool owner holds the capture.
		/// </summary>
		internal virtual bool ActiveBorders
		{
			get
			{
				UltraToolbarsManager tbsMgr = this.ToolbarsManager;
				// True only when a manager exists and no tool is being edited, and either no owner
				// holds the capture or this tool sits inside the owner that holds it.
				return null != tbsMgr && null == tbsMgr.ToolBeingEdited &&
					( null == tbsMgr.ToolOwnerWithCapture ||
					( null != this.tool && this.tool.IsWithinOwner( tbsMgr.ToolOwnerWithCapture ) ) );
			}
		}

			#endregion //ActiveBorders

		#endregion //Properties

		#region Overrides

			#region BorderStyle
		/// <summary>
		/// The style of the border for the element.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle 
		{
			get
			{
				// When the ribbon configuration is scenic, don't use the round borders in 
				// high contrast mode as it doesn't look as good.
				//
				UltraToolbarsManager tbsMgr = this.ToolbarsManager;
				// Scenic ribbon in high contrast falls back to a plain solid border instead of the
				// base style.
				if ( null != tbsMgr && tbsMgr.StyleResolved == ToolbarStyle.ScenicRibbon 
					&& Utilities.IsHighContrast )
					return UIElementBorderStyle.Solid;

				return base.BorderStyle;
			}
		}
			#endregion //BorderStyle

			#region ButtonState

		private UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = UIElementButtonState.None;
				if ( null != this.tool )
				{
					// An open or opening drop-down shows as pressed and hot; if it is only active,
					// the tool shows as hot.
					if ( this.tool.IsOpen || this.tool.IsOpening )
						state |= UIElementButtonState.Pressed | UIElementButtonState.Hot;
					else if ( this.tool.DrawAsActive )
						state |= UIElementButtonState.Hot;
				}
				return state;
			}
		}

			#endregion // ButtonState

			#region ButtonStyle

		private UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.Tool.ButtonStyle;
			}
		}

			#endregion // ButtonStyle

			#region ButtonType

		private UIElementButtonType ButtonType
		{
			get
			{
				return UIElementButtonType.Tool;
			}
		}

			#endregion // ButtonType
		
			#region ShouldDrawRoundedBorders
		private bool ShouldDrawRoundedBorders
		{
			get
			{
				ToolBase t = this.Tool;
				if ( null == t )
					return false;

				// Only the four ribbon or Vista button styles can be rounded, and none of them in
				// high contrast.
				switch ( this.Tool.ButtonStyle )
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.WindowsVistaButton:
					case UIElementButtonStyle.ScenicRibbonButton:
					case UIElementButtonStyle.Office2010RibbonButton:
						// When in high contrast mode, rounded borders don't work well, so don't display the
						// rounded borders when in high contrast mode. 
						//
						if ( Utilities.IsHighContrast )
							return false;
						break;
					default:
						return false;
				}

				UIElementButtonState state = ButtonState;
				// After the style check, high contrast has already returned false, so the
				// IsHighContrast test here never decides the result.
				if ( ( this.tool.DrawAsActive && ( state & UIElementButtonState.Pressed ) == UIElementButtonState.Pressed ) ||
					( ( state & UIElementButtonState.Hot ) == UIElementButtonState.Hot ) ||
					Utilities.IsHighContrast )
					return true;

				return false;
			}
		} 
			#endregion //ShouldDrawRoundedBorders
		
			#region ClipSelf

		/// <summary>
		/// Indicates whether a clipping region should be set to clip out the area used by the element.  
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Clipping is turned on only for rounded borders, so the corners outside the
				// rounded region stay unpainted.
				return this.ShouldDrawRoundedBorders;
			}
		}
			#endregion //ClipSelf

			#region GetNonClientHitTestCode

		/// <summary>
		/// Returns the hit test code for the specified point or -1 if the point is outside the element.
		/// </summary>
		/// <param name="point">Specifies the system.drawing.point</param>
		/// <returns>Returns the hit test code for the specified point or -1 if the point is outside the element.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override int GetNonClientHitTestCode( Point point )
		{
			// Always report the client area (HTCLIENT).
			//
			return 1;

		}

			#endregion //GetNonClientHitTestCode

		/// <summary>
		/// Called when the mouse is pressed down. Opens or closes the drop down of the tool.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		/// <param name="adjustableArea">Indicates whether the area pressed on is an adjustable area like a border for resizing.</param>
		/// <param name="captureMouseForElement">set to the element to capture mouse events for.</param>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// A left press on an enabled tool toggles the drop-down, except while customizing.
			if ( e.Button == MouseButtons.Left && 
				null != this.tool && this.tool.EnabledResolved )
			{
				UltraToolbarsManager tbsMgr = this.ToolbarsManager;
				if ( tbsMgr != null && !tbsMgr.Customizing )
				{	
					if ( this.tool.IsOpen )
						this.tool.CloseDropDown( );
					else
					{
						// We need to get the control element and its control because we don't want to
						// return the floating window's handle.
						//
						Control owningControl = null != this.ControlElement ? this.ControlElement.Control : null;
						// No drop-down opens until the owning control has a handle, because screen
						// coordinates are needed.
						if ( null != owningControl && owningControl.IsHandleCreated )
						{
							// The exclusion rectangle is in screen coordinates so the drop-down is
							// placed below the element and does not cover it.
							Rectangle invokeRect = owningControl.RectangleToScreen( this.Rect );
							Point dropDispPos = this.tool.GetDropDownPoint( invokeRect );
							this.tool.DropDown( owningControl, dropDispPos, invokeRect,
								DropDownPosition.BelowExclusionRect, false, true, this.tool.ToolbarsManager.RightAlignedMenusResolved, true, null );

							this.Invalidate( );
						}
					}
					
					// The press is handled here even when no drop-down opened because the handle
					// was missing.
					return true;
				}
			}

			// Other buttons, disabled tools and customizing fall through to the base handling.
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

			#region OnMouseHover
		
		/// <summary>
		/// Called when the mouse is hovering over the element.
		/// </summary>
		protected internal override void OnMouseHover() 
		{
			if ( null != this.Tool && this.Tool.ShouldDisplayToolTip )
			{
				// The existing immediate mode is saved; it is switched on only for this call and
				// restored only if it was off.
				bool immediateTTODepress = this.ToolbarsManager.ImmediateToolTipDisplayMode;
				if ( ! immediateTTODepress )
					this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

				this.Tool.DisplayToolTip( );

				if ( ! immediateTTODepress )
					this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
			}
		} //OnMouseHover
		
			#endregion // OnMouseHover

			#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave( ) 
		{
			// ForceDrawAsActive is cleared even while customizing, before the other checks.
			this.Tool.ForceDrawAsActive = false;

			UltraToolbarsManager tbsMgr = this.ToolbarsManager;
			if ( null != tbsMgr && !tbsMgr.Customizing )
			{
				this.Tool.HideToolTip( );

				if ( this.ActiveBorders )
				{
					// The tool gives up the active state only if it still holds it, so a tool that
					// became active since is left alone.
					if ( tbsMgr.ActiveTool == this.tool )
						tbsMgr.InternalSetActiveTool( this.tool, false, false );						
					
					this.Invalidate( );
				}
			}

			// Base handling runs last, after the tooltip and active state are cleared.
			base.OnMouseLeave();
		} // OnMouseLeave

			#endregion //OnMouseLeave
	
			#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			UltraToolbarsManager tbsMgr = this.ToolbarsManager;
			
			if ( null != tbsMgr && !tbsMgr.Customizing )
			{
				// When in edit mode, always make the tool the active tool if the mouse enters it.
				//
				if ( tbsMgr.IsInEditMode )
					tbsMgr.InternalSetActiveTool( this.tool, true, false );					
				else if ( this.ActiveBorders )
				{
					tbsMgr.InternalSetActiveTool( this.tool, true, true );
					this.Invalidate( );

					// Close any open popup tools even if their drop-downs are
					// not open
					//
					if ( tbsMgr.ActiveTool == null || tbsMgr.ActiveTool == this.tool )
					{
						// Toolbar capture release is held off while other menus close, and the
						// finally block always turns it back on.
						tbsMgr.AllowToolbarCaptureRelease = false;
						try
						{
							if ( Tool.OwnerIsToolbarInternal )
							{
								if ( this.Tool.OwningToolbarInternal.QuickCustomizeTool != null &&
									this.Tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen )
								{
									// When the quick customize tool is open and another tool is hovered,
									// dismiss the quick customize drop down.
									//
									if ( this.Tool != this.Tool.OwningToolbarInternal.QuickCustomizeTool )
										this.Tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
								}
								else
								{
									// This tool is passed as the one to keep while other open
									// submenu tools close.
									this.Tool.OwningToolbarInternal.CloseOpenSubmenuTools( this.Tool, true );					
								}
							}
						}
						finally
						{
							this.ToolbarsManager.AllowToolbarCaptureRelease = true;
						}
					}
				}
			}
			
			base.OnMouseEnter( );
		}
			#endregion //OnMouseEnter	
	
			#region OnMouseMove

		/// <summary>
		/// Called when the mouse moves over the element. Tooltips are displayed even if
		/// the mouse doesn't leave the element.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			UltraToolbarsManager tbsMgr = this.ToolbarsManager;
			
			if ( null != tbsMgr && !tbsMgr.Customizing )
			{
				// The tooltip is requested on every move so it can show without the mouse leaving
				// the element.
				this.Tool.DisplayToolTip( );	
			}

			base.OnMouseMove( e );
		}

			#endregion //OnMouseMove		

			#region DrawBorders

		/// <summary>
		/// Called to draw the border for the element.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.ScenicRibbonButton:
					// Scenic and Office 2010 draw rounded borders only outside high contrast;
					// otherwise the base border is used.
					if ( ! Utilities.IsHighContrast )
					{
						if ( this.ShouldDrawRoundedBorders )
						{
							DrawUtility.DrawScenicRibbonButtonBorders( ref drawParams, this.ButtonState, 
								Corners.All );
							return;
						}
					}
					break;
				case UIElementButtonStyle.Office2007RibbonButton:
					if ( this.ShouldDrawRoundedBorders )
					{
						DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams, this.ButtonState,
							this.Tool.EnabledResolved, Corners.All );
						return;
					}
					break;
				case UIElementButtonStyle.Office2010RibbonButton:
					if ( ! Utilities.IsHighContrast )
					{
						if ( this.ShouldDrawRoundedBorders )
						{
							DrawUtility.DrawOffice2010ButtonBorders( ref drawParams, this.ButtonState, 
								this.Tool.EnabledResolved, Corners.All );
							return;
						}
					}
					break;
			}

			// Any style not drawn above, or not currently rounded, uses the base border.
			base.DrawBorders( ref drawParams );
		}

			#endregion // DrawBorders

			#region InitAppearance

		/// <summary>
		/// Called to initialize the appearance.
		/// </summary>
		/// <param name="appearance">Appearance object.</param>
		/// <param name="requestedProps">Flags that indicate the appearance properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager tbsMgr = this.ToolbarsManager;

			if ( null != tbsMgr )
			{
				// Ribbon button info is built only for the Office 2007, scenic and Office 2010
				// styles; other styles pass null.
				ToolBase.ResolveAppearanceRibbonButtonInfo? ribbonButtonInfo = 
					tbsMgr.StyleResolved == ToolbarStyle.Office2007 || 
					tbsMgr.StyleResolved == ToolbarStyle.ScenicRibbon ||
					tbsMgr.StyleResolved == ToolbarStyle.Office2010
					? new ToolBase.ResolveAppearanceRibbonButtonInfo(
						this.ButtonType, this.ButtonState ) : null;

				this.Tool.ResolveAppearance(
					false,
					ref appearance,
					ref requestedProps, 
					this.Tool.DrawAsActive,
					this.Tool.IsPressed, ribbonButtonInfo );
			}
			
			// The base appearance runs after the tool, so it fills only properties the tool left
			// requested.
			base.InitAppearance( ref appearance, ref requestedProps );
		}
			#endregion //InitAppearance

			#region Region

		/// <summary>
		/// Returns the region covered by the element.
		/// </summary>
		/// <returns>Returns a region for the element.</returns>
		public override System.Drawing.Region Region
		{
			get
			{
				// The region follows the rounded border whenever rounded borders are drawn,
				// matching ClipSelf.
				if ( this.ShouldDrawRoundedBorders )
					return DrawUtility.CreateBorderRegion( this.Rect, 
						UIElementBorderStyle.Rounded1,
						Corners.All );

				return base.Region;
			}
		}

			#endregion //Region

			#region UIRole

		/// <summary>
		/// Returns the UIRole asosciated with this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			get
			{
				ToolBase tool = this.Tool;
				if ( null != tool )
				{
					// Tools on ribbon groups take their ribbon group role; all other tools take
					// their toolbar role.
					if ( tool.OwnerIsRibbonGroup )
						return tool.UIRoleOnRibbonGroups;
					else
						return tool.UIRoleOnToolbars;
				}
				return null;
			}
		}

			#endregion // UIRole

			#region WantsMouseHoverNotification

		/// <summary>
		/// Returns true if the element wants to be notified if the mouse is hoovered over it.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			// Only check Customizing; the tooltip display doesn't depend on whether the
			// tool is open or not.
			//
			get
			{
				// Hover is wanted whenever not customizing, open or not, because tooltips depend
				// only on that.
				return null != this.ToolbarsManager && ! this.ToolbarsManager.Customizing;
			}
		}

			#endregion // WantsMouseHoverNotification

		#endregion //Overrides
	}	
}
