using System.Collections.Generic;
using Win32  = Infragistics.Win.XPThemes.NativeWindowMethods;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a themed window.
    /// </summary>
	public class ThemedWindow : ThemeItemBase
	{
		/// <summary>
		/// This state is used for a disabled button on an inactive form. It is not a named member
		/// of MINBUTTONSTATES.
		/// </summary>
		private const int InactiveDisabledButtonState = 8;

		private Dictionary<SystemButtonType, Size> themedButtonSizesTable;

		/// <summary>
		/// Initializes a ThemedWindow.
		/// </summary>
		internal ThemedWindow()
            : base(@"WINDOW")
        {
		}

		/// <summary>
		/// Draws a system button.
		/// </summary>
		/// <param name="buttonType">the type of systembutton</param>
		/// <param name="buttonState">System.Windows.Forms.ButtonState</param>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="isMaximizedMdiChild">Specifies if the current window is a Maximized MDI Child</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawButton(SystemButtonType buttonType, ButtonState buttonState, bool isMaximizedMdiChild, ref UIElementDrawParams drawParams, 
			Rectangle rect, Rectangle clipRect)
		{
			UIElementButtonState elementState = XPThemes.ElementButtonStateFromButtonState( buttonState );
			return this.DrawButton(buttonType, elementState, isMaximizedMdiChild, ref drawParams, rect, clipRect);
		}

		/// <summary>
		/// Draws a system button.
		/// </summary>
		/// <param name="buttonType">the type of systembutton</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/></param>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="isMaximizedMdiChild">Specifies if the current window is a Maximized MDI Child</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawButton(SystemButtonType buttonType, UIElementButtonState buttonState, bool isMaximizedMdiChild, ref UIElementDrawParams drawParams, 
			Rectangle rect, Rectangle clipRect)
		{
			return this.DrawButton(buttonType, buttonState, isMaximizedMdiChild, ref drawParams, rect, clipRect, true);
		}

		/// <summary>
		/// Draws a system button.
		/// </summary>
		/// <param name="buttonType">the type of systembutton</param>
		/// <param name="buttonState"><see cref="UIElementButtonState"/></param>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="isMaximizedMdiChild">Specifies if the current window is a Maximized MDI Child</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="isFormActive">Indicates if the MDI child or form is active or inactive.</param>
		public bool DrawButton(SystemButtonType buttonType, UIElementButtonState buttonState, bool isMaximizedMdiChild,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, bool isFormActive)
		{
			int partId, stateId;

			partId = ThemedWindow.GetButtonPartId(buttonType, isMaximizedMdiChild);
			// A part id of -1 means there is no themed part, for example Maximize on a maximized
			// MDI child, so nothing is drawn and false is returned.
			if (partId == -1)
				return false;

			stateId = ThemedWindow.GetButonStateId(buttonState);

			// Maximized MDI child buttons always keep their normal state mapping, whether or not
			// the form is active.
			if (isFormActive == false && isMaximizedMdiChild == false)
			{
				// When the parent form or mdi child is not active, we always want to 
				// draw inactive buttons except when button is mouse over.
				//
				if ( buttonState == UIElementButtonState.Normal )
					stateId = (int)Win32.MINBUTTONSTATES.INACTIVE;
				else if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
					stateId = ThemedWindow.InactiveDisabledButtonState;
			}

			// These buttons are drawn through DrawSystemSizeItemPart, so clipRect is not used
			// here.
			return this.DrawSystemSizeItemPart(ref drawParams, partId, stateId, rect);
		}

		/// <summary>
		/// Draws the window caption.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="smallCaption">Specifies if this is a small caption</param>
		/// <param name="windowState">Specifies the window state</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		/// <param name="enabledState">Specifies the wnidow enabled/disabled state</param>
		public bool DrawWindowCaption(bool smallCaption, WindowState windowState, WindowEnabledState enabledState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart;

			switch (windowState)
			{
				case WindowState.Maximized: themePart = smallCaption ? (int)Win32.WINDOWPARTS.WP_SMALLMAXCAPTION     :  (int)Win32.WINDOWPARTS.WP_MAXCAPTION;        break;
				case WindowState.Minimized: themePart = smallCaption ? (int)Win32.WINDOWPARTS.WP_SMALLMINCAPTION     :  (int)Win32.WINDOWPARTS.WP_MINCAPTION;        break;
				default:					themePart = smallCaption ? (int)Win32.WINDOWPARTS.WP_SMALLCAPTION         :  (int)Win32.WINDOWPARTS.WP_CAPTION;		        break;
			}

			int stateId = 0;

			switch (enabledState)
			{
				case WindowEnabledState.Inactive:	stateId = (int)Win32.CAPTIONSTATES.CS_INACTIVE;	break;
				case WindowEnabledState.Disabled:	stateId = (int)Win32.CAPTIONSTATES.CS_DISABLED;	break;
				default:							stateId = (int)Win32.CAPTIONSTATES.CS_ACTIVE;	break;
			}
		
			return this.DrawThemeBackground(ref drawParams, themePart, stateId, rect, clipRect);
		}

		/// <summary>
		/// Draws the window frame.
		/// </summary>		
		/// <param name="smallCaption">Specifies if this is a small caption</param>		
		/// <param name="framePart"><see cref="FramePart"/></param>
		/// <param name="active">Specifies if this is active or non active</param>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Bounding rectangle.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public bool DrawWindowFrame(bool smallCaption, FramePart framePart, bool active, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart;

			switch (framePart)
			{
				case FramePart.Left:	themePart = smallCaption ? (int)Win32.WINDOWPARTS.WP_SMALLFRAMELEFT  :  (int)Win32.WINDOWPARTS.WP_FRAMELEFT;		break;
				case FramePart.Right:	themePart = smallCaption ? (int)Win32.WINDOWPARTS.WP_SMALLFRAMERIGHT :  (int)Win32.WINDOWPARTS.WP_FRAMERIGHT;		break;
				default:				themePart = smallCaption ? (int)Win32.WINDOWPARTS.WP_SMALLFRAMEBOTTOM:  (int)Win32.WINDOWPARTS.WP_FRAMEBOTTOM;		break;
			}

			int themeState = active ? (int)Win32.FRAMESTATES.FS_ACTIVE : (int)Win32.FRAMESTATES.FS_INACTIVE;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}


		/// <summary>
		/// Called to draw a closebutton in the MdiClient close button area
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <param name="rect">Rectangle to draw inside</param>
		/// <param name="clipRect">Clipping rectangle. </param>
		/// <param name="buttonState">The state of the button</param>
		public bool DrawSmallCloseButton(UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themeState;

			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
                themeState = (int)Win32.SMALLCLOSEBUTTONSTATES.CBS_DISABLED;
            else if ( (buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                themeState = (int)Win32.SMALLCLOSEBUTTONSTATES.CBS_PUSHED;
            else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
                themeState = (int)Win32.SMALLCLOSEBUTTONSTATES.CBS_HOT;
            else
                themeState = (int)Win32.SMALLCLOSEBUTTONSTATES.CBS_NORMAL;

			int themePart = (int)Win32.WINDOWPARTS.WP_SMALLCLOSEBUTTON;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		#region Internal Methods
		//
		#region GetButtonPartId
		//
		private static int GetButtonPartId(SystemButtonType buttonType, bool isMaximizedMdiChild)
		{
			int partId;

			switch (buttonType) 
			{
				case SystemButtonType.Help:           partId = isMaximizedMdiChild ? (int)Win32.WINDOWPARTS.WP_MDIHELPBUTTON     : (int)Win32.WINDOWPARTS.WP_HELPBUTTON;			break;
				case SystemButtonType.Maximize:
					// A maximized MDI child has no themed maximize part, so -1 is returned as a
					// sentinel value that callers must check.
					if ( isMaximizedMdiChild )
						return -1;
					partId = (int)Win32.WINDOWPARTS.WP_MAXBUTTON;
					break;
				case SystemButtonType.Minimize:       partId = isMaximizedMdiChild ? (int)Win32.WINDOWPARTS.WP_MDIMINBUTTON      : (int)Win32.WINDOWPARTS.WP_MINBUTTON; break;
				case SystemButtonType.Restore:        partId = isMaximizedMdiChild ? (int)Win32.WINDOWPARTS.WP_MDIRESTOREBUTTON  : (int)Win32.WINDOWPARTS.WP_RESTOREBUTTON; break;
				case SystemButtonType.SystemButton:   partId = isMaximizedMdiChild ? (int)Win32.WINDOWPARTS.WP_MDISYSBUTTON      : (int)Win32.WINDOWPARTS.WP_SYSBUTTON; break;
														
				// Close and any unknown button type share the close part.
				case SystemButtonType.Close:	        
				default:				  partId = isMaximizedMdiChild ? (int)Win32.WINDOWPARTS.WP_MDICLOSEBUTTON    : (int)Win32.WINDOWPARTS.WP_CLOSEBUTTON; break;
			}

			return partId;
		}
		#endregion //GetButtonPartId
		
		//
		#region GetButonStateId
		//
		private static int GetButonStateId(UIElementButtonState buttonState)
		{
			int stateId;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				stateId = (int)Win32.MINBUTTONSTATES.DISABLED;
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				stateId = (int)Win32.MINBUTTONSTATES.PUSHED;
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				stateId = (int)Win32.MINBUTTONSTATES.HOT;
			else
				stateId = (int)Win32.MINBUTTONSTATES.NORMAL;

			return stateId;
		}
		#endregion //GetButonStateId

		#endregion Internal Methods

		#region GetCaptionButtonSize
		/// <summary>
		/// Returns the size of a caption button
		/// </summary>
		/// <param name="buttonType">the type of systembutton</param>
		/// <param name="isMaximizedMdiChild">Specifies if the current window is a Maximized MDI Child</param>
		public Size GetCaptionButtonSize(SystemButtonType buttonType, bool isMaximizedMdiChild)
		{
			Size sz;

			// The cache is keyed by button type only, so it holds only sizes measured for
			// windows that are not maximized MDI children.
			if (isMaximizedMdiChild == false && this.ThemedButtonSizesTable.TryGetValue(buttonType, out sz))
				return sz;
				
			int partId, stateId;
			partId	= ThemedWindow.GetButtonPartId(buttonType, isMaximizedMdiChild);

			if (partId == -1)
				return Size.Empty;

			// State 0 gives no flags, so the size is measured with the NORMAL state.
			stateId = ThemedWindow.GetButonStateId((UIElementButtonState)0);
			
			Graphics graphics = null;

			try
			{
				// The cached Graphics is used only for measuring, and the finally block always
				// releases it, even if the theme call throws.
				graphics = DrawUtility.GetCachedGraphics(null);

				Size newSz =  this.GetThemeItemSize(graphics, partId, stateId, Win32.ThemeSize.TS_TRUE);

				if (isMaximizedMdiChild == false)
					this.ThemedButtonSizesTable[buttonType] = newSz;

				return newSz;
			}
			finally
			{
				if (graphics != null)
					DrawUtility.ReleaseCachedGraphics(graphics);
			}
		}
		#endregion //GetCaptionButtonSize

		#region ThemedButtonSizesTable

		private Dictionary<SystemButtonType, Size> ThemedButtonSizesTable
		{
			get
			{
				if (this.themedButtonSizesTable == null)
				{
					// The capacity covers every SystemButtonType value, since Close is the last
					// member.
					this.themedButtonSizesTable = new Dictionary<SystemButtonType, Size>((int)SystemButtonType.Close + 1);
				}

				return this.themedButtonSizesTable;
			}
		}
		#endregion //ThemedButtonSizesTable
		
		#region ThemeHandleReset

		/// <summary>
		/// Called when the handle for a theme has been released because another theme is being used
		/// </summary>
		protected override void ThemeHandleReset()
		{
			// Cached sizes belong to the old theme handle, so they are dropped here and measured
			// again against the new theme.
			this.themedButtonSizesTable = null;

			base.ThemeHandleReset();
		}


		#endregion ThemeHandleReset
		
		#region SystemButtonType enum
		/// <summary>
		/// Defines the various types of buttons which can appear
		/// on a window.
        /// </summary>
		public enum SystemButtonType
		{ 

			/// <summary>
            /// System Button
            /// </summary>
			SystemButton, 

			/// <summary>
            /// Minimize Button
            /// </summary>
			Minimize, 

			/// <summary>
            /// Maximize Button
            /// </summary>
			Maximize, 

			/// <summary>
            /// Restore Button
            /// </summary>
			Restore, 

			/// <summary>
            /// Help Button
            /// </summary>
			Help, 

			/// <summary>
            /// Close Button
            /// </summary>
			Close
		} 
		#endregion //SystemButtonType enum

		#region WindowState enum
		/// <summary>
		/// Defines the different states in which a window
		/// can appear.
        /// </summary>
		public enum WindowState
		{ 

			/// <summary>
            /// The window is maximized.
            /// </summary>
			Maximized = 2, 

			/// <summary>
            /// The window is in its standard state.
            /// </summary>
			Normal = 0, 

			/// <summary>
            /// The window is minimized.
            /// </summary>
			Minimized = 1
		}
		#endregion //WindowState enum

		#region WindowEnabledState enum
		/// <summary>
		/// Defines the enabled states of the window 
        /// </summary>
		public enum WindowEnabledState
		{ 
			/// <summary>
            /// Window is active
            /// </summary>
			Active, 

			/// <summary>
            /// Window isn't enabled
            /// </summary>
			Inactive, 

			/// <summary>
            /// Window is disabled
            /// </summary>
			Disabled
		}
		#endregion //WindowEnabledState enum

		#region FramePart enum

		/// <summary>
		/// Defines the locations of the different frame parts.
        /// </summary>
		public enum FramePart
		{ 

			/// <summary>
            /// Frame is on the left of the window
            /// </summary>
			Left, 

			/// <summary>
            /// Frame is on the right of the window
            /// </summary>
			Right, 

			/// <summary>
            /// Frame is on the bottom of the window
            /// </summary>
			Bottom
		}
		#endregion //FramePart enum
	}
}
