using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;

using Infragistics.Shared;




namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A collection of merged tools. Used by <see cref="UltraToolbar"/> objects to determine
    /// which tools they should display. This collection is used to contain clones of the tools
    /// in the <see cref="UltraToolbarsManager.Tools"/> collection.
    /// </summary>
    /// <seealso cref="UltraToolbar"/>
    /// <seealso cref="UltraToolbarsManager.Tools"/>
    /// <seealso cref="UltraToolbarsManager.MergedTools"/>
    /// <seealso cref="ToolBase.SharedProps"/>
    /// <seealso cref="ToolBase.SharedPropsInternal"/>
	[Serializable()]
	public class MergedToolsCollection : ToolsCollectionBase, ISerializable
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="MergedToolsCollection"/>
		/// </summary>
		/// <param name="owner">The owner of the collection.</param>
		internal MergedToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{
		}
		#endregion // Constructor

		#region Serialization Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="MergedToolsCollection"/> class.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>		
		protected MergedToolsCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion // Serialization Constructor

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion

		#region PreventSerialization

		/// <summary>
		/// Returns true if the collection should not be serialized, which is the case when it is empty.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		protected internal override bool PreventSerialization { get { return 0 == this.Count; } }

		#endregion // PreventSerialization

		#region this[string keyLowercaseInterned, ToolTypeID toolType]

		/// <summary>
		/// Matches keys by reference, so keyLowercaseInterned must be the lowercased, interned key;
		/// an equal string that is not the interned instance never matches.
		/// </summary>
		internal ToolBase this[ string keyLowercaseInterned, ToolTypeID toolType ]
		{
			get
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					ToolBase tool = this[i];

					// Both the key and the underlying tool type must match, so tools of different
					// types with the same key stay apart.
					if ( (object)((IKeyedSubObjectEx)tool).KeyLowercaseInterned == (object)keyLowercaseInterned &&
						tool.UnderlyingToolTypeID == toolType )
						return tool;
				}

				return null;
			}
		}

		#endregion // this[string keyLowercaseInterned, ToolTypeID toolType]
	}
}
