using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.Win.UltraWinToolbars.Design;

using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region GlyphToolUIElement Class 

	/// <summary>
	/// Menu-style element for a StateButtonTool. It shows a check or option glyph beside an
	/// image-and-text child. It passes itself to both indicator children as their
	/// IButtonDrawStateSource, so they draw from this element's button state.
	/// </summary>
	internal class GlyphToolUIElement : Infragistics.Win.ButtonUIElementBase, Infragistics.Win.IButtonDrawStateSource
	{
		private Infragistics.Win.CheckIndicatorUIElement checkElement;
		private Infragistics.Win.OptionButtonIndicatorUIElement radioButtonElement;
		private Infragistics.Win.ImageAndTextUIElementEx imageAndTextElement;

		internal GlyphToolUIElement( Infragistics.Win.UIElement parent, StateButtonTool tool )
			: base( parent )
		{
			this.PrimaryContext = tool;
		}

        public override Infragistics.Win.UIElementButtonStyle ButtonStyle
        {
            get
            {
                // Always the menu style, whatever toolbar style is resolved.
                return Infragistics.Win.UIElementButtonStyle.OfficeXPMenu;
            }
        }

		#region CheckElement

		// <summary>
		// Returns the check element, creating it on demand.
		// </summary>
		private Infragistics.Win.CheckIndicatorUIElement CheckElement
		{
			get
			{
				// Created once and reused. PositionChildElements clears the child list on every
				// layout and adds this same instance back.
				if ( null == this.checkElement )
					this.checkElement = new CheckIndicatorUIElement( this, this );

				return this.checkElement;
			}
		}

		#endregion // CheckElement

		#region ImageAndTextElement

		// Supports images and text the same way as the button tool element.
		//
		private ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if ( null == this.imageAndTextElement )
				{
					// Whether the typographic format string is used depends on the tool's owner at
					// the time of creation. It is not re-read on later layouts.
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );
                    ToolBase tool = this.Tool;
                    if (null != tool)
                        this.imageAndTextElement.ShouldUseTypographicFormatString = tool.OwnerIsRibbonGroup;
				}

				return this.imageAndTextElement;
			}
		}

		#endregion // ImageAndTextElement

		#region RadioButtonElement

		// <summary>
		// Returns the option button element, creating it on demand.
		// </summary>
		private Infragistics.Win.OptionButtonIndicatorUIElement RadioButtonElement
		{
			get
			{
				if ( this.radioButtonElement == null )
					this.radioButtonElement = new Infragistics.Win.OptionButtonIndicatorUIElement( this, this );

				return this.radioButtonElement;
			}
		}

		#endregion RadioButtonElement

		private Infragistics.Win.UltraWinToolbars.StateButtonTool Tool
		{
			get
			{
				// Null when the primary context is not a StateButtonTool.
				return this.PrimaryContext as Infragistics.Win.UltraWinToolbars.StateButtonTool;
			}
		}

		UltraToolbarsManager ToolbarsManager
		{
			get 
			{
				return this.Tool.ToolbarsManager;
			}
		}

		// Overrode ButtonType property in order to issue the appropriate button type
		// per the ToolbarRenderer.
		//
        public override UIElementButtonType ButtonType
        {
			get
			{
				// The getter ignores any stored value. The setter only passes the value on to the
				// base.
				return UIElementButtonType.ToolbarForced;
			}
            set
            {
                base.ButtonType = value;
            }
        }

		// Override DrawTheme and return false to forcibly prevent this element from drawing a theme.
		//
		/// <summary>
		/// Default implementation does nothing and simply returns false.
		/// Derived classes can override this and draw a theme appropriate to the ui element.
		/// Derived classes can also prevent drawing a theme by returning false.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams that contains the Graphics object and the clipping region that the ui element can draw in.</param>
		/// <returns>If this method returns true then post draw customizations and borders are not drawn by the base. The return value generally indicates whether the theme was drawn or not.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Returning false makes the base draw the post-draw customizations and borders itself.
			return false;
		}

		/// <summary>
		/// Gives this UIElement a chance to initialize its appearance. This is called
		/// before the DrawBackColor, DrawImageBackground, DrawBorder and
		/// DrawForegroundImage methods.
		/// </summary>
		/// <param name="appearanceData">AppearanceData object that will be used for the element.This object contains the appearance properties for the element</param>
		/// <param name="requestedProps">Flags indicating which AppearanceData properties to initialize</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			object tag = null;
			bool isRibbon = false;
			UltraToolbarsManager toolbarsMgr = this.ToolbarsManager;

			if ( null != toolbarsMgr )
			{
				switch ( toolbarsMgr.StyleResolved )
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						// These styles get ribbon button info: Default type, Normal state. Other
						// styles resolve with a null tag.
						isRibbon = true;
						break;
				}
			}

			if ( isRibbon )
				tag = new ToolBase.ResolveAppearanceRibbonButtonInfo( UIElementButtonType.Default, UIElementButtonState.Normal );

			this.Tool.ResolveAppearance( false, ref appearanceData, ref requestedProps, false, false, tag );

			QuickAccessToolbar qat = this.Tool.OwningToolbarBase as QuickAccessToolbar;
			// In a collapsed Quick Access Toolbar, the image background request is dropped so none
			// is drawn.
			if ( null != qat && QuickAccessToolbarLocation.AboveRibbon == qat.Location )
				requestedProps &= ~AppearancePropFlags.ImageBackground;
		}

		/// <summary>
		/// This method is called after the draw methods of the element and its 
		/// child elements have been called. This allows for example drawing things 
		/// on top of the child elements. Chances are you won't typically need to 
		/// override this method because simply drawing after calling 
		/// base.DrawChildElements should typically be enough.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams that contains the Graphics object and the clipping region that the ui element can draw in.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			if ( null == this.ToolbarsManager )
				return;

			// The selection rectangle is drawn only while this particular tool is being
			// customized.
			if ( this.ToolbarsManager.CustomizingTool( this.Tool ) )
				this.ToolbarsManager.DrawToolSelectionRect( this, ref drawParams, this.Tool );

			// The insertion bar is drawn after the selection.
			//
			if ( null != this.Tool )
				this.Tool.DrawToolInsertionBar( this, ref drawParams );
		}

		/// <summary>
		/// Virtual method called when the CheckState property value of the 
		/// element changes. This is called for check-able buttons.  
		/// Overriding this method can be considered an advanced technique and 
		/// should only be used if you plan custom drawing of the element.
		/// </summary>
		protected override void OnCheckStateChange( )
		{
			// Close any open popups when checking a button.
			UltraToolbarsManager toolbarsMgr = this.ToolbarsManager;
			// Popups close before the tool's Checked value changes.
			if ( toolbarsMgr != null )
				toolbarsMgr.PopupManager.CloseAllPopups( true );

			// The Indeterminate state is not forwarded to the tool.
			switch ( this.CheckState )
			{
				case CheckState.Checked:
					this.Tool.Checked = true;
					break;
				case CheckState.Unchecked:
				{
					// The state button tool may stay checked because it is in a group.
					// In that case redirect the state to checked.
					//
					this.Tool.Checked = false;
					// Reading back after the write keeps the element and the tool in agreement
					// when the tool refuses to uncheck.
					if ( this.Tool.Checked )
						this.InitializeCheckState( CheckState.Checked );
					break;
				}
			}
		}

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">It should be noted that the OnMouseInvalidation virtual method is called before this method.
		/// OnMouseInvalidation is common to both the OnMouseEnter and OnMouseLeave methods. OnMouseInvalidation will
		/// create one or more dirty calls to the UIElement that is associated with the current 
		/// OnMouseEnter and OnMouseLeave methods. The sequence of method calls indicate the sequence in which
		/// mouse events are processed.</p>
		/// 
		/// <p class="body">For example: OnMouseInvalidation is called before the OnMouseEnter method. If
		/// the OnMouseInvalidation method determined that the element should draw differently the user could
		/// implement a different behavior ( which would be reflected when the Invalidate method was called
		/// previously in OnMouseInvalidation ) in the OnMouseEnter method.</p>
		/// </remarks>
		protected internal override void OnMouseEnter( )
		{
			UltraToolbarsManager toolbarsMgr = this.ToolbarsManager;

			// if a toolbar manager is hooked in, and
			// we're not in customization mode
			//
			if ( toolbarsMgr != null &&
				!toolbarsMgr.Customizing )
			{
				// A disabled tool still shows its tool tip. Only the base enter handling is
				// skipped for it.
				this.Tool.DisplayToolTip( );

				// Don't activate the tool if it's disabled.
				// 
				if ( ! this.Tool.EnabledResolved )
					return;

				// While customizing, none of this runs, neither the tool tip nor the base
				// handling.
				base.OnMouseEnter( );
			}
		}

		/// <summary>
		/// Called when the mouse pointer is hovering over the element.
		/// </summary>
		protected internal override void OnMouseHover( )
		{
			// Don't show the tool tip while the button is pressed down.
			//
			if( this.IsMouseDown )
				return;

			UltraToolbarsManager mgr = this.ToolbarsManager;

			// if a toolbar manager is hooked in, we want to receive
			// mouse events
			if ( mgr != null )
			{
				// Make the incoming tool tips appear immeditately.
				mgr.ImmediateToolTipDisplayMode = true;

				// Make sure the activeTool is null before displaying.
				if ( mgr.ActiveTool == null )
					this.Tool.DisplayToolTip( );
			}
		}

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			UltraToolbarsManager toolbarsMgr = this.ToolbarsManager;

			if ( toolbarsMgr == null )
			{
				return;
			}

			if ( toolbarsMgr.Customizing )
			{
				// While customizing, the tool tip and deactivation steps are skipped.
				base.OnMouseLeave(  );
				return;
			}

			ToolBase tool = this.Tool;

			if ( null != tool )
			{
				tool.ForceDrawAsActive = false;
				tool.HideToolTip( );
				// Resetting this here means the next tool hovered waits for the normal tool tip
				// delay.
				toolbarsMgr.ImmediateToolTipDisplayMode = false;

				// Leave the appearance of a disabled tool unchanged.
				// 
				if ( ! tool.EnabledResolved )
					return;

				base.OnMouseLeave( );

				ToolBase activeTool = toolbarsMgr.ActiveTool;
				// The tool is deactivated when either it or its UnderlyingTool is the manager's
				// active tool.
				if ( activeTool == tool ||
					activeTool == tool.UnderlyingTool )
				{
					tool.DeactivateToolUnlessOwnerHasCapture( );

				}
			}			
		}

		/// <summary>
		/// Determines whether the element should handle mouse hover event notifications.
		/// Returns true if the element is a control or a scrollbar or if the element's 
		/// default mouse cursor is set then the element is interactive and would return true.
		/// If the GetContext method is overriden and you don't want to override this method 
		/// then change this method to always return true or always return false depending
		/// upon whether you want the WantsMouseHoverNotification to be true or false.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get 
			{ 
				UltraToolbarsManager mgr = this.ToolbarsManager;

				// Return false if there is no UltraToolbarsManager or it is in customize mode,
				// so that the preview and customization dialog doesn't display tool tips.
				//
				if ( null == mgr || mgr.Customizing )
					return false;

				// A missing manager or customize mode suppresses hover, so the customization
				// dialog shows no tool tips.
				return true;
			}
		}

		/// <summary>
		/// Positions the child elements of the GlyphToolUIElement.
		/// </summary>
		protected override void PositionChildElements( )
		{
            // clear the child elements
            //
            this.ChildElements.Clear();

            // Create the glyph if one is specified.
            //
            Rectangle rect = this.RectInsideBorders;
            // Horizontal layout: the glyph is left-aligned, vertically centred and shifted 5 px
            // right. Vertical layout: it is centred, top-aligned and shifted 5 px down.
            Rectangle glyphRect = new Rectangle( Point.Empty, this.Tool.GlyphSize );
			
			// Align the glyph within the element.
			//
			if ( ! this.Tool.IsVertical )
			{
				DrawUtility.AdjustHAlign( HAlign.Left, ref glyphRect, rect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref glyphRect, rect );
				glyphRect.X += 5;
			}
			else
			{
				DrawUtility.AdjustHAlign( HAlign.Center, ref glyphRect, rect );
				DrawUtility.AdjustVAlign( VAlign.Top, ref glyphRect, rect );
				glyphRect.Y += 5;
			}

            // A tool without an OptionSet gets a check box. A tool in an option set gets an option
            // button. Only one of the two is added.
            if (null == this.Tool.OptionSet)
            {
				this.CheckElement.Rect = glyphRect;
				this.ChildElements.Add( this.CheckElement );
            }
            else
            {
                this.RadioButtonElement.Rect = glyphRect;
                this.ChildElements.Add( this.RadioButtonElement );
            }


			// Use the image and text element the same way as the button tool
			// element does.
			//

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags appFlags = AppearancePropFlags.None;

			// Image and alignment properties are requested only for the parts the tool displays.
			// When neither part is displayed, appearance is not resolved at all.
			if ( this.Tool.InstanceDisplaysImage )
				appFlags |= AppearancePropFlags.Image;

			if ( this.Tool.InstanceDisplaysText )
				appFlags |= AppearancePropFlags.TextHAlign
					| AppearancePropFlags.TextVAlign
					| AppearancePropFlags.ImageHAlign
					| AppearancePropFlags.ImageVAlign;

			// If any of the flags is set then resolve the appearance.
			//
			if ( AppearancePropFlags.None != appFlags )
				this.Tool.ResolveAppearance( ref appData, ref appFlags );

			if ( this.Tool.InstanceDisplaysText )
			{
				this.ImageAndTextElement.Text = this.Tool.CaptionResolved;
				this.ImageAndTextElement.TextHAlign = appData.TextHAlign;
				this.ImageAndTextElement.TextVAlign = appData.TextVAlign;
				this.ImageAndTextElement.ImageHAlign = appData.ImageHAlign;
				this.ImageAndTextElement.ImageVAlign = appData.ImageVAlign;
			}
			else
			{
				// The text is cleared so a caption from an earlier layout is not kept.
				this.ImageAndTextElement.Text = null;
			}

			if ( this.Tool.InstanceDisplaysImage )
			{
				ImageList imageList = this.Tool.ImageList;
				Image image = appData.GetImage( imageList );
				this.ImageAndTextElement.Image = image;
				if ( null != image )
				{
					Color transparentColor = this.ToolbarsManager.ImageTransparentColor;
					// The transparent colour is mapped only when it has been explicitly set and is
					// not already Transparent. Otherwise the maps are reset, so an earlier mapping
					// does not linger.
					if ( this.ToolbarsManager.ShouldSerializeImageTransparentColor( )
						&& Color.Transparent != transparentColor )
					{
						this.ImageAndTextElement.ImageElement.ColorMaps = new ColorMap[] 
							{ new ColorMap( ) { NewColor = Color.Transparent, OldColor = transparentColor } };
					}
					else
					{
						this.ImageAndTextElement.ImageElement.ColorMaps = null;
					}
				}
			}
			else
			{
				// The image is cleared so an image from an earlier layout is not kept.
				this.ImageAndTextElement.Image = null;
			}

			Rectangle textAreaRect;
			// The text area starts 5 px past the glyph. Example: rect X 0, width 100, glyph 16
			// wide. The glyph sits at X 5 with Right 21, so the text area gets X 26 and width 74.
			if ( ! this.Tool.IsVertical )
				textAreaRect = new Rectangle( glyphRect.Right + 5, rect.Y,
					rect.Right - ( glyphRect.Right + 5 ), rect.Height );
			else
				textAreaRect = new Rectangle( rect.X, glyphRect.Bottom + 5,
					rect.Width, rect.Bottom - ( glyphRect.Bottom + 5 ) );

			this.ImageAndTextElement.Vertical = this.Tool.IsVertical;
			// In vertical layout the alignments are translated along with the orientation.
			this.ImageAndTextElement.TranslateAlignments = this.Tool.IsVertical;

			this.ImageAndTextElement.TextPlacement = this.Tool.CaptionPlacement;

			this.ImageAndTextElement.Rect = textAreaRect;
			
			// Set the hotkey prefix.
			// 
			this.ImageAndTextElement.HotkeyPrefix = this.Tool.HotkeyPrefix;

			this.ChildElements.Add( this.ImageAndTextElement );

		}
		
 
        #region IButtonDrawStateSource Members

		internal void InitAppearanceInternal( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			// Exposes the protected InitAppearance to other code in this assembly.
			this.InitAppearance( ref appearanceData, ref requestedProps );
		}

        ButtonState Infragistics.Win.IButtonDrawStateSource.ButtonDrawState
        {
            get
            {
                ButtonState buttonState = System.Windows.Forms.ButtonState.Normal;

                // Pushed maps to Pushed, Selected maps to Checked, and a disabled tool adds
                // Inactive.
                if ((this.ButtonState & UIElementButtonState.Pushed) == UIElementButtonState.Pushed)
                    buttonState |= System.Windows.Forms.ButtonState.Pushed;
                else 
                    buttonState |= System.Windows.Forms.ButtonState.Normal;

                if ((this.ButtonState & UIElementButtonState.Selected) == UIElementButtonState.Selected)
                    buttonState |= System.Windows.Forms.ButtonState.Checked;

                if (false == this.Tool.EnabledResolved)
                    buttonState |= System.Windows.Forms.ButtonState.Inactive;

                return buttonState;
            }
        }

        System.Windows.Forms.CheckState Infragistics.Win.IButtonDrawStateSource.CheckState
        {
            get
            {
                // Derived only from the Selected flag, so this is never Indeterminate.
                if ((this.ButtonState & UIElementButtonState.Selected) == UIElementButtonState.Selected)
                    return System.Windows.Forms.CheckState.Checked;

                return System.Windows.Forms.CheckState.Unchecked;
            }
        }

		Infragistics.Win.UIElementButtonState Infragistics.Win.IButtonDrawStateSource.ElementButtonState
		{
			get 
			{ 
				UIElementButtonState state = this.ButtonState;

				UltraToolbarsManager tbmgr = this.ToolbarsManager;
				// MouseDown is also masked when there is no toolbars manager.
				if ( null == tbmgr || tbmgr.Customizing )
				{
					// When customizing always mask the pressed out since after pushing
					// a button, the customizing dialog mysteriously gets closed.
					state &= ~UIElementButtonState.MouseDown;
				}

				return state; 
			}
		}

		#endregion  // IButtonDrawStateSource Members
    }


    #endregion // GlyphToolUIElement Class
}
