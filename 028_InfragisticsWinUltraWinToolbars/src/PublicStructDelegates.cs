namespace Infragistics.Win.UltraWinToolbars
{
	using System;	
	using System.ComponentModel;
	using System.Windows.Forms;	
	

	#region Event Arg Structures

	#region BeforeMiniToolbarShownEventArgs



	/// <summary>
	/// Event args for the <see cref="UltraToolbarsManager.BeforeMiniToolbarShown"/> event.
	/// </summary>
	public class BeforeMiniToolbarShownEventArgs : CancelEventArgs
	{
		private PopupToolBase				popupTool;
		/// <summary>
		/// The source control may be null if the caller supplies none; nothing here checks it.
		/// </summary>
		private System.Windows.Forms.Control		sourceControl;

		/// <summary>
		/// Creates a new BeforeMiniToolbarShownEventArgs.
		/// </summary>
		/// <param name="popupTool">The popup tool that is about to be shown</param>
		/// <param name="sourceControl">The control for which the popup tool is shown</param>
		public BeforeMiniToolbarShownEventArgs( PopupToolBase popupTool, System.Windows.Forms.Control sourceControl)
		{
			this.popupTool = popupTool;
			this.sourceControl = sourceControl;
		}

		/// <summary>
		/// The popup tool that is about to be shown
		/// </summary>
		public PopupToolBase PopupTool
		{
			get
			{
				return this.popupTool;
			}
		}

		/// <summary>
		/// The control for which the popup tool is shown
		/// </summary>
		public System.Windows.Forms.Control SourceControl
		{
			get
			{
				return this.sourceControl;
			}
		}
	}	

	#endregion //BeforeMiniToolbarShownEventArgs

	#region BeforeRibbonTabSelectedEventArgs
	
	/// <summary>
	/// Event args for the <see cref="UltraToolbarsManager.BeforeRibbonTabSelected"/> event.
	/// </summary>
	public class BeforeRibbonTabSelectedEventArgs : CancelableRibbonTabEventArgs
	{
		/// <summary>
		/// Creates a <see cref="BeforeRibbonTabSelectedEventArgs"/>
		/// </summary>
		/// <param name="tab">The tab that is about to be selected</param>
		public BeforeRibbonTabSelectedEventArgs( RibbonTab tab ) : base( tab )
		{
		}			
	}

	#endregion //BeforeRibbonTabSelectedEventArgs

	#region BeforeRibbonTabDropDownEventArgs

	/// <summary>
	/// Event args for the <see cref="UltraToolbarsManager.BeforeRibbonTabDropDown"/>
	/// </summary>
	public class BeforeRibbonTabDropDownEventArgs : CancelableRibbonTabEventArgs
	{
		/// <summary>
		/// Creates a <see cref="BeforeRibbonTabDropDownEventArgs"/>
		/// </summary>
		/// <param name="tab">The tab that is about to be displayed</param>
		public BeforeRibbonTabDropDownEventArgs( RibbonTab tab ) : base( tab )
		{
		}
	}

	#endregion //BeforeRibbonTabDropDownEventArgs

	#region BeforeRibbonGroupDropDownEventArgs

	/// <summary>
	/// Event args for the <see cref="UltraToolbarsManager.BeforeRibbonGroupDropDown"/> event.
	/// </summary>
	public class BeforeRibbonGroupDropDownEventArgs : CancelableRibbonGroupEventArgs
	{
		/// <summary>
		/// Creates a <see cref="BeforeRibbonGroupDropDownEventArgs"/>
		/// </summary>
		/// <param name="group">The group that is about to be displayed</param>
		public BeforeRibbonGroupDropDownEventArgs( RibbonGroup group ) : base( group )
		{
		}
	}

	#endregion //BeforeRibbonGroupDropDownEventArgs

	#region AfterNavigationEventArgs

	/// <summary>
	/// Event args for the <see cref="UltraToolbarsManager.AfterNavigation"/> event.
	/// </summary>
	public class AfterNavigationEventArgs : EventArgs
	{
		private NavigationHistoryItem	currentItem;
		private NavigationSource		source;

		/// <summary>
		/// Creates a <see cref="AfterNavigationEventArgs"/>
		/// </summary>
		/// <param name="currentItem">The new item in the history</param >
		/// <param name="source">The source of the navigation</param >
		public AfterNavigationEventArgs( NavigationHistoryItem currentItem, NavigationSource source )
		{
			this.currentItem = currentItem;
			this.source = source;
		}

		/// <summary>
		/// The new item in the history
		/// </summary>
		public NavigationHistoryItem CurrentItem
		{
			get { return this.currentItem; }
		}
		
		/// <summary>
		/// The source of the navigation
		/// </summary>		
		public NavigationSource Source
		{
			get { return this.source; }
		}
	}

	#endregion //AfterNavigationEventArgs

	#region AfterToolExitEditModeEventArgs
	/// <summary>
	/// Event args for the <b>AfterToolExitEditMode</b> event.
	/// </summary>
	public class AfterToolExitEditModeEventArgs : CancelableToolEventArgs
	{
		/// <summary>
		/// Creates a new AfterToolExitEditModeEventArgs.
		/// </summary>
		/// <param name="editorTool">The editor tool.</param>
		public AfterToolExitEditModeEventArgs( ToolBase editorTool )
			: base( editorTool )
		{
		}
	}
	#endregion //AfterToolExitEditModeEventArgs
    #region AfterToolEnterEditModeEventArgs
    /// <summary>
    /// Event args for the <b>AfterToolEnterEditMode</b> event.
    /// </summary>
    public class AfterToolEnterEditModeEventArgs : CancelableToolEventArgs
    {
        /// <summary>
        /// Creates a new AfterToolEnterEditModeEventArgs.
        /// </summary>
        /// <param name="editorTool"></param>
        public AfterToolEnterEditModeEventArgs( ToolBase editorTool )
            : base( editorTool )
        {
        }
    } 
    #endregion AfterToolEnterEditModeEventArgs

    #region BeforeDisplayCustomizeDialogEventArgs

    /// <summary>
    /// Event args for the <see cref="UltraToolbarsManager.BeforeCustomizationDialogOpen"/> event
    /// </summary>
    public class BeforeDisplayCustomizeDialogEventArgs : System.ComponentModel.CancelEventArgs
    {
        private System.Windows.Forms.Form customizerForm;

        /// <summary>
        /// Creates a new instance of the BeforeDisplayCustomizeDialogEventArgs type
        /// </summary>
        /// <param name="customizerForm">The form that is going to get displayed</param>
        public BeforeDisplayCustomizeDialogEventArgs(System.Windows.Forms.Form customizerForm)
        {
            this.customizerForm = customizerForm;
        }

        /// <summary>
        /// Gets the customizer form that is about to be displayed.
        /// </summary>
        public System.Windows.Forms.Form CustomizerForm
        {
            get { return this.customizerForm; }
        }
    }

    #endregion // BeforeDisplayCustomizeDialogEventArgs

    #region AfterMiniToolbarShownEventArgs

    /// <summary>
    /// Event args for the <see cref="UltraToolbarsManager.AfterMiniToolbarShown"/> event.
    /// </summary>
    public class AfterMiniToolbarShownEventArgs : EventArgs
	{	
	
	}
	#endregion //AfterMiniToolbarShownEventArgs
	#region AfterMiniToolbarHiddenEventArgs
    /// <summary>
    /// Event args for the <see cref="UltraToolbarsManager.AfterMiniToolbarHidden"/> event.
    /// </summary>
    public class AfterMiniToolbarHiddenEventArgs : EventArgs
	{	
	
	}
    #endregion //AfterMiniToolbarHiddenEventArgs

    #region AfterToolDragEventArgs

    /// <summary>
    /// Event args for the <see cref="UltraToolbarsManager.AfterToolDrag"/> event.
    /// </summary>
    public class AfterToolDragEventArgs : ToolEventArgs
    {
        /// <summary>
        /// The drag action is fixed at construction and is read-only.
        /// </summary>
        private ToolDragAction dragAction;

        /// <summary>
        /// Creates a new AfterToolDragEventArgs.
        /// </summary>
        /// <param name="tool"></param>
        /// <param name="dragAction"></param>
        public AfterToolDragEventArgs(ToolBase tool, ToolDragAction dragAction)
            : base(tool)
        {
            this.dragAction = dragAction;
        }

        /// <summary>
        /// Gets the type of drag action that the tool is reacting to.
        /// </summary>
        public ToolDragAction DragAction { get { return this.dragAction; } }
    }
    #endregion //AfterToolDragEventArgs

	#region BeforeNavigationEventArgs

	/// <summary>
	/// Event args for the <see cref="UltraToolbarsManager.BeforeNavigation"/> event.
	/// </summary>
	public class BeforeNavigationEventArgs : System.ComponentModel.CancelEventArgs
	{
		private NavigationHistoryItem	newItem;
		/// <summary>
		/// The current item is the one before navigation, and the new item is the one that
		/// navigation would add; canceling through CancelEventArgs lets handlers refuse it.
		/// </summary>
		private NavigationHistoryItem	currentItem;
		private NavigationSource		source;

		/// <summary>
		/// Creates a <see cref="BeforeNavigationEventArgs"/>
		/// </summary>
		/// <param name="currentItem">The item in the history before the navigation</param >
		/// <param name="newItem">The new item to be added to the history</param>
		/// <param name="source">The source of the navigation</param>
		public BeforeNavigationEventArgs( NavigationHistoryItem currentItem, NavigationHistoryItem newItem, NavigationSource source )
		{
			this.currentItem	= currentItem;
			this.newItem		= newItem;
			this.source = source;
		}

		/// <summary>
		/// The item in the history before the navigation
		/// </summary>
		public NavigationHistoryItem CurrentItem
		{
			get { return this.currentItem; }
		}

		/// <summary>
		/// The new item to be added to the history
		/// </summary>
		public NavigationHistoryItem NewItem
		{
			get { return this.newItem; }
		}
		/// <summary>
		/// The source of the navigation
		/// </summary>		
		public NavigationSource Source
		{
			get { return this.source; }
		}
	}

	#endregion //BeforeNavigationEventArgs
	#endregion //Event Arg Structures
}
