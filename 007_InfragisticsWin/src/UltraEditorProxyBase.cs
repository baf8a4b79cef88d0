using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class for embedding editors in non-ultra controls.
	/// </summary>
	/// <remarks>
	/// <p class="body">Base class for embedding editors in non-ultra controls. Override this 
	/// class to create your own, custom editor proxy control. You can embed editors in other controls
	/// in two ways. The first method is to embed directly via the use of the editor's <see cref="EmbeddableEditorBase.GetEmbeddableElement(UIElement,EmbeddableEditorOwnerBase,object,bool,bool,bool,EmbeddableUIElementBase)"/>
	/// method, and is the most complex approach (and not recommended in most cases). The second method is to create custom proxy controls that provide hosting capabilities for the editor.</p>
	/// <p class="body">The <see cref="UltraEditorProxyBase"/> class is the abstract class for implementing the latter approach. The framework itself provides concrete classes that offer implementations of this approach for particular editor types, for example the <see cref="UltraTextBox"/> control provides a hosting implementation for a <see cref="TextBoxEditor"/> instance. For more information on how to implement a <see cref="UltraEditorProxyBase"/> derived class, see <see cref="UltraEditorProxyUIElement"/>.</p>
	/// </remarks>
	public abstract class UltraEditorProxyBase : UltraControlBase
	{
		#region Private Members

		/// <summary>
		/// Created lazily by ControlUIElement and kept for the life of the control.
		/// </summary>
		UltraEditorProxyUIElement mainElement;

		/// <summary>
		/// While true, Focused reports only base.Focused. Focus sets it around base.Focus so focus
		/// changes are judged on the control alone.
		/// </summary>
		private bool useBaseFocused;

		/// <summary>
		/// Guards against re-entry, since exiting edit mode during OnLeave can move focus and raise
		/// OnLeave or OnGotFocus again.
		/// </summary>
		private bool isInOnLeave;

		// True if ExitEditMode failed in OnLeave.
		//
		private bool didExitEditModeFailOnLeave;

		/// <summary>
		/// Set when EnterEditMode fails in OnEnter so the next OnGotFocus does not try again;
		/// OnGotFocus clears it once used.
		/// </summary>
		private bool didEnterEditModeFailOnEnter;

		private const int DefaultControlWidth = 120;

		private const int DefaultControlHeight = 20;

		#endregion Private Members

		#region Abstract Properties

		/// <summary>
		/// Returns the owner of the embedded editor.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public abstract EmbeddableEditorOwnerBase BaseOwner { get; }

		/// <summary>
		/// Returns the embedded editor.
		/// </summary>
		public abstract EmbeddableEditorBase Editor { get; }

		/// <summary>
		/// Returns the editor owner used by this proxy control.
		/// </summary>
		protected internal abstract UltraEditorProxyOwnerBase Owner { get; }

		/// <summary>
		/// Returns the owner context passed to the editor.
		/// </summary>
		protected internal abstract object OwnerContext { get; }

		#endregion Abstract Properties

		#region Constructor
		/// <summary>
		/// Creates an instance of an UltraEditorProxyControl.
		/// </summary>
		public UltraEditorProxyBase( )
		{
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}
		#endregion // Constructor

		#region Base Class Overrides

			#region ControlUIElement

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		internal bool IsFocused
		{
			get
			{
				return base.Focused;
			}
		}

		internal ControlUIElementBase MainElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

		/// <summary>
		/// Runs through BeginInvoke after the focus message is done; the control may have been
		/// disposed or lost focus in between, hence the checks.
		/// </summary>
		private void DelayedInvokeEditorFocus( )
		{
			// Shouldn't happen but just as a precaution, check for Reason for getting focus 
			// and also whether editor has really got the focus or not.
			// 
			if ( this.IsDisposed || this.Disposing || null == this.Editor )
				return;

			if ( ! this.ContainsFocus )
				return;

			if ( ! this.Editor.IsInEditMode )
			{
				// The editor's embeddable element is looked up in the element tree; if there is
				// none yet, nothing happens.
				EmbeddableUIElementBase embeddableElement = 
					this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) )
					as EmbeddableUIElementBase;

				if ( null != embeddableElement )
					this.Editor.EnterEditMode( embeddableElement );
			}
			else if ( this.Editor.CanFocus && ! this.Editor.Focused )
				this.Editor.Focus( );
		}

		/// <summary>
		/// Instantiates a UI element object if it doesn't already exist and returns back a reference to it.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// If we don't already have our child element instantiated then create one now
				//
				if ( this.mainElement == null )
				{
					mainElement = new UltraEditorProxyUIElement( this );
				}

				return this.mainElement;
			}
		}
			#endregion ControlUIElement

			#region DefaultSize

		/// <summary>
		/// Specifies the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size( UltraEditorProxyBase.DefaultControlWidth, UltraEditorProxyBase.DefaultControlHeight );
			}
		}
			#endregion DefaultSize

			#region Focus Methods/Properties

		/// <summary>
		/// Sets focus on the control.
		/// </summary>
		public new bool Focus( )
		{
			// The previous value is saved and restored in finally, so nested calls and exceptions
			// leave the flag as it was.
			bool prevUseBaseFocused = this.useBaseFocused;
			this.useBaseFocused = true;
			
			try
			{
				return base.Focus( );
			}
			finally
			{
				this.useBaseFocused = prevUseBaseFocused;
			}
		}

		/// <summary>
		/// Returns true if the control has focus, either directly or due to one of its child element or control. 
		/// </summary>
		public override bool Focused
		{
			get
			{
				if ( this.useBaseFocused )
					return base.Focused;

				// Besides direct focus, a focused inner text box of an EditorWithText also counts
				// as focused.
				if ( base.Focused )
					return true;

				if ( null != this.Editor && this.Editor is EditorWithText 
					&& ((EditorWithText)this.Editor).TextBox != null 
					&& ((EditorWithText)this.Editor).TextBox.Focused )
					return true;

				return false;
			}
		}

		/// <summary>
		/// Overridden. Called by the framework to set focus on the control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected internal override bool FocusInternal( )
		{
			return this.Focus( );
		}
			#endregion Focus Methods/Properties

			#region IsInputChar

		/// <summary>
		/// Overridden method overridden to return True if Alt Key is not pressed.
		/// </summary>
		/// <param name="charCode">A character.</param>
		/// <returns>True if Alt Key is not pressed. Otherwise returns false.</returns>	
		protected override bool IsInputChar( char charCode )
		{
			// Don't handle alt+char key.
			// 
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			// Every other character, control characters included, counts as input for this
			// control.
			return true;
		}
			#endregion IsInputChar

			#region Events

				#region OnEnabledChanged

		/// <summary>Method of the Control class that will cause the existing Backcolor to be updated</summary>
		protected override void OnEnabledChanged( EventArgs e )
		{
			base.OnEnabledChanged( e );

			// Elements are dirtied so that colors and state reflect the new enabled value.
			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( );
		}

				#endregion OnEnabledChanged

				#region OnEnter

		/// <summary>
		/// Called when the control has received the input focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnEnter( EventArgs e )
		{
			base.OnEnter( e );

			// Reading ControlUIElement creates the element, so this check is always true here.
			if ( null != this.ControlUIElement )
			{
				// At and at after the OnEnter time, the framework will calculate the Focused state
				// as false and then later, update it to true during visual styling update. Sometimes
				// this is very visible such as when we show certain drop down elements when the
				// control is focused. To fix the issue, we'll have to do a dummy verify of the child
				// elements so the Focus status gets calculated and applied to the elements.
				//
				this.ControlUIElement.VerifyChildElements( true );

				// Enter the edit mode when we get the focus.
				//
				if( null != this.Editor && !this.Editor.IsInEditMode && !this.Editor.IsEnteringEditMode )
				{
					EmbeddableUIElementBase embeddableElement = 
						this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) )
						as EmbeddableUIElementBase;

					// With no embeddable element the failure flag keeps its previous value.
					if ( null != embeddableElement )

						// Remember whether entering the edit mode failed so that OnGotFocus
						// doesn't attempt it again.
						// 
						this.didEnterEditModeFailOnEnter = ! this.Editor.EnterEditMode( embeddableElement );
				}
				else
				{
					// Reached when the editor is missing or already in or entering edit mode; a
					// later OnGotFocus may then enter edit mode.
					this.didEnterEditModeFailOnEnter = false;
				}
			}
		}

				#endregion	// OnEnter

				#region OnGotFocus

		/// <summary>
		/// Called when the control has received the input focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnGotFocus( EventArgs e )
				{
			// Don't reposition if we are in OnLeave.
			//
			if( this.isInOnLeave )
				return;

			// With no editor, base.OnGotFocus is not called, so the GotFocus event is not raised.
			if ( null == this.Editor )
				return;

			// Don't do anything when we get focus when we are either entering into the edit
			// mode or exiting the edit mode.
			//
			if ( this.Editor.IsEnteringEditMode || this.Editor.IsExitingEditMode )
				return;

			// Only enter the edit mode if edit mode didn't fail in OnEnter. We need to do this
			// because otherwise it manifests into focus bugs.
			// 
			if ( this.didEnterEditModeFailOnEnter )
			{
				// Reset the didEnterEditModeFailOnEnter to false.
				// 
				this.didEnterEditModeFailOnEnter = false;
			}
			else
			{
			// The editor was checked above, so the null test here always passes.
			if ( null != this.Editor && ! this.Editor.IsInEditMode )
			{
				// In case the control is not in edit mode then enter the edit mode.
				//
				if ( null != this.ControlUIElement )
				{
					this.ControlUIElement.VerifyChildElements( true );

					EmbeddableUIElementBase embeddableElement = 
						this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) 
						as EmbeddableUIElementBase;

					// If we fail to enter edit mode then return.
					// 
					if ( null != embeddableElement && ! this.Editor.EnterEditMode( embeddableElement ) )
						return;

					// Give the editor the focus, and exit the edit mode if the editor could not take the focus.
					//
					if ( this.Editor.CanFocus && ! this.Editor.Focused )
					{
						this.Editor.Focus( );

						if ( ! this.Editor.Focused )
							this.Editor.ExitEditMode( false, true );
					}
				}
			}
			else if ( null != this.Editor && this.Editor.CanFocus && ! this.Editor.Focused )
			{
				// In case the editor is in edit mode but doesn't have the focus inside of it,
				// then give the editor focus. 
				//
				this.Editor.Focus( );
			}

				// If Focused is true, in which case we are no longer processing the
				// focus message, then delay settings focus to the editor if necessary.
				// 
				if ( this.Editor is EditorWithText && this.IsFocused && ! this.useBaseFocused )
					this.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.DelayedInvokeEditorFocus ) );
			}

			base.OnGotFocus( e );
		}

				#endregion OnGotFocus

				#region OnKeyDown

		/// <summary>
		/// Called when a key is pressed while the control has the focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			// If the key pressed is input key then raise the KeyDown event.
			//
			if ( null != this.Editor )
			{
				// Only keys the editor treats as input reach the owner. This relies on Owner being
				// non-null whenever Editor is.
				if ( this.Editor.IsInputKey( e.KeyData ) )
					this.Owner.RaiseKeyDown( e );
			}
		}

				#endregion OnKeyDown

				#region OnKeyPress

		/// <summary>
		/// Called when a character input key is pressed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );

			if ( e.Handled )
				return;

			// Unlike KeyDown and KeyUp, every unhandled key press is sent to the owner, whether or
			// not there is an editor.
			this.Owner.RaiseKeyPress( e );
		}

				#endregion OnKeyPress

				#region OnKeyUp

		/// <summary>
		/// Called when a key is released.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp( e );

			if ( e.Handled )
				return;

			// If the key pressed is an input key then raise the KeyUp event.
			//
			if ( null != this.Editor )
			{
				if ( this.Editor.IsInputKey( e.KeyData ) )
					this.Owner.RaiseKeyUp( e );
			}
		}

				#endregion	// OnKeyUp

				#region OnLeave

		/// <summary>
		/// Called when the control has lost the input focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnLeave( EventArgs e )
		{
			if ( this.isInOnLeave )
				return;

			try
			{
				this.isInOnLeave = true;

				// Editors the owner keeps always in edit mode are never exited on leave.
				if ( null != this.Editor && this.Editor.IsInEditMode && ! this.Owner.IsEditorAlwaysInEditMode( this.Editor ) )
				{
					// Attempt to exit edit mode.
					// 
					this.didExitEditModeFailOnLeave = ! this.Editor.ExitEditMode( false, true );

					// On failure base.OnLeave is skipped, so Leave is not raised, and the flag
					// makes OnValidating cancel. The finally block still clears the re-entry
					// guard.
					if ( this.didExitEditModeFailOnLeave )
						return;
				}
				else
				{
					this.didExitEditModeFailOnLeave = false;
				}

				if ( null != this.ControlUIElement )
					// We don't want any animated picture transitions on controls to hang around after controls
					// have lost focus. Pass true for the part parameter in DirtyChildElements to achieve that.
					// 
					this.ControlUIElement.DirtyChildElements( true );

				base.OnLeave( e );
			}
			finally
			{
				this.isInOnLeave = false;
			}
		}

				#endregion	// OnLeave

				#region OnValidating

		/// <summary>
		/// Called when the underlying control is performing validation.
		/// </summary>
		/// <param name="e">Event Arguments.</param>
		protected override void OnValidating( System.ComponentModel.CancelEventArgs e )
		{
			// Cancelling keeps focus on this control while the editor refuses to leave edit mode;
			// base.OnValidating and the Validating event are skipped.
			if ( this.didExitEditModeFailOnLeave )
			{
				e.Cancel = true;
				return;
			}

			base.OnValidating( e );

			if ( e.Cancel )
				return;

			if ( null != this.Editor )
			{
				// Exit the edit mode if still in editmode.
				//
				if ( this.Editor.IsInEditMode )
					e.Cancel = ! this.Editor.ExitEditMode( false, true );
			}
		}

				#endregion OnValidating

			#endregion Events

		#endregion Base Class Overrides
	}

	/// <summary>
	/// UI Element for the <see cref="UltraEditorProxyBase"/> controls.
	/// </summary>
	public class UltraEditorProxyUIElement : ControlUIElementBase
	{
		#region Member Variables

		/// <summary>
		/// The embeddable element created during the last positioning of the child elements.
		/// </summary>
		protected EmbeddableUIElementBase lastElement;

		#endregion // Member Variables

		#region CONSTRUCTOR

		/// <summary>
		/// UltraEditorProxyUIElement constructor
		/// </summary>
		/// <param name="editorProxy">The <see cref="UltraEditorProxyBase"/> to be associated with the current MainUIElement</param>
		public UltraEditorProxyUIElement( UltraEditorProxyBase editorProxy ) : base( editorProxy, editorProxy )
		{
		}
			#endregion // CONSTRUCTOR

		#region PROPERTIES
			#region Private/Internal Properties -
		
				#region EditorProxy 
		private UltraEditorProxyBase EditorProxy 
		{
			get
			{
				// The constructor passes the proxy as the control, so this cast holds for elements
				// built by the proxy.
				return (UltraEditorProxyBase) this.Control;
			}
		}
				#endregion //EditorProxy 

			#endregion //Private/Internal Properties 

				
		#endregion // PROPERTIES

		#region Protected/Internal Methods

			#region QueryEditElements

		/// <summary>
		/// This method is called to determine if the editor element should contain the spin buttons
		/// and/or its drop button.
		/// </summary>
		/// <param name="includeEditElements">A flag which the method will set to true if the editor
		/// element should contain any of the edit elements. </param>
		/// <param name="reserveSpaceForEditElements">A flag which the method will set to true if 
		/// space should be reserved for any of the edit elements.</param>
		/// <remarks>
		/// <p class="note"><b>Note: </b>Spin buttons and the drop buttons are not yet supported in 
		/// this release.</p>
		/// </remarks>
		protected virtual void QueryEditElements( 
			out bool includeEditElements,
			out bool reserveSpaceForEditElements )
		{
			// Default asks for edit elements and their reserved space; derived elements can
			// override either.
			includeEditElements = reserveSpaceForEditElements = true;
		}
			#endregion QueryEditElements

			#region OnMouseEnter

		/// <summary>
		/// Called when mouse enters into the boundaries of this element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter( );

			// The owner can suppress redrawing on hover changes for this context.
			if ( this.EditorProxy.Owner.SuppressEnterLeaveInvalidation( this.EditorProxy.OwnerContext ) == false )
				this.DirtyChildElements( );
		}
			#endregion OnMouseEnter

			#region OnMouseLeave

		/// <summary>
		/// Called when mouse leaves boundaries of this element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave( );

			if ( this.EditorProxy.Owner.SuppressEnterLeaveInvalidation( this.EditorProxy.OwnerContext ) == false )
				this.DirtyChildElements( );
		}
			#endregion OnMouseLeave

		#endregion Protected/Internal Methods

		#region PositionChildElements

		/// <summary>
		/// The element should override this method to provide sizing/positioning of any child elements it contains. This method will be called automatically as necessary. 
		/// </summary>
		protected override void PositionChildElements( )
		{

			// With no editor the old child elements are kept as they are.
			if (this.EditorProxy == null || this.EditorProxy.Editor == null)
				return;
			  

			// Backup old child elements.
			//
			UIElementsCollection oldChildElements = this.childElementsCollection;
			// The collection is shared with the oldChildElements variable, so once cleared it no
			// longer holds the old elements it is named for.
			if ( null != this.childElementsCollection )
				this.childElementsCollection.Clear( );

			// Obtain a reference to the part's embeddable editor's child element.
			//
			bool includeEditElements, reserveSpaceForEditElements;
			// The flags are read on every layout pass, so an override can change them between
			// passes.
			this.QueryEditElements( out includeEditElements, out reserveSpaceForEditElements );

			// Reuse the last embeddable element.
			// 
			EmbeddableUIElementBase editElement = this.EditorProxy.Editor.GetEmbeddableElement( 
				this, this.EditorProxy.Owner, this.EditorProxy.OwnerContext,
				includeEditElements, reserveSpaceForEditElements, false, this.lastElement );

			// Kept so the next layout can pass it back and reuse the same element instead of
			// building a new one.
			this.lastElement = editElement;
			
			// The editor fills the whole area inside the borders.
			editElement.Rect = this.RectInsideBorders;

			// Add the editor's child element.
			//
			this.ChildElements.Add( editElement );

			// Added a new method PositionChildElementsHelper so that we can add more child elements
			// in derived classes.
			//
			this.PositionChildElementsHelper( oldChildElements );
		}
	
			#endregion PositionChildElements

			#region PositionChildElementsHelper

		/// <summary>
		/// This method is called after adding the embeddable element to the ChildElements collection
		/// and is where derived class should add additional child elements.
		/// </summary>
		/// <param name="oldChildElements"></param>
		protected virtual void PositionChildElementsHelper( UIElementsCollection oldChildElements )
		{

		}
			#endregion PositionChildElementsHelper
    } 
}
