/*
 * Holds a sparse set of appearance property values for a style: a flag word records which
 * properties are set, and a compact object array keeps one value per set flag in ascending bit
 * order. Add, Remove and Reset keep the flags and the array in step. The InitializeFrom overloads
 * fill the set from an AppearanceBase or from another AppearanceInfo, and Initialize pushes it
 * back onto an AppearanceBase. MergeData copies values into an AppearanceData that is being
 * resolved. LoadContents and SaveContents read and write the set as XML attributes plus child
 * elements.
 */
namespace Infragistics.Win.AppStyling
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml;
	using System.ComponentModel;

	internal abstract class AppearanceInfo : StyleInfoBase
	{
		#region Constants

		/// <summary>
		/// Used both as the size of the first values array and as the amount the array grows by
		/// each time it fills.
		/// </summary>
		private const int DefaultArrayCapacity = 4;

		#endregion Constants

		#region Member Variables

		/// <summary>
		/// Data passed to the AppearanceInfo constructor to initialize the value properties.
		/// </summary>
		private AppearancePropFlags appearanceFlags = AppearancePropFlags.None;

		/// <summary>
		/// Array that contains values for the appearance properties. The position in the array of a given property's value
		/// is determined by the set flags. The array is sized to just handle the needed values (as opposed to being the same
		/// size as AppearanceData).
		/// </summary>
		private object[] appearanceValues = null;

		/// <summary>
		/// Each color gets to set a color category which will determine how to adjust its shade when
		/// used to draw a themed element.
		/// </summary>
		/// <seealso cref="StyleUtilities.ColorCategories"/>
		private string colorCategory = null;

		#endregion //Member Variables

		#region Infrastructure

		/// <summary>
		/// Initializes a new <see cref="AppearanceInfo"/>.
		/// </summary>
		protected AppearanceInfo()
		{
		} //AppearanceInfo

		/// <summary>
		/// Initializes a new <see cref="AppearanceInfo"/>.
		/// </summary>
		protected AppearanceInfo(AppearancePropFlags appearanceFlags, object[] appearanceValues)
		{
			// Both are stored as given, so the array must already hold one value per set flag, in
			// ascending bit order, for the indexed lookups to find the right slots.
			this.appearanceFlags = appearanceFlags;
			this.appearanceValues = appearanceValues;
		} //AppearanceInfo

		#endregion Infrastructure

		#region Properties

		#region AppearanceFlags

		/// <summary>
		/// Gets the bit array that contains the flags for which appearance properties are applicable.
		/// </summary>
		public AppearancePropFlags AppearanceFlags
		{
			get{ return this.appearanceFlags; }
		} //AppearanceFlags

		#endregion AppearanceFlags

		#region AppearanceValues

		/// <summary>
		/// Gets the array of the values for the flags that are enabled in the AppearanceFlags property.
		/// </summary>
		public object[] AppearanceValues
		{
			get{ return this.appearanceValues; }
		} //AppearanceValues

		#endregion AppearanceValues

		#region ColorCategory

		/// <summary>
		/// Gets or sets the color category controlling how to adjust the color when used to draw a themed element.
		/// </summary>
		public string ColorCategory
		{
			get{ return this.colorCategory; }
			set
			{
				// An empty category is stored as null, so ShouldSerialize and SaveContents treat
				// "" and null alike.
				if (value != null && value.Length == 0)
					value = null;

				this.colorCategory = value;
			} //set
		} //ColorCategory

		#endregion //ColorCategory

		#endregion //Properties

		#region Methods

		#region Add

		/// <summary>
		/// Adds a value or replaces the one already stored for a single property flag, shifting
		/// later values so the array stays ordered by bit. For example, with four values filling a
		/// four-slot array and the new flag falling at position 2, the array grows to eight: slots
		/// 0 and 1 are copied as they are, the old slots 2 and 3 move to 3 and 4, and the new value
		/// goes into slot 2.
		/// </summary>
		internal void Add(AppearancePropFlags property, object value)
		{
			if ((this.appearanceFlags & property) == 0)
			{
				if (this.appearanceValues == null)
				{
					// The first value always starts a fresh array in slot 0, and the flag word
					// becomes just this property.
					this.appearanceValues = new object[AppearanceInfo.DefaultArrayCapacity];
					this.appearanceValues[0] = value;
					this.appearanceFlags = property;
					return;
				} //end if

				int sizeFilled = StyleUtilities.GetBitCount(this.appearanceFlags);

				// Taken before the flag is set, so it is the slot the new value will occupy among
				// the values already stored.
				int insertionPoint = this.IndexOf(property);

				if (sizeFilled == this.appearanceValues.Length)
				{
					// Grows by the default capacity, capped at 64, one slot for each bit of the
					// long-based flag word.
					int newSize = Math.Min((this.appearanceValues.Length + AppearanceInfo.DefaultArrayCapacity), 64);
					object[] newArray = new object[newSize];

					if (insertionPoint > 0)
						Array.Copy(this.appearanceValues,
							0, newArray, 0, insertionPoint);

					if (insertionPoint < sizeFilled)
						Array.Copy(this.appearanceValues,
							insertionPoint, newArray, insertionPoint + 1, sizeFilled - insertionPoint);

					this.appearanceValues = newArray;
				} //end if
				else if (insertionPoint < sizeFilled)
				{
					// When there is spare room, the tail from the insertion point moves up by one
					// in place to open the slot.
					Array.Copy(this.appearanceValues, 
							insertionPoint, this.appearanceValues, insertionPoint + 1, sizeFilled - insertionPoint);
				} //end else

				this.appearanceValues[insertionPoint] = value;
				this.appearanceFlags |= property;
			} //end if
			else
			{
				int index = this.IndexOf(property);
				// An existing value is only overwritten when it differs from the new one.
				if (StyleUtilities.Equals(value, this.appearanceValues[index]) == false)
					this.appearanceValues[index] = value;
			} //end else
		} //Add

		#endregion Add

		/// <summary>
		/// Callback for IterateBitArrayHelper, called with each bit and the context object. An
		/// AppearanceBase or AppearanceInfo context pulls that property from the source. A null
		/// context, which Reset passes, removes the property.
		/// </summary>
		private void CopyProperty(long propertyBit, object context)
		{
			AppearancePropFlags flag = (AppearancePropFlags)propertyBit;
			
			if (context is AppearanceBase)
			{
				AppearanceBase source = context as AppearanceBase;
				this.CopyProperty(source, flag);
			} //end if
			else if (context is AppearanceInfo)
			{
				AppearanceInfo source = context as AppearanceInfo;
				this.CopyProperty(source, flag);
			} //end else
			else if (context == null)
			{
				this.Remove(flag);
			} //end null
		} //CopyProperty

		/// <summary>
		/// Keeps the property only when the source has it set to a non-default value; otherwise it
		/// is removed here, which is how InitializeFrom clears properties the source does not set.
		/// </summary>
		private void CopyProperty(AppearanceInfo source, AppearancePropFlags property)
		{
			object value = source.GetProperty(property, false);
			if (value != null && StyleUtilities.Equals(value, StyleUtilities.GetDefaultValue(property)) == false)
			{
				this.Add(property, value);
			} //end if
			else
			{
				this.Remove(property);
			} //end else
		} //CopyProperty

		/// <summary>
		/// Reads the property from an AppearanceBase through its TypeDescriptor properties, then
		/// keeps it or removes it depending on whether it differs from the default.
		/// </summary>
		private void CopyProperty(AppearanceBase source, AppearancePropFlags property)
		{
			object value;

			switch (property)
			{
				case AppearancePropFlags.FontName:
				case AppearancePropFlags.FontBold:
				case AppearancePropFlags.FontItalic:
				case AppearancePropFlags.FontUnderline:
				case AppearancePropFlags.FontStrikeout:
				{
					// Font flags drop their four-character "Font" prefix to name the FontData
					// property, for example FontBold reads FontData.Bold.
					PropertyDescriptor fontProp = TypeDescriptor.GetProperties(typeof(FontData))
						[property.ToString().Substring(4)];
					value = fontProp.GetValue(source.FontData);
					break;
				} //end font switch case
				case AppearancePropFlags.FontSize:
				{
					// FontSize has no FontData property of the matching name, so it maps to
					// SizeInPoints.
					PropertyDescriptor fontProp = TypeDescriptor.GetProperties(typeof(FontData))["SizeInPoints"];
					value = fontProp.GetValue(source.FontData);
					break;
				} //end font switch case
				default:
				{
					// Any other flag is looked up on AppearanceBase by its enum name; a null value
					// then goes through the default comparison below.
					PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(AppearanceBase))
						[property.ToString()];

					if (prop != null)
						value = prop.GetValue(source);
					else
					{
						Debug.Assert(false, "What just got converted?");
						value = null;
					} //end else
					break;
				} //end default
			} //end switch

			if (StyleUtilities.Equals(value, StyleUtilities.GetDefaultValue(property)) == false)
				this.Add(property, value);
			else
				this.Remove(property);
		} //CopyProperty

		/// <summary>
		/// Returns the object to its empty state: no flags, no array and no category.
		/// </summary>
		protected void DisposeContents()
		{
			this.appearanceFlags = AppearancePropFlags.None;
			this.appearanceValues = null;
			this.colorCategory = null;
		} //DisposeContents

		/// <summary>
		/// Stored colors may be plain Color values or NamedColor wrappers; merging uses the
		/// wrapper's Actual color.
		/// </summary>
		private static Color GetColor(object propertyValue)
		{
			if (propertyValue is NamedColor)
				return (propertyValue as NamedColor).Actual;
			else
				return (Color)propertyValue;
		} //GetColor

		#region GetProperty
		/// <summary>
		/// Internal method that allows the action of adding an <see cref="AppearanceProp"/>; to be accessed by objects that 
		/// know about AppearanceProp but should not expose the same
		/// functionality publicly.
		/// </summary>
		/// <param name="property">Member being requested.</param>
		/// <param name="returnDefaultIfNull">if true, return default member value when the set member is null.</param>		
		internal object GetProperty(AppearancePropFlags property, bool returnDefaultIfNull)
		{
			Debug.Assert( 1 <= (long)property && (long)property <= StyleUtilities.AppearancePropFlagsMaxValue, "AppearanceProp out of range");

			if ((this.appearanceFlags & property) != 0)
			{
				// The flag is known to be set here, so IndexOf gives its slot in the compact
				// array.
				object retVal = this.appearanceValues[this.IndexOf(property)];
				return retVal;
			} 
			else if (returnDefaultIfNull == true)
			{
				object retVal = StyleUtilities.GetDefaultValue(property);
				Debug.Assert( retVal != null, "Default value should not be null");
				return retVal;
			}

			return null;
		} //GetProperty
		#endregion GetProperty

		/// <summary>
		/// Maps a property flag to its slot in appearanceValues by way of its bit position within
		/// the current flags.
		/// </summary>
		private int IndexOf(AppearancePropFlags appearanceProp)
		{
			return StyleUtilities.IndexOfBit((long)appearanceProp, (long)this.appearanceFlags);
		} //IndexOf

		#region Initialize
		/// <summary>
		/// Writes every property set here onto the given appearance, one SetProperty call per set
		/// bit.
		/// </summary>
		internal void Initialize(AppearanceBase appearance)
		{
			StyleUtilities.IterateBitArrayHelper((long)this.appearanceFlags, 
				appearance,
				new BitArrayIteratorCallback(this.SetProperty));
		} //Initialize
		#endregion Initialize

		#region InitializeFrom
		internal void InitializeFrom(AppearanceBase appearance)
		{
			// Copies every render and cursor property that the appearance has at a non-default
			// value.
			this.InitializeFrom(appearance, AppearancePropFlags.AllRenderAndCursor);
		} //InitializeFrom

		internal void InitializeFrom(AppearanceBase appearance, AppearancePropFlags propertiesToCopy)
		{
			// only copy properties that are not at their default values
			propertiesToCopy &= appearance.NonDefaultSettings;
			// The walk covers the current flags as well as the ones to copy, so a property set
			// here but default on the source is removed rather than left stale. Every property
			// already set here is re-read from the source, even when it is not in
			// propertiesToCopy.
			StyleUtilities.IterateBitArrayHelper((long)this.appearanceFlags | (long)propertiesToCopy, 
				appearance,
				new BitArrayIteratorCallback(this.CopyProperty));
		} //InitializeFrom

		internal void InitializeFrom(AppearanceInfo appearanceInfo, AppearancePropFlags propertiesToCopy)
		{
			// The category is copied from the source as well as the property values.
			this.colorCategory = appearanceInfo.ColorCategory;

			// only copy properties that are not at their default values
			propertiesToCopy &= appearanceInfo.appearanceFlags;
			// As in the AppearanceBase overload, the union means properties set here but not on
			// the source are removed by CopyProperty.
			StyleUtilities.IterateBitArrayHelper((long)this.appearanceFlags | (long)propertiesToCopy, 
				appearanceInfo,
				new BitArrayIteratorCallback(this.CopyProperty));
		} //InitializeFrom
		#endregion InitializeFrom

		#region LoadContents
		/// <summary>
		/// Reads the current element's attributes into properties, then reads child elements until
		/// the end tag named by endElementTag. The "name" attribute is skipped, and colorCategory
		/// is stored directly in the field.
		/// </summary>
		protected static void LoadContents(XmlReader reader, StyleParseInfo parseInfo, 
			AppearanceInfo appearanceInfo, string endElementTag)
		{
			reader.MoveToFirstAttribute();
			do
			{
				if (reader.LocalName == "name")
					continue;
				else if (reader.LocalName == "colorCategory")
					appearanceInfo.colorCategory = reader.Value;
				else
				{
					// Attribute names that map to no flag give zero and are ignored.
					AppearancePropFlags prop = StyleUtilities.GetAppearancePropFromAttribute(reader.LocalName);
					if (prop != 0)
					{
						object val = null;

						switch (prop)
						{
							#region Colors
							case AppearancePropFlags.BackColor:
							case AppearancePropFlags.BackColor2:
							case AppearancePropFlags.BackColorDisabled:
							case AppearancePropFlags.BackColorDisabled2:
							case AppearancePropFlags.ForeColor:
							case AppearancePropFlags.ForeColorDisabled:
							case AppearancePropFlags.BorderColor:
							case AppearancePropFlags.BorderColor3DBase:
							case AppearancePropFlags.BorderColor2:
								val = parseInfo.ParseColor(reader.Value);
								break;
							#endregion Colors
							#region short case
							case AppearancePropFlags.AlphaLevel:
								val = parseInfo.ParseShort(reader.Value, (short)0);
								break;
							#endregion short case
							#region alpha cases
							case AppearancePropFlags.BackColorAlpha:
							case AppearancePropFlags.BorderAlpha:
							case AppearancePropFlags.ForegroundAlpha:
							case AppearancePropFlags.ImageAlpha:
							case AppearancePropFlags.ImageBackgroundAlpha:
							case AppearancePropFlags.ThemedElementAlpha:
								val = parseInfo.ParseEnum(Infragistics.Win.Alpha.Default, reader.Value);
								break;
							#endregion alpha cases
							#region enums
							case AppearancePropFlags.BackGradientAlignment:
								val = parseInfo.ParseEnum(GradientAlignment.Default, reader.Value);
								break;
							case AppearancePropFlags.BackGradientStyle:
								val = parseInfo.ParseEnum(GradientStyle.Default, reader.Value);
								break;
							case AppearancePropFlags.BackHatchStyle:
								val = parseInfo.ParseEnum(BackHatchStyle.Default, reader.Value);
								break;
							case AppearancePropFlags.ImageBackgroundOrigin:
								val = parseInfo.ParseEnum(ImageBackgroundOrigin.Relative, reader.Value);
								break;
							case AppearancePropFlags.ImageBackgroundStyle:
								val = parseInfo.ParseEnum(ImageBackgroundStyle.Default, reader.Value);
								break;
							#endregion enums
							#region font name
							case AppearancePropFlags.FontName:
								// A font name equal to the default is left unset rather than
								// stored.
								if (object.Equals((object)reader.Value,
									StyleUtilities.GetDefaultValue(AppearancePropFlags.FontName)) == false)
									val = parseInfo.StoreValue(reader.Value);
								break;
							#endregion font name
							#region DefaultableBoolean cases
							case AppearancePropFlags.FontBold:
							case AppearancePropFlags.FontItalic:
							case AppearancePropFlags.FontStrikeout:
							case AppearancePropFlags.FontUnderline:
								val = parseInfo.ParseEnum(DefaultableBoolean.Default, reader.Value);
								break;
							#endregion DefaultableBoolean cases
							#region float val
							case AppearancePropFlags.FontSize:
								val = parseInfo.ParseFloat(reader.Value, (Single)0.0);
								break;
							#endregion
							#region HAlign cases
							case AppearancePropFlags.ImageHAlign:
							case AppearancePropFlags.TextHAlign:
								val = parseInfo.ParseEnum(Infragistics.Win.HAlign.Default, reader.Value);
								break;
							#endregion HAlign cases
							#region VAlign cases
							case AppearancePropFlags.ImageVAlign:
							case AppearancePropFlags.TextVAlign:
								val = parseInfo.ParseEnum(Infragistics.Win.VAlign.Default, reader.Value);
								break;
							#endregion
							#region TextTrimming
							case AppearancePropFlags.TextTrimming:
								val = parseInfo.ParseEnum(Infragistics.Win.TextTrimming.Default, reader.Value);
								break;
							#endregion

							case AppearancePropFlags.ImageBackgroundStretchMargins:
							{
								val = parseInfo.ParseStretchMargins(reader.Value);
								break;
							}
						} //end switch

						// Values that failed to parse, or were left null on purpose, are not
						// added.
						if (val != null)
							appearanceInfo.Add(prop, val);
					} //end if
				} //end else
			} while (reader.MoveToNextAttribute());
			// Returns the reader from the attributes to the element so the IsEmptyElement check
			// and the child loop start from the element itself.
			reader.MoveToElement();
			
			if ( !reader.IsEmptyElement )
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						string tag = reader.LocalName;
						switch (tag)
						{
							case "image":
							case "imageBackground":
							case "imageBackgroundDisabled":
								if ( !reader.IsEmptyElement )
								{
									// The tag name is captured before ReadString, because
									// ReadString moves the reader past the element's text.
									string attribName = reader.LocalName;
									string value = reader.ReadString();
									if (value != null && value.Length > 0)
									{
										AppearancePropFlags prop = StyleUtilities.GetAppearancePropFromAttribute(attribName);
										object val = parseInfo.ParseImage(value);
										if (val != null)
											appearanceInfo.Add(prop, val);
									} //end if
								} //end if
								break;
							case "cursor":
							{
								object val = parseInfo.ParseCursor(reader.ReadString());
								if (val != null)
									appearanceInfo.Add(AppearancePropFlags.Cursor, val);
								break;
							} //end cursor case
							default:
								// Child elements this class does not handle go to the virtual
								// ParseElement, which does nothing unless a derived class
								// overrides it.
								appearanceInfo.ParseElement(reader, parseInfo);
								break;
						} //end switch
					} //end if
					else if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == endElementTag)
						break;
				} //end while
			} //end if
		} //LoadContents
		#endregion LoadContents

		#region MergeData
		/// <summary>
		/// Fills in requested properties that are set here and still default on the AppearanceData,
		/// then clears those bits from requestedProps. The bits left in requestedProps are the ones
		/// still to be supplied from elsewhere, and values already on the AppearanceData are never
		/// overwritten.
		/// </summary>
		internal void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// What properties are set on the AppearanceInfo.
			AppearancePropFlags appearanceFlags = this.appearanceFlags;

			// What are the properties set on the appearance that are being requested.
			AppearancePropFlags intersect = appearanceFlags & requestedProps;

			// Exclude the properties that are already set on the AppearanceData.
			intersect &= ~appearance.NonDefaultSettings;

			// Remove from the list of requested props.
			requestedProps ^= intersect;

			// The bits still to merge; the loop stops once they are all handled, rather than
			// scanning all 64 bits.
			long innerIter = (long)intersect;

			if (innerIter != 0)
			{
				long iter = 1;        // used to find set bits
				long outerIter = (long)appearanceFlags; // used to find the index of the array containing the values
				int values_index = default(int);

				// values_index counts the stored flags below the current bit, which is the slot of
				// that bit's value. For example, with flags at bits 0, 2 and 5 holding [a, b, c]
				// and bits 2 and 5 requested, bit 0 moves the index to 1, bit 2 merges b and moves
				// it to 2, and bit 5 merges c.
				while (innerIter != 0)
				{
					if ((innerIter & iter) != 0)
					{
						innerIter ^= iter;
						AppearanceInfo.MergeAppearanceProp(ref appearance,
													(AppearancePropFlags)iter,
													this.appearanceValues[values_index]);
					}

					// The index moves after the merge test, so a merged bit reads the slot counted
					// for the bits below it.
					if ((outerIter & iter) != 0)
						values_index++;

					iter <<= 1;
				} // end while
			} // end if
		} //MergeData

		internal void MergeDataExclude(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			ref AppearancePropFlags excludedProps)
		{
			// Always exclude the ones that should not be merged.
			AppearancePropFlags intersect = requestedProps & excludedProps;           
			// Excluded bits are hidden from MergeData and then restored, so they stay in
			// requestedProps as unresolved for later sources.
			requestedProps = requestedProps & ~intersect;
			this.MergeData(ref appearance, ref requestedProps);
			requestedProps |= intersect;
		} //MergeDataExclude

		internal void MergeDataInclude(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			ref AppearancePropFlags includedProps)
		{
			// Turns an include list into an exclude list: every render and cursor property not
			// included is excluded.
			AppearancePropFlags makeExclude = AppearancePropFlags.AllRenderAndCursor;
			makeExclude = makeExclude & ~includedProps;
			this.MergeDataExclude(ref appearance, ref requestedProps, ref makeExclude);
		} // MergeDataInclude
		#endregion MergeData

		/// <summary>
		/// Unboxes one stored value onto the matching AppearanceData member. Colors go through
		/// GetColor, and flags not listed here are ignored.
		/// </summary>
		private static void MergeAppearanceProp(ref AppearanceData appearance, AppearancePropFlags property, object propertyValue)
		{
			switch (property)
			{
				case AppearancePropFlags.AlphaLevel:
					appearance.AlphaLevel = (short)propertyValue;
					break;
				case AppearancePropFlags.BackColor:
					appearance.BackColor = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.BackColor2:
					appearance.BackColor2 = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.BackColorAlpha:
					appearance.BackColorAlpha = (Alpha)propertyValue;
					break;
				case AppearancePropFlags.BackColorDisabled:
					appearance.BackColorDisabled = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.BackColorDisabled2:
					appearance.BackColorDisabled2 = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.BackGradientAlignment:
					appearance.BackGradientAlignment = (GradientAlignment)propertyValue;
					break;
				case AppearancePropFlags.BackGradientStyle:
					appearance.BackGradientStyle = (GradientStyle)propertyValue;
					break;
				case AppearancePropFlags.BackHatchStyle:
					appearance.BackHatchStyle = (BackHatchStyle)propertyValue;
					break;
				case AppearancePropFlags.BorderAlpha:
					appearance.BorderAlpha = (Alpha)propertyValue;
					break;
				case AppearancePropFlags.BorderColor:
					appearance.BorderColor = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.BorderColor2:
					appearance.BorderColor2 = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.BorderColor3DBase:
					appearance.BorderColor3DBase = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.Cursor:
					appearance.Cursor = (Cursor)propertyValue;
					break;
				case AppearancePropFlags.FontBold:
					appearance.FontData.Bold = (DefaultableBoolean)(propertyValue);
					break;
				case AppearancePropFlags.FontItalic:
					appearance.FontData.Italic = (DefaultableBoolean)(propertyValue);
					break;
				case AppearancePropFlags.FontName:
					appearance.FontData.Name = (string)(propertyValue);
					break;
				case AppearancePropFlags.FontSize:
					appearance.FontData.SizeInPoints = (float)(propertyValue);
					break;
				case AppearancePropFlags.FontStrikeout:
					appearance.FontData.Strikeout = (DefaultableBoolean)(propertyValue);
					break;
				case AppearancePropFlags.FontUnderline:
					appearance.FontData.Underline = (DefaultableBoolean)(propertyValue);
					break;
				case AppearancePropFlags.ForeColor:
					appearance.ForeColor = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.ForeColorDisabled:
					appearance.ForeColorDisabled = AppearanceInfo.GetColor(propertyValue);
					break;
				case AppearancePropFlags.ForegroundAlpha:
					appearance.ForegroundAlpha = (Alpha)propertyValue;
					break;
				case AppearancePropFlags.Image:
					appearance.Image = propertyValue;
					break;
				case AppearancePropFlags.ImageAlpha:
					appearance.ImageAlpha = (Alpha)propertyValue;
					break;
				case AppearancePropFlags.ImageBackground:
					appearance.ImageBackground = (Image)propertyValue;
					break;
				case AppearancePropFlags.ImageBackgroundAlpha:
					appearance.ImageBackgroundAlpha = (Alpha)propertyValue;
					break;
				case AppearancePropFlags.ImageBackgroundDisabled:
					appearance.ImageBackgroundDisabled = (Image)propertyValue;
					break;
				case AppearancePropFlags.ImageBackgroundOrigin:
					appearance.ImageBackgroundOrigin = (ImageBackgroundOrigin)propertyValue;
					break;
				case AppearancePropFlags.ImageBackgroundStyle:
					appearance.ImageBackgroundStyle = (ImageBackgroundStyle)propertyValue;
					break;
				case AppearancePropFlags.TextTrimming:
					appearance.TextTrimming = (TextTrimming)propertyValue;
					break;
				case AppearancePropFlags.ImageBackgroundStretchMargins:
					appearance.ImageBackgroundStretchMargins = (ImageBackgroundStretchMargins)propertyValue;
					break;
				case AppearancePropFlags.ImageHAlign:
					appearance.ImageHAlign = (HAlign)propertyValue;
					break;
				case AppearancePropFlags.ImageVAlign:
					appearance.ImageVAlign = (VAlign)propertyValue;
					break;
				case AppearancePropFlags.TextHAlign:
					appearance.TextHAlign = (HAlign)propertyValue;
					break;
				case AppearancePropFlags.TextVAlign:
					appearance.TextVAlign = (VAlign)propertyValue;
					break;
				case AppearancePropFlags.ThemedElementAlpha:
					appearance.ThemedElementAlpha = (Alpha)propertyValue;
					break;
			} //end switch
		} //MergeAppearanceProp
			

		#region ParseElement

		/// <summary>
		/// Hook for child elements LoadContents does not recognize; the reader is positioned on
		/// that element when it is called.
		/// </summary>
		protected virtual void ParseElement(XmlReader reader, StyleParseInfo parseInfo)
		{
		} //ParseElement

		#endregion ParseElement

		#region Remove
		/// <summary>
		/// Does nothing when the flag is not set. Otherwise the value's slot is removed using the
		/// flags as they were before the change, and only then is the bit cleared, so the helper
		/// can still locate the slot.
		/// </summary>
		internal void Remove(AppearancePropFlags property)
		{
			if ((this.appearanceFlags & property) != 0)
			{
				StyleUtilities.RemoveItemHelper(this.appearanceValues, (long)property, (long)this.appearanceFlags);
				this.appearanceFlags ^= property;
			} //end if
		} //Remove
		#endregion Remove

		#region Reset

		internal void Reset(AppearancePropFlags propertiesToReset)
		{
			// Only bits that are both set and requested are visited, and the null context makes
			// CopyProperty remove each one.
			StyleUtilities.IterateBitArrayHelper((long)this.appearanceFlags & (long)propertiesToReset,
				null,
				new BitArrayIteratorCallback(this.CopyProperty));
		} //Reset
		
		#endregion Reset

		#region SaveContents
		/// <summary>
		/// Writes the category and every scalar property as attributes first, then the cursor and
		/// image properties as child elements. XmlWriter accepts attributes only before the
		/// element's content is written, so that order is required.
		/// </summary>
		protected void SaveContents(XmlWriter writer)
		{
			if (this.colorCategory != null && this.colorCategory.Length > 0)
				writer.WriteAttributeString("colorCategory", this.colorCategory);

			long propIter = 1;     // used to find set bits
			long outerIter = (long)this.appearanceFlags;   // used to find the index of the array containing the values

			// Attributes come out in ascending bit order; the element-based flags are skipped here
			// and written after the loop.
			while (outerIter != 0)
			{
				if ((outerIter & propIter) != 0)
				{
					outerIter ^= propIter;
					switch ((AppearancePropFlags)propIter)
					{
						case AppearancePropFlags.Image:
						case AppearancePropFlags.ImageBackground:
						case AppearancePropFlags.ImageBackgroundDisabled:
						case AppearancePropFlags.Cursor:
							break;
						default:
							this.Save(writer, (AppearancePropFlags)propIter, true);
							break;
					} //end switch
				} // end if
				propIter <<= 1;
			} // end while

			//Cursor as element requires them to be written out in the following order.
			if ((this.appearanceFlags & AppearancePropFlags.Cursor) != 0)
				this.Save(writer, AppearancePropFlags.Cursor, false);
			if ((this.appearanceFlags & AppearancePropFlags.Image) != 0)
				this.Save(writer, AppearancePropFlags.Image, false);
			if ((this.appearanceFlags & AppearancePropFlags.ImageBackground) != 0)
				this.Save(writer, AppearancePropFlags.ImageBackground, false);
			if ((this.appearanceFlags & AppearancePropFlags.ImageBackgroundDisabled) != 0)
				this.Save(writer, AppearancePropFlags.ImageBackgroundDisabled, false);
		} //SaveContents

		/// <summary>
		/// Writes one property as an attribute or a child element, and skips it when it is not set
		/// or equals its default.
		/// </summary>
		private void Save(XmlWriter writer, AppearancePropFlags flag, bool writeAsAttrib)
		{
			if ((flag & this.appearanceFlags) != 0)
			{
				object val = this.GetProperty(flag, false);
				object defaultVal = StyleUtilities.GetDefaultValue(flag);
				if (StyleUtilities.Equals(val, defaultVal) == false)
				{
					if (writeAsAttrib == true)
						writer.WriteAttributeString(StyleUtilities.GetEnumXmlTagName(flag),
							StyleUtilities.ValueToXmlString(val));
					else
						writer.WriteElementString(StyleUtilities.GetEnumXmlTagName(flag),
							StyleUtilities.ValueToXmlString(val));
				} //end if
			} //end if
		} //Save
		#endregion SaveContents

		#region SetProperty
		/// <summary>
		/// Callback for Initialize; the context is the AppearanceBase being written to.
		/// </summary>
		private void SetProperty(long propertyBit, object context)
		{
			AppearanceBase destination = context as AppearanceBase;
			this.SetProperty(destination, (AppearancePropFlags)propertyBit);
		} //SetProperty

		/// <summary>
		/// Sets the property on the destination through TypeDescriptor, using the same name mapping
		/// as CopyProperty and falling back to the default when the flag is not set here.
		/// </summary>
		private void SetProperty(AppearanceBase destination, AppearancePropFlags property)
		{
			switch (property)
			{
				case AppearancePropFlags.FontName:
				case AppearancePropFlags.FontBold:
				case AppearancePropFlags.FontItalic:
				case AppearancePropFlags.FontUnderline:
				case AppearancePropFlags.FontStrikeout:
				{
					PropertyDescriptor fontProp = TypeDescriptor.GetProperties(typeof(FontData))
						[property.ToString().Substring(4)];
					fontProp.SetValue(destination.FontData, this.GetProperty(property, true));
					break;
				} //end font switch case
				case AppearancePropFlags.FontSize:
				{
					PropertyDescriptor fontProp = TypeDescriptor.GetProperties(typeof(FontData))["SizeInPoints"];
					fontProp.SetValue(destination.FontData, this.GetProperty(property, true));
					break;
				} //end font switch case
				default:
				{
					PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(AppearanceBase))
						[property.ToString()];

					if (prop != null)
					{
						object value = this.GetProperty(property, true);
						// NamedColor values are written back as their Original color, whereas
						// merging into AppearanceData uses Actual.
						NamedColor namedColor = value as NamedColor;
						if ( null != namedColor )
							value = namedColor.Original;

						prop.SetValue(destination, value);
					}
					else
					{
						Debug.Assert(false, "What just got converted?");
					} //end else
					break;
				} // end default
			} //end switch
		} //SetProperty
		#endregion SetProperty

		#region ShouldSerialize
		internal protected override bool ShouldSerialize(Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories categories)
		{
			// Worth writing out when any property flag is set or a non-empty color category is
			// present.
			return this.appearanceFlags != AppearancePropFlags.None || (null != this.colorCategory && this.colorCategory.Length > 0);
		} //ShouldSerialize
		#endregion ShouldSerialize

		protected override void OnDispose()
		{
			// Disposal only clears the stored data and does not dispose the stored values.
			this.DisposeContents();
		} //OnDispose

		#endregion Methods
	}
}
