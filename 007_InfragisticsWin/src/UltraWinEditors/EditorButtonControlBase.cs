using System;
using Infragistics.Shared;
using Infragistics.Win;
using System.Text;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

using UIAutomationProvider = System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using AutomationStub = Infragistics.Win.UIAutomation.Stubs.EditorControlUIAProviderStub;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Base class for controls that display editor buttons.
	/// </summary>
	public abstract class EditorButtonControlBase : UltraControlBase, IImageListProvider
	{

		#region Private Members

        private ShowInkButton					showInkButton;
        private AppearancesCollection           appearances;
        private ImageList                       imageList;
        private object                          nativeWindow;
        private const bool                      defaultReadOnly = false;
        private bool                            readOnly;
        private Color                           transparentColor = Color.Transparent;

        private static object EVENT_EDITORBUTTONCLICK = new object();
        private static object EVENT_AFTEREDITORBUTTONCLOSEUP = new object();
        private static object EVENT_BEFOREEDITORBUTTONDROPDOWN = new object();
        private static object EVENT_EDITORSPINBUTTONCLICK = new object();
        private static object EVENT_INITIALIZEEDITORBUTTONCHECKSTATE = new object();
        private static object EVENT_BEFORECHECKSTATECHANGED = new object();
        private static object EVENT_AFTERCHECKSTATECHANGED = new object();
		#endregion //Private Members	

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="EditorButtonControlBase"/>
		/// </summary>
		protected EditorButtonControlBase() : base()
		{
		}

		#endregion // Constructor

		#region Abstract Properties

		/// <summary>
		/// Returns the editor used by the control.
		/// </summary>
		protected abstract EmbeddableEditorButtonBase InternalEditor { get; }

		/// <summary>
		/// Returns true if the control's editor has been created.
		/// </summary>
		protected abstract bool HasInternalEditor { get; }

		/// <summary>
		/// Returns the editor exposed to external owners.
		/// </summary>
		protected abstract EmbeddableEditorButtonBase ExternalEditor { get; }

		/// <summary>
		/// Returns true if the external editor has been created.
		/// </summary>
		protected abstract bool HasExternalEditor { get; }

		/// <summary>
		/// Returns the owner of the control's editor.
		/// </summary>
		protected abstract EmbeddableEditorOwnerBase EditorOwner { get; }

		#endregion //Abstract Properties

		#region Properties

		#region ButtonsLeft

		/// <summary>
		/// Returns the <see cref="EditorButton"/> collection that appears on the left side of the editor/control.
		/// </summary>
		/// <seealso cref="ButtonsRight"/>
		[LocalizedDescription("LD_EditorButtonControlBase_P_ButtonsLeft")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), MergableProperty(false)]
		public EditorButtonsCollection ButtonsLeft
		{
            get 
            {
                EmbeddableEditorButtonBase editor = this.InternalEditor;
                return editor != null ? editor.ButtonsLeft : null;
            }
		}

		/// <summary>
		/// Returns true if the custom editor buttons should be serialized.
		/// </summary>
		protected bool ShouldSerializeButtonsLeft()
		{
            return this.HasInternalEditor && this.InternalEditor.HasButtonsLeft;
		}

		/// <summary>
		/// Resets the editor buttons to their default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonsLeft()
		{
            if (this.HasInternalEditor)
            {
                this.InternalEditor.ButtonsLeft.Clear();
            }
		}

		#endregion //ButtonsLeft

		#region ButtonsRight

		/// <summary>
		/// Returns the <see cref="EditorButton"/> collection that appears on the right side of the editor/control.
		/// </summary>
		/// <seealso cref="ButtonsLeft"/>
        [LocalizedDescription("LD_EditorButtonControlBase_P_ButtonsRight")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), MergableProperty(false)]
		public EditorButtonsCollection ButtonsRight
		{
            get 
            { 
                EmbeddableEditorButtonBase editor = this.InternalEditor;
                return editor != null ? editor.ButtonsRight : null;
            }
		}

		/// <summary>
		/// Returns true if the custom editor buttons should be serialized.
		/// </summary>
		protected bool ShouldSerializeButtonsRight()
		{
            return this.HasInternalEditor && this.InternalEditor.HasButtonsRight;
		}

		/// <summary>
		/// Resets the editor buttons to their default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonsRight()
		{
            if ( this.HasInternalEditor )
                this.InternalEditor.ButtonsRight.Clear();
		}

		#endregion //ButtonsRight

		#region ShowInkButton
		/// <summary>
		/// Indicates whether to show the ink button.
		/// </summary>
		[DefaultValue(ShowInkButton.Default)]
		[LocalizedDescription("LD_EditorButtonControlBase_P_ShowInkButton")]
		[LocalizedCategory("LC_Appearance")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{
				// Values outside the ShowInkButton enum are rejected before they are stored, so
				// the owner info only ever sees defined values.
				if ( !Enum.IsDefined( typeof( ShowInkButton), value ) )
					throw new InvalidEnumArgumentException("value", (int) value, typeof( ShowInkButton) );

				this.showInkButton = value;

				if ( null != this.ControlUIElement )
					this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion //ShowInkButton	

		#region Appearances

		/// <summary>
		/// Returns a collection of appearances used for buttons
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances 
		{ 
			get 
			{
                // The collection is created lazily. ShouldSerialize and Reset check the field
                // directly so that asking them never creates it.
                if (this.appearances == null)
                    this.appearances = new AppearancesCollection(this);

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns true if the editor button Appearances should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearances()
		{
            return this.appearances != null && this.appearances.Count > 0;
		}

		/// <summary>
		/// Resets the editor button Appearances to its default state.
		/// </summary>
		public void ResetAppearances()
		{
            if (this.appearances != null)
                this.appearances.Clear();
		}

		#endregion //Appearances	

		#region ImageList
		/// <summary>
		/// Returns/sets the imagelist used by the editor button.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ImageList</b> provides a means for applications to apply custom image buttons to a <see cref="UltraWinEditors.UltraEditor"/>.</p>
		/// </remarks>
		[LocalizedDescription("LD_EditorButtonControlBase_P_ImageList")]
		[LocalizedCategory("LC_Data")]
		public ImageList ImageList
		{
			get 
			{ 
				return this.imageList; 
			}
			set
			{
				if ( value != this.imageList )
				{
					this.imageList = value;

					// This assumes ControlUIElement is not null, unlike the ShowInkButton setter,
					// which checks for null. Child elements are dirtied with verification only
					// when a window handle exists.
					this.ControlUIElement.DirtyChildElements(this.IsHandleCreated);

					this.NotifyPropChange( PropertyID.ImageList );
				}
			}
		}

		/// <summary>
		/// Resets the ImageList property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageList()
		{
			this.ImageList = null;

			this.ControlUIElement.DirtyChildElements();
		}

		/// <summary>
		/// Returns true if the ImageList property has been modified and should be serialized.
		/// </summary>
		protected bool ShouldSerializeImageList()
		{
			return null != this.imageList;
		}

		#endregion //ImageList

		#region ImageTransparentColor
		/// <summary>
		/// Returns/sets a value used to indicate how ImageList images are displayed on embeddable editors.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting the <b>ImageTransparentColor</b> to a specific <b>Color</b> value indicates to the control that ImageList images are to be displayed via their alpha channel, or by using the specified <b>Color</b>.</p>
		/// <p class="note"><b>Note: </b>If this property is not set, the images with be displayed on embeddable editors using the <see cref="UltraControlBase.ColorModel"/> specified on the control.</p>
		/// </remarks>
		[LocalizedDescription("LD_EditorButtonControlBase_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get 
			{ 
				return this.transparentColor; 
			}
			set
			{
				if ( value != this.transparentColor )
				{
					this.transparentColor = value;

					this.ControlUIElement.DirtyChildElements(this.IsHandleCreated);

					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
		}

		/// <summary>
		/// Resets the ImageTransparentColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{		
			this.ImageTransparentColor = System.Drawing.Color.Transparent;

			this.ControlUIElement.DirtyChildElements();
		}

		/// <summary>
		/// Returns true if the ImageTransparentColor property has been modified and should be serialized.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != System.Drawing.Color.Transparent;
		}
		#endregion //ImageTransparentColor

		#endregion //Properties

		#region Methods

		#region Internal SubObject Event Handlers

		private void internalOnInitializeCheckState( object sender, InitializeCheckStateEventArgs e )
		{
			this.OnInitializeEditorButtonCheckState( e );
		}

		private void internalOnEditorButtonClick( object sender, EditorButtonEventArgs e )
		{
			this.OnEditorButtonClick( e );
		}

		private void internalOnEditorButtonDropDown( object sender, BeforeEditorButtonDropDownEventArgs e )
		{
			this.OnBeforeEditorButtonDropDown( e );
		}

		private void internalOnEditorButtonAfterCloseUp( object sender, EditorButtonEventArgs e )
		{
			this.OnAfterEditorButtonCloseUp( e );
		}

		private void internalOnEditorButtonSpinClick( object sender, SpinButtonClickEventArgs e )
		{
			this.OnEditorSpinButtonClick( e );
		}

		private void internalBeforeCheckStateChanged( object sender, BeforeCheckStateChangedEventArgs e )
		{
			this.OnBeforeEditorButtonCheckStateChanged( e );
		}

		private void internalAfterCheckStateChanged( object sender, EditorButtonEventArgs e )
		{
			this.OnAfterEditorButtonCheckStateChanged( e );
		}

		private void OnEditorDisposed(SubObjectBase editor)
		{
            EmbeddableEditorButtonBase editorButton = editor as EmbeddableEditorButtonBase;

            if (editorButton != null)
            {
                editorButton.AfterEditorButtonCloseUp -= new EditorButtonEventHandler(this.internalOnEditorButtonAfterCloseUp);
                editorButton.BeforeEditorButtonDropDown -= new BeforeEditorButtonDropDownEventHandler(this.internalOnEditorButtonDropDown);
                editorButton.EditorButtonClick -= new EditorButtonEventHandler(this.internalOnEditorButtonClick);
                editorButton.EditorSpinButtonClick -= new SpinButtonClickEventHandler(this.internalOnEditorButtonSpinClick);
                editorButton.InitializeEditorButtonCheckState -= new InitializeCheckStateEventHandler(this.internalOnInitializeCheckState);
                editorButton.BeforeEditorButtonCheckStateChanged -= new BeforeCheckStateChangedEventHandler(this.internalBeforeCheckStateChanged);
                editorButton.AfterEditorButtonCheckStateChanged -= new EditorButtonEventHandler(this.internalAfterCheckStateChanged);
                editorButton.AfterEnterEditMode -= this.OnAfterEditorEnterEditMode;
                editorButton.AfterExitEditMode -= this.OnAfterEditorExitEditMode;
            }

			// These detaches run for every disposed sub-object. The button-editor cast above can
			// yield null, and this line then dereferences editorButton unconditionally.
			editor.SubObjectDisposed	   -= new SubObjectDisposedEventHandler(this.OnEditorDisposed);
			editor.SubObjectPropChanged    -= new SubObjectPropChangeEventHandler(this.OnEditorPropertyChanged);
            editorButton.EditorButtonAdded -= new EditorButtonEventHandler(this.internalOnEditorButtonAdded);
		}


		#endregion // Internal SubObject Event Handlers

		#region OnSubObjectCreated
		/// <summary>
		/// Called when editor created.
		/// </summary>
		/// <param name="editor">Editor</param>
		/// <param name="controlEditor">True if the editor belongs to the control.</param>
		protected virtual void OnEditorCreated( EmbeddableEditorBase editor, bool controlEditor )
		{
            EmbeddableEditorButtonBase editorButton = editor as EmbeddableEditorButtonBase;

            if (editorButton != null)
            {
                editorButton.AfterEditorButtonCloseUp += new EditorButtonEventHandler(this.internalOnEditorButtonAfterCloseUp);
                editorButton.BeforeEditorButtonDropDown += new BeforeEditorButtonDropDownEventHandler(this.internalOnEditorButtonDropDown);
                editorButton.EditorButtonClick += new EditorButtonEventHandler(this.internalOnEditorButtonClick);
                editorButton.EditorSpinButtonClick += new SpinButtonClickEventHandler(this.internalOnEditorButtonSpinClick);
                editorButton.InitializeEditorButtonCheckState += new InitializeCheckStateEventHandler(this.internalOnInitializeCheckState);
                editorButton.BeforeEditorButtonCheckStateChanged += new BeforeCheckStateChangedEventHandler(this.internalBeforeCheckStateChanged);
                editorButton.AfterEditorButtonCheckStateChanged += new EditorButtonEventHandler(this.internalAfterCheckStateChanged);
                editorButton.SubObjectDisposed += new SubObjectDisposedEventHandler(this.OnEditorDisposed);

                // Property-change forwarding is wired only for the editor that belongs to the
                // control. External editors raise button events but do not drive this control's
                // property notifications.
                if (controlEditor)
                    editorButton.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnEditorPropertyChanged);

                // Edit-mode accessibility notifications are likewise limited to the control's own
                // editor.
                if (controlEditor)
                {
                    editorButton.AfterEnterEditMode += this.OnAfterEditorEnterEditMode;
                    editorButton.AfterExitEditMode += this.OnAfterEditorExitEditMode;
                }

                editorButton.EditorButtonAdded += new EditorButtonEventHandler(internalOnEditorButtonAdded);
            }
		}

        private void internalOnEditorButtonAdded(object sender, EditorButtonEventArgs e)
        {
            // Every button added to either editor shares this control's Appearances collection.
            // Reading the property creates that collection on first use.
            e.Button.Appearances = this.Appearances;
        }

        private void OnAfterEditorEnterEditMode(object sender, EventArgs e)
        {
            // Reorder is raised because the accessible child tree changes when edit mode starts or
            // ends. The notification is skipped while there is no window handle.
            if (this.IsHandleCreated)
                this.AccessibilityNotifyClients(AccessibleEvents.Reorder, -1);
        }

        private void OnAfterEditorExitEditMode(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
                this.AccessibilityNotifyClients(AccessibleEvents.Reorder, -1);
        }

		/// <summary>
		/// Called when a property of the editor has changed.
		/// </summary>
		/// <param name="propChangeInfo">Property change notification object containing data required to identify reason for change</param>
		protected virtual void OnEditorPropertyChanged(PropChangeInfo propChangeInfo)
		{
            // Any button property change, found through the root trigger, forces the buttons to be
            // re-laid out.
            PropChangeInfo trigger = propChangeInfo.FindTrigger(null);

            if (trigger.PropId is EditorButtonPropertyId && null != this.ControlUIElement)
                this.ControlUIElement.DirtyChildElements();

            PropChangeInfo triggerSource = propChangeInfo.Trigger;

            // A change whose immediate trigger came from one of the internal editor's button
            // collections is re-raised under the matching ButtonsLeft or ButtonsRight id. Changes
            // from the external editor's collections are not re-raised this way.
            if (triggerSource != null)
            {
                if (triggerSource.Source == this.InternalEditor.ButtonsLeft)
                    this.NotifyPropChange(EditorButtonPropertyId.ButtonsLeft, triggerSource);
                else if (triggerSource.Source == this.InternalEditor.ButtonsRight)
                    this.NotifyPropChange(EditorButtonPropertyId.ButtonsRight, triggerSource);
            }
		}
		#endregion //OnSubObjectCreated

        #region CloseEditorButtonDropDowns
        /// <summary>
        /// Closes editor button dropdowns.
        /// </summary>
        /// <remarks>
		/// <p class="body">The <b>CloseEditorButtonDropDowns</b> method is called to close open dropdowns for <see cref="EditorButton"/>s of a control that support dropdown functionality.</p>
		/// </remarks>
		/// <seealso cref="EditorButtonControlBase.CloseEditorButtonDropDowns"/>
        /// <seealso cref="EmbeddableEditorButtonBase.BeforeEditorButtonDropDown"/>
        /// <seealso cref="EmbeddableEditorButtonBase.AfterEditorButtonCloseUp"/>
        /// <seealso cref="ShowInkButton"/>
        public void CloseEditorButtonDropDowns()
        {
            if ( this.HasInternalEditor )
			{
                // The internal editor is checked with the ForDisplay flags, while the external
                // editor is checked with plain HasButtons.
                if ( this.InternalEditor.HasButtonsLeftForDisplay )
					CloseDropDownHelper( this.InternalEditor.ButtonsLeft );
				if ( this.InternalEditor.HasButtonsRightForDisplay )
					CloseDropDownHelper( this.InternalEditor.ButtonsRight );
			}
			if ( this.HasExternalEditor )
			{
				if ( this.ExternalEditor.HasButtonsLeft )
					CloseDropDownHelper( this.ExternalEditor.ButtonsLeft );
				if ( this.ExternalEditor.HasButtonsRight )
					CloseDropDownHelper( this.ExternalEditor.ButtonsRight );
			}
        }

        private static void CloseDropDownHelper( EditorButtonsCollection buttons )
		{
			foreach ( EditorButtonBase button in buttons )
			{
				// Only drop-down buttons that are currently open are closed. Other button kinds in
				// the collection are ignored.
				if ( button is DropDownEditorButtonBase &&
					( ( DropDownEditorButtonBase ) button ).IsDroppedDown )
				{
					( ( DropDownEditorButtonBase ) button ).CloseUp( );
				}
			}
        }
        #endregion CloseEditorButtonDropDowns

        #region CreateAccessibilityInstance
        /// <summary>
        ///  Creates the accessibility instance for the Control.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new EditorButtonControlAccessibleObject( this );
        }

        /// <summary>
        /// Called when the editor has an accessibility event that 
        /// should be sent to interested container clients.
        /// </summary>
        /// <param name="eventId">A <see cref="AccessibleEvents"/> value
        /// describing the event.</param>
        protected internal virtual void OnEditorAccessibleEventOccurred( AccessibleEvents eventId )
        {
            if ( !IsHandleCreated )
                return;

            // Masked editors expose extra accessible children, so child ids shift. The editor is
            // child 0, selection is child 1 and focus is child 2. Other editors report 0 for both.
            bool needsChild = this.InternalEditor is EditorWithMask;

			switch ( eventId )
			{
				case AccessibleEvents.Focus:
				case AccessibleEvents.Selection:
				case AccessibleEvents.ValueChange:
				case AccessibleEvents.Reorder:

					// For ValueChange and Reorder, childID stays at -1, which refers to the
					// control itself.
					int childID = -1;

                    switch ( eventId )
			        {
				        case AccessibleEvents.Selection:
                            childID = needsChild ? 1 : 0;
                            break;

				        case AccessibleEvents.Focus:
                            childID = needsChild ? 2 : 0;
                            break;
			        }

                    AccessibilityNotifyClients( eventId, childID );
                    break;


			}
        }
        #endregion // CreateAccessibilityInstance

        #region OnGotFocus

        /// <summary>
        /// Called when the control receives the input focus.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnGotFocus( EventArgs e )
        {
            base.OnGotFocus( e );
        }
        #endregion //OnGotFocus

        #endregion // Methods	
	
        #region IImageListProvider Interface members
        ImageList IImageListProvider.ImageList
        {
            get
            {
                return this.ImageList;
            }
        }

        #endregion //IImageListProvider Interface members	
    
        #region Events

        #region EditorButtonClick
		/// <summary>
		/// Occurs when a button on the editor is pressed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>EditorButtonClick</b> event is raised when the user clicks on a <see cref="EmbeddableEditorButtonBase"/>-derived button on the embeddable editor.</p>
		/// </remarks>
		[LocalizedDescription("LD_EditorButtonControlBase_E_EditorButtonClick")]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler EditorButtonClick
		{
			add
			{
				this.Events.AddHandler(EVENT_EDITORBUTTONCLICK, value);
			}
			
			remove
			{
				this.Events.RemoveHandler(EVENT_EDITORBUTTONCLICK, value);
			}
		}
		#endregion //EditorButtonClick	

        #region EditorSpinButtonClick
		/// <summary>
		/// Occurs when a spin button on the editor control is clicked.
		/// </summary>
		/// <remarks>
		/// The <b>EditorSpinButtonClick</b> event occurs when
		/// the user has clicked on the up or down arrow of a
		/// spin button.
		/// </remarks>
        [LocalizedDescription("LD_EditorButtonControlBase_E_EditorSpinButtonClick")]
		[LocalizedCategory("LC_Action")]
		public event SpinButtonClickEventHandler EditorSpinButtonClick
		{
			add
			{
				this.Events.AddHandler(EVENT_EDITORSPINBUTTONCLICK, value);
			}
			
			remove
			{
				this.Events.RemoveHandler(EVENT_EDITORSPINBUTTONCLICK, value);
			}
		}
		#endregion //EditorSpinButtonClick

        #region AfterEditorButtonCloseUp
		/// <summary>
		/// Occurs after a button dropdown has been closed up.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>AfterEditorButtonCloseUp</b> event is raised after a <see cref="EditorButton"/> that supports a dropdown gets the button closed up by the end user.</p>
		/// </remarks>
		/// <seealso cref="BeforeEditorButtonDropDown"/>
		[LocalizedDescription("LD_EditorButtonControlBase_E_AfterEditorButtonCloseUp")]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler AfterEditorButtonCloseUp 
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTEREDITORBUTTONCLOSEUP, value );
			}
			
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTEREDITORBUTTONCLOSEUP, value );
			}
		}
		#endregion //AfterEditorButtonCloseUp

		#region BeforeEditorButtonDropDown
		/// <summary>
		/// Occurs before a button dropdown
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>BeforeEditorButtonDropDown</b> event is raised from a <see cref="EditorButton"/> object that supports a dropdown.</p>
		/// </remarks>
		[LocalizedDescription("LD_EditorButtonControlBase_E_BeforeEditorButtonDropDown")]
		[LocalizedCategory("LC_Action")]
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown 
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREEDITORBUTTONDROPDOWN, value );
			}
			
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFOREEDITORBUTTONDROPDOWN, value );
			}
		}
		#endregion //BeforeEditorButtonDropDown	

		#region InitializeEditorButtonCheckState
		/// <summary>
		/// Occurs when an EditorButton is being initialized and needs its CheckState set
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>InitializeEditorButtonCheckState</b> event occurs when an EditorButton is being initialized
		/// and Key property is set to an available CheckState (i.e. CheckStateChecked, 
		/// CheckStateCheckedPressed, or 
		/// CheckStateUnchecked). The event handler is supplied the EditorButton
		/// that is being initialized and the new CheckState it will have. 
		/// The event handler could then
		/// set the CheckState if desired. This event handler should only be used to set the 
		/// CheckState of an EditorButton.</p>
		/// </remarks>
		[LocalizedDescription("LD_EditorButtonControlBase_E_InitializeEditorButtonCheckState")]
		[LocalizedCategory("LC_Action")]
		public event InitializeCheckStateEventHandler InitializeEditorButtonCheckState 
		{
			add
			{
				this.Events.AddHandler( EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value );
			}
			
			remove
			{
				this.Events.RemoveHandler( EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value );
			}
		}
		#endregion //InitializeEditorButtonCheckState

		#region BeforeEditorButtonCheckStateChanged
		/// <summary>
		/// Occurs before the CheckState of an EditorButton is changed
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>BeforeEditorButtonCheckStateChanged</b> event occurs before the CheckState
		/// of an EditorButton is changed. The event handler is supplied the EditorButton, its
		/// current CheckState, and its new CheckState. The event handler will
		/// have the opportunity to cancel the event if it chooses, as well as modify the new
		/// CheckState.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_EditorButtonControlBase_E_BeforeEditorButtonCheckStateChanged")]
		[LocalizedCategory("LC_Action")]
		public event BeforeCheckStateChangedEventHandler BeforeEditorButtonCheckStateChanged 
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
			
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
		}
		#endregion //BeforeEditorButtonCheckStateChanged

		#region AfterEditorButtonCheckStateChanged
		/// <summary>
		/// Occurs after the CheckState of an EditorButton has been changed
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>AfterEditorButtonCheckStateChanged</b> event occurs after the CheckState
		/// of an EditorButton has been changed. The event handler is supplied the EditorButton
		/// that was changed.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_EditorButtonControlBase_E_AfterEditorButtonCheckStateChanged")]
		[LocalizedCategory("LC_Action")]
		public event EditorButtonEventHandler AfterEditorButtonCheckStateChanged 
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
			
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
		}
		#endregion //AfterEditorButtonCheckStateChanged

        #endregion //Events

		#region Event OnX methods

		#region OnBeforeEditorButtonCheckStateChanged
		/// <summary>
		/// Raises the <see cref="BeforeEditorButtonCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">A BeforeCheckStateChangedEventArgs that contains the event data.</param>
		protected virtual void OnBeforeEditorButtonCheckStateChanged( BeforeCheckStateChangedEventArgs e )
		{
			BeforeCheckStateChangedEventHandler eventDelegate = (BeforeCheckStateChangedEventHandler)this.Events[ EVENT_BEFORECHECKSTATECHANGED ];
	
			if( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
		#endregion //OnBeforeEditorButtonCheckStateChanged

		#region OnAfterEditorButtonCheckStateChanged
		/// <summary>
		/// Raises the <see cref="AfterEditorButtonCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">An EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnAfterEditorButtonCheckStateChanged( EditorButtonEventArgs e )
		{
			EditorButtonEventHandler eventDelegate = (EditorButtonEventHandler)this.Events[ EVENT_AFTERCHECKSTATECHANGED ];
	
			if( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
		#endregion //OnAfterEditorButtonCheckStateChanged

        #region OnEditorButtonClick
		/// <summary>
		/// Raises the <see cref="EditorButtonClick"/> event.
		/// </summary>
		/// <param name="e">An EditorButtonEventArgs that contains the event data.</param>
		protected virtual void OnEditorButtonClick( EditorButtonEventArgs e )
		{
			EditorButtonEventHandler eventDelegate = (EditorButtonEventHandler)this.Events[EVENT_EDITORBUTTONCLICK];
	
			if( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
		#endregion //OnEditorButtonClick	
	
		#region OnInitializeEditorButtonCheckState
		/// <summary>
		/// Raises the <see cref="InitializeEditorButtonCheckState"/> event.
		/// </summary>
		/// <param name="e">An InitializeCheckStateEventArgs that contains the event data.</param>
		protected virtual void OnInitializeEditorButtonCheckState( InitializeCheckStateEventArgs e )
		{
			InitializeCheckStateEventHandler eventDelegate = (InitializeCheckStateEventHandler)this.Events[ EVENT_INITIALIZEEDITORBUTTONCHECKSTATE ];
	
			if( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
		#endregion //OnInitializeEditorButtonCheckState

        #region OnEditorSpinButtonClick

		/// <summary>
		/// Raises the <see cref="EditorSpinButtonClick"/> event.
		/// </summary>
		/// <param name="e">
		/// A SpinButtonClickEventArgs that contains the event data.
		/// </param>
		protected virtual void OnEditorSpinButtonClick(SpinButtonClickEventArgs e )
		{
			SpinButtonClickEventHandler eventDelegate = (SpinButtonClickEventHandler)this.Events[ EVENT_EDITORSPINBUTTONCLICK ];
	
			if( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
        #endregion //OnEditorSpinButtonClick            

		#region OnBeforeEditorButtonDropDown
		/// <summary>
		/// Invokes the <see cref="BeforeEditorButtonDropDown"/> event.
		/// </summary>
		/// <param name="e">A <see cref="BeforeEditorButtonDropDownEventArgs"/> instance that contains the event data.</param>
		protected virtual void OnBeforeEditorButtonDropDown( BeforeEditorButtonDropDownEventArgs e )
		{
			BeforeEditorButtonDropDownEventHandler eventDelegate = (BeforeEditorButtonDropDownEventHandler)this.Events[ EVENT_BEFOREEDITORBUTTONDROPDOWN ];
	
			if( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
		#endregion //OnBeforeEditorButtonDropDown

		#region OnAfterEditorButtonCloseUp
		/// <summary>
		/// Invokes the <see cref="AfterEditorButtonCloseUp"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EditorButtonEventArgs"/> instance that contains the event data.</param>
		protected virtual void OnAfterEditorButtonCloseUp( EditorButtonEventArgs e )
		{
			EditorButtonEventHandler eventDelegate = (EditorButtonEventHandler)this.Events[ EVENT_AFTEREDITORBUTTONCLOSEUP ];
	
			if( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
		#endregion //OnAfterEditorButtonCloseUp

		#endregion //Event OnX methods	
	
		#region DataFilter
		/// <summary>
		/// Gets/sets a custom filter for formatting editor content.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedDescription("LD_EditorButtonControlBase_P_DataFilter")]
		public IEditorDataFilter DataFilter
		{
			get
			{
				IEditorDataFilter filter = this.InternalEditor.DataFilter;
				return filter;
			}
			set
			{
				// Both the equality check and the read in the getter dereference InternalEditor,
				// so the internal editor must exist before DataFilter is used.
				if (this.InternalEditor.DataFilter == value)
					return;

				this.InternalEditor.DataFilter = value;
				// The filter is copied to the external editor only if it already exists. An
				// external editor created later does not receive it here.
				if (this.HasExternalEditor)
					this.ExternalEditor.DataFilter = value;

				this.NotifyPropChange(PropertyID.DataFilter);
			}
		}
		#endregion DataFilter

        #region CreateSubclasser

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        [SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode=true)]
		private class EditorButtonControlBaseNativeWindow : NativeWindow
		{
            EditorButtonControlBase control;

			internal EditorButtonControlBaseNativeWindow( EditorButtonControlBase control )
			{
                this.control = control;

                // If the handle already exists, the subclass attaches at once. Otherwise it waits
                // for HandleCreated and attaches then.
                if (control.IsHandleCreated)
                    base.AssignHandle(control.Handle);
                else
                    control.HandleCreated += new EventHandler(this.control_HandleCreated);
			}

		    protected override void WndProc( ref Message msg )
		    {
		        // Only message ids defined in WindowMessages are handled here. Anything else,
		        // including every unlisted id, falls through to base.WndProc, so the switch never
		        // sees an undefined value.
		        if (Enum.IsDefined(typeof(NativeWindowMethods.WindowMessages), msg.Msg))
	            {
	                NativeWindowMethods.WindowMessages windowsMessage = (NativeWindowMethods.WindowMessages)msg.Msg;

	                switch (windowsMessage)
		            {
		                // These two messages are absorbed and are not passed on to base.WndProc.
		                // The loop exits and falls to the base call only for messages not matched
		                // by a case. Here the break leads to base.WndProc, so they are still
		                // forwarded with the default result.
		                case NativeWindowMethods.WindowMessages.EM_GETFIRSTVISIBLELINE:
		                case NativeWindowMethods.WindowMessages.EM_GETCHARFORMAT:
                            // Do nothing with these messages
		                    break;
		                case NativeWindowMethods.WindowMessages.WM_GETTEXT:
		                    {
                                // For WM_GETTEXT, WParam is the caller's buffer size in characters
                                // and includes the terminating null. One slot is reserved for that
                                // null. For example, a WParam of 10 allows 9 characters of text.
                                long bufferSize = unchecked(msg.WParam.ToInt64());
                                if( bufferSize > 0 )
                                    bufferSize--;

                                string text = control.Text;

                                if ( text == null )
                                    text = string.Empty;

                                // Text longer than the buffer is cut to fit. With a 10-character
                                // buffer and the text "HelloWorld!", the reply is "HelloWorl". A
                                // WParam of 0 leaves bufferSize at 0, so the text becomes empty
                                // and no bytes are copied.
                                if ( bufferSize < text.Length )
                                    text = text.Substring( 0, (int)bufferSize );

                                // The text is written as UTF-16, two bytes per character, straight
                                // into the caller's buffer at LParam. When a buffer was given, a
                                // null terminator is written into the reserved slot.
                                byte[] bytes = Encoding.Unicode.GetBytes(msg.WParam.ToInt64() > 0 ? text + "\0" : text);
                                Marshal.Copy(bytes, 0, msg.LParam, bytes.Length);

                                // The result is the number of characters copied, not bytes, and it
                                // excludes the null.
                                long result = text.Length;
                                msg.Result = new IntPtr( result );
                                return;
		                    }
		                case NativeWindowMethods.WindowMessages.WM_GETTEXTLENGTH:
		                    {
		                        // This reports the full length of control.Text, even though
		                        // WM_GETTEXT may later truncate it to the caller's buffer. A null
		                        // Text is reported as length 0.
		                        string text = control.Text;

		                        long result = text != null ? text.Length : 0;
                                msg.Result = new IntPtr(result);
                                return;
		                    }
		            }
	            }

                base.WndProc( ref msg );            
		    }

            private void control_HandleCreated(object sender, EventArgs e)
            {
                // The handler is detached before assigning, so the subclass attaches only to the
                // first handle created.
                this.control.HandleCreated -= new EventHandler(this.control_HandleCreated);
                base.AssignHandle(this.control.Handle);
            }
        }

        private void CreateSubclasser()
		{
            // If unmanaged-code permission is denied, the control runs without the window-text
            // subclass instead of failing handle creation.
            try
            {
                SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                // The permission is asserted only where the environment allows asserting.
                // Otherwise the call relies on the caller already holding it.
                if ( Utilities.CanAssert )
                    perm.Assert();                                                 

                this.CreateSubclasserUnsafe();    
            }
            catch (SecurityException)
            {
            }
        }

        private void CreateSubclasserUnsafe()
        {
            this.nativeWindow = new EditorButtonControlBaseNativeWindow(this);
        }

        /// <summary>
        /// Called when the control has its handle created
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnHandleCreated( EventArgs e )
        {
            // The subclasser is created only on the first handle creation, not when the handle is
            // recreated. A new NativeWindow per recreation would otherwise be built each time.
            if (!this.RecreatingHandle)
                this.CreateSubclasser( );

            base.OnHandleCreated( e );
        }
        #endregion //CreateSubclasser 
   
        #region OnTouchProviderRegistrationChanged

        /// <summary>
        /// Called whenever the <see cref="Infragistics.Win.Touch.ITouchProvider"/> of a Control is changed. 
        /// </summary>
        /// <param name="touchProvider">The newly added. Never null</param>
        /// <param name="touchProviderListVersion">A version count that indicates the changing state of the TouchProviderList. Use the TouchProviderList.GetMetrics(TouchStateFlags). This value is monotonically increasing for each control.</param>
        protected internal override void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        {
            bool areTouchAdjustmentsEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);

            // Both editors receive the same touch flag before the base call, so their metrics are
            // updated before the base handles the change.
            if (this.InternalEditor != null)
                this.InternalEditor.OnTouchMetricsChanged(areTouchAdjustmentsEnabled);

            if (this.ExternalEditor != null)
                this.ExternalEditor.OnTouchMetricsChanged(areTouchAdjustmentsEnabled);

            base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
        }

        /// <summary>
        /// Called whenever the <see cref="Infragistics.Win.Touch.ITouchProvider"/> state of the control has been evaluated.
        /// </summary>
        /// <param name="invalidate">Specifies whether this control needs to be invalidated and its descendants dirtied to recalculate meterics.</param>
        protected internal override void OnTouchProviderStateChange(bool invalidate)
        {
            bool areTouchAdjustmentsEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);

            if (this.InternalEditor != null)
                this.InternalEditor.OnTouchMetricsChanged(areTouchAdjustmentsEnabled);

            if (this.ExternalEditor != null)
                this.ExternalEditor.OnTouchMetricsChanged(areTouchAdjustmentsEnabled);

            base.OnTouchProviderStateChange(invalidate);
        }

        #endregion //OnTouchProviderRegistrationChanged	

        #region ReadOnly

        /// <summary>
		/// Returns or sets a value indicating whether the control is read-only.
		/// </summary>
		[LocalizedDescription("LD_EditorButtonControlBase_P_ReadOnly")]
		[LocalizedCategory("LC_Behavior")]
		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			
			set
			{
				if (value != this.readOnly)
				{
					this.readOnly = value;
					this.NotifyPropChange( PropertyID.ReadOnly );
				}
			}
		}

		/// <summary>
		/// Resets the <see cref="ReadOnly"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReadOnly()
		{			
			this.ReadOnly = defaultReadOnly;
			this.ControlUIElement.DirtyChildElements();
		}

		/// <summary>
		/// Returns true if the ReadOnly property has been modified and should be serialized.
		/// </summary>
		protected bool ShouldSerializeReadOnly()
		{
			// Only true differs from the default of false, so only true is serialized.
			return this.ReadOnly;
		}
		#endregion //ReadOnly

        #region CreateUIAutomationProvider
        /// <summary>
        /// Called when a UIAutomationProvider needs to be associated with this object instance.
        /// </summary>
        /// <param name="context">A context object used to indicate whether the provider should be created from scratch or retrieved from the cache.</param>
        /// <returns>An <see cref="IRawElementProviderFragment"/> instance which respresents this object.</returns>
        protected override UIAutomationProvider.IRawElementProviderFragment CreateUIAutomationProvider(object context)
        {
            // A stub is built only when the control itself is the context. Any other context is
            // handed to the base implementation.
            if (context == this)
                return new EditorButtonControlBaseUIAutomationStub(this, this.InternalEditor, this.EditorOwner).Provider;

            return base.CreateUIAutomationProvider(context);
        }
        #endregion // CreateUIAutomationProvider

        #region Nested Classes

        #region UIAutomationStub
        /// <summary>
        /// A UI Automation stub class for the <see cref="EditorButtonControlBase"/> class.
        /// </summary>
        protected class EditorButtonControlBaseUIAutomationStub : AutomationStub
        {
            /// <summary>
            /// Initializes a new <see cref="EditorButtonControlBaseUIAutomationStub"/>
            /// </summary>
            /// <param name="editorButtonControlBase">The associated <see cref="EditorButtonControlBase"/></param>
            /// <param name="editor">The <see cref="EmbeddableEditorBase"/> instance for this stub</param>
            /// <param name="editorOwner">The associated <see cref="EmbeddableEditorOwnerBase"/> instance for the <paramref name="editor"/></param>
            public EditorButtonControlBaseUIAutomationStub(EditorButtonControlBase editorButtonControlBase, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner)
                : base(editorButtonControlBase, editor, editorOwner) { }
        }
        #endregion //UIAutomationStub

        #region EditorButtonControlAccessibleObject

        /// <summary>
		/// This class provides code to respond to accessible events.
		/// </summary>
		protected class EditorButtonControlAccessibleObject : UltraControlAccessibleObject
		{
			#region Private Vars

            private AccessibleObject editor;

			#endregion //Private Vars

            #region Constructor

            /// <summary>
            /// Initializes the <see cref="EditorButtonControlAccessibleObject"/>
            /// </summary>
            /// <param name="ownerControl">The associated <see cref="EditorButtonControlBase"/> instance.</param>
            public EditorButtonControlAccessibleObject( EditorButtonControlBase ownerControl ) : base( ownerControl )
            {
            }

            #endregion //Constructor

            #region EmbeddedEditor
            private EmbeddableEditorBase Editor
			{
				get 
				{
					return ((EditorButtonControlBase)this.Owner).InternalEditor;
				}
			}
            #endregion //EmbeddedEditor	

            #region Name

            /// <summary>
            /// Gets or sets the name of the control.
            /// </summary>
            public override string Name
            {
                get
                {
                    // If there is an accessible child, relay the child's name.
                    //
                    string ret = base.Name;

                    // A null base name falls back to the editor child's name. GetChildCount is
                    // always at least 1, so child 0 always exists.
                    if ( null == ret && this.GetChildCount() > 0 )
                        ret = this.GetChild( 0 ).Name;

                    return ret;
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion //Name	

            #region Role

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // Report the owner's role if one was set explicitly; otherwise
                    // relay the role of the accessible child.
                    //
                    if ( this.Owner.AccessibleRole != AccessibleRole.Default )
                        return this.Owner.AccessibleRole;
                    
                    if ( this.GetChildCount() > 0 )
                        return this.GetChild( 0 ).Role;

                    return base.Role;
                }
            }
            #endregion //Role	

            #region GetChild

		    /// <summary>
		    /// Returns an AccessibleObject for one of the child controls.
		    /// </summary>
		    /// <param name="index">Ordinal number of the child from zero.</param>
		    /// <returns>An instance of a class derived from AccessibleObject.</returns>
            public override AccessibleObject GetChild(int index)
            {
                // The editor is the first accessible object.
				// 
				if ( index == 0 )
				{
					// The editor's accessible object is created once and cached. Later calls
					// return the same instance even if InternalEditor is replaced.
					if ( this.editor == null )
                    {
                        this.editor = this.Editor.CreateAccessibilityInstance( this, ((EditorButtonControlBase)this.Owner).EditorOwner, this.Owner );
                    }
				
					return this.editor;
				}

				// Indexes past the editor slot are shifted so that base children come after the
				// optional selection and focus slots. For example, with a mask and focus, index 3
				// maps to base child 0.
				index--;

				// If this editor has a mask then we also have accessibility support for
				// this.
				//
				bool editorSupportsFocusable = this.Editor is EditorWithMask;

				// The selection state is the next item
				//
				if ( editorSupportsFocusable )
				{
					if ( index == 0 )
					    return this.GetSelected();
					
					index--;
				}

				// Focus state element is next
				//
				if ( editorSupportsFocusable )
				{
					// The focused object is only exposed if the control has the input
					// focus.
					//
					if ( this.Owner.Focused )
					{
						if ( index == 0 )
						    return this.GetFocused();

						index--;
					}
				}

				return base.GetChild( index );
		}
            #endregion //GetChild

            #region GetChildCount

            /// <summary>
            /// Returns the number of children belonging to an accessible object.
            /// </summary>
            /// <returns>The number of child objects or -1 if the object does not have any child objects.</returns>
            public override int GetChildCount()
            {
	            // This count must match the slots handed out by GetChild: the editor, then
	            // selection for masked editors, then focus only while the control is focused, then
	            // base children.
	            int count = 1; // Start with 1 for the real edit control

                // If this editor has a mask then we also have accessibility support for
                // this.
                //
                if ( this.Editor is EditorWithMask )
                {
                    // One more element for the selection state
                    //
                    count++;

                    // The focused object is only exposed if the control has the input
                    // focus.
                    //
                    if ( this.Owner.Focused )
                        count++;
                }

                count += base.GetChildCount();

	            return count;
            }
            #endregion //GetChildCount	

            #region Value

            /// <summary>
            /// Gets or sets the accessible value.
            /// </summary>
            public override string Value
            {
                get 
                { 
                    // No value is reported while the editor is leaving edit mode.
                    if ( this.Editor.IsExitingEditMode )
                        return null;

                    // If there is an accessible child, relay the child's Value.
                    //
                    if ( this.GetChildCount() > 0 )
                        return this.GetChild( 0 ).Value;
                    
                    return base.Value; 
                }
                set 
                {  
					// Setting the value pushes it to the editor child and also to the base object.
					if ( this.GetChildCount() > 0 )
						this.GetChild( 0 ).Value = value;

                    base.Value = value; 
                }
            }
            #endregion //Value	
        
            #region GetFocused
            /// <summary>
            /// Returns an AccessibleObject containing currently focused object.
            /// </summary>
            /// <returns>An AccessibleObject instance or null if nothing has the focus.</returns>
            public override AccessibleObject GetFocused()
            {
                if ( this.Owner.Focused )
					return this.GetChild(0).GetFocused();

                return base.GetFocused();
            }
            #endregion //GetFocused	

            #region GetSelected

            /// <summary>
            /// Retrieves the currently selected child and returns it as an accessible object.
            /// </summary>
            /// <returns>An AccessibleObject instance or null if there is no selected items</returns>
            public override AccessibleObject GetSelected()
            {
				return this.GetChild(0).GetSelected();
            }

            #endregion //GetSelected
        }
		#endregion //EditorButtonControlAccessibleObject

		#region EditorButtonOwnerInfo

		/// <summary>
		/// Class that provides required information to the <see cref="EmbeddableEditorBase"/>.
		/// </summary>
		public abstract class EditorButtonOwnerInfo : EmbeddableEditorOwnerBase
		{
            #region Private memebers

            private EditorButtonControlBase control;

            #endregion Private members

            #region Constructor

		    /// <summary>
		    /// The Constructor.
		    /// </summary>
            /// <param name="control">Currently owning control</param>
            protected EditorButtonOwnerInfo( EditorButtonControlBase control ) 
            {
                this.control = control;
            }

            #endregion Constructor

            #region AccessibilityNotifyClients

            /// <summary>
            /// Delegates the AccessibilityNotifyClients
            /// </summary>
            /// <param name="ownerContext">Context indicating which owner </param>
            /// <param name="eventId">The event value.</param>
            public override void AccessibilityNotifyClients( object ownerContext, AccessibleEvents eventId )
            {
                this.control.OnEditorAccessibleEventOccurred( eventId );
            }
            #endregion // AccessibilityNotifyClients

            #region GetShowInkButton

            /// <summary>
            /// Gets a value indicating whether the editor should show the ink button.
            /// </summary>
            /// <param name="ownerContext">The associated owners context.</param>
            /// <returns>A <see cref="ShowInkButton"/> value.</returns>
            public override ShowInkButton GetShowInkButton( object ownerContext )
            {
                // An explicit setting on the control takes precedence. Default defers to the base
                // owner's choice.
                if ( ShowInkButton.Default != this.control.ShowInkButton )
                    return this.control.ShowInkButton;

                return base.GetShowInkButton( ownerContext );
            }
            #endregion //GetShowInkButton

            #region GetEditor
			/// <summary>
			/// Returns the editor
			/// </summary>
			/// <param name="ownerContext">Context indicating which owner </param>
			/// <returns>The <see cref="EmbeddableEditorBase"/> associated with the provider</returns>
			public override EmbeddableEditorBase GetEditor(object ownerContext)
			{
                return this.control.InternalEditor;
			}
			#endregion //GetEditor	
	
			#region GetEditorElement

			/// <summary>
			/// Returns the <see cref="Infragistics.Win.EmbeddableUIElementBase"/> object based off the ownerContext parameter.
			/// </summary>
			/// <param name="ownerContext">Context indicating which owner </param>
			/// <returns>The <see cref="EmbeddableEditorBase"/> element associated with the provider</returns>
			public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
			{
				Infragistics.Win.UIElement mainElement = (this.control as IUltraControlElement).MainUIElement;

                // Returns the first embeddable element under the main element, or null if there is
                // no main element yet.
                return mainElement == null ? null : mainElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
			}
			#endregion //GetEditorElement

            #region DesignMode
            /// <summary>
            /// Returns true if the object is used on a Desgin Surface
            /// </summary>
            public override bool DesignMode 
            { 
                get { return this.control.DesignMode; } 
            }
			#endregion //DesignMode

			#region GetControl

			/// <summary>
			/// Gets the editor control.
			/// </summary>
			/// <param name="ownerContext">Context indicating which owner.</param>
			/// <returns>The control that owns the editor</returns>
			public override System.Windows.Forms.Control GetControl(object ownerContext)
			{
                return this.control;
			}
			#endregion //GetControl	

            #region IsEnabled

            /// <summary>
            /// Returns true if the owner is enabled
            /// </summary>
            /// <param name="ownerContext">Context indicating which owner.</param>
            /// <returns>True if the owner is enabled</returns>
            public override bool IsEnabled( object ownerContext )
            {
                return this.control.Enabled;
            }
            #endregion //IsEnabled    
			
            #region OnEditorMouseDown

            /// <summary>
            /// Called when <see cref="EmbeddableUIElementBase.OnMouseDown"/> for the editor element.
            /// </summary>
            /// <param name="embeddableElem"><see cref="EmbeddableUIElementBase"/> the editor element.</param>
            /// <param name="e">Mouse down event args.</param>
            public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e) 
			{
                Control control = this.control;

                // The message is eaten by default. This covers a disabled control or an element
                // outside this control's UI tree.
                bool eatMessage = true;

                if ( null != control && control.Enabled 
                    && null != embeddableElem && embeddableElem.HasAncestor( ((IUltraControlElement)(Control)control).MainUIElement ) )
                {
                    // Focus is requested first. Any exception from the focus attempt is swallowed
                    // so that a mouse-down never throws.
                    if ( !control.ContainsFocus )
                    {
						// We need to try to give the focus to this control before eating the
						// mouse message.
                        //
                        try 
						{
							UltraControlBase.FocusHelper( control );
						}
                        catch { }
					}

					// If the containing controls prevent focus via FocusHelper
					// call then don't eat the message otherwise the control
					// containment hierarchy won't get a chance to be activated.
                    //
					eatMessage = !control.Enabled || !control.ContainsFocus;
                }

                e.EatMessage = eatMessage;

            }
			#endregion //OnEditorMouseDown	

            #region EnterEditModeOnClick

            /// <summary>
            /// Returns true to indicate that the editor should go into edit mode when clicked on inside
            /// an element.
            /// </summary>
            public override bool EnterEditModeOnClick(object ownerContext)
            {
                // A click enters edit mode only when focus is already within the control.
                return this.control.ContainsFocus;
            }
            #endregion //EnterEditModeOnClick
        } // class EditorButtonOwnerInfo

		#endregion EditorButtonOwnerInfo

        #endregion //Nested Classes
	} // class EditorButtonControlBase
}
