using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win
{
    /// <summary>
	/// EmbeddableUIElementBase base class
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
        /// <summary>
        /// Owner and editor are never null once Initialize has run, because it throws on either;
        /// the mouse helpers still test Owner for null, but most properties below dereference it
        /// directly.
        /// </summary>
        private EmbeddableEditorOwnerBase	owner;
		private EmbeddableEditorBase		editor;
		private object						ownerContext;
		private bool						includeEditElements;
		private bool						reserveSpaceForEditElements;
		private bool						drawOuterBorders;
		private bool						isToolTip;

		/// <summary>
		/// Event backing fields. Each stays null until a handler is added, and the Raise methods
		/// test for null before invoking.
		/// </summary>
		private EmbeddableMouseDownEventHandler elementMouseDownDelegate;
		private EmbeddableMouseEventHandler elementMouseUpDelegate;
		private EmbeddableClickEventHandler elementDoubleClickDelegate;
		/// <summary>
		/// Caches the result of HighestLevelEmbeddableElement. It is set only once a parent exists
		/// and an ancestor was found, so a lookup made before the element is parented is retried
		/// later.
		/// </summary>
		private bool checkedForHighestEditorElement;
		private EmbeddableUIElementBase highestEmbeddableElement;

        /// <summary>
		/// Called from constructor to initialize the class.
		/// </summary>
		/// <param name="parentElement">Parent element.</param>
		/// <param name="owner">Owner associated with this UIElement.</param>
		/// <param name="editor">Editor associated with this UIElement.</param>
		/// <param name="ownerContext">The owner context passed to the appearance resolve methods.</param>
		/// <param name="includeEditElements">True if element should provide button/spin area/etc. for editing value.</param>
		/// <param name="reserveSpaceForEditElements">True if space of edit element should be reserved when in non-edit mode.</param>
		/// <param name="drawOuterBorders">True if element should draw any borders in its rect in UIElement.DrawBorders</param>
		/// <param name="isToolTip">True if in drop down/tooltip area</param>
        protected EmbeddableUIElementBase(
			UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip)
			: base(parentElement)
		{
			// Initialize is virtual and runs from the base constructor, so a subclass override
			// executes before that subclass's own constructor body and field initializers.
			this.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }

		/// <summary>
		/// Passes the OnMouseDown stuff to the owner / editor. Returning false from this will pass the message to the next level, which will eventually go to the control
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <param name="adjustableArea">Adjustable Area flag</param>
		/// <param name="captureMouseForElement">the parent element which wants to capture mouse</param>
		/// <returns>True if the message was handled.</returns>
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
            // Starts with EatMessage and NotifyParentElement both false, so unless a handler sets
            // them the message is reported as not handled and the parent is not notified.
            EmbeddableMouseDownEventArgs args = new EmbeddableMouseDownEventArgs( this, false, e, false, false );
			return this.OnMouseDown( args, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Internal version of this method
		/// </summary>
		/// <param name="e">Mouse down event arguments</param>
		/// <param name="adjustableArea">Adjustable Area flag</param>
		/// <param name="captureMouseForElement">the parent element which wants to capture mouse</param>
		/// <returns>True if the message was handled.</returns>
		internal bool OnMouseDown( EmbeddableMouseDownEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
			// Designer support
			// check and ignore this feature if the editor's owner
			// control is in design mode or owner is disabled
			//
			bool ownerIsDisabled = this.Owner != null && !this.Owner.IsEnabled( this.OwnerContext );
			// A disabled owner or a designer surface skips the editor notification entirely and
			// falls back to standard element handling.
			bool inDesignMode = this.Owner != null && this.Owner.DesignMode;

			// In these cases no MouseDown event is raised, so handlers never see clicks made at
			// design time or on a disabled owner.
			if ( ownerIsDisabled || inDesignMode )
				return base.OnMouseDown( e.MouseArgs, adjustableArea, ref captureMouseForElement );

			//let the editor raise the event
			this.RaiseMouseDownEvent( e	);
			
			//don't let the element raise it now since this will be handled 
			//by the editor in OnEditorMouseDown()
			if ( e.NotifyParentElement == true)
				return base.OnMouseDown( e.MouseArgs, adjustableArea, ref captureMouseForElement );

			// Returning false lets the press continue to the next level and eventually to the
			// control; a handler sets EatMessage to stop it there.
			return e.EatMessage;
        }

        /// <summary>
		/// Called when the mouse has been released while over the element
		/// </summary>
		/// <param name="e">Event arguments</param>
        protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// raise the event
			this.RaiseMouseUpEvent( this, e, false );

			// The mouse-up is always passed on to the base after raising, whatever the handlers
			// did, because mouse-up has no eat flag.
			return base.OnMouseUp( e );
        }

        /// <summary>
		/// Called when this element has been double clicked
		/// </summary>
        protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// raise the event
			this.RaiseDoubleClickEvent( this, false );
		}

		// Added similar methods as in ValueListItemUIElement.
		// 
		#region MergeDisplayStyleAppearance LEGACY

		/// <summary>
		/// Merges the appearance of the owner's display style into the specified appearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected void MergeDisplayStyleAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Throws if Owner is null, since there is no null check here.
			EmbeddableElementDisplayStyle displayStyle = this.Owner.GetDisplayStyle( this.OwnerContext );
			EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appearance, ref requestedProps, this );
		}

		#endregion // MergeDisplayStyleAppearance LEGACY
		
		#region DrawAsActive LEGACY

		/// <summary>
		/// Returns true if the element should draw as active (e.g. checked check box)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool DrawAsActive( )
		{
			return this.DrawAsActive( UIElementButtonStyle.Default );
		}

		/// <summary>
		/// Returns true if the element should draw as active (e.g. checked check box)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool DrawAsActive( UIElementButtonStyle buttonStyle )
		{
			// The parameterless overload forwards UIElementButtonStyle.Default.
			return UltraWinEditors.Utilities.DrawAsActive( this, buttonStyle );
		}

		#endregion // DrawAsActive LEGACY

        /// <summary>
		/// Initializes the internal data.
		/// </summary>
		/// <param name="owner">Owner associated with this UIElement.</param>
		/// <param name="editor">Editor associated with this UIElement.</param>
		/// <param name="ownerContext">The owner context passed to the appearance resolve methods.</param>
		/// <param name="includeEditElements">True if element should provide button/spin area/etc. for editing value.</param>
		/// <param name="reserveSpaceForEditElements">True if space of edit element should be reserved when in non-edit mode.</param>
		/// <param name="drawOuterBorders">True if element should draw any borders in its rect in UIElement.DrawBorders</param>
		/// <param name="isToolTip">True if in drop down/tooltip area</param>
		public virtual void Initialize(
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip)
		{
			// Both checks run before any field is assigned, so a failed call leaves the previous
			// values unchanged.
			if ( owner == null )
				throw new ArgumentNullException( "owner" );

			if ( null == editor )
				throw new ArgumentNullException( "editor" );

			// Changed to be consistant with being able to pass in proper properties
			// from a grid cell or an editor element
			this.owner						= owner;
			this.editor						= editor;
			this.ownerContext				= ownerContext;
			this.includeEditElements		= includeEditElements;
			this.reserveSpaceForEditElements= reserveSpaceForEditElements;
			this.drawOuterBorders			= drawOuterBorders;
			this.isToolTip					= isToolTip;
		}

        /// <summary>
		/// Called when the mouse down event is to be raised
		/// </summary>
		/// <param name="sender">The object raising the event (may be the element itself or a child)</param>
		/// <param name="mouseArgs">Event arguments for the mouse events</param>
		/// <param name="isButton">Indicates whether the event is the result of a button being clicked</param>
		/// <returns>Returns the EatMessage value of the EmbeddableMouseEventArgs, if it's true then no other method handling of the mouse down needs to be done</returns>
		public bool RaiseMouseDownEvent( UIElement								sender, 
										 System.Windows.Forms.MouseEventArgs	mouseArgs, 
										 bool									isButton )
		{
			// Notify the editor that the mouse down was raised on the element
			// Note that this notification in encapsulated in the method so that 
			// subclasses don't have to write all the code for RaiseMouseXXX methods
			EmbeddableMouseDownEventArgs mouseDownArgs = new EmbeddableMouseDownEventArgs( this, isButton, mouseArgs, false );
			// The owner is notified before public handlers run, so the owner sees EatMessage as
			// false and a handler's value is what gets returned.
			if ( null != this.Owner )
				this.Owner.OnEditorMouseDown( this, mouseDownArgs );
			
			// now raise the public event
			if ( null != this.elementMouseDownDelegate )
				this.elementMouseDownDelegate( sender, mouseDownArgs );

			// The args are created inside this method, so EatMessage here reflects only what the
			// owner or the handlers set.
			return mouseDownArgs.EatMessage;
		}


		/// <summary>
		/// Called when the mouse down event is to be raised
		/// </summary>
		/// <param name="e">Event arguments for the mouse down event</param>
		public void RaiseMouseDownEvent( EmbeddableMouseDownEventArgs e )
		{
			// Notify the editor that the mouse down was raised on the element
			// Note that this notification in encapsulated in the method so that 
			// subclasses don't have to write all the code for RaiseMouseXXX methods
			if ( null != this.Owner )
				this.Owner.OnEditorMouseDown( this, e );
			
			// now raise the public event
			if ( null != this.elementMouseDownDelegate )
				this.elementMouseDownDelegate( e.EmbeddableElement, e );

		}


		/// <summary>
		/// Called when the mouse up event is to be raised
		/// </summary>
		/// <param name="sender">The object raising the event (may be the element itself or a child)</param>
		/// <param name="mouseArgs">Event arguments for the mouse events</param>
		/// <param name="isButton">Indicates whether the event is the result of a button being clicked</param>
		public void RaiseMouseUpEvent( UIElement						sender, 
									   System.Windows.Forms.MouseEventArgs	mouseArgs, 
									   bool							isButton )
		{
			// Notify the editor that the mouse up was raised on the element
			// Note that this notification in encapsulated in the method so that 
			// subclasses don't have to write all the code for RaiseMouseXXX methods
			if ( null != this.Owner )
				this.Owner.OnEditorMouseUp( this, new EmbeddableMouseEventArgs( this, isButton, mouseArgs ) );			
			
			// now raise the public event
			if ( null != this.elementMouseUpDelegate )
				this.elementMouseUpDelegate( sender, new EmbeddableMouseEventArgs( this, isButton, mouseArgs ) );
		}

        /// <summary>
		/// Called when the double click event is to be raised
		/// </summary>
		/// <param name="sender">The object raising the event (may be the element itself or a child)</param>
		/// <param name="isButton">Indicates whether the event is the result of a button being double clicked</param>
		public void RaiseDoubleClickEvent( UIElement sender, bool isButton )
		{
			// Notify the editor that the mouse button was clicked
			// Note that this notification in encapsulated in the method so that 
			// subclasses don't have to write all the code for RaiseMouseXXX methods
			if ( null != this.Owner )
				this.Owner.OnEditorDoubleClick( this, new EmbeddableClickEventArgs( this, isButton ) );			
			
			// Owner and public handlers each receive a separate args instance, so a change made by
			// one is not seen by the other. RaiseMouseUpEvent behaves the same way.
			if ( null != this.elementDoubleClickDelegate )
				this.elementDoubleClickDelegate( sender, new EmbeddableClickEventArgs( this, isButton ) );
		}

        /// <summary>
        /// Returns the owner
        /// </summary>
        public EmbeddableEditorOwnerBase Owner
        {
            get
            {
                return this.owner;
            }
		}

		/// <summary>
		/// Returns the editor of the element
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.editor;
			}
		}
		
		/// <summary>
		/// Returns the owner context
		/// </summary>
        public object OwnerContext
        {
            get
            {
                return this.ownerContext;
            }
        }

		/// <summary>
		/// Returns whether this element should provide options for editing the item's value (like/button/spell area/etc.).
		/// </summary>
        /// <seealso cref="ReserveSpaceForEditElements"/>
		public bool IncludeEditElements
		{
			get
			{
				return this.includeEditElements;
			}
		}

		/// <summary>
		/// Returns whether to reserve space for edit elements in non-edit mode (even though we are not drawing them)
		/// </summary>
		/// <seealso cref="IncludeEditElements"/>
		public bool ReserveSpaceForEditElements
		{
			get
			{
				return this.reserveSpaceForEditElements;
			}
		}

		/// <summary>
		/// Returns whether this element is responsible for drawing its outer borders in the region defined by its rectangle
		/// </summary>
		public bool DrawOuterBorders
		{
			get
			{
				return this.drawOuterBorders;
			}
		}

		/// <summary>
		/// Returns whether this element is being drawn in a drop down / tooltip context
		/// </summary>
		public bool IsToolTip
		{
			get
			{
				return this.isToolTip;
			}
		}

		/// <summary>
		/// Returns whether this item should draw as the hot tracking item based on the mouse's location.
		/// </summary>
		public bool IsHotTracking
		{
			get
			{
				// Throws if Owner is null. Hot tracking needs both the owner setting and a live
				// cursor hit test.
				return this.Owner.IsHotTrackingEnabled( this.OwnerContext ) && this.IsMouseOverElement;
			}
		}

		/// <summary>
		/// Returns true if the mouse is over this element
		/// </summary>
		public bool IsMouseOverElement
		{
			get
			{
				Control control = this.Owner.GetControl( this.OwnerContext );

				// Returns false while the control has no handle or is disposed, because
				// PointToClient needs a live window handle.
				if ( control == null || !control.IsHandleCreated || control.IsDisposed )
					return false;

				// Uses the current cursor position rather than the point of any event, so the
				// result can change between calls within one message.
				Point p = Cursor.Position;
				p = control.PointToClient( p );

				// Rect is compared in client coordinates of the owner control.
				return this.Rect.Contains( p );
			}
		}

		/// <summary>
		/// Returns true if the element displays the entire value of its underlying value. This can return false if a truncation occurred.
		/// </summary>
		public virtual bool IsDataFullyVisible 
		{
			get
			{
				// The default is true; subclasses override it when text can be truncated.
				return true;
			}
		}

        /// <summary>
        ///  Returns true if the editor is in edit mode for the value
        /// </summary>
		/// <seealso cref="Infragistics.Win.EmbeddableEditorBase.IsInEditMode"/>
		/// <seealso cref="Infragistics.Win.EmbeddableEditorBase.ElementBeingEdited"/>
        public virtual bool IsInEditMode
        {
            get
            {
				// Edit mode on the shared editor alone is not enough, because one editor can serve
				// many elements; only the element being edited counts.
				return this.Editor.IsInEditMode				// if the editor is in edit mode..

					// .. and the element is the one being edited
					&& ( this.Editor.ElementBeingEdited == this );
            }
        }

        /// <summary>
		/// Returns true if this item is in EditMode all the time
		/// </summary>
		/// <seealso cref="Infragistics.Win.EmbeddableEditorOwnerBase.IsEditorAlwaysInEditMode(EmbeddableEditorBase)"/>
        public bool IsEditorAlwaysInEditMode
        {
            get
            {
                return this.Owner.IsEditorAlwaysInEditMode( this.Editor );
            }
        }

		/// <summary>
		/// Called when this element has been clicked
		/// </summary>
		protected internal override void OnClick()
		{
			// If the owner handles the click, the base click processing is skipped.
			if ( this.ProcessClick( ) )
				return;

			base.OnClick();
		}



		/// <summary>
		/// Determines whether the specified point would have an immediate mouse action (such as drop down button or spell check button press).
		/// </summary>
		/// <param name="p">Point.</param>
		public virtual bool HasImmediateMouseActionAtPoint( Point p )
		{
			// A hit anywhere inside a button or check box, including its child elements, counts,
			// because GetAncestor walks up from the element that was hit.
			UIElement uiElement = this.ElementFromPoint( p );

			if( uiElement == null )
				return false;

			ButtonUIElementBase button = uiElement.GetAncestor( typeof( ButtonUIElementBase ) ) as ButtonUIElementBase;

			if( button != null )
				return true;

			CheckBoxUIElement checkBox = uiElement.GetAncestor( typeof( CheckBoxUIElement ) ) as CheckBoxUIElement;

			if ( checkBox != null )
				return true;

			return false;
		}

		internal EmbeddableUIElementBase HighestLevelEmbeddableElement
		{
			get
			{
				if ( false == this.checkedForHighestEditorElement )
				{
					EmbeddableUIElementBase elem = null;
					// Looks for an ancestor of the editor's embeddable element type, so nested
					// elements map back to the outermost one the editor created. The result can be
					// null.
					elem = this.GetAncestor ( this.Editor.GetEmbeddableElementType ( ) ) as EmbeddableUIElementBase;
					this.highestEmbeddableElement = elem;
					// A null result is not cached, so the walk repeats on every access until an
					// ancestor exists.
					this.checkedForHighestEditorElement = this.parentElement != null && this.highestEmbeddableElement != null;
				}
				return this.highestEmbeddableElement;
			}
		}

		internal void InitAppearanceInternal( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.InitAppearance( ref appearance, ref requestedProps );
		}

		internal virtual void OnBeforeEnterEditMode()
		{
		}

		

		/// <summary>
		/// Returns whether GDI+ should be used for drawing the element.
		/// </summary>
		internal bool UseGdiPlus
		{
			get
			{
				// Right-to-left layout always uses GDI, whatever the rendering-mode settings say.
				if( this.RightToLeftResolved )
					return false;

				// The order of precedence is the owner setting, then the containing control
				// element's setting, then the global DrawUtility default. Only a non-Default value
				// at a level decides the result.
				TextRenderingMode trm = this.Owner.GetTextRenderingMode( this.OwnerContext );

				// Return from the switch statement if we have a non-Default texr rendering mode
				switch ( trm )
				{
					case TextRenderingMode.GDI:
						return false;

					case TextRenderingMode.GDIPlus:
						return true;
				}

				// Check the ControlUIElementBase...
				ControlUIElementBase containingControlElement = this.ControlElement;
				if ( null != containingControlElement )
				{
					trm = containingControlElement.TextRenderingMode;
					if ( trm != TextRenderingMode.Default )
						return ( trm == TextRenderingMode.GDIPlus );
				}

				// Otherwise use the global setting
				return DrawUtility.UseGDIPlusTextRendering;
			}
		}

        /// <summary>
        /// Returns what the owner's OnEditorClick returns. It returns false when there is no owner,
        /// which lets the base click run.
        /// </summary>
        internal bool ProcessClick()
		{
			if ( null != this.Owner )
			{
				// Use on click eat message heuristic
				bool eatMessage = false;

				System.Windows.Forms.Control owningControl	= this.Owner.GetControl( this.OwnerContext );
				if ( owningControl != null && !owningControl.IsDisposed )
				{
					// Uses the current mouse position, so the hit test follows where the cursor is
					// now, not where the press happened.
					Point		cursorPoint		= owningControl.PointToClient( System.Windows.Forms.Control.MousePosition );
					UIElement	childElement	= this.ElementFromPoint( cursorPoint, UIElementInputType.MouseClick );
					SpinButtonUIElement spinner		= childElement != null ? childElement.GetAncestor( typeof( SpinButtonUIElement ) ) as SpinButtonUIElement : null;
					ButtonUIElementBase buttonUIElementBase	= childElement != null ? childElement.GetAncestor( typeof( ButtonUIElementBase  ) ) as ButtonUIElementBase  : null;
					// A click on a spinner or button is reported to the owner as a button click,
					// and the args get the Button element type.
					eatMessage		= spinner != null || buttonUIElementBase  != null;
				}

				return this.Owner.OnEditorClick( this, new EmbeddableClickEventArgs( this, eatMessage	) );
			}

			return false;
		}

		/// <summary>
		/// Event raised when the mouse is pressed down while over this element
		/// </summary>
		public event EmbeddableMouseDownEventHandler MouseDown
		{
			add
			{
				// Assigning directly when the field is null gives the same result as combining
				// with a null delegate, which is what += does.
				if ( null == this.elementMouseDownDelegate )
					this.elementMouseDownDelegate = value;
				else
					this.elementMouseDownDelegate += value;
			}
			remove
			{
				// Removing a handler that was never added is a no-op; removing the last one sets
				// the field back to null.
				if ( null != this.elementMouseDownDelegate )
					this.elementMouseDownDelegate -= value;
			}
		}

		/// <summary>
		/// Event raised when the mouse is released while over this element
		/// </summary>
		public event EmbeddableMouseEventHandler MouseUp
		{
			add
			{
				if ( null == this.elementMouseUpDelegate )
					this.elementMouseUpDelegate = value;
				else
					this.elementMouseUpDelegate += value;
			}
			remove
			{
				if ( null != this.elementMouseUpDelegate )
					this.elementMouseUpDelegate -= value;
			}
		}

		/// <summary>
		/// Event raised when this element is double clicked
		/// </summary>
		public event EmbeddableClickEventHandler DoubleClick
		{
			add
			{
				if ( null == this.elementDoubleClickDelegate )
					this.elementDoubleClickDelegate = value;
				else
					this.elementDoubleClickDelegate += value;
			}
			remove
			{
				if ( null != this.elementDoubleClickDelegate )
					this.elementDoubleClickDelegate -= value;
			}
		}
    }


	#region EmbeddableClickEventArgs

	/// <summary>
	/// Event arguments for the EmbeddableClickEventArgs event.
	/// </summary>
	/// <seealso cref="EmbeddableClickEventHandler"/>
	public class EmbeddableClickEventArgs: System.EventArgs
	{
		#region Nested Types

		/// <summary>
		/// Enumerator to determine the element type of the EmbeddableElement
		/// </summary>
        public enum EmbeddableElementType
		{
			/// <summary>
			/// Text type element
			/// </summary>
            Text = 0,
			/// <summary>
			/// Button type element
			/// </summary>
            Button = 1,
			/// <summary>
			/// Link type element
			/// </summary>
            Link = 2,
			/// <summary>
			/// No embeddable element was hit
			/// </summary>
            NoEmbeddableUIElement = 3,
			/// <summary>
			/// Check box type element
			/// </summary>
            CheckBox = 4
		}

		#endregion Nested Types

		#region Member variables

		private EmbeddableUIElementBase embeddableElement;
		private bool isButton;
		private EmbeddableElementType elementType;

		#endregion Member variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="embeddableElement">EmbeddableUIElement involved in event</param>
        /// <param name="isButton">Constant indicating whether the event ocurred on a button element of the EmbeddableUIElement</param>
		public EmbeddableClickEventArgs( EmbeddableUIElementBase embeddableElement, bool isButton )
			: this( embeddableElement, isButton ? EmbeddableElementType.Button : EmbeddableElementType.Text)
		{
		}

        /// <summary>
		/// Constructor
		/// </summary>
        /// <param name="embeddableElement">EmbeddableUIElement involved in event</param>
        /// <param name="elementType">Enum indicating the type of element involved in the click</param>
        public EmbeddableClickEventArgs(EmbeddableUIElementBase embeddableElement, EmbeddableElementType elementType)
		{
			this.embeddableElement = embeddableElement;
			this.elementType = elementType;
			// IsButton is derived from elementType, so a Link or Text type reports false.
			this.isButton = EmbeddableElementType.Button == elementType;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
        /// EmbeddableUIElement involved with this event
		/// </summary>
		public EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				return this.embeddableElement;
			}
		}

		/// <summary>
		/// Determines whether the event occurred on a button element of the EmbeddableUIElement
		/// </summary>
		public bool IsButton
		{
			get
			{
				return isButton;
			}
		}

		/// <summary>
		/// The type of element involved in the event
		/// </summary>
        public EmbeddableElementType ElementType
		{
			get
			{
				return this.elementType;
			}
		}

		#endregion Properties
	}

	#endregion

	#region EmbeddableMouseEventArgs

	/// <summary>
	/// Event arguments for the EmbeddableMouseEventArgs event.
	/// </summary>
	/// <seealso cref="EmbeddableMouseEventHandler"/>
    public class EmbeddableMouseEventArgs: EmbeddableClickEventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="embeddableElement">EmbeddableUIElementBase</param>
        /// <param name="isButton">Constant indicating whether the mouse event occurred on a button element of the EmbeddableUIElement</param>
		/// <param name="mouseArgs">Mouse arguments of mouse event</param>
		public EmbeddableMouseEventArgs( EmbeddableUIElementBase embeddableElement, bool isButton, System.Windows.Forms.MouseEventArgs mouseArgs )
			: base( embeddableElement, isButton )
		{
			this.mouseArgs = mouseArgs;
		}

        /// <summary>
		/// Constructor
		/// </summary>
        /// <param name="embeddableElement">EmbeddableUIElementBase</param>
        /// <param name="elementType">Enum indicating the type of element which the mouse event occurred on</param>
        /// <param name="mouseArgs">Mouse arguments of mouse event</param>
        public EmbeddableMouseEventArgs(EmbeddableUIElementBase embeddableElement, EmbeddableElementType elementType, System.Windows.Forms.MouseEventArgs mouseArgs)
			: base(embeddableElement, elementType)
		{
			this.mouseArgs = mouseArgs;
		}

		private System.Windows.Forms.MouseEventArgs mouseArgs;
		/// <summary>
		/// Mouse arguments associated with the mouse event
		/// </summary>
		public System.Windows.Forms.MouseEventArgs MouseArgs
		{
			get
			{
				return this.mouseArgs;
			}
		}
	}

	#endregion

	#region EmbeddableMouseDownEventArgs

	/// <summary>
	/// Event arguments for the EmbeddableMouseDownEventArgs event.
	/// </summary>
	/// <seealso cref="EmbeddableMouseDownEventHandler"/>
	public class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs 
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElementBase</param>
        /// <param name="isButton">Constant indicating whether the mouse event occurred on a button element of the EmbeddableUIElement</param>
		/// <param name="mouseArgs">Mouse arguments of mouse event</param>
		/// <param name="eatMessage">Constant indicating whether to stop processing of the mouse down message or not</param>
		public EmbeddableMouseDownEventArgs( EmbeddableUIElementBase embeddableElement, bool isButton, System.Windows.Forms.MouseEventArgs mouseArgs, bool eatMessage )
			: base( embeddableElement, isButton, mouseArgs )
		{
			// NotifyParentElement defaults to false, so the parent element is not processed unless
			// a handler asks for it.
			this.eatMessage				= eatMessage;
			this.notifyParentElement	= false;
		}
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElementBase</param>
        /// <param name="isButton">Constant indicating whether the mouse event occurred on a button element of the EmbeddableUIElement</param>
		/// <param name="mouseArgs">Mouse arguments of mouse event</param>
		/// <param name="eatMessage">Constant indicating whether to stop processing of the mouse down message or not</param>
		/// <param name="notifyParentElement">Constant indicating whether standard processing should continue in the parent element</param>
		public EmbeddableMouseDownEventArgs( EmbeddableUIElementBase embeddableElement, bool isButton, System.Windows.Forms.MouseEventArgs mouseArgs, bool eatMessage, bool notifyParentElement )
			: base( embeddableElement, isButton, mouseArgs )
		{
			this.eatMessage				= eatMessage;
			this.notifyParentElement	= notifyParentElement;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElementBase</param>
        /// <param name="elementType">Enum indicating the type of element which the mouse event occurred on</param>
		/// <param name="mouseArgs">Mouse arguments of mouse event</param>
        public EmbeddableMouseDownEventArgs(EmbeddableUIElementBase embeddableElement, EmbeddableElementType elementType, System.Windows.Forms.MouseEventArgs mouseArgs)
			: base( embeddableElement, elementType, mouseArgs )
		{
            // The element-type constructor never eats the message or notifies the parent by
            // default.
            this.eatMessage = false;
			this.notifyParentElement = false;
		}

		private bool eatMessage;
		/// <summary>
		/// If eatMessage is true then no other processing will happen within the editor OnMouseDown override or the parent element
		/// </summary>
		public bool EatMessage
		{
			get
			{
				return this.eatMessage;
			}
			set
			{
				this.eatMessage = value;
			}
		}
		
		private bool notifyParentElement;
		/// <summary>
		/// If NotifyParentElement is true then standard processing will continue in the parent element
		/// </summary>
		public bool NotifyParentElement
		{
			get
			{
				return this.notifyParentElement;
			}
			set
			{
				this.notifyParentElement = value;
			}

		}
	}

	#endregion

	#region BeforeExitEditModeEventArgs

	/// <summary>
	/// Event arguments for the BeforeExitEditMode event.
	/// </summary>
	/// <seealso cref="EmbeddableEditorBase"/>
	public class BeforeExitEditModeEventArgs : System.ComponentModel.CancelEventArgs
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="applyChanges">Constant indicating whether the changes made will be applied as exiting edit mode</param>
        public BeforeExitEditModeEventArgs(bool applyChanges)
        {
            this.applyChanges = applyChanges;
		}

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="applyChanges">Constant indicating whether the changes made will be applied as exiting edit mode</param>
        /// <param name="isForcingExit">Constant indicating the exit was instigated by the editor</param> 
        public BeforeExitEditModeEventArgs(bool applyChanges, bool isForcingExit)
            : this(applyChanges)
        {
            this.isForcingExit = isForcingExit;
		}

		/// <summary>
		/// Determines whether the changes made in the edit will be applied upon exiting edit mode
		/// </summary>
		public bool ApplyChanges
		{
			get
			{
				return this.applyChanges;
			}
		}

        /// <summary>
		/// Determines whether the exit from edit mode was instigated by the editor
		/// </summary>
        public bool IsForcingExit
        {
            get
            {
                return this.isForcingExit;
            }
        }

        private bool applyChanges;
        private bool isForcingExit;
	}

	#endregion
}
