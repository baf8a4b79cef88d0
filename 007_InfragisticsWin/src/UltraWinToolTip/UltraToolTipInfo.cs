#region Using directives

using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Shared;
using System.Globalization;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>
	/// Defines the appearance of a tooltip.
	/// </summary>
	[TypeConverter(typeof(UltraToolTipInfoConverter))]
	public class UltraToolTipInfo : SubObjectBase
	{
		/// <summary>
		/// Type converter for the <see cref="UltraToolTipInfo"/> that supports conversion to an <see cref="InstanceDescriptor"/>.
		/// </summary>
		public sealed class UltraToolTipInfoConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to. </param>
			/// <returns>If this converter can perform the conversion.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// The code designer asks for an InstanceDescriptor so it can emit a constructor
				// call for this object. Returning true here is what makes ConvertTo below get
				// called for that type.
				if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}
			
			/// <summary>
			/// Converts the specified object to another type.
			/// </summary>
			/// <param name="context"> The ITypeDescriptorContext.</param>
			/// <param name="culture">The Culture.</param>
			/// <param name="value">The Value to be converted.</param>
			/// <param name="destinationType">The type to convert to.</param>
			/// <returns>A converted object.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				UltraToolTipInfo toolTipInfo = value as UltraToolTipInfo;

				if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
					toolTipInfo != null )
				{
					// These types must match the four-argument constructor's signature in order.
					// If they don't, GetConstructor returns null and the descriptor has no
					// constructor to call.
					Type[] types = new Type[] { typeof(string), typeof(ToolTipImage), typeof(string), typeof(DefaultableBoolean) };
					// Only text, image, title and Enabled go into the constructor call.
					// Appearances, formatted text and text style are left for the designer to
					// write as separate property assignments.
					object[] values = new object[] {toolTipInfo.ToolTipText, toolTipInfo.ToolTipImage, toolTipInfo.ToolTipTitle, toolTipInfo.Enabled };

					ConstructorInfo ci = value.GetType().GetConstructor(types);

					// Passing false marks the description as incomplete. The serializer then also
					// writes the remaining non-default properties after the constructor call.
					InstanceDescriptor id = new InstanceDescriptor(ci, values, false);

					if (id != null)
						return id;
				}

				// This path is taken for any other destination type, or when value is not an
				// UltraToolTipInfo.
				return base.ConvertTo (context, culture, value, destinationType);
			}		 
		}
		#region Member Variables

		/// <summary>
		/// Both text fields start empty rather than null, and their setters turn null into empty.
		/// Readers can therefore rely on a non-null string.
		/// </summary>
		private string toolTipText = string.Empty;
		private string toolTipTextFormatted = string.Empty;

		/// <summary>
		/// The holders are created lazily, on first get or set of the matching appearance. A null
		/// holder means that appearance was never touched.
		/// </summary>
		private AppearanceHolder	appearanceHolder;
		private AppearanceHolder	toolTipTitleAppearanceHolder;		
		private ToolTipImage		toolTipImage;
		/// <summary>
		/// Unlike the text fields, the title may be null. ResetToolTipTitle sets it back to null.
		/// </summary>
		private string				toolTipTitle;
		private DefaultableBoolean  enabled;
		private ToolTipTextStyle toolTipTextStyle;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraToolTipInfo"/> class.
		/// </summary>
		public UltraToolTipInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraToolTipInfo"/> class.
		/// </summary>
		/// <param name="toolTipText">Contains tool tip text.</param>
		/// <param name="toolTipImage">Contains tool tip image.</param>
		/// <param name="toolTipTitle">Contains tool tip title.</param>
		/// <param name="enabled">Determines whether the tool tip info is enabled.</param>
		public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
		{
			// The text goes through the property, so a null argument becomes an empty string. The
			// other three arguments are assigned straight to their fields, so no change
			// notification is raised from the constructor.
			this.ToolTipText = toolTipText;
			this.toolTipImage = toolTipImage;
			this.toolTipTitle = toolTipTitle;
			this.enabled = enabled;
		}
		#endregion Constructors

		#region Properties

		#region Appearance

		/// <summary>
		/// Returns or sets the Appearance of the tooltip.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolTip_P_Appearance")]
		public AppearanceBase Appearance
		{
			get 
			{
				// Reading the property creates a holder, but that alone does not make
				// HasAppearance true. So a plain read does not cause the appearance to be
				// serialized.
				if( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					// Hooking the holder's change event routes edits made inside the appearance
					// into OnSubObjectPropChanged.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set 
			{
				// The setter always assigns when no holder or no appearance exists yet. Otherwise
				// it assigns only when the value differs, which avoids a redundant notification.
				if ( ( null == this.appearanceHolder ) || 
					 ( !this.appearanceHolder.HasAppearance ) ||
					 ( value != this.appearanceHolder.Appearance ) )
				{
					if( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
			
					this.NotifyPropChange( ToolTipPropertyIds.Appearance );
				}
			}
		}

		internal bool HasAppearance 
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}
		
		/// <summary>
		/// Determines whether the <see cref="Appearance"/> property should be persisted. (Designer only)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeAppearance () 
		{
			// An appearance is persisted only if one exists and the holder itself reports
			// non-default content.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced ) ]
		public void ResetAppearance() 
		{
			// Reset raises a notification only when there was an appearance to clear.
			if ( this.HasAppearance )
			{				
				this.appearanceHolder.Reset();

				this.NotifyPropChange( ToolTipPropertyIds.Appearance );
			}
		}
		#endregion //Appearance

		#region Enabled
		/// <summary>
		/// Returns or sets whether the tooltip is enabled/visible.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolTip_P_Enabled")]
		public DefaultableBoolean Enabled 
		{
			get
			{
				return this.enabled;
			}

			set
			{
				if (this.enabled != value)
				{
					this.enabled = value;										
					NotifyPropChange(ToolTipPropertyIds.Enabled);
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Enabled"/> property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeEnabled () 
		{
			// Default is the unset state and is never persisted. Explicit True and False both are.
			return this.enabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the Enabled property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetEnabled() 
		{
			this.Enabled = DefaultableBoolean.Default;
		}

		#endregion //Enabled

		#region ToolTipTitleAppearance
		/// <summary>
		/// Returns or sets the ToolTipTitleAppearance of the tooltip.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipTitleAppearance")]
		public AppearanceBase ToolTipTitleAppearance
		{
			get 
			{ 
				// This works the same way as Appearance, using a separate holder for the title.
				if( null == this.toolTipTitleAppearanceHolder)
				{
					this.toolTipTitleAppearanceHolder = new AppearanceHolder();
					this.toolTipTitleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.toolTipTitleAppearanceHolder.Appearance;
			}
			set 
			{
				// The same rule applies as for Appearance: assign when nothing is set yet or when
				// the value differs, so equal values do not raise a notification.
				if ( ( null == this.toolTipTitleAppearanceHolder ) || 
					( !this.toolTipTitleAppearanceHolder.HasAppearance ) ||
					( value != this.toolTipTitleAppearanceHolder.Appearance ) )
				{
					if( null == this.toolTipTitleAppearanceHolder )
					{
						this.toolTipTitleAppearanceHolder = new AppearanceHolder();
						this.toolTipTitleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.toolTipTitleAppearanceHolder.Appearance = value;
			
					this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance );
				}
			}
		}

		internal bool HasToolTipTitleAppearance 
		{
			get { return null != this.toolTipTitleAppearanceHolder && this.toolTipTitleAppearanceHolder.HasAppearance; }
		}
		
		/// <summary>
		/// Determines whether the <see cref="ToolTipTitleAppearance"/> property should be persisted. (Designer only)
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipTitleAppearance () 
		{
			return this.HasToolTipTitleAppearance && this.toolTipTitleAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ToolTipTitleAppearance to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced ) ]
		public void ResetToolTipTitleAppearance() 
		{
			if ( this.HasToolTipTitleAppearance )
			{				
				this.toolTipTitleAppearanceHolder.Reset();

				this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance );
			}

		}

		#endregion ToolTipTitleAppearance

		#region ToolTipImage

		/// <summary>
		/// Returns or sets the picture displayed before the tooltip text.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipImage")]
		public ToolTipImage ToolTipImage
		{
			get
			{
				return toolTipImage;
			}

			set
			{
				if (toolTipImage != value)
				{
					toolTipImage = value;
					
					NotifyPropChange(ToolTipPropertyIds.ToolTipImage);
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="ToolTipImage"/> property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipImage () 
		{
			// ToolTipImage.Default is the unset state and is not persisted.
			return this.toolTipImage != ToolTipImage.Default;
		}

		/// <summary>
		/// Resets the ToolTipImage property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipImage() 
		{
			this.ToolTipImage = ToolTipImage.Default;
		}
		#endregion //ToolTipImage

		#region ToolTipTitle

		/// <summary>
		/// Returns or sets the title of the tooltip.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[Localizable( true )]
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipTitle")]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(UITypeEditor))]
		public string ToolTipTitle
		{
			get
			{
				return toolTipTitle;
			}

			set
			{
				if (toolTipTitle != value)
				{
					toolTipTitle = value;
					NotifyPropChange(ToolTipPropertyIds.ToolTipTitle);
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="ToolTipTitle"/> property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipTitle() 
		{
			// Null and empty titles are both treated as unset, so neither is persisted.
			return this.toolTipTitle != null && this.toolTipTitle.Length > 0;
		}

		/// <summary>
		/// Resets the ToolTipTitle property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipTitle() 
		{
			this.ToolTipTitle = null;
		}
		#endregion //ToolTipTitle

		#region ToolTipText
		/// <summary>
		/// Returns or sets the text that the tooltip will display.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[Localizable( true )]
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipText")]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(UITypeEditor))]
		public string ToolTipText
		{
			get
			{
				return toolTipText;
			}

			set
			{
				// The comparison runs before null is turned into empty. So setting null while the
				// text is already empty still assigns and raises a notification.
				if (toolTipText != value)
				{
					if (value == null)
						value = string.Empty;
					toolTipText = value;
					NotifyPropChange(ToolTipPropertyIds.ToolTipText);
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="ToolTipText"/> property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipText() 
		{
			return this.toolTipText != null && this.toolTipText.Length > 0;
		}

		/// <summary>
		/// Resets the ToolTipText property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipText() 
		{
			this.ToolTipText = string.Empty;
		}
		#endregion //ToolTipText

		#endregion //Properties

		#region Methods

		#region Overrides
		/// <summary>
		/// Notification that a propery on a subobject has been modified.
		/// </summary>
		/// <param name="propChange">PropChangeInfo associated with the notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only a change whose source is one of this object's own root appearances is
			// forwarded, tagged with the matching property id. Both checks run independently, so
			// one change could in principle trigger both notifications.
			if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
			{			
				NotifyPropChange(ToolTipPropertyIds.Appearance, propChange);
			}

			if (this.HasToolTipTitleAppearance && propChange.Source == this.toolTipTitleAppearanceHolder.RootAppearance)
			{			
				NotifyPropChange(ToolTipPropertyIds.ToolTipTitleAppearance, propChange);
			}
		}

		#endregion Overriden methods

		/// <summary>
		/// Determines whether non-default property values are to be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerialize()
		{
			// The object is persisted if any single property is non-default. This includes Tag,
			// which comes from the base class.
			return this.ShouldSerializeAppearance() ||
				this.ShouldSerializeToolTipImage() ||
				this.ShouldSerializeToolTipTitle() ||
				this.ShouldSerializeToolTipTitleAppearance() ||
				this.ShouldSerializeToolTipText() ||
				this.ShouldSerializeEnabled() ||
                this.ShouldSerializeTag() ||
                this.ShouldSerializeToolTipTextFormatted() ||
                this.ShouldSerializeToolTipTextStyle();
		}
		
		/// <summary>
		/// Resets all non-default properties to their default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal void Reset () 
		{			
			// ToolTipTextFormatted and ToolTipTextStyle are reset here as well, since
			// ShouldSerialize does consider them.
			this.ResetAppearance();
			this.ResetToolTipImage();
			this.ResetToolTipTitle();
			this.ResetToolTipTitleAppearance();
			this.ResetToolTipText();
			this.ResetEnabled();
            this.ResetTag();
            this.ResetToolTipTextFormatted();
            this.ResetToolTipTextStyle();
		}
		#endregion //Methods

		#region Misc
		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A string representation of the instance. If the ToolTipText property is set, its value is returned.</returns>
		public override string ToString()
		{
			// ToString returns an empty string when there is no text. This keeps the property grid
			// row for an unset tooltip blank.
			if (this.ShouldSerializeToolTipText() == false)
				return string.Empty;
			
			return String.Format("ToolTipText: {0}", toolTipText);
		}

        #region ToolTipTextFormatted

        /// <summary>
        /// Gets or sets a <see cref="String"/> which is the text that will be displayed in the tooltip expressed in a formatted text format. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <see cref="ToolTipTextFormatted"/> is a <see cref="String"/> that will be displayed in the tooltip. The <see cref="String"/> can contain HTML format tags and/or HTML formatted content.
        /// </para>  
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraToolTip_P_ToolTipTextFormatted")]
        [Localizable(true)]
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ToolTipTextFormatted
        {
            get { return this.toolTipTextFormatted; }
            set
            {

                // As with ToolTipText, null is converted to empty only after the inequality check.
                if (this.toolTipTextFormatted != value)
                {
                    if (value == null)
                        value = String.Empty;

                    this.toolTipTextFormatted = value;
                    this.NotifyPropChange(ToolTipPropertyIds.ToolTipTextFormatted);
                }
            }
        }

        /// <summary>
        /// Returns whether the 'ToolTipTextFormatted' property should be serialized.
        /// </summary>
        /// <remarks>
        /// This member is for internal use only.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTextFormatted()
        {
            return this.toolTipTextFormatted != null && this.toolTipTextFormatted.Length > 0;
        }

        /// <summary>
        /// Resets the ToolTipTextFormatted property to its default state.
        /// </summary>
        /// <remarks>
        /// This member is for internal use only.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetToolTipTextFormatted()
        {
            this.ToolTipTextFormatted = string.Empty;
        }

        #endregion ToolTipTextFormatted

        #region ToolTipTextStyle
        /// <summary>
        /// Gets or sets how the <see cref="UltraToolTipInfo"/> will display the text.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraToolTip_P_ToolTipTextStyle")]
        public ToolTipTextStyle ToolTipTextStyle
        {
            get
            {
                return this.toolTipTextStyle;
            }

            set
            {
                if (this.toolTipTextStyle != value)
                {
                    this.toolTipTextStyle = value;
                    this.NotifyPropChange(ToolTipPropertyIds.ToolTipTextStyle);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="ToolTipTextStyle"/> property should be persisted.
        /// </summary>
        /// <remarks>
        /// This member is for internal use only.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTextStyle()
        {
            // Only a style other than Default is persisted.
            return this.toolTipTextStyle != ToolTipTextStyle.Default;
        }

        /// <summary>
        /// Resets the ToolTipTextStyle property to its default state.
        /// </summary>
        /// <remarks>
        /// This member is for internal use only.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetToolTipTextStyle()
        {
            this.ToolTipTextStyle = ToolTipTextStyle.Default;
        }

        #endregion ToolTipTextStyle

        #endregion //Misc
    }
}
