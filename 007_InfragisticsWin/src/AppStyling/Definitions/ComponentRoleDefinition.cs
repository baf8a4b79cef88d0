namespace Infragistics.Win.AppStyling.Definitions
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Infragistics.Shared;

	/// <summary>
	/// Component specific role defining information.
	/// </summary>
	/// <seealso cref="AssemblyStyleInfo.GetComponents"/>
	public sealed class ComponentRoleDefinition
	{
		#region Member Variables

		private string name;
		private Type componentType;
		private Type editorType;
		private bool usesScrollbars;
		private string[] relatedRoles;
		private AppStyleProperty[] properties;
		private SupportedComponentProperties supportedProperties;
		private string[] sharedObjects;
		private bool usesToolTips;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentRoleDefinition"/> class.
		/// </summary>
		/// <param name="componentName">The component name or xml element name used to identify the component in style xml.</param>
		/// <param name="componentType">The type of component that uses this role.</param>
		public ComponentRoleDefinition(string componentName, Type componentType)
		{
			// Name and type are required; every other setting is optional and starts as null or
			// false.
			if (componentName == null)
				throw new ArgumentNullException("componentName");
			if (componentType == null)
				throw new ArgumentNullException("componentType");

			this.name = componentName;
			this.componentType = componentType;
		}

		#endregion Constructor

		#region AllEditors

		/// <summary>
		/// A special type that indicates that the <see cref="EditorDefinition"/> should be associated with all editor components
		/// defined by this assembly. This can only be used with assemblies whose style <see cref="AssemblyStyleInfo"/> also
		/// defines editors.
		/// </summary>
		public static Type AllEditors
		{
			get
			{
				// A marker value meaning every editor rather than one type; it is the abstract
				// base, so EditorDefinition rejects it as an editor type.
				return typeof(EmbeddableEditorBase);
			}
		}

		#endregion //AllEditors

		#region Properties

		/// <summary>
		/// The component name or xml element name used to identify the component in style xml.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}


		/// <summary>
		/// The type of component that uses this role.
		/// </summary>
		public Type ComponentType
		{
			get
			{
				return this.componentType;
			}
		}

		/// <summary>
		/// Gets or sets an <see cref="EmbeddableEditorBase"/> component type which supports styling of the <see cref="EmbeddableEditorBase"/> 
		/// style part of the component represented by this definition.
		/// </summary>
		public Type EditorType
		{
			get
			{
				return this.editorType;
			}
			set
			{
				// Null clears the editor type; any non-null value must derive from
				// EmbeddableEditorBase.
				if (null != value && !typeof(EmbeddableEditorBase).IsAssignableFrom(value))
				{
					throw new ArgumentException(SR.GetString("InvalidComponentRoleEditorType"));
				}

				this.editorType = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this component uses scrollbars.
		/// </summary>
		public bool UsesScrollbars
		{
			get
			{
				return this.usesScrollbars;
			}
			set
			{
				this.usesScrollbars = value;
			}
		}

		/// <summary>
		/// Gets or sets a collection of role names that are tightly related to and whose styles
		/// should be used along with this role's styles.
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
		/// Gets or sets the custom properties associated with the <see cref="ComponentType"/>.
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
		/// Gets or sets the supported properties for this component. This will determine the list of properties that should be displayed in the UI
		/// and at design-time via the TypeDescriptor.
		/// </summary>
		/// <remarks>
		/// <p class="body">If no value is set, all public properties of the <see cref="ComponentType"/> will be used.</p>
		/// <p class="note"><b>Note:</b> To identify custom properties that should be included in the UI, they also 
		/// need to be <i>added</i> to the <see cref="CustomProperties"/> array.</p>
		/// </remarks>
		public SupportedComponentProperties SupportedProperties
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

		/// <summary>
		/// Gets or sets a collection of shared object names that are associated with this role.
		/// </summary>
		public string[] SharedObjects
		{
			get 
			{
				return this.sharedObjects;
			}
			set 
			{
				this.sharedObjects = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this component uses tool tips.
		/// </summary>
		public bool UsesToolTips
		{
			get 
			{
				return this.usesToolTips;
			}
			set 
			{
				this.usesToolTips = value;
			}
		}
		#endregion Properties
	}
}
