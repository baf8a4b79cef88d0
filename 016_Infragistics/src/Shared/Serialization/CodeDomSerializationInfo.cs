using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Contains contextual information used when serializing an object at design time.
	/// </summary>
	public class CodeDomSerializationInfo
	{
		/// <summary>
		/// Supplied once by the constructor and only read afterwards; the serializer travels with
		/// it so handlers can reach both through one object.
		/// </summary>
		private IDesignerSerializationManager manager;
		/// <summary>
		/// Starts false, so the base serializer runs unless a BeforeSerialize handler sets Handled
		/// to true.
		/// </summary>
		private bool handled = false;
		private object codeObject;
		private object serializer;
	
		#region CodeDomSerializationInfo

        /// <summary>
        /// Initializes a new <see cref="CodeDomSerializationInfo"/> instance with the specific <see cref="IDesignerSerializationManager" /> and serializer.
        /// </summary>
        /// <param name="manager">The serialization manager.</param>
        /// <param name="serializer">The serializer.</param>
		public CodeDomSerializationInfo( IDesignerSerializationManager manager, object serializer )
		{
			// A null manager or serializer is stored as given; nothing here checks either.
			this.manager = manager;
			this.serializer = serializer;
		}

		#endregion CodeDomSerializationInfo

		#region SerializationManager

        /// <summary>
        /// Returns the <see cref="IDesignerSerializationManager"/> associated with the current serialization context.
        /// </summary>
		public IDesignerSerializationManager SerializationManager
		{
			get
			{
				return manager;
			}
		}

		#endregion SerializationManager

		#region Serializer

        /// <summary>
        /// Returns the serializer used during the current serialization operation.
        /// </summary>
		public object Serializer
		{
			get
			{
				return serializer;
			}
		}

		#endregion Serializer

		#region Handled

		/// <summary>
		/// Settable property that indicates whether to skip the call to the Infragistics code serializer base.
		/// </summary>
		public bool Handled
		{
			get
			{
				return handled;
			}
			// Set by code in the serialization hooks; the value is kept until it is set again, so
			// a reused instance keeps an earlier true.
			set
			{
				handled = value;
			}
		}

		#endregion Handled

		#region CodeObject

		/// <summary>
        /// Gets or sets the code container containing the serialized state of an object.
        /// </summary>
		public object CodeObject
		{
			get
			{
				return codeObject;
			}
			// Holds whatever the caller assigns, including null; no type check is made because the
			// property is typed as object.
			set
			{
				codeObject = value;
			}
		}

		#endregion CodeObject
	}
}
