#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Security.Permissions;
using System.Drawing;

#endregion //Using directives

namespace Infragistics.Win.Misc.CommonControls
{
    /// <summary>
    /// Summary description for CommonControlBase.
    /// </summary>
    [Designer(Infragistics.Win.DesignerRef.UltraControlDesignerName, typeof(System.ComponentModel.Design.IDesigner))]
    public abstract class CommonControlBase : Control
    {
        #region Constructor

        /// <summary>
        /// Creates an instance of the CommonControlBase
        /// </summary>
        protected CommonControlBase()
        {
			// UserPaint is off so the wrapped native common control paints itself.
			this.SetStyle(ControlStyles.UserPaint, false);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// transparent is not supported
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
		}
        #endregion Constructor

        #region Base Class Overrides

        #region CreateHandle
		/// <summary>
		/// Creates a native window handle for the control.
		/// </summary>
		protected override void CreateHandle()
		{
			// Initialize the common control classes required by this control
			// unless the handle is only being recreated.
			//
			if ( ! this.RecreatingHandle )
			{
                // Registers the common control classes from CommonControlType before the first
                // handle is created; a handle recreation skips this because the classes are
                // already registered.
                NativeWindowMethods.INITCommonControls commonControls = new NativeWindowMethods.INITCommonControls(this.CommonControlType);
				bool initialized = NativeWindowMethods.InitCommonControls(commonControls);
			}

			base.CreateHandle();
		}
		#endregion // CreateHandle

		#region WndProc
		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="m">The Windows Message to process.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		protected override void WndProc(ref Message m)
		{
			// Convert any reflected messages to regular messages
			//
			if (  0 != (m.Msg & NativeWindowMethods.WM_REFLECT ) )
			{
				// Clearing the reflect bit gives the original message code that the parent sent
				// back to this control.
				int reflectedMessage = m.Msg & ~NativeWindowMethods.WM_REFLECT;
				this.ProcessReflectedMessage (ref m, reflectedMessage);
			}
			else if ( m.Msg == NativeWindowMethods.WM_PARENTNOTIFY )
			{
				// The low word of wParam holds the event type of WM_PARENTNOTIFY.
				int notificationType = NativeWindowMethods.LoWord( m.WParam.ToInt32() );
                // Direct parent notifications pass false; the reflected path passes true, so
                // overrides can tell the two apart.
                this.ProcessParentNotifyMessage(ref m, (WmParentNotifyMessage)notificationType, false);
			}

			// Forward messages to the base class
			//
			base.WndProc (ref m);
		}

		#region Hidden Events

		/// <summary>
		/// Occurs when the control is redrawn.
		/// NOTE: This member is not meaningful for this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		new public event PaintEventHandler Paint
		{
			add { base.Paint += value; }
			remove { base.Paint -= value; }
		}


		#endregion // Hidden Events

		#endregion WndProc

		#region BackgroundImage

		/// <summary>
		/// Gets or sets the background image displayed in the control.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		#endregion //BackgroundImage 

		#region ProcessReflectedMessage
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		protected virtual void ProcessReflectedMessage ( ref Message m, int reflectedMessage )
		{
            switch (reflectedMessage)
            {
                case NativeWindowMethods.WM_NOTIFY:
                    {
                        NativeWindowMethods.NMHDR nmhdr = (NativeWindowMethods.NMHDR)m.GetLParam(typeof(NativeWindowMethods.NMHDR));
                        ProcessNotifyMessage(ref m, nmhdr.code);
                        break;
                    }
                case NativeWindowMethods.WM_COMMAND:
                    {
                        // The high word of wParam of WM_COMMAND holds the notification code.
                        int notificationCode = NativeWindowMethods.HiWord(m.WParam.ToInt32());
                        ProcessCommandMessage(ref m, notificationCode);
                        break;
                    }
                case NativeWindowMethods.WM_PARENTNOTIFY:
                    {
                        WmParentNotifyMessage notificationType = (WmParentNotifyMessage)NativeWindowMethods.LoWord(m.WParam.ToInt32());
                        this.ProcessParentNotifyMessage(ref m, notificationType, true);
                        break;
                    }
            }
		}
		#endregion // ProcessReflectedMessage

		#region ProcessCommandMessage
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected virtual void ProcessCommandMessage(ref Message m, int notificationCode) { }
		#endregion // ProcessCommandMessage

		#region ProcessNotifyMessage
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		protected virtual void ProcessNotifyMessage ( ref Message m, int notificationCode )
		{
		}
		#endregion // ProcessNotifyMessage

		#region ProcessParentNotifyMessage
        /// <summary>
        /// Reserved for raw window message handling.
        /// </summary>
        /// <param name="m">the window message object</param>
        /// <param name="notificationType">The window notification message.</param>
        /// <param name="reflected">This will be true when the notification is reflected from the parent window.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
        protected virtual void ProcessParentNotifyMessage(ref Message m, WmParentNotifyMessage notificationType, bool reflected)
		{
		}
		#endregion // ProcessParentNotifyMessage

		#endregion Base Class Overrides

		#region Protected Methods

		#region Helper functions
		#region AddStyle

		/// <summary>
		/// Convenience method to make it easier to add a window style.
		/// </summary>
		/// <param name="styleToAdd">Expression containing one or more style flags to add</param>
		protected void AddStyle( int styleToAdd )
		{
			// Style helpers do nothing before the handle exists; styles meant for creation go
			// through CreateParams instead.
			if ( !this.IsHandleCreated )
				return;

			int currentStyle = (int)NativeWindowMethods.GetWindowLong ( this.Handle, NativeWindowMethods.GWL_STYLE );
			int newStyle = currentStyle | styleToAdd;

			NativeWindowMethods.SetWindowLong ( this.Handle, NativeWindowMethods.GWL_STYLE, newStyle );
		}
		#endregion // AddStyle

		#region AddExStyle

		/// <summary>
		/// Convenience method to make it easier to add an extended window style.
		/// </summary>
		/// <param name="styleToAdd">Expression containing one or more style flags to add</param>
		protected void AddExStyle( int styleToAdd )
		{
			if ( !this.IsHandleCreated )
				return;

			int currentStyle = (int)NativeWindowMethods.GetWindowLong ( this.Handle, NativeWindowMethods.GWL_EXSTYLE );
			int newStyle = currentStyle | styleToAdd;

			NativeWindowMethods.SetWindowLong ( this.Handle, NativeWindowMethods.GWL_EXSTYLE, newStyle );
		}
		#endregion //AddExStyle
		
		#region RemoveStyle

		/// <summary>
		/// Convenience method to make it easier to remove a window style.
		/// </summary>
		/// <param name="styleToRemove">Expression containing one or more style flags to remove</param>
		protected void RemoveStyle( int styleToRemove )
		{
			if ( !this.IsHandleCreated )
				return;

			int currentStyle = (int)NativeWindowMethods.GetWindowLong ( this.Handle, NativeWindowMethods.GWL_STYLE );
			int newStyle = currentStyle & ~styleToRemove;

			NativeWindowMethods.SetWindowLong ( this.Handle, NativeWindowMethods.GWL_STYLE, newStyle );
		}
		#endregion // RemoveStyle

		#region RemoveExStyle

		/// <summary>
		/// Convenience method to make it easier to remove an extended window style.
		/// </summary>
		/// <param name="styleToRemove">Expression containing one or more style flags to remove</param>
		protected void RemoveExStyle( int styleToRemove )
		{
			if ( !this.IsHandleCreated )
				return;

			int currentStyle = (int)NativeWindowMethods.GetWindowLong ( this.Handle, NativeWindowMethods.GWL_EXSTYLE );
			int newStyle = currentStyle & ~styleToRemove;

			NativeWindowMethods.SetWindowLong ( this.Handle, NativeWindowMethods.GWL_EXSTYLE, newStyle );
		}
		#endregion // RemoveExStyle

		#region AddBorderStyle
		/// <summary>
		/// Convenience method to make it easier to add a boarder style.
		/// </summary>
		protected void AddBorderStyle( CreateParams cp, BorderStyle borderStyle )
		{
			if ( cp == null ) return;

			int currentStyle = cp.Style;
			int currentExStyle = cp.ExStyle;

			this.AddBorderStyle(ref currentStyle, ref currentExStyle, borderStyle);

			cp.Style = currentStyle;
			cp.ExStyle = currentExStyle;
		}
        #endregion //AddBorderStyle

        #region AddBorderStyle(currentStyle, currentExStyle
		/// <summary>
		/// Convenience method to make it easier to add a boarder style.
		/// </summary>
		/// <param name="currentStyle"></param>
		/// <param name="currentExStyle"></param>
		/// <param name="borderStyle"></param>
		protected void AddBorderStyle( ref int currentStyle, ref int currentExStyle, BorderStyle borderStyle )
		{
			// Each border style sets exactly one of WS_EX_CLIENTEDGE and WS_BORDER and clears the
			// other, and None clears both; any other value leaves both styles unchanged.
			switch ( borderStyle )
			{
				case BorderStyle.None:
					currentExStyle = currentExStyle & ~NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle = currentStyle & ~NativeWindowMethods.WS_BORDER;
					break;
				case BorderStyle.Fixed3D:
					currentExStyle = currentExStyle | NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle = currentStyle & ~NativeWindowMethods.WS_BORDER;
					break;
				case BorderStyle.FixedSingle:
					currentExStyle = currentExStyle & ~NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle = currentStyle | NativeWindowMethods.WS_BORDER;
					break;
			}

		}
		#endregion AddBorderStyle(currentStyle, currentExStyle

		#region UpdateBorderStyle
		/// <summary>
		/// Convenience method to make it easier to update the window and external styles to reflect the current BorderStyle.
		/// </summary>
		protected void UpdateBorderStyle( BorderStyle borderStyle )
		{
			// Changing the style words does not refresh the frame by itself; the caller must
			// arrange that.
			if ( !this.IsHandleCreated ) return;

			int currentStyle = (int)NativeWindowMethods.GetWindowLong ( this.Handle, NativeWindowMethods.GWL_STYLE );
			int currentExStyle = (int)NativeWindowMethods.GetWindowLong ( this.Handle, NativeWindowMethods.GWL_EXSTYLE );

			this.AddBorderStyle(ref currentStyle, ref currentExStyle, borderStyle);

			NativeWindowMethods.SetWindowLong ( this.Handle, NativeWindowMethods.GWL_STYLE, currentStyle );
			NativeWindowMethods.SetWindowLong ( this.Handle, NativeWindowMethods.GWL_EXSTYLE, currentExStyle );
		}
		#endregion // UpdateBorderStyle

		#region RecreateControl
		/// <summary>
		/// Convenience method to recreate the control.
		/// </summary>
		protected virtual void RecreateControl( )
		{
			// proceed with recreate only if the window has been created.
			//
			if ( !this.IsHandleCreated ) return;

			// recreate
			//
			this.RecreateHandle();
		}
		#endregion // RecreateControl 
		#endregion // Helper functions

		#region Properties

		#region Hidden Properties
		#region Padding
		/// <summary>
		/// This property is not meaningful for this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		new public Padding Padding
		{
			get
			{
				return base.Padding;
			}

			set
			{
				base.Padding = value;
			}
		}
		#endregion // Padding

		#region BackgroundImageLayout
		/// <summary>
		/// Determines where and under what conditions the BackgroundImage is drawn.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public new ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}
		#endregion // BackgroundImageLayout 
		#endregion // Hidden Properties

		#endregion // Properties

		#region CommonControlType
		/// <summary>
		/// Returns the specific flag to identify this common control type.
		/// </summary>
        protected abstract CommonControlClasses CommonControlType { get; }
		#endregion // CommonControlType
		#endregion // Protected Methods

		#region Nested Data Structures

		#region WmParentNotifyMessage Enumeration
		/// <summary>
		/// An enumeration containing all the possible notification messages that may be sent
		/// to a parent window.  These notifications are used with the WM_PARENTNOTIFY and
		/// WM_REFLECT | WM_PARENTNOTIFY messages.
		/// </summary>
		/// <seealso cref="ProcessParentNotifyMessage"/>
		protected enum WmParentNotifyMessage
		{
			/// <summary>
			/// Create message sent when a control window is created.	
			/// </summary>
			Create = ( NativeWindowMethods.WM_CREATE & 0xFF ),
			/// <summary>
			/// Destroy message sent when a control window is destroyed.
			/// </summary>
			Destroy = ( NativeWindowMethods.WM_DESTROY & 0xFF ),
			/// <summary>
			/// Left button down message sent when the left mouse button is pressed.
			/// </summary>
			LButtonDown = NativeWindowMethods.WM_LBUTTONDOWN,
			/// <summary>
			/// Right button down message sent when the right mouse button is pressed.
			/// </summary>
			RButtonDown = NativeWindowMethods.WM_RBUTTONDOWN,
			/// <summary>
			/// Middle button down message sent when the middle mouse button is pressed.
			/// </summary>
			MButtonDown = NativeWindowMethods.WM_MBUTTONDOWN,
			/// <summary>
			/// Extended mouse button down message sent when an additional mouse button is pressed.
			/// </summary>
			XButtonDown = NativeWindowMethods.WM_XBUTTONDOWN,
		}
		#endregion // WmParentNotifyMessage Enumeration
		#endregion // Structures and Enumerations
	}
}
