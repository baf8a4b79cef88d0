using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager Class

	/// <summary>
	/// Component that manages a UI for controls which can be docked or auto-hidden along the
	/// perimeter of a Form. Allows for 'rich/advanced' tab-type UI for controls from the user perspective.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>UltraDockManager</b> provides a way to manage multiple controls, each of which can be docked or auto-hidden 
	/// against one of the sides of a form.
	/// </para>
	/// <para class="body">
	/// To specify the areas of a form along which docking occurs, add
	/// DockAreaPane objects to the DockAreas collection which correspond to the Form.Dock
	/// property. It is not necessary to add panes that correspond to a Form.Dock value of DockStyle.None.
	/// </para>
	/// <para class="body">
	/// To specify controls which can be docked or auto-hidden among the perimeter of a form, add
	/// UltraDockableControlPane objects to the ControlPanes collection.
	/// It is not necessary to respecify the initial dock state because the DockedState and DockedLocation properties
	/// of the pane specify that.
	/// </para>
	/// <para class="body">
	/// Each Pane can be specified as docked in the DockAreaPane for the specific location: top, left, right, bottom.
	/// A pane can be specified as auto-hidden in the AutoHideControl for a specific side of the form. The
	/// DockedState and DockedLocation properties of the Pane objects is used to
	/// specify where the controls are placed initially.
	/// </para>
	/// </remarks> 
	public partial class UltraDockManager : Infragistics.Win.UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{ 
		#region Properties

		#region Public Properties

		#region ActivePane

		/// <summary>
		/// Returns the pane that has the input focus or if none of the panes directly within the dock manager have it, the one
		/// that is closest to the control that has the input focus.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If no pane has the input focus (e.g. focus is on a document window) then the most recently active pane is returned.
		/// </para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockableControlPane ActivePane
		{
			get
			{
				// if we don't have one then try to determine the active pane
				if (null == this.activePane)
					this.NotifyPossibleActivePaneChange();

				return this.activePane;
			}
		}

		#endregion //ActivePane

		#region AutoHideDelay

		/// <summary>
		/// Returns or sets the delay in milliseconds of the mouse hovering over a flyout auto-hide control's tab to cause popup the associated pane.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Whenever the mouse hovers over the tab of an auto-hidden pane, it will delay for the amount of milliseconds specified by this property 
		/// and then popup the pane in flyout mode, unless the <see cref="UltraDockManager.AutoHideDelay"/> is zero, in which case the pane will be popup 
		/// immediately.
		/// </para>
		/// </remarks>
		/// <seealso cref="UltraDockManager.AutoHideDelay"/>
		[LocalizedDescription("LD_UltraDockManager_P_AutoHideDelay")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(500)]
		public int AutoHideDelay
		{
			get
			{
				return this.autoHideDelay;
			}
			set
			{
				// The comparison uses the raw value, so a negative value is stored as 0 first.
				// Setting -5 and then -3 raises a change notification only for the first call,
				// because the second call stores 0 again and returns early.
				if (this.autoHideDelay == value)
					return;

				// AutoHideDelay cannot be less than zero
				//
				this.autoHideDelay = Math.Max(0, value);

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.AutoHideDelay);
			}
		}

		#endregion // AutoHideDelay

		#region BorderStyleUnpinnedTabArea

		/// <summary>
		/// Returns or sets the border style that will be used to draw the tab area region in Normal layout mode.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// In <b>Normal</b> mode, the element that contains the tabs has a border style equal to this property.
		/// </para>
		/// </remarks>
		/// <seealso cref="WindowStyle"/>
		[LocalizedDescription("LD_UltraDockManager_P_BorderStyleUnpinnedTabArea")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementBorderStyle.Default)]		
		public UIElementBorderStyle BorderStyleUnpinnedTabArea
		{
			get
			{
				return this.borderStyleUnpinnedTabArea;
			}
			set
			{
				if (this.borderStyleUnpinnedTabArea == value)
					return;

				// The enum is checked only after the equality test, so assigning the current value
				// returns without validation.
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

				this.borderStyleUnpinnedTabArea = value;

				// reset the borders and position all of the unpinned tab areas for a given manager
				// because the border offsets or sizes could have changed but we won't invalidate
				// the actual border elements because we'll position the buffer elements which
				// adjust the visible clipping rect of the actual tab element based on the 
				// border style
				this.InvalidateUnpinnedTabAreas(true, true);

				this.NotifyPropChange(PropertyIds.BorderStyleUnpinnedTabArea);
			}
		}

		/// <summary>
		/// Returns the resolved style <see cref="UIElementBorderStyle"/> to use for the unpinned tab area.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If the <see cref="BorderStyleUnpinnedTabArea"/> property of the dock manager instance is 
		/// <see cref="UIElementBorderStyle.Default"/> then the 
		/// <see cref="UIElementBorderStyle"/> to use is controlled by the style of 
		/// the <see cref="WindowStyle"/> property. Otherwise the value of this property is 
		/// equal to the border style which was set into the dock manager instance's <b>BorderStyleUnpinnedTabArea</b> 
		/// property. If the border style is determined to be <see cref="UIElementBorderStyle.DashSolid"/> 
		/// and the <see cref="UltraControlBase.UseFlatMode"/> property is 
		/// <b>True</b> then the border style used will be <b>DashSolidFlat</b>. If the <b>UseFlatMode</b> is <b>True</b> and the border style is
		/// <see cref="UIElementBorderStyle.Flat3D"/> then the border style used will be <b>Flat</b>.
		/// </para>
		/// </remarks>
		/// <seealso cref="WindowStyle"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleUnpinnedTabAreaResolved
		{
			get
			{
				// if we don't have anything in the cache
				// then resolve the value and cache it
				Object blah;
				// The resolved border style is cached per manager. On a cache miss, the value is
				// resolved from the style role and the set value, with None as the fallback, and
				// then stored.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderUnpinnedTabArea, out blah))
				{
					blah = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderUnpinnedTabArea,
						StyleUtils.Role.UnpinnedTabArea,
						this.borderStyleUnpinnedTabArea, UIElementBorderStyle.None);
				}

				// The flat-mode adjustment is applied on every read and is not cached. Because of
				// this, a change to UseFlatMode takes effect without clearing the cache.
				return DrawUtility.AdjustBorderStyle((UIElementBorderStyle)blah, this.UseFlatModeResolved);
			}
		}

		#endregion //BorderStyleUnpinnedTabArea

		#region BorderStyleSplitterBars

		/// <summary>
		/// Returns or sets the border style for the splitter bars that appear between auto-hidden panes.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Specifies the border style used for the SplitBars, which appear when multiple panes are auto-hidden.
		/// </para>
		/// <para class="body">
		/// Note: The <see cref="UltraDockManager.BorderStyleSplitterBars "/> property is provided for back compatibility.
		/// It allows you to change the border style of all splitter bars with a single property. 
		/// You can always set each
		/// splitter bar border style individually through the <see cref="DockAreaPane.BorderStyleSplitter  "/>, 
		/// <see cref="AutoHideGroup.BorderStyleSplitter "/> and <see cref="AutoHideContainer.BorderStyleSplitter "/> properties.
		/// </para>
		/// </remarks>
		/// <seealso cref="DockAreaPane.BorderStyleSplitter  "/>
		/// <seealso cref="AutoHideGroup.BorderStyleSplitter "/>
		/// <seealso cref="AutoHideContainer.BorderStyleSplitter "/>
		[LocalizedDescription("LD_UltraDockManager_P_BorderStyleSplitterBars")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyleSplitterBars
		{
			get
			{
				return this.borderStyleSplitterBars;
			}
			set
			{
				if (this.borderStyleSplitterBars == value)
					return;

				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

				this.borderStyleSplitterBars = value;

				// dirty the child elements so the border style is changed
				this.DirtyChildElements();

				this.NotifyPropChange(PropertyIds.BorderStyleSplitterBars);
			}
		}

		/// <summary>
		/// Returns the resolved style <see cref="UIElementBorderStyle"/> to use for the splitter bars.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If the <see cref="BorderStyleSplitterBars"/> property of the dock manager instance is 
		/// <see cref="UIElementBorderStyle.Default"/> then the 
		/// <see cref="UIElementBorderStyle"/> to use is controlled by the style of 
		/// the <see cref="WindowStyle"/> property. Otherwise the value of this property is 
		/// equal to the border style which was set into the dock manager instance's <b>BorderStyleSplitterBars</b> 
		/// property. If the border style is determined to be <see cref="UIElementBorderStyle.DashSolid"/> 
		/// and the <see cref="UltraControlBase.UseFlatMode"/> property is 
		/// <b>True</b> then the border style used will be <b>DashSolidFlat</b>. If the <b>UseFlatMode</b> is <b>True</b> and the border style is
		/// <see cref="UIElementBorderStyle.Flat3D"/> then the border style used will be <b>Flat</b>.
		/// </para>
		/// </remarks>
		/// <seealso cref="WindowStyle"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleSplitterBarsResolved
		{
			get
			{
				// first check the splitter bar role for a setting to use
				UIElementBorderStyle resolved = (UIElementBorderStyle)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( this.ComponentRole.ResolutionOrder,
					StyleUtils.GetRoleBorderStyle(this, StyleUtils.Role.DockMgrSplitter),
					this.borderStyleSplitterBars, UIElementBorderStyle.Default, this.BorderStyleSplitterDefault );

				return DrawUtility.AdjustBorderStyle(resolved, this.UseFlatModeResolved);
			}
		}

		/// <summary>
		/// Returns the default border style to use for the splitters if the value of the 
		/// Value of the splitter instance is UIElementBorderStyle.Default
		/// </summary>
		private UIElementBorderStyle BorderStyleSplitterDefault
		{
			get
			{
				WindowStyle style = this.WindowStyleResolved;

				switch (style)
				{
					case WindowStyle.Office2003:
					case WindowStyle.Office2007:
						return UIElementBorderStyle.Solid;
					case WindowStyle.VisualStudio2005:
					case WindowStyle.VC6:
					case WindowStyle.VisualStudio2008:
						return UIElementBorderStyle.RaisedSoft;
					default:
						// A style with no mapping gets a dotted border only at design time, so
						// that invisible splitters can still be seen while editing.
						return IsDesignMode ? UIElementBorderStyle.Dotted : UIElementBorderStyle.None;
				}
			}
		}

		/// <summary>
		/// Returns the resolved element <see cref="UIElementBorderStyle"/> to use for the splitter bars.
		/// </summary>
		internal UIElementBorderStyle GetBorderStyleSplitterResolved(StyleUtils.SplitterRole roleId)
		{
			object o;

			StyleUtils.CachedProperty cachedPropId;
			// Roles that do not match one of the three splitter families bypass the cache and use
			// the manager-wide resolved splitter style.
			switch (roleId)
			{
				default:
					return this.BorderStyleSplitterBarsResolved;

				case StyleUtils.SplitterRole.DockAreaSplitterHorz:
				case StyleUtils.SplitterRole.DockAreaSplitterVert:
					cachedPropId = StyleUtils.CachedProperty.BorderDockAreaSplitter;
					break;
				case StyleUtils.SplitterRole.FlyoutPaneSplitterHorz:
				case StyleUtils.SplitterRole.FlyoutPaneSplitterVert:
					cachedPropId = StyleUtils.CachedProperty.BorderFlyoutSplitter;
					break;
				case StyleUtils.SplitterRole.GroupPaneSplitterHorz:
				case StyleUtils.SplitterRole.GroupPaneSplitterVert:
					cachedPropId = StyleUtils.CachedProperty.BorderGroupPaneSplitter;
					break;
			}

			// if the cached value wasnt found then cache it
			if (false == StyleUtils.GetCachedPropertyVal(this, cachedPropId, out o))
			{
				StyleUtils.Role role;
				UIElementBorderStyle initialValue;
				// Flyout splitters default to Raised no matter what the window style is. Group and
				// dock-area splitters use the window-style default.
				switch (roleId)
				{
					case StyleUtils.SplitterRole.FlyoutPaneSplitterVert:
					case StyleUtils.SplitterRole.FlyoutPaneSplitterHorz:
						role = StyleUtils.Role.FlyoutPaneSplitter;
						initialValue = UIElementBorderStyle.Raised;
						break;
					case StyleUtils.SplitterRole.GroupPaneSplitterVert:
					case StyleUtils.SplitterRole.GroupPaneSplitterHorz:
						role = StyleUtils.Role.GroupPaneSplitter;
						initialValue = this.BorderStyleSplitterDefault;
						break;
					default:
						role = StyleUtils.Role.DockAreaSplitter;
						initialValue = this.BorderStyleSplitterDefault;
						break;
				}

				// get the initial value
				o = StyleUtils.CacheBorderStylePropertyValue(this, cachedPropId,
					role, this.borderStyleSplitterBars, initialValue);
			}

			// adjust the border style based on the manager's useflatmode setting
            return Infragistics.Win.DrawUtility.AdjustBorderStyle((UIElementBorderStyle)o, this.UseFlatModeResolved);
		}


		#endregion //BorderStyleSplitterBars

		#region ControlPanes

		/// <summary>
		/// Returns the collection of DockableControlPane objects.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>UltraWinDock</b> manages a collection of DockableControlPane objects. Each DockableControlPane manages a control.
		/// </para>
		/// </remarks>
		/// 
		[LocalizedDescription("LD_UltraDockManager_P_ControlPanes")]
		[LocalizedCategory("LC_Collection")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DockableControlPanesCollection ControlPanes
		{
			get
			{
				if (this.controlPanes == null)
				{
					this.controlPanes = new DockableControlPanesCollection();

					// The collection is tied to this manager only once initialization has
					// finished. If it is created earlier, it stays unbound until initialization
					// binds it.
					if (this.IsInitialized)
						this.controlPanes.InitControl(this);

					this.controlPanes.SubObjectPropChanged += this.subObjectPropChangeHandler;
				}

				return this.controlPanes;
			}
		}

		/// <summary>
		/// Determines if the <see cref="ControlPanes"/> property should be serialized. It 
		/// will be serialized if there is at least one entry in the 
		/// <see cref="ControlPanes"/> property.
		/// </summary>
		protected bool ShouldSerializeControlPanes()
		{
			// Serialization counts only the serializable panes, not every pane. A collection that
			// holds only non-serializable panes is therefore not written out.
			return null != this.controlPanes && this.controlPanes.SerializablePaneCount > 0;
		}

		/// <summary>
		/// Method used to reset to the ControlPanes property to its default value. A general rule is
		/// that this method should not be called explicitly in code. Rather this method is implemented
		/// to facilitate the unpopulated collections option provided by the Infragistics DataPresenter
		/// user interface control. IF it is expected that an application will populate a resettable 
		/// collection programmatically for the sole purpose of setting font and color preferemces in xml
		/// then the application should call Reset at the start of the process to remove the 
		/// programmatically populated items. 
		/// </summary>
		/// <seealso cref="ShouldSerializeControlPanes"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetControlPanes()
		{
			// Clearing the collection empties the existing instance instead of replacing it, so
			// its event subscription stays in place.
			if (null != this.controlPanes)
				this.controlPanes.Clear();
		}


		#endregion //ControlPanes

		#region DefaultPaneSettings

		/// <summary>
		/// Returns an object which is used to determine the default settings for new panes.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Panes can always specify a property for which the value will come from another entity but the 
		/// default values which are used when a property for a particular instance is not specified come
		/// from this object. 
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_DefaultPaneSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaneSettings DefaultPaneSettings
		{
			get
			{
				if (null == this.defaultPaneSettings)
				{
					this.defaultPaneSettings = new PaneSettings();
					this.defaultPaneSettings.InitControl(this);
					this.defaultPaneSettings.SubObjectPropChanged
						+= this.SubObjectPropChangeHandler;
				}

				return this.defaultPaneSettings;
			}
		}

		/// <summary>
		/// Returns true if there are any settings in the <see cref="DefaultPaneSettings"/> property that need to be persisted.
		/// </summary>
		/// <seealso cref="HasDefaultGroupSettings"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDefaultPaneSettings
		{
			get
			{
				return null != this.defaultPaneSettings;
			}
		}

		/// <summary>
		/// Method called to determine if the <see cref="DefaultPaneSettings "/> should be serialized. Ie. if it
		/// any property in it has a value. 
		/// </summary>
		protected bool ShouldSerializeDefaultPaneSettings()
		{
			// The property getter runs first and creates the settings object, so the field read
			// after the || is never null. Calling this method therefore always allocates
			// DefaultPaneSettings, even when nothing was set.
			return this.DefaultPaneSettings.ShouldSerialize() || this.defaultPaneSettings.ForceSerialization;
		}

		/// <summary>
		/// Method used to reset to the DefaultPaneSettings property to its default value. A general rule is
		/// that this method should not be called explicitly in code. Rather this method is implemented
		/// to facilitate the unpopulated collections option provided by the Infragistics DataPresenter
		/// user interface control. IF it is expected that an application will populate a resettable 
		/// collection programmatically for the sole purpose of setting font and color preferemces in xml
		/// then the application should call Reset at the start of the process to remove the 
		/// programmatically populated items. 
		/// </summary>
		/// <seealso cref="ShouldSerializeDefaultPaneSettings"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultPaneSettings()
		{
			// Reset does not create the settings object when it was never accessed. The existing
			// object is kept and only its properties are cleared.
			if (!this.HasDefaultPaneSettings)
				return;

			// since this is not a resettable collection we will just
			// clear out the properties
			this.defaultPaneSettings.Reset();
		}


		#endregion //DefaultPaneSettings


		#region DefaultGroupSettings

		/// <summary>
		/// Returns an object which is used to determine the default settings for new groups.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Panes can always specify a property for which the value will come from another entity but the 
		/// default values which are used when a property for a particular instance is not specified come
		/// from this object. 
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_DefaultGroupSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupSettings DefaultGroupSettings
		{
			get
			{
				if (null == this.defaultGroupSettings)
				{
					this.defaultGroupSettings = new GroupSettings();
					this.defaultGroupSettings.InitControl(this);
					this.defaultGroupSettings.SubObjectPropChanged
						+= this.SubObjectPropChangeHandler;
				}

				return this.defaultGroupSettings;
			}
		}

		/// <summary>
		/// Returns true if there are any settings in the <see cref="DefaultGroupSettings"/> property that need to be persisted.
		/// </summary>
		/// <seealso cref="HasDefaultPaneSettings"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDefaultGroupSettings
		{
			get
			{
				return null != this.defaultGroupSettings;
			}
		}

		/// <summary>
		/// Method called to determine if the <see cref="DefaultGroupSettings"/> should be serialized. Ie. if it
		/// any property in it has a value. 
		/// </summary>
		protected bool ShouldSerializeDefaultGroupSettings()
		{
			// The property getter runs first and creates the settings object, so the field read
			// after the || is never null. Calling this method therefore always allocates
			// DefaultGroupSettings, even when nothing was set.
			return this.DefaultGroupSettings.ShouldSerialize() || this.defaultGroupSettings.ForceSerialization;
		}


		/// <summary>
		/// Method used to reset to the DefaultGroupSettings property to its default value. A general rule is
		/// that this method should not be called explicitly in code. Rather this method is implemented
		/// to facilitate the unpopulated collections option provided by the Infragistics DataPresenter
		/// user interface control. IF it is expected that an application will populate a resettable 
		/// collection programmatically for the sole purpose of setting font and color preferemces in xml
		/// then the application should call Reset at the start of the process to remove the 
		/// programmatically populated items. 
		/// </summary>
		/// <seealso cref="ShouldSerializeDefaultGroupSettings"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultGroupSettings()
		{
			// Reset does not create the settings object when it was never accessed. The existing
			// object is kept and only its properties are cleared.
			if (!this.HasDefaultGroupSettings)
				return;

			// since this is not a resettable collection we will just
			// clear out the properties
			this.defaultGroupSettings.Reset();
		}

		#endregion //DefaultGroupSettings

		#region DragWindowStyle

		/// <summary>
		/// Returns or sets the style of the window that is displayed when an item is being dragged.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Controls the appearance of the window that is displayed during dragging, when a user reorders or
		/// move pane captions tab groups, or auto-hide groups.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_DragWindowStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DragWindowStyle.Outline)]
		public DragWindowStyle DragWindowStyle
		{
			get
			{
				return this.dragWindowStyle;
			}
			set
			{
				if (this.dragWindowStyle == value)
					return;

				if (!Enum.IsDefined(typeof(DragWindowStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DragWindowStyle));

				this.dragWindowStyle = value;

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.DragWindowStyle);
			}
		}

		/// <summary>
		/// Returns the actual <see cref="DragWindowStyle"/> which will be used for a drag operation.
		/// </summary>
		[Browsable( false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DragWindowStyle DragWindowStyleResolved
		{
			get
			{
				// Layered drag windows fall back to their outline forms when layered windows are
				// not supported. LayeredWindow maps to Outline and LayeredWindowWithIndicators
				// maps to OutlineWithIndicators. Every other style is returned unchanged.
				if (!areLayeredWindowsSupported)
				{
					switch (this.dragWindowStyle)
					{
						case DragWindowStyle.LayeredWindow:
							return DragWindowStyle.Outline;
						case DragWindowStyle.LayeredWindowWithIndicators:
							return DragWindowStyle.OutlineWithIndicators;
					}
				}

				return this.dragWindowStyle;
			}
		}

		#endregion // DragWindowStyle

		#region ImageList

		/// <summary>
		/// Returns or sets the imagelist associated with this instance fo the <see cref="UltraDockManager"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Determines the ImageList object that is associated with the <see cref="UltraDockManager"/> instance.
		/// If the ImageList property is set to a non-null value, an Image object is displayed in the upper left corner
		/// of the control for the specified index. If an invalid index is specified, no image is displayed. 		
		/// </para>
		/// <para class="body">
		/// The collection of controls which can be docked and auto hidden can specify an image index
		/// for each tab.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				if (this.imageList == value)
					return;

				this.imageList = value;
				this.DirtyChildElements();

				// while initializing, the tab managers are updated later once the
				// settings have been loaded
				if ( !this.IsInitializing )
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.ImageList));

				this.NotifyPropChange(PropertyIds.ImageList);

			}
		}

		#endregion //ImageList

		#region ImageSizeCaption

		/// <summary>
		/// Returns or sets the size of the images shown in the captions. Throws an exception if the value
		/// is smaller than <see cref="MinimumImageSize"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property determines the maximum size for images in a caption. The default value of this property
		/// is <b>0,0</b>, which indicates that the actual size of the images that will be used in the caption will be
		/// determined by the size of the caption. When the value of this property is set to <b>0,0</b> (the default),
		/// the actual size of images used in the caption is controlled by the designated <see cref="UltraDockManager.ImageList">ImageList</see>. 
		/// For example, setting the <see cref="UltraDockManager.ImageList">ImageList</see> value to an ImageList that 
		/// contains 24x24 pixel images results in resizing all images in the caption to 24x24 pixels.
		/// If you specify a size other than <b>0,0</b> for this property, the
		/// images will always be resized to fit within a 24x24 pixel drawing area while maintaining the aspect ratio. 
		/// Note that this scaling is an evenly proportional scaling in both width and height.
		/// Images are not scaled to fill non-square drawing areas. For example, if a 24x24 drawing area
		/// is specified for an image that is 32x32 pixels, the displayed image will be 24x24 pixels. However,
		/// if a 24x32 drawing area is specified for an image that is 32x32 pixels, the displayed image will be
		/// 24x24 pixels, not 24x32 pixels.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ImageSizeCaption")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeCaption
		{
			get
			{
				return this.imageSizeCaption;
			}
			set
			{
				if (this.imageSizeCaption == value)
					return;

				// Each dimension is checked on its own against MinimumImageSize. A size with a
				// valid width but a height below the minimum still throws, and the field is left
				// unchanged.
				if (value.Width < MinimumImageSize.Width ||
					value.Height < MinimumImageSize.Height)
					throw new ArgumentOutOfRangeException(
						string.Format(
						Infragistics.Shared.SR.GetString("LE_V2_Exception_42"),
						MinimumImageSize.ToString()));

				this.imageSizeCaption = value;

				// Update everything
				//
				this.InvalidateAutoHideControl(true, true);
				this.InvalidatePaneControls(true, false, true);
				this.DirtyChildElements();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ImageSizeCaption);
			}
		}

		/// <summary>
		/// Determines if the ImageSizeCaption property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeImageSizeCaption()
		{
			return this.imageSizeCaption != DefaultImageSize;
		}

		/// <summary>
		/// Method used to reset to the ImageSizeCaption property to its default value. A general rule is
		/// that this method should not be called explicitly in code. Rather this method is implemented
		/// to facilitate the unpopulated collections option provided by the Infragistics DataPresenter
		/// user interface control. IF it is expected that an application will populate a resettable 
		/// collection programmatically for the sole purpose of setting font and color preferemces in xml
		/// then the application should call Reset at the start of the process to remove the 
		/// programmatically populated items. 
		/// </summary>
		/// <seealso cref="ShouldSerializeImageSizeCaption"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeCaption()
		{
			// This resets through the property setter, so the same invalidation and change
			// notification run as for a normal assignment.
			this.ImageSizeCaption = DefaultImageSize;
		}

		/// <summary>
		/// Returns the image size to use in the caption area based on the <see cref="ImageSizeCaption"/>
		/// property of the dock manager.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSizeCaptionResolved
		{
			get
			{
				// DefaultImageSize is the "unset" marker. When the property holds it, the
				// caption-specific default is substituted; any other value is used exactly as set.
				if (this.imageSizeCaption == DefaultImageSize)
					return DefaultImageSizeCaption;

				return this.imageSizeCaption;
			}
		}

		#endregion //ImageSizeCaption

		#region ImageSizeTab

		/// <summary>
		/// Returns or sets the size of the images shown in the open tab area type tab group and the
		/// auto-hidden tabs.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property determines the maximum size for images in the Open TabGroupArea style and when
		/// auto-hidden. The default value of this property is <b>0,0</b>, which indicates that the actual
		/// size of the images that will be used will be determined by the size of the UI area. When the
		/// value of this property is set to <b>0,0</b> (the default), the actual size of images used is
		/// controlled by the designated ImageList. For example, setting the ImageList property to an ImageList
		/// that contains 16x16 pixel images results in resizing all images in the tab to 16x16 pixels (see note
		/// below regarding minimum sizes). If you specify a size other than <b>0,0</b> for this
		/// property, the images will always be resized to fit within a 16x16 pixel drawing area while maintaining
		/// the aspect ratio. Note that this scaling is an evenly proportional scaling in both width and height.
		/// Images are not scaled to fill non-square drawing areas. For example, if a 16x16 drawing
		/// area is specified for an image that is 32x32 pixels, the displayed image will be 16x16 pixels. 
		/// However, if a 16x32 drawing area is specified for an image that is 32x32 pixels, the displayed image 
		/// will be 16x16 pixels, not 16x32 pixels.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ImageSizeTab")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeTab
		{
			get
			{
				return this.imageSizeTab;
			}
			set
			{
				if (this.imageSizeTab == value)
					return;

				// Each dimension is checked on its own against MinimumImageSize. A size with a
				// valid width but a height below the minimum still throws, and the field is left
				// unchanged.
				if (value.Width < MinimumImageSize.Width ||
					value.Height < MinimumImageSize.Height)
					throw new ArgumentOutOfRangeException(
						string.Format(
						Infragistics.Shared.SR.GetString("LE_V2_Exception_43"),
						MinimumImageSize.ToString()));

				this.imageSizeTab = value;

				// Update everything unless the settings are still being loaded
				//
				if (!this.IsInitializing)
				{
					this.InvalidateUnpinnedTabAreas(true, true);
					this.InvalidatePaneControls(true, false, true);
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.ImageSizeTab));
				}
				this.DirtyChildElements();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ImageSizeTab);
			}
		}

		/// <summary>
		/// Determines if the ImageSizeTab property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeImageSizeTab()
		{
			return this.imageSizeTab != DefaultImageSize;
		}

		/// <summary>
		/// Method used to reset to the ImageSizeTab property to its default value. A general rule is
		/// that this method should not be called explicitly in code. Rather this method is implemented
		/// to facilitate the unpopulated collections option provided by the Infragistics DataPresenter
		/// user interface control. IF it is expected that an application will populate a resettable 
		/// collection programmatically for the sole purpose of setting font and color preferemces in xml
		/// then the application should call Reset at the start of the process to remove the 
		/// programmatically populated items. 
		/// </summary>
		/// <seealso cref="ShouldSerializeImageSizeTab"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeTab()
		{
			// This resets through the property setter, so the same invalidation and change
			// notification run as for a normal assignment.
			this.ImageSizeTab = DefaultImageSize;
		}

		/// <summary>
		/// Returns the image size to use in the tabs based on the <b>ImageSizeTab</b>
		/// property of the ultrawindock.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSizeTabResolved
		{
			get
			{
				// DefaultImageSize is the "unset" marker. When the property holds it, the default
				// resolved tab size is substituted. This default is separate from the one used for
				// captions.
				if (this.imageSizeTab == DefaultImageSize)
					return DefaultResolvedImageSize;

				return this.imageSizeTab;
			}
		}

		#endregion //ImageSizeTab

		#region DockAreas

		/// <summary>
		/// Returns the collection of <see cref="DockAreasCollection"/> instances which correspond to a <see cref="DockedLocation"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// To specify the areas of a form along which docking occurs, add a <see cref="DockAreaPane"/> object to the
		/// <b>DockAreas"</b> collection for each Form.Dock value for which dockable controls are needed. 
		/// It is not necessary to add dock areas that correspond to a <see cref="System.Windows.Forms.DockStyle.None"/> value.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_DockAreas")]
		[LocalizedCategory("LC_Collection")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DockAreasCollection DockAreas
		{
			get
			{
				if (this.dockAreas == null)
				{
					this.dockAreas = new DockAreasCollection();

					// The collection is tied to this manager only once initialization has
					// finished. If it is created earlier, it stays unbound until initialization
					// binds it.
					if (this.IsInitialized)
						this.dockAreas.InitControl(this);

					this.dockAreas.SubObjectPropChanged += this.subObjectPropChangeHandler;
				}

				return this.dockAreas;
			}
		}

		/// <summary>
		/// Determines if the DockAreas collection should be serialized. This is determine by checking if
		/// there are one or more items in the collection. '
		/// </summary>
		protected bool ShouldSerializeDockAreas()
		{
			// An empty DockAreas collection is not serialized.
			return null != this.dockAreas && this.dockAreas.Count > 0;
		}

		#endregion //DockAreas

		#region ScaleImages

		/// <summary>
		/// Returns or sets a value that indicates how images displayed in the tabs of a tab group or the auto-hide tabs are scaled.
		/// </summary>
		/// <seealso cref="Infragistics.Win.ScaleImage"/>
		[LocalizedDescription("LD_UltraDockManager_P_ScaleImages")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScaleImage.OnlyWhenNeeded)]
		public ScaleImage ScaleImages
		{
			get
			{
				return this.scaleImages;
			}

			set
			{
				if (this.scaleImages == value)
					return;

				if (!Enum.IsDefined(typeof(ScaleImage), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ScaleImage));

				// Assign the new value
				//
				this.scaleImages = value;

				// During initialization only the child elements are dirtied and the change
				// notification raised. Invalidation of the tab areas, pane controls, auto-hide
				// control and tab managers is skipped.
				if (this.IsInitializing == false)
				{
					// Update everything
					//
					this.InvalidateUnpinnedTabAreas(true, true);
					this.InvalidatePaneControls(true, false, true);
					this.InvalidateAutoHideControl(true, true);
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.ScaleImages));
				}

				// dirty the child elements
				//
				this.DirtyChildElements();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ScaleImages);
			}
		}

		#endregion //ScaleImages

		#region ShowMenuButton


		/// <summary>
		/// Returns or sets a value specifying if a menu button is to be shown in the caption area of the panes.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The <b>ShowMenuButton</b> property of the dock manager is used to control the visibility of the 
		/// menu buttons for all panes.
		/// </para>
		/// <br/>
		/// <para class="note">
		/// <b>Note:</b> pane instances can also specify if a menu button is to be shown through the 
		/// <see cref="DockableControlPane.ShowMenuButton"/> property. This property returns a 
		/// resolved value which must be both True in order for the
		/// menu button to be displayed.
		/// </para>
		/// </remarks> 
		[LocalizedDescription("LD_UltraDockManager_P_ShowMenuButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowMenuButton
		{
			get
			{
				return this.showMenuButton;
			}
			set
			{
				if (this.showMenuButton == value)
					return;

				this.showMenuButton = value;
				this.DirtyChildElements();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ShowMenuButton);
			}
		}

		/// <summary>
		/// Returns the boolean value indicating if the menu button is in fact shown on the captions of the panes. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowMenuButtonResolved
		{
			get
			{
				// An explicit True or False always wins. When the value is Default, the menu
				// button is shown only for the VisualStudio2005 and VisualStudio2008 window
				// styles.
				if (this.ShowMenuButton != DefaultableBoolean.Default)
					return this.ShowMenuButton == DefaultableBoolean.True;

				WindowStyle ws = this.WindowStyleResolved;

				if (ws == WindowStyle.VisualStudio2005 || ws == WindowStyle.VisualStudio2008)
					return true;

				return false;
			}
		}

		#endregion // ShowMenuButton

		#region ShowMaximizeButton

		/// <summary>
		/// Returns or sets a value specifying if a maximize button is to be shown in the caption area of the panes.
		/// </summary>
		/// <remarks>
		/// The <b>ShowMaximizeButton</b> property of the dock manager is used to control the visibility of the 
		/// maximize buttons for all panes.
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowMaximizeButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool ShowMaximizeButton
		{
			get
			{
				return this.showMaximizeButton;
			}
			set
			{
				if (this.showMaximizeButton == value)
					return;

				this.showMaximizeButton = value;

				// dirty the child elements
				//
				this.DirtyChildElements();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ShowMaximizeButton);
			}
		}

		#endregion //ShowMaximizeButton

		#region ShowMinimizeButton

		/// <summary>
		/// Returns or sets a value specifying if a minimize button is to be shown in the caption area of the panes.
		/// </summary>
		/// <remarks>
		/// The <b>ShowMinimizeButton</b> property of the dock manager is used to control the visibility of the 
		/// minimize buttons for all panes.
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowMinimizeButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool ShowMinimizeButton
		{
			get
			{
				return this.showMinimizeButton;
			}
			set
			{
				if (this.showMinimizeButton == value)
					return;

				this.showMinimizeButton = value;

				// dirty the child elements
				//
				this.DirtyChildElements();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ShowMinimizeButton);
			}
		}

		#endregion //ShowMinimizeButton

		#region ShowFloatingWindows

		/// <summary>
		/// Returns or sets a boolean value which determines if floating windows will be allowed.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <p class="body">When set to <b>False</b>,  manager floating windows will be disabled</p>
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowFloatingWindows")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[Browsable(false)]
		public bool ShowFloatingWindows
		{
			get
			{
				return this.showFloatingWindows;
			}
			set
			{
				if (this.showFloatingWindows == value)
					return;

				this.showFloatingWindows = value;

				bool isVisible = this.Visible;
				// This shows or hides the existing floating windows so they match the new setting.
				this.ResetFloatingWindowVisibility( value );

				this.NotifyPropChange(PropertyIds.ShowFloatingWindows);
			}
		}

		#endregion //ShowFloatingWindows

		#region ShowPinButton

		/// <summary>
		/// Returns or sets a value specifying if a pin button is to be shown in the caption area of the panes.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The <b>ShowPinButton</b> property of the dock manager is used to control the visibility of the 
		/// pin buttons for all panes.
		/// </para>
		/// <br/>
		/// <para class="note">
		/// <b>Note:</b> pane instances can also specify if a pin button is to be shown through the 
		/// <see cref="DockableControlPane.ShowPinButton"/> property. This property returns a 
		/// resolved value which must be both True in order for the
		/// pin button to be displayed.
		/// </para>
		/// <br/>
		/// <para class="note">
		/// <b>Note</b> The unpinned tab areas could be marked as visible based on the dock manager's 
		/// ShowPinButton but if there are not visible, unpinned controls for a given dock location
		/// then the tab area will not be displayed.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowPinButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool ShowPinButton
		{
			get
			{
				return this.showPinButton;
			}
			set
			{
				if (this.showPinButton == value)
					return;

				// ShowUnpinnedTabAreasResolved depends on this value, so the visibility of the tab
				// areas has to be recomputed here as well.
				this.showPinButton = value;

				// set the actual visibility since we check the tab area
				// for a value of Default
				this.ResetUnpinnedTabAreaVisibility();

				// dirty the child elements
				//
				this.DirtyChildElements();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ShowPinButton);
			}
		}

		#endregion ShowPinButton

		#region ShowCloseButton

		/// <summary>
		/// Returns or sets a value specifying if a close button is to be shown in the caption area of the panes.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The <b>ShowCloseButton</b> property of the dock manager is used to control the visibility of the 
		/// close buttons for all panes.
		/// </para>
		/// <br/>
		/// <para class="note">
		/// <b>Note:</b> pane instances can also specify if a close button is to be shown through the 
		/// <see cref="DockableControlPane.ShowCloseButton"/> property. This property returns a 
		/// resolved value which must be both True in order for the
		/// close button to be displayed.
		/// </para>
		/// </remarks> 
		[LocalizedDescription("LD_UltraDockManager_P_ShowCloseButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool ShowCloseButton
		{
			get
			{
				return this.showCloseButton;
			}
			set
			{
				if (this.showCloseButton == value)
					return;

				this.showCloseButton = value;

				// Close buttons use the internal dirty call with an extra flag, unlike the other
				// caption-button properties, which call DirtyChildElements.
				this.DirtyChildElementsInternal(true);

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ShowCloseButton);
			}
		}

		#endregion //ShowCloseButton

		#region ShowUnpinnedTabAreas

		/// <summary>
		/// Returns or sets a value indicating if unpinned tab areas are displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The dock manager has the concept of an unpinned tab area for each side along which the manager can dock controls.
		///</para>
		/// <para class="body">
		/// By setting this property to Default or True, a user can see the previews of controls that are auto-hidden. The preview 
		/// appears in a small tab. When a user clicks it, the control expands and can write in its entirety.
		/// </para>
		/// <para class="note">
		/// <b>Note:</b> If the <see cref="ShowPinButton"/> property is set to <b>False</b>, then an unpinned tab area is displayed only if this property 
		/// is set to <b>True</b>. You can hide all the unpinned tab areas by setting this property to <b>False</b>. 
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowUnpinnedTabAreas")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowUnpinnedTabAreas
		{
			get
			{
				return this.showUnpinnedTabAreas;
			}
			set
			{
				if (this.showUnpinnedTabAreas == value)
					return;

				// The enum is checked only after the equality test, so assigning the current value
				// returns without validation.
				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.showUnpinnedTabAreas = value;

				// modify the visibility of the unpinned tab areas for all managers
				this.ResetUnpinnedTabAreaVisibility();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ShowUnpinnedTabAreas);
			}
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="ShowUnpinnedTabAreas"/> property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DefaultableBoolean ShowUnpinnedTabAreasResolved
		{
			get
			{
				// When the value is Default, the tab areas follow ShowPinButton. Hiding the pin
				// buttons therefore also hides the unpinned tab areas unless this property is set
				// explicitly to True.
				if (this.showUnpinnedTabAreas != DefaultableBoolean.Default)
					return this.showUnpinnedTabAreas;

				return this.showPinButton ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		#endregion //ShowUnpinnedTabAreas

		#region ShowToolTips

		/// <summary>
		/// Boolean property controlling whether tooltips are to be shown for the captions, tabs, close/min/max/pin buttons.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>ShowToolTips</b> is used to control the visibility of the ToolTips in <b>UltraWinDock</b> This property
		/// does not control specific types of tool tips (for example, tooltips on the buttons) but rather applies to all the tool tips.
		/// </para>
		/// </remarks> 
		[LocalizedDescription("LD_UltraDockManager_P_ShowToolTips")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}
			set
			{
				if (this.showToolTips == value)
					return;

				this.showToolTips = value;

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.ShowToolTips);
			}
		}

		#endregion //ShowToolTips

		#region SplitterBarAppearance

		/// <summary>
		/// Used to set the appearance of the SplitterBar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]

		[LocalizedDescription("LD_UltraDockManager_P_SplitterBarAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SplitterBarAppearance
		{
			get
			{
				// if the manager doesnt have it's own appearance then create one
				if (this.splitterBarAppearanceHolder == null)
				{
					this.splitterBarAppearanceHolder = new AppearanceHolder();
					this.splitterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Initialize the splitter appearance holder with the manager's appearances collection.
				//
				this.splitterBarAppearanceHolder.Collection = this.Appearances;

				// return the appearance object
				return this.splitterBarAppearanceHolder.Appearance;
			}
			set
			{
				// if the appearance wasnt previously set or the
				// value passed in is not the same as this one
				// then set it now
				if (this.splitterBarAppearanceHolder == null ||
					!this.splitterBarAppearanceHolder.HasAppearance ||
					value != this.splitterBarAppearanceHolder.Appearance)
				{
					// if the holder doesnt exist then create one
					if (this.splitterBarAppearanceHolder == null)
					{
						this.splitterBarAppearanceHolder = new AppearanceHolder();
						this.splitterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.splitterBarAppearanceHolder.Collection = this.Appearances;

					// set the appearance on the holder
					this.splitterBarAppearanceHolder.Appearance = value;

					// invalidate controls
					this.InvalidateControls();

					// Notify any dependents
					//
					this.NotifyPropChange(PropertyIds.SplitterBarAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the SplitterBarAppearance was used to create the appearance and the SplitterBarAppearance
		/// has not been reset.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSplitterBarAppearance
		{
			get
			{
				return null != this.splitterBarAppearanceHolder &&
					this.splitterBarAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the SplitterBarAppearance should be serialized. It should be serialized if
		/// an appearance has been set and it has settings to persist.
		/// </summary>
		protected bool ShouldSerializeSplitterBarAppearance()
		{
			// Serialization requires both that an appearance was set and that it has settings
			// worth persisting.
			return this.HasSplitterBarAppearance &&
				this.splitterBarAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Method used to reset to the SplitterBarAppearance property to its default value. A general rule is
		/// that this method should not be called explicitly in code. Rather this method is implemented
		/// to facilitate the unpopulated collections option provided by the Infragistics DataPresenter
		/// user interface control. IF it is expected that an application will populate a resettable 
		/// collection programmatically for the sole purpose of setting font and color preferemces in xml
		/// then the application should call Reset at the start of the process to remove the 
		/// programmatically populated items. 
		/// </summary>
		/// <seealso cref="ShouldSerializeSplitterBarAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSplitterBarAppearance()
		{
			// When no appearance was ever set, reset does nothing and raises no notification.
			if (this.HasSplitterBarAppearance)
			{
				this.splitterBarAppearanceHolder.Reset();
				this.InvalidateControls();

				// Notify any dependents
				//
				this.NotifyPropChange(PropertyIds.SplitterBarAppearance);
			}
		}
		#endregion // SplitterBarAppearance

		#endregion //Public Properties

		#endregion //Properties
	}

	#endregion //UltraDockManager Class
}
