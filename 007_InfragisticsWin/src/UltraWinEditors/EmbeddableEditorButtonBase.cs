#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An editor control base class that supports a ButtonsLeft and ButtonsRight collections.
	/// </summary>
	public abstract class EmbeddableEditorButtonBase : EmbeddableEditorBase
	{
		#region Member variables

		private EditorButtonsCollection buttonsLeft;
		private EditorButtonsCollection buttonsRight;
		private EditorButtonEventHandler editorButtonClick;
		private EditorButtonEventHandler afterEditorButtonCloseUp;
		private BeforeEditorButtonDropDownEventHandler beforeEditorButtonDropDown;
		private SpinButtonClickEventHandler editorSpinButtonClick;
		private InitializeCheckStateEventHandler initializeEditorButtonCheckState;
		private BeforeCheckStateChangedEventHandler beforeEditorButtonCheckStateChanged;
		private EditorButtonEventHandler afterEditorButtonCheckStateChanged;
		private EditorButtonEventHandler editorButtonAdded;
		/// <summary>
		/// Change counter for both button collections, read by the accessible object to tell when
		/// its cached button wrappers are stale. Only equality is compared, so wrapping around is
		/// harmless.
		/// </summary>
		private int editorButtonVersion = int.MinValue;

		#endregion //Member variables

		#region Constructor.

		/// <summary>
		/// Initializes a new <see cref="EmbeddableEditorButtonBase"/>
		/// </summary>
		protected EmbeddableEditorButtonBase() : base()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="EmbeddableEditorButtonBase"/>
		/// </summary>
		/// <param name="defaultOwner">Owner of this editor.</param>
		protected EmbeddableEditorButtonBase (EmbeddableEditorOwnerBase defaultOwner) : base (defaultOwner)
		{
		}

		#endregion //Constructor.

		#region Public properties.

		/// <summary>
		/// Collection of EditorButton objects.
		/// </summary>
		[LocalizedDescription("LD_EmbeddableEditorButtonBase_P_ButtonsLeft")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonsCollection ButtonsLeft
		{
			get 
			{ 
				// The collection is created on first access and wired at the same moment, so every
				// button ever added goes through OnEditorButtonItemAdded. Code that only needs to
				// check for buttons should read the field or use HasButtonsLeft, to avoid creating
				// an empty collection.
				if (null == this.buttonsLeft )
				{	
					this.buttonsLeft  = new EditorButtonsCollection();	
					this.buttonsLeft.CollectionClearing += new EventHandler( this.OnEditorButtonCollectionClearing );
					this.buttonsLeft.ItemRemoved		+= new EditorButtonEventHandler( this.OnEditorButtonItemRemoved );
					this.buttonsLeft.ItemAdded			+= new EditorButtonEventHandler( this.OnEditorButtonItemAdded );
					this.buttonsLeft.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.buttonsLeft;
			}
		}

		/// <summary>
		/// Called to determine whether to persist the ButtonsLeft property.
		/// </summary>
		protected virtual bool ShouldSerializeButtonsLeft()
		{
			// A collection that was never created or is empty counts as nothing to persist.
			// HasButtonsLeft reuses this check, so an override of this method also changes
			// HasButtonsLeft.
			return this.buttonsLeft != null && this.buttonsLeft.Count > 0;
		}

		/// <summary>
		/// Returns true if there are buttons on the left of the editor's field. (read-only)
		/// </summary>
		/// <remarks>
		/// <para class="body">This property returns true if the <b>ButtonsLeft</b> collection is not empty.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasButtonsLeft
		{
			get
			{
				return this.ShouldSerializeButtonsLeft();
			}
		}

		/// <summary>
		/// Resets <see cref="ButtonsLeft"/> to its default value by clearing the <b>ButtonsLeft</b> collection if it is not empty.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonsLeft()
		{
			if ( null != this.buttonsLeft )
				this.buttonsLeft.Clear();
		}

		/// <summary>
		/// This version goes through ButtonsLeftInternal, which subclasses may redirect, so it can
		/// differ from HasButtonsLeft. Layout and accessibility use this one.
		/// </summary>
		internal virtual bool HasButtonsLeftForDisplay
		{
			get
			{
				// Reading ButtonsLeftInternal through its default path creates the collection if
				// it does not exist yet.
				return this.ButtonsLeftInternal != null && this.ButtonsLeftInternal.Count > 0;
			}
		}//end HasButtonsLeftForDisplay

		/// <summary>
		/// Collection of EditorButton objects.
		/// </summary>
		[LocalizedDescription("LD_EmbeddableEditorButtonBase_P_ButtonsRight")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonsCollection ButtonsRight
		{
			get 
			{ 
				if (null == this.buttonsRight )
				{	
					this.buttonsRight  = new EditorButtonsCollection();	
					this.buttonsRight.CollectionClearing += new EventHandler( this.OnEditorButtonCollectionClearing );
					this.buttonsRight.ItemRemoved		+= new EditorButtonEventHandler( this.OnEditorButtonItemRemoved );
					this.buttonsRight.ItemAdded			+= new EditorButtonEventHandler( this.OnEditorButtonItemAdded );	
					this.buttonsRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.buttonsRight;
			}
		}

		/// <summary>
		/// Called to determine whether to persist the ButtonsRight property
		/// </summary>
		protected virtual bool ShouldSerializeButtonsRight()
		{
			return this.buttonsRight != null && this.buttonsRight.Count > 0;
		}

		/// <summary>
		/// Returns true if there are buttons on the right of the editor's field. (read-only)
		/// </summary>
		/// <remarks>
		/// <para class="body">This property returns true if the <b>ButtonsRight</b> collection is not empty.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasButtonsRight
		{
			get
			{
				return this.ShouldSerializeButtonsRight();
			}
		}

		/// <summary>
		/// Resets <see cref="ButtonsRight"/> to its default value by clearing the <b>ButtonsRight</b> collection if it is not empty.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonsRight()
		{
			if ( null != this.buttonsRight )
				this.buttonsRight.Clear();
		}

		internal virtual bool HasButtonsRightForDisplay
		{
			get
			{
				return this.ButtonsRightInternal != null && this.ButtonsRightInternal.Count > 0;
			}
		}//end HasButtonsRightForDisplay

		#endregion //Public properties.

		#region Internal properties

		internal int EditorButtonVersion
		{
			get
			{
				return this.editorButtonVersion;
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		internal virtual EditorButtonsCollection ButtonsRightInternal
		{
			get
			{
				return this.ButtonsRight;
			}
		}//end ButtonsRightInternal


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		internal virtual EditorButtonsCollection ButtonsLeftInternal
		{
			get
			{
				return this.ButtonsLeft;
			}
		}//end ButtonsLeftInternal

		#endregion //Internal properties

		#region Private Methods

		private void OnEditorButtonCollectionClearing( object sender, EventArgs e )
		{
			EditorButtonsCollection collection = sender as EditorButtonsCollection;

			// Every button in a cleared collection is detached one by one, because a clear does
			// not raise ItemRemoved for each item. Without this, cleared buttons would keep their
			// editor reference and their event subscriptions.
			foreach (EditorButtonBase editorButton in collection)
				this.EditorButtonRemoved( editorButton );

			this.BumpEditorButtonVersion();

			// The element is only dirtied while an element is being edited. Otherwise the next
			// layout picks up the change through the version counter.
			if ( this.ElementBeingEdited != null )
				this.ElementBeingEdited.DirtyChildElements( true );
		}
		
		/// <summary>
		/// Undoes everything OnEditorButtonItemAdded does: it clears the button's editor and
		/// removes each forwarding handler that matches the button's type. A button can match
		/// several type checks, and each matching check is applied independently.
		/// </summary>
		internal void EditorButtonRemoved( EditorButtonBase editorButton )
		{
			// Clearing the editor reference first means a detached button no longer points back at
			// this editor.
			editorButton.InitializeEditor( null );

			if ( editorButton is EditorButton )
				((EditorButton)editorButton).Click -= new EditorButtonEventHandler( this.internalEditorButtonClick );

			if ( editorButton is DropDownEditorButtonBase )
			{
				((DropDownEditorButtonBase)editorButton).BeforeDropDown -= new BeforeEditorButtonDropDownEventHandler( this.internalEditorButtonDropDown );
				((DropDownEditorButtonBase)editorButton).AfterCloseUp -= new EditorButtonEventHandler( this.internalEditorButtonAfterCloseUp );
			}

			if ( editorButton is SpinEditorButton )
				((SpinEditorButton)editorButton).SpinButtonClick -= new SpinButtonClickEventHandler( this.internalEditorButtonSpinClick );

			if ( editorButton is StateEditorButton )
			{
				((StateEditorButton)editorButton).InitializeCheckState -= new InitializeCheckStateEventHandler( this.internalInitEditorButtonCheckState );
				((StateEditorButton)editorButton).BeforeCheckStateChanged -= new BeforeCheckStateChangedEventHandler( this.internalBeforeCheckStateChanged );
				((StateEditorButton)editorButton).AfterCheckStateChanged -= new EditorButtonEventHandler( this.internalAfterCheckStateChanged );
			}
		}

		private void OnEditorButtonItemRemoved( object sender, EditorButtonEventArgs e )
		{
			this.EditorButtonRemoved( e.Button );

			this.BumpEditorButtonVersion();

			if ( this.ElementBeingEdited != null )
				this.ElementBeingEdited.DirtyChildElements( true );
		}

		internal void OnEditorButtonItemAdded( object sender, EditorButtonEventArgs e )
		{
			// The button learns its editor before its handlers are hooked up and before
			// EditorButtonAdded is raised, so handlers of that event see a fully attached button.
			e.Button.InitializeEditor( this );

			if ( e.Button is EditorButton )
				((EditorButton)e.Button).Click += new EditorButtonEventHandler( this.internalEditorButtonClick );

			if ( e.Button is DropDownEditorButtonBase )
			{
				((DropDownEditorButtonBase)e.Button).BeforeDropDown += new BeforeEditorButtonDropDownEventHandler( this.internalEditorButtonDropDown );
				((DropDownEditorButtonBase)e.Button).AfterCloseUp += new EditorButtonEventHandler( this.internalEditorButtonAfterCloseUp );
			}

			if ( e.Button is SpinEditorButton )
				((SpinEditorButton)e.Button).SpinButtonClick += new SpinButtonClickEventHandler( this.internalEditorButtonSpinClick );

			if ( e.Button is StateEditorButton )
			{
				((StateEditorButton)e.Button).InitializeCheckState += new InitializeCheckStateEventHandler( this.internalInitEditorButtonCheckState );
				((StateEditorButton)e.Button).BeforeCheckStateChanged += new BeforeCheckStateChangedEventHandler( this.internalBeforeCheckStateChanged );
				((StateEditorButton)e.Button).AfterCheckStateChanged += new EditorButtonEventHandler( this.internalAfterCheckStateChanged );
			}

			// EditorButtonAdded is raised before the version bump and before the element is
			// dirtied. Handlers run while the accessibility cache still reflects the old button
			// set.
			this.OnEditorButtonAdded( new EditorButtonEventArgs( e.Button, null ) );

			this.BumpEditorButtonVersion();

			if ( this.ElementBeingEdited != null )
				this.ElementBeingEdited.DirtyChildElements( true );
		}

		/// <summary>
		/// Calculates the amount of space a given button is going to take up once displayed.
		/// </summary>
		/// <returns>Integer value representing the width of the button.</returns>
		protected internal int CalculateButtonExtent( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool hasButtonsLeft = this.HasButtonsLeftForDisplay;
			bool hasButtonsRight = this.HasButtonsRightForDisplay;

			// When neither side has buttons to display, this returns 0 without building an
			// EditorButtonInfo.
			if ( false == hasButtonsLeft && false == hasButtonsRight )
				return 0;

			// Pass the ownerContext to EditorButtonInfo so we can use it when resolving values of
			// button sub-objects.
			//
			using ( EditorButtonInfo buttonInfo = new EditorButtonInfo( owner, ownerContext ) )
			{
				int result = 0;

				if ( hasButtonsLeft )
					result += CalculateButtonExtentHelper( buttonInfo, this.ButtonsLeftInternal );

				if ( hasButtonsRight )
					result += CalculateButtonExtentHelper( buttonInfo, this.ButtonsRightInternal );

				return result;
			}
		}

		private static int CalculateButtonExtentHelper( EditorButtonInfo buttonInfo, EditorButtonsCollection buttons )
		{
			int result = 0;

			// Hidden buttons take no width. Each visible button caches its preferred size before
			// WidthResolved is read, because the width resolves from that cached size.
			foreach ( EditorButtonBase button in buttons )
			{
				// Cache that preferred size of the button before obtaining the WidthResolved
				// from it.
				// 
				if ( button.Visible )
				{
					button.CachePreferredSize( buttonInfo );
					result += button.WidthResolved;
				}
			}

			return result;
		}

		#endregion //Private Methods

		#region Methods.

		#region InitializeFrom

		/// <summary>
		/// Initializes properties from another EmbeddableEditorButtonBase.
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			EmbeddableEditorButtonBase sourceEditor = source as EmbeddableEditorButtonBase;
			if ( sourceEditor!=null )
			{
				// The copy also runs when only this editor has buttons, so copying from a
				// button-less source clears this editor's buttons instead of leaving them in
				// place. When neither editor has buttons, it is skipped so no empty collections
				// are created.
				if ( sourceEditor.HasButtonsLeft || this.HasButtonsLeft )
					this.ButtonsLeft.InitializeFrom(sourceEditor.ButtonsLeft);

				if ( sourceEditor.HasButtonsRight || this.HasButtonsRight )
					this.ButtonsRight.InitializeFrom(sourceEditor.ButtonsRight);
			}
			base.InitializeFrom(source);
		}

		#endregion //InitializeFrom

		#region OnDispose

		/// <summary>
		/// Called when this object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Only the SubObjectPropChanged subscription is removed here. The collection is
			// disposed and the field is nulled, so a later read of ButtonsLeft creates a new,
			// freshly wired collection.
			if (this.buttonsLeft != null)
			{
				this.buttonsLeft.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.buttonsLeft.Dispose();
				this.buttonsLeft = null;
			}

			if (this.buttonsRight != null)
			{
				this.buttonsRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.buttonsRight.Dispose();
				this.buttonsRight = null;
			}

			base.OnDispose();
		}

		#endregion //OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the sub object notifies that one of its properties have been changed.
		/// </summary>
		/// <param name="propChange"><see cref="PropChangeInfo"/></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Reference comparison tells the two collections apart, so the change is reported
			// under the id of the side it came from.
			if ( Object.ReferenceEquals(propChange.Source, this.buttonsLeft) )
				this.NotifyPropChange( EditorButtonPropertyId.ButtonsLeft, propChange );
			else if ( Object.ReferenceEquals( propChange.Source, this.buttonsRight ) )
				this.NotifyPropChange( EditorButtonPropertyId.ButtonsRight, propChange );

			base.OnSubObjectPropChanged(propChange);
		}

		#endregion //OnSubObjectPropChanged
		
		#region internalEvent heandler

		private void internalInitEditorButtonCheckState( object sender, InitializeCheckStateEventArgs e )
		{
			this.OnInitializeEditorButtonCheckState( e );
		}

		private void internalEditorButtonClick( object sender, EditorButtonEventArgs e )
		{
			this.OnEditorButtonClick( e );
		}

		private void internalEditorButtonDropDown( object sender, BeforeEditorButtonDropDownEventArgs e )
		{
			this.OnBeforeEditorButtonDropDown( e );
		}

		private void internalEditorButtonAfterCloseUp( object sender, EditorButtonEventArgs e )
		{
			this.OnAfterEditorButtonCloseUp( e );
		}

		private void internalEditorButtonSpinClick( object sender, SpinButtonClickEventArgs e )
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

		#endregion
		
		private void BumpEditorButtonVersion()
		{
			// Wraps by hand from int.MaxValue back to int.MinValue instead of relying on unchecked
			// overflow, so a build with checked arithmetic never throws here. Consumers only test
			// for inequality, so the wrap never matters.
			if (this.editorButtonVersion == Int32.MaxValue)
				this.editorButtonVersion = int.MinValue;
			else
				this.editorButtonVersion++;
		}

		/// <summary>
		/// Returns the minimum height needed by the editor's buttons when touch metrics are enabled.
		/// </summary>
		/// <param name="owner">The editor's owner.</param>
		/// <param name="ownerContext">The owner's context.</param>
		/// <returns>The minimum height, or 0 if touch metrics are not enabled.</returns>
		public int GetMinimumTouchFriendlyHeight( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( false == this.AreTouchMetricsEnabled( owner, ownerContext ) )
				return 0;

			// Starts from the standard touch element height, so the result is never smaller than
			// that even with no buttons. Buttons are counted whether or not they are visible.
			int height = TouchUtilities.GetTouchElementSize().Height;

			foreach ( EditorButtonBase button in this.ButtonsLeftInternal )
			{
				button.CachePreferredSize( owner, ownerContext );
				height = Math.Max( height, button.PreferredSize.Height );
			}

			foreach ( EditorButtonBase button in this.ButtonsRightInternal )
			{
				button.CachePreferredSize( owner, ownerContext );
				height = Math.Max( height, button.PreferredSize.Height );
			}

			return height;
		}

		#endregion //Methods.

		#region Events
			
		#region EditorButtonClick
		/// <summary>
		/// Occurs when an embedded editor button is clicked.
		/// </summary>
		public event EditorButtonEventHandler EditorButtonClick
		{
			add 
			
			{
				// The first handler is stored directly and later ones are combined. Removal is
				// skipped while the field is null.
				if ( null == this.editorButtonClick )
					this.editorButtonClick = value;
				else
					this.editorButtonClick += value;
			}

			remove

			{
				if ( null != this.editorButtonClick )
					this.editorButtonClick -= value;
			}
		}
		#endregion //EditorButtonClick

		#region EditorSpinButtonClick
		/// <summary>
		/// Occurs when a spin button is clicked, allowing the user to indicate what actions should be taken in response.
		/// </summary>
		/// <remarks>
		/// <p class="body">The EditorSpinButtonClick event occurs when a spin button is clicked, allowing the user to indicate what actions should be taken in response. For example, if the <b>SpinButtonDisplayStyle</b> is set to <b>Both</b>, the user can click any of the spin buttons to cause them to respond accordingly. This event provides information about a particular button in order to take custom actions such as <b>IncrementValue</b>, <b>DecrementValue</b>, and <b>ApplyMouseWheelChange</b>.</p>
		/// </remarks>
		public event SpinButtonClickEventHandler EditorSpinButtonClick
		{
			add 
			
			{
				if ( null == this.editorSpinButtonClick )
					this.editorSpinButtonClick = value;
				else
					this.editorSpinButtonClick += value;
			}

			remove

			{
				if ( null != this.editorSpinButtonClick )
					this.editorSpinButtonClick -= value;
			}
		}
		#endregion //EditorSpinButtonClick

		#region AfterEditorButtonCloseUp
		/// <summary>
		/// Occurs when the embedded editor button's dropdown list is closed up.
		/// </summary>
		public event EditorButtonEventHandler AfterEditorButtonCloseUp
		{
			add 
			
			{
				if ( null == this.afterEditorButtonCloseUp )
					this.afterEditorButtonCloseUp = value;
				else
					this.afterEditorButtonCloseUp += value;
			}

			remove

			{
				if ( null != this.afterEditorButtonCloseUp )
					this.afterEditorButtonCloseUp -= value;
			}
		}
		#endregion //AfterEditorButtonCloseUp

		#region BeforeEditorButtonDropDown
		/// <summary>
		/// Occurs before the embedded editor button's dropdown opens.
		/// </summary>
		/// <remarks>
		/// <p class="body">The BeforeEditorButtonDropDown event occurs before the dropdown window of the button is displayed. For a PopupMenuButton, this can be handled to fill the menu items of the button or to cancel the event so that the button does not get displayed.</p>
		/// </remarks>
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown
		{
			add 
			
			{
				if ( null == this.beforeEditorButtonDropDown )
					this.beforeEditorButtonDropDown = value;
				else
					this.beforeEditorButtonDropDown += value;
			}

			remove

			{
				if ( null != this.beforeEditorButtonDropDown )
					this.beforeEditorButtonDropDown -= value;
			}
		}
		#endregion //BeforeEditorButtonDropDown

		#region InitializeEditorButtonCheckState
		/// <summary>
		/// Occurs when the <b>CheckState</b> property of a StateEditorButton is accessed for the first time.
		/// </summary>
		public event InitializeCheckStateEventHandler InitializeEditorButtonCheckState
		{
			add 
			
			{
				if ( null == this.initializeEditorButtonCheckState )
					this.initializeEditorButtonCheckState = value;
				else
					this.initializeEditorButtonCheckState += value;
			}

			remove

			{
				if ( null != this.initializeEditorButtonCheckState )
					this.initializeEditorButtonCheckState -= value;
			}
		}
		#endregion //InitializeEditorButtonCheckState

		#region BeforeEditorButtonCheckStateChanged
		/// <summary>
		/// Occurs before a StateEditorButton's CheckState or Checked properties are changed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event provides you with a mechanism to override the action taken when a StateEditorButton's <b>CheckState</b> or <b>Checked</b> property is changed. If you cancel the event, the property will not changed.</p>
		/// </remarks>
		public event BeforeCheckStateChangedEventHandler BeforeEditorButtonCheckStateChanged
		{
			add 
			
			{
				if ( null == this.beforeEditorButtonCheckStateChanged )
					this.beforeEditorButtonCheckStateChanged = value;
				else
					this.beforeEditorButtonCheckStateChanged += value;
			}

			remove

			{
				if ( null != this.beforeEditorButtonCheckStateChanged )
					this.beforeEditorButtonCheckStateChanged -= value;
			}
		}
		#endregion //BeforeEditorButtonCheckStateChanged

		#region AfterEditorButtonCheckStateChanged
		/// <summary>
		/// Occurs after a StateEditorButton's CheckState or Checked properties are changed.
		/// </summary>
		public event EditorButtonEventHandler AfterEditorButtonCheckStateChanged
		{
			add 
			
			{
				if ( null == this.afterEditorButtonCheckStateChanged )
					this.afterEditorButtonCheckStateChanged = value;
				else
					this.afterEditorButtonCheckStateChanged += value;
			}

			remove

			{
				if ( null != this.afterEditorButtonCheckStateChanged )
					this.afterEditorButtonCheckStateChanged -= value;
			}
		}
		#endregion //AfterEditorButtonCheckStateChanged

		#region EditorButtonAdded

		/// <summary>
		/// Occurs when a new button is added to the <b>ButtonsLeft</b> or <b>ButtonsRight</b> collections of editor buttons.
		/// </summary>
		public event EditorButtonEventHandler EditorButtonAdded
		{
			add 
			{
				if ( null == this.editorButtonAdded )
					this.editorButtonAdded = value;
				else
					this.editorButtonAdded += value;
			}

			remove
			{
				if ( null != this.editorButtonAdded )
					this.editorButtonAdded -= value;
			}
		}

		#endregion // EditorButtonAdded

		#region Event Triggers

		/// <summary>
		/// Called before the check state is changed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnBeforeEditorButtonCheckStateChanged( BeforeCheckStateChangedEventArgs e )
		{
			if ( null != this.beforeEditorButtonCheckStateChanged )
				this.beforeEditorButtonCheckStateChanged( this, e );
		}

		/// <summary>
		/// Called after the check state has been changed.
		/// </summary>
		/// <param name="e">EditorButton event arguments.</param>
		protected virtual void OnAfterEditorButtonCheckStateChanged( EditorButtonEventArgs e )
		{
			if ( null != this.afterEditorButtonCheckStateChanged )
				this.afterEditorButtonCheckStateChanged( this, e );
		}

		/// <summary>
		/// Called when an editor button has been clicked.
		/// </summary>
		/// <param name="e">EditorButton event arguments.</param>
		protected virtual void OnEditorButtonClick( EditorButtonEventArgs e )
		{
			if ( null != this.editorButtonClick )
				this.editorButtonClick( this, e );
		}

		/// <summary>
		/// Called when the InitializeCheckState event needs to be raised.
		/// </summary>
		/// <param name="e">InitializeCheckState event arguments.</param>
		protected virtual void OnInitializeEditorButtonCheckState( InitializeCheckStateEventArgs e )
		{
			if ( null != this.initializeEditorButtonCheckState )
				this.initializeEditorButtonCheckState( this, e );
		}

		/// <summary>
		/// Called when an editor button has been clicked.
		/// </summary>
		/// <param name="e">EditorButton event arguments.</param>
		protected virtual void OnEditorSpinButtonClick( SpinButtonClickEventArgs e )
		{
			if ( null != this.editorSpinButtonClick )
				this.editorSpinButtonClick( this, e );
		}

		/// <summary>
		/// Called when an editor button drop down list is going to open.
		/// </summary>
		/// <param name="e">Before EditorButton DropDown event arguments.</param>
		protected virtual void OnBeforeEditorButtonDropDown( BeforeEditorButtonDropDownEventArgs e )
		{
			if ( null != this.beforeEditorButtonDropDown )
				this.beforeEditorButtonDropDown( this, e );
		}

		/// <summary>
		/// Called when an editor button drop down list is closed.
		/// </summary>
		/// <param name="e">EditorButton event arguments.</param>
		protected virtual void OnAfterEditorButtonCloseUp( EditorButtonEventArgs e )
		{
			if ( null != this.afterEditorButtonCloseUp )
				this.afterEditorButtonCloseUp( this, e );
		}

		/// <summary>
		/// Called when the <b>EditorButtonAdded</b> event needs to be fired.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		internal virtual void OnEditorButtonAdded( EditorButtonEventArgs e )
		{
			if ( null != this.editorButtonAdded )
				this.editorButtonAdded( this, e );
		}

		#endregion //Event Triggers
		#endregion //Events

		#region Base Overrides

		#region CreateAccessibilityInstance

		/// <summary>
        /// Creates an instance of <see cref="AccessibleObject"/> object.
		/// </summary>
		/// <param name="parent">The object's parent.</param>
		/// <param name="owner">The object's owner.</param>
		/// <param name="ownerContext">The object's owner's context.</param>
		/// <returns>Returns an instance of <see cref="AccessibleObject"/> object.</returns>
		public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
            return new EditorWithButtonsAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;
		}

		#endregion CreateAccessibilityInstance

		#endregion Base Overrides



		#region EmbeddableEditorButtonBaseAccessibleObject

		/// <summary>
		/// Provides accessibility information for <see cref="EmbeddableEditorButtonBase"/> object.
		/// </summary>
		protected class EditorWithButtonsAccessibleObject : EmbeddableEditorAccessibleObject
		{
			#region Member variables

			private AccessibleObject[] buttons = null;
			/// <summary>
			/// Starts at int.MaxValue while the editor's counter starts at int.MinValue, so the
			/// first GetEditorButton call always sees a mismatch and builds the button cache. The
			/// editor's counter can only come back to int.MaxValue after a full wrap of the 32-bit
			/// range.
			/// </summary>
			private int editorButtonVersion = Int32.MaxValue;

			#endregion Member variables

			#region Ctor

			/// <summary>
			/// Initializes a new <see cref="EditorWithButtonsAccessibleObject"/> object.
			/// </summary>
			/// <param name="parent">The object's parent.</param>
			/// <param name="editor">The object for which to provide accessibility information.</param>
			/// <param name="owner">The object's owner.</param>
			/// <param name="ownerContext">The object's context.</param>
			public EditorWithButtonsAccessibleObject(AccessibleObject parent, EmbeddableEditorButtonBase editor, EmbeddableEditorOwnerBase owner, object ownerContext)
				: base(parent, editor, owner, ownerContext)
			{ }

			#endregion Ctor

			#region Base class overrides

			private int ButtonCount { get { return this.ButtonLeftCount + this.ButtonRightCount; } }

			/// <summary>
			/// Count of buttons on the left.
			/// </summary>
			protected int ButtonLeftCount
			{
				get 
				{
					EmbeddableEditorButtonBase editor = this.Editor as EmbeddableEditorButtonBase;
					// Uses the display view of the buttons, so the counts match what
					// GetEditorButton puts in its cache.
					if (!editor.HasButtonsLeftForDisplay)
						return 0;

					return editor.ButtonsLeftInternal.Count;
				}
			}

			/// <summary>
			/// Count of buttons on the right.
			/// </summary>
			protected int ButtonRightCount
			{
				get 
				{ 
					EmbeddableEditorButtonBase editor = this.Editor as EmbeddableEditorButtonBase;
					if (!editor.HasButtonsRightForDisplay)
						return 0;

					return editor.ButtonsRightInternal.Count;
				}
			}

			/// <summary>
			/// Returns the <see cref="AccessibleObject"/> object of the button collection on the left.
			/// </summary>
			/// <param name="index">The index of the object to return.</param>
			/// <returns>The <see cref="AccessibleObject"/> object of the button collection on the left.</returns>
			protected AccessibleObject GetEditorButtonLeft(int index)
			{
				return this.GetEditorButton(index);
			}

			/// <summary>
			/// Returns the <see cref="AccessibleObject"/> object of the button collection on the right.
			/// </summary>
			/// <param name="index">The index of the object to return.</param>
			/// <returns>The <see cref="AccessibleObject"/> object of the button collection on the right.</returns>
			protected AccessibleObject GetEditorButtonRight(int index)
			{
				// Offsets by the left count because the cached array stores right buttons after
				// all left buttons.
				return this.GetEditorButton(this.ButtonLeftCount + index);
			}

			private AccessibleObject GetEditorButton(int index)
			{
				EmbeddableEditorButtonBase editor = this.Editor as EmbeddableEditorButtonBase;

				if (editor == null)
					return null;

				// Any add, remove or clear on either collection bumps the editor's version, so a
				// mismatch means the cached wrappers no longer line up with the buttons. The whole
				// array is rebuilt rather than patched.
				if (editor.EditorButtonVersion != this.editorButtonVersion)
				{
					// if the version number has changed we need to recreat the internal cached
					// instances of the editorbuttons.
					this.editorButtonVersion = editor.EditorButtonVersion;
					// The cache is discarded before the count is read, so if the count is zero the
					// null set here stands and later lookups return null.
					this.buttons = null;
					int count = this.ButtonCount;

					if (count > 0)
					{
						// The array holds left buttons first, then right buttons, so index 0 is
						// the first left button and index ButtonLeftCount is the first right
						// button. GetEditorButtonRight relies on this layout. With two left and
						// three right buttons, the right button at index 1 is at slot 3.
						this.buttons = new AccessibleObject[count];
						int n = 0;

						if (editor.HasButtonsLeftForDisplay)
						{
							for (int i = 0; i < editor.ButtonsLeftInternal.Count; i++)
								this.buttons[n++] = editor.ButtonsLeftInternal[i].CreateAccessibilityInstance(this);
						}

						if (editor.HasButtonsRightForDisplay)
						{
							for (int i = 0; i < editor.ButtonsRightInternal.Count; i++)
								this.buttons[n++] = editor.ButtonsRightInternal[i].CreateAccessibilityInstance(this);
						}
					}
					else
						this.buttons = null;
				}

				if (this.buttons == null)
					return null;

				// An index past the end returns null rather than throwing. A negative index is not
				// checked and would throw from the array access.
				if (index >= this.buttons.Length)
					return null;

				return this.buttons[index];
			}
			#endregion Base class overrides

            #region UIType/UIElement override
            internal protected override UIElement GetChildUIElement(AccessibleObjectWrapper child)
            {
                // Button children map to the descendant element created for that button inside
                // this editor's element. Any other child goes to the base lookup.
                EditorButtonBase.EditorButtonBaseAccessibleObject button = child as EditorButtonBase.EditorButtonBaseAccessibleObject;
                // hit test on the button

                if (button != null)
                {
                    EditorButtonBase editorButton = button.Button;

                    UIElement owningUIElement = this.UIElement;
                    if (owningUIElement != null)
                        return owningUIElement.GetDescendant(editorButton.UIElementType, editorButton);

                    return null;
                }
                // hittest on somewhat else
                return base.GetChildUIElement(child);
            }
			#endregion UIType/UIElement override
		}

		#endregion //EmbeddableEditorButtonBaseAccessibleObject

        /// <summary>
        /// A base class for stubs that provide IRawElementProviderSimple and other providers for  
        /// EmbeddableEditorButtonBase
        /// </summary>
        public abstract class EmbeddableEditorButtonBaseUIAProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub
        {
            #region Constructor
            internal EmbeddableEditorButtonBaseUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot,
                                                               EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner,
                                                               object editorOwnerContext)
                : base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
            {
            }
            #endregion Constructor

            #region GetChildProviderFromUIElement
            /// <summary>
            /// This method is used when creating provider stubs on the fly based on
            /// calls to GetFocus or ElementProviderFromPoint
            /// </summary>
            /// <param name="element">A valid pointer to one of the root element's children</param>
            /// <returns>A provider stub for the child</returns>
            protected override FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                // Searches the left collection first and the right only if the button was not
                // found there. A button that appears in both is resolved as a left button.
                EditorButtonBase button = element.GetContext(typeof(EditorButtonBase)) as EditorButtonBase;

                if (button != null)
                {
                    EmbeddableEditorButtonBase editor = this.Editor as EmbeddableEditorButtonBase;
                    
                    bool isInButtonsRight = false;
                    int index = -1;
                    
                    if (editor.HasButtonsLeftForDisplay)
                        index = editor.ButtonsLeftInternal.IndexOf(button);
                    
                    if (index < 0 && editor.HasButtonsRightForDisplay)
                    {
                        index = editor.ButtonsRightInternal.IndexOf(button);
                        
                        if (index >= 0)
                            isInButtonsRight = true;
                    }

                    if (index >= 0)
                    {
                        EditorButtonBase.EditorButtonBaseUIAProviderStub child = isInButtonsRight
                            ? this.ButtonsRight.GetEditorButton(index)
                            : this.ButtonsLeft.GetEditorButton(index);

                        if (child != null)
                            return child.GetChildProviderFromUIElement(element);

                        // Returns null instead of falling through to the base lookup when the
                        // button is found but no stub exists for it.
                        return null;
                    }
                }

                return base.GetChildProviderFromUIElement(element);
            }
            #endregion GetChildProviderFromUIElement

            #region GetChildUIElement
            protected internal override UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                EditorButtonBase.EditorButtonBaseUIAProviderStub button = child as EditorButtonBase.EditorButtonBaseUIAProviderStub;
                
                if (button != null)
                {
                    EditorButtonBase editorButton = button.Button;

                    UIElement owningUIElement = this.UIElement;
                    if (owningUIElement != null)
                        return owningUIElement.GetDescendant(editorButton.UIElementType, editorButton);

                    return null;
                }

                return base.GetChildUIElement(child);
            }
            #endregion GetChildUIElement

            #region Private Methods

            #region ButtonsLeft
            private EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub buttonsLeftStub;
            protected EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub ButtonsLeft
            {
                get
                {
                    // Each side's stub is created lazily and kept, so repeated lookups return the
                    // same provider instance.
                    if (this.buttonsLeftStub == null)
                    {
                        this.buttonsLeftStub = new EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub(
                            EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Left, 
                            this, 
                            this.FragmentRootStub);
                    }

                    return this.buttonsLeftStub;
                }
            }
            #endregion ButtonsLeft

            #region ButtonsRight
            private EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub buttonsRightStub;
            protected EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub ButtonsRight
            {
                get
                {
                    if (this.buttonsRightStub == null)
                    {
                        this.buttonsRightStub = new EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub(
                            EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Right, 
                            this, 
                            this.FragmentRootStub);
                    }

                    return this.buttonsRightStub;
                }
            }
            #endregion ButtonsRight

            #endregion Private Methods
        }

        #region Private methods

        /// <summary>
        /// Returns true if any visible spin button is in the left or right button collections.
        /// </summary>
        protected virtual bool HasAnySpinButtons()
        {
            // Right buttons are checked first. Either order gives the same result, because any
            // visible SpinEditorButton on either side returns true.
            if( this.HasAnySpinButtons( this.ButtonsRightInternal ) )
                return true;
            if( this.HasAnySpinButtons( this.ButtonsLeftInternal ) )
                return true;

            return false;
        }

        private bool HasAnySpinButtons(EditorButtonsCollection editorButtonsCollection)
        {
            foreach( EditorButtonBase editorbutton in editorButtonsCollection )
            {
                if( editorbutton is SpinEditorButton && editorbutton.Visible )
                {
                    return true;
                }
            }
            return false;
        }

		#endregion //Private methods
	}
}
