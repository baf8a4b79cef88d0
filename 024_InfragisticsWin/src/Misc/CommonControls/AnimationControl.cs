using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using System.Drawing;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// This control animates a sequence of bitmaps similarly to a movie.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The AnimationControl component allows animations consisting of a series of bitmaps to be played within your application very easily.
    /// These animations can be stored in an AVI file and played within the AnimationControl. Animations created using the AVI format can contain
    /// any number of frames.  The frames can be animated sequentially or all at once, as in an icon
    /// animation. AVI files can be up to 2 GB in size.
    /// </para>
	/// <para class="body">
	/// Also, you can assign a number of bitmaps by setting the AnimationSource properties, often their animations
    /// will only last for the number of bitmaps that you can store in a AVI files. This could correspond to a barely noticeable action
    /// in a user's perception, such as opening and closing a dialog box or briefly displaying a file name while a file is being copied.
	/// </para>
	/// </remarks>
	/// <seealso cref="UltraAnimationHandler"/>
	/// <seealso cref="UltraAnimationManager"/>
	[
	ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.AnimationControl.png"),
	DefaultProperty("FileName"),
	DefaultEvent("StateChanged"), 
	UltraLicense("AnimationControl"),
	LicenseProvider(typeof(UltraLicenseProvider)),
	Designer("Infragistics.Win.Misc.CommonControls.Design.AnimationControlDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner)),
	LocalizedDescription("LD_AnimationControl")
	]
	public partial class AnimationControl : CommonControlBase, IUltraLicensedComponent
	{
		#region Member Variables

		private UltraLicense license;

		private const System.Windows.Forms.BorderStyle BorderStyleDefault	= System.Windows.Forms.BorderStyle.Fixed3D;
		private const bool AutoPlayDefault									= false;
		private const bool AutoCenterDefault								= false;
		private const bool TransparentDefault								= true;
		private const bool UseTimerDefault									= false;
		/// <summary>
		/// Passed to ACM_PLAY as the repeat count, where -1 means repeat without end.
		/// </summary>
		private const int  IndefiniteRepetitions							= -1;
		private const int  StartFrameDefault								= 0;
		/// <summary>
		/// An end frame of -1 is passed on as is and means play to the last frame.
		/// </summary>
		private const int  EndFrameDefault									= -1;
		/// <summary>
		/// Frame numbers are packed into 16 bits each, so no frame above 65535 can be sent; the
		/// same value serves as the low-word mask in WndProc.
		/// </summary>
		private const int  MaxFrameNumber									= 65535;
		private const AnimationType AnimationSourceDefault					= AnimationType.AviFile;

		// Properties
		private BorderStyle		 borderStyle					= System.Windows.Forms.BorderStyle.Fixed3D;
		private string			 filename						= String.Empty;
		private AnimationType	 animationSource				= AnimationType.AviFile;
		private bool			 autoPlay						= false;
		private bool			 autoCenter						= false;
		private bool			 transparent					= true;
		private bool			 useTimer						= false;
		private bool			 isOpen							= false;
		private bool			 isPlaying						= false;

		/// <summary>
		/// Handle to shell32.dll loaded as a data file; IntPtr.Zero means not loaded. It is loaded
		/// on the first system animation and freed in Dispose.
		/// </summary>
		private IntPtr			 hModuleShell					= IntPtr.Zero;

		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the AnimationControl class.
		/// </summary>
		public AnimationControl() : base()
		{
			// This control was needed for the License Information so that the control
			// could be licensed as part of the Foreign Language assembly.
			// As long as the AnimationControl is required to be used by other 
			// controls inside the Foreign Language dll, then we need to validate
			// the control against the license.
			this.license = Utilities.ValidateLicense(typeof(AnimationControl), this);

			// The control never takes focus, and TabStop is defaulted to false to match.
			this.SetStyle(ControlStyles.Selectable, false);
			this.TabStop  = false;
		}

		#endregion Constructor

		#region Protected / Public Properties / Events / Methods
		#region CommonControlType

		/// <exclude />
		protected override CommonControlClasses CommonControlType
		{
			get
			{
				return CommonControlClasses.AnimateClass;
			}
		}

		#endregion CommonControlType

		#region CreateParams

		/// <exclude />
		protected override System.Windows.Forms.CreateParams CreateParams
		{
			[SecurityPermission(SecurityAction.LinkDemand,
                    Flags=SecurityPermissionFlag.UnmanagedCode)]
            [SecurityPermission(SecurityAction.InheritanceDemand,
                    Flags=SecurityPermissionFlag.UnmanagedCode)]
            get
			{
				// Style bits are fixed when the native window is created, so every property that
				// changes one of them recreates the control.
				CreateParams cparams = base.CreateParams;
				cparams.ClassName    = ANIMATE_CLASS;
				cparams.Caption		 = String.Empty;

				AddBorderStyle(cparams, this.borderStyle);

				if (this.AutoCenter)
					cparams.Style |= ACS_CENTER;

				if (this.AutoPlay)
					cparams.Style |= ACS_AUTOPLAY;

				if (this.Transparent)
					cparams.Style |= ACS_TRANSPARENT;

				if (this.UseTimer)
					cparams.Style |= ACS_TIMER;

				return cparams;
			}
		}

		#endregion CreateParams

		#region OnBackColorChanged
		/// <summary>
		/// Method invoked when the BackColor property is changed.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);

			// The native animation paints with the background color only when it is opened again,
			// so an open animation is recreated.
			if (this.IsOpen)
				this.RecreateControl();
			}
		#endregion OnBackColorChanged

		#region OnHandleCreated
		/// <summary>
		/// Method invoked when the handle of the control is created.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			// A new native window starts with nothing opened, so the managed flags are reset
			// before base handling and before the AutoPlay open.
			this.isOpen    = false;
			this.isPlaying = false;

			base.OnHandleCreated(e);

			if (this.AutoPlay)
				this.Open();
		}
		#endregion //OnHandleCreated

		#region Font
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		#endregion Font

		#region ForeColor
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		#endregion ForeColor

		#region TabStop
		/// <exclude />
		[DefaultValue(false)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}
		#endregion TabStop

		#region DefaultImeMode
		/// <exclude />
		protected override System.Windows.Forms.ImeMode DefaultImeMode
		{
			get
			{
				return System.Windows.Forms.ImeMode.Disable;
			}
		}
		#endregion DefaultImeMode

		#region ImeMode
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}
		#endregion ImeMode

		#region Text
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
		#endregion Text

		#region ProcessCommandMessage
		/// <exclude />
		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected override void ProcessCommandMessage(ref System.Windows.Forms.Message m, int notificationCode)
		{
			// The native control reports start and stop through parent command notifications;
			// IsPlaying is kept in step with them.
			switch (notificationCode)
			{
				case ACN_START:		// AnimationControl started to play.
					this.isPlaying = true;
					this.OnStateChanged(EventArgs.Empty);
					break;
				case ACN_STOP:		// AnimationControl stopped.
					this.isPlaying = false;
					this.OnStateChanged(EventArgs.Empty);
					break;
			}

		}
		#endregion ProcessCommandMessage

		#region Dispose
		/// <exclude />
		protected override void Dispose(bool disposing)
		{
			// Closes the animation and frees shell32 whether or not disposing is true.
			this.Close();
			this.UnloadShellLibrary();
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region RecreateControl
		/// <exclude />
		protected override void RecreateControl()
		{
			// Read before Close, because Close stops playback and clears isPlaying.
			bool wasPlaying = this.IsPlaying;

			if (this.IsHandleCreated && this.IsOpen)
			{
				this.Close();
				this.OnStateChanged(EventArgs.Empty);
			}

			base.RecreateControl();

			// Playback is restarted with Play(), so the repeat count and frame range used before
			// are not kept.
			if (wasPlaying && !this.IsPlaying)
				this.Play();
		}
		#endregion RecreateControl

		#region WndProc
		/// <exclude />
		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Points inside the client area hit-test as client and all others as border, which
			// covers the nonclient border drawn by the control.
			if (m.Msg == WM_NCHITTEST)
			{
				int x = m.LParam.ToInt32();
				// LParam packs screen x in the low word and y in the high word; the short cast
				// keeps negative coordinates on multi-monitor setups.
				int lo = (short)(x & MaxFrameNumber);
				int hi = x >> 16;

				Point pos = this.PointToClient(new Point(lo, hi));

				if (this.ClientRectangle.Contains(pos))
					m.Result = new IntPtr(HTCLIENT);
				else
					m.Result = new IntPtr(18); // HTBORDER

				return;
			}
			else
			if (m.Msg == WM_ERASEBKGND && m.WParam != IntPtr.Zero && !this.IsOpen)
			{
				Graphics g = null;
				PaintEventArgs pa = null;

				try
				{
					g = Graphics.FromHdc(m.WParam);
					NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
					NativeWindowMethods.GetClientRect(new HandleRef(this, this.Handle), ref rect);

					pa = new PaintEventArgs(g, rect.ToRectangle());

					OnPaintBackground(pa);

					m.Result = new IntPtr(1);
				}
				finally { if (pa != null) pa.Dispose(); if (g != null) g.Dispose(); }

				return;
			}
			else
				base.WndProc (ref m);
		}
		#endregion WndProc

		#region Properties
		#region IsPlaying

		/// <summary>
		/// Returns whether or not the control is currently playing.
		/// </summary>
		[Browsable(false)]
		public bool IsPlaying
		{
			get
			{
				return this.isPlaying;
			}
		}
		#endregion IsPlaying

		#region IsOpen

		/// <summary>
		/// Returns whether or not the control has currently an animation opened.
		/// </summary>
		[Browsable(false)]
		public bool IsOpen
		{
			get
			{
				return this.isOpen;
			}
		}
		#endregion IsOpen

		#region FileName

		/// <summary>
		/// Determines the AVI file name used when AnimationType is set to AviFile.
		/// </summary>
		[LocalizedDescription("LD_AnimationControl_P_FileName")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		[Editor("Infragistics.Win.Misc.CommonControls.Design.AVIFileEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string FileName
		{
			get
			{
				return this.filename;
			}
			set
			{
				if (filename == value)
					return;

				// Restart only when a file animation was playing; a system animation is not
				// affected by FileName.
				bool restartAnimation = this.IsPlaying && this.IsFileAnimation;

				if (this.IsFileAnimation)
				{
					if (this.IsPlaying)
						this.Stop();

					if (this.IsOpen)
						this.Close();
				}

				this.filename = value;

				// If it needs to play, call Play to start back again.
				if (this.autoPlay || restartAnimation)
					this.Play(value);
			}
		}
		#endregion FileName

		#region AutoPlay

		/// <summary>
		/// Determines whether or not the animation will start when the control handle is created and the Play method does not need to be called.
		/// </summary>
		[LocalizedDescription("LD_AnimationControl_P_AutoPlay")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AutoPlayDefault)]
		public bool AutoPlay
		{
			get
			{
				return this.autoPlay;
			}
			set
			{
				if (this.autoPlay == value)
					return;

				this.autoPlay = value;
				this.RecreateControl();
			}
		}
		#endregion AutoPlay

		#region AutoCenter

		/// <summary>
		/// Determines whether or not the animation will be centered-aligned within the dimensions of the control.
		/// </summary>
		[LocalizedDescription("LD_AnimationControl_P_AutoCenter")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(AutoCenterDefault)]
		public bool AutoCenter
		{
			get
			{
				return this.autoCenter;
			}
			set
			{
				if (this.autoCenter == value)
					return;

				this.autoCenter = value;
				this.RecreateControl();
			}
		}
		#endregion AutoCenter

		#region UseTimer

		/// <summary>
		/// Determines whether the control supports showing silent animations or not.
		/// </summary>
		[LocalizedDescription("LD_AnimationControl_P_UseTimer")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(UseTimerDefault)]
		public bool UseTimer
		{
			get
			{
				return this.useTimer;
			}
			set
			{
				if (this.useTimer == value)
					return;

				this.useTimer = value;
				this.RecreateControl();
			}
		}
		#endregion UseTimer

		#region Transparent

		/// <summary>
		/// Determines whether the animation will use the parent's background or the control's background.
		/// </summary>
		[LocalizedDescription("LD_AnimationControl_P_Transparent")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(TransparentDefault)]
		public bool Transparent
		{
			get
			{
				return this.transparent;
			}
			set
			{
				if (this.transparent == value)
					return;

				this.transparent = value;
				this.RecreateControl();
			}
		}
		#endregion Transparent

		#region BorderStyle

		/// <summary>
		/// Determines the border style of the control.
		/// </summary>
		[LocalizedDescription("LD_AnimationControl_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(BorderStyleDefault)]
		public BorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if (this.borderStyle == value)
					return;

				if (!Enum.IsDefined(typeof(BorderStyle), value))
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(BorderStyle));

				this.borderStyle = value;

				// Before a handle exists the value is only stored, and CreateParams picks it up
				// when the handle is created.
				if (this.IsHandleCreated)
				{
					this.UpdateBorderStyle(value);
					this.RecreateControl();
				}
			}
		}
		#endregion BorderStyle

		#region AnimationSource
		/// <summary>
		/// Returns/sets the source of the animation. This determines whether the animation will refer to a file or a resource.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b>If the <b>AnimationType</b> is set to AviFile, then set the <see cref="FileName" /> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_AnimationControl_P_AnimationSource")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(AnimationSourceDefault)]
		public AnimationType AnimationSource
		{
			get
			{
				return this.animationSource;
			}
			set
			{
				if (this.animationSource == value)
					return;

				if (!Enum.IsDefined(typeof(AnimationType), value))
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(AnimationType));

				bool isPlaying = this.IsPlaying;

				//use the public Close() because it's more than just calling SendMessage
				this.Close();

				this.animationSource = value;

				if (this.AutoPlay || isPlaying)
					this.Play();
			}
		}
		#endregion AnimationSource

		internal bool IsFileAnimation
		{
			get
			{
				return this.animationSource == AnimationType.AviFile;
			}
		}

		#region DefaultSize
		/// <exclude />
		protected override Size DefaultSize
		{
			get
			{
				return new Size(184, 60);
			}
		}
		#endregion DefaultSize
		#endregion Properties

		#region Methods
		#region Open

		/// <summary>
		/// Opens only when a handle exists. Reopening the same system animation, or the same file,
		/// is skipped. Otherwise the current animation is closed and a new one opened; isOpen is
		/// set only on a nonzero ACM_OPEN result.
		/// </summary>
		private void Open(AnimationType source, string filename)
		{
			if (!this.IsHandleCreated)
				return;

			if (this.IsOpen && source == this.AnimationSource)
			{
				if (!this.IsFileAnimation || filename == this.filename)
					return;
			}
			
			this.Close();

			this.animationSource = source;

			IntPtr result = IntPtr.Zero;

			if (source == AnimationType.AviFile)
			{
				this.filename = filename;
				// A null module handle makes ACM_OPEN read the LParam as a file path.
				result = NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, IntPtr.Zero, filename);
			}
			else
			{
				this.LoadShellLibrary();
				// Here the LParam is a resource id inside shell32, taken from the AnimationType
				// value.
				result = NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, this.hModuleShell, (IntPtr)(int)source);
			}

			if (result != IntPtr.Zero)
				this.isOpen = true;
		}

		/// <summary>
		/// Opens an animation described in an AVI file.
		/// </summary>
		/// <param name="filename">The AVI file containing an animation.</param>
		public void Open(string filename)
		{
			this.Open(AnimationType.AviFile, filename);
		}

		/// <summary>
		/// Opens the animation that was specified via the <see cref="FileName"/> property.
		/// </summary>
		public void Open()
		{
			this.Open(this.AnimationSource, this.FileName);
		}
		#endregion Open

		#region Stop

		/// <summary>
		/// Stops an animation currently being played and restores the first frame.
		/// </summary>
		public void Stop()
		{
			// Stop needs both an open animation and a live handle; otherwise it changes nothing,
			// isPlaying included.
			if (!this.IsOpen)
				return;

			if (!this.IsHandleCreated)
				return;

			NativeWindowMethods.SendMessage(this.Handle, ACM_STOP, IntPtr.Zero, IntPtr.Zero);
			this.isPlaying = false;
		}
		#endregion Stop

		#region Seek

		/// <summary>
		/// Displays the specified frame of the animation but does not actually play the animation.
		/// </summary>
		/// <param name="frame">Zero-based index of the frame to display.</param>
		public void Seek(int frame)
		{
			// One repetition from a frame to the same frame shows that frame once and then stops.
			this.Play(1, frame, frame);
		}
		#endregion Seek

		#region Close

		/// <summary>
		/// Closes any currently open animation.
		/// </summary>
		public void Close()
		{
			if (this.IsPlaying)
				this.Stop();

			// Stop is tried first even when the close itself is skipped, since it has its own
			// checks.
			if (!this.isOpen || !this.IsHandleCreated)
				return;

			this.isOpen = false;
			// ACM_OPEN with a null name closes the current animation in the native control.
			NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, IntPtr.Zero, IntPtr.Zero);
			this.Invalidate();
		}
		#endregion Close

		#region Play

		private void Play(AnimationType source, string filename, int repetitions, int startFrame, int endFrame)
		{
			this.Open(source, filename);

			if (!this.IsOpen)
				return;

			if (!this.IsHandleCreated)
				return;

			// Values above 65535 are clamped to fit the 16-bit halves. For example, start 70000
			// and end 100 become 65535 and 100, packed into one 32-bit value with the start frame
			// first. Negative values are not clamped; -1 is the whole-clip end.
			startFrame = Math.Min(startFrame, MaxFrameNumber);
			endFrame   = Math.Min(endFrame, MaxFrameNumber);

			int	framesParam = NativeWindowMethods.MakeLong(startFrame, endFrame);

			// IsPlaying is not set here; it is set when the ACN_START notification arrives.
			IntPtr result = NativeWindowMethods.SendMessage(this.Handle, ACM_PLAY, (IntPtr)repetitions, (IntPtr)framesParam);
		}

		/// <summary>
		/// Plays an animation from an AVI file.
		/// </summary>
		/// <param name="filename">The AVI file containing an animation.</param>
		/// <param name="repetitions">The number of times that the animation will play.</param>
		/// <param name="startFrame">The frame (bitmap) at which to start playing the animation.</param>
		/// <param name="endFrame">The frame (bitmap) at which to end the animation.</param>
		/// <remarks>
		/// <para class="note">
		/// If StartFrame or EndFrame are greater than 65535, 65535 is used instead.
		/// If EndFrame is less than StartFrame, playing the animation plays warps StartFrame, calculates EndFrame, and sets NewEndFrame = EndFrame + 65536. 
		/// The actual animation is played from StartFrame to 65535 and from 0 to NewEndFrame.
		/// </para>
		/// </remarks>
		public void Play(string filename, int repetitions, int startFrame, int endFrame)
		{
			this.Play(AnimationType.AviFile, filename, repetitions, startFrame, endFrame);
		}

		/// <summary>
		/// Plays the entire animation from the AVI file some number of times.
		/// </summary>
		/// <param name="filename">The AVI file containing an animation.</param>
		/// <param name="repetitions">The number of times that the animation will play.</param>
		public void Play(string filename, int repetitions)
		{
			this.Play(filename, repetitions, StartFrameDefault, EndFrameDefault);
		}

		/// <summary>
		/// Plays the entire animation from the AVI file, repeatedly.
		/// </summary>
		/// <param name="filename">The AVI file containing an animation.</param>
		public void Play(string filename)
		{
			this.Play(filename, IndefiniteRepetitions);
		}

		/// <summary>
		/// Plays an animation from the resource that was specified via the <see cref="AnimationSource"/> property.
		/// </summary>
		/// <param name="repetitions">The number of times that the animation will play.</param>
		/// <param name="startFrame">The frame (bitmap) at which to start playing the animation.</param>
		/// <param name="endFrame">The frame (bitmap) at which to end the animation.</param>
		/// <remarks>
		/// <para class="note">
		/// If StartFrame or EndFrame are greater than 65535, then 65535 is used instead.
		/// If EndFrame is less than StartFrame, playing the animation plays warps StartFrame, calculates EndFrame, and sets NewEndFrame = EndFrame + 65536. 
		/// The actual animation is played from StartFrame to 65535 and from 0 to NewEndFrame.
		/// </para>
		/// </remarks>
		public void Play(int repetitions, int startFrame, int endFrame)
		{
			this.Play(this.AnimationSource, this.FileName, repetitions, startFrame, endFrame);
		}

		/// <summary>
		/// Plays the entire animation from the resource that was specified via the <see cref="AnimationSource"/> property a certain number of times.
		/// </summary>
		/// <param name="repetitions">The number of times that the animation will play.</param>
		public void Play(int repetitions)
		{
			this.Play(repetitions, StartFrameDefault, EndFrameDefault);
		}

		/// <summary>
		/// Plays the entire animation from the resource that was specified via the <see cref="AnimationSource"/> property repeatedly.
		/// </summary>
		public void Play()
		{
			this.Play(IndefiniteRepetitions);
		}
		#endregion Play

		#region LoadShellLibrary

		private bool IsShellModuleLoaded
		{
			get
			{
				return this.hModuleShell != IntPtr.Zero;
			}
		}

		private void LoadShellLibrary()
		{
			if (this.IsShellModuleLoaded)
				return;

			// Load the dll without calling DllMain so we don't risk starting possible tlls.
			this.hModuleShell = NativeWindowMethods.LoadLibraryEx("shell32.dll", IntPtr.Zero, NativeWindowMethods.LOAD_LIBRARY_AS_DATAFILE);
		}
		#endregion LoadShellLibrary

		#region UnloadShellLibrary

		private void UnloadShellLibrary()
		{
			if (!this.IsShellModuleLoaded)
				return;

			// Clearing the handle afterwards lets a later system animation load shell32 again.
			NativeWindowMethods.FreeLibrary(this.hModuleShell);
			this.hModuleShell = IntPtr.Zero;
		}
		#endregion UnloadShellLibrary
		#endregion Methods

		#region Events
		#region StateChanged

		private static readonly object EventStateChanged = new object();

		/// <summary>
		/// Occurs whenever the state of the control changes, this is if the animation is opened, closed, played, or stopped.
		/// </summary>
		[LocalizedDescription("LD_AnimationControl_E_StateChanged")]
		[LocalizedCategory("LC_Property Changed")]
		public event EventHandler StateChanged
		{
			add
			{
				this.Events.AddHandler(EventStateChanged, value);
			}

			remove
			{
				this.Events.RemoveHandler(EventStateChanged, value);
			}
		}

		/// <summary>
		/// Called before StateChanged event is triggered.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected virtual void OnStateChanged (EventArgs e) 
		{
			// A null args throws instead of reaching the handlers.
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE__Exception_6"));

			EventHandler eh = (EventHandler)(this.Events[EventStateChanged]);
			if (eh != null)
				eh(this, e);
		}
		#endregion StateChanged
		#endregion Events
		#endregion Protected / Public Properties / Events / Methods

		#region About
		/// <exclude />
		[DesignOnly(true)]
		[LocalizedDescription("LD_AnimationControl_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[MergableProperty(false)]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion About

		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License 
		{ 
			get { return this.license; } 
		}

		#endregion
	}
}
