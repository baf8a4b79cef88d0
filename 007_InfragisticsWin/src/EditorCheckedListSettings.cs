namespace Infragistics.Win
{
	using System;
	using System.Globalization;
    using System.Collections.Generic;
    using System.Collections;
	using System.Diagnostics;
	using System.Runtime.Serialization;
	using System.ComponentModel;
	using System.Security.Permissions;

	using Infragistics.Shared.Serialization;
	using Infragistics.Shared;

	/// <summary>
	/// Specifies the settings to be employed by the editor checked list
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class EditorCheckedListSettings : Infragistics.Shared.SubObjectBase, ISerializable
    {
        #region CheckStateChangedEventArgs

        /// <summary>
        /// Event arguments used when the check state of an item is changed.
        /// </summary>
        public class CheckStateChangedEventArgs : EventArgs
        {
            private object item;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="item">Item which CheckState property was changed.</param>
            public CheckStateChangedEventArgs(object item)
            {
                this.item = item;
            }

            /// <summary>
            /// Gets a value in item.
            /// </summary>
            public object Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// EditorCheckedListSettings.CheckStateChanged delegate.
        /// </summary>
        public delegate void CheckStateChangedHandler(object sender, CheckStateChangedEventArgs e);

        #endregion // CheckStateChangedEventArgs

        #region Constructor

        /// <summary>
        /// Creates a new instance of the EditorCheckedListSettings class.
        /// </summary>
        public EditorCheckedListSettings() { }

        #endregion // Constructor

        #region Properties

            #region ItemCheckArea

		/// <summary>
		/// Gets or sets the item check area.
		/// </summary>
		[LocalizedDescription("LD_EditorCheckedListSettings_P_ItemCheckArea")]
		[LocalizedCategory("LC_Behavior")]
        public ItemCheckArea ItemCheckArea
        {
            get { return this.itemCheckArea;  }
            set
            {
                // Assigning the current value again raises no change notification.
                if (value != this.itemCheckArea)
                {
                    this.itemCheckArea = value;
                    this.NotifyPropChange(EditorCheckedListSettingsPropIds.ItemCheckArea);
                }
            }
        }

		/// <summary>
		/// Returns true if the Settings should be serialized during form serialization.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method supports Infragistics Win infrastructure and is not intended to be used directly from your code.</p>
		/// </remarks> 
		protected bool ShouldSerializeItemCheckArea() { return this.ShouldSerialize(EditorCheckedListSettingsPropIds.ItemCheckArea); }
		
		/// <summary>
		/// Resets the value of the property to the default and also prevents it from being serialized. Use ShouldSerialize method to re-enable serialization.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method supports Infragistics Win infrastructure and is not intended to be used directly from your code.</p>
		/// </remarks> 
		public void ResetItemCheckArea() { this.Reset(EditorCheckedListSettingsPropIds.ItemCheckArea); }

		#endregion // ItemCheckArea

            #region ListSeparator

        /// <summary>
        /// Gets/sets the separator string which will be used to concatenate list items.
        /// </summary>
		[LocalizedDescription("LD_EditorCheckedListSettings_P_ListSeparator")]
		[LocalizedCategory("LC_Behavior")]
        public string ListSeparator
        {
            get 
            { 
                // Null and empty both read back as an empty string, so callers never see null
                // here. ListSeparatorResolved is what actually joins and splits the text.
                if (!String.IsNullOrEmpty(this.listSeparator))
                    return this.listSeparator;

                return string.Empty;
            }
            set
            {
                // The comparison is ordinal string equality. Going from null to empty counts as a
                // change, even though both resolve to the same separator.
                if (value != this.listSeparator)
                {
					this.listSeparator = value;
                    this.NotifyPropChange(EditorCheckedListSettingsPropIds.ListSeparator);
                }
            }
        }

		/// <summary>
		/// Returns true if the Settings should be serialized during form serialization.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method supports Infragistics Win infrastructure and is not intended to be used directly from your code.</p>
		/// </remarks> 
		protected bool ShouldSerializeListSeparator() { return this.ShouldSerialize(EditorCheckedListSettingsPropIds.ListSeparator); }
		
		/// <summary>
		/// Resets the value of the property to the default and also prevents it from being serialized. Use ShouldSerialize method to re-enable serialization.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method supports Infragistics Win infrastructure and is not intended to be used directly from your code.</p>
		/// </remarks> 
		public void ResetListSeparator() { this.Reset(EditorCheckedListSettingsPropIds.ListSeparator); }

            #endregion // ListSeparator

            #region ListSeparatorResolved 

        /// <summary>
        /// Gets the actual value of the <see cref="ListSeparator"/> property based on the current context.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ListSeparatorResolved
        {
            get 
            {
                if (string.IsNullOrEmpty(this.listSeparator))
                {
                    // An unset or empty separator falls back to the current culture's list
                    // separator followed by one space, so under a culture whose list separator is
                    // "," the result is ", ". Changing the culture between formatting and parsing
                    // text changes how it splits.
                    return String.Format("{0} ", CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                }
                else
                    return this.listSeparator;
            }
        }

            #endregion // ListSeparatorResolved 

            #region EditorValueSource

        /// <summary>
        /// Gets/sets a value that determines the value returned by the editor when the
        /// value source is EditorWithCombobox.
        /// </summary>
        [LocalizedDescription("LD_EditorCheckedListSettings_P_EditorValueSource")]
        [LocalizedCategory("LC_Behavior")]
        public EditorWithComboValueSource EditorValueSource 
        {
            get { return this.editorValueSource; }
            set 
            {
                if (this.editorValueSource != value)
                {
                    this.editorValueSource = value;
                    this.NotifyPropChange(EditorCheckedListSettingsPropIds.EditorValueSource);
                }
            }
        }

        /// <summary>
        /// Returns true if <see cref="EditorValueSource"/> should be serialized.
        /// </summary>
        /// <returns>True if <see cref="EditorValueSource"/> should be serialized.</returns>
        protected bool ShouldSerializeEditorValueSource()
        {
            return this.ShouldSerialize(EditorCheckedListSettingsPropIds.EditorValueSource);
        }

        /// <summary>
        /// Resets <see cref="EditorValueSource"/> to its default value.
        /// </summary>
        public void ResetEditorValueSource()
        {
            Reset(EditorCheckedListSettingsPropIds.EditorValueSource);
        }

            #endregion // EditorValueSource

        #endregion // Properties

        #region Methods

            #region ShouldSerialize / Reset

        /// <summary>
        /// Returns true if any of the properties need to be serialized.
        /// </summary>
        /// <returns>Returns true if any of the properties need to be serialized.</returns>
        public virtual bool ShouldSerialize()
        {
            return this.ShouldSerialize(EditorCheckedListSettingsPropIds.Undefined);
        }

        private bool ShouldSerialize(EditorCheckedListSettingsPropIds propertyId)
        {
            switch (propertyId)
            {
				case EditorCheckedListSettingsPropIds.ItemCheckArea:
					// The default is CheckBox. Only other values are written out, and Reset
					// restores CheckBox.
					return Infragistics.Win.ItemCheckArea.CheckBox != this.itemCheckArea;
				case EditorCheckedListSettingsPropIds.ListSeparator:
                    // A null and an empty separator both mean "use the culture default", so
                    // neither is persisted.
                    return !String.IsNullOrEmpty(this.listSeparator);
                case EditorCheckedListSettingsPropIds.EditorValueSource:
                    // The default is SelectedItem. It must stay in step with Reset and
                    // DefaultEditorValueSource.
                    return EditorWithComboValueSource.SelectedItem != this.editorValueSource;
                // Undefined stands for the whole object. The settings are worth serializing if any
                // single property or the Tag differs from its default.
                case EditorCheckedListSettingsPropIds.Undefined:
					return   this.ShouldSerialize(EditorCheckedListSettingsPropIds.EditorValueSource)
						  || this.ShouldSerialize(EditorCheckedListSettingsPropIds.ItemCheckArea)
                          || this.ShouldSerialize(EditorCheckedListSettingsPropIds.ListSeparator)
                          || base.ShouldSerializeTag();
                default:
                    // Every property id except Tag has its own case above. Tag is only reached
                    // through Undefined.
                    Debug.Assert(false, "Invalid propertyId EditorCheckedListSettingsPropIds.");
                    return false;
            }
        }

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        public virtual void Reset()
        {
            this.Reset(EditorCheckedListSettingsPropIds.Undefined);
        }

        private void Reset(EditorCheckedListSettingsPropIds propertyId)
        {
            switch (propertyId)
            {
                case EditorCheckedListSettingsPropIds.EditorValueSource:
                    // Resetting goes through the setter so that listeners are notified. No
                    // notification is raised if the value is already SelectedItem.
                    this.EditorValueSource = EditorWithComboValueSource.SelectedItem;
                    break;
				case EditorCheckedListSettingsPropIds.ItemCheckArea:
					this.ItemCheckArea = Infragistics.Win.ItemCheckArea.CheckBox;
					break;
				case EditorCheckedListSettingsPropIds.ListSeparator:
                    // Setting null clears the separator. The getter and ListSeparatorResolved then
                    // fall back to the culture default.
                    this.ListSeparator = null;
                    break;
                // Resetting everything goes through the property setters, so each value that
                // actually changes raises its own property change notification.
                case EditorCheckedListSettingsPropIds.Undefined:
                    this.Reset(EditorCheckedListSettingsPropIds.EditorValueSource);
                    this.Reset(EditorCheckedListSettingsPropIds.ItemCheckArea);
                    this.Reset(EditorCheckedListSettingsPropIds.ListSeparator);
                    base.ResetTag();
                    break;
                default:
                    Debug.Assert(false, "Invalid propertyId EditorCheckedListSettingsPropIds.");
                    break;
            }
        }

        #endregion // ShouldSerialize / Reset

            #region ToString

        /// <summary>
        /// Returns empty string because the description of the settings will clutter the grid.
        /// </summary>
        /// <returns>An empty string because the description of the settings would appear as part of the cell and not the owner of the settings.</returns>
        public override string ToString()
        {
            // An empty string keeps the settings object from adding text where its owner is
            // displayed.
            return string.Empty;
        }

        #endregion // ToString

            #region GetValues

        internal System.Collections.IList GetValues(ICheckedItemList checkedItemList, object ownerValue)
        {
            // A null owner value, an owner value that is already a list, or a missing checked item
            // list is passed straight through. A non-list value comes back as null in that case.
            if ( null == ownerValue || ownerValue is System.Collections.IList || null == checkedItemList )
                return ownerValue as System.Collections.IList;

            string str = ownerValue as string;
            if ( ! string.IsNullOrEmpty( str ) )
            {
                string separator = this.ListSeparatorResolved;
                // The text is split on the whole resolved separator, not on single characters.
                // With ", " the text "A, B" gives "A" and "B". Empty pieces, such as those from a
                // trailing or doubled separator, are dropped rather than turned into values.
                string[] strs = str.Split( new string[] { separator }, StringSplitOptions.RemoveEmptyEntries );

                if ( null != strs && strs.Length > 0 )
                {
                    List<object> retVal = new List<object>( strs.Length );

                    // Use the value list to convert the text value to the data value.
                    //
                    IValueList valueList = checkedItemList as IValueList;
                    // The index argument is only needed to satisfy the by-reference parameter of
                    // GetValue. Its value is never read afterwards.
                    int dummy = -1;
                    foreach ( string s in strs )
                    {
                        // The text of each piece is converted to its data value through the value
                        // list. Pieces the value list cannot resolve come back as null and are
                        // left out, so the result can be shorter than the number of pieces, or
                        // even empty.
                        object o = valueList.GetValue( s, ref dummy );

                        if ( null != o )
                            retVal.Add( o ); 
                    }

                    return retVal;
                }
            }

            // Empty text, and owner values that are neither a list nor a string, give null, never
            // an empty list.
            return null;
        }

            #endregion // GetValues

            #region ConvertValue

        /// <summary>
        /// Converts the specified value to the specified destination data type and returns the converted value
        /// if conversion was successful and returns the isValideConversion flag to return whether the conversion
        /// was successful or not.
        /// </summary>
        /// <param name="checkedItemList">List of items that can be checked/unchecked.</param>
        /// <param name="sourceVal">The value that is to be converted to a different type.</param>
        /// <param name="destinationType">The type that the source value, sourceVal, needs to be converted to.
        /// Could be null indicating to use the owner editor's value type as the destination type.</param>
        /// <param name="isValidConversion">Output parameter that gets set to true if the conversion was
        /// successful or false if it fails.</param>
        /// <returns>The source value converted to the specified destination type.</returns>
        internal object ConvertValue( ICheckedItemList checkedItemList, object sourceVal, Type destinationType, out bool isValidConversion )
        {
            isValidConversion = false;

            if ( null == destinationType )
                destinationType = typeof( object );

            // Null and DBNull count as valid conversions to any destination and are returned
            // unchanged.
            if ( null == sourceVal || System.DBNull.Value == sourceVal )
            {
                isValidConversion = true;
                return sourceVal;
            }

            // Any value already assignable to the destination type is returned as is. This also
            // covers the object destination used when no type is given, so the conversions below
            // are only reached for narrower destination types.
            if ( destinationType.IsAssignableFrom( sourceVal.GetType( ) ) )
            {
                isValidConversion = true;
                return sourceVal;
            }

            // Supported source value types:
            // IList
            //
            // Supported destination value types:
            // System.String
            // System.String[]
            // System.Object[]
            // System.Collections.Generic.List<object>
            //
            if ( typeof( string ) == destinationType )
            {
                if ( ( sourceVal is System.Collections.IList ) )
                {
                    isValidConversion = true;
                    // The checked item list builds the text, and the resolved separator joins the
                    // items. That keeps this output splittable again by GetValues.
                    return checkedItemList.GetText( (System.Collections.IList)sourceVal, ListSeparatorResolved );
                }
            }
            else if ( typeof( string[] ) == destinationType )
            {
                if ( ( sourceVal is System.Collections.IList ) )
                {
                    isValidConversion = true;

                    System.Collections.IList valueList = (System.Collections.IList)sourceVal;
                    string[] retArray = new string[ valueList.Count ];

                    for ( int i = 0; i < valueList.Count; i++ )
                    {
                        object val = valueList[ i ];
                        // Null entries become empty strings, so the array always has the same
                        // length as the source list.
                        string valStr = ( null != val ) ? val.ToString( ) : string.Empty;
                        retArray[ i ] = valStr;
                    }

                    return retArray;
                }
            }
            else if ( destinationType.IsAssignableFrom( typeof( System.Object[] ) ) ||
                      destinationType.IsAssignableFrom( typeof( List<object> ) ) )
            {
                if ( sourceVal is System.Object[] || sourceVal is List<object> )
                {
                    isValidConversion = true;

                    // Only the swap between an object array and a List<object> is handled here.
                    // The element references are carried over unchanged.
                    if ( sourceVal is System.Object[] && destinationType.IsAssignableFrom( typeof( List<object> ) ) )
                        return new List<object>( (object[])sourceVal );
                    else if ( sourceVal is List<object> && destinationType.IsAssignableFrom( typeof( System.Object[] ) ) )
                        return ( (List<object>)sourceVal ).ToArray( );
                }
            }
            
            // Any unsupported pairing of source and destination ends here with null, and the flag
            // stays false from the start of the method.
            return null;
        }

            #endregion // ConvertValue

            #region Deserialization Ctor and GetObjectData

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected EditorCheckedListSettings(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name. Unknown names are ignored, and properties that are
            // absent keep their field defaults, because GetObjectData writes only non-default
            // values.
            SerializationInfoEnumerator siEnum = info.GetEnumerator();
            while (siEnum.MoveNext())
            {
                SerializationEntry entry = (SerializationEntry)siEnum.Current;

                switch (entry.Name)
                {
                    case "ItemCheckArea":
                        // The current field value is passed as the fallback to use when the entry
                        // cannot be read as the expected type.
                        this.itemCheckArea = (ItemCheckArea)Utils.DeserializeProperty( entry, typeof( ItemCheckArea ), this.itemCheckArea );
                        break;
				    case "ListSeparator":
					    this.listSeparator = (string)Utils.DeserializeProperty( entry, typeof( string ), this.listSeparator );
					    break;
                    case "EditorValueSource":
                        this.editorValueSource = (EditorWithComboValueSource)Utils.DeserializeProperty(entry, typeof(EditorWithComboValueSource), this.editorValueSource);
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
				}
            }
        }

        /// <summary>
        /// Callers must hold serialization formatter permission. The work is passed on to the
        /// protected method, which derived classes can reach.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Populates the serialization information with data needed to serialize the target object.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> to populate with data</param>
        /// <param name="context">The destination for this serialization</param>
        protected void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only properties that differ from their defaults are written, mirroring the
            // designer's ShouldSerialize checks. The names used here must match the cases in the
            // deserialization constructor.
            if (this.ShouldSerialize(EditorCheckedListSettingsPropIds.ItemCheckArea))
			    Utils.SerializeProperty(info, "ItemCheckArea", this.itemCheckArea); 
            if (this.ShouldSerialize(EditorCheckedListSettingsPropIds.ListSeparator))
                Utils.SerializeProperty(info, "ListSeparator", this.listSeparator);
            if (this.ShouldSerialize(EditorCheckedListSettingsPropIds.EditorValueSource))
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "EditorValueSource", this.editorValueSource);

            // Tag handling is left to the base class.
            this.SerializeTag(info);
        }

            #endregion // Deserialization Ctor and GetObjectData

        #endregion // Methods

        #region Private Variables

		private Infragistics.Win.ItemCheckArea itemCheckArea;
		private string listSeparator;
        private EditorWithComboValueSource editorValueSource;

        #endregion // Private Variables

        private enum EditorCheckedListSettingsPropIds
        {
            /// <summary>
            /// Undefined must stay zero and acts as "all properties" in ShouldSerialize and Reset.
            /// </summary>
            Undefined = 0,
			ItemCheckArea,
            ListSeparator,
            EditorValueSource,
            Tag,
        }

		#region DefaultItemCheckArea
		/// <summary>
		/// Default value of ItemCheckArea property.
		/// </summary>
		protected const ItemCheckArea DefaultItemCheckArea = ItemCheckArea.CheckBox; 
		#endregion DefaultItemCheckArea
			#region Defaults

		/// <summary>
		/// Default constant for property EditorValueSource
		/// </summary>
		protected const EditorWithComboValueSource DefaultEditorValueSource = EditorWithComboValueSource.SelectedItem;

		#endregion Defaults

    }
}
