namespace Infragistics.Win.AppStyling.Definitions
{
    using System;

	/// <summary>
	/// Describes a UI role.
	/// </summary>
	/// <remarks>
	/// <p class="body">UI roles are a way of applying a common set of UI element constraints to UI elements.</p>
	/// </remarks>
	/// <seealso cref="AssemblyStyleInfo.GetRoles"/>
    public sealed class UIRoleDefinition
    {
		#region Member Variables

		private string name;
		private string baseRole;
		private RoleState states;
		private string description;
		private SupportedRoleProperties supportedProperties;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initlaizes a new instance of the <see cref="UIRoleDefinition"/> class.
		/// </summary>
		/// <param name="name">Unique role name.</param>
		/// <param name="baseRole">Name of the parent role or null.</param>
		public UIRoleDefinition(string name, string baseRole)
			: this(name, baseRole, RoleState.Normal)
		{
		}

		/// <summary>
		/// Initlaizes a new instance of the <see cref="UIRoleDefinition"/> class.
		/// </summary>
		/// <param name="name">Unique role name.</param>
		/// <param name="baseRole">Name of the parent role or null.</param>
		/// <param name="supportedProperties">Set of properties that are supported by this role.</param>
		public UIRoleDefinition(string name, string baseRole, SupportedRoleProperties supportedProperties)
			: this(name, baseRole, RoleState.Normal, supportedProperties)
		{
		}

		/// <summary>
		/// Initlaizes a new instance of the <see cref="UIRoleDefinition"/> class.
		/// </summary>
		/// <param name="name">Unique role name.</param>
		/// <param name="baseRole">Name of the parent role or null.</param>
		/// <param name="states">Supported states.</param>
		public UIRoleDefinition(string name, string baseRole, RoleState states)
			: this(name, baseRole, states, SupportedRoleProperties.None)
		{
		}

		/// <summary>
		/// Initlaizes a new instance of the <see cref="UIRoleDefinition"/> class.
		/// </summary>
		/// <param name="name">Unique role name.</param>
		/// <param name="baseRole">Name of the parent role or null.</param>
		/// <param name="states">Supported states.</param>
		/// <param name="supportedProperties">Set of properties that are supported by this role.</param>
		public UIRoleDefinition(string name, string baseRole, RoleState states, SupportedRoleProperties supportedProperties)
		{
			// Unlike the other definitions, an empty name is also rejected, and both cases throw
			// ArgumentException.
			if (name == null || name.Length == 0)
				throw new ArgumentException();

			this.name = name;
			// baseRole is not checked; null marks a role with no parent.
			this.baseRole = baseRole;
			this.states = states;
			this.supportedProperties = supportedProperties;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Unique role name.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Name of the parent role or null.
		/// </summary>
		public string BaseRole
		{
			get { return this.baseRole; }
		}

		/// <summary>
		/// Supported states.
		/// </summary>
		public RoleState States
		{
			get { return this.states; }
			set { this.states = value; }
		}

		/// <summary>
		/// Non-localizable description shown in user interfaces.
		/// </summary>
		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// Gets or sets a flags enumeration indicating the set of properties that are supported by this role.
		/// </summary>
		public SupportedRoleProperties SupportedProperties
		{
			get 
			{
				return this.supportedProperties;
			}
			set 
			{
				this.supportedProperties = value;
			}
		}


		#endregion Properties
	}
}
