using System.ComponentModel;
using System.Reflection;

namespace Infragistics.Shared
{
	/// <summary>
	/// Allows access to the attributes and type of an object stored in a collection via its index.
	/// </summary>
	/// <remarks>
	/// <p class="body">This property descriptor is supplied by an <see cref="ExpandableCollectionConverter"/> when 
	/// an <see cref="System.Collections.ICollection"/> is expanded in the design time property browser and represents an item in the 
	/// collection. The ExpandableCollectionConverter creates a PropertyDescriptor for each item in the collection by 
	/// passing in the element from the list to it which is wrapped in this class for later access to attributes and 
	/// other information by the property browser.</p>
	/// <p class="note">Note: If the object in the collection is marked as a <see cref="System.ComponentModel.TypeConverterAttribute"/>, then this will use 
	/// that type converter to display the value instead of performing the collection expansion.</p>
	/// </remarks>
	public class CollectionItemPropertyDescriptor : PropertyDescriptor
	{
		internal CollectionItemPropertyDescriptor(object baseObject, string name, int index) : base(name, null)
		{
			this.baseObject = baseObject;
			// A null item would throw here; the converter skips nulls before creating descriptors.
			this.objType = this.baseObject.GetType();
			this.index = index;
		}

		/// <summary>
		/// Gets the name of the category to which the member belongs.
		/// </summary>
		/// <value>Returns the "CollectionItemCategory" resource which is "Collection Object".</value>
		/// <remarks>
		/// <p class="body">This returns the value of the resource identified by "CollectionItemCategory". This identifies that 
		/// the item in the collection should be categorized under the "Collection Object" category when displayed in the design time property 
		/// browser.</p>
		/// </remarks>
		public override string Category
		{
			get
			{
				return SR.GetString("CollectionItemCategory");
			}
		}

		/// <summary>
		/// Gets the type of the component this property is bound to.
		/// </summary>
		public override System.Type ComponentType
		{
			get
			{
				return this.objType;
			}
		}

		/// <summary>
		/// This property will always return true.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the type of the item this descriptor represents.
		/// </summary>
		public override System.Type PropertyType
		{
			get
			{
				return this.objType;
			}
		}

		/// <summary>
		/// This method can be overridden to provide the ability to reset the value.
		/// </summary>
		/// <param name="component">ignored</param>
		/// <returns>
		/// <p class="body">Returns if the object contains a method called Reset.</p> 
		/// <p class="note">Note that if you provide a "Reset" method on your object which takes no parameters, the property grid
		/// will display a context menu for the object with a "Reset" command on it. Invoking that command will result in the 
		/// Reset method being called on your objec.t</p></returns>
		public override bool CanResetValue(object component)
		{
			// GetMethod finds public methods only, and any overload named Reset counts, even one
			// with parameters that ResetValue will not call; several overloads make GetMethod
			// throw AmbiguousMatchException.
			return this.objType.GetMethod("Reset") != null;
		}

		/// <summary>
		/// Gets the value from the embedded object.
		/// </summary>
		/// <param name="component">ignored</param>
		/// <returns>The embedded object</returns>
		public override object GetValue(object component)
		{
			// don't let the component bind to our internal object, but
			// return it
			//
			return this.baseObject;
		}

		/// <summary>
		/// This method can be overridden to provide the ability to reset the value.
		/// </summary>
		/// <param name="component">ignored</param>
		public override void ResetValue(object component)
		{
			MethodInfo resetInfo = this.objType.GetMethod("Reset");

			if (resetInfo == null)
				return;

			ParameterInfo[] pi = resetInfo.GetParameters();

			// Only a parameterless Reset is invoked; an overload with parameters makes this do
			// nothing.
			if (pi == null || pi.Length == 0)
				resetInfo.Invoke(this.baseObject, null);
		}

		/// <summary>
		/// This method must be overridden since this property is considered to be "Read Only". It does nothing.
		/// </summary>
		/// <param name="component">The object containing the value</param>
		/// <param name="value">the object to which to set the value</param>
		public override void SetValue(object component, object value) 
		{
		}

		/// <summary>
		/// Can be overriden by derived classes to return if a object should be serialized , allowing the "ShouldSerialize{Property}" functionality.
		/// </summary>
		/// <param name="component">Ignored</param>
		/// <returns>Value indicating whether the property should be persisted</returns>
		public override bool ShouldSerializeValue(object component)
		{
			// Non-public methods are searched too; several overloads named ShouldSerialize make
			// GetMethod throw AmbiguousMatchException.
			MethodInfo serializeInfo = this.objType.GetMethod("ShouldSerialize", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (serializeInfo == null)
				return true;

			ParameterInfo[] pi = serializeInfo.GetParameters();

			if (pi == null || pi.Length == 0)
			{
				// Only a parameterless method that returns bool decides; any other shape leaves
				// the item marked for serialization.
				if (serializeInfo.ReturnType == typeof(bool))
					return (bool)serializeInfo.Invoke(this.baseObject, null);
			}

			return true;
		}

		/// <summary>
		/// Gets the index of the item in the collection which is represented by the PropertyDescriptor.
		/// </summary>
		public int Index 
		{
			get 
			{
				return this.index;
			}
		}

		#region Private Members

		private object baseObject;
		private System.Type objType;
        private int index;

		#endregion // Private Members
	}
}
