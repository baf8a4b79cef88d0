using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// This structure is used to wrap System.Type since that class marks it's
	/// serialization assembly information as read-only properties.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public struct TypeWrapper : IObjectReference
	{
		/// <summary>
		/// Both names are captured at construction so the wrapper serializes as two strings instead
		/// of a Type.
		/// </summary>
		private string assemblyQualifiedName;
		private string fullName;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">The Type to be wrapped</param>
		public TypeWrapper(Type type)
		{
			if (type == null)
				throw new ArgumentNullException("type", "A valid type must be specified");

			this.fullName = type.FullName;
			this.assemblyQualifiedName = type.AssemblyQualifiedName;
		}

		#region IObjectReference Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// The formatter replaces the wrapper with the resolved Type, found through the
			// version-tolerant lookup rather than the exact recorded assembly; this can be null.
			return this.GetResolvedType();
		}

		#endregion
		
		/// <summary>
		/// Returns the AssemblyQualifiedName of the Type wrapped by this structure.
		/// </summary>
		public string AssemblyQualifiedName
		{
			get
			{
				return this.assemblyQualifiedName;
			}
		}

		/// <summary>
		/// Returns the FullName of the Type wrapped by this structure. 
		/// This value is not accurate until after deserialization has completed.
		/// </summary>
		public string FullName
		{
			get
			{
				return this.fullName;
			}
		}

		internal Type GetResolvedType()
		{
            return Binder.BindToTypeImpl(this.assemblyQualifiedName, this.fullName);
		}
	}
}
