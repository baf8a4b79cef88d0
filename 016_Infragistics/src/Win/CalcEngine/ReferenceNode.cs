using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Encapsulates reference information.
    /// </summary>
    public class ReferenceNode
    {
        /// <summary>
        /// A node with null children is valid; no empty array is created for it.
        /// </summary>
        IUltraCalcReference reference;
        ReferenceNode[] childReferences;

        bool isDataReference;
        string displayName;

        ReferenceNodeType referenceNodeType;


        /// <summary>
        /// Gets/sets the actual reference.
        /// </summary>
        public IUltraCalcReference Reference
        {
            get { return reference; }
            set { reference = value; }
        }


        /// <summary>
        /// Gets/sets the child references.
        /// </summary>
        public ReferenceNode[] ChildReferences
        {
            get { return childReferences; }
            set { childReferences = value; }
        }


        /// <summary>
        /// Gets/sets a flag indicating whether the reference is a dependency trigger for recalcs.
        /// </summary>
        public bool IsDataReference
        {
            get { return isDataReference; }
            set { isDataReference = value; }
        }


        /// <summary>
        /// Gets/sets the display name of the reference.
        /// If left null, the reference name will be used.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }


        /// <summary>
        /// Gets DisplayName if not null, otherwise the ReferenceName.
        /// </summary>
        public string DisplayNameResolved
        {
            get
            {
                // An empty display name is still returned as it is; only null falls back to the
                // reference's element name.
                if (displayName != null)
                    return displayName;

                if (reference != null)
                    return reference.ElementName;

                // This is null only when neither a display name nor a reference is set.
                return null;
            }
        }


        /// <summary>
        /// The node type.
        /// </summary>
        public ReferenceNodeType ReferenceNodeType
        {
            get { return referenceNodeType; }
            set { referenceNodeType = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ReferenceNode()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="reference">A dependency reference.</param>
        /// <param name="childReferences">Child dependency objects</param>
        /// <param name="isDataReference">IsDataReference</param>
        public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference)
            : this(reference, childReferences, isDataReference, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="reference">A dependency reference.</param>
        /// <param name="childReferences">Child dependency objects</param>
        /// <param name="isDataReference">IsDataReference</param>
        /// <param name="displayName">DisplayName</param>
        public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference, string displayName)
            : this(reference, childReferences, isDataReference, displayName, Win.CalcEngine.ReferenceNodeType.Control)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="reference">A dependency reference.</param>
        /// <param name="childReferences">Child dependency objects</param>
        /// <param name="isDataReference">IsDataReference</param>
        /// <param name="displayName">DisplayName</param>
        /// <param name="referenceNodeType">NodeType</param>
        public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference, string displayName, ReferenceNodeType referenceNodeType)
        {
            // The child array is stored as given, so later changes to the caller's array show up
            // in this node.
            this.reference = reference;
            this.childReferences = childReferences;
            this.isDataReference = isDataReference;
            this.displayName = displayName;
            this.referenceNodeType = referenceNodeType;
        }
    }
}
