using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using System.Reflection;
using Infragistics.Win.Misc;
using System.ComponentModel;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region LabelTool Class

	/// <summary>
	/// Represents a tool for a label that can be shared by one or multiple toolbars.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(LabelTool.LabelToolConverter))]
	public class LabelTool : ToolBase, ISerializable
	{
		/// <summary>
		/// Provides serialization information for the object.
		/// </summary>
		/// <param name="info">A System.Runtime.Serialization.SerializationInfo object containing the information required to serialize the System.Runtime.Serialization.ISerializable object.</param>
		/// <param name="context">A System.Runtime.Serialization.StreamingContext structure containing the source and destination of the serialized stream associated with the System.Runtime.Serialization.ISerializable object.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// call base implementation
			this.GetObjectData(info, context);
		}

		#region UIAutomation

		/// <summary>
		/// Creates the UIAutomation stub.
		/// </summary>
		/// <returns>The UIAutomation stub.</returns>
		protected override ToolBase.ToolBaseUiaProviderStub CreateUIAutomationStub()
		{
			return new LabelToolUiaProviderStub(this);
		}

		#endregion // UIAutomation

		#region	LabelToolUiaProviderStub Class

		/// <summary>
		/// Represents the <see cref="LabelTool"/>'s UIA provider.
		/// </summary>
		public class LabelToolUiaProviderStub : ToolBase.ToolBaseUiaProviderStub
		{
			internal LabelToolUiaProviderStub(LabelTool tool)
				: base(tool)
			{
			}

			/// <summary>
			/// Gets the control type.
			/// </summary>
			/// <returns>System.Windows.Automation.ControlType.Text</returns>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				// The Text control type matches a non-interactive label.
				return System.Windows.Automation.ControlType.Text;
			}

			/// <summary>
			/// Gets the pattern provider.
			/// </summary>
			/// <param name="patternId">The pattern id that needs to be provided.</param>
			/// <returns>The pattern provider of null for a label.</returns>
			public override object GetPatternProvider(UIAutomation.AutomationPatternIds patternId)
			{
				// There is no pattern for this element.
				//
				if (patternId == UIAutomation.AutomationPatternIds.Invoke)
					return null;

				return base.GetPatternProvider(patternId);
			}
		}

		#endregion	// LabelToolUiaProviderStub Class

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="T:Infragistics.Win.UltraWinToolbars.LabelTool"/>
		/// </summary>
		/// <param name="key">A unique identifier for the tool that will be used to obtain a reference to it from the <see cref="T:Infragistics.Win.UltraWinToolbars.ToolsCollection"/>.</param>
		/// <seealso cref="ToolbarsManager.Tools"/>
		public LabelTool( string key )
			: base( key )
		{

		}

		#endregion Constructor

		#region Deserialization Constructor 

		/// <summary>
		/// Deserialization ctor
		/// </summary>
		protected LabelTool( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			//Note: this is the deserialization ctor - do not perform any initialization other than the following


		}

		#endregion // Deserialization Constructor 

		#region CanActivate

		/// <summary>
		/// Returns false. LabelTools cannot be activated.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool CanActivate
		{
			get
			{
				// activation labels presently not supported so return false always
				return false;
			}
		}

		#endregion //CanActivate

		#region CanSetToolWidth

		/// <summary>
		/// Returns true.
		/// </summary>
		protected internal override bool CanSetToolWidth
		{
			// This allows the user to set the label's width even though the label cannot be
			// activated.
			get
			{
				// always return true to allow the user to specify
				// the width of the label
				return true;
			}
		}

		#endregion CanSetToolWidth    

		#region ButtonStyle

		internal override Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
			get
			{
				// With no manager, or a style not listed, the base button style applies.
				if (null != this.ToolbarsManager)
				{
					switch (this.ToolbarsManager.StyleResolved)
					{
						case ToolbarStyle.Office2007:
							{
								// We want to use the control area but we want to be
								// sensitive to disabled changes.
								//
								return UIElementButtonStyle.Office2007RibbonControlArea;
							}
						case ToolbarStyle.WindowsVista:
							{
								return UIElementButtonStyle.WindowsVistaToolbarButton;
							}
						case ToolbarStyle.ScenicRibbon:
							{
								// In Scenic, Office2010 and Office2013 a header label takes the
								// menu header style. In Office2007 and WindowsVista it does not,
								// so headers look like plain labels there.
								if (this.IsLabelHeader)
									return UIElementButtonStyle.MenuHeader;

								return UIElementButtonStyle.ScenicRibbonControlArea;
							}
						case ToolbarStyle.Office2010:
							{
								if (this.IsLabelHeader)
									return UIElementButtonStyle.MenuHeader;

								return UIElementButtonStyle.Office2010RibbonControlArea;
							}
						case ToolbarStyle.Office2013:
						{
								if (this.IsLabelHeader)
									return UIElementButtonStyle.MenuHeader;

								return UIElementButtonStyle.Office2013RibbonControlArea;
							}
						default:
							break;
					}
				}

				return base.ButtonStyle;
			}
		}

		#endregion ButtonStyle

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Returns the calculated logical size of a tool, if the tool were placed in a 96dpi context and using the fonts
		/// from a 96dpi context (aka the natural size of a tool in its owning ToolbarsManager.)  This does not take into consideration
		/// the dpi set on this instance's paremt or grandparent control.
		/// </summary>
		/// <returns>Size of a tool instance in 96 dpi.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			// Starts from the shared button sizing, then removes 2 from each dimension without
			// going below DefaultSize. For example, a helper result of 60x24 with a 50x22 default
			// gives 58x22. A helper result of 40x20 gives the default 50x22.
			Size toolSize = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( this );

			// Use the default size of the LabelTool as the minimum.
			// 
			toolSize.Width = Math.Max( this.DefaultSize.Width, toolSize.Width - 2 );
			toolSize.Height = Math.Max( this.DefaultSize.Height, toolSize.Height - 2 );

			return toolSize;
		}

		#endregion // CalculateLogicalSizeOfToolInstance

		#region CanAddToQuickAccessToolbar

		/// <summary>
		/// Returns false. 
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Note that scenic ribbon does not provide any support for 
		/// quick access toolbar for label tools.
		/// </para>
		/// </remarks>
		protected internal override bool CanAddToQuickAccessToolbar
		{
			get
			{
				// We currently do not support adding this tool to the QAT.
				// If we ever do, we should also update DefaultInstanceDisplaysTextOnToolbars.
				return false;
			}
		}

		#endregion // CanAddToQuickAccessToolbar

		#region CanSetDisplayStyle

		/// <summary>
		/// Indicates if the <see cref="DisplayStyle"/> property can be configured to other values.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				return true;
			}
		}

		#endregion CanSetDisplayStyle

		#region Clone

		/// <summary>
		/// Returns a clone of the tool.
		/// </summary>
		/// <returns>A cloned tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The clone is created with the same Key. InitializeFrom then copies the remaining
			// settings.
			LabelTool newTool = new LabelTool( this.Key );
			newTool.InitializeFrom( this, cloneNewInstance );
			return newTool;
		}

		#endregion Clone

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns <b>AccessibleRole.None</b> to identify that the tool
		/// should not get any special accessibility information.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is returned by the Accessibility object for the tool and in
		/// the accessibility event argument passed to tool events.</p>
		/// </remarks>
		protected override AccessibleRole DefaultAccessibleRole
		{
			// None gives the label no special accessibility role.
			get { return AccessibleRole.None; }
		}

		#endregion DefaultAccessibleRole

		#region DefaultAction

		/// <summary>
        /// Returns null since a label has no default action.
		/// </summary>
		/// <returns>Null.</returns>
		protected override string DefaultAction
		{
			// Null signals that there is no action for accessibility clients.
			get { return null; }
		}

		#endregion DefaultAction

		#region DefaultTextHAlign

		/// <summary>
		/// Returns the default text horizontal alignment based on options from the tool's owning toolbar. If tool is not in a toolbar, returns HAlign.Center.
		/// </summary>
		protected internal override HAlign DefaultTextHAlign
		{
			get
			{
				if (this.OwnerIsToolbarInternal)
				{
					// On a toolbar, the text aligns toward the toolbar caption's side; any other
					// caption placement centres it.
					switch (this.OwningToolbarInternal.CaptionPlacementResolved)
					{
						case TextPlacement.AfterBar:
							return HAlign.Left;

						case TextPlacement.BeforeBar:
							return HAlign.Right;
					}
				}

				return HAlign.Center;
			}
		}

		#endregion DefaultTextHAlign

		#region DefaultToolTipText

		/// <summary>
		/// Returns string.Empty.
		/// </summary>
		internal override string DefaultToolTipText
		{
			get
			{
				// A label has no default tooltip text; this returns an empty string, not null.
				return string.Empty;
			}
		}

		#endregion DefaultToolTipText

		#region GetImageRect

		/// <summary>
		/// Returns the location and size of the image of the tool.
		/// </summary>
		/// <returns>The location and size of the image of the tool.</returns>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> This method should only be called when InstanceDisplaysImage on the tool is true and the ImageSize on the tool is not Empty or invalid size.
		/// </para>
		/// </remarks>
		protected internal override Rectangle GetImageRect()
		{
			// ToolBeingDisplayed may be shown by an element of another type, or by none. In that
			// case the base rectangle is used.
			LabelToolUIElement label = this.ToolBeingDisplayed.UIElement as LabelToolUIElement;

			if (label == null)
				return base.GetImageRect();

			// ensure that the child elements are in place
			label.VerifyChildElements();

			// locate our image element
			ImageUIElement image = null;

            // The first ImageUIElement child is taken as the label's image.
            foreach (UIElement element in label.ChildElements)
            {
                image = element as ImageUIElement;

                if (image != null)
                    break;
			}

			// if the image wasn't created, return 0,0
			if (image == null)
			{
				return base.GetImageRect();				
			}

			// The element rect is in control coordinates; the result is in screen coordinates.
			return image.Control.RectangleToScreen(image.Rect);
		}

		#endregion GetImageRect

		#region GetKeyTipProviders

		internal override IKeyTipProvider[] GetKeyTipProviders()
		{
			// Labels take no key tips, so the result is an empty array rather than null.
			return new IKeyTipProvider[] { };
		}

		#endregion // GetKeyTipProviders

		#region GetRibbonToolUIElement

		/// <summary>
		/// Gets the UI element to display the Ribbon tool.
		/// </summary>
		/// <param name="tool">The LabelTool.</param>
		/// <param name="parentElement">The UIElement of the RibbonGroup for this instance of LabelTool.</param>
		/// <param name="previousElement">The existing UIElement for this instance that was created sometime in the past. Typically the UIElement created on the prior draw.  This can be null for the first created UIElement.</param>
		/// <param name="drawAsActive">Not used.</param>
		/// <param name="drawAsPressed">Not used.</param>
		/// <returns>LabelToolUIElement.</returns>
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
            // Ribbon and toolbar share one element builder; drawAsActive and drawAsPressed are
            // ignored by it.
            return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		#endregion GetRibbonToolUIElement	
    
		#region GetRibbonToolUIElementType

		/// <summary>
		/// Returns the type of UIElement used to display the LabelTool on a ribbon. The value returned is LabelToolElement.
		/// </summary>
		/// <seealso cref="LabelToolUIElement"/>
		protected internal override System.Type GetRibbonToolUIElementType()
		{
			return typeof(LabelToolUIElement);
		}

		#endregion GetRibbonToolUIElementType	
	
		#region GetToolbarUIElement

		/// <summary>
		/// Gets the UI element to display the NonRibbon tool.
		/// </summary>
		/// <param name="tool">The LabelTool.</param>
		/// <param name="parentElement">The UIElement of the ToolbarToolAreaUIElement for this instance of LabelTool.</param>
		/// <param name="previousElement">The existing UIElement for this instance that was created sometime in the past. Typically the UIElement created on the prior draw.  This can be null for the first created UIElement.</param>
		/// <param name="drawAsActive">Not used.</param>
		/// <param name="drawAsPressed">Not used.</param>
		/// <returns>LabelToolUIElement.</returns>
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
            return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

        /// <summary>
        /// Gets the UI element to display the tool.
        /// </summary>
        /// <param name="tool">The LabelTool.</param>
        /// <param name="parentElement">The parent UIElement.</param>
        /// <param name="previousElement">The existing tool UIElement. Typically the UIElement created on the prior draw.  This can be null for the first created UIElement.</param>
        /// <param name="drawAsActive">Not used.</param>
        /// <param name="drawAsPressed">Not used.</param>
        /// <returns>LabelToolUIElement.</returns>
        private static UIElement GetToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            LabelToolUIElement result = null;

			// The previous element is reused only when its exact type is LabelToolUIElement. A
			// derived or other element type is replaced by a new one. A reused element is
			// re-initialised with the current tool, because it may have been drawn for a different
			// state.
			if (null != previousElement && previousElement.GetType() == typeof(LabelToolUIElement))
			{
				result = previousElement as LabelToolUIElement;
				result.InitializeElement(tool);
			}
			else
				result = new LabelToolUIElement(parentElement, tool);
            return result;
        }

		#endregion GetToolbarUIElement	
    
		#region GetToolbarUIElementType

		/// <summary>
		/// Returns the type of UIElement used to display the LabelTool on a NonRibbon toolbar. The value returned is LabelToolUIElement.
		/// </summary>
		/// <seealso cref="LabelToolUIElement"/>
		protected internal override System.Type GetToolbarUIElementType()
		{
			return typeof(LabelToolUIElement);
		}

		#endregion GetToolbarUIElementType	

		#region InitializeFrom

		/// <summary>
		/// Copies various properties of the source tool to this tool instance.
		/// </summary>
		/// <param name="sourceTool">The source tool that this tool instance will copy the properties from.</param>
		/// <param name="cloneNewInstance"></param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
		}

		#endregion InitializeFrom 

		#region InstanceDisplaysImageInternal

		/// <summary>
		/// Returns whether the tool instance will display the tool image.
		/// </summary>
		internal override bool InstanceDisplaysImageInternal
		{
			get
			{
				// For labels, determine if a header scenario as that will affect whether 
				// we display the image.
				//
				if (this.OwnerIsMenuInternal &&
					this.OwningMenu.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header)
					return false;

				if (this.OwnerIsApplicationMenuArea &&
					this.OwningApplicationMenuArea.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header)
					return false;

				return base.InstanceDisplaysImageInternal;
			}
		}

		#endregion // InstanceDisplaysImageInternal

		#region IsLabelHeader

		// We need to know if the label tool is shown as a menu header label.
		//
		internal override bool IsLabelHeader
		{
			get
			{
				// On the backstage, the header setting comes from the navigation menu or the
				// content area of the 2010 application menu. It does not come from the owning
				// menu. The owners are checked in order and the first match decides. A tool with
				// none of these owners is never a header.
				if ( this.IsOnBackStage )
				{
					if ( this.OwnerIsApplicationMenu2010NavigationMenu )
						return this.ToolbarsManager.Ribbon.ApplicationMenu2010.NavigationMenu.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;
					else
						return this.ToolbarsManager.Ribbon.ApplicationMenu2010.ContentArea.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;
				}
				else if (this.OwnerIsMenuInternal)
					return this.OwningMenuInternal.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;
				else if (this.OwnerIsApplicationMenuArea)
					return this.OwningApplicationMenuArea.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;
				else if (this.OwnerIsToolbarsManager)
					return this.ToolbarsManager.MenuSettings.LabelDisplayStyle == LabelMenuDisplayStyle.Header;

				return false;
			}
		}


		#endregion //IsLabelHeader        

		#region IsVisibleOnRibbonGroup

		/// <summary>
		/// Returns true since the LabelTool can always be visible on a RibbonGroup.
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get
			{
				return true;
			}
		}

		#endregion IsVisibleOnRibbonGroup

		#region DefaultShowTextOnToolbars

		/// <summary>
		/// Returns true since menu items always display text.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return true;
			}
		}

		#endregion // DefaultShowTextOnToolbars

		#region MinimumSize

		/// <summary>
        /// Returns the minimum logical size of the label tool instance. This is used by the auto-resize functionality of <see cref="RowColLayoutInfo"/>.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.Drawing.Size MinimumSize
		{
			get
			{
				Size size = base.MinimumSize;

				// The image width is counted only when the owner is a toolbar; on menus and ribbon
				// groups the image adds nothing to this minimum.
				int imgWidth = this.InstanceDisplaysImage && this.OwnerIsToolbarInternal
						? this.ImageSizeResolved.Width
						: 0;

				int textWidth = this.InstanceDisplaysText ? this.GetTextSize().Width : 0;				

                // The width calculation is the same as in UIElementBorderStyle.Office2007.
                // 
				size.Width = textWidth + imgWidth + 2 + 4;

				return size;
			}
		}

		#endregion // MinimumSize

        #region ResolveAppearancePhaseDefaults

        /// <summary>
        /// Runs only in the ToolOwner phase and only for header labels on a menu or application
        /// menu area. Each branch clears the flag it satisfies from requestedProps, so the base
        /// call below and later phases leave that property alone. The clear uses XOR, which is why
        /// every branch first tests that the flag is still set: XOR on an unset flag would set it
        /// again.
        /// </summary>
        internal override void ResolveAppearancePhaseDefaults(ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.ToolOwner)
            {
                // A non-null MenuSettings in the phase info marks a menu owner. The application
                // menu area does not supply one, so it is checked on its own.
                bool isOnMenu = phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea;
                if (isOnMenu && this.IsLabelHeader)
                {
                    if (0 != (AppearancePropFlags.FontBold & requestedProps))
                    {
                        requestedProps ^= AppearancePropFlags.FontBold;
                        appearance.FontData.Bold = DefaultableBoolean.True;
                    }

                    // Backstage headers get a transparent back colour and a light separator border
                    // colour. These are set before the style switch, so the switch cannot
                    // overwrite them for backstage labels; it only fills in whatever is still
                    // requested.
                    if (this.IsOnBackStage)
                    {
                        if (0 != (requestedProps & AppearancePropFlags.BackColor))
                        {
                            requestedProps = (requestedProps ^ AppearancePropFlags.BackColor);
                            appearance.BackColor = System.Drawing.Color.Transparent;
                        }

                        if (this.IsLabelHeader && (AppearancePropFlags.BorderColor & requestedProps) != 0)
                        {
                            appearance.BorderColor = Office2010ColorTable.Colors.SeparatorLight;
                            requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor);
                        }
                    }

                    // This dereferences ToolbarsManagerInControl with no null check, so header
                    // resolution assumes the tool is hosted in a manager.
                    UltraToolbarsManager tlbrsMgr = this.ToolbarsManagerInControl;
                    ToolbarStyle style = tlbrsMgr.StyleResolved;
                    switch (style)
                    {
                        case ToolbarStyle.ScenicRibbon:
                            if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor);
                                appearance.BorderColor = ScenicRibbonColorTable.Colors.MenuHeaderBorderColor;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.BorderColor2))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor2);
                                appearance.BorderColor2 = ScenicRibbonColorTable.Colors.MenuHeaderBorderColor2;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.BackColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BackColor);
                                appearance.BackColor = ScenicRibbonColorTable.Colors.MenuHeaderBackColor;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.ForeColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.ForeColor);
                                appearance.ForeColor = ScenicRibbonColorTable.Colors.MenuHeaderForeColor;
                            }
                            break;
                        case ToolbarStyle.Office2010:
                            if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor);
                                appearance.BorderColor = Office2010ColorTable.Colors.MenuHeaderBorderColor;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.BorderColor2))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor2);
                                appearance.BorderColor2 = Office2010ColorTable.Colors.MenuHeaderBorderColor2;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.BackColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BackColor);
                                appearance.BackColor = Office2010ColorTable.Colors.MenuHeaderBackColor;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.ForeColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.ForeColor);
                                appearance.ForeColor = Office2010ColorTable.Colors.MenuHeaderForeColor;
                            }
                            break;
                        case ToolbarStyle.Office2013:
                            if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor);
                                appearance.BorderColor = Office2013ColorTable.Colors.MenuHeaderBorderColor;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.BorderColor2))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor2);
                                appearance.BorderColor2 = Office2013ColorTable.Colors.MenuHeaderBorderColor2;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.BackColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.BackColor);
                                appearance.BackColor = Office2013ColorTable.Colors.MenuHeaderBackColor;
                            }

                            if (0 != (requestedProps & AppearancePropFlags.ForeColor))
                            {
                                requestedProps = (requestedProps ^ AppearancePropFlags.ForeColor);
                                appearance.ForeColor = Office2013ColorTable.Colors.MenuHeaderForeColor;
                            }
                            break;
                        default:
                            // Every style without its own case, except the Office2000-like ones,
                            // falls back to the Office2007 header colours. ForeColor is left to
                            // the base resolution here.
                            if (tlbrsMgr.IsNonOffice2000Style)
                            {
                                if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                                {
                                    requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor);
                                    appearance.BorderColor = Office2007ColorTable.Colors.ColorBoxBorder;
                                }

                                if (0 != (requestedProps & AppearancePropFlags.BorderColor2))
                                {
                                    requestedProps = (requestedProps ^ AppearancePropFlags.BorderColor2);
                                    appearance.BorderColor2 = Color.White;
                                }

                                if (0 != (requestedProps & AppearancePropFlags.BackColor))
                                {
                                    requestedProps = (requestedProps ^ AppearancePropFlags.BackColor);
                                    appearance.BackColor = Office2007ColorTable.Colors.MenuHeaderBackColor;
                                }
                            }
                            break;
                    }
                }
            }



            // This is always called, even after the branches above, so any property still flagged
            // is resolved by the base.
            base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
        }

        #endregion // ResolveAppearancePhaseDefaults        
    
		#region UIRoleOnMenus

		/// <summary>
		/// Gets the <see cref="UIRole"/> which will 
		/// be used when the element is rendered on a menu.
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get
			{
				UltraToolbarsManager tb = this.ToolbarsManagerInControl;
				// Without a hosting manager no role can be resolved, so null is returned.
				if (tb == null)
					return null;

				// Header labels use their own menu role so they can be styled apart from ordinary
				// menu labels.
				if (this.IsLabelHeader)
					return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemLabelHeader);

				return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemLabel);
			}
		}

		#endregion //UIRoleOnMenus	
    
		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Gets the <see cref="UIRole"/> which will 
		/// be used when the element is rendered on a <see cref="RibbonGroup"/>.
		/// </summary>
		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager tb = this.ToolbarsManagerInControl;
				if (tb == null)
					return null;

				return StyleUtils.GetRole(tb, StyleUtils.Role.RibbonGroupItemLabel);
			}
		}

		#endregion //UIRoleOnRibbonGroups	
    
		#region UIRoleOnToolbars

		/// <summary>
		/// Gets the <see cref="UIRole"/> which will 
		/// be used when the element is rendered on a toolbar.
		/// </summary>
		public override UIRole UIRoleOnToolbars
		{
			get
			{
				UltraToolbarsManager tb = this.ToolbarsManagerInControl;
				if (tb == null)
					return null;

				// The toolbar role follows the current orientation, so it can change when the
				// toolbar docks vertically.
				return StyleUtils.GetRole(tb, this.IsVertical ? StyleUtils.Role.ToolbarItemLabelVertical : StyleUtils.Role.ToolbarItemLabel);
			}
		}

		#endregion //UIRoleOnToolbars	

		#region LabelToolConverter class

		/// <summary>
		/// This converter class allows serialization of LabelTool into code using the 
		/// InitializeComponent() method
		/// </summary>
		public class LabelToolConverter : ExpandableObjectConverter
		{

			/// <summary>
			/// Called by the type descriptor to determine if the object can be converted into a object of a different type
			/// </summary>
			/// <param name="context">The type descriptor context that provides access to the description of the object</param>
			/// <param name="destinationType">The destination type.</param>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					return true;
				}

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Called by the type descriptor to convert a object into another object of the same or different type
			/// </summary>
			/// <param name="context">The type descriptor context that provides access to the description of the object</param>
			/// <param name="culture">The culture information</param>
			/// <param name="value">The value of the object being converted</param>
			/// <param name="destinationType">The destination type that the object is to be converted to</param>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					// Design-time code is emitted as a call to the public string constructor with
					// the tool's Key; nothing else is passed to the constructor. The false
					// argument marks the descriptor as incomplete, so the serializer still writes
					// the remaining properties.
					ConstructorInfo ci = typeof( LabelTool ).GetConstructor( new Type[] { typeof( string ) } );
					// This cast throws if the converter is handed anything other than a LabelTool.
					LabelTool ml = (LabelTool)value;
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { ml.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
		#endregion
	}

	#endregion
}
