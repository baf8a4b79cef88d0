namespace Infragistics.Win.UltraWinGrid
{	
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Drawing;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	using Infragistics.Shared;
	using Infragistics.Win;

	/// <summary>
	/// The AddNewBox class defines properties specific to the add new 
	/// box which is a special element in the row area next to the column
	/// headers.
	/// </summary>
	[ Serializable() ]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class AddNewBox : SpecialBoxBase, ISerializable, ISupportPresets
	{        
		private AddNewBoxStyle style;
        private UIElementButtonStyle buttonStyle;
        private AppearanceHolder buttonAppearanceHolder;

        internal const int ADDNEWBTN_CONNECTOR_LEFT_INDENT	=	8;
        internal const int ADDNEWBTN_CONNECTOR_BOTTOM_INDENT =   4;
		internal const int ADDNEWBTN_BAND_HEIGHT_OFFSET =	8;
		internal const int ADDNEWBTN_BAND_HEIGHT_OFFSET_COMPACT =	2;

		internal const int ADDNEWBTN_MIN_SPACING_HORZ = 10;
		internal const int ADDNEWBTN_MIN_SPACING_HORZ_COMPACT = 10;
		internal const int ADDNEWBTN_MIN_SPACING_VERT = 6;

		/// <summary>
		/// Initializes a new <b>AddNewBox</b> instance.
		/// </summary>
        public AddNewBox( UltraGridLayout layout )
            : base( layout )
		{
			// Sets every property to its default at construction, the same as an explicit Reset.
			this.Reset();
		}

        internal override void InitializeFrom(SpecialBoxBase source, PropertyCategories propertyCategories) 
        {
            base.InitializeFrom(source, propertyCategories);
        
            // general properties
            //
            if ( 0 == (propertyCategories & PropertyCategories.General) )
                return;

            AddNewBox typedSource = source as AddNewBox;
            
            if ( null != typedSource )
            {
                this.Style = typedSource.style;
                this.ButtonStyle = typedSource.buttonStyle;
                if( null != typedSource.buttonAppearanceHolder &&
                    typedSource.buttonAppearanceHolder.HasAppearance )
                {
                    // Touch this property in case we don't have an
                    // appearance object yet
                    AppearanceBase temp = this.ButtonAppearance;

                    this.buttonAppearanceHolder.InitializeFrom( typedSource.buttonAppearanceHolder );
                }
                else
                if( null != this.buttonAppearanceHolder &&
                	this.buttonAppearanceHolder.HasAppearance )
                {
                    // When the source has no button appearance, any appearance held here is
                    // cleared so the copy matches the source.
                    this.buttonAppearanceHolder.Reset();
                }
            }
        }

        /// <summary>
        /// Indicates whether or not any object properties are other than default.
        /// </summary>
        /// <returns>True if any  object properties are other than defaults</returns>
        override public bool ShouldSerialize()
        {
            return base.ShouldSerialize () ||
                    this.ShouldSerializeStyle() ||
                    this.ShouldSerializeButtonAppearance() ||
                    this.ShouldSerializeButtonStyle();
        }

        /// <summary>
        /// Returns whether the <see cref="ButtonAppearance"/> property needs to be persisted
        /// </summary>
        /// <returns>True if the property value has been changed from 
        /// its default value. </returns>
        public bool ShouldSerializeButtonAppearance()
        {
            return  this.HasButtonAppearance && 
                    this.buttonAppearanceHolder.ShouldSerialize();

        }

        /// <summary>
        /// Resets all object properties to their default values.
        /// </summary>
        override public void Reset()
        {
            // call the base first so that the property change
            // notifications that will be sent by the derived class's
            // reset below will follow the base class's
            //
            base.Reset();

            this.ResetStyle();
            this.ResetButtonAppearance();
            this.ResetButtonStyle( );
        }

		
		/// <summary>
		/// SubObjectPropChanged is the notification method for the subobjrct's change
		/// we registered with.
		/// This is overriden from the prop change notification sink so we
		/// can proapgate it as row layout change.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            // When the helper handles the change, it is re-raised as ButtonAppearance only if it
            // came from the button appearance; otherwise it is raised as an AddNewBox change.
            if ( this.OnSubObjectPropChangedHelper( propChange ) )
            {
                if ( this.HasButtonAppearance && 
                    this.buttonAppearanceHolder.RootAppearance == propChange.Source )
                    this.NotifyPropChange( PropertyIds.ButtonAppearance, propChange );
            }
            else
                this.NotifyPropChange( PropertyIds.AddNewBox, propChange );
        }


        /// <summary>
        /// Called when object is about to die
        /// </summary>
        protected override void OnDispose()
        {
            if( null != this.buttonAppearanceHolder )
            {
                // Unhooks the handler before resetting, so the reset raises no notifications
                // through this object while it is being disposed.
                this.buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.buttonAppearanceHolder.Reset();

                this.buttonAppearanceHolder = null;
            }

            base.OnDispose ();
        }

        internal override void OnInitLayout()
        {
            base.OnInitLayout();
            // Binds the holder to the layout's appearance collection, so named appearances resolve
            // once a layout is present.
            if ((null != this.Layout) &&
                (null != this.buttonAppearanceHolder))
                this.buttonAppearanceHolder.Collection = this.Layout.Appearances;
        }


		/// <summary>
		/// Determines the style of the AddNewBox element.  The AddNewBox element can  
		/// show the entire callout (Style.Full), or just the button which sprouts the callout (Style.ButtonOnly).
		/// </summary>
		[ LocalizedDescription("LD_AddNewBox_P_Style") ]
		[ LocalizedCategory("LC_Display") ]		
		public AddNewBoxStyle Style 
		{ 
			get { return this.style; }
			set 
			{ 
				if ( this.style != value )
				{
					// Only values defined in the enum are accepted; an undefined value throws
					// ArgumentException and leaves the field unchanged.
					if ( !Enum.IsDefined( typeof( AddNewBoxStyle ), value ) )
					{
						throw new ArgumentException( SR.GetString("LE_ArgumentException_0") );
					}

					this.style = value;

					this.NotifyPropChange( PropertyIds.AddNewBoxStyle );
				}

				// no matter what, set value to the variable
				this.style = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref = "Style"/> property is different from its default value.
		/// </summary>
		/// <returns>True if the <see cref = "Style"/> property is not empty.</returns>
		public bool ShouldSerializeStyle( ) 
		{
			return this.style != AddNewBoxStyle.Full;
		}

		/// <summary>
		/// Resets Style to its default value.
		/// </summary>
		public void ResetStyle( ) 
		{
			// Goes through the setter, so a change from another style raises a property-change
			// notification.
			this.Style = AddNewBoxStyle.Full;
		}

        internal override string DefaultPrompt
        {
            get { return SR.GetString("AddNewBoxDefaultPrompt"); }
        }

        /// <summary>
        /// Used to set/get the appearance for the button. Add new column button image and text can be
        /// changed by using ForeColor and BackColor properties and FontData > Name, SizeInPoints,
        /// Bold and Italic members of this property.
        /// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedDescription("LD_AddNewBox_P_ButtonAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]		
        public AppearanceBase ButtonAppearance
		{
			get
			{
                // create the appHolder if necessary
                //
                if ( null == this.buttonAppearanceHolder )
                {
                    this.buttonAppearanceHolder = new AppearanceHolder();	

                    // hook the AppearanceHolder notifications
                    //
                    this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The collection is re-bound on every get, so the holder follows the layout's
                // current appearance collection.
                if ( null != this.Layout)
                    this.buttonAppearanceHolder.Collection = this.Layout.Appearances;

				return this.buttonAppearanceHolder.Appearance;
			}
			set
			{
                // Assignment is skipped only when the holder already holds this same appearance,
                // which avoids an extra change notification.
                if( null == this.buttonAppearanceHolder ||
                    !this.buttonAppearanceHolder.HasAppearance ||
                    this.buttonAppearanceHolder.Appearance != value )
			    {
                    // create the appHolder if necessary
                    //
                    if ( null == this.buttonAppearanceHolder )
                    {
                        this.buttonAppearanceHolder = new AppearanceHolder();	

                        // hook the AppearanceHolder notifications
                        //
                        this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    }

                    if ( null != this.Layout)
                        this.buttonAppearanceHolder.Collection = this.Layout.Appearances;

			        this.buttonAppearanceHolder.Appearance = value;

			        // notify listeners
			        //
                    this.NotifyPropChange( PropertyIds.ButtonAppearance );

			    }
			}
		}				
				
		/// <summary>
		/// Used to determine what style the add-new-box button draws
		/// itself as.  Could be 3D (raised) or Flat.
		/// </summary>
		[ LocalizedDescription("LD_AddNewBox_P_ButtonStyle") ]
		[ LocalizedCategory("LC_Display") ]		
		public UIElementButtonStyle ButtonStyle
		{
			get{	return this.buttonStyle;	}

			set
			{
				if ( value != this.buttonStyle )
				{
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
					{
						throw new ArgumentException( SR.GetString("LE_ArgumentException_1") );
					}

					this.buttonStyle = value;
					this.NotifyPropChange( PropertyIds.ButtonStyle );
				}
			}
		}				
		
		/// <summary>
		/// Indicates whether the <see cref = "ButtonStyle"/> property is different from its default value.
		/// </summary>
		/// <returns>True if the <see cref = "ButtonStyle"/> property is not empty.</returns>
		public bool ShouldSerializeButtonStyle( ) 
		{ 
			return this.buttonStyle != UIElementButtonStyle.Default;
		}

		/// <summary>
		/// Resets ButtonStyle to its default value.
		/// </summary>
		public void ResetButtonStyle( ) 
		{ 
			// The field is set directly, so resetting raises no ButtonStyle change notification,
			// unlike the setter.
			this.buttonStyle = UIElementButtonStyle.Default; 
		}

		/// <summary>
		/// Resolved values are cached per band, or per layout when no band is given. With a band,
		/// the layout-level band button style is the fallback; without one, Borderless is.
		/// </summary>
		internal UIElementButtonStyle GetButtonStyleResolved( UltraGridBand band )
		{
		    object tempVal;

            if ( band != null )
            {
                if ( !StyleUtils.GetCachedPropertyVal( band, StyleUtils.CachedProperty.ButtonStyleAddNewBoxButton, out tempVal ) )
                {
                    UIElementButtonStyle bandVal = band.GetButtonStyleResolved( 
                        StyleUtils.GetControlAreaRole( band.Layout ),
                        StyleUtils.CachedProperty.ButtonStyleLayout );

                    tempVal = StyleUtils.CacheButtonStylePropertyValue( band, StyleUtils.CachedProperty.ButtonStyleAddNewBoxButton,
                        StyleUtils.Role.AddNewBoxButton, this.ButtonStyle, bandVal );
                }
            }
            else
            {
                if ( !StyleUtils.GetCachedPropertyVal( this.Layout, StyleUtils.CachedProperty.ButtonStyleAddNewBoxButton, out tempVal ) )
                {
                    UIElementButtonStyle defaultVal = UIElementButtonStyle.Borderless;

                    tempVal = StyleUtils.CacheButtonStylePropertyValue( this.Layout, StyleUtils.CachedProperty.ButtonStyleAddNewBoxButton,
                        StyleUtils.Role.AddNewBoxButton, this.ButtonStyle, defaultVal );

                }
            }
        
            System.Diagnostics.Debug.Assert( tempVal is UIElementButtonStyle );
            return (UIElementButtonStyle)tempVal;
        }

        internal int ButtonHeight
        {
            get 
            {
                // The height is measured on a fixed sample string whose letters include tall and
                // descending glyphs, so it does not depend on the real caption.
                return this.GetButtonSize( "hgWy" ).Height;
            }
        }

        internal Size GetButtonSize( string caption )
        {
            // no caption then use default
            Size extent = Size.Empty;

            AppearanceData appData = new AppearanceData();
            ResolveButtonAppearance( ref appData, 
                AppearancePropFlags.Image | 
                AppearancePropFlags.FontData );

            // An empty caption is measured on a fixed placeholder string so the button never sizes
            // to zero.
            if ( caption.Length > 0 )
                extent = this.Layout.CalculateFontSize( ref appData, caption );
            else
                extent = this.Layout.CalculateFontSize( ref appData, "WWWWy");
            
            return extent;
        }

        internal int GetButtonWidth( string caption )
        {
            return this.GetButtonSize( caption ).Width;
        }

        /// <summary>
        /// Read-only: Returns true if the object has an appearance associated with it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasButtonAppearance
        {
            get {
                return null != this.buttonAppearanceHolder &&
                       this.buttonAppearanceHolder.HasAppearance;}
        }

        /// <summary>
        /// Returns the fully-resolved value of an appearance property.  If there is an 
        /// appearance associated with the object, this method returns the specified 
        /// property of that appearance.  If there is no appearance associated with the 
        /// object, then this method returns its special resolution logic.  
        /// </summary>
        /// <param name="appData">A reference to an <b>AppearanceData</b> structure. The <b>AppearanceData</b> structure will have its members set to the corresponding property value of the control.</param>
        public void ResolveButtonAppearance(ref AppearanceData appData)
        {
			this.ResolveButtonAppearance( ref appData, AppearancePropFlags.AllRender );
        }

        /// <summary>
        /// Method for retrieving the property value of the appearance.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is similar to the ResolveAppearance method – the difference being that 
        /// the ResolveAppearance method returns the value of a property after resolving the value from 
        /// multiple appearances, while the GetAppearanceProperty method returns the value of a
        /// property from the object’s appearance itself.</p>
        /// <p class="body">This method will return the specified property of the appearance assigned to 
        /// this object. If the object doesn't have an appearance associated with it, this method will 
        /// default to the control's appearance, which is exposed to 
        /// developers via the <see cref="Control.Appearance"/> property.</p>        
        /// </remarks>
        /// <param name="appData">A <see cref="Infragistics.Win.AppearanceData"/> structure. The <b>AppearanceData</b> structure will have its members set to the corresponding property value of the control.</param>
        /// <param name="requestedProps">Indicates which property or properties to retrieve.</param>
        /// <seealso cref="Control.Appearance"/>
		public void ResolveButtonAppearance(ref AppearanceData appData,
            AppearancePropFlags requestedProps)
		{
            this.ResolveButtonAppearance( ref appData, ref requestedProps, true );
		}

        internal void ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaultColors )
        {
            this.ResolveButtonAppearance( ref appData, ref requestedProps, resolveDefaultColors, UIElementButtonState.Normal );
        }

        internal void ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaultColors, UIElementButtonState buttonState )
        {
            ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( SpecialBoxBase ), requestedProps );
            context.Role = StyleUtils.GetRole( this.Layout, StyleUtils.Role.AddNewBoxButton, out context.ResolutionOrder );
            context.ResolveDefaultColors = resolveDefaultColors;

            // Active style values are resolved before Normal ones, so they take precedence for
            // properties that are still unset.
            bool applyActiveStyle = (UIElementButtonState.Active & buttonState) == UIElementButtonState.Active;

            if ( context.ResolutionOrder.UseStyleBefore )
            {
                if ( applyActiveStyle )
                    StyleUtils.ResolveAppearance( Infragistics.Win.AppStyling.RoleState.Active, ref appData, ref context );

                StyleUtils.ResolveAppearance( Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref context );
            }

            // Reading ButtonAppearance would create a holder, so the explicit appearance is merged
            // only when one already exists.
            if ( this.buttonAppearanceHolder != null && context.ResolutionOrder.UseControlInfo )
            {
                // only call it if we have one
                //
                this.ButtonAppearance.MergeData( ref appData, ref context.UnresolvedProps );
            }

            if ( context.ResolutionOrder.UseStyleAfter )
            {
                if ( applyActiveStyle )
                    StyleUtils.ResolveAppearance( Infragistics.Win.AppStyling.RoleState.Active, ref appData, ref context );

                StyleUtils.ResolveAppearance( Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref context );
            }

            // Fallbacks are applied only to properties that were requested and are still unset
            // after the style and explicit appearance.
            if ( resolveDefaultColors )
            {
                if ((((long)requestedProps & (long)AppearancePropFlags.BackColor)) != 0 &&
                    !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appData.BackColor = SystemColors.Control;
                }

                if ((((long)requestedProps & (long)AppearancePropFlags.ImageHAlign)) != 0 &&
                    !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
                {
                    appData.ImageHAlign = HAlign.Default;
                }

                if ((((long)requestedProps & (long)AppearancePropFlags.ImageVAlign)) != 0 &&
                    !appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
                {
                    appData.ImageVAlign = VAlign.Middle;
                }

                if ((((long)requestedProps & (long)AppearancePropFlags.ImageBackgroundStyle)) != 0 &&
                    !appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStyle))
                {
                    appData.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
                }
            }

            // The render properties are removed before the final passes, so the box's own
            // appearance and the layout fill only the remaining properties.
            requestedProps = context.UnresolvedProps;
            context.UnresolvedProps &= ~AppearancePropFlags.AllRender;

            // Resolve appearance one final time with the requestedProps's less the ones
            // we have already processed
            //
            ResolveAppearance( ref appData, ref context.UnresolvedProps );
            
            this.Layout.ResolveAppearance(ref appData, ref context);
            
            // Update the resolution order with whatever was left unresolved
            //
            requestedProps = requestedProps ^ ( requestedProps & ~AppearancePropFlags.AllRender ^ context.UnresolvedProps );
        }

        /// <summary>
        /// Resets the <see cref="ButtonAppearance"/> property to its default settings.
        /// </summary>
		public void ResetButtonAppearance()
		{
            if( this.buttonAppearanceHolder != null )
                this.buttonAppearanceHolder.Reset();
        }

        
        internal override bool DefaultHidden
        {
            get { return true; }
        }
		#region ISerializable implementation

		/// <summary>
		/// ISerializable method
		/// </summary>
		[SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // Writes the base properties first. Each of this class's properties is written only
            // when it differs from its default, so missing entries mean default values.
            this.GetObjectData(info, context);

            if ( this.ShouldSerializeButtonAppearance() )
                Shared.Serialization.Utils.SerializeProperty( info, "ButtonAppearanceHolder", this.buttonAppearanceHolder );

			if ( this.ShouldSerializeStyle() )
                Shared.Serialization.Utils.SerializeProperty( info, "Style", this.Style );

			if ( this.ShouldSerializeButtonStyle() )
                Shared.Serialization.Utils.SerializeProperty( info, "ButtonStyle", this.ButtonStyle );
			
		}

		/// <summary>
		/// Constructor required by the <see cref="ISerializable"/>
		/// interface.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		AddNewBox( SerializationInfo info, StreamingContext context )
			: base(info, context)
		{
			// Entries are matched by name and unknown names are ignored. The appearance holder is
			// assigned directly, without hooking its change notifications.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
			
			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "Style":
                        this.Style = (AddNewBoxStyle)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AddNewBoxStyle), this.Style );
						break;
					
                    case "ButtonAppearanceHolder":
                        this.buttonAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
                        break;
					
					case "ButtonStyle":
                        this.ButtonStyle = (UIElementButtonStyle)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(UIElementButtonStyle), this.ButtonStyle );
						break;
				}
			}
		}

		#endregion

		#region ISupportPresets Members

		/// <summary>
		/// Returns the property names included in each preset category; a request that combines
		/// categories gets the union.
		/// </summary>
		string[] ISupportPresets.GetPresetProperties(PresetType presetType)
		{
			List<string> properties = new List<string>();

			if ((presetType & PresetType.AppearanceData) == PresetType.AppearanceData)
			{
				properties.Add("Appearance");
				properties.Add("BorderStyle");
				properties.Add("ButtonAppearance");
				properties.Add("ButtonConnectorColor");
				properties.Add("ButtonConnectorStyle");
				properties.Add("ButtonStyle");
				properties.Add("Style");
			}
            if ((presetType & PresetType.BehaviorSettings) == PresetType.BehaviorSettings)
            {
                properties.Add("Hidden");
            }

			return properties.ToArray();
		}

		string ISupportPresets.GetPresetTargetTypeName()
		{
			return "AddNewBox";
		}

		#endregion
	}

    internal class AddNewBoxPromptProvider : TextProviderBase
    {
        protected string text;
        internal AddNewBoxPromptProvider( UIElement element )
            : base( element )
		{
            // Starts from the localized default prompt; it can be replaced later through Text.
            this.text = SR.GetString("AddNewBoxDefaultPrompt");
		}

		public override void InitElementAppearance(  UIElement elem, 
			ref AppearanceData appData, 
			ref AppearancePropFlags flags)
		{
			// Resolve the prompt appearance from the AddNewBox.
			AddNewBox addNewBox = elem != null ? (AddNewBox)elem.GetContext( typeof( AddNewBox ) ) : null;
			if ( addNewBox != null )
			{
				// The box's prompt appearance is applied first, so the base class only fills
				// properties that are still unset.
				addNewBox.InternalResolvePromptAppearance( ref appData, ref flags );
			}

			// Call the base class to pick up other appearance data that has not already been specified.
            base.InitElementAppearance(elem, ref appData, ref flags);
		}

        internal string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public override string GetText(DependentTextUIElement element)
        {
            return this.text;
        }
    }
}
