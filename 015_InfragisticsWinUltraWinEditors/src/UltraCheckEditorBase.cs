using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A base class for <see cref="UltraRadioButton"/> and <see cref="UltraCheckEditor"/>.
	/// </summary>
	/// <remarks>
	/// <b>UltraCheckEditorBase</b> is the base class that provides the basic functionality share by derived classes,
	/// <see cref="UltraRadioButton"/> and <see cref="UltraCheckEditor"/>.  You should use the derived classes
	/// instead of this class.
	/// </remarks>
	[ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCheckEditor.png")]
	[UltraLicense("UltraCheckEditor")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultProperty("Checked")]
    [Designer("Infragistics.Win.UltraWinEditors.UltraCheckEditorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[DefaultEvent("CheckedChanged")]
    [LocalizedDescription("LD_UltraCheckEditor")]
    [DefaultBindingProperty("CheckedValue")]

	public abstract class UltraToggleEditorBase : UltraControlBase,
        IProvidesEmbeddableEditor, IUltraLicensedComponent, ISupportInitialize        
	{

		private UltraToggleEditorUIAutomationStub ultraCheckEditorUIAutomationStub;
		
		private UltraLicense license = null;

        // Defaults
		private static readonly bool defaultUseMnemonics  = false;
		private const CheckState defaultCheckState = CheckState.Unchecked;  
		internal const bool defaultChecked = false;
        private static readonly int defaultControlWidth = 120;
        private static readonly int defaultControlHeight = 20;

		private const ContentAlignment defaultCheckAlign = ContentAlignment.MiddleLeft;
		private const EditCheckStyle defaultStyle = EditCheckStyle.CheckBox;

		private const int DefaultElementPadding = 2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

		// Event keys
		private static readonly object EVENT_BEFORECHECKSTATECHANGED = new object();
		private static readonly object EVENT_AFTERCHECKSTATECHANGED = new object();
		private static readonly object EVENT_VALIDATECHECKSTATE = new object();
		private static readonly object EVENT_CHECKEDCHANGED = new object();
		private static readonly object EVENT_CHECKEDVALUECHANGED = new object();
		private static readonly object EVENT_CHECKSTATECHANGED = new object();

		// Private variables:

		// The checkbox/radiobutton editor
		private ToggleEditorBase toggleEditor = null;
		private ToggleEditorBase providedEditor = null;
		private Color transparentColor = Color.Transparent;
        private bool useMnemonics = defaultUseMnemonics;
        
        private SubObjectPropChangeEventHandler  subObjectPropChangeHandler = null;
		private Object checkedValue = defaultChecked;  

		private AppearanceHolder appearanceHolder=null;

		internal  UltraToggleControlUIElementBase mainElement;

		private UltraToggleEditorOwnerInfoBase ownerInfo = null;
		private Infragistics.Win.EmbeddableMouseDownEventHandler editorMouseDownEventHandler =  null; 
		//
		internal abstract Infragistics.Win.GlyphInfoBase GlyphInfoResolved{get;}

        private bool lastCheckedValue = false;  //Used to fire off the indeterminate state event because the check state doesn't change.

		private Color backColorInternal = Color.Empty;
        private UIElementButtonStyle    buttonStyle = UIElementButtonStyle.Default;        

		private CheckState checkState;
		private bool isEnteringEditMode;
		private GlyphStyle glyphStyle;
		private GlyphInfoBase glyphInfo;

        private Size nonAutoSize = Size.Empty;
        private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
        
		/// <summary>
		/// Initializes a new instance of the control.
		/// </summary>
		public UltraToggleEditorBase()
		{
			try
			{
				// A missing license file is ignored, leaving license null and not failing
				// construction.
				this.license = LicenseManager.Validate(this.GetType(), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}

			// allow a transparent BackColor since
			// we render the background ourselves
			//
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );			

			InitializeComponent();
		}

		internal abstract UltraToggleEditorOwnerInfoBase CreateEditorOwner();

		internal abstract ToggleEditorBase CreateEditor();

		internal void HookIntoEditorMouseEvents(EmbeddableUIElementBase element)
		{
			element.MouseDown += this.EditorMouseDownEventHandler;
		}

		private Infragistics.Win.EmbeddableMouseDownEventHandler EditorMouseDownEventHandler
		{
			get
			{
				if (this.editorMouseDownEventHandler == null)
					this.editorMouseDownEventHandler = new Infragistics.Win.EmbeddableMouseDownEventHandler(this.Editor_MouseDown);
				return this.editorMouseDownEventHandler;
			}
		}

		private void Editor_MouseDown(object sender, EmbeddableMouseDownEventArgs e)
		{
			// Mouse-downs on the embedded element are marked as eaten, so the editor does not
			// process the message itself; the control handles input.
			e.EatMessage = true;
		}
        
		/// <summary>
		/// Clean up any resources being used.
		/// <param name="disposing">Releases all control resources</param>
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{

				if(components != null)
					components.Dispose();

			}

			// Handlers are removed before disposing, so no callback reaches this control through
			// the editor afterwards.
			if (this.toggleEditor != null)
			{
				this.toggleEditor.BeforeCheckStateChanged -= new ToggleEditorBase.BeforeCheckStateChangedHandler(this.CheckEditor_BeforeCheckChanged);
				this.toggleEditor.AfterCheckStateChanged -= new ToggleEditorBase.AfterCheckStateChangedHandler(this.CheckEditor_AfterCheckChanged);
				this.toggleEditor.ValidateCheckState -= new ToggleEditorBase.ValidateCheckStateHandler(this.CheckEditor_ValidateCheckState);
				this.toggleEditor.BeforeEnterEditMode -= new CancelEventHandler(this.CheckEditor_BeforeEnterEditMode);
				this.toggleEditor.AfterEnterEditMode -= new EventHandler(this.CheckEditor_AfterEnterEditMode);
				this.toggleEditor.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.CheckEditor_OnSubObjectPropChange);
				this.toggleEditor.ValueChanged -= new EventHandler(this.ToggleEditor_ValueChanged);
				this.toggleEditor.Dispose();
				this.toggleEditor = null;
			}

			if (this.providedEditor != null)
			{
				this.providedEditor.Dispose();
				this.providedEditor = null;
			}
			if (this.mainElement != null)
			{
				this.mainElement.Dispose();
				this.mainElement =  null;
			}
			base.Dispose( disposing );
		}

		#region UIAutomation

		#region CreateUIAutomationProvider

		/// <summary>
		/// Returns a component that will provide UIAutomation information for the current radio group
		/// </summary>
		/// <param name="context">Must be the actual radio button - indicates which UIAutomation stub to return.</param>
		protected override IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{
			// Only a request for this control itself gets the toggle stub. The stub is created
			// once and reused so automation clients see a stable provider.
			if (context == this)
			{
				if (this.ultraCheckEditorUIAutomationStub == null)
				{
					this.ultraCheckEditorUIAutomationStub = new UltraToggleEditorUIAutomationStub(this, this.toggleEditor, this.ownerInfo);
				}
				return this.ultraCheckEditorUIAutomationStub.Provider;
			}

			return base.CreateUIAutomationProvider(context);
		}

		#endregion //CreateUIAutomationProvider

		#region UltraToggleEditorUIAutomationStub class
        
        internal class UltraToggleEditorUIAutomationStub : EditorControlUIAProviderStub
        {

            #region Constructor

            internal UltraToggleEditorUIAutomationStub(UltraToggleEditorBase ultraCheckEditor, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner)
                : base(ultraCheckEditor, editor, editorOwner)
            {
            }

            #endregion //Constructor

            #region UltraToggleEditorBase

            internal UltraToggleEditorBase UltraToggleEditorBase
            {
                get
                {
                    return this.UltraControl as UltraToggleEditorBase;
                }
            }

            #endregion //UltraToggleEditorBase

        }

        #endregion //UltraToggleEditorUIAutomationStub class
        #region UIAGetPreviousCheckState

        /// <summary>
        /// This guesses the state before the last toggle so UI Automation can report old and new
        /// values. Checked and Unchecked swap. Indeterminate falls through to the Unchecked
        /// default, because DoCheck never leaves the control Indeterminate.
        /// </summary>
        internal virtual CheckState UIAGetPreviousCheckState()
        {
            CheckState preCheckState = CheckState.Unchecked;

            switch (this.CheckState)
            {
                case CheckState.Unchecked:
                    preCheckState = CheckState.Checked;
                    break;
                case CheckState.Checked:
                    preCheckState = CheckState.Unchecked;
                    break;
            }
            return preCheckState;
        }

        #endregion UIAGetPreviousCheckState
		#region AccessibleObject

		/// <summary>
		/// A control accessible object used by the .Net framework.
		/// </summary>
        protected class UltraToggleEditorAccessibleObject : Control.ControlAccessibleObject
        {
            private System.Windows.Forms.AccessibleObject editor;

            /// <summary>
			/// Constructor metyhod
			/// </summary>
			/// <param name="ownerControl">UltraCheckBox control</param>
			public UltraToggleEditorAccessibleObject(UltraToggleEditorBase ownerControl)
                : base(ownerControl)
			{
			}

            /// <summary>
            /// Returns the specified child object
            /// </summary>
            /// <param name="index">Index of the child.</param>
            /// <returns>AccessibleObject for the requested child.</returns>
            public override AccessibleObject GetChild(int index)
            {
                if (index == 0)
                {
                    if (this.editor == null)
                        this.editor = ((UltraToggleEditorBase)this.Owner).ToggleEditor.CreateAccessibilityInstance(this, ((UltraToggleEditorBase)this.Owner).OwnerInfo, (UltraToggleEditorBase)this.Owner);

                    return this.editor;
                }
                return base.GetChild(index);
            }

            /// <summary>
            /// Returns the number of children.
            /// </summary>
            /// <returns>Number of children.</returns>
            public override int GetChildCount() { return 1; }

			/// <summary>
			/// Returns the AccessibleObject representing the currently focused element.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				return this.GetChild(0).GetFocused();
			}

			/// <summary>
			/// Gets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					// If no accessible name was set explicitly, the editor child's name, which
					// comes from the text, is used.
					if (name == null)
						name = this.GetChild(0).Name;

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets the current state of the UltraCheckBox.
			/// </summary>
            public override AccessibleStates State
			{
                get
				{
					AccessibleStates state = base.State;
					CheckState checkState = ((UltraToggleEditorBase)this.Owner).CheckState;

					// Indeterminate is reported as Mixed, because MSAA has no separate
					// indeterminate flag.
					if (checkState == CheckState.Checked)
						state |= AccessibleStates.Checked;
					else if (checkState == CheckState.Indeterminate)
                        state |= AccessibleStates.Mixed;

					return state;
				}
			}
		}

		#endregion //AccessibleObject

		#endregion //UIAutomation

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#region Base Overrides

		/// <summary>
		/// Gives the focus to the toggle editor.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnGotFocus(EventArgs e)
		{
			// Focus is passed into the toggle editor before the base event runs, so handlers see
			// the editor focused.
			this.ToggleEditor.Focus();
			base.OnGotFocus(e);
		}

		// Returns true for keys that should be fired to the control, false
		// if keys should be swallowed by the IME.
		//
		protected override bool IsInputChar(char charCode)
		{
			// With Alt held the character is not treated as input, so mnemonics can be processed
			// instead.
			if ((ModifierKeys & Keys.Alt) == Keys.Alt )
			{
				return false;
			}

			return true;		   			
	

		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e); 
			if (this.UIElement != null)
				this.UIElement.DirtyChildElements();
		}
		
		/// <summary>
		/// Causes the control to paint its background.
		/// </summary>
		/// <param name="pe">A <see cref="PaintEventArgs"/> that contains information
		/// about the control to paint.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="ch">Character to process.</param>
		/// <returns>True if the character was processed as a mnemonic by the control; otherwise, false.</returns>
        [UIPermissionAttribute(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows),
        UIPermissionAttribute(SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char ch) 
		{
			if (this.UseMnemonics && IsMnemonic(ch, this.Text))
			{
				// The toggle happens only if focus was actually taken. If Focus fails, the
				// mnemonic is reported as not handled.
				if (this.Focus())
				{
					// Toggle the check state when the mnemonic is pressed.
					this.DoCheck();
					return true;
				}
				return false;
			}
			return base.ProcessMnemonic(ch); 
		}

		/// <summary>
		/// Gets or sets the back color.
		/// </summary>
        public override Color BackColor
		{
			set
			{
				base.BackColor = value;
				// BackColorInternal holds the user's value, while base.BackColor gets the resolved
				// colour in SyncBackColor. This can overwrite the value just set.
				this.BackColorInternal = value;
			}
			get
			{
                return base.BackColor;
            }
		}        

		/// <summary>
		/// Create the control.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.SyncBackColor();
		}

		/// <summary>
		/// The UI cues have changed. 
		/// </summary>
		/// <param name="e">Provides information about the <see cref="OnChangeUICues"/> event.</param>
		protected override void OnChangeUICues(UICuesEventArgs e)
		{
			base.OnChangeUICues(e);

			if (e.ChangeKeyboard && this.ControlUIElement != null)
			{
				this.ControlUIElement.DirtyChildElements(true);
			}
		}
		#endregion Base Overrides

		#region Properties

		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get
			{
				if ( this.ownerInfo == null )
					this.ownerInfo = this.CreateEditorOwner();

				return this.ownerInfo;
			}
		}
        
		/// <summary>
		/// The object that will be used to determine how data will be edited and managed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public EmbeddableEditorBase Editor
		{
			// The public Editor is a clone bound to OwnerInfo and is kept apart from the internal
			// ToggleEditor. Settings made on ToggleEditor reach it only through
			// SynchronizeEditorProperties.
			get
			{
				if (this.providedEditor == null)
					this.providedEditor = this.ToggleEditor.Clone(this.OwnerInfo) as ToggleEditorBase;

				return this.providedEditor;
			}
		}

        internal bool IsDesignMode
        {
            get { return this.DesignMode; }
        }
        
        //ToggleEditorBase
		internal ToggleEditorBase ToggleEditor
		{
			get
			{
				// The editor is created lazily, and all of its events are hooked once here.
				// Dispose unhooks the same set, so any handler added here must also be removed
				// there.
				if (this.toggleEditor == null)
				{
					// The embeddable checked editor
					// 
					this.toggleEditor = this.CreateEditor();

					this.toggleEditor.BeforeCheckStateChanged += new ToggleEditorBase.BeforeCheckStateChangedHandler(this.CheckEditor_BeforeCheckChanged);
					this.toggleEditor.AfterCheckStateChanged += new ToggleEditorBase.AfterCheckStateChangedHandler(this.CheckEditor_AfterCheckChanged);
					this.toggleEditor.ValidateCheckState += new ToggleEditorBase.ValidateCheckStateHandler(this.CheckEditor_ValidateCheckState);
					this.toggleEditor.BeforeEnterEditMode += new CancelEventHandler(this.CheckEditor_BeforeEnterEditMode);
					this.toggleEditor.AfterEnterEditMode += new EventHandler(this.CheckEditor_AfterEnterEditMode);
					this.toggleEditor.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.CheckEditor_OnSubObjectPropChange);
					this.toggleEditor.ValueChanged += new EventHandler(this.ToggleEditor_ValueChanged);
				}

				return this.toggleEditor;
			}
		}

        private void ToggleEditor_ValueChanged(object sender, EventArgs e)
        {
			this.SynchronizeRadioButtons( false );
        }

		/// <summary>
		/// Specifies the null color of the editor image.  That is, the image area that is transparent.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ImageTransparentColor</b> property is used to determine which color in the image, if any, 
		/// should appear transparent.</p> 
		/// <p class="body">The default value of this property is <see cref="Color.Transparent"/>.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			set
			{
				if (value != this.transparentColor)
				{
					transparentColor = value;
                    this.ControlUIElement.DirtyChildElements(true);
					StyleUtils.DirtyCachedPropertyVals( this );
					this.NotifyPropChange(PropertyID.ImageTransparentColor);
				}
			}
			get 
			{
				return transparentColor;
			}
		}

		
		/// <summary>
		/// Returns the resolved ImageTransparentColor.
		/// </summary>
		internal Color ImageTransparentColorResolved
		{
			get
			{
				object resolvedValueAsObject;
				// Use the cached property value since this may be called during painting
				// or UIElement processing where a style call is not allowed.
				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor,
					out resolvedValueAsObject ) )
					resolvedValueAsObject = StyleUtils.CachePropertyValue( this, 
						StyleUtils.CachedProperty.ImageTransparentColor, 
						this.ImageTransparentColor, Color.Transparent, Color.Transparent );

				return (Color)resolvedValueAsObject;
			}
		}
		
		/// <summary>
		/// Determines if the keyboard should be hidden or not
		/// </summary>
		internal bool ShouldShowKeyboardCues
		{
			get
			{
				return this.ShowKeyboardCues;
			}
		}

	
			/// <summary>
		/// Gets or sets the text associated with this 
		/// control.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.ToggleEditor.Text;
			}
			set
			{
				// When the text is unchanged, nothing is done. Otherwise the clone is synced, the
				// size is refitted, and UI Automation is told of the name change using the old
				// text.
				if (this.ToggleEditor.Text == value)
					return;
                string oldText = this.ToggleEditor.Text;
				this.ToggleEditor.Text = value;

				this.SynchronizeEditorProperties();

                this.UpdateSize();

                this.ControlUIElement.DirtyChildElements(true);

                this.OnTextChanged(EventArgs.Empty);

                if (this.ultraCheckEditorUIAutomationStub != null)
                {
                    this.RaiseUIAutomationPropertyChangedEvent(AutomationPropertyIds.Name, oldText, value, this.ultraCheckEditorUIAutomationStub.Provider);
                }
			}
		}

		/// <summary>
		/// Returns or sets the check state of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckState")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public CheckState CheckState
		{
			get
			{
				// Outside of edit mode (or while entering it) the stored state is the current one.
				if (!this.ToggleEditor.IsInEditMode || this.IsEnteringEditMode)
					return this.checkState;

				return this.ToggleEditor.CheckState;
			}
			set
			{
				if (this.CheckState == value)
					return;

				if (!Enum.IsDefined(typeof(CheckState), value))
				{
					throw new InvalidEnumArgumentException("CheckState", (int)value, typeof(CheckState));
				}

				// In edit mode the editor owns the state and raises its own Before/After events,
				// which are forwarded through the CheckEditor_ handlers. Outside edit mode this
				// setter raises them itself.
				if (this.ToggleEditor.IsInEditMode)
				{
					this.ToggleEditor.CheckState = value;
				}
				else
				{
					CancelEventArgs args = new CancelEventArgs(false);

					// This is always true here because the early return above already filtered
					// equal values. It is kept as a guard around raising BeforeCheckStateChanged.
					if (value != this.checkState)
					{
						ToggleEditorBase.BeforeCheckStateChangedHandler handler = (ToggleEditorBase.BeforeCheckStateChangedHandler)this.Events[EVENT_BEFORECHECKSTATECHANGED];

						if (handler != null)
							handler(this, args);
					}

					if (!args.Cancel)
					{
						this.checkState = value;
						this.AfterCheckChangedHelper(value, new EventArgs());
					}
				}

				this.ControlUIElement.DirtyChildElements(true);
				this.NotifyPropChange(PropertyID.CheckState);
			}
		}

		/// <summary>
		/// Returns or sets whether the control is checked.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_Checked")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Checked
		{
			get
			{
				// This reads the same source as the CheckState getter but ignores
				// IsEnteringEditMode. During entry the two getters can therefore disagree.
				CheckState state = this.ToggleEditor.IsInEditMode ? this.ToggleEditor.CheckState : this.checkState;

				return state != CheckState.Unchecked;
			}
			set
			{
				if (this.Checked == value)
					return;

				if (value)
					this.CheckState = CheckState.Checked;
				else
					this.CheckState = CheckState.Unchecked;

				this.ControlUIElement.DirtyChildElements(true);
				this.NotifyPropChange(PropertyID.Checked);
			}
		}

		/// <summary>
		/// Returns or sets the checked value of the control as a bool, a <see cref="CheckState"/> or DBNull.
		/// </summary>
		[Bindable(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object CheckedValue
		{
			get
			{
				return this.ToggleEditor.GetDataFilteredDestinationValue(this.checkedValue, ConversionDirection.EditorToOwner, this.OwnerInfo, this);
			}
			set
			{
				// The incoming value is run through the data filter before any check, so the type
				// test below sees the filtered value, not the caller's raw value.
				value = this.ToggleEditor.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, this.OwnerInfo, this);

				// This is a reference comparison on object. A boxed bool equal in value to the
				// stored one is still a different reference and passes through.
				if (value == this.checkedValue)
					return;

				if (!(value is bool) && value != DBNull.Value && value != null && !(value is CheckState))
					throw new Exception(Infragistics.Shared.SR.GetString("LER_Exception_UltraCheckEditor_Invalid_CheckedValue"));

				object newValue = value == null ? DBNull.Value : value;

				CheckState newCheckState;
				if (value is CheckState)
					newCheckState = (CheckState)value;
				else if (newValue is bool)
					newCheckState = (bool)newValue ? CheckState.Checked : CheckState.Unchecked;
				else
					newCheckState = CheckState.Indeterminate;

				this.CheckState = newCheckState;

				// Only store the value if the check state change was not cancelled.
				if (this.CheckState == newCheckState)
				{
					this.checkedValue = newValue;
					this.NotifyPropChange(PropertyID.CheckedValue);

					if (this.UIElement != null)
						this.UIElement.DirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Returns or sets the alignment of the check glyph.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckAlign")]
		[LocalizedCategory("LC_Behavior")]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ContentAlignment CheckAlign
		{
			get
			{
				return this.ToggleEditor.CheckAlign;
			}
			set
			{
				if (this.CheckAlign == value)
					return;

				if (!Enum.IsDefined(typeof(ContentAlignment), value))
				{
					throw new InvalidEnumArgumentException("CheckAlign", (int)value, typeof(ContentAlignment));
				}

				this.ToggleEditor.CheckAlign = value;
				this.SynchronizeEditorProperties();
				this.UpdateSize();
				this.ControlUIElement.DirtyChildElements(true);
				this.NotifyPropChange(PropertyID.CheckAlign);
			}
		}

		/// <summary>
		/// Returns or sets the style of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public EditCheckStyle Style
		{
			get
			{
				return this.ToggleEditor.Style;
			}
			set
			{
				if (this.Style == value)
					return;

				if (!Enum.IsDefined(typeof(EditCheckStyle), value))
				{
					throw new InvalidEnumArgumentException("Style", (int)value, typeof(EditCheckStyle));
				}

				this.ToggleEditor.Style = value;
				this.SynchronizeEditorProperties();
				this.UpdateSize();
				this.ControlUIElement.DirtyChildElements(true);
				this.NotifyPropChange(PropertyID.Style);
			}
		}
        
		#region Appearance Support

		/// <summary>
		/// Returns or sets the object that controls the appearance of the editor area.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> property is an instance of the <see cref="AppearanceBase"/> 
		/// class which provides access to all of the attributes that control the appearance of the control.</p>
		/// <p class="body">Note that if the control is using a ControlUIElement and that element is drawn with a 3D effect, the
		/// element will not display a solid backcolor, it will draw with the 3D effect. For  3D effect, specify a null value
		/// ("nothing in VB.Net") for the <b>ButtonAppearance</b> property of the <b>ControlUIElement</b>.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The holder is created lazily and hooked to the change handler once. Assigning
				// the same appearance again is skipped only when one already exists.
				if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance  = value;
                    this.SyncBackColor();					

					this.NotifyPropChange(CheckEditorPropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns True if an Appearance object has been allocated and assigned to the Appearance property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
                //  Check to see if the appearanceHolder has been assigned any appearances.  Do not
                //  resolve the appearance, as this will not indicate whether the state appearance
                //  was actually set..
				return    this.appearanceHolder != null	&& 
                          this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns True if the HotTrackingAppearance object has been set
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackingAppearance
		{
			get
			{
                return this.ToggleEditor.HasHotTrackingAppearance;
			}

		}

		/// <summary>
		/// Returns True if the CheckedAppearance object has been set
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCheckedAppearance
		{
			get
			{
                return this.ToggleEditor.HasCheckedAppearance;
			}
		}

		/// <summary>
		/// Gets/Sets an Appearance object used when the control is in a hot-tracked state.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>HotTrackingAppearance</b> provides access to all of the attributes that control the appearance of the control.</p>
		/// <p class="body">Note that if the control is using a ControlUIElement and that element is drawn with a 3D effect, the
		/// element will not display a solid backcolor, it will draw with the 3D effect. For  3D effect, specify a null value
		/// ("nothing in VB.Net") for the <b>ButtonAppearance</b> property of the <b>ControlUIElement</b>.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_HotTrackingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackingAppearance
		{
			get 
			{ 
				return this.ToggleEditor.HotTrackingAppearance; 
			}
			set 
			{ 
				// This skips a redundant set: the same appearance when one exists, or null when
				// none exists. That avoids creating or notifying needlessly.
				if (this.HasHotTrackingAppearance && this.HotTrackingAppearance == value ||
					false == this.HasHotTrackingAppearance && null == value)
					return;

				this.ToggleEditor.HotTrackingAppearance = value;

				this.NotifyPropChange(PropertyID.HotTrackingAppearance);
			}
		}

		/// <summary>
		/// Returns or sets an Appearance object used when the control is checked.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>CheckedAppearance</b> provides access to all of the attributes that control the appearance of the control.</p>
		/// <p class="body">Note that if the control is using a ControlUIElement and that element is drawn with a 3D effect, the
		/// element will not display a solid backcolor, it will draw with the 3D effect. For  3D effect, specify a null value
		/// ("nothing in VB.Net") for the <b>ButtonAppearance</b> property of the <b>ControlUIElement</b>.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CheckedAppearance 
		{
			get 
			{ 
				return this.ToggleEditor.CheckedAppearance; 
			}
			set 
			{ 
				if (this.HasCheckedAppearance && this.CheckedAppearance == value ||
					false == this.HasCheckedAppearance && null == value)
					return;

				this.ToggleEditor.CheckedAppearance = value;

				this.NotifyPropChange(PropertyID.CheckedAppearance);
			}
		}
		#endregion // Appearance Support

		/// <summary>
		/// Determines whether an ampersand (&amp;) in the text is interpreted as an accelerator character.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>UseMnemonics</b> property indicates whether the character that immediately follows an ampersand (&amp;) character in the text of the control should be treated as the access key or mnemonic of the control. If the <b>UseMnemonics</b> property is true, 
        /// the character that follows the ampersand should be designated as the "hot" key for the control.  When the result of this property is true, an ampersand (&amp;) in the text of the control will not be displayed and can be used with ProcessMnemonic to specify which character in the text is the mnemonic.</p> 
		/// <p class="body">The default value of this property is <b>False</b>.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_UseMnemonics")]
		[LocalizedCategory("LC_Behavior")]
		public bool UseMnemonics
		{
			get
			{
				return this.useMnemonics;
			}
			set 
			{
				if (value != this.useMnemonics)
				{
					this.useMnemonics = value;
					this.NotifyPropChange( PropertyID.UseMnemonics );

					if (this.UIElement != null)
						this.UIElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Resets the <see cref="UseMnemonics"/> property to its default value of <b>False</b>
		/// </summary>		    
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = UltraToggleEditorBase.defaultUseMnemonics;
		}

		/// <summary>
		/// Returns true if the property value does not match the logical default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeUseMnemonics()
		{
			return ( this.UseMnemonics != UltraToggleEditorBase.defaultUseMnemonics );
		}

		/// <summary>
		/// Determines the appearance of the button when the <see cref="Style"/> is set to <see cref="EditCheckStyle.Button"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ButtonStyle</b> property determines whether the button contains a 3D border or flat border.</p>
        /// <p class="body">If a <see cref="Infragistics.Win.AppStyling.UIRole"/> or <see cref="Infragistics.Win.AppStyling.StyleSetting"/> specifies a valid value which is different from the base one, it will take precedence over this property.</p>        
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue(UIElementButtonStyle.Default) ]
        public UIElementButtonStyle ButtonStyle
        {
            get 
            { 
                return this.buttonStyle; 
            }
            set 
            {
                if (this.buttonStyle != value)
                {                               
                    if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
                    {
                        throw new InvalidEnumArgumentException("ButtonStyle", (int)value, typeof(UIElementButtonStyle));
                    }

                    this.buttonStyle = value;

                    // Before the handle exists the element is not dirtied. Later creation picks up
                    // the new style.
                    if (this.IsHandleCreated)
					    this.UIElement.DirtyChildElements();

                    this.NotifyPropChange(PropertyID.ButtonStyle);
                }
            }
        }

        /// <summary>
        /// Returns the ButtonStyle value after style-defined settings have been factored in.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UIElementButtonStyle ButtonStyleResolved
        {
            get
            {
                return StyleUtils.GetResolvedButtonStyle(
                    this,
                    StyleUtils.GetMainRole(this),
                    this.buttonStyle,
                    UIElementButtonStyle.Button);
            }
        }

        /// <summary>
        /// Gets or sets the backcolor of the editor.  Just set the BackgroundColor here, the editor will take care of inheriting the color when appropriate.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(typeof(Color), "")]
        public Color BackColorInternal
        {
            get
            {
                return this.backColorInternal;
            }
            set
            {
                if (value != this.backColorInternal)
                {
                    this.backColorInternal = value;
                    this.SyncBackColor();                                    
                }
            }
        }

		#region ResolveAppearance Support

		/// <summary>
		/// (Overloaded) Resolves the appearance to use based on the active states.
		/// </summary>
		/// <param name="appearance">Appearance object to resolve</param>
		/// <param name="requestedProps">Flags for unresolved properties</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveAppearance(ref appearance, ref requestedProps, this.CheckState);
		}

		/// <summary>
		/// Resolves the appearance to use based on the active states.
		/// </summary>
		/// <param name="appearance">The appearance to resolve.</param>
		/// <param name="requestedProps">A bit wise enum that controls what properties are resolved.</param>
		/// <param name="checkState">Checked state of toggle editor</param>
		public virtual void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps , CheckState checkState)
		{
			// Merge the checked or indeterminate appearance when in the corresponding state.
			//
			if ( requestedProps != AppearancePropFlags.None && checkState == CheckState.Checked && 
				this.ToggleEditor.HasCheckedAppearance)
			{
				this.ToggleEditor.CheckedAppearance.MergeData(ref appearance, ref requestedProps);
			}
            else if (requestedProps != AppearancePropFlags.None && checkState == CheckState.Indeterminate &&
                this.ToggleEditor.HasIndeterminateAppearance)
            {
                this.ToggleEditor.IndeterminateAppearance.MergeData(ref appearance, ref requestedProps);
            }
			
	

			// get the order of resolution
			//
			AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this);

			// get the current role
			// 
			AppStyling.UIRole role = StyleUtils.GetMainRole( this );

			// check the role if it should be resolved before
			// 
			if ( orderInfo.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance , ref requestedProps, AppStyling.RoleState.Normal);
	
			// check the control's settings
			// 
			if ( requestedProps != AppearancePropFlags.None && this.HasAppearance && orderInfo.UseControlInfo)
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// check the role if it should be resolved after
			// 
			if ( orderInfo.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearance , ref requestedProps, AppStyling.RoleState.Normal);

            // Unless a style or appearance set a vertical alignment, text is centred vertically.
            // The flag is cleared so later resolvers do not override it.
            if ( ( (long)AppearancePropFlags.TextVAlign & (long)requestedProps ) > 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
            {
				appearance.TextVAlign = VAlign.Middle;

				requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
		}
		#endregion // ResolveAppearance Support
		#endregion //Properities

		#region Event handlers
        
		/// <summary>
		/// Returns the handler that is notified when a sub object of the control changes.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Used to notify the control that a subobject it contains has changed.
		/// </summary>
		/// <param name="propChangeInfo">Note: This event is NOT guaranteed to be fired on the main User Interface thread.<br></br></param>		
		protected void OnSubObjectPropChanged(PropChangeInfo propChangeInfo) 
		{

			if (this.Created)
			{
				CheckEditorPropertyIds val;

				// Only changes from this control's own root appearance are handled. Anything else
				// returns without notifying, and changes before the handle exists are ignored.
				if (this.HasAppearance       && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
				{
					val = CheckEditorPropertyIds.Appearance;
                    this.UpdateSize();
                    this.ControlUIElement.DirtyChildElements();
				} 
				else
					return;

				this.NotifyPropChange(val, propChangeInfo);
			}
		}
                

        internal virtual void SynchronizeEditorProperties()
        {
            // The clone is created on demand here if needed, then made to match alignment, style
            // and text of the internal editor.
            ToggleEditorBase ultraCheckEditor = this.Editor as ToggleEditorBase;
            if (ultraCheckEditor == null)
                return;

            ultraCheckEditor.CheckAlign = this.ToggleEditor.CheckAlign;
            ultraCheckEditor.Style = this.ToggleEditor.Style;
            ultraCheckEditor.Text = this.ToggleEditor.Text;
        }

		internal virtual void DoCheck()
		{
            // Unchecked and indeterminate become checked; checked becomes unchecked.
            // 
            switch ( this.CheckState )
            {
                case CheckState.Unchecked:
                    CheckState = CheckState.Checked;
                    break;
                case CheckState.Indeterminate:
                    CheckState = CheckState.Checked;
                    break;
                default:
                    CheckState = CheckState.Unchecked;
                    break;
            }
		}

		internal void OnAppStyleChanged()
		{
			this.SyncBackColor();
		}

		private void CheckEditor_OnSubObjectPropChange(PropChangeInfo propChangeInfo) 
		{
			if (this.IsHandleCreated)
				this.Invalidate();

			this.NotifyPropChange( propChangeInfo.PropId, propChangeInfo.Trigger );
		}

		void CheckEditor_BeforeCheckChanged(object sender, CancelEventArgs e)
		{
			// Fire off the public event.
			ToggleEditorBase.BeforeCheckStateChangedHandler handler = (ToggleEditorBase.BeforeCheckStateChangedHandler)this.Events[EVENT_BEFORECHECKSTATECHANGED];

			if (handler != null)
				handler(this, e);
		}

        // Shared by the editor's AfterCheckStateChanged handler and the CheckState property's setter.
        //
        private void AfterCheckChangedHelper( CheckState newVal, EventArgs e )
        {
            // In non-edit mode, we have to update our checkState variable manually.
            //
            this.checkState = newVal;

            // Fire off the public event.
			ToggleEditorBase.AfterCheckStateChangedHandler handler = (ToggleEditorBase.AfterCheckStateChangedHandler)this.Events[EVENT_AFTERCHECKSTATECHANGED];
    
			if (handler != null)
				handler(this, e);



			this.OnCheckStateChanged();

			// Fire off CheckedChanged event only if the checked value actually changed.
            if (this.lastCheckedValue != Checked)
            {
                this.OnCheckedChanged();
            }

			this.lastCheckedValue = Checked;
      
			// This derives checkedValue from the resolved state: Indeterminate becomes
			// DBNull.Value, Checked becomes true, Unchecked becomes false. CheckedValueChanged
			// then fires on every state change.
			CheckState currentCheckState = this.CheckState;

			if (currentCheckState == CheckState.Indeterminate)
				this.checkedValue = DBNull.Value;
			else
				this.checkedValue = (currentCheckState == CheckState.Checked) ? true : false;

			this.OnCheckedValueChanged();
		}

		private void CheckEditor_AfterCheckChanged(object sender, EventArgs e)
		{
            AfterCheckChangedHelper( this.ToggleEditor.CheckState, e );
		}

		internal void CheckEditor_ValidateCheckState(object sender, ValidateCheckStateEventArgs e)
		{
			// Fire off the public event.
			ToggleEditorBase.ValidateCheckStateHandler handler = (ToggleEditorBase.ValidateCheckStateHandler)this.Events[EVENT_VALIDATECHECKSTATE];
			if (handler != null)
				handler(this, e);
		}
		#endregion // Event handlers

		#region Events

		/// <summary>
		/// Occurs before the value of the check state is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_BeforeCheckStateChanged")]
		public event ToggleEditorBase.BeforeCheckStateChangedHandler BeforeCheckStateChanged
		{
			add { this.Events.AddHandler(EVENT_BEFORECHECKSTATECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFORECHECKSTATECHANGED, value); }
		}

		/// <summary>
		/// Occurs after the value of the check state is changed and before the control is redrawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="CheckedChanged"/> event is also fired when this event occurs.  This event, <see cref="CheckState"/> and <see cref="Checked"/> should not be confused.  <b>CheckState</b> can return three values. These three possible values are <i>CheckState.Checked</i>, <i>CheckState.Unchecked</i>, and <i>CheckState.Indeterminate</i>.</p> 
		/// <p class="body">These constants correspond to <b>True</b>, <b>False</b>, and <b>Neither True nor False</b>, respectively.  Thus, the indeterminate state is different than the Boolean state of the property <b>Checked</b>, which can have the values <b>True</b> or <b>False</b> only.</p>  
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged")]
		public event ToggleEditorBase.AfterCheckStateChangedHandler AfterCheckStateChanged
		{
			add { this.Events.AddHandler(EVENT_AFTERCHECKSTATECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERCHECKSTATECHANGED, value); }
		}

		/// <summary>
		/// Invoked to check the validity of the check state.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_ValidateCheckState")]
		public event ToggleEditorBase.ValidateCheckStateHandler ValidateCheckState
		{
			add { this.Events.AddHandler(EVENT_VALIDATECHECKSTATE, value); }
			remove { this.Events.RemoveHandler(EVENT_VALIDATECHECKSTATE, value); }
		}

		/// <summary>
		/// Occurs when the value of the <strong>Checked</strong> property changes.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>CheckedChanged</b> event is also fired when the <see cref="CheckStateChanged"/> event occurs.  <b>CheckStateChanged</b> event, <see cref="CheckState"/> and <see cref="Checked"/> should not be confused.  <b>CheckState</b> can return three values. These three possible values are <i>CheckState.Checked</i>, <i>CheckState.Unchecked</i>, and <i>CheckState.Indeterminate</i>.</p> 
		/// <p class="body">These constants correspond to <b>True</b>, <b>False</b>, <b>Neither True nor False</b>, respectively.  Thus, the indeterminate state is different than the Boolean state of the property <b>Checked</b>, which can have the values <b>True</b> or <b>False</b> only.</p> 
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_E_CheckedChanged")]
		public event System.EventHandler CheckedChanged
		{
			add { this.Events.AddHandler(EVENT_CHECKEDCHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_CHECKEDCHANGED, value); }
		}

        /// <summary>
        /// Occurs when the value of the <strong>CheckedValue</strong> property changes.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>CheckedValueChanged</b> event is also fired when the <see cref="CheckStateChanged"/> event occurs.  
        /// <b>CheckStateChanged</b> event, <see cref="CheckState"/> and <see cref="Checked"/> should not be confused.  
        /// <b>CheckState</b> can return three values. These three possible values are <i>CheckState.Checked</i>, 
        /// <i>CheckState.Unchecked</i>, and <i>CheckState.Indeterminate</i>.</p> 
        /// <p class="body">These constants correspond to <b>True</b>, <b>False</b>, <b>?</b>, respectively.  Thus, 
        /// the indeterminate state is different than the Boolean state of the property <b>Checked</b>, which can 
        /// have the values <b>True</b>, <b>False</b>, or <b>DBNull.Value</b>.</p> 
        /// </remarks>
        [LocalizedDescription("LD_UltraCheckEditor_E_CheckedValueChanged")]
        public event System.EventHandler CheckedValueChanged
        {
            add { this.Events.AddHandler(EVENT_CHECKEDVALUECHANGED, value); }
            remove { this.Events.RemoveHandler(EVENT_CHECKEDVALUECHANGED, value); }
        }

        /// <summary>
		/// Occurs when the value of the <strong>CheckState</strong> property changes.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="CheckedChanged"/> event is also fired when this event occurs.  This event, <see cref="CheckState"/> and <see cref="Checked"/> should not be confused.  <b>CheckState</b> can return three values. These three possible values are <i>CheckState.Checked</i>, <i>CheckState.Unchecked</i>, and <i>CheckState.Indeterminate</i>.</p> 
		/// <p class="body">These constants correspond to <b>True</b>, <b>False</b>, <b>Neither True nor False</b>, respectively.  Thus, the indeterminate state is different than the Boolean state of the property <b>Checked</b>, which can have the values <b>True</b> or <b>False</b> only.</p>  
		/// </remarks>
		[LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged")]
		public event System.EventHandler CheckStateChanged
		{
			add { this.Events.AddHandler(EVENT_CHECKSTATECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_CHECKSTATECHANGED, value); }
		}

		/// <summary>
		/// Fires the CheckStateChanged event for the derived class
		/// </summary>
		protected virtual void OnCheckStateChanged()
		{
            System.EventHandler handler = (System.EventHandler)this.Events[EVENT_CHECKSTATECHANGED];
			if (handler != null)
				handler(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// Fires the CheckedChanged event for the derived class
		/// </summary>
		protected virtual void OnCheckedChanged()
		{
            System.EventHandler handler = (System.EventHandler)this.Events[EVENT_CHECKEDCHANGED];
			if (handler != null)
				handler(this, System.EventArgs.Empty);
		}

        /// <summary>
        /// Fires the CheckedValueChanged event for the derived class
        /// </summary>
        protected virtual void OnCheckedValueChanged()
        {
            System.EventHandler handler = (System.EventHandler)this.Events[EVENT_CHECKEDVALUECHANGED];
            if (handler != null)
                handler(this, System.EventArgs.Empty);
        }

		#endregion // Events

		#region Miscellaneous

		// Necessary for indeterminate state.
		/// <summary>
		/// Returns True if the value of the check state property should be serialized at design time.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeCheckState()
		{
			// Unchecked is the default, so only Checked or Indeterminate are written. The
			// serialised CheckState is what preserves Indeterminate.
			return ( this.CheckState != CheckState.Unchecked );
		}
		
		/// <summary>
		/// Returns True if the value of the check align property should be serialized at design time.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeCheckAlign()
		{
			return ( this.CheckAlign !=  ContentAlignment.MiddleLeft );
		}

		/// <summary>
		/// Returns True if the value of the checked property should be serialized at design time.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeChecked()
		{
			// Only true is written. Checked is false for Unchecked only, so an Indeterminate
			// control also serialises Checked as true.
			return this.Checked;
		}
		
		/// <summary>
		/// Returns True if the value of the style property should be serialized at design time.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeStyle()
		{
			return ( this.Style !=  defaultStyle );
		}

		/// <summary>
		/// Returns True if the Appearance Object should be serialized at design time.		
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Returns True if the HotTrackingAppearance Object should be serialized at design time.		
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeHotTrackingAppearance()
		{
			return this.ToggleEditor.ShouldSerializeHotTrackingAppearance();
		}

		/// <summary>
		/// Returns True if the CheckedAppearance Object should be serialized at design time.		
		/// </summary>		
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeCheckedAppearance()
		{
			return this.ToggleEditor.ShouldSerializeCheckedAppearance();
		}
		
		/// <summary>
		/// Resets the value of the CheckState property to it's default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetCheckState()
		{
			this.CheckState = CheckState.Unchecked;
		}

		/// <summary>
		/// Resets the value of the CheckAlign property to it's default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetCheckAlign()
		{
			this.CheckAlign = defaultCheckAlign;
		}

		/// <summary>
		/// Indicates whether the ImageTransparentColor property should be persisted.
		/// </summary>
		/// <returns>True if the ImageTransparentColor property should be serialized.</returns>
		protected bool ShouldSerializeImageTransparentColor()
		{ return this.transparentColor != Color.Transparent; }

		/// <summary>
		/// Resets the ImageTransparentColor property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetImageTransparentColor()
		{ this.ImageTransparentColor = Color.Transparent; }

		/// <summary>
		/// Resets the value of the Checked property to it's default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetChecked()
		{
			this.Checked = defaultChecked;
		}

		/// <summary>
		/// Resets the value of the Style property to it's default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetStyle()
		{
			this.Style = defaultStyle;
		}

		// Need to be able to reset the appearance
		// since we're using a normal property
		// we can't just set the Appearance to null
		/// <summary>
		/// Resets the Appearance object value to it's default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(CheckEditorPropertyIds.Appearance);

				// Repaint the control to reflect the change
				//
				this.Invalidate();
			}
		}

		/// <summary>
		/// Resets the CheckedAppearance property value to it's default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
			{
				this.ToggleEditor.ResetCheckedAppearance();
				this.NotifyPropChange(PropertyID.CheckedAppearance);
			}
		}

		/// <summary>
		/// Resets the HotTrackingAppearance property value to it's default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetHotTrackingAppearance()
		{
			if ( this.HasHotTrackingAppearance )
			{
				this.ToggleEditor.ResetHotTrackingAppearance();
				this.NotifyPropChange(PropertyID.HotTrackingAppearance);
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Input-key handling is delegated to the editor so its keys reach OnKeyUp and the
			// owner.
			return this.ToggleEditor.IsInputKey(keyData);
		}
        
		/// <summary>
		/// A read-only property that displays the Infragistics, Inc. about dialog box.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>About</b> property for the UltraCheckEditor allows you to view the version of the control and copyright information for Infragistics, inc.</p> 
		/// 
		/// </remarks>
		[DesignOnly(true)]		
		[LocalizedDescription("LD_UltraCheckEditor_P_About")]
		[LocalizedCategory("LC_Design")]		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion //Miscellaneous

		#region Infragistics Licensing code
		
		#region IUltraLicensedComponent Members

		/// <summary>
		/// Returns a license for the Infragistics control, if one exists
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion

		#endregion //Infragistics Licensing code
		
		#region OnKeyUp
		
		/// <summary>
		/// Raises the KeyUp event and notifies the editor owner of input keys.
		/// </summary>		
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp(e);
			
			if (this.ToggleEditor.IsInputKey(e.KeyData))
				this.OwnerInfo.RaiseKeyUp(e);
		}
		#endregion // OnKeyUp
		
		#region Overrride ForeColor/Font properties to make them non-browsable

		/// <summary>
		/// Returns or sets the foreground color (typically the color of the text) of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>ForeColor</b> property of the <b>Appearance</b> object to specify the foreground color of the control.</p> 
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]		
		[ Browsable( false ) ]
		public override System.Drawing.Color ForeColor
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

		/// <summary>
		/// Returns or sets the font of the text displayed in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>FontData</b> property of the <b>Appearance</b> object to specify the font of the control.</p> 
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]		
		[ Browsable( false ) ]
		public override System.Drawing.Font Font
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
		
		/// <summary>
		/// Determines the background of the control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
		#endregion // Overrride ForeColor/Font properties to make them non-browsable

		#region DefaultSize

		protected override Size DefaultSize
		{
			get
			{
				return new Size(defaultControlWidth, defaultControlHeight);
			}
		}

		#endregion // DefaultSize

		/// <summary>
		/// Returns the UIElement of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement UIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

        #region DataFilter

        /// <summary>
        /// Specifies a transform filter object that enables transforming and formatting values before the set/get of data.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>DataFilter</b> allows data to be transformed before assigned to the editor control. 
        /// In addition, data can be transformed when it is set back to a data cell via the editor control.</p>
        /// </remarks>
        /// <seealso cref="IEditorDataFilter"/>
        /// <seealso cref="EditorWithTextDataFilter"/>
        /// <seealso cref="RegexFilter"/>
        /// <seealso cref="CurrencyFilter"/>
        /// <seealso cref="DateTimeDataFilter"/>
        /// <seealso cref="NumericDataFilter"/>
        /// <seealso cref="PercentFilter"/>
        [DefaultValue(null)]
        [LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
        public IEditorDataFilter DataFilter
        {
            get
            {
                IEditorDataFilter dataFilter = this.ToggleEditor.DataFilter;
                
                
				return dataFilter;
            }
            set
            {
                if (value == this.ToggleEditor.DataFilter)
                    return;

                // The filter is set on both the clone and the internal editor so that both convert
                // values the same way.
                this.Editor.DataFilter = value;

                this.ToggleEditor.DataFilter = value;

                this.NotifyPropChange(PropertyID.DataFilter);
            }
        }

        #endregion //DataFilter

		#region OnEditorAccessibleEventOccurred
		/// <summary>
		/// Invoked when the editor fires an AccessibleEvents event.
		/// </summary>
		/// <param name="eventId">The id of the raised event.</param>
        protected internal virtual void OnEditorAccessibleEventOccurred(AccessibleEvents eventId)
		{
			if ((!base.IsHandleCreated))
				return;

			// Only Reorder and ValueChange are forwarded. A value change also raises StateChange
			// and a UI Automation ToggleState change.
			if (AccessibleEvents.Reorder == eventId || 
				AccessibleEvents.ValueChange == eventId)
			{
				base.AccessibilityNotifyClients(eventId, -1);
				if(eventId == AccessibleEvents.ValueChange)
				{
					base.AccessibilityNotifyClients(AccessibleEvents.StateChange, -1);

                    // The old value comes from UIAGetPreviousCheckState. It is only a guess of the
                    // pre-toggle state, not a recorded value.
                    this.RaiseUIAutomationPropertyChangedEvent( AutomationPropertyIds.ToggleState, 
                        UIAutomation.Utilities.ConvertCheckStateToToggleState(this.UIAGetPreviousCheckState()), 
                        UIAutomation.Utilities.ConvertCheckStateToToggleState(this.CheckState),                        
                        null);
				}
			}
		}
		#endregion // OnEditorAccessibleEventOccurred

        #region IsEnteringEditMode

        internal bool IsEnteringEditMode
        {
            get
            {
                return this.isEnteringEditMode;
            }
        }

        private void CheckEditor_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            // The flag is set only if entry wasn't cancelled. It stays true until
            // AfterEnterEditMode, and the CheckState getter depends on it.
            this.isEnteringEditMode = !e.Cancel;
        }

        private void CheckEditor_AfterEnterEditMode(object sender, EventArgs e)
        {
            this.isEnteringEditMode = false;
        }

        #endregion // IsEnteringEditMode

        #region GlyphStyle

        /// <summary>
        /// Hidden property. Superseded by GlyphInfo property.
        /// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_P_GlyphStyle")]
        [LocalizedCategory("LC_Appearance")]
        [ EditorBrowsable( EditorBrowsableState.Never ), Browsable(false) ]
        [System.Obsolete("The GlyphStyle property has been replaced by the GlyphInfo property.")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public GlyphStyle GlyphStyle
        {
            get { return this.glyphStyle; }

            set
            {
                if (this.glyphStyle != value)
                {
                    this.glyphStyle = value;

                    StyleUtils.DirtyCachedPropertyVals(this);

                    this.ControlUIElement.DirtyChildElements(true);

                    this.NotifyPropChange(PropertyID.GlyphStyle);

                    // The obsolete style maps to GlyphInfo. None clears it, and the named styles
                    // assign the matching predefined glyph sets.
                    switch (this.glyphStyle)
                    {
                        case GlyphStyle.Default:
                            this.ResetGlyphInfo();
                            break;
                        case GlyphStyle.Standard:
                            this.GlyphInfo = UIElementDrawParams.StandardCheckBoxGlyphInfo;
                            break;
                        case GlyphStyle.Office2007:
                            this.GlyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if the value of the property should be serialized.
        /// </summary>
        protected bool ShouldSerializeGlyphStyle()
        {
            return this.glyphStyle != GlyphStyle.Default;
        }

        /// <summary>
        /// Resets the <see cref="GlyphStyle"/> property to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetGlyphStyle()
        {
            this.GlyphStyle = GlyphStyle.Default;
        }

        internal GlyphStyle GlyphStyleResolved
        {
            get
            {
                object resolvedValueAsObject;
                
                
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.GlyphStyle, out resolvedValueAsObject))
                    resolvedValueAsObject = StyleUtils.CachePropertyValue(this,
                        StyleUtils.CachedProperty.GlyphStyle,
                        this.GlyphStyle, GlyphStyle.Default, GlyphStyle.Default);

                return (GlyphStyle)resolvedValueAsObject;
            }
        }

        #endregion // GlyphStyle

        #region SyncBackColor
        private void SyncBackColor()
        {
	    	// The effective back colour merges the app-style role, resolution order, Appearance
	    	// and the user colour. It must be recomputed whenever any of these change.
	    	base.BackColor = Utilities.ResolveControlBackColor(
				StyleUtils.GetRole(this, StyleUtils.Role.UltraCheckEditor),
				StyleUtils.GetResolutionOrder(this),
				this.HasAppearance ? this.Appearance : null,
				this.BackColorInternal);
    	}
        #endregion //SyncBackColor

        #region GlyphInfo

        /// <summary>
        /// Specifies the GlyphInfo to be used by the editor.
        /// </summary>
        [Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.CheckBoxGlyphInfoUITypeEditor, Infragistics4.Win.SupportDialogs.v18.1, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_UltraCheckEditor_P_GlyphInfo")]
        [LocalizedCategory("LC_Appearance")]
        public virtual GlyphInfoBase GlyphInfo
        {
            get 
            { 
                return this.glyphInfo;
            }
            set
            {
                if (this.glyphInfo != value)
                {
                    this.glyphInfo = value;

                    StyleUtils.DirtyCachedPropertyVals(this);

                    this.UpdateSize();

                    this.ControlUIElement.DirtyChildElements(true);

                    this.NotifyPropChange(PropertyID.GlyphInfo);
                }
            }
        }

        /// <summary>
        /// Returns true if the value of the <see cref="GlyphInfo"/> property should be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeGlyphInfo()
        {
            return this.glyphInfo != null;
        }

        /// <summary>
        /// Resets the value of the <see cref="GlyphInfo"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGlyphInfo()
        {
            this.GlyphInfo = null;
        }

        #endregion // GlyphInfo

        #region PreferredSize/AutoSize Support

        /// <summary>
        /// Gets or sets whether the control sizes itself to fit its contents.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                if (value == this.AutoSize)
                    return;

                // Remember the size so it can be restored when AutoSize is turned off again.
                if (value)
                    this.nonAutoSize = this.Size;

                base.AutoSize = value;

                if (value)
                    this.UpdateSize();
                else if (this.nonAutoSize.Width >= 0 && this.nonAutoSize.Height >= 0)
                    this.Size = this.nonAutoSize;

                this.NotifyPropChange(PropertyID.AutoSize);
            }
        }

        /// <summary>
        /// Retrieves the size of a rectangular area into which a control can be fitted.
        /// </summary>
        /// <param name="proposedSize">The custom-sized area for a control.</param>
        /// <returns></returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!this.AutoSize)
                return base.GetPreferredSize(proposedSize);

            // Both sizes start at -1 instead of 0, so an empty control without image or text has a
            // slightly smaller width sum. The additions below are offsets from that base.
            int maxHeight = -1;
            int totalWidth = -1;
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.BorderColor | AppearancePropFlags.FontData;

            this.ResolveAppearance(ref appData, ref flags);
            Font font = this.Font;
            Font fontNew = appData.CreateFont(font);
            if (fontNew != null)
                font = fontNew;

            // check the image
            Image image = appData.GetImage(null);
            if (null != image)
            {
                // The 4 pixels are padding around the image. For example, a 16x16 image gives a
                // height of 20 and a width of -1 + 20 = 19.
                maxHeight = image.Height + 4;
                totalWidth += image.Width + 4;
            }

            // check the text width
            if (!string.IsNullOrEmpty(this.Text))
            {
                // The cached graphics must be released in the finally block. The created font is
                // also disposed there, but only when appearance produced a new one.
                Graphics g = this.OwnerInfo.GetCachedGraphics(this);

                try
                {
                    Size textSize = DrawUtility.MeasureString( g, this.Text, font, this.OwnerInfo, this ).ToSize( );

                    // The text adds its own 4-pixel padding. For example, a 16px image with 50x13
                    // text gives a width of 19 + 54 = 73 and a height of max(20, 17) = 20.
                    totalWidth += textSize.Width + 4;
                    maxHeight = Math.Max(maxHeight, textSize.Height + 4);
                }
                finally
                {
                    // The font from CreateFont is disposed here only when text was measured. With
                    // no text, fontNew is not disposed in this method.
                    if (fontNew != null)
                        fontNew.Dispose();

                    this.OwnerInfo.ReleaseCachedGraphics(g);
                }
            }

            Size gSize;			// Glyph size

            // Now figure out the "glyph" size 
            if(this.Style == EditCheckStyle.CheckBox )
            {
                gSize = UIElementDrawParams.GetGlyphSize(GlyphType.CheckBox, null);

                if (this.ControlUIElement != null)
                {
                    // An existing embeddable element can give a glyph size that depends on the
                    // element. Without it, the unscaled default glyph size is used.
                    EmbeddableUIElementBase embeddableUIElementBase = this.ControlUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

                    if (embeddableUIElementBase != null)
                        gSize = UIElementDrawParams.GetGlyphSize(GlyphType.CheckBox, embeddableUIElementBase);
                }

				switch( this.CheckAlign )
				{
					case ContentAlignment.TopLeft : case ContentAlignment.TopRight : 
                    case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleRight: 
                    case ContentAlignment.BottomLeft: case ContentAlignment.BottomRight: 
                        // Side alignments place the glyph next to the text. Width grows by the
                        // glyph plus a 2px gap, and height is the larger of glyph and content.
                        totalWidth += gSize.Width + 2;
						maxHeight = Math.Max(maxHeight, gSize.Height);
						break;
                    // Top and bottom centre stack the glyph above or below the content. Height
                    // grows instead, and width is the wider of the two.
                    case ContentAlignment.TopCenter : case ContentAlignment.BottomCenter: 					
						maxHeight += gSize.Height + 2;
						totalWidth = Math.Max( totalWidth, gSize.Width);
						break;
					case ContentAlignment.MiddleCenter : 
                        // MiddleCenter doubles the content height before adding the glyph, which
                        // reserves space on both sides of a centred glyph. For example, a 20px
                        // height becomes 40 + 13 + 2 when the glyph is 13px tall.
                        maxHeight *= 2;
						maxHeight += gSize.Height + 2;
						totalWidth = Math.Max( totalWidth, gSize.Width);
						break;
				}

            }
            else if (this.Style == EditCheckStyle.Button)
            {
                UIElementBorderWidths buttonBorderWidths = DrawUtility.CalculateButtonBorderWidths(this.ButtonStyleResolved, UIElementButtonState.Normal);
                totalWidth += buttonBorderWidths.Left + buttonBorderWidths.Right;
                maxHeight += buttonBorderWidths.Bottom + buttonBorderWidths.Top;
            }

			// When touch metrics are enabled, ensure the minimum touch element size.
			//
			bool touchMetricsEnabled = Touch.TouchProviderManager.AreTouchMetricsEnabled( this );
			// With touch metrics on, each dimension is raised to at least the touch element size
			// and never reduced.
			if ( touchMetricsEnabled )
			{
				Size touchSz = Touch.TouchUtilities.GetTouchElementSize( );				
				maxHeight = Math.Max( maxHeight, touchSz.Height );
				totalWidth = Math.Max( totalWidth, touchSz.Width );
			}			
            
            Size preferredSize = new Size(totalWidth, maxHeight);
            this.ApplyBoundsConstraints(ref preferredSize);

            return preferredSize;
        }

        private void ApplyBoundsConstraints(ref Size proposedSize)
        {
            Size minSize = this.MinimumSize;
            Size maxSize = this.MaximumSize;

            // A zero MaximumSize in Windows Forms means no limit, so it is widened to int.MaxValue
            // before clamping. MinimumSize wins if the two conflict.
            if (maxSize.Width == 0)
                maxSize.Width = int.MaxValue;
            if (maxSize.Height == 0)
                maxSize.Height = int.MaxValue;

            proposedSize.Width = Math.Max(minSize.Width, Math.Min(proposedSize.Width, maxSize.Width));
            proposedSize.Height = Math.Max(minSize.Height, Math.Min(proposedSize.Height, maxSize.Height));
        }

        internal void UpdateSize()
        {
            // Do not update the size if we are initializing - this will be done when initialization is complete
            if (this.AutoSize && !this.isInitializing)
            {
                this.Size = this.GetPreferredSize(this.Size);
            }
        }

        void ISupportInitialize.BeginInit()
        {
            this.isInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            this.isInitializing = false;

            // Update the size now since it was skipped during initialization.
            this.UpdateSize();
        }

        /// <summary>
        /// Indicates whether the control is being initialized.
        /// </summary>
        private bool isInitializing = false;

        #endregion PreferredSize/AutoSize Support
		
		#region BorderStyle
        /// <summary>
		/// Returns or sets the border to use. This property is a property that checkedEditControls inherit from the editor control.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(false)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }

			set
			{
				// Validation runs before the equality check, so an undefined value throws even
				// when nothing would change.
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
				{
					throw new InvalidEnumArgumentException("BorderStyle", (int)value, typeof(UIElementBorderStyle));
				}

				if (value != this.borderStyle)
				{
					this.borderStyle = value;

					// Must invalidate the element so the border is repainted.
					//
					ControlUIElementBase mainElement = this.ControlUIElement;
					if ( null != mainElement )
						mainElement.DirtyChildElements( );
						
					this.NotifyPropChange(PropertyID.BorderStyle);
				}
			}

		}

		/// <summary>
		/// Returns true if the property value does not match the logical default value.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != UIElementBorderStyle.None;
		}

		/// <summary>
		/// Resets the value of the property to its default state.
		/// </summary>
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.None;
		}

		#endregion // BorderStyle

        /// <summary>
        /// Called when the touch registration has changed for this control.
        /// </summary>
        /// <param name="touchProvider">The new touch provider registration.</param>
        /// <param name="touchProviderListVersion">The new version of the touch provider list if the list was changed.</param>
        protected internal override void OnTouchProviderRegistrationChanged( Touch.ITouchProvider touchProvider, int touchProviderListVersion )
        {
            this.UpdateSize( );

            bool touchMetricsEnabled = Touch.TouchProviderManager.AreTouchMetricsEnabled( this );
            this.ToggleEditor.OnTouchMetricsChanged( touchMetricsEnabled );
            // Both the internal editor and the public clone get the new touch state, so their
            // metrics stay consistent.
            this.Editor.OnTouchMetricsChanged( touchMetricsEnabled );
            base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
        }

        /// <summary>
        /// Called when the state of the touch registration has changed.
        /// </summary>
        /// <param name="invalidate">True to invalidate the control.</param>
        protected internal override void OnTouchProviderStateChange( bool invalidate )
        {
            // The size is refitted first because touch metrics change the preferred minimum size.
            this.UpdateSize( );

            // Pass on the changed state to the embeddable editors so they can take
            // appropriate action based on it.
            // 
            bool touchMetricsEnabled = Touch.TouchProviderManager.AreTouchMetricsEnabled( this );
            this.ToggleEditor.OnTouchMetricsChanged( touchMetricsEnabled );
            this.Editor.OnTouchMetricsChanged( touchMetricsEnabled );

            base.OnTouchProviderStateChange( invalidate );
        }

		internal virtual void SynchronizeRadioButtons( bool tabbedInto )
		{
		}
    }
}
