using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.Misc;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Raised before the selected location changes; setting Cancel keeps the current selection and
	/// NewSelectedLocation is discarded.
	/// </summary>
	public class SelectedLocationChangingEventArgs : CancelEventArgs
	{
		#region Private Variables

		private UltraNavigationBarLocation newSelectedLocation;
		private SelectedLocationChangeKind changeKind;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Both values are fixed at construction; handlers can read them but only veto the change,
		/// not redirect it.
		/// </summary>
		public SelectedLocationChangingEventArgs(UltraNavigationBarLocation newSelectedLocation, SelectedLocationChangeKind changeKind)
		{
			this.newSelectedLocation = newSelectedLocation;
			this.changeKind = changeKind;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Location that will be selected if the event is not cancelled.
		/// </summary>
		public UltraNavigationBarLocation NewSelectedLocation
		{
			get
			{
				return this.newSelectedLocation;
			}
		}

		/// <summary>
		/// Indicates the reason for the selected location being changed.
		/// </summary>
		public SelectedLocationChangeKind ChangeKind
		{
			get { return this.changeKind; }
		}

		#endregion //Properties
	}

	/// <summary>
	/// Raised after the selection has changed, so there is nothing left to cancel.
	/// </summary>
	public class SelectedLocationChangedEventArgs : EventArgs
	{
		#region Private Variables

		private UltraNavigationBarLocation selectedLocation;

		#endregion //Private Variables

		#region Constructor

		public SelectedLocationChangedEventArgs(UltraNavigationBarLocation selectedLocation)
		{
			this.selectedLocation = selectedLocation;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The selected location.
		/// </summary>
		public UltraNavigationBarLocation SelectedLocation
		{
			get
			{
				return this.selectedLocation;
			}
		}

		#endregion //Properties
	}

	/// <summary>
	/// Raised when text typed in edit mode cannot be resolved to a location path; handlers can tune
	/// the message and whether editing continues.
	/// </summary>
	public class NavigationPathParseErrorEventArgs : EventArgs
	{ 
		#region Private Variables

		private string path = string.Empty;
		private string invalidText = string.Empty;
		private bool displayErrorMessage = true;
		private string errorMessage = string.Empty;
		private string errorMessageCaption = string.Empty;
		/// <summary>
		/// Defaults to true, so the user stays in edit mode unless a handler turns it off.
		/// </summary>
		private bool stayInEditMode = true;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// InvalidText keeps this original value even if a handler later assigns a different Path.
		/// </summary>
		public NavigationPathParseErrorEventArgs(string path)
		{
			this.path = path;
			this.invalidText = this.path;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The invalid text that could not be resolved to a location path. This value is read-only.
		/// </summary>
		public string InvalidText
		{
			get { return this.invalidText; }
		}

		/// <summary>
		/// The location path that the user typed in edit mode that could not be resolved to an actual path.
		/// </summary>
		public string Path
		{
			get { return this.path; }
			set { this.path = value; }
		}

		/// <summary>
		/// Determines whether to display an error message box when displaying invalid navigation path message.
		/// </summary>
		public bool DisplayErrorMessage
		{
			get { return this.displayErrorMessage; }
			set { this.displayErrorMessage = value; }
		}

		/// <summary>
		/// The error message that should be displayed to the user if <b>DisplayErrorMessage</b> is True.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				// A null or empty message falls back to the localized default, which embeds the
				// invalid text, so clearing the property restores the default rather than showing
				// nothing.
				if (this.errorMessage == null || this.errorMessage.Length <= 0)
					return Infragistics.Shared.SR.GetString("NavigationPathParseErrorEventArgs_DefaultErrorMessage", this.invalidText);

				return this.errorMessage;
			}
			set { this.errorMessage = value; }
		}

		/// <summary>
		/// The error message caption that will be displayed in the title bar of
		/// the error message screen that is displayed. 
		/// </summary>
		public string ErrorMessageCaption
		{
			get
			{
				// Same fallback as ErrorMessage: null or empty yields the localized default
				// caption.
				if (this.errorMessageCaption == null || this.errorMessageCaption.Length <= 0)
					return Infragistics.Shared.SR.GetString("NavigationPathParseErrorEventArgs_DefaultErrorMessageCaption");

				return this.errorMessageCaption;
			}
			set { this.errorMessageCaption = value; }
		}

		/// <summary>
		/// Determines whether the component will stay in edit mode after the error message is displayed.
		/// </summary>
		public bool StayInEditMode
		{
			get { return this.stayInEditMode; }
			set { this.stayInEditMode = value; }
		}

        #endregion //Properties
    }

	/// <summary>
	/// Provides data for the <see cref="UltraNavigationBar.LocationCollapsed"/> event.
	/// </summary>
	public class LocationCollapsedEventArgs : LocationEventArgs
	{
		#region Constructor

		public LocationCollapsedEventArgs(UltraNavigationBarLocation location)
			: base(location) { }

        #endregion //Constructor

        #region Properties

        /// <summary>
		/// The <see cref="UltraNavigationBarLocation"/> which has been collapsed, or a location under it which has been collapsed automatically because of it.
		/// </summary>
		public override UltraNavigationBarLocation Location	{get { return base.Location; }}

		#endregion //Properties
	}
	
	/// <summary>
	/// Base for tooltip events; cancelling suppresses the tooltip, and handlers may change both
	/// text and position.
	/// </summary>
	public class ToolTipDisplayingEventArgs : CancelEventArgs
	{
		#region Private Variables

		private string toolTipText = string.Empty;
		private Point screenLocation = Point.Empty;

		#endregion //Private Variables

		#region Constructor

		public ToolTipDisplayingEventArgs(string toolTipText, Point screenLocation)
		{
			this.toolTipText = toolTipText;
			this.screenLocation = screenLocation;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The tool tip text that will be displayed if the event is not cancelled.
		/// </summary>
		public virtual string ToolTipText
		{
			get 
			{
				// Null is normalized to empty so consumers never have to null-check the text.
				if (this.toolTipText == null)
					return string.Empty;

				return this.toolTipText;
			}
			set { this.toolTipText = value; }
		}

		/// <summary>
		/// The screen position where the tool tip will be displayed if the event is not cancelled.
		/// </summary>
		public Point ScreenLocation
		{
			get { return this.screenLocation; }
			set { this.screenLocation = value; }
		}

		#endregion //Properties
	}

	public class LocationToolTipDisplayingEventArgs : ToolTipDisplayingEventArgs
	{
		#region Private Variables

		private UltraNavigationBarLocation location;
		private LocationElementKind elementKind;
		/// <summary>
		/// Defaults to true; the constructor always overwrites it.
		/// </summary>
		private bool isTextFullyVisible = true;

		#endregion //Private Variables

		#region Constructor

		public LocationToolTipDisplayingEventArgs(string toolTipText, Point screenLocation,
			UltraNavigationBarLocation location, LocationElementKind elementKind, bool isTextFullyVisible) : 
			base(toolTipText, screenLocation)
		{
			this.location = location;
			this.elementKind = elementKind;
			this.isTextFullyVisible = isTextFullyVisible;
		}

		#endregion //Constructor

		#region Properties

		public UltraNavigationBarLocation Location
		{
			get { return this.location; }
		}

		public LocationElementKind ElementKind
		{
			get { return this.elementKind; }
		}

		public bool IsTextFullyVisible
		{
			get { return this.isTextFullyVisible; }
		}

		/// <summary>
		/// Overridden only to pass through to the base, so the empty-for-null rule still applies.
		/// </summary>
		public override string ToolTipText
		{
			get
			{
				return base.ToolTipText;
			}
			set
			{
				base.ToolTipText = value;
			}
		}

		#endregion //Properties
	}

	/// <summary>
	/// Tooltip event for an action button; the button is read-only while text and position remain
	/// editable.
	/// </summary>
	public class ActionButtonToolTipDisplayingEventArgs : ToolTipDisplayingEventArgs
	{
		#region Private Variables

		private UltraNavigationBarActionButton actionButton;

		#endregion //Private Variables

		#region Constructor

		public ActionButtonToolTipDisplayingEventArgs(string toolTipText, Point screenLocation, UltraNavigationBarActionButton actionButton) : 
			base(toolTipText, screenLocation)
		{
			this.actionButton = actionButton;
		}

		#endregion //Constructor

		#region Properties

		public UltraNavigationBarActionButton ActionButton
		{
			get { return this.actionButton; }
		}

		public override string ToolTipText
		{
			get
			{
				return base.ToolTipText;
			}
			set
			{
				base.ToolTipText = value;
			}
		}

		#endregion //Properties
	}
}
