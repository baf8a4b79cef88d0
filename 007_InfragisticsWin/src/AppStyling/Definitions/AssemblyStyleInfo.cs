namespace Infragistics.Win.AppStyling.Definitions
{
	using System;
	using Infragistics.Shared;

	/// <summary>
	/// Provides informaiton about supported UI roles, components, shared objects
	/// and editors that are used by the application styling support.
	/// </summary>
	/// <seealso cref="AssemblyStyleInfoAttribute"/>
	/// <seealso cref="UIRoleDefinition"/>
	/// <seealso cref="ComponentRoleDefinition"/>
	/// <seealso cref="SharedObjectDefinition"/>
	public abstract class AssemblyStyleInfo
	{
		/// <summary>
		/// Returns a collection of <see cref="UIRoleDefinition"/> instances.
		/// </summary>
		/// <returns></returns>
		public abstract UIRoleDefinition[] GetRoles();

		/// <summary>
		/// Returns a collection of <see cref="ComponentRoleDefinition"/> instances.
		/// </summary>
		/// <returns></returns>
		public abstract ComponentRoleDefinition[] GetComponents();

		/// <summary>
		/// Returns a collection of <see cref="SharedObjectDefinition"/> instances.
		/// </summary>
		/// <returns></returns>
		public virtual SharedObjectDefinition[] GetSharedObjects()
		{
			// Null, not an empty array, means no shared objects, so callers must check for null.
			return null;
		}
	}

	/// <summary>
	/// Identifies a class that provides information about supported roles, compoenents and editors.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class AssemblyStyleInfoAttribute : Attribute
	{
		private Type assemblyStyleInfoType;

		/// <summary>
		/// Initializes an instance of the <see cref="AssemblyStyleInfoAttribute"/> class.
		/// </summary>
		/// <param name="assemblyStyleInfoType">The type of the class that will provide information about the component.</param>
		public AssemblyStyleInfoAttribute(Type assemblyStyleInfoType)
		{
			if (null == assemblyStyleInfoType)
				throw new ArgumentNullException("assemblyStyleInfoType");

			// Only types deriving from AssemblyStyleInfo are accepted, so AssemblyStyleInfoType
			// can always be cast to that base.
			if (!typeof(AssemblyStyleInfo).IsAssignableFrom(assemblyStyleInfoType))
				throw new ArgumentException(SR.GetString("InvalidAssemblyInfoType"));

			this.assemblyStyleInfoType = assemblyStyleInfoType;
		}

		/// <summary>
		/// Returns the type passed in the constructor.
		/// </summary>
		/// <seealso cref="AssemblyStyleInfo"/>
		public Type AssemblyStyleInfoType
		{
			get { return this.assemblyStyleInfoType; }
		}

		/// <summary>
		/// Implements optional hash codes for <see cref="Attribute"/> instances
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="Attribute.GetHashCode"/>
		public override int GetHashCode()
		{
			// Hash and equality follow the wrapped type alone, so two attributes naming the same
			// type count as equal.
			return this.assemblyStyleInfoType.GetHashCode();
		}

		/// <summary>
		/// Implements optional equality checking for <see cref="Attribute"/> instances
		/// </summary>
		/// <param name="obj">The object to test for equlaity.</param>
		/// <returns></returns>
		/// <seealso cref="Attribute.Equals(Object)"/>
		public override bool Equals(object obj)
		{
			// Compares Type instances by reference; a null or different attribute type gives
			// false.
			return obj is AssemblyStyleInfoAttribute && ((AssemblyStyleInfoAttribute)obj).AssemblyStyleInfoType == this.assemblyStyleInfoType;
		}
	}
}
