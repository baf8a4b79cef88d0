namespace Infragistics.Win.AppStyling.Definitions
{
	using System;

	/// <summary>
	/// Identifies an editor that has a related style part.
	/// </summary>
	/// <seealso cref="AssemblyStyleInfo.GetComponents"/>
	/// <seealso cref="ComponentRoleDefinition"/>
	public sealed class EditorDefinition
	{
		#region Member Variables

		private Type		editorType;
		private string[]	relatedRoles;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorDefinition"/> class.
		/// </summary>
		/// <param name="editorType">The editor type.</param>
		public EditorDefinition(Type editorType)
			: this(editorType, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorDefinition"/> class.
		/// </summary>
		/// <param name="editorType">The editor type. Must not be abstract and must be assignable from <see cref="EmbeddableEditorBase"/>.</param>
		/// <param name="relatedRoles">A collection of role names that are closely related to this editor.</param>
		public EditorDefinition(Type editorType, string[] relatedRoles)
		{
			// Each failure throws with no parameter name or message.
			if (editorType == null)
				throw new ArgumentNullException();
			if (false == typeof(EmbeddableEditorBase).IsAssignableFrom(editorType))
					throw new ArgumentException();
			// Abstract types fail even when they derive from EmbeddableEditorBase, so the
			// AllEditors marker cannot be used here.
			if (editorType.IsAbstract)
				throw new ArgumentException();

			this.editorType = editorType;
			this.relatedRoles = relatedRoles;
		}
		#endregion Constructor
		#region Properties

		/// <summary>
		/// The type of editor.
		/// </summary>
		public Type EditorType
		{
			get
			{
				return this.editorType;
			}
		}

		/// <summary>
		/// Gets or sets a collection of role names that are closely associated with and whose styles should be used
		/// in conjunction with the style of this editor.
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


		#endregion Properties
	}
}
