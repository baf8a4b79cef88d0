using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Text;

using Infragistics.Shared;
namespace Infragistics.Win
{
    /// <summary>
    /// Contains appearance properties that are represented by value types. 
    /// Properties that are not set are initalized to flags that represent
    /// inheritence and the default value.
    /// This struct is designed so that it can be persisted without the memory
    /// consumption or property tracking found in an Appearance object.
    /// </summary>
	public struct AppearanceData
	{
		/// <summary>
		/// Every property of an appearance, for resolving all of them at once.
		/// </summary>
		public static readonly AppearancePropFlags AllPropFlags = Utilities.AllPropsFlags;

		/// <summary>
		/// Copying this struct copies these references too: copies share the same image, cursor and
		/// FontData object until Clone or the private copy constructor gives the copy its own
		/// FontData.
		/// </summary>
		private object						image;
		private Image						imageBackground;
		private Appearance					owner;
		private Color						backColor;
		private Color						backColor2;
		private Color						foreColor;
		private Color						backColorDisabled;
		private Color						backColorDisabled2;
		private Color						foreColorDisabled;
		private Color						borderColor;
		private Color						borderColor2;
		private Color						borderColor3DBase;
		private FontData					fontData;
		private Cursor						cursor;
		private byte						imageAlpha;
		private byte						imageBackgroundAlpha;
		private byte						imageHAlign;
		private byte						imageVAlign;
		private byte						textHAlign;
		private byte						textVAlign;
		private byte						imageBackgroundOrigin;
		private byte						imageBackgroundStyle;
		private byte						alphaLevel;
		private byte						borderAlpha;
		private byte						backColorAlpha;
		private byte						foregroundAlpha;
		private byte						textTrimming;
		private byte						backGradientStyle;
		private byte						themedElementAlpha;		
		private byte						backHatchStyle;
		private byte						backGradientAlignment;
		/// <summary>
		/// Bits for the settings stored directly on this struct. Font flags are not kept here;
		/// NonDefaultSettings ORs them in from fontData.
		/// </summary>
		private AppearancePropFlags			nonDefaultSettings;
		private ImageBackgroundStretchMargins imageBackgroundStretchMargins;
		private Image						imageBackgroundDisabled;		

        /// <summary>
        /// Returns the ContentAlignment based on the specified horizontal and vertical alignment.
        /// </summary>
        /// <param name="halign"></param>
        /// <param name="valign"></param>
        /// <returns></returns>
        public static System.Drawing.ContentAlignment ContentAlignmentFromHVAlign(HAlign halign, VAlign valign)
        {
            // Any HAlign other than Center and Right, including Default, is treated as Left. Any
            // VAlign other than Top and Bottom, including Default, maps to the Middle row.
            switch (halign)
            {
                default: // Left
                    switch (valign)
                    {
                        case VAlign.Top:
                            return System.Drawing.ContentAlignment.TopLeft;
                        case VAlign.Bottom:
                            return System.Drawing.ContentAlignment.BottomLeft;
                        default:
                            return System.Drawing.ContentAlignment.MiddleLeft;
                    }
                case HAlign.Center:
                    switch (valign)
                    {
                        case VAlign.Top:
                            return System.Drawing.ContentAlignment.TopCenter;
                        case VAlign.Bottom:
                            return System.Drawing.ContentAlignment.BottomCenter;
                        default:
                            return System.Drawing.ContentAlignment.MiddleCenter;
                    }
                case HAlign.Right:
                    switch (valign)
                    {
                        case VAlign.Top:
                            return System.Drawing.ContentAlignment.TopRight;
                        case VAlign.Bottom:
                            return System.Drawing.ContentAlignment.BottomRight;
                        default:
                            return System.Drawing.ContentAlignment.MiddleRight;
                    }
            }
        }

        /// <summary>
        /// Converts from a System.Drawing.Drawing2D.HatchStyle enum to a Infragistics.Win.BackHatchStyle.
        /// BackHatchStyle differs because of the 'Default' value as DefaultValue.
        /// </summary>
        /// <param name="hatchStyle"></param>
        /// <returns></returns>
        public static BackHatchStyle ConvertFromHatchStyle(System.Drawing.Drawing2D.HatchStyle hatchStyle)
        {
            // BackHatchStyle has two extra members, Default and None, ahead of the hatch values,
            // so every HatchStyle is shifted up by 2. For example, HatchStyle value 0 becomes
            // BackHatchStyle value 2.
            return (BackHatchStyle)((int)hatchStyle + 2);
        }

        /// <summary>
        /// Converts from BackHatchStyle to a System.Drawing.Drawing2D.HatchStyle.
        /// </summary>
        /// <param name="backHatchStyle"></param>
        /// <returns></returns>
        public static System.Drawing.Drawing2D.HatchStyle ConvertToHatchStyle(BackHatchStyle backHatchStyle)
        {
            // Default and None have no HatchStyle counterpart, so they are rejected rather than
            // mapped to negative values.
            if (backHatchStyle == Win.BackHatchStyle.Default || backHatchStyle == Win.BackHatchStyle.None)
                throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_137"));

            // This reverses the +2 shift in ConvertFromHatchStyle, so BackHatchStyle value 2
            // becomes HatchStyle value 0.
            return (System.Drawing.Drawing2D.HatchStyle)((int)backHatchStyle - 2);
        }

        /// <summary>
        /// Returns Valign and HAlign based on the specified ContentAlignment.
        /// </summary>
        public static void HVAlignFromContentAlignment(System.Drawing.ContentAlignment contentAlignment, out HAlign halign, out VAlign valign)
        {
            // The vertical and horizontal parts are resolved by two separate switches. Any value
            // not listed, including a combined or invalid one, falls back to Middle and Left.
            switch (contentAlignment)
            {
                case System.Drawing.ContentAlignment.TopLeft:
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.TopRight:
                    valign = VAlign.Top;
                    break;
                case System.Drawing.ContentAlignment.BottomLeft:
                case System.Drawing.ContentAlignment.BottomCenter:
                case System.Drawing.ContentAlignment.BottomRight:
                    valign = VAlign.Bottom;
                    break;
                default:
                    valign = VAlign.Middle;
                    break;
            }

            switch (contentAlignment)
            {
                case System.Drawing.ContentAlignment.TopRight:
                case System.Drawing.ContentAlignment.MiddleRight:
                case System.Drawing.ContentAlignment.BottomRight:
                    halign = HAlign.Right;
                    break;
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.BottomCenter:
                    halign = HAlign.Center;
                    break;
                default:
                    halign = HAlign.Left;
                    break;
            }
        }

		/// <summary>
		/// Copies one property from source to target and marks it as set on the target. Only a
		/// single flag bit per call is handled; a combined value matches no case and does nothing.
		/// </summary>
		private static void MergeSinglePropHelper(AppearancePropFlags propToProcess, 
												 ref AppearanceData target, 
												 ref AppearanceData source)
		{
			switch ( propToProcess )
			{
				case AppearancePropFlags.BackColor:
					target.nonDefaultSettings |= AppearancePropFlags.BackColor;
					target.backColor = source.backColor;
					break;
				case AppearancePropFlags.BackColorDisabled:
					target.nonDefaultSettings |= AppearancePropFlags.BackColorDisabled;
					target.backColorDisabled = source.backColorDisabled;
					break;
				case AppearancePropFlags.BackColor2:
					target.nonDefaultSettings |= AppearancePropFlags.BackColor2;
					target.backColor2 = source.backColor2;
					break;
				case AppearancePropFlags.BackColorDisabled2:
					target.nonDefaultSettings |= AppearancePropFlags.BackColorDisabled2;
					target.backColorDisabled2 = source.backColorDisabled2;
					break;
				case AppearancePropFlags.BackColorAlpha:
					target.nonDefaultSettings |= AppearancePropFlags.BackColorAlpha;
					target.backColorAlpha = source.backColorAlpha;
					break;

				case AppearancePropFlags.BackHatchStyle:
					target.nonDefaultSettings |= AppearancePropFlags.BackHatchStyle;
					target.backHatchStyle = source.backHatchStyle;
					break;
				case AppearancePropFlags.BackGradientStyle:
					target.nonDefaultSettings |= AppearancePropFlags.BackGradientStyle;
					target.backGradientStyle = source.backGradientStyle;
					break;
				case AppearancePropFlags.BackGradientAlignment:
					target.nonDefaultSettings |= AppearancePropFlags.BackGradientAlignment;
					target.backGradientAlignment = source.backGradientAlignment;
					break;

				case AppearancePropFlags.ForeColor:
					target.nonDefaultSettings |= AppearancePropFlags.ForeColor;
					target.foreColor = source.foreColor;
					break;
				case AppearancePropFlags.ForeColorDisabled:
					target.nonDefaultSettings |= AppearancePropFlags.ForeColorDisabled;
					target.foreColorDisabled = source.foreColorDisabled;
					break;
				case AppearancePropFlags.ForegroundAlpha:
					target.nonDefaultSettings |= AppearancePropFlags.ForegroundAlpha;
					target.foregroundAlpha = source.foregroundAlpha;
					break;

				case AppearancePropFlags.BorderColor:
					target.nonDefaultSettings |= AppearancePropFlags.BorderColor;
					target.borderColor = source.borderColor;
					break;
				case AppearancePropFlags.BorderColor2:
					target.nonDefaultSettings |= AppearancePropFlags.BorderColor2;
					target.borderColor2 = source.borderColor2;
					break;
				case AppearancePropFlags.BorderColor3DBase:
					target.nonDefaultSettings |= AppearancePropFlags.BorderColor3DBase;
					target.borderColor3DBase = source.borderColor3DBase;
					break;
				case AppearancePropFlags.BorderAlpha:
					target.nonDefaultSettings |= AppearancePropFlags.BorderAlpha;
					target.borderAlpha = source.borderAlpha;
					break;

				case AppearancePropFlags.TextHAlign:
					target.nonDefaultSettings |= AppearancePropFlags.TextHAlign;
					target.textHAlign = source.textHAlign;
					break;

				case AppearancePropFlags.TextVAlign:
					target.nonDefaultSettings |= AppearancePropFlags.TextVAlign;
					target.textVAlign = source.textVAlign;
					break;

				case AppearancePropFlags.TextTrimming:					
					target.nonDefaultSettings |= AppearancePropFlags.TextTrimming;
					target.textTrimming = source.textTrimming;
					break;

				case AppearancePropFlags.ImageHAlign:
					target.nonDefaultSettings |= AppearancePropFlags.ImageHAlign;
					target.imageHAlign = source.imageHAlign;
					break;

				case AppearancePropFlags.ImageVAlign:
					target.nonDefaultSettings |= AppearancePropFlags.ImageVAlign;
					target.imageVAlign = source.imageVAlign;
					break;

				case AppearancePropFlags.Image:
					target.nonDefaultSettings |= AppearancePropFlags.Image;
					target.image = source.image;
					break;

				case AppearancePropFlags.ImageAlpha:
					target.nonDefaultSettings |= AppearancePropFlags.ImageAlpha;
					target.imageAlpha = source.imageAlpha;
					break;

				case AppearancePropFlags.ImageBackgroundAlpha:
					target.nonDefaultSettings |= AppearancePropFlags.ImageBackgroundAlpha;
					target.imageBackgroundAlpha = source.imageBackgroundAlpha;
					break;

				case AppearancePropFlags.ImageBackground:
					target.nonDefaultSettings |= AppearancePropFlags.ImageBackground;
					target.imageBackground = source.imageBackground;
					break;

				case AppearancePropFlags.ImageBackgroundOrigin:
					target.nonDefaultSettings |= AppearancePropFlags.ImageBackgroundOrigin;
					target.imageBackgroundOrigin = source.imageBackgroundOrigin;
					break;

				case AppearancePropFlags.ImageBackgroundStyle:
					target.nonDefaultSettings |= AppearancePropFlags.ImageBackgroundStyle;
					target.imageBackgroundStyle = source.imageBackgroundStyle;
					break;

				case AppearancePropFlags.ImageBackgroundStretchMargins:
					target.nonDefaultSettings |= AppearancePropFlags.ImageBackgroundStretchMargins;
					target.imageBackgroundStretchMargins = source.imageBackgroundStretchMargins;
					break;

				case AppearancePropFlags.AlphaLevel:
					target.nonDefaultSettings |= AppearancePropFlags.AlphaLevel;
					target.alphaLevel = source.alphaLevel;
					break;

				case AppearancePropFlags.Cursor:
					target.nonDefaultSettings |= AppearancePropFlags.Cursor;
					target.cursor = source.cursor;
					break;

				// Font cases do not touch target.nonDefaultSettings, because font flags live in
				// the FontData object and are picked up through NonDefaultSettings. Reading
				// target.FontData creates the target's font object if it has none.
				case AppearancePropFlags.FontName:
					if ( source.HasFontData )
						target.FontData.Name = source.FontData.Name;
					break;

				case AppearancePropFlags.FontSize:
					if ( source.HasFontData )
						target.FontData.SizeInPoints = source.FontData.SizeInPoints;
					break;

				case AppearancePropFlags.FontBold:
					if ( source.HasFontData )
						target.FontData.Bold = source.FontData.Bold;
					break;

				case AppearancePropFlags.FontItalic:
					if ( source.HasFontData )
						target.FontData.Italic = source.FontData.Italic;
					break;

				case AppearancePropFlags.FontStrikeout:
					if ( source.HasFontData )
						target.FontData.Strikeout = source.FontData.Strikeout;
					break;

				case AppearancePropFlags.FontUnderline:					
					if ( source.HasFontData )
						target.FontData.Underline = source.FontData.Underline;
					break;
				// These two cases come after the font cases only in the switch's layout. The merge
				// order is set by the bit walk in Merge, not by the order of the cases here.
				case AppearancePropFlags.ImageBackgroundDisabled:
					target.nonDefaultSettings |= AppearancePropFlags.ImageBackgroundDisabled;
					target.imageBackgroundDisabled = source.imageBackgroundDisabled;
					break;	
				case AppearancePropFlags.ThemedElementAlpha:
					target.nonDefaultSettings |= AppearancePropFlags.ThemedElementAlpha;
					target.themedElementAlpha = source.themedElementAlpha;
					break;					
			}
		}

		/// <summary>
		/// Merges the requested properties of the source into the target.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("OPTIMIZATION - When merging an Appearance object into an AppearanceData structure use the new 'MergeData' method on the Appearance object. Use the new static 'AppearanceData.Merge' method if merging 2 AppearanceData structures.", false)]
		public static void MergeAppearance(ref AppearanceData target, AppearanceData source, ref AppearancePropFlags requestedProps)
		{
			Merge(ref target, ref source, ref requestedProps);
		}

		/// <summary>
		/// Merges the requested properties of the source into the target, skipping the excluded properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("OPTIMIZATION - When merging an Appearance object into an AppearanceData structure use the new 'MergeData' method on the Appearance object. Use the new static 'AppearanceData.Merge' method if merging 2 AppearanceData structures.", false)]
		public static void MergeAppearanceExclude(ref AppearanceData target, AppearanceData source, ref AppearancePropFlags requestedProps, ref AppearancePropFlags excludedProps)
		{
			MergeExclude(ref target, ref source, ref requestedProps, ref excludedProps);
		}

		/// <summary>
		/// Merges the requested properties of the source into the target.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("OPTIMIZATION - When merging an Appearance object into an AppearanceData structure use the new 'MergeData' method on the Appearance object. Use the new static 'AppearanceData.Merge' method if merging 2 AppearanceData structures.", false)]
		public static void MergeAppearanceInclude(ref AppearanceData target, AppearanceData source, ref AppearancePropFlags requestedProps, ref AppearancePropFlags includedProps)
		{
			MergeInclude(ref target, ref source, ref requestedProps, ref includedProps);
		}

		/// <summary>
		/// Copies the requested properties that are set on the source and not yet set on the target.
		/// The merged properties, and those already set on the target, are removed from the requested properties.
		/// </summary>
		/// <param name="target">The structure receiving the settings</param>
		/// <param name="source">The structure providing the settings</param>
		/// <param name="requestedProps">The properties still to be resolved</param>
		public static void Merge(ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags requestedProps)
		{
			// Both values include the font flags, so font settings take part in the same set and
			// unset tests as the other properties.
			AppearancePropFlags targetSettings = target.NonDefaultSettings;
			AppearancePropFlags sourceSettings = source.NonDefaultSettings;

			// nothing to take from the source
			if ( sourceSettings == 0 )
				return;

			// an empty target that wants everything the source has can simply take a copy
			if ( targetSettings == 0 && ( sourceSettings | requestedProps ) == requestedProps )
			{
				// Fast path: the target has nothing set and every source setting was requested, so
				// a whole copy equals a property-by-property merge. The copy constructor clears
				// the owner, so the target ends up with no owner and no change notifications are
				// sent.
				target = new AppearanceData(ref source);
				// Only the flags the source actually supplied are resolved. Any other requested
				// flags stay pending for the next source.
				requestedProps &= ~sourceSettings;
				return;
			}

			// Merge only what was requested, is set on the source, and is not already set on the
			// target. For example, if requested = A|B|C, the source has B|C and the target has C,
			// then only B is merged.
			AppearancePropFlags propsToMerge = requestedProps;
			propsToMerge &= sourceSettings;
			propsToMerge &= ~targetSettings;

			// Properties the target already has count as resolved even when the source has nothing
			// to offer for them. This is done before the early return so the caller still sees
			// them removed.
			requestedProps &= ~targetSettings;

			if ( propsToMerge == 0 )
				return;

			// The merged bits are removed from requestedProps before copying; the copy itself
			// cannot fail to set them.
			requestedProps &= ~propsToMerge;

			// Walks single bits upward from the lowest flag. It stops once the bit exceeds
			// propsToMerge, since no higher bit can be set, or once the shift pushes the bit out
			// and it becomes 0.
			for ( AppearancePropFlags prop = AppearancePropFlags.BackColor; 
				prop <= propsToMerge && prop != 0; 
				prop = (AppearancePropFlags)((long)prop << 1) )
			{
				if ( ( propsToMerge & prop ) != 0 )
					MergeSinglePropHelper(prop, ref target, ref source);
			}
		}

		/// <summary>
		/// Merges the requested properties of the source into the target, skipping the excluded properties.
		/// The excluded properties remain in the requested properties.
		/// </summary>
		public static void MergeExclude(ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags requestedProps, ref AppearancePropFlags excludedProps)
		{
			// Only excluded flags that were actually requested are hidden, so flags that were not
			// requested are never added back afterwards.
			AppearancePropFlags excluded = requestedProps & excludedProps;

			requestedProps &= ~excluded;

			Merge(ref target, ref source, ref requestedProps);

			// The excluded flags are put back so a later source in the chain can still resolve
			// them.
			requestedProps |= excluded;
		}

		/// <summary>
		/// Merges the requested render and cursor properties of the source into the target, leaving the font properties out.
		/// </summary>
		public static void MergeInclude(ref AppearanceData target, ref AppearanceData source, ref AppearancePropFlags requestedProps, ref AppearancePropFlags includedProps)
		{
			AppearancePropFlags excluded = AppearancePropFlags.AllRenderAndCursor & ~includedProps;
			excluded |= ( AppearancePropFlags.FontName | 
				AppearancePropFlags.FontBold | 
				AppearancePropFlags.FontItalic | 
				AppearancePropFlags.FontUnderline | 
				AppearancePropFlags.FontStrikeout | 
				AppearancePropFlags.FontSize );

			MergeExclude(ref target, ref source, ref requestedProps, ref excluded);
		}

		/// <summary>
		/// The owner receives NotifyPropChange calls from the setters. A struct copy carries the
		/// same owner reference, so setters on the copy also notify it.
		/// </summary>
		internal Appearance Owner
		{
			get { return this.owner;}
			set 
			{
				if (this.owner != value)
				{
					this.owner = value;

					// We should notify the data structure when it gets a new owner so it can hook up the 
					// font (and notify of its existence).
					//
					if (this.HasFontDataBeenCreated && this.owner != null)
						this.owner.OnFontDataCreated();
				}
			}
		}

		/// <summary>
		/// Gets or sets the transparency of the BackColor.
		/// </summary>
		public Alpha BackColorAlpha
		{
			get { return (Alpha)this.backColorAlpha; }
			set
			{
                if (this.backColorAlpha != (int)value)
				{
					this.backColorAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.BackColorAlpha, value == Alpha.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.BackColorAlpha);
				}
			}
		}

		/// <summary>
		/// Sets the type of solid fill.
		/// </summary>
		public BackHatchStyle BackHatchStyle
		{
			get { return (BackHatchStyle)this.backHatchStyle; }
			set
			{
                if (this.backHatchStyle != (int)value)
				{
					this.backHatchStyle = (byte)value;
					this.MaintainNonDefaultFlags(AppearancePropFlags.BackHatchStyle, value == BackHatchStyle.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.BackHatchStyle);
				}
			}
		}

		/// <summary>
		/// Specifies how the BackColor and Backcolor2 are used to fill a region.
		/// </summary>
		public GradientAlignment BackGradientAlignment
		{
			get { return (GradientAlignment)this.backGradientAlignment; }
			set
			{
                if (this.backGradientAlignment != (int)value)
				{
					this.backGradientAlignment = (byte)value;
					this.MaintainNonDefaultFlags(AppearancePropFlags.BackGradientAlignment, value == GradientAlignment.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.BackGradientAlignment);
				}
			}
		}

		/// <summary>
		/// Sets the type of fill to use when the background color is obtained from BackColor and BackColor2.
		/// </summary>
		public GradientStyle BackGradientStyle
		{
			get { return (GradientStyle)this.backGradientStyle; }
			set
			{
				if (this.backGradientStyle != (int)value)
				{
					this.backGradientStyle = (byte)value;
					this.MaintainNonDefaultFlags(AppearancePropFlags.BackGradientStyle, value == GradientStyle.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.BackGradientStyle);
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color for the appearance 
		/// </summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set
			{
				// For colors, the flag is updated before the equality check and whether or not an
				// owner is present. An empty Color clears the flag, and any other color sets it.
				this.MaintainNonDefaultFlags( AppearancePropFlags.BackColor, value.IsEmpty );

				// Without an owner the value is simply stored. With an owner it is stored only
				// when it differs, so an unchanged value raises no notification.
				if ( this.owner == null )
					this.backColor = value;
				else if ( this.backColor != value )
				{
					this.backColor = value;
					this.owner.NotifyPropChange(AppearancePropIds.BackColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the second background color for the appearance 
		/// </summary>
		public Color BackColor2
		{
			get { return this.backColor2; }
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BackColor2, value.IsEmpty );

				if ( this.owner == null )
					this.backColor2 = value;
				else if ( this.backColor2 != value )
				{
					this.backColor2 = value;
					this.owner.NotifyPropChange(AppearancePropIds.BackColor2);
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color for the appearance
		/// used when the parent element is disabled.
		/// </summary>
		public Color BackColorDisabled
		{
			get { return this.backColorDisabled; }
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BackColorDisabled, value.IsEmpty );

				if ( this.owner == null )
					this.backColorDisabled = value;
				else if ( this.backColorDisabled != value )
				{
					this.backColorDisabled = value;
					this.owner.NotifyPropChange(AppearancePropIds.BackColorDisabled);
				}
			}
		}

		/// <summary>
		/// Gets or sets the second background color for the appearance
		/// used when the parent element is disabled.
		/// </summary>
		public Color BackColorDisabled2
		{
			get { return this.backColorDisabled2;}
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BackColorDisabled2, value.IsEmpty );

				if ( this.owner == null )
					this.backColorDisabled2 = value;
				else if ( this.backColorDisabled2 != value )
				{
					this.backColorDisabled2 = value;
					this.owner.NotifyPropChange(AppearancePropIds.BackColorDisabled2);
				}
			}
		}

		/// <summary>
		/// Returns or sets the alpha transparency level used when drawing the item.
		/// </summary>
		public short AlphaLevel
		{
			get { return this.alphaLevel; }
			set
			{
				if (this.alphaLevel != value)
				{
					// The range check runs only when the value differs from the stored byte, so
					// the current value is always accepted. Zero counts as the default and clears
					// the flag.
					if ( value < 0 || value > 255 )
						throw new System.ArgumentOutOfRangeException( 
							SR.GetString("LE_ArgumentOutOfRangeException_1"), value, 
							SR.GetString("LE_ArgumentOutOfRangeException_2") );

					this.alphaLevel = (byte)value;

					this.MaintainNonDefaultFlags( AppearancePropFlags.AlphaLevel, value == 0 );

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.AlphaLevel);
				}
			}
		}

		/// <summary>
		/// Sets whether the foreground drape is transparent or opaque.
		/// </summary>
		public Alpha ForegroundAlpha
		{
			get { return (Alpha)this.foregroundAlpha; }
			set
			{	
                if (this.foregroundAlpha != (int)value)
				{
					this.foregroundAlpha = (byte)value;
					this.MaintainNonDefaultFlags(AppearancePropFlags.ForegroundAlpha, value == Alpha.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ForegroundAlpha);
				}
			}
		}

		/// <summary>
		/// Gets or sets the foreground color for the appearance 
		/// </summary>
		public Color ForeColor
		{
			get { return this.foreColor; }
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.ForeColor, value.IsEmpty );

				if ( this.owner == null )
					this.foreColor = value;
				else if ( this.foreColor != value )
				{
					this.foreColor = value;
					this.owner.NotifyPropChange(AppearancePropIds.ForeColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the foreground color used when the parent element is disabled.
		/// </summary>
		public Color ForeColorDisabled
		{
			get { return this.foreColorDisabled; }
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.ForeColorDisabled, value.IsEmpty );

				if ( this.owner == null )
					this.foreColorDisabled = value;
				else if ( this.foreColorDisabled != value )
				{
					this.foreColorDisabled = value;
					this.owner.NotifyPropChange(AppearancePropIds.ForeColorDisabled);
				}
			}
		}

		/// <summary>
		/// Specifies whether the border drape is transparent or opaque.
		/// </summary>
		public Alpha BorderAlpha
		{
			get { return (Alpha)this.borderAlpha; }
			set
			{
                if (this.borderAlpha != (int)value)
				{
					this.borderAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.BorderAlpha, value == Alpha.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.BorderAlpha);
				}
			}
		}

		/// <summary>
		/// Gets or sets the border color for the appearance 
		/// </summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BorderColor, value.IsEmpty );

				if ( this.owner == null )
					this.borderColor = value;
				else if ( this.borderColor != value )
				{
					this.borderColor = value;
					this.owner.NotifyPropChange(AppearancePropIds.BorderColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the second border color for the appearance 
		/// </summary>
		public Color BorderColor2
		{
			get { return this.borderColor2; }
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BorderColor2, value.IsEmpty );

				if ( this.owner == null )
					this.borderColor2 = value;
				else if ( this.borderColor2 != value )
				{
					this.borderColor2 = value;
					this.owner.NotifyPropChange(AppearancePropIds.BorderColor2);
				}
			}
		}

		/// <summary>
		/// Gets or sets the base border color for the 3d shading of the appearance 
		/// </summary>
		public Color BorderColor3DBase
		{
			get { return this.borderColor3DBase; }
			set
			{
				this.MaintainNonDefaultFlags( AppearancePropFlags.BorderColor3DBase, value.IsEmpty );

				if ( this.owner == null )
					this.borderColor3DBase = value;
				else if ( this.borderColor3DBase != value )
				{
					this.borderColor3DBase = value;
					this.owner.NotifyPropChange(AppearancePropIds.BorderColor3DBase);
				}
			}
		}

        /// <summary>
        /// Returns the Font based on the base font.
        /// </summary>
        /// <param name="baseFont">The base font from which to start</param>
        /// <returns>Returns the Font based on the base font and the specified properties.</returns>
        /// <remarks>
        /// <para class="body">
        /// <b>CreateFont</b> will return a new instance of the Font class based on the properties set
        /// in this Appearance class based on the provided <i>baseFont</i>. This method is typically 
        /// called from value of an element to be drawn to combined the applicable properties on a given
        /// font.
        /// </para>
        /// <seealso cref="CreateFont(Font,float)"/>
        /// </remarks>
		public Font CreateFont( Font baseFont )
		{
			// With no font settings there is nothing to apply, so null is returned and the caller
			// keeps using baseFont.
			if ( !this.HasFontData )
				return null;
				
			return this.FontData.CreateFont( baseFont );
		}

        /// <summary>
        /// Returns the Font based on the base font and the scaling factor.
        /// </summary>
        /// <param name="baseFont">The base font from which to start</param>
        /// <param name="scalingFactor">Scaling factor</param>
        /// <returns>Returns the Font based on the base font and the specified properties.</returns>
        /// <remarks>
        /// <para class="body">
        /// <b>CreateFont</b> will return a new instance of the Font class based on the properties set
        /// in this Appearance class based on the provided <i>baseFont</i> and the property values scaled
        /// using the <i>scalingFactor</i>. This method is typically called from value of an element to 
        /// be drawn to combined the applicable properties on a given font.
        /// </para>
        /// <seealso cref="CreateFont(Font)"/>
        /// </remarks>
		public Font CreateFont( Font baseFont, float scalingFactor )
		{
			// A scaling factor other than 1 always produces a font, even without font settings. In
			// that case the FontData getter creates an empty FontData and notifies the owner.
			if ( !this.HasFontData && scalingFactor == 1.0f )
				return null;

			return this.FontData.CreateFont( baseFont, scalingFactor );
		}

        /// <summary>
        /// Indicates if the specified data object has the same font data.
        /// </summary>
        /// <param name="appData"></param>
        /// <returns></returns>
        public bool IsSameFont(ref AppearanceData appData)
        {
            // Font data that exists but holds no settings counts as no font data here, because
            // HasFontData tests ShouldSerialize.
            bool hasFontData = HasFontData,
                childHasFontData = appData.HasFontData;

            // if only one of the two has font data then we know they don't have the 
            // same font data
            if (hasFontData != childHasFontData)
                return false;

            // if neither has font data then they both have the same null font
            if (!hasFontData && !childHasFontData)
                return true;

            return FontData.IsSameFont(appData.FontData);
        }

        /// <summary>
        /// Determines whether the specified base font and scaling factor will result
        /// in a font object similar to the specified font.
        /// </summary>
        /// <param name="baseFont"></param>
        /// <param name="font"></param>
        /// <returns></returns>
		public bool IsSameFont(Font baseFont, Font font)
		{
			return this.IsSameFont(baseFont, font, 1);
		}

        /// <summary>
        /// Determines whether the specified base font and scaling factor will result
        /// in a font object similar to the specified font.
        /// </summary>
        /// <param name="baseFont"></param>
        /// <param name="font"></param>
        /// <param name="scalingFactor"></param>
        /// <returns></returns>
		public bool IsSameFont(Font baseFont, Font font, float scalingFactor)
		{
			// With no settings and no scaling the result would be baseFont itself, so reference
			// equality is the test.
			if ( !this.HasFontData && scalingFactor == 1.0f )
				return (object)baseFont == (object)font;

			return this.FontData.IsSameFont( baseFont, font, scalingFactor, 1 );
		}

		/// <summary>
		/// Indicates if the FontData instance represents the same font as that of this object.
		/// </summary>
		/// <param name="baseFont"></param>
		/// <param name="appData"></param>
		/// <returns></returns>
		public bool IsSameFont(Font baseFont, ref AppearanceData appData)
		{
			bool hasFontData = this.HasFontData,
				childHasFontData = appData.HasFontData;

			// if neither has font data then they both have the same null font
			if (!hasFontData && !childHasFontData)
				return true;

			// if only one of the two has font data then we can determine if the fonts
			// are the same by looking to see if the object that has font data has 
			// defined a variation from the base font
			if (hasFontData != childHasFontData)
			{
				// Only one side has settings, so the fonts match exactly when that side's settings
				// resolve to the base font.
				if ( hasFontData )
					return !FontData.IsFontDifferentThanBase( baseFont );
				else
					return !appData.FontData.IsFontDifferentThanBase( baseFont );				
			}

            return this.FontData.IsSameFont(baseFont, appData.FontData);
		}

		/// <summary>
		/// Returns the FontData instance associated with this object. (It
		/// is recommended that if no FontData has been created on this object
		/// to call the HasFontData method first.
		/// </summary>
		public FontData FontData
		{
			get 
			{
				// Lazy creation: reading this property changes the struct. On a copy, the new
				// FontData belongs only to that copy, although the owner is still notified.
				if ( null == this.fontData )
				{
					this.fontData = new FontData();

					if ( this.owner != null )
						this.owner.OnFontDataCreated();

				} // if ( null == this.fontData )

				return this.fontData;
			}
		}

		/// <summary>
		/// Indicates if the font data for this object has been initialized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]		
		public bool HasFontData 
		{
			get
			{				
				if ( null == fontData )
					return false;

				// A FontData that was created but holds no settings reports false here, while
				// HasFontDataBeenCreated still reports true.
				return this.fontData.ShouldSerialize();
			}			
		}

        internal bool HasFontDataBeenCreated
        {
            get
            {				
				// Unlike HasFontData, this is true as soon as the object exists, whether or not
				// any font property is set.
				if ( null == fontData )
					return false;

                return true;
            }
        }
	
		/// <summary>
		/// Sets all settings related to this object to their default value.
		/// </summary>
		public void ResetFontData()
		{
			// The FontData object is kept and only its settings are cleared, so
			// HasFontDataBeenCreated stays true afterwards.
			if ( null != fontData )
				fontData.Reset();
		}

		/// <summary>
		/// Used in deserialization to initialize the FontData object.
		/// </summary>
		internal void DeserializeFontData( FontData fontData )
		{
			// The object is taken as given and the owner is not notified, unlike
			// InitializeFontData.
			this.fontData = fontData;
		}

		/// <summary>
		/// Describes how the Bitmap image is prepositioned for the background.
		/// </summary>
		public ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get { return (ImageBackgroundOrigin)this.imageBackgroundOrigin; }
			set
			{
				if ((int)value != this.imageBackgroundOrigin )
				{
					this.imageBackgroundOrigin = (byte)value;
					// Relative is this property's default value, not a member named Default, so
					// setting Relative clears the flag.
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackgroundOrigin, value == ImageBackgroundOrigin.Relative);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageBackgroundOrigin);
				}
			}
		}

		/// <summary>
		/// Specifies how the background image is drawn.
		/// </summary>
		public ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return (ImageBackgroundStyle)this.imageBackgroundStyle; }
			set
			{
				if ((int)value != this.imageBackgroundStyle )
				{
					this.imageBackgroundStyle = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackgroundStyle, value == ImageBackgroundStyle.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageBackgroundStyle);
				}
			}
		}

		/// <summary>
		/// Returns or sets the cursor to be displayed when the mouse is over the object
		/// </summary>
		public Cursor Cursor 
		{
			get{return cursor;}
			set
			{				
				// Cursors are compared as references; null clears the flag.
				if ( value != cursor )
				{
					cursor = value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.Cursor, value == null );

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.Cursor);
				}
			}
		}

		/// <summary>
		/// Indicates how text that is too large to fit in the display area should be trimmed.
		/// </summary>
		public TextTrimming TextTrimming
		{
			get { return (TextTrimming)this.textTrimming; }
			set
			{
				if ( (int)value != this.textTrimming )
				{
					this.textTrimming = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.TextTrimming, value == TextTrimming.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.TextTrimming);
				}
			}
		}

		/// <summary>
		/// Returns or sets a text horizontal alignment. This property is used to position text in the cells.
		/// </summary>
		public HAlign TextHAlign
		{
			get { return (HAlign)this.textHAlign;}
			set
			{
				if ( (int)value != this.textHAlign )
				{
					textHAlign = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.TextHAlign, value == HAlign.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.TextHAlign);
				}
			}
		}

		/// <summary>
		/// Returns or sets a text vertical alignment. This property is used to position text in the cells.
		/// </summary>
		public VAlign TextVAlign
		{
			get { return (VAlign)this.textVAlign;}
			set
			{
				if ( (int)value != this.textVAlign )
				{
					textVAlign = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.TextVAlign, value == VAlign.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.TextVAlign);
				}
			}
		}

		/// <summary>
		/// Sets the alignment of the image relative to its display area.
		/// </summary>
		public HAlign ImageHAlign
		{
			get { return (HAlign)this.imageHAlign; }
			set
			{
				if ( (int)value != this.imageHAlign )
				{
					this.imageHAlign = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageHAlign, value == HAlign.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageHAlign);
				}
			}
		}

		/// <summary>
		/// Sets the alignment of the image relative to its display area.
		/// </summary>
		public VAlign ImageVAlign
		{
			get { return (VAlign)this.imageVAlign; }
			set
			{
				if ( (int)value != this.imageVAlign )
				{
					this.imageVAlign = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageVAlign, value == VAlign.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageVAlign);
				}
			}
		}

		/// <summary>
		/// Specifies a background picture to be displayed.
		/// </summary>
		public Image ImageBackground
		{
			get { return this.imageBackground; }
			set
			{
				if ( value != this.imageBackground )
				{
					this.imageBackground = value;					
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackground, value == null );

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageBackground);
				}
			}
		}

		/// <summary>
		/// Controls how translucent the background image in the appearance is. 
		/// </summary>
		public Alpha ImageBackgroundAlpha
		{
			get { return (Alpha)this.imageBackgroundAlpha; }
			set
			{
                if (this.imageBackgroundAlpha != (int)value)
				{
					this.imageBackgroundAlpha = (byte)value;
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackgroundAlpha, value == Alpha.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageBackgroundAlpha);
				}
			}
		}
	
		/// <summary>
		/// Gets or sets the image to be displayed.
		/// </summary>
		/// <value>
		/// IMPORTANT NOTE: Note if this property is not set to a non-null value (and it is not 
		/// set to a valid index in the element's ImageList) then it will revert to the value of 
		/// its parent.
		/// </value>
		public object Image
		{
			get { return this.image; }
			set
			{
				// Image is compared as an object, so an index or key that is equal but boxed
				// separately counts as a change and raises a notification.
				if (value != this.image)
				{
					this.image = value;					

					this.MaintainNonDefaultFlags( AppearancePropFlags.Image, value == null );

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.Image);
				}
			}
		}

		/// <summary>
		/// Method allows essentially a combination of the GetBackColor and GetBackColorDisabled properties.
		/// </summary>
		/// <param name="enabled">Specifies whether the element is disabled</param>
		/// <returns>Returns the background color for the specified render state based on settings of its properties</returns>
		public Color GetBackColor( bool enabled )
		{
			// The disabled color is used only if it was explicitly set. Otherwise BackColor is
			// returned even when disabled.
			if ( !enabled && this.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
				return this.BackColorDisabled;
			else
				return this.BackColor;
		}

		/// <summary>
		/// Method allows essentially a combination of the GetBackColor2 and GetBackColorDisabled2 properties.
		/// </summary>
		/// <param name="enabled">Specifies whether the element is disabled</param>
		/// <returns>Returns the gradient background color for the specified render state based on settings of its properties</returns>
		public Color GetBackColor2( bool enabled )
		{
			// Fallback chain when disabled: BackColorDisabled2, then BackColor2, then
			// GetBackColor, which can in turn use BackColorDisabled. When enabled: BackColor2,
			// then BackColor.
			if ( !enabled && this.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled2 ) )
				return this.BackColorDisabled2;
			else if ( this.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				return this.BackColor2;
			else
				return this.GetBackColor( enabled );
		}

		/// <summary>
		/// Method allows essentially a combination of the GetForeColor and GetForeColorDisabled properties.
		/// </summary>
		/// <param name="enabled">Specifies whether the element is disabled</param>
		/// <returns>Returns the foreground color for the specified render state based on settings of its properties</returns>
		public Color GetForeColor( bool enabled )
		{
			// A disabled element with no ForeColorDisabled set uses the system gray text color
			// rather than ForeColor.
			if ( !enabled )
			{
				if ( this.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
					return this.ForeColorDisabled;
				else
					return SystemColors.GrayText;
			}
			else
				return this.ForeColor;
		}

		/// <summary>
		/// Resolves the image value based on index and the specified ImageList.
		/// </summary>
		/// <param name="imageList"></param>
		/// <returns></returns>
		public Image GetImage( ImageList imageList )
		{
            return GetImageFromImageList(image, imageList);
		}

        /// <summary>
        /// Resolution order: an Image is returned directly. Otherwise a string is looked up as a
        /// key, and then the value is tried as an index. Without an image list, only a direct Image
        /// can be returned.
        /// </summary>
        internal static Image GetImageFromImageList(object image, ImageList imageList)
        {
            if (image == null)
                return null;

            Image bitmapResolved = image as Image;

            // If it is of type Bitmap, just return the image.
            //
            if (bitmapResolved != null)
                return bitmapResolved;

            // If the image list property is null, then don't do anything and return null.
            //
            if (imageList != null)
            {
                int index = -1;
                Type type = image.GetType();

                // A string value may be the key of an image in the imagelist.
                //
                if (image is String)
                {
                    // The string indexer returns null for an unknown key. In that case the string
                    // is then tried as a number below, so "3" can resolve to index 3.
                    bitmapResolved = imageList.Images[(String)image];

                    // If the image by that key was found, then simply return it.
                    //
                    if (null != bitmapResolved)
                        return bitmapResolved;
                }

                // Otherwise try to convert the value to an index into the imagelist.
                //
                // ------------------------------------------------------------
                if (image is System.IConvertible)
                {
                    try
                    {
                        // A non-numeric string throws FormatException here. It is caught and index
                        // stays -1, so null is returned.
                        index = Convert.ToInt32(image);
                    }
                    catch (InvalidCastException)
                    {
                        // Ignore any exceptions.
                    }
                    catch (FormatException)
                    {
                        // Ignore any exceptions.
                    }
                }
                else
                {
                    // Try to find out if the type has a type conversion to int.
                    //
                    TypeConverter conv = TypeDescriptor.GetConverter(type);

                    // Types without a conversion to int leave index at -1.
                    if (conv.CanConvertTo(typeof(int)))
                        index = (int)conv.ConvertTo(image, typeof(int));
                }
                // ------------------------------------------------------------

                // Only use the index if it is within the valid range.
                //
                if (index > -1 && index < imageList.Images.Count)
                {
                    bitmapResolved = imageList.Images[index];
                }
            }

            return bitmapResolved;
        }

		/// <summary>
		/// Retrieves teh image that should be displayed in the background.
		/// </summary>
		/// <param name="enabled">Specifies whether the element is disabled</param>
		/// <returns></returns>
		public Image GetImageBackground( bool enabled )
		{
			return GetImageBackground(enabled, this.imageBackground, this.imageBackgroundDisabled);
		}

		internal static Image GetImageBackground(bool enabled, Image imageBackground, Image imageBackgroundDisabled)
		{			
			// The disabled image replaces the normal one only when it is non-null. There is no
			// fallback the other way.
			if ( !enabled && imageBackgroundDisabled != null )
				return imageBackgroundDisabled;
			else
				return imageBackground;
		}

		/// <summary>
		/// Returns or sets the transparency of the logo that displays in the control area.
		/// </summary>
		public Alpha ImageAlpha
		{
			get { return (Alpha)imageAlpha;}
			set
			{
    			if ( (int)value != imageAlpha )
				{
					imageAlpha = (byte)value;
					this.MaintainNonDefaultFlags(AppearancePropFlags.ImageAlpha, value == Alpha.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageAlpha);
				}
			}
		}

        /// <summary>
        /// Specifies the transparency in which a themed element will be drawn.
        /// </summary>
        public Alpha ThemedElementAlpha
		{
			get { return (Alpha)themedElementAlpha;}
			set
			{
    			if ( (int)value != themedElementAlpha )
				{
					themedElementAlpha = (byte)value;
					this.MaintainNonDefaultFlags(AppearancePropFlags.ThemedElementAlpha, value == Alpha.Default);

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ThemedElementAlpha);
				}
			}
		}

		internal void InitializeFontData(Win.FontData fontData)
		{
			// Unlike DeserializeFontData, this announces non-null font data to the owner.
			this.fontData = fontData;

			// we may want to mark the Appearance object as having changed the setting.
			if (fontData != null && owner != null)
				owner.OnFontDataCreated();
		}

		/// <summary>
		/// Indicates whether the specified property has been set to a non-default value.
		/// </summary>
		/// <param name="requestedProp">The property to check if it has been changed.</param>
		/// <returns>True if it has been changed else false.</returns>
		public bool HasPropertyBeenSet(AppearancePropFlags requestedProp)
		{
			// The check includes font flags, because it goes through NonDefaultSettings rather
			// than the raw field.
			return ( this.NonDefaultSettings & requestedProp ) != 0 ;
		}

		/// <summary>
		/// Indicates whether the specified properties have been set to a non-default value.
		/// </summary>
		/// <param name="propertiesToCheck">The properties to check if they have been changed (can specify multiple by OR'ing them together).</param>
		/// <returns>True if any of the properties have been changed else false.</returns>
		public bool HavePropertiesBeenSet(AppearancePropFlags propertiesToCheck)
		{
			// True if any one of the given flags is set, not all of them.
			return ( propertiesToCheck & this.NonDefaultSettings ) != 0;
		}

		/// <summary>
		/// Appends the number of set properties, including font ones, using a localized format
		/// string. Nothing is appended when nothing is set.
		/// </summary>
		internal void AppendNonDefaultPropertyCount( System.Text.StringBuilder sb, bool prefixAdded )
		{
			AppearancePropFlags nondefaultSettings = this.NonDefaultSettings;
			
			int count = 0;

			long flagValue = 0x01;

			if (nondefaultSettings == 0)
				return;

			// Each set bit is cleared as it is counted, so the loop ends after the highest set
			// bit. For example, 0b1011 gives a count of 3.
			while (nondefaultSettings != 0)
			{
				AppearancePropFlags prop = (AppearancePropFlags)flagValue;

				if ((nondefaultSettings & prop) != 0)
				{
					count++;
					nondefaultSettings &= ~prop;
				}

				flagValue <<= 1;
			}

			if (prefixAdded)
				sb.Append(" - ");

			string formatStr = SR.GetString("PropertiesModifiedLiteral");

			// Use try/catch instead of just attempting to format.
			try
			{
				// The format string comes from resources. A malformed one is skipped rather than
				// allowed to throw.
				sb.Append(string.Format(formatStr, count.ToString()));
			}
			catch (System.FormatException)
			{
			}
		}

		/// <summary>
		/// Unlike the Owner setter, this sets the owner without any notification and without a
		/// change check.
		/// </summary>
		internal void InternalSetOwner(Appearance owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Returns an int that contain the flags that indicate if the properties in this appearance
		/// differ from their default values.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AppearancePropFlags NonDefaultSettings 
		{
			get
			{
				if (this.fontData != null)
					return this.nonDefaultSettings | this.fontData.NonDefaultSettings;

				return this.nonDefaultSettings;
			}			
		}

		/// <summary>
		/// Keeps the flag in step with the stored value: the default value clears the bit and
		/// anything else sets it. Only the local field is affected, never the font flags.
		/// </summary>
		private void MaintainNonDefaultFlags( AppearancePropFlags propFlag, bool isDefault )
		{
			if( isDefault )
				this.nonDefaultSettings &= ~propFlag;
            else
				this.nonDefaultSettings |= propFlag;
		}

		/// <summary>
		/// Clones the appearance data
		/// </summary>
		/// <returns>The AppearanceData instance</returns>
		public AppearanceData Clone()
		{
			return new AppearanceData(ref this);
		}

		private AppearanceData( ref AppearanceData source )
		{
			// The whole struct is copied first, including owner and the shared references. The two
			// fields that must not be shared are then fixed.
			this = source;

			if ( null != this.fontData )
			{
				// only bother cloning it if there are non-default settings
				if ( 0 != this.fontData.NonDefaultSettings )
				{
					this.fontData = this.fontData.Clone();
				}
				else
					this.fontData = null;
			}

			// A copy never reports to the source's owner; it has to be attached again explicitly.
			this.owner = null;
		}

        /// <summary>
        /// Determines how the background image is drawn as it is resized.
        /// </summary>
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			get 
			{ 
				// The getter stores Empty on first read, so reading also changes the struct. The
				// flag is unaffected, because Empty counts as the default.
				if ( null == this.imageBackgroundStretchMargins )
					this.imageBackgroundStretchMargins = ImageBackgroundStretchMargins.Empty;
				
				return this.imageBackgroundStretchMargins; 
			}
			set
			{
                // Check if the newly set value is different from the current value.
				if ( (object)value != (object)this.imageBackgroundStretchMargins )
				{
					// Modify the current value to be the new value.
					this.imageBackgroundStretchMargins = value;

					// Maintain the non-default flags.
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackgroundStretchMargins, 
						ImageBackgroundStretchMargins.Empty.Equals( value ) );

					// Notify the property has changed.
					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageBackgroundStretchMargins);
				}
			}
		}

		/// <summary>
		/// Specifies a background picture to be displayed in the disabled state.
		/// </summary>
		public Image ImageBackgroundDisabled
		{
			get { return this.imageBackgroundDisabled; }
			set
			{
				if ( value != this.imageBackgroundDisabled )
				{
					this.imageBackgroundDisabled = value;					
					this.MaintainNonDefaultFlags( AppearancePropFlags.ImageBackgroundDisabled, value == null );

					if ( this.owner != null )
						this.owner.NotifyPropChange(AppearancePropIds.ImageBackgroundDisabled);
				}
			}
		}
	}
}
