using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// This class is the base for all control that can be used to create tabs.
	/// </summary>
	/// <seealso cref="UltraTabControl"/>
    /// <seealso cref="UltraTabStripControl"/>
	public abstract partial class UltraTabControlBase : 
		UltraControlBase,
		IImageListProvider,
		ISupportInitialize,
        Infragistics.Win.Notifications.INotificationBadgeSettingsOwner		
	{
        #region UseMnemonics

		/// <summary>
		/// Gets or sets a value indicating whether "&amp;"-prefixed characters in tab text will be rendered as accelerators.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>UseMnemonics</b> property determines whether or not a tab's text content that is preceded by an 
		/// ampersand ("&amp;") will have different rendering behavior than the rest of the tab's text content.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_UseMnemonics")]
		public DefaultableBoolean UseMnemonics 
		{
			get
			{
				return this.useMnemonics;
			}
			set
			{
				if ( this.useMnemonics != value )
				{
					// The enum value is checked only when it differs from the current value; an
					// undefined value throws before any state changes.
					if ( ! System.Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					this.useMnemonics = value;

					this.NotifyPropChange( UltraTabControlPropertyId.UseMnemonics );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UseMnemonics"/> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeUseMnemonics()
		{
			return DefaultableBoolean.Default != this.useMnemonics;
		}

		/// <summary>
		/// Resets the <see cref="UseMnemonics"/> value to the default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = DefaultableBoolean.Default;
		}

		#endregion UseMnemonics

		#region VisibleTabs

		/// <summary>
		/// Returns a collection of visible tabs, which a child collection of <see cref="Tabs"/>. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>VisibleTabs</b> collection is a subset of the control's <see cref="Tabs"/> collection. It contains only those instances 
		/// of UltraTab that are visible, e.g. those with <see cref="UltraTab.Visible"/> set to true and whose <see cref="UltraTab.TabPage"/>.Visible 
		/// property is set to true.  
		/// </p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public VisibleTabsCollection VisibleTabs 
		{
			get 
			{
				return this.VisibleTabsWrapper.VisibleTabsCollection;
			}
		}

		#endregion // VisibleTabs

		#region ViewStyle

		/// <summary>
		/// Specifies how tabs and tab page appearance pertain to the operating system and user-defined application styling.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_ViewStyle" ) ]
		public UltraWinTabControl.ViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}
			set
			{
				if ( this.viewStyle != value )
				{
					// An undefined value throws before anything changes, so the old style stays in
					// place.
					if ( !System.Enum.IsDefined( typeof( UltraWinTabControl.ViewStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int) value, typeof( UltraWinTabControl.ViewStyle ) );

					this.viewStyle = value;
					this.NotifyPropChange(UltraTabControlPropertyId.ViewStyle);

					// A view style change can alter both the metrics and the fonts, so the layout
					// and the cached font are both marked dirty before the repaint.
					this.TabManager.Dirty( false, false, true );
					this.TabManager.DirtyFont();

					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns the resolved value for the <see cref="UltraTabControlBase.ViewStyle"/> property.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraWinTabControl.ViewStyle ViewStyleResolved
		{
			get
			{
				object resolvedVal;

				// The resolved value is cached; the application style is consulted only when the
				// cache has no entry.
				if ( false == StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ViewStyle, out resolvedVal ) )
				{
					ComponentRole tabItemRole = StyleUtils.GetComponentRole( this );

					UltraWinTabControl.ViewStyle val = (UltraWinTabControl.ViewStyle) StyleUtils.GetCustomPropertyValue( this, StyleUtils.CachedProperty.ViewStyle, UltraWinTabControl.ViewStyle.Default );

					// The tab-item role's view style is used only when the custom style property
					// leaves the value at Default.
					if ( val == UltraWinTabControl.ViewStyle.Default && tabItemRole != null )
					{
						val = StyleUtils.ViewStyleToViewStyle( tabItemRole.ViewStyle );
					}

					// Default is passed as the unset marker and Standard as the final fallback, so
					// callers never see Default unless the cache returns it.
					resolvedVal = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ViewStyle, val , this.ViewStyle, UltraWinTabControl.ViewStyle.Default, UltraWinTabControl.ViewStyle.Standard );
				}

				return (UltraWinTabControl.ViewStyle) resolvedVal;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UltraTabControlBase.ViewStyle"/> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeViewStyle()
		{
			return UltraWinTabControl.ViewStyle.Default != this.viewStyle;
		}

		/// <summary>
		/// Resets <see cref="UltraTabControlBase.ViewStyle"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetViewStyle()
		{
			this.ViewStyle = UltraWinTabControl.ViewStyle.Default;
		}

		#endregion // ViewStyle

		#region Infrastructure

		internal bool AreTabsDisplayed
		{
			get
			{
				switch ( this.StyleResolved )
				{
					case UltraTabControlStyle.Wizard:
					case UltraTabControlStyle.NotePage:
					case UltraTabControlStyle.NotePageFlat:
						return false;

					default:
						return true;
				}
			}
		}

		internal System.Drawing.Image ArrowLeftImage
		{
			get
			{
				return this.GetCachedImage( CachedImageIndex.ArrowLeft );
			}
		}

		internal System.Drawing.Image ArrowRightImage
		{
			get
			{
				return this.GetCachedImage( CachedImageIndex.ArrowRight );
			}
		}

		/// <summary>
		/// Gets or sets the actual value for the current control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( typeof( System.Drawing.Color ), "" )]
		public System.Drawing.Color BackColorInternal
		{
			get { return this.backColorInternal; }
			set
			{
				if ( this.backColorInternal != value )
				{
					this.backColorInternal = value;
					// Any change is pushed through SyncBackColor so the color the control displays
					// stays in step with this stored value.
					this.SyncBackColor();
				}
			}
		}

		internal Border3DSide BorderSides
		{
			get
			{
				UltraTabControlStyle style = this.StyleResolved;

				// NotePage always has a full border, even with tabs present and regardless of the
				// border style.
				if ( UltraTabControlStyle.NotePage == style )
					return Border3DSide.All;

				UIElementBorderStyle borderStyle = this.TabManager.TabPageBorderStyle;

				// With no page border style no side is drawn at all, whatever the orientation.
				if ( UIElementBorderStyle.None == borderStyle )
					return (Border3DSide)0;

				// If there are no tabs at all, all borders are drawn.
				if ( this.Tabs.VisibleTabsCount < 1 )
					return Border3DSide.All;

				// The side facing the tab row is left open so the selected tab joins the page; an
				// unknown orientation is treated like the top.
				Border3DSide sides = Border3DSide.All;

				switch ( this.TabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:	sides &= ~( Border3DSide.Bottom ); break;
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:		sides &= ~( Border3DSide.Left ); break;
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:	sides &= ~( Border3DSide.Right ); break;
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:		sides &= ~( Border3DSide.Top ); break;
					default:							sides &= ~( Border3DSide.Top ); break;
				}

				return sides;
			}
		}

		internal int BorderWidth
		{
			get
			{
				int borderWidth = 0;

				switch ( this.StyleResolved )
				{
					case UltraTabControlStyle.VisualStudio:
					case UltraTabControlStyle.Flat:
					case UltraTabControlStyle.Excel:
					case UltraTabControlStyle.VisualStudio2005:
					case UltraTabControlStyle.Office2007Ribbon:
						borderWidth = 1;
						break;
					// These styles add no border width, because their client area calculation does
					// not use it.
					case UltraTabControlStyle.StateButtons:
					case UltraTabControlStyle.Wizard:
					case UltraTabControlStyle.NotePageFlat:
						// These styles are not considered here,
						// since the calculation for the client area
						// does not take into consideration the border width.
						break;
					default:
						borderWidth = 2;
						break;
				}

				return borderWidth;
			}
		}

		internal bool ConvertingInboxTab
		{
			get { return this.convertingInboxTab; }
			set { this.convertingInboxTab = value; }
		}

		internal UltraTabControlStyle DefaultStyleForCurrentViewStyle
		{
			get
			{
				switch ( this.ViewStyleResolved )
				{
					case UltraWinTabControl.ViewStyle.Office2003:			return UltraTabControlStyle.PropertyPage2003;
					case UltraWinTabControl.ViewStyle.Standard:			return UltraTabControlStyle.PropertyPage;

					case UltraWinTabControl.ViewStyle.VisualStudio2005:	return UltraTabControlStyle.VisualStudio2005;

					case UltraWinTabControl.ViewStyle.Office2007:			return UltraTabControlStyle.Office2007Ribbon;

					default:												return UltraTabControlStyle.PropertyPage;
				}
			}
		}

		internal bool DelayedInitializePerformed
		{
			get { return this.delayedInitializePerformed; }
		}

		internal bool DesignModeBeginInitCalled
		{
			get { return this.designModeBeginInitCalled; }
			set 
			{
				// Setting this is one-way: only the first assignment marks the existing tabs as
				// Inherited, and any value assigned later is ignored.
				if ( this.designModeBeginInitCalled == true )
					return;

				this.designModeBeginInitCalled = true;

				if ( this.tabs != null )
				{
					foreach ( UltraTab tab in this.Tabs )
					{
						tab.Inherited = true;
					}
				}
			}
		}


		internal Font DesignTimeLiteralFont
		{
			get
			{
				if ( null == this.designTimeLiteralFont )
				{
					this.designTimeLiteralFont =  new Font( FontFamily.GenericSansSerif.Name,  10f );
				}

				return this.designTimeLiteralFont;
			}
		}

		internal int DesignTimeLiteralFontHeight
		{
			get
			{
				// Measured once and cached; values below 1 mean not yet measured.
				if ( this.designTimeLiteralFontHeight < 1 )
				{
					Graphics graphics = null;

					try
					{
						graphics = DrawUtility.GetCachedGraphics( null );
					} 
					catch ( Exception )
					{
						// Outside design mode a failure to get a Graphics is swallowed and a fixed
						// height of 20 is used instead; in the designer the error is raised again.
						if ( this.IsDesignMode )
							throw;
					}

					// The fallback is not cached, so a later call measures again.
					if ( null == graphics )
						return 20;
					
					// "Wy" covers both the ascent and the descent of the font, and 2 pixels of
					// padding are added, so a font whose text measures 16 high gives 18.
					Size size = Size.Ceiling( DrawUtility.MeasureString( graphics, "Wy", this.DesignTimeLiteralFont, DrawUtility.GetGdiDrawStringFlags( this ) ) ) ;
					
					DrawUtility.ReleaseCachedGraphics( graphics );

					this.designTimeLiteralFontHeight = size.Height + 2;
				}

				return this.designTimeLiteralFontHeight;
			}
		}

		internal UltraTabControlBase.DesignTimeVerbsHolder DesignTimeVerbs
		{
			get
			{
				if ( null == this.designTimeVerbs )
					this.designTimeVerbs = new UltraTabControlBase.DesignTimeVerbsHolder( this );

				return this.designTimeVerbs;
			}
		}

		internal bool DrawTabThemed
		{
			get
			{
				// Theme drawing applies only to the PropertyPage styles, and only when OS themes
				// are enabled, supported and active for the application's controls.
				bool retValue = ( this.StyleResolved == UltraTabControlStyle.PropertyPage
					|| this.StyleResolved == UltraTabControlStyle.PropertyPageSelected );

				if ( retValue )
					retValue = base.UseOsThemesResolved && XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;

				return retValue;
			}
		}

		internal bool HotTrackResolved
		{
			get { return this.UseHotTrackingResolved; }
		}

		internal bool Initialized
		{
			get
			{
				return !this.initializing;
			}
		}

		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}

		internal bool IsBound
		{
			get
			{
				UltraTabStripControl ultraTabStrip = this as UltraTabStripControl;

				if ( null != ultraTabStrip && ( null != ultraTabStrip.DataSource ) )
				{
					return true;
				}

				return false;
			}
		}

		internal bool IsDesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}

		internal bool IsVerticalTabOrientation
		{
			get
			{
				switch ( this.tabOrientation )
				{
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return true;
					default:
						return false;
				}
			}
		}

		internal MicrosoftColorTable MSColors
		{
			get
			{
				switch ( this.ViewStyleResolved )
				{
					case UltraWinTabControl.ViewStyle.Office2003:
						return Office2003ColorTable.Colors;

					case UltraWinTabControl.ViewStyle.VisualStudio2005:
						return VisualStudio2005ColorTable.Colors;

					default:
						return null;
				}
			}
		}

		internal NavigationStyle NavigationStyleResolved
		{
			get
			{
				// An explicit NavigationStyle wins; otherwise multi-row Activate selection and the
				// StateButtons style navigate by activation, and all other cases auto-select.
				if ( this.navigationStyle != NavigationStyle.Default )
					return this.navigationStyle;

				if ( this.IsMultiRow && this.TabManager.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.Activate )
					return NavigationStyle.Activate;

				if ( this.StyleResolved == UltraTabControlStyle.StateButtons )
					return NavigationStyle.Activate;

				return NavigationStyle.AutoSelect;
			}
		}

		internal System.Drawing.Image NotePageEarMarkTopLeft
		{
			get
			{
				return this.GetCachedImage( CachedImageIndex.NotePageEarMarkTopLeft );
			}
		}

		internal System.Drawing.Image NotePageEarMarkTopRight
		{
			get
			{
				return this.GetCachedImage( CachedImageIndex.NotePageEarMarkTopRight );
			}
		}

		internal string Page_X_of_X_Text
		{
			get
			{
				UltraTab tab = this.SelectedTab;

				if ( null == tab )
				{
					// Only the tab control in the designer shows placeholder text when no tab is
					// selected; the strip shows nothing.
					if ( this.DesignMode && this is UltraTabControl )
						return SR.GetString( "SharedPageText" );
					return String.Empty;
				}

				if ( null == this.pageNumberFormatString )
					this.pageNumberFormatString = SR.GetString( "PageNumberText" );

				// The page number is 1-based and is counted against all tabs, hidden ones
				// included; for example, index 2 of 5 tabs shows page 3 of 5.
				return String.Format( this.pageNumberFormatString, tab.Index + 1, this.Tabs.Count );
			}
		}

		internal System.Windows.Forms.Control SharedControlBeingReparented
		{
			get
			{
				return this.sharedControlBeingReparented;
			}
			set
			{
				this.sharedControlBeingReparented = value;
			}
		}


		// This is needed for determining if the mouse is within tab header region.
		//
		internal int TabHeaderAreaExtent
		{
			get
			{
				int extent = 0;
				
				UltraTabControlStyle resolvedStyle = this.StyleResolved;
				if ( 
					UltraTabControlStyle.Wizard == resolvedStyle
					|| UltraTabControlStyle.NotePage == resolvedStyle
					|| UltraTabControlStyle.NotePageFlat == resolvedStyle
					)
				{
					return extent;
				}

				// In the designer, an empty control still needs a header band, so the height of
				// the design-time literal text is used.
				if ( this.IsDesignMode && this.Tabs.Count < 1 )
					return this.DesignTimeLiteralFontHeight;

				Size size = this.TabManager.TabAreaSize;

				// Vertical tab rows use their width as the extent and horizontal rows use their
				// height.
				if ( this.IsVerticalTabOrientation )
				{
					extent = size.Width;
				}
				else
				{
					extent = size.Height;
				}

				return extent;
			}
		}

		// This is needed for determining if the mouse is within tab header region.
		//
		internal System.Drawing.Rectangle TabHeaderAreaRect
		{
			get
			{
				int extent = this.TabHeaderAreaExtent;

				// Styles that show no tab header give an extent of 0, which yields an empty
				// rectangle.
				if ( extent < 1 )
					return Rectangle.Empty;

				System.Drawing.Rectangle tabAreaRect;
				System.Drawing.Size clientSize = this.ClientSize;

				switch ( this.tabOrientation )
				{
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
						tabAreaRect = new Rectangle( 0, 0, clientSize.Width, extent ); break;
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						// Math.Max keeps the rectangle from starting above the client area when
						// the control is smaller than the tab area.
						tabAreaRect = new Rectangle( 0, Math.Max( 0, clientSize.Height - extent ), clientSize.Width, extent ); break;
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						tabAreaRect = new Rectangle( 0, 0, extent, clientSize.Height ); break;
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						// Math.Max keeps the rectangle from starting left of the client area when
						// the control is narrower than the tab area.
						tabAreaRect = new Rectangle( Math.Max( 0, clientSize.Width - extent ), 0, extent, clientSize.Height ); break;
					default: tabAreaRect = new Rectangle( 0, 0, clientSize.Width, extent ); break;
				}

				return tabAreaRect;
			}
		}

		internal Infragistics.Win.UltraWinTabs.TabManager TabManager
		{
			get
			{
				if ( null == this.tabManager )
				{
					// The tab provider must be created before the tab manager.
					Infragistics.Win.UltraWinTabs.ITabProvider tabProv = this.TabProvider;

					this.tabManager = new TabControlTabManager( this );
					// Handlers are attached once, only when the manager is first created, so the
					// manager events reach this control exactly once each.
					this.tabManager.SelectedTabItemChanged += this.OnManagerSelectedTabItemChanged;
					this.tabManager.SelectedTabItemChanging += this.OnManagerSelectedTabItemChanging;
					this.tabManager.TabItemMoved += this.OnManagerTabItemMoved;
					this.tabManager.TabItemMoving += this.OnManagerTabItemMoving;
					this.tabManager.TabScrolled += this.OnManagerTabScrolled;
					this.tabManager.TabScrolling += this.OnManagerTabScrolling;
				}
				return this.tabManager;
			}
		}

		/// <summary>
		/// The area occupied by the tabpages is the client rectangle minus the space occupied by
		/// the tab headers which are the tabs that appear at the top or bottom.
		/// </summary>
		internal System.Drawing.Rectangle TabPageRect
		{
			get
			{
				// There is no meaningful layout until the window handle exists, so the rectangle
				// is empty before then.
				if ( false == base.IsHandleCreated )
					return Rectangle.Empty;

				return this.CalculateTabPageRect();
			}
		}

		/// <summary>
		/// Implementation of ITabProvider to use for the tab item manager.
		/// </summary>
		internal Infragistics.Win.UltraWinTabs.ITabProvider TabProvider
		{
			get
			{
				if ( null == this.tabProvider )
					this.tabProvider = new TabControlTabProvider( this );

				return this.tabProvider;
			}
		}

		internal bool UseMnemonicsResolved
		{
			get
			{
				switch ( this.useMnemonics )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					default:

						// Default turns mnemonics off for a bound tab strip and on everywhere
						// else.
						if ( this is UltraTabStripControl && ( (UltraTabStripControl)this ).IsBound )
							return false;

						return true;
				}
			}
		}

		internal VisibleTabsCollectionWrapper VisibleTabsWrapper
		{
			get
			{
				if ( this.visibleTabsWrapper == null )
					this.visibleTabsWrapper = new VisibleTabsCollectionWrapper( this );

				return this.visibleTabsWrapper;
			}
		}

		internal System.Drawing.Color ImageTransparentColorResolved
		{
			get
			{
				object resolvedVal;
				if ( false == StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out resolvedVal ) )
				{
					resolvedVal = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor,this.ImageTransparentColor, Color.Transparent, Color.Transparent );
				}

				return (System.Drawing.Color) resolvedVal;
			}
		}

		internal ScrollArrowStyle ScrollArrowStyleUnresolved
		{
			get
			{
				object resolvedVal;

				if ( false == StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ScrollArrowStyle, out resolvedVal ) )
				{
					resolvedVal = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ScrollArrowStyle, this.ScrollArrowStyle, ScrollArrowStyle.Default, ScrollArrowStyle.Default );

				}

				return (ScrollArrowStyle) resolvedVal;
			}
		}

		internal UIElementButtonStyle TabButtonStyleUnresolved
		{
			get
			{
				object resolvedVal;

				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.TabButtonStyle, out resolvedVal ) )
				{
					resolvedVal = StyleUtils.CacheButtonStylePropertyValue( this, StyleUtils.CachedProperty.TabButtonStyle,
						StyleUtils.GetTabItemRole( this ), this.TabButtonStyle, UIElementButtonStyle.Default );
				}

				return (UIElementButtonStyle)resolvedVal;
			}
		}

		internal DefaultableBoolean UseHotTrackingDefault
		{
			get
			{
				// Office2007Ribbon tabs glow when hot-tracked, so that style hot-tracks unless it is turned off.
				return UltraTabControlStyle.Office2007Ribbon == this.StyleResolved ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		internal bool UseHotTrackingResolvedWithoutDesignModeCheck
		{
			get
			{
				object resolvedVal;
				if ( false == StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.UseHotTracking, out resolvedVal ) )
				{
					resolvedVal = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.UseHotTracking, this.UseHotTracking, DefaultableBoolean.Default, this.UseHotTrackingDefault );
				}

				return DefaultableBoolean.True == (DefaultableBoolean)resolvedVal;
			}
		}

		internal bool UseHotTrackingResolved
		{
			get
			{
				// Hot tracking is never reported as resolved in the designer, even when it is set.
				return this.UseHotTrackingResolvedWithoutDesignModeCheck && !this.DesignMode;
			}
		}

		private TabCloseButtonLocation CloseButtonLocationResolved
		{
			get
			{
				// Default resolves to no close button at this level.
				if ( TabCloseButtonLocation.Default == this.closeButtonLocation )
					return TabCloseButtonLocation.None;

				return this.closeButtonLocation;
			}
		}

		/// <summary>
		/// OnSubObjectPropChanged handling.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion Infrastructure
    
		#region Load and Save

		/// <summary>
		/// Loads the order of tabs from a binary stream.
		/// </summary>
		/// <param name="stream"></param>
		public void LoadTabOrderFromBinary( Stream stream )
		{
			this.Load( stream, false );
		}

		/// <summary>
		/// Loads the order of tabs from an XML stream.
		/// </summary>
		/// <param name="stream"></param>
		public void LoadTabOrderFromXml( Stream stream )
		{
			this.Load( stream, true );
		}

		/// <summary>
		/// Saves the order of tabs to the specified stream as binary.
		/// </summary>
		/// <param name="stream"></param>
		public void SaveTabOrderAsBinary( Stream stream )
		{
			this.Save( stream, false );
		}

		/// <summary>
		/// Saves the order of tabs to the specified stream as xml.
		/// </summary>
		/// <param name="stream"></param>
		public void SaveTabOrderAsXml( Stream stream )
		{
			this.Save( stream, true );
		}

		#endregion // Load and Save

		#region PerformAction

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">Action to perform.</param>
		/// <returns>True if the action was successfully performed.</returns>
		/// <remarks>
		/// <para class="body">
		/// The <see cref="PerformAction"/> method can be used to execute a navigation action.
		/// </para>
		/// <para class="note"><b>Note:</b> To determine if an action is allowed for a particular 
		/// state, use the <see cref="UltraTabControlKeyActionMappingsCollection.IsActionAllowed"/>
		/// method.</para>
		/// </remarks>
		public virtual bool PerformAction( UltraTabControlAction actionCode )
		{
			// Check to see if the action is allowed for the current state.
			//
			if ( !this.KeyActionMappings.IsActionAllowed( actionCode, this.CurrentState ) )
				return false;

			PerformingActionEventArgs performingActionArgs = new PerformingActionEventArgs( actionCode );

			// PerformingAction
			this.RaiseEvent( UltraTabControlEventId.PerformingAction, performingActionArgs );

			if ( performingActionArgs.Cancel )
				return false;

			// Translations may have been specified in the previous step. If so, then 
			// set the actionCode to the translated code.
			//
			UltraTabControlAction originalActionCode = actionCode;

			// PerformingAction handlers may register translations; a translated code is raised
			// again as its own PerformingAction so listeners can cancel the action that will
			// really run.
			actionCode = this.TranslateNavigationAction( actionCode );

			// If the action code has changed then call the PerformingAction event one more
			// time.
			//
			if ( actionCode != originalActionCode )
			{
				performingActionArgs = new PerformingActionEventArgs( actionCode );

				// PerformingAction
				this.RaiseEvent( UltraTabControlEventId.PerformingAction, performingActionArgs );

				if ( performingActionArgs.Cancel )
					return false;
			}

			// Ok, now do the action.
			//
			bool doSelect	= false;
			bool success	= false;
			UltraTab newTab = null;

			switch ( actionCode )
			{
				case UltraTabControlAction.ActivateFirstTab:			newTab = VisibleTabs.FirstSelectableTab; break;
				case UltraTabControlAction.ActivateLastTab:				newTab = VisibleTabs.LastSelectableTab; break;
				case UltraTabControlAction.ActivateNextTab:				newTab = VisibleTabs.GetNextSelectableTab( this.ActiveTab ); break;
				case UltraTabControlAction.ActivatePreviousTab:			newTab = VisibleTabs.GetPreviousSelectableTab( this.ActiveTab ); break;

				case UltraTabControlAction.ActivateTabNextPage:
					newTab = this.TabManager.GetCorrespondingTabItemOnNextPage( this.ActiveTab ) as UltraTab;
					break;
				case UltraTabControlAction.ActivateTabNextRow:
					newTab = this.TabManager.GetCorrespondingTabItemOnNextRow( this.ActiveTab ) as UltraTab;
					break;
				case UltraTabControlAction.ActivateTabPreviousPage:
					newTab = this.TabManager.GetCorrespondingTabItemOnPreviousPage( this.ActiveTab ) as UltraTab;
					break;
				case UltraTabControlAction.ActivateTabPreviousRow:
					newTab = this.TabManager.GetCorrespondingTabItemOnPreviousRow( this.ActiveTab ) as UltraTab;
					break;

				case UltraTabControlAction.SelectActiveTab:
					newTab = this.ActiveTab;
					doSelect = true;
					break;
				case UltraTabControlAction.SelectFirstTab:
					newTab = VisibleTabs.FirstSelectableTab;
					doSelect = true;
					break;
				case UltraTabControlAction.SelectLastTab:
					newTab = VisibleTabs.LastSelectableTab;
					doSelect = true;
					break;
				case UltraTabControlAction.SelectNextTab:
					// The extra true argument is passed only for the Select variants, unlike the
					// Activate variants at the same positions.
					newTab = VisibleTabs.GetNextSelectableTab( this.ActiveTab, true );
					doSelect = true;
					break;
				case UltraTabControlAction.SelectPreviousTab:
					newTab = VisibleTabs.GetPreviousSelectableTab( this.ActiveTab, true );
					doSelect = true;
					break;

				case UltraTabControlAction.SelectTabNextPage:
					newTab = this.TabManager.GetCorrespondingTabItemOnNextPage( this.ActiveTab ) as UltraTab;
					doSelect = true;
					break;
				case UltraTabControlAction.SelectTabNextRow:
					newTab = this.TabManager.GetCorrespondingTabItemOnNextRow( this.ActiveTab ) as UltraTab;
					doSelect = true;
					break;
				case UltraTabControlAction.SelectTabPreviousPage:
					newTab = this.TabManager.GetCorrespondingTabItemOnPreviousPage( this.ActiveTab ) as UltraTab;
					doSelect = true;
					break;
				case UltraTabControlAction.SelectTabPreviousRow:
					newTab = this.TabManager.GetCorrespondingTabItemOnPreviousRow( this.ActiveTab ) as UltraTab;
					doSelect = true;
					break;
				case UltraTabControlAction.CloseActiveTab:

					UltraTab activeTab = this.ActiveTab;

					if ( null != activeTab )
					{
						activeTab.Close( );
						// Close can be cancelled and leave the tab visible, so the action only
						// counts as done when the tab is actually hidden afterwards.
						success = !( activeTab.Visible ); 
					}

					break;
			}

			// Proceed only if there are any tabs left.
			//
			if ( null != newTab )
			{
				if ( doSelect )
				{
					// Select only if the new tab is not already selected.
					//
					if ( newTab != this.SelectedTab )
					{
						this.SelectedTab = newTab;
						// SelectedTab can be refused (a cancelled SelectedTabChanging or a tab
						// that can't be selected), so success comes from reading the property back
						// rather than from the assignment.
						success = ( newTab == this.SelectedTab );
					}
				}
				else if ( newTab != this.ActiveTab )
				{
					// Activate the tab only if it's not already active.
					//
					this.ActiveTab = newTab;
					// As with selection, the assignment may not take effect, so success is whether
					// ActiveTab now holds the new tab.
					success = ( newTab == this.ActiveTab );
				}
			}

			if ( success )
			{
				// PerformedAction
				this.RaiseEvent( UltraTabControlEventId.PerformedAction, 
					new PerformedActionEventArgs( actionCode ) );

				// If the performed action was translated, then call PerformedAction
				// for the original code as well.
				//
				if ( actionCode != originalActionCode )
				{
					// PerformedAction
					this.RaiseEvent( UltraTabControlEventId.PerformedAction, 
						new PerformedActionEventArgs( originalActionCode ) );
				}
			}

			return success;
		}

		#endregion // PerformAction

		#region RestoreTabOrder

		/// <summary>
		/// Restores the order of the tabs to the order they are in the Tabs collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>RestoreTabOrder</b> method is used to restore the order of the tabs in the order they appear in the tabs collection.
		/// Any changes that have been made by a user will be reset to the original order.
		/// </p>
		/// </remarks>
		public void RestoreTabOrder( )
		{
			// The sort is applied to the visible tabs, putting them back into the order given by
			// the comparer, which undoes any reordering made by the user.
			this.VisibleTabs.Sort( new RestoreTabOrderSortComparer( ) );
		}

		#endregion // RestoreTabOrder

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance to that the resulting value reflects the control's state.
		/// </summary>
		/// <param name="appearance">The AppearanceData object to use for resolving.</param>
		/// <param name="requestedProps">Indicates the properties to be resolved.</param>
		public void ResolveAppearance( ref AppearanceData appearance, 
										ref AppearancePropFlags requestedProps )
		{
			this.ResolveDefaultTabAppearance( null, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the appearance that pertains to the selected tab and that the resulting value reflects the control's state.
		/// </summary>
		/// <param name="appearance">The AppearanceData object to use for resolving.</param>
		/// <param name="requestedProps">Indicates the properties to be resolved.</param>
		public void ResolveClientAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTab selTab = this.SelectedTab;

			if ( null != selTab )
			{
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

				// The selected tab's client-area appearance is merged first, and only when the
				// resolution order allows control settings, so it takes precedence over the
				// control-level and role appearances.
				if ( selTab.HasClientAreaAppearance && order.UseControlInfo )
					selTab.ClientAreaAppearance.MergeData( ref appearance, ref requestedProps );

				bool vertical = this.IsVerticalTabOrientation;

				StyleUtils.ResolveAppearance( this, this.HasClientAreaAppearance ? this.ClientAreaAppearance : null, 
					vertical ? StyleUtils.Role.ClientAreaVertical : StyleUtils.Role.ClientAreaHorizontal, 
					 RoleState.Normal, 
					ref appearance, ref requestedProps );
				
				// Office2003 colours fill in only what is still unset after the tab, control and
				// role appearances have been applied.
				if ( this.ViewStyleResolved == UltraWinTabControl.ViewStyle.Office2003 ) 
				{
					// Set the Appearance object colors to component colors if these colors are not 
					// set by the user.
					//
					AdjustAppearancePropertiesForTabOrientation( SystemColors.Control, SystemColors.ControlLightLight,
						ref appearance, ref requestedProps );

					if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearance.BorderColor = this.MSColors.ToolBorder;

						// Turn off the border color flag so that other properties can be resolved.
						//
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}
				}

				// The selected tab's own state-based appearance resolves whatever is still
				// requested.
				selTab.ResolveAppearance( ref appearance, ref requestedProps, TabState.Selected, true ); 
			}
			else
			{
				// With no selected tab, the page area uses the control's client-area appearance
				// and then the default tab appearance.
				StyleUtils.ResolveAppearance( this, this.HasClientAreaAppearance ? this.ClientAreaAppearance : null, 
					this.IsVerticalTabOrientation ? StyleUtils.Role.ClientAreaVertical : StyleUtils.Role.ClientAreaHorizontal, 
					RoleState.Normal, 
					ref appearance, ref requestedProps );

				this.ResolveDefaultTabAppearance( null, ref appearance, ref requestedProps );
			}
		}

		#endregion // ResolveAppearance
	}
}
