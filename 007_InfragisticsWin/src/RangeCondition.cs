using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using System.Security.Permissions;


namespace Infragistics.Win
{
    /// <summary>
    /// A condition which causes a non-null value to match if it falls within a specified range.
    /// </summary>
    /// <remarks>
    /// <para class="body">A RangeCondition is an item that must fall within a specified range for a match to occur.</para>
    /// <para class="body">Other than for deserialization of a range condition the MinimumValue and MaximumValue propeties must be set.</para>
    /// <para class="body">RangeCondition supports the standard comparison operators for IComparable types, which includes all the intrinsic types as well as strings.  Dates and times can be stored in  DateTime structures and also support the standard operators.  When the
    /// <see cref="DataType"/> property is set, the value and both limits are converted to that type before comparisons occur. </para>
    /// <para class="note"><b>Note</b> Clone copies the MinimumValue and MaximumValue, cloning them when they implement ICloneable.</para>
    /// </remarks>
    /// <seealso cref="RangeCondition(object, object)" />
    /// <seealso cref="RangeCondition(object, object, Type)" />
    /// <seealso cref="MinimumValue"/>
    /// <seealso cref="MaximumValue"/>
    /// <seealso cref="DataType"/>
    /// <seealso cref="ContainedInListCondition"/>
    /// <seealso cref="OperatorCondition"/>
    [Serializable()]
    [TypeConverter( typeof( Infragistics.Win.RangeCondition.RangeConditionTypeConverter ) )]
    [LocalizedDescription("LD_RangeCondition_ClassDescription")]
    public class RangeCondition : ICondition, ICloneable, ISerializable
    {
		#region Private Vars
        private Type dataType = null;
        private object minimumValue = null;
        private object maximumValue = null;
		#endregion Private Vars

		#region Constructor
       
        /// <summary>
        /// Initializes a new instance of a RangeCondition.
        /// </summary>
        public RangeCondition( ) {}

        /// <summary>
        /// Initializes a new instance of a RangeCondition with the specified 
        /// minimum value and maximum value.
        /// </summary>
        /// <param name="minimumValue">The inclusive lower limit for matching this condition.</param>
        /// <param name="maximumValue">The inclusive upper limit for matching this condition.</param>
        public RangeCondition( object minimumValue, object maximumValue )
			:this( minimumValue, maximumValue, null )
		{
        }

		/// <summary>
		/// Initializes a new instance of RangeCondition class with the specified minimum value,
		/// maximum value and data type.
		/// </summary>
		/// <param name="minimumValue">The inclusive lower limit for matching this condition.</param>
		/// <param name="maximumValue">The inclusive upper limit for matching this condition.</param>
		/// <param name="dataType">The defines what type the Operand values should be converted to before comparison.</param>
		public RangeCondition( object minimumValue, object maximumValue, Type dataType )
        {
			// The ordering check runs only when both limits are non-null and of the same runtime
			// type, so for example an int minimum and a long maximum are stored unchecked; a
			// reversed pair such as (10, 5) throws before any field is assigned.
			if ( null != minimumValue && null != maximumValue && minimumValue.GetType() == maximumValue.GetType() )
			{
				bool b;
				// Both directions are tested because EvaluateMatchHelper may not treat GreaterThan
				// and LessThan as exact mirrors for every type; either one failing rejects the
				// pair.
				b = OperatorCondition.EvaluateMatchHelper( ConditionOperator.GreaterThan, minimumValue, maximumValue, false );
				if ( b )
					throw new Exception( SR.GetString("RangeCondition_Exception_MinGreaterThanMax") );

				b = OperatorCondition.EvaluateMatchHelper( ConditionOperator.LessThan, maximumValue, minimumValue, false );
				if ( b )
					throw new Exception( SR.GetString("RangeCondition_Exception_MaxLessThanMin") );
			}

			this.minimumValue = minimumValue;
            this.maximumValue = maximumValue;
			this.dataType	  = dataType;
        }

		#endregion Constructor
        
        #region Deserialization Constructor
        /// <summary>
        /// Initializes a new instance of a RangeCondition from the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        protected RangeCondition( SerializationInfo info, StreamingContext context )
        {
            // Entries are matched by name and unknown names are skipped, so a missing entry leaves
            // that field null rather than failing deserialization; the min/max ordering check is
            // not applied here.
            for ( SerializationInfoEnumerator e = info.GetEnumerator( ) ; e.MoveNext( ) ; )
            {
                switch ( e.Name )
                {
                    case "MinimumValue":
                        this.minimumValue = Shared.Serialization.Utils.DeserializeObjectProperty( e.Current );
                        break;
                    case "MaximumValue":
                        this.maximumValue = Shared.Serialization.Utils.DeserializeObjectProperty( e.Current );
                        break;
                    case "DataType":
                        this.dataType = (System.Type)Shared.Serialization.Utils.DeserializeObjectProperty(e.Current);
                        break;
                }
            }
        }
        #endregion // Deserialization Constructor
        
        #region MinimumValue
        /// <summary>
        /// Gets or sets the inclusive lower limit for a value to match this condition. For a value 
        /// to match this condition it must also not be less than this value.
        /// </summary>
        [ Editor( typeof( Infragistics.Shared.PrimitiveTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[TypeConverter( typeof(Infragistics.Shared.PrimitiveTypeConverter ) )]
		[LocalizedDescription("LD_RangeCondition_P_MinimumValue")]
		[LocalizedCategory("LC_Behavior")]
        public object MinimumValue
        {
            get
            {
                return this.minimumValue;
            }
            set
            {
                // This is a reference comparison on object, so assigning a freshly boxed value
                // equal to the current one still counts as a change and raises PropertyChanged.
                if ( this.minimumValue != value )
                {
                    // Only the new minimum against the current maximum is checked, and only when
                    // both are non-null and share a runtime type; setting the minimum first while
                    // the old maximum is smaller will throw, so callers widening a range downward
                    // must set the maximum after.
                    if ( null != this.maximumValue && null != value && this.maximumValue.GetType() == value.GetType() )
                    {
                        bool b;
                        b = OperatorCondition.EvaluateMatchHelper( ConditionOperator.GreaterThan, value, this.maximumValue, false );
                        if ( b )
                            throw new Exception( SR.GetString("RangeCondition_Exception_MinGreaterThanMax") );
                    }

                    this.minimumValue = value;
					this.FirePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns true if the value of the <see cref="MinimumValue"/> property should be serialized by designers (Infragistics internal use only).
        /// </summary>
        protected bool ShouldSerializeMinimumValue( )
        {
            return this.MinimumValue != null;
        }

        #endregion // MinimumValue

        #region MaximumValue
        /// <summary>
        /// Gets or sets the inclusive upper limit for a value to match this condition. For a value 
        /// to match this condition it must also not be greater than this value.
        /// </summary>
        [ Editor( typeof( Infragistics.Shared.PrimitiveTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[TypeConverter( typeof(Infragistics.Shared.PrimitiveTypeConverter ) )]
		[LocalizedDescription("LD_RangeCondition_P_MaximumValue")]
		[LocalizedCategory("LC_Behavior")]
        public object MaximumValue
        {
            get
            {
                return this.maximumValue;
            }
            set
            {
                if ( this.maximumValue != value )
                {
                    // Mirrors the minimum setter: the new maximum is compared only with a
                    // same-typed current minimum, so narrowing a range upward requires setting the
                    // minimum last.
                    if ( null != this.minimumValue && null != value && this.minimumValue.GetType() == value.GetType() )
                    {
                        bool b;
                        b = OperatorCondition.EvaluateMatchHelper( ConditionOperator.LessThan, value, this.minimumValue, false );
                        if ( b )
                            throw new Exception( SR.GetString("RangeCondition_Exception_MaxLessThanMin") );
                    }
                    
                    this.maximumValue = value;
					this.FirePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns true if the value of the <see cref="MaximumValue"/> property should be serialized by designers (Infragistics internal use only).
        /// </summary>
        protected bool ShouldSerializeMaximumValue( )
        {
            return this.MaximumValue != null;
        }

        #endregion // MaximumValue

		#region DataType
		/// <summary>
		/// Specifies the data type to use to convert the Operand values before comparison. For example, if the Operand DataType is
		/// set to typeof( System.DateTime ) and you are comparing dates, you need to set this property to indicate the operand must
		/// be converted to System.DateTime before being compared.
		/// </summary>
		[ Editor( typeof( Infragistics.Win.Design.DataTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[LocalizedDescription("LD_RangeCondition_P_DataType")]
		[LocalizedCategory("LC_Behavior")]
		public Type DataType
		{
			get
			{
				return this.dataType;
			}
			set
			{
				if ( value != this.dataType )
				{
					this.dataType = value;
					this.FirePropertyChanged( );
				}
			}
		}

		/// <summary>
		/// Returns true if the value of the <see cref="DataType"/> property should be serialized by designers (Infragistics internal use only).
		/// </summary>
		protected bool ShouldSerializeDataType( )
		{
			return null != this.DataType;
		}
		#endregion DataType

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
        
        #region ICloneable Members
        object ICloneable.Clone( )
        {
            return this.Clone();
        }
        #endregion

        #region Clone

        /// <summary>
        /// Creates a new RangeCondition with the same MinimumValue, MaximumValue and DataType. MinimumValue and MaximumValue
        /// are cloned when they implement ICloneable.
        /// </summary>
        /// <returns>A new RangeCondition with the same MinimumValue and MaximumValue as this object.</returns>
        public RangeCondition Clone( )
        {
            // Going through the three-argument constructor re-runs the ordering check on the
            // copies, so a condition that holds reversed limits (possible after deserialization)
            // throws when cloned.
            RangeCondition cloned = new RangeCondition( this.MinimumValue is ICloneable ? ((ICloneable)this.MinimumValue).Clone() : this.MinimumValue
                                                      , this.MaximumValue is ICloneable ? ((ICloneable)this.MaximumValue).Clone() : this.MaximumValue
													  , this.DataType );
            return cloned;
        }

        #endregion // Clone

        #region Matches

		/// <summary>
		/// Returns a value indicating if the specified value satisfies the condition.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value and both limits are converted to the <see cref="DataType"/> first if it is specified. 
		/// Otherwise the values are used directly. </p>
		/// </remarks>
		/// <param name="value">Value to test the condition with.</param>
		/// <returns>true if value satisfies condition; otherwise false.</returns>
		/// <seealso cref="MinimumValue"/>
		/// <seealso cref="MaximumValue"/>
		/// <seealso cref="DataType"/>
        public bool Matches( object value )
        {
			Type dataType = this.DataType;
			// Conversion happens on every call and is applied to both limits too, so for example
			// DataType = DateTime lets string limits like "1/1/2000" compare against DateTime
			// values.
			object v = null == dataType ? value : ValueConstraint.ValueToDataValue( value, dataType, null, null );
			object min = null == dataType ? this.minimumValue : ValueConstraint.ValueToDataValue( this.minimumValue, dataType, null, null );
			object max = null == dataType ? this.maximumValue : ValueConstraint.ValueToDataValue( this.maximumValue, dataType, null, null );
			
			// A missing limit means the range is open-ended nowhere: with either limit null (or
			// unconvertible to null) nothing matches, not even values inside the other bound.
			if ( null == min || null == max )
				return false;

			bool b;
			// Inclusive on both ends: with min 1 and max 5, values 1 and 5 match and 0 and 6 do
			// not. The upper test is skipped once the lower one fails.
			b = OperatorCondition.EvaluateMatchHelper( ConditionOperator.GreaterThanOrEqualTo, v, min, false );
			if ( b )
				b = OperatorCondition.EvaluateMatchHelper( ConditionOperator.LessThanOrEqualTo, v, max, false );

			return b;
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
			// Null properties are omitted, which the deserialization constructor tolerates by
			// leaving the field null.
			if ( this.ShouldSerializeMinimumValue() )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "MinimumValue", this.MinimumValue );

			if ( this.ShouldSerializeMaximumValue() )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "MaximumValue", this.MaximumValue );

			if ( this.ShouldSerializeDataType() )
				Shared.Serialization.Utils.SerializeProperty( info, "DataType", DataType );
		}
        #endregion		
        
        #region RangeConditionTypeConverter Class
		///<summary>A type converter for <see cref="RangeCondition"/>.</summary>
        public class RangeConditionTypeConverter : TypeConverter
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
                      && value is RangeCondition )
                {
                    RangeCondition condition = value as RangeCondition;
                    // The descriptor targets the three-argument constructor so designer-generated
                    // code restores DataType as well as both limits; a null DataType is emitted as
                    // a null argument.
                    System.Reflection.ConstructorInfo ci = typeof( RangeCondition ).GetConstructor( new Type[] { typeof( object ), typeof( object ), typeof( Type ) } );
                    if ( null != ci )
                    {
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci
                            , new object[] { 
                                               condition.MinimumValue
                                               , condition.MaximumValue
											   , condition.DataType
                                           }
                            , true );
                    }
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
        #endregion // RangeConditionTypeConverter Class
    }
}
