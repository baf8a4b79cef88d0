using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.Serialization;

using Infragistics.Win;
using Infragistics.Shared;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents a group of conditions which can be combined using a logical operator (AND or OR).
	/// Furthermore, <see cref="ConditionGroup"/> itself is an implementation of <see cref="ICondition"/> 
	/// and as such can be combined with other implementation instances to express sophisticated conditions.
	/// </summary>
	[Serializable( )]
	[TypeConverterAttribute(typeof(ConditionGroup.ConditionGroupTypeConverter))]
    public class ConditionGroup : ICondition, ICloneable, IList, ISerializable
    {
	    private List<ICondition> list;

		#region TypeConverter Support

		/// <summary>
		/// Converts an <see cref="ConditionGroup"/> object from one type to another.
		/// </summary>
		public class ConditionGroupTypeConverter : TypeConverter
	    {
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
			/// <param name="destinationType">A <see cref="Type" /> that represents the type you want to convert to.</param>
			/// <returns><b>True</b> if <paramref name="destinationType"/> is of type <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>; otherwise the behavior in the base class is invoked.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) == destinationType )
				{
					return true;
				}

				// all other cases are handled by the base implementation
				//
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the specified value object to the specified type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
			/// <param name="culture">The <see cref="CultureInfo" /> currently in use.</param>
			/// <param name="value">The <see cref="Object"/> to convert.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the object to.</param>
			/// <returns>If the <paramref name="destinationType"/> is <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>, a new <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/> is returned; otherwise the behavior in the base class is invoked.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException( "destinationType" );

				if ( typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) == destinationType && value is ConditionGroup )
				{
					ConditionGroup propValue = value as ConditionGroup;
 
					ConstructorInfo ctor = typeof( ConditionGroup ).GetConstructor( new Type[] { typeof(ICondition[]), typeof(Infragistics.Win.LogicalOperator) } );
					if (ctor != null)
					{
						// The true flag marks the constructor call as complete, so no extra
						// property assignments are generated.
						return new InstanceDescriptor( ctor, new object[] { propValue.list.ToArray(), propValue.CombineOperator }, true );
					}
				}

				// all other cases are handled by the base implementation
				//
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion

		#region Constants
		private const string GROUPLIST_SERIALIZATION_PREFIX = "ConditionList_";
		/// <summary>
		/// Matches ShouldSerializeCombineOperator; the default constructor assigns it, so a new
		/// group starts at this value.
		/// </summary>
		private const LogicalOperator DefaultCombineOperator = LogicalOperator.Or;
		#endregion

		#region Member Variables
		private LogicalOperator combineOperator;
        private bool suppressPropertyChanged;
        #endregion
                
		#region Constructor
        /// <summary>
		/// Instantiates a new instance of <see cref="ConditionGroup"/> using a default combine operator "OR".
		/// </summary>
		public ConditionGroup( )
        {
            this.list = new List<ICondition>();
            this.combineOperator = DefaultCombineOperator;
        }

        /// <summary>
		/// Instantiates a new instance of <see cref="ConditionGroup"/> using a specified combine operator (AND or OR).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ConditionGroup( ICondition[] list, LogicalOperator combineOperator )
        {
            this.list = new List<ICondition>( list );
			// Goes through the property so a change fires PropertyChanged; the passed conditions
			// are not hooked for change events here.
			this.CombineOperator = combineOperator;
        }
		#endregion Constructor

        #region Public Properties
        /// <summary>
        /// Defines the method of how multiple Conditions in a ConditionGroup (<see cref="ConditionGroup.List"/>) are combined (AND or OR).
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public LogicalOperator CombineOperator
        {
            get { return this.combineOperator; }
            set
            {
                if ( this.combineOperator != value )
                {
                    this.combineOperator = value;
                    this.FirePropertyChanged( );
                }
            }
        }

		/// <summary>
		/// Gets the size of this instance.
		/// </summary>
		public int Count
		{
			get { return ( (ICollection)this ).Count; }
		}

		/// <summary>
		/// Gets / sets a particular <see cref="ICondition"/> of this instance using a zero-based index.
		/// </summary>
		public ICondition this[ int index ]
		{
			get { return this.list[index]; }
			set
			{
				if ( this.list[index] != value )
				{
					// Handlers move from the old condition to the new one so only conditions in
					// the list relay changes.
					this.list[index].PropertyChanged -= new EventHandler( this.Condition_PropertyChanged );
					this.list[index] = value;
					this.list[index].PropertyChanged += new EventHandler( this.Condition_PropertyChanged );
					this.FirePropertyChanged( );
				}
			}
        }
        #endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Adds an entry to this instance.
		/// </summary>
		/// <param name="condition">An instance of a class which implements <see cref="ICondition"/></param>
		public void Add( ICondition condition )
		{
			this.AddHelper( condition );
		}

		/// <summary>
		/// Removes an entry from this instance.
		/// </summary>
		/// <param name="condition">An instance of a class which implements <see cref="ICondition"/></param>
		public void Remove( ICondition condition )
		{
			this.list.Remove( condition );
			// Unhooked even if the condition was not in the list; the event still fires.
			condition.PropertyChanged -= new EventHandler(Condition_PropertyChanged);
			this.FirePropertyChanged( );
		}

		/// <summary>
		/// Indicates whether the <see cref="ConditionGroup.CombineOperator"/> property should be 
		/// persisted. This method is called by the property grid.
		/// </summary>
		/// <returns>True if the CombineOperator has changed from the default or false otherwise.</returns>
        protected bool ShouldSerializeCombineOperator()
        {
            return this.CombineOperator != DefaultCombineOperator;
        }

		/// <summary>
		/// Indicates whether the <see cref="ConditionGroup.List"/> property should be 
		/// persisted. This method is called by the property grid.
		/// </summary>		
        protected bool ShouldSerializeList()
        {
            return this.list != null && this.list.Count > 0;
        }
        #endregion Public Methods

		#region Infrastructure
        /// <summary>
		/// Notifies listeners that something, such as the value, meaning or number of elements of this instance, has changed.
		/// </summary>
        protected void FirePropertyChanged( )
        {
			if (this.PropertyChanged != null && !this.suppressPropertyChanged )
            {
                this.PropertyChanged(this, EventArgs.Empty);
            }
        }

		private int AddHelper( ICondition condition )
		{
			int retVal = this.list.Count;
			this.list.Add( condition );
			condition.PropertyChanged += new EventHandler( this.Condition_PropertyChanged );
			this.FirePropertyChanged();
			return retVal;
		}
		#endregion

		#region Interface Implementations

		#region ICondition Members
        /// <summary>
        /// Notifies listeners that something, such as the value, meaning or number of elements of this instance, has changed.
        /// </summary>
        public event EventHandler PropertyChanged;

        private void Condition_PropertyChanged(object sender, EventArgs e)
        {
			if (this.PropertyChanged != null)
            {
				// Forwards the child as sender, so listeners see which condition changed;
				// suppressPropertyChanged does not stop this relay.
				this.PropertyChanged( sender, e );
            }
        }

		void ICollection.CopyTo( Array array, int index )
		{
			((ICollection)this.list).CopyTo( array, index );
			this.FirePropertyChanged();
		}
		int ICollection.Count
		{
			get { return this.list.Count; }
		}
		bool ICollection.IsSynchronized
		{
			get { return ((ICollection)this.list).IsSynchronized; }
		}
		object ICollection.SyncRoot
		{
			get { return ((ICollection)this.list).SyncRoot; }
		}

		/// <summary>
		/// Determines if the specified value against this group of conditions
		/// </summary>
		/// <param name="value">The value to match against these conditions</param>
		/// <param name="contextProvider"> contains the <see cref="IConditionContext"/> implementation used to store Contextual Format Provider context or null.</param>
		/// <returns>Returns true if the specified value matches </returns>
		public bool Matches(object value, IConditionContextProvider contextProvider)
		{
			// Stays false only for an empty list or an OR group with no match, so an empty group
			// never matches with either operator.
			bool success = false;
			for ( int i = 0; i < this.list.Count; ++i )
			{
				ICondition condition = this.list[i];
				if ( condition.Matches( value, contextProvider ) )
				{
					// OR stops at the first match and AND at the first miss; later conditions are
					// not evaluated.
					if ( this.CombineOperator == LogicalOperator.Or )
						return true;
					else
						success = true;
				}
				else
				{
					if ( this.CombineOperator == LogicalOperator.And )
						return false;
				}
			}
			// AND reaching here means every condition matched, provided the list was not empty.
			return success;
		}

		#endregion // ICondition Members

		#region IList Members

		/// <summary>
		/// Returns an enumerator over the conditions of this instance.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator();
		}
		int IList.Add( object value )
		{
			// A non-ICondition becomes null here and fails when AddHelper hooks its event.
			return this.AddHelper( value as ICondition );
		}
		/// <summary>
		/// Removes all elements from this instance.
		/// </summary>
        public void Clear()
		{
			bool oldSuppressPropertyChanged = suppressPropertyChanged;
			// Notifications from each Remove are held back so Clear raises one event; the old
			// value is restored to allow nesting.
			suppressPropertyChanged = true;

			// Removes from the end so indices of the remaining items stay valid.
			for ( int i = this.list.Count - 1; i >= 0; --i )
				this.Remove( this.list[ i ] );

			suppressPropertyChanged = oldSuppressPropertyChanged;

			this.FirePropertyChanged( );
		}
		/// <summary>
		/// INTERNAL. Determines whether an element is in this instance
		/// </summary>
		public bool Contains( object value )
		{
			return this.list.Contains( value as ICondition );
		}
		/// <summary>
		/// INTERNAL. Determines the index of a specific item in this instance.
		/// </summary>
		public int IndexOf( object value )
        {
			return this.list.IndexOf( value as ICondition );
        }
		/// <summary>
		/// INTERNAL. Inserts an item to this instance at the specified index.
		/// </summary>
		/// <param name="index">Zero-based index at which value should be inserted.</param>
		/// <param name="value">Object to insert. Value can be null.</param>
        public void Insert( int index, object value )
        {
			ICondition condition = value as ICondition;
			if ( null == condition )
				throw new ArgumentException( "Only a value of type ICondition can be added to a ConditionGroup", "value" );
				
			// As with Add, the inserted condition is hooked so its changes are relayed.
			this.list.Insert( index, condition );
			condition.PropertyChanged += new EventHandler( this.Condition_PropertyChanged );
			this.FirePropertyChanged();
        }
		/// <summary>
		/// Gets a value indicating whether this instance has a fixed size.
		/// </summary>
		public bool IsFixedSize
        {
            get { return false; }
        }
		/// <summary>
		/// Gets a value indicating whether this instance is read-only.
		/// </summary>
		public bool IsReadOnly
        {
            get { return false; }
        }
		void IList.Remove( object value )
        {
			this.Remove( value as ICondition );
        }
		/// <summary>
		/// Removes the entry at the specified index.
		/// </summary>
		/// <param name="index"></param>
        public void RemoveAt( int index )
        {
			ICondition condition = this.list[ index ];
			this.Remove( condition );
        }
		object IList.this[ int index ]
		{
			get { return this[ index ]; }
			set
			{
				if ( !( value is ICondition ) )
					throw new ArgumentException( "Value must be of type ICondition" );
				this[ index ] = value as ICondition;
			}
        }
		#endregion

        #region ICloneable Members

		/// <summary>
		/// INTERNAL. Clones this instance.
		/// </summary>
		/// <returns>A new instance containing the same elements as this instance. This methods creates a deep copy, i.e. a new instance for each element is created.</returns>
        public object Clone()
        {
			ConditionGroup retVal = new ConditionGroup();
			// Each condition is cloned, so the copy shares no conditions with this group, and added
			// through AddHelper, which hooks it to the copy's Condition_PropertyChanged.
			for (int i = 0; i < this.Count; i++)
			{
				retVal.AddHelper((ICondition)this[i].Clone());
			}

			retVal.CombineOperator = this.CombineOperator;

            return retVal;
        }

        #endregion

        #endregion
		#region ISerializable Members

		
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeList())
			{
				for (int i = 0; i < this.Count; i++)
				{
					// Each entry is stored as prefix plus index; the deserialization constructor
					// finds entries by that prefix.
					Utils.SerializeObjectProperty(info, GROUPLIST_SERIALIZATION_PREFIX + i.ToString(), this[i]);
				}
			}

			// The operator is written only when it differs from DefaultCombineOperator; on read a
			// missing entry leaves the field unchanged.
			if (this.ShouldSerializeCombineOperator())
			{
				Utils.SerializeProperty(info, "CombineOperator", this.CombineOperator);
			}
		}

		#endregion

		#region Constructor Used By Deserialization
		
		/// <summary>
		/// ISerializable constructor.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> used to serialize the object.</param>
		/// <param name="context">The <see cref="StreamingContext"/>.</param>
		protected ConditionGroup(SerializationInfo info, StreamingContext context) : this()
		{
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext())
			{
				SerializationEntry entry = siEnum.Current;

				// Entries are added in enumeration order, which must match the saved index order.
				if ((entry.Name.Length > GROUPLIST_SERIALIZATION_PREFIX.Length) && 
					(entry.Name.Substring(0, GROUPLIST_SERIALIZATION_PREFIX.Length) == GROUPLIST_SERIALIZATION_PREFIX))
				{
					object deserializedObject = Utils.DeserializeObjectProperty(entry);
					ICondition condition = deserializedObject as ICondition;
					this.list.Add(condition);
					condition.PropertyChanged += new EventHandler( this.Condition_PropertyChanged );
				}
				else if (entry.Name == "CombineOperator")
				{
					LogicalOperator value = (LogicalOperator)Utils.DeserializeProperty(entry, typeof(LogicalOperator), ConditionGroup.DefaultCombineOperator);
					this.CombineOperator = value;
				}
			}
		}

		#endregion Constructor Used By Deserialization
	}
}
