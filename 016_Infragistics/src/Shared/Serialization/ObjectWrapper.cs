using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Simple class which tries to guarantee safe serialization for any type it wraps. This class will only
	/// serialize primitive types or types which have been marked Serializable.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public struct ObjectWrapper : IObjectReference
	{
		/// <summary>
		/// This property holds on to the wrapped value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		public object objectValue;

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="value">Object value to wrap - this value must either be a precoded type (ex. System.Drawing.Color) or have a Serializable attribute</param>
		/// <exception cref="System.NotSupportedException">If the value passed in is not one of the precoded types or doesn't have a Serializable attribute.</exception>
		public ObjectWrapper(object value)
		{
			// verify that the object being wrapped is a precoded type with guaranteed serializability 
			// for cross-version support (ex. System.Drawing.Size class has been changed between versions
			// but we know how to serialize this specific type)
			// or has a marked Serializable attribute. We will simply check for the Serializable attribute
			// and not check for the ISerializable interface because in 1.0 a type can implement
			// the ISerializable interface but not actually be serializable because it's not
			// implementing the deserialization constructor.
			if (!Utils.IsSafelySerializable(value))
				throw new NotSupportedException("Only simple types may be wrapped");

			// set the value
			this.objectValue  = value;
		}

		#region IObjectReference Members

		/// <summary>
		/// Called when accessed
		/// </summary>
		/// <param name="context">Streaming context</param>
		/// <returns>Original object</returns>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// need to return the original un-wrapped object
			return this.objectValue;
		}

		#endregion
		/// <summary>
		/// This property is on the structure so developers can access it easily if they are NOT serializing.
		/// </summary>
		public object Value
		{
			// Returns the wrapped value unchanged. GetRealObject returns the same field to the
			// formatter, so in a loaded graph the wrapper is replaced by its value. Null for a
			// default-constructed wrapper, in which case ToString falls back to the default text.
			get
			{
				// access original object
				return this.objectValue;
			}
		}

		/// <summary>
		/// Overridden string conversion method for debugging and tracing purposes.
		/// </summary>
		/// <returns>Informative string representing this structure.</returns>
		public override string ToString()
		{
			// provide access to original object and it's type
			if (this.Value != null)
				return String.Format("ObjectWrapper: Value = {0}, Type = {1}", this.Value.ToString(), this.Value.GetType().ToString());

			// otherwise, do the default behavior
			return base.ToString ();
		}
	}

}
