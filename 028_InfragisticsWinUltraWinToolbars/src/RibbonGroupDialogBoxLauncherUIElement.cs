using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Specialized button element that is used for the ribbon group's dialog box launcher. 
    /// </summary>
    public class RibbonGroupDialogBoxLauncherUIElement : ButtonUIElementBase
    {
        #region Private Members

        private ButtonTool tool;
        private bool forceMouseOver;
        
        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        internal RibbonGroupDialogBoxLauncherUIElement( RibbonGroupCaptionAreaUIElement parent )
            : base( parent )
        {
        }

        #endregion Constructor

        #region Base Overrides

        #region ButtonClick

        /// <summary>
        /// Overridden. Closes any open popups and fires the click of the dialog box launcher tool.
        /// </summary>
        /// <returns>True to indicate the click was handled.</returns>
        protected override bool ButtonClick()
        {
            // The tool is read from the group at click time, not from the tool cached by
            // Initialize.
            ButtonTool dialogBoxLauncherTool = this.DialogBoxLauncherTool;

            if (dialogBoxLauncherTool != null)
            {
                // A click on a disabled tool is still reported as handled, so it does nothing and
                // does not bubble.
                if (!dialogBoxLauncherTool.EnabledResolved)
                    return true;

                UltraToolbarsManager tm = dialogBoxLauncherTool.ToolbarsManagerInControl;

                // Open popups are closed before the click fires, so a dialog shown by the handler
                // is not left behind a popup.
                if (tm != null)
                    tm.PopupManager.CloseAllPopups();

                dialogBoxLauncherTool.OnToolClick();
            }

            return true;
        }

        #endregion //ButtonClick

        #region ButtonState

        /// <summary>
        /// Gets or sets the state of the button in the last instance of the drop-down selection ui element created.
        /// </summary>
        public override UIElementButtonState ButtonState
        {
            get
            {
                UIElementButtonState buttonState = base.ButtonState;

                // The Disabled flag is added from the tool's state whatever state the base stores.
                if (this.tool != null && !this.tool.EnabledResolved)
                    buttonState |= UIElementButtonState.Disabled;

                return buttonState;
            }
            set { base.ButtonState = value; }
        } 
        #endregion //ButtonState

        #region ButtonStyle

        /// <summary>
        /// Gets the button style which is based on the <see cref="Ribbon.Metrics"/>.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                RibbonGroup group = this.Group;
                Ribbon ribbon = group != null ? group.Ribbon : null;
                
                return ribbon != null ? ribbon.Metrics.DialogBoxLauncherStyle : base.ButtonStyle;
            }
        } 

        #endregion //ButtonStyle

        #region ClipSelf

        /// <summary>
        /// Specifies that the element's drawing will be clipped to the visible region. 
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return DrawUtility.IsRoundedBorderStyle(this.BorderStyleRegion);
            }
        } 
        #endregion //ClipSelf

        #region DrawBackColor

        /// <summary>
        /// Specifies that the back color should be drawn only when the tool is enabled. 
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // A disabled or uninitialized launcher draws no background.
            if (this.tool == null || !this.tool.EnabledResolved)
                return;

            base.DrawBackColor(ref drawParams);
        } 

        #endregion //DrawBackColor

        #region DrawBorders

        /// <summary>
        /// Specifies that the borders are component drawn only when the tool is enabled. 
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // The same rule applies to borders: they are drawn only while the tool is enabled.
            if (this.tool == null || !this.tool.EnabledResolved)
                return;

            base.DrawBorders(ref drawParams);
        } 

        #endregion //DrawBorders

        #region DrawImage

        /// <summary>
        /// Overridden. Draws the image on the button.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            UltraToolbarsManager tm = drawParams.ControlElement.UltraControl as UltraToolbarsManager;
            Image image = tm != null
                ? tm.GetDialogBoxLauncherGlyph()
                : null;

            if (image != null)
            {
                // Animation is registered so that animated glyphs repaint this element.
                AnimatedImageManager.AnimateImage(image, this);

                Color foreColor = drawParams.AppearanceData.ForeColor;
                Color lightLightColor = SystemColors.ControlLightLight;
                
                // This assumes tool has been set by Initialize before drawing.
                ToolbarStyle style = this.tool.ToolbarsManager.StyleResolved;

                switch (style)
                {
                    case ToolbarStyle.Office2007:
                        lightLightColor = Office2007ColorTable.Colors.RibbonGroupDialogBoxLauncherInnerBorderColor;
                        break;
                    case ToolbarStyle.Office2010:
                    case ToolbarStyle.Office2013:
                        lightLightColor = Color.Transparent;
                        break;
                }

                using (ImageAttributes imageAttributes = new ImageAttributes())
                {
                    // Black pixels in the glyph take the fore color and white pixels take the
                    // style's highlight color. In Office2010 and Office2013 the white pixels
                    // become transparent.
                    ColorMap[] colorMapArray = new ColorMap[] { new ColorMap(), new ColorMap() };

                    colorMapArray[0].OldColor = Color.Black;
                    colorMapArray[0].NewColor = foreColor;

                    colorMapArray[1].OldColor = Color.White;
                    colorMapArray[1].NewColor = lightLightColor;

                    imageAttributes.SetRemapTable(colorMapArray);

                    Rectangle rect = this.RectInsideButtonBorders;
                    Size size = image.Size;
                    // The glyph is centred at its natural size with no scaling. A 16 pixel rect
                    // and a 7 pixel glyph give an offset of 4.
                    Rectangle drawRect = new Rectangle(
                        rect.X + ((rect.Width - size.Width) / 2),
                        rect.Y + ((rect.Height - size.Height) / 2),
                        size.Width, size.Height);

                    bool isDisabled = (this.ButtonState & UIElementButtonState.Disabled) != 0;
                    
                    if ( !isDisabled )
                    {
                        drawParams.DrawImage( image, drawRect, true, imageAttributes );
                    }
                    else
                    {
                        // The disabled image is built from the remapped colors, and it is disposed
                        // after drawing because it is created on every paint.
                        using ( Image disabledImage = DrawUtility.CreateDisabledImage( image, Color.Transparent, imageAttributes ) )
                            drawParams.DrawImage( disabledImage, drawRect, true, imageAttributes );
                    }
                }
            }
        } 
        #endregion DrawImage

        #region GetContext

        /// <summary>
        /// Gets the context associated with this element.
        /// </summary>
        /// <param name="type">The type of context wanted.</param>
        /// <param name="checkParentElementContexts">When true recurses up the hierarchy searching for matching context.</param>
        /// <returns>An instance of a context or null</returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
	        // Any request for ToolBase or one of its base types is answered with the group's
	        // launcher tool, so hit-testing resolves to that tool.
	        if (type != null && type.IsAssignableFrom(typeof(ToolBase)))
	        {
		        ButtonTool dialogBoxLauncherTool = this.DialogBoxLauncherTool;

		        if (dialogBoxLauncherTool != null && type.IsAssignableFrom ( dialogBoxLauncherTool.GetType() ))
			        return dialogBoxLauncherTool;
	        }

	        return base.GetContext(type, checkParentElementContexts);
        }
        #endregion GetContext

        #region InitAppearance

        /// <summary>
        /// Intitializes the appearance. 
        /// </summary>
        /// <param name="appearanceData">Ref param to receive the resolved appearance data.</param>
        /// <param name="requestedProps">Ref param receiving the properties to resolve.</param>
        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            RibbonGroup group = this.Group;
            UltraToolbarsManager tm = group != null ? group.ToolbarsManager : null;
            ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(tm);
            UIRole role = this.UIRole;

            if (role != null)
            {
                // State resolution goes from most specific to least: pressed, then hot, then
                // normal. Earlier states win because resolved props are removed from
                // requestedProps.
                if ((this.IsMouseDown))
                {
	                if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
                        role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Pressed);
                }

                if ((this.IsMouseOver))
                {
	                if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
                        role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Hot);
                }

                if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
                    role.ResolveAppearance(ref appearanceData, ref requestedProps, RoleState.Normal);
            }

            // set up a default fore color
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
            {
                // This assumes tool is set. The default fore color depends on the toolbar style.
                switch (this.tool.ToolbarsManager.StyleResolved)
                {
                    case ToolbarStyle.Office2007:
                        appearanceData.ForeColor = Office2007ColorTable.Colors.RibbonGroupDialogBoxLauncherOuterBorderColor;
                        break;
                    case ToolbarStyle.Office2010:
                    case ToolbarStyle.Office2013:
                        appearanceData.ForeColor = Color.FromArgb(139, 148, 156);
                        break;
                    default:
                        appearanceData.ForeColor = SystemColors.ControlDarkDark;
                        break;
                }

                // ForeColor is cleared from the request so the base does not overwrite the default
                // set above.
                requestedProps = unchecked(requestedProps ^ AppearancePropFlags.ForeColor);
            }

            base.InitAppearance(ref appearanceData, ref requestedProps);

            // Manually resolve the ThemedElementAlpha property since it was not requested in the Flags and none of the states
            // returned a value
            if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
            {
                appearanceData.ThemedElementAlpha = Alpha.UseAlphaLevel;
                requestedProps = unchecked(requestedProps ^ AppearancePropFlags.ThemedElementAlpha);
            }
        }
        #endregion InitAppearance

        #region OnButtonStateChange

        /// <summary>
        /// Overridden. Also causes the tool's StateChanged event to be fired.
        /// </summary>
        protected override void OnButtonStateChange()
        {
	        // While forceMouseOver is set, a state change that drops hot tracking also keeps
	        // MouseOverButton on, so the button stays highlighted.
	        if (this.forceMouseOver && (this.buttonStateValue & (UIElementButtonState.HotTracking | UIElementButtonState.MouseOverButton)) == 0)
		        this.buttonStateValue |= UIElementButtonState.MouseOverButton;

	        base.OnButtonStateChange();
        } 

        #endregion //OnButtonStateChange

        #region OnCheckStateChange

        /// <summary>
        /// Overridden. Synchronizes the State tool's Checked property with the element's CheckState property.
        /// </summary>
        protected override void OnCheckStateChange()
        {
            if (this.tool is StateButtonTool)
                ((StateButtonTool)(object)this.tool).Checked = (this.CheckState != CheckState.Checked);

            base.OnCheckStateChange();
        }
        #endregion OnCheckStateChange

        #region OnMouseHover

        /// <summary>
        /// Overridden. Causes MouseHover event of the tool to be fired so that the tooltip can be displayed.
        /// </summary>
        protected internal override void OnMouseHover()
        {
            // This assumes Group is not null when tool tips are checked.
            if (this.tool != null && this.tool.ToolbarsManagerInControl != null && this.Group.SettingsResolved.ShowToolTips)
                this.tool.ToolbarsManagerInControl.DisplayToolTip(this.tool);
            
            base.OnMouseHover();
        } 
        #endregion //OnMouseHover
        
        #region OnMouseLeave

        /// <summary>
        /// Overridden. Causes tool hover tooltip to be hidden.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            if (this.tool != null && this.tool.ToolbarsManagerInControl != null)
                this.tool.ToolbarsManagerInControl.HideToolTip(this.tool);

            var group = this.Group;

            // The fade-out transition runs only when the group enables tool transitions.
            if ( group != null && group.AreToolTransitionsEnabled )
                this.InitiateTransition( UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.FadeOut );

            base.OnMouseLeave();
        } 
        #endregion //OnMouseLeave

        #region Region

        /// <summary>
        /// Overridden. Returns the region of the associated Toolbar.
        /// </summary>
        public override Region Region
        {
	        get
	        {
                // The region uses all four rounded corners, in the style derived from the metrics
                // button style.
                return DrawUtility.CreateBorderRegion( this.Rect, this.BorderStyleRegion, Corners.All );
	        }
        }
        #endregion Region
        
        #region UIRole

        /// <summary>
        /// Returns the role used for resolving keyed elements such as appearances. This allows you to define things colors, images and nonclient area specifications on a control level and have all UI Elements associated with that control resolve according. 
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                RibbonGroup group = this.Group;

                if (group == null || group.ToolbarsManager == null)
                    return null;

                return StyleUtils.GetRole(group.ToolbarsManager, StyleUtils.Role.RibbonGroupDialogBoxLauncher);
            }
        }
        #endregion UIRole 

        #region WantsMouseHoverNotification
        /// <summary>
        /// Specifies wheter items are to be notified of a mouse hover message.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get { return true; }
        }
        #endregion WantsMouseHoverNotification

        #endregion Base Overrides
        
        #region Public Properties

        #region DialogBoxLauncherTool

        internal ButtonTool DialogBoxLauncherTool
        {
            get
            {
                RibbonGroup group = this.Group;
                return group != null ? group.DialogBoxLauncherTool : null;
            }
        } 

        #endregion //DialogBoxLauncherTool

        #region Private Properties

        private UIElementBorderStyle BorderStyleRegion
        {
            get { return Ribbon.RibbonMetrics.GetBorderStyleRegion(this.ButtonStyle); }
        } 

        #endregion //Private Properties

        #endregion Public Properties

        #region Internal Properties

        /// <summary>
        /// Setting this to true forces the hover look. Clearing it rechecks the real mouse position
        /// instead of just dropping the flag.
        /// </summary>
        internal bool ForceMouseOver
        {
            get
            {
                return this.forceMouseOver;
            }
            set
            {
                this.forceMouseOver = value;

                if (value)
                {
                    this.buttonStateValue |= UIElementButtonState.MouseOverButton;
                    this.OnButtonStateChange();
                }
                else if ((this.buttonStateValue & UIElementButtonState.MouseOverButton) != 0)
                    this.VerifyMouseOverButton();
            }
        }

        /// <summary>
        /// Returns the RibbonGroup to which this element is associated. 
        /// </summary>
        internal RibbonGroup Group
        {
            get { return this.GetContext(typeof(RibbonGroup)) as RibbonGroup; }
        }

        #endregion //Internal Properties

        #region Internal Methods

        /// <summary>
        /// The button type and initial check state are set from the tool. State button tools
        /// reflect their Checked value and all other tools start unchecked.
        /// </summary>
        internal void Initialize(ButtonTool tool)
        {
	        if (tool is StateButtonTool)
	        {
		        this.ButtonType = UIElementButtonType.StateButton;
		        this.InitializeCheckState(((StateButtonTool)(object)tool).Checked);
	        }
	        else
	        {
		        this.ButtonType = UIElementButtonType.PushButton;
		        this.InitializeCheckState(false);
	        }

	        this.tool = tool;

        }
        #endregion Internal Methods
    }
}
