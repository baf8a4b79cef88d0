using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// A logical NOT condition
	/// </summary>
	[ TypeConverter(typeof(ComplementCondition.ComplementConditionTypeConverter)) ]
	[ Serializable() ]
	public class ComplementCondition : ICondition, ICloneable, ISerializable
	{
		ICondition conditionToComplement;

		#region Constructor
	
		/// <summary>
		/// Initializes a new <see cref="ComplementCondition"/> instance
		/// </summary>
		public ComplementCondition()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ComplementCondition"/>
		/// </summary>
		public ComplementCondition(ICondition condition) : this()
		{
			this.conditionToComplement = condition;
		}

		/// <summary>
		/// Deserializes an object.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object that contains the serialized information.</param>
		/// <param name="context">A value that describes the source of the stream.</param>
		protected ComplementCondition(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Condition")
				{
					ICondition value = Utils.DeserializeObjectProperty(entry) as ICondition;

					this.conditionToComplement = value;
				}
			}
		}

		#endregion Constructor
	
		#region Properties

		/// <summary>
		/// Gets/Sets the <see cref="ICondition"/> that will have its results logically reversed.
		/// </summary>
		public ICondition Condition
		{
			get
			{
				return this.conditionToComplement;
			}
			set
			{
				if ( this.conditionToComplement != value )
				{
					this.conditionToComplement = value;

					if ( this.PropertyChanged != null ) 
						this.PropertyChanged( this, System.EventArgs.Empty );
				}
			}
		}
		#endregion Properties

		#region Protected Events
		/// <summary>
		/// Determines whether the <see cref="Condition"/> property should be serialized
		/// </summary>
		/// <returns>Whether to serialize the <see cref="Condition"/></returns>
		protected bool ShouldSerializeCondition()
		{
			return this.conditionToComplement != null;
		}



		#endregion Protected Events

		#region Public Events
		/// <summary>
		/// Fired when a value of the <see cref="ComplementCondition"/> object changes
		/// </summary>
		public event System.EventHandler PropertyChanged;
		#endregion Public Events

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this class including a copy of the <see cref="ICondition"/> being logically complemented
		/// </summary>
		/// <returns>A copy of this <see cref="ComplementCondition"/></returns>
		public object Clone()
		{
			// The complemented condition is cloned as well, so editing the copy never changes the
			// original; a condition that does not clone to an ICondition leaves the copy empty.
			ComplementCondition obj = Condition == null 
				? new ComplementCondition() 
				: new ComplementCondition( Condition.Clone() as ICondition );

			return obj;
		}

		#endregion ICloneable Members

		#region ICondition Members

		/// <summary>
		/// Determines whether the specified value does not meet the complemented <see cref="Condition"/>.
		/// </summary>
		/// <param name="value">The value to evaluate.</param>
		/// <param name="contextProvider">The context of the evaluation.</param>
		/// <returns>The reversed result of the complemented condition, or false if there is none.</returns>
		public bool Matches( object value, IConditionContextProvider contextProvider )
		{
			// An empty complement never matches rather than matching everything.
			if ( this.conditionToComplement == null )
				return false;

			return ! this.conditionToComplement.Matches (value, contextProvider );
		}

		#endregion ICondition Members

		#region ISerializable Members

		/// <summary>
		/// Serializes this <b>ComplementCondition</b>.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object that contains the serialized data.</param>
		/// <param name="context">A <see cref="StreamingContext"/> that indicates where the serialized data is stored.</param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeCondition())
				Utils.SerializeObjectProperty(info, "Condition", this.Condition);
		}

		#endregion ISerializable Members

		#region ComplementConditionTypeConverter Class

		/// <summary>
		/// Type converter for <see cref="ComplementCondition"/>
		/// </summary>
		public class ComplementConditionTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns if conversion to type is supported
			/// </summary>
			/// <param name="context">The type descriptor context</param>
			/// <param name="destinationType">The destination type</param>
			/// <returns>True if conversion to type is supported</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts a <see cref="ComplementCondition"/> instance to a different type
			/// </summary>
			/// <param name="context">The type descriptor context</param>
			/// <param name="culture">The culture</param>
			/// <param name="value">The value</param>
			/// <param name="destinationType">The type the value should be converted to</param>
			/// <returns>The converted value</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException("destinationType");

				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is ComplementCondition )
				{
					ComplementCondition condition = value as ComplementCondition;

					// Designer code passes the inner condition to the one-argument constructor,
					// and that condition is emitted through its own type converter.
					System.Reflection.ConstructorInfo constructor = typeof(ComplementCondition).GetConstructor(new Type[] { typeof(ICondition)} );
					if ( constructor != null )
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, new object[] { condition.Condition } );					
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion ComplementConditionTypeConverter Class
	}

}
