using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Touch;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An object representing a single button that may be added to an embeddable editor button collection (or
	/// directly to a control that has embeddable editor buttons).
	/// </summary>
	public class EditorButton : EditorButtonBase
    {
        #region Base Class Overrides

        #region CreateUIAutomationProvider

        /// <summary>
		/// Creates a new UIAutomation provider for the EditorButton.
		/// </summary>
		/// <param name="parent">The parent of the UIAutomation provider that is being created.</param>
		/// <param name="fragmentRoot">The fragment root of the element.</param>
		/// <returns>The new UIAutomation provider.</returns>
		public override EditorButtonBase.EditorButtonBaseUIAProviderStub CreateUIAutomationProvider(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent, Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot)
		{
			return new EditorButtonBase.EditorButtonUIAProviderStub(this, parent, fragmentRoot);
		}

		#endregion //CreateUIAutomationProvider

		#region DoDefaultAction

		/// <summary>
		/// Invoked when the default action of the button is triggered via UI Automation.
		/// </summary>
		/// <param name="button">The button to perform the default action for.</param>
		/// <param name="parent">The parent of the button.</param>
		protected override void DoDefaultAction(EditorButtonBase.EditorButtonBaseUIAProviderStub button, EmbeddableEditorBase.EmbeddableEditorUIAProviderStub parent)
		{
			if (button == null)
				return;

			if (parent == null)
				return;

			// The click is raised only if entering edit mode succeeds, so an automation invoke
			// never fires Click on an editor that could not start editing.
			if (false == parent.EnterEditMode())
				return;

			this.OnClick(new EditorButtonEventArgs(this, parent.EditorOwner, parent.EditorOwnerContext));
		}

		#endregion //DoDefaultAction

        #endregion //Base Class Overrides

        #region Constructors

        /// <summary>
		/// Initializes a new instance of the EditorButton class.
		/// </summary>
		public EditorButton ( ) : base ( ) { }

		/// <summary>
		/// Initializes a new instance of the EditorButton class.
		/// </summary>
		/// <param name="key">The key of the button.</param>
		public EditorButton ( string key ) : base ( key ) { }

		#endregion Constructors

		#region Events

		/// <summary>
		/// Occurs when the button is clicked.
		/// </summary>
		public event EditorButtonEventHandler Click
		{
			// The null check keeps the first handler as the plain delegate. Removing a handler
			// that was never added leaves the list unchanged.
			add    { if ( null == this.clickDelegate ) this.clickDelegate = value; else this.clickDelegate += value; }
			remove { if ( null != this.clickDelegate ) this.clickDelegate -= value; }
		} 

		#endregion Events

		#region Properties

        #region Appearance

        #region PressedAppearance

        /// <summary>
        /// Returns or sets a value which specifies the pressed appearance of the EmbeddableEditorButton.
        /// </summary>
        /// <value>An <see cref="AppearanceData"/> structure which specifies the pressed appearance of the EmbeddableEditorButton.</value>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_EditorButton_P_PressedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase PressedAppearance
        {
            get
            {
                if (this.pressedAppearanceHolder == null)
                {
                    this.pressedAppearanceHolder = new AppearanceHolder();
                    // The holder is created lazily, and its sub-object changes are forwarded so
                    // that edits inside the appearance raise PressedAppearance notifications.
                    this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                // The collection is reassigned on every get because Appearances can be replaced
                // after the holder is created. This lets a named appearance resolve against the
                // current collection.
                this.pressedAppearanceHolder.Collection = this.Appearances;
                return this.pressedAppearanceHolder.Appearance;
            }
            set
            {
                // The setter always proceeds when no holder exists or none is set yet. Otherwise
                // it proceeds only if a different appearance reference is assigned, so assigning
                // the current one raises no change notification.
                if (this.pressedAppearanceHolder == null || !this.pressedAppearanceHolder.HasAppearance || (object)value != (object)this.pressedAppearanceHolder.Appearance)
                {
                    if (this.pressedAppearanceHolder == null)
                    {
                        this.pressedAppearanceHolder = new AppearanceHolder();
                        this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    this.pressedAppearanceHolder.Collection = this.Appearances;
                    this.pressedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(EditorButtonPropertyId.PressedAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if appearance settings have been defined for this object instance. Otherwise, false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasPressedAppearance
        {
            get { return this.pressedAppearanceHolder != null && this.pressedAppearanceHolder.HasAppearance; }
        }


        /// <summary>
        /// Used by code dom serialization to determine if the appearance options should be serialized.
        /// </summary>
        /// <returns>True if the pressed appearance has been set and needs to be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePressedAppearance()
        {
            return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the appearance to its default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPressedAppearance()
        {
            if (this.HasPressedAppearance)
            {
                this.pressedAppearanceHolder.Reset();

                this.NotifyPropChange(EditorButtonPropertyId.PressedAppearance);
            }
        }

        #endregion //PressedAppearance
        
        #endregion //Appearance

        #region UIElementType

        /// <summary>
        /// Returns the type for the uielement (EditorButtonUIElement).
        /// </summary>
        internal protected override Type UIElementType
        {
            get
            {
                return typeof(EditorButtonUIElement);
            }
        }
        #endregion UIElementType

        #region Style

        #region ButtonStyle

        /// <summary>
        /// Returns/sets an enum value indicating how the button should be painted. 
        /// </summary>
        /// <remarks><p class="body">The default value of ButtonStyle is UIElementButtonStyle.Default and the effective style will depend on the Profile/Override/Theme settings being used.</p></remarks>
        /// <value>An enum which specifies how to draw the button. The effective style depends on the Profile/Override/Theme settings being used.</value>
        /// <seealso cref="UIElementButtonStyle"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_EditorButton_P_ButtonStyle")]
		[DefaultValue( UIElementButtonStyle.Default )]
        public UIElementButtonStyle ButtonStyle
        {
            get
            {
                return this.buttonStyle;
            }

            set
            {
                if ( this.buttonStyle == value )
                    return;

                if ( !Enum.IsDefined( typeof(UIElementButtonStyle), value ) )
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof(UIElementButtonStyle) );

                this.buttonStyle = value;

                this.NotifyPropChange( EditorButtonPropertyId.ButtonStyle );
            }
        }

		#endregion //ButtonStyle

		#endregion Style

		#region Text

		/// <summary>
		/// Returns or sets the text to be displayed by the EmbeddableEditorButton.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_EditorButton_P_Text")]
		[Localizable(true)]
		[DefaultValue(null)]
		public string Text
		{
			get
			{
				return this.text;
			}

			set 
			{
				if ( this.text == value )
					return;

				this.text = value;
				
				this.NotifyPropChange( EditorButtonPropertyId.Text );
			}
		}

		#endregion Text

		#endregion Properties

		#region Methods

		#region Private/Internal Methods

		internal bool HasImage
		{
			get
			{
				if (this.HasAppearance && this.Appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
					return true;

				if (this.HasPressedAppearance && this.PressedAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
					return true;

				return false;
			}
		}

		internal bool HasText
		{
			get
			{
				return this.text != null && this.text.Length > 0;
			}
		}

		/// <summary>
		/// Returns the accessible role for this object. Default value is PushButton.
		/// </summary>
		protected override AccessibleRole AccessibleRole
		{
			get 
			{
				return AccessibleRole.PushButton;
			}
		}


		/// <summary>
		/// Returns the accessible object's default action
		/// </summary>
		/// <param name="button">The EditorButton for which we are requesting a default action</param>
		/// <returns>Returns the accessible object's default action.</returns>
		protected override string GetDefaultAction(AccessibleObject button)
		{
			return SR.GetString("AccessibleActionPush");
		}

        /// <summary>
        /// Performs actions needed when the object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Unhooking the handler keeps the holder's appearance from calling back into this
            // disposed button.
            if (this.pressedAppearanceHolder != null)
            {
                this.pressedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.pressedAppearanceHolder = null;
            }

            base.OnDispose();
        }

		/// <summary>
		/// Called when a sub object property has changed.
		/// </summary>
		/// <param name="propChange">An object describing the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            // Only changes whose source is the pressed root appearance are reported as
            // PressedAppearance. Every change is still passed to the base class for its own
            // appearances.
            if (this.HasPressedAppearance && object.ReferenceEquals(propChange.Source, this.pressedAppearanceHolder.RootAppearance))
			{
				this.NotifyPropChange(EditorButtonPropertyId.PressedAppearance, propChange);
            }

			base.OnSubObjectPropChanged(propChange);
		}

		#region Painting

		/// <summary>
		/// Surfaces the code to create a new UIElement derived class. If its
		/// overriden, it gives people a way to plug in an element that has
		/// special painting characteristics.
		/// </summary>
		/// <param name="previousElement">Element that was previously used for this object</param>
		/// <param name="parentElement">Element that will used as the parent for the defined element</param>
		/// <returns>A UIElement derived class</returns>
		protected internal override UIElement CreateUIElement(UIElement previousElement, UIElement parentElement)
		{
			EditorButtonUIElement result = previousElement as EditorButtonUIElement;

			// The previous element is reused only if it has the same parent. Otherwise a new
			// element is created so that no element ends up under the wrong parent.
			if (result == null || result.Parent != parentElement)
				result = new EditorButtonUIElement(parentElement);

			result.Button = this;
			result.Enabled = this.Enabled;
            // The element is refreshed on every call, including when it is reused, so it always
            // points at this button and shows its current enabled state.
            result.AutoScrollEnabled = false;

            return result;
		}

		#endregion Painting

		/// <summary>
		/// Initializes the <see cref="AppearanceBase"/> collection.
		/// </summary>
		protected override void InitializeAppearances()
		{
            if (this.pressedAppearanceHolder != null)
                this.pressedAppearanceHolder.Collection = this.Appearances;

			base.InitializeAppearances();
		}

		#region CloneInitializeDispose

		/// <summary>
		/// Clones the object.
		/// </summary>
		/// <returns>The cloned object.</returns>
		public override object Clone()
		{
			EditorButton cls = new EditorButton();
			cls.InitializeFrom(this);
			return cls;
		}

		/// <summary>
		/// Initializes the instance from another instance.
		/// </summary>
		/// <param name="button">The instance from which to initialize.</param>
		protected internal override void InitializeFrom(EditorButtonBase button)
		{
			base.InitializeFrom(button);

			// When the source is not an EditorButton, only the base state is copied, and the
			// pressed appearance, text and style stay as they are.
			EditorButton butt = button as EditorButton;

			if (butt == null)
				return;

            if (butt.HasPressedAppearance)
            {
                // Reading PressedAppearance first makes sure the holder exists before
                // InitializeFrom is called on it.
                AppearanceBase appearance = this.PressedAppearance;

                // InitializeFrom is called on the holder object rather than assigning the source
                // appearance reference.
                this.pressedAppearanceHolder.InitializeFrom(butt.pressedAppearanceHolder);
            }
            else
                this.ResetPressedAppearance();

			this.text = butt.text;

            this.buttonStyle = butt.buttonStyle;
		}

		#endregion CloneInitializeDispose

		#region OnClick

		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		/// <param name="e">Event used in the Click event.</param>
        protected virtual void OnClick(EditorButtonEventArgs e)
		{
			if ( null != this.clickDelegate )
				this.clickDelegate( this, e );
		}

		#endregion OnClick

		#region CreateInstanceDescriptor

		/// <summary>
		/// Returns an InstanceDescriptor for this in order to support custom serialization
		/// by the code dom serialization.
		/// </summary>
		/// <param name="context">The context desired for the creation of the InstanceDescriptor.</param>
		/// <returns>The created InstanceDescriptor.</returns>
		protected override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context)
		{
			Type typeFromHandle = typeof(EditorButton);

			// A key is passed to the key constructor in designer code only when it is non-empty.
			// Null and empty keys both serialize as the parameterless constructor.
			if (this.Key != null && this.Key.Length > 0)
				return new InstanceDescriptor(typeFromHandle.GetConstructor(new Type[] { typeof(string) }), new object[] { this.Key }, false);

			return new InstanceDescriptor(typeFromHandle.GetConstructor(new Type[] { }), new object[] { }, false);
		}

		#endregion CreateInstanceDescriptor

        #region ResolveAppearance

        internal protected virtual void ResolveAppearance(UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			// Pressed appearance applies only while the mouse is both down and over the button, so
			// dragging off a held button shows the hot-tracked or normal look.
			bool isDown = (state & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
			bool isOver = (state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

			// The resolution order decides whether style settings are merged before the control's
			// own appearances, after them, or not at all. Merging fills only properties that are
			// still unset, so whichever source merges first takes precedence.
			ResolutionOrderInfo resInfo = ComponentRole.GetResolutionOrderInfo(componentRole);

			// Check if the button is pressed.
			//
			if (isDown & isOver)
			{
				// This call does not check role for null, unlike the hot-tracked and normal
				// branches below.
				if (resInfo.UseStyleBefore)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, RoleState.Pressed);

				// Merge the PressedAppearance object.
				//
				if (this.HasPressedAppearance && resInfo.UseControlInfo)
					this.PressedAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (resInfo.UseStyleAfter)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, RoleState.Pressed);
			}

			// Check if the button is hot tracked.
			//
			if (isOver)
			{
                // If we're not using Style at all, we don't want to resolve the HotTracked state
                // which would allow styles to apply their hot-tracking appearance without hot
                // tracking, if they apply their appearances with states attached.
				if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
					if (role != null)
						role.ResolveAppearance(ref appearance, ref requestedPropFlags, RoleState.HotTracked);
			}

			// The normal-state merge always runs, including after the pressed and hot-tracked
			// merges, so it supplies only the properties that those states left unset.
			if (resInfo.UseStyleBefore && role != null)
			{
				role.ResolveAppearance(ref appearance, ref requestedPropFlags, RoleState.Normal);
			}

			if (this.HasAppearance && resInfo.UseControlInfo)
				this.Appearance.MergeData(ref appearance, ref requestedPropFlags);

			if (resInfo.UseStyleAfter && role != null)
			{
				role.ResolveAppearance(ref appearance, ref requestedPropFlags, RoleState.Normal);
			}
		}

		#endregion //ResolveAppearance

        #region Internal Methods

        #region InvokeClick

		internal void InvokeClick(EditorButtonEventArgs e)
		{
			this.OnClick(e);
		}

		#endregion InvokeClick

        #endregion //Internal Methods

        #region Private Methods

        #region CalculatePreferredSize

        /// <summary>
		/// Calculates the preferred size of the EditorButton.
		/// </summary>
		protected override Size CalculatePreferredSize(EditorButtonInfo buttonInfo)
		{
            // The baseline button size equals the system vertical scroll bar width, so an empty
            // button is square and matches a scroll bar.
            int minimumButtonDimension = SystemInformation.VerticalScrollBarWidth;

			int estimatedButtonSize = minimumButtonDimension;

			// When touch metrics are enabled, the minimum width grows to the touch element width.
			// It then serves as both the width and the height of a button with no text and no
			// image.
			if ( Editor.AreTouchMetricsEnabled( buttonInfo.Owner, buttonInfo.OwnerContext ) )
			{
				int elementSize = TouchUtilities.GetTouchElementSize( ).Width;
				estimatedButtonSize = Math.Max( estimatedButtonSize, elementSize );
			}

			bool hasText = this.HasText;
			bool hasImage = this.HasImage;

			if (!hasText && !hasImage)
			{
				return new Size(estimatedButtonSize, estimatedButtonSize);
			}

			Size textSize = this.CalculateTextSize(buttonInfo);
			Size imageSize = !hasImage ? Size.Empty : buttonInfo.ImageSize;
			// cachedAppearance was just refreshed by CalculateTextSize. When there is no text it
			// keeps the values from the last measurement, or defaults if text was never measured.
			ContentAlignment imageAlign = AppearanceData.ContentAlignmentFromHVAlign(this.cachedAppearance.ImageHAlign, this.cachedAppearance.ImageVAlign);

			// If set to 'Default', use the Button style for the size calculation.
			UIElementButtonStyle style = this.ButtonStyle;

			// When the style is Default, Button is used for sizing because the effective style is
			// resolved from the role only at paint time.
			if (style == UIElementButtonStyle.Default)
			    style = UIElementButtonStyle.Button;

			Size size = ImageAndTextUIElement.CalculateButtonImageAndTextSize( imageSize, textSize, 
				Size.Empty, Size.Empty, Size.Empty, false, style, UIElementButtonType.PushButton, Border3DSide.All, imageAlign );

			// Touch minimums are applied to each dimension separately, so a short text button
			// keeps its own width but is raised to the touch height.
			if ( Editor.AreTouchMetricsEnabled( buttonInfo.Owner, buttonInfo.OwnerContext ) )
			{
				Size minTouchSize = TouchUtilities.GetTouchElementSize( );
				size.Width = Math.Max( size.Width, minTouchSize.Width );
				size.Height = Math.Max( size.Height, minTouchSize.Height );
			}

			return size;
		}

		/// <summary>
		/// Calculates the preferred text size.
		/// </summary>
		/// <returns>The size of the button's text.</returns>
		protected Size CalculateTextSize(EditorButtonInfo buttonInfo)
		{
			if (this.HasText)
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;

                ComponentRole componentRole = StyleUtilities.GetComponentRole( buttonInfo.Owner, buttonInfo.OwnerContext );
                UIRole uiRole = this.GetRole(buttonInfo.Owner, buttonInfo.OwnerContext);

                this.ResolveAppearance(UIElementButtonState.Normal, ref appData, ref flags, uiRole, componentRole);

				buttonInfo.MergeData( ref appData );

				bool cachedHasFontData = this.cachedAppearance.HasFontData;
				bool currentHasFontData = appData.HasFontData;

				// The cached size is reused only when the text is unchanged and the resolved font
				// matches the cached one in both presence and content; any difference forces a new
				// MeasureString call and refreshes the cache.
				if ( ! this.cachedTextSize.IsEmpty && this.cachedText == this.text &&
					 cachedHasFontData == currentHasFontData &&
					 ( ! currentHasFontData || ! EditorButtonInfo.IsFontDataDifferent( appData.FontData, this.cachedAppearance.FontData ) ) )
				{
					// Use cached values since none of the variables this calculation
					// relies on have changed.
				}
				else
				{
					this.cachedText = this.text;
					FontData fontData = currentHasFontData ? appData.FontData : null;
					this.cachedTextSize = buttonInfo.MeasureString( fontData, this.text );
					this.cachedAppearance = appData;
				}
			}
			else
			{
				this.cachedTextSize = Size.Empty;
			}

			return this.cachedTextSize;
		}

        #endregion //CalculatePreferredSize

        #region DoDefaultAction

        /// <summary>
		/// Invoked when the button element is triggered via the <see cref="AccessibleObject.DoDefaultAction">AccessibleObject.DoDefaultAction</see>.
		/// </summary>
		/// <param name="buttonAccessibleObject">The AccessibleObject for the button.</param>
		protected override void DoDefaultAction(AccessibleObject buttonAccessibleObject)
		{
			EditorButtonBaseAccessibleObject accObj = AccessibleObjectWrapper.FromAccessibleObject( buttonAccessibleObject ) as EditorButtonBaseAccessibleObject;
			if ( accObj == null )
				return;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = accObj.InternalParent;
			if ( parent == null )
				return;

			if ( false == parent.EnterEditMode() )
				return;

			this.OnClick( new EditorButtonEventArgs( this, parent.Owner, parent.OwnerContext ) );
		}
		#endregion //DoDefaultAction

        #endregion //Private Methods

        #region Internal Methods

        #region GetButtonStyleHelper

        internal UIElementButtonStyle GetButtonStyleHelper(UIElement editorButtonElem)
        {
            ComponentRole componentRole = editorButtonElem.GetComponentRole();
            UIRole role = editorButtonElem.UIRole;

            // A style is taken from the role only when there is a component role. The button's own
            // ButtonStyle then takes part in the final resolution with Default as the fallback.
            UIElementButtonStyle buttonStyleInRole = componentRole != null 
                ? role.GetButtonStyle(componentRole)
                : UIElementButtonStyle.Default;

            return StyleUtilities.CalculateResolvedValue(componentRole, buttonStyleInRole, this.ButtonStyle, UIElementButtonStyle.Default);
        }

        #endregion //GetButtonStyleHelper

        #endregion //Internal Methods

        #endregion

        #endregion //Methods

        #region Private/Internal Members

        private UIElementButtonStyle                buttonStyle;

        private AppearanceHolder                        pressedAppearanceHolder;
		private string									text;

		private EditorButtonEventHandler				clickDelegate;
		private AppearanceData							cachedAppearance;
		private Size									cachedTextSize;
		private string									cachedText;
		

		#endregion //Private/Internal Members
	}

	/// <summary>
	/// A class representing a state button that may be added to an embeddable editor button collection.
	/// </summary>
	public class StateEditorButton : EditorButton
	{

		#region Private Varialbles

		private const CheckState			checkStateDefault				= CheckState.Unchecked;
		private CheckState					checkState						= CheckState.Unchecked;

		private const StateButtonDisplayStyle displayStyleDefault			= StateButtonDisplayStyle.CheckBox;
		private StateButtonDisplayStyle		displayStyle					= StateButtonDisplayStyle.CheckBox;

		private InitializeCheckStateEventHandler initializeDelegate			= null;
		private EditorButtonEventHandler afterCheckStateChanged				= null;
		private BeforeCheckStateChangedEventHandler beforeCheckStateChanged	= null;

		#endregion Private Variables

		#region Base Class Overrides

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates a new UIAutomation provider for the StateEditorButton.
		/// </summary>
		/// <param name="parent">The parent of the UIAutomation provider that is being created.</param>
		/// <param name="fragmentRoot">The fragment root of the element.</param>
		/// <returns>The new UIAutomation provider.</returns>
		public override EditorButtonBase.EditorButtonBaseUIAProviderStub CreateUIAutomationProvider(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent, Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot)
		{
			return new EditorButtonBase.StateEditorButtonUIAProviderStub(this, parent, fragmentRoot);
		}

		#endregion //CreateUIAutomationProvider

		#region DoDefaultAction

		/// <summary>
		/// Invoked when the default action of the button is triggered via UI Automation.
		/// </summary>
		/// <param name="button">The button to perform the default action for.</param>
		/// <param name="parent">The parent of the button.</param>
		protected override void DoDefaultAction(EditorButtonBase.EditorButtonBaseUIAProviderStub button, EmbeddableEditorBase.EmbeddableEditorUIAProviderStub parent)
		{
			if (button == null)
				return;

			if (parent == null)
				return;

			if (false == parent.EnterEditMode())
				return;

			switch (this.DisplayStyle)
			{
				case StateButtonDisplayStyle.CheckBoxTriState:
				case StateButtonDisplayStyle.StateButtonTriState:
					{
						// Tri-state styles step through all three states. The two-state styles
						// just flip Checked, so a button that is Indeterminate becomes Unchecked.
						this.CheckState = ToggleEditorBase.CalculateNextState(this.CheckState, true);
						break;
					}
				case StateButtonDisplayStyle.CheckBox:
				case StateButtonDisplayStyle.RadioButton:
				case StateButtonDisplayStyle.StateButton:
					{
						this.Checked = !this.Checked;
						break;
					}
			} //switch
		}

		#endregion //DoDefaultAction

		#endregion //Base Class Overrides

        #region Constructors

        /// <summary>
		/// Initializes a new instance of the StateEditorButton class.
		/// </summary>
		public StateEditorButton() : base() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the StateEditorButton class.
		/// </summary>
		/// <param name="key">The key of the button.</param>
		public StateEditorButton( string key ) : base( key )
		{
		}

		#endregion Constructors

		#region Properties

		#region CheckState

		/// <summary>
		/// Returns or sets the current CheckState of StateEditorButton.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StateEditorButton_P_CheckState")]
		[DefaultValue(checkStateDefault)]
		public CheckState CheckState
		{
			get    
			{ 
				return this.checkState;  
			}

			set
			{
				if (this.checkState == value)
					return;

				if (!Enum.IsDefined(typeof(CheckState), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(CheckState) );

				// Setting the property goes through the Before and After check-state events,
				// passing the element being edited so that handlers get its owner and context, or
				// null when no editor is attached.
				this.InitCheckState(value, this.Editor != null ? this.Editor.ElementBeingEdited : null);
			}
		}
		#endregion Checkstate

		#region Checked

		/// <summary>
		/// Returns or sets the value indicating whether the StateEditorButton is checked.
		/// </summary>
		/// <remarks>This will return true for any state other than unchecked, including the indeterminate state.</remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StateEditorButton_P_Checked")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Checked
		{
			get    
			{ 
				// Indeterminate counts as checked, so setting Checked to true on an indeterminate
				// button does nothing.
				return CheckState.Unchecked != this.CheckState;  
			}

			set
			{
				if (value == this.Checked)
					return;

				this.CheckState = value ? CheckState.Checked : CheckState.Unchecked;
			}
		}
		#endregion Checked

		#region DisplayStyle
		/// <summary>
		/// Returns or set the display style for the StateEditorButton.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StateEditorButton_P_DisplayStyle")]
		[DefaultValue(displayStyleDefault)]
		public StateButtonDisplayStyle DisplayStyle
		{
			get    
			{ 
				return this.displayStyle;  
			}

			set
			{
				if (this.displayStyle == value)
					return;

				if (!Enum.IsDefined(typeof(StateButtonDisplayStyle), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(StateButtonDisplayStyle) );

				this.displayStyle = value;
					
				this.NotifyPropChange( EditorButtonPropertyId.DisplayStyle );
			}
		}
		#endregion DisplayStyle

		#endregion Properties

		#region Methods

		#region Private/Internal Methods

		#region IsStateButtonStyle
		internal bool IsStateButtonStyle
		{
			get
			{
				return (this.DisplayStyle == StateButtonDisplayStyle.StateButton ||
					this.DisplayStyle == StateButtonDisplayStyle.StateButtonTriState);
			}
		}
		#endregion IsStateButtonStyle

		#region IsCheckBoxStyle
		internal bool IsCheckBoxStyle
		{
			get
			{
				return (this.DisplayStyle == StateButtonDisplayStyle.CheckBox ||
					this.DisplayStyle == StateButtonDisplayStyle.CheckBoxTriState);
			}
		}
		#endregion IsCheckBoxStyle

		#region IsRadioButtonStyle
		internal bool IsRadioButtonStyle
		{
			get
			{
				return this.DisplayStyle == StateButtonDisplayStyle.RadioButton;
			}
		}
		#endregion IsRadioButtonStyle

		#region IsThreeState
		internal bool IsThreeState
		{
			get
			{
				return (this.DisplayStyle == StateButtonDisplayStyle.StateButtonTriState ||
					this.DisplayStyle == StateButtonDisplayStyle.CheckBoxTriState);

			}
		}
		#endregion IsThreeState

		#region AccesibleRole
		/// <summary>
		/// Returns the accessible role for this object: RadioButton for the radio button style, otherwise CheckButton.
		/// </summary>
		protected override AccessibleRole AccessibleRole
		{
			get 
			{
				if (this.IsRadioButtonStyle)
				{
					return AccessibleRole.RadioButton;
				}
				return AccessibleRole.CheckButton;
			}
		}
		#endregion AccessibleRole

		#region GetDefaultAction
		/// <summary>
		/// Returns the accessible object's default action
		/// </summary>
		/// <param name="buttonAccessibleObject">The StateEditorButton for which we are requesting a default action</param>
		/// <returns>Returns the accessible object's default action.</returns>
		protected override string GetDefaultAction(AccessibleObject buttonAccessibleObject)
		{	
			EditorButtonBaseAccessibleObject accObj = AccessibleObjectWrapper.FromAccessibleObject( buttonAccessibleObject ) as EditorButtonBaseAccessibleObject;
			if ( accObj == null )
				return null;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = accObj.InternalParent;
			if ( parent == null )
				return null;

			CheckState state = CheckState.Unchecked;
			// Outside edit mode the stored state may not reflect the owner's value, so
			// InitializeCheckState is raised to get it, starting from Unchecked. In edit mode the
			// button's own state is used.
			if ( false == parent.IsInEditMode )
			{
				InitializeCheckStateEventArgs ea = new InitializeCheckStateEventArgs( this, parent.Owner, parent.OwnerContext, System.Windows.Forms.CheckState.Unchecked );
				this.OnInitializeCheckState( ea );
				state = ea.CheckState;
			}
			else
				state = this.CheckState;

			// The text describes the state the button would move to, not the current state. For
			// example, an unchecked two-state button reports the check action.
			state = ToggleEditorBase.CalculateNextState( state, this.IsThreeState );

			switch ( state )
			{
				case CheckState.Unchecked:
					return SR.GetString("AccessibleActionUncheck");
                case CheckState.Checked:
                    return SR.GetString("AccessibleActionCheck");
                case CheckState.Indeterminate:
					return SR.GetString("AccessibleActionSetIndeterminate");
			}
			// This is reached only for a CheckState value outside the three named members.
			return SR.GetString("AccessibleActionCheck");
		}

		#endregion GetDefaultAction

        #region UIRoleName

        /// <summary>
        /// Gets the name of the role that the owning object will assume if its <see cref="InternalUIRole"/> is <b>null</b>.
        /// </summary>
        /// <value>The string name of the role itself.</value>
        /// <remarks>
        /// <p>Components, such as <b>UltraToolbars</b> or <b>UltraDockManager</b> implicitly derive a <see cref="UIRole"/> from its container.</p>
        /// <p>If <see cref="InternalUIRole"/> is <b>null</b>, UIElement will search for a UIRole in its parent's <see cref="UIElement.UIRole"/> property. This property in turn may or may not resolve to a <i>derived</i> implictly instantiated role.</p>
        /// </remarks>
        protected internal override string UIRoleName { get { return "StateEditorButton"; } }

        #endregion //UIRoleName

        #region CloneInitializeDispose

        /// <summary>
		/// Clones the object.
		/// </summary>
		/// <returns>The cloned object.</returns>
		public override object Clone()
		{
			StateEditorButton cls = new StateEditorButton();
			cls.InitializeFrom(this);
			return cls;
		}

		/// <summary>
		/// Initializes the instance from another instance.
		/// </summary>
		/// <param name="button">The instance from which to initialize.</param>
		protected internal override void InitializeFrom(EditorButtonBase button)
		{
			base.InitializeFrom(button);
			StateEditorButton butt = button as StateEditorButton;

			if (butt == null)
				return;

			// The fields are copied directly, so cloning raises no check-state events and no
			// property-change notifications.
			this.checkState = butt.checkState;
			this.displayStyle = butt.displayStyle;
		}

		#endregion CloneInitializeDispose

		#region CreateInstanceDescriptor
		/// <summary>
		/// Returns an InstanceDescriptor for this in order to support custom serialization
		/// by the code dom serialization.
		/// </summary>
		/// <param name="context">The context desired for the creation of the InstanceDescriptor.</param>
		/// <returns>The created InstanceDescriptor.</returns>
		protected override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context)
		{
			Type typeFromHandle = typeof(StateEditorButton);

			if (this.Key != null && this.Key.Length > 0)
				return new InstanceDescriptor(typeFromHandle.GetConstructor(new Type[] { typeof(string) }), new object[] { this.Key }, false);

			return new InstanceDescriptor(typeFromHandle.GetConstructor(new Type[] { }), new object[] { }, false);
		}
		#endregion CreateInstanceDescriptor

        #region CreateUIElement

        /// <summary>
		/// Surfaces the code to create a new UIElement derived class. If its
		/// overriden, it gives people a way to plug in an element that has
		/// special painting characteristics
		/// </summary>
		/// <param name="previousElement">Element that was previously used for this
		/// object</param>
		/// <param name="parentElement">Element that will used as the parent for
		/// the defined element</param>
		/// <returns>A UIElement derived class</returns>
		protected internal override UIElement CreateUIElement(UIElement previousElement, UIElement parentElement)
		{
			UIElement elem = base.CreateUIElement( previousElement, parentElement );

			EditorButtonUIElement buttUIElem = elem as EditorButtonUIElement;

			if ( null != buttUIElem )
			{
				// The element is always a toggle. ThreeState repeats the IsThreeState test because
				// the base element does not know the display style.
				buttUIElem.ButtonType = UIElementButtonType.Toggle;
				buttUIElem.ThreeState = ( StateButtonDisplayStyle.CheckBoxTriState == this.displayStyle ||
					StateButtonDisplayStyle.StateButtonTriState == this.displayStyle );
			}

			return elem;
		}

		#endregion //CreateUIElement

        #region CalculatePreferredSize

        /// <summary>
		/// Calculates the preferred size of the EditorButton.
		/// </summary>
		protected override Size CalculatePreferredSize(EditorButtonInfo buttonInfo)
		{
			Size size = base.CalculatePreferredSize(buttonInfo);

			// Buttons in the state button styles draw as toggled push buttons with no glyph, so
			// only check box and radio styles need the extra width.
			if (!this.IsStateButtonStyle)
			{
				GlyphType glyph = this.IsRadioButtonStyle ? GlyphType.OptionSet : GlyphType.CheckOff;

                IUltraControlElement ultraControlElement = buttonInfo.Control as IUltraControlElement;
                ControlUIElementBase mainUIElem = null != ultraControlElement ? ultraControlElement.MainUIElement : null;
                Size buttGlyphSize = UIElementDrawParams.GetGlyphSize( glyph, buttonInfo.Owner, buttonInfo.OwnerContext, mainUIElem );

				// This value is added to the glyph width as padding. With a scroll bar width of 17
				// it is 4, so a 13-pixel glyph gives a minimum width of 17.
				int estButtonWidth = SystemInformation.VerticalScrollBarWidth - 13;


				if (this.HasText || this.HasImage)
				{
					// With text or an image, the glyph is drawn beside the content, so its width
					// plus one pixel of spacing is added to the size from the base calculation.
					size.Width += buttGlyphSize.Width + 1;						
				}
				else
				{
					size.Width = Math.Max( size.Width, buttGlyphSize.Width + estButtonWidth );
				}

				// Don't let the width be any smaller than the size of the glyph.
				//
				size.Width  = Math.Max( size.Width, buttGlyphSize.Width + estButtonWidth );
			}

			return size;
		}

		#endregion CalculatePreferredSize

		#region InitCheckState

		/// <summary>
		/// Initializes the state of the button
		/// </summary>
		/// <param name="newState">The new check state for the editor.</param>
		public void InitCheckState(CheckState newState)
		{
			// The public overload skips the equality check and the Before and After events, so it
			// always stores the state and sends a property-change notification.
			if ( !Enum.IsDefined( typeof(CheckState), newState ) )
				throw new InvalidEnumArgumentException( "newState", (int)newState, typeof(CheckState) );

			this.checkState = newState;

			this.NotifyPropChange( EditorButtonPropertyId.CheckState );
		}
		/// <summary>
		/// Initializes the state of the button
		/// </summary>
		/// <param name="newState">The new check state for the editor.</param>
		/// <param name="editorElement">The EmbeddableUIElementBase of the editor</param>
		internal void InitCheckState(CheckState newState, EmbeddableUIElementBase editorElement)
		{
			// When the state does not change, no events are raised and no notification is sent.
			if ( newState == this.checkState )
				return;

			BeforeCheckStateChangedEventArgs ea = new BeforeCheckStateChangedEventArgs(this, newState, editorElement == null ? null : editorElement.Owner, editorElement == null ? null : editorElement.OwnerContext );
			this.OnBeforeCheckStateChanged( ea );

			if ( ea.Cancel )
				return;

			// The state applied is the one left in the event arguments, so a
			// BeforeCheckStateChanged handler can replace the requested value as well as cancel
			// it.
			this.InitCheckState( ea.NewCheckState );

			EditorButtonEventArgs eaArgs = new EditorButtonEventArgs(this, editorElement == null ? null : editorElement.Owner, editorElement == null ? null : editorElement.OwnerContext);
			// AfterCheckStateChanged fires only after the new state has been stored and its change
			// notification sent. A canceled change raises neither.
			this.OnAfterCheckStateChanged( eaArgs );
		}

		#endregion InitCheckState

		#region DoDefaultAction

		/// <summary>
		/// Invoked when the button element is triggered via the <see cref="AccessibleObject.DoDefaultAction">AccessibleObject.DoDefaultAction</see>.
		/// </summary>
		/// <param name="buttonAccessibleObject">The AccessibleObject for the button.</param>
		protected override void DoDefaultAction(AccessibleObject buttonAccessibleObject)
		{
			EditorButtonBaseAccessibleObject accObj = AccessibleObjectWrapper.FromAccessibleObject( buttonAccessibleObject ) as EditorButtonBaseAccessibleObject;
			if ( accObj == null )
				return;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = accObj.InternalParent;
			if ( parent == null )
				return;

			// Toggling happens only when edit mode can be entered, so a read-only or refusing
			// owner leaves the state unchanged.
			if ( false == parent.EnterEditMode() )
				return;

			switch ( this.DisplayStyle )
			{
				case StateButtonDisplayStyle.CheckBoxTriState:
				case StateButtonDisplayStyle.StateButtonTriState:
				{
					this.CheckState = ToggleEditorBase.CalculateNextState( this.CheckState, true );
					break;
				}
				case StateButtonDisplayStyle.CheckBox:
				case StateButtonDisplayStyle.RadioButton:
				case StateButtonDisplayStyle.StateButton:
				{
					this.Checked = ! this.Checked;
					break;
				}
			} //switch
		}
		#endregion //DoDefaultAction

		#region OnInitializeCheckState

		/// <summary>
		/// Called when the CheckState is requested and is uninitialized.
		/// </summary>
		/// <param name="e">event arguments for the InitializeCheckState event.</param>
		protected virtual void OnInitializeCheckState( InitializeCheckStateEventArgs e )
		{
			if ( null != this.initializeDelegate )
				this.initializeDelegate( this, e );
		}
		#endregion OnInitializeCheckState

		#region InvokeInitializeCheckState

		internal void InvokeInitializeCheckState( InitializeCheckStateEventArgs e )
		{
			this.OnInitializeCheckState( e );
		}
		#endregion //InvokeInitializeCheckState
		#endregion
		#endregion Methods

		#region Events
		/// <summary>
		/// Occurs when the <see cref="CheckState">CheckState</see> is initialized.
		/// </summary>
		public event InitializeCheckStateEventHandler InitializeCheckState
		{
			add    { if ( null == this.initializeDelegate ) this.initializeDelegate = value; else this.initializeDelegate += value; }
			remove { if ( null != this.initializeDelegate ) this.initializeDelegate -= value; }
		} 

		/// <summary>
		/// Occurs after the <see cref="CheckState">CheckState</see> has been changed.
		/// </summary>
		public event EditorButtonEventHandler AfterCheckStateChanged
		{
			add    { if ( null == this.afterCheckStateChanged ) this.afterCheckStateChanged = value; else this.afterCheckStateChanged += value; }
			remove { if ( null != this.afterCheckStateChanged ) this.afterCheckStateChanged -= value; }
		} 

		/// <summary>
		/// Occurs before the current check state is changed.
		/// </summary>
		public event BeforeCheckStateChangedEventHandler BeforeCheckStateChanged
		{
			add    { if ( null == this.beforeCheckStateChanged ) this.beforeCheckStateChanged = value; else this.beforeCheckStateChanged += value; }
			remove { if ( null != this.beforeCheckStateChanged ) this.beforeCheckStateChanged -= value; }
		} 

		#region OnAfterCheckStateChanged
		/// <summary>
		/// Occurs after the current check state has been changed.
		/// </summary>
		/// <param name="e">Event arguments for the AfterCheckStateChanged event.</param>
		protected internal virtual void OnAfterCheckStateChanged(EditorButtonEventArgs e)
		{
			if ( null != this.afterCheckStateChanged )
				this.afterCheckStateChanged( this, e );
		}
		#endregion OnAfterCheckStateChanged

		#region OnBeforeCheckStateChanged
		/// <summary>
		/// Occurs before the current check state is changed.
		/// </summary>
		/// <param name="e">Event arguments for the BeforeCheckStateChanged event.</param>
		protected internal virtual void OnBeforeCheckStateChanged(BeforeCheckStateChangedEventArgs e)
		{
			if ( null != this.beforeCheckStateChanged )
				this.beforeCheckStateChanged( this, e );
		}
		#endregion OnBeforeCheckStateChanged
		#endregion Events
	}
}
