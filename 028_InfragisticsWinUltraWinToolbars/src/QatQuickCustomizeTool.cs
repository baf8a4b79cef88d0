using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for QatQuickCustomizeTool.
	/// </summary>
	internal class QatQuickCustomizeTool : QuickCustomizeToolBase
	{
		internal QatQuickCustomizeTool( UltraToolbarBase toolbar ) : base( toolbar ) { }

        private void AddMenuItemsToAgent( MenuAgentBase menuAgent )
        {
            ToolbarsManager.Ribbon.QuickAccessToolbar.AddQatMenuItems( menuAgent, this );
        }

		
		#region CalculateLogicalSizeOfToolInstance
		
		/// <summary>
		/// Called to calculate the preferred size of this object.
		/// </summary>
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
		{
			UltraToolbarBase toolbar = this.OwningToolbarInternal;
			UltraToolbarsManager manager = this.ToolbarsManagerInControl;

			if ( null != manager )
			{
				// The slot must fit both the normal and the bumped glyph so the tool does not
				// change size when the toolbar's tools become bumped. Both bitmaps are
				// dereferenced here without a null check.
				Image image = manager.GetCustomize2007Bitmap( toolbar );
				Image imageHover = manager.GetCustomizeBumped2007Bitmap( toolbar );

				int width = Math.Max(image.Width, imageHover.Width);
				int height = Math.Max(image.Height, imageHover.Height);

				// Never shorter than the resolved image size, so the tool lines up with the other
				// QAT tools' height.
				height = Math.Max(height, this.ImageSizeResolved.Height);

				width = manager.AdjustWidthForTouchMode( width,
					false );

				const int CUSTOMIZE_VERTICAL_OFFSET = 2;
				const int CUSTOMIZE_HORIZONTAL_OFFSET = 2;
				const int CUSTOMIZE_RIGHT_OFFSET = 2;
				const int CUSTOMIZE_BOTTOM_OFFSET = 2;
				
				// Two pixels of padding on each side: for example a 7x6 glyph with a 16-pixel
				// image height gives 7 + 2 + 2 = 11 wide and 16 + 2 + 2 = 20 high, before the
				// touch-mode and MSColors adjustments.
				width = width + CUSTOMIZE_HORIZONTAL_OFFSET + CUSTOMIZE_RIGHT_OFFSET;
				height = height + CUSTOMIZE_VERTICAL_OFFSET + CUSTOMIZE_BOTTOM_OFFSET;

				// Two extra pixels of width whenever MSColors is set.
				if ( manager.MSColors != null )
					width += 2;

				return new Size( width, height );
			}

			// Without a manager in the control no glyph can be looked up, so the base sizing is
			// used.
			return base.CalculateLogicalSizeOfToolInstance();
		}
		
		#endregion

		#region Clone
		/// <summary>
		/// Methods creates a new instance of the tool
		/// </summary>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			QatQuickCustomizeTool cloneTool = new QatQuickCustomizeTool(this.Toolbar );

			// InitializeFrom copies this tool's settings onto the new instance; cloneNewInstance
			// is passed through unchanged.
			cloneTool.InitializeFrom(  this, cloneNewInstance );

			return cloneTool;
		}
		#endregion //Clone

		#region CreateMenuAgent

        /// <summary>
        /// Returns a <see cref="MenuAgentBase"/>.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Each derived class must override this method. The <see cref="ToolBase"/> class does not know what kind of <see cref="MenuAgentBase"/>-derived object to create.</para>
        /// </remarks>
		[System.Security.Permissions.StrongNameIdentityPermission( System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1" )]
		internal override MenuAgentBase CreateMenuAgent( ) 
        {
            QatQuickCustomizeMenuAgent menuAgent = new QatQuickCustomizeMenuAgent( this );
            // Items are filled in by the ribbon's quick access toolbar, the same call
            // RefreshDropDownContents uses, so a new agent and a refreshed one hold the same set.
            this.AddMenuItemsToAgent( menuAgent );

            return menuAgent;
		}

		#endregion //CreateMenuAgent

        #region DefaultToolTipText

        internal override string DefaultToolTipText
        {
            get
            {
                // Once tools have been bumped the button also gives access to the hidden tools, so
                // it uses the bumped tooltip text.
                if ( this.Toolbar.ToolsHaveBeenBumped )
                    return UltraToolbarsManager.QatQuickCustomizeToolTipBumped;

                return UltraToolbarsManager.QatQuickCustomizeToolTip;
            }
        }

        #endregion DefaultToolTipText


		#region DrawAsActive

		/// <summary>
		/// Indicates whether to force the item to draw as highlighted for feedback purposes.
		/// </summary>
		protected internal override bool DrawAsActive 
		{
			get
			{ 
				// While the drop-down is open the button stays highlighted and pressed, whatever
				// the mouse is doing.
				if ( this.IsOpen )
					return true;

				return base.DrawAsActive;
			}
		}

		#endregion //DrawAsActive

		#region IsPressed

		/// <summary>
		/// Indicates whether the item is currently pressed.
		/// </summary>
		protected internal override bool IsPressed 
		{
			get
			{ 
				if ( this.IsOpen )
					return true;

				return base.IsPressed;
			}
		}

		#endregion //IsPressed

		#region GetToolbarUIElement

        /// <summary>
        /// Returns a UIElement object that is responsible for 
        /// rendering the button or button bar.
        /// </summary>
        /// <param name="tool">Reference to ToolBase object that is being represented.</param>
        /// <param name="parentElement">Parent UIElement in the UIElement heirarchy.</param>
        /// <param name="previousElement">Previously generated UIElement, or null if UIElement doesn't already exist.  DrawParams can be used to determine if element can be re-usable.</param>
        /// <param name="drawAsActive">Determines if element is currently being clicked, so that a popup menu should remain in a pressed state.</param>
        /// <param name="drawAsPressed">Determines if element is currently being clicked, so that a popup menu should remain in a pressed state.</param>
        protected internal override Infragistics.Win.UIElement GetToolbarUIElement( ToolBase tool, Infragistics.Win.UIElement parentElement, Infragistics.Win.UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
            // pull out the previous element and compare its type
			QatQuickCustomizeToolUIElement QatQuickCustomizeToolElement = null;
            
            // if we had a previous element, see if it's the correct type
            if ( null != previousElement && previousElement.GetType() == typeof(QatQuickCustomizeToolUIElement) )
			{
                // if so, use it for our internal reference
                QatQuickCustomizeToolElement = (QatQuickCustomizeToolUIElement)previousElement;
			}

            // if we don't have an element to be reused
            if ( null == QatQuickCustomizeToolElement || 
				 QatQuickCustomizeToolElement.Parent != parentElement )
			{
				QatQuickCustomizeToolElement = new QatQuickCustomizeToolUIElement( parentElement, this );
			}
			else
			{
				// notify this element that it has been reused
				QatQuickCustomizeToolElement.Initialize( this );
			}

			return QatQuickCustomizeToolElement;
		}

		#endregion //GetToolbarUIElement

		#region GetToolbarUIElementType
		/// <summary>
		/// Returns the type of ui element for the tool
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof(QatQuickCustomizeToolUIElement);
		}
		#endregion //GetToolbarUIElementType

		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// Indicates whether the item is visible on vertical toolbars.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars 
		{
			get 
			{
				// This tool never appears on vertical toolbars.
				return false;
			}
		}

		#endregion //IsVisibleOnVerticalToolbars

		#region RefreshDropDownContents

		/// <summary>
		/// Refreshes the drop down contents
		/// </summary>
		protected internal override void RefreshDropDownContents ( )
		{
			// Be sure to set the active item back to the active item
			// (when the contents of the menu changes, so does the active item).
			//
			MenuItemBase origActiveItem = this.MenuAgent.ActiveMenuItem;

			this.MenuAgent.ReInitialize( );
			AddMenuItemsToAgent( this.MenuAgent );
			
			if ( this.IsOpen )
			{
            #region Move Active Item to follow SameHotTrack

				// Reset the active highlight.
				//
				if ( origActiveItem != null && this.MenuAgent.ActiveMenuItem == null )
				{
					foreach ( MenuItemBase newItem in this.MenuAgent.MenuItems )
					{
						if ( newItem.IsSameMenuItem( origActiveItem ) )
						{
							newItem.Activate();
							break;
						}
					}
				}
		
            #endregion // Move Active Item to follow SameHotTrack

				// The new item set can change the drop-down's size, so recalculate it, then dirty
				// the popup's child elements and update so the open popup repaints at once instead
				// of showing stale items.
				this.MenuAgent.RecalculateDropdownSize( );
				this.MenuAgent.PopupControl.ControlElement.DirtyChildElements( true );
				this.MenuAgent.PopupControl.Update( );
			}
		}
		
		#endregion //RefreshDropDownContents

		#region ResolveAppearancePhaseDefaults

		/// <summary>
		/// Resolves the defaults for the specified <see cref="ToolBase.ResolveAppearancePhaseInfo"/> structure.
		/// </summary>
		/// <param name="phaseInfo">The <see cref="ToolBase.ResolveAppearancePhaseInfo"/> struct associated with the current phase</param>
		/// <param name="appearance">The <see cref="T:AppearanceData"/> that contains the appearance settings to modify</param>
		/// <param name="requestedProps">A reference to the <see cref="T:AppearancePropFlags"/> enumeration containing the properties for which values are needed.</param>
		/// <remarks>
		/// <para class="note"><b>Note:</b> When overriding this member you should set the <paramref name="requestedProps"/> parameter to remove any properties for which a value has been supplied.</para>
		/// </remarks>
		/// <seealso cref="T:AppearancePropFlags"/>
		/// <seealso cref="T:AppearanceData"/>
		/// <seealso cref="MergedAppearance"/>
		/// <seealso cref="ResolveAppearance"/>
		internal override void ResolveAppearancePhaseDefaults(  ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// Change the ForeColor for Office2007-style toolbars.
			//
			if ( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.ToolOwner )
			{
				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				{
                    #region Change the ForeColor

					// We use a dark color for the Office2007 Ribbon, and a light color
					// for the Office2007 scenic Ribbon or Office 2010.
					//
					ToolbarStyle resolvedStyle = 
						phaseInfo.Manager.StyleResolved;
					// Scenic Ribbon, Office 2010 and Office 2013 share the scenic colour table;
					// every other style, including ones added later, falls to the Office 2007
					// table. A disabled tool uses the disabled forecolor in either case.
					if ( resolvedStyle == ToolbarStyle.ScenicRibbon ||
						resolvedStyle == ToolbarStyle.Office2010  ||
						resolvedStyle == ToolbarStyle.Office2013 )
					{
						appearance.ForeColor = this.EnabledResolved ?
							ScenicRibbonColorTable.Colors.RibbonQATGlyphDark : ScenicRibbonColorTable.Colors.ToolDisabledForecolor;

                        // The UIElement for this tool buries the property resolution, so we need to remove this property from those that must be inherited.
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
					else
					{
						appearance.ForeColor = this.EnabledResolved ?
							Office2007ColorTable.Colors.RibbonQATGlyphDark : Office2007ColorTable.Colors.ToolDisabledForecolor;

                        // The UIElement for this tool buries the property resolution, so we need to remove this property from those that must be inherited.
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }

                    #endregion // Change the ForeColor
				}

                #region High Contrast Processing

                // High contrast runs after the ForeColor step and independently of it. Its
                // BackColor fill applies only on a Desktop QAT while neither active nor pressed,
                // so the normal hot and pressed backgrounds still resolve from later phases.
                if (Utilities.IsHighContrast)
                {
                    // Desktop QAT should not fill, insert appropriate color, and 
                    // for everywhere else, it should behave like No Border style.
                    if (((requestedProps & AppearancePropFlags.BackColor) != 0) &&
                         ToolbarsManager.Ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon &&
                         !this.DrawAsActive &&
                         !this.IsPressed)
                    {
                        appearance.BackColor = System.Drawing.SystemColors.Control;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    // Border colours are cleared from requestedProps once supplied, so later
                    // phases and the base call cannot override them.
                    if (((requestedProps & AppearancePropFlags.BorderColor) != 0))
                    {
                        appearance.BorderColor = System.Drawing.SystemColors.ControlLightLight;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    if (((requestedProps & AppearancePropFlags.BorderColor2) != 0))
                    {
                        appearance.BorderColor2 = System.Drawing.SystemColors.ControlDark;
                        requestedProps &= ~AppearancePropFlags.BorderColor2;
                    }
                }
                #endregion // High Contrast Processing
            }
            else if (Utilities.IsHighContrast &&
                     phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.HotTrack)
            {
                if (((requestedProps & AppearancePropFlags.BorderColor) != 0))
                {
                    // In high contrast a pressed button swaps its light top border for the dark
                    // one, so both borders are ControlDark and the button reads as pushed in.
                    if (this.IsPressed)
                        appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
                    else
                        appearance.BorderColor = System.Drawing.SystemColors.ControlLightLight;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
                if (((requestedProps & AppearancePropFlags.BorderColor2) != 0))
                {
                    appearance.BorderColor2 = System.Drawing.SystemColors.ControlDark;
                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
            }
            
			// The base resolves whatever flags remain in requestedProps, so every flag set above
			// must be cleared first or the base value would replace it.
			base.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion //ResolveAppearancePhaseDefaults

		#region UIRoles

		#region UIRoleOnMenus

		/// 
        /// <summary>
		/// Gets the UIRole to use for the tool when it is displayed on menus.
        /// </summary>
        /// 
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            // No UIRole on menus or ribbon groups, so app styling is not applied in those places.
            get { return null; }
        }

		#endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// 
        /// <summary>
		/// Gets the UIRole to use for the tool when it is displayed on Groups.
        /// </summary>
        /// 
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get { return null; }
        }

		#endregion // UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// 
		/// <summary>
		/// Gets the UIRole to use for the tool when it is displayed on Toolbars.
		/// </summary>
		/// 
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get 
			{
				// Without a manager in the control there is nothing to resolve a role against, so
				// null is returned.
				UltraToolbarsManager tManager = this.ToolbarsManagerInControl;
				if (tManager == null)
				{
					return null;
				}
				
				return StyleUtils.GetRole(tManager, StyleUtils.Role.QatItemQuickCustomize); 
			}
		}

		#endregion // UIRoleOnToolbars

		#endregion // UIRoles

		#region CreateAccessibilityInstance

		/// <summary>
        /// Returns the AccessibleObject for this tool item.
		/// </summary>
		protected internal override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			QatQuickCustomizeToolAccessibleObject toolAccObject = new QatQuickCustomizeToolAccessibleObject( this );

			// The wrapper's AccessibleObject is what gets handed to accessibility clients, not the
			// wrapper itself.
			return toolAccObject.AccessibleObject; // For managed code, this call is necessary.
		}

        /// <summary>
        /// Provides information on a specific instance of a <see cref="QatQuickCustomizeTool"/> for accessibility clients
        /// </summary>
        public class QatQuickCustomizeToolAccessibleObject : ToolBase.ToolAccessibleObject
        {
            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="QatQuickCustomizeToolAccessibleObject"/> class.
            /// </summary>
            /// <param name="qatQuickCustomizeTool">The <see cref="QatQuickCustomizeTool"/> instance to be described by the new <see cref="QatQuickCustomizeToolAccessibleObject"/>.</param>
            public QatQuickCustomizeToolAccessibleObject( QatQuickCustomizeTool qatQuickCustomizeTool )
                : base( qatQuickCustomizeTool )
            {
            }

            #endregion //Constructor

            #region Base Class Overrides

            #region Name
            /// <summary>
            /// Gets or sets the accessible name for the object, which is the same as the accessible name of the tool.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;
                    // A name set by the user wins; an empty or null name falls back to the
                    // localized default.
                    if ( name != null && name.Length > 0 )
                        return name;

                    return Infragistics.Shared.SR.GetString( "AccessibleName_QatQuickCustomizeTool" );
                }

                set
                {
                    base.Name = value;
                }
            }
            #endregion //Name

		    #region Navigate

		    /// <summary>
		    /// When overridden in a derived class, navigates to another accessible object.
		    /// </summary>
		    /// <param name="navdir">One of the <see cref="System.Windows.Forms.AccessibleNavigation"/> values.</param>
		    /// <returns>
		    /// An AccessibleObject relative to this object's current location, as specified by the navdir parameter, or null if there is no accessible object in that location.
		    /// </returns>
		    /// <remarks>
		    /// <para class="body">
		    /// The Navigate method is typically called to move the focus to another accessible object that assistive technology needs to know about.
		    /// The Accessibility architecture is typically used to help people with a disability use applications that are not specifically designed for accessibility.
		    /// Using the navdir parameter, the Navigate method can be called to move the focus to a specific accessible object in an application's user interface.
		    /// </para>
		    /// </remarks>            
		    public override System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
		    {
			    switch (navdir)
			    {
				    case System.Windows.Forms.AccessibleNavigation.FirstChild:
				    case System.Windows.Forms.AccessibleNavigation.LastChild:
					    // Tool items don't contain any children.
					    return null;
				    case System.Windows.Forms.AccessibleNavigation.Up:
				    case System.Windows.Forms.AccessibleNavigation.Down:
				    case System.Windows.Forms.AccessibleNavigation.Left:
				    case System.Windows.Forms.AccessibleNavigation.Right:
				    case System.Windows.Forms.AccessibleNavigation.Next:
				    case System.Windows.Forms.AccessibleNavigation.Previous:
					    // Navigate to a Ribbon peer item.
					    return this.Tool.ToolbarsManager.Ribbon.Navigate( RibbonAccessibleChildItem.QATQuickCustomizeTool, navdir );
			    }
		
			    // Other directions have no target.
			    return null;
		    }

		    #endregion //Navigate

            #region Parent

            /// <summary>
            /// Gets the parent of this object.
            /// </summary>
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get
                {
                    // The parent is always the ribbon's accessible object, not the quick access
                    // toolbar, matching Navigate which also resolves peers through the ribbon.
                    return this.Tool.ToolbarsManager.Ribbon.AccessibilityObject;
                }
            }
            #endregion //Parent

            #endregion //Base Class Overrides
        }
		
		#endregion //CreateAccessibilityInstance
	}
	
	
	/// <summary>
	/// UIElement that represents the quick customize tool of the quick access toolbar.
	/// </summary>
	public class QatQuickCustomizeToolUIElement : SpecialPopupToolUIElement 
	{
		internal QatQuickCustomizeToolUIElement( Infragistics.Win.UIElement parent, QuickCustomizeToolBase tool )
			: base( parent, tool ) 
		{
			// PrimaryContext holds the tool so QuickCustomizeTool can read it back; OnMouseUp
			// relies on it.
			this.PrimaryContext = tool;
		}

		#region DrawImage
		/// <summary>
		/// Called when the element's content is to be drawn
		/// </summary>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			// render the image
			//
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null != manager )
			{
				// The tool is used without a null check; this element is only constructed with a
				// QuickCustomizeToolBase.
				QuickCustomizeToolBase tool = this.Tool as QuickCustomizeToolBase;
				Image image;
				if (tool.Toolbar.ToolsHaveBeenBumped)
				{
					// Only Office 2010 has its own bumped bitmap; every other style uses the 2007
					// bumped bitmap. The unbumped glyph is the same for all styles.
					if (manager.StyleResolved == ToolbarStyle.Office2010)
						image = manager.GetCustomizeBumped2010Bitmap(tool.Toolbar);
					else
					image = manager.GetCustomizeBumped2007Bitmap( tool.Toolbar );
					
				}
				else
				{
					image = manager.GetCustomize2007Bitmap( tool.Toolbar );
				}

				if ( null != image )
				{
					// Update the color table for pressed and hot tracking.
                    using ( ImageAttributes imageAttributes = new ImageAttributes() )
					{
						ColorMap[] colorMap = new ColorMap[2];
						// Added support for Office2007 Scenic Ribbon and QATGlyphLight/Dark color properties.
						// 
						colorMap[ 0 ] = new ColorMap();
						// The bitmap is drawn in black and white. Black becomes the style's light
						// QAT glyph colour and white becomes the resolved ForeColor, so one bitmap
						// serves every style, the enabled and disabled states and high contrast.
						colorMap[ 0 ].OldColor = Color.Black;
						switch ( manager.StyleResolved )
						{
							case ToolbarStyle.ScenicRibbon:
								colorMap[ 0 ].NewColor = ScenicRibbonColorTable.Colors.RibbonQATGlyphLight;
								break;
							case ToolbarStyle.Office2010:
								colorMap[ 0 ].NewColor = Office2010ColorTable.Colors.RibbonQATGlyphLight;
								break;
							case ToolbarStyle.Office2013:
								colorMap[ 0 ].NewColor = Office2013ColorTable.Colors.RibbonQATGlyphLight;
								break;
							default:
								colorMap[ 0 ].NewColor = Office2007ColorTable.Colors.RibbonQATGlyphLight;
								break;
						}

						colorMap[ 1 ] = new ColorMap();
						colorMap[ 1 ].OldColor = Color.White;
						// ForeColor comes from ResolveAppearancePhaseDefaults, which always
						// supplies it in the ToolOwner phase, so the glyph follows the enabled
						// state.
						colorMap[1].NewColor = drawParams.AppearanceData.ForeColor;

						imageAttributes.SetRemapTable(colorMap);

						Rectangle rect = this.Rect;
						Size imageSize = image.Size;

						// All offsets are zero here; the padding lives in the size calculation.
						// Nonzero values would both shift the image and shrink the rectangle it is
						// drawn into.
						const int CUSTOMIZE_VERTICAL_OFFSET = 0;
						const int CUSTOMIZE_HORIZONTAL_OFFSET = 0;
						const int CUSTOMIZE_RIGHT_OFFSET = 0;
						const int CUSTOMIZE_BOTTOM_OFFSET = 0;

                        //To center the image in the toolbar
						Rectangle imageRect = new Rectangle( rect.X + CUSTOMIZE_HORIZONTAL_OFFSET + ( ( rect.Width - imageSize.Width ) / 2 ),
							rect.Y + CUSTOMIZE_VERTICAL_OFFSET + ( ( rect.Height - imageSize.Height ) / 2 ),
							imageSize.Width - CUSTOMIZE_HORIZONTAL_OFFSET - CUSTOMIZE_RIGHT_OFFSET,
							imageSize.Height - CUSTOMIZE_VERTICAL_OFFSET - CUSTOMIZE_BOTTOM_OFFSET );

						drawParams.DrawImage( image, imageRect, true, imageAttributes );
					}
				}
			}

            // The base drawing still runs after the custom glyph, and also runs when there is no
            // manager or no image.
            base.DrawImage (ref drawParams);

		}
		#endregion //DrawImage

		#region OnMouseEnter

		/// <summary>
		/// Overridden. Called when the Mouse has entered the element
		/// </summary>		
		protected internal override void OnMouseEnter( )
		{
			base.OnMouseEnter( );
		}

		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Overridden. Called when the Mouse has left the element
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			base.OnMouseLeave( );

			QatQuickCustomizeTool tool = this.Tool as QatQuickCustomizeTool;
			QuickAccessToolbar qat = null != tool ? tool.OwningToolbarInternal as QuickAccessToolbar : null;

			// An animated transition runs on mouse leave only when the owner is a
			// QuickAccessToolbar whose ribbon has transitions enabled.
			if ( null != qat && null != qat.Ribbon && qat.Ribbon.AreTransitionsEnabled )
			{
				this.InitiateTransition( UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.AnimationManager );
			}
		}

		#endregion //OnMouseLeave

        #region OnMouseUp

        /// <summary>
        /// Overridden. It is called when the mouse button is release over the element
        /// </summary>
		/// <param name="e">MouseEventArgs instance containing the event data</param>
        protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
        {
			// A right click on a toolbar whose tools have not been bumped shows the popup.
			//
			if ( e.Button == System.Windows.Forms.MouseButtons.Right &&
				 this.QuickCustomizeTool != null &&
				 this.QuickCustomizeTool.Toolbar != null &&
				 !this.QuickCustomizeTool.Toolbar.ToolsHaveBeenBumped )
			{
				System.Windows.Forms.Control control = this.Control;
				// PointToScreen needs a window handle, so without one the click also goes to the
				// base handler. Returning false after ShowPopup keeps the base mouse-up handling
				// from running as well.
				if ( null != control && control.IsHandleCreated )
				{
					System.Drawing.Point pt = control.PointToScreen( new Point( e.X, e.Y ) );
					this.QuickCustomizeTool.ShowPopup( pt );
					return false;
				}
			}

            return base.OnMouseUp( e );
        }
        #endregion //OnMouseUp
        
        #region QuickCustomizeTool

        private QuickCustomizeToolBase QuickCustomizeTool
		{
			get { return this.PrimaryContext as QuickCustomizeToolBase; }
        }
        #endregion //QuickCustomizeTool
	}
}
