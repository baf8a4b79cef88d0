using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region ManagedContainerControlBase

	/// <summary>
	/// ManagedContainerControlBase class.
	/// </summary>
	public abstract class ManagedContainerControlBase : System.Windows.Forms.ContainerControl, IUltraControlElement, IControlElementEventProcessor
	{
		#region Private Members

		/// <summary>
		/// Set at most once through Owner; replacing a non-null owner with another throws, so the
		/// control stays bound to its first owner.
		/// </summary>
		private UltraComponentControlManagerBase owner;
		/// <summary>
		/// Created lazily on first read and then reused, so every subscription and unsubscription
		/// uses the same delegate instance.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		/// <summary>
		/// Weak references, so element lists here do not keep those elements alive. The list is
		/// created only when first requested.
		/// </summary>
		private System.Collections.Generic.List<System.WeakReference> eventProcessorControlElements;

		#endregion	// Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ManagedContainerControlBase"/> instance.
		/// </summary>
		protected ManagedContainerControlBase( )
		{
			// UserPaint and AllPaintingInWmPaint send all drawing through OnPaint, where the
			// element tree draws the control.
			this.SetStyle( System.Windows.Forms.ControlStyles.UserPaint, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true );

			// Turn off the double buffering because the UI elements maitain their own double buffer.
			// 
			this.SetStyle( System.Windows.Forms.ControlStyles.Opaque, true );
			// Transparent back colors are off by default here, so VerifyDoubleBufferState keeps
			// Opaque set unless a derived class turns this style back on.
			this.SetStyle( System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, false );

			// Applies the styles set above to an already created handle.
			this.UpdateStyles( );

			// Want to register for this when we are created.
			// 
			Infragistics.Win.XPThemes.ThemeChanged += new System.EventHandler( this.OnThemeChanged );

			// Static events hold this instance until Dispose unsubscribes, so both handlers must
			// be removed there.
			AnimatedImageManager.AnimationResumed += new EventHandler( this.OnAnimationResumed );
		}

		#endregion	// Constructor

		#region Base Class Overrides

		#region Cursor

		/// <summary>
		/// Returns the cursor.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			// Priority order: the element tree's current cursor, then the owner's cursor, then the
			// base cursor.
			get
			{
				// If the ControlUIElement.CurrentCursor is set then return it regardless of whether
				// we are in update or not.
				// 
				
				if ( null != this.ControlUIElement )
				{
					System.Windows.Forms.Cursor cursor = this.ControlUIElement.CurrentCursor;
					if ( null != cursor )
						return cursor;
				}

				// Return the Owner's cursor if we have one.
				//
				if ( null != this.owner && null != this.owner.Cursor )
					return this.owner.Cursor;

				return base.Cursor;
			}
			// The setter only stores the base value, which the getter returns only when there is
			// no element cursor and no owner.
			set
			{
				base.Cursor = value;
			}
		}

		#endregion Cursor

		#region Owner

		/// <summary>
		/// The owner component of this control.
		/// </summary>
		[ Browsable( false ), DefaultValue( null ), EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public UltraComponentControlManagerBase Owner
		{
			get { return this.owner; }
			// Rules: null to owner, or setting the same owner again, is allowed; a different owner
			// after one is set throws; setting the same value returns before any notification.
			set
			{
				if ( null != this.owner && value != this.owner )
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_101") );

				if ( this.owner == value )
					return;

				this.owner = value;

				// The owner is told before OwnerChanged runs, so overrides of OwnerChanged see an
				// owner that already knows this control.
				if ( null != this.owner )
					this.owner.ManagedControlInitialized( this );

				this.OwnerChanged( );
			}
		}

		#endregion	// Owner
		
		#region SubObjectPropChangeHandler

		/// <summary>
		/// The event handler for PropertyChangedEvent fired by the subobjects. This is internal to 
		/// Infragistics. Do not call this method.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion	// SubObjectPropChangeHandler

		#region OnOwnerChanged

		/// <summary>
		/// Called when <see cref="Owner"/> property has changed.
		/// </summary>
		protected virtual void OwnerChanged( )
		{
			// Turn off the double buffering because the UI elements maitain their own double buffer.
			// 
			this.VerifyDoubleBufferState(  );
		}

		#endregion	// OnOwnerChanged

		#region ControlUIElement

		/// <summary>
		/// This control's UI element.
		/// </summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		#endregion	// ControlUIElement

		#region OnPaint

		/// <summary>
		/// The OnPaint event is fired when the control needs to be redrawn. 
		/// </summary>
		/// <param name="pe">Additional paint information supplied by the Paint event.</param>
		protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
		{
			// Drawing is skipped with no owner or while the owner is updating; the background is
			// still left to base.OnPaint. When OptimizedDoubleBuffer is off, the element tree is
			// asked to buffer the drawing itself.
			if ( null != this.ControlUIElement && null != this.owner && !this.owner.IsUpdating )
				this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle,
					!this.GetStyle( System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer )
					, this.owner.AlphaBlendMode );

			base.OnPaint( pe );
		}

		#endregion	// OnPaint

		#region OnKeyDown

		/// <summary>
		/// Called when the key is pressed down.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			// Handlers of the public KeyDown event run first and can stop element processing by
			// setting Handled.
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.KeyDown, e );
		}

		#endregion OnKeyDown

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of the subobject has been changed.
		/// </summary>
		/// <param name="propChange"><see cref="PropChangeInfo"/> for the notification.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		#endregion	// OnSubObjectPropChanged

		#region OnThemeChanged

		/// <summary>
		/// The theme event can be raised off the UI thread, so it is marshalled back. Invoke can
		/// throw if the control was disposed meanwhile, and that is swallowed.
		/// </summary>
		private void OnThemeChanged( object sender, System.EventArgs e )
		{
			// If the system theme has been changed i.e. from aqua to default and the control is being
			// disposed then it can run into disposed control error message. Use try-catch but really
			// it should be getting called from UI thread.
			// 
			if ( this.InvokeRequired )
			{
				try { this.Invoke( new EventHandler( this.OnThemeChanged ) ); }
				catch { }

				return;
			}

			// Turn off the double buffering because the UI elements maitain their own double buffer.
			// 
			this.VerifyDoubleBufferState(  );
		}

		#endregion // OnThemeChanged

		#region UseDoubleBuffer

		private bool UseDoubleBuffer
		{
			get
			{
				// Take into account alpha blending.
				// 
				if ( null == this.owner )
					return true;

				// A transparent back color counts only when its alpha is below 255 and the
				// SupportsTransparentBackColor style is on.
				return UltraControlBase.ShouldUseDoubleBuffer( this.owner.UseOsThemesResolved,
					this.owner.AlphaBlendMode, 
					this.BackColor.A < 255 && this.GetStyle( ControlStyles.SupportsTransparentBackColor ) );
			}
		}

		#endregion // UseDoubleBuffer

		#region VerifyDoubleBufferState

		/// <summary>
		/// Before the handle exists the styles are left alone; OnCreateControl calls this again
		/// once it is created.
		/// </summary>
		private void VerifyDoubleBufferState( )
		{
			if ( this.IsDisposed || this.Disposing || ! this.Created )
				return;

			bool useDoubleBuffer = this.UseDoubleBuffer;
			// Styles are changed only when they differ, which avoids needless style updates.
			if ( useDoubleBuffer != this.GetStyle( ControlStyles.OptimizedDoubleBuffer ) )
				this.SetStyle( ControlStyles.OptimizedDoubleBuffer, useDoubleBuffer );

			// Only set the opaque style if the back color is not transparent. No point in us maintaining
			// our own double buffer if the back color is transparent because the parent control will
			// take care of painting.
			// 
			bool opaque = this.BackColor.A == 255 || ! this.GetStyle( ControlStyles.SupportsTransparentBackColor );
			// Example: a back color with alpha 128 and SupportsTransparentBackColor on gives
			// opaque false, so the parent paints behind the control.
			if ( opaque != this.GetStyle( ControlStyles.Opaque ) )
				this.SetStyle( ControlStyles.Opaque, opaque );
		}

		#endregion // VerifyDoubleBufferState

		#region OnCreateControl

		/// <summary>
		/// Overridden. Called in response to the underlying control being created.
		/// </summary>
		protected override void OnCreateControl( )
		{
			base.OnCreateControl( );

			// Take into account alpha blending.
			// 
			this.VerifyDoubleBufferState( );
		}

		#endregion // OnCreateControl

		#region Dispose
		
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="Control"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Removing a new delegate works because delegate equality compares target and
				// method, so this matches the one added in the constructor.
				Infragistics.Win.XPThemes.ThemeChanged -= new System.EventHandler( this.OnThemeChanged );

				AnimatedImageManager.AnimationResumed -= new EventHandler( this.OnAnimationResumed );
			}

			// Base disposal runs last, after the static handlers are gone, so neither event can
			// reach a disposed control.
			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region Events

		#region OnClick

		/// <summary>
		/// Called when the control is clicked.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnClick( EventArgs e )
		{
			// In all the input and state overrides below, the element tree sees the event before
			// the base method raises the public event.
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.Click, e );

			base.OnClick( e );
		}

		#endregion // OnClick

		#region OnDoubleClick

		/// <summary>
		/// Overridden. Called when the control is double clicked.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnDoubleClick( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.DoubleClick, e );

			base.OnDoubleClick( e );
		}

		#endregion // OnDoubleClick

		#region OnFontChanged

		/// <summary>
		/// Called when the font of the control has been changed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnFontChanged( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.FontChanged, e );

			base.OnFontChanged( e );
		}

		#endregion // OnFontChanged

		#region OnGotFocus

		/// <summary>
		/// Called when the control has received focus either directly or indirectly due to its child controls or elements received the focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnGotFocus( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.GotFocus, e );

			base.OnGotFocus( e );
		}

		#endregion // OnGotFocus

		#region OnLostFocus

		/// <summary>
		/// Called when the control has lost directly or indirectly as a result of its child control or elements that received or lost focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnLostFocus( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.LostFocus, e );

			base.OnLostFocus( e );
		}

		#endregion // OnLostFocus

		#region OnMouseDown

		/// <summary>
		/// Called when mouse button is pressed down.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseDown, e );

			base.OnMouseDown( e );
		}

		#endregion // OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Called when mouse pointer moves into the boundaries of the control.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseEnter( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseEnter, e );

			base.OnMouseEnter( e );
		}

		#endregion OnMouseEnter

		#region OnMouseHover

		/// <summary>
		/// Called when the mouse hovers over the boundaries of the control.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseHover( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseHover, e );

			base.OnMouseHover( e );
		}

		#endregion OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse pointer moves out from the boundaries of the control.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseLeave( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseLeave, e );

			base.OnMouseLeave( e );
		}

		#endregion OnMouseLeave

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse pointer is moved over the boundaries of the control.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseMove, e );

			base.OnMouseMove( e );
		}

		#endregion // OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse button is released.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.MouseUp, e );

			base.OnMouseUp( e );
		}

		#endregion OnMouseUp

		#region OnParentChanged

		/// <summary>
		/// Overridden. Called when the parent of the control is changed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnParentChanged( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.ParentChanged, e );

			base.OnParentChanged( e );
		}

		#endregion OnParentChanged

		#region OnResize

		/// <summary>
		/// Overridden. Called when the control is resized.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnResize( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.Resize, e );

			base.OnResize( e );
		}

		#endregion // OnResize

		#region OnVisibleChanged

		/// <summary>
		/// Called when the visibility of the control is changed
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnVisibleChanged( EventArgs e )
		{
			Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.VisibleChanged, e );

			base.OnVisibleChanged( e );
		}

		#endregion // OnVisibleChanged

		#endregion Events

		#region AnimationResumed

		private void OnAnimationResumed( object sender, EventArgs e )
		{
			if ( this.InvokeRequired )
			{
				// Same marshalling as OnThemeChanged; failures such as a disposed control are
				// ignored.
				try { this.Invoke( new EventHandler( this.OnAnimationResumed ) ); }
				catch { }

				return;
			}

			// Elements are dirtied so that animated images redraw; the flag passed is whether a
			// handle exists.
			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( this.IsHandleCreated );

			// Derived classes get their hook only on the UI thread, after the elements have been
			// dirtied.
			this.OnAnimationResumed( );
		}

		/// <summary>
		/// This is called when the <see cref="AnimatedImageManager.AnimationResumed"/> event is fired.
		/// </summary>
		protected virtual void OnAnimationResumed( )
		{
		}

		#endregion // AnimationResumed

		#endregion	// Base Class Overrides
		
		#region IUltraControlElement interface implementation

		// For our Ultra controls we use UIElement in the grid.
		//
		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		#endregion // IUltraControlElement interface implementation

		#region IControlElementEventProcessor Implementation

		List<WeakReference> IControlElementEventProcessor.ControlUIElements
		{
			get
			{
				if ( null == this.eventProcessorControlElements )
					this.eventProcessorControlElements = new List<WeakReference>( );

				return this.eventProcessorControlElements;
			}
		}

		bool IControlElementEventProcessor.HasControlUIElements
		{
			get
			{
				// Checked without creating the list, so reading this never allocates.
				return null != this.eventProcessorControlElements && this.eventProcessorControlElements.Count > 0;
			}
		}

		#endregion // IControlElementEventProcessor Implementation
	}

	#endregion	// ManagedContainerControlBase
	
	#region UltraLicenseAttribute

	/// <summary>
	/// Requires a license to license a consuming control.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		#region Member Variables

		private static UltraProductInfoBase [] products;
		#endregion //Member Variables

		#region Constructor
		internal UltraLicenseAttribute( string componentName) : base( componentName )
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

			#region GetLicensedWithProducts
		public override UltraProductInfoBase [] GetLicensedWithProducts ()
		{
			return UltraLicenseAttribute.products;
		}
			#endregion //GetLicensedWithProducts
		#endregion //Base Class Overrides

        #region Static Constructor

        static UltraLicenseAttribute()
        {
            // Computed once per AppDomain and shared by every instance of this attribute.
            UltraLicenseAttribute.products = new Infragistics.Shared.UltraProductInfoBase[]{ new UnlicensedProductInfo("Ultimate UI for Windows Forms") };
        }

        #endregion //Static Constructor
	}
	#endregion //UltraLicenseAttribute
}
