using System;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// LocationEventArgs class for UltraNavigationBar events without cancelable flags
	/// </summary>
    public class LocationEventArgs : System.EventArgs
    {
        /// <summary>
        /// Stored as given, and may be null. These args carry no cancel flag, so they suit
        /// notification events.
        /// </summary>
        private UltraNavigationBarLocation location;

        /// <summary>
        /// Creates a new instance of the <see cref="LocationEventArgs"/>.
        /// </summary>
        /// <param name="location"></param>
        public LocationEventArgs( UltraNavigationBarLocation location )
        {
            this.location = location;
        }

        /// <summary>
        /// Gets the Location
        /// </summary>
        public virtual UltraNavigationBarLocation Location
        {
            get { return location; }
        }
    }

	/// <summary>
	/// Cancelable LocationEventArgs classes for UltraNavigationBar events with cancelable flags
	/// </summary>
	public class CancelableLocationEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Handlers can set Cancel, inherited from CancelEventArgs, to veto the pending location
		/// action.
		/// </summary>
		private UltraNavigationBarLocation location;
		
		/// <summary>
		/// Creates a new instance of the <see cref="CancelableLocationEventArgs"/>
		/// </summary>
		/// <param name="location"></param>
		public CancelableLocationEventArgs( UltraNavigationBarLocation location)
		{
			this.location = location;
		}

		/// <summary>
		/// Gets the Location
		/// </summary>
		public virtual UltraNavigationBarLocation Location
		{
			get { return location; }
		}
	}	

	/// <summary>
	/// Contains event data for UltraNavigationBar events of type ActionButtonClick.
	/// </summary>
	public class ActionButtonEventArgs : System.EventArgs
	{
		private UltraNavigationBarActionButton button;

		/// <summary>
		/// Creates a new instance of the <see cref="ActionButtonEventArgs"/> class for a UltraNavigationBar event.
        /// </summary>
        /// <param name="button"></param>
        public ActionButtonEventArgs(UltraNavigationBarActionButton button)
		{
			this.button = button;
        }

        /// <summary>
        /// Gets the value of <see cref="button"/>
        /// </summary>
        public UltraNavigationBarActionButton Button
        {
            get { return this.button; }
        }
    }

    /// <summary>
    /// Contains event data for UltraNavigationBar events of type EnteringEditMode.
    /// </summary>
	public class CancelableEditModeEventArgs : CancelEventArgs
	{
		private EmbeddableEditorBase editor;
		/// <summary>
		/// Starts as empty so that NavigationPath is not null when built through a derived type.
		/// The constructor still replaces it with whatever is passed, null included.
		/// </summary>
		private string					navigationPath = string.Empty;

		/// <summary>
		/// Creates a new instance of the <see cref="CancelableEditModeEventArgs"/> class for a UltraNavigationBar event.
        /// </summary>
        /// <param name="navigationPath"></param>
        /// <param name="editor"></param>
		public CancelableEditModeEventArgs( string navigationPath, EmbeddableEditorBase editor )
		{
			this.navigationPath = navigationPath;
			this.editor = editor;
		}

		/// <summary>
		/// Gets/sets the NavigationPath. 
		/// Note: This property can not be changed when canceling the EnteringEditMode event
		/// </summary>
		public string  NavigationPath
		{
			get { return this.navigationPath; }

			// Settable so that handlers can rewrite the path that is about to be edited or
			// applied.
			set { this.navigationPath = value; }
		}

		/// <summary>
		/// Gets the editor. 
		/// Note: This property can not be changed when canceling the EnteringEditMode event
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}
	}

	/// <summary>
	/// Contains event data for UltraNavigationBar events of type ExitingEditMode.
	/// </summary>
	public class ExitingEditModeEventArgs : CancelableEditModeEventArgs
	{
		/// <summary>
		/// Set only through the constructor. It reports whether the edit is being committed or
		/// discarded.
		/// </summary>
		private bool applyChanges = true;
		/// <summary>
		/// True unless a handler turns it off.
		/// </summary>
		private bool addToPreviousLocations = true;

		/// <summary>
		/// Creates a new instance of the <see cref="ExitingEditModeEventArgs"/> class for a UltraNavigationBar event.
        /// </summary>
        /// <param name="navigationPath"></param>
        /// <param name="editor"></param>
		/// <param name="applyChanges"></param>
		public ExitingEditModeEventArgs( string navigationPath, EmbeddableEditorBase editor, bool applyChanges ) :
			base( navigationPath, editor )
		{
			this.applyChanges = applyChanges;
		}

		/// <summary>
		/// Gets a value indicating whether changes made to the editor or embeddable ui element should be applied
		/// </summary>
		public bool ApplyChanges
		{
			get { return this.applyChanges; }
		}

		/// <summary>
		/// Gets/Sets a value indicating whether the location should be added to previous location list
		/// </summary>
		public bool AddToPreviousLocations
		{
			get { return this.addToPreviousLocations; }
			set { this.addToPreviousLocations = value; }
		}
    }

    /// <summary>
    /// Contains event data for UltraNavigationBar events of type EnteredEditMode or ExitedEditMode.
    /// </summary>
	public class EditModeEventArgs : System.EventArgs
	{
		/// <summary>
		/// Creates a new instance of the <see cref="EditModeEventArgs"/> class for a UltraNavigationBar event.
		/// </summary>
		public EditModeEventArgs()
		{
		}
	}

	/// <summary>
	/// Contains event data for UltraNavigationBar events of type ActiveLocationChanging.
	/// </summary>
	public class ActiveLocationChangingEventArgs : CancelableLocationEventArgs
	{
		/// <summary>
		/// Creates a new instance of the <see cref="ActiveLocationChangingEventArgs"/> class for a UltraNavigationBar event.
		/// </summary>
		/// <param name="location"></param>
		public ActiveLocationChangingEventArgs( UltraNavigationBarLocation location) : base (location)
		{			
		}

		/// <summary>
		/// Gets the Location
		/// </summary>
		public override UltraNavigationBarLocation Location
		{
			get { return base.Location; }
		}
	
	}


	/// <summary>
	/// Contains event data for UltraNavigationBar events of type ActiveLocationChanged.
	/// </summary>
	public class ActiveLocationChangedEventArgs : LocationEventArgs
	{
		/// <summary>
		/// Creates a new instance of the <see cref="ActiveLocationChangedEventArgs"/> class for a UltraNavigationBar event.
		/// </summary>
		/// <param name="location"></param>
		public ActiveLocationChangedEventArgs( UltraNavigationBarLocation location) : base( location )
		{
		}

		/// <summary>
		/// Gets the Location
		/// </summary>
		public override UltraNavigationBarLocation Location
		{
			get { return base.Location; }
		}
	}

	/// <summary>
	/// Contains event data for UltraNavigationBar events of type LocationExpanding.
	/// </summary>
	public class LocationExpandingEventArgs : CancelableLocationEventArgs
	{
		/// <summary>
		/// Creates a new instance of the <see cref="LocationExpandingEventArgs"/> class for a UltraNavigationBar event.
		/// </summary>
		/// <param name="location"></param>
		public LocationExpandingEventArgs( UltraNavigationBarLocation location) : base (location)
		{
		}

		/// <summary>
		/// Gets the Location
		/// </summary>
		public override UltraNavigationBarLocation Location
		{
			get { return base.Location; }
		}
	}

	/// <summary>
	/// Contains event data for UltraNavigationBar events of type LocationExpanded.
	/// </summary>
	public class LocationExpandedEventArgs : LocationEventArgs
	{
		/// <summary>
		/// Creates a new instance of the <see cref="LocationExpandedEventArgs"/> class for a UltraNavigationBar event.
		/// </summary>
		/// <param name="location"></param>
		public LocationExpandedEventArgs( UltraNavigationBarLocation location) : base( location )
		{
		}

		/// <summary>
		/// Gets the Location
		/// </summary>
		public override UltraNavigationBarLocation Location
		{
			get { return base.Location; }
		}
	}

	/// <summary>
	/// Contains event data for UltraNavigationBar events of type InitializeLocations.
	/// </summary>
	public class InitializeLocationsEventArgs : System.EventArgs
	{
		/// <summary>
		/// The location whose child locations are being initialized.
		/// </summary>
		UltraNavigationBarLocation parentLocation;

		/// <summary>
		/// Creates a new instance of the <see cref="InitializeLocationsEventArgs"/>.
		/// </summary>
		/// <param name="parentLocation"></param>
		public InitializeLocationsEventArgs( UltraNavigationBarLocation parentLocation )
		{
			this.parentLocation = parentLocation;
		}

		/// <summary>
		/// Gets the parent locaiton
		/// </summary>
		public UltraNavigationBarLocation ParentLocation
		{
			get { return this.parentLocation; }
		}
	}
}
