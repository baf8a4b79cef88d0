using System;

using Infragistics.Win.AppStyling;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling.Runtime
{
	#region RoleNode Class
	/// <summary>
	/// One named style role in a tree, with the states it supports and a bit set of properties it
	/// can take.
	/// </summary>
	public class RoleNode
	{
		#region Private Vars

		private string							name;
		private string							description;
		private RoleNode						parent;
		private RoleNodeCollection				nodes;
		private RoleState						states;
		private Definitions.SupportedRoleProperties supportedProperties;

		#endregion // Private Vars

		#region Constructor

		internal RoleNode( string name, string description,
			RoleNode parent, RoleState states ,
			Definitions.SupportedRoleProperties supportedProperties )
		{
			this.name				= name;
			this.description		= description;
			this.parent				= parent;
			this.states				= states;
			this.supportedProperties = supportedProperties;
		}

		#endregion // Constructor

		#region Public Properties

		public string Description
		{
			get { return this.description; }
		}

		public string Name
		{
			get { return this.name; }
		}

		public RoleNodeCollection Nodes
		{
			get
			{
				// initialize the child node collection if necessary
				//
				if ( null == this.nodes )
					this.nodes = new RoleNodeCollection();

				return this.nodes;
			}
		}

		public RoleNode Parent
		{
			get { return this.parent; }
		}

		public RoleState States
		{
			get { return this.states; }
		}

		/// <summary>
		/// Intersects this node's states with those of every descendant, leaving only states they
		/// all share.
		/// </summary>
		public RoleState GetCommonStates()
		{
			// start out with the current state
			//
			RoleState commonStates = this.states;

			// find all of the common states of the child nodes
			//
			if ( null != this.nodes )
				foreach( RoleNode child in this.nodes )
					commonStates &= child.GetCommonStates();

			return commonStates;
		}

		/// <summary>
		/// Unions the states of this node and all descendants.
		/// </summary>
		public RoleState GetAllStates()
		{
			// start out with the current state
			//
			RoleState allStates = this.states;

			// find all of the states of the child nodes
			//
			if ( null != this.nodes )
				foreach( RoleNode child in this.nodes )
					allStates |= child.GetAllStates();


			return allStates;
		}

		
		/// <summary>
		/// True only when every bit of the given flags is supported; passing several flags requires
		/// all of them.
		/// </summary>
		public bool IsPropertySupported( Definitions.SupportedRoleProperties property )
		{
			return 
				property == ( this.supportedProperties & property ) ? true : 
				false;
		}

		#endregion // Public Properties
	}
	#endregion // RoleNode Class

	#region RoleNodeCollection Class

	/// <summary>
	/// A strongly typed collection of <see cref="RoleNode"/> objects.
	/// </summary>
	public class RoleNodeCollection : Shared.DisposableObjectCollectionBase
	{
		internal RoleNodeCollection() : base() { }

        private class ItemComparer : System.Collections.IComparer
        {
            #region IComparer Members

            /// <summary>
            /// Orders by name with the current culture's string comparison; both items must be
            /// RoleNodes.
            /// </summary>
            int System.Collections.IComparer.Compare(object x, object y)
            {
                RoleNode node_x = x as RoleNode;
                RoleNode node_y = y as RoleNode;

                return String.Compare(node_x.Name, node_y.Name);
            }

            #endregion

        }

        #region Base Class Overrides

        protected override int InitialCapacity
        {
            get
            {
                return 2;
            }
        }

		/// <summary>
		/// Specifies whether the collection is read-only
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		#endregion // Base Class Overrides

		#region Properties

		/// <summary>
		/// Returns the <see cref="RoleNode"/> object at the specified index
		/// </summary>
		public RoleNode this[ int index ]
		{
			get { return this.GetItem( index ) as RoleNode; }
		}

		/// <summary>
		/// Returns the <see cref="RoleNode"/> object with the specified name.
		/// </summary>
		public RoleNode this[ string name ]
		{
			// A linear search returning the first match by StyleUtilities.AreEqual, or null if
			// there is none.
			get
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( StyleUtilities.AreEqual( this[i].Name, name ) )
						return this[ i ];
				}

				return null;
			}
		}

		#endregion // Properties

		#region Methods

        /// <summary>
        /// Adds a <see cref="RoleNode"/> to the collection.
        /// </summary>
        /// <param name="node">The <see cref="RoleNode"/> to add.</param>
		internal int Add( RoleNode node )
		{
			return this.List.Add( node );
		}

		/// <summary>
		/// Sorts this level by name, then every child level recursively; calling Nodes on a leaf
		/// creates an empty child collection.
		/// </summary>
		internal void Sort()
		{
			this.List.Sort( new ItemComparer() );	

			for ( int i = 0; i < this.Count; i++ )
				this[i].Nodes.Sort();
		}

		#endregion // Methods
	}

	#endregion // RoleNodeCollection Class
}
