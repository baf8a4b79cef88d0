using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.CalcEngine
{
	#region	IUltraCalcParticipant

	/// <summary>
	/// Defines an UltraCalcEngine participant that manages a CalcEngine reference and handles
	/// its own internal use of a formula. Actual usage is infrequent; the UltraCalc grid
	/// implementation of this interface is <b>ViewStyleList</b> object.
	/// </summary>
	public interface IUltraCalcParticipant
	{
		/// <summary>
		/// Gets or sets the IUltraCalcManager for this IUltraCalcParticipant.
		/// </summary>
        /// <remarks>
        /// <para>This property is required when a UltraCalcParticipant object serves as a chart data source or some other
        /// data source that is not immediately associated with a containing infragistics control, but if the participant
        /// is a property of an infragistics control, setting this would be redundant.</para>
		/// <para>If the IUltraCalcManager is null, the participant may return null from its implementation of IUltraCalcManager's
		/// GetDesignerReferences method. After the CalcEngineManager is set, however, the Participant implementation of GetDesignerReferences
		/// must return at least one valid reference.</para>
        /// </remarks>
		IUltraCalcManager CalcManager { get; set; }

		/// <summary>
		/// Returns the root IUltraCalcReference.
		/// </summary>
		IUltraCalcReference RootReference { get; }

		/// <summary>
		/// Gets an array of IUltraCalcReferences that represent the participant.
		/// </summary>
		ReferenceNode GetDesignerReferences( IFormulaProvider formulaProvider );

		/// <summary>
		/// Determines whether the sender instance has its Calculation Recalc Option properties protected. Read-only.
		/// </summary>
		bool SuppressCalcSettings { get;	}

        /// <summary>
		/// Recreates the reference for the participant. Can be null if no new reference is created.
		/// </summary>
		void RecreateReference();
	}

	
    #endregion	//IUltraCalcParticipant

	#region	ReferenceNode Class

    /// <summary>
    /// The ReferenceNodeType is internally related to the procedure for getting designer references for participant objects,
    /// that is, objects that manage calculation references.
    /// </summary>
    public enum ReferenceNodeType 
    {
        /// <summary>
        /// This node represents a participant object, which also has no children.
        /// </summary>
        Control,

        /// <summary>
        /// This node represents a collection container used in the <b>IUltraCalcParticipant</b> GetDesignerReferences implementations.
        /// Creates a top child node that is dynamically created and includes all sub-levels of the data.
        /// </summary>
        NamedReferencesGroup,

        /// <summary>
        /// Named Reference is the root reference node object for the participant object,
        /// which also has no children. Also no other node can be a named reference.
        /// </summary>
        NamedReference,

        /// <summary>
        /// This node represents a participant's ControlGroup node reference. This node owns the 'Other' node,
        /// that is, the participant's grouping node.
        /// </summary>
        ControlsGroup,

        /// <summary>
        /// This node represents a participant's complete collection of child nodes.
        /// </summary>
        NamedReferencesAllGroup,

        /// <summary>
        /// This node represents a participant's child nodes that haven't yet been specifically assigned a reference.
        /// These child nodes will be resolved when a reference is assigned or when the first attempt to resolve the
        /// default reference is made.
        /// </summary>
        NamedReferencesUnassignedGroup,

        /// <summary>
        /// This node represents a participant's other child nodes.
        /// </summary>
        NamedReferencesOtherGroup,
    }
	#endregion	//	ReferenceNode Class
}
