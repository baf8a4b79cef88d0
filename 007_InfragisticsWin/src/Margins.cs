namespace Infragistics.Win
{
    using System.Drawing;
    using System;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Runtime.Serialization.Formatters;
    using System.Globalization;

    /// <summary>
    /// A structure containing an integer value for the top, bottom, left, and right margins.
    /// </summary>
    [TypeConverter(typeof(Margins.MarginsTypeConverter))]
    [Serializable]
    public sealed partial class Margins : SubObjectBase, ICloneable, ISerializable
    {
        #region Private Members

        private int left, top, right, bottom;
        /// <summary>
        /// Defaults decide what ShouldSerialize and Reset mean. The parameterless constructor
        /// leaves all of them at zero.
        /// </summary>
        private int leftDefault, topDefault, rightDefault, bottomDefault;

        // Added AllowNegativeMarginValues to allow for negative margins.
        // 
        private bool allowNegativeMarginValues = false;

        // Added ForceSerialization property.
        // 
        private bool forceSerialization = false;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        ///
        public Margins() { }

        /// <summary>
        /// Initializes the margins; the specified values also become the default values.
        /// </summary>
        /// <param name="left">The left margin</param>
        /// <param name="top">The top margin</param>
        /// <param name="right">The right margin</param>
        /// <param name="bottom">The bottom margin</param>
        /// <param name="allowNegativeMarginValues">True to allow negative margin values</param>
        public Margins( int left, int top, int right, int bottom, bool allowNegativeMarginValues ) 
        {
            // The initial values double as the defaults, so a fresh instance reports nothing to
            // persist.
            this.left = this.leftDefault = left;
            this.top = this.topDefault = top;
            this.right = this.rightDefault = right;
            this.bottom = this.bottomDefault = bottom;

            // Added AllowNegativeMarginValues to allow for negative margins.
            // 
            this.allowNegativeMarginValues = allowNegativeMarginValues;
        }

        /// <summary>
        /// Initializes the margins, which may not be negative; the specified values also become the default values.
        /// </summary>
        public Margins( int left, int top, int right, int bottom ) : this( left, top, right, bottom, false ) { }

        /// <summary>
        /// Used by Clone to copy the current values and the defaults separately.
        /// </summary>
        private Margins( int left, int top, int right, int bottom,
            int leftDefault, int topDefault, int rightDefault, int bottomDefault, bool allowNegativeMarginValues ) 
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.leftDefault = leftDefault;
            this.topDefault = topDefault;
            this.rightDefault = rightDefault;
            this.bottomDefault = bottomDefault;

            // Added AllowNegativeMarginValues to allow for negative margins.
            // 
            this.allowNegativeMarginValues = allowNegativeMarginValues;
        }

        /// <summary>
        /// allowNegativeMarginValues and forceSerialization are not written by GetObjectData, so a
        /// deserialized instance always has both set to false.
        /// </summary>
        private Margins(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator siEnum = info.GetEnumerator();
            bool hasLeft = false, hasTop = false, hasRight = false, hasBottom = false;

            while (siEnum.MoveNext())
            {
                SerializationEntry entry = siEnum.Current;

                // Unknown entry names are ignored. Defaults and values may come in any order
                // because they are stored straight into fields, with no setter validation.
                switch (entry.Name)
                {
                    case "LeftDefault":
                        this.leftDefault = (int)Utils.DeserializeProperty(entry, typeof(int), this.leftDefault);
                        break;
                    case "TopDefault":
                        this.topDefault = (int)Utils.DeserializeProperty(entry, typeof(int), this.topDefault);
                        break;
                    case "RightDefault":
                        this.rightDefault = (int)Utils.DeserializeProperty(entry, typeof(int), this.rightDefault);
                        break;
                    case "BottomDefault":
                        this.bottomDefault = (int)Utils.DeserializeProperty(entry, typeof(int), this.bottomDefault);
                        break;
                    case "Left":
                        this.left = (int)Utils.DeserializeProperty(entry, typeof(int), this.left);
                        hasLeft = true;
                        break;
                    case "Top":
                        this.top = (int)Utils.DeserializeProperty(entry, typeof(int), this.top);
                        hasTop = true;
                        break;
                    case "Right":
                        this.right = (int)Utils.DeserializeProperty(entry, typeof(int), this.right);
                        hasRight = true;
                        break;
                    case "Bottom":
                        this.bottom = (int)Utils.DeserializeProperty(entry, typeof(int), this.bottom);
                        hasBottom = true;
                        break;
                }
            }

            // Sides left out by GetObjectData equal their defaults.
            if (!hasLeft)
                this.left = this.leftDefault;
            if (!hasTop)
                this.top = this.topDefault;
            if (!hasRight)
                this.right = this.rightDefault;
            if (!hasBottom)
                this.bottom = this.bottomDefault;
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Defaults are always written. A reader needs them to restore values that were left
            // out for being equal to their defaults.
            Utils.SerializeProperty(info, "LeftDefault", this.leftDefault);
            Utils.SerializeProperty(info, "TopDefault", this.topDefault);
            Utils.SerializeProperty(info, "RightDefault", this.rightDefault);
            Utils.SerializeProperty(info, "BottomDefault", this.bottomDefault);

            // Serialize the properties only if they have non-default values. Otherwise don't even
            // serialize because there is no point to it.
            //
            if (this.ShouldSerializeLeft())
                Utils.SerializeProperty(info, "Left", this.left);

            if (this.ShouldSerializeTop())
                Utils.SerializeProperty(info, "Top", this.top);

            if (this.ShouldSerializeRight())
                Utils.SerializeProperty(info, "Right", this.right);

            if (this.ShouldSerializeBottom())
                Utils.SerializeProperty(info, "Bottom", this.bottom);
        }

        #endregion Constructor

        #region LEFT/TOP/RIGHT/BOTTOM Properties

        /// <summary>
        /// Returns or sets an integer value for the left margin.
        /// </summary>
        [LocalizedDescription("LD_Margins_P_Left")]
        [LocalizedCategory("LC_Data")]
        public int Left
        {
            get { return this.left; }
            set 
            {
                // Setting an equal value returns early and raises no change notification.
                if (this.left == value)
                    return;

                // A negative value is allowed when it equals the default, so Reset never throws,
                // even with negative defaults.
                if (value != this.leftDefault && !this.allowNegativeMarginValues && value < 0)
                    throw new ArgumentOutOfRangeException("Margins.Left", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_181"));

                this.left = value;
                // Notification happens only after the field changes, so listeners see the new
                // value.
                this.NotifyPropChange(MarginsPropertyIds.Left); 
            }
        }

        /// <summary>
        /// Indicates whether the value of the property needs to be persisted.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeLeft()
        {
            return this.left != this.leftDefault;
        }

        /// <summary>
        /// Resets the margin to its default value.
        /// </summary>
        public void ResetLeft()
        {
            // Goes through the setter so a change still raises the notification.
            this.Left = this.leftDefault;
        }

        /// <summary>
        /// Returns or sets an integer value for the top margin.
        /// </summary>
        [LocalizedDescription("LD_Margins_P_Top")]
        [LocalizedCategory("LC_Data")]
        public int Top
        {
            get { return this.top; }
            set 
            {
                if (this.top == value)
                    return;

                // Same rule as Left: negative values throw unless negatives are allowed or the
                // value equals the default.
                if (value != this.topDefault && !this.allowNegativeMarginValues && value < 0)
                    throw new ArgumentOutOfRangeException("Margins.Top", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_181"));

                this.top = value;
                this.NotifyPropChange(MarginsPropertyIds.Top);
            }
        }

        /// <summary>
        /// Indicates whether the value of the property needs to be persisted.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeTop()
        {
            return this.top != this.topDefault;
        }

        /// <summary>
        /// Resets the margin to its default value.
        /// </summary>
        public void ResetTop()
        {
            this.Top = this.topDefault;
        }

        /// <summary>
        /// Returns or sets an integer value for the right margin.
        /// </summary>
        [LocalizedDescription("LD_Margins_P_Right")]
        [LocalizedCategory("LC_Data")]
        public int Right
        {
            get { return this.right; }
            set 
            {
                if (this.right == value)
                    return;

                // Same rule as Left: negative values throw unless negatives are allowed or the
                // value equals the default.
                if (value != this.rightDefault && !this.allowNegativeMarginValues && value < 0)
                    throw new ArgumentOutOfRangeException("Margins.Right", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_181"));

                this.right = value;
                this.NotifyPropChange(MarginsPropertyIds.Right); 
            }
        }

        /// <summary>
        /// Indicates whether the value of the property needs to be persisted.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRight()
        {
            return this.right != this.rightDefault;
        }

        /// <summary>
        /// Resets the margin to its default value.
        /// </summary>
        public void ResetRight()
        {
            this.Right = this.rightDefault;
        }

        /// <summary>
        /// Returns or sets an integer value for the bottom margin.
        /// </summary>
        [LocalizedDescription("LD_Margins_P_Bottom")]
        [LocalizedCategory("LC_Data")]
        public int Bottom
        {
            get { return this.bottom; }
            set 
            {
                if (this.bottom == value)
                    return;

                // Same rule as Left: negative values throw unless negatives are allowed or the
                // value equals the default.
                if (value != this.bottomDefault && !this.allowNegativeMarginValues && value < 0)
                    throw new ArgumentOutOfRangeException("Margins.Bottom", value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_181"));

                this.bottom = value;
                this.NotifyPropChange(MarginsPropertyIds.Bottom); 
            }
        }

        /// <summary>
        /// Indicates whether the value of the property needs to be persisted.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeBottom()
        {
            return this.bottom != this.bottomDefault;
        }

        /// <summary>
        /// Resets the margin to its default value.
        /// </summary>
        public void ResetBottom()
        {
            this.Bottom = this.bottomDefault;
        }

        /// <summary>
        /// Indicates whether the properties need to be forced to be persisted.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> By default the properties are persisted only if their values are not the default values. By setting this property to true,
        /// the properties will be serialized even if their values are the default values.</para>
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool ForceSerialization
        {
            // Reads false whenever some side already differs from its default. In that case the
            // margins are persisted anyway, so the flag itself is only saved when it is the sole
            // reason to persist.
            get { return this.forceSerialization && false == this.ShouldSerializeInternal(); }
            set { this.forceSerialization = value; }
        }
        #endregion LEFT/TOP/RIGHT/BOTTOM Properties

        #region HEIGHT/WIDTH Properties

        /// <summary>
        /// Returns total margin height for the top and bottom margin.
        /// </summary>
        [Browsable(false)]
        public int Height
        {
            // With negative margins allowed, this sum can be negative.
            get { return top + bottom; }
        }

        /// <summary>
        /// Returns total margin width for the left and right margin.
        /// </summary>
        [Browsable(false)]
        public int Width
        {
            get { return left + right; }
        }

        #endregion HEIGHT/WIDTH Properties

        #region AdjustRect

        /// <summary>
        /// Returns a rectangle adjusted for the current instance of this Margins 
        /// object.
        /// </summary>
        /// <param name="rect">The rectangle to adjust</param>
        /// <param name="addMargins">True to grow the rectangle by the margins, false to shrink it</param>
        /// <returns>The adjusted rectangle</returns>
        public Rectangle AdjustRect(Rectangle rect, bool addMargins)
        {
            if (addMargins)
            {
                // Growing moves the origin up and left by the leading margins and widens by both
                // sides. For example, rect (10,10,100,50) with all margins 2 gives (8,8,104,54).
                rect.X -= this.Left;
                rect.Width += this.Left + this.Right;
                rect.Y -= this.Top;
                rect.Height += this.Top + this.Bottom;
                return rect;
            }
            // Shrinking can give a negative width or height when the margins exceed the
            // rectangle's size; that result is not clamped.
            rect.X += this.Left;
            rect.Width -= this.Left + this.Right;
            rect.Y += this.Top;
            rect.Height -= this.Top + this.Bottom;

            return rect;
        }

        #endregion AdjustRect

        #region Clone

        /// <summary>
        /// Returns a clone of this instance of the Margins object.
        /// </summary>
        public object Clone()
        {
            // Copies the defaults and the negative flag but not forceSerialization, so a clone
            // starts with that flag off.
            return new Margins(this.left, this.top, this.right, this.bottom, this.leftDefault,
                this.topDefault, this.rightDefault, this.bottomDefault, this.allowNegativeMarginValues);
        }

        #endregion Clone

        #region Reset

        /// <summary>
        /// Resets the properties of this instance of the Margins object
        /// to their initial default values. <see cref="ShouldSerialize"/>
        /// </summary>
        public void Reset()
        {
            // Each setter raises its own notification, so a reset can raise up to four changes.
            this.Left = this.leftDefault;
            this.Right = this.rightDefault;
            this.Top = this.topDefault;
            this.Bottom = this.bottomDefault;
        }

        #endregion Reset

        #region ShouldSerialize

        /// <summary>
        /// Indicates whether the value of the properties of this 
        /// instance of the Margin class need to be persisted. <see cref="Reset"/>
        /// </summary>
        /// <returns>True if any of the features or values begins the Margins object need to be persisted</returns>
        public bool ShouldSerialize()
        {
            // forceSerialization lets margins that sit at their defaults still be persisted.
            return this.forceSerialization || this.ShouldSerializeInternal();
        }

        private bool ShouldSerializeInternal()
        {
            return this.ShouldSerializeLeft()
                || this.ShouldSerializeTop()
                || this.ShouldSerializeRight()
                || this.ShouldSerializeBottom();
        }

        #endregion  ShouldSerialize

        #region ToString

        /// <summary>
        /// Returns the string representation of this instance of the Margin object.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Left = {0}, Top = {1}, Right = {2}, Bottom = {3}",
                left, top, right, bottom);
        }

        #endregion ToString

        #region Equals and GetHashCode

        /// <summary>
        /// Indicates whether the specified <see cref="System.Object"></see> 
        /// is equal to the current <see cref="System.Object"></see>.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The 'is' test already rejects null, so the null check below never changes the
            // result.
            if (!(obj is Margins))
                return false;

            if (obj == null) 
                return false;

            Margins objTest = (Margins)obj;

            // Compares only the current values; the defaults and the negative flag are ignored.
            return this.left == objTest.left &&
                this.top == objTest.top &&
                this.right == objTest.right &&
                this.bottom == objTest.bottom;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// <see cref="System.Object.GetHashCode"></see> is suitable for
        /// use in hashing algorithms and data structures like a hash 
        /// table.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is per instance, so two Margins that compare equal usually hash
            // differently. Hashed collections will not treat them as the same key.
            return base.GetHashCode();
        }

        #endregion Equals and GetHashCode


        #region MarginsTypeConverter Nested Type

        /// <summary>
        /// Type converter for Margins
        /// </summary>
		public sealed class MarginsTypeConverter : ExpandableObjectConverter
		{
            /// <summary>
            /// Specifies whether this converter provides properties
            /// </summary>
            /// <param name="context">The ITypeDescriptor context</param>
            /// <returns>True if this converter supports the GetProperties method</returns>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
                return true;
			}

            /// <summary>
            /// Returns the set of properties for the specified data value
            /// </summary>
            /// <param name="context">The ITypeDescriptor context</param>
            /// <param name="value">The value for which properties are retrieved</param>
            /// <param name="attributes">The list of attributes</param>
            /// <returns>The properties for the specified type of the specified value</returns>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
                PropertyDescriptorCollection propValues = null;
                Margins margins = value as Margins;
                if (margins != null)
                {
                    // Designer expansion shows only the four sides. Other public members such as
                    // Height, Width and ForceSerialization are filtered out.
                    PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(margins);
                    
                    // The array has room for exactly four entries. A fifth matching name would
                    // overflow it; fewer matches leave null slots.
                    PropertyDescriptor[] propDescriptors = new PropertyDescriptor[4];
					int numDescr = 0;
                    foreach (PropertyDescriptor prop in baseProps)
                    {
                        string name = prop.Name;
                        if (name == "Left" || name == "Top" || name == "Right" || name == "Bottom")
                        {
							propDescriptors[numDescr] = prop;
							numDescr++;
                        }
                    }
                    // Sorted into Left, Top, Right, Bottom order so the expanded grid shows them
                    // in the same order as the string form.
                    propValues = new PropertyDescriptorCollection(propDescriptors).Sort( new string[]{"Left", "Top", "Right", "Bottom"});
                }
                return propValues;
			}

            /// <summary>
            /// Returns true if the converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context">The ITypeDescriptor context</param>
            /// <param name="destinationType">The destination object type</param>
            /// <returns>True if the convert can convert to the specified type</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
                if (typeof(string) == destinationType)
                    return true;

				return base.CanConvertTo(context, destinationType);
			}

            /// <summary>
            /// Converts the data value to the specified type.
            /// </summary>
            /// <param name="context">The ITypeDescriptor context</param>
            /// <param name="culture">The culture for the conversion</param>
            /// <param name="value">The data value to convert</param>
            /// <param name="destinationType">The destination type to convert to</param>
            /// <returns>The converted data value</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
			{
                if (typeof(string) == destinationType && value is Margins)
                {
                    if (null == culture)
                        culture = CultureInfo.CurrentCulture;

                    // The culture's list separator joins the four values. For example, in en-US
                    // that is "1, 2, 3, 4", and ConvertFrom splits on the same separator.
                    string separator = culture.TextInfo.ListSeparator;
                    Margins margins = (Margins)value;

                    return string.Format( "{0}{4} {1}{4} {2}{4} {3}", margins.Left, margins.Top, margins.Right, margins.Bottom, separator );
                }

                return base.ConvertTo(context, culture, value, destinationType);
			}

            /// <summary>
            /// Returns true if the converter can convert an object of the specified type.
            /// </summary>
            /// <param name="context">The ITypeDescriptor context</param>
            /// <param name="sourceType">The type of object to convert</param>
            /// <returns>True if the converter can convert the object</returns>
			public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
			{
                if (typeof(string) == sourceType)
                    return true;

				return base.CanConvertFrom(context, sourceType);
			}

            /// <summary>
            /// Converts the the data value to the converter's desired type.
            /// </summary>
            /// <param name="context">The ITypeDescriptor context</param>
            /// <param name="culture">The culture for the conversion</param>
            /// <param name="value">The data value to convert</param>
            /// <returns>The converted data value</returns>
			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
                if (value is string)
                {
                    if (null == culture)
                        culture = CultureInfo.CurrentCulture;

                    string separator = culture.TextInfo.ListSeparator;

                    string s = ((string)value).Trim();

                    // Blank or whitespace-only text converts to null, not to a Margins.
                    if (s.Length == 0)
                        return null;

                    // Only the first character of the separator is used. Spaces left around each
                    // piece are handled by the int converter.
                    string[] words = s.Split(separator[0]);

                    // Exactly four values are required; any other count throws.
                    if (words.Length != 4)
                        throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_188", s, separator));

                    TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));

                    int[] pts = new int[4];
                    
                    // A piece that is not an integer makes the int converter throw, so no partial
                    // Margins is built.
                    for (int i = 0; i < pts.Length; i++)
                        pts[i] = (int)intConverter.ConvertFromString(words[i]);
                
                    // Parsed values become the defaults too, and negatives are not allowed; yet no
                    // exception is raised, because each value equals its own default and the
                    // constructor does no checks anyway.
                    return new Margins(pts[0], pts[1], pts[2], pts[3], false/*AllowNegativeMarginValues*/);
                }

                return base.ConvertFrom(context, culture, value);
			}
		}
		#endregion MarginsTypeConverter Nested Type
    }
}
