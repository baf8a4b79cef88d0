using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolTip;


namespace Infragistics.Win.UltraWinScrollBar
{
	#region UltraScrollBarControlUIElement

	/// <summary>
	/// Control level element for <see cref="UltraScrollBar"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This is a <b>ControlUIElement</b> which enables it to manage its portion
	/// of the <see cref="UIElement"/> tree, and given the input from mouse and keyboard enable interactivity.
	/// It provides main functional ties into the Control.</p>
	/// <p class="body">Hierarchy:  <see cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>, then <see cref="ScrollBarUIElement"/>,  <see cref="ScrollTrackUIElement"/>, and last  <see cref="ScrollThumbUIElement"/> or one of the scroll track elements: <see cref="ScrollTrackSubAreaUIElement"/>.</p>
	/// <seealso cref="ScrollThumbUIElement"/>
	/// <seealso cref="ScrollTrackSubAreaUIElement"/>
	/// <seealso cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>
	/// <seealso cref="ScrollBarUIElement"/>
	/// <seealso cref="UltraWinScrollBar.UltraScrollBarControlUIElement"/>
	/// </remarks>
	public class UltraScrollBarControlUIElement : ControlUIElementBase
	{
		#region Private Vars

		private ScrollBarUIElement scrollBarUIElement;

		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">The owning control</param>
		public UltraScrollBarControlUIElement( UltraScrollBar owner ) : base( owner, owner )
		{
		}
		#endregion Constructor

		#region Base Class Overrides

		#region PositionChildElements

		/// <summary>
		/// Positions any child elements that this element may have.  This method will be called when
		/// the sizing metrics change or the position of the element changes. Derived classes should override
		/// this to provide positioning logic that is specific to a derived UIElement
		/// </summary>
		protected override void PositionChildElements()
		{
			// There is always exactly one child scroll bar element. It is recreated only when it
			// is missing or disposed, and it fills this element's whole rect.
			this.ChildElements.Clear();

			if ( this.scrollBarUIElement == null || this.scrollBarUIElement.Disposed )
			{
				this.scrollBarUIElement = new ScrollBarUIElement( this, this.UltraScrollBar.ScrollBarInfo );
			}

			this.scrollBarUIElement.Rect = this.Rect;

			this.ChildElements.Add( this.scrollBarUIElement );
		}

		#endregion PositionChildElements

		#region KeyActionMappings

		/// <summary>
		/// Returns the mappings associated with this element that 
		/// determines what keys perform which actions.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.UltraScrollBar.KeyActionMappings;
			}
		}

		#endregion KeyActionMappings

		#region CurrentState

		/// <summary>
		/// Returns the current state bitflag.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
                // The control's state flags are widened to long for the base key-mapping match.
                return (long)this.UltraScrollBar.CurrentState;
			}
		}

		#endregion CurrentState

		#region PerformKeyAction

		/// <summary>
		/// Perform keyboard based action
		/// </summary>
		/// <param name="actionCode">The specified action (e.g. SelectPrevCell)</param>
		/// <param name="shift">True if code is performed in a shift context with the associated shift state.</param>
		/// <param name="control">True if code is performed in a control context with the associated control state.</param>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			// Pass along to InternalPerformKeyAction.
			//
			return this.UltraScrollBar.InternalPerformKeyAction( (ScrollBarAction)actionCode, shift, control, false );
		}

		#endregion PerformKeyAction

		#region OnPreMouseDown

		/// <summary>
		/// Override to be notified when a Mouse() message with a mouse down is to be processed.  
		/// </summary>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			// Calling Control.Focus() is not what trully determines if the ultrascrollbarcontrol
			// control gets the focus. Applictions can listen to GotFocus/LostFocus/Enter/Leave events
			// and perform some operation when the control receives focus. If the control doesn't
			// actually get focus, the event won't fire and the app's code contract with the UI will
			// be broken. 
			//
			if ( ! this.Control.Focused && this.Control.CanSelect )
			{
				// It's possible that this method gets called
				// after the control has been disposed. Therefore catch exceptions.
				// 
				try
				{
					if (Infragistics.Shared.DisposableObject.HasSamePublicKey(this.Control.GetType()))
						Utilities.FocusControl(this.Control);
					else
						this.Control.Focus();
				}
                catch
                {
                }
			}

			// The base mouse-down processing runs whether or not the focus attempt succeeded or
			// threw.
			return base.OnPreMouseDown( ref msgInfo );
		}

		#endregion OnPreMouseDown

		#endregion Base Class Overrides

		#region Public Properties

		/// <summary>
		/// Retrieves the control associated with this element
		/// </summary>
		public UltraScrollBar UltraScrollBar
		{
			get { return (UltraScrollBar)this.Control; }
		}

		/// <summary>
		/// Returns or sets a value indicating whether the 
		/// control and all its element are rendered in 
		/// right-to-left fashion to support locales using 
		/// right-to-left fonts.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			// Right-to-left always follows the owning control; this element has no setter.
			get { return this.Control.RightToLeft; }
		}

		#endregion Public Properties
	}
	
	#endregion UltraScrollBarControlUIElement
}
