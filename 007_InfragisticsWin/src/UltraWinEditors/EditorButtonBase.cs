using System;
using System.Globalization;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinEditors
{	
	/// <summary>
	/// Base class for all buttons used in Infragistics editors.
	/// </summary>
	[TypeConverter(typeof(EditorButtonBase.EditorButtonBaseConverter))]
	public abstract class EditorButtonBase : KeyedSubObjectBase, System.ICloneable
	{
		#region Member Variables

		private AppearanceHolder appearanceHolder;
		private AppearancesCollection appearances;
		private EmbeddableEditorBase editor;
		private const int WidthDefault = 0;
		private int width;
		private System.Drawing.Size preferredSize;
		private string accessibleName;
		private string accessibleDescription;
		private bool enabled = true;
		private bool visible = true;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Base class for all buttons used in Infragistics editors.
		/// </summary>
		protected EditorButtonBase( ) : base( )
		{
		}

		/// <summary>
		/// Base class for all buttons used in Infragistics editors initialized with a key.
		/// </summary>
		protected EditorButtonBase( string key ) : base( key )
		{
		}
		#endregion Constructors

		#region Properties

		#region Public Properties

		#region Appearance


		/// <summary>
		/// Returns or sets the appearance object whose settings are applied to the object. (appearance)
		/// </summary>
		/// <value>
        /// <para class="body">The Appearance object provides a way of customizing the look and behavior of a UI element or object model that can contain an appearance object, including the control itself. This property sets or returns a Appearance that contains the formatting attributes for this object.</para>
		/// <para class="body">The <see cref="Appearance"/> property of an object is resolved based on the following hierarchy:</para>
        /// <para class="body" style="margin-left: .25in;">Tag/Rule > Specific Object (e.g <see cref="EditorButton"/>) > <see cref="AppearancesCollection"/> > Control.<see cref="UltraControlBase.Appearance"/></para>
        /// <para class="body">If the specific object doesn't specify a setting for a given property, the <see cref="Appearance"/> property will resolve its value based on its <see cref="AppearancesCollection"/>. If the value for a given property is not specified within the <see cref="Appearance"/> property, the object will resolve based on the <see cref="UltraControlBase.Appearance"/> object. If still not resolved, then default settings are used.</para>
		/// </value>
		[LocalizedDescription("LD_EditorButtonBase_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance creates the holder on demand. Code that only needs to test
				// for an appearance should use HasAppearance so it does not allocate one.
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder( );
					// The holder forwards changes made inside the appearance.
					// OnSubObjectPropChanged turns those into Appearance notifications on this
					// button.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The shared collection is reassigned on every read. This keeps the holder
				// pointing at the current Appearances collection even when Appearances changed
				// after the holder was created.
				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The assignment runs when no holder or appearance exists yet, even if the value
				// is the same. A redundant assignment of an equal value does not raise a
				// notification.
				if ( (this.appearanceHolder == null) ||
					 (this.appearanceHolder.HasAppearance == false ) ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;

					// notify of the property change
					//
					this.NotifyPropChange( EditorButtonPropertyId.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if an appearance object exists. (HasAppearance)
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns a boolean value indicating if an Appearance object exists.</para>
		/// <para class="body">Unlike the <b>Appearance</b> property which automatically creates an instance of an Appearance object if one doesn't already exist, this property can be used to determine if one exists before attempting to access it.</para>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="Appearance"/> property should be serialized.
		/// </summary>
		/// <returns>True if the Appearance property should be serialized; otherwise false.</returns>
		/// <remarks>
		/// <p class="body">
		/// This method will return true when it is determined that a non-default <see cref="Appearance"/> object is set.
		/// </p>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance()
		{
			// HasAppearance is checked first, so appearanceHolder is known to be non-null when
			// ShouldSerialize is called.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Implements a method that should be called by a parent container to reset the <see cref="Appearance"/> property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method clears the value of the Appearance properties contained by the container class (if any).</p>
		/// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			// Without an appearance there is nothing to clear, so no change notification is
			// raised.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( EditorButtonPropertyId.Appearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance object that can be shared by other objects (Appearances)
		/// </summary>		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public AppearancesCollection Appearances
		{
			get
			{
				return this.appearances;
			}
			set
			{
				// Reassigning the same collection instance is ignored, so derived initialization
				// and the notification run only on a real change.
				if ( object.ReferenceEquals( value, this.appearances ) )
					return;

				this.appearances = value;
				
				// Call Initializeappearances to give derrived controls a step to initialize their appearance objects
				// (e.g. fills in values from base appearance)
				//
				this.InitializeAppearances( );

				this.NotifyPropChange( EditorButtonPropertyId.Appearances );
			}
		}
		#endregion // Appearance

		#region Editor
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			get { return editor; }
		}
		#endregion Editor

		#region Enabled

		[LocalizedDescription("LD_EditorButtonBase_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if ( this.enabled != value)
				{
					this.enabled = value;
					this.NotifyPropChange(EditorButtonPropertyId.Enabled);
				}
			}
		}
		#endregion Enabled

		#region Visible

		[LocalizedDescription("LD_EditorButtonBase_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Visible
		{
			get { return visible; }
			set
			{
				if ( this.visible != value)
				{
					this.visible = value;
					this.NotifyPropChange(EditorButtonPropertyId.Visible);
				}
			}
		}
		#endregion Visible

		#region Width

		[LocalizedDescription("LD_EditorButtonBase_P_Width")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(WidthDefault)]
		public int Width
		{
			get { return this.width; }
			set
			{
				if ( this.width == value )
					return;

				// The equality check comes first, so setting the current value never throws. Only
				// a real change to a negative value is rejected.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, "The 'Width' property must be at least 0." );

				this.width = value;
				
				this.NotifyPropChange( EditorButtonPropertyId.Width );
			}
		}
		#endregion Width

		#region WidthResolved
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int WidthResolved
		{
			get
			{
				// A width of 0 means automatic. For example, Width 0 with a cached preferred width
				// of 18 resolves to 18, and Width 25 resolves to 25. The preferred size is only
				// current after CachePreferredSize has run.
				return this.width > 0 ?
					this.width :
					this.preferredSize.Width;
			}
		}
		#endregion // WidthResolved

		#region AccessibleName

		/// <summary>
		/// Returns or sets the accessible name for a visual element provided for person with special needs
		/// </summary>
		[LocalizedDescription("LD_EditorButtonBase_P_AccessibleName")]
		[LocalizedCategory("LC_Accessibility")]
		[DefaultValue(null)]
		[Localizable(true)]
		public string AccessibleName
		{
			get { return this.accessibleName; }
			set
			{
				// string.Compare treats two nulls as equal, so changing null to null raises no
				// notification. Changing null to empty does raise one.
				if ( string.Compare( value, accessibleName ) == 0 )
					return;

				this.accessibleName = value;

				this.NotifyPropChange( EditorButtonPropertyId.AccessibleName );
			}
		}
		#endregion // AccessibleName

		#region AccessibleDescription

		/// <summary>
		/// Returns or sets the accessible description for a visual element provided for person with special needs
		/// </summary>
		[LocalizedDescription("LD_EditorButtonBase_P_AccessibleDescription")]
		[LocalizedCategory("LC_Accessibility")]
		[DefaultValue( null )]
		[Localizable(true)]
		public string AccessibleDescription
		{
			get { return this.accessibleDescription; }
			set
			{
				// The same null-aware comparison as AccessibleName: only a real change raises a
				// notification.
				if ( string.Compare( value, accessibleDescription ) == 0 )
					return;

				this.accessibleDescription = value;

				this.NotifyPropChange( EditorButtonPropertyId.AccessibleDescription );
			}
		}
		#endregion // AccessibleDescription

		#endregion //Public Properties

		#region Protected Properties

		/// <summary>
		/// Type of UI element for drawing out the editor button.
		/// </summary>		
		protected internal abstract System.Type UIElementType{get;}	

		/// <summary>
		/// Accessible role for the button
		/// </summary>
		protected abstract System.Windows.Forms.AccessibleRole AccessibleRole{get;}

		/// <summary>
		/// Returns the name of the role used to resolve the style of the button.
		/// </summary>
		protected internal virtual string UIRoleName
		{
			get { return "EditorButton"; }
		}
		#endregion // Protected Properties

		#region Internal Properties

		internal System.Drawing.Size PreferredSize
		{
			get { return this.preferredSize; }
		}

		#endregion // Internal Properties

		#endregion //Properties

		#region Methods

		#region Non-Public Methods

		#region CreateUIElement
		/// <summary>
		/// Creates the UI Element.  This is called by the framework and should not be called.
		/// </summary>
		/// <param name="previousElement"> Previous UIElement for reuse if of the correct type</param>
		/// <param name="parentElement"> The parent UIElement </param>
		/// <returns> A UIElement that will draw the button. </returns>
		protected internal abstract UIElement CreateUIElement( UIElement previousElement, UIElement parentElement );
		#endregion CreateUIElement

		#region CreateUIAutomationProvider
        /// <summary>
        /// Returns a stub object that controls the UI Automation behavior of an <see cref="EditorButton"/>.
        /// </summary>
        /// <param name="parent">The parent UI Automation provider stub for the button.</param>
        /// <param name="fragmentRoot">The root stub object to which the button fragment belongs.</param>
        /// <returns>The UI Automation provider stub.</returns>
        public abstract EditorButtonBaseUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot);
		#endregion CreateUIAutomationProvider

		#region Clone
		/// <summary>
		/// Clones the editor button.  This should be implemented for copy/paste at the semantic model level in the Designers.
		/// </summary>
		/// <returns> A clone of the EditorButton.  This method should copy all properties except the Key, which will have no value.</returns>
		public abstract object Clone();
		#endregion Clone

		#region InstanceDescriptor
		/// <summary>
		/// Creates an instance descriptor of the object if it can be serialized using one.
		/// </summary>
		/// <param name="context"> The context for the converter that is hooked up to the button object.  Generally the concrete
		/// button will handle any context based serialization.  The only context you can expect to be unique is MembersResourceChanged in
		/// order to cascade resource changes in the CreateInstanceDescriptor call.</param>
		/// <returns> InstanceDescriptor used for serialization</returns>
		protected abstract System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor( ITypeDescriptorContext context );

		#endregion InstanceDescriptor

        #region CalculatePreferredSize
        protected abstract System.Drawing.Size CalculatePreferredSize(EditorButtonInfo buttonInfo);
        #endregion CalculatePreferredSize

        #region DoDefaultAction
        /// <summary>
        /// This is an editor button-specific action that the button needs to perform when invoked through Accessibility. 
        /// </summary>
        /// <param name="button">This editor button‐specific UIA stub.</param>
        /// <param name="parent">This UIA stub for the parent editor.</param>
        /// <remarks>All the classes that derive from this class must override this method to provide appropriate necessary actions.</remarks>
        protected virtual void DoDefaultAction(EditorButtonBaseUIAProviderStub button, EmbeddableEditorBase.EmbeddableEditorUIAProviderStub parent) { }
        #endregion DoDefaultAction

        #region GetDefaultAction
        /// <summary>
        /// Returns the description of the default action of the button.
        /// </summary>
        /// <param name="button">The accessible object of the button.</param>
        /// <returns>The default action description or null.</returns>
        protected virtual string GetDefaultAction(AccessibleObject button)
        {
            return null;
        }
        #endregion GetDefaultAction

        #region Base Overrides

        #region OnDispose
        /// <summary>
        /// Called when this object is being disposed.
        /// </summary>
        protected override void OnDispose( )
        {
			// Detaching the handler stops the released holder from calling back into a disposed
			// button.
			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			this.appearances = null;

            base.OnDispose( );
        }
        #endregion // OnDispose

        #region OnSubObjectPropChanged
        /// <summary>
        /// Called when a subobject has been modified.
        /// </summary>
        /// <param name="propChange">
        /// Indicates the change that has occurred.
        /// </param>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
			// Only changes from the root appearance of this button's own holder are reported as
			// Appearance changes. Every change still reaches the base class.
			if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
				this.NotifyPropChange(EditorButtonPropertyId.Appearance, propChange);

            base.OnSubObjectPropChanged(propChange);
        }
        #endregion // OnSubObjectPropChanged

        #endregion // Base Overrides

        #region IsInputKey
        /// <summary>
        /// Determines whether a key is an input key in the editor button.
        /// </summary>
        /// <param name="keyData">One of the System.Windows.Forms.Keys values.</param>
        /// <returns>true if the specified key is a regular input key; otherwise, false.</returns>
        protected internal virtual bool IsInputKey(Keys keyData)
        {
            return false;
        } 
        #endregion // IsInputKey

        #region ProcessKeyDown
        /// <summary>
        /// Invokes the logic necessary when a key is pressed while this button is active.
        /// </summary>
        /// <param name="e">A KeyEventArgs that contains the event data.</param>
        protected internal virtual void ProcessKeyDown(KeyEventArgs e)
        {
        } 
        #endregion // ProcessKeyDown

        #region ProcessKeyUp
        /// <summary>
        /// Invokes the logic necessary when a key is released while this button is active.
        /// </summary>
        /// <param name="e">A KeyEventArgs that contains the event data.</param>
        protected internal virtual void ProcessKeyUp(KeyEventArgs e)
        {
        } 
        #endregion // ProcessKeyUp

        #region InitializeAppearances
        /// <summary>
        /// Initializes existing appearance objects from base appearance
        /// </summary>
        protected virtual void InitializeAppearances()
        {
            // Rebinds an existing holder to the new collection. No holder is created here.
            if (null != this.appearanceHolder)
                this.appearanceHolder.Collection = this.Appearances;
        }
        #endregion //InitializeAppearances		

        #region InitializeFrom

        /// <summary>
		/// Called after the editor button object has been cloned. Initializes this instance from the specified instance.
		/// </summary>
        protected internal virtual void InitializeFrom(EditorButtonBase button)
        {
            if (button == null)
                return;

			// The appearance is copied only when the source has one. Otherwise any appearance
			// already on this button is cleared, so the result matches the source.
			if (button.HasAppearance)
			{
				// Reading Appearance guarantees the holder exists before InitializeFrom is called
				// on it.
				AppearanceBase apAccess = this.Appearance; // this will create one if we don't already have one
				this.appearanceHolder.InitializeFrom(button.appearanceHolder);
			}
			else
				this.ResetAppearance();

			// The appearances collection is shared by reference, not copied. The setter is
			// bypassed here, so no notification or InitializeAppearances call happens.
			this.appearances = button.appearances;

            this.enabled = button.enabled;

            this.tagValue = button.tagValue;

            this.visible = button.visible;

            this.width = button.width;

            // The Key is copied here, unlike Clone, whose documented contract leaves the Key
            // empty.
            this.Key = button.Key;

            this.tagValue = button.tagValue;
        }

        #endregion //InitializeFrom

		#region InitializeEditor
		/// <summary>
		/// Sets the editor that owns this button
		/// </summary>
		/// <param name="editor"></param>
		protected internal virtual void InitializeEditor(EmbeddableEditorBase editor)
		{
			this.editor = editor;
		}
		#endregion InitializeEditor

        #region ToString

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A string value indicating the type of object.</returns>
        public override string ToString()
        {
            // return the class name
            //
            return this.GetType( ).Name;
        }
        #endregion // ToString

		#region PreferredSize

        #region CachePreferredSize
		/// <summary>
		/// Calculates the preferred size of the editor button
		/// </summary>
        protected internal void CachePreferredSize(EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// EditorButtonInfo is disposable, so it is released as soon as the size has been
			// calculated.
			using ( EditorButtonInfo info = new EditorButtonInfo( owner, ownerContext ) )
			{
				this.CachePreferredSize( info );
			}
		}

        /// <summary>
        /// Calculates the preferred size of the editor button
        /// </summary>
        internal void CachePreferredSize(EditorButtonInfo buttonInfo)
        {
            // This is the only place preferredSize is updated. WidthResolved and PreferredSize
            // return the last cached value until this runs again.
            this.preferredSize = this.CalculatePreferredSize(buttonInfo);
        }

		#endregion // CachePreferredSize

        #endregion // PreferredSize

		#region CreateAccessibilityInstance
		/// <summary>
		/// For framework use only
		/// </summary>
        protected internal virtual AccessibleObject CreateAccessibilityInstance(Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent)
		{
			return new EditorButtonBaseAccessibleObject( parent, this ).AccessibleObject;
		} 
		#endregion //CreateAccessibilityInstance

		#region DoDefaultAction
		/// <summary>
		/// For framework use only
		/// </summary>
		protected virtual void DoDefaultAction(AccessibleObject button)
		{
		} 
		#endregion //DoDefaultAction

		#region GetRole
		/// <summary>
		/// Determines the element role for a particular editor button.
		/// </summary>
		/// <param name="owner"> Associated EmbeddableEditorOwnerBase</param>
		/// <param name="ownerContext"> Associated context</param>
		/// <returns> Null if not applied to the owner.  Otherwise it returns the role associated with the 
		/// button.</returns>
		public virtual UIRole GetRole( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// Without an owner no style role can be resolved, so null is returned.
			if (owner == null)
				return null;

            return StyleUtilities.GetRole(owner, ownerContext, this.UIRoleName);
		} 
		#endregion //GetRole

        #endregion //Non-Public Methods

        #endregion //Methods

        #region Base UIAutomation
        /// <summary>
        /// Provides the first level of UI Automation for editor buttons.
        /// </summary>
        public abstract class EditorButtonBaseUIAProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildUIAProviderStub
        {
            private WeakReference btnReference;
            /// <summary>
            /// Initializes a new instance of this class.
            /// </summary>
            /// <param name="button">The editor button that is associated with this UI Automation provider stub.</param>
            /// <param name="parent">The parent stub for this editor button stub.</param>
            /// <param name="fragmentRoot">The stub object whose fragment this object is a member.</param>
            public EditorButtonBaseUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
                : base(button, parent, fragmentRoot )
            {
                // Weak reference: the UI Automation tree may outlive the button it describes.
                this.btnReference = new WeakReference(button);
            }

            /// <summary>
            /// Gets the <see cref="EditorButtonBase"/> object associated with this UIA stub.
            /// </summary>
            protected internal EditorButtonBase Button
            {
                // The stub holds the button weakly, so it does not keep a removed or disposed
                // button alive. Once the button is collected, this returns null.
                get { return Utilities.GetWeakReferenceTarget(this.btnReference) as EditorButtonBase; }
            }

            internal EmbeddableEditorButtonBase Editor
            {
                get { return this.Button.Editor as EmbeddableEditorButtonBase; }
            }

            internal int Index
            {
                get
                {
                    EditorButtonBase button = this.Button;
                    // IndexOf is called on the button from the weak reference without a null
                    // check. The button must still be alive and in a collection when this runs.
                    return button.PrimaryCollection.IndexOf(button);
                }
            }

            /// <summary>
            /// Returns the child stub that is associated with this element.
            /// </summary>
            /// <param name="element">The element.</param>
            /// <returns></returns>
            protected internal virtual FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                return this;
            }

            /// <summary>
            /// Returns a value identifying the type of the parent. Each derived class overrides this and returns its type.
            /// </summary>
            protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType ChildType
            {
                get { return EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType.EditorButton; }
            }

            /// <summary>
            /// Creates and returns the automation Id for this instance.
            /// </summary>
            protected override string CreateAutomationId()
            {
                // The key is used but we can't have shared automation ids so use the
                // index if they don't specify a key.
				//
				EditorButtonBase button = this.Button;
                string id = button.Key;
                string type = "Key";

                // Automation ids must not repeat across sibling buttons. When the Key is null or
                // empty, the position in the primary collection is used instead. For example, the
                // third unkeyed button becomes "Index : 2" and a keyed one becomes "Key : Ok".
                if (string.IsNullOrEmpty(id))
                {
                    type = "Index";
                    id = this.Index.ToString();
                }

                return string.Format("{0} : {1}", type, id);
            }

            /// <summary>
            /// Gets the stub of the editor object.
            /// </summary>
            protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorStub
            {
                get
                {
                    // This assumes the parent stub is a buttons-collection stub. With any other
                    // parent the cast yields null and the call throws.
                    return (this.GetParentStub() as EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub).GetEditorStub();
                }
            }

            /// <summary>
            /// Returns a value indicating the UIA control type for this element.
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            /// <summary>
            /// Returns a boolean indicating whether the element is enabled.
            /// </summary>
            /// <returns>The value of the Enabled property for this character.</returns>
            protected override bool GetIsEnabled()
            {
                return (this.Button as EditorButtonBase).Enabled;
            }

            /// <summary>
            /// Returns a boolean indicating whether or not the element can receive the keyboard focus.
            /// </summary>
            /// <returns>true if the element can receive keyboard focus; otherwise false.</returns>
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }
        }

        /// <summary>
        /// Provides the specific level of UI Automation for <see cref="EditorButton"/>-style elements.
        /// </summary>
        public class EditorButtonUIAProviderStub : EditorButtonBaseUIAProviderStub, System.Windows.Automation.Provider.IInvokeProvider
        {
            /// <summary>
            /// Initializes a new instance of this class.
            /// </summary>
            /// <param name="button">The editor button that is associated with this UI Automation provider stub.</param>
            /// <param name="parent">The parent stub for this editor button stub.</param>
            /// <param name="fragmentRoot">The stub object whose fragment this object is a member.</param>
            public EditorButtonUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
                : base(button, parent, fragmentRoot )
            {
            }

            #region IInvokeProvider Members

            void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
            {
                this.Button.DoDefaultAction( this, this.EditorStub );
            }

            #endregion
        }

        /// <summary>
        /// Provides the specific level of UI Automation for <see cref="StateEditorButton"/>-style elements.
        /// </summary>
        public class StateEditorButtonUIAProviderStub : EditorButtonUIAProviderStub, System.Windows.Automation.Provider.IToggleProvider
        {
            /// <summary>
            /// Initializes a new instance of this class.
            /// </summary>
            /// <param name="button">The editor button that is associated with this UI Automation provider stub.</param>
            /// <param name="parent">The parent stub for this editor button stub.</param>
            /// <param name="fragmentRoot">The stub object whose fragment this object is a member.</param>
            public StateEditorButtonUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
                : base(button, parent, fragmentRoot )
            {
            }


            #region IToggleProvider Members

            void System.Windows.Automation.Provider.IToggleProvider.Toggle()
            {
                this.Button.DoDefaultAction(this, this.EditorStub);
            }

            System.Windows.Automation.ToggleState System.Windows.Automation.Provider.IToggleProvider.ToggleState
            {
                get {
                    StateEditorButton button = this.Button as StateEditorButton;
                    // Unchecked maps to Off, Checked maps to On, and every other state is reported
                    // as Indeterminate.
                    switch (button.CheckState)
                    {
                        case CheckState.Checked:
                            return System.Windows.Automation.ToggleState.On;

                        case CheckState.Unchecked:
                            return System.Windows.Automation.ToggleState.Off;

                        case CheckState.Indeterminate:
                        default:
                            return System.Windows.Automation.ToggleState.Indeterminate;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Provides the specific level of UI Automation for <see cref="DropDownEditorButton"/>-style elements.
        /// </summary>
        public class DropDownEditorButtonUIAProviderStub : EditorButtonUIAProviderStub, System.Windows.Automation.Provider.IExpandCollapseProvider
        {
            /// <summary>
            /// Initializes a new instance of this class.
            /// </summary>
            /// <param name="button">The editor button that is associated with this UI Automation provider stub.</param>
            /// <param name="parent">The parent stub for this editor button stub.</param>
            /// <param name="fragmentRoot">The stub object whose fragment this object is a member.</param>
            public DropDownEditorButtonUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
                : base(button, parent, fragmentRoot )
            {
            }

            #region IExpandCollapseProvider Members

            void System.Windows.Automation.Provider.IExpandCollapseProvider.Collapse()
            {
                DropDownEditorButtonBase button = this.Button as DropDownEditorButtonBase;
                button.CloseUp();
            }

            void System.Windows.Automation.Provider.IExpandCollapseProvider.Expand()
            {
                DropDownEditorButtonBase button = this.Button as DropDownEditorButtonBase;
                button.DropDown();
            }

            System.Windows.Automation.ExpandCollapseState System.Windows.Automation.Provider.IExpandCollapseProvider.ExpandCollapseState
            {
                get {
                    DropDownEditorButtonBase button = this.Button as DropDownEditorButtonBase;
                    // Anything that is not dropped down is reported as Collapsed. This provider
                    // has no partial or leaf state.
                    return button.IsDroppedDown == false ? System.Windows.Automation.ExpandCollapseState.Collapsed : System.Windows.Automation.ExpandCollapseState.Expanded;
                }
            }

            #endregion
        }

        /// <summary>
        /// Provides the specific level of UI Automation for a spin button.
        /// </summary>
        internal class SpinEditorButtonUIAProviderStub : EditorButtonBaseUIAProviderStub
        {
            private SpinButtonItemUIAProviderStub[] buttons;
            private const int ButtonCount = 6;

            /// <summary>
            /// Initializes a new instance of this class.
            /// </summary>
            /// <param name="button">The editor button that is associated with this UI Automation provider stub.</param>
            /// <param name="parent">The parent stub for this editor button stub.</param>
            /// <param name="fragmentRoot">The stub object whose fragment this object is a member.</param>
            public SpinEditorButtonUIAProviderStub(EditorButtonBase button, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
                : base(button, parent, fragmentRoot )
            {
            }

            /// <summary>
            /// Returns the child stub that is associated with this element.
            /// </summary>
            /// <param name="element">The element.</param>
            /// <returns></returns>
            protected internal override FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                // The element searched for may be a child of the scroll button, so its ancestor
                // chain is checked. Elements outside a scroll button resolve to this stub.
                EditorButtonSpinScrollButtonUIElement scrollButton = element.GetAncestor(typeof(EditorButtonSpinScrollButtonUIElement)) as EditorButtonSpinScrollButtonUIElement;

                if (scrollButton != null)
                {
                    SpinButtonItem spinButton = GetSpinButtonItem(scrollButton.Direction, scrollButton.SpinButtonType);
                    return this.GetButton(spinButton);
                }


                return base.GetChildProviderFromUIElement(element);
            }

            /// <summary>
            /// Called when AccessibleObject.GetChild(0) is called.  Override this and return the appropriate object.
            /// </summary>
            /// <returns>The first child.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                var child = this.PerformChildNavigation(null, AccessibleNavigation.FirstChild);

                if (child != null)
                    return child.Provider;

                return null;
            }

            /// <summary>
            /// Called when AccessibleObject.GetChild(InternalGetChildCount()) is called.  Override this and return the appropriate object.
            /// </summary>
            /// <returns>The last child.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                var child = this.PerformChildNavigation(null, AccessibleNavigation.LastChild);

                if (child != null)
                    return child.Provider;

                return null;
            }

            /// <summary>
            /// Returns a boolean indicating whether the implementation of this stub internally creates and manages its child stubs.
            /// </summary>
            public override bool IsDelegatingProvider
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Navigates the children of this stub and returns the child in the specified direction.
            /// </summary>
            /// <param name="childStub">The child stub whose peer will be returned.</param>
            /// <param name="forward">true if the FragmentNavigation.Next is desired; false if FragmentNavigation.Previous is needed.</param>
            /// <returns></returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                var child = PerformChildNavigation(childStub as SpinButtonItemUIAProviderStub, forward ? AccessibleNavigation.Next : AccessibleNavigation.Previous);

                if (child != null)
                    return child.Provider;

                return null;
            }

            /// <summary>
            /// Returns the button object.
            /// </summary>
            internal SpinEditorButton SpinButton
            {
                get { return this.Button as SpinEditorButton; }
            }

            /// <summary>
            /// Performs the default action for the spin button.
            /// </summary>
            /// <param name="spinButtonItem">The encapsulated type wrapping the spin button item to process.</param>
            public void DoDefaultAction(SpinButtonItem spinButtonItem)
            {
                SpinEditorButton button = this.SpinButton;

                if (button == null)
                    return;

                button.DoDefaultAction(this.EditorStub, spinButtonItem);
            }

            /// <summary>
            /// Returns the button stub for the corresponding index.
            /// </summary>
            /// <param name="index">The 0-based index identifying the button to return.</param>
            /// <returns>The button stub.</returns>
            private SpinButtonItemUIAProviderStub GetButton(int index)
            {
                // The six child stubs are created lazily, one per slot, and then reused. UI
                // Automation therefore sees the same provider object for a given spin item on
                // every request.
                if (this.buttons == null)
                    this.buttons = new SpinButtonItemUIAProviderStub[ButtonCount];

                // Only the upper bound is checked here. A negative index would throw, so callers
                // must pass 0 to 5.
                if (index >= this.buttons.Length)
                    return null;

                if (this.buttons[index] == null)
                    this.buttons[index] = new SpinButtonItemUIAProviderStub(ConvertIndexToSpinButtonItem(index), this, Infragistics.Win.UIAutomation.Utilities.GetStub(this.EditorStub.GetFragmentRoot()) as FragmentRootUIAProviderStub);

                return this.buttons[index];
            }

            /// <summary>
            /// Returns the stub element for the specified button.
            /// </summary>
            /// <param name="item">The encapsulated enum indicating the type of spin button.</param>
            /// <returns>The UI Automation provider stub for the requested button.</returns>
            internal SpinButtonItemUIAProviderStub GetButton(SpinButtonItem item)
            {
                return this.GetButton(ConvertSpinButtonItemToIndex(item));
            }

            /// <summary>
            /// Returns the associated spin button element.
            /// </summary>
            /// <param name="item">The encapsulated type identifying the spin button item.</param>
            /// <returns>The associated spin button element.</returns>
            internal UIElement GetSpinItemElement(SpinButtonItem item)
            {
                SpinButtonUIElement spinElement = this.UIElement as SpinButtonUIElement;

                if (spinElement == null)
                    return null;

                foreach (UIElement child in spinElement.ChildElements)
                {
                    SpinScrollButtonUIElement scrollButton = child as SpinScrollButtonUIElement;

                    // Children that are not scroll buttons are skipped. If no child matches the
                    // item, the result is null.
                    if (scrollButton != null && item == GetSpinButtonItem(scrollButton.Direction, scrollButton.SpinButtonType))
                        return child;

                        
                }


                return null;
            }

            /// <summary>
            /// Gets a value from the internal enum.
            /// </summary>
            /// <param name="direction">The direction in the scroll area.</param>
            /// <param name="buttonType">Indicates which button is requested.</param>
            /// <returns>The lookup enum value.</returns>
            internal static SpinButtonItem GetSpinButtonItem(System.Windows.Forms.ScrollButton direction, SpinButtonTypes buttonType)
            {
                // Left and Down map to the backward item (First, PreviousItem or PreviousPage),
                // and Right and Up map to the forward one. Any unlisted button type is treated as
                // NextOrPreviousItem.
                switch( buttonType )
                {
                    case SpinButtonTypes.FirstOrLast:
                        return direction == System.Windows.Forms.ScrollButton.Left || direction == System.Windows.Forms.ScrollButton.Down ? SpinButtonItem.First : SpinButtonItem.Last;

                    case SpinButtonTypes.NextOrPreviousItem:
                    default:
                        return direction == System.Windows.Forms.ScrollButton.Left || direction == System.Windows.Forms.ScrollButton.Down ? SpinButtonItem.PreviousItem : SpinButtonItem.NextItem;

                    case SpinButtonTypes.NextOrPreviousPage:
                        return direction == System.Windows.Forms.ScrollButton.Left || direction == System.Windows.Forms.ScrollButton.Down ? SpinButtonItem.PreviousPage : SpinButtonItem.NextPage;
                }
            }

            /// <summary>
            /// Converts an encapsulated enum value to an index for identifying the button to which the request applies.
            /// </summary>
            /// <param name="item">The encapsulated enum value to convert.</param>
            /// <returns>The index of the spin button.</returns>
            private static int ConvertSpinButtonItemToIndex(SpinButtonItem item)
            {
                switch( item )
                {
                    case SpinButtonItem.First:
                        return 0;
                    case SpinButtonItem.PreviousPage:
                        return 1;
                    // The default label sits on the PreviousItem case, so any unlisted value maps
                    // to slot 2. This matches the NextOrPreviousItem default in GetSpinButtonItem.
                    default:
                    case SpinButtonItem.PreviousItem:
                        return 2;
                    case SpinButtonItem.NextItem:
                        return 3;
                    case SpinButtonItem.NextPage:
                        return 4;
                    case SpinButtonItem.Last:
                        return 5;
                }
            }

            /// <summary>
            /// Converts an index identifying the spin button (clamped between 0-5 to an encapsulated enum.
            /// </summary>
            /// <param name="index">The index of the spin button that is sought.</param>
            /// <returns>The encapsulated enum value.</returns>
            private static SpinButtonItem ConvertIndexToSpinButtonItem(int index)
            {
                // This must stay the exact inverse of ConvertSpinButtonItemToIndex. The slot order
                // First, PreviousPage, PreviousItem, NextItem, NextPage, Last is the order that
                // sibling navigation walks.
                switch (index)
                {
                    case 0:
                        return SpinButtonItem.First;
                    case 1:
                        return SpinButtonItem.PreviousPage;
                    // Out-of-range indexes fall back to PreviousItem rather than failing.
                    // GetButton relies on ButtonCount to bound the index, not on this switch.
                    default:
                    case 2:
                        return SpinButtonItem.PreviousItem;
                    case 3:
                        return SpinButtonItem.NextItem;
                    case 4:
                        return SpinButtonItem.NextPage;
                    case 5:
                        return SpinButtonItem.Last;
                }
            }

            /// <summary>
            /// Returns a boolean indicating if the specified spin button is supported given the parent SpinEditorButton.
            /// </summary>
            /// <param name="spinButtonItem">The spin button item that is to be inspected.</param>
            /// <returns>A boolean indicating whether the button is supported.</returns>
            private bool IsSpinButtonItemSupported(SpinButtonItem spinButtonItem)
            {
                switch (spinButtonItem)
                {
                    case SpinButtonItem.First:
                    case SpinButtonItem.Last:
                        // SpinButtonType is a flag set, so each pair is supported only when its
                        // flag bit is set. A type that combines flags can expose more than one
                        // pair of items.
                        return (this.SpinButton.SpinButtonType & SpinButtonTypes.FirstOrLast) == SpinButtonTypes.FirstOrLast;

                    case SpinButtonItem.PreviousItem:
                    case SpinButtonItem.NextItem:
                        return (this.SpinButton.SpinButtonType & SpinButtonTypes.NextOrPreviousItem) == SpinButtonTypes.NextOrPreviousItem;

                    case SpinButtonItem.PreviousPage:
                    case SpinButtonItem.NextPage:
                        return (this.SpinButton.SpinButtonType & SpinButtonTypes.NextOrPreviousPage) == SpinButtonTypes.NextOrPreviousPage;

                    default:
                        System.Diagnostics.Debug.Assert(false);
                        return false;
                }
            }

            /// <summary>
            /// Returns the SpinButtonItemUIAProviderStub object that is the target of the specified navigation direction.
            /// </summary>
            /// <param name="child">The current spin button item in focus.</param>
            /// <param name="direction">The direction requested.</param>
            /// <returns>The SpinButtonItemUIAProviderStub in the requested location.</returns>
            internal SpinEditorButtonUIAProviderStub.SpinButtonItemUIAProviderStub PerformChildNavigation(SpinButtonItemUIAProviderStub child, AccessibleNavigation direction)
            {
                switch (direction)
                {
                    case AccessibleNavigation.FirstChild:
                        if (this.IsSpinButtonItemSupported(SpinButtonItem.First))
                            return this.GetButton(0);
                        else
                            return GetNextValidChild(0, true);

                    case AccessibleNavigation.LastChild:
                        if (this.IsSpinButtonItemSupported(SpinButtonItem.Last))
                            return this.GetButton(5);
                        else
                            return GetNextValidChild(5, false);

                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        // A Next or Previous request without a current child yields null instead
                        // of guessing a starting point.
                        if (child != null)
                        {
                            SpinButtonItem item = child.Id;

                            return this.GetNextValidChild(ConvertSpinButtonItemToIndex(item), direction == AccessibleNavigation.Next);
                        }
                        break;

                    default:
                        {
                            System.Diagnostics.Debug.Assert(false);
                            break;
                        }
                }



                return null;
            }

            /// <summary>
            /// Returns the SpinButtonItemUIAProviderStub from the specified index or one of its siblings depending on whether the button is supported.
            /// </summary>
            /// <param name="index">The 0-based index of the button.</param>
            /// <param name="forward">true if the lookup should start at its sibling on the right; otherwise false.</param>
            /// <returns>The SpinButtonItemUIAProviderStub or null if none of the buttons are supported starting from the specified index.</returns>
            private SpinEditorButtonUIAProviderStub.SpinButtonItemUIAProviderStub GetNextValidChild(int index, bool forward)
            {
                int direction = forward ? 1 : -1;

                // The starting index itself is skipped, so Next/Previous never return the child
                // they started from. FirstChild and LastChild check slot 0 or 5 first for the same
                // reason.
                index += direction;

                // Walks one slot at a time and stops at either end of the six-slot range. Example:
                // forward from 0 with only the item pair supported visits 1, finds PreviousPage
                // unsupported, then returns slot 2 (PreviousItem). Returns null when no supported
                // slot remains in that direction.
                while (index >= 0 && index < ButtonCount)
                {
                    if (this.IsSpinButtonItemSupported(ConvertIndexToSpinButtonItem(index)))
                        return this.GetButton(index);

                    index += direction;
                }

                return null;
            }

            /// <summary>
            /// Provides a layer of UI Automation support for one of the items within a <see cref="SpinEditorButton"/> object.
            /// </summary>
            internal class SpinButtonItemUIAProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildUIAProviderStub, System.Windows.Automation.Provider.IInvokeProvider
            {
                private SpinButtonItem item;
                /// <summary>
                /// Initializes a new instance of this class.
                /// </summary>
                /// <param name="item">The encapsulated enum value that identifies which spin button this object is supporting.</param>
                /// <param name="parent">The parent stub for this object.</param>
                /// <param name="fragmentRoot">The stub object whose fragment this object is a member.</param>
                public SpinButtonItemUIAProviderStub(SpinButtonItem item, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
                    : base(item, parent, fragmentRoot )
                {
                    this.item = item;
                }

                /// <summary>
                /// Returns a value identifying the type of the parent. Each derived class overrides this and returns its type.
                /// </summary>
                protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType ChildType
                {
                    get { return EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType.SpinButtonItem; }
                }

                /// <summary>
                /// Creates and returns the automation Id for this instance.
                /// </summary>
                protected override string CreateAutomationId()
                {
                    return this.item.ToString();
                }

                /// <summary>
                /// Returns the bounding rectangle of this fragment in screen coordinates.
                /// </summary>
                public override System.Drawing.Rectangle GetBoundingRectangle()
                {
                    UIElement element = this.ParentSpinButtonStub.GetSpinItemElement(this.item);

                    if (element != null)
                    {
                        Control control = element.Control;

                        // Screen coordinates are only asked for while the control is alive.
                        // Otherwise an empty rectangle is returned.
                        if (control != null && control.IsDisposed == false && control.Disposing == false)
                        {
                            return control.RectangleToScreen(element.Rect);
                        }
                    }

                    return System.Drawing.Rectangle.Empty;
                }

                /// <summary>
                /// Returns a value indicating the UIA control type for this element.
                /// </summary>
                /// <returns></returns>
                public override System.Windows.Automation.ControlType GetControlType()
                {
                    return System.Windows.Automation.ControlType.Button;
                }

                /// <summary>
                /// Returns a localized, human-readable string describing the fragment.
                /// </summary>
                protected internal override string GetDefaultName()
                {
                    switch (this.item)
                    {
                        case SpinButtonItem.First: return Infragistics.Shared.SR.GetString("AccessibleActionSpinFirst");
                        case SpinButtonItem.Last: return Infragistics.Shared.SR.GetString("AccessibleActionSpinLast");
                        case SpinButtonItem.NextItem: return Infragistics.Shared.SR.GetString("AccessibleActionSpinNextItem");
                        case SpinButtonItem.NextPage: return Infragistics.Shared.SR.GetString("AccessibleActionSpinNextPage");
                        case SpinButtonItem.PreviousItem: return Infragistics.Shared.SR.GetString("AccessibleActionSpinPreviousItem");
                        case SpinButtonItem.PreviousPage: return Infragistics.Shared.SR.GetString("AccessibleActionSpinPreviousPage");
                        default:
                            return base.GetDefaultName();
                    }
                }

                /// <summary>
                /// Returns a boolean indicating whether or not the element can receive the keyboard focus.
                /// </summary>
                /// <returns>true if the element can receive keyboard focus; otherwise false.</returns>
                protected override bool GetIsKeyboardFocusable()
                {
                    return true;
                }

                /// <summary>
                /// Gets the stub of the editor object.
                /// </summary>
                protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorStub
                {
                    get { return this.ParentSpinButtonStub.EditorStub; }
                }

                /// <summary>
                /// Returns the type of spin button.
                /// </summary>
                internal SpinButtonItem Id { get { return this.item; } }

                /// <summary>
                /// Returns the parent spin button stub.
                /// </summary>
                internal SpinEditorButtonUIAProviderStub ParentSpinButtonStub
                {
                    get { return this.GetParentStub() as SpinEditorButtonUIAProviderStub; }
                }

                /// <summary>
                /// Performs the default action for the spin button.
                /// </summary>
                public void DoDefaultAction()
                {
                    this.ParentSpinButtonStub.DoDefaultAction(this.item);
                }

                #region IInvokeProvider Members

                void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
                {
                    this.DoDefaultAction();
                }

                #endregion
            }
        }
        #endregion //Base UIAutomation

        #region EditorButtonBaseConverter
        /// <summary>
        /// Clas which converts an editor button to an instance descriptor for serialization
        /// </summary>
        public class EditorButtonBaseConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type, using the specified context.
            /// </summary>
            /// <param name="context"> The context for the converter that is hooked up to the button object.  Generally the concrete
            /// button will handle any context based serialization.  The only context you can expect to be unique is MembersResourceChanged in
            /// order to cascade resource changes in the CreateInstanceDescriptor call. </param>
            /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
            /// <returns></returns>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            ///  Converts the given value object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">  The context for the converter that is hooked up to the button object.  Generally the concrete
            /// button will handle any context based serialization.  The only context you can expect to be unique is MembersResourceChanged in
            /// order to cascade resource changes in the CreateInstanceDescriptor call.</param>
            /// <param name="culture">A CultureInfo object. If null is passed, the current culture is assumed. </param>
            /// <param name="value">The object to convert.</param>
            /// <param name="destinationType">The Type to convert the value parameter to.</param>
            /// <returns> The object or InstanceDescriptor that is used for serialization</returns>
            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
            {
                if ( destinationType == null )
                {
                    // A null destination type is rejected before any conversion is attempted.
                    throw new ArgumentNullException( Infragistics.Shared.SR.GetString("LE_ArgumentNullException_0") );
                }

                // Only buttons can build a descriptor. When a button returns null, conversion
                // falls back to the base converter.
                if ( destinationType == typeof( InstanceDescriptor ) && value is EditorButtonBase )
                {
                    InstanceDescriptor id = ((EditorButtonBase)value).CreateInstanceDescriptor( context );
                    if ( id != null )
                        return id;
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
        #endregion EditorButtonBaseConverter

        #region EditorButtonBaseAccessibleObject


		/// <summary>
		/// Handle's object's AccessibleObject methods
		/// </summary>
		protected internal class EditorButtonBaseAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
		{
			#region Member Variables

			private WeakReference btnReference;

			#endregion // Member Variables

			#region Constructors

			/// <summary>
			/// Initializes a new <see cref="EditorButtonBaseAccessibleObject"/> instance
			/// </summary>
            public EditorButtonBaseAccessibleObject(EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent, EditorButtonBase button)
                : base(parent)
			{
				// Weak reference, so the accessible object does not keep the button reachable
				// after it leaves the editor.
				this.btnReference = new WeakReference(button);
			}

			#endregion // Constructors

			#region Base Class Overrides

			#region Role
			/// <summary>
			/// For framework use only
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return this.Button.AccessibleRole;
				}
			}
			#endregion // Role

			#region State
			/// <summary>
			/// For framework use only
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates accState = AccessibleStates.None;

					EditorButtonBase button = this.Button;

					// A collected button is reported only as Unavailable. The checks below all
					// need the button.
					if (null == button)
						return accState | AccessibleStates.Unavailable;

					if (button.Visible == false)
						accState |= AccessibleStates.Invisible;
					else
					{
						UIElement buttonElement = this.UIElement;

						// A button with no element or an empty rectangle has not been laid out on
						// screen, so it is reported Invisible even when Visible is true.
						if (buttonElement == null || buttonElement.Rect.IsEmpty)
							accState |= AccessibleStates.Invisible;
						else
						{
							if (buttonElement is ButtonUIElementBase)
							{
								ButtonUIElementBase buttonUIElement = buttonElement as ButtonUIElementBase;

								// Pressed takes priority over HotTracked, so a button under the
								// mouse while it is held down reports only Pressed.
								if (buttonUIElement.IsMouseDownAndOver)
									accState |= AccessibleStates.Pressed;
								else if (buttonUIElement.IsMouseOver)
									accState |= AccessibleStates.HotTracked;

								if (buttonUIElement.ButtonType == UIElementButtonType.Toggle)
								{
									if (buttonUIElement.CheckState == CheckState.Checked)
										accState |= AccessibleStates.Checked;
									else
										if (buttonUIElement.CheckState == CheckState.Indeterminate)
											accState |= AccessibleStates.Mixed;
								}
							}
						}
					}

					// A disabled button reports Unavailable by itself. An enabled button instead
					// inherits the ReadOnly and Unavailable flags from the parent editor, so it is
					// never shown as more usable than its editor.
					if (button.Enabled == false)
						accState |= AccessibleStates.Unavailable;
					else
					{
						// align the read only and unavailable states with those of the parent editor
						//
						AccessibleStates embteddableEditorState = this.Parent.State;
						if ((embteddableEditorState & AccessibleStates.ReadOnly) != 0)
							accState |= AccessibleStates.ReadOnly;
						if ((embteddableEditorState & AccessibleStates.Unavailable) != 0)
							accState |= AccessibleStates.Unavailable;
					}
					return accState;
				}
			}
			#endregion // State

			#region Name
			/// <summary>
			/// Gets or sets the accessible name.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					// An explicit accessible name set on this object wins. AccessibleName on the
					// button is only the fallback when the base value is null.
					if (name == null)
						name = this.Button.AccessibleName;

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name

			#region DefaultAction

			/// <summary>
			/// For framework use only
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return this.Button.GetDefaultAction( this.AccessibleObject );
				}
			}

			#endregion //DefaultAction

			#region DoDefaultAction

			/// <summary>
			/// For framework use only
			/// </summary>
			public override void DoDefaultAction()
			{
				this.Button.DoDefaultAction( this.AccessibleObject );
			}


			#endregion // DoDefaultAction

			#region CanPerformDefaultAction
			/// <summary>
			/// For framework use only
			/// </summary>
			protected override bool CanPerformDefaultAction
			{
				get
				{
					EditorButtonBase button = this.Button;
					// A disabled or collected button never offers a default action, whatever the
					// base class allows.
					if (null == button || button.Enabled == false)
						return false;

					return base.CanPerformDefaultAction;
				}
			}
			#endregion // CanPerformDefaultAction

			#endregion // Base Class Overrides




			#region Button
			/// <summary>
            /// Returns the button associated with this child accessible object (if any).
			/// </summary>
			protected internal EditorButtonBase Button
			{
				get
				{
					return Utilities.GetWeakReferenceTarget( this.btnReference ) as EditorButtonBase;
				}
			}

			#endregion // Button

			#region IsSameButton

			internal bool IsSameButton(EditorButtonBase button)
			{
				return object.ReferenceEquals(this.Button, button);
			}

			#endregion // IsSameButton
		}

		#endregion // EditorButtonBaseAccessibleObject
    }
}
