using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Design;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract Base Class.  Holds Appearance definition.  Subclasses may point 
	/// to another instance of AppearanceBase, or contain their actual appearance 
	/// values.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Editor(typeof(AppearanceUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public abstract class AppearanceBase : Infragistics.Shared.KeyedSubObjectBase, ICloneable
	{	
		/// <summary>
		/// Internal ID of the object that is guaranteed to be unique. This can be used to override base's Equals method.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public int InternalID
		{
			get
			{
				// The value is whatever id was passed to the constructor, or zero if none was
				// given. This class does not check that it is unique.
				return this.internalIDValue;
			}
		}

		/// <summary>
		/// Unique integer that is internally assigned to the appearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected int internalIDValue;
		
		#region Abstract

		#region Methods Overridden by LinkedAppearance

		// This returns the data stored in the appearance
		/// <summary>
		/// Returns the data stored in the appearance.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public abstract AppearanceData Data
		{
			get;
		}

		#endregion Methods Overridden by LinkedAppearance

		// This returns true if any property of the appearance
		// is not the default setting.
		/// <summary>
		/// Returns true if any property for the appearance object has been set to a non-default value.
		/// </summary>
		/// <returns>True if any property has been set to a non-default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public abstract bool ShouldSerialize();

		/// <summary>
		/// Merges the data
		/// </summary>
		/// <param name="target">The data to merge into</param>
		/// <param name="requestedProps">The requested properties to merge.</param>
		public abstract void MergeData( ref AppearanceData target, ref AppearancePropFlags requestedProps );

		/// <summary>
		/// Merges the data excluding some properties
		/// </summary>
		/// <param name="target">The data to merge into</param>
		/// <param name="requestedProps">The requested properties to merge.</param>
		/// <param name="excludedProps">The excluded properties.</param>
		public abstract void MergeDataExclude( ref AppearanceData target, ref AppearancePropFlags requestedProps, ref AppearancePropFlags excludedProps );

		/// <summary>
		/// Merges the data with only certain properties.
		/// </summary>
		/// <param name="target">The data to merge into</param>
		/// <param name="requestedProps">The requested properties to merge.</param>
		/// <param name="includedProps">The only properties to merge (in addition to the requested ones).</param>
		public abstract void MergeDataInclude( ref AppearanceData target, ref AppearancePropFlags requestedProps, ref AppearancePropFlags includedProps );

		/// <summary>
		/// Reset clears every appearance setting. It is abstract, so each subclass decides what
		/// clearing means for its own storage.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public abstract void Reset();

		// We need a Clone Method so the Resources part can clone an appearance type
		/// <summary>
		/// Returns a clone of the object.
		/// </summary>
		/// <returns>The cloned copy.</returns>
		public abstract object Clone();

		#region Appearance Properties

		/// <summary>
		/// Returns or sets the background color.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BackColor")]
        [LocalizedDisplayName("AppearanceBase_Property_DisplayName_BackColor")]
        public abstract Color BackColor {get; set;}

		/// <summary>
		/// Returns or sets the background gradient color.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BackColor2")]
		[LocalizedDisplayName("AppearanceBase_Property_DisplayName_BackColor2")]
		public abstract Color BackColor2 {get; set;}

		/// <summary>
		/// Returns or sets the background color applied when the control is disabled.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BackColorDisabled")]
        public abstract Color BackColorDisabled {get; set;}

		/// <summary>
		/// Returns or sets the background gradient color applied when the control is disabled.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BackColorDisabled2")]
        public abstract Color BackColorDisabled2 {get; set;}
			
		/// <summary>
		/// Returns or sets the background color alpha level.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BackColorAlpha")]
		public abstract Alpha BackColorAlpha {get; set;}
			
		/// <summary>
		/// Returns or sets the background hatch style for the appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>BackHatchStyle</b> property to determine the pattern of the cross-hatched background for elements that use this appearance. This property is only applicable when using the standard Windows painting system.</p>
        /// </remarks>
		[LocalizedDescription("LD_AppearanceBase_P_BackHatchStyle")]
		[Editor(typeof(BackHatchStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public abstract BackHatchStyle BackHatchStyle {get; set;}
			
		/// <summary>
		/// Returns or sets a value specifying alignment of background gradient.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BackGradientAlignment")]
		public abstract GradientAlignment BackGradientAlignment {get; set;}
			
		/// <summary>
		/// Returns or sets a value specifying the style of background gradient.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BackGradientStyle")]
		[LocalizedDisplayName("AppearanceBase_Property_DisplayName_BackGradientStyle")]
		[Editor(typeof(GradientStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public abstract GradientStyle BackGradientStyle {get; set;}
			
		/// <summary>
		/// Returns or sets the foreground color.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ForeColor")]
		public abstract Color ForeColor {get; set;}

		/// <summary>
		/// Returns or sets the foreground color applied when the control is disabled.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ForeColorDisabled")]
		public abstract Color ForeColorDisabled {get; set;}
			
		/// <summary>
		/// Returns or sets the fourground color alpha level.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ForegroundAlpha")]
		public abstract Alpha ForegroundAlpha {get; set;}

		/// <summary>
		/// Returns or sets the border color.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BorderColor")]
        [LocalizedDisplayName("AppearanceBase_Property_DisplayName_BorderColor")]
        public abstract Color BorderColor {get; set;}

		/// <summary>
		/// Returns or sets the border secondary color.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BorderColor2")]
        [LocalizedDisplayName("AppearanceBase_Property_DisplayName_BorderColor2")]
        public abstract Color BorderColor2 {get; set;}

		/// <summary>
		/// Returns or sets the 3D base border color.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BorderColor3DBase")]
        [LocalizedDisplayName("AppearanceBase_Property_DisplayName_BorderColor3DBase")]
        public abstract Color BorderColor3DBase {get; set;}
			
		/// <summary>
		/// Returns or sets the border color alpha level.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BorderAlpha")]
		public abstract Alpha BorderAlpha {get; set;}
			
		/// <summary>
		/// Returns or sets text trimming settings.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_TextTrimming")]
		public abstract TextTrimming TextTrimming {get; set;}
			
		/// <summary>
		/// Returns or sets the text horizontal alignment.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_TextHAlign")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract HAlign TextHAlign {get; set;}
			
		/// <summary>
		/// Returns or sets the text vertical alignment.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_TextVAlign")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract VAlign TextVAlign {get; set;}
			
		/// <summary>
		/// Returns or sets the image horizontal alignment.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageHAlign")]
		public abstract HAlign ImageHAlign {get; set;}
			
		/// <summary>
		/// Returns or sets the image vertical alignment.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageVAlign")]
		public abstract VAlign ImageVAlign {get; set;}

		/// <summary>
		/// Returns or sets the font settings.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_AppearanceBase_P_FontData")]
		public abstract FontData FontData {get;}

		/// <summary>
		/// Returns true if the FontData property should be serialized.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public abstract bool ShouldSerializeFontData();

		/// <summary>
		/// Resets the FontData property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public abstract void ResetFontData();

		/// <summary>
		/// Returns or sets the cursor for the element using the appearance.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_Cursor")]
		[TypeConverter(typeof(Appearance.AppearanceCursorConverter))]
		public abstract Cursor Cursor {get; set;}

		/// <summary>
		/// Returns or sets the image associated with the appearance (if any).
		/// </summary>
		[TypeConverter(typeof(Appearance.AppearanceImageTypeConverter))]
		[Editor(typeof(AppearanceImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppearanceBase_P_Image")]
		public abstract object Image { get; set; }

		/// <summary>
		/// Returns the image based on the settings in the Image property.
		/// </summary>
		/// <param name="imageList">ImageList instance to used if the Image property was set to an integer index or key.</param>
		/// <returns>Image instance from the imageList using the index/key in the Image property or the Image instance from the Image property itself.</returns>
		public abstract System.Drawing.Image GetImage( System.Windows.Forms.ImageList imageList );

		/// <summary>
		/// Returns or sets the alpha level used for blending the image.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageAlpha")]
		public abstract Alpha ImageAlpha {get; set ;}

		/// <summary>
		/// Returns or sets background image for elements using the appearance.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackground")]
		public abstract System.Drawing.Image ImageBackground {get; set;}

		/// <summary>
		/// Returns or sets the alpha level used for blending the background image.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundAlpha")]
		public abstract Alpha ImageBackgroundAlpha {get; set;}

		/// <summary>
		/// Returns or sets how background images are layed out relative to the origin (the element or the entire client area of the control depending on the BackgroundOrigin set in the appearance).
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundOrigin")]
		public abstract ImageBackgroundOrigin ImageBackgroundOrigin {get; set; }

		/// <summary>
		/// Returns or sets how a background image is tiled or whether it is stretched.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundStyle")]
		public abstract ImageBackgroundStyle ImageBackgroundStyle {get; set;}
			
		/// <summary>
		/// Returns or sets the alpha level (opacity) used to draw all the UI elements that use this appearance.
		/// </summary>
		[Editor(typeof(AlphaLevelEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_AppearanceBase_P_AlphaLevel")]
		public abstract short AlphaLevel {get; set;}

		/// <summary>
		/// Returns true if the appearanceobject has FontData.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public abstract bool HasFontData {get;}

		/// <summary>
		/// Returns true if the specified property has been set to a non-default value.
		/// </summary>
		/// <remarks>Specify a <see cref="AppearancePropFlags"/> member.</remarks>
		public abstract bool HasPropertyBeenSet( AppearancePropFlags requestedProp);

		/// <summary>
		/// Returns true if any of the specified properties have been set to a non-default value.
		/// </summary>
		/// <remarks>Specify a combination of <see cref="AppearancePropFlags"/> members, separated by the bitwise Or operator.</remarks> 
		public abstract bool HavePropertiesBeenSet( AppearancePropFlags propertiesToCheck);


		/// <summary>
		/// Returns or sets the alpha level used for blending the themed elements with the background.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ThemedElementAlpha")]
		public abstract Alpha ThemedElementAlpha {get; set;}

		
		/// <summary>
		/// Creates font to use for an element that uses this appearance.
		/// </summary>
		/// <param name="baseFont">Font instance to use as the base font</param>
		/// <param name="scalingFactor">Factor by which font size must be adjusted.</param>
		/// <returns>New font instance with the FontData properties set. FontData properties that are not set are copied from baseFont.</returns>
		public abstract Font CreateFont( Font baseFont, float scalingFactor );

		/// <summary>
		/// Creates font without using any scaling factors.
		/// </summary>
		/// <param name="baseFont">Font instance to use as the base font</param>
		public abstract Font CreateFont( Font baseFont );

		/// <summary>
		/// Specifies the margins for stretching the <see cref="ImageBackground"/>.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundStretchMargins")]
		public abstract ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			get;
			set; 
		}

		/// <summary>
		/// Returns a bitwise combination of <see cref="AppearancePropFlags"/> values that specifies which properties have non-default values.
		/// </summary>
		/// <remarks>You can use this property to determine which properties of an existing Appearance have already been resolved.</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public abstract Infragistics.Win.AppearancePropFlags NonDefaultSettings
		{
			get;
		}

		/// <summary>
		/// Returns or sets the image that is used as a background if the appearance is used for a control (or another element) that is disabled.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundDisabled")]
		public abstract System.Drawing.Image ImageBackgroundDisabled {get; set;}

		/// <summary>
		/// Returns the image based on the enabled state passed in.
		/// </summary>
		public abstract System.Drawing.Image GetImageBackground( bool enabled );

		/// <summary>
		/// Returns or sets the name of the appearance library to be used for drawing themed elements.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_StyleLibraryName")]
		public abstract System.String StyleLibraryName
		{ 
			get; 
			set; 
		}

		/// <summary>
		/// Resource name or the type name of the embedded resource for drawing themed elements.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_StyleResourceName")]
		public abstract string StyleResourceName { get; set; }
		#endregion Appearance Properties

		#endregion Abstract
		
		// We don't need key added to appearance collection. So at the time of object
		// initialization don't call the base constructors that specify the key name
		// Basically I created the constructors on AppearanceBase that didn't take key
		// param and made subclasses use those.
		//
		/// <summary>
		/// Constructor
		/// </summary>
		protected AppearanceBase()
		{
		}
		
		
		/// <summary>
		/// Constructor
		/// </summary>
		protected AppearanceBase(string key) : base(key)
		{
		}

		// Added internalID to the constructors of Appearance and its subclasses.
		// 
		/// <summary>
		/// Constructor
		/// </summary>
		protected AppearanceBase( string key, int id ) : base( key )
		{
			// The id stored here is what InternalID returns. The parameterless and key-only
			// constructors leave it at zero.
			this.internalIDValue = id;
		}

		// Added internalID to the constructors of Appearance and its subclasses.
		// 
		/// <summary>
		/// Constructor
		/// </summary>
		protected AppearanceBase( int id )
		{
			// The key is not passed to the base, so the object is created without one.
			this.internalIDValue = id;
		}

		// ----------------------------------------------------------------------
		// This constant is used so the static TypeConverter class can determine the
		// value they should return if the UI specifies the Default member
		// ----------------------------------------------------------------------
		private const string DefaultAsString = "Default";
		

		/// <summary>
		/// Only code in this assembly reads or changes the holder, through Holder. The base class
		/// never sets it.
		/// </summary>
		private AppearanceHolder holder;

		internal AppearanceHolder Holder
		{
			get 
			{
				return this.holder; 
			}
			set 
			{ 
				this.holder = value; 
			}
		}

		/// <summary>
		/// Returns or sets the key of the appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Key
		{
			// This override exists only to hide Key from designer serialization. It passes
			// straight through to the base.
			get { return base.Key; }
			set { base.Key = value; }
		}

		private static Appearance ExtractRootAppearance(object obj)
		{
			// A LinkedAppearance with no root resolves to null, not to itself. Equals below treats
			// a null root as equal to nothing but the object itself.
			if (obj is LinkedAppearance)
			{
				if (((LinkedAppearance)obj).HasRootAppearance)
					return ((LinkedAppearance)obj).RootAppearance;
			}
			else
				return obj as Appearance;

			return null;
		}


		/// <summary>
		/// Object equality function.  
		/// </summary>
		/// <param name="obj">Object to compare to</param>
		/// <returns>True if objects are the same</returns>
		public override bool Equals(Object obj)
		{
			// Reference identity is checked first. It is the only way an unrooted linked
			// appearance can be equal, and this short-circuit avoids the root lookups.
			if (this == obj)
				return true;

			// Equality is decided by the Appearance each side finally points to, not by the stored
			// values. A linked appearance equals its root, and any two linked appearances that
			// share a root are equal.
			Appearance lA = ExtractRootAppearance(this);
			Appearance rA = ExtractRootAppearance(obj);

			// Both sides being null yields false. For example, an unrooted LinkedAppearance
			// compared with a string is not equal, because neither side has a root.
			return lA != null && lA == rA;
		}



		/// <summary>
		/// Called by Equals.  Forces subclasses to handle hashing.
		/// </summary>
		/// <returns>HashCode</returns>
		public override int GetHashCode()
		{
			// The hash comes from the root whenever one exists and differs from this object, so a
			// linked appearance and its root hash the same way, which agrees with Equals.
			Appearance a = ExtractRootAppearance(this);

			if (a != null &&
				a != this)
				return a.GetHashCode();

			// This is used when there is no root, or when this object is itself the root
			// Appearance.
			return base.GetHashCode ();
		}


		/// <summary>
		/// Indicates whether the BackColor property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColor()
		{
			// Every ShouldSerializeX below tests its own bit in NonDefaultSettings, so it must
			// agree with what the subclass records when X is set or reset.
			return (this.NonDefaultSettings & AppearancePropFlags.BackColor) != 0;
		}

		/// <summary>
		/// Indicates whether the BackColor2 property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColor2()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.BackColor2) != 0;
		}
		
		/// <summary>
		/// Indicates whether the BackColorDisabled property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColorDisabled()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.BackColorDisabled) != 0;
		}

		/// <summary>
		/// Indicates whether the BackColorDisabled2 property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColorDisabled2()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.BackColorDisabled2) != 0;
		}

		/// <summary>
		/// Resets the BackColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackColor()
		{
			// Color.Empty is the unset value for colour properties. Each ResetX writes its type's
			// default through the setter, so the subclass's setter is responsible for clearing the
			// matching NonDefaultSettings bit.
			this.BackColor = Color.Empty;
		}

		/// <summary>
		/// Resets the BackColorDisabled property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackColorDisabled()
		{
			this.BackColorDisabled = Color.Empty;
		}

		/// <summary>
		/// Resets the BackColor2 property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackColor2()
		{
			this.BackColor2 = Color.Empty;
		}

		/// <summary>
		/// Resets the BackColorDisabled2 property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackColorDisabled2()
		{
			this.BackColorDisabled2 = Color.Empty;
		}

		/// <summary>
		/// Indicates whether the BackColorAlpha property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackColorAlpha()
		{
			return  (this.NonDefaultSettings & AppearancePropFlags.BackColorAlpha) != 0;

		}

		/// <summary>
		/// Resets the BackColorAlpha property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackColorAlpha()
		{
			this.BackColorAlpha = Alpha.Default;
		}
		
		/// <summary>
		/// Indicates whether the BackHatchStyle property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackHatchStyle()
		{
			return  (this.NonDefaultSettings & AppearancePropFlags.BackHatchStyle) != 0;

		}

		/// <summary>
		/// Resets the BackHatchStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackHatchStyle()
		{
			this.BackHatchStyle = BackHatchStyle.Default;
		}
		
		/// <summary>
		/// Indicates whether the BackGradientAlignment property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackGradientAlignment()
		{
			return  (this.NonDefaultSettings & AppearancePropFlags.BackGradientAlignment) != 0;

		}

		/// <summary>
		/// Resets the BackGradientAlignment property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackGradientAlignment()
		{
			this.BackGradientAlignment = GradientAlignment.Default;
		}

		/// <summary>
		/// Indicates whether the BackGradientStyle property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBackGradientStyle()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.BackGradientStyle) != 0;

		}

		/// <summary>
		/// Resets the BackGradientStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackGradientStyle()
		{
			this.BackGradientStyle = GradientStyle.Default;
		}


		// For every set at this level, there is a matching Reset and Should Serialize func
		// ForeColor
		/// <summary>
		/// Indicates whether the ForeColor property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeForeColor()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.ForeColor) != 0;

		}

		/// <summary>
		/// Indicates whether the ForeColorDisabled property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeForeColorDisabled()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.ForeColorDisabled) != 0;

		}

		/// <summary>
		/// Resets the ForeColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetForeColor()
		{
			this.ForeColor = Color.Empty;
		}

		/// <summary>
		/// Resets the ForeColorDisabled property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetForeColorDisabled()
		{
			this.ForeColorDisabled = Color.Empty;
		}
		
		// ForegroundAlpha
		/// <summary>
		/// Indicates whether the ForegroundAlpha property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeForegroundAlpha()
		{
			return  (this.NonDefaultSettings & AppearancePropFlags.ForegroundAlpha) != 0;

		}

		/// <summary>
		/// Resets the ForegroundAlpha property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetForegroundAlpha()
		{
			this.ForegroundAlpha = Alpha.Default;
		}

		// BorderColor
		/// <summary>
		/// Indicates whether the BorderColor property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderColor()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.BorderColor) != 0;

		}

		/// <summary>
		/// Resets the BorderColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderColor()
		{
			this.BorderColor = Color.Empty;
		}

		/// <summary>
		/// Indicates whether the BorderColor2 property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderColor2()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.BorderColor2) != 0;

		}

		/// <summary>
		/// Resets the BorderColor2 property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderColor2()
		{
			this.BorderColor2 = Color.Empty;
		}

		/// <summary>
		/// Indicates whether the BorderColor3DBase property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderColor3DBase()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.BorderColor3DBase) != 0;

		}

		/// <summary>
		/// Resets the BorderColor3DBase property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderColor3DBase()
		{
			this.BorderColor3DBase = Color.Empty;
		}
		
		// BorderAlpha
		/// <summary>
		/// Indicates whether the BorderAlpha property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderAlpha()
		{
			return  (this.NonDefaultSettings & AppearancePropFlags.BorderAlpha) != 0;

		}

		/// <summary>
		/// Resets the BorderAlpha property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderAlpha()
		{
			this.BorderAlpha = Alpha.Default;
		}
		
		// TextTrimming
		/// <summary>
		/// Indicates whether the TextTrimming property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextTrimming()
		{
			return  (this.NonDefaultSettings & AppearancePropFlags.TextTrimming) != 0;

		}

		/// <summary>
		/// Resets the TextTrimming property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextTrimming()
		{
			this.TextTrimming = TextTrimming.Default;
		}

		/// <summary>
		/// Indicates whether the TextHAlign property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextHAlign()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.TextHAlign) != 0;

		}

		/// <summary>
		/// Resets the TextHAlign property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextHAlign()
		{
			this.TextHAlign = HAlign.Default;
		}

		/// <summary>
		/// Indicates whether the TextVAlign property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextVAlign()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.TextVAlign) != 0;
		}


		/// <summary>
		/// Resets the TextVAlign property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextVAlign()
		{
			this.TextVAlign = VAlign.Default;
		}

		/// <summary>
		/// Indicates whether the ImageHAlign property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageHAlign()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.ImageHAlign) != 0;

		}


		/// <summary>
		/// Resets the ImageHAlign property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageHAlign()
		{
			this.ImageHAlign = HAlign.Default;
		}


		/// <summary>
		/// Indicates whether the ImageVAlign property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageVAlign()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.ImageVAlign) != 0;

		}


		/// <summary>
		/// Resets the ImageVAlign property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageVAlign()
		{
			this.ImageVAlign = VAlign.Default;
		}

		// Cursor
		/// <summary>
		/// Indicates whether the Cursor property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCursor()
		{
			return (this.NonDefaultSettings & AppearancePropFlags.Cursor) != 0;

		}


		/// <summary>
		/// Resets the Cursor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCursor()
		{
			// A null cursor counts as unset.
			this.Cursor = null;
		}

		//  Image
		internal virtual object ImageInternal
		{
			// The base returns the public Image. Subclasses may override this so the
			// serializability check sees a different value without going through the public
			// getter.
			get
			{
				return this.Image;
			}
		}


		/// <summary>
		/// Indicates whether the image property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImage()
		{
			// Both conditions must hold: the Image bit must be among the non-default settings, and
			// the current value must be safely serializable.
			return (AppearancePropFlags.Image & this.NonDefaultSettings) != 0
				// As we are redesigning the designer Image editor, in Whidbey it is possible to set
				// a non-serializable image to the Image property. Because the designer serializer 
				// serializes the Image property even when its value equals default value, we will
				// simply return false here if the image is not safely serializable.
				//
				&& Utils.IsSafelySerializable( this.ImageInternal );
		}

		/// <summary>
		/// Resets the Image property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImage()
		{
			this.Image = null;
		}

		// ImageAlpha

		/// <summary>
		/// Indicates whether the ImageAlpha property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageAlpha()
		{
			return (AppearancePropFlags.ImageAlpha & this.NonDefaultSettings)
				!= 0;
		}

		/// <summary>
		/// Resets the ImageAlpha property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageAlpha()
		{
			this.ImageAlpha = Alpha.Default;
		}

		// ImageBackground
		/// <summary>
		/// Indicates whether the ImageBackground property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackground()
		{
			return (AppearancePropFlags.ImageBackground & this.NonDefaultSettings)
				!= 0;
		}

		/// <summary>
		/// Resets the ImageBackground property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageBackground()
		{
			this.ImageBackground = null;
		}

		/// <summary>
		/// Indicates whether the ImageBackgroundAlpha property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundAlpha()
		{
			return (AppearancePropFlags.ImageBackgroundAlpha & this.NonDefaultSettings) != 0;
		}

		/// <summary>
		/// Resets the ImageBackgroundAlpha property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundAlpha()
		{
			this.ImageBackgroundAlpha = Alpha.Default;
		}

		/// <summary>
		/// Indicates whether the ImageBackgroundOrigin property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundOrigin()
		{
			return (AppearancePropFlags.ImageBackgroundOrigin & this.NonDefaultSettings) != 0;
		}

		/// <summary>
		/// Resets the ImageBackgroundOrigin property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundOrigin()
		{
			// The reset value for this property is Relative, not a Default member.
			this.ImageBackgroundOrigin = ImageBackgroundOrigin.Relative;
		}


		/// <summary>
		/// Indicates whether the ImageBackgroundStyle property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundStyle()
		{
			return (AppearancePropFlags.ImageBackgroundStyle & this.NonDefaultSettings) != 0;
		}

		/// <summary>
		/// Resets the ImageBackgroundStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundStyle()
		{
			this.ImageBackgroundStyle = ImageBackgroundStyle.Default;
		}

		/// <summary>
		/// Indicates whether the AlphaLevel property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAlphaLevel()
		{
			return (AppearancePropFlags.AlphaLevel & this.NonDefaultSettings) != 0;
		}

		/// <summary>
		/// Resets the AlphaLevel property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAlphaLevel()
		{
			// Zero is the reset value for AlphaLevel.
			AlphaLevel = 0;
		}
		
		
		/// <summary>
		/// Indicates whether the ThemedElementAlpha property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeThemedElementAlpha()
		{
			return (AppearancePropFlags.ThemedElementAlpha & this.NonDefaultSettings) != 0;
		}

		/// <summary>
		/// Resets the ThemedElementAlpha property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThemedElementAlpha()
		{
			ThemedElementAlpha = Alpha.Default;
		}

		/// <summary>
		/// Indicates whether the ImageBackgroundStretchMargins property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundStretchMargins()
		{
			return (AppearancePropFlags.ImageBackgroundStretchMargins & this.NonDefaultSettings) != 0;
		}


		/// <summary>
		/// Resets the ImageBackgroundStretchMargins property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundStretchMargins()
		{
			// ImageBackgroundStretchMargins.Empty is the reset value.
			this.ImageBackgroundStretchMargins = ImageBackgroundStretchMargins.Empty;
		}


		#region TextHAlignAsString

		/// <summary>
		/// Used for serializing the TextHAlign property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(DefaultAsString)]
		[Browsable(false)]
		[Localizable(true)]
		public string TextHAlignAsString
		{
			get
			{
				// Enum.GetName returns null for a value that has no named member. DefaultValue is
				// compared against the name string, so a TextHAlign left at Default gives
				// "Default" and is not persisted through this property.
				return System.Enum.GetName(typeof(Infragistics.Win.HAlign), TextHAlign);
			}
			set
			{
				// The string arrives from designer code or localized resources, so unknown text
				// maps to HAlign.Default instead of throwing.
				TextHAlign = (HAlign)StringToEnum(value, HAlign.Default);
			}
		}

		#endregion //TextHAlignAsString

		#region TextVAlignAsString

		/// <summary>
		/// Used for serializing the TextVAlign property. Used internally only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(DefaultAsString)]
		[Browsable(false)]
		[Localizable(true)]
		public string TextVAlignAsString
		{
			get
			{
				// Same rule as TextHAlignAsString. The string form is the one persisted, and it is
				// Localizable, because TextVAlign itself is hidden from designer serialization.
				return System.Enum.GetName(typeof(Infragistics.Win.VAlign), TextVAlign);
			}
			set
			{
				// Unknown text maps to VAlign.Default instead of throwing.
				TextVAlign = (VAlign)StringToEnum(value, VAlign.Default);
			}
		}

		private static System.Enum StringToEnum(string value, System.Enum defaultValue)
		{
			// Any string that Enum.Parse rejects (null, empty, or an unknown name) raises an
			// exception that is swallowed here, so the setter quietly falls back to the Default
			// member and nothing is thrown to the designer or the resource reader. Parsing ignores
			// case, so "left" and "Left" give the same value.
			System.Enum retVal = defaultValue;

			try
			{
				// The target enum type comes from defaultValue, so the result is always of the
				// same enum type the caller casts to.
				retVal = System.Enum.Parse(defaultValue.GetType(), value, true) as System.Enum;
			}
			catch
			{
				
			}

			return retVal;
		}

		#endregion // TextVAlignAsString

		#region ImageBackgroundDisabled



		/// <summary>
		/// Indicates whether the ImageBackgroundDisabled property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeImageBackgroundDisabled()
		{
			return (AppearancePropFlags.ImageBackgroundDisabled & this.NonDefaultSettings) != 0;
		}


		/// <summary>
		/// Resets the ImageBackgroundDisabled property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageBackgroundDisabled()
		{
			this.ImageBackgroundDisabled = null;
		}
		#endregion	//ImageBackgroundDisabled

		#region StyleLibraryName

		/// <summary>
		/// Returns true if the property value needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStyleLibraryName()
		{
			// Unlike the flag-based checks, this one looks at the string itself. An empty string
			// is treated the same as null and is not persisted.
			return ! Utilities.IsNullOrEmptyString( this.StyleLibraryName );
		}


		/// <summary>
		/// Resets the value of the StyleLibraryName property to its default or null value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyleLibraryName()
		{
			// After a reset, ShouldSerializeStyleLibraryName returns false.
			this.StyleLibraryName = null;
		}

		#endregion	//StyleLibraryName

		#region StyleResourceName

		/// <summary>
		/// Returns true if the property value needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStyleResourceName()
		{
			// An empty string is treated the same as null and is not persisted.
			return !Utilities.IsNullOrEmptyString(this.StyleResourceName);
		}


		/// <summary>
		/// Resets the value of the StyleResourceName property to its default or null value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyleResourceName()
		{
			this.StyleResourceName = null;
		}

		#endregion	//StyleResourceName

		#region ShouldResolve

		internal static bool ShouldResolve( 
			AppearancePropFlags property, 
			ref AppearanceData appearance,
			ref AppearancePropFlags flags )
		{
			// By default the resolved bit is stripped from flags.
			return ShouldResolve(property, ref appearance, ref flags, true);
		}
		internal static bool ShouldResolve( 
			AppearancePropFlags property, 
			ref AppearanceData appearance,
			ref AppearancePropFlags flags,
			bool stripBit)
		{
			// The bit is resolved only when every bit of property is still requested in flags and
			// the target data has not already got that property set. Earlier merges take priority,
			// so once a value has been set a later source can never overwrite it. When stripBit is
			// true the bit is cleared from flags, so later sources no longer ask for it and a
			// caller can stop once flags reaches zero.
			if ( (property & flags) == property &&
				 false == appearance.HasPropertyBeenSet( property ) )
			{
				// Passing stripBit as false leaves the bit requested, so the caller can still look
				// at it after this call returns true.
				if ( stripBit )
					flags &= ~property;
				return true;
			}

			return false;
		}

		#endregion ShouldResolve

	}
}
