using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using System.Security.Permissions;

namespace Infragistics.Win
{
    /// <summary>
    /// A condition which causes values to match if they are a member of a <see cref="System.Collections.IList">list</see>
    /// </summary>
    /// <remarks>
    /// <para class="body">ContainedInListCondition is used to test whether items are members of a specified list.</para>
    /// <para class="body">The List property may be set directly to any IList or ValueList to specify the possible values an item may contain for a match
    /// to occur.</para>
    /// <para class="note"><b>Note</b> Clone is shallow: it does not clone the contained list.</para>
    /// </remarks>
    /// <seealso cref="ContainedInListCondition()"/>
    /// <seealso cref="ContainedInListCondition(IList, ListItemMatchMode)"/>
    /// <seealso cref="ContainedInListCondition.List"/>
    /// <seealso cref="ContainedInListCondition.ListItemMatchMode"/>
    /// <seealso cref="OperatorCondition"/>
    /// <seealso cref="RangeCondition"/>
    [Serializable()]
    [TypeConverter( typeof( Infragistics.Win.ContainedInListCondition.ContainedInListConditionTypeConverter ) )]
    [LocalizedDescription("LD_ContainedInListCondition_ClassDescription")]
    public class ContainedInListCondition : ICondition, ICloneable, ISerializable
    {
		#region Private Vars

		/// <summary>
		/// Kept equal to the enum's default value so an uninitialized field and the serialization
		/// skip in ShouldSerializeListItemMatchMode agree.
		/// </summary>
		private const ListItemMatchMode defaultListItemMatchMode = ListItemMatchMode.DisplayText;
        private IList list = null;
		private ListItemMatchMode listItemMatchMode;
		private ValueList valueList;

		#endregion Private Vars

		#region Constructors
		/// <summary>
        /// Initializes a new instance of a ContainedInListCondition.
        /// </summary>
        public ContainedInListCondition( ) {}

        /// <summary>
        /// Initializes a new instance of a ContainedInListCondition with the specified list.
        /// </summary>
        /// <param name="list">The list containing possible values for a match to occur.</param>
        /// <param name="listItemMatchMode">The criteria used to compare the contained values to the value passed to the Matches method.</param>
        public ContainedInListCondition( IList list, ListItemMatchMode listItemMatchMode )
        {
            this.list = list;
			this.listItemMatchMode = listItemMatchMode;
		}

		/// <summary>
		/// Initializes a new instance of a ContainedInListCondition with the specified ValueList.
		/// </summary>
		/// <param name="valueList">The ValueList containg possible values for a match to occur.</param>
		/// <param name="listItemMatchMode">The criteria used to compare the contained values to the value passed to the Matches method.</param>
		public ContainedInListCondition( ValueList valueList, ListItemMatchMode listItemMatchMode )
		{
			// Only one of list and valueList is set by a constructor; when both end up set (via
			// deserialization), valueList takes precedence in List and Matches.
			this.valueList = valueList;
			this.listItemMatchMode = listItemMatchMode;
		}
        #endregion Constructors

        #region Deserialization Constructor
        /// <summary>
        /// Initializes a new instance of a ContainedInListCondition from the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        protected ContainedInListCondition( SerializationInfo info, StreamingContext context )
        {
            for ( SerializationInfoEnumerator e = info.GetEnumerator( ) ; e.MoveNext( ) ; )
            {
                switch ( e.Name )
                {
                    case "List":
                        this.list = (IList)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( IList ), this.list );
                        break;
					case "ValueList":
						this.valueList = (ValueList)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( ValueList ), this.valueList );
						break;
                    case "ListItemMatchMode":
                        this.listItemMatchMode = (ListItemMatchMode)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( ListItemMatchMode ), this.listItemMatchMode );
                        break;
                }
            }
        }
        #endregion // Deserialization Constructor
        
        #region List

        /// <summary>
        /// Gets or sets the list of values that a value must be contained in to match this condition.
        /// </summary>
		/// <value>
		/// The a collection of the possible values to test candidates upon.
		/// </value>
		[LocalizedDescription("LD_ContainedInListCondition_P_List")]
		[LocalizedCategory("LC_Behavior")]
        [Editor( "Infragistics.Win.Design.ValueListItemsUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[TypeConverter( typeof(ValueList.ValueListTypeConverter ) )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public IList List
        {
            get
            {
				// A ValueList wins over the plain list, so the getter exposes the ValueList's item
				// collection rather than the stored IList.
				if ( null != this.valueList )
					return this.valueList.ValueListItems;

                return this.list;
            }
            set
            {
				bool fireEvent = false;

				// Assigning a ValueList's item collection stores its owning ValueList and clears
				// the plain list, so later reads and matching go through the ValueList.
				if ( value is ValueListItemsCollection )
				{
					ValueListItemsCollection itemsColl = value as ValueListItemsCollection;
					Infragistics.Win.ValueList valueList = itemsColl.ValueList;

					fireEvent = this.valueList != valueList;

					this.valueList = valueList;
					this.list = null;
				}
				else if ( this.list != value || null != this.valueList )
				{
					fireEvent = true;
                    this.list = value;
					this.valueList = null;
				}

				if ( fireEvent )
					this.FirePropertyChanged( );
            }
		}

		/// <summary>
		/// Returns true if the value of the <see cref="List"/> property should be serialized by designers (Infragistics internal use only).
		/// </summary>
		protected bool ShouldSerializeList( )
		{
			return null != this.List;
		}

        #endregion // List

        #region ListItemMatchMode
		
		/// <summary>
		/// Gets or sets the criteria used to compare the contained values to the value passed to the Matches method.
		/// </summary>
		/// <value>The default value is DisplayText.</value>
		/// <seealso cref="Matches"/>
		[LocalizedDescription("LD_ContainedInListItemMatchModeCondition_P_ListItemMatchMode")]
		[LocalizedCategory("LC_Behavior")]
		public ListItemMatchMode ListItemMatchMode
        {
            get
            {
                return this.listItemMatchMode;
            }
            set
            {
				if ( this.listItemMatchMode != value )
                {
                    this.listItemMatchMode = value;
					this.FirePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns true if the value of the <see cref="ListItemMatchMode"/> property should be serialized by designers (Infragistics internal use only).
        /// </summary>
        protected bool ShouldSerializeListItemMatchMode( )
        {
            return this.ListItemMatchMode != defaultListItemMatchMode;
        }

        #endregion // ListItemMatchMode

        #region FirePropertyChanged
		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		protected void FirePropertyChanged( )
		{
			if ( null != this.PropertyChanged )
				this.PropertyChanged( this, EventArgs.Empty );
		}
        #endregion FirePropertyChanged
        
        #region PropertyChanged
        
		/// <summary>
		/// An event raised when any property changes.
		/// </summary>
		public event System.EventHandler PropertyChanged;

        #endregion PropertyChanged

		#region ICloneable Implementation

		object ICloneable.Clone( )
        {
            return this.Clone();
        }

        #endregion

        #region Clone

        /// <summary>
        /// Creates a new ContainedInListCondition with similar properties. Note: The list is not cloned.
        /// </summary>
        /// <returns>A new ContainedInListCondition with similar properties.</returns>
        public ContainedInListCondition Clone( )
        {
			// Copies both the plain list and the ValueList, so the clone matches the same way
			// as this condition.
			ContainedInListCondition cloned = new ContainedInListCondition( this.list, this.ListItemMatchMode );
			cloned.valueList = this.valueList;
			
			return cloned;
        }

		#endregion // Clone

		#region Matches

		/// <summary>
		/// Returns a value indicating if the specified value satisfies the condition.
		/// </summary>
		/// <param name="value">Any non-null object to test.</param>
		/// <returns>true if value is a member of the contained list; otherwise false.</returns>
		/// <exception cref="System.ArgumentNullException">Value was null</exception>
		/// <seealso cref="ListItemMatchMode"/>
		/// <see cref="ValueList"/>
		public bool Matches( object value )
		{
            // Null is rejected rather than treated as a non-match because ToString is called on
            // the value below.
            if (value == null)
                throw new ArgumentNullException("value");
			
			if ( null == this.valueList && null == this.list )
				return false;

			// If the value is a ValueListItem, its DataValue and DisplayString are used for matching.
			// 
			ValueListItem valueListItem = value as ValueListItem;
			object dataValue = null != valueListItem ? valueListItem.DataValue : value;
			string displayText = null != valueListItem ? valueListItem.DisplayString : value.ToString( );

            bool displayTextComparison = this.listItemMatchMode == ListItemMatchMode.DisplayText;
			bool found = false;

			if ( null != this.valueList )
			{
				// Matching temporarily switches the shared ValueList's display style and restores
				// it in finally; other code reading the ValueList concurrently can observe the
				// changed style.
				ValueListDisplayStyle oldDisplayStyle = this.valueList.DisplayStyle;

				try
				{
					this.valueList.SetDisplayStyle( displayTextComparison 
						? ValueListDisplayStyle.DisplayText : ValueListDisplayStyle.DataValue );
				
					IValueList vl = (IValueList)this.valueList;
					int index = -1;

					// Only the index out-parameter is used; a found index of 0 or more means a
					// match, and the returned value is ignored.
					object match = displayTextComparison ? vl.GetValue( displayText, ref index ) : vl.GetText( dataValue, ref index );
					found = index >= 0;
				}
				finally
				{
					this.valueList.SetDisplayStyle( oldDisplayStyle );
				}
			}
			else if ( null != this.list )
			{
				if ( displayTextComparison )
				{
					// Text mode compares ToString of each non-null item case-insensitively under
					// the invariant culture, so "ABC" matches an item "abc"; the first hit stops
					// the scan.
					for ( int i = 0, count = this.list.Count; i < count; i++ )
					{
						object o = this.list[i];

						if ( null != o )
						{
							found = 0 == String.Compare( displayText, o.ToString( ), StringComparison.InvariantCultureIgnoreCase );
							if ( found )
								break;
						}
					}
				}
				else
				{
					// Data mode delegates to IList.Contains, whose equality rules belong to the
					// list implementation; a ValueListItem with a null DataValue never matches.
					found = null != dataValue ? this.list.Contains( dataValue ) : false;
				}
			}

			return found;
		}

		#endregion // Matches

        #region ICondition.Matches

        bool ICondition.Matches(object value, IConditionContextProvider contextProvider )
        {			
            return this.Matches( value );
        }

        #endregion // ICondition.Matches

        #region ISerializable

        // Serializes only the properties that are set.
        //
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// Both fields are written independently, so a condition holding both round-trips with
			// both, and valueList again takes precedence after loading.
			if (null != this.list )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "List", this.list );

			if ( null != this.valueList )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "ValueList", this.valueList );

			if ( this.ShouldSerializeListItemMatchMode() )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "ListItemMatchMode", this.ListItemMatchMode );
		}
        #endregion
        
        #region ContainedInListConditionTypeConverter Class
		///<summary>A type converter for <see cref="ContainedInListCondition"/>.</summary>
        public class ContainedInListConditionTypeConverter : TypeConverter
        {
            /// <summary>
            /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
            /// </summary>
            /// <param name="context">A ITypeDescriptorContext that provides a format context.</param>
            /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
            /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
            /// <remarks>
            /// <p class="body">Overridden to provide support for InstanceDescriptor.</p>
            /// </remarks>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) ) 
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            /// Converts the given value object to the specified type.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">A CultureInfo object. If null  is passed, the current culture is assumed.</param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The Type to convert the value parameter to.</param>
            /// <returns>An Object that represents the converted value.</returns>
            /// <remarks>
            /// <p class="body">Overridden to provide support for InstanceDescriptor.</p>
            /// </remarks>
            public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
            {
                if ( null == destinationType )
                    throw new ArgumentNullException("destinationType");

                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) 
                      && value is ContainedInListCondition )
                {
                    ContainedInListCondition condition = value as ContainedInListCondition;

					// When the list is the items collection of a ValueList, the constructor
					// taking the ValueList is used.
					//
					ValueListItemsCollection valueListItemColl = condition.List as ValueListItemsCollection;
					Infragistics.Win.ValueList valueList = null != valueListItemColl ? valueListItemColl.ValueList : null;
					if ( null != valueList )
					{
						System.Reflection.ConstructorInfo ci = typeof( ContainedInListCondition ).GetConstructor( new Type[] { typeof( ValueList ), typeof( ListItemMatchMode ) } );
						if ( null != ci )
						{
							return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci
								, new object[] { 
												   valueList, condition.ListItemMatchMode
											   }
								, true );
						}
					}
					else
					{
						System.Reflection.ConstructorInfo ci = typeof( ContainedInListCondition ).GetConstructor( new Type[] { typeof( IList ), typeof( ListItemMatchMode ) } );
						if ( null != ci )
						{
							return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci
								, new object[] { 
												   condition.List
												   , condition.ListItemMatchMode
											   }
								, true );
						}
					}
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
        #endregion // ContainedInListConditionTypeConverter Class
    }
}
