using System;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	#region DropDownRepositionInfo

	/// <summary>
	/// Provides additional information when dropping down windows within ultrawingrid
	/// </summary>
	public struct DropDownRepositionInfo
	{
		#region Private Variables

		private SplitMonitorAction	splitMonitorAction;
		private bool				leaveRoomForShadows;	// obsolete - no longer used
		private Size				minimumSize;
		private GrabHandleLocation	grabHandleLocation;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Constructor, takes splitMonitorAction as mandatory parm
		/// </summary>
		/// <param name="splitMonitorAction">the way to tell the dropdown manager how we want to handle relocation if the drop down rect is on multiple monitors</param>
		public DropDownRepositionInfo(SplitMonitorAction splitMonitorAction)
			: this()
		{
			// The chained this() call zeroes all fields first, so every field is set before any
			// assignment runs.
			this.splitMonitorAction					 = splitMonitorAction;
			this.leaveRoomForShadows				 = false;
			// Size.Empty means no minimum size is imposed.
			this.minimumSize						 = Size.Empty;
			this.grabHandleLocation					 = GrabHandleLocation.None;

		}
		#endregion Constructor

		#region Properties

		#region GrabHandleLocation
		/// <summary>
		/// GrabHandleLocation used by some dropdowns to indicate where a grab handle was rendered.
		/// </summary>
		public GrabHandleLocation GrabHandleLocation
		{
			get { return grabHandleLocation; }
			set { grabHandleLocation = value; }
		}
		#endregion //GrabHandleLocation

		#region LeaveRoomForShadows

		/// <summary>
		/// Use to indicate room has been left for a shadow window
		/// obsolete - no longer used
		/// </summary>
		public bool LeaveRoomForShadows
		{
			get { return leaveRoomForShadows; }
			set { leaveRoomForShadows = value; }
		}

		#endregion LeaveRoomForShadows
		
		#region MinimumSize

		/// <summary>
		/// Minimum size of the dropdown
		/// </summary>
		public Size MinimumSize
		{
			get { return minimumSize; }
			set { minimumSize = value; }
		}

		#endregion MinimumSize

		#region SplitMonitorAction

		/// <summary>
		/// The way to tell the dropdown manager how we want to handle relocation if the drop down rect is on multiple monitors
		/// </summary>
		public SplitMonitorAction SplitMonitorAction
		{
			get { return splitMonitorAction; }
			set { splitMonitorAction = value; }
		}

		#endregion SplitMonitorAction

		#endregion Properties

	} // DropDownRepositionInfo

	#endregion //DropDownRepositionInfo

	#region DropDownManagerParameters

	/// <summary>
	/// Wraps up parameters for DropDownManager
	/// <seealso cref="DropDownManager.ShowDropDownWindow(DropDownManagerParameters)"/>
	/// <seealso cref="DropDownManager.ShowDropDownWindow(DropDownManagerParameters,DropDownResult)"/>
	/// </summary>
	public struct DropDownManagerParameters
	{
		#region Private Variables

		/// <summary>
		/// Owner is used for monitor placement, while EditControl is the logical owner; the two can
		/// differ, as when a grid hosts the editor.
		/// </summary>
		private Control				owner;
		private Control				dropDownControl;
		private Control				editControl;
		private EventHandler		closeUpHandler;
		/// <summary>
		/// Clicks in this rect close the dropdown only when IgnoreClicksInExclusionArea is false.
		/// </summary>
		private Rectangle			exclusionArea;
		private Size				dropDownSize;
		private Point				location;
		private bool				alignRight;

		private bool				clearExisting;
		/// <summary>
		/// When AutoCloseUp is on, the message filter decides when to close the dropdown, and
		/// AutoCloseUpHandler can override that decision for particular messages.
		/// </summary>
		private bool				autoCloseUp;
		private bool				ignoreClicksInExclusionArea;
		private DropDownPosition	dropDownPosition;
		/// <summary>
		/// When this is true, the mouse message that triggers an auto close-up is consumed, so the
		/// click does not reach the window underneath.
		/// </summary>
		private bool				eatMouseMessageOnAutoCloseup;
		private Corners				roundedCorners;
		private DropDownManager.AutoCloseUpDelegate		autoCloseUpHandler;
		private DropDownRepositionInfo	repositionInfo;
		private bool				usePriorityMessageFilter;
		private EventHandler		beforeCloseUpHandler;
		private IDropDownResizeHandleOwner dropdownResizeHandleOwner;
		private bool				shouldFadeOnClose;
		private string				dropDownFormIdentifier;

		#endregion Private Variables

		#region Properties

		/// <summary>
		/// Owner of dropdown - for onto-monitor positioning, not actual logical owner
		/// </summary>
		public Control Owner 
		{
			get
			{ 
				return this.owner;
			}

			set
			{
				// The equality checks in these setters only skip assigning a value that is already
				// stored; they have no other side effects.
				if ( this.owner != value )
					this.owner = value;
			}
		}

		/// <summary>
		/// Control shown in the dropdown - consider putting in your form's tag and returning it for automatic close up feature of dropdownmanager
		/// </summary>
		public Control DropDownControl 
		{
			get
			{ 
				return this.dropDownControl;
			}

			set
			{
				if ( this.dropDownControl != value )
					this.dropDownControl = value;
			}
		}

		/// <summary>
		/// Logical owner of dropdown - sometimes the same as owner, but if hosting a grid, this should be
		/// the grid or whatever control edit modes in
		/// </summary>
		public Control EditControl 
		{
			get
			{ 
				return this.editControl;
			}

			set
			{
				if ( this.editControl != value )
					this.editControl = value;
			}
		}
			
		/// <summary>
		/// Event handler - is called when dropdown is closed
		/// </summary>
		public EventHandler CloseUpHandler 
		{
			get
			{ 
				return this.closeUpHandler;
			}

			set
			{
				if ( this.closeUpHandler != value )
					this.closeUpHandler = value;
			}
		}

		/// <summary>
		/// Exclusion rect - to help reposition, gets sent back to you in UltraDropDown.ExclusionArea
		/// </summary>
		public Rectangle ExclusionArea 
		{
			get
			{ 
				return this.exclusionArea;
			}

			set
			{
				if ( this.exclusionArea != value )
					this.exclusionArea = value;
			}
		}
			
		/// <summary>
		/// Size of dropdown
		/// </summary>
		public Size DropDownSize 
		{
			get
			{ 
				return this.dropDownSize;
			}

			set
			{
				if ( this.dropDownSize != value )
					this.dropDownSize = value;
			}
		}

		/// <summary>
		/// Initial location, automatic repositioning will use this to get screen placement
		/// </summary>
		public Point Location 
		{
			get
			{ 
				return this.location;
			}

			set
			{
				if ( this.location != value )
					this.location = value;
			}
		}
		
		/// <summary>
		/// Determines the horizontal alignment of the dropdown relative to the initial location
		/// </summary>
		public bool AlignRight 
		{
			get
			{ 
				return this.alignRight;
			}

			set
			{
				if ( this.alignRight != value )
					this.alignRight = value;
			}
		}

		/// <summary>
		/// Don't use - obsolete - will not clean up controls - was used for infragistics controls, but no longer necessary
		/// </summary>
		public bool ClearExisting
		{
			get
			{
				return this.clearExisting; 
			}
			set
			{
				if ( this.clearExisting != value )
					this.clearExisting = value;
			}
		}

		/// <summary>
		/// Automatic closeup of dropdown when user clicks outside dropdown - user may override by handling messages in code and returning true to the AutoCloseUpDelegate property
		/// </summary>
		public bool AutoCloseUp
		{
			get
			{
				return this.autoCloseUp;
			}
			set
			{
				if ( this.autoCloseUp != value )
					this.autoCloseUp = value;
			}
		}

		/// <summary>
		/// Ignore clicks inside the exclusion area and do not auto close up when this is true
		/// </summary>
		public bool IgnoreClicksInExclusionArea
		{
			get
			{
				return this.ignoreClicksInExclusionArea; 
			}
			set
			{
				if ( this.ignoreClicksInExclusionArea != value )
					this.ignoreClicksInExclusionArea = value;
			}
		}

		/// <summary>
		/// Specifies whether the initial dropdown window should be positioned above or below the exclusion area - mostly used to position a grid
		/// which has scroll buttons, as when going below, you may need to go above when dropping down near the bottom
		/// </summary>
		public DropDownPosition DropDownPosition
		{
			get
			{
				return this.dropDownPosition; 
			}
			set
			{
				if ( this.dropDownPosition != value )
					this.dropDownPosition = value;
			}
		}

		/// <summary>
		/// User only should need to set this to false when writing their own message filter
		/// </summary>
		public bool EatMouseMessageOnAutoCloseup
		{
			get
			{
				return this.eatMouseMessageOnAutoCloseup;
			}
			set
			{
				if ( this.eatMouseMessageOnAutoCloseup != value )
					this.eatMouseMessageOnAutoCloseup = value;
			}
		}

		/// <summary>
		/// Rounds corners of the dropdown window, when using structs batching all your params up in hte structs is optimal as lots of parms
		/// were added on to the overloads for backward compating.
		/// </summary>
		public Corners RoundedCorners 
		{
			get
			{ 
				return this.roundedCorners;
			}

			set
			{
				if ( this.roundedCorners != value )
					this.roundedCorners = value;
			}
		}

		/// <summary>
		/// Used by message filter to determine automatic closeup - closeup decisions are mostly made in the message filter.
		/// You can handle delegate to override closeup if it's a message you do not want to process.
		/// </summary>
		public DropDownManager.AutoCloseUpDelegate AutoCloseUpHandler
		{
			get
			{
				return this.autoCloseUpHandler; 
			}
			// The setter has no equality check; a delegate reference is stored directly.
			set
			{
				this.autoCloseUpHandler = value;
			}
		}

		/// <summary>
		/// More info on behavior of drop down
		/// </summary>
		public DropDownRepositionInfo RepositionInfo
		{
			get { return repositionInfo; }
			set { repositionInfo = value; }
		}

		/// <summary>
		/// Usually, dropdowns are layered beneath you own message filter - set this if you want your message filter to come first
		/// </summary>
		public bool UsePriorityMessageFilter
		{
			get { return usePriorityMessageFilter; }
			set { usePriorityMessageFilter = value; }
		}

		/// <summary>
		/// Called before dropdown has closed up, but after closeup has already been decided internally
		/// </summary>
		public EventHandler BeforeCloseUpHandler 
		{
			get
			{ 
				return this.beforeCloseUpHandler;
			}

			set
			{
				if ( this.beforeCloseUpHandler != value )
					this.beforeCloseUpHandler = value;
			}
		}

		/// <summary>
		/// Used to paint the sizing handle of the dropdown
		/// </summary>
		public IDropDownResizeHandleOwner DropDownResizeHandleOwner
		{
			get{ return dropdownResizeHandleOwner; }
			set{ dropdownResizeHandleOwner = value; }
		}

		/// <summary>
		/// Used internally, but you may set to false if you want to display a dropdown on multiple monitors and be sure it will not go away when transitioning between monitors.
		/// Setting to false may make the fade jumpy so you may want to check fade supported before setting the transition.
		/// </summary>
		public bool ShouldFadeOnClose
		{
			get { return shouldFadeOnClose; }
			set { shouldFadeOnClose = value; }
		}

		/// <summary>
		/// Usually left blank - but may be set to an Identifier to distinguish one dropdown from another so you may get state about
		/// your dropdown when only a handle to the hwnd has been passed - i.e, from a CloseUpHandler, so you may save your dropdown perspective, if used.
		/// </summary>
		public string DropDownFormIdentifier
		{
			get { return dropDownFormIdentifier; }
			set { dropDownFormIdentifier = value; }
		}

		#endregion Properties

		#region Constructor
		/// <summary>
		/// Constructor takes the essentials
		/// </summary>
		/// <param name="owner">Owner of dropdown</param>
		/// <param name="dropdownControl">Control to show in the dropdown</param>
		/// <param name="editControl">Logical owner of control</param>
		/// <param name="closeUpHandler">Optional - EventHandler to link up</param>
		/// <param name="exclusionArea">Rect in which we don't want to drop down over when dropping down</param>
		/// <param name="dropDownSize">Size of the dropdown</param>
		/// <param name="location">Initial location before any repositioning</param>
		/// <param name="alignRight">If this is true, dropdown will fit leftside aligned to the left of the passed-in location</param>
		public DropDownManagerParameters( Control owner, Control dropdownControl, Control editControl, EventHandler closeUpHandler, 
			Rectangle exclusionArea, Size dropDownSize, Point location, bool alignRight)
		{
			this.owner				= owner;
			this.dropDownControl	= dropdownControl;
			this.editControl		= editControl;
			this.closeUpHandler		= closeUpHandler;
			this.exclusionArea		= exclusionArea;
			this.dropDownSize		= dropDownSize;
			this.location			= location;
			this.alignRight			= alignRight;
			// ClearExisting defaults to true even though it is documented as obsolete.
			this.clearExisting		= true;
			// A new instance closes up automatically and consumes the closing mouse message unless
			// these are changed.
			this.autoCloseUp		= true;
			this.ignoreClicksInExclusionArea = false;
			this.dropDownPosition			 = DropDownPosition.BelowExclusionRect;
			this.eatMouseMessageOnAutoCloseup = true;
			this.roundedCorners				  = Corners.None;
			this.autoCloseUpHandler			  = null;
			// The reposition info here is a default struct that bypasses its own constructor, so
			// its SplitMonitorAction is the enum's zero value.
			this.repositionInfo				  = new DropDownRepositionInfo();
			this.usePriorityMessageFilter	  = false;
			this.beforeCloseUpHandler		  = null;
			this.dropdownResizeHandleOwner	  = null;
			this.shouldFadeOnClose			  = false;
			// The identifier defaults to an empty string rather than null.
			this.dropDownFormIdentifier		  = string.Empty;
		}
		#endregion
	}
	#endregion // DropDownManagerParameters
}
