using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing.Design;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabControl.Design;
using System.Windows.Automation;
using System.Drawing.Drawing2D;
using System.Text;
using Infragistics.Win.Notifications;




namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlBase Class
	/// <summary>
	/// This class provides a control with tabs that relates to a corresponding pane of controls. Pages are shown or hidden according to which 'tab' is selected. This allows larger amounts of data to be displayed without the limitations of conventional controls.
	/// </summary>
	/// <remarks>
	/// The UltraTab control is ideal for organizing and categorizing large amounts of related information under several conveniently located tabs.
	/// </remarks>
	public abstract partial class UltraTabControlBase : UltraControlBase, Infragistics.Win.IImageListProvider, System.ComponentModel.ISupportInitialize

		, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
		/// <summary>
		/// Each appearance holder is created only on first access, so a control that never touches
		/// this look carries no holder and serializes nothing for it.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_HotTrackSelectedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackSelectedAppearance 
		{
			get 
			{ 				
				// Reading the property creates the holder. Use HasHotTrackSelectedAppearance to
				// test for a set look without creating one as a side effect.
				if ( null == this.hotTrackSelectedAppearanceHolder )
				{
					this.hotTrackSelectedAppearanceHolder = new AppearanceHolder();
					// The holder is hooked to SubObjectPropChangeHandler once, at creation, so
					// changes made inside the appearance are reported like a change of the
					// property itself. A second subscription would report each change twice.
					this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Collection is assigned again on every read, not only at creation, so the holder
				// always resolves against the control's current Appearances collection.
				this.hotTrackSelectedAppearanceHolder.Collection = this.Appearances;

				return this.hotTrackSelectedAppearanceHolder.Appearance;
			}

			set 
			{ 
				// The setter skips work only when the holder exists, already has an appearance,
				// and the new value is that same appearance. A missing holder or an empty one
				// always takes the assignment and the notification, even if the new value is null.
				if ( null == this.hotTrackSelectedAppearanceHolder || 
					!this.hotTrackSelectedAppearanceHolder.HasAppearance || 
					value != this.hotTrackSelectedAppearanceHolder.Appearance )
				{
					// This repeats the getter's creation step, including the single event hook,
					// because the setter may run before the getter has ever been called.
					if ( null == this.hotTrackSelectedAppearanceHolder )
					{
						this.hotTrackSelectedAppearanceHolder = new AppearanceHolder();
						this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// Collection is set before Appearance so the new value is resolved against the
					// current Appearances collection.
					this.hotTrackSelectedAppearanceHolder.Collection = this.Appearances;
					this.hotTrackSelectedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraTabControlPropertyId.HotTrackSelectedAppearance );
				}
			}
		}
	
		/// <summary>
		/// Returns true if appearance for this object has been created.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackSelectedAppearance
		{
			get
			{
				// This reads the fields directly instead of calling the property getter, so
				// checking never creates a holder.
				return null != this.hotTrackSelectedAppearanceHolder && this.hotTrackSelectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeHotTrackSelectedAppearance()
		{
			// HasHotTrackSelectedAppearance is tested first, so the holder is never null when
			// ShouldSerialize is called on it.
			return this.HasHotTrackSelectedAppearance && this.hotTrackSelectedAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackSelectedAppearance()
		{
			// Reset only notifies when a look was actually created, so resetting an untouched
			// property raises no change.
			if ( this.HasHotTrackSelectedAppearance )
			{
				this.hotTrackSelectedAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.HotTrackSelectedAppearance );
			}
		}

		/// <summary>
		/// Indicates the <see cref="System.Windows.Forms.ImageList"/> that will 
		/// provide <see cref="System.Drawing.Image"/> objects to display on tabs
		/// of the control.
		/// </summary>
		/// <remarks>
		/// The <see cref="ImageList"/> property specifies the <see cref="System.Windows.Forms.ImageList"/> 
		/// that will provide <see cref="System.Drawing.Image"/> objects to display on 
		/// tabs. Once an image list is associated with the control, images from the image 
		/// list can be assigned to a tab using the <see cref="UltraTab.ImageIndex"/> property.
		/// </remarks>
		/// <seealso cref="ImageSize"/>
		/// <seealso cref="ScaleImages"/>
		/// <seealso cref="ImageTransparentColor"/>
		/// <seealso cref="UltraTab.ImageIndex"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
        public System.Windows.Forms.ImageList ImageList
		{
			get
			{	
				return this.imageList;
			}

			set
			{
				if ( value != this.imageList )
				{
					this.imageList = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ImageList );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeImageList()
		{
			// Any assigned ImageList is persisted. The default is null.
			return this.imageList != null;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageList()
		{
			// This clears the field directly instead of going through the setter. The null check
			// keeps the notification limited to a real change.
			if ( this.imageList != null)
			{
				this.imageList = null;

				this.NotifyPropChange( UltraTabControlPropertyId.ImageList );
			}
		}

		/// <summary>
		/// Indicates the size of images that are displayed on tabs of the control
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ImageSize</b> property specifies the dimensions 
		/// of images that are displayed on tabs. Images are scaled in accordance 
		/// with these values when their displayed size is determined.</p>
		/// </remarks>
		/// <seealso cref="ImageList"/>
		/// <seealso cref="ScaleImages"/>
		/// <seealso cref="ImageTransparentColor"/>
		/// <seealso cref="UltraTab.ImageIndex"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_ImageSize")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSize
		{
			get
			{	
				return this.imageSize;
			}

			set
			{
				if ( value != this.imageSize )
				{
					this.imageSize = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ImageSize );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeImageSize()
		{
			// ImageSize is persisted only when it differs from DefaultImageSize, and
			// ResetImageSize restores that same value. Both depend on the same constant.
			return this.imageSize != UltraTabControlBase.DefaultImageSize;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSize()
		{
			this.ImageSize = UltraTabControlBase.DefaultImageSize;
		}

		/// <summary>
		/// Indicates the transparent color of the image in <see cref="ImageList"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ImageTransparentColor</b> property specifies a color which 
		/// will be used to set the transparency of images from the <see cref="ImageList"/> 
		/// when they are drawn.</p>
		/// </remarks>
		/// <seealso cref="ImageList"/>
		/// <seealso cref="ImageSize"/>
		/// <seealso cref="ScaleImages"/>
		/// <seealso cref="UltraTab.ImageIndex"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get
			{	
				return this.imageTransparentColor;
			}

			set
			{
				if ( value != this.imageTransparentColor )
				{
					this.imageTransparentColor = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ImageTransparentColor );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeImageTransparentColor()
		{
			// Color.Transparent is the default here. ResetImageTransparentColor must keep the same
			// value, or a reset value would be persisted.
			return this.imageTransparentColor != Color.Transparent;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}

		/// <summary>
		/// Returns or sets the tab to be shown in the designer. The value of this property is ignored at run-time.
		/// </summary>
		/// <remarks>
		/// <p><b>Note:</b> This property is only enabled at design-time.</p>
		/// </remarks>
		[Editor(typeof(Infragistics.Win.UltraWinTabControl.Design.SelectedTabUITypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[DesignOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		 EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[LocalizedDescription("LD_UltraTabControlBase_P_InitialSelectedTab")]
		[LocalizedCategory("LC_Misc")]
		[DefaultValue(null)]
		public UltraTab InitialSelectedTab
		{
			// This getter has a side effect. While the control is bound it clears the stored tab,
			// so the value is lost for good, not just hidden.
			get
			{
				// Don't return anything if bound
				// 
				if ( this.IsBound )
					this.initialSelectedTab = null;

				return this.initialSelectedTab;
			}
			set
			{
				// Assigning at run time throws. Only the designer may set this, and the value is
				// ignored outside design mode.
				if ( !this.DesignMode )
					throw new ArgumentException( SR.GetString( "LE_V2_Exception_4" ) );

				this.initialSelectedTab = value;
			}
		}

		/// <summary>
		/// Indicates the spacing (in pixels) between rows of tabs in the tab area.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_InterRowSpacing")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.DefaultableInteger	InterRowSpacing 
		{
			get 
			{
				return this.interRowSpacing; 
			}
			set
			{
				// DefaultableInteger is compared by value. A default value reports IsDefault, and
				// ShouldSerializeInterRowSpacing uses that, not a numeric compare.
				if ( value != this.interRowSpacing )
				{
					
					this.interRowSpacing = value;
					this.NotifyPropChange( UltraTabControlPropertyId.InterRowSpacing );
				}
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeInterRowSpacing()
		{
			return ! this.interRowSpacing.IsDefault;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInterRowSpacing()
		{
			// Reset goes through the setter, so it only notifies when the value really changes.
			this.InterRowSpacing = Infragistics.Win.DefaultableInteger.Default;
		}

		/// <summary>
		/// Indicates the spacing (in pixels) between tabs in the tab area.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_InterTabSpacing")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.DefaultableInteger	InterTabSpacing 
		{
			get 
			{
				return this.interTabSpacing;
			}
			set
			{
				if ( value != this.interTabSpacing )
				{
					
					this.interTabSpacing = value;
					this.NotifyPropChange( UltraTabControlPropertyId.InterTabSpacing );
				}
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeInterTabSpacing()
		{
			// Only an explicit value is persisted, so a default value keeps following the resolved
			// default.
			return ! this.interTabSpacing.IsDefault;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInterTabSpacing()
		{
			this.InterTabSpacing = Infragistics.Win.DefaultableInteger.Default;
		}

		/// <summary>
		/// Indicates whether the control is in Multirow mode.
		/// </summary>
		[Browsable(false), 
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsMultiRow
		{
			get
			{
				// When tabs are not displayed the control never counts as multi-row, whatever the
				// layout style is.
				if ( false == this.AreTabsDisplayed )
					return false;

				// Only the four MultiRow layout styles count as multi-row. Any other style,
				// including a new one, falls to false unless it is added here.
				switch ( this.tabLayoutStyle )
				{
					case TabLayoutStyle.MultiRowAutoSize:
					case TabLayoutStyle.MultiRowFixed:
					case TabLayoutStyle.MultiRowSizeToFit:
					case TabLayoutStyle.MultiRowTabsPerRow:
						return true;
					default:
						return false;
				}
			}
		}

        #region KeyActionMappings

        /// <summary>
        /// Provides access to the key mappings collection that maps user action to a action identifier.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTabControlKeyActionMappingsCollection KeyActionMappings
        {
            get
            {
                // The mappings collection is created on first access and is never null to callers.
                // It is hidden from serialization, so changes made to it are not persisted by the
                // designer.
                if (this.keyActionMappings == null)
                    this.keyActionMappings = new UltraTabControlKeyActionMappingsCollection();

                return keyActionMappings;
            }
        }
    #endregion //KeyActionMappings

		/// <summary>
		/// Determines the maximum width (in pixels) of each tab popup.
		/// </summary>
		/// <remarks>
		/// <p class="body">If <b>MaxTabWidth</b> is less than <see cref="MinTabWidth"/>, <b>MaxTabWidth</b> overrides <b>MinTabWidth</b>.</p>
		/// <p class="body">Setting this property does not change property value of each <see cref="UltraTab"/> instance.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_P_MaxTabWidth")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(0)]
		public int MaxTabWidth
		{
			get 
			{ 
				return this.maxTabWidth; 
			}

			set 
			{
				// The range check follows the equality check. Because the field can never hold a
				// negative value, a negative value always reaches the check and throws.
				if ( value != this.maxTabWidth )
				{
					// Zero is accepted and is the declared default. Negative widths throw, while
					// values below MinTabWidth are allowed, and MaxTabWidth then wins as the
					// remarks say.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.maxTabWidth = value;

					this.NotifyPropChange( UltraTabControlPropertyId.MaxTabWidth );
				}
			}
		}

		/// <summary>
		/// Determines the maximum number of rows that can be visible in multi-row mode. This property has no effect in single-row mode.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_MaxVisibleTabRows")]
		[LocalizedCategory("LC_Appearance")]
		public int MaxVisibleTabRows
		{
			get 
			{ 
				return this.maxVisibleTabRows; 
			}

			set 
			{
				if ( value != this.maxVisibleTabRows )
				{
					// At least one visible row is required. Zero or a negative value throws.
					if ( value < 1 )
						throw new ArgumentOutOfRangeException();

					this.maxVisibleTabRows = value;

					this.NotifyPropChange( UltraTabControlPropertyId.MaxVisibleTabRows );
				}
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeMaxVisibleTabRows()
		{
			// The default of 3 appears here and in ResetMaxVisibleTabRows. Both must change
			// together, or a reset value would be persisted.
			return ! ( 3 == this.maxVisibleTabRows );
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxVisibleTabRows()
		{
			this.MaxVisibleTabRows = 3;
		}

		/// <summary>
		/// Determines the minimum width (in pixels) of each tab popup.
		/// </summary>
		/// <remarks>
		/// <p class="body">If <see cref="MaxTabWidth"/> is less than <b>MinTabWidth</b>, <b>MaxTabWidth</b> overrides <b>MinTabWidth</b>.</p>
		/// <p class="body">Setting this property does not change property value of each <see cref="UltraTab"/> instance.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_P_MinTabWidth")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(40)]
		public int MinTabWidth
		{
			get 
			{ 
				return this.minTabWidth; 
			}

			set 
			{
				if ( value != this.minTabWidth )
				{
					// Zero is a valid minimum. Only negative values throw. The declared default is
					// 40, and no ShouldSerialize method is given, so the DefaultValue attribute
					// decides persistence.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.minTabWidth = value;
		
					this.NotifyPropChange( UltraTabControlPropertyId.MinTabWidth );
				}
			}
		}

		/// <summary>
		/// Determines the navigation style of the tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_NavigationStyle")]
		[LocalizedCategory("LC_Behavior")]
		public NavigationStyle NavigationStyle
		{
			get 
			{ 
				return this.navigationStyle; 
			}
			set
			{
				if ( value != this.navigationStyle )
				{
					// Enum.IsDefined rejects numeric values cast into the enum that have no named
					// member. A combination of flags would be rejected too if any existed.
					if ( !Enum.IsDefined( typeof( NavigationStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( NavigationStyle ) );

					this.navigationStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.NavigationStyle );
				}
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeNavigationStyle()
		{
			// Both sides are cast to uint and compared as numbers, so only the Default member
			// counts as unchanged.
			return ( uint)NavigationStyle.Default != (uint)this.navigationStyle;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationStyle()
		{
			this.NavigationStyle = NavigationStyle.Default;
		}

		/// <summary>
		/// Determines the selection style of tabs in multi-row mode.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_MultiRowSelectionStyle")]
		[LocalizedCategory("LC_Behavior")]
		public MultiRowSelectionStyle MultiRowSelectionStyle
		{
			get 
			{ 
				return this.multiRowSelectionStyle; 
			}

			set
			{
				if ( value != this.multiRowSelectionStyle )
				{
					if ( !Enum.IsDefined( typeof( MultiRowSelectionStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( MultiRowSelectionStyle ) );

					this.multiRowSelectionStyle = value;

					this.NotifyPropChange( UltraTabControlPropertyId.MultiRowSelectionStyle );
				}
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeMultiRowSelectionStyle()
		{
			// This is the same numeric comparison as for NavigationStyle. Only
			// MultiRowSelectionStyle.Default skips persistence.
			return (uint)MultiRowSelectionStyle.Default != (uint)this.multiRowSelectionStyle;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMultiRowSelectionStyle()
		{
			this.MultiRowSelectionStyle = MultiRowSelectionStyle.Default;
		}

		/// <summary>
		/// Determines the appearance of the close button while it is pressed.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_PressedCloseButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PressedCloseButtonAppearance
		{
			get 
			{				
				// Pressed close button look: lazy holder, single event hook, and Collection
				// assigned again on each read, as with the other appearance properties.
				if ( null == this.pressedCloseButtonAppearanceHolder )
				{
					this.pressedCloseButtonAppearanceHolder = new AppearanceHolder();
					this.pressedCloseButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.pressedCloseButtonAppearanceHolder.Collection = this.Appearances;

				return this.pressedCloseButtonAppearanceHolder.Appearance;
			}

			set 
			{ 
				// The value is applied and notified unless the existing holder already holds this
				// same appearance.
				if ( null == this.pressedCloseButtonAppearanceHolder || 
					!this.pressedCloseButtonAppearanceHolder.HasAppearance || 
					value != this.pressedCloseButtonAppearanceHolder.Appearance )
				{
					if ( null == this.pressedCloseButtonAppearanceHolder )
					{
						this.pressedCloseButtonAppearanceHolder = new AppearanceHolder();
						this.pressedCloseButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.pressedCloseButtonAppearanceHolder.Collection = this.Appearances;
					this.pressedCloseButtonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraTabControlPropertyId.PressedCloseButtonAppearance );
				}
			}
		}
	
		/// <summary>
		/// Returns true if appearance for this object has been created.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool HasPressedCloseButtonAppearance
		{
			get
			{
				return null != this.pressedCloseButtonAppearanceHolder && this.pressedCloseButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializePressedCloseButtonAppearance()
		{
			// Checking Has first keeps ShouldSerialize from ever running on a null holder.
			return this.HasPressedCloseButtonAppearance && this.pressedCloseButtonAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedCloseButtonAppearance()
		{
			// Nothing happens and nothing is notified when no pressed look was ever created.
			if ( this.HasPressedCloseButtonAppearance )
			{
				this.pressedCloseButtonAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.PressedCloseButtonAppearance );
			}
		}

		/// <summary>
		/// Indicates whether images are scaled to the image size
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ScaleImages</b> property specifies how images 
		/// from the <see cref="ImageList"/> are scaled on tabs.</p>
		/// </remarks>
		/// <seealso cref="ImageList"/>
		/// <seealso cref="ImageSize"/>
		/// <seealso cref="ImageTransparentColor"/>
		/// <seealso cref="UltraTab.ImageIndex"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScaleImages")]
		[LocalizedCategory("LC_Behavior")]
		public ScaleImage ScaleImages
		{
			get
			{	
				return this.scaleImages;
			}

			set
			{
				if ( value != this.scaleImages )
				{
					// Undefined values throw before the field changes, so an invalid value never
					// reaches drawing.
					if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( ScaleImage ) );

					this.scaleImages = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScaleImages );
				}
			}
		}		

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeScaleImages()
		{
			// OnlyWhenNeeded is the default for ScaleImages. ResetScaleImages uses the same
			// member.
			return ScaleImage.OnlyWhenNeeded != this.scaleImages;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleImages()
		{
			this.ScaleImages = ScaleImage.OnlyWhenNeeded;
		}

		/// <summary>
		/// Determines which scroll arrow style should be used.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ScrollArrowStyle</b> property indicates the 
		/// scroll arrow style used.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollArrowStyle")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.UltraWinTabs.ScrollArrowStyle ScrollArrowStyle
		{
			// The field is returned through a cast to the same enum type.
			get { return (Infragistics.Win.UltraWinTabs.ScrollArrowStyle)scrollArrowStyle;}
			set
			{
				if ( value != (Infragistics.Win.UltraWinTabs.ScrollArrowStyle)this.scrollArrowStyle )
				{
					// The check runs only when the value changes, so the current value is never
					// checked again.
					if ( !Enum.IsDefined( typeof( Infragistics.Win.UltraWinTabs.ScrollArrowStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( Infragistics.Win.UltraWinTabs.ScrollArrowStyle ) );


					this.scrollArrowStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollArrowStyle );
				}
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeScrollArrowStyle()
		{
			// Only ScrollArrowStyle.Default is left out of persistence.
			return UltraWinTabs.ScrollArrowStyle.Default != this.scrollArrowStyle;
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollArrowStyle()
		{
			this.ScrollArrowStyle = UltraWinTabs.ScrollArrowStyle.Default;
		}

		/// <summary>
		/// Determines the appearance of the scroll buttons.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollButtonAppearance
		{
			get 
			{				
				// Scroll button look follows the same lazy holder pattern. Reading it creates the
				// holder.
				if ( null == this.scrollButtonAppearanceHolder )
				{
					this.scrollButtonAppearanceHolder = new AppearanceHolder();
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.scrollButtonAppearanceHolder.Collection = this.Appearances;

				return this.scrollButtonAppearanceHolder.Appearance;
			}

			set 
			{ 
				// The value is applied and notified unless the existing holder already holds this
				// same appearance.
				if ( null == this.scrollButtonAppearanceHolder || 
					!this.scrollButtonAppearanceHolder.HasAppearance || 
					value != this.scrollButtonAppearanceHolder.Appearance )
				{
					if ( null == this.scrollButtonAppearanceHolder )
					{
						this.scrollButtonAppearanceHolder = new AppearanceHolder();
						this.scrollButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.scrollButtonAppearanceHolder.Collection = this.Appearances;
					this.scrollButtonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance );
				}
			}
		}
	
		/// <summary>
		/// Returns true if appearance for this object has been created.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool HasScrollButtonAppearance
		{
			get
			{
				return null != this.scrollButtonAppearanceHolder && this.scrollButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeScrollButtonAppearance()
		{
			// Checking Has first keeps ShouldSerialize from ever running on a null holder.
			return this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollButtonAppearance()
		{
			// Reset only notifies when a scroll button look exists.
			if ( this.HasScrollButtonAppearance )
			{
				this.scrollButtonAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance );
			}
		}

		/// <summary>
		/// Indicates whether scroll buttons are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtons")]
		[LocalizedCategory("LC_Behavior")]
		public TabScrollButtons ScrollButtons
		{
			get 
			{ 
				return this.scrollButtons; 
			}

			set
			{
				if ( value != this.scrollButtons )
				{
					// Undefined numeric values throw before the field changes.
					if ( !Enum.IsDefined( typeof( TabScrollButtons ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabScrollButtons ) );

					this.scrollButtons = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtons );
				}
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeScrollButtons()
		{
			// VisibilityBasedOnContent is the default. It must match ResetScrollButtons.
			return ! ( this.scrollButtons == TabScrollButtons.VisibilityBasedOnContent );
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollButtons()
		{
			this.ScrollButtons = TabScrollButtons.VisibilityBasedOnContent;
		}

        /// <summary>
        /// Indicates the style of scroll buttons used.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>ScrollButtonStyle</b> property indicates the button style used to display the tab scroll buttons.</p>
        /// </remarks>		
        [LocalizedDescription( "LD_UltraTabControlBase_P_ScrollButtonStyle" )]
        [LocalizedCategory( "LC_Appearance" )]
        public UIElementButtonStyle ScrollButtonStyle
        {
            get
            {
                return scrollButtonStyle;
            }

            set
            {
                if ( value != this.scrollButtonStyle )
                {
                    // Undefined UIElementButtonStyle values throw before the field changes.
                    if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
                        throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle ) );


                    this.scrollButtonStyle = value;
                    this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonStyle );
                }
            }
        }

        /// <summary>
        /// Called by the property grid to determine whether to persist the 
        /// property.	
        /// </summary>
        /// <returns>True if the property needs to be persisted.</returns>
        protected bool ShouldSerializeScrollButtonStyle()
        {
            // Only UIElementButtonStyle.Default is left out of persistence.
            return UIElementButtonStyle.Default != this.scrollButtonStyle;
        }

        /// <summary>
        /// Called by the property grid to reset the property
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetScrollButtonStyle()
        {
            this.ScrollButtonStyle = UIElementButtonStyle.Default;
        }

        /// <summary>
        /// Indicates which scroll buttons are displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonTypes")]
        [LocalizedCategory("LC_Behavior")]
        public ScrollButtonTypes ScrollButtonTypes
        {
            get
            {
                return this.scrollButtonTypes;
            }
            set 
            {
                // Unlike the other enum setters here, this one checks no range. Any value that
                // differs is stored and notified.
                if (value != this.scrollButtonTypes)
                {
                    this.scrollButtonTypes = value;
                    this.NotifyPropChange(UltraTabControlPropertyId.ScrollButtonTypes);
                }
            }
        }

        /// <summary>
        /// Called by the property grid to determine whether to persist the 
        /// property.	
        /// </summary>
        protected bool ShouldSerializeScrollButtonTypes()
        {
            // Only ScrollButtonTypes.Default is left out of persistence, and
            // ResetScrollButtonTypes restores it.
            return ScrollButtonTypes.Default != this.scrollButtonTypes;
        }

        /// <summary>
        /// Called by the property grid to reset the property
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScrollButtonTypes()
        {
            this.ScrollButtonTypes = ScrollButtonTypes.Default;
        }

		/// <summary>
		/// Determines the appearance of the scroll track.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollTrackAppearance
		{
			get 
			{				
				// Scroll track look follows the same lazy holder pattern. Reading it creates the
				// holder.
				if ( null == this.scrollTrackAppearanceHolder )
				{
					this.scrollTrackAppearanceHolder = new AppearanceHolder();
					this.scrollTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.scrollTrackAppearanceHolder.Collection = this.Appearances;

				return this.scrollTrackAppearanceHolder.Appearance;
			}

			set 
			{ 
				// The value is applied and notified unless the existing holder already holds this
				// same appearance.
				if ( null == this.scrollTrackAppearanceHolder || 
					!this.scrollTrackAppearanceHolder.HasAppearance || 
					value != this.scrollTrackAppearanceHolder.Appearance )
				{
					if ( null == this.scrollTrackAppearanceHolder )
					{
						this.scrollTrackAppearanceHolder = new AppearanceHolder();
						this.scrollTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.scrollTrackAppearanceHolder.Collection = this.Appearances;
					this.scrollTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance );
				}
			}
		}
	
		/// <summary>
		/// Returns true if appearance for this object has been created.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool HasScrollTrackAppearance
		{
			get
			{
				return null != this.scrollTrackAppearanceHolder && this.scrollTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeScrollTrackAppearance()
		{
			// Checking Has first keeps ShouldSerialize from ever running on a null holder.
			return this.HasScrollTrackAppearance && this.scrollTrackAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollTrackAppearance()
		{
			// Reset only notifies when a scroll track look exists.
			if ( this.HasScrollTrackAppearance )
			{
				this.scrollTrackAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance );
			}
		}

		/// <summary>
		/// Determines the default extent of the scroll tracks (when the scroll buttons are visible) provided that the scroll buttons are visible.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollTrackExtent")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(0)]
		public int ScrollTrackExtent
		{
			get { return this.scrollTrackExtent; }
			set 
			{ 
				if ( value != this.scrollTrackExtent )
				{
					// Zero is allowed and is the declared default. Negative extents throw.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.scrollTrackExtent = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackExtent );
				}
			}
		}

		/// <summary>
		/// Returns or sets the tab associated with the currently selected tab page. Set this property to change the selected tab page.
		/// </summary>
		/// <remarks>
		/// <p><b>Note:</b> You can set this property if the Tab has <see cref="UltraTab.HasTabPage"/> set to True only.</p>
		/// <seealso cref="UltraTab.HasTabPage"/>
		/// </remarks>
		[Editor(typeof(Infragistics.Win.UltraWinTabControl.Design.SelectedTabUITypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[LocalizedDescription("LD_UltraTabControlBase_P_SelectedTab")]
		[LocalizedCategory("LC_Misc")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		public UltraTab SelectedTab
		{
			get
			{
				// All reads go through GetSelectedTab with true. Selection rules live in
				// GetSelectedTab and SetSelectedTab, not here.
				return this.GetSelectedTab( true );
			}
			set
			{
				// The assignment goes through SetSelectedTab, so any check on the tab, such as its
				// HasTabPage setting, is made there.
				this.SetSelectedTab( value );
			}
		}
			
		/// <summary>
		/// Indicates the appearance for the Tab when it is selected. This is the same as the appearance of the page area.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_SelectedTabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedTabAppearance 
		{
			get 
			{				
				// Selected tab look, which is also the page area look: lazy holder, single event
				// hook, and Collection assigned again on each read.
				if ( null == this.selectedTabAppearanceHolder )
				{
					this.selectedTabAppearanceHolder = new AppearanceHolder();
					this.selectedTabAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.selectedTabAppearanceHolder.Collection = this.Appearances;

				return this.selectedTabAppearanceHolder.Appearance;
			}

			set 
			{ 
				// The value is applied and notified unless the existing holder already holds this
				// same appearance.
				if ( null == this.selectedTabAppearanceHolder || 
					!this.selectedTabAppearanceHolder.HasAppearance || 
					value != this.selectedTabAppearanceHolder.Appearance )
				{
					if ( null == this.selectedTabAppearanceHolder )
					{
						this.selectedTabAppearanceHolder = new AppearanceHolder();
						this.selectedTabAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.selectedTabAppearanceHolder.Collection = this.Appearances;
					this.selectedTabAppearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if appearance for this object has been created.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedTabAppearance
		{
			get
			{
				return null != this.selectedTabAppearanceHolder && this.selectedTabAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the property grid to determine whether to persist the 
		/// property.	
		/// </summary>
		/// <returns>True if the property needs to be persisted.</returns>
		protected bool ShouldSerializeSelectedTabAppearance()
		{
			// Checking Has first keeps ShouldSerialize from ever running on a null holder.
			return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Called by the property grid to reset the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedTabAppearance()
		{
			// Reset only notifies when a selected tab look exists.
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance );
			}
		}

		#region SharedControls

		/// <summary>
		/// Returns a reference to the collection of shared controls.
		/// </summary>
		[Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SharedControlsCollection SharedControls
		{
			get
			{
				if ( null == this.sharedControls )
				{
					// The collection is created on first access with this control as owner and
					// null as the second argument. It is serialized as Content, so the designer
					// writes its items, not a new instance.
					this.sharedControls = new SharedControlsCollection(this, null);
					// The hook is added once, at creation, so changes inside the shared controls
					// are reported through the control's own change path.
					this.sharedControls.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.sharedControls;
			}
		}

		#endregion // SharedControls

	}
	#endregion
}
