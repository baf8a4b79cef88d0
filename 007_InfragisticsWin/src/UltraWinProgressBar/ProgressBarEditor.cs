#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UIAutomation.Stubs;

#endregion Using directives

namespace Infragistics.Win.UltraWinProgressBar
{
    #region ProgressBarEditor

    /// <summary>
    /// A basic embeddable editor used for data that implements <see cref="UltraProgressBar"/> control.
    /// </summary>
    /// <seealso cref="EmbeddableEditorBase"/>
    public class ProgressBarEditor : EmbeddableEditorBase, System.ICloneable
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ProgressBarEditor"/> instance.
        /// </summary>
        public ProgressBarEditor()
            : this(null)
        { }

        /// <summary>
        /// Initializes a new <see cref="ProgressBarEditor"/> instance.
        /// </summary>
        /// <param name="defaultOwner"></param>
        public ProgressBarEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
            this.EditorSharedObjectName = "ProgressBarEditor";
        }
        #endregion Constructor

        #region Overrides  

        #region CanEditType

        /// <summary>
        /// Indicates if the editor is able to edit the type specified.
        /// </summary>
        /// <param name="type">The type to test.</param>
        /// <returns>True if the editor supports editing the type.</returns>
        public override bool CanEditType(System.Type type)
        {
            // We are not going to support editing.
            return false;
        }

        #endregion CanEditType

        #region CanFocus

        /// <summary>
        /// Returns a flag indicating whether the editor can have focus.
        /// </summary>
        /// <remarks>
        /// <p class="body">Even if an editor can have focus this does not necessarily mean that it's <see cref="EmbeddableEditorBase.Focused"/> property can not be set.</p>
        /// <seealso cref="EmbeddableEditorBase.Focused"/>
        /// <seealso cref="EmbeddableEditorBase.Focus"/>
        /// </remarks>
        public override bool CanFocus
        {
            get
            {
                return false;
            }
        }
        #endregion CanFocus

        #region CanRenderType

        /// <summary>
        /// Indicates if the editor is able to render the type specified.
        /// </summary>
        /// <param name="type">The type to test.</param>
        /// <returns>True if the editor supports rendering the type.</returns>
        public override bool CanRenderType(System.Type type)
        {
            // If a DataFilter is attached to us, always return true (we don't know what the DataFilter wants to do)
            if (this.DataFilter != null)
                return true;

            // Reference types other than string and object are rejected here. Object, which is a
            // reference type, is let through so the explicit check below accepts it.
            if (type == null || (!type.IsValueType && type != typeof(string) && type != typeof(object)))
                return false;

            // Strings are accepted because ConvertObjectToInt can strip a percent symbol and parse
            // the remaining number.
            if (type == typeof(string) || type == typeof(object))
                return true;

            if (type == typeof(int) || type == typeof(uint) ||
                type == typeof(long) || type == typeof(ulong) ||
                type == typeof(double) || type == typeof(float) ||
                type == typeof(short) || type == typeof(ushort) ||
                type == typeof(decimal) ||
                type == typeof(byte) || type == typeof(sbyte))
            {
                return true;
            }

            // If we get this far, the type is not acceptable (either non-basic value type, or not enough knowledge to edit it)
            return false;
        }
        #endregion CanRenderType

        #region CurrentEditText

        /// <summary>
        /// Returns the current text being edited. The editor does not support editing, so this is always null.
        /// </summary>
        public override string CurrentEditText
        {
            get
            {
                return null;
            }
        }
        #endregion CurrentEditText

        #region Focus

        /// <summary>
        /// Attempts to give focus to the editor. The editor can not receive focus, so this always returns false.
        /// </summary>
        /// <returns>False.</returns>
        public override bool Focus()
        {
            return false;
        }
        #endregion Focus

        #region Focused

        /// <summary>
        /// Returns whether the editor has focus. The editor can not receive focus, so this is always false.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return false;
            }
        }
        #endregion Focused

        #region GetEmbeddableElement

        /// <summary>
        /// Retrieves the UIElement used to represent the editor.
        /// </summary>
        /// <param name="parentElement">The UIElement to be the parent of the element to be returned.</param>
        /// <param name="owner">The <see cref="IUIElementEditorOwner"/> or <see cref="IValueListItemOwner"/> instance associated with the element.</param>
        /// <param name="ownerContext">owner specific data.</param>
        /// <param name="includeEditElements">Whether to include any related edit elements.</param>
        /// <param name="reserveSpaceForEditElements">Whether to reserve space for edit elements.</param>
        /// <param name="drawOuterBorders">Whether to draw any outer borders (this is useful for editors that are part of a value list.</param>
        /// <param name="isToolTip">Whether the element is being used to represent a tool tip..</param>
        /// <returns>A reference to an embeddable element.</returns>
        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
        {
			// Check if previousElement is a ProgressBarEmbeddableUIElement before casting it
			ProgressBarEmbeddableUIElement embeddableElement = null;

			// An element of another type is not reused, and a new progress bar element is created
			// instead.
			if (previousElement is ProgressBarEmbeddableUIElement)
				embeddableElement = (ProgressBarEmbeddableUIElement)previousElement;

            if (null == embeddableElement)
                embeddableElement = new ProgressBarEmbeddableUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
            else
                embeddableElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);

            return embeddableElement;
        }
        #endregion GetEmbeddableElement

        #region GetEmbeddableElementType
        /// <summary>
        ///  Returns the type used for the embeddable element returned by GetEmbeddableElement.
        /// </summary>
        /// <returns>Returns the type used for the embeddable element returned by GetEmbeddableElement.</returns>
        public override System.Type GetEmbeddableElementType()
        {
            return typeof(ProgressBarEmbeddableUIElement);
        }
        #endregion GetEmbeddableElementType

        #region IsInputKey

        /// <summary>
        /// Determines whether the specified key is a regular input key or a special key that requires processing with the OnKeyDown method.
        /// </summary>
        /// <param name="keyData">The <see cref="Keys"/> value representing the key to test.</param>
        /// <returns>True if the specified key is a regular input key; otherwise, false.</returns>
        public override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            return false;
        }
        #endregion IsInputKey

        #region IsValid

        /// <summary>
        /// Indicates if the editor has a current value and that is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }
        #endregion IsValid

        #region Value

        /// <summary>
        /// Returns or sets the value in the editor with the specified requirements.
        /// </summary>
        /// <remarks>
        /// <p class="body">If the editor is not currently in edit mode or is unable to return a valid value, retrieving 
        /// the value should return null.</p>
        /// </remarks>
        /// <value>The value in the editor or null if the editor is not currently in edit mode.</value>
        public override object Value
        {
            get
            {
                // This reads ElementBeingEdited without a null check. The editor cannot take focus
                // or edit, so this relies on the base class supplying an element being edited.
                return this.GetDataFilteredDestinationValue(ConversionDirection.EditorToOwner, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
            }

            set
            {
                // The incoming value passes through any DataFilter before it is stored. It is
                // stored through SetEditorValueInternal, so the owner is not notified of the
                // change.
                value = this.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);

                this.SetEditorValueInternal(value);
            }
        }
        #endregion Value
        #region SetEditorValueInternal
        /// <summary>
        /// Sets the "Value" property on the EmbeddableEditorBase class, but doesn't notify the EmbeddableOwnerBase object.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method shouldn't be used by editors or developer's who need to set the editor's value. It's 
        /// purpose is to replace a calling sequence of editor.Value = data where doing so would result in the owner's changing 
        /// callback being invoked and it being notified of values that are not local to its owner (e.g. rows when setting the 
        /// value of the cell or layout editor to the value of an existing, different row is an example).
        /// </p>
        /// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetEditorValueInternal(object newVal)
        {
            // The value is kept only in this field, and GetEditorValue returns it.
            this.baseValue = newVal;
        }
        #endregion SetEditorValueInternal

        #region GetEditorValue

        /// <summary>
        /// Returns the value stored in the editor.
        /// </summary>
        /// <returns>The value stored in the editor.</returns>
        protected override object GetEditorValue()
        {
            return this.baseValue;
        }
        #endregion GetEditorValue

        #region GetSize

        /// <summary>
        /// Returns the size of the embeddable element for the editor.
        /// </summary>
        /// <param name="sizeInfo">An <see cref="EmbeddableEditorBase.EditorSizeInfo">structure that contains size information about the intended element.</see>.</param>
        protected override Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
        {
            // Measures one line of text in the resolved font and returns a minimum size with 120
            // pixels along the length of the bar.
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;
            Control control = owner.GetControl(ownerContext);

            if (control == null)
                return Size.Empty;

            Graphics g = owner.GetCachedGraphics(ownerContext);
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
            owner.ResolveAppearance(ownerContext, ref appData, ref requestedProps);

            Font font = control.Font;
            Font newFont = null;
            if (appData.HasFontData)
            {
                newFont = appData.CreateFont(font);
                if (newFont != null)
                    font = newFont;
            }

            bool isVertical = owner.IsVertical(ownerContext);

            // "Wj" gives a height that includes both the capitals and the descenders of the font.
            Size sz = Size.Ceiling( DrawUtility.MeasureString(g, "Wj", font, owner, ownerContext) );

            // Only a font created from appearance data is disposed here. The control's own Font is
            // not, because the control still uses it.
            if (newFont != null)
                newFont.Dispose();

            owner.ReleaseCachedGraphics(g);

            // For example, a text height of 15 becomes 19, giving a minimum size of 120 by 19 for
            // a horizontal bar or 19 by 120 for a vertical one.
            sz.Height += 4;

            // Set minumum size
            if (isVertical)
                return new Size(sz.Height, 120);
            else
                return new Size(120, sz.Height);
        }
        #endregion GetSize	
	
        #region InitializeFrom

        /// <summary>
        /// Method that is called when one EmbeddableEditorElement is being cloned from another. Allows derived
        /// elements to copy any custom properties.
        /// </summary>
        /// <param name="source"></param>
        protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            base.InitializeFrom(source);

            ProgressBarEditor sourceProgressBarEditor = source as ProgressBarEditor;

            if (sourceProgressBarEditor != null)
            {
                this.minimum = sourceProgressBarEditor.minimum;
                this.maximum = sourceProgressBarEditor.maximum;
                this.style = sourceProgressBarEditor.style;
                this.label = sourceProgressBarEditor.label;
                this.labelVisible = sourceProgressBarEditor.labelVisible;
                this.segmentWidth = sourceProgressBarEditor.segmentWidth;

                // The fill appearance is cloned rather than shared, so changing it on the copy
                // does not affect the source editor.
                if (sourceProgressBarEditor.FillAppearance != null)
                    this.fillAppearance = sourceProgressBarEditor.FillAppearance.Clone() as AppearanceBase;
                else
                    this.fillAppearance = null;

                // When neither editor has percent settings, the PercentSettings getter is never
                // called, so no empty collection is created.
                if (sourceProgressBarEditor.percentSettings != null || this.percentSettings != null)
                    this.PercentSettings.CloneAndAppendContents(sourceProgressBarEditor.PercentSettings);
            }
        }
        #endregion // InitializeFrom

        #region DataValueToText
        /// <summary>
        /// Converts a data value to its text representation.
        /// </summary>
        /// <param name="valueToConvert">The value that should be converted.</param>
        /// <param name="owner">The owner of the element.</param>
        /// <param name="ownerContext">An owner specific object that can be used by the owner to figure out which object the call is for if that object may be shared among multiple rows or cells for example.</param>
        /// <returns>The text to be used when drawing the object.</returns>
        /// <remarks>
        /// <p class="body">This API takes a value, who's type supposedly is understood by the editor, based on the CanRenderType method, and returns a string description of it. This is the API which is used by the ueltragrid, for example, implicitly when it asks an editor for the display text for a cell element it is about to display. Every editor must be able to support this method - and if an editor does not specifically implement it, it must be sure to default to invoking the static DataValueToTextDefault API.</p>
        /// </remarks>
		/// <seealso cref="DataValueToTextDefault(object,EmbeddableEditorOwnerBase,object)"/>
        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // The value is wrapped in an info object so the display text uses the same formatting
            // as the drawn label, including owner limits and percent settings.
            ProgressEditorInfo info = new UltraWinProgressBar.ProgressBarEditor.ProgressEditorInfo(owner, ownerContext, this, valueToConvert);
            return UltraProgressBar.FormatText(info, null);
        }
        #endregion DataValueToText 
        #endregion Overrides
        #region Properties

        #region Public Properties

        #region Minimum
        /// <summary>
        /// Determines the minimum value of the range of the control.
        /// </summary>
        [LocalizedDescription("LD_ProgressBarEditor_P_Minimum")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.All)]
        public int Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; }
        }

        #endregion Minimum

        #region Maximum
        /// <summary>
        /// Determines the maximum value of the range of the control.
        /// </summary>
        [LocalizedDescription("LD_ProgressBarEditor_P_Maximum")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(100)]
        [RefreshProperties(RefreshProperties.All)]
        public int Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; }
        }

        #endregion Maximum

        #region Style

        /// <summary>
        /// Determines the style of the element.
        /// </summary>
        [LocalizedDescription("LD_ProgressBarEditor_P_Style")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ProgressBarStyle.Default)]
        public ProgressBarStyle Style
        {
            get { return this.style; }
            set { this.style = value;

                // Clearing the cache makes GetStyleResolved pick up the new style instead of a
                // value stored earlier.
                this.PropertyCache.ClearCachedPropertyValues();
            }
        }
        #endregion Style

        #region Label
        /// <summary>
        /// Returns or sets a string to be used as the preformatted content. If null, or '<i>Empty</i>', the UltraProgressBar will display the Text property value.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> Setting the <b>Label</b> property to a non-null, non-empty string will force the UltraProgressBar object to ignore the Text property when attempting to display the Value as a percentage.</p>
        /// </remarks>
        [LocalizedDescription("LD_ProgressBarEditor_P_Label")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }
        #endregion Label

        #region LabelVisible
        /// <summary>
        /// Returns or sets whether the percent completed label is displayed in the center of the embeddable element.
        /// </summary>
        [LocalizedDescription("LD_ProgressBarEditor_P_LabelVisible")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        public bool LabelVisible
        {
            get { return this.labelVisible; }
            set { this.labelVisible = value; }
        }
        #endregion LabelVisible

        #region FillAppearance

        /// <summary>
        /// Returns or sets the Appearance object that determines how the filled portion of the UltraProgressBar is drawn. This property is only applicable if the Style property is set to a Continuous ProgressBarStyle.
        /// </summary>
        public AppearanceBase FillAppearance
        {
            get { return this.fillAppearance; }
            set { this.fillAppearance = value; }
        }
        #endregion // FillAppearance

        #region SegmentWidth

        /// <summary>
        /// Returns or sets the width in pixels of each individual segment of the UltraProgressBar when the Style property is set to 'Segmented'.
        /// </summary>
        public int SegmentWidth
        {
            get { return this.segmentWidth; }
            set
            {
                this.segmentWidth = value;

                // Clearing the cache makes GetSegmentWidthResolved pick up the new width instead
                // of a value stored earlier.
                this.PropertyCache.ClearCachedPropertyValues();
            }
        }
        #endregion SegmentWidth

        #region PercentSettings
        /// <summary>
        /// Provides access to the collection of percent-based settings.
        /// </summary>
        public PercentSettingsCollection PercentSettings
        {
            get
            {
                if (this.percentSettings == null)
                    this.percentSettings = new PercentSettingsCollection();

                return this.percentSettings;
            }
        }
        #endregion PercentSettings

        #endregion // Public Properties
        #region PropertyCache

        private Infragistics.Win.AppStyling.EditorStylePropertyCache PropertyCache
        {
            get
            {
                if (this.propertyCache == null)
                {
                    this.propertyCache = new Infragistics.Win.AppStyling.EditorStylePropertyCache(this,
                        new string[] { "ProgressBarStyle", "SegmentWidth" });
                }
                return this.propertyCache;
            }
        }
        #endregion // PropertyCache
        #endregion // Properties

        #region Methods
        #region Internal Methods
        #region GetRole
        internal Infragistics.Win.AppStyling.UIRole GetProgressFillRole(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return Infragistics.Win.AppStyling.StyleUtilities.GetRole(owner, ownerContext, "ProgressBarFill", ref this.progressFillRole);
        }
        #endregion // GetRole

        #region GetStyleResolved
        internal ProgressBarStyle GetStyleResolved(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            int propertyId = ProgressBarEditor.ProgressStyleProperty;

            object val;
            if (!this.PropertyCache.GetCachedProperty(owner, ownerContext, propertyId, out val))
            {
                val = this.PropertyCache.CachePropertyValue(owner, ownerContext, propertyId, this.style, ProgressBarStyle.Default, ProgressBarStyle.Continuous);
            }

            return (ProgressBarStyle)val;
        }
        #endregion // GetStyleResolved

        #region GetSegmentWidthResolved
        internal int GetSegmentWidthResolved(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            int propertyId = ProgressBarEditor.SegmentWidthProperty;

            object val;
            if (!this.PropertyCache.GetCachedProperty(owner, ownerContext, propertyId, out val))
            {
                // -1 is both the default and the fallback, matching the field's initial
                // segmentWidth of -1 and the -1 that IProgressBarInfo.SegmentWidth returns when no
                // editor is present.
                val = this.PropertyCache.CachePropertyValue(owner, ownerContext, propertyId, this.segmentWidth, -1, -1);
            }

            return (int)val;
        } 
        #endregion GetSegmentWidthResolved
        #endregion // Internal Methods
        #region Public Methods


        #region ICloneable Members

        /// <summary>
        /// Uses the parameterless constructor, so the clone has no default owner. Use Clone or
        /// CloneWithOwner to keep an owner.
        /// </summary>
        object ICloneable.Clone()
        {
            ProgressBarEditor editor = new ProgressBarEditor();
            editor.InitializeFrom(this);
            return editor;
        }

        #endregion // ICloneable Members
        #region CloneWithOwner
		/// <summary>
        ///  Invoked by the grid when the editor is cloned to be used by the TemplateAddRowEditorOwner's newrowsnippet.
		/// </summary>
		/// <param name="defaultOwner">Owner of the editor</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ProgressBarEditor CloneWithOwner(EmbeddableEditorOwnerBase defaultOwner)
		{
			ProgressBarEditor result = new ProgressBarEditor(defaultOwner);
			result.InitializeFrom(this);
			return result;
		}
        #endregion CloneWithOwner
        #region Clone
        /// <summary>
        /// Returns a clone of this EmbeddableEditorBase instance.
        /// </summary>
        /// <remarks>
        /// <p class="body">A clone is primarilly a copy of the current properties of this instance but is not a direct or indirect reference to 
        /// this instance or anything that it references.</p>
        /// </remarks>
        /// <param name="defaultOwner">The owner that should be used for any Editor instance created to be used to edit a value.</param>
        /// <returns>A clone of this EmbeddableEditorBase instance.</returns>
        /// <seealso cref="EmbeddableEditorBase.InitializeFrom"/>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            ProgressBarEditor clone = new ProgressBarEditor(defaultOwner);
            clone.InitializeFrom(this);
            return clone;
        }

        #endregion Clone

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates an Accessibility object used for accessibility.
        /// </summary>
        /// <param name="parent">The "owning" object of the accessibility instance</param>
        /// <param name="owner">Owner of the editor element</param>
        /// <param name="ownerContext">Context of the owner</param>
        /// <returns>Instance of accessibility made for this editor element</returns>
		/// <para style="alert"><b>Note:</b> Please know that if the returned object of this method does NOT have .UseOverrideText set to true OR the 
		/// text on this string is null OR the text length is 0, the object model implementation provided by this AccessibleObject's parent shall be leveraged.</para>
		/// <seealso cref="DataValueToText(object,EmbeddableEditorOwnerBase,object)"/>
        public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return (new ProgressBarEditorAccessibleObject(parent, this, owner, ownerContext)).AccessibleObject;
        }
        #endregion CreateAccessibilityInstance
        #region CreateUIAutomationProvider

		/// <summary>
		///  Creates an instance of a UI Automation Provider for the embeddable editor element.
		/// </summary>
		/// <param name="parent">Parent fragment provider that has already been initialized with its own respective element.</param>
		/// <param name="fragmentRoot">The root UI automation element for the tree this element will be placed in.</param>
		/// <param name="owner">Owner of the embeddable editor element being automated.</param>
		/// <param name="ownerContext">Context used to differentiate calls to the owner.</param>
		/// <returns></returns>
		public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new ProgressBarEditorUIAutomationProviderStub(parent, fragmentRoot, this, owner, ownerContext);
		}
        #endregion CreateUIAutomationProvider
        #endregion // Public Methods
        #endregion // Methods
        #region Nested Classes
        #region ProgressBarEditorUIAutomationProviderStub

        /// <summary>
        /// Provides information to UI Automation tools about this editor element.
        /// </summary>
        protected class ProgressBarEditorUIAutomationProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub,
        System.Windows.Automation.Provider.IRangeValueProvider, System.Windows.Automation.Provider.IValueProvider
        {
            #region Constructor

            /// <summary>
            /// Initializes an instance of this object
            /// </summary>
            /// <param name="parent">The parent fragment provider</param>
            /// <param name="fragmentRoot">The fragment root provider</param>
            /// <param name="editor">The progress bar editor that this UIAutomationProvider is being created to represent.</param>
            /// <param name="editorOwner">The editor owner object</param>
            /// <param name="editorOwnerContext">The editor owner context object</param>
            internal ProgressBarEditorUIAutomationProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, ProgressBarEditor editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                : base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext) { }
                
            #endregion //Constructor

            #region ProgressBarEditor

            /// <summary>
            /// Gets the progress bar editor element associated with this automation element.
            /// </summary>
            public ProgressBarEditor ProgressBarEditor
            {
                get { return (ProgressBarEditor)this.Editor; }
            }
            #endregion //ProgressBarEditor

            #region Base Class Overrides

            #region DisplayText
            public override string DisplayText
            {
                get
                {
                    //The ultraprogressbar has always used the text to generate percentage values.
                    //To properly present this as the value we need to leverage the base text
                         //because the label could already be formatted appropriately.
                    return base.DisplayText;
                }
                // The value is read-only for automation, unlike the interface SetValue methods,
                // which ignore the call.
                set
                {
                    //For a read only control, we shouldnt be allowing to write.
                    throw new NotSupportedException();
                }
            }
            #endregion //DisplayText

            #region GetControlType
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.ProgressBar;
            }
            #endregion //GetControlType

            #region Value
            public override object Value
            {
                get
                {
                    return base.Value;
                }
                set
                {
                    //For a readonly control, we shouldnt be allowing to write.
                    throw new NotSupportedException();
                }
            }
            #endregion //Value

            #endregion //Base Class Overrides

            #region IRangeValueProvider

            #region Implementation

            bool System.Windows.Automation.Provider.IRangeValueProvider.IsReadOnly
            {
                // Progress bar is always read only.
                get { return true; }
            }

            double System.Windows.Automation.Provider.IRangeValueProvider.LargeChange
            {
                get
                {
                    // NaN tells UI Automation that no step size applies to a read-only range.
                    return double.NaN;
                }
            }

            double System.Windows.Automation.Provider.IRangeValueProvider.Maximum
            {
                get
                {
                    // This reads the field directly. It holds the same value as the Maximum
                    // property, not any maximum supplied by the owner.
                    return this.ProgressBarEditor.maximum;
                }
            }

            double System.Windows.Automation.Provider.IRangeValueProvider.Minimum
            {
                get
                {
                    return this.ProgressBarEditor.Minimum;
                }
            }

            /// <summary>
            /// Ignored instead of throwing, because IsReadOnly already reports true.
            /// </summary>
            void System.Windows.Automation.Provider.IRangeValueProvider.SetValue(double value)
            {
                // There is nothing to do here.
            }

            double System.Windows.Automation.Provider.IRangeValueProvider.SmallChange
            {
                get
                {
                    return double.NaN;
                }
            }

            double System.Windows.Automation.Provider.IRangeValueProvider.Value
            {
                get
                {
                    object value = this.Value;

                    // A null value is reported as Minimum, which an automation tool sees as an
                    // empty bar.
                    if (null == value)
                    {
                        return this.ProgressBarEditor.Minimum;
                    }
                    else if (double.TryParse(value.ToString(), out double result))
                    {
                        return result;
                    }

                    return this.ProgressBarEditor.Minimum;
                }
            }

            #endregion //Implementation

            #endregion //IRangeValueProvider

            #region IValueProvider

            #region Implementation

            #region IsReadOnly
            bool System.Windows.Automation.Provider.IValueProvider.IsReadOnly
            {
                get
                {
                    // Progress bar is always read only.
                    return true;
                }
            }
            #endregion IsReadOnly

            #region SetValue
            /// <summary>
            /// Ignored instead of throwing, because IsReadOnly already reports true.
            /// </summary>
            void System.Windows.Automation.Provider.IValueProvider.SetValue(string value)
            {
                // There is nothing to do here.
            }
            #endregion //SetValue

            #region Value
            string System.Windows.Automation.Provider.IValueProvider.Value
            {
                get
                {
                    //Values should usually be returned as human readable strings.
                    //Progressbar leverages the 'text' so the label takes priority.
                    return this.DisplayText;
                }
            }
            #endregion //Value

            #endregion //Implementation

            #endregion //IValueProvider
        }
        #endregion
        #region ProgressBarEditorAccessibleObject
        /// <summary>
        /// Implements accessibility for this editor.
        /// </summary>
        protected class ProgressBarEditorAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
        {
            /// <summary>
            /// Initializes an instance of this object
            /// </summary>
            /// <param name="parent">Parent accessible object</param>
            /// <param name="editor">Editor to create accessibility for</param>
            /// <param name="owner">Owner of editor</param>
            /// <param name="ownerContext">Context of owner</param>
            public ProgressBarEditorAccessibleObject(AccessibleObject parent, ProgressBarEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext)
                : base(parent, editor, owner, ownerContext)
            { }

            /// <summary>
            /// Returns the number describing this editor accessible role.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.ProgressBar;
                }
            }
        }
        #endregion // ProgressBarEditorAccessibleObject
        #region Internal class ProgressEditorInfo

        /// <summary>
        /// Adapts the editor, its owner and one value to the progress bar's drawing and formatting
        /// interfaces. When there is no owner or the editor has another type, each member falls
        /// back to a fixed default.
        /// </summary>
        internal class ProgressEditorInfo : IProgressBarInfoEx, IProgressBarInfo
        {
            #region Member Variables

            private EmbeddableEditorOwnerBase owner;
            private object ownerContext;
            private EmbeddableEditorBase editor;
            private object value;

            #endregion Member Variables

            #region Constructor

			internal ProgressEditorInfo(EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableEditorBase editor, object value)
            {
                this.owner = owner;
                this.ownerContext = ownerContext;
                this.editor = editor;
                this.value = value;
            }

            #endregion Constructor

			#region Properties

			internal EmbeddableEditorBase Editor
            {
                get
                {
                    return this.editor;
                }
            }

            internal EmbeddableEditorOwnerBase Owner
            {
                get
                {
                    return this.owner;
                }
            }

            internal object OwnerContext
            {
                get
                {
                    return this.ownerContext;
                }
            }

			#endregion Properties

			#region IProgressBarInfo Members

			int IProgressBarInfo.SegmentWidth
            {
                get
                {										
					ProgressBarEditor upb = this.Editor as ProgressBarEditor;

					if (upb != null)
						return upb.GetSegmentWidthResolved(this.owner, this.ownerContext);

					return -1;
                }
            }

            /// <summary>
            /// Returns null when there is no owner. Format information comes only from the owner.
            /// </summary>
            System.IFormatProvider IProgressBarInfo.FormatInfo
            {
                get
                {
					string unused = null;
					IFormatProvider retVal = null;
					if (this.Owner != null)
						this.Owner.GetFormatInfo(this.OwnerContext, out unused, out retVal);

					return retVal;
                }
            }

            AppearanceBase IProgressBarInfo.Appearance
            {
                get
                {
					return null;
                }
            }

            AppearanceBase IProgressBarInfo.FillAppearance
            {
                get
                {
					ProgressBarEditor upb = this.Editor as ProgressBarEditor;
					if (upb != null)
						return upb.FillAppearance;

					return null;
                }
            }

			/// <summary>
			/// Turns a minimum, maximum or value object into an int for drawing. Null and DBNull
			/// become 0, and any value that cannot be converted also falls back to 0 instead of
			/// throwing.
			/// </summary>
			internal static int ConvertObjectToInt(object value, IFormatProvider formatProvider)
			{
				if (value == null || Convert.IsDBNull(value))
					return 0;

				if (value is int)
					return (int)value;

				// A text value such as "45%" needs the culture's percent symbol removed first, so
				// "45%" converts to 45. If the symbol is missing or empty, the string is left
				// unchanged.
				if (value is string)
				{
					string stringValue = (string)value;

					string percentSymbol = ValueConstraint.GetPercentSymbol( formatProvider );
					if (!string.IsNullOrEmpty(percentSymbol) &&
						!string.IsNullOrEmpty( stringValue ) && 
						stringValue.Contains( percentSymbol )
						)
					{
						// Strip out the percent symbol because we dont want to try and convert it into a number.
						stringValue = stringValue.Replace( percentSymbol, string.Empty );
						value = stringValue;
					}
				}

				try
				{
					// Convert.ToInt32 rounds fractional values to the nearest even number, so 2.5
					// becomes 2 and 3.5 becomes 4. Values outside the int range throw here, and
					// the catch sends them on to the next attempt.
					if ( value is IConvertible )
						return Convert.ToInt32(value);

					// Reached only when the value is not IConvertible. The unboxing cast throws
					// for anything that is not a boxed decimal, and that failure is swallowed.
					decimal d = (decimal)value;
					return decimal.ToInt32(d);
				}
				catch 
				{ }

				// This is the last attempt, using the int TypeConverter. It covers types the
				// earlier steps could not handle.
				try
				{
					TypeConverter tc = TypeDescriptor.GetConverter(typeof(int));
					return (int)tc.ConvertFrom(value);
				}
				catch { }

				return 0;
			}

            /// <summary>
            /// An owner-supplied minimum takes precedence over the editor's Minimum property. Only
            /// when the owner returns null is the editor's value or 0 used.
            /// </summary>
            int IProgressBarInfo.Minimum
            {
                get
                {
					object val = null;
					if (this.Owner != null)
						val = this.Owner.GetMinValue(this.OwnerContext);

					if (val == null)
					{
						ProgressBarEditor editor = this.Editor as ProgressBarEditor;
						if (editor != null)
							return editor.Minimum;

						return 0;
					}

					// The owner's format provider decides which percent symbol is stripped from
					// text limits.
					IFormatProvider formatProvider = ProgressEditorInfo.GetFormatProvider(this.Owner, this.ownerContext);
					return ProgressEditorInfo.ConvertObjectToInt(val, formatProvider);
                }
            }

            /// <summary>
            /// An owner-supplied maximum takes precedence over the editor's Maximum property, the
            /// same way as for Minimum. With no owner value and no ProgressBarEditor, the result is
            /// 100.
            /// </summary>
            int IProgressBarInfo.Maximum
            {
                get
                {
					object val = null;
					if (this.Owner != null)
						val = this.Owner.GetMaxValue(this.OwnerContext);

					if (val == null)
					{
						ProgressBarEditor editor = this.Editor as ProgressBarEditor;
						if (editor != null)
							return editor.Maximum;

						return 100;
					}

					IFormatProvider formatProvider = ProgressEditorInfo.GetFormatProvider(this.Owner, this.ownerContext);
					return ProgressEditorInfo.ConvertObjectToInt(val, formatProvider);
                }
            }

            /// <summary>
            /// The value passed to the constructor is used when it is present. Only a null value
            /// makes this fall back to asking the owner for the current value.
            /// </summary>
            int IProgressBarInfo.Value
            {
                get
                {
					object val = this.value;
					if (val == null && this.owner != null)
						val = this.owner.GetValue(this.ownerContext);

					IFormatProvider formatProvider = ProgressEditorInfo.GetFormatProvider(this.Owner, this.ownerContext);					
					return ProgressEditorInfo.ConvertObjectToInt(val, formatProvider);
                }
            }

            string IProgressBarInfo.Label
            {
                get
                {
					ProgressBarEditor upb = this.Editor as ProgressBarEditor;
					if (upb != null)
						return upb.Label;

					return null;
                }
            }

            string IProgressBarInfo.PercentFormat
            {
                get
                {
					// Stays empty when there is no owner, which leaves the owner's format string
					// unused.
					string format = string.Empty;
					IFormatProvider unused = null;

					if (this.Owner != null)
						this.Owner.GetFormatInfo(this.OwnerContext, out format, out unused);

					return format;
                }
            }

            bool IProgressBarInfo.ShowLabel
            {
                get
                {
					ProgressBarEditor upb = this.Editor as ProgressBarEditor;
					if (upb != null)
						return upb.LabelVisible;

					return true;
                }
            }

            System.Windows.Forms.Orientation IProgressBarInfo.Orientation
            {
                get
                {
					if ( this.Owner != null &&
						this.Owner.IsVertical( this.OwnerContext ) )
						return Orientation.Vertical;

					return Orientation.Horizontal;
                }
            }

            UIElementBorderStyle IProgressBarInfo.BorderStyle
            {
                get
                {
					return UIElementBorderStyle.None;
                }
            }

            ProgressBarStyle IProgressBarInfo.Style
            {
                get
                {
					ProgressBarEditor upb = this.Editor as ProgressBarEditor;
					if (upb != null)
						return upb.GetStyleResolved(this.owner, this.ownerContext);

					return ProgressBarStyle.Continuous;
                }
            }

            void IProgressBarInfo.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
            {
				if ( this.Owner != null )
					this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps );

				// The owner is resolved first, so the owner's settings take precedence over the
				// progress bar's own appearance defaults.
				UltraProgressBar.ResolveAppearance( this, ref appearance, ref requestedProps );
            }

            /// <summary>
            /// Font-related flags are split off first and resolved only through the general
            /// appearance chain, so the fill role and the fill appearance never supply font or text
            /// alignment values. Only the remaining flags continue through the fill resolution
            /// below.
            /// </summary>
            void IProgressBarInfo.ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
            {
                // This step must be done first to avoid font trashing.
                AppearancePropFlags fontPropFlags = requestedProps & (AppearancePropFlags.FontName | AppearancePropFlags.TextHAlign 
                    | AppearancePropFlags.TextVAlign | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic 
                    | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize | AppearancePropFlags.TextTrimming);
                // Clearing these bits before the role and fill steps keeps them from overwriting
                // the font values just resolved. The font flags that were resolved are not merged
                // back into requestedProps.
                requestedProps &= ~fontPropFlags;
                ((IProgressBarInfo)this).ResolveAppearance(ref appearance, ref fontPropFlags);

				// A null role is passed on here, and GetResolutionOrderInfo handles it.
				Infragistics.Win.AppStyling.ComponentRole roleToUse = this.Owner == null ?
					null : this.Owner.GetComponentRole( this.ownerContext );
				Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder =
					Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( roleToUse );
				
				ProgressBarEditor upb = this.Editor as ProgressBarEditor;
				// uirole is null when the editor is not a ProgressBarEditor. In that case the
				// style steps below would fail, so this path expects a ProgressBarEditor.
				Infragistics.Win.AppStyling.UIRole uirole = upb == null ? 
					null : upb.GetProgressFillRole( this.owner, this.ownerContext );
				
				// The style role is applied before or after the control settings, depending on the
				// resolution order. Because resolution fills only properties still requested,
				// whichever step runs first wins.
				if ( resolutionOrder.UseStyleBefore )
					uirole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

				if ( resolutionOrder.UseControlInfo )
				{
					if (this.Owner != null)
						this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Fill );

					UltraProgressBar.ResolveFillAppearance( this, ref appearance, ref requestedProps, false );
				}
				if ( resolutionOrder.UseStyleAfter )
					uirole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

                // Defaults run last so they fill only properties that neither the style role nor
                // the control settings supplied.
                UltraProgressBar.ResolveFillAppearanceDefaults(ref appearance, ref requestedProps);
            }

			Infragistics.Win.AppStyling.UIRole IProgressBarInfo.UIRole
			{
				get 
				{
					// The ProgressBarEditor does not have a UIRole.
					return null;
				}
			}
			Infragistics.Win.AppStyling.UIRole IProgressBarInfo.UIRoleFillArea
			{
				get
				{
					ProgressBarEditor upb = this.Editor as ProgressBarEditor;
					if (upb != null)
						return upb.GetProgressFillRole(this.owner, this.ownerContext);
					return null;
				}
			}
			Infragistics.Win.AppStyling.ResolutionOrder IProgressBarInfo.ResolutionOrder
			{
				get
				{
					Infragistics.Win.AppStyling.ComponentRole role = this.Owner == null ? 
						null : this.Owner.GetComponentRole( this.ownerContext );
					if (role != null)
						return role.ResolutionOrder;

					// With no component role, only the control settings are used for resolution.
					return Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;
				}
			}

			PercentSettingsCollection IProgressBarInfoEx.PercentSettings
			{
				get
				{
					ProgressBarEditor upb = this.Editor as ProgressBarEditor;
					if (upb != null)
						return upb.PercentSettings;

					return null;
				}
			}
			#endregion IProgressBarInfo Members

			#region Methods

			#region GetFormatProvider

			internal static IFormatProvider GetFormatProvider(EmbeddableEditorOwnerBase owner, object ownerContext)
			{
				string useMask;
				IFormatProvider formatProvider = null;
				if (owner != null)
					owner.GetFormatInfo(ownerContext, out useMask, out formatProvider);

				return formatProvider;
				}

			#endregion GetFormatProvider

			#endregion Methods
        }

        #endregion Internal Class ProgressEditorInfo

        #endregion // Nested Classes

		#region Private Vars

		private object baseValue;

        private int minimum = 0;
        private int maximum = 100;

        private ProgressBarStyle style = ProgressBarStyle.Default;

        private string label = string.Empty;
        private bool labelVisible = true;

        private AppearanceBase fillAppearance;
        private int segmentWidth = -1;

        private PercentSettingsCollection percentSettings;

        #region AppStyling

        private Infragistics.Win.AppStyling.UIRole progressFillRole = null;

        #region Constants

        /// <summary>
        /// These ids index into the name array given to EditorStylePropertyCache, so they must stay
        /// in the same order as that array.
        /// </summary>
        private const int ProgressStyleProperty = 0;
        private const int SegmentWidthProperty = 1;

        #endregion Constants

        private Infragistics.Win.AppStyling.EditorStylePropertyCache propertyCache;

        #endregion // AppStyling
		#endregion Private Vars
    }
    #endregion ProgressBarEditor
}
