#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.Notifications;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Base class for the elements that make up the visual hierarchy of a control.
	/// </summary>
	public partial class UIElement : DisposableObject, Infragistics.Win.UIAutomation.IProvideUIAutomation
	{
		#region UIAutomation Related

		private System.Windows.Automation.Provider.IRawElementProviderFragment uiAutomationProvider = null;

		public virtual bool IsUiaElement
		{
			get
			{
				// A delegating element always counts as a UIA element. Overrides can add more.
				if ( this.IsUiaDelegatingElement )
					return true;

				return false;
			}
		}
		public virtual bool IsUiaDelegatingElement
		{
			get
			{
				return false;
			}
		}
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced )]
		[System.ComponentModel.Browsable( false )]
		public virtual System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
		{
			// No provider is built or returned while the coded-UI automation switch is off.
			get
			{
				if ( false == UltraControlBase.UIAutomationForCodedUITestingEnabled)
					return null;
				
				// It is critical that uiAutomationProvider is null when IsUiaDelegatingElement is false
				// Hence, check if it is a delegating element and then create provider and store it in 
				// uiAutomationProvider in virtual function CreateUIAutomationProvider.
				//
				if ( null == this.uiAutomationProvider )
				{
					// The provider is created lazily and cached. RaiseUIAutomationEvent relies on
					// the field staying null until this getter is first used.
					this.uiAutomationProvider = this.CreateUIAutomationProvider();
				}

				return this.uiAutomationProvider;
			}
		}
		/// <summary>
		/// Derived objects wanting to create custom UIA provider, override this.
		/// </summary>
		protected virtual 
			System.Windows.Automation.Provider.IRawElementProviderFragment 
			CreateUIAutomationProvider()
		{
			// Only delegating elements get a default provider. Others stay null unless a derived
			// type creates one.
			if ( !this.IsUiaDelegatingElement )
				return null;

			return new UIElementDelegateUIAProviderFragment( this ).Provider;
		}
		protected internal void RaiseUIAutomationEvent( Win.UIAutomation.AutomationEventIds automationEventId )
		{
			Control parentControl = this.Control;

			// No events are raised while the control is missing or being torn down.
			if ( null == parentControl || parentControl.IsDisposed || parentControl.Disposing )
				return;

			// If uia provider is not created( virtual property get is never called ) then there is no
			// point raising any AutomationEvent
			//
			if ( null == this.uiAutomationProvider )
				return;

			// We want to wrap AutomationInteropProvider.RaiseAutomationEvent so that we can
			// do some error checking. UltraControlBase provides such a wrapper, so call it.
			//
			if ( parentControl is UltraControlBase )
				((UltraControlBase)parentControl).RaiseUIAutomationEvent( automationEventId,
					this.uiAutomationProvider );

		}

		protected internal void RaiseUIAutomationPropertyChangedEvent(
			Win.UIAutomation.AutomationPropertyIds propertyId,
			object oldValue, 
			object newValue )
		{
			Control parentControl = this.Control;

			if ( null == parentControl || parentControl.IsDisposed || parentControl.Disposing )
				return;

			// If uia provider is not created( virtual property get is never called ) then there is no
			// point raising any AutomationEvent
			//
			if ( null == this.uiAutomationProvider )
				return;

            // We want to wrap AutomationInteropProvider.RaiseAutomationEvent so that we can
            // do some error checking. UltraControlBase provides such a wrapper, so call it.
            //
            if (parentControl is UltraControlBase)
                ((UltraControlBase)parentControl).RaiseUIAutomationPropertyChangedEvent(propertyId,
                    oldValue, newValue, this.uiAutomationProvider);
		}

		/// <summary>
		/// Resets stored UIA provider. This is necessary for derived control UltraCombo where looping 
		/// through child elements does not happen.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		protected internal void ResetUiaProvider()
		{
			// The next UIAutomationProvider read builds a new provider.
			this.uiAutomationProvider = null;
		}

		#endregion //UIAutomation Related

		/// <summary>
		/// Shared by every element, because only one middle-button pan can run at a time.
		/// </summary>
		internal static MousePanningParams mousePanningParams;

		/// <summary>
		/// Background-image, second-color, gradient and hatch settings only apply to the element
		/// that sets them, and are stripped before inherited appearance is merged.
		/// </summary>
		private const AppearancePropFlags NON_INHERITABLE_FLAGS =
			AppearancePropFlags.ImageBackground |
			AppearancePropFlags.BackColor2 |
			AppearancePropFlags.BackColorDisabled2 |
			AppearancePropFlags.BackGradientStyle |
			AppearancePropFlags.BackHatchStyle |
			AppearancePropFlags.BackGradientAlignment |
			AppearancePropFlags.ImageBackgroundStretchMargins |
			AppearancePropFlags.ImageBackgroundDisabled;
		
		protected UIElementsCollection			childElementsCollection;

		private object							context;
		protected Rectangle						rectValue;
		protected UIElement						parentElement;
		private bool							drawing;

		// when this member is set to true, we will call VerifyChildElements on the element
		//
		protected bool							childElementsCollectionDirty = true;

		private bool							enabled = true;

		protected UIElement()
		{
			this.parentElement			= null;
			this.context				= null;
			this.childElementsCollection	= null;
			this.enabled			= true;
		}

		/// <summary>
		/// Only a control element may be created without a parent. Any other element throws
		/// ArgumentNullException when the parent is null.
		/// </summary>
		public UIElement( UIElement parent ) 
		{
			if ( parent == null && 
				!( this is ControlUIElementBase ) ) 
			{
				throw new ArgumentNullException();
			}

			this.parentElement			= parent;
			this.context				= null;
			this.childElementsCollection	= null;
			this.enabled			= true;
		}

		/// <summary>
		/// Returns true if the element wants notification of mouse hover events.
		/// </summary>
		protected virtual bool WantsMouseHoverNotification
		{
			get
			{
				// By default, hover notifications are wanted only when a tooltip item is set.
				return this.ToolTipItem != null;
			}
		}

		/// <summary>
		/// Returns the first element in the element hierarchy that wants notification of mouse hover events.
		/// </summary>
		internal UIElement ElementToReceiveMouseHover
		{
			get
			{
				if ( this.WantsMouseHoverNotification )
					return this;
				else if ( null != this.parentElement )
					return this.parentElement.ElementToReceiveMouseHover;
				else
					return null;
			}
		}


		/// <summary>
		/// Returns true if this element or any ancestor is being drawn
		/// </summary>
		public bool IsDrawing
		{
			get
			{
				if ( this.drawing )
					return true;

				if ( null == this.parentElement )
					return false;

				return this.parentElement.IsDrawing;
			}
		}

		/// <summary>
		/// Derived classes should override this method to perform actions when the object is being disposed. This occurs when the Dispose method of the
		/// object is called, or when a Component owning the object is being disposed.
		/// </summary>
		protected override  void OnDispose()
		{
			AnimatedImageManager.UnhookImageIfNecessary( null, this );

			AnimatedImageManager.UnhookImageBackgroundIfNecessary( null, this );
            
			// A disposed element must not stay the static panning target, or timer ticks would
			// reach it.
			if ( mousePanningParams.panningElement == this )
				StopPanning();

			// if we have a collection of child elements, make
			// sure they are all destroyed before we exit
			//
			if ( null != this.childElementsCollection )
			{
				// go through all items and dispose them
				//
				for ( int i = 0; i < this.childElementsCollection.Count ; i++ )
				{
					UIElement element = this.childElementsCollection[i];

					if ( null != element )
						element.Dispose();
				}

				// now clear the elements collection
				//
				this.childElementsCollection = null;
			}
		}

		/// <summary>
		/// Updates the positions of the element's child elements.
		/// </summary>
		protected virtual void PositionChildElements()
		{
			// default is to do nothing
		}

		/// <summary>
		/// Ensures that the child elements are updated if they are dirty
		/// </summary>
		/// <remarks>
		/// <p class="body">Calling this method is equivalent to calling VerifyChildElements(true).</p>
		/// </remarks>
		public void VerifyChildElements()
		{
			this.VerifyChildElements( true );
		}

		/// <summary>
		/// Ensures that any dirty child elements are updated
		/// </summary>
		/// <param name="recursive">If true then the update is propogated recursively to child elements</param>
		public void VerifyChildElements( bool recursive )
		{
			// Graphics caching is active for the whole verification and is always ended in
			// finally.
			DrawUtility.BeginGraphicsCaching();

			try
			{
				this.VerifyChildElements( this.ControlElement, recursive );
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();
			}
		}

		/// <summary>
		/// Ensures that any dirty child elements are updated
		/// </summary>
		/// <param name="controlElement">The ControlUIElementBase associated with the control's drawing surface</param>
		/// <param name="recursive">If true then the update is propogated recursively to child elements</param>
		protected virtual void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
		{
			controlElement.BeginVerifyChildElements();

			try
			{
				// if the children are dirty, then recreate them
				// and mark our element as no longer dirty
				//
				bool dirty = this.childElementsCollectionDirty;

				if ( dirty )
				{
					// Mark dirty as false first to prevent us from getting
					// into a recursion loop during the call to PositionChildElements
					this.childElementsCollectionDirty = false;

					// Call the 'BeforeCreateChildElements' method of the control's
					// UI Element creation filter if there is one. If the entire creation
					// process is to be canceled then just return
					//
					IUltraControl ctrl = controlElement.UltraControl;
					IUIElementCreationFilter creationFilter = ctrl != null ? ctrl.CreationFilter : null;

					if ( creationFilter != null )
					{			
						// When the filter cancels creation, the flag stays cleared, so the
						// existing children are kept as they are until the element is dirtied
						// again.
						if ( creationFilter.BeforeCreateChildElements( this ) )
							return;
					}

					// position the child elements
					this.PositionChildElements();

					// Add NotificationUIElement if necessary.
					// 
					Notifications.NotificationUIElement.AddNotificationUIElementIfPossible( this, this.NotificationBadgeProvider );

					// call the 'AfterCreateChildElements' method of the control's
					// UI Element creation filter if there is one. 
					if ( creationFilter != null )		
						creationFilter.AfterCreateChildElements( this );

					// Notify listeners after the child elements are positioned.
					// 
					this.RaiseAfterPositionChildElements();
				}

				// if this is a recursive call then call VerifyChildElements
				// for every child of this element
				//
				if ( recursive && this.childElementsCollection != null )
				{
					for ( int i = 0; i < this.childElementsCollection.Count ; i++ )
					{
						this.childElementsCollection[i].VerifyChildElements( controlElement, recursive );
					}
				}

			}
			finally
			{
				controlElement.EndVerifyChildElements(this, recursive);
			}
		}

		/// <summary>
		/// Returns the initial array capacity of the ChildElements collection
		/// </summary>
		protected virtual int ChildElementArrayCapacity
		{
			get 
			{
				return 3;
			}
		}

		/// <summary>
		/// Returns or sets the rectangle of the element. Setting it marks the child elements as dirty.
		/// </summary>
		public virtual Rectangle Rect
		{
			set
			{
				this.rectValue = value;
                // Any rect change, including one to the same value, forces children to be rebuilt
                // on the next verify.
                this.childElementsCollectionDirty = true;
			}
			get
			{
				return this.rectValue;
			}
		}

		/// <summary>
		/// Deltas the position and dimensions of the element by the specified x,y amounts. The width and height of the elements remain unchanged during this operation.
		/// </summary>
		/// <param name="deltaX">The amount to move the element along the x-axis in pixels</param>
		/// <param name="deltaY">The amount to move the element along the y-axis in pixels</param>
		public void Offset(int deltaX, int deltaY)
		{
			this.Offset(deltaX, deltaY, true);
		}

		/// <summary>
		/// Deltas the position and dimensions of the element by the specified x,y amounts. The width and height of the elements remain unchanged during this operation.
		/// </summary>
		/// <param name="deltaX">The amount to move the element along the x-axis in pixels</param>
		/// <param name="deltaY">The amount to move the element along the y-axis in pixels</param>
		/// <param name="recursive">If true, then the operation will be applied to child elements recursively.</param>
		public virtual void Offset(int deltaX, int deltaY, bool recursive)
		{
			// shortcut this method if the deltaX and deltaY are both 0
			//
			if ( deltaX == 0 && deltaY == 0 )
				return;

			// Only this element's own rect is moved. Rect is not assigned, so the children are not
			// marked dirty.
			this.rectValue.Offset( deltaX, deltaY );

			// if the caller has specified recursion and we have child elements
			// then offset tham too
			//
			if ( recursive && null != this.childElementsCollection )
			{
				int count = this.childElementsCollection.Count;

				for ( int i = 0; i < count; i++ )
				{
					UIElement element = this.childElementsCollection[i];

					element.Offset( deltaX, deltaY, recursive );
				}
			}
		}

		/// <summary>
		/// Returns the parent element.
		/// </summary>
		public UIElement Parent		{ get {	return this.parentElement; } }

		/// <summary>
		/// Sets the parent element.
		/// </summary>
		/// <param name="parent">The new parent element.</param>
		protected void SetParent( UIElement parent )
		{
			this.parentElement = parent;
		}

		/// <summary>
		/// Notifies the parent element that the elements have changed.
		/// </summary>
		protected  virtual  void InternalSetElementsChanged()
		{
			// we only need to notify the parent if we have one
			//
			if ( this.parentElement != null )
				this.parentElement.InternalSetElementsChanged();
		}


		/// <summary>
		/// Marks the child elements as dirty and invalidates the control
		/// </summary>
		public void DirtyChildElements()
		{
			DirtyChildElements(true);
		}


		/// <summary>
		/// Marks the child elements as dirty and invalidates the control
		/// </summary>
		public void DirtyChildElements(bool invalidate)
		{
			// mark this element's child elements as dirty
			//
			this.childElementsCollectionDirty = true;
			// and force a redraw
			//
			if (invalidate)
				this.Invalidate();

			// this element was changed so call the interface if possible
			//
			this.InternalSetElementsChanged();
		}


		protected Cursor InternalCursorFromAppearance( AppearanceData appData )
		{
			return null;
		}

		/// <summary>
		/// Returns the winform control on which the element appears
		/// </summary>
		public virtual System.Windows.Forms.Control Control	
		{
			get
			{ 
				if ( this.parentElement != null )
					return this.parentElement.Control;

				return null;
			}
		}

		/// <summary>
		/// Derived classes implement this method to process contexts.
		/// </summary>
		/// <param name="type">The type to search for.</param>
		/// <param name="contexts">Objects to verify in any found UIElement.</param>
		protected virtual bool ContinueDescendantSearch(System.Type type, object[] contexts)
		{
			// If our context has the same type as one of the passed in contexts,
			// only continue the search when it is that same context. This
			// prevents us from continuing into branches belonging to a
			// sibling with a different context.
			//
			if ( null == this.context || contexts == null )
				return true;

			System.Type elementContextType = this.context.GetType();
			int numContexts = contexts.Length;

			// date contexts always continue the search
			if ( elementContextType == typeof(DateTime) )
				return true;

			for ( int i = 0; i < numContexts; i++ ) 
			{
				// if the context is of the same type, then just return
				// whether we found the match
				if ( elementContextType == contexts[i].GetType() )
					return (object.ReferenceEquals(this.context, contexts[i]));
			}

			return true;
		}
		
        /// <summary>
		/// Returns the UIElement for the given type
		/// </summary>
		/// <param name="type">The type of the element to search for.</param>
		public virtual UIElement GetDescendant( Type type )
		{
			return this.GetDescendant( type, (object[])null );
		}


		/// <summary>
		/// Returns the UIElement for the type and context given
		/// </summary>
		/// <param name="type">The type of the element to search for.</param>
		/// <param name="context">The context the element must have.</param>
		public virtual UIElement GetDescendant( Type type, object context )
		{
			object[] contexts = null;
			if ( context != null )
			{
				contexts = new object[]{context};
			}

			return this.GetDescendant( type, contexts );
		}

		/// <summary>
		/// Returns the UIElement if its type and one of the following items: context, 
		/// primary context, secondary context, or row of a cell owner contexts.
		/// </summary>
		/// <param name="type">The Type object of the UIElement for which to search.</param>
		/// <param name="contexts">
		/// An array of one or more objects for which to search. Typically, if an 
		/// array is passed as this parameter, it will be an array of two objects: 
		/// a UltraGridCell or UltraGridCell-derived object, and an object whose type
		/// will match the UIElement's Context property. In UltraGrid for Windows,
		/// the type is typically a DataRow, but also includes the Band, ColumnHeader 
		/// and Group object types.</param>
		public virtual UIElement GetDescendant( Type type, object[] contexts )
		{
			if ( UIElement.IsContextOfType( this, type ) )
			{
				// Now verify the contexts. If any one of them doesn't match then don't return
				// this as a match.
				// 
				bool matchesContexts = true;
				for ( int i = 0; null != contexts && i < contexts.Length; i++ )
				{
					if ( !this.HasContext( contexts[i] ) )
					{
						matchesContexts = false;
						break;
					}
				}

				if ( !matchesContexts )
					return null;

				return this;
			}

			// see if one of our children has the desired context
			//
			if ( this.HasChildElements )
			{
				int count = this.childElementsCollection.Count;

				// The check is made before any child is visited, so a wrong-context branch is
				// skipped in one step.
				if ( !this.ContinueDescendantSearch(type, contexts) )
					return null;

				for ( int i = 0; i < count; i++ )
				{
					UIElement descendant = this.childElementsCollection[i].GetDescendant( type, contexts );

					if ( descendant != null )
						return descendant;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns true if the element or any ancestor has the given context
		/// </summary>
		/// <param name="context">The context to look for.</param>
		public bool HasContext( object context )
		{
			return this.HasContext( context, true );
		}

		/// <summary>
		/// Derived classes typically implement this method to manage additional context that they maintain.
		/// </summary>
		public virtual ISelectableItem SelectableItem
		{
			get
			{
				// The nearest context on this element or an ancestor that implements
				// ISelectableItem is returned.
				if ( this.context != null && this.context is ISelectableItem )
					return (ISelectableItem)this.context;

				if ( this.parentElement != null )
					return this.parentElement.SelectableItem;

				return null;
			}
		}


		/// <summary>
		/// Returns true if the element or any ancestor has the given context
		/// </summary>
		/// <param name="context">The context to look for.</param>
		/// <param name="checkParentElementContexts">True to also check the contexts of the ancestor elements.</param>
		public bool HasContext( object context, bool checkParentElementContexts )
		{
			return object.Equals( context, this.GetContext(context.GetType(), checkParentElementContexts) );
		}

		/// <summary>
		/// Returns the context of the element or of its nearest ancestor that has one
		/// </summary>
		public object GetContext()	
		{ 
			return this.GetContext((System.Type)null);
		}

		/// <summary>
		/// Returns the context of the passed-in type
		/// </summary>
		/// <param name="type">The Type object of the context you want returned</param>
		public object GetContext( System.Type type )	
		{ 
			return this.GetContext( type, true );
		}

		/// <summary>
		/// Returns the context of the passed-in type, optionally checking the ancestor elements
		/// </summary>
		public virtual object GetContext( System.Type type, bool checkParentElementContexts )	
		{ 
			// if we have a context and it is of the same type
			// then return it
			//
			if ( this.context != null )
			{ 
				if (type == null || UIElement.IsContextOfType(this.context, type))
					return this.context;
			}

			// not found so if we have a parent element then
			// ask it for the context
			//
			if ( this.parentElement != null )
			{
				// The ancestor walk always continues through ancestors, because the single-type
				// overload passes true.
				if ( checkParentElementContexts )
					return this.parentElement.GetContext( type );
			}
			
			return null;
		}
	
		/// <summary>
		/// Returns true if child elements have been created
		/// </summary>
		public bool HasChildElements	
		{ 
			get
			{ 
				return ( this.childElementsCollection != null && this.childElementsCollection.Count > 0);
			} 
		}

		internal bool HasChildElementsCollection 
		{
			get
			{
				return this.childElementsCollection != null;
			}
		}

		/// <summary>
		/// Returns the current mouse cursor for the object
		/// </summary>
		public virtual Cursor Cursor
		{
			get
			{
				// The cursor is resolved from this element's appearance first and then from the
				// ancestors' appearances.
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags =  AppearancePropFlags.Cursor;

				InitAppearance( ref appData, ref flags );

				if ( appData.Cursor != null  )
					return appData.Cursor;

				if ( this.parentElement != null )
				{
					return this.parentElement.Cursor;
				}

				return null;
			}
		}


		/// <summary>
		/// Derived classes override this method to handle mouse button down messages
		/// </summary>
		/// <param name="e">The mouse event arguments.</param>
		/// <param name="adjustableArea">True if the point is in an adjustable area.</param>
		/// <param name="captureMouseForElement">Receives the element that should capture the mouse.</param>
		protected internal virtual bool OnMouseDown( MouseEventArgs  e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// The current cursor is saved before any pan begins, so StopPanning can restore it
			// even when no pan starts.
			mousePanningParams.oldCursor = Cursor.Current;

			UIElement panningElement = this.MousePanningElement;
			
			bool vertSupported = null != panningElement ? 
				panningElement.SupportsVerticalMousePanning : false;

			bool horSupported = null != panningElement ? 
				panningElement.SupportsHorizontalMousePanning : false;

			// Panning only starts on the middle button, and only when the resolved panning element
			// supports at least one axis. Otherwise the press bubbles to the parent.
			if ((vertSupported || horSupported) && e.Button == MouseButtons.Middle ) 
			{
				mousePanningParams.originMarker = new OriginMarker( panningElement.Control as UltraControlBase, 
					vertSupported, horSupported );
				// The panning element, not this element, takes mouse capture, so moves and the
				// release go to it.
				captureMouseForElement = panningElement;
				mousePanningParams.panningElement = panningElement;

				mousePanningParams.origin = Cursor.Position;
				mousePanningParams.originMarker.ShowMarker( mousePanningParams.origin );
				
				Cursor.Current = GetPanCursor( vertSupported, horSupported );

				if (vertSupported) 
				{
						mousePanningParams.vertTimer = Utilities.CreateTimer();
						mousePanningParams.vertTimerTickHandler = new EventHandler( OnVertTimerTick );
						mousePanningParams.vertTimer.Tick += mousePanningParams.vertTimerTickHandler;

						// Without a fixed interval, the first tick fires after 1 ms. Later ticks
						// compute their interval from the drag distance.
						mousePanningParams.vertTimer.Interval = mousePanningParams.vertInterval != null
							? (int)mousePanningParams.vertInterval : 1;
						mousePanningParams.vertTimer.Start();
				}

				if (horSupported) 
				{
					mousePanningParams.horzTimer = Utilities.CreateTimer();
					mousePanningParams.horzTimerTickHandler = new EventHandler( OnHorzTimerTick );
					mousePanningParams.horzTimer.Tick += mousePanningParams.horzTimerTickHandler;

					mousePanningParams.horzTimer.Interval = mousePanningParams.horzInterval != null
						? (int)mousePanningParams.horzInterval : 1;
					mousePanningParams.horzTimer.Start();
				}

				if (horSupported || vertSupported) 
				{
					mousePanningParams.panningElement.OnMousePanCapture();
				}

				return true;
			}
			else
				return null != this.parentElement && this.parentElement.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Derived classes override this method to handle WM_MOUSEMOVE messages
		/// </summary>
		/// <param name="e">The mouse event arguments.</param>
		protected internal virtual void OnMouseMove( MouseEventArgs  e )
		{
			if ( null != this.parentElement )
				this.parentElement.OnMouseMove( e );
		}

		/// <summary>
		/// Derived classes override this method to handle mouse button up messages
		/// </summary>
		/// <param name="e">The mouse event arguments.</param>
		protected internal virtual bool OnMouseUp( MouseEventArgs  e )
		{
			// Any button release ends a pan before the release bubbles up.
			StopPanning();

			return null != this.parentElement && this.parentElement.OnMouseUp( e );
		}

		/// <summary>
		/// Derived classes override this method to provide notification of mouse hovering.
		/// </summary>
		protected internal virtual void OnMouseHover()
		{
			if ( null != this.parentElement )
			{
				// When this element displays a tooltip via its ToolTipItem, the parent
				// should not show one as well.
				if ( ControlUIElementBase.WillDisplayTooltipViaToolTipItem( this ) == false )
					this.parentElement.OnMouseHover();
			}
		}

		/// <summary>
		/// Called when the mouse enters the element
		/// </summary>
		protected internal virtual void OnMouseEnter()
		{
		}

		/// <summary>
		/// Called when the mouse leaves the element and enters a different element.
		/// </summary>
		protected internal virtual void OnMouseLeave()
		{
		}

		/// <summary>
		/// Derived classes override this method to handle WM_LBUTTONUP messages
		/// </summary>
		protected internal virtual void OnClick()
		{
			if ( null != this.parentElement )
				this.parentElement.OnClick();
		}

		/// <summary>
		/// Derived classes override this method to handle WM_LBUTTONDBLCLK messages
		/// </summary>
		/// <param name="adjustableArea">True if the point is in an adjustable area</param>
		protected internal virtual void OnDoubleClick(bool adjustableArea)
		{
			// Ancestors always receive false, because the adjustable area belongs to the original
			// element only.
			if ( null != this.parentElement )
				this.parentElement.OnDoubleClick(false);
		}


		/// <summary>
		/// Typically called from a derived control to indicate that an operation was canceled.
		/// </summary>
		protected internal virtual void OnCaptureAborted()
		{
			StopPanning();

			if ( null != this.parentElement )
				this.parentElement.OnCaptureAborted();
		}

		internal virtual void OnGotCapture()
		{
		}
		
		/// <summary>
		/// Redisplays this UIElement instance in this instance's parent control.
		/// </summary>
		public virtual void Invalidate() 
		{
			this.Invalidate(false);
		}

		/// <summary>
		/// Redisplays this UIElement instance in this instance's parent control.
		/// </summary>
		public virtual void Invalidate(bool update) 
		{
			// no need to invalidate areas of 0 or less height or width
			Rectangle rect = this.DrawingRect;
		
			// An empty or negative-area rect never triggers a repaint.
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			ControlUIElementBase controlElement = this.ControlElement;

			Control invalidationControl = controlElement == null ? null : controlElement.Control;

			// don't invalidate if no control on top of tree
			// don't invalidate if we're printing
			if (controlElement == null || controlElement.IsPrint)
				return;

			UltraControlBase ultraControl = invalidationControl as UltraControlBase;

			if (ultraControl != null && ultraControl.IsUpdating)
				return;			

			if (invalidationControl != null)
			{
				invalidationControl.Invalidate( rect );

				if (update)
					invalidationControl.Update();
			}
		}

		/// <summary>
		/// Returns the parent element the two elements have in common, or null if the elements have no common ancestor.
		/// Call this method whenever you want to determine whether two elements are siblings.
		/// </summary>
		/// <param name="element1">The first UIElement to compare</param>
		/// <param name="element2">The second UIElement to compare</param>
		public static UIElement GetCommonAncestor(UIElement element1, UIElement element2)
		{
			if (element1 == null || element2 == null) 
				return null;	// no common ancestor

			// Get the nest depth of each element.
			int element1Depth = element1.NestDepth;
			int element2Depth = element2.NestDepth;

			// Trace upwards one level at a time from whichever element is deeper
			// until they are at the same depth.
			while (element1Depth != element2Depth) 
			{
				if (element1Depth > element2Depth) // element1 is deeper
				{
					element1 = element1.parentElement;
					element1Depth--;
				}
				else // element2 is deeper
				{
					element2 = element2.parentElement;
					element2Depth--;
				}
			}

			// This also covers one element being the ancestor of the other.
			if (element1 == element2)
				return element1;

			// Trace upwards one level at a time (on both elements)
			// until they are equal or the root has been reached.
			while (element1Depth > 0) 
			{
				element1 = element1.parentElement;
				element2 = element2.parentElement;

				if (element1 == element2)
					return element1;

				element1Depth--;
				element2Depth--;
			} 

			return null;
		}

		/// <summary>
		/// Number of levels removed from all ancestor ui elements
		/// </summary>
		public int NestDepth
		{
			get 
			{
				if (this.parentElement == null)
					return 0;
				else
					return this.parentElement.NestDepth + 1;
			}
		}

		/// <summary>
		/// Returns the ancestor, or self, with the given type
		/// </summary>
		/// <param name="type">The type of the ancestor to look for.</param>
		public UIElement GetAncestor( Type type )
		{
			// Use IsContextOfType so we can verify the type and if it is
			// a interface that the object implements.
			//
			if (UIElement.IsContextOfType(this, type))
				return this;

			if ( this.parentElement == null )
				return null;


			return this.parentElement.GetAncestor( type );		
		}

		/// <summary>
		/// Determines whether the specified ancestor UIElement is an ancestor of this instance.
		/// An ancestor is an element who is the parent of this instance, or the parent of another ancestor of this instance.
		/// </summary>
		/// <param name="ancestor">The ancestor UIElement to check this instance for.</param>
		/// <returns><b>True</b> if the specified UIElement is a ancestor of this instance; otherwise, <b>false</b>.</returns>
		public bool HasAncestor(UIElement ancestor)
		{
			// If the ancestor element is the parent of this element.
			if (ancestor == this.parentElement)
				return true;

			if (this.parentElement == null)
				return false;
			else if (this.parentElement.HasAncestor(ancestor))
				return true;

			return false;
		}

		/// <summary>
		/// Used for notification when an element can adjust it's height or width by dragging
		/// </summary>
		/// <param name="point">The point being tested.</param>
		/// <param name="range">Receives the adjustment range.</param>
		public virtual void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams();
		}

		/// <summary>
		/// Used for notification when an element can adjust it's height or width by dragging
		/// </summary>
		/// <param name="point">The point being tested.</param>
		public virtual Cursor GetAdjustableCursor( Point point )
		{
			return null;
		}

		/// <summary>
		/// Returns the child elements collection
		/// </summary>
		public UIElementsCollection ChildElements
		{
			get
			{
				// create a child elements collection if one doesn't exist
				//
				if ( null == this.childElementsCollection )					
					this.childElementsCollection = new UIElementsCollection( this.ChildElementArrayCapacity );

				return this.childElementsCollection;
			}
		}

		/// <summary>
		/// Returns or sets the context of the element.
		/// </summary>
		protected object PrimaryContext
		{
			get
			{
				return this.context;
			}
			set
			{
				this.context = value;
			}
		}

		/// <summary>
		/// Returns the control of the ControlUIElementBase at the root of the element hierarchy
		/// </summary>
		internal IUltraControl UltraControl
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return null != controlElement ? controlElement.UltraControl : null;
			}
		}

		/// <summary>
		/// Returns the ControlUIElementBase at the root of the element hierarchy
		/// </summary>
		public ControlUIElementBase ControlElement
		{
			get
			{
				// if this element is a control element return it
				//
				ControlUIElementBase ctlElement = this as ControlUIElementBase;
				if ( ctlElement != null )
					return ctlElement;

				// if we are not the control element and we have a
				// parent then check with the parent
				//
				if ( this.parentElement != null )
					return this.parentElement.ControlElement;

				// no control element found
				return null;
			}
		}

		/// <summary>
		/// Prints the ui element to the specified Graphics object
		/// </summary>
		/// <param name="graphics">The graphics object to print to</param>
		/// <param name="clipText">Indicates whether to allow text drawing outside the rectangle.</param>
		/// <remarks>
		/// <p class="body">There are significant differences between printing and rendering to the screen. When an element is
		/// drawn to the screen parts of the ui that appear under the element are persisted because only a small area of pixels
		/// are refreshed via this method. However, when printing the ui the entire printable area of the page must be drawn.
		/// To address this problem the Print method prints exclusively the pixels
		/// in the element's bounding rectangle. The affect of this change is that any part of the element which appears 
		/// underneath the element will no longer be drawn. This is especially apparent in the row and header elements 
		/// of the UltraGrid.</p>
		/// </remarks>
		public virtual void Print( Graphics graphics, bool clipText)
		{
			this.DrawHelper( graphics, this.Rect, false, AlphaBlendMode.Disabled, clipText, false, false );
		}

		/// <summary>
		/// Draws the element and its children
		/// </summary>
		/// <param name="graphics">The graphics object to draw to.</param>
		/// <param name="invalidRectangle">The rectangle that needs to be drawn.</param>
		/// <param name="doubleBuffer">True to use double buffering.</param>
		/// <param name="isAlphaBlendingSupported">True if alpha blending is supported.</param>
		/// <param name="forceDrawAsFocused">True to draw the element as focused.</param>
		[Obsolete( "This method has been deprecated. Additional overloads that accept an 'AlphaBlendMode' have been added and should be used instead." )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void Draw(Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, bool isAlphaBlendingSupported, bool forceDrawAsFocused )
		{
			this.DrawHelper(graphics, invalidRectangle, doubleBuffer, isAlphaBlendingSupported ? AlphaBlendMode.Optimized : AlphaBlendMode.Disabled, false, forceDrawAsFocused, false );
		}

		/// <summary>
		/// Draws the element and its children
		/// </summary>
		/// <param name="graphics">The graphics object to draw to.</param>
		/// <param name="invalidRectangle">The rectangle that needs to be drawn.</param>
		/// <param name="doubleBuffer">True to use double buffering.</param>
		/// <param name="isAlphaBlendingSupported">True if alpha blending is supported.</param>
		[Obsolete( "This method has been deprecated. Additional overloads that accept an 'AlphaBlendMode' have been added and should be used instead." )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, bool isAlphaBlendingSupported )
		{
			this.DrawHelper( graphics, invalidRectangle, doubleBuffer, isAlphaBlendingSupported ? AlphaBlendMode.Optimized : AlphaBlendMode.Disabled, false, false, false );
		}

		/// <summary>
		/// Draws the element and its children
		/// </summary>
		/// <param name="graphics">The graphics object to draw to.</param>
		/// <param name="invalidRectangle">The rectangle that needs to be drawn.</param>
		/// <param name="doubleBuffer">True to use double buffering.</param>
		/// <param name="alphaBlendMode">The alpha blend mode to use.</param>
		/// <param name="forceDrawAsFocused">True to draw the element as focused.</param>
		public virtual void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, bool forceDrawAsFocused )
		{
			this.DrawHelper( graphics, invalidRectangle, doubleBuffer, alphaBlendMode, false, forceDrawAsFocused, false );
		}

		/// <summary>
		/// Draws the element and its children
		/// </summary>
		/// <param name="graphics">The graphics object to draw to.</param>
		/// <param name="invalidRectangle">The rectangle that needs to be drawn.</param>
		/// <param name="doubleBuffer">True to use double buffering.</param>
		/// <param name="alphaBlendMode">The alpha blend mode to use.</param>
		public virtual void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode )
		{
			this.DrawHelper( graphics, invalidRectangle, doubleBuffer, alphaBlendMode, false, false, false );
		}

		internal void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, bool forceDrawAsFocused,
			bool preventAlphaBlendGraphics, float? zoomFactor = null )
        {
			 this.DrawHelper( graphics, invalidRectangle, doubleBuffer, alphaBlendMode, false, forceDrawAsFocused, preventAlphaBlendGraphics,
				 zoomFactor );
        }

		/// <summary>
		/// Entry point for drawing from any element, not just the root. The zoom factor comes from
		/// the control element unless one is given. Inherited appearance is rebuilt from the
		/// ancestor chain, and the right-to-left state is replayed from the root before DrawElement
		/// runs.
		/// </summary>
		private void DrawHelper( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, bool clipText, bool forceDrawAsFocused, bool preventAlphaBlendGraphics, float? zoomFactor = null )
		{
			AppearanceData defaultAppearance = new AppearanceData();
			ControlUIElementBase controlElement = this.ControlElement;
			// ControlElement is used unguarded here, so drawing needs an element attached to a
			// control element.
			zoomFactor = zoomFactor ?? controlElement.ZoomFactor;

			DrawCache drawCache = new DrawCache( graphics, this, alphaBlendMode, doubleBuffer, zoomFactor.Value );

			drawCache.PreventAlphaBlendGraphics = preventAlphaBlendGraphics;

			// Check if the control uses themes for this drawing pass.
			//
			bool usesThemes = controlElement.IsUsingXPStyles_OfParentage
				&& controlElement.UltraControl.SupportThemes;

			UIElementDrawParams drawParams =
				new UIElementDrawParams( this, drawCache, invalidRectangle, ref defaultAppearance, clipText, usesThemes, forceDrawAsFocused, zoomFactor.Value );

            if (this.Parent != null)
                drawParams.AppearanceData = this.Parent.ResolveParentAppearance();

			// Cleared so that only elements drawn in this pass can claim the focus-drawing role.
			drawParams.ControlElement.LastElementWithFocus = null;

		    bool oldDrawing = this.drawing;
		    this.drawing = true;
			// Bump the drawing version so that things like
			// AppearancesResolved properties are cleared.
			drawParams.ControlElement.BumpDrawingVersion();
			drawParams.ControlElement.BeginVerifyChildElements();
			try
			{
				// Children are verified recursively before painting, so layout is current
				// everywhere the paint might reach.
				this.VerifyChildElements( drawParams.ControlElement, true );
			}
			finally
		    {
				this.drawing = oldDrawing;
			}

			using ( drawCache )
			{
				this.VerifyRightToLeftAdjustmentsFromRoot( ref drawParams );
				this.DrawElement( ref drawParams );
			}

			// Closes the BeginVerifyChildElements opened above after the whole paint is done.
			drawParams.ControlElement.EndVerifyChildElements( this, true );

			// Bump the drawing version so that things like
			// AppearancesResolved properties are cleared.
			drawParams.ControlElement.BumpDrawingVersion();
		}

		// While walking up the element chain, if after resolving the appearance
		// at any element the flags become 0, then there is no need to walk up
		// the rest of the element hierarchy.
		// 
		internal void ResolveParentAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.InitAppearance( ref appData, ref flags );
			// Non-inheritable flags are removed after this level resolves them, so ancestors are
			// never asked for them.
			flags &= ~NON_INHERITABLE_FLAGS;

			if ( (long)flags != 0 )
			{
				UIElement parent = this.Parent;

				if ( parent != null )
					parent.ResolveParentAppearance( ref appData, ref flags );
			}
		}


		/// <summary>
		/// This method ensures that default appearance passed to the next level in the hierarchy 
		/// is fully resolved
		/// </summary>
		private AppearanceData ResolveParentAppearance()
		{
		    AppearanceData dad;
		    AppearanceData newDad;

			if (this.Parent != null)
				dad = this.Parent.ResolveParentAppearance();
			else
				dad = new AppearanceData();

			this.InitializeDrawAppearance(ref dad, out newDad );

			return newDad;
		}

		/// <summary>
		/// Clips the self to the clip rectangle when drawing
		/// </summary>
		protected virtual bool ClipSelf
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Clips child elements to the clip rectangle when drawing.
		/// </summary>
		protected virtual bool ClipChildren
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// If the element clips it's child elements this property determines what is clipped
		/// </summary>
		protected virtual Rectangle ClipRectChildren
		{
			get
			{
				return this.RectInsideBorders;
			}
		}
	

		/// <summary>
		/// Returns true if the the entire element is visible (ie. not clipped)
		/// </summary>
		public bool IsFullyVisible
		{
			get
			{
				// Equal only when no ancestor clips any part of the rect.
				return this.ClipRect.Equals(this.Rect);
			}
		}

		/// <summary>
		///  Returns or sets whether the UIElement is enabled.  This can also be based on whether any of 
		///	 its ancestor ui elements are enabled.
		/// </summary>
		public virtual bool Enabled
		{
			// An element is enabled only when its own flag and every ancestor's flag are true.
			get
			{
				// If our enabled flag is false, then return right away.
				//
				if ( this.enabled && this.parentElement != null )
					return this.parentElement.Enabled;

				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}

		/// <summary>
		/// Stops climbing once the intersection is empty, because further clipping cannot enlarge
		/// it.
		/// </summary>
		private void IntersectClipRectWithParents( ref Rectangle intersectRect )
		{
			// Clip this element's Rectangle against the passed in rectangle.
			intersectRect.Intersect(this.Rect);
           
			// if the clip rectangle is empty just
			// return it
			if (intersectRect.IsEmpty)
				return;

			// If there is a parent element, clip its Rectangle as well.
			if ( this.parentElement != null )
				this.parentElement.IntersectClipRectWithParents( ref intersectRect );
		}

		/// <summary>
		/// Returns a rectangle that limits drawing to this element's Rect and any parent elements
		/// </summary>
		public Rectangle ClipRect
		{
			get
			{
				// Get this element's Rectangle.
				Rectangle clipRect = this.Rect;

				// Get the parents' Rectangles clipped against this element's Rect.  
				// This method is recursive with the parent element's implementation
				// performing the actual recursion.
				this.IntersectClipRectWithParents( ref clipRect );

				return clipRect;
			}
		}

		/// <summary>
		/// Returns the Region the UIElement occupies.
		/// </summary>
		public virtual System.Drawing.Region Region
		{
			get
			{
				return new System.Drawing.Region( this.Rect );
			}
		}

		/// <summary>
		/// Indicates whether or not this element actually draws something to the screen.
		/// This property is used by UltraGrid for Windows to determine whether a certain
		/// element should be considered when determining whether a mouse movement is
		/// considered a move between elements.
		/// When this property is true, any element that is returned from PointInElement or
		/// ElementFromPoint will be considered.
		/// </summary>
		public virtual bool					IsElementDrawn				{ get { return true; } }

		/// <summary>
		/// Returns true if the filter wants to circumvent the default drawing for the current phase
		/// </summary>
		/// <param name="currentPhase">The phase being drawn.</param>
		/// <param name="drawFilter">The draw filter of the control, if any.</param>
		/// <param name="phasesToFilter">The phases the draw filter wants to handle.</param>
		/// <param name="drawParams">The draw parameters.</param>
		/// <returns>Returns true if the filter wants to circumvent the default drawing for the current phase.</returns>
		private static bool FilterPhaseHelper( DrawPhase currentPhase, IUIElementDrawFilter drawFilter, DrawPhase phasesToFilter, ref UIElementDrawParams drawParams )
		{
			// Checks one draw phase. First the appearance alpha for that phase is resolved. A
			// fully transparent phase returns true, which skips its default drawing just as a draw
			// filter would. Only then is the filter asked.
			drawParams.SetDrawPhase( currentPhase );
		    short alphaLevel;
		    Alpha alpha = Alpha.Opaque;

			// Support for AlphaLevel and Alpha in AppearanceData.
			//
			switch ( currentPhase )
			{
                case DrawPhase.BeforeDrawBackColor:
                case DrawPhase.AfterDrawBackColor:
					alpha = drawParams.AppearanceData.BackColorAlpha;
					break;
				case DrawPhase.BeforeDrawImageBackground:
				case DrawPhase.AfterDrawImageBackground:

					// The DrawImageBackground method doesn't take this property into account
					// so the image background alpha should be transparent.
					// 
					if ( drawParams.draw.PreventBackgroundRendering )
						alpha = Alpha.Transparent;
					else
						alpha = drawParams.AppearanceData.ImageBackgroundAlpha;
					break;
				case DrawPhase.BeforeDrawBorders:
				case DrawPhase.AfterDrawBorders:
					alpha = drawParams.AppearanceData.BorderAlpha;
					break;
				case DrawPhase.BeforeDrawForeground:
				case DrawPhase.AfterDrawForeground:
					alpha = drawParams.AppearanceData.ForegroundAlpha;
					break;
				case DrawPhase.BeforeDrawImage:
				case DrawPhase.AfterDrawImage:
					alpha = drawParams.AppearanceData.ImageAlpha;
					break;
				case DrawPhase.BeforeDrawTheme:
				case DrawPhase.AfterDrawTheme:
					alpha = drawParams.AppearanceData.ThemedElementAlpha;
					break;
			}

				switch ( alpha )
				{
					case Alpha.Opaque:
						alphaLevel = (short)255;
						break;

					case Alpha.Transparent:
						alphaLevel = (short)0;
						break;

					// A non-Opaque, non-Transparent alpha uses AlphaLevel. A level of 0 or less
					// falls back to fully opaque (255).
					default:
						alphaLevel = drawParams.AppearanceData.AlphaLevel;

						if ( alphaLevel <= 0 )
							alphaLevel = (short)255;

						break;
				}

                // An alpha level of 0 means nothing visible is drawn, so the phase is treated as
                // handled without calling the filter.
                if (alphaLevel <= 0)
					return true;

			if ( null == drawFilter )
				return false;

			// The filter is only called for phases it asked for through GetPhasesToFilter.
			return ( phasesToFilter & currentPhase ) != 0 && drawFilter.DrawElement( currentPhase, ref drawParams );
		}

		/// <summary>
		/// Allows derived UIElements to perform pre-draw processing before any child elements are drawn.
		/// </summary>
		protected virtual void OnBeforeDraw()
		{
			// no-op
		}

		/// <summary>
		/// Allows derived UIElements to perform post-draw processing after the element and its child elements are drawn.
		/// </summary>
		/// <param name="defaultDrawParams">The draw parameters used to draw the element.</param>
		protected virtual void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			// no-op
		}

		#region RightToLeftInfo Structure

		/// <summary>
		/// Carries the right-to-left switch count and the accumulated x offset while walking down
		/// the element tree.
		/// </summary>
		internal class RightToLeftInfo
		{
			private int rightToLeftSwitchesCount;
			private int rightToLeftXOffset;

			internal int RightToLeftSwitchesCount
			{
				get
				{
					return rightToLeftSwitchesCount; 
				}
				set
				{
					rightToLeftSwitchesCount = value; 
				}
			}

			/// <summary>
			/// The switch count toggles the direction. An odd count means right-to-left and an even
			/// count means left-to-right. For example, 3 switches means right-to-left.
			/// </summary>
			internal bool RightToLeft 
			{ 
				get
				{
					return 1 == ( rightToLeftSwitchesCount % 2 );
				}
			}

			internal int RightToLeftXOffset
			{
				get
				{
					return rightToLeftXOffset;
				}
				set
				{
					rightToLeftXOffset = value;
				}
			}
		}

		#endregion // RightToLeftInfo Structure

		/// <summary>
		/// Starts with every render property requested. Properties this element does not set are
		/// taken from the parent's appearance, except the non-inheritable background properties.
		/// </summary>
		private void InitializeDrawAppearance( ref AppearanceData defaultAppearance, out AppearanceData appearance )
		{
			appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			this.InitAppearance( ref appearance, ref flags );

			flags &= ~NON_INHERITABLE_FLAGS;

			if ( (long)flags != 0 )
				AppearanceData.Merge( ref appearance, ref defaultAppearance, ref flags );
		}

		/// <summary>
		/// Queries the UIElement via virtual functions for information on how to draw itself and proceeds to draw itself and child elements.
		/// </summary>
		/// <param name="defaultDrawParams">The draw parameters passed down from the parent element.</param>
		public void DrawElement(ref UIElementDrawParams defaultDrawParams)
		{
			// Recursive paint of one element. The order is: verify children, resolve
			// right-to-left, cull against the invalid rect, resolve appearance, then theme or back
			// color, image background, borders, image and foreground, then children, focus, and
			// finally the after-draw hooks. Each step is wrapped in its before/after filter
			// phases.
			if ( !this.IsElementDrawn )
				return;

			defaultDrawParams.ControlElement.BeginVerifyChildElements();
			// The flag is cleared in finally, so IsDrawing stays accurate when a hook throws.
			this.drawing = true;

			try
			{
				this.OnBeforeDraw();

				// Non-recursive verification: only this level is made current here, and each child
				// verifies itself when it is drawn.
				this.VerifyChildElements( defaultDrawParams.ControlElement, false );

				// RightToLeft support in the UI element hierarchy.
				// 
				bool bumpRightToLeftSwitchesCount;
				int rtlOffset = this.CalculateRightToLeftAdjustments( ref defaultDrawParams, out bumpRightToLeftSwitchesCount );
				int rightToLeftXOffset = defaultDrawParams.RightToLeftXOffset + rtlOffset;

				// The culling rect is computed after the right-to-left shift and zoom are applied,
				// so it is in drawing coordinates.
				Rectangle invalidRect = this.IntersectInvalidRect( defaultDrawParams.InvalidRect, rightToLeftXOffset, defaultDrawParams.ZoomFactor );

				// no need to draw if we can't be seen
				if (invalidRect.Height <= 0 || invalidRect.Width <= 0)
					return;

				// The parent's params are copied, so changes made for this element do not leak
				// back to siblings.
				UIElementDrawParams drawParams = defaultDrawParams;

				drawParams.SetDrawPhase( DrawPhase.BeforeDrawElement );
	
				// initialize our clip rect.
				drawParams.InitUIElement( this, invalidRect );

				drawParams.InitializeRightToLeft( rightToLeftXOffset, bumpRightToLeftSwitchesCount );

				// Support for transitions. We need to get the transition that is currently in progress
				// for this element if one exists and if the transition draws then don't draw the
				// element itself.
				//
				TransitionInfo transitionInfo = defaultDrawParams.ControlElement.GetTransitionInfo( this );
				bool old_drawingTransition = drawParams.DrawingTransition;
				// When a transition draws a snapshot of this element, the element's own
				// background, borders, focus and after-draw phases are skipped.
				if ( null != transitionInfo &&
					transitionInfo.Draw( defaultDrawParams.Graphics, defaultDrawParams.InvalidRect,
						defaultDrawParams.AlphaBlendMode ) )
				{
					drawParams.DrawingTransition = old_drawingTransition = true;

					// With a single transition running, its snapshot already covers this subtree,
					// so children are not drawn either.
					if ( 1 == defaultDrawParams.ControlElement.ElementTransitionCount )
						return;
				}

				// get this saved off to save time in the recursion
				IUIElementDrawFilter drawFilter = drawParams.ControlElement.UltraControl.DrawFilter;

				DrawPhase phasesToFilter = DrawPhase.None;

				// The appearance is only resolved when no transition snapshot replaced the
				// element.
				if ( !old_drawingTransition )
				{
					// resolve the parent appearance
					this.InitializeDrawAppearance(
						ref defaultDrawParams.AppearanceData,
						out drawParams.AppearanceData );

					if ( drawFilter != null )
						phasesToFilter = drawFilter.GetPhasesToFilter(ref drawParams);

					// call the virtual method to allow a derived class to override the
					// default drawing behavior
					if (FilterPhaseHelper(DrawPhase.BeforeDrawElement, drawFilter, phasesToFilter, ref drawParams))
						return;
				}

				Region oldClip = null;

				// The element's region is intersected into the clip. The prior clip is saved and
				// restored after the children are drawn.
				if (this.ClipSelf)
				{
					Graphics g = drawParams.Graphics;
					oldClip = g.Clip;

					Region rgn = this.Region;						
					drawParams.AdjustForDrawing( (Region)rgn );						
					g.IntersectClip( rgn );
					rgn.Dispose();
				}

				// now draw the theme if it exists
				bool hasDrawnTheme = false;

				// If there's a transition in progress then there's no need to draw the
				// background, borders, etc. because the transition draws a snapshot of the element.
				//
				if ( old_drawingTransition )
				{
					hasDrawnTheme = true;
				}
				else if ( drawParams.UsesThemes )
				{
					// call the method to allow a derived class to override the
					// default drawing behavior - the corresponding after draw should always 
					// be called if the BeforeDrawTheme has been called.
					if ( !FilterPhaseHelper(DrawPhase.BeforeDrawTheme, drawFilter, phasesToFilter, ref drawParams) )
						hasDrawnTheme = this.DrawTheme( ref drawParams );

					// The after-theme phase is raised even when the before phase cancelled theme
					// drawing.
					FilterPhaseHelper(DrawPhase.AfterDrawTheme, drawFilter, phasesToFilter, ref drawParams );
				}

				// now proceed to draw the element if we haven't drawn the theme
				if (!hasDrawnTheme)
				{
					if (!FilterPhaseHelper(DrawPhase.BeforeDrawBackColor, drawFilter, phasesToFilter, ref drawParams))
						this.DrawBackColor( ref drawParams );

					FilterPhaseHelper(DrawPhase.AfterDrawBackColor, drawFilter, phasesToFilter, ref drawParams );

					if ( !FilterPhaseHelper(DrawPhase.BeforeDrawImageBackground, drawFilter, phasesToFilter, ref drawParams) )
						this.DrawImageBackground(ref drawParams);

					FilterPhaseHelper(DrawPhase.AfterDrawImageBackground, drawFilter, phasesToFilter, ref drawParams );

					if (!FilterPhaseHelper(DrawPhase.BeforeDrawBorders, drawFilter, phasesToFilter, ref drawParams))
						this.DrawBorders(ref drawParams);

					FilterPhaseHelper(DrawPhase.AfterDrawBorders, drawFilter, phasesToFilter, ref drawParams );
	

					if ( !FilterPhaseHelper(DrawPhase.BeforeDrawImage, drawFilter, phasesToFilter, ref drawParams) )
						this.DrawImage(ref drawParams);

					FilterPhaseHelper(DrawPhase.AfterDrawImage, drawFilter, phasesToFilter, ref drawParams );


					// The foreground phase allows the user to cancel the drawing of the foreground
					// which includes non-image part of the icon or the text.
					// 
					if ( !FilterPhaseHelper( DrawPhase.BeforeDrawForeground, drawFilter, phasesToFilter, ref drawParams ) )
						this.DrawForeground( ref drawParams );

					FilterPhaseHelper( DrawPhase.AfterDrawForeground, drawFilter, phasesToFilter, ref drawParams );
				}

				// If drawing a transition, don't call the BeforeDrawChildElements filter phase.
				// 
				if ( old_drawingTransition ||
					!FilterPhaseHelper( DrawPhase.BeforeDrawChildElements, drawFilter, phasesToFilter, ref drawParams ) )
				{	
					if ( this.HasChildElements )
					{
						// Allow an element to clip it's child elements to a specified rectangle
						//
						if(this.ClipChildren)
						{
							Graphics g = drawParams.Graphics;
							// ClipSelf may already have saved the original clip. It is not
							// overwritten, so restoring goes back to the clip from before this
							// element.
							if (oldClip == null)
								oldClip = g.Clip;

							Rectangle clipRect = this.ClipRectChildren;
							// The child clip rect is mirrored and zoomed like everything else
							// drawn, so it matches the painted child positions.
							drawParams.MirrorRectIfNeeded(ref clipRect, false);
							drawParams.AdjustForDrawing( ref clipRect );
							g.IntersectClip(clipRect);
						}
					
						this.DrawChildElements(ref drawParams);
					}
				}

				// If there's a transition in progress then there's no need to draw the focus
				// and other content because the transition draws a snapshot of the element.
				//
				if ( !old_drawingTransition )
				{
					// allow us to do things after the children have been drawn
					FilterPhaseHelper(DrawPhase.AfterDrawChildElements, drawFilter, phasesToFilter, ref drawParams);

					if (this.DrawsFocusRect)
					{
						// This records the last element that can draw focus during this pass, even
						// when the control is not focused.
						drawParams.ControlElement.LastElementWithFocus = this;

						// draw the focus rect in this element if it has the focus
						// or if we are forcing drawing as focus
						if (this.ForceDrawsFocusRect || drawParams.ControlElement.Control.Focused || drawParams.ForceDrawAsFocused)
						{
							if (!FilterPhaseHelper(DrawPhase.BeforeDrawFocus, drawFilter, phasesToFilter, ref drawParams))
								this.DrawFocus(ref drawParams);
						}
					}

					// allow us to complete the ui element drawing
					FilterPhaseHelper(DrawPhase.AfterDrawElement, drawFilter, phasesToFilter, ref drawParams );

					this.OnAfterDraw( ref drawParams );
				}

				if (oldClip != null)
				{
					drawParams.Graphics.Clip = oldClip;
					oldClip.Dispose();
				}

                // The region is only disposed when this element created its own, not when it
                // shares the parent's.
                if ( drawParams.themedElementRegion != null && defaultDrawParams.themedElementRegion != drawParams.themedElementRegion )
                {
                    drawParams.themedElementRegion.Dispose();
                    drawParams.themedElementRegion = null;
                }
			}
			finally
			{
				this.drawing = false;
				// Always paired with the BeginVerifyChildElements call above, even on early
				// returns.
				defaultDrawParams.ControlElement.EndVerifyChildElements( this, true );
			}
		}

		/// <summary>
		/// Returns true if the element will draw the focus rect when it has the focus.
		/// </summary>
		protected virtual bool DrawsFocusRect
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the element will draw the focus rect whenever the DrawElement
		/// is called even if the control doesn't have the focus.
		/// </summary>
		protected virtual bool ForceDrawsFocusRect
		{
			get { return false; }
		}

		/// <summary>
		/// Derived classes implement this method to supply appearance data for drawing
		/// </summary>
		/// <param name="appearance">Receives the appearance data.</param>
		/// <param name="requestedProps">For any properties set to NotSet this method resets them to
		/// a normal flag for any properties it doesn't set.</param>
		protected virtual void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		/// <summary>
		/// Paints the element's back color
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
        protected virtual void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBackColor(drawParams.InvalidRect);
		}
        
		/// <summary>
		/// Paints the element's image background
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected virtual void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawImageBackground();
		}

		/// <summary>
		/// Returns the border style of the element. Setting it is only supported by border elements.
		/// </summary>
		public virtual UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				return UIElementBorderStyle.None;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Returns the border sides of the element. Setting it is only supported by border elements.
		/// </summary>
		public virtual Border3DSide BorderSides
		{
			get
			{ 
				return Border3DSide.All;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		
		/// <summary>
		/// Gets the widths of the element's borders.
		/// </summary>
		/// <param name="style">The border style that has been applied to the element.</param>
		/// <param name="sides">The border sides that have been applied to the element.</param>
		public virtual UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			return DrawUtility.CalculateBorderWidths( style, sides, this );
		}

		/// <summary>
		/// Rectangle that excludes the area used by the border if the element is a border element
		/// </summary>
		public virtual Rectangle RectInsideBorders
		{
			get
			{ 
				Rectangle insideRect = this.Rect ;
				return Utilities.AdjustRectangleForBorders( this, insideRect );
			}
		}

		/// <summary>
		/// Overload of PointInElement with a default overlap value of True
		/// </summary>
		/// <param name="point">The query point in client coordinates</param>
		public bool PointInElement( Point point )
		{
			return this.PointInElement( point, true );
		}

		/// <summary>
		/// Determines whether the specified point is in the UIElement instance.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <param name="excludeOverlappingSiblings">If true, excludes points covered by overlapping sibling elements.</param>
		/// <returns>True if the point is in the element</returns>
		public bool PointInElement( Point point, bool excludeOverlappingSiblings )
		{
			return this.PointInElement( point, excludeOverlappingSiblings, false );
		}

		/// <summary>
		///  Overload of PointInElement with a ignoreClipping value of False
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <param name="excludeOverlappingSiblings">If true, excludes points covered by overlapping sibling elements.</param>
		/// <param name="ignoreClipping">View-only property used to determine whether content that exceeds the UIElement instance's bounding rectangle is seen or clipped.</param>
		public bool PointInElement( Point point, bool excludeOverlappingSiblings, bool ignoreClipping )
		{
			return this.PointInElement( point, excludeOverlappingSiblings, ignoreClipping, false, UIElementInputType.Unknown );
		}

		/// <summary>
		/// Determines whether the specified point is in the UIElement instance.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <param name="excludeOverlappingSiblings">If true, excludes points covered by overlapping sibling elements.</param>
		/// <param name="ignoreClipping">View-only property used to determine whether content that exceeds the UIElement instance's bounding rectangle is seen or clipped.</param>
		/// <param name="honorInputType">If true, additional checking will be done using <see cref="WantsInputNotification"/>.</param>
		/// <param name="inputType">If <paramref name="honorInputType"/> is true, this additional information is passed to <see cref="WantsInputNotification"/>.</param>
		/// <returns>True if the point is in the element.</returns>
		private bool PointInElement( Point point, bool excludeOverlappingSiblings, bool ignoreClipping, bool honorInputType, UIElementInputType inputType )
		{
			// The point must be inside this element, allowing for clipping, right-to-left and
			// zoom. A later sibling that contains the point means this element is covered, because
			// later siblings paint on top.
			if ( ! this.Contains( point, ignoreClipping ) || ( honorInputType && ! this.WantsInputNotification( inputType, point ) ) )
				return false;

			// if we don't want to test for ignore any overlappingSiblings then we are done.
			// Also, make sure we have a parent before asking any questions of our siblings.
			//
			if ( !excludeOverlappingSiblings || null == this.parentElement )
				return true;

			if ( this.parentElement.HasChildElements )
			{
				// iterate through siblings from the last one
				//
				for ( int i = this.parentElement.childElementsCollection.Count - 1; i >= 0; i -- )
				{
					UIElement siblingElement = this.parentElement.childElementsCollection[i];

					// if we have found ourself then we are done. Nothing is on top of us.
					//
					if ( siblingElement == this )
						break;

					if ( siblingElement != null && siblingElement.Contains( point ) )
					{
						// If the point is in the sibling, then also check whether that
						// sibling wants the input.
						// 
						if ( !honorInputType || siblingElement.WantsInputNotification( inputType, point ) )
							return false;
					}
				}
			}

			// if we got here then nothing was on top of us so we are the element.
			//
			return true;
		}

		/// <summary>
		/// Overload of Contains with a ignoreClipping value of False
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <returns>True if the point is in the element.</returns>
		public virtual bool Contains( Point point )
		{
			return this.Contains( point, false );
		}

		/// <summary>
		/// Determines whether the specified point is in the UIElement instance.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <param name="ignoreClipping">View-only property used to determine whether content that exceeds the UIElement instance's bounding rectangle is seen or clipped.</param>
		/// <returns>True if the point is in the element.</returns>
		public virtual bool Contains( Point point, bool ignoreClipping )
		{
			// If the element has a path, then use that to determine whether the point is in the
			// element or not.
			// 
			if ( null != this.Path )
				return this.Path.IsVisible( point );

			// The clip test uses the rect clipped by all ancestors, so a point in a hidden part
			// does not hit.
			return ignoreClipping ? this.DrawingRect.Contains( point ) : this.DrawingClipRect.Contains( point );
		}


		/// <summary>
		/// Determines of the element supports notification of when a mouse is over an adjustable part of the element.
		/// </summary>
		public virtual bool Adjustable															
		{ 
			get
			{ 
				return false;
			} 
		}
		

		/// <summary>
		/// Determines of the point is on an adjustable area of the element. (Default implementation always returns False)
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <returns>True if the point is in an adjustable area of the element.</returns>
		public virtual bool PointInAdjustableArea( Point point )
		{
			return false;
		}
		

		/// <summary>
		/// Recursively determines and returns the element in the hierarchy at the specified point that can be adjusted.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <returns>The UIElement instance that contains the specified point, or null if the point is not found.</returns>
		public UIElement AdjustableElementFromPoint( Point point)
		{
			return AdjustableElementFromPoint( point, UIElementInputType.Unknown );
		}

		/// <summary>
		/// Recursively determines and returns the element in the hierarchy at the specified point that can be adjusted.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <returns>The UIElement instance that contains the specified point, or null if the point is not found.</returns>
		/// <param name="inputType">An enumeration indicating whether an input is from a mouse or from touch. Set this 
		/// parameter to UIElementInputType.Unknown if the input is from a mouse. This parameter is used to determine 
		/// if the point ever gets to <see cref="WantsInputNotification"/>.</param>
		public UIElement AdjustableElementFromPoint( Point point, UIElementInputType inputType )
		{
			if ( ! this.WantsInputNotification( inputType, point ) )
				return null;

			// If we are adjustable and the point is on teh adjustable area.
			//
			if ( this.Adjustable && this.PointInAdjustableArea( point ) )
				return this;

			// The hit box is grown 3 pixels right and down, so a splitter on the far edge can
			// still be grabbed.
			Rectangle rect = this.DrawingRect;
			rect.Width += 3;
			rect.Height += 3;

			if ( ! rect.Contains( point ) )
				return null;
			
			// if we get through here, that means point we have passed in is located on this element,
			// but not on its adjustable area, but we could have some children that are
			// adjustable and maybe on the point itself
			//
			// we need to check them from the end of the array to the beginning
			//
			if ( this.HasChildElements )
			{
				// Children are checked from last to first, so the topmost adjustable child wins.
				for ( int i = childElementsCollection.Count - 1; i >= 0; i-- )
				{
					UIElement element = childElementsCollection[i];
					
					// we need to do additional checks in case we are not adjustable
					//
					element = element.AdjustableElementFromPoint( point, inputType );
					
					if ( null != element )
						return element;
				}
			}

			// not adjustable overall, and no children under this point
			//
			return null;
		}

		// AdjustableElementFromPoint overload where we specify the previous right to left.
		// 
		internal UIElement AdjustableElementFromPoint( Point point, UIElementInputType inputType, RightToLeft previousRightToLeft )
		{
			if ( !this.WantsInputNotification( inputType, point ) )
				return null;

			// If we are adjustable and the point is on teh adjustable area.
			//
			if ( this.Adjustable && this.PointInAdjustableArea( point ) )
				return this;

			Rectangle rect = this.DrawingRect;
			rect.Width += 3;
			rect.Height += 3;

			if ( !rect.Contains( point ) )
				return null;
			
			// if we get through here, that means point we have passed in is located on this element,
			// but not on its adjustable area, but we could have some children that are
			// adjustable and maybe on the point itself
			//
			// we need to check them from the end of the array to the beginning
			//
			if ( this.HasChildElements )
			{
				for ( int i = childElementsCollection.Count - 1; i >= 0; i-- )
				{
					UIElement element = childElementsCollection[i];
					
					// we need to do additional checks in case we are not adjustable
					//
					element = element.AdjustableElementFromPoint( point, inputType );
					
					if ( null != element )
						return element;
				}
			}

			// not adjustable overall, and no children under this point
			//
			return null;
		}


		/// <summary>
		/// Recursively determines and returns the element in the hierarchy at the specified point.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <returns>The UIElement instance that contains the specified point, or null if the point is not found.</returns>
		public UIElement ElementFromPoint( Point point )
		{
			return this.ElementFromPoint( point, false );
		}

		/// <summary>
		///  Recursively determines and returns the element in the hierarchy at the specified point.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <param name="ignoreClipping">View-only property used to determine whether content that exceeds the UIElement instance's bounding rectangle is seen or clipped.</param>
		/// <returns>The UIElement instance that contains the specified point, or null if the point is not found.</returns>
		public UIElement ElementFromPoint( Point point, bool ignoreClipping )
		{
			return this.ElementFromPoint( point, ignoreClipping, UIElementInputType.Unknown );
		}

		/// <summary>
		/// Recursively determines and returns the element in the hierarchy at the specified point.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <param name="inputType">The type of input used to filter out elements.</param>
		/// <returns>The UIElement instance that contains the specified point, or null if the point is not found.</returns>
		public UIElement ElementFromPoint( Point point, UIElementInputType inputType )
		{
			return this.ElementFromPoint( point, false, inputType );
		}

		/// <summary>
		///  Recursively determines and returns the element in the hierarchy at the specified point.
		/// </summary>
		/// <param name="point">The clientside point to be tested (in client coordinates).</param>
		/// <param name="ignoreClipping">View-only property used to determine whether content that exceeds the UIElement instance's bounding rectangle is seen or clipped.</param>
		/// <param name="inputType">The type of input used to filter out elements.</param>
		/// <returns>The UIElement instance that contains the specified point, or null if the point is not found.</returns>
		public UIElement ElementFromPoint( Point point, bool ignoreClipping, UIElementInputType inputType )
		{
			return ElementFromPoint( point, ignoreClipping, inputType, true, true );
		}

		/// <summary>
		/// Top-down hit test. Children are searched last to first so the topmost painted child
		/// wins. Clipping is ignored for children and sibling overlap is not rechecked, because the
		/// loop order already handles it.
		/// </summary>
		internal UIElement ElementFromPoint( Point point, bool ignoreClipping, UIElementInputType inputType, bool honorInputType, bool excludeOverlappingSiblings )
		{
			// if the point isn't in this element then we won't check our children
			//
			if ( !this.PointInElement( point, excludeOverlappingSiblings, ignoreClipping, honorInputType, inputType ) )
				return null;

			// call this method recursively for each child in this element's collection
			//
			if ( this.HasChildElements )
			{
				// if the point is in the child element then recursively
				// call ElementFromPoint
				//
				for ( int i = childElementsCollection.Count - 1; i >= 0; i -- )
				{
					UIElement element = childElementsCollection[i];

					element = element.ElementFromPoint( point, true, inputType, honorInputType, false );
					if ( null != element )
						return element;
				}
			}

			// if no child elements were in the given point return this element
			return this;
		}


		/// <summary>
		/// Returns whether this element supports the given input from any client entity (e.g. mouse/touch)
		/// </summary>
		/// <param name="inputType">An enumeration value indicating the type of event for which to check.</param>
		/// <param name="point">Client coordinate point of the incoming event.</param>
		/// <returns>True if this element supports the given input</returns>
		protected virtual bool WantsInputNotification( UIElementInputType inputType, Point point )
		{
			return true;
		}

		/// <summary>
		/// Derived classes use this to respond to paint messages to draw their borders
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure to used to access cached drawing objects and invalidation rectangles.</param>
		protected virtual void DrawBorders( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBorders();
		}


		/// <summary>
		/// Derived classes use this to respond to paint messages to draw their forground
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure to used to access cached drawing objects and invalidation rectangles.</param>
		protected virtual void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}


		/// <summary>
		/// Derived classes use this to respond to paint messages to draw their images
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure to used to access cached drawing objects and invalidation rectangles.</param>
		protected virtual void DrawImage( ref UIElementDrawParams drawParams )
		{
		}
		

		/// <summary>
		/// Derived classes use this to respond to paint messages to draw their focus rect
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure to used to access cached drawing objects and invalidation rectangles.</param>
		protected virtual void DrawFocus( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawFocusRectangle();
		}


		/// <summary>
		/// Returns true if the child elements are marked as dirty
		/// </summary>
		public bool ChildElementsDirty
		{
			get { return this.childElementsCollectionDirty; }
		}

		/// <summary>
		/// Returns the first existing element of the given type, optionally removing it from the list.
		/// </summary>
		/// <param name="existingElements">The list of existing elements.</param>
		/// <param name="type">The type of the element to extract.</param>
		/// <param name="removeExtractedElement">True to remove the extracted element from the list.</param>
		protected static object ExtractExistingElement( ArrayList existingElements,
			Type type, bool removeExtractedElement )
		{
			return UIElement.ExtractExistingElement(existingElements, type, removeExtractedElement, null);
		}

		/// <summary>
		/// Returns the first existing element of the given type and context, optionally removing it from the list.
		/// </summary>
		/// <param name="existingElements">The list of existing elements.</param>
		/// <param name="type">The type of the element to extract.</param>
		/// <param name="removeExtractedElement">True to remove the extracted element from the list.</param>
		/// <param name="context">The context the element must have, or null.</param>
		protected static object ExtractExistingElement( ArrayList existingElements,
			Type type,
			bool removeExtractedElement,
			object context )
		{
			if ( null == existingElements )
				return null;

			for ( int i = 0 ; i < existingElements.Count ; i++ )
			{
				object existingElement = existingElements[i];
				
				// Skip disposed elements so that they get recreated.
				//
				if ( null == existingElement || ( existingElement is DisposableObject &&
					( (DisposableObject)existingElement ).Disposed ) )
				{
					continue;
				}

				Type existingElementType = existingElement.GetType( );
				
				if ( existingElementType == type )
				{
					// if there is no context, or we're NOT checking a UIElement, OR we ARE checking 
					// a UIElement and its context matches the one we're looking for
					if ( null == context
						|| (false == existingElement is UIElement)
						|| ((UIElement)existingElement).HasContext(context ) )
					{
						if ( removeExtractedElement )
							existingElements[i] = null;

						return existingElement;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the work area of the screen on which the clipping rectangle will be drawn. Screen with maximum visible area is considered.
		/// </summary>
		/// <param name="rect">
		/// Clipping rectangle that needs to be displayed somewhere.
		/// </param>
		/// <returns>
		/// Work area of the screen on which the <paramref name="rect"/> will be displayed.
		/// </returns>
		/// <remarks>
		/// Windows 2000 and above has a concept of multi-monitor display support. This means
		/// the layout of the controls and other rectangles on the screen can overflow the work
		/// area. This method returns the work area of the screen that contains the maximum 
		/// visible area with respect to the clipping rectangle given. Additionally, it can
		/// be used to determine the work area when an existing rectangle is to be displayed 
		/// on the screen, for example normalize a rectangle to make it fit on the screen.
		/// </remarks>
		public static Rectangle GetDeskTopWorkArea( Rectangle rect )
		{
			return Utilities.ScreenFromRectangle( rect ).WorkingArea;
		}

		/// <summary>
		/// Returns true if the element supports vertical mouse panning.
		/// </summary>
		protected virtual bool SupportsVerticalMousePanning
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the element supports horizontal mouse panning.
		/// </summary>
		protected virtual bool SupportsHorizontalMousePanning
		{
			get { return false; }
		}

		/// <summary>
		/// Called when the element is panned horizontally.
		/// </summary>
		/// <param name="delta">The horizontal distance from the panning origin.</param>
		protected virtual void OnMousePanHorizontal( int delta )
		{ 
		}

		/// <summary>
		/// Called when the element is panned vertically.
		/// </summary>
		/// <param name="delta">The vertical distance from the panning origin.</param>
		protected virtual void OnMousePanVertical( int delta )
		{ 
		}

		/// <summary>
		/// Returns true if the element delegates mouse panning to its parent.
		/// </summary>
		protected virtual bool DelegateMousePanningToParent
		{
			// When true, OnMouseDown keeps walking to the parent to find the element that pans.
			get { return false; }
		}

		// Ascends the element hierarchy until an element that does not delegate
		// mouse panning to its parent is found. If every element up to the root
		// delegates, null is returned.
		//
		private UIElement MousePanningElement
		{
			get
			{
				for( UIElement element = this; null != element; element = element.Parent )
					if ( ! element.DelegateMousePanningToParent )
						return element;
					
				return null;
			}
		}
		
		/// <summary>
		/// Derived classes must override this method if they support mouse panning, if
		/// they need to resync themselves with the origin.
		/// </summary>
		protected virtual void OnMousePanCaptureTerminated()
		{ 
		}

		/// <summary>
		/// Derived classes should override this method if they need to perform any operations
		/// immediately before middle mouse button panning begins.
		/// </summary>
		protected virtual void OnMousePanCapture() 
		{ 
		}


		/// <summary>
		/// Picks the pan cursor from the current deltas. Inside the dead zone it shows a "no move"
		/// cursor for the supported axes. Otherwise it shows the arrow of the dominant supported
		/// axis, and vertical wins ties.
		/// </summary>
		private Cursor GetPanCursor( bool supportsVerticalPanning, bool supportsHorizontalPanning ) 
		{
			if( ! supportsVerticalPanning && ! supportsHorizontalPanning )
				return Cursor;

			if ( supportsVerticalPanning && supportsHorizontalPanning 
				&& GetHorizontalDelta() == 0 && GetVerticalDelta() == 0 )

				return Cursors.NoMove2D;

			if ( supportsVerticalPanning && ! supportsHorizontalPanning
				&& GetVerticalDelta() == 0) 

				return Cursors.NoMoveVert;

			if ( supportsHorizontalPanning && ! supportsVerticalPanning
				&& GetHorizontalDelta() == 0 ) 

				return Cursors.NoMoveHoriz;

			int horzDelta = Math.Abs( GetHorizontalDelta() );
			int vertDelta = Math.Abs( GetVerticalDelta() );

			// An axis that is not supported is zeroed so it can never become the dominant
			// direction.
			if ( ! supportsVerticalPanning )
				vertDelta = 0;
			if ( ! supportsHorizontalPanning )
				horzDelta = 0;

			if ( vertDelta >= horzDelta ) 
			{
				if ( GetVerticalDelta() < 0 )
					return Cursors.PanNorth;
				else
					return Cursors.PanSouth;
			}
			else 
			{
				if ( GetHorizontalDelta() < 0 ) 
					return Cursors.PanWest;
				else
					return Cursors.PanEast;			
			}
		}
		
		/// <summary>
		/// Signed horizontal distance of the cursor from the pan origin. Distances under
		/// panThreshold (4 pixels) count as 0, giving a dead zone around the origin. For example, 3
		/// pixels to the left gives 0, and 10 pixels to the left gives -10.
		/// </summary>
		private static int GetHorizontalDelta() 
		{
			Point currPos = Cursor.Position;
			if( currPos.X == mousePanningParams.origin.X)
				return 0;

			int delta = Math.Abs(mousePanningParams.origin.X - currPos.X );
			if ( delta < MousePanningParams.panThreshold )
				return 0;
			else if (currPos.X < mousePanningParams.origin.X) 
				return delta * -1;
			else 
				return delta;
		}

		/// <summary>
		/// Signed vertical distance of the cursor from the pan origin, with the same 4-pixel dead
		/// zone. Negative values are above the origin.
		/// </summary>
		private static int GetVerticalDelta()
		{
			Point currPos = Cursor.Position;
			if( currPos.Y == mousePanningParams.origin.Y)
				return 0;
			
			int delta = Math.Abs(mousePanningParams.origin.Y - currPos.Y );
			if ( delta < MousePanningParams.panThreshold )
				return 0;
			else if (currPos.Y < mousePanningParams.origin.Y) 
				return delta * -1;
			else 
				return delta;
		}

		/// <summary>
		/// Maps the vertical distance from the pan origin to a timer interval between maxPanTime
		/// and about minPanTime. The interval is 500 / e^(|delta| / w * ln(500/5)), where w is 40%
		/// of the primary screen's work-area height. For example, with w = 400 and delta = 200 the
		/// exponent is 0.5 * 4.605 and the interval is about 50 ms. At delta = 400 it is 5 ms.
		/// Farther drags scroll faster.
		/// </summary>
		private static int GetVertTimerInterval() 
		{
			int polarMaxPanTime = MousePanningParams.maxPanTime;
			int polarMinPanTime = MousePanningParams.minPanTime;
			// The integer division 500 / 5 gives exactly 100, so ln is about 4.605.
			double ln = Math.Log( (double)( polarMaxPanTime / polarMinPanTime ) );
			double xOverW = (double)GetVerticalDelta() / (double)GetPanningScreenHeight();
			xOverW = Math.Abs( xOverW * ln );
			int value = (int)( polarMaxPanTime / Math.Pow( Math.E, xOverW ) );
			// The interval is never allowed below 1, because a Windows Forms timer interval must
			// be positive.
			if ( value < 1 ) 
				return 1;
			return value;
		}

		/// <summary>
		/// Horizontal counterpart of GetVertTimerInterval, scaled by 40% of the primary screen's
		/// work-area width.
		/// </summary>
		private static int GetHorzTimerInterval() 
		{
			int polarMaxPanTime = MousePanningParams.maxPanTime;
			int polarMinPanTime = MousePanningParams.minPanTime;
			double ln = Math.Log( (double)( polarMaxPanTime / polarMinPanTime ) );
			double xOverW = (double)GetHorizontalDelta() / (double)GetPanningScreenWidth();
			xOverW = Math.Abs( xOverW * ln );
			int value = (int) ( polarMaxPanTime / Math.Pow( Math.E, xOverW ) );
			if ( value < 1 )
				return 1;
			return value;
		}

		/// <summary>
		/// The panning reference width is 40% of the primary screen's work area. For example, a
		/// 1920-pixel-wide work area gives 768.
		/// </summary>
		private static int GetPanningScreenWidth()
		{
			int workWidth = Utilities.GetPrimaryScreen().WorkingArea.Width;
			return (int)( workWidth * 0.4f );
		}
		
		private static int GetPanningScreenHeight()
		{
			int workHeight = Utilities.GetPrimaryScreen().WorkingArea.Height;
			return (int)( workHeight * 0.4f );
		}

		/// <summary>
		/// Tears down all shared pan state. Tick handlers are unhooked before the timers are
		/// dropped, so a pending tick cannot reach a stale element. The cursor and origin marker
		/// are restored. Calling this when no pan is active has no effect.
		/// </summary>
		internal static void StopPanning() 
		{
			if ( mousePanningParams.horzTimer != null ) 
			{
				mousePanningParams.horzTimer.Tick -= mousePanningParams.horzTimerTickHandler;
				mousePanningParams.horzTimer.Stop();
				mousePanningParams.horzTimerTickHandler = null;
				mousePanningParams.horzTimer = null;
			}
			if ( mousePanningParams.vertTimer != null ) 
			{
				mousePanningParams.vertTimer.Tick -= mousePanningParams.vertTimerTickHandler;
				mousePanningParams.vertTimer.Stop();
				mousePanningParams.vertTimerTickHandler = null;
				mousePanningParams.vertTimer = null;
			}

			if ( mousePanningParams.oldCursor != null )
				Cursor.Current = mousePanningParams.oldCursor;

			if ( mousePanningParams.originMarker != null ) 
			{
				mousePanningParams.originMarker.Hide();
				if ( null != mousePanningParams.originMarker )
					mousePanningParams.originMarker.Dispose();
				mousePanningParams.originMarker = null;
			}

			mousePanningParams.panningElement = null;
		}

		/// <summary>
		/// Each vertical tick re-reads the cursor. When horizontal movement now dominates and is
		/// supported, this timer stops and the horizontal timer restarts, so only one axis scrolls
		/// per tick.
		/// </summary>
		private void OnVertTimerTick( object sender, EventArgs args ) 
		{
			if( mousePanningParams.vertTimer == null ||
				mousePanningParams.panningElement == null || 
				mousePanningParams.panningElement.Disposed)
			return;

			UIElement element = mousePanningParams.panningElement;

			Size delta = new Size( GetHorizontalDelta(), GetVerticalDelta() );
			bool supportsHorzPanning = element.SupportsHorizontalMousePanning;

			Cursor.Current = element.GetPanCursor( true, supportsHorzPanning );

			// confirm that the vertical delta is still the delta used by the timer currently.
			// if horizontal delta is bigger then perform processing for horizontal

			if ( supportsHorzPanning && Math.Abs( delta.Width ) > Math.Abs( delta.Height ) ) 
			{
				mousePanningParams.vertTimer.Stop();
				if ( mousePanningParams.horzTimer != null )
				{
					mousePanningParams.horzTimer.Interval = mousePanningParams.horzInterval != null 
						? (int)mousePanningParams.horzInterval 
						: GetHorzTimerInterval();
					mousePanningParams.horzTimer.Start();
				}
				return;
			}

			// The handler above can run code that stops panning, which nulls the timer. It is
			// checked again before its interval is reset.
			if( mousePanningParams.vertTimer == null)
				return;

			// A fixed vertInterval overrides the distance-based speed.
			mousePanningParams.vertTimer.Interval = mousePanningParams.vertInterval != null
				? (int)mousePanningParams.vertInterval : GetVertTimerInterval();

			if( delta.Height != 0 )
				element.OnMousePanVertical( delta.Height );
		}

		/// <summary>
		/// Horizontal counterpart of OnVertTimerTick. When vertical movement dominates, it hands
		/// off to the vertical timer.
		/// </summary>
		private void OnHorzTimerTick( object sender, EventArgs args ) 
		{
			if( mousePanningParams.horzTimer == null ||
				mousePanningParams.panningElement == null || 
				mousePanningParams.panningElement.Disposed)
				return;

			UIElement element = mousePanningParams.panningElement;
			bool supportsVertPanning = element.SupportsVerticalMousePanning;

			Size delta = new Size( GetHorizontalDelta(), GetVerticalDelta() );

			Cursor.Current = element.GetPanCursor( supportsVertPanning, true );

			// confirm that the horizontal delta is still the delta used by the timer currently.
			// if ver delta is bigger then perform vertical processing.
			if ( supportsVertPanning && Math.Abs( delta.Height ) > Math.Abs( delta.Width ) ) 
			{
				mousePanningParams.horzTimer.Stop();
				if ( mousePanningParams.vertTimer != null )
				{
					mousePanningParams.vertTimer.Interval = mousePanningParams.vertInterval != null 
						? (int)mousePanningParams.vertInterval 
						: GetVertTimerInterval();
					mousePanningParams.vertTimer.Start();
				}
				return;
			}
			
			if( mousePanningParams.horzTimer == null)
				return;

			mousePanningParams.horzTimer.Interval = mousePanningParams.horzInterval != null
				? (int)mousePanningParams.horzInterval : GetHorzTimerInterval();

			if( delta.Width != 0 )
				element.OnMousePanHorizontal( delta.Width );
		}

		#region MousePanningParams

		/// <summary>
		/// Panning state is held in one static struct, so at most one pan is active across all
		/// elements. Thresholds are in pixels and times in milliseconds.
		/// </summary>
		internal struct MousePanningParams
		{
			public const int panThreshold = 4;
			public const int maxPanTime = 500;
			public const int minPanTime = 5;

			public System.Windows.Forms.Timer horzTimer;
			public System.Windows.Forms.Timer vertTimer;
			public EventHandler horzTimerTickHandler;
			public EventHandler vertTimerTickHandler;
			public Point origin;
			public Cursor oldCursor;
			public OriginMarker originMarker;
			public UIElement panningElement;
			public int? horzInterval;
			public int? vertInterval;

			public void OnTerminateCapture()
			{
				if ( null != this.panningElement )
					this.panningElement.OnMousePanCaptureTerminated();
			}
		}

		#endregion // MousePanningParams

		/// <summary>
		/// Returns true if this element is the element with the current mouse capture
		/// </summary>
		protected bool HasCapture
		{
			get
			{
				ControlUIElementBase controlUIElement = this.ControlElement;

				return null != controlUIElement && controlUIElement.ElementWithMouseCapture == this;
			}
		}

		/// <summary>
		/// Returns whether a user will be able to cancel a mouse capture of this element by
		/// pressing the Esc key. Defaults to <b>true</b>.
		/// </summary>
		public virtual bool CancelCaptureOnEscape
		{
			get { return true; }
		}

		/// <summary>
		/// Derived classes use this method to render themselves
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure to used to access cached drawing objects and invalidation rectangles.</param>
		protected virtual bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}

		/// <summary>
		/// Derived classes use this to respond to paint messages to draw their children
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure to used to access cached drawing objects and invalidation rectangles.</param>
		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			// draw the child elements 
			//
			for ( int i = 0; i < this.childElementsCollection.Count ; i++ )
			{
				UIElement element = this.childElementsCollection[i];

				element.DrawElement( ref drawParams );		
			}
		}


		/// <summary>
		/// Derived classes use this to determine what portion of the invalidRect is really necessary to redraw
		/// </summary>
		/// <param name="invalidRect">The rectangle that needs to be redrawn.</param>
		/// <param name="rightToLeftOffset">The amount to offset the rect if right-to-left.</param>
		/// <param name="zoomFactor">The zoom factor to apply.</param>
		/// <returns>The rectangle that represents the intersection of this element's rect and the invalidRect.</returns>
		protected virtual Rectangle IntersectInvalidRect(Rectangle invalidRect, int rightToLeftOffset, float zoomFactor = 1)
		{
			Rectangle rect = this.Rect;

			rect.Offset( rightToLeftOffset, 0 );

			return Rectangle.Intersect( invalidRect, Utilities.GetRectangleForZoomFactor( rect, zoomFactor, false ) );
		}

		/// <summary>
		/// Determines if the passed in type matches the context
		/// </summary>
		/// <param name="context">The object to check.</param>
		/// <param name="typeToCheck">The type to check against.</param>
		public static bool IsContextOfType(object context, System.Type typeToCheck)
		{
			if (context == null || typeToCheck == null)
				return false;

			System.Type contextType = context.GetType();

			if (contextType == typeToCheck || typeToCheck.IsAssignableFrom(contextType))
				return true;

			return false;
		}
		
		/// <summary>
		/// Returns or sets an object that is used to provide a ToolTip for the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>IToolTipItem</b> is an interface defined in the Infragistics.Win.ToolTips namespace. For more information about the IToolTipItem interface or
		/// the ToolTip features of the UltraToolTipManager, please see the UltraToolTipManager component's Help under UltraToolTipManager Component.
		/// </para>
		/// <para class="body">
		/// Controls drawn by the Infragistics XWin Edition controls (such as the UltraGrid&#8482; for Windows) can use an instance of the 
		/// UltraToolTipManager component to provide ToolTips for certain areas and elements of the ui. For more information about 
		/// obtaining ToolTips for these areas, refer to the documentation for a particular control.
		/// </para>
		/// </remarks>
		public virtual IToolTipItem	ToolTipItem
		{
			get
			{
				return this.toolTipItem;
			}
			set
			{
				this.toolTipItem = value;
			}
		}
		private IToolTipItem toolTipItem = null;

		/// <summary>
		/// Provides an interface that services ink added to the UIElement instance.
		/// </summary>
		protected virtual IInkProvider InkProvider
		{
			get
			{
				// The ink provider is taken from the root, so every element in the tree shares the
				// control's provider.
				UIElement root = this;

				while ( root.parentElement != null )
					root = root.parentElement;

				ControlUIElementBase root_controlElem = root as ControlUIElementBase;

				if ( root_controlElem != null )
					return root_controlElem.GetInkProvider();

				return null;
			}
		}
		#region IsAccessibleElement
		/// <summary>
		/// Returns true if the element is accessible.  Defaults to false.
		/// Derived classes can override and return true to indicate whether the object
		/// is accessible.  Additionally, they can override AccessibilityInstance to
		/// return the custom AccessibleObject.  Any objects whose parent's are not
		/// marked as accessible will not be accessible themselves.
		/// </summary>
		public virtual bool IsAccessibleElement
		{
			get { return false; }
		}
		#endregion // IsAccessibleElement

		#region AccessibilityInstance
		/// <summary>
		/// Returns the AccessibleObject for the element.  Defaults to null.
		/// Derived classes can override to return a custom AccessibleObject.  They
		/// can also override IsAccessibleObject to indicate that the element is 
		/// accessibile.
		/// </summary>
		public virtual AccessibleObject AccessibilityInstance
		{
			get	{ return null;}
		}

		#endregion // AccessibilityInstance

		#region AccessibilityInstanceResolved
		/// <summary>
		/// A resolved AccessibleObject instance for this element.  If <see cref="AccessibilityInstance"/>
		/// returns null, we walk our parent elements until we resolve an element, or eventually the root
		/// element resolves.
		/// </summary>
		public AccessibleObject AccessibilityInstanceResolved
		{
			get
			{
				// if we have one it, then return it
				AccessibleObject accObj = this.AccessibilityInstance;
				if ( accObj != null )
					return accObj;

				// else check the parent
				if ( null != this.parentElement )
					return this.parentElement.AccessibilityInstanceResolved;

				// couldn't resolve so return null
				return null;
			}
		}
		#endregion	// AccessibilityInstanceResolved

		#region Navigate
		/// <summary>
		/// Navigate to an element in the given direction.
		/// </summary>
		/// <param name="navdir">The navigation direction.</param>
		/// <returns>The AccessibleObject for the element in the given direction.</returns>
		public virtual AccessibleObject Navigate( AccessibleNavigation navdir ) 
		{
			return this.Navigate( navdir, null );
		}
        #endregion	// Navigate
        
		#region Navigate(..., includedTypes)
		/// <summary>
		/// Navigates using the specified directions and only returning elements whose types
		/// match from the specified types. This means all elements attempting to match the search
		/// criteria will only match if they are of type specified in the includedTypes array.
		/// </summary>
		/// <param name="navdir">The accessible navigation direction.</param>
		/// <param name="includedTypes">An array of UIElement types to limits the navigation to.</param>
		/// <returns>The accessible object or null if this information can't be determined.</returns>
		public virtual AccessibleObject Navigate( AccessibleNavigation navdir, Type[] includedTypes ) 
		{
			switch(navdir) 
			{
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Right:

					AccessibleObject returnObject = this.DirectionNavigateHelper(navdir, true, includedTypes);

					if(returnObject == null)
						returnObject = this.DirectionNavigateHelper(navdir, false, includedTypes);
					
					return returnObject;

				case AccessibleNavigation.Next:
				case AccessibleNavigation.Previous:
					
					// we only support this style of navigation if we have a
					// parent element.
					if(this.Parent == null)
						return null;					

					// Next and Previous step through sibling order, skipping children that are not
					// accessible or not of an included type.
					int index = this.Parent.ChildElements.IndexOf(this);

					int iterator, end;

					if(navdir == AccessibleNavigation.Previous) 
					{
						// Previous counts down and stops once index -1 is passed.
						iterator = -1;
						end = -1;
					}
					else 
					{
						iterator = 1;						
						end = this.Parent.ChildElements.Count;
					}

					// skip elements that aren't accessible or not of the included types
					for ( int i = index + iterator; i != end; i += iterator ) 
					{						
						UIElement child = this.Parent.ChildElements[i];
						if ( null != child 
							&& child.IsAccessibleElement 
							&& IsObjectInTypeList(child, includedTypes))
						{
							return child.AccessibilityInstance;
						}
					}							

					return null;

				case AccessibleNavigation.FirstChild:					
					
					AccessibleObject thisAccObj = this.AccessibilityInstance;

					if ( thisAccObj != null && thisAccObj.GetChildCount() > 0 )
						return thisAccObj.GetChild( 0 );

					return null;

				case AccessibleNavigation.LastChild:
					
					AccessibleObject thisAccObj2 = this.AccessibilityInstance;

					if ( thisAccObj2 != null )
					{  
						int childCount = thisAccObj2.GetChildCount();
				
						if ( childCount > 0 )						
							return thisAccObj2.GetChild( childCount - 1 );
					}

					return null;

				default:
					return null;
			}
		}
		#endregion // Navigate(..., includedTypes)


		#region DirectionNavigateHelper
		/// <summary>
		/// Spatial accessibility navigation among accessible siblings. The first pass only
		/// considers siblings overlapping this element on the perpendicular axis, and Navigate
		/// falls back to any sibling when that pass finds nothing. The nearest edge in the
		/// direction wins.
		/// </summary>
		private AccessibleObject DirectionNavigateHelper( AccessibleNavigation navdir, 
			bool withinOppositeBounds, Type[] includedTypes )
		{				
			// we only support direction style accessibility
			// navigation if we have a parent element.
			if( this.Parent == null)
				return null;			

			Rectangle parentRectBounds = this.Rect;
			UIElement foundCandidate = null;					

			foreach(UIElement child in this.Parent.ChildElements) 
			{	
				if(object.ReferenceEquals(child, this) || child == null || ! child.IsAccessibleElement || ! IsObjectInTypeList( child, includedTypes ) )
					continue;

				Rectangle childElementRectBounds = child.Rect;					
				
				
				switch(navdir) 
				{
					case AccessibleNavigation.Up:
						// first element candidate is the child located above
						// the middle of the parent					
						if( withinOppositeBounds && (childElementRectBounds.Right <= parentRectBounds.Left || childElementRectBounds.Left >= parentRectBounds.Right))
							continue;                         

						if(childElementRectBounds.Top < parentRectBounds.Top) 
						{	
							if(foundCandidate == null)
								foundCandidate = child;
							else if(foundCandidate.Rect.Top < childElementRectBounds.Top)
								foundCandidate = child;
						}
						break;

					case AccessibleNavigation.Down:
						// first element candidate is the child located below
						// the middle of the parent
						if ( withinOppositeBounds && (childElementRectBounds.Right < parentRectBounds.Left || childElementRectBounds.Left >= parentRectBounds.Right) )
							continue;						

						if(childElementRectBounds.Top > parentRectBounds.Top) 
						{
							if(foundCandidate == null)
								foundCandidate = child;
							else if (foundCandidate.Rect.Top > childElementRectBounds.Top) 
								foundCandidate = child;
						}
						break;

					case AccessibleNavigation.Left:
						// first element candidate is the child located left
						// of the middle of the parent
						if(withinOppositeBounds && (childElementRectBounds.Bottom < parentRectBounds.Top || childElementRectBounds.Top >= parentRectBounds.Bottom) )
							continue;

						if(childElementRectBounds.Left < parentRectBounds.Left) 
						{
							if(foundCandidate == null)
								foundCandidate = child;
							else if(foundCandidate.Rect.Left < childElementRectBounds.Left)
								foundCandidate = child;
						}
						break;

					case AccessibleNavigation.Right:
						// first element candidate is the child located right
						// of the middle of the parent
						if(withinOppositeBounds && (childElementRectBounds.Bottom < parentRectBounds.Top || childElementRectBounds.Top >= parentRectBounds.Bottom) )
							continue;

						if(childElementRectBounds.Left > parentRectBounds.Left) 
						{
							if(foundCandidate == null)
								foundCandidate = child;
							else if (foundCandidate.Rect.Left > childElementRectBounds.Left)
								foundCandidate = child;
						}
						break;
				}
			}		

			if ( null != foundCandidate && foundCandidate.IsAccessibleElement )
				return foundCandidate.AccessibilityInstance;

			return null;
		}

		#endregion DirectionNavigateHelper

		#region HitTest
		/// <summary>
		/// Returns the AccessibleObject for a given location.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <returns>The object for the given location.</returns>
		public virtual AccessibleObject HitTest(int  x, int  y) 
		{
			// Screen coordinates are converted to client coordinates, which needs a live handle.
			// Then the search climbs from the hit element to this element for the first accessible
			// object.
			Control parentControl = this.Control;

			// No parent control or valid handle, return null
			if ( null == parentControl || parentControl.IsDisposed || !parentControl.IsHandleCreated )
				return null;

			Point pt = parentControl.PointToClient( new Point(x, y) );

			// findElement 
			UIElement findElement = this.ElementFromPoint( pt );

			if ( null == findElement )
				return null;

			// try to find AccessibleObject starting at point location and tracing back up the chain to the 
			// root/parent
			while ( findElement != null  ) 
			{
				if( findElement.IsAccessibleElement )
				{
					AccessibleObject localAccObj = findElement.AccessibilityInstance;

					if(localAccObj != null)
						return localAccObj;
				}

				// no reason to get to its parent since
				// its already the parent
				if ( object.ReferenceEquals( findElement, this) )
					break;

				findElement = findElement.Parent;
			}

			// not found so return null
			return null;
		}
		#endregion // HitTest

		/// <summary>
		/// Determines the region that will be used to theme the element.
		/// </summary>
		/// <remarks>This is useful for drawing shadows.  For example, using
		/// this region, we would only draw the shadow outside
		/// the region.  (See <see cref="Infragistics.Win.ShadowPasses"/>).</remarks>
		public virtual System.Drawing.Region ThemedElementRegion
		{
			get
			{
				return null;
			}
		}		
		
		#region IsObjectInTypeList
		/// <summary>
		/// A null list accepts every object. Otherwise any assignable type matches, including base
		/// types and interfaces.
		/// </summary>
		private static bool IsObjectInTypeList(object obj, Type[] typeList) 
		{
			if ( null == typeList ) 
				return true;

			foreach (Type type in typeList)
			{
				if(type.IsAssignableFrom(obj.GetType()))
					return true;
			}

			return false;
		}
		#endregion // IsObjectInTypeList

		/// <summary>
		/// Returns true if this element is descendant of the specified element.
		/// </summary>
		public bool IsDescendantOf( UIElement element )
		{
			UIElement ancestor = this;

			while( null != ancestor && ancestor != element )
				ancestor = ancestor.Parent;

			return ( null != ancestor );
		}

		#region UIRole, UIRoleResolved, GetComponentRole, GetUIRole

		/// <summary>
		/// Returns the UIRole for the UIElement.
		/// </summary>
		public virtual UIRole UIRole
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the UIRole for the UIElement that takes into account the UIRole property and any assigned UIRole(s) on
		/// any ancestor element.
		/// </summary>
		public UIRole UIRoleResolved
		{
			get
			{
				// The nearest explicit role, from this element up, wins.
				UIRole role = this.UIRole;
				if ( role == null && this.parentElement != null )
					role = this.parentElement.UIRoleResolved;

				return role;
			}
		}

		/// <summary>
		/// Returns the ComponentRole by walking up the ancestor chain to the control.
		/// </summary>
		/// <returns>A ComponentRole or null.</returns>
		protected internal ComponentRole GetComponentRole()
		{
			UIElement element = this;

			while ( element != null &&
				false == element is ControlUIElementBase &&
				false == element is EmbeddableUIElementBase )
			{
				element = element.parentElement;
			}

			ComponentRole compRole = null;
			if ( element is EmbeddableUIElementBase )
			{
				EmbeddableUIElementBase embElem = (EmbeddableUIElementBase)element;
				compRole = embElem.Owner.GetComponentRole( embElem.OwnerContext );
			}
			else if ( element != null )
				compRole = element.ControlElement.ComponentRole;

			return compRole;
		}

		/// <summary>
		/// Gets the UIRole from the ComponentRole by walking up the ancestor chain to the control.
		/// </summary>
		/// <param name="roleName">A string indicating the name of the UIRole property</param>
		/// <returns>A UIRole or null</returns>
		protected UIRole GetUIRole( string roleName )
		{
			ComponentRole compRole = this.GetComponentRole();
			if ( compRole == null )
				return null;

			return compRole.GetRole( roleName );
		}

		#endregion //UIRole, UIRoleResolved, GetComponentRole, GetUIRole

		[System.Diagnostics.ConditionalAttribute("DEBUG")]
		internal void DumpElementTree( )
		{
			UIElement.DumpElementTree( this );
		}

		private static void DumpElementTree( UIElement parentElement )
		{
			if ( parentElement.HasChildElements )
			{
				foreach( UIElement child in parentElement.ChildElements )
				{
					UIElement.DumpElementTree( child );
				}
			}
		}

		/// <summary>
		/// Recursively determines the HT value for a WM_NCHITTEST message.
		/// </summary>
		/// <param name="point">A point to be tested (in client coordinates).</param>
		/// <returns>The HT value for a WM_NCHITTEST message.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual int GetNonClientHitTestCode(System.Drawing.Point point)
		{
			if (this.parentElement != null)
				return this.parentElement.GetNonClientHitTestCode(point);
			else
			{
				// 1 is the HTCLIENT hit-test code, so the root reports client area unless an
				// element overrides it.
				return 1;
			}
		}

		#region InitiateTransition

		/// <summary>
		/// Requests that the UIElement transition to its active state.
		/// </summary>
		/// <param name="settings">The transition settings to apply.</param>
		/// <param name="transitionType">Specifies what transition to use internally.</param>
		/// <seealso cref="Infragistics.Win.UIElementTransitionType"/>
		/// <seealso cref="Infragistics.Win.ControlUIElementBase.InitiateTransition"/>
		/// <seealso cref="Infragistics.Win.TransitionSettings"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void InitiateTransition( TransitionSettings settings, UIElementTransitionType transitionType )
		{
			// Every transition type currently resolves to the fade transition.
			Transition transition = null;

			if ( transitionType == UIElementTransitionType.Fade )
				transition = FadeTransition.Instance;
			else
			{
				// Other transition types fall back to the fade transition.
				// 
				transition = FadeTransition.Instance;
			}

			this.ControlElement.InitiateTransition( settings, transition, this );
		}

		#endregion // InitiateTransition

		#region FindElementInDirection
		/// <summary>
		/// Returns the closest element in the specified direction within the element hierarchy that contains the starting element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This overload will locate a closest element within the parent element, if the starting element has a parent.
		/// Otherwise it will search within the starting element.</p>
		/// </remarks>
		/// <param name="direction">The direction to search for a valid element.</param>
		/// <param name="startingElement">The element whose rect will be used as the beginning point for the search.</param>
		/// <returns>The valid element that is closest to the starting element in the specified direction, or null if there is no valid element.</returns>
		public static UIElement FindElementInDirection(FindDirection direction, UIElement startingElement)
		{
			return FindElementInDirection(direction, new FindElementEvaluator(startingElement));
		}

		/// <summary>
		/// Finds an element in a specified direction within the element hierarchy that contains the starting element,
		/// using an evaluator object to control the find operation.
		/// </summary>
		/// <param name="direction">The direction to search for a valid element.</param>
		/// <param name="evaluator">The <see cref="FindElementEvaluator"/> helper class instance.</param>
		/// <returns>The valid element that matches the search criteria defined by the evaluator, or null if there is no valid element.</returns>
		/// <exception cref="ArgumentNullException">Thrown if the evaluator parameter is null.</exception>
		public static UIElement FindElementInDirection(FindDirection direction, FindElementEvaluator evaluator)
		{
			if (evaluator == null)
				throw new ArgumentNullException("evaluator");

			// First, search for elements in the desired direction.
			UIElement closestElement = FindClosestElementInDirection(direction, evaluator);
			if (closestElement != null || !evaluator.WrapAround)
				return closestElement;

			// If that failed and wrapAround is specified, restart the search in the other direction
			// from the farthest point.
			return FindFarthestElementInDirection(GetOppositeDirection(direction), evaluator);
		}


		/// <summary>
		/// Helper method for FindElementInDirection.  Encapsulates all third-pass logic.
		/// </summary>
		/// <param name="direction">The direction to search in.</param>
		/// <param name="evaluator">The evaluator controlling the search.</param>
		/// <param name="childToExclude">Will be null on third-pass calls inside the originally starting element's children collection.</param>
		private UIElement FindClosestChildElementInDirection(FindDirection direction, FindElementEvaluator evaluator, UIElement childToExclude)
		{
			// For third-pass calls inside the currently executing element's children collection,
			// check for validity.
			if (childToExclude == null && CanFindInDirection(direction, evaluator) && evaluator.IsFindCandidate(this))
				return this;

			// Bail out now if we're outside the search range or there are no descendants to search.
			if (!CanContainFindableElementInDirection(direction, evaluator.StartingElement.Rect) 
				|| !evaluator.SearchDescendants(this))
			{
				return null;
			}

			// Otherwise, go through the child elements and check for a valid element.
			UIElement closestValidElement = null;
			foreach (UIElement childElement in ChildElements)
			{
				// Don't question the validity of the child element we just traversed from,
				// since the second pass has already taken care of it.
				if (childElement != childToExclude)
				{
					// Compute the closest descendent.
					UIElement closestDescendentElement = childElement.FindClosestChildElementInDirection(direction, evaluator, null);

					// Select the closer of the closest descendent and the closest valid element so far.
					closestValidElement = evaluator.StartingElement.GetCloserElementInDirection(direction, closestValidElement, closestDescendentElement);
				}
			}

			// Return the closest element in the desired direction, as tested in the third pass logic on
			// all children of this element, and each child's children, etc.
			return closestValidElement;
		}


		/// <summary>
		/// Helper method for FindElementInDirection.  Encapsulates all second-pass logic.
		/// </summary>
		/// <param name="direction">The direction to search in.</param>
		/// <param name="evaluator">The evaluator controlling the search.</param>
		private static UIElement FindClosestElementInDirection(FindDirection direction, FindElementEvaluator evaluator)
		{
			// Loop through the evaluator pre-initialized startup element and its parents, moving backwards up the element hierarchy.
			UIElement searchElement = evaluator.StartingElement;
			UIElement parentElement = searchElement.parentElement;
			UIElement closestValidElement = null;
			while (parentElement != null && evaluator.SearchParent(searchElement))
			{
				// Compute the closest descendant to the element we just walked from.
				UIElement closestDescendentElement = parentElement.FindClosestChildElementInDirection(direction, evaluator, searchElement);
				
				// If we want the closest valid element which is defined in the current parent's children collection, we're done.
				if (closestDescendentElement != null && !evaluator.SearchAncestorsWhenElementFound)
					return closestDescendentElement;
				
				// Select the closer of the closest descendent and the closest valid element so far.
				closestValidElement = evaluator.StartingElement.GetCloserElementInDirection(direction, closestValidElement, closestDescendentElement);
				
				// Stash away the parent element and move backwards up the hierarchy.
				searchElement = parentElement;
				parentElement = parentElement.parentElement;
			}

			// If we've fallen through to here, we've searched the entire element hierarchy in the desired direction.
			return closestValidElement;
		}


		/// <summary>
		/// Helper method for FindElementInDirection.  Encapsulates all third-pass logic.
		/// </summary>
		/// <param name="direction">The direction to search in.</param>
		/// <param name="evaluator">The evaluator controlling the search.</param>
		/// <param name="childToExclude">Will be null on third-pass calls inside the originally starting element's children collection.</param>
		private UIElement FindFarthestChildElementInDirection(FindDirection direction, FindElementEvaluator evaluator, UIElement childToExclude)
		{
			// Bail out now if there are no descendants to search.
			if (CanContainFindableElementInDirection(direction, evaluator.StartingElement.Rect) && evaluator.SearchDescendants(this))
			{
				// Otherwise, go through the child elements and check for a valid element.
				UIElement farthestValidElement = null;
				foreach (UIElement childElement in ChildElements)
				{
					// Don't question the validity of the child element we just traversed from,
					// since the second pass has already taken care of it.
					if (childElement != childToExclude)
					{
						// Compute the farthest descendent.
						UIElement farthestDescendentElement = childElement.FindFarthestChildElementInDirection(direction, evaluator, null);

						// Select the farthest of the farthest descendent and the farthest valid element so far.
						farthestValidElement = evaluator.StartingElement.GetFartherElementInDirection(direction, farthestValidElement, farthestDescendentElement);
					}
				}

				// Return the farthest element in the desired direction, if any children were found.
				if (farthestValidElement != null)
					return farthestValidElement;
			}

			// If after checking all children we didn't find a valid element, then we should check
			// the first pass as well.
			if (childToExclude == null && CanFindInDirection(direction, evaluator) && evaluator.IsFindCandidate(this))
				return this;

			// We didn't find a valid element.
			return null;
		}


		/// <summary>
		/// Helper method for FindElementInDirection.  Encapsulates all fourth- and fifth-pass logic.
		/// </summary>
		/// <param name="direction">The direction to search in.</param>
		/// <param name="evaluator">The evaluator controlling the search.</param>
		private static UIElement FindFarthestElementInDirection(FindDirection direction, FindElementEvaluator evaluator)
		{
			// Loop through the pre-initialized startup element and its parents, moving backwards up the element hierarchy.
			UIElement searchElement = evaluator.StartingElement;
			UIElement parentElement = searchElement.parentElement;
			UIElement farthestValidElement = null;
			while (parentElement != null && evaluator.SearchParent(searchElement))
			{
				// Compute the farthest descendant to the element we just walked from.
				UIElement farthestDescendentElement = parentElement.FindFarthestChildElementInDirection(direction, evaluator, searchElement);
				
				// Select the farthest of the farthest descendent and the farthest valid element so far.
				farthestValidElement = evaluator.StartingElement.GetFartherElementInDirection(direction, farthestValidElement, farthestDescendentElement);

				// Stash away the parent element and move backwards up the hierarchy.
				searchElement = parentElement;
				parentElement = parentElement.parentElement;
			}

			// Return the farthest element that was found, if any.
			return farthestValidElement;
		}


		/// <summary>
		/// Calculates the distance from this element to a specified destination element in the specified direction.
		/// </summary>
		/// <param name="direction">The direction in which to calculate the distance.</param>
		/// <param name="destinationElement">The element to which to calculate the distance.</param>
		/// <returns>An integer value representing the distance to the specified element, or int.MaxValue if the direction parameter is invalid.</returns>
		private int CalculateDirectionalDistance(FindDirection direction, UIElement destinationElement)
		{
			int distance;
			switch (direction)
			{
				case FindDirection.Above:
					distance = this.Rect.Top - destinationElement.Rect.Bottom;
					break;
				case FindDirection.Below:
					distance = destinationElement.Rect.Top - this.Rect.Bottom;
					break;
				case FindDirection.Left:
					distance = this.Rect.Left - destinationElement.Rect.Right;
					break;
				case FindDirection.Right:
					distance = destinationElement.Rect.Left - this.Rect.Right;
					break;
				default:
					return int.MaxValue;
			}
			
			// Overlapped elements should have a distance of zero, not negative.
			if (distance < 0)
				return 0;

			return distance;
		}


		/// <summary>
		/// Calculates the distance from the center line of this element to a specified destination element in the specified direction.
		/// </summary>
		/// <param name="direction">The direction in which to calculate the distance.</param>
		/// <param name="destinationElement">The element to which to calculate the distance.</param>
		/// <returns>An integer value representing the distance to the specified element, or int.MaxValue if the direction parameter is invalid.</returns>
		private int CalculateDirectionalDistanceFromCenterLine(FindDirection direction, UIElement destinationElement)
		{
			Rectangle destRect = destinationElement.Rect;
			Rectangle fromRect = this.Rect;
			switch (direction)
			{
				case FindDirection.Above:
				case FindDirection.Below:
				{
					// Check for whether the destination element completely contains the center line of the
					// from element, and give it preference if this is the case.
					int fromCenter = (fromRect.Left + fromRect.Right) / 2;
					if ((destRect.Left <= fromCenter) && (fromCenter <= destRect.Right))
						return 0;

					// Otherwise, check for which edge we are closer to.
					int fromDistance = Math.Abs(fromCenter - destRect.Left);
					int toDistance = Math.Abs(fromCenter - destRect.Right);
					return Math.Min(fromDistance, toDistance);
				}
				case FindDirection.Left:
				case FindDirection.Right:
				{
					// Check for whether the destination element completely contains the center line of the
					// from element, and give it preference if this is the case.
					int fromCenter = (fromRect.Top + fromRect.Bottom) / 2;
					if ((destRect.Top <= fromCenter) && (fromCenter <= destRect.Bottom))
						return 0;

					// Otherwise, check for which edge we are closer to.
					int fromDistance = Math.Abs(fromCenter - destRect.Top);
					int toDistance = Math.Abs(fromCenter - destRect.Bottom);
					return Math.Min(fromDistance, toDistance);
				}
				default:
					return int.MaxValue;
			}
		}


		private bool CanContainFindableElementInDirection(FindDirection direction, Rectangle findSourceRect)
		{
			// Rough pass -- only search elements anywhere in the whole range.
			if (!IsPartiallyInDirection(direction, findSourceRect))
				return false;

			// Fine pass -- if we're in a range we like, check whether there's an overlap we like.
			return HasOverlapInDirection(direction, findSourceRect);
		}


		/// <summary>
		/// When the evaluator excludes overlapped elements, a candidate must lie wholly past the
		/// source edge. Otherwise extending past it is enough.
		/// </summary>
		private bool CanFindInDirection(FindDirection direction, FindElementEvaluator evaluator)
		{
			// Also return orthogonally overlapped elements, or only completely orthogonally overlapped elements?
			Rectangle findSourceRect = evaluator.StartingElement.Rect;
			if (evaluator.ExcludeOverlappedElements)
			{
				// Rough pass -- only find from elements fully in the direction of search.
				if (!IsFullyInDirection(direction, findSourceRect))
					return false;
			}
			else
			{
				// Rough pass -- also find from overlapped elements, not just elements fully in the direction of search.
				if (!IsPartiallyInDirection(direction, findSourceRect))
					return false;
			}

			// Fine pass -- make sure there's orthogonal overlap.
			return HasOverlapInDirection(direction, findSourceRect);
		}


		/// <summary>
		/// Returns the closer of two elements in a specified direction.
		/// </summary>
		/// <param name="direction">The direction in which to compare.</param>
		/// <param name="candidate1">The first candidate.</param>
		/// <param name="candidate2">The second candidate.</param>
		private UIElement GetCloserElementInDirection(FindDirection direction, UIElement candidate1, UIElement candidate2)
		{
			// If two candidates aren't passed in, return whichever one was.
			if (candidate1 == null)
				return candidate2;
			if (candidate2 == null)
				return candidate1;

			// Otherwise, check for the closest distance.
			int distance1 = CalculateDirectionalDistance(direction, candidate1);
			int distance2 = CalculateDirectionalDistance(direction, candidate2);
			if (distance1 < distance2)
				return candidate1;
			if (distance2 < distance1)
				return candidate2;

			// If the candidates are equal in distance, give whichever one yields a smaller difference
			// from center line preference.  (If they are equal, still return the first candidate.)
			int centerDistance1 = CalculateDirectionalDistanceFromCenterLine(direction, candidate1);
			int centerDistance2 = CalculateDirectionalDistanceFromCenterLine(direction, candidate2);
			return (centerDistance1 <= centerDistance2 ? candidate1 : candidate2);
		}


		/// <summary>
		/// Returns the farther of two elements in a specified direction.
		/// </summary>
		/// <param name="direction">The direction in which to compare.</param>
		/// <param name="candidate1">The first candidate.</param>
		/// <param name="candidate2">The second candidate.</param>
		private UIElement GetFartherElementInDirection(FindDirection direction, UIElement candidate1, UIElement candidate2)
		{
			// If two candidates aren't passed in, return whichever one was.
			if (candidate1 == null)
				return candidate2;
			if (candidate2 == null)
				return candidate1;

			// Otherwise, check for the farthest distance.
			int distance1 = CalculateDirectionalDistance(direction, candidate1);
			int distance2 = CalculateDirectionalDistance(direction, candidate2);
			if (distance1 < distance2)
				return candidate2;
			if (distance2 < distance1)
				return candidate1;

			// If the candidates are equal in distance, give whichever one yields a smaller difference
			// from center line preference.  (If they are equal, still return the first candidate.)
			int centerDistance1 = CalculateDirectionalDistanceFromCenterLine(direction, candidate1);
			int centerDistance2 = CalculateDirectionalDistanceFromCenterLine(direction, candidate2);
			return (centerDistance1 <= centerDistance2 ? candidate1 : candidate2);
		}


		/// <summary>
		/// Returns the opposite direction of the direction parameter passed in.
		/// </summary>
		/// <param name="direction">The direction to reverse.</param>
		private static FindDirection GetOppositeDirection(FindDirection direction)
		{
			switch (direction)
			{
				case FindDirection.Above:
					return FindDirection.Below;
				case FindDirection.Below:
					return FindDirection.Above;
				case FindDirection.Left:
					return FindDirection.Right;
				case FindDirection.Right:
					return FindDirection.Left;
				default:
					// Unknown directions map to Below.
					return FindDirection.Below;
			}
		}


		/// <summary>
		/// True when the element's span on the perpendicular axis touches the source's span.
		/// Touching edges count as overlap.
		/// </summary>
		private bool HasOverlapInDirection(FindDirection direction, Rectangle findSourceRect)
		{
			Rectangle thisRect = this.Rect;
			switch (direction)
			{
				case FindDirection.Above:
				case FindDirection.Below:
					if ((thisRect.Left <= findSourceRect.Left && findSourceRect.Right <= thisRect.Right) ||  // This element contained in from element
						(findSourceRect.Left <= thisRect.Left && thisRect.Left <= findSourceRect.Right) ||  // From element contained in this element
						(findSourceRect.Left <= thisRect.Right && thisRect.Right <= findSourceRect.Right))  // Left or right edge of from element contained in this element
					{
						return true;
					}
					break;
				case FindDirection.Left:
				case FindDirection.Right:
					if ((thisRect.Top <= findSourceRect.Top && findSourceRect.Bottom <= thisRect.Bottom) ||  // This element contained in from element
						(findSourceRect.Top <= thisRect.Top && thisRect.Top <= findSourceRect.Bottom) ||  // From element contained in this element
						(findSourceRect.Top <= thisRect.Bottom && thisRect.Bottom <= findSourceRect.Bottom))  // Top or bottom edge of from element contained in this element
					{
						return true;
					}
					break;
			}

			return false;
		}


		private bool IsFullyInDirection(FindDirection direction, Rectangle findSourceRect)
		{
			switch (direction)
			{
				case FindDirection.Above:
					return (this.Rect.Bottom <= findSourceRect.Top);
				case FindDirection.Below:
					return (this.Rect.Top >= findSourceRect.Bottom);
				case FindDirection.Left:
					return (this.Rect.Right <= findSourceRect.Left);
				case FindDirection.Right:
					return (this.Rect.Left >= findSourceRect.Right);
				default:
					return false;
			}
		}


		private bool IsPartiallyInDirection(FindDirection direction, Rectangle findSourceRect)
		{
			switch (direction)
			{
				case FindDirection.Above:
					return (this.Rect.Top < findSourceRect.Top);
				case FindDirection.Below:
					return (this.Rect.Bottom > findSourceRect.Bottom);
				case FindDirection.Left:
					return (this.Rect.Left < findSourceRect.Left);
				case FindDirection.Right:
					return (this.Rect.Right > findSourceRect.Right);
				default:
					return false;
			}
		}
		#endregion //FindElementInDirection

		#region AreTouchMetricsEnabled
		/// <summary>
		/// The size grown to the touch size while touch metrics are enabled for this element.
		/// </summary>
		protected internal Size AdjustForTouchMode( Size size )
		{
			return Touch.TouchUtilities.AdjustForTouchMode( this.AreTouchMetricsEnabled, size );
		}

		/// <summary>
		/// Indicates whether touch metrics are enabled for this element (and thus its child elements).
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The default implementation returns the value of the parent element, or for the root element
		/// the result from calling <see cref="ControlUIElementBase.AreTouchMetricsEnabled"/> 
		/// on the element's <see cref="ControlElement"/>.
		/// </para>
		/// </remarks>
		/// <see cref="ControlUIElementBase.AreTouchMetricsEnabled"/>
		public virtual bool AreTouchMetricsEnabled
		{
			get
			{
				// The value comes from the root element up. Only the root asks the control
				// element.
				if ( this.Parent != null )
					return ((UIElement)this.parentElement).AreTouchMetricsEnabled;

				ControlUIElementBase controlElem = this.ControlElement;

				if ( controlElem != null )
					return controlElem.AreTouchMetricsEnabled;

				return false;
			}
		}
		#endregion //AreTouchMetricsEnabled

		#region AfterPositionChildElements
		/// <summary>
		/// An event triggered after the element has positioned it's child elements.
		/// </summary>
		internal event AfterPositionChildElementsHandler AfterPositionChildElements;

        private void RaiseAfterPositionChildElements()
        {
            if ( null != this.AfterPositionChildElements )
                this.AfterPositionChildElements( this );
        }
        #endregion // AfterPositionChildElements

		#region Path

		/// <summary>
		/// Returns the path that defines the shape of the element, or null if the element is rectangular.
		/// </summary>
		public virtual GraphicsPath Path
		{
			get
			{
				return null;
			}
		}

		#endregion // Path

		#region Right To Left

		/// <summary>
		/// Adjusts the specified rectangle for the right-to-left settings of the element and its ancestors.
		/// </summary>
		/// <param name="rect">The rectangle to adjust.</param>
		/// <returns>The adjusted rectangle.</returns>
		public Rectangle AdjustRectForRightToLeft( Rectangle rect )
		{
			int offset = this.CalculateTotalRightToLeftAdjustment();

			if ( offset == 0 )
				return rect;

			rect.Offset( offset, 0 );

			return rect;
		}

		/// <summary>
		/// Returns the x shift for this element and reports whether the right-to-left direction
		/// flips at this element. A flip happens when the element says No inside a right-to-left
		/// run, or says Yes inside a left-to-right one. A root element, or one reached before any
		/// switch, only flips when it says Yes.
		/// </summary>
		private int CalculateRightToLeftAdjustments( ref UIElementDrawParams defaultDrawParams, out bool bumpRightToLeftSwitchesCount )
		{
			int rtlOffset = 0;
			bumpRightToLeftSwitchesCount = false;

			// A shift is only computed when the parent context is currently right-to-left and this
			// element has a parent to mirror within.
			if ( defaultDrawParams.RightToLeftSwitchesCount > 0 && this.Parent != null )
			{
				if ( defaultDrawParams.RightToLeft )
				{
					rtlOffset = this.CalculateRightToLeftOffset();

					if ( this.RightToLeft == System.Windows.Forms.RightToLeft.No )
						bumpRightToLeftSwitchesCount = true;
				}
				else if ( this.RightToLeft == System.Windows.Forms.RightToLeft.Yes )
				{
					bumpRightToLeftSwitchesCount = true;
				}
			}
			else if ( defaultDrawParams.RightToLeftSwitchesCount == 0 && this.RightToLeft == System.Windows.Forms.RightToLeft.Yes )
			{
				bumpRightToLeftSwitchesCount = true;
			}

			return rtlOffset;
		}

		/// <summary>
		/// Replays the right-to-left decisions of every ancestor from the root down to the parent.
		/// This lets drawing start at a nested element with the same offset and switch count a full
		/// draw from the root would have built up.
		/// </summary>
		private void VerifyRightToLeftAdjustmentsFromRoot( ref UIElementDrawParams drawParams )
		{
			// The control element is the root of the tree, so there are no ancestors to replay.
			if ( this is ControlUIElementBase )
				return;

			if ( this.parentElement == null )
				return;

			// walk down from the root to our parent, applying the adjustments of each ancestor
			Stack<UIElement> ancestors = new Stack<UIElement>();

			for ( UIElement ancestor = this.Parent; ancestor != null; ancestor = ancestor.Parent )
				ancestors.Push( ancestor );

			while ( ancestors.Count > 0 )
			{
				UIElement element = ancestors.Pop();

				bool bumpRightToLeftSwitchesCount;
				int rtlOffset = element.CalculateRightToLeftAdjustments( ref drawParams, out bumpRightToLeftSwitchesCount );
				int rightToLeftXOffset = drawParams.RightToLeftXOffset + rtlOffset;

				drawParams.InitializeRightToLeft( rightToLeftXOffset, bumpRightToLeftSwitchesCount );
			}
		}

		/// <summary>
		/// Mirrors the ref-draw-params overload, but works on a RightToLeftInfo object whose switch
		/// count it changes in place. Keep both overloads in step.
		/// </summary>
		private int CalculateRightToLeftAdjustments( RightToLeftInfo rightToLeftInfo )
		{
			int rtlOffset = 0;

			if ( rightToLeftInfo.RightToLeftSwitchesCount > 0 && this.Parent != null )
			{
				if ( rightToLeftInfo.RightToLeft )
				{
					rtlOffset = this.CalculateRightToLeftOffset();

					if ( this.RightToLeft == System.Windows.Forms.RightToLeft.No )
						rightToLeftInfo.RightToLeftSwitchesCount++;
				}
				else if ( this.RightToLeft == System.Windows.Forms.RightToLeft.Yes )
				{
					rightToLeftInfo.RightToLeftSwitchesCount++;
				}
			}
			else if ( rightToLeftInfo.RightToLeftSwitchesCount == 0 && this.RightToLeft == System.Windows.Forms.RightToLeft.Yes )
			{
				rightToLeftInfo.RightToLeftSwitchesCount++;
			}

			return rtlOffset;
		}

		private int CalculateRightToLeftOffset()
		{
			UIElement parent = this.Parent;

			if ( parent == null )
				return 0;

			Rectangle elementRect = this.Rect;
			Rectangle parentElementRect = parent.Rect;

			return CalculateRightToLeftOffset( ref elementRect, ref parentElementRect );
		}

		/// <summary>
		/// Mirrors the element within its parent and returns the x shift. For example, with a
		/// parent spanning 0..100 and an element at Left 10 with Width 20: leftOffset is 10,
		/// mirroredLeft is 100 - 30 = 70, and the result is 70 - 10 = 60.
		/// </summary>
		private static int CalculateRightToLeftOffset( ref Rectangle elementRect, ref Rectangle parentElementRect )
		{
			int leftOffset = elementRect.Left - parentElementRect.Left;
			int mirroredLeft = parentElementRect.Right - ( elementRect.Width + leftOffset );

			return mirroredLeft - elementRect.Left;
		}

		/// <summary>
		/// Sums the mirroring shifts of every ancestor level that resolves to right-to-left.
		/// Offsets pile up across Inherit levels. A Yes level adds the pending offset to the total,
		/// and both Yes and No levels restart the pending offset at zero.
		/// </summary>
		private int CalculateTotalRightToLeftAdjustment()
		{
			int totalOffset = 0;
			int offset = this.CalculateRightToLeftOffset();

			for ( UIElement element = this.Parent; element != null; element = element.Parent )
			{
				switch ( element.RightToLeft )
				{
					case System.Windows.Forms.RightToLeft.Yes:
						totalOffset += offset;
						offset = 0;
						break;

					case System.Windows.Forms.RightToLeft.No:
						offset = 0;
						break;
				}

				// Adds this level's own mirror shift to the pending amount, so the next explicit
				// Yes ancestor applies it.
				offset += element.CalculateRightToLeftOffset();
			}

			return totalOffset;
		}

		/// <summary>
		/// Returns the clip rectangle adjusted for right-to-left and zooming.
		/// </summary>
		public virtual Rectangle DrawingClipRect
		{
			get
			{
				Rectangle rect = this.ClipRect;
				Rectangle rtlRect = this.AdjustRectForRightToLeft( rect );

				return this.AdjustRectForZooming( rtlRect );
			}
		}

		/// <summary>
		/// Returns the rectangle of the element adjusted for right-to-left and zooming.
		/// </summary>
		public virtual Rectangle DrawingRect
		{
			get
			{
				Rectangle rect = this.Rect;
				Rectangle rtlRect = this.AdjustRectForRightToLeft( rect );

				return this.AdjustRectForZooming( rtlRect );
			}
		}

		/// <summary>
		/// Returns the rectangle inside the borders adjusted for right-to-left and zooming.
		/// </summary>
		public virtual Rectangle DrawingRectInsideBorders
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				Rectangle rtlRect = this.AdjustRectForRightToLeft( rect );

				return this.AdjustRectForZooming( rtlRect );
			}
		}

		/// <summary>
		/// Returns the region of the element adjusted for right-to-left and zooming.
		/// </summary>
		public System.Drawing.Region DrawingRegion
		{
			// Clones the region only when it must be mirrored or scaled. The unchanged case
			// returns the Region property's own result.
			get
			{
				bool rightToLeft = this.RightToLeftResolved;
				ControlUIElementBase controlElement = this.ControlElement;
				float zoomFactor = controlElement != null ? controlElement.ZoomFactor : 1f;

				if ( !rightToLeft && zoomFactor == 1f )
					return this.Region;

				System.Drawing.Region region = this.Region.Clone();

				if ( rightToLeft )
				{
					float offset = this.CalculateTotalRightToLeftAdjustment();
					Matrix matrix = UIElementDrawParams.GetRightToLeftMirrorMatrix( offset, this.Rect );
					region.Transform( matrix );
				}

				if ( zoomFactor != 1f )
					this.AdjustRegionToZoomFactor( region, zoomFactor );

				return region;
			}
		}

		/// <summary>
		/// Works out this element's effective direction relative to the previous level. When the
		/// direction differs and this element sets it explicitly, the point is mirrored within this
		/// element's Rect. An Inherit setting just takes the previous direction.
		/// </summary>
		private void ElementFromPointRightToLeftHelper( Point point, ref RightToLeft previousRightToLeft, out RightToLeft rightToLeft, out Point pointAdjustedForRightToLeft )
		{
			rightToLeft = this.RightToLeft;

			// An Inherit previous value is resolved once from the parent. With no parent it counts
			// as left-to-right.
			if ( System.Windows.Forms.RightToLeft.Inherit == previousRightToLeft )
			{
				UIElement parent = this.Parent;

				if ( parent == null )
					previousRightToLeft = System.Windows.Forms.RightToLeft.No;
				else
					previousRightToLeft = parent.RightToLeftResolved ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
			}

			pointAdjustedForRightToLeft = point;

			if ( previousRightToLeft != rightToLeft )
			{
				switch ( rightToLeft )
				{
					case System.Windows.Forms.RightToLeft.Yes:
					case System.Windows.Forms.RightToLeft.No:
						UIElementDrawParams.MirrorPoint( this.Rect, ref pointAdjustedForRightToLeft );
						break;

					case System.Windows.Forms.RightToLeft.Inherit:
						rightToLeft = previousRightToLeft;
						break;
				}
			}
		}

		/// <summary>
		/// Returns true if the parent element is right-to-left.
		/// </summary>
		public bool ParentIsRightToLeft
		{
			get
			{
				UIElement parent = this.Parent;

				return parent != null && parent.RightToLeftResolved;
			}
		}

		/// <summary>
		/// Returns the right-to-left setting of the element. Defaults to Inherit.
		/// </summary>
		public virtual RightToLeft RightToLeft
		{
			get
			{
				return System.Windows.Forms.RightToLeft.Inherit;
			}
		}

		/// <summary>
		/// Returns true if the element is right-to-left, taking inherited settings into account.
		/// </summary>
		public bool RightToLeftResolved
		{
			get
			{
				switch ( this.RightToLeft )
				{
					case System.Windows.Forms.RightToLeft.Yes:
						return true;

					case System.Windows.Forms.RightToLeft.No:
						return false;

					case System.Windows.Forms.RightToLeft.Inherit:
						UIElement parent = this.Parent;
						return parent != null && parent.RightToLeftResolved;

					default:
						return false;
				}
			}
		}

		#endregion // Right To Left

		#region Zooming

		/// <summary>
		/// Adjusts the specified rectangle for the zoom factor of the control element.
		/// </summary>
		/// <param name="rect">The rectangle to adjust.</param>
		/// <returns>The adjusted rectangle.</returns>
		public Rectangle AdjustRectForZooming( Rectangle rect )
		{
			ControlUIElementBase controlElement = this.ControlElement;

			if ( controlElement == null )
				return rect;

			float zoomFactor = controlElement.ZoomFactor;

			return Utilities.GetRectangleForZoomFactor( rect, zoomFactor, false );
		}

		/// <summary>
		/// Scales the specified region by the zoom factor.
		/// </summary>
		/// <param name="rgn">The region to scale.</param>
		/// <param name="zoomFactor">The zoom factor to apply.</param>
		public virtual void AdjustRegionToZoomFactor( System.Drawing.Region rgn, float zoomFactor )
		{
			// Uniform scale about the origin. For example, at 1.5 a point (10,20) becomes (15,30).
			rgn.Transform( new Matrix( zoomFactor, 0f, 0f, zoomFactor, 0f, 0f ) );
		}

		#endregion // Zooming

		#region DrawToBitmap

		/// <summary>
		/// Draws the element into a new bitmap.
		/// </summary>
		/// <param name="drawAncestors">True to draw the whole control element clipped to this element's area.</param>
		/// <param name="alphaBlendMode">The alpha blend mode to use.</param>
		/// <returns>The bitmap, or null if the element has no area.</returns>
		public Bitmap DrawToBitmap( bool drawAncestors = false, AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized )
		{
			Rectangle rect = this.DrawingRect;

			// An element without area gives null instead of an invalid zero-size bitmap.
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return null;

			Bitmap bitmap = new Bitmap( rect.Width, rect.Height );

			using ( Graphics graphics = Graphics.FromImage( bitmap ) )
			{
				graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				graphics.TranslateTransform( (float)( -rect.Left ), (float)( -rect.Top ) );
				graphics.RenderingOrigin = new Point( -rect.Left, -rect.Top );

				UIElement elementToDraw = this;

				if ( drawAncestors )
				{
					UIElement controlElement = this.ControlElement;

					if ( controlElement != null )
						elementToDraw = controlElement;
				}

				elementToDraw.Draw( graphics, rect, false, alphaBlendMode );
			}

			return bitmap;
		}

		#endregion // DrawToBitmap

		#region UIAutomation Related
		public abstract class UIElementUIAProviderStub : Win.UIAutomation.Stubs.FragmentUIAProviderStub 
		{
			protected UIElementUIAProviderStub( UIElement uiElement )
				: base( uiElement )
			{
			}

			public UIElement UIElement
			{
				get
				{
					return this.Context as UIElement;
				}
			}

			/// <summary>
			/// Gets the first/last(depends on param <paramref name="first"/>) UIAutomation provider
			/// whose associated UIElement has its <see cref="UIElement.IsUiaElement"/> property returning true.
			/// </summary>
			/// <param name="first">If true, the first provider will be returned. Otherwise the last one.</param>
			private System.Windows.Automation.Provider.IRawElementProviderFragment 
				GetFirstLastUiaChild( bool first )
			{
				UIElement relatedUiaElement = this.GetFirstLastUiaChildElement(first);
				if (null == relatedUiaElement)
					return null;

				return relatedUiaElement.UIAutomationProvider;
			}
			/// <summary>
			/// Gets the first/last(depends on param <paramref name="first"/>) UIA element whose 
			/// its <see cref="UIElement.IsUiaElement"/> property returns true.
			/// </summary>
			/// <param name="first">If true, the first UIA element will be returned. 
			/// Otherwise the last one will be returned.</param>
			/// <returns>
			/// The UIElement instance that has its <see cref="UIElement.IsUiaElement"/> property returns true. 
			/// If no such element is found then null is returned.
			/// </returns>
			protected UIElement GetFirstLastUiaChildElement( bool first )
			{
				// The ChildElements getter would create the collection. Checking first avoids
				// allocating one just to search it.
				if ( ! this.UIElement.HasChildElementsCollection )
					return null;

				UIElementsCollection childElements = this.UIElement.ChildElements;

				// With an empty collection the last index is -1, and the search below returns null
				// at once.
				int index = first ? 0 : childElements.Count - 1;

				return GetRelatedUiaElement(first, childElements, index);
			}
			/// <summary>
			/// Gets the UIA element whose <see cref="UIElement.IsUiaElement"/> property returns true. 
			/// If parameter <paramref name="forward"/> is true then the first UIA element is searched
			/// elements after the <paramref name="startingElement"/>. Otherwise the first UIA element is searched
			/// elements before the <paramref name="startingElement"/>.
			/// </summary>
			/// <returns>
			/// The UIElement instance that has its <see cref="UIElement.IsUiaElement"/> property returns true. 
			/// If no such element is found then null is returned.
			/// </returns>
			private UIElement GetRelatedUiaElement( bool forward,
				UIElementsCollection elementsCollection, UIElement startingElement )
			{
				// Get the index of the sibling next to the starting element.
				int startingIndex = elementsCollection.IndexOf( startingElement );

				// Try to search for the first element, that is UIA element(IsUiaElement==true), 
				// starting at the element adjacent to the startingElement.
				// 
				if ( -1 == startingIndex )
					return null;

				// Searching starts at the neighbour of the given element, not at the element
				// itself.
				int step = forward ? 1 : -1;
				startingIndex += step;

				if ( 0 > startingIndex | startingIndex >= elementsCollection.Count )
					return null;

				return GetRelatedUiaElement(forward, elementsCollection, startingIndex);
			}
			/// <summary>
			/// Gets related UIA element starting at the <paramref name="startingIndex"/>
			/// of the <paramref name="elementsCollection"/>. 
			/// If parameter <paramref name="forward"/> is true then the next related UIA element is searched
			/// elements after the <paramref name="startingIndex"/>. 
			/// Otherwise the previous related UIA element is searched elements before 
			/// the <paramref name="startingIndex"/>.
			/// </summary>
			/// <param name="forward">True to search forward, false to search backward.</param>
			/// <param name="elementsCollection">The collection to search.</param>
			/// <param name="startingIndex">The index at which to start the search.</param>
			internal static UIElement GetRelatedUiaElement( bool forward,
				UIElementsCollection elementsCollection, int startingIndex )
			{
				int index = startingIndex;
				int step = forward ? 1 : -1;

				// Steps through the siblings in the given direction until a UIA element is found
				// or the collection ends.
				while( index >=0 && index < elementsCollection.Count )
				{
					UIElement relatedUiaElement = elementsCollection[index];
					if ( relatedUiaElement.IsUiaElement )
						return relatedUiaElement;

					index += step;
				}

				return null;
			}
			#region Base Class Overrides

			/// <summary>
			/// Raises the UIA automation event for the provider.
			/// </summary>
			public override void RaiseUIAutomationEvent( Win.UIAutomation.AutomationEventIds automationEventId )
			{
				UIElement uiElement = this.UIElement;

				// If UIElement is disposed, fail silently and just return
				if ( null == uiElement || uiElement.Disposed )
					return;

				System.Windows.Forms.Control control = uiElement.Control;

				if ( null == control || control.IsDisposed || control.Disposing )
					return;

				// We want to wrap AutomationInteropProvider.RaiseAutomationEvent so that we can
				// do some error checking.
				//
				Win.UIAutomation.Utilities.RaiseUIAutomationEvent(
					automationEventId, this.Provider );
			}
			/// <summary>
			/// Raise a Property Changed event on the provider properties that we support. 
			/// </summary>
			public override void RaiseUIAutomationPropertyChangedEvent(
				Win.UIAutomation.AutomationPropertyIds propertyId,
				object oldValue,
				object newValue )
			{
				UIElement uiElement = this.UIElement;

				// If UIElement is disposed, fail silently and just return
				if ( null == uiElement || uiElement.Disposed )
					return;

				System.Windows.Forms.Control control = uiElement.Control;

				if ( null == control || control.IsDisposed || control.Disposing )
					return;
		
				// We want to wrap AutomationInteropProvider.RaiseAutomationEvent so that we can
				// do some error checking.
				//
				Win.UIAutomation.Utilities.RaiseAutomationPropertyChangedEvent(
					this.Provider,
					propertyId, oldValue, newValue );
			}
			/// <summary>
			/// The element's client rect is converted to screen coordinates through the control
			/// that owns the element.
			/// </summary>
			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				// Bounding rect is in the marshalling control's client coordinates
				return MarshallingControl.RectangleToScreen(this.UIElement.Rect);
			}
			protected override bool GetIsEnabled()
			{
				return this.UIElement.Enabled;
			}
			// Get the first/last child from base class. If the base class returns null then 
			// look for a UIA child element.
			//
			public override System.Windows.Automation.Provider.IRawElementProviderFragment 
				GetFirstChild()
			{
				System.Windows.Automation.Provider.IRawElementProviderFragment 
					firstElement = base.GetFirstChild();
				if ( null != firstElement )
					return firstElement;

				return GetFirstLastUiaChild(true);
			}
			public override System.Windows.Automation.Provider.IRawElementProviderFragment 
				GetLastChild()
			{
				System.Windows.Automation.Provider.IRawElementProviderFragment 
					lastElement = base.GetLastChild();
				if ( null != lastElement )
					return lastElement;

				return GetFirstLastUiaChild(false);
			}
			public override System.Windows.Automation.Provider.IRawElementProviderFragment 
				NavigateChildren(Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub,bool forward)
			{
				// Providers supplied by the base class win. Otherwise UIElement children are
				// walked to the next sibling that is a UIA element.
				System.Windows.Automation.Provider.IRawElementProviderFragment relatedProvider = 
					base.NavigateChildren(childStub, forward);

				// If we get a valid provider back from the base class then return it.
				// Otherwise the child may be a UIElement, so look for the related UIA element.
				//
				if ( null != relatedProvider )
					return relatedProvider;

				UIElement childElement = childStub.Context as UIElement;

				if( null != childElement )
				{
					UIElement relatedChildElement = GetRelatedUiaElement(forward, this.UIElement.ChildElements, childElement);

					// related child is null return that.
					if ( null == relatedChildElement )
						return null;
					
					// Return the related child UIA object gotten from UIElement provider property.
					return relatedChildElement.UIAutomationProvider;
				}

				// Otherwise fall back to the base implementation.
				//
				return base.NavigateChildren(childStub, forward);
			}
			public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot 
				GetFragmentRoot()
			{
				return Win.UIAutomation.Utilities.GetFragmentRootFromUIElement(this.UIElement);
			}
			public override System.Windows.Automation.Provider.IRawElementProviderFragment
				GetParent()
			{
				// Look for a parent UIA element.
				//
				for ( UIElement elem = this.UIElement.Parent; null != elem; elem = elem.Parent )
				{
					if ( elem.IsUiaElement )
						return elem.UIAutomationProvider;
				}

                // If our associated UIElement's control implements IProvideUIAutomation then begin to
                // fragment navigation from that.
                Win.UIAutomation.IProvideUIAutomation ctlParent = this.UIElement.Control as Win.UIAutomation.IProvideUIAutomation;
                if (null != ctlParent)
                {
                    System.Windows.Automation.Provider.IRawElementProviderFragment relatedFragment = ctlParent.UIAutomationProvider;
                    if (null != relatedFragment)
                        return relatedFragment;
                }

				return null;

			}
			protected override System.Windows.Forms.Control GetMarshallingControl( )
			{
				return this.UIElement.Control;
			}
			#endregion	// Base Class Overrides
		}

		
		#region UIElementDelegateUIAProviderFragment
		/// <summary>
		/// A simple obect which delegates all calls to the provider it contains. This, provided
		/// the containing UIElement has its IsUiaDelegatingElement property returning true,
		/// and is instantiated as UIAutomationProvider of that UIElement, allows the UIElement to get UIA messages,
		/// but NOT pass them along to its child elements is UIA navigation isrequested thru 
		/// this object.
		/// </summary>
		public class UIElementDelegateUIAProviderFragment : UIElement.UIElementUIAProviderStub
		{
			/// <summary>
			/// Constructor
			/// </summary>
			public UIElementDelegateUIAProviderFragment( UIElement uiElement )
				: base( uiElement )
			{
			}

			/// <summary>
			/// Returns true (tells automation framework that this object is a delegating provider)
			/// </summary>
			public override bool IsDelegatingProvider
			{
				get
				{
					return true;
				}
			}
	
			/// <summary>
			/// Returns control type Custom, holder of UIElements is custom.
			/// </summary>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Custom;
			}
			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

		}
		#endregion	// UIElementDelegateUIAProviderFragment

		#region UIElementUIAProviderStubNavigateChildrenWrapper
		public class UIElementUIAProviderStubNavigateChildrenWrapper : UIElement.UIElementUIAProviderStub
		{
			public UIElementUIAProviderStubNavigateChildrenWrapper( UIElement element )
				: base( element )
			{
			}

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Custom;
			}
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}
		}
		#endregion	// UIElementUIAProviderStubNavigateChildrenWrapper
		#endregion //UIAutomation Related
		#region Touch

		#region NotificationBadgeProvider
		/// <summary>
		/// Returns the notification badge provider used when adding the notification element
		/// to this element's child elements. Defaults to null.
		/// </summary>
		protected virtual Notifications.INotificationBadgeProvider NotificationBadgeProvider
		{
			get
			{
				return null;
			}
		}
		#endregion // NotificationBadgeProvider
		#endregion //Touch
	}
}
