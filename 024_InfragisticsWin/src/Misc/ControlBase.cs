using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing.Imaging;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Base class for all custom CF UltraLabel, UltraButton, UltraCheckEditor and UltraRadioEditor controls.
    /// </summary>
    /// <remarks>
    /// <p class="body">The ControlBase class encapsulates common properties and methods 
    /// that are shared between the ultra labeling controls.</p>
    /// </remarks>
    public abstract class ControlBase : UltraControlBase, IImageListProvider
    {
        #region private Members

        /// <summary>
        /// One shared delegate instance, so the same handler that is hooked onto the appearance
        /// holders and the collection can later be unhooked from them in Dispose.
        /// </summary>
        private Infragistics.Shared.SubObjectPropChangeEventHandler	subObjectPropChangeHandler;
        
        private AppearancesCollection appearances;
        private AppearanceHolder appearanceHolder = null;
		private AppearanceHolder hotTrackAppearanceHolder = null;
		private DefaultableBoolean useHotTracking = DefaultableBoolean.Default;

		// This is a "wrapped" property in the control so the default is
		// declared here and used for the field and the property's default value.
		//
		private const bool WrapTextDefault = true;
        
        private static readonly Size ImageSizeDefault = new Size( 16, 16 );
        private const bool UseMnemonicDefault = true;
        private static readonly Size PaddingDefault = Size.Empty;
        #endregion // private Members

        #region Constructor

        /// <summary>
        /// Creates an instance of the ControlBase clas.
        /// </summary>
        protected ControlBase()
        {
			// User painting plus AllPaintingInWmPaint means the UI element tree draws everything.
			// ResizeRedraw repaints the whole control after a resize, so that layout that depends
			// on size stays current.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            // This lets the resolved back colour be Color.Transparent without the base Control
            // throwing when SyncBackColor assigns it.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        #endregion // Constructor

        #region PublicProperties

        #region BackColor

        /// <summary>
        /// Returns or sets the back color of the label (Browsable = False)        
        /// </summary>
        /// <remarks>
        /// <p class="body">The BackColor for controls of this type is provided by the Appearance property</p>
        /// </remarks>
        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public override Color BackColor 
        { 
            get
            {
	            return base.BackColor;
            }
            set
            {
	            // The base value set here is temporary. Storing the value in BackColorInternal
	            // calls SyncBackColor, which replaces base.BackColor with a colour resolved from
	            // the role, the appearance and this value.
	            base.BackColor = value;
                this.BackColorInternal = value;
            }
        }

        #endregion // BackColor

        #region BackgroundImage

        /// <summary>
        /// Returns or sets the background image of the control (Browsable = False)
        /// </summary>
        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
        public override System.Drawing.Image BackgroundImage 
        { 
            get
            {
	            return base.BackgroundImage;
            }
            set
            {
	            base.BackgroundImage = value;
            }
        }

		#endregion //BackgroundImage Property

		#region Not Used - ForeColor

		/// <summary>
		/// Returns or sets the Foreground color of the control (Browsable = False)
		/// </summary>
		/// <remarks>
		/// <p class="body">The ForeColor for controls of this type is provided by the Appearance property</p>
		/// </remarks>
		/// <para><image src="images/ForeColor.gif" border="1" width="250" height="75"/></para>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override System.Drawing.Color ForeColor 
		{ 
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		#endregion // Not Used

		#region ImageList

		/// <summary>
        /// Gets or sets the image list containing the images that can be referenced in the appearances.
        /// </summary>
        [ LocalizedDescription("LD_ControlBase_P_ImageList")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue(null)]
        public ImageList ImageList 
        { 
            get
            {
                return this.imageList;
            }
            set
            {
                // Assigning the same list again returns early, so no dirty or notification
                // happens.
                if ( this.imageList == value )
                    return;

                  this.imageList = value;

                // Appearances may refer to images by index or key in this list, so the child
                // elements are rebuilt to pick up the new images.
                this.ControlUIElement.DirtyChildElements();
                this.NotifyPropChange( ControlBasePropertyIds.ImageList );

            }
        }

        #endregion //ImageList

        #region Appearances
        /// <summary>
        /// Gets the collection of appearances. See Appearance class for more details.
        /// </summary>
        /// <remarks>
        /// <p class="body">The Appearances property provides access to the appearance collection for this control.  This collection can be referenced via the 'Appearance' property.  The ApperanceCollection is used to enable the reuse of Appearance objects via the AppearancesTable.</p>
        /// <para class="body">Note: When using the designer the appearance 'CustomAppearance' is available.  To use the appearance set its Appearance, Hover and HotTracking properties appropriately.  Once it is introduced it can't be removed.</para>
        /// </remarks>
        [ LocalizedDescription("LD_ControlBase_P_Appearances")]
        [ LocalizedCategory("LC_Appearance")]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearancesCollection Appearances
        {
            get
            {
                if ( null == this.appearances )
                {
                    // Created on first access and hooked once. Changes inside the collection reach
                    // OnSubObjectPropChange as the Appearances property.
                    this.appearances = new AppearancesCollection( this );

                    ((Infragistics.Shared.SubObjectBase)this.appearances).SubObjectPropChanged += SubObjectPropChangeHandler;
                }
                return this.appearances;
            }

        }

		// Serialize appearances property along with the control code so we have everything
		// related to the control in one file.
		// 
		/// <summary>
		/// Used to determine the serialization method for the Appearances collection.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAppearances( )
		{
			// An absent or empty collection is not serialized, so a designer that only reads the
			// property does not write out an empty collection.
			return null != this.appearances && this.appearances.Count > 0;
		}

		/// <summary>
		/// Removes all the appearances in the control appearance collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">Call this method to remove all the appearances in this control's appearance collection.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetAppearances( )
		{
			// When the collection was never created there is nothing to clear, and no change
			// notification is raised.
			if ( null != this.appearances )
			{
				this.appearances.Clear( );
				this.NotifyPropChange( ControlBasePropertyIds.Appearances );
			}
		}

		#endregion Appearances

		// Appearance is below the Apperances property so it is not serialized first
		// in order to correctly resolve reuse.
	
		#region Appearance

        /// <summary>
        /// Gets or sets the appearance object that determines how the label is rendered
        /// </summary>
        /// <remarks>
        /// <p class="body">For controls this property provides access to a specific appearance object in the AppearancesTable belonging to this control instance.  By default this is the 'Standard' appearance but it can be modified.  If you enter into design mode you will see that there is a 'CustomAppearance' collection on the control.  This is a copy of the 'Standard' appearance and is editable.  This value can then be provided to the appearance editor.  Appearance entries can be added or removed via the existing appearance editor dialogs.</p>
        /// </remarks>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [ LocalizedDescription("LD_ControlBase_P_Appearance")]
        [ LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                // The holder is created lazily and hooked to the shared handler, so changes made
                // inside the appearance are routed to OnSubObjectPropChange.
                if ( null == this.appearanceHolder )
                {
                    this.appearanceHolder = new AppearanceHolder();

					this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
                }

                // The collection is assigned again on every access because the appearances field
                // may have been created, or set to null in Dispose, after the holder was built.
                this.appearanceHolder.Collection = this.appearances;

                return this.appearanceHolder.Appearance;
            }
            set
            {
                // The value is assigned whenever the holder holds nothing, even if the value
                // equals the current one. Only setting the same appearance again while one is
                // already held is skipped.
                if ( null == this.appearanceHolder ||
                    false == this.appearanceHolder.HasAppearance ||
                    value != this.appearanceHolder.Appearance )
                {
                    if ( null == this.appearanceHolder )
                    {
                        this.appearanceHolder = new AppearanceHolder();

						this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
                    }

                    this.appearanceHolder.Collection = this.appearances;

                    this.appearanceHolder.Appearance = value;

					// Appearance property changes need to be reflected in BackColor
					if (this.Created)
						this.SyncBackColor();

					this.NotifyPropChange( ControlBasePropertyIds.Appearance );
                }          
            }
        }

        /// <summary>
        /// Returns true if the appearance has been set
        /// </summary>
        /// <remarks>
        /// <p class="body">This property will return true if the appearance has been set either on the instance or on the appearance object it referenced.</p>
        /// </remarks>
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasAppearance
        {
            get
            {                
                return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
            }
        }


        /// <summary>
        /// Used by the property browser to determine if the property value has changed from the default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance()
        {
            // Both checks are needed. A holder can exist, created by the getter, without holding
            // an appearance.
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property to it's default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
        {
            // Reset and the notification only run when an appearance is actually held. Resetting
            // an empty holder does nothing.
            if ( this.HasAppearance )
            {
                this.appearanceHolder.Reset();

                this.NotifyPropChange( ControlBasePropertyIds.Appearance );
            }
        }
        #endregion // Appearance

        #region HotTrackAppearance

        /// <summary>
        /// Gets or sets the appearance object that determines how the control when the mouse is over it.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]        
		[ LocalizedDescription("LD_ControlBase_P_HotTrackAppearance")]
		[ LocalizedCategory("LC_Appearance")]
        public AppearanceBase HotTrackAppearance
        {
            get
            {
                if ( null == this.hotTrackAppearanceHolder )
                {
                    this.hotTrackAppearanceHolder = new AppearanceHolder();

					this.hotTrackAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
                }

                // As with Appearance, the collection is attached again on every access so the
                // holder always refers to the current collection.
                this.hotTrackAppearanceHolder.Collection = this.appearances;

                return this.hotTrackAppearanceHolder.Appearance;
            }
            set
            {
                // Same rule as Appearance. The hot-track appearance does not affect BackColor, so
                // no SyncBackColor is needed after changing it.
                if ( null == this.hotTrackAppearanceHolder ||
                    false == this.hotTrackAppearanceHolder.HasAppearance ||
                    value != this.hotTrackAppearanceHolder.Appearance )
                {
                    if ( null == this.hotTrackAppearanceHolder )
                    {
                        this.hotTrackAppearanceHolder = new AppearanceHolder();

						this.hotTrackAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
                    }

                    this.hotTrackAppearanceHolder.Collection = this.appearances;

                    this.hotTrackAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( ControlBasePropertyIds.HotTrackAppearance );
                }          
            }
        }

        /// <summary>
        /// Returns true if the hottrackappearance has been set
        /// </summary>
        /// <remarks>
        /// <p class="body">This property will return true if the hottrackappearance has been set either on the instance or on the appearance object it referenced.</p>
        /// </remarks>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]        
		[ Browsable( false ) ]
        public bool HasHotTrackAppearance
        {
            get
            {                
                return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance;
            }
        }


        /// <summary>
        /// Used by the property browser to determine if the property value has changed from the default.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeHotTrackAppearance()
        {
            return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the hottrackproperty to it's default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetHotTrackAppearance()
        {
            if ( this.HasHotTrackAppearance )
            {
                this.hotTrackAppearanceHolder.Reset();

                this.NotifyPropChange( ControlBasePropertyIds.HotTrackAppearance );            
            }
        }
        #endregion // HotTrackAppearance



		#region HotTracking
		/// <summary>
		/// This property was renamed to UseHotTracking.
		/// </summary>
		[ LocalizedDescription("LD_ControlBase_P_HotTracking")]
		[ LocalizedCategory("LC_Behavior")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Obsolete( "The property has been deprecated. Use the UseHotTracking property instead", false ) ]
		public bool HotTracking
		{
			get
			{
				// Default maps to false here, even when UseHotTrackingResolved is true through
				// UseHotTrackingDefault or a style.
				return DefaultableBoolean.True == this.UseHotTracking;
			}
			set
			{
				this.UseHotTracking = value ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// Determines whether the hottrack appearance will be applied while over the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default this it set to Default.  Currently when set to Default the other elements will use the MouseOver appearance if the UseHover property is true.  Set to True to specifically use HotTracking or False to specifically not use it.</p>
		/// </remarks>
		[ LocalizedDescription("LD_ControlBase_P_UseHotTracking")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default ) ]		
		public DefaultableBoolean UseHotTracking
		{
			get
			{
				return this.useHotTracking;
			}
			set
			{ 
				if ( this.useHotTracking != value )
				{
					// Validation only runs when the value differs from the current one, so the
					// current value never raises an exception.
					Utilities.VerifyIsValidEnum(typeof(DefaultableBoolean), (int)value);

					this.useHotTracking = value;

					this.NotifyPropChange( ControlBasePropertyIds.UseHotTracking );			
				
					// Whenever a serialized property changes we should notify
					// so it gets serialized.
					//
					this.NotifyPropChange( ControlBasePropertyIds.HotTracking );			
				}
			}
		}

		#endregion HotTracking

		#region WrapText

		/// <summary>
        /// Indicates whether or not the text of the label should wrap or be clipped.
        /// </summary>
        [ LocalizedDescription("LD_ControlBase_P_WrapText")]
        [ LocalizedCategory("LC_Appearance")]
        [ DefaultValue( WrapTextDefault )]
        public bool WrapText
        {
            get
            {
                return this.wrapText;
            }
            set
            {
                if ( this.wrapText == value )
                    return;

                this.wrapText = value;

                this.NotifyPropChange( ControlBasePropertyIds.WrapText );
            }
        }

		#endregion //WrapText

        #region ImageSize

        /// <summary>
        /// The image size
        /// </summary>
        /// <remarks>
        /// <p class="body">The ImageSize determines the size of the image used.  By default if no image size is set, i.e. its value is Size.Empty, then the image is drawn using its natural size.  Note: For efficiency, all images of the same AppearanceData are scaled at the same time.  For example, all the images for an UltraLabel are scaled once whereas UltraCheckEditor images are scaled multiple times (since there is one ImageUIElement for each item).</p>
        /// </remarks>
        [ LocalizedDescription("LD_ControlBase_P_ImageSize")]
        [ LocalizedCategory("LC_Behavior")]
        public System.Drawing.Size ImageSize
        {
            get
            {
                return this.imageSize;
            }
            set
            {
                // The range check runs after the equality test, so setting an unchanged value
                // never throws.
                if ( value == this.imageSize )
                    return;

                // Negative sizes are rejected. A size of 0,0 (Size.Empty) is allowed and means the
                // image keeps its natural size.
                if ( value.Width < 0 || value.Height < 0 )
                {
					throw new ArgumentOutOfRangeException(SR.GetString("LE__Exception_0"), SR.GetString("LE__Exception_1"));
                    }

                this.imageSize = value;

                this.NotifyPropChange( ControlBasePropertyIds.ImageSize );
            }
        }

        /// <summary>
        /// Used by the property browser to determine if the property value has changed from the default.
        /// </summary>
        protected bool ShouldSerializeImageSize()
        {
            return this.imageSize != ImageSizeDefault;
        }

        /// <summary>
        /// Resets the property to it's default value.
        /// </summary>
        public void ResetImageSize()
        {
            this.ImageSize = ImageSizeDefault;
        }		

		#endregion //ImageSize

        #region HotkeyStyle

        /// <summary>
        /// Returns how the access key prefix character in the text is to be rendered.
        /// </summary>
        protected internal virtual System.Drawing.Text.HotkeyPrefix HotkeyStyle
        {
            get
            {
                // With UseMnemonic on, the prefix is hidden rather than shown when Windows
                // keyboard cues are off. OnChangeUICues rebuilds the elements when those cues
                // change.
                if ( this.UseMnemonic )
                {
                    if ( !this.ShowKeyboardCues )
                        return System.Drawing.Text.HotkeyPrefix.Hide;

                    return System.Drawing.Text.HotkeyPrefix.Show;
                }

                return System.Drawing.Text.HotkeyPrefix.None;
            }
        }

        #endregion //HotkeyStyle

        #region Text

        /// <summary>
        /// Gets or sets the text displayed by the control.
        /// </summary>
        [ Editor( typeof( Infragistics.Win.Design.MultiLineTextEditor ), typeof( UITypeEditor ) ) ]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        #endregion //Text

        #region ImageTransparentColor

        /// <summary>
        /// Gets or sets the color of the images that is to be drawn as transparent.
        /// </summary>
        [ LocalizedDescription("LD_ControlBase_P_ImageTransparentColor")]
        [ LocalizedCategory("LC_Appearance")]
        public System.Drawing.Color ImageTransparentColor
        {
            get
            {
                return this.imageTransparentColor;
            }
            set
            {
                // An unchanged colour returns early and leaves the cached resolved value alone.
                if ( this.imageTransparentColor == value )
                    return;

                this.imageTransparentColor = value;

                // The cached ImageTransparentColorResolved must be dropped before repainting,
                // otherwise images are drawn with the old colour. OnPropertyChanged dirties the
                // cache again on notification.
                StyleUtils.DirtyCachedPropertyVals(this);

                this.Invalidate();

                this.NotifyPropChange( ControlBasePropertyIds.ImageTransparentColor );
            }
        }

        /// <summary>
        /// Used by the property browser to determine if the property value has changed from the default.
        /// </summary>
        protected bool ShouldSerializeImageTransparentColor()
        {
            return this.ImageTransparentColor != Color.Transparent;
        }

        /// <summary>
        /// Resets the property to it's default value.
        /// </summary>
        public void ResetImageTransparentColor()
        {
            this.ImageTransparentColor = Color.Transparent;
        }

        #endregion //ImageTransparentColor

        #region UseMnemonic (Hotkey)

		/// <summary>
        /// Determines whether to use tildes (~) to indicate the access key (hotkey).
        /// </summary>
        /// <remarks>
        /// <p class="body">The UseMnemonic property determines whether tildes (~) in the label's 'Text' property will be used to designate the access key (or hotkey) for a given character.</p>
        /// <p class="body">Example, <b>&#38;&#38;E</b>dit would produce "<u>E</u>dit" in the label and allow the app developer to use "Alt+E" as the access key.  If the app developer entered "<b>E</b>~dit" instead the control would produce "E<u>d</u>it" in the label instead</p>
        /// </remarks>
        [ LocalizedDescription("LD_ControlBase_P_UseMnemonic")]
        [ LocalizedCategory("LC_Behavior")]
        [ DefaultValue( UseMnemonicDefault ) ]
        public bool UseMnemonic
        {
            get
            {
                return this.useMnemonic;
            }
            set
            {
                if ( this.useMnemonic == value )
                    return;

				this.useMnemonic = value;

                this.NotifyPropChange( ControlBasePropertyIds.UseMnemonic );

            }
        }

        #endregion //UseMnemonic (Hotkey)
        #region Padding

        /// <summary>
        /// The amount of space between the borders of the button element and the actual content.
        /// </summary>
        /// <remarks>
        /// <p class="body">The Padding property determines the amount of empty space between the borders of the button element and the actual content. If any border is set to 6, for example, its corresponding padding automatically matches with it.</p>
        /// </remarks>
        [LocalizedDescription("LD_ControlBase_P_Padding")]
		[LocalizedCategory("LC_Appearance")]
        public System.Drawing.Size Padding
        {
            get
            {
                return this.padding;
            }
            set
            {
                if (this.padding == value)
                    return;

                // Negative padding is rejected. The default, Size.Empty, is 0 by 0.
                if (value.Width < 0 || value.Height < 0)
                {
					throw new ArgumentOutOfRangeException(SR.GetString("LE__Exception_2"), value, SR.GetString("LE__Exception_3"));
                    }

                this.padding = value;

				// Dirty the cached values so the text size is recalculated
				// based on the new padding.
				//
				StyleUtils.DirtyCachedPropertyVals(this);

                this.NotifyPropChange(ControlBasePropertyIds.Padding);
            }
        }

        /// <summary>
        /// Resets the Padding property to its default value.
        /// </summary>
        public void ResetPadding()
        {
            this.Padding = ControlBase.PaddingDefault;
        }

        /// <summary>
        /// Used by the Properties window to determine whether the property should be serialized.
        /// </summary>
        protected bool ShouldSerializePadding()
        {
            return (this.Padding != ControlBase.PaddingDefault);
        }

        #endregion Padding
        #endregion // PublicProperties

        #region InternalProperties

        #region IsOverHotTrackArea

        /// <summary>
        /// Indicates whether the class should display the hottrack appearance.
        /// </summary>
        protected virtual bool IsOverHotTrackArea
        {
            get
            {
                // The hot-track check is made during painting, so it must not touch a disposed
                // control when it calls PointToClient.
                if ( this.IsDisposed || this.Disposing )
                    return false;

                // The flag only says the mouse entered at some point. The cursor position is read
                // as well, so the hot-track area is still left correctly when the pointer moves
                // out without a leave message, for example while captured.
                if ( false == this.isMouseOverControl )
                    return false;

                Point mousePoint = Control.MousePosition;
                mousePoint = this.PointToClient(mousePoint);  

                return this.ClientRectangle.Contains(mousePoint);
            }
        }

        #endregion // IsOverHotTrackArea

        internal virtual Infragistics.Win.AppStyling.UIRole MainRole
        {
            get
            {
                return StyleUtils.GetMainRole( this );
            }
        }

        #region ImageTransparentColorResolved

        internal Color ImageTransparentColorResolved
        {
            get
            {
                object val;

                // The resolved value is cached by StyleUtils, and the cache is cleared whenever a
                // contributing property or the style changes. When the property is Transparent the
                // third argument is treated as unset and Transparent is the fallback.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out val))
                {
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor,
                        this.ImageTransparentColor, Color.Transparent, Color.Transparent);
                }

                return (Color)val;
            }
        }

        #endregion // ImageTransparentColorResolved

        #region UseHotTrackingResolved

        internal bool UseHotTrackingResolved
        {
            get
            {
                object val;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.UseHotTracking, out val))
                {
                    // When UseHotTracking is Default, the style may supply a value, with
                    // UseHotTrackingDefault (False in this class) as the final fallback.
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.UseHotTracking,
                        this.UseHotTracking, DefaultableBoolean.Default, this.UseHotTrackingDefault);
                }

                return (DefaultableBoolean)val == DefaultableBoolean.True;
            }
        }

        #endregion // UseHotTrackingResolved

        #region BackColorInternal

		/// <summary>
		/// This is for serialization purposes. We need a serializable version 
		/// of the BackColor property for serialization.
		/// </summary>
		[ Browsable( false ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ DefaultValue( typeof( Color ), "" ) ]
        public Color BackColorInternal
		{                   
			get 
			{
                return this.backColorInternal;    
			}

			set
            {
                // SyncBackColor only runs on a real change. Setting Color.Empty after construction
                // leaves the resolved colour as it is.
                if ( value != this.backColorInternal )
                {
                    this.backColorInternal = value;
					this.SyncBackColor( );
                }
            }
        }

        #endregion // BackColorInternal
               
        #region SubObjectPropChangeHandler
        // A single handler instance is used for the sub objects so that
        // it can be unhooked again and so that it routes to OnSubObjectPropChange.
        //
        /// <summary>
        /// Returns the handler used to listen to property changes of the sub objects.
        /// </summary>
        protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                // Created once and reused, so the -= calls in Dispose remove the same delegate
                // that += added.
                if (this.subObjectPropChangeHandler == null)
                {
                    this.subObjectPropChangeHandler =
                        new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);
                }
                return this.subObjectPropChangeHandler;

            }
        }
        #endregion // SubObjectPropChangeHandler

        #endregion // InternalProperties

        #region IImageListProvider Members

        ImageList IImageListProvider.ImageList
        {
            get { return this.ImageList; }
        }

        #endregion

        #region Methods

        #region OnSubObjectPropChange

        /// <summary>
        /// Invoked when a sub object that we're listening to notifies of a property change.
        /// </summary>
        /// <param name="propChangeInfo"></param>
        protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
        {
            // The changed object is matched to the property it belongs to. Only a change to the
            // main appearance affects BackColor, so only that branch calls SyncBackColor.
            if ( propChangeInfo.Source == this.appearances )
            {
                this.NotifyPropChange(ControlBasePropertyIds.Appearances, propChangeInfo);
            }
            else if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChangeInfo.Source )
            {
                this.SyncBackColor();
                this.ControlUIElement.DirtyChildElements();

                this.NotifyPropChange(ControlBasePropertyIds.Appearance);
            }
            else if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChangeInfo.Source )
            {
                this.ControlUIElement.DirtyChildElements();

                this.NotifyPropChange(ControlBasePropertyIds.HotTrackAppearance);
            }
        }

        #endregion // OnSubObjectPropChange

        #region OnPropertyChanged

        // Clear the cached resolved values.
        // 
        /// <summary>
        /// Called when a property has been changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Only IDs that feed StyleUtils cached values clear the cache. ImageTransparentColor,
            // Padding and UseHotTracking are cached by their resolved properties.
            if ( e.ChangeInfo.PropId is ControlBasePropertyIds )
            {
                switch ( (ControlBasePropertyIds)e.ChangeInfo.PropId )
                {
                    case ControlBasePropertyIds.ImageTransparentColor:
                    case ControlBasePropertyIds.Padding:
                    case ControlBasePropertyIds.UseHotTracking:
                        StyleUtils.DirtyCachedPropertyVals( this );
                        break;
                }
            }

            base.OnPropertyChanged( e );
        }

        #endregion // OnPropertyChanged

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance 
		/// </summary>
		/// <param name="appearance">AppearanceData structure to load the resolved properties into</param>
		/// <param name="requestedProps">Flags indicating which properties are required</param>		
        public virtual void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The resolution order sets whether the style role comes before or after the control's
			// own appearance. Because MergeData only fills properties still in requestedProps,
			// whatever merges first wins.
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

			Infragistics.Win.AppStyling.UIRole role = this.MainRole;

			// The hot-track pass runs first, so its properties take priority over the normal state
			// for the same property. It never runs in design mode, or when the control is disabled
			// or hidden.
			if ( false == this.DesignMode && this.Enabled && this.Visible &&
                this.UseHotTrackingResolved && this.IsOverHotTrackArea )
			{
				if ( order.UseStyleBefore && null != role )
					role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracking ); 

				if ( this.HasHotTrackAppearance )
					this.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);

				if ( order.UseStyleAfter && null != role )
					role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracking ); 

                // set the forecolor to highlight if it hasn't been set
                //
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (AppearancePropFlags.ForeColor & requestedProps) != 0)
                {
                    appearance.ForeColor = SystemColors.HotTrack;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }
            }


			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal ); 

			// Unlike the style role, the control's own appearance is only used when the resolution
			// order allows control settings.
			if ( this.HasAppearance && order.UseControlInfo )
				this.Appearance.MergeData(ref appearance, ref requestedProps);

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal ); 



            // Resolve Default Appearance Properties
            this.ResolveDefaultAppearance(ref appearance, ref requestedProps);
        }
        
        /// <summary>
        /// Resolves the appearance if all other options fail
        /// </summary>
        /// <param name="appearance">AppearanceData structure to load the resolved properties into</param>
		/// <param name="requestedProps">Flags indicating which properties are required</param>		
        protected virtual void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Set the TextHAlign to center if it hasn't been set
            //
            if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && (AppearancePropFlags.TextHAlign & requestedProps) != 0)
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
            // Set the TextVAlign to middle if it hasn't been set
            //
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && (AppearancePropFlags.TextVAlign & requestedProps) != 0)
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
            // Set the ImageHAlign to left if it hasn't been set
            //
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (AppearancePropFlags.ImageHAlign & requestedProps) != 0)
            {
                appearance.ImageHAlign = HAlign.Left;
                requestedProps &= (~AppearancePropFlags.ImageHAlign);
            }
            // Set the ImageVAlign to middle if it hasn't been set
            //
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (AppearancePropFlags.ImageVAlign & requestedProps) != 0)
            {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps &= (~AppearancePropFlags.ImageVAlign);
            }
            // Set the BorderColor to WindowFrame if it hasn't been set
            //
            if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (AppearancePropFlags.BorderColor & requestedProps) != 0)
            {
                appearance.BorderColor = SystemColors.WindowFrame;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            
		}
		#endregion // ResolveAppearance

		#region OnTextChanged

		/// <summary>
		/// Called when the Text property value has changed
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data</param>
		protected override void OnTextChanged(EventArgs e)
		{
            this.ControlUIElement.DirtyChildElements();

            base.OnTextChanged(e);
		}
		
		#endregion //OnTextChanged

        #region GetImageColorMapTable

        /// <summary>
        /// Gets the ImageAttributes to be used when drawing an image (or bitmap).
        /// </summary>
        /// <returns>An ImageAttributes object or null.</returns>
        /// <param name="appearanceImage"> A null reference or an Image reference through which a specific image was specified for processing.</param>
        /// <remarks>
		/// <p class="body">The method is useful for applying various effects to images including graying, changing brightness, contrast or simply performing color substitutions. If this method returns null, the method which initiated the action will take care of drawing without utilizing effects.</p></remarks>
        protected internal virtual ColorMap[] GetImageColorMapTable(object appearanceImage)
        {
            Color color = this.ImageTransparentColorResolved;

            // The ImageList's transparent colour only replaces the control's colour for images
            // given by key or index. An Image object passed directly keeps
            // ImageTransparentColorResolved.
            if (this.ImageList != null && this.ImageList.TransparentColor != Color.Transparent)
            {
                // if the image is not an Image object, the it is a string.
                // 
                if (appearanceImage != null && !(appearanceImage is Image))
                {

                    color = this.ImageList.TransparentColor;
                }
            }

            // Transparent or Empty means no colour substitution, so null is returned and the
            // caller draws the image without effects.
            if (color == Color.Transparent || color == Color.Empty)
                return null;

            // A single entry maps the chosen colour to fully transparent. For example, Magenta
            // maps to Transparent, so magenta pixels disappear.
            ColorMap colorMap = new ColorMap();
            colorMap.NewColor = Color.Transparent;
            colorMap.OldColor = color;
            return new ColorMap[] { colorMap };
        }
        #endregion GetImageColorMapTable

        #region OnMouseEnter

        /// <summary>
		/// Called when the mouse enters the control
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data</param>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

            // The flag is set before the redraw, so that IsOverHotTrackArea sees it when the child
            // elements resolve their appearance.
            this.isMouseOverControl = true;

            // don't bother redrawing unless we need to
			if ( this.UseHotTrackingResolved )
                this.ControlUIElement.DirtyChildElements();
		}

		#endregion // OnMouseEnter

        #region OnMouseLeave

		/// <summary>
		/// Called when the mouse moves from over the control to not over the control
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

            // The flag is cleared before the redraw so that the hot-track appearance is no longer
            // used.
            this.isMouseOverControl = false;

            // The button element's MouseOver bit is cleared here directly. Otherwise the button
            // could stay drawn as hot after the pointer leaves.
            ButtonUIElementBase buttonElem = 
                this.ControlUIElement.GetDescendant(typeof(ButtonUIElementBase)) as ButtonUIElementBase;

            // turn off the hottrack bit
            //
            if ( null != buttonElem )
                buttonElem.ButtonState &= ~UIElementButtonState.MouseOver;

            // don't bother redrawing unless we need to
			if ( this.UseHotTrackingResolved )
                this.ControlUIElement.DirtyChildElements();
		}
		#endregion // OnMouseLeave

        #region Dispose
        
		/// <summary>
		/// Release any resources being used.
		/// </summary>
		/// <param name="disposing">True if the object is being explicitly disposed</param>
		protected override void Dispose(bool disposing)
		{
            // Handlers are only unhooked during explicit disposal. The fields are set to null so
            // later getter calls create new, unhooked holders instead of using the old ones.
            if (disposing)
            {
                // unhook collection events
                //
                if (this.appearanceHolder != null)
                {
					this.appearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
                    this.appearanceHolder = null;
                }

                if (this.hotTrackAppearanceHolder != null)
                {
					this.hotTrackAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
                    this.hotTrackAppearanceHolder = null;
                }

                if (this.appearances != null)
                {
					((Infragistics.Shared.SubObjectBase)this.appearances).SubObjectPropChanged -= SubObjectPropChangeHandler;
                    this.appearances = null;
                }
            }

			base.Dispose(disposing);
		}
		#endregion // Dispose

		#region OnChangeUICues

		/// <summary>
		/// Called when the Windows UI Cues have changed and the UI needs to be refreshed.
		/// </summary>
		/// <param name="e"> A <see cref="UICuesEventArgs"/> that contains the event data.</param>
		protected override void OnChangeUICues(UICuesEventArgs e)
		{
			base.OnChangeUICues(e);

			// Only changes to keyboard cues affect HotkeyStyle, so focus-cue changes do not
			// trigger a rebuild.
			if ( e.ChangeKeyboard && null != this.ControlUIElement )
			{
				this.ControlUIElement.DirtyChildElements(true);
			}
		}
		#endregion OnChangeUICues

        #region OnCreateControl

        /// <summary>
        /// Initializes the control after its handle is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // First sync of the resolved back colour. Before this point the Appearance setter
            // skips syncing because Created is false.
            this.SyncBackColor();
        }

        #endregion // OnCreateControl

        /// <summary>
        /// Invoked when the application style has changed.
        /// </summary>
        internal protected virtual void OnAppStyleChanged()
        {
            // A style change can arrive while the control is being disposed. In that case no
            // element is touched.
            UIElement element = this.Disposing || this.IsDisposed ? null : this.ControlUIElement;

            if (null != element && !element.Disposed)
            {
                this.SyncBackColor();
                element.DirtyChildElements();
            }
        }

        internal void SyncBackColor()
		{
            // base.BackColor is assigned directly so that the overridden setter does not write
            // back into BackColorInternal and loop.
            base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor(this.MainRole, StyleUtils.GetResolutionOrder(this),
                    this.HasAppearance ? this.Appearance : null, this.backColorInternal);
		}

        #endregion // Methods

		#region UseHotTrackingDefault

		/// <summary>
		/// UseHotTrackingDefault get accessor
		/// </summary>
		protected virtual DefaultableBoolean UseHotTrackingDefault
		{		
			 get
		{
				return DefaultableBoolean.False;
			}
        }

        #endregion //UseHotTrackingDefault

        #region Members

		private Size imageSize = ControlBase.ImageSizeDefault;
		private bool wrapText = ControlBase.WrapTextDefault;
		private ImageList imageList = null;

        private Color imageTransparentColor = Color.Transparent;
        private bool useMnemonic = ControlBase.UseMnemonicDefault;
        private Size padding = ControlBase.PaddingDefault;

        private bool isMouseOverControl = false;

        private Color backColorInternal = Color.Empty;
        
        #endregion // Members
    }
}
