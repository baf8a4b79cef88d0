using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinDock
{
    #region Pane Events
    #region PaneEventArgs Class

    /// <summary>
    /// Event arguments that identify the pane that triggered the event.
    /// </summary>
    public class PaneEventArgs : EventArgs
    {
        #region Member Variables

        private DockablePaneBase pane;

        #endregion Member Variables 

        #region Constructor

        /// <summary>
        /// Creates an instance of a PaneEventArgs object.
        /// </summary>
        public PaneEventArgs( DockablePaneBase pane )
        {
            // The pane is stored as given; null is not rejected.
            this.pane = pane;
        }

        #endregion Constructor		

        #region Public Properties

        #region Pane Property

		/// <summary>Returns the <see cref="DockablePaneBase"/> associated with the event.</summary>
        public DockablePaneBase Pane
        {
            get
            {
                return this.pane;
            }
        }

        #endregion Pane Property

        #endregion Public Properties
    }

    #endregion PaneEventArgs Class
    
    #region ControlPaneEventArgs Class

    /// <summary>
    /// Event arguments that identify the pane that triggered the event.
    /// </summary>
    public class ControlPaneEventArgs : EventArgs
    {
        #region Member Variables

        private DockableControlPane pane;

        #endregion Member Variables 

        #region Constructor

        /// <summary>
        /// Creates an instance of a ControlPaneEventArgs object.
        /// </summary>
        public ControlPaneEventArgs( DockableControlPane pane )
        {
            // The pane is stored as given. Only DockableControlPane is accepted, so handlers need
            // no cast.
            this.pane = pane;
        }

        #endregion Constructor		

        #region Public Properties

        #region Pane Property

		/// <summary>Returns the <see cref="DockableControlPane"/> that is the source of the event.</summary>
        public DockableControlPane Pane
        {
            get
            {
                return this.pane;
            }
        }

        #endregion Pane Property

        #endregion Public Properties
    }

    #endregion ControlPaneEventArgs Class
    
    #region CancelablePaneEventArgs Class
    
    /// <summary>
    /// Cancelable event arguments that identify the pane that triggered the event.
    /// </summary>
    public class CancelablePaneEventArgs : System.ComponentModel.CancelEventArgs 
    {
        #region Member Variables

        private DockablePaneBase pane;

        #endregion Member Variables 

        #region Constructor

        /// <summary>
        /// Creates an instance of a CancelablePaneEventArgs object.
        /// </summary>
        public CancelablePaneEventArgs( DockablePaneBase pane )
        {
            // Cancel comes from CancelEventArgs and starts false; the raiser reads it back after
            // handlers run.
            this.pane = pane;
        }

        #endregion Constructor		

        #region Public Properties

        #region Pane Property

		/// <summary>Returns the <see cref="DockablePaneBase"/> associated with the event.</summary>
        public DockablePaneBase Pane
        {
            get
            {
                return this.pane;
            }
        }

        #endregion Pane Property

        #endregion Public Properties
    }

    #endregion CancelablePaneEventArgs Class
    #endregion Pane Events
    #region Button Events
    #region PaneButtonEventArgs Class

    /// <summary>
    /// Event arguments that identify the pane and the button that triggered the event.
    /// </summary>
    public class PaneButtonEventArgs : EventArgs
    {
        #region Member Variables

        private PaneButton button;
		private DockablePaneBase pane;
        #endregion Member Variables 

        #region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pane">The pane that originated the event.</param>
		/// <param name="button">The button that originated the event.</param>
		public PaneButtonEventArgs( DockablePaneBase pane, PaneButton button )
		{
			// Both values are stored as given and are read-only afterwards.
			this.pane = pane;
			this.button = button;
		}

        #endregion Constructor		

        #region Public Properties

        #region Button Property

		/// <summary>
		/// Returns the button that originated the event.
		/// </summary>
        public PaneButton Button
        {
            get
            {
                return this.button;
            }
        }

        #endregion Button Property

		#region Pane Property

		/// <summary>
		/// Returns the pane that originated the event.
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				return this.pane;
			}
		}

		#endregion Pane Property

        #endregion Public Properties
    }

    #endregion PaneButtonEventArgs Class

    #region CancelablePaneButtonEventArgs Class
    
    /// <summary>
    /// Event arguments that identify the pane and the button that triggered the event.
    /// </summary>
    public class CancelablePaneButtonEventArgs : System.ComponentModel.CancelEventArgs 
    {
        #region Member Variables

        private PaneButton button;
		private DockablePaneBase pane;
        #endregion Member Variables 

        #region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pane">The pane that originated the event.</param>
		/// <param name="button">The button that originated the event.</param>
		public CancelablePaneButtonEventArgs( DockablePaneBase pane, PaneButton button )
		{
			// Handlers set Cancel to stop the button's action; pane and button cannot be changed.
			this.pane = pane;
			this.button = button;
		}

        #endregion Constructor		

        #region Public Properties

        #region Button Property

		/// <summary>
		/// Returns the button that originated the event.
		/// </summary>
		public PaneButton Button
		{
			get
			{
				return this.button;
			}
		}

		#endregion Button Property

		#region Pane Property

		/// <summary>
		/// Returns the pane that originated the event.
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				return this.pane;
			}
		}

		#endregion Pane Property

        #endregion Public Properties
    }

    #endregion CancelablePaneButtonEventArgs Class
    #endregion Button Events
    #region PanesEvents
    #region PanesEventArgs Class

    /// <summary>
    /// Event arguments that identify the pane that triggered the event.
    /// </summary>
    public class PanesEventArgs : EventArgs
    {
        #region Member Variables

        private DockablePaneBase[] panes;

        #endregion Member Variables 

        #region Constructor

        /// <summary>
        /// Creates an instance of a PanesEventArgs object.
        /// </summary>
        public PanesEventArgs( DockablePaneBase[] panes )
        {
            // The array is kept by reference, so a handler that changes its elements changes the
            // array the raiser holds.
            this.panes = panes;
        }

        #endregion Constructor		

        #region Public Properties

        #region Panes Property

		/// <summary>
		/// Returns the panes associated with the event.
		/// </summary>
        public DockablePaneBase[] Panes
        {
            get
            {
                return this.panes;
            }
        }

        #endregion Panes Property

        #endregion Public Properties
    }

    #endregion PanesEventArgs Class	

    #region CancelablePanesEventArgs Class
    
    /// <summary>
    /// Cancelable event arguments that identify the pane that triggered the event.
    /// </summary>
    public class CancelablePanesEventArgs : System.ComponentModel.CancelEventArgs 
    {
        #region Member Variables

        private DockablePaneBase[] panes;

        #endregion Member Variables 

        #region Constructor

        /// <summary>
        /// Creates an instance of a CancelablePanesEventArgs object.
        /// </summary>
        public CancelablePanesEventArgs( DockablePaneBase[] panes )
        {
            // The array is kept by reference, not copied, and Cancel applies to the whole set of
            // panes at once.
            this.panes = panes;
        }

        #endregion Constructor		

        #region Public Properties

        #region Panes Property

		/// <summary>
		/// Returns the panes associated with the event.
		/// </summary>
        public DockablePaneBase[] Panes
        {
            get
            {
                return this.panes;
            }
        }

        #endregion Panes Property

        #endregion Public Properties
    }

    #endregion CancelablePanesEventArgs Class

    #endregion PanesEvents
    #region Initialize Events
    #region InitializePaneEventArgs


    /// <summary>
    /// Event arguments used by the InitializePane event.
    /// </summary>
    public class InitializePaneEventArgs: EventArgs
    {
        #region Private Members

        private bool						createdAutomatically;
        private DockablePaneBase               pane;
        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <b>InitializePaneEventArgs</b>.
        /// </summary>
        /// <param name="pane">The pane being initialized.</param>
        /// <param name="createdAutomatically">Indicates whether or not this pane is being created.</param>
        public InitializePaneEventArgs(DockablePaneBase pane, bool createdAutomatically)
        {
            // The createdAutomatically flag is stored as given, and the pane is not checked for
            // null.
            this.pane = pane;
            this.createdAutomatically = createdAutomatically;  
        }

        #endregion Constructor

        #region Public Properties

        #region Pane

        /// <summary>
        /// Returns the pane being initialized.
        /// </summary>
        public DockablePaneBase Pane
        {
            get { return this.pane; }
        }

        #endregion Pane

        #region CreatedAutomatically

        /// <summary>
        /// Indicates whether or not the pane is being created or already exists.
        /// </summary>
        public bool CreatedAutomatically
        {
            get { return this.createdAutomatically; }
        }

        #endregion CreatedAutomatically

        #endregion Public Properties

    }

    #endregion InitializePaneEventArgs
    #endregion Initialize Events

    #region Change Events

    #region BeforeDockChangeEventArgs
    /// <summary>
    /// Event arguments used by the BeforeDockChange event.
    /// </summary>
    public class BeforeDockChangeEventArgs : CancelablePaneEventArgs
    {
        #region Member Variables

        private DockedLocation      newLocation;
        private DockChangeType      changeType;
        private DockableGroupPane   parent;
        private int                 newIndex;

        #endregion Member Variables 

        #region Constructor

        /// <summary>
        /// Creates an instance of a BeforeDockChangeEventArgs object.
        /// </summary>
        public BeforeDockChangeEventArgs( DockedLocation newLocation, DockChangeType changeType, DockableGroupPane parent, int newIndex, DockablePaneBase pane) : base (pane)
        {
            // The pane goes to the base class, which holds it together with Cancel. The remaining
            // values describe the target position and are read-only.
            this.newLocation = newLocation;
            this.changeType = changeType;
            this.parent = parent;
            // NewIndex is stored as passed, with no range check against Parent.
            this.newIndex = newIndex;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns the new docked location to which the panes will move when the operation completes.
        /// </summary>
        public DockedLocation NewDockedLocation
        {
            get { return this.newLocation; }
        }

        /// <summary>
        /// Returns a value indicating the type of change that will be processed to perform the requested operation.
        /// </summary>
        public DockChangeType ChangeType
        {
            get { return this.changeType; }
        }

        /// <summary>
        /// Returns the parent <see cref="DockableGroupPane"/> for the new dock location of the pane.
        /// </summary>
        public DockableGroupPane Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// Returns the index of the panes in the new parent group, after the panes are moved.
        /// </summary>
        public int NewIndex
        {
            get { return this.newIndex; }
        }

        #endregion Properties
    }

    #endregion // BeforeDockChangeEventArgs

    #region CancelableControlPaneEventArgs

    /// <summary>
    /// Cancelable event arguments that identify the pane that triggered the event.
    /// </summary>
    public class CancelableControlPaneEventArgs: CancelEventArgs 
    {
        #region Member Variables

        private DockableControlPane pane;

        #endregion Member Variables 

        #region Constructor

        /// <summary>
        /// Creates an instance of a CancelableControlPaneEventArgs object.
        /// </summary>
        public CancelableControlPaneEventArgs( DockableControlPane pane )
        {
            // Same shape as CancelablePaneEventArgs, but typed to DockableControlPane.
            this.pane = pane;
        }

        #endregion Constructor		

        #region Public Properties

        #region Pane Property

		/// <summary>Returns the <see cref="DockableControlPane"/> associated with the event.</summary>
        public DockableControlPane Pane
        {
            get
            {
                return this.pane;
            }
        }

        #endregion Pane Property

        #endregion Public Properties
    }

    #endregion CancelableControlPaneEventArgs

    #region PaneDisplayedEventArgs

    /// <summary>
    /// Event arguments that identify the pane that is displayed.
    /// </summary>
    public class PaneDisplayedEventArgs : ControlPaneEventArgs
    {
        #region Constructor

        /// <summary>
        /// Creates an instance of a PaneDisplayedEventArgs object.
        /// </summary>
        public PaneDisplayedEventArgs( DockableControlPane pane ) : base ( pane )
        {
        }

        #endregion Constructor		
    }

    #endregion PaneDisplayedEventArgs

    #region PaneHiddenEventArgs

    /// <summary>
    /// Event arguments that identify the pane that triggered the event.
    /// </summary>
    public class PaneHiddenEventArgs : ControlPaneEventArgs
    {
        #region Constructor

        /// <summary>
        /// Creates an instance of a PaneHiddenEventArgs object.
        /// </summary>
        public PaneHiddenEventArgs( DockableControlPane pane ) : base ( pane )
        {
        }

        #endregion Constructor		
    }

    #endregion PaneHiddenEventArgs

    #endregion Change Events
}
