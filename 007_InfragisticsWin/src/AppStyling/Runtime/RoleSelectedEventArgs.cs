namespace Infragistics.Win.AppStyling.Runtime
{
	using System;

    #region RoleSelectedEventArgs Class

    /// <summary>
    /// Provides data for the <see cref="RoleManager.RoleSelected"/> event.
    /// </summary>
    public class RoleSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Each argument passed to the constructor is stored as given and can't be changed
        /// afterwards, so a handler sees exactly what the raiser supplied. None of them is checked
        /// for null.
        /// </summary>
        private string roleName;
        private string componentRoleName;
        private ComponentRole componentRole;
        private RoleSelectionAction action;

        /// <summary>
        /// Initializes a new <see cref="RoleSelectedEventArgs"/>
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="componentRoleName"></param>
        /// <param name="componentRole"></param>
        /// <param name="action"></param>
        public RoleSelectedEventArgs(string roleName, string componentRoleName, ComponentRole componentRole, RoleSelectionAction action)
        {
            this.roleName = roleName;
            this.componentRoleName = componentRoleName;
            this.componentRole = componentRole;
            this.action = action;
        }

        /// <summary>
        /// Returns the action that caused the event.
        /// </summary>
        public RoleSelectionAction Action { get { return this.action; } }

        /// <summary>
        /// Returns the name of the associated <see cref="ApplicationStyleRole"/>
        /// </summary>
        public string RoleName { get { return this.roleName; } }

        /// <summary>
        /// Returns the name of the associated <see cref="ComponentRole"/>.
        /// </summary>
        public string ComponentRoleName { get { return this.componentRoleName; } }

        /// <summary>
        /// Returns the associated <see cref="ComponentRole"/>
        /// </summary>
        public ComponentRole ComponentRole { get { return this.componentRole; } }
    }

    #endregion //RoleSelectedEventArgs Class

	#region QueryDisplayRoleUIEventArgs Class


	/// <summary>
	/// Provides for the custom <see cref="RoleManager.QueryDisplayRoleUI"/> event
	/// </summary>
	public class QueryDisplayRoleUIEventArgs : EventArgs
	{
        /// <summary>
        /// The filter state starts as the enum's default value. It only changes if a handler
        /// assigns it, usually together with setting CanDisplaySelectionUI to false.
        /// </summary>
        private ComponentRoleFilterState filterState;
		private System.Windows.Forms.Control control;
        private ComponentRole componentRole;
		/// <summary>
		/// This starts as true, so the selection UI is shown unless a handler sets it to false.
		/// </summary>
		private bool canDisplaySelectionUI;
		
		/// <summary>
		/// Initializes a new <see cref="QueryDisplayRoleUIEventArgs"/>
		/// </summary>
		/// <param name="control"></param>
        /// <param name="componentRole"></param>
		public QueryDisplayRoleUIEventArgs(System.Windows.Forms.Control control, ComponentRole componentRole)
		{				
			// The control is stored without a null check and can't be changed later. Handlers pick
			// the role from it, while the role itself stays fixed for the lifetime of the args.
			this.control = control;
            this.componentRole = componentRole;
            this.canDisplaySelectionUI = true;
		}
					
		/// <summary>
		/// Returns the component for which the user interface is requested.
		/// </summary>
		public System.Windows.Forms.Control Control{ get { return this.control; } }

        /// <summary>
        /// Returns the <see cref="ComponentRole"/> associated with the <see cref="Control"/>.
        /// </summary>
        public ComponentRole ComponentRole{ get { return this.componentRole; } }

		/// <summary>
		/// If <b>true</b> the selection UI can be shown; otherwise the selection UI cannot be shown.
		/// </summary>
		public bool CanDisplaySelectionUI { get { return this.canDisplaySelectionUI; } set { this.canDisplaySelectionUI = value; } }

        /// <summary>
        /// Returns or sets the <see cref="Style.ComponentRoleFilterState"/> that prevented the UI from being displayed.
        /// </summary>
        public ComponentRoleFilterState FilterState
        {
            get { return this.filterState; }
            set { this.filterState = value; }
        }
    }

		#endregion //QueryDisplayRoleUIEventArgs Class	

	#region QueryComponentRoleEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="RoleManager.QueryComponentRoleFromControl"/> event
	/// </summary>
	public class QueryComponentRoleEventArgs : EventArgs
	{				
		/// <summary>
		/// The role starts as null. It is set by a handler, and the raiser reads it back once the
		/// handlers have run.
		/// </summary>
		private ComponentRole componentRole;
		private System.Windows.Forms.Control control;

		/// <summary>
		/// Initializes a new <see cref="QueryComponentRoleEventArgs"/>
		/// </summary>
		/// <param name="control"></param>
		public QueryComponentRoleEventArgs(System.Windows.Forms.Control control)
		{
			// Control is the only input, and it is never checked for null. The role is left unset
			// here so that a handler can supply it.
			this.control = control;			
		}
		
		#region Properties
		
		#region Control

		/// <summary>
		/// Returns the control associated with the event. This is the control for which the associated <see cref="ComponentRole"/> is requested.
		/// </summary>
		public System.Windows.Forms.Control Control{ get { return this.control; } }
					
		#endregion //Control
    
		#region ComponentRole
		
		/// <summary>
		/// Returns or sets the <see cref="ComponentRole"/> associated with the <see cref="Control"/>
		/// </summary>
		public ComponentRole ComponentRole 
		{ 
			get{ return this.componentRole; } 
			// No check is made on the value, so a later handler can overwrite an earlier one's
			// choice or clear it by assigning null.
			set{ this.componentRole = value; } 
		} 
		
		#endregion //ComponentRole	
    
		#endregion //Properties
		
	}

		#endregion //QueryComponentRoleEventArgs Class	
}
