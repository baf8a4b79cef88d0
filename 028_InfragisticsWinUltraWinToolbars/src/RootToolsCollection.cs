using System;


using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A strongly typed collection of <see cref="ToolBase"/> objects.
    /// </summary>
    /// <seealso cref="ToolsCollection"/>
    /// <seealso cref="ToolBase"/>
	[Serializable()]
	public class RootToolsCollection : ToolsCollectionBase, ISerializable
	{
		/// <summary>
		/// Starting capacity handed to the base collection through InitialCapacity; the base grows
		/// storage past it when more tools are added.
		/// </summary>
		private int initialCapacity = 70;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of a <see cref="RootToolsCollection"/>.
		/// </summary>
		/// <param name="owner">Owner.</param>
		internal RootToolsCollection( IToolsCollectionOwner owner ) : base ( owner )
		{
		}
		#endregion // Constructor

		#region Serialization Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="RootToolsCollection"/> class.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>		
		protected RootToolsCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion // Serialization Constructor

		#region ISerializable Members

		/// <summary>
		/// The LinkDemand requires callers of the explicit GetObjectData to hold the serialization
		/// formatter permission.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Forwards to the base GetObjectData so the interface and the base class write the
			// same data.
			this.GetObjectData(info, context);
		}

		#endregion


		/// <summary>
		/// Gets the initial capacity of the collection
		/// </summary>
		/// <remarks>
		/// <p class="body">The initial capacity is automatically incremented if too many tools
		/// are added for the current capacity.</p>
		/// </remarks>
		protected override int InitialCapacity { get { return this.initialCapacity; } }

		/// <summary>
		/// Adds a new <see cref="ToolBase"/> to the end of the collection.
		/// </summary>
		/// <param name="tool">A tool to add.</param>
		/// <returns>The index of the tool.</returns>
		/// <seealso cref="RootToolsCollection"/>
		/// <seealso cref="ToolsCollection"/>
		/// <seealso cref="ToolBase"/>
		[EditorBrowsable(EditorBrowsableState.Always)]        
		public override int Add(ToolBase tool)
		{
			// These overrides only forward to the base; they exist so EditorBrowsable Always shows
			// the members in the editor for this collection.
			return base.Add(tool);
		}

		/// <summary>
		/// Adds the specified tools to the end of the collection.
		/// </summary>
		/// <param name="tools">Tools to add.</param>
		[EditorBrowsable(EditorBrowsableState.Always)]        
		public override void AddRange(ToolBase [] tools)
		{
			base.AddRange(tools);
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]        
		public override void Clear()
		{
			base.Clear();
		}

		/// <summary>
		/// Removes the specified tool from the collection.
		/// </summary>
		/// <param name="tool">Tool to remove.</param>
		[EditorBrowsable(EditorBrowsableState.Always)]        
		public override void Remove(ToolBase tool)
		{
			base.Remove(tool);
		}

        /// <summary>
        /// Removes the tool at the specified index in the collection.
        /// </summary>
        /// <param name="index">Index of the tool to be removed.</param>
		[EditorBrowsable(EditorBrowsableState.Always)]        
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}
	}
}
