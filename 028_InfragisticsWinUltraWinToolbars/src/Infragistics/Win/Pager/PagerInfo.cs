/*
 * Holds the settings of a pager that scrolls one hosted control inside a content control, with a
 * scroll button at each end. These settings are the appearances, border and button styles,
 * orientation, button extent, scroll increment and scroll position. Property setters call
 * NotifyPropChange, and OnObjectPropChanged turns those ids into dirtying the active pager element
 * or invalidating the content control. Assigning ContentControl hooks its position,
 * scrolled-control and maximum events, and SetPosition clamps each new position and writes it
 * through. Resolved values combine application-style roles, cached per role name once
 * ActiveElement is set, with local values and per-display-style color tables. Layout code calls
 * BeforePositionPagerElements, IsScrollButtonVisible and ProcessScrollButtonClick to size the
 * hosted control, show buttons and step the position.
 */
#region Using directives

using System;
using System.Drawing;
using Infragistics.Shared;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Security.Permissions;

#endregion Using directives

namespace Infragistics.Win.Pager
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show this object as an expandable node of its
    /// sub-properties.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PagerInfo : SubObjectBase
    {
        #region Private Variables

        private const bool AutoScrollDefault = true;
        private const Orientation OrientationDefault = Orientation.Vertical;
        /// <summary>
        /// -1 means no explicit extent; ButtonExtentResolved raises any value below
        /// MinimumButtonExtent, this one included, to 10.
        /// </summary>
        private const int ButtonExtentDefault = -1;
        /// <summary>
        /// -1 makes ScrollIncrementResolved fall back to ButtonExtentResolved, so by default one
        /// click moves by one button extent.
        /// </summary>
        private const int ScrollIncrementDefault = -1;
        private const int PositionDefault = 0;
        private const PagerDisplayStyle DisplayStyleDefault = PagerDisplayStyle.Office2003;

		/// <summary>
		/// The control being scrolled, taken from ContentControl.ControlToScroll. While it is null,
		/// SetPosition stores positions without clamping and IsScrollButtonVisible reports no
		/// buttons.
		/// </summary>
		private Control control;
        private bool autoScroll = AutoScrollDefault;
        private Orientation orientation = OrientationDefault;
        private int buttonExtent = ButtonExtentDefault;
        private UIElementBorderStyle contentAreaBorderStyle;
		private UIElementBorderStyle borderStyle;
        private UIElementButtonStyle buttonStyle;
        private int scrollIncrement = ScrollIncrementDefault;
        /// <summary>
        /// Scroll offset along the orientation, in the same units as the hosted control's size,
        /// which IsScrollButtonVisible compares it against.
        /// </summary>
        private int position = PositionDefault;
        /// <summary>
        /// Each appearance holder stays null until its getter or setter first runs, so null means
        /// the appearance was never touched.
        /// </summary>
        private AppearanceHolder scrollButtonAppearanceHolder;
        private AppearanceHolder hotTrackScrollButtonAppearanceHolder;
        private AppearanceHolder contentAreaAppearanceHolder;
		private UltraPagerContentControl contentControl;
        private PagerDisplayStyle displayStyle = DisplayStyleDefault;
		/// <summary>
		/// The pager element these settings currently drive. Role caches are built from it, and
		/// DirtyElements works on it or its parent.
		/// </summary>
		private PagerUIElement activeElement;

		/// <summary>
		/// Floor used by ButtonExtentResolved; any smaller or negative ButtonExtent resolves to
		/// this.
		/// </summary>
		private const int MinimumButtonExtent = 10;
        
        /// <summary>
        /// Invoked in the control-info step of ResolveScrollButtonAppearance, before the matching
        /// local appearance is merged.
        /// </summary>
        private ResolveAppearanceCallback scrollButtonResolveCallback;
        private ResolveAppearanceCallback hotTrackScrollButtonResolveCallback;

        /// <summary>
        /// Inputs of the last BeforePositionPagerElements run. A call with the same available size,
        /// cross-axis size and control hash returns early.
        /// </summary>
        private int lastResizeHashCode;
        private Size lastResizeAvailableSize;
        private Size lastResizeCalculatedSize;

        /// <summary>
        /// Role caches start empty and are filled on first use while activeElement is set. Nothing
        /// in this class resets them after they are built.
        /// </summary>
        private UIRoleCache roleCache;
        private UIRoleCache roleCacheContentArea;
        private UIRoleCache roleCacheScrollButtonBase;
        private UIRoleCache roleCacheScrollButtonUp;
        private UIRoleCache roleCacheScrollButtonDown;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// All state comes from field initializers; ContentControl and ActiveElement are assigned
        /// later through their setters.
        /// </summary>
        public PagerInfo()
        {
        }

        #endregion Constructors

        #region Events

		/// <summary>
		/// Raised by OnPositionInfoChanged when the content control's scrolled control or maximum
		/// position changes.
		/// </summary>
		internal event EventHandler PositionInfoChanged;
        /// <summary>
        /// Raised before a button click changes Position; setting Cancel leaves the position as it
        /// was.
        /// </summary>
        internal event CancelEventHandler Scrolling;
        internal event EventHandler Scrolled;
        /// <summary>
        /// Raised from BeforePositionPagerElements so handlers can choose the hosted control's new
        /// size.
        /// </summary>
        internal event PagerControlResizeEventHandler PagerControlResize;
        /// <summary>
        /// Raised by DrawContentArea, only while there is no content control.
        /// </summary>
        internal event PaintEventHandler PaintContentArea;

        #endregion Events

        #region Properties

        #region Public Properties

		#region ScrollButtonAppearance

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PagerInfo_P_ScrollButtonAppearance")]
        public AppearanceBase ScrollButtonAppearance
        {
            get
            {
                // Reading the property creates the holder on first access, so a get alone
                // allocates it; HasScrollButtonAppearance checks without allocating.
                if (null == this.scrollButtonAppearanceHolder)
                    this.CreateAppearanceHolder(ref this.scrollButtonAppearanceHolder);

                return this.scrollButtonAppearanceHolder.Appearance;
            }
            
            set
            {
                // The notification below is sent even when SetAppearanceHolder leaves the same
                // instance in place.
                this.SetAppearanceHolder(ref this.scrollButtonAppearanceHolder, value);
                this.NotifyPropChange(PagerInfoPropertyIds.ScrollButtonAppearance);
            }
        }

        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasScrollButtonAppearance
        {
            // True only when the holder exists and actually holds an appearance.
            get { return (null != this.scrollButtonAppearanceHolder && this.scrollButtonAppearanceHolder.HasAppearance); }
        }

        /// <summary>
        /// Follows the designer's ShouldSerialize naming pattern, so the appearance is written only
        /// when its holder has something to serialize.
        /// </summary>
        protected bool ShouldSerializeScrollButtonAppearance()
        {
            return (null != this.scrollButtonAppearanceHolder && this.scrollButtonAppearanceHolder.ShouldSerialize());
        }

        public void ResetScrollButtonAppearance()
        {
            // Without an appearance there is nothing to clear, so no change notification is sent.
            if (this.HasScrollButtonAppearance)
            {
                this.scrollButtonAppearanceHolder.Reset();
                this.NotifyPropChange(PagerInfoPropertyIds.ScrollButtonAppearance);
            }
        }

        #endregion ScrollButtonAppearance

        #region HotTrackScrollButtonAppearance

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PagerInfo_P_HotTrackScrollButtonAppearance")]
        public AppearanceBase HotTrackScrollButtonAppearance
        {
            get
            {
                // Lazily created in the same way as the scroll button holder; the same rules apply
                // to the hot-track appearance.
                if (null == this.hotTrackScrollButtonAppearanceHolder)
                    this.CreateAppearanceHolder(ref this.hotTrackScrollButtonAppearanceHolder);

                return this.hotTrackScrollButtonAppearanceHolder.Appearance;
            }
            
            set
            {
                this.SetAppearanceHolder(ref this.hotTrackScrollButtonAppearanceHolder, value);
                this.NotifyPropChange(PagerInfoPropertyIds.HotTrackScrollButtonAppearance);
            }
        }

        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackScrollButtonAppearance
        {
            get { return (null != this.hotTrackScrollButtonAppearanceHolder && this.hotTrackScrollButtonAppearanceHolder.HasAppearance); }
        }

        protected bool ShouldSerializeHotTrackScrollButtonAppearance()
        {
            return (null != this.hotTrackScrollButtonAppearanceHolder && this.hotTrackScrollButtonAppearanceHolder.ShouldSerialize());
        }

        public void ResetHotTrackScrollButtonAppearance()
        {
            if (this.HasHotTrackScrollButtonAppearance)
            {
                // Reset runs only when an appearance is present, so a reset on an untouched holder
                // sends no notification.
                this.hotTrackScrollButtonAppearanceHolder.Reset();
                this.NotifyPropChange(PagerInfoPropertyIds.HotTrackScrollButtonAppearance);
            }
        }

        #endregion HotTrackScrollButtonAppearance

        #region ContentAreaAppearance

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PagerInfo_P_ContentAreaAppearance")]
        public AppearanceBase ContentAreaAppearance
        {
            get
            {
                // Lazily created like the other holders; reading it allocates, while
                // HasContentAreaAppearance does not.
                if (null == this.contentAreaAppearanceHolder)
                    this.CreateAppearanceHolder(ref this.contentAreaAppearanceHolder);

                return this.contentAreaAppearanceHolder.Appearance;
            }
                       
            set
            {
                this.SetAppearanceHolder(ref this.contentAreaAppearanceHolder, value);
                this.NotifyPropChange(PagerInfoPropertyIds.ContentAreaAppearance);
            }
        }

        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasContentAreaAppearance
        {
            get { return (null != this.contentAreaAppearanceHolder && this.contentAreaAppearanceHolder.HasAppearance); }
        }

        protected bool ShouldSerializeContentAreaAppearance()
        {
            return (null != this.contentAreaAppearanceHolder && this.contentAreaAppearanceHolder.ShouldSerialize());
        }

        public void ResetContentAreaAppearance()
        {
            if (this.HasContentAreaAppearance)
            {
                this.contentAreaAppearanceHolder.Reset();
                this.NotifyPropChange(PagerInfoPropertyIds.ContentAreaAppearance);
            }
        }

        #endregion ContentAreaAppearance

        [DefaultValue(AutoScrollDefault)]
        [LocalizedDescription("LD_PagerInfo_P_AutoScroll")]
        [LocalizedCategory("LC_Behavior")]
        public bool AutoScroll
        {
            get { return this.autoScroll; }
            
            set
            {
                // Equal values return early, so setting the current value sends no notification.
                if (value == this.autoScroll)
                    return;

                this.autoScroll = value;
                this.NotifyPropChange(PagerInfoPropertyIds.AutoScroll);
            }
        }

        [Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control Control
        {
            get { return this.control; }
        }

        [DefaultValue(OrientationDefault)]
        [LocalizedDescription("LD_PagerInfo_P_Orientation")]
        [LocalizedCategory("LC_Behavior")]
        public Orientation Orientation
        {
            get { return this.orientation; }
            
            set
            {
                if (this.orientation == value)
                    return;

                // The check runs after the equality test, so an undefined value throws
                // InvalidEnumArgumentException before any state changes.
                VerifyIsValidEnum(typeof(Orientation), (int)value);
                
                this.orientation = value;

                // The content control gets the new orientation before the notification, so the
                // Orientation case in OnObjectPropChanged sees it already updated.
                if (this.ContentControl != null)
                    this.ContentControl.Orientation = value;

                this.NotifyPropChange(PagerInfoPropertyIds.Orientation);
            }
        }

        /// <summary>
        /// Any int is stored as given; ButtonExtentResolved applies the minimum when the value is
        /// used.
        /// </summary>
        [DefaultValue(ButtonExtentDefault)]
        [LocalizedDescription("LD_PagerInfo_P_ButtonExtent")]
        [LocalizedCategory("LC_Behavior")]
        public int ButtonExtent
        {
            get { return this.buttonExtent; }

            set
            {
                if (value == this.buttonExtent)
                    return;

                this.buttonExtent = value;
                this.NotifyPropChange(PagerInfoPropertyIds.ButtonExtent);
            }
        }

        internal int ButtonExtentResolved
        {
            get 
            { 
                // Example: -1 or 4 resolve to 10, while 25 stays 25.
                if (this.buttonExtent < PagerInfo.MinimumButtonExtent)
                    return PagerInfo.MinimumButtonExtent;
                
                return this.buttonExtent; 
            }
        }

		[LocalizedDescription("LD_PagerInfo_P_ButtonStyle")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(UIElementButtonStyle.Default)]
        public UIElementButtonStyle ButtonStyle
        {
            get { return this.buttonStyle; }
            
            set
            {
                if (this.buttonStyle == value)
                    return;

                VerifyIsValidEnum(typeof(UIElementButtonStyle), (int)value);
                
                this.buttonStyle = value;
                this.NotifyPropChange(PagerInfoPropertyIds.ButtonStyle);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
            {
                // With no style or local setting, Standard uses 3D buttons and every other display
                // style uses flat buttons.
                UIElementButtonStyle defaultButtonStyle = (this.displayStyle == PagerDisplayStyle.Standard) ? 
                    UIElementButtonStyle.Button3D : UIElementButtonStyle.Flat;

                // The PagerScrollButton role cache is built on the first read made while an active
                // element exists.
                if (this.roleCacheScrollButtonBase.IsEmpty && this.ActiveElement != null)
                    this.roleCacheScrollButtonBase = new UIRoleCache(this.ActiveElement, "PagerScrollButton");

                UIElementButtonStyle returnValue;

                // With a styled component, CalculateResolvedValue orders the role's style value
                // and the local value by the component's resolution order. It treats Default as
                // unset and falls back to the display-style default. Example: Office2003, local
                // Default and no styled value gives Flat.
                if (!this.roleCacheScrollButtonBase.IsEmpty && 
                    this.roleCacheScrollButtonBase.Component != null)
                {
                    UIElementButtonStyle styleValue = this.roleCacheScrollButtonBase.Role.GetButtonStyle(this.roleCacheScrollButtonBase.Component);

                    returnValue = (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue(
                        this.roleCacheScrollButtonBase.Component.ResolutionOrder, 
                        styleValue, 
                        this.buttonStyle, 
                        UIElementButtonStyle.Default, 
                        defaultButtonStyle);
                    
                }
                else if (this.buttonStyle == UIElementButtonStyle.Default)
                {
                    returnValue = defaultButtonStyle;
                }
                else
                {
                    returnValue = this.buttonStyle;
                }

                // The final value still passes through DrawUtility.AdjustedButtonStyle for the
                // active element.
                return DrawUtility.AdjustedButtonStyle(returnValue, this.ActiveElement);
			}
		}

        [LocalizedDescription("LD_PagerInfo_P_BorderStyle")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(UIElementBorderStyle.Default)]
        public UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            
            set
            {
                if (this.borderStyle == value)
                    return;

                VerifyIsValidEnum(typeof(UIElementBorderStyle), (int)value);
                
                this.borderStyle = value;
                this.NotifyPropChange(PagerInfoPropertyIds.BorderStyle);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]        
        public UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // The Pager role is looked up only when an element exists; without one the local
                // value alone decides.
                UIRole borderStyleRole = null;
                if (this.ActiveElement != null)
                    borderStyleRole = this.UIRole;

                UIElementBorderStyle returnValue;

                // Read after the UIRole getter, which fills roleCache on first use.
                ComponentRole borderStyleComponentRole = this.roleCache.Component;
                if (borderStyleRole != null && borderStyleComponentRole != null)
                {
                    UIElementBorderStyle styleValue = borderStyleRole.BorderStyle;

                    // Default on both sides resolves to None, the same fallback as the unstyled
                    // branch.
                    returnValue = (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(
                        borderStyleComponentRole.ResolutionOrder, 
                        styleValue, 
                        this.borderStyle, 
                        UIElementBorderStyle.Default, 
                        UIElementBorderStyle.None);
                    
                }
                else if (this.borderStyle == UIElementBorderStyle.Default)
                {
                    returnValue = UIElementBorderStyle.None;
                }
                else
                {
                    returnValue = this.borderStyle;
                }

                return DrawUtility.AdjustBorderStyle(returnValue, this.ActiveElement);
            }
        }

        [LocalizedDescription("LD_PagerInfo_P_ContentAreaBorderStyle")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(UIElementBorderStyle.Default)]
        public UIElementBorderStyle ContentAreaBorderStyle
        {
            get { return this.contentAreaBorderStyle; }
            
            set
            {
                if (this.contentAreaBorderStyle == value)
                    return;

                VerifyIsValidEnum(typeof(UIElementBorderStyle), (int)value);
                
                this.contentAreaBorderStyle = value;
                this.NotifyPropChange(PagerInfoPropertyIds.ContentAreaBorderStyle);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UIElementBorderStyle ContentAreaBorderStyleResolved
        {
            get
            {
                // Mirrors BorderStyleResolved, but uses the PagerContentArea role and the
                // content-area setting.
                UIRole contentAreaRole = null;
                if (this.ActiveElement != null)
                    contentAreaRole = this.UIRoleContentArea;

                UIElementBorderStyle returnValue;

                // Read after UIRoleContentArea has had its chance to fill the cache.
                ComponentRole contentAreaComponentRole = this.roleCacheContentArea.Component;
                if (contentAreaRole != null && contentAreaComponentRole != null)
                {
                    UIElementBorderStyle styleValue = contentAreaRole.BorderStyle;

                    returnValue = (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue(
                        contentAreaComponentRole.ResolutionOrder, 
                        styleValue, 
                        this.contentAreaBorderStyle, 
                        UIElementBorderStyle.Default, 
                        UIElementBorderStyle.None);
                    
                }
                else if (this.contentAreaBorderStyle == UIElementBorderStyle.Default)
                {
                    returnValue = UIElementBorderStyle.None;
                }
                else
                {
                    returnValue = this.contentAreaBorderStyle;
                }

                return DrawUtility.AdjustBorderStyle(returnValue, this.ActiveElement);
            }
        }                        

        [DefaultValue(ScrollIncrementDefault)]
        [LocalizedDescription("LD_PagerInfo_P_ScrollIncrement")]
        [LocalizedCategory("LC_Behavior")]
        public int ScrollIncrement
        {
            get { return this.scrollIncrement; }

            set
            {
                if (value == this.scrollIncrement)
                    return;

                this.scrollIncrement = value;
                this.NotifyPropChange(PagerInfoPropertyIds.ScrollIncrement);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int ScrollIncrementResolved
        {
            get
            {
                // Only -1 means unset. Example: ScrollIncrement -1 with ButtonExtent -1 gives 10,
                // while 0 or other negative values are returned as they are.
                if (this.ScrollIncrement == -1)
                    return this.ButtonExtentResolved;

                return this.ScrollIncrement;
            }
        }

        [DefaultValue(PositionDefault)]
        [LocalizedDescription("LD_PagerInfo_P_Position")]
        [LocalizedCategory("LC_Behavior")]
        public int Position
        {
            get { return this.position; }

            set
            {
                // Setting Position clamps the value and notifies through SetPosition.
                this.SetPosition(value, true);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraPagerContentControl ContentControl
        {
            get { return this.contentControl; }
            
            set
            {
                // The old control is unhooked first so it stops driving this object's position;
                // assigning null unhooks and leaves the control field unchanged.
                this.UnhookContentControl();
                this.contentControl = value;
                this.HookContentControl();

                if (this.ContentControl != null)
                {
                    // Handlers are already hooked, so a PositionChanged raised by these
                    // assignments flows back through OnContentControlPositionChanged.
                    this.ContentControl.Orientation = this.Orientation;
                    this.ContentControl.Position = this.Position;
                    // The scrolled control is taken from the content control, which SetPosition
                    // and IsScrollButtonVisible depend on.
                    this.control = this.ContentControl.ControlToScroll;
                }
            }
        }

        internal int MaximumScrollPosition
        {
            get 
            { 
                // Without a content control there is no bound, so int.MaxValue is returned.
                if (this.ContentControl == null)
                    return int.MaxValue;

                return this.ContentControl.MaxScrollPosition;
            }
        }

        private MicrosoftColorTable ColorTable 
		{
			get
			{
                // Each test compares displayStyle to a different value, so at most one matches.
                // Standard, or any style not listed, yields null, and the color properties then
                // fall back to system or XP colors.
                if (this.IsWindowsVista)
                    return WindowsVistaColorTable.Colors;
                
                if (this.IsOffice2007)
					return Office2007ColorTable.Colors;

				if (this.IsVisualStudio2005)
					return VisualStudio2005ColorTable.Colors;

				if (this.IsOffice2003)
					return Office2003ColorTable.Colors;

                if (this.IsScenicRibbon)
                    return ScenicRibbonColorTable.Colors;

                if (this.IsOffice2010)
                    return Office2010ColorTable.Colors;

                if (this.IsOffice2013)
                    return Office2013ColorTable.Colors;

				return null;
			}
		}

		private bool IsVisualStudio2005
		{
			get { return ( this.displayStyle == PagerDisplayStyle.VisualStudio2005 ); }
		}

		private bool IsOffice2003
		{
			get { return ( this.displayStyle == PagerDisplayStyle.Office2003 ); }
		}

        private bool IsOffice2007
        {
            get { return (this.displayStyle == PagerDisplayStyle.Office2007); }
        }

        private bool IsScenicRibbon
        {
            get { return (this.displayStyle == PagerDisplayStyle.ScenicRibbon); }
        }

        private bool IsWindowsVista
        {
            get { return (this.displayStyle == PagerDisplayStyle.WindowsVista); }
        }

        private bool IsOffice2010
        {
            get { return (this.displayStyle == PagerDisplayStyle.Office2010); }
        }

        private bool IsOffice2013
        {
            get { return (this.displayStyle == PagerDisplayStyle.Office2013); }
        }

        private Color TaskPaneScrollButtonColor
		{
			get
			{
				// Falls back to SystemColors.Control when the display style has no color table.
				if ( null != this.ColorTable )
					return this.ColorTable.TaskPaneScrollButton;

				return SystemColors.Control;
			}
		}

		private Color TaskPaneScrollButtonBorderColor
		{
			get
			{
				if ( null != this.ColorTable )
					return this.ColorTable.TaskPaneScrollButtonBorder;

				return SystemColors.ControlDark;
			}
		}

		private Color HotTrackTaskPaneScrollButtonColor
		{
			get
			{
				// When the display style has no color table, Standard reuses the normal button
				// color so hot tracking shows no change. Any other such style uses the XP
				// mouse-over highlight.
				if ( null != this.ColorTable )
					return this.ColorTable.HighlightTaskPaneScrollButton;

				if ( this.DisplayStyle == PagerDisplayStyle.Standard )
					return this.TaskPaneScrollButtonColor;

				return XPItemColor.HighlightMouseOver;
			}
		}

		private Color HotTrackTaskPaneScrollButtonBorderColor
		{
			get
			{
				// Same fallback order as the hot-track back color: color table, then the normal
				// border for Standard, then the XP highlight border.
				if ( null != this.ColorTable )
					return this.ColorTable.HighlightTaskPaneScrollButtonBorder;

				if ( this.DisplayStyle == PagerDisplayStyle.Standard )
					return this.TaskPaneScrollButtonBorderColor;

				return XPItemColor.HighlightBorder;
			}
		}

		[DefaultValue( DisplayStyleDefault )]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PagerInfo_P_DisplayStyle")]
        public PagerDisplayStyle DisplayStyle
        {
            get { return this.displayStyle; }
            
            set
            {
                if ( value == this.displayStyle )
                    return;

                // Validated after the equality test, like the other enum setters, so invalid
                // values never get stored.
                VerifyIsValidEnum( typeof( PagerDisplayStyle ), (int)value );
                
                this.displayStyle = value;
                this.NotifyPropChange(PagerInfoPropertyIds.DisplayStyle);
            }
        }

		/// <summary>
		/// Assigning a new element does not clear role caches that were already built from an
		/// earlier one.
		/// </summary>
		internal PagerUIElement ActiveElement
		{
			get { return this.activeElement; }
			set { this.activeElement = value; }
		}

		/// <summary>
		/// Not serialized; the owner sets it in code to supply scroll-button defaults during
		/// appearance resolution.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResolveAppearanceCallback ScrollButtonResolveCallback
        {
            get { return this.scrollButtonResolveCallback; }
            set { this.scrollButtonResolveCallback = value; }
        }

		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResolveAppearanceCallback HotTrackScrollButtonResolveCallback
        {
            get { return this.hotTrackScrollButtonResolveCallback; }
            set { this.hotTrackScrollButtonResolveCallback = value; }
        }

        internal UIRole UIRole
        {
            get
            {
                // Built only while an element exists. With an empty cache the returned Role may be
                // null, which callers treat as no style.
                if (this.roleCache.IsEmpty && this.activeElement != null)
                    this.roleCache = new UIRoleCache(this.activeElement, "Pager");

                return this.roleCache.Role;
            }
        }

        internal UIRole UIRoleContentArea
        {
            get
            {
                if (this.roleCacheContentArea.IsEmpty && this.activeElement != null)
                    this.roleCacheContentArea = new UIRoleCache(this.activeElement, "PagerContentArea");

                return this.roleCacheContentArea.Role;
            }
        }

        internal UIRole UIRoleScrollButtonUp
        {
            get
            {
                // Cached separately from the down role; GetRoleFromScrollButtonType reads both.
                if (this.roleCacheScrollButtonUp.IsEmpty && this.activeElement != null)
                    this.roleCacheScrollButtonUp = new UIRoleCache(this.activeElement, "PagerScrollButtonUp");

                return this.roleCacheScrollButtonUp.Role;
            }
        }

        internal UIRole UIRoleScrollButtonDown
        {
            get
            {
                if (this.roleCacheScrollButtonDown.IsEmpty && this.activeElement != null)
                    this.roleCacheScrollButtonDown = new UIRoleCache(this.activeElement, "PagerScrollButtonDown");

                return this.roleCacheScrollButtonDown.Role;
            }
        }

        #endregion Public Properties

        #endregion Properties

        #region Methods

        #region Private Methods

        /// <summary>
        /// Removal works with new delegates because delegates to the same target and method compare
        /// equal.
        /// </summary>
        private void UnhookContentControl()
        {
            if (this.contentControl == null)
                return;

            this.contentControl.PositionChanged -= new EventHandler(this.OnContentControlPositionChanged);
            this.contentControl.ControlToScrollChanged -= new EventHandler(this.OnContentControlContainedControlChanged);
            contentControl.MaxScrollPositionChanged -= new EventHandler(this.OnContentControlMaxScrollPositionChanged);
        }

        private void HookContentControl()
        {
            if (this.contentControl == null)
                return;

            this.contentControl.PositionChanged += new EventHandler(this.OnContentControlPositionChanged);
            this.contentControl.ControlToScrollChanged += new EventHandler(this.OnContentControlContainedControlChanged);
            contentControl.MaxScrollPositionChanged += new EventHandler(this.OnContentControlMaxScrollPositionChanged);
        }

        internal UIRole GetRoleFromScrollButtonType(ScrollButton buttonType)
		{
			// Reading both getters fills both caches. ResolveScrollButtonAppearance relies on this
			// when it takes the component from the up cache for either button.
			UIRole roleUp = this.UIRoleScrollButtonUp;
			UIRole roleDown = this.UIRoleScrollButtonDown;

			// Up and Left share the up role; every other button type gets the down role.
			if (buttonType == ScrollButton.Up || buttonType == ScrollButton.Left)
			{
				return roleUp;
			}
			else
			{
				return roleDown;
			}
		}

        internal void ResolveContentAreaAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			UIRole role = this.UIRoleContentArea;
			// Without a role or a styled component the method returns at once, so not even the
			// centered alignment defaults are applied.
			if (role == null || this.roleCacheContentArea.Component == null)
				return;

			ResolutionOrderInfo orderInfo = this.roleCacheContentArea.Component.GetResolutionOrderInfo();

			// The order info decides whether the style is applied before the local appearance,
			// after it, or both.
			if (orderInfo.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (orderInfo.UseControlInfo)
			{
				if (this.HasContentAreaAppearance)
					this.ContentAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (orderInfo.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// Centered text is applied only if still requested and unset. The flag is then cleared
			// so later resolvers leave the value alone.
			if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign))
			{
                appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			
			if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign))
			{
                appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}

        internal void ResolveScrollButtonAppearance(ScrollButton buttonType,  UIElementButtonState state, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			UIRole role = this.GetRoleFromScrollButtonType(buttonType);

			// Returns untouched when the up cache has no component, whichever button is asked for.
			if (role == null || this.roleCacheScrollButtonUp.Component == null)
				return;

			ResolutionOrderInfo orderInfo = this.roleCacheScrollButtonUp.Component.GetResolutionOrderInfo();

			// For hot buttons, the hot chain runs first, with Active role state, hot callback, hot
			// appearance and hot default colors. The normal chain below then fills only what is
			// still requested, so hot values take precedence.
			if ((state & UIElementButtonState.Hot) != 0)
			{
				if (orderInfo.UseStyleBefore)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active);

				if (orderInfo.UseControlInfo)
				{
					if (null != this.hotTrackScrollButtonResolveCallback)
						this.hotTrackScrollButtonResolveCallback(ref appearance, ref requestedProps);
				
					if (this.HasHotTrackScrollButtonAppearance)
					{
						this.HotTrackScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);
					}
				}

				if (orderInfo.UseStyleAfter)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active);

				// Hot default colors come from the display style's color table through the
				// HotTrack color properties.
				if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
				{
					appearance.BackColor = this.HotTrackTaskPaneScrollButtonColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor))
				{
					appearance.BorderColor = this.HotTrackTaskPaneScrollButtonBorderColor;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}

			// Hot and normal buttons both pass through this normal chain to fill any properties
			// still requested.
			if (orderInfo.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (orderInfo.UseControlInfo)
			{
				if (null != this.scrollButtonResolveCallback)
					this.scrollButtonResolveCallback(ref appearance, ref requestedProps);
				
				if (this.HasScrollButtonAppearance)
				{
					this.ScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);
				}
			}

			if (orderInfo.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
			{
				appearance.BackColor = this.TaskPaneScrollButtonColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = this.TaskPaneScrollButtonBorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

            // Defaults the themed alpha to UseAlphaLevel when nothing earlier set it.
            if (PagerInfo.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.ThemedElementAlpha))
            {
                appearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
                requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
            }
		}

		/// <summary>
		/// Subscribing to SubObjectPropChanged lets changes inside the appearance come back to this
		/// object as sub-object change notifications.
		/// </summary>
		private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (null == appearanceHolder)
			{
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
		{
			// Assignment is skipped only when a holder exists, holds an appearance, and that
			// appearance is the same instance as value.
			if (null == appearanceHolder || !appearanceHolder.HasAppearance || value != appearanceHolder.Appearance)
			{
				if (null == appearanceHolder)
					this.CreateAppearanceHolder(ref appearanceHolder);

				appearanceHolder.Appearance = value;
			}
		}

		private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (null != appearanceHolder)
			{
				// Unsubscribing before Reset keeps any change raised by the reset from reaching
				// this object.
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}

        #endregion Private Methods

        #region Base Class Overrides

        protected override void OnDispose()
        {
			// Appearance holders are released and element and control references dropped before
			// the base dispose runs.
			this.DisposeAppearanceHolder(ref this.contentAreaAppearanceHolder);
			this.DisposeAppearanceHolder(ref this.hotTrackScrollButtonAppearanceHolder);
			this.DisposeAppearanceHolder(ref this.scrollButtonAppearanceHolder);

			this.control = null;
			this.contentControl = null;
			this.activeElement = null;

            base.OnDispose();
        }

        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // The first holder whose root appearance is the source wins, and the change is
            // reported under that appearance's property id with the original info chained.
            // Unmatched sources go to the base class.
            if ( this.HasContentAreaAppearance && 
                 this.contentAreaAppearanceHolder.RootAppearance == propChangeInfo.Source )
            {
                this.NotifyPropChange(PagerInfoPropertyIds.ContentAreaAppearance, propChangeInfo);
                return;
            }
				
            if ( this.HasScrollButtonAppearance && 
                this.scrollButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
            {
                this.NotifyPropChange(PagerInfoPropertyIds.ScrollButtonAppearance, propChangeInfo);
                return;
            }
				
            if ( this.HasHotTrackScrollButtonAppearance && 
                this.hotTrackScrollButtonAppearanceHolder.RootAppearance == propChangeInfo.Source )
            {
                this.NotifyPropChange(PagerInfoPropertyIds.HotTrackScrollButtonAppearance, propChangeInfo);
                return;
            }
                
            base.OnSubObjectPropChanged(propChangeInfo);
        }

		public bool ShouldSerialize()
		{
			// True as soon as any setting differs from the default used by its DefaultValue
			// attribute, Tag included.
			return this.ShouldSerializeContentAreaAppearance() ||
				this.ShouldSerializeHotTrackScrollButtonAppearance() ||
				this.ShouldSerializeScrollButtonAppearance() ||
				this.ShouldSerializeTag() ||
				!this.autoScroll ||
				this.borderStyle != UIElementBorderStyle.Default ||
				this.buttonExtent != PagerInfo.ButtonExtentDefault ||
				this.buttonStyle != UIElementButtonStyle.Default ||
				this.contentAreaBorderStyle != UIElementBorderStyle.Default ||
				this.displayStyle != PagerInfo.DisplayStyleDefault ||
				this.orientation != PagerInfo.OrientationDefault ||
				this.position != PagerInfo.PositionDefault ||
				this.scrollIncrement != PagerInfo.ScrollIncrementDefault;
		}

		public void Reset()
		{
			// Properties are reset through their setters, so each value that actually changes
			// sends its own notification.
			this.ResetContentAreaAppearance();
			this.ResetHotTrackScrollButtonAppearance();
			this.ResetScrollButtonAppearance();

			this.ResetTag();
			this.AutoScroll = PagerInfo.AutoScrollDefault;
			this.BorderStyle = UIElementBorderStyle.Default;
			this.ButtonExtent = PagerInfo.ButtonExtentDefault;
			this.ButtonStyle = UIElementButtonStyle.Default;
			this.ContentAreaBorderStyle = UIElementBorderStyle.Default;
			this.DisplayStyle = PagerInfo.DisplayStyleDefault;
			this.Orientation = PagerInfo.OrientationDefault;
			// Goes through SetPosition, so the content control is also moved back to 0.
			this.Position = PagerInfo.PositionDefault;
			this.ScrollIncrement = PagerInfo.ScrollIncrementDefault;
		}

        #endregion Base Class Overrides

		private static void VerifyIsValidEnum( Type enumType, int value )
		{
			// Enum.IsDefined checks for a named member, so a bitwise combination that has no name
			// of its own also throws.
			if ( !Enum.IsDefined( enumType, value ) )
				throw new InvalidEnumArgumentException( "value", value, enumType );
		}

        private void SetPosition( int newPosition, bool notify )
        {
			// Unchanged values return before any clamping or notification.
			if ( this.position == newPosition )
                return;

			int oldPosition = this.position;
            // Without a control the value is stored as given, even if negative, and the method
            // returns before the notification.
            if ( null == this.Control )
			{
				this.position = newPosition;
				return;
			}

            if ( this.ContentControl != null )
            {
                // The maximum is asked of the content control for the current control. Min is
                // applied before Max, so a negative maximum still yields 0.
                int maxPosition = this.ContentControl.GetMaxScrollPosition( this.Control );

                newPosition = Math.Min( maxPosition, newPosition );
            }

            // Example: with maximum 200, a request of 250 becomes 200 and a request of -5 becomes
            // 0.
            newPosition = Math.Max( 0, newPosition );

            this.position = newPosition;

            if ( this.ContentControl != null )
            {
                this.ContentControl.Position = newPosition;

                // The content control's position is read back because it is the final authority on
                // where the view sits.
                this.position = this.ContentControl.Position;
            }

            // Notifies only when asked to and when the stored value really moved from the old one.
            if ( notify && oldPosition != this.Position )
                this.NotifyPropChange( PagerInfoPropertyIds.Position );
        }

        internal bool IsScrollButtonVisible(bool leftTop, Size sizeAvailable, bool isFlatMode)
        {
			if ( this.Control == null )
				return false;
				
            if (leftTop)
            {
                // The leading button shows whenever the view is scrolled past the start.
                return (this.Position > 0);
            }
            else
            {
                // clientLength is the hosted control's length along the scroll axis.
                int clientLength;

                if (this.Orientation == Orientation.Vertical)
                    clientLength = this.Control.Height;
                else
                    clientLength = this.Control.Width;

                UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(this.ContentAreaBorderStyleResolved, isFlatMode);
                

                // sizeAvailable is a copy, so these subtractions stay local to this call.
                sizeAvailable.Width -= borders.Left + borders.Right;
                sizeAvailable.Height -= borders.Top + borders.Bottom;

				// The recursive call only tests Position > 0. When the leading button shows, its
				// extent is taken from the viewport.
				if (this.IsScrollButtonVisible(true, sizeAvailable, isFlatMode))
				{
					if (this.Orientation == Orientation.Vertical)
						sizeAvailable.Height -= ButtonExtentResolved;
					else
						sizeAvailable.Width -= ButtonExtentResolved;
                }

				int totalLength;
				if (this.Orientation == Orientation.Vertical)
					totalLength = sizeAvailable.Height;
				else
					totalLength = sizeAvailable.Width;

				// Hidden when the viewport already reaches the end of the content.
				if ( totalLength >= clientLength - this.Position )
					return false;

				// Also hidden when the part beyond the view is no longer than one button. Example:
				// height 500, viewport 190, extent 10, position 300 leaves 10, so the button
				// hides; at 295 it leaves 15 and shows.
				if ( this.Position > 0 &&
					( clientLength - ( totalLength + this.Position ) <= this.ButtonExtentResolved ) )
				{
					return false;
				}

                return true;
            }
        }
        

        private void OnContentControlPositionChanged( object sender, EventArgs e )
        {
            // The content control has already moved; this brings the stored position into step.
            int position = this.ContentControl.Position;
            
            // Scrolling back into the first button extent snaps to 0. Example with extent 10:
            // going from 40 to 8 becomes 0, while going forward from 0 to 8 stays 8.
            if ( position < this.Position && position <= this.ButtonExtentResolved )
                position = 0;

            // Assigning through the setter pushes any snapped value back to the content control.
            this.Position = position;
        }

        private void OnContentControlContainedControlChanged( object sender, EventArgs e )
        {
			// When the scrolled control goes away the position resets to 0 with notification, and
			// layout is refreshed either way.
			this.control = this.ContentControl.ControlToScroll;
			if ( this.control == null )
				this.SetPosition( 0, true );

			this.OnPositionInfoChanged( EventArgs.Empty );
        }

		private void OnContentControlMaxScrollPositionChanged( object sender, EventArgs e )
		{
			this.OnPositionInfoChanged( EventArgs.Empty );
		}

        internal void ProcessScrollButtonClick( PagerScrollButtonUIElement scrollButton )
        {
            if ( null == scrollButton )
                return;

            // Example with extent 10 and increment -1 (10): Up from 15 gives 5, which snaps to 0.
            int position = this.Position;
            bool isReverse = false;
            switch ( scrollButton.ScrollButtonType )
            {
                case ScrollButton.Up:
                case ScrollButton.Left:
                    position -= this.ScrollIncrementResolved;
                    break;
                
                case ScrollButton.Down:
                case ScrollButton.Right:
                    isReverse = true;
                    // Down from a position below one extent jumps to extent plus increment.
                    // Example: from 0 it goes to 20, and from 20 to 30.
                    if ( this.Position < this.ButtonExtentResolved )
                        position = this.ButtonExtentResolved + this.ScrollIncrementResolved;
                    else
                        position += this.ScrollIncrementResolved;

                    break;
            }

            int n = this.ButtonExtentResolved;
            // Only backward moves snap to 0, since forward moves already skip past the first
            // extent.
            if ( !isReverse && position <= n )
                position = 0;

            if ( position != this.Position )
            {
                CancelEventArgs e = new CancelEventArgs();
                // Listeners may cancel before anything changes.
                this.OnScrolling( e );

                if ( e.Cancel )
                    return;

                // The setter clamps the value. Scrolled is raised after this assignment even if
                // clamping left the stored value unchanged.
                this.Position = position;

                this.OnScrolled( EventArgs.Empty );
            }
        }

        internal static bool ShouldSetAppearanceProperty( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
            AppearancePropFlags appearanceProperty )
        {
            // Example: requested BackColor and BorderColor with BackColor already set gives false
            // for BackColor and true for BorderColor.
            if ( appearance.HasPropertyBeenSet( appearanceProperty ) )
                return false;

            return ( requestedProps & appearanceProperty ) == appearanceProperty;
        }

        internal void OnPositionInfoChanged( EventArgs e )
        {
			// Layout is rebuilt only when the pager element is attached to a parent.
			if ( this.activeElement != null &&
				this.activeElement.Parent != null )
			{
				this.DirtyElements( true, true, true );
			}

            if ( this.PositionInfoChanged != null )
                this.PositionInfoChanged( this, e );
        }

		private void DirtyElements( bool parent, bool invalidate, bool verify )
		{
			if ( this.activeElement == null )
				return;

			// With parent set, the pager's siblings are dirtied along with the pager; otherwise
			// only the pager's own children.
			UIElement elem = parent ? this.activeElement.Parent : (UIElement)this.activeElement;

			if ( elem != null )
			{
				elem.DirtyChildElements( invalidate );

				// VerifyChildElements rebuilds the dirtied children at once instead of waiting for
				// the next paint.
				if ( verify )
					elem.VerifyChildElements();
			}
		}

		protected override void OnObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( propChangeInfo.PropId is PagerInfoPropertyIds )
			{
				switch ( (PagerInfoPropertyIds)propChangeInfo.PropId )
				{
					// A position change only dirties the pager's own children, without
					// invalidating or rebuilding them.
					case PagerInfoPropertyIds.Position:
						this.DirtyElements( false, false, false );
						break;

					case PagerInfoPropertyIds.Orientation:
						// The content control must take the new bounds since it
						// notifies of its state when the orientation changes.
						//
						if ( this.ContentControl != null && this.ActiveElement != null )
						{
							this.ContentControl.Bounds = this.ActiveElement.RectInsideBorders;

							this.DirtyElements( false, true, false );
						}
						break;

					// Visual settings dirty and invalidate the pager's children and repaint the
					// content control once it has a handle. Other ids such as AutoScroll and
					// ScrollIncrement only reach the base class.
					case PagerInfoPropertyIds.ScrollButtonAppearance:
					case PagerInfoPropertyIds.HotTrackScrollButtonAppearance:
					case PagerInfoPropertyIds.ContentAreaAppearance:
					case PagerInfoPropertyIds.ButtonExtent:
					case PagerInfoPropertyIds.BorderStyle:
					case PagerInfoPropertyIds.ContentAreaBorderStyle:
					case PagerInfoPropertyIds.ButtonStyle:
					case PagerInfoPropertyIds.DisplayStyle:
						this.DirtyElements( false, true, false );
						
						if ( this.ContentControl != null && this.ContentControl.IsHandleCreated )
						    this.ContentControl.Invalidate( );

						break;
				}
			}

			base.OnObjectPropChanged( propChangeInfo );
		}

        internal void OnScrolling( CancelEventArgs e )
        {
            if ( this.Scrolling != null )
                this.Scrolling( this, e );
        }

        internal void OnScrolled( EventArgs e )
        {
            if ( this.Scrolled != null )
                this.Scrolled( this, e );
        }

        private void OnPagerControlResize( PagerControlResizeEventArgs e )
        {
            if ( this.PagerControlResize != null )
                this.PagerControlResize( this, e );
        }

        internal void BeforePositionPagerElements( PagerUIElement pagerElement )
		{
			// Only the element currently driving the pager may resize the hosted control, and only
			// when there is one.
			if ( pagerElement != this.ActiveElement )
				return;

			if ( null == this.Control )
				return;

			Size sizeAvailable = pagerElement.Rect.Size;
			Size sizeControl = this.Control.Size;

            // The cross-axis size follows the pager while the scroll-axis size stays the control's
            // own. Example: vertical, pager 150x300, control 100x800 gives 150x800.
            if ( this.Orientation == Orientation.Vertical )
				sizeControl.Width = sizeAvailable.Width;
			else
				sizeControl.Height = sizeAvailable.Height;

            // Compares only the cross-axis size against the last computed one.
            bool layoutChanged = this.Orientation == Orientation.Vertical
                ? sizeControl.Width != this.lastResizeCalculatedSize.Width
                : sizeControl.Height != this.lastResizeCalculatedSize.Height;

			// Skip the repeated resize calls that follow the creation of the
			// control's handle while its size settles. The hash code of the
			// control identifies the control instance.
			//
			if ( this.lastResizeAvailableSize == sizeAvailable && 
				!layoutChanged &&	this.lastResizeHashCode == this.Control.GetHashCode( ) )
			{
				return;
			}

			// The cache is updated before the event so a re-entrant layout with the same inputs
			// returns early.
			this.lastResizeAvailableSize = sizeAvailable;
			this.lastResizeCalculatedSize = sizeControl;
			this.lastResizeHashCode = this.Control.GetHashCode( );

			PagerControlResizeEventArgs e = new PagerControlResizeEventArgs( this.Orientation, sizeAvailable, sizeControl, this.Control );
			this.OnPagerControlResize( e );

			// Whatever size the event args carry after the handlers ran is applied.
			this.Control.Size = e.NewControlSize;

            // If the control fits along the scroll axis there is nothing to scroll. The position
            // returns to 0 without a change notification.
            if ( this.Orientation == Orientation.Horizontal && 
				this.Control.Width <= sizeAvailable.Width )
            {
                this.SetPosition( 0, false );
            }
            else if (this.Orientation == Orientation.Vertical && 
				this.Control.Height <= sizeAvailable.Height )
            {
                this.SetPosition( 0, false );
            }
        }

        private void OnPaintContentArea( PaintEventArgs e )
        {
            if ( this.PaintContentArea != null )
                this.PaintContentArea( this, e );
        }

        internal void DrawContentArea( ref UIElementDrawParams drawParams )
        {
            // With a content control present nothing is drawn here; otherwise handlers paint the
            // content area using the element's graphics and invalid rectangle.
            if (this.contentControl != null)
                return;

            this.OnPaintContentArea(new PaintEventArgs(drawParams.Graphics, drawParams.InvalidRect));
        }

		#endregion Methods
    }
}
