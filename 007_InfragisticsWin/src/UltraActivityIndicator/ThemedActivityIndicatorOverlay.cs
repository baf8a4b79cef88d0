using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// Themed control fr ordinary-looking winXP marquee indicator.
	/// </summary>
	internal class ThemedActivityIndicatorOverlay: System.Windows.Forms.Control, IEmbeddedControl
	{
		#region Private Variables

		/// <summary>
		/// PBM_SETMARQUEE is WM_USER (0x400) plus 10. wParam turns the animation on or off, and
		/// lParam is the delay between steps in milliseconds.
		/// </summary>
		private const int PBM_SETMARQUEE = 0x0400 + 10;
		/// <summary>
		/// Progress bar style that runs the marquee animation instead of showing a value.
		/// </summary>
		private const int PBS_MARQUEE = 0x08;

		/// <summary>
		/// Window class of the native common-controls progress bar, so the control is created as
		/// that bar and painted by the system theme.
		/// </summary>
		private const string CLASSNAME_PROGRESSBAR = "msctls_progress32";
		private const int WS_EX_LAYOUTRTL = 0x400000;
		private const int WS_EX_RIGHT = 0x1000;
		private const int WS_EX_RTLREADING = 0x2000;
		private const int WS_EX_LEFTSCROLLBAR = 0x4000;

		private ActivityIndicatorInfoBase activityIndicatorInfo;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Overlay
		/// </summary>
		/// <param name="activityIndicatorInfo"></param>
		public ThemedActivityIndicatorOverlay( ActivityIndicatorInfoBase activityIndicatorInfo )
		{
			this.activityIndicatorInfo = activityIndicatorInfo;

			// UserPaint is off so the native progress bar window does its own painting.
			SetStyle( ControlStyles.UserPaint, false );
            SetStyle( ControlStyles.Selectable, false );
            SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.BackColor = Color.Transparent;
		}

		#endregion //Constructor

		#region Protected or Private

		#region CreateParams
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams	= base.CreateParams;
				createParams.ClassName		= ThemedActivityIndicatorOverlay.CLASSNAME_PROGRESSBAR;

				// Set the marquee style if we're not in design mode
				// 
				if ( ! this.IsDesignMode )
				{
					// Without this style PBM_SETMARQUEE has no visible effect, so designers show a
					// static bar.
					createParams.Style |= ThemedActivityIndicatorOverlay.PBS_MARQUEE;
				}

				// if the parent has right to left layout, use it order to supply RTL   
				//
				if ( this.RightToLeft == RightToLeft.Yes )
				{
					// We need to use this style instead of the RTL style because the progress bars created with
					// RTL style get all fouled up.
					// 
					createParams.ExStyle |= ThemedActivityIndicatorOverlay.WS_EX_LAYOUTRTL;
					// WS_EX_LAYOUTRTL already mirrors the bar, so the reading-order, alignment and
					// scrollbar RTL bits are cleared to avoid doubling the effect.
					createParams.ExStyle &= ~ ( ThemedActivityIndicatorOverlay.WS_EX_RTLREADING | ThemedActivityIndicatorOverlay.WS_EX_RIGHT | ThemedActivityIndicatorOverlay.WS_EX_LEFTSCROLLBAR );
				}

				return createParams;
			}
		}
		#endregion //CreateParams
		#region OnHandleCreated

		/// <summary>
		/// Starts or stops the marquee animation once the handle exists
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
			// PBM_SETMARQUEE needs a window handle, so the animation state is applied once the
			// handle exists.
			this.StartStopAnimation( this.Visible && this.ActivityIndicatorInfo.Enabled );
		}
		#endregion //OnHandleCreated

		#region OnVisibleChanged
		/// <summary>
		/// Starts or stops the marquee animation when the visibility changes
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			// If visible styles are not being used to draw this indicator, this control should just shortcut out because it can
			// cause flickering if it is visible.
			if ( !this.ActivityIndicatorInfo.IsUsingThemes && this.Visible )
			{
				// Setting Visible here raises this handler again with Visible false, and that call
				// stops the animation.
				this.Visible = false;
			}
			else
			{
				this.StartStopAnimation( this.Visible && this.ActivityIndicatorInfo.Enabled );
			}

			base.OnVisibleChanged(e);
		}
		#endregion //OnVisibleChanged
		#region ThemedActivityIndicatorInfo
		internal ActivityIndicatorInfoBase ActivityIndicatorInfo
		{
			get
			{
				return this.activityIndicatorInfo;
			}
		}
		#endregion //ThemedActivityIndicatorInfo

		#region IsDesignMode
		
		internal bool IsDesignMode
		{
			get
			{
				// DesignMode is false for controls that have no site of their own, so the parent's
				// site is checked too.
				if ( this.DesignMode )
					return true;

				// Also check whether the parent control is being designed.
				if ( this.Parent != null && this.Parent.Site != null && this.Parent.Site.DesignMode )
					return true;
				else
					return false;
			}
		}
		#endregion //IsDesignMode

		#endregion //Protected or Private

		#region Friend

		#region ResetAnimation
		/// <summary>
		/// Resets and restarts the marquee animation
		/// </summary>
		/// <remarks>
		/// <p>Sometimes the animation does not reset properly to the beginning again -
		/// this method resets it</p>
		/// </remarks>
		internal void ResetAnimation( bool isRunning )
		{
			// Switching the marquee on with a zero delay restarts it before the real start or stop
			// state and speed are applied.
			NativeWindowMethods.SendMessage( this.Handle, ThemedActivityIndicatorOverlay.PBM_SETMARQUEE, new IntPtr( 0x01 ), new IntPtr( 0x0 ) );

			this.StartStopAnimation( isRunning );
		}
		#endregion //ResetAnimation

		#region StartStopAnimation
		/// <summary>
		/// Starts the marquee animation
		/// </summary>
		/// <param name="start"></param>
		internal void StartStopAnimation( bool start )
		{
			int intStart = start ? 0x01 : 0x00;

			// Reading Handle creates the window if it does not exist yet.
			NativeWindowMethods.SendMessage( this.Handle, ThemedActivityIndicatorOverlay.PBM_SETMARQUEE, 
				new IntPtr( intStart ), new IntPtr( this.ActivityIndicatorInfo.AnimationSpeed ) );
		}
		#endregion //StartStopAnimation

		#endregion //Friend

		#region IEmbeddedControl Implementation

		/// <summary>
		/// Links the embedded native control to the element of the info that owns it.
		/// </summary>
		UIElement IEmbeddedControl.OwningElement { get { return this.ActivityIndicatorInfo.Element; } }

		#endregion // IEmbeddedControl Implementation
	}
}
