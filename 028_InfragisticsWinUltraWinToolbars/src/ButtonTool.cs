using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Automation;

using Infragistics.Shared;
using Infragistics.Win.Design;

using Infragistics.Win;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a standard Button Tool object.
	/// </summary>
	[TypeConverter(typeof(ButtonTool.ButtonToolConverter))]
	[Serializable()]
	public class ButtonTool : ToolBase, ISerializable
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ButtonTool"/> instance.
		/// </summary>
		/// <param name="key">The key of the tool. Each tool in the <see cref="UltraToolbarsManager"/> must have a key that is unique to the Tools collection.</param>
		public ButtonTool(string key)
			: base(key)
		{
		}
		#endregion // Constructor

		#region Protected Constructor

		/// <summary>
		/// Called when a class derived from this class is constructed by the framework during serialization.
		/// </summary>
		/// <param name="info">Deserialization info object.</param>
		/// <param name="context">Streaming context</param>
		protected ButtonTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion //Protected Constructor	
	
		#region ISerializable.GetObjectData

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Serialization is routed to the inherited GetObjectData, so the base class decides
			// what is written.
			this.GetObjectData(info, context);
		}
		#endregion //ISerializable.GetObjectData

		#region GetLogicalSizeOfToolInstanceHelper
		internal static Size CalculateLogicalSizeOfToolInstanceHelper(ToolBase tool)
		{
			// Tools owned directly by the toolbars manager do not know how to size
			// the instances, so just use the default size.
			//
			if (tool.OwnerIsToolbarsManager)
			{
				// When the toolbars manager owns the tool directly, there is no container to lay
				// it out. The default size is used, and only the width is replaced by the
				// single-line text width when text is shown; the height stays at the default.
				Size toolInstanceSize = tool.DefaultSize;
				if (tool.InstanceDisplaysText)
					// we have a fix that takes multiline into account but i want to just grab it from
					// here for now.
					toolInstanceSize.Width = tool.GetTextSize().Width;

				return toolInstanceSize;
			}
			
			bool displaysImage = tool.InstanceDisplaysImage;
			Size imageSize = displaysImage ? tool.ImageSizeResolved : Size.Empty;
			Size textSize = tool.InstanceDisplaysText ? tool.GetTextSize() : Size.Empty;
			// A vertical tool is drawn rotated, so the image's width and height trade places
			// before any measuring. Text size is not swapped here.
			if (displaysImage && tool.IsVertical)
			{
				int h = imageSize.Height;
				imageSize.Height = imageSize.Width;
				imageSize.Width = h;
			}

			// If a normal sized ribbon tool shows both image and text but has no image
			// of its own in the resolved appearance, don't reserve width for the image.
			//
			if (tool.OwnerIsRibbonGroup &&
				!textSize.IsEmpty && !imageSize.IsEmpty &&
				ToolBase.RibbonToolSizeInfo.Normal.Equals(tool.CurrentToolSizeInfo))
			{
				// Only the Image flag is requested, so resolution fills in just the image and
				// leaves other appearance properties alone.
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Image;

				// The image is resolved for the tool itself, not for any state. If it comes back
				// null, the image is assumed to come only from a state-specific appearance. Its
				// width is then dropped so the normal-size ribbon button does not reserve empty
				// space beside the text. Height is kept.
				tool.ResolveAppearance(false, ref appData, ref flags, false, false);

				// if the image is specific to the state and not the instance we'll
				// assume its a state-specific image
				if (appData.Image == null)
					imageSize.Width = 0;
			}

			// Hand the resolved metrics to the shared overload. The shadow reservation is read
			// from ToolbarsManagerInControl, so this path expects a manager to be present.
			return CalculateLogicalSizeOfToolInstanceHelper(imageSize, textSize, 
				tool.CaptionPlacement, tool.DefaultSize, tool.ButtonStyle, tool.ToolbarsManagerInControl.ShouldToolImagesReserveShadowSpace);
		}
		#endregion //GetLogicalSizeOfToolInstanceHelper

		#region CalculateLogicalSizeOfToolInstanceHelper
		// This overload takes the image, text and other params so that other
		// classes can calculate the size as well.
		//
		internal static Size CalculateLogicalSizeOfToolInstanceHelper(
			Size imageSize, Size textSize, TextPlacement captionPlacement,
			Size defaultSize, UIElementButtonStyle buttonStyle, bool reserveImageShadowSpace )
		{
			// Images may display a 1 pixel shadow, so reserve extra space for
			// that drop shadow when requested.
			//
			int extraShadowMetrics = reserveImageShadowSpace ? 2 : 0;

			// Border widths are taken for the Normal button state only. The logical size is
			// therefore the same whether the tool is hot, pressed or idle.
			UIElementBorderWidths ubw = DrawUtility.CalculateButtonBorderWidths( buttonStyle, UIElementButtonState.Normal, Border3DSide.All, null, true );

			int width = 0;
			if ( TextPlacement.LeftOfImage == captionPlacement || captionPlacement == TextPlacement.RightOfImage )
			{
				// Side-by-side placement. Image and text widths add up, and the default width acts
				// only as a floor. Example: RightOfImage, 16x16 image, 40x13 text, 23x22 default,
				// shadow reserved. Width is Max(23, 56) + 5 + 2 = 63, plus the left and right
				// borders.
				width = Math.Max( defaultSize.Width, imageSize.Width + textSize.Width ) + ubw.Left + ubw.Right;
				// The padding depends on which parts have width. Image only gets 4 plus shadow,
				// text only gets 2, and both get 5 plus shadow. When neither has width, nothing is
				// added beyond the default and the borders.
				if ( imageSize.Width > 0 && textSize.Width == 0 )
					width += 4 + extraShadowMetrics;
				else if( imageSize.Width == 0 && textSize.Width > 0 )
					width += 2;
				else if( imageSize.Width > 0 && textSize.Width > 0 )
					width += 5 + extraShadowMetrics;
			}
			else
			{
				// Stacked or overlaid placement, so only the wider of image and text counts. On a
				// tie the text branch wins, which adds 2 and no shadow space.
				if ( imageSize.Width > textSize.Width )
					width = Math.Max( defaultSize.Width, imageSize.Width ) + 4 + extraShadowMetrics;
				else
					width = Math.Max( defaultSize.Width, textSize.Width ) + 2;

				width += ubw.Left + ubw.Right;
			}		

			int height = 0;
			// The same rules applied to height. The parts add up only when the caption is Above or
			// Below. In the example above (RightOfImage), height takes the else branch: image 16 >
			// text 13, so Max(22, 16) + 4 + 2 = 28, plus the top and bottom borders.
			if ( captionPlacement == TextPlacement.Above || captionPlacement == TextPlacement.Below )
			{
				height = Math.Max( defaultSize.Height, imageSize.Height + textSize.Height ) + ubw.Top + ubw.Bottom;
				if ( imageSize.Height > 0 && textSize.Height == 0 )
					height += 4 + extraShadowMetrics;
				else if( imageSize.Height == 0 && textSize.Height > 0 )
					height += 2;
				else if( imageSize.Height > 0 && textSize.Height > 0 )
					height += 5 + extraShadowMetrics;
			}
			else
			{
				if ( imageSize.Height > textSize.Height )
					height = Math.Max( defaultSize.Height, imageSize.Height ) + 4 + extraShadowMetrics;
				else
					height = Math.Max( defaultSize.Height, textSize.Height ) + 2;

				height += ubw.Top + ubw.Bottom;
			}

			return new Size( width, height );
		}
		#endregion //CalculateLogicalSizeOfToolInstanceHelper
	
		#region CalculateLogicalSizeOfToolInstance
		/// <summary>
		/// Returns the logical size of the tool instance in a toolbars window.
		/// </summary>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			return CalculateLogicalSizeOfToolInstanceHelper(this);
		}
		#endregion //CalculateLogicalSizeOfToolInstance	
	
		#region GetDefaultButtonStyle
		internal static UIElementButtonStyle GetDefaultButtonStyle(ToolbarStyle style)
		{
			// Each toolbar style maps to its own button look.
			if (style == ToolbarStyle.OfficeXP)
				return UIElementButtonStyle.OfficeXPToolbarButton;
			else if (style == ToolbarStyle.Office2003)
				return UIElementButtonStyle.Office2003ToolbarButton;
			else if (style == ToolbarStyle.VisualStudio2005)
				return UIElementButtonStyle.VisualStudio2005Button;
			else if (style == ToolbarStyle.Office2007)
				return UIElementButtonStyle.Office2007RibbonButton;
			else if (style == ToolbarStyle.WindowsVista)
				return UIElementButtonStyle.WindowsVistaToolbarButton;
			else if (style == ToolbarStyle.ScenicRibbon)
				return UIElementButtonStyle.ScenicRibbonButton;
			else if (style == ToolbarStyle.Office2010)
				return UIElementButtonStyle.Office2010Button;
			else if (style == ToolbarStyle.Office2013)
				return UIElementButtonStyle.Office2013Button;

			// Any style not listed above, including styles added later, falls back to the Windows
			// XP command button look.
			return UIElementButtonStyle.WindowsXPCommandButton;
		}
		#endregion //GetDefaultButtonStyle

		#region AccessibleState
		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override AccessibleStates AccessibleState
		{
			get
			{
				AccessibleStates state = base.AccessibleState;

				//If the tool is visible and enabled then it should be focusable
				if (this.VisibleResolved && this.EnabledResolved)
				{
					// Focusable is added only when the tool is both visible and enabled. Every
					// other state bit comes from the base class unchanged.
					state |= AccessibleStates.Focusable;
				}

				return state;
			}
		}
		#endregion //AccessibleState		

		#region ButtonStyle
		/// <summary>
		/// For internal use only.
		/// </summary>
		internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Without a manager in the control, the style cannot be resolved, so the base
				// button style is used.
				UltraToolbarsManager tbm = this.ToolbarsManagerInControl;
				if (tbm != null)
				{
					ToolbarStyle style = tbm.StyleResolved;
					return GetDefaultButtonStyle(style);
				}
				return base.ButtonStyle;
			}
		}
		#endregion //ButtonStyle

		#region CanSetDisplayStyle

		/// <summary>
		/// Returns a boolean indicating whether the style can be modified.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				return true;
			}
		}
		#endregion CanSetDisplayStyle

		#region InitializeFrom
		
		#region Clone
		/// <summary>
		/// Returns a Clone of the ButtonTool instance copying the necessary properties from the source ButtonTool
		/// </summary>
		/// <returns>A new ButtonTool instance with copied properties from the source ButtonTool</returns>
        /// <param name="cloneNewInstance">Set this boolean to true to assign new ResolvedProperties to the cloned ButtonTool instance.  Set to false to use same instance of ResolvedProperties as the source tool.</param>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// The clone reuses the source key. It is not added to any tools collection here, so
			// key uniqueness is not checked.
			ButtonTool newTool = new ButtonTool(this.Key);
			
			// Whether ResolvedProperties are shared with the source or newly created depends on
			// cloneNewInstance.
			newTool.InitializeFrom( this, cloneNewInstance );
			
			return newTool;
		}
		#endregion //Clone

        #region DefaultAccessibleRole
        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get
            {
                // A button on a menu or in the application menu area reports itself as a menu
                // item. Anywhere else it reports itself as a push button.
                if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
                    return AccessibleRole.MenuItem;
                else
                    return AccessibleRole.PushButton;
            }
        }
        #endregion // DefaultAccessibleRole

        #region DefaultAction

        /// <summary>
		/// Returns the default accessible action of the control.
		/// </summary>
		protected override string DefaultAction
		{
			get
			{
                // a tool that is disabled cant be invoked so there is no default action
                if (!this.EnabledResolved)
                    return null;

				// The action description follows the same menu-versus-toolbar split as
				// DefaultAccessibleRole. A disabled tool returns null instead.
				if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea)
				{
					return SR.GetString( "DefaultAction_Item_On_Menu" );
				}
				return SR.GetString( "DefaultAction_ButtonTool_On_Toolbar" );
			}
		}
		#endregion	// DefaultAction

		#region DoDefaultAction

		/// <summary>
		/// Carries out the Default accessible action of the control.
		/// </summary>
		protected override void DoDefaultAction()
		{
            // a tool that is disabled cant be invoked
            if (!this.EnabledResolved)
                return;

			// The accessible default action goes through the same path as the tool's shortcut key.
			// It is skipped entirely while the tool is disabled.
			this.OnShortcutKeyPressed();
		}
		#endregion	// DoDefaultAction

		#region GetImageRect
		/// <summary>
		/// Gets the bounding rectangle of the logical Image Rectangle.
		/// </summary>
		protected internal override Rectangle GetImageRect()
		{
			ButtonToolUIElement buttonElement = this.ToolBeingDisplayed.UIElement as ButtonToolUIElement;

			if (buttonElement == null)
				return base.GetImageRect();

			// Child elements must be verified before Image and ImageAndTextElement are read.
			// Otherwise they may reflect an out-of-date layout.
			buttonElement.VerifyChildElements();

			if (buttonElement.Image == null)
				return base.GetImageRect();

			// Converted to screen coordinates through the owning control. GetImageArea, by
			// contrast, returns the same rectangle in control coordinates.
			return buttonElement.Control.RectangleToScreen(buttonElement.ImageAndTextElement.ImageElement.Rect);
		}
		#endregion GetImageRect	
		
		#region GetRibbonToolUIElement
		/// <summary>
		/// Returns an object that implements <see cref="Infragistics.Win.UIElement"/>.
		/// </summary>
		/// <param name="tool">The tool whose UIElement is being requested.</param>
		/// <param name="parentElement">Object implementing UIElement that contains this element.</param>
		/// <param name="previousElement">UIElement that came before the requested element. This might be the corresponding element of the previous chart or it might be a different element depending.</param>
		/// <param name="drawAsActive">Specifies whether the element should be drawn as the active tool.</param>
		/// <param name="drawAsPressed">Specifies whether the element should be drawn as pressed.</param>
		/// <returns>A UIElement or null</returns>
		/// <remarks>
		/// <para class="body"><b>Notes for Inheritors</b></para>
		/// <p>The parentElement and prevElements params will be required in a future version</p>
		/// </remarks>
		protected internal override UIElement GetRibbonToolUIElement(
			ToolBase tool, 
			Infragistics.Win.UIElement parentElement,
			Infragistics.Win.UIElement previousElement,
			bool drawAsActive,
			bool drawAsPressed)
		{
			return this.GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}
		#endregion	// GetRibbonToolUIElement
		
		#region GetRibbonToolUIElementType
		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof(ButtonToolUIElement);
		}
		#endregion	// GetRibbonToolUIElementType

		#region GetToolbarUIElement
		/// <summary>
		/// Returns an object that implements <see cref="Infragistics.Win.UIElement"/>.
		/// </summary>
		/// <param name="tool">The tool whose UIElement is being requested.</param>
		/// <param name="parentElement">Object implementing UIElement that contains this element.</param>
		/// <param name="previousElement">UIElement that came before the requested element. This might be the corresponding element of the previous chart or it might be a different element depending.</param>
		/// <param name="drawAsActive">Specifies whether the element should be drawn as the active tool.</param>
		/// <param name="drawAsPressed">Specifies whether the element should be drawn as pressed.</param>
		/// <returns>A UIElement or null</returns>
		/// <remarks>
		/// <para class="body"><b>Notes for Inheritors</b></para>
		/// <p>The parentElement and prevElements params will be required in a future version</p>
		/// </remarks>
		protected internal override UIElement GetToolbarUIElement(
			ToolBase				tool, 
			UIElement parentElement,
			UIElement previousElement,
			bool					drawAsActive,
			bool					drawAsPressed )
		{
			// determine the actual toolbar that owns this tool
			UltraToolbarBase owningToolbar = this.OwningToolbarInternal;

			// We require toolbar associated with this tool
			// so throw an exception if it is not present.
			if(null == owningToolbar)
			{
				// A toolbar element cannot be built without an owning toolbar. Ribbon groups use
				// GetRibbonToolUIElement, which skips this check.
				throw new InvalidOperationException(SR.GetString("LE_V2_Exception_1"));
			}

			return this.GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		private UIElement GetToolUIElement(			
			ToolBase				tool, 
			UIElement parentElement,
			UIElement previousElement,
			bool					drawAsActive,
			bool					drawAsPressed)
		{
			// Toolbar and ribbon placements share one element-building path, so both produce a
			// ButtonToolUIElement.
			return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}
		#endregion GetToolbarUIElement

		#region GetToolbarUIElementType
		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof(ButtonToolUIElement);
		}
		#endregion GetToolbarUIElementType	
		
		#region InitializeFrom
		/// <summary>
		/// For Internal Use Only
		/// </summary>
		/// <param name="sourceTool"></param>
        /// <param name="cloneNewInstance">Set this boolean to true to assign new ResolvedProperties to the cloned ButtonTool instance.  Set to false to use same instance of ResolvedProperties as the source tool.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			// The button adds no state of its own to copy, so the base class does all the copying.
			base.InitializeFrom( sourceTool, cloneNewInstance );
		}
		#endregion //InitializeFrom
		#endregion //Clone

		#region IsVisibleOnRibbonGroup
		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get { return true; }
		}
		#endregion //IsVisibleOnRibbonGroup
	
		#region OnEnterKeyPressed
		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override bool OnEnterKeyPressed()
		{
			// Enter acts as a click and always reports the key as handled, even when nothing
			// responds to the click.
			this.OnToolClick();
			return true;
		} 
		#endregion //OnEnterKeyPressed

		#region UIRoleOnMenus
		/// <summary>
		/// For internal use only.
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton); }
		} 
		#endregion //UIRoleOnMenus

		#region UIRoleOnRibbonGroups
		/// <summary>
		/// For internal use only.
		/// </summary>
		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				// With no manager, no ribbon role can be resolved, and callers receive null.
				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemButton);
			}
		}
		#endregion //UIRoleOnRibbonGroups

		#region UIRoleOnToolbars
		/// <summary>
		/// For internal use only.
		/// </summary>
		public override UIRole UIRoleOnToolbars
		{
			get
			{
				StyleUtils.Role role;
				// A button on a task pane toolbar takes the navigation role, even when it is
				// vertical. Vertical orientation is checked only after that.
				if (this.OwnerIsToolbarInternal && this.OwningToolbarInternal.OwningTaskPaneToolbar != null)
					role = StyleUtils.Role.ToolbarItemTaskPaneNavigation;
				else if (this.IsVertical)
					role = StyleUtils.Role.ToolbarItemButtonVertical;
				else
					role = StyleUtils.Role.ToolbarItemButton;

				return StyleUtils.GetRole(this.ToolbarsManagerInControl, role);
			}
		}
		#endregion //UIRoleOnToolbars

		#region GetImageArea

		/// <summary>
		/// Returns the area occupied by the image of the displayed tool.
		/// </summary>
		/// <returns>The image area, or an empty rectangle if no image is displayed.</returns>
		protected internal override System.Drawing.Rectangle GetImageArea()
		{
			ButtonToolUIElement buttonElement = this.ToolBeingDisplayed.UIElement as ButtonToolUIElement;

			if (buttonElement == null || buttonElement.Image == null)
				return Rectangle.Empty;

			// Control-relative rectangle, not screen coordinates. An empty rectangle means there
			// is no element or no image.
			return buttonElement.ImageAndTextElement.ImageElement.Rect;
		}
		#endregion GetImageArea

		#region GetTextArea

		/// <summary>
		/// Returns the area occupied by the text of the displayed tool.
		/// </summary>
		/// <returns>The text area, or an empty rectangle if the tool has no element.</returns>
		protected internal override System.Drawing.Rectangle GetTextArea()
		{
			ToolBase tool = this.ToolBeingDisplayed;

			ButtonToolUIElement buttonElement = tool.UIElement as ButtonToolUIElement;

            if (buttonElement == null)
                return Rectangle.Empty;

            // A large ribbon tool can split its caption into several TextUIElement children, one
            // per line. Their widths and heights are both summed, and the location comes from the
            // first text child found.
            if(tool.IsLargeRibbonTool)
            {
                Size textAreaSize = Size.Empty;
                Point locationRef = Point.Empty;
                
                foreach (UIElement child in buttonElement.ChildElements)
                {
                    // Exact type comparison, so children of types derived from TextUIElement are
                    // not counted.
                    if (child.GetType() == typeof(TextUIElement))
                    {
                        // A child at (0,0) leaves the point empty, so the next text child's
                        // location would be taken instead.
                        if (locationRef.IsEmpty)
                            locationRef = child.Rect.Location;

                        textAreaSize.Width += child.Rect.Width;
                        textAreaSize.Height += child.Rect.Height;
                    }
                }
                return new Rectangle(locationRef, textAreaSize);
            }
            
            // Other tools report the single text element of the image-and-text element.
            return buttonElement.ImageAndTextElement.TextElement.Rect;
		}
		#endregion GetTextArea

		#region CreateUIAutomationStub
		/// <summary>
		/// Create the UI Automation object for this tool type
		/// </summary>
		protected override ToolBaseUiaProviderStub CreateUIAutomationStub()
		{
            return new ButtonToolUiaProviderStub(this);
		}
		#endregion CreateUIAutomationStub

		#region ButtonToolConverter Class

		/// <summary>
		/// Type converter for the <see cref="ButtonTool"/> class.
		/// </summary>
		public class ButtonToolConverter : ExpandableObjectConverter
		{
			#region ButtonToolConverter CanConvertTo

			/// <summary>
			/// Overridden. Determines if the type converter is able to convert an object of the specified type to the type of the type converter.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				// Reporting InstanceDescriptor support is what lets the form designer generate
				// constructor code for the tool.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
			#endregion //ButtonToolConverter CanConvertTo

			#region ButtonToolConverter ConvertTo

			/// <summary>
			/// Overridden. Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					// The designer recreates the tool through the public constructor that takes
					// only the key string.
					System.Reflection.ConstructorInfo ci = typeof(ButtonTool).GetConstructor(new Type[] { typeof(string) });
					ButtonTool bt = (ButtonTool)value;
					// False marks the descriptor as incomplete, so designer serialization goes on
					// to write the tool's remaining properties after the constructor call.
					return new InstanceDescriptor(ci, new object[] { bt.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
			#endregion //ButtonToolConverter ConvertTo
		}
		#endregion // ButtonToolConverter Class

        #region ButtonToolUiaProviderStub Class

        /// <summary>
        /// Inner UIA stub class
        /// </summary>
        public class ButtonToolUiaProviderStub : ToolBaseUiaProviderStub
        {
            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="ButtonToolUiaProviderStub"/> class.
            /// </summary>
            /// <param name="tool"></param>
            internal ButtonToolUiaProviderStub(ButtonTool tool)
                : base(tool)
            {
            }
            #endregion // Constructor

            #region ControlType

            /// <summary>
            /// Return the ControlType for this stub.
            /// </summary>
            /// <returns>A ControlType enumeration.</returns>
            public override ControlType GetControlType()
            {
                // UI Automation clients see this tool as a plain button, whether it sits on a menu
                // or a toolbar.
                return ControlType.Button;
            }
            #endregion // ControlType
        }
        #endregion // ButtonToolUiaProviderStub Class
    }
}
