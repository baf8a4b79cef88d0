using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.ComponentModel.Design;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, ISupportInitialize, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region SharedControls

		#region ShouldSerializeSharedControls

		/// <summary>
		/// Returns true if there are any shared controls.
		/// </summary>
		/// <returns>True if there are any shared controls.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSharedControls()
		{
			// A null collection and an empty one are treated the same, so merely reading the
			// property never causes it to be persisted.
			if (null != this.sharedControls && this.sharedControls.Count > 0)
				return true;

			return false;
		}

		#endregion //ShouldSerializeSharedControls

		#region SharedControlsPage

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		]
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get
			{
				// The page is created lazily on the first read. A read that skips creation leaves
				// the field null, so a later read tries again.
				if ( null == this.sharedControlsPage )
				{
					// do not create the page when the control is sited on a designer
					// surface other than its own root but has no parent yet
					//
					bool createTabPage = true;
					// A sited control with no parent is still being set up on someone else's
					// design surface. Building the page then would add a child control before the
					// designer has placed this control.
					if (this.Site != null && this.Parent == null)
					{
						IDesignerHost designerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
						// When this control is the designer's root component, it has no parent by
						// nature, so the page is still created.
						if (designerHost != null && designerHost.RootComponent != this)
							createTabPage = false;
					}

					if (createTabPage)
					{
						// use CreateTabPage because a derived control might have
						// overridden it to create its own tab page instances
						//
						this.sharedControlsPage = this.CreateTabPage(null) as UltraTabSharedControlsPage;
						if ( null != this.sharedControlsPage )
						{
							// add the page to our controls
							//
							try
							{
								// Adding the page can throw InvalidOperationException while the
								// control collection refuses changes. The page is still kept in
								// the field, so later calls return it without trying to add it
								// again.
								this.Controls.Add( this.sharedControlsPage );
							}
							catch ( System.InvalidOperationException )
							{
							}
						}
					}
				}

				return this.sharedControlsPage;
			}
			set
			{
				// The page can only be assigned once. Once a page exists, assigning a different
				// one throws, and assigning the same instance does nothing.
				if ( value != this.sharedControlsPage )
				{
					// no reason for us to support this because it basically just turns
					// the sharing off on the fly
					//
					if ( null != this.sharedControlsPage )
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_6"));

					this.sharedControlsPage = value;
					// The page is bound to this control before it is resized, so that it can pick
					// up the control's settings; the control's size also counts toward the tab
					// page rectangle.
					this.sharedControlsPage.InitializeTabControl(this);

					// If we are initializing then the sizes haven't been computed yet.
					// The layout code will take care of resizing the tab's.
					if ( !Initializing )
						this.ResizeTabPage(this.sharedControlsPage, this.TabPageRect);

					// if assigning a new shared control page then make sure all of our properties
					// are set on it
					//
					if ( null != this.sharedControlsPage )
					{
						this.sharedControlsPage.InitializeTabControl(this);
					}

				}
			}
		}
		#endregion //SharedControlsPage
		#endregion //SharedControls

		#region ShowButtonSeparators

		/// <summary>
		/// Determines whether separators are used between buttons (UIElement based)
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowButtonSeparators")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowButtonSeparators
		{
			get { return this.showButtonSeparators; }
			set
			{
				if (value!=this.showButtonSeparators)
				{
					this.showButtonSeparators = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ShowButtonSeparators );
				}
			}
		}
		/// <summary>
		/// Returns true if value has changed to something other than the default.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowButtonSeparators()
		{
			// The default is false, so only true is persisted. This must stay in line with
			// ResetShowButtonSeparators.
			return this.showButtonSeparators;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowButtonSeparators()
		{
			this.ShowButtonSeparators = false;
		}
		#endregion ShowButtonSeparators

		#region ShowPartialTabs

		/// <summary>
		/// Indicates where we want to display partially visible tabs on on of the control when resized
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowPartialTabs")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowPartialTabs
		{
			get
			{ 
				return this.showPartialTabs; 
			}
			set
			{
				if ( this.showPartialTabs == value )
					return;

				// Undefined enum values are rejected, but only when the value differs from the
				// current one. The equality test runs before validation.
				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_8"), (int)value, typeof( DefaultableBoolean ) );

				this.showPartialTabs = value;
				this.NotifyPropChange ( UltraTabControlPropertyId.ShowPartialTabs );
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than the default.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowPartialTabs()
		{
			// Only an explicit True or False is persisted. Default means "let the view style
			// decide".
			return DefaultableBoolean.Default != this.ShowPartialTabs;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowPartialTabs()
		{
			this.ShowPartialTabs = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved value
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ShowPartialTabsResolved</b> property allows you to get the resolved value of the  
		/// <b>ShowPartialTabs</b> property in the <see cref="UltraTabControlBase">control</see> without interfering 
		/// with any attempts by the property engine to serialize the property at designtime. The <b>ShowPartialTabsResolved</b> 
		/// property can be used to return the resolved DefaultableBoolean value of the 
		/// <b>ShowPartialTabs</b> property if the property has been set or otherwise 
		/// return the value that was in effect on the control specified by the <see cref="ViewStyle"/>
		/// </p>
		/// <p class="body">In <b>VS2005 View Style</b>, <b>ShowPartialTabsResolved</b> will be <b>False</b> by default.
		/// In all other cases, <b>ShowPartialTabsResolved</b> will be <b>True</b> by default.
		/// </p>
		/// </remarks>
		/// <seealso cref="ShowPartialTabs"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ViewStyle"/>
		/// <seealso cref="UltraTabControlView"/> 
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool ShowPartialTabsResolved
		{
			get
			{
				object resolved;
				// The cached value is used when the style engine has one. Otherwise the explicit
				// setting is cached, with Default as both the "unset" marker and the fallback, so
				// an unset value stays Default here.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ShowPartialTabs, out resolved))
					resolved = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ShowPartialTabs, this.ShowPartialTabs, DefaultableBoolean.Default, DefaultableBoolean.Default);

				DefaultableBoolean show = (DefaultableBoolean)resolved;

				// An explicit True or False always wins. Only Default falls through to the
				// view-style rule below.
				if (show != DefaultableBoolean.Default)
					return DefaultableBoolean.True == show;

				// Default resolves to false only for the VisualStudio2005 view style and to true
				// for every other view style.
				if (this.ViewStyleResolved != ViewStyle.VisualStudio2005)
					return true;
				else
					return false;
			}
		}

		#endregion ShowPartialTabs

		#region NewTabButtonLocation

		/// <summary>
		/// Specifies the location for the 'new tab' button.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_NewTabButtonLocation")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( UltraWinTabs.NewTabButtonLocation.None )]
		public UltraWinTabs.NewTabButtonLocation NewTabButtonLocation
		{
			get 
			{
				return this.newTabButtonLocation;
			}
			set
			{
				if ( this.NewTabButtonLocation == value )
					return;

				// The equality check reads through the property. An undefined value cast to the
				// enum throws here rather than being stored.
				if ( !Enum.IsDefined( typeof( Infragistics.Win.UltraWinTabs.NewTabButtonLocation ), value ) )
					throw new InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_8"), (int)value, typeof( Infragistics.Win.UltraWinTabs.NewTabButtonLocation ) );

				this.newTabButtonLocation = value;
				this.NotifyPropChange ( UltraTabControlPropertyId.NewTabButtonLocation );
			}
		}

		#endregion // NewTabButtonLocation

		#region ShowNewTabButtonWithoutTabs

		/// <summary>
		/// Specifies whether the 'new tab' button is shown if there are no tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowNewTabButtonWithoutTabs")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool ShowNewTabButtonWithoutTabs
		{
			get 
			{
				return this.showNewTabButtonWithoutTabs;
			}
			set
			{
				if ( this.showNewTabButtonWithoutTabs == value )
					return;

				this.showNewTabButtonWithoutTabs = value;
				this.NotifyPropChange ( UltraTabControlPropertyId.ShowNewTabButtonWithoutTabs );
			}
		}

		#endregion // ShowNewTabButtonWithoutTabs

		#region ShowTabListButton

		/// <summary>
		/// Indicates where we want to display the button used to show a popup window with the list of tabs appears.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowTabListButton")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowTabListButton
		{
			get
			{ 
				return this.showTabListButton; 
			}
			set
			{
				if ( this.showTabListButton == value )
					return;

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_8"), (int)value, typeof( DefaultableBoolean ) );

				this.showTabListButton = value;
				this.NotifyPropChange ( UltraTabControlPropertyId.ShowTabListButton );
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than the default.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowTabListButton()
		{
			// This doubles as the "explicitly set" test that ShowTabListButtonResolved relies on.
			return DefaultableBoolean.Default != this.ShowTabListButton;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowTabListButton()
		{
			this.ShowTabListButton = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="ShowTabListButton"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the tab list button is shown, a small arrow button will be shown to the 
		/// right of the tabs. Clicking the button will show a popup menu list of tabs.</p>
		/// <p class="body">If <b>ShowTabListButton</b> has not been set, the button is only shown in <b>VS2005 View Style</b>.</p>
		/// </remarks>
		/// <seealso cref="ShowTabListButton"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowTabListButtonResolved
		{
			get
			{
				// An explicit True or False is used as is. Default defers to the view style, and
				// only VisualStudio2005 shows the button.
				if (this.ShouldSerializeShowTabListButton())
					return this.ShowTabListButton == DefaultableBoolean.True;

				return this.ViewStyleResolved == ViewStyle.VisualStudio2005;
			}
		}

		#endregion ShowTabListButton

		#region ShowToolTips

		/// <summary>
		/// Indicates whether a tooltip will be shown when the mouse hovers over a tab.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}

			set
			{
				if ( value != this.showToolTips )
				{
					this.showToolTips = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ShowToolTips );
				}
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than the default.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeShowToolTips()
		{
			// The default is true, so only false is persisted. This matches ResetShowToolTips.
			return false == this.showToolTips;
		}

		/// <summary>
		/// Resets the value to its default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = true;
		}

		#endregion // ShowToolTips

		#region SpaceAfterTabs

		/// <summary>
		/// Specifies the fixed width of the blank space that follow the last visible tab. 
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_SpaceAfterTabs")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(DefaultableInteger), ""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DefaultableInteger SpaceAfterTabs
		{
			get
			{
				return this.spaceAfterTabs;
			}
			set
			{
				if ( this.SpaceAfterTabs != value )
				{
					// Negative spacing is rejected. The comparison happens only after the equality
					// check, so assigning the current value never throws.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.spaceAfterTabs = value;

					this.NotifyPropChange( UltraTabControlPropertyId.SpaceAfterTabs );
				}
			}
		}

		#endregion // SpaceAfterTabs

		#region SpaceBeforeTabs

		/// <summary>
		/// Specifies the fixed width of the blank space that precedes the first visible tab. 
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_SpaceBeforeTabs")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(DefaultableInteger), ""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DefaultableInteger SpaceBeforeTabs
		{
			get
			{
				return this.spaceBeforeTabs;
			}
			set
			{
				if ( this.SpaceBeforeTabs != value )
				{
					// Negative spacing throws. The equality check runs first, so an unchanged
					// value raises no notice and does no validation.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.spaceBeforeTabs = value;

					this.NotifyPropChange( UltraTabControlPropertyId.SpaceBeforeTabs );
				}
			}
		}

		#endregion

		#region Style

		/// <summary>
		/// Specifies the style of the tab control. 
		/// </summary>
		/// <seealso cref="UltraTabControlStyle"/>
		/// <seealso cref="ViewStyle"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		public UltraTabControlStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value != this.style ) 
				{
					if ( !Enum.IsDefined( typeof( UltraTabControlStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraTabControlStyle ) );

					this.style = value;

					this.NotifyPropChange( UltraTabControlPropertyId.Style );
				}
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (Default)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeStyle()
		{
			// The raw Default value is persisted as "unset". Use StyleResolved for the style that
			// is actually in effect.
			return UltraTabControlStyle.Default != this.style;
		}

		/// <summary>
		/// Resets the value to its default (Default)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetStyle()
		{
			this.Style = UltraTabControlStyle.Default;
		}

		/// <summary>
		/// Returns the resolved value
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>StyleResolved</b> property allows you to get the resolved value of the  
		/// <b>Style</b> property in the <see cref="UltraTabControlBase">control</see> without interfering with any attempts by the 
		/// property engine to serialize the property at designtime. The <b>StyleResolved</b> 
		/// property can be used to return the resolved UltraTabControlStyle value of the 
		/// <b>Style</b> property if the property has been set or otherwise 
		/// return the value that was in effect on the control specified by the <see cref="ViewStyle"/>
		/// </p>
		/// </remarks>
		/// <seealso cref="Style"/>
		/// <seealso cref="UltraTabControlBase"/>
		/// <seealso cref="ViewStyle"/>
		/// <seealso cref="UltraTabControlView"/>
		/// <seealso cref="UltraTabControlStyle"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTabControlStyle StyleResolved
		{
			get
			{
				UltraTabControlStyle style = this.Style;

				// if the style is not the default then return it
				if (style == UltraTabControlStyle.Wizard ||
					style == UltraTabControlStyle.NotePage ||
					style == UltraTabControlStyle.NotePageFlat
					)
					return style;
				else
				{
					object resolved;
					if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.Style, out resolved))
					{
						// Default marks the value as unset, so an unset style resolves to
						// DefaultStyleForCurrentViewStyle.
						resolved = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.Style, this.Style, UltraTabControlStyle.Default, this.DefaultStyleForCurrentViewStyle);
					}

					return (UltraTabControlStyle)resolved;
				}
			}
		}

		#endregion // Style

		#region TabButtonStyle

		/// <summary>
		/// Specifies the button style of the individual tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle TabButtonStyle
		{
			get
			{
				return this.tabButtonStyle;
			}
			set
			{
				// don't do anything if the value hasn't changed
				//
				if ( value != this.tabButtonStyle) 
				{
					// make sure this is a valid value
					//
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle ) );

					this.tabButtonStyle = value;

					// propagate the change
					//
					this.NotifyPropChange( UltraTabControlPropertyId.TabButtonStyle );
				}
			}
		}
		/// <summary>
		/// Returns true if value has changed to something other than its default (Default)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabButtonStyle()
		{
			// Default is the unset value, which must match ResetTabButtonStyle.
			return UIElementButtonStyle.Default != this.tabButtonStyle;
		}

		/// <summary>
		/// Resets the value to its default (Default)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabButtonStyle()
		{
			this.TabButtonStyle = UIElementButtonStyle.Default;
		}
		#endregion TabButtonStyle

		#region TabCloseButtonAlignment

		/// <summary>
		/// Specifies the alignment of the tabs' close (x) button.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabCloseButtonAlignment")]
		[LocalizedCategory("LC_Behavior")]
		public UltraWinTabs.TabCloseButtonAlignment TabCloseButtonAlignment
		{
			get
			{
				return this.tabCloseButtonAlignment;
			}
			set
			{
				if ( this.tabCloseButtonAlignment == value )
					return;

				if ( !Enum.IsDefined( typeof( UltraWinTabs.TabCloseButtonAlignment ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinTabs.TabCloseButtonAlignment ) );

				this.tabCloseButtonAlignment = value;
				this.NotifyPropChange ( UltraTabControlPropertyId.TabCloseButtonAlignment );
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (Left)
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeTabCloseButtonAlignment()
		{
			// Left is the default, which must match ResetTabCloseButtonAlignment.
			return UltraWinTabs.TabCloseButtonAlignment.Left != this.tabCloseButtonAlignment;
		}

		/// <summary>
		/// Resets the value to its default (Left)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabCloseButtonAlignment()
		{
			this.TabCloseButtonAlignment = UltraWinTabs.TabCloseButtonAlignment.Left;
		}

		#endregion // TabCloseButtonAlignment

		#region TabCloseButtonVisibility

		/// <summary>
		/// Specifies the visibility of the tabs' close (x) button.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabCloseButtonVisibility")]
		[LocalizedCategory("LC_Behavior")]
		public UltraWinTabs.TabCloseButtonVisibility TabCloseButtonVisibility
		{
			get
			{
				return this.tabCloseButtonVisibility;
			}
			set
			{
				if ( this.tabCloseButtonVisibility == value )
					return;

				if ( !Enum.IsDefined( typeof( UltraWinTabs.TabCloseButtonVisibility ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinTabs.TabCloseButtonVisibility ) );

				this.tabCloseButtonVisibility = value;
				this.NotifyPropChange ( UltraTabControlPropertyId.TabCloseButtonVisibility );
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (Always)
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeTabCloseButtonVisibility()
		{
			// Always is the default, which must match ResetTabCloseButtonVisibility.
			return UltraWinTabs.TabCloseButtonVisibility.Always != this.tabCloseButtonVisibility;
		}

		/// <summary>
		/// Resets the value to its default (Always)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabCloseButtonVisibility()
		{
			this.TabCloseButtonVisibility = UltraWinTabs.TabCloseButtonVisibility.Always;
		}

		#endregion // TabCloseButtonVisibility

		#region TabHeaderAreaAppearance

		// The appearance is wrapped in an appearance holder so that the
		// appearance object is only created when it is needed.
		//
		private AppearanceHolder tabHeaderAreaAppearanceHolder = null;

		/// <summary>
		/// Fore/Back colors and graphics attributes for the tab header area.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabHeaderAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase TabHeaderAreaAppearance
		{
			get
			{
				if ( null == this.tabHeaderAreaAppearanceHolder )
				{
					this.tabHeaderAreaAppearanceHolder = new AppearanceHolder( );
					// Changes made inside the appearance are forwarded through the control's
					// sub-object handler, so editing the appearance also raises a notice.
					this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The collection is reassigned on every read so that the holder resolves against
				// the current Appearances collection, even if that collection was replaced.
				this.tabHeaderAreaAppearanceHolder.Collection = this.Appearances;
				return this.tabHeaderAreaAppearanceHolder.Appearance;
			}
			set
			{
				// The value is reassigned when there is no holder yet or the holder has no
				// appearance, even if it is equal. This makes sure the first assignment always
				// raises a change notice.
				if ( null == this.tabHeaderAreaAppearanceHolder || 
					!this.tabHeaderAreaAppearanceHolder.HasAppearance ||
					value != this.tabHeaderAreaAppearanceHolder.Appearance )
				{
					if ( null == this.tabHeaderAreaAppearanceHolder )
					{
						this.tabHeaderAreaAppearanceHolder = new AppearanceHolder( );
						this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.tabHeaderAreaAppearanceHolder.Collection = this.Appearances;
					this.tabHeaderAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange ( UltraTabControlPropertyId.TabHeaderAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if appearance object has been created.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>HasTabHeaderAreaAppearance</b> returns a boolean value indicating whether the <b>TabHeaderAreaAppearance</b> property of an 
		/// <see cref="UltraTabControlBase">UltraTabControl</see> has been created.<br/> 
		/// </p>
		/// </remarks>
		/// <seealso cref="TabHeaderAreaAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTabHeaderAreaAppearance 
		{
			get
			{ 
				// This checks for a created appearance without reading TabHeaderAreaAppearance,
				// since reading that property would create the holder.
				return this.tabHeaderAreaAppearanceHolder != null && this.tabHeaderAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (new Appearance)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabHeaderAreaAppearance()
		{
			// Checking HasTabHeaderAreaAppearance first keeps serialization from creating an
			// appearance as a side effect.
			return this.HasTabHeaderAreaAppearance && this.tabHeaderAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the value to its default (new Appearance).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabHeaderAreaAppearance()
		{
			// With no appearance, there is nothing to reset and no notice is raised.
			if (this.HasTabHeaderAreaAppearance)
			{
				this.tabHeaderAreaAppearanceHolder.Reset();
				this.NotifyPropChange ( UltraTabControlPropertyId.TabHeaderAreaAppearance );
			}
		}

		#endregion TabHeaderAreaAppearance

		#region TabLayoutStyle

		/// <summary>
		/// Sets the layout style of the tabs. Specifies whether the tabs are displayed in a single row or whether a single tab is displayed with a next/prev button to navigate the tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabLayoutStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UltraWinTabs.TabLayoutStyle TabLayoutStyle
		{
			get 
			{
				return this.tabLayoutStyle; 
			}
			set
			{
				if ( value != this.tabLayoutStyle ) 
				{
					if ( !Enum.IsDefined( typeof( UltraWinTabs.TabLayoutStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinTabs.TabLayoutStyle ) ); 

					this.tabLayoutStyle = value;

					this.NotifyPropChange( UltraTabControlPropertyId.TabLayoutStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (SingleRowFixed)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabLayoutStyle()
		{
			// SingleRowFixed is the default, which must match ResetTabLayoutStyle.
			return UltraWinTabs.TabLayoutStyle.SingleRowFixed != this.tabLayoutStyle;
		}

		/// <summary>
		/// Resets the value to its default (SingleRowFixed)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabLayoutStyle()
		{
			this.TabLayoutStyle = UltraWinTabs.TabLayoutStyle.SingleRowFixed;
		}
		#endregion TabLayoutStyle

		#region TabListButtonAppearance
		
		/// <summary>
		/// Fore/Back colors, graphics attributes and border style for the button that displays the tab scroller.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>TabListButtonAppearance</b> may be set to an <see cref="Appearance"/> which will be applied to the tab list button.</p>
		/// </remarks>
		/// <seealso cref="HasTabListButtonAppearance"/>
		/// <seealso cref="ResetTabListButtonAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase TabListButtonAppearance
		{
			get
			{
				if ( null == this.tabListButtonAppearanceHolder )
				{
					this.tabListButtonAppearanceHolder = new AppearanceHolder( );
					this.tabListButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				
				// The holder is rebound to the current Appearances collection on every read, as
				// for the header area appearance.
				this.tabListButtonAppearanceHolder.Collection = this.Appearances;
				return this.tabListButtonAppearanceHolder.Appearance;
			}
			set
			{
				// The first assignment, and any assignment while the holder has no appearance,
				// always goes through and raises a notice.
				if ( null == this.tabListButtonAppearanceHolder || 
					!this.tabListButtonAppearanceHolder.HasAppearance ||
					value != this.tabListButtonAppearanceHolder.Appearance )
				{
					if ( null == this.tabListButtonAppearanceHolder )
					{
						this.tabListButtonAppearanceHolder = new AppearanceHolder( );
						this.tabListButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.tabListButtonAppearanceHolder.Collection = this.Appearances;
					this.tabListButtonAppearanceHolder.Appearance = value;
					this.NotifyPropChange ( UltraTabControlPropertyId.TabListButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if appearace has been created.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>HasTabListButtonAppearance</b> returns a boolean value indicating whether the <b>TabListButtonAppearance</b> property of an 
		/// <see cref="UltraTabControlBase">UltraTabControl</see> has been created.<br/> 
		/// </p>
		/// </remarks>
		/// <seealso cref="TabListButtonAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTabListButtonAppearance 
		{
			get
			{ 
				return this.tabListButtonAppearanceHolder != null && this.tabListButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (new Appearance)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabListButtonAppearance()
		{
			return this.HasTabListButtonAppearance && this.tabListButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the value to its default (new Appearance).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabListButtonAppearance()
		{
			// Reset is a no-op with no notice when no appearance has been created.
			if (this.HasTabListButtonAppearance)
			{
				this.tabListButtonAppearanceHolder.Reset();
				this.NotifyPropChange ( UltraTabControlPropertyId.TabListButtonAppearance );
			}
		}

		#endregion TabListButtonAppearance

		#region TabOrientation

		/// <summary>
		/// Sets the placement of the tabs across the top, right, bottom or left of the tab control.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabOrientation")]
		[LocalizedCategory("LC_Appearance")]
		public UltraWinTabs.TabOrientation TabOrientation
		{
			get
			{
				return this.tabOrientation;
			}
			set
			{
				// don't do anything if the value hasn't changed
				//
				if ( value != this.tabOrientation) 
				{
					// make sure this is a valid value
					//
					if ( !Enum.IsDefined( typeof( UltraWinTabs.TabOrientation ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinTabs.TabOrientation ) );

					this.tabOrientation = value;

					// propagate the change
					//
					this.NotifyPropChange( UltraTabControlPropertyId.TabOrientation );
				}
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (Default)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabOrientation()
		{
			// Default is the unset value. It is neither Top nor any other specific side.
			return UltraWinTabs.TabOrientation.Default != this.tabOrientation;
		}

		/// <summary>
		/// Resets the value to its default (Default)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabOrientation()
		{
			this.TabOrientation = UltraWinTabs.TabOrientation.Default;
		}
		#endregion TabOrientation

		#region TabPadding

		/// <summary>
		/// Specifies the padding used to increase the width and height of the tabs.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>TabPadding</b> specifies the extra padding space to increase the width and height 
		/// of the tabs. The <b>TabPadding</b> property still does not guarantee 
		/// tabs to be of certain size. If you want to specify a fixed size for the 
		/// tabs, use <see cref="TabSize"/>.
		/// </p>
		/// </remarks>
		/// <seealso cref="TabSize"/>
		/// <seealso cref="TabsPerRow"/>
		/// <seealso cref="TabLayoutStyle"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabPadding")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size TabPadding
		{
			get
			{
				return this.tabPadding;
			}
			set
			{
				// The padding is not range-checked. Any Size, negative parts included, is stored
				// as given.
				if ( value != this.tabPadding ) 
				{
					this.tabPadding = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabPadding );
				}
			}
		}

		/// <summary>
		/// Returns true if property has been modified
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabPadding()
		{
			// The padding is compared with the shared DefaultTabPadding constant, the same one
			// that ResetTabPadding assigns.
			return this.tabPadding != UltraTabControlBase.DefaultTabPadding;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabPadding()
		{
			this.TabPadding = UltraTabControlBase.DefaultTabPadding;
		}

		
		#endregion // TabPadding

		#region TabPageMargins

		/// <summary>
		/// Returns or sets the Margins for the Tab Page.
		/// </summary>
		/// <seealso cref="UltraTabPageControl.Size"/>
		/// <seealso cref="UltraTabPageControl.Location"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabPageMargins")]
		[LocalizedCategory("LC_Appearance")]
		public Margins TabPageMargins
		{
			get
			{
				if ( null == this.tabPageMargins )
				{
					// The margins are created lazily with all sides at -1, and the getter never
					// returns null. Inner changes are forwarded through the sub-object handler.
					this.tabPageMargins = new Margins( -1, -1, -1, -1, false );
					this.tabPageMargins.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				return this.tabPageMargins;
			}
		}

		/// <summary>
		/// Returns true if the margins have been modified
		/// </summary>
		/// <returns>True if the margins have been modified</returns>
		protected bool ShouldSerializeTabPageMargins()
		{
			// A null margins object means nothing was ever read or set, so there is nothing to
			// persist.
			return null != this.tabPageMargins && this.tabPageMargins.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the object to its default
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Invoking the <b>ResetTabPageMargins</b> method resets the Margins object returned by the <see cref="TabPageMargins"/> property back to its initial state. 
		/// </p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabPageMargins()
		{
			// Resetting before the margins exist does nothing, and it does not create them.
			if ( null != this.tabPageMargins )
			{
				this.tabPageMargins.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.TabPageMargins );
			}
		}
		#endregion TabPageMargins

		#region TabPageSize

		/// <summary>
		/// Gets or sets the size of the Tab Pages
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabPageSize")]
		[LocalizedCategory("LC_Layout")]
		public Size TabPageSize
		{
			get
			{
				// This is only as current as the last layout pass, which is why it is not
				// serialized.
				return this.TabPageRect.Size;
			}
			set
			{
				// Page size is not stored. It is derived from the control size, so the setter
				// changes the control by the same difference. Example: a page of 200x100 in a
				// 220x130 control, set to 250x100, gives a 270x130 control.
				Size curSize = this.TabPageRect.Size;

				// ignore if the value hasn't changed
				if ( curSize != value )
				{
					Size newSize = this.Size;

					// adjust the control dims and resize the tabs and the tab collection
					newSize.Width += value.Width - curSize.Width;
					newSize.Height += value.Height - curSize.Height;

					// apply the new size to the control
					this.Size = newSize;
				}
			}
		}
		#endregion // TabPageSize

		#region Tabs

		[LocalizedDescription("LD_UltraTabControlBase_P_Tabs")]
		[LocalizedCategory("LC_Misc")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraTabsCollection Tabs
	{
		get
		{
				// create the tab collection if we don't have one yet
				//
				if ( null == this.tabs) 
				{
					// The collection is created lazily, and its item changes are routed through
					// the control's sub-object handler.
					this.tabs = new UltraTabsCollection( this );

					// hook SubObjectPropChanged
					//
					this.tabs.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.tabs;
			}
		}

		/// <summary>
		/// Returns true if the Tabs contains items.
		/// </summary>
		/// <returns>True if the Tabs contains items.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTabs()
		{
			// Do not serialize the tabs if we are data bound since we will
			// be recreating the ones in the collection or we are likely to run
			// into a problem with a design-time only tab being replaced with
			// a real one at runtime.
			//
			if (null == this.tabs || this.IsBound)
				return false;

			return this.Tabs.Count > 0;
		}

		/// <summary>
		/// Resets the value to its default (empty collection)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabs()
		{
			// Reset clears the collection only if it exists. An uncreated collection is already
			// the empty default, and no notice is raised for it.
			if ( null != this.tabs)
			{
				this.tabs.Clear();
				this.NotifyPropChange( UltraTabControlPropertyId.Tabs );
			}
		}
		#endregion Tabs

		#region TabSize

		/// <summary>
		/// Specifies the size of the tabs.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Specifies the size of the tabs. If the <b>TabSize</b> is not specified 
		/// then the size of the tabs will be determined based on the caption 
		/// sizes and the <see cref="TabsPerRow"/> and the <see cref="TabLayoutStyle"/>. 
		/// If the <b>TabSize</b> is specified, all the 
		/// tabs will be rendered using that exact size which might get clipped if the 
		/// <b>TabSize</b> is not large enough to accommodate the tabs caption.
		/// </p>
		/// </remarks>
		/// <seealso cref="TabPadding"/>
		/// <seealso cref="TabsPerRow"/>
		/// <seealso cref="TabLayoutStyle"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabSize")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size TabSize
		{
			get
			{
				return this.tabSize;
			}
			set
			{
				// The tab size is not validated. Any Size is accepted, and Size.Empty switches the
				// fixed size off.
				if ( value != this.tabSize ) 
				{
					this.tabSize = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabSize );
				}
			}
		}

		
		/// <summary>
		/// Returns true if the tab size has been set to something other than its default (empty)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabSize()
		{
			// An empty size means no fixed tab size, so tabs are sized from their captions,
			// TabsPerRow and the layout style.
			return this.tabSize != Size.Empty;
		}

		/// <summary>
		/// Resets the tab size to its default (empty).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabSize()
		{
			this.TabSize = Size.Empty;
		}
		#endregion TabSize

		#region TabsPerRow

		/// <summary>
		/// Specifies the number of tabs that will be displayed on each row (this property 
		/// is only used when TabLayoutStyle is set to MultipleRows).
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabsPerRow")]
		[LocalizedCategory("LC_Appearance")]
		public int TabsPerRow
		{
			get
			{
				return this.tabsPerRow;
			}
			set
			{
				if ( value != this.tabsPerRow ) 
				{
					// At least one tab per row is required. Zero or a negative value throws, and
					// the stored value is left unchanged.
					if ( value < 1 )
						throw new ArgumentOutOfRangeException(); 

					this.tabsPerRow = value;

					this.NotifyPropChange( UltraTabControlPropertyId.TabsPerRow );
				}
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (3)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabsPerRow()
		{
			// The default of 3 must match ResetTabsPerRow and the field's initial value. Otherwise
			// the designer would persist or drop the wrong value.
			return this.tabsPerRow != 3;
		}

		/// <summary>
		/// Resets the value to its default (3)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabsPerRow()
		{
			this.TabsPerRow = 3;
		}
		#endregion // TabsPerRow

		#region TextOrientation

		/// <summary>
		/// Sets the text orientation of the tab text.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TextOrientation")]
		[LocalizedCategory("LC_Appearance")]
		public UltraWinTabs.TextOrientation TextOrientation
		{
			get
			{
				return this.textOrientation;
			}
			set
			{
				// don't do anything if the value hasn't changed
				//
				if ( value != this.textOrientation) 
				{
					// make sure this is a valid value
					//
					if ( !Enum.IsDefined( typeof( UltraWinTabs.TextOrientation ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinTabs.TextOrientation ) );

					this.textOrientation = value;

					// propagate the change
					//
					this.NotifyPropChange( UltraTabControlPropertyId.TextOrientation );
				}
			}
		}

		/// <summary>
		/// Returns true if value has changed to something other than its default (Horizontal)
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTextOrientation()
		{
			// Horizontal is the default, which must match ResetTextOrientation.
			return UltraWinTabs.TextOrientation.Horizontal != this.textOrientation;
		}

		/// <summary>
		/// Resets the value to its default (Horizontal)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTextOrientation()
		{
			this.TextOrientation = UltraWinTabs.TextOrientation.Horizontal;
		}
		#endregion TextOrientation

		#region UIElement

		/// <summary>
		/// Provides access to the main UIElement of the <see cref="UltraTabControlBase"/>
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraTabControlUIElement UIElement
		{
			get
			{
				// This returns the stored element without creating one, so it may be null.
				return this.mainElement; 
			}
		}
		#endregion // UIElement

	}
}
