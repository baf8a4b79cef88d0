namespace Infragistics.Win.AppStyling.Definitions
{
    using System;

	/// <summary>
	/// Describes an object that can be used and shared by multiple other objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// Unlike the <see cref="ComponentRoleDefinition"/>s which represent user interface items
	/// shared objects represent actual .NET objects. These objects can be shared by both
	/// users interface items and by other shared objects.
	/// </p>
	/// <p class="body">
	/// In addition to sharing an object, the application styling infrastructure provides tools
	/// to control and manage the creation of shared objects.
	/// </p>
	/// </remarks>
	/// <seealso cref="AssemblyStyleInfo.GetSharedObjects"/>
    public sealed class SharedObjectDefinition
    {
		#region Member Variables
		private string name;
		private System.Type	objectType;
		private string[] relatedRoles;
		private string[] relatedComponentRoles;
		private string[] relatedSharedObjects;
		private AppStyleProperty[] properties;
		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SharedObjectDefinition"/> class.
		/// </summary>
		/// <param name="name">The local name of the shared object.</param>
		/// <param name="objectType">The type of object that is shared.</param>
		public SharedObjectDefinition(string name, Type objectType)
			: this(name, objectType, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SharedObjectDefinition"/> class.
		/// </summary>
		/// <param name="name">The local name of the shared object.</param>
		/// <param name="objectType">The type of object that is shared.</param>
		/// <param name="relatedRoles">A collection of role names to which the styles associated with this shared object will apply.</param>
		public SharedObjectDefinition(
			string name, 
			Type objectType, 
			string[] relatedRoles)
			: this(name, objectType, relatedRoles, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SharedObjectDefinition"/> class.
		/// </summary>
		/// <param name="name">The local name of the shared object.</param>
		/// <param name="objectType">The type of object that is shared.</param>
		/// <param name="relatedRoles">A collection of role names to which the styles associated with this shared object will apply.</param>
		/// <param name="relatedComponentRoles">A collection of component role names to which the styles associated with this shared object will apply.</param>
		public SharedObjectDefinition(
			string name, 
			Type objectType, 
			string[] relatedRoles,
			string[] relatedComponentRoles)
		{
			// Name and object type are required; the related-role arrays may be null.
			if (name == null)
				throw new ArgumentNullException("name");

			if (objectType == null)
				throw new ArgumentNullException("objectType");

			// The arrays are stored by reference, so later changes by the caller show up here.
			this.name = name;
			this.objectType = objectType;
			this.relatedRoles = relatedRoles;
			// There is no constructor parameter for related shared objects or custom properties;
			// set them through the properties.
			this.relatedComponentRoles = relatedComponentRoles;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The local name of the shared object.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}


		/// <summary>
		/// The type of the shared object.
		/// </summary>
		public Type ObjectType
		{
			get
			{
				return this.objectType;
			}
		}


		/// <summary>
		/// Gets or sets a collection of role names to which the styles associated with this shared object will apply.
		/// </summary>
		public string[] RelatedRoles 
		{
			get 
			{ 
				return this.relatedRoles; 
			}
			set 
			{ 
				this.relatedRoles = value; 
			}
		}


		/// <summary>
		/// Gets or sets a collection of component role names to which the styles associated with this shared object will apply.
		/// </summary>
		public string[] RelatedComponentRoles
		{
			get 
			{ 
				return this.relatedComponentRoles; 
			}
			set 
			{ 
				this.relatedComponentRoles = value; 
			}
		}


		/// <summary>
		/// Gets or sets the custom properties associated with the <see cref="ObjectType"/>.
		/// </summary>
		public AppStyleProperty[] CustomProperties
		{
			get
			{
				return this.properties;
			}
			set
			{
				this.properties = value;
			}
		}


		/// <summary>
		/// Gets or sets an optional collection of shared object names that are free to share styles with this shared object.
		/// </summary>
		public string[] RelatedSharedObjects 
		{
			get 
			{ 
				return this.relatedSharedObjects; 
			}
			set 
			{ 
				this.relatedSharedObjects = value; 
			}
		}
		#endregion Properties
	}
}
