using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security;

using Infragistics.Shared;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinListView {
    /// <summary>
    /// Defines common behavior for column types.
    /// </summary>
    [Serializable]
    public abstract class UltraListViewColumnBase : KeyedSubObjectBase, ISelectableItem, IValueListsCollectionProvider {
        internal const Sorting defaultSorting = Sorting.None;
        private static readonly Type defaultDataType = typeof(object);
        internal const int defaultVisiblePosition = -1;
        private const int defaultWidth = -1;

        #region Private Vars

        private DefaultableBoolean allowMoving;
        private DefaultableBoolean allowSizing;
        private DefaultableBoolean allowSorting;
        private Type dataType = defaultDataType;
        private EmbeddableEditorBase editor;
        private Control editorControl;
        private string editorControlName;
        private string format = string.Empty;
        private IFormatProvider formatProvider;
        private AppearanceHolder headerAppearanceHolder;
        private string nullText = string.Empty;
        private DefaultableBoolean showSortIndicators;
        private IComparer sortComparer;
        private Sorting sorting;
        private string text = string.Empty;
        private IValueList valueList;
        private int visiblePositionInDetailsView = defaultVisiblePosition;
        private int width = defaultWidth;
        private ColumnSettingsResolved settingsResolved;
        private ColumnAutoSizeMode autoSizeMode;
        private Component editorComponent;
        private string editorComponentName;

        private AccessibleObject accessibilityObject = null;
        #endregion Private Vars

        #region Constructor

        /// <summary>
        /// Initializes an instance of a UltraListViewColumnBase.
        /// </summary>
        public UltraListViewColumnBase() { }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="key">For internal use only.</param>
        internal UltraListViewColumnBase(string key)
            : base(key) { }

        #endregion Constructor

        #region Control

        /// <summary>
        /// Returns the <see cref="UltraListView"/> control to which the column belongs.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public abstract UltraListView Control { get; }

        #endregion Control

        #region AllowMoving

        /// <summary>
        /// Returns or sets a value indicating whether the user can move the column.
        /// </summary>
        /// <remarks>
        /// <p class="body">When a user grabs a column header and starts dragging it around, 
        /// as the mouse passes over each column header it is checked to see if it 
        /// can be moved before that column. This property is checked during that 
        /// step and determines if the column will move and allow a drop before it.</p>
        /// </remarks>
        /// <seealso cref="UltraListViewColumnBase.AllowSizing"/>
        /// <seealso cref="UltraListViewSubItemColumn.AllowMoving"/>
        /// <seealso cref="UltraListViewMainColumn.AllowMoving"/>
        /// <seealso cref="UltraListViewColumnsCollection"/>
        /// <seealso cref="UltraListViewSubItemColumnsCollection"/>
        /// <seealso cref="UltraListViewMainColumn"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewColumnHeaderUIElement"/>
        [LocalizedDescription("UltraListViewColumnBase_P_AllowMoving")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowMoving {
            get { return this.allowMoving; }
            set {
                if (value != this.allowMoving) {
                    this.allowMoving = value;
                    this.NotifyPropChange( PropertyIds.AllowMoving );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="AllowMoving"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the AllowMoving Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="AllowMoving"/>
        /// <seealso cref="ResetAllowMoving"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAllowMoving() {
            return DefaultableBoolean.Default != this.allowMoving;
        }

        /// <summary>
        /// Resets the <see cref="AllowMoving"/> to its default value.
        /// </summary>
        /// <seealso cref="AllowMoving"/>
        /// <seealso cref="ShouldSerializeAllowMoving"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAllowMoving() {
            this.AllowMoving = DefaultableBoolean.Default;
        }

        #endregion AllowMoving

        #region AllowSizing

        /// <summary>
        /// Returns or sets a value indicating whether the user can resize the column.
        /// </summary>
        /// <remarks>
        /// <p class="body">When the mouse goes over a column and its within a couple pixels of the column 
        /// edge the cursor will change to indicate that the column can be resized. 
        /// This property can be used to prevent a particular column from being 
        /// resized.</p>
        /// </remarks>
        /// <seealso cref="UltraListViewColumnBase.AllowMoving"/>
        /// <seealso cref="UltraListViewSubItemColumn.AllowSizing"/>
        /// <seealso cref="UltraListViewMainColumn.AllowSizing"/>
        /// <seealso cref="UltraListViewColumnsCollection"/>
        /// <seealso cref="UltraListViewSubItemColumnsCollection"/>
        /// <seealso cref="UltraListViewMainColumn"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewColumnHeaderUIElement"/>
        [LocalizedDescription("UltraListViewColumnBase_P_AllowSizing")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowSizing {
            get { return this.allowSizing; }
            set {
                if (value != this.allowSizing) {
                    this.allowSizing = value;
                    this.NotifyPropChange( PropertyIds.AllowSizing );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="AllowSizing"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the AllowSizing Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="AllowSizing"/>
        /// <seealso cref="ResetAllowSizing"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAllowSizing() {
            return DefaultableBoolean.Default != this.allowSizing;
        }

        /// <summary>
        /// Resets the <see cref="AllowSizing"/> to its default value.
        /// </summary>
        /// <seealso cref="AllowSizing"/>
        /// <seealso cref="ShouldSerializeAllowSizing"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAllowSizing() {
            this.AllowSizing = DefaultableBoolean.Default;
        }

        #endregion AllowSizing

        #region AllowSorting

        /// <summary>
        /// Returns or sets a value indicating whether the user can sort on this column.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property will determine if clicking on the column 
        /// header will sort by that column.</p>
        /// </remarks>
        /// <seealso cref="Sorting"/>
        /// <seealso cref="UltraListViewSubItemColumn.AllowSorting"/>
        /// <seealso cref="UltraListViewMainColumn.AllowSorting"/>
        /// <seealso cref="UltraListViewColumnsCollection"/>
        /// <seealso cref="UltraListViewSubItemColumnsCollection"/>
        /// <seealso cref="UltraListViewMainColumn"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewColumnHeaderUIElement"/>
        [LocalizedDescription("UltraListViewColumnBase_P_AllowSorting")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowSorting {
            get { return this.allowSorting; }
            set {
                if (value != this.allowSorting) {
                    this.allowSorting = value;
                    this.NotifyPropChange( PropertyIds.AllowSorting );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="AllowSorting"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the AllowSorting Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="AllowSorting"/>
        /// <seealso cref="ResetAllowSorting"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAllowSorting() {
            return DefaultableBoolean.Default != this.allowSorting;
        }

        /// <summary>
        /// Resets the <see cref="AllowSorting"/> to its default value.
        /// </summary>
        /// <seealso cref="AllowSorting"/>
        /// <seealso cref="ShouldSerializeAllowSorting"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAllowSorting() {
            this.AllowSorting = DefaultableBoolean.Default;
        }

        #endregion AllowSorting

        #region DataType

        /// <summary>
        /// Returns or sets the data type.
        /// </summary>
        /// <remarks>
        /// <p class="body">This used when performing operations that need to know the data type in 
        /// advance such as sorting.</p>
        /// </remarks>
        /// <seealso cref="ColumnAutoSizeMode"/>
        [Editor(typeof(DataTypeUITypeEditor), typeof(UITypeEditor))]
        [LocalizedDescription("UltraListViewColumnBase_P_DataType")]
        [LocalizedCategory("LC_Behavior")]
        public Type DataType {
            get { return this.dataType; }
            set {
                if (value != this.dataType) {
                    if (value == null)
                        throw new ArgumentNullException("value");
                    // The current resolved editor is checked only when one has been set directly
                    // on the column or through a component. Otherwise the new type is accepted
                    // without an editor check.
                    EmbeddableEditorBase editor = this.Editor != null || this.EditorComponent != null ? this.SettingsResolved.Editor : null;
                    // The check runs before the field is assigned, so a bad combination throws and
                    // the old type stays in place.
                    VerifyEditorAndDataType(editor, value, PropertyIds.DataType);
                    this.dataType = value;
                    this.NotifyPropChange( PropertyIds.DataType );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="DataType"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the DataType Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="DataType"/>
        /// <seealso cref="ResetDataType"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeDataType() {
            return defaultDataType != this.dataType;
        }

        /// <summary>
        /// Resets the <see cref="DataType"/> to its default value.
        /// </summary>
        /// <seealso cref="DataType"/>
        /// <seealso cref="ShouldSerializeDataType"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetDataType() {
            this.DataType = defaultDataType;
        }

        #endregion DataType

        #region Editor

        /// <summary>
        /// Returns or sets the editor that will be used to display the 
        /// <see cref="UltraListViewItem.Text">Text</see> on an item.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is checked when rendering any cell using this column. If this property is 
        /// set then the value will be passed to the editor for rendering, otherwise the  
        /// default <see cref="EmbeddableTextEditor"/> will be used.</p>
        /// <p class="note"><b>Note: </b>All editors are contained in the  
        /// <see cref="UltraListView.Editors">UltraListView.Editors</see> collection. The 
        /// editors are found on the toolbox and can be dragged and dropped onto the form 
        /// containing the grid the EditorWithText and EditorWithMask are 
        /// components. To use any of 
        /// the editors you will use one of the various constructors. Any of the 
        /// constructors that do not take an instance of the UltraListView.Editors 
        /// collection will automatically add the new editor to the collection.</p>
        /// <p class="body">This property can be used to customize the value displayed for the text in the column and display drop down buttons and other UI.
        /// When the control is no longer being used the editors 
        /// will be disposed along with the grid unless they are on the designer which will 
        /// dispose of them as well.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.EmbeddableTextEditor"/>
        /// <seealso cref="Infragistics.Win.IntegerEditor"/>
        /// <seealso cref="Infragistics.Win.EmbeddableCheckBox"/>
        /// <seealso cref="Infragistics.Win.EmbeddableImageRenderer"/>
        /// <seealso cref="Infragistics.Win.FlagImageRenderer"/>
        /// <seealso cref="Infragistics.Win.StarImageRenderer"/>
        /// <seealso cref="Infragistics.Win.ImageAndTextEditor"/>
        /// <seealso cref="Infragistics.Win.EmbeddableCheckBox"/>
        /// <seealso cref="Infragistics.Win.IntegerEditor"/>
        /// <seealso cref="Infragistics.Win.ColorPickerEditor"/>
        /// <seealso cref="Infragistics.Win.FontNameEditor"/>
        /// <seealso cref="Infragistics.Win.FontSizeEditor"/>
        /// <seealso cref="Infragistics.Win.MaskedEditor"/>
        /// <seealso cref="Infragistics.Win.MultiColumnComboEditor"/>
        /// <seealso cref="Infragistics.Win.NumericUpDownEditor"/>
        /// <seealso cref="Infragistics.Win.TextEditor"/>
        /// <seealso cref="Infragistics.Win.ToggleSwitchEditor"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraCalculatorDropDown"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraColorPicker"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraCalendarCombo"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraCurrencyEditor"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraDateTimeEditor"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraEditor"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraFontNameEditor"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraFontSizeEditor"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraMaskedEdit"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraMonthViewMulti"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraNumericEditor"/>
        /// <seealso cref="Infragistics.Win.UltraWinEditors.UltraTextEditor"/>
        /// <seealso cref="EditorControl"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn.Editor"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn.EditorControl"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn.ValueList"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn.ValueListResolved"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewMainColumn.Editor"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewMainColumn.EditorControl"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewMainColumn.ValueList"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewMainColumn.ValueListResolved"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewMainColumn"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewColumnsCollection"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewSubItemColumnsCollection"/>
        [LocalizedDescription("LD_P_UltraListViewColumnBase_Editor")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public EmbeddableEditorBase Editor {
            get { return this.editor; }
            set {
                if (value != this.editor) {
                    // The new editor is checked against the current data type before it is stored,
                    // so a bad combination throws and the old editor stays in place.
                    this.VerifyEditorAndDataType(value, this.DataType, PropertyIds.Editor);
                    this.editor = value;
                    this.NotifyPropChange( PropertyIds.Editor );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="Editor"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the Editor Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="Editor"/>
        /// <seealso cref="ResetEditor"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeEditor() {
            return this.editor != null;
        }

        /// <summary>
        /// Resets the <see cref="Editor"/> to its default value.
        /// </summary>
        /// <seealso cref="Editor"/>
        /// <seealso cref="ShouldSerializeEditor"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetEditor() {
            this.Editor = null;
        }

        #endregion Editor

        #region EditorControl

        /// <summary>
        /// Returns or sets the control that will be used to edit the 
        /// <see cref="UltraListViewItem.Text">Text</see> on an item.
        /// </summary>
        /// <seealso cref="Editor"/>
        /// <seealso cref="Text"/>
        [LocalizedDescription("UltraListViewColumnBase_P_EditorControl")]
        [LocalizedCategory("LC_Behavior")]
        [TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorControlConverter))]
        [Obsolete("This property has been deprecated; use the EditorComponent property instead.", false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Control EditorControl {
            // Only the Control form of the component is returned. A component that is not a
            // control gives null here.
            get { return this.EditorComponent as Control; }
            set { this.EditorComponent = value; }
        }

		/// <summary>
		/// This method can be used by the designer or a serialization routine 
		/// to determine if the <see cref="EditorControl"/> property should be persisted.
		/// </summary>
		/// <returns>
		/// True if the EditorControl Property should be persisted, otherwise false.
		/// </returns>
		/// <seealso cref="EditorControl"/>
		/// <seealso cref="ResetEditorControl"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditorControl( ) {
			// This checks the old editorControl field, which these setters never assign.
			return null != this.editorControl;
		}

		/// <summary>
		/// Resets the <see cref="EditorControl"/> to its default value.
		/// </summary>
		/// <seealso cref="EditorControl"/>
		/// <seealso cref="ShouldSerializeEditorControl"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditorControl( ) {
			this.EditorControl = null;
		}

        #endregion EditorControl

        #region Format

        /// <summary>
        /// Returns or sets the format applied to the underlying value (by using IFormattable.ToString or calling string.Format) for the column's cells.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is used when rendering the value in the given  
        /// column. By default the type converter for the DataType will be used to convert the 
        /// string to the correct type. If this property has a value the IFormattable interface will be used instead.</p>
        /// <p class="body">For more information on specifying valid format strings, see 'Format Strings' in the Infragistics Controls User Guide.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraWinListView.FormatUtility.GetFormattedString"/>
        [LocalizedDescription("UltraListViewColumnBase_P_Format")]
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        public String Format {
            // A null value is stored as given but read back as an empty string. The same applies
            // to NullText and Text.
            get {
                if (this.format == null)
                    this.format = string.Empty;
                return this.format;
            }
            set {
                if (value != this.format) {
                    this.format = value;
                    this.NotifyPropChange( PropertyIds.Format );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="Format"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the Format Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="Format"/>
        /// <seealso cref="ResetFormat"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeFormat() {
            // An empty format is not persisted, because it matches the default.
            return this.format != null && 0 < this.format.Length;
        }

        /// <summary>
        /// Resets the <see cref="Format"/> to its default value.
        /// </summary>
        /// <seealso cref="Format"/>
        /// <seealso cref="ShouldSerializeFormat"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetFormat() {
            this.Format = null;
        }

        #endregion Format

        #region FormatProvider

        /// <summary>
        /// Returns or sets the IFormatProvider that will be passed to the IFormattable.ToString method or string.Format.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is used when rendering the value in the given  
        /// column. By default the type converter for the DataType will be used to convert the 
        /// string to the correct type. If this property has a value it will be passed to the IFormattable.ToString method.</p>
        /// <p class="body">For more information on specifying valid format strings, see 'Format Strings' in the Infragistics Controls User Guide.</p>
        /// </remarks>
        /// <seealso cref="UltraListViewColumnBase.Format"/>
        [Editor(typeof(FormatProviderEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(FormatProviderTypeConverter))]
        [LocalizedDescription("UltraListViewColumnBase_P_FormatProvider")]
        [LocalizedCategory("LC_Behavior")]
        public IFormatProvider FormatProvider {
            get { return this.formatProvider; }
            set {
                if (value != this.formatProvider) {
                    this.formatProvider = value;
                    this.NotifyPropChange( PropertyIds.FormatProvider );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="FormatProvider"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the FormatProvider Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="FormatProvider"/>
        /// <seealso cref="ResetFormatProvider"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeFormatProvider() {
            return null != this.formatProvider;
        }

        /// <summary>
        /// Resets the <see cref="FormatProvider"/> to its default value.
        /// </summary>
        /// <seealso cref="FormatProvider"/>
        /// <seealso cref="ShouldSerializeFormatProvider"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetFormatProvider() {
            this.FormatProvider = null;
        }

        #endregion FormatProvider

        #region Header Appearance

        /// <summary>
        /// Returns or sets the appearance to be used by the column header.
        /// </summary>
        /// <remarks>
        /// <p class="body">The colors specified in this appearance will be used instead of raw colors 
        /// to ensure consistent color usage throughout the grid. If the BackColor is 
        /// specified in the appearance then it will take precedence over any other 
        /// colors. The <see cref="Win.AppearanceData"/> object 
        /// of the resolved appearance is used to compute all the different colors.</p>
        /// <p class="body">If the object has not been created then accessing this property 
        /// will create an object so that it can be modified at design time. Setting 
        /// this property to null will also release the  
        /// object. To determine if this property is set without creating an object 
        /// you can use the <see cref="HasHeaderAppearance"/> property.</p>
        /// </remarks>
        /// <seealso cref="AppearanceBase"/>
        /// <seealso cref="Win.AppearanceData"/>
        [LocalizedDescription("UltraListViewColumnBase_P_HeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase HeaderAppearance {
            // The appearance holder is created on first access and hooked to the change handler.
            // It is attached to the control's appearances once a control exists, so reading this
            // property always returns an object.
            get { 
                if (this.headerAppearanceHolder == null) {
                    this.headerAppearanceHolder = new AppearanceHolder();
                    this.headerAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
                }

                // This is checked on every access because the column may have been created before
                // it joined a control.
                if (null == this.headerAppearanceHolder.Collection && null != this.Control)
                    this.headerAppearanceHolder.Collection = this.Control.Appearances;

                return this.headerAppearanceHolder.Appearance; 
            }
            set {
                if (this.headerAppearanceHolder == null) {
                    this.headerAppearanceHolder = new AppearanceHolder();
                    this.headerAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
                }

                if (null == this.headerAppearanceHolder.Collection && null != this.Control)
                    this.headerAppearanceHolder.Collection = this.Control.Appearances;

                if (value != this.headerAppearanceHolder.Appearance) {
                    this.headerAppearanceHolder.Appearance = value;
                    this.NotifyPropChange( PropertyIds.HeaderAppearance );
                }
            }
        }

        /// <summary>
        /// Indicates whether the <see cref="HeaderAppearance"/> property has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">If this property is True then the 
        /// <see cref="HeaderAppearance"/> property will return a valid object. At this point  
        /// the object can be released by setting the object to null.</p>
        /// </remarks>
        /// <seealso cref="HeaderAppearance"/>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasHeaderAppearance { get { return this.headerAppearanceHolder != null && this.headerAppearanceHolder.HasAppearance; } }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="HeaderAppearance"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the Appearance Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="HeaderAppearance"/>
        /// <seealso cref="ResetHeaderAppearance"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeHeaderAppearance() {
            return this.HasHeaderAppearance 
                && this.headerAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="HeaderAppearance"/> to its default value.
        /// </summary>
        /// <seealso cref="HeaderAppearance"/>
        /// <seealso cref="ShouldSerializeHeaderAppearance"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetHeaderAppearance() {
            // Resetting is a no-op when no appearance was ever set, so it never creates a holder
            // just to clear it.
            if ( this.HasHeaderAppearance ) {
                this.headerAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.HeaderAppearance );
            }
        }

        #endregion Header Appearance

        #region HeaderUIElement

        /// <summary>
        /// Returns the <see cref="UltraListViewColumnHeaderUIElement"/> for the column header.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is a convenience method and is the same as returning 
        /// the  
        /// element by calling  
        /// <see cref="UIElement.GetDescendant"/> and passing in 
        /// the  
        /// type of the element and an instance of the column.</p>
        /// </remarks>
        /// <seealso cref="Win.UltraWinListView.UltraListViewColumnHeaderUIElement"/>
        public UltraListViewColumnHeaderUIElement HeaderUIElement {
            get {
                UltraListView grid = this.Control;

                if (grid == null)
                    return null;

                UIElement elem = grid.UIElement;

                if (elem == null )
                    return null;

                return elem.GetDescendant(typeof(UltraListViewColumnHeaderUIElement), this) as UltraListViewColumnHeaderUIElement;
            }
        }

        #endregion HeaderUIElement

        #region NullText

        /// <summary>
        /// Gets or sets the text that will be displayed if the item 
        /// value is null and the editor render style does not support displaying nulls.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is used when rendering the text for a cell. If the 
        /// value is null and the <see cref="Editor"/> can not display a null  
        /// condition then this text is used. This allows you to display a different string 
        /// for the underlying value instead of an empty column. If this property is an empty 
        /// string or null and the value is null the text will appear blank.</p>
        /// </remarks>
        [LocalizedDescription("UltraListViewColumnBase_P_NullText")]
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        public String NullText {
            get {
                if (this.nullText == null)
                    this.nullText = string.Empty;
                return this.nullText;
            }
            set {
                if (value != this.nullText) {
                    this.nullText = value;
                    this.NotifyPropChange( PropertyIds.NullText );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="NullText"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the NullText Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="NullText"/>
        /// <seealso cref="ResetNullText"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeNullText() {
            return this.nullText != null && 0 < this.nullText.Length;
        }

        /// <summary>
        /// Resets the <see cref="NullText"/> to its default value.
        /// </summary>
        /// <seealso cref="NullText"/>
        /// <seealso cref="ShouldSerializeNullText"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetNullText() {
            this.NullText = string.Empty;
        }

        #endregion NullText

        #region ShowSortIndicators

        /// <summary>
        /// Gets or sets a value indicating if a sort indicator should 
        /// be displayed for the column.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is used when rendering a column header. By default sort indicators will 
        /// be displayed if this column is sorted.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraWinListView.LayoutsBase.SortIndicators"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewMainColumn"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewColumnsCollection"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewSubItemColumnsCollection"/>
        [LocalizedDescription("UltraListViewColumnBase_P_ShowSortIndicators")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean ShowSortIndicators {
            get { return this.showSortIndicators; }
            set {
                if (value != this.showSortIndicators) {
                    this.showSortIndicators = value;
                    this.NotifyPropChange( PropertyIds.ShowSortIndicators );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="ShowSortIndicators"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the ShowSortIndicators Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="ShowSortIndicators"/>
        /// <seealso cref="ResetShowSortIndicators"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeShowSortIndicators() {
            return DefaultableBoolean.Default != this.showSortIndicators;
        }

        /// <summary>
        /// Resets the <see cref="ShowSortIndicators"/> to its default value.
        /// </summary>
        /// <seealso cref="ShowSortIndicators"/>
        /// <seealso cref="ShouldSerializeShowSortIndicators"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowSortIndicators() {
            this.ShowSortIndicators = DefaultableBoolean.Default;
        }

        #endregion ShowSortIndicators

        #region SortComparer

        /// <summary>
        /// Gets or sets the comparer used for sorting.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is used when sorting data. If no value is specified then the comparer 
        /// for the <see cref="DataType"/> is used.</p>
        /// </remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public IComparer SortComparer {
            get { return this.sortComparer; }
            set {
                if (this.sortComparer != value) {
                    this.sortComparer = value;
                    this.NotifyPropChange(PropertyIds.SortComparer, null);
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="SortComparer"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the SortComparer Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="SortComparer"/>
        /// <seealso cref="ResetSortComparer"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeSortComparer() {
            return null != this.sortComparer;
        }

        /// <summary>
        /// Resets the <see cref="SortComparer"/> to its default value.
        /// </summary>
        /// <seealso cref="SortComparer"/>
        /// <seealso cref="ShouldSerializeSortComparer"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSortComparer() {
            this.SortComparer = null;
        }

        #endregion SortComparer

        #region Sorting

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.UltraWinListView.Sorting">sorting state</see> of the column.
        /// </summary>
        /// <remarks>
        /// <p class="body">When a column is clicked and sorting is allowed on the column (see the 
        /// <see cref="AllowSorting"/> property) then this 
        /// property will be used to determine the sorting state of the column.</p>
        /// </remarks>
        /// <seealso cref="AllowSorting"/>
        [LocalizedDescription("UltraListViewColumnBase_P_Sorting")]
        [LocalizedCategory("LC_Behavior")]
        public Sorting Sorting {
            get { return this.sorting; }
            set {
                if (value != this.sorting) {
                    this.SortHelper(value);
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="Sorting"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the Sorting Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="Sorting"/>
        /// <seealso cref="ResetSorting"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeSorting() {
            return defaultSorting != this.sorting;
        }

        /// <summary>
        /// Resets the <see cref="Sorting"/> to its default value.
        /// </summary>
        /// <seealso cref="Sorting"/>
        /// <seealso cref="ShouldSerializeSorting"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSorting() {
            this.Sorting = defaultSorting;
        }

        #endregion Sorting

        #region Text

        /// <summary>
        /// Returns or sets the text that will be displayed in the column header above the column.
        /// </summary>
        /// <seealso cref="TextResolved"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewColumnHeaderUIElement"/>
        [LocalizedDescription("UltraListViewColumnBase_P_Text")]
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        public String Text {
            get {
                if (this.text == null)
                    this.text = string.Empty;
                return this.text;
            }
            set {
                if (value != this.text) {
                    this.text = value;
                    this.NotifyPropChange( PropertyIds.Text );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="Text"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the Text Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="Text"/>
        /// <seealso cref="ResetText"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeText() {
            return this.text != null && 0 < this.text.Length;
        }

        /// <summary>
        /// Resets the <see cref="Text"/> to its default value.
        /// </summary>
        /// <seealso cref="Text"/>
        /// <seealso cref="ShouldSerializeText"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetText() {
            this.Text = string.Empty;
        }

        /// <summary>
        /// Returns the <see cref="Text"/> after it is resolved considering 
        /// values specified in other objects.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is a read-only property that does not have an existance on its own. 
        /// The value returned is taken from the resolved settings of the column.</p>
        /// </remarks>
        /// <seealso cref="Text"/>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public String TextResolved { get { return this.SettingsResolved.Text; } }

        #endregion Text

        #region ValueList

        /// <summary>
        /// Returns or sets an instance of a UltraListViewValueList object.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property can be used to specify the value list to associate with the 
        /// cells added to this column. This can be overridden by a given cell by specifying 
        /// the value list to use for that particular cell. The value list is used by any 
        /// of the editors to allow the cell to display an alternate version of the value.</p>
        /// </remarks>
        /// <seealso cref="ValueListResolved"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewSubItem.ValueList"/>
        /// <seealso cref="Editor"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewMainColumn"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewColumnsCollection"/>
        /// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewSubItemColumnsCollection"/>
        [LocalizedDescription("UltraListViewColumnBase_P_ValueList")]
        [LocalizedCategory("LC_Behavior")]
        [Editor(typeof(ValueListEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(IValueListTypeConverter))]
        public IValueList ValueList {
            get { return this.valueList; }
            set {
                if (this.valueList != value) {
                    // The old list is unhooked before the new one is hooked, so a replaced list
                    // stops raising change notices on this column.
                    this.HookValueListEvents(this.valueList, false);

                    this.valueList = value;

                    this.HookValueListEvents(this.valueList, true);

                    this.NotifyPropChange(PropertyIds.ValueList);
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="ValueList"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the ValueList Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="ValueList"/>
        /// <seealso cref="ResetValueList"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeValueList() {
            return null != this.valueList;
        }

        /// <summary>
        /// Resets the <see cref="ValueList"/> to its default value.
        /// </summary>
        /// <seealso cref="ValueList"/>
        /// <seealso cref="ShouldSerializeValueList"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetValueList() {
            this.ValueList = null;
        }

        /// <summary>
        /// Attaches a ValueList to the control's appearances and hooks its events. This only
        /// happens once both the list and the control exist. Other IValueList types are left alone.
        /// </summary>
        internal void InitializeValueList() {
            if (this.valueList != null && this.Control != null) {
                ValueList valueList = this.valueList as ValueList;
                if (valueList != null) {
                    valueList.InitAppearances( this.Control.Appearances );

                    this.HookValueListEvents( valueList, true );
                }
            }
        }

        /// <summary>
        /// Only the concrete ValueList type raises sub-object changes. Any other list is ignored,
        /// and so is null.
        /// </summary>
        private void HookValueListEvents(IValueList valueList, bool hook) {
            ValueList valueList2 = valueList as ValueList;
            if (valueList2 != null) {
                if ( hook )
                    valueList2.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnValueListChanged);
                else
                    valueList2.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnValueListChanged);
            }
        }

        private void OnValueListChanged(PropChangeInfo pci) {
            // The value list change is wrapped as a ValueList change on this column, so listeners
            // see it come from the column.
            PropChangeInfo propChange = new PropChangeInfo(this, PropertyIds.ValueList, pci);
            this.OnSubObjectPropChanged(propChange);
        }

        #endregion ValueList

        #region VisiblePositionInDetailsView

        /// <summary>
        /// Returns or sets the position that this column should be shown in the columns of the item view in the Details View.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property can be used to specify the position on the UltraListView.Items 
        /// where this column would appear if it is visible in the Details View and the 
        /// synchronized item value has been resized to show this column differently than if it 
        /// was ordered based on the visible position of the columns. If this property is 
        /// left to -1 then the position of the column shown in the Columns 
        /// column header will be used.</p>
        /// </remarks>
        [LocalizedDescription("UltraListViewColumnBase_P_VisiblePositionInDetailsView")]
        [LocalizedCategory("LC_Behavior")]
        public int VisiblePositionInDetailsView {
            get { return this.visiblePositionInDetailsView; }
            set {
                this.SetVisiblePositionInDetailsView(value, true);
            }
        }

        internal void SetVisiblePositionInDetailsView(int value, bool notify) {
            if (value != this.visiblePositionInDetailsView) {
                // Values below -1 are clamped to -1, the default meaning "use the header
                // position". The comparison before it uses the unclamped value.
                this.visiblePositionInDetailsView = Math.Max(defaultVisiblePosition, value);
                if (notify)
                    this.NotifyPropChange( PropertyIds.VisiblePositionInDetailsView );
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="VisiblePositionInDetailsView"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the VisiblePositionInDetailsView Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="VisiblePositionInDetailsView"/>
        /// <seealso cref="ResetVisiblePositionInDetailsView"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeVisiblePositionInDetailsView() {
            return !(this.visiblePositionInDetailsView == defaultVisiblePosition);
        }

        /// <summary>
        /// Resets the <see cref="VisiblePositionInDetailsView"/> to its default value.
        /// </summary>
        /// <seealso cref="VisiblePositionInDetailsView"/>
        /// <seealso cref="ShouldSerializeVisiblePositionInDetailsView"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetVisiblePositionInDetailsView() {
            this.VisiblePositionInDetailsView = defaultVisiblePosition;
        }

        #endregion VisiblePositionInDetailsView

        #region Width

        /// <summary>
        /// Specifies the width of the column.
        /// </summary>
        /// <seealso cref="AutoSizeMode"/>
        [LocalizedDescription("UltraListViewColumnBase_P_Width")]
        [LocalizedCategory("LC_Behavior")]
        public int Width {
            get { return this.width; }
            set {
                this.SetWidth( value, ColumnResizingUIAction.None );
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="Width"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the Width Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="Width"/>
        /// <seealso cref="ResetWidth"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeWidth() {
            return !(this.width == defaultWidth);
        }

        /// <summary>
        /// Resets the <see cref="Width"/> to its default value.
        /// </summary>
        /// <seealso cref="Width"/>
        /// <seealso cref="ShouldSerializeWidth"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetWidth() {
            this.Width = defaultWidth;
        }

        /// <summary>
        /// The ColumnResized event fires only when the column belongs to a control. The property
        /// change notice is sent either way, after the event. The width itself is not range
        /// checked, so -1 stays the unset default.
        /// </summary>
        internal void SetWidth(int value, ColumnResizingUIAction action) {
            if ( value != this.width ) {
                this.width = value;

                UltraListView grid = this.Control;
                if ( null != grid )
                {
                    ColumnResizedEventArgs args = new ColumnResizedEventArgs( this, action );
                    grid.EventManager.FireEvent( UltraListViewEventIds.ColumnResized, args );
                }

                this.NotifyPropChange( PropertyIds.Width );
            }
        }

        #endregion Width

		#region SettingsResolved

		/// <summary>
		/// Created on first use and kept for the column's whole life.
		/// </summary>
		internal ColumnSettingsResolved SettingsResolved {
            get {
                if (this.settingsResolved == null)
                    this.settingsResolved = new ColumnSettingsResolved(this);
                return this.settingsResolved;
            }
        }

		#endregion // SettingsResolved

        #region AutoSizeMode
		
		/// <summary>
        /// Returns or sets the default <see cref="ColumnAutoSizeMode"/> to be used when the column is to be auto-resized.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property can be used to specify the default ColumnAutoSizeMode.
        /// For example, if using the ColumnCollection SizingMode of AllColumns one can use this feature to allow 
        /// the Main Column to be automatically sized to the visible items while the Subitem columns would be 
        /// automatically sized based on both the header and all cell data associated with that item. This would allow the user  
        /// to instruct all columns to be auto-resized by just invoking the AutoFitColumns method of the ColumnsCollection.
        /// </p>
        /// </remarks>
        /// <seealso cref="ColumnAutoSizeMode"/>
        [LocalizedDescription("UltraListViewColumnBase_P_AutoSizeMode")]
        [LocalizedCategory("LC_Behavior")]
        public ColumnAutoSizeMode AutoSizeMode {
            get { return this.autoSizeMode; }
            set {
                if ( value != this.autoSizeMode ) {
                    // Undefined enum values are rejected. A combination of flags that is not
                    // itself a named member will also throw here.
                    if (!Enum.IsDefined(typeof(ColumnAutoSizeMode), value))
                        throw new ArgumentOutOfRangeException();

                    this.autoSizeMode = value;
                    this.NotifyPropChange( PropertyIds.AutoSizeMode );
                }
            }
        }

        /// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if the <see cref="AutoSizeMode"/> property should be persisted.
        /// </summary>
        /// <returns>
        /// True if the AutoSizeMode Property should be persisted, otherwise false.
        /// </returns>
        /// <seealso cref="AutoSizeMode"/>
        /// <seealso cref="ResetAutoSizeMode"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAutoSizeMode() {
            return ColumnAutoSizeMode.Default != this.autoSizeMode;
        }
        /// <summary>
        /// Resets the <see cref="AutoSizeMode"/> to its default value.
        /// </summary>
        /// <seealso cref="AutoSizeMode"/>
        /// <seealso cref="ShouldSerializeAutoSizeMode"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAutoSizeMode() {
            this.AutoSizeMode = ColumnAutoSizeMode.Default;
        }

        #endregion AutoSizeMode

        #region Reset

        /// <summary>
        /// Resets a column to its default values.
        /// </summary>
        public virtual void Reset() {
            // Goes through each public Reset method, so every property that actually changes sends
            // its own change notice and runs its checks.
            this.ResetAllowMoving();
            this.ResetAllowSizing();
            this.ResetAllowSorting();
            this.ResetDataType();
            this.ResetEditor();
            this.ResetEditorControl();
			this.ResetEditorComponent( );
            this.ResetFormat();
            this.ResetFormatProvider();
            this.ResetHeaderAppearance();
            this.ResetKey();
            this.ResetNullText();
            this.ResetShowSortIndicators();
            this.ResetSortComparer();
            this.ResetSorting();
            this.ResetTag();
            this.ResetText();
            this.ResetValueList();
            this.ResetVisiblePositionInDetailsView();
            this.ResetWidth();
            this.ResetAutoSizeMode();
        }

        #endregion Reset

        #region ShouldSerialize

		/// <summary>
        /// This method can be used by the designer or a serialization routine 
        /// to determine if any properties should be persisted.
        /// </summary>
        /// <returns>
        /// True if any properties should be persisted, otherwise false.
        /// </returns>
        public virtual bool ShouldSerialize() {
            // True if any single property differs from its default. This must match the set of
            // properties that GetObjectData writes.
            return ShouldSerializeAllowMoving() ||
                    ShouldSerializeAllowSizing() ||
                    ShouldSerializeAllowSorting() ||
                    ShouldSerializeDataType() ||
                    ShouldSerializeEditor() ||
                    ShouldSerializeEditorControl() ||
					ShouldSerializeEditorComponent() ||
                    ShouldSerializeFormat() ||
                    ShouldSerializeFormatProvider() ||
                    ShouldSerializeHeaderAppearance() ||
                    ShouldSerializeKey() ||
                    ShouldSerializeNullText() ||
                    ShouldSerializeShowSortIndicators() ||
                    ShouldSerializeSortComparer() ||
                    ShouldSerializeSorting() ||
                    ShouldSerializeTag() ||
                    ShouldSerializeText() ||
                    ShouldSerializeValueList() ||
                    ShouldSerializeVisiblePositionInDetailsView() ||
                    ShouldSerializeWidth() ||
                ShouldSerializeAutoSizeMode();
        }

        #endregion ShouldSerialize

        #region OnSubObjectPropChange

        /// <summary>
        /// Method invoked on a change to a sub object
        /// </summary>
        /// <param name="propChange">contains information about the property of the sub object which was modified and the Source object of the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange) {
            PropertyIds id = PropertyIds.Unused;

            // SubObjectPropChanged means our SubObject changed so see which one it is 
            //
            if (propChange.Source is AppearanceBase && this.HasHeaderAppearance && propChange.Source == this.headerAppearanceHolder.RootAppearance) {
                id = PropertyIds.HeaderAppearance;
            }
            else if (propChange.PropId is PropertyIds) {
                id = (PropertyIds)propChange.PropId;
            }

            if (PropertyIds.Unused != id)
                NotifyPropChange(id, propChange);

            // Call the base after the event 
            base.OnSubObjectPropChanged(propChange);
        }

        #endregion OnSubObjectPropChange

        #region ToString

        /// <summary>
        /// Returns the text representation of the object.
        /// </summary>
        /// <seealso cref="Object.ToString"/>
        public override string ToString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The label says SubItemColumn even for the main column.
            sb.Append("SubItemColumn: {");
            sb.AppendFormat("Key[{0}], Text[{1}]", this.Key, this.Text);
            sb.Append("}");
            return sb.ToString();
        }

        #endregion ToString

        #region NextSortValue

        /// <summary>
        /// Cycles through the sort states: None and Descending both go to Ascending, and Ascending
        /// goes to Descending. The None state is never reached by clicking. Any value not listed in
        /// the switch is returned unchanged.
        /// </summary>
        private Sorting NextSortValue {
            get {
                Sorting nextValue = this.Sorting;
                Sorting sortholder = nextValue;

                switch (nextValue) {
                    case Sorting.None:
                    case Sorting.Descending: {
                        sortholder = Sorting.Ascending;
                        break;
                    }
                    case Sorting.Ascending: {
                        sortholder = Sorting.Descending;
                        break;
                    }
                }

                return sortholder;
            }
        }

        #endregion NextSortValue

        #region SortHelper

        /// <summary>
        /// The click and accessibility path: moves to the next value in the sort cycle.
        /// </summary>
        internal void SortHelper() {
            SortHelper(NextSortValue);
        }

        /// <summary>
        /// Changes the sort state and raises the events. It does nothing if the value is unchanged.
        /// When the column belongs to a control, ColumnSorting fires first: a cancel stops the
        /// whole change, and a handler may replace the new value through args.NewValue. Every other
        /// column is then cleared before this one is set, so at most one column stays sorted.
        /// </summary>
        internal void SortHelper(Sorting newValue) {
            if (sorting != newValue) {
                UltraListView grid = this.Control;

                if (grid != null) {
                    ColumnSortingEventArgs args = new ColumnSortingEventArgs(this, newValue);
                    grid.EventManager.FireEvent(UltraListViewEventIds.ColumnSorting, args);

                    if (args.Cancel) {
                        return;
                    }

                    newValue = args.NewValue;

                    this.ClearAllSorting();
                }

                // A handler may have set NewValue back to the current value. In that case the
                // state is unchanged, so no property change is raised, but OnColumnSorted and
                // ColumnSorted still fire.
                bool notify = newValue != sorting;

                sorting = newValue;

                // The control re-sorts before ColumnSorted fires, so ColumnSorted handlers see the
                // sorted items.
                if (grid != null)
                    grid.OnColumnSorted( this );

                if (grid != null) {
                    ColumnSortedEventArgs args = new ColumnSortedEventArgs(this);
                    grid.EventManager.FireEvent(UltraListViewEventIds.ColumnSorted, args);
                }

                if (notify)
                    NotifyPropChange( PropertyIds.Sorting );
            }
        }

        #endregion SortHelper

        #region ClearAllSorting

        /// <summary>
        /// Other columns are cleared by writing their sorting field directly, not through the
        /// property. This sends no events and no property change notice for them, and it keeps this
        /// method from calling back into the sort code.
        /// </summary>
        private void ClearAllSorting() {
            UltraListView grid = this.Control;

            if (grid == null) {
                return;
            }

            if (grid.MainColumn != this) {
                grid.MainColumn.sorting = Sorting.None;
            }

            for (int i = 0; i < grid.SubItemColumns.Count; i++) {
                UltraListViewSubItemColumn sc = grid.SubItemColumns[i];

                if (sc != this) {
                    sc.sorting = Sorting.None;
                }
            }
        }

        #endregion ClearAllSorting

        #region PerformAutoResize

        /// <summary>
        /// Performs an auto resize of the column based on the <see cref="ColumnAutoSizeMode.VisibleItems"/> and <see cref="ColumnAutoSizeMode.Header"/> flags.
        /// </summary>
        public void PerformAutoResize() {
            this.PerformAutoResize( ColumnAutoSizeMode.VisibleItemsAndHeader );
        }

        /// <summary>
        /// Performs an auto resize of the column based on the specified 
        /// <see cref="ColumnAutoSizeMode"/>.
        /// </summary>
        /// <param name="autoSizeMode">Combination of <see cref="ColumnAutoSizeMode"/> values used to indicate the behavior when performing the resize.</param>
        public void PerformAutoResize( ColumnAutoSizeMode autoSizeMode ) {
            this.PerformAutoResize( autoSizeMode, true );
        }

        /// <summary>
        /// Core of auto-resize: a None mode returns at once, an undefined enum value throws, and a
        /// column with no owning control returns without changing its width. The public overloads
        /// pass true for the last argument, so the ColumnResized event reports
        /// ColumnResizingUIAction.None; internal callers pass false and it reports
        /// PerformAutoResize.
        /// </summary>
        internal void PerformAutoResize(ColumnAutoSizeMode autoSizeMode, bool calledViaPublicInterface ) {
            if (ColumnAutoSizeMode.None == autoSizeMode)
                return;

            if (!Enum.IsDefined(typeof(ColumnAutoSizeMode), autoSizeMode))
                throw new ArgumentOutOfRangeException();

            UltraListView grid = this.Control;

            if (grid == null)
                return;

            VisibleColumnsCollection visibleColumns = grid.VisibleColumns;

            // While the control is inside an update, its visible item and group caches and the
            // group items version are marked dirty first, so the VisibleItems read below is
            // rebuilt and not taken from a stale cache.
            if ( grid.IsUpdating )
            {
                grid.VisibleItems.IsDirty = true;
                grid.VisibleGroups.IsDirty = true;
                grid.versionNumberManager.DirtyVersionNumber( ref grid.versionNumberManager.GroupItemsCollectionVersion );
            }

            VisibleItemsCollection visibleItems = grid.VisibleItems;

            ColumnSettingsResolved settingsResolved = this.SettingsResolved;

            // Default is treated as VisibleItemsAndHeader, so the width covers the visible items
            // and the header.
            if ( ColumnAutoSizeMode.Default == autoSizeMode )
                autoSizeMode = ColumnAutoSizeMode.VisibleItemsAndHeader;

            // Each flag is tested by masking, so a combined mode can turn on items and header
            // measuring together.
            bool visibleResizing = ( ColumnAutoSizeMode.VisibleItems & autoSizeMode ) == ColumnAutoSizeMode.VisibleItems;
            bool allResizing = ( ColumnAutoSizeMode.AllItems & autoSizeMode ) == ColumnAutoSizeMode.AllItems;
            bool headerResizing = ( ColumnAutoSizeMode.Header & autoSizeMode ) == ColumnAutoSizeMode.Header;
            bool resize = visibleResizing || allResizing;

            // itemCount stays zero when only the header is measured, so the item loops below never
            // run and the width comes from the header alone.
            int itemCount = resize ? visibleItems.Count : 0;

            int fromItemIndex = 0;
            int toItemIndex = resize ? itemCount - 1 : 0;

            int shouldBeWidth = 0;
            int shouldBeTextWidth = 0;

            bool isMainColumn = this is UltraListViewMainColumn;
            EmbeddableEditorBase editor = settingsResolved.Editor;
            EmbeddableEditorOwnerBase owner = isMainColumn ? null : ((UltraListViewSubItemColumn)this).EditorOwner;

            if (visibleResizing && itemCount > 0) {
                // find the visible items that represent the top and bottom of the visible items
                Size viewPort = grid.Metrics.ItemViewableAreaSize;
                // Despite its name, viewPortX holds the vertical scroll offset (ScrollPosition.Y);
                // the first visible item is found from it.
                int viewPortX = grid.ScrollManager.ScrollPosition.Y;
                int listItemHeight = grid.ItemMetrics.ItemHeightList;

                int totalHeight = 0;
                // Rounded up so a partly shown last row is counted. For example, a 100 pixel
                // viewport with 18 pixel rows gives 100 / 18 = 5.56, which rounds up to 6 rows.
                int visibleCount = (int)System.Math.Ceiling(viewPort.Height / (double)listItemHeight);
                int remainder = 0;

                object firstItemInfo = grid.Metrics.GetFirstVisibleGroupOrItem(viewPortX, out remainder);
                UltraListViewGroup group = firstItemInfo as UltraListViewGroup;

                // When the first thing in view is a group, rows are walked group by group, because
                // each group header takes up height that plain rows do not.
                if (group != null) {
                    GroupMetrics groupMetrics = grid.GroupMetrics;
                    int groupHeaderHeight = groupMetrics.GetGroupHeaderHeight(group);
                    int viewPortHeight = viewPort.Height;
                    GroupVisibleItemsCollection groupVisibleItems = group.VisibleItems;
                    // The remainder is made positive here and is then used as the number of pixels
                    // of the first group that are scrolled above the viewport.
                    remainder = Math.Abs(remainder);

                    // If the scroll goes past this group's header, the first visible row is found
                    // by dividing the remainder by the row height, not by looping. Example:
                    // remainder 70, header 20, row 18 gives 50 / 18 = row 2, and 50 - 36 = 14
                    // pixels of that row are hidden. Those hidden pixels are added to the viewport
                    // height so the row still counts.
                    if (remainder > groupHeaderHeight) {
                        remainder -= groupHeaderHeight;
                        // this loop was probably taking too much time at large sizes. so lets opt out of it
                        int itemIndex = remainder < listItemHeight ? 0 : Math.Min(remainder / listItemHeight, groupVisibleItems.Count - 1);
                        remainder -= itemIndex * listItemHeight;
                        viewPortHeight += remainder;
                        fromItemIndex = group.VisibleItems[itemIndex].VisibleIndexInGroup;
                    }
                    else {
                        // Only part of the header is above the viewport, so the rest of the header
                        // uses up viewport height that rows cannot use.
                        viewPortHeight -= groupHeaderHeight - remainder;
                    }

                    VisibleGroupsCollection visibleGroups = grid.VisibleGroups;
                    int groupIndex = visibleGroups.IndexOf(group);
                    bool itemLimitReached = false;

                    for (int i = groupIndex; i < visibleGroups.Count; i++) {
                        group = visibleGroups[i];

                        // Groups after the first start at their first row, and their full header
                        // height is added to the running total.
                        if (i > groupIndex) {
                            fromItemIndex = 0;
                            groupHeaderHeight = groupMetrics.GetGroupHeaderHeight(group);
                            totalHeight += groupHeaderHeight;
                        }

                        groupVisibleItems = group.VisibleItems;

                        for (int j = fromItemIndex; j < groupVisibleItems.Count; j++) {
                            bool breakOut = false;
                            UltraListViewItem item = groupVisibleItems[j];
                            Size textSpan = item.TextSizeList;

                            totalHeight += listItemHeight;

                            if (totalHeight > viewPortHeight)
                                breakOut = true;

                            // A row is measured if it ends inside the viewport or sticks out past
                            // it by less than one row height. This means the partly shown last row
                            // is still measured.
                            if (totalHeight < viewPortHeight || totalHeight - viewPortHeight < listItemHeight) {
                                if (isMainColumn) {
                                    shouldBeTextWidth = Math.Max( shouldBeTextWidth, item.TextSizeList.Width );
                                }
                                else {
									// Subitem columns measure each item through the resolved
									// editor and the subitem column's editor owner. The main
									// column uses the item's cached list text size instead.
									Size spanSize = editor.GetSize( owner, item, false, true, false ); 
                                    shouldBeTextWidth = Math.Max( shouldBeTextWidth, spanSize.Width );
                                }
                            }

                            // Once the running height passes the viewport, both loops stop, so
                            // rows that are off screen never affect the width.
                            if (breakOut) {
                                itemLimitReached = true;
                                break;
                            }
                        }
                        if (itemLimitReached)
                            break;
                    }
                }
                else {
                    // Without groups, the first visible index comes from the scroll offset. If the
                    // offset is not a whole number of rows, one more row is partly in view, so the
                    // count goes up by one. Example: offset 40 with 18 pixel rows gives first
                    // index 2 with a partial row.
                    fromItemIndex = viewPortX / listItemHeight;
                    if (viewPortX % listItemHeight != 0)
                        visibleCount++;
                    
                    // The last index is capped at the last item, so a short list cannot run past
                    // its end.
                    toItemIndex = Math.Min( fromItemIndex + visibleCount - 1, toItemIndex );

                    // Kept at zero so the flat loop below does the measuring over the range
                    // fromItemIndex to toItemIndex.
                    shouldBeTextWidth = 0;

                }
            }

            if (resize && itemCount > 0) {
                // A zero here means nothing has been measured yet. That happens in all-items mode,
                // for ungrouped visible mode, or when every measured width was zero.
                if (shouldBeTextWidth == 0) {
                    // This cap uses itemCount, not itemCount - 1. The inclusive loop then relies
                    // on toItemIndex already being no higher than itemCount - 1 from the lines
                    // above.
                    toItemIndex = Math.Min(toItemIndex, itemCount);

                    for (int i = fromItemIndex; i <= toItemIndex; i++) {
                        UltraListViewItem item = visibleItems[i];
                        if (isMainColumn) {
                            shouldBeTextWidth = Math.Max( shouldBeTextWidth, item.TextSizeList.Width );
                        }
                        else {
							Size spanSize = editor.GetSize( owner, item, false, true, false );
							shouldBeTextWidth = Math.Max( shouldBeTextWidth, spanSize.Width );
                        }
                    }
                }

                shouldBeWidth = shouldBeTextWidth;

                // Only the main column adds the item image width, since only that column draws the
                // image.
                Size imageSize = grid.ItemSettingsResolved.ImageSize;
                if (isMainColumn) { 
                    if (!imageSize.IsEmpty)
                        shouldBeWidth += imageSize.Width;
                }

                // The first visible column also makes room for the check box glyph, sized for
                // touch mode, plus the item check box padding on both sides.
                if (visibleColumns[0] == this) {
                    if (grid.ViewSettingsDetails.CheckBoxStyle != CheckBoxStyle.None) {
                        IUltraControlElement ice = this.Control;
                        ControlUIElementBase mainElement = ice != null ? ice.MainUIElement : null;
                        Size checkBoxSize = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, null, null, mainElement );
                        checkBoxSize = grid.AdjustForTouchMode( checkBoxSize );
                        shouldBeWidth += checkBoxSize.Width + ItemMetrics.checkBoxPadding.Width * 2;
                    }
                }
            }

            // The final width is the larger of the content width and the ideal header width. With
            // header measuring off, the header side counts as zero.
            int idealHeaderWidth = headerResizing ? settingsResolved.IdealHeaderWidth : 0;
            ColumnResizingUIAction action = calledViaPublicInterface ? ColumnResizingUIAction.None : ColumnResizingUIAction.PerformAutoResize;

            // set the width of the column
            this.SetWidth(Math.Max(shouldBeWidth, idealHeaderWidth), action);

            // The column is recorded as the last one resized before the child elements are
            // dirtied.
            grid.VisibleColumns.LastResizedColumn = this;

            // dirty the ui element that should get recalculated since it depends on width - since we end up
            // with a new width array, the ui element could end up calculating its portion of the scrollable
            // extent incorrectly due to the use of cached column position
            grid.UIElement.DirtyChildElements( true );
        }

        #endregion PerformAutoResize

        #region VerifyEditorAndDataType

        internal void VerifyEditorAndDataType() {
            this.VerifyEditorAndDataType(this.SettingsResolved.Editor, this.DataType, PropertyIds.Unused);
        }

        /// <summary>
        /// Checks that the editor can render the data type, and throws a plain Exception if it
        /// cannot. The check is skipped while the control is deserializing, because the editor and
        /// data type may be restored in any order. EditorControl is treated as Editor. Property ids
        /// other than Editor, DataType or Unused are ignored.
        /// </summary>
        private void VerifyEditorAndDataType(EmbeddableEditorBase editor, Type dataType, PropertyIds propId) 
		{
            UltraListView grid = this.Control;

            if (grid != null && grid.IsDeserializing)
                return;

			propId = PropertyIds.EditorControl == propId ? PropertyIds.Editor : propId;

            if (propId != PropertyIds.Editor && propId != PropertyIds.DataType && propId != PropertyIds.Unused)
                return;

            // Make sure that this contains a Value Editor type.
            //
            if (editor != null && !editor.CanRenderType(dataType)) {
                // Unused comes from the whole-column check and gives a message that names both the
                // editor and the type. Other ids pick a message key built from the property id.
                string msg = (PropertyIds.Unused == propId) ? 
                    SR.GetString("UltraListViewColumnBase_Exception_EditorAndDataTypeCombination", editor.GetType().Name, dataType.ToString()) : 
                    SR.GetString(string.Format("UltraListViewColumnBase_Exception_{0}NotValid", propId));
                throw new Exception(msg);
            }
        }

        #endregion VerifyEditorAndDataType

        #region ISelectableItem Members

        /// <summary>
        /// Columns always report themselves as selected. They can be selected and dragged when they
        /// can be moved or sorted, and they are never tab stops.
        /// </summary>
        bool ISelectableItem.IsSelected {
            get {
                return true;
            }
        }

        bool ISelectableItem.IsSelectable {
            get {
                return this.SettingsResolved.AllowMoving || this.SettingsResolved.AllowSorting;
            }
        }

        bool ISelectableItem.IsDraggable {
            get {
                return this.SettingsResolved.AllowMoving || this.SettingsResolved.AllowSorting;
            }
        }

        bool ISelectableItem.IsTabStop {
            get {
                return false;
            }
        }

        #endregion ISelectableItem Members

		#region IValueListsCollectionProvider Members

		Control IValueListsCollectionProvider.Control {
			get {
				return this.Control;
			}
		}

		/// <summary>
		/// Columns expose no value lists collection of their own.
		/// </summary>
		ValueListsCollection IValueListsCollectionProvider.ValueLists {
			get {
				return null;
			}
		}

		#endregion

        #region GetObjectData

        /// <summary>
        /// Used by serialization infrastructure to retrieve object data.
        /// </summary>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            if (this.ShouldSerializeAllowMoving())
                Utils.SerializeProperty(info, "AllowMoving", this.AllowMoving);

            if (this.ShouldSerializeAllowSizing())
                Utils.SerializeProperty(info, "AllowSizing", this.AllowSizing);

            if (this.ShouldSerializeAllowSorting())
                Utils.SerializeProperty(info, "AllowSorting", this.AllowSorting);

            if (this.ShouldSerializeDataType())
                Utils.SerializeProperty(info, "DataType", this.DataType);

            // A live editor control is saved by its name. If no control is set, a name still
            // pending from an earlier load is saved again, so the name is not lost.
            if (this.ShouldSerializeEditorControl())
                Utils.SerializeProperty(info, "EditorControlName", this.EditorControl.Name);
            else if ( null != this.editorControlName && this.editorControlName.Length > 0 )
                Utils.SerializeProperty( info, "EditorControlName", this.editorControlName );

            Component ec = this.EditorComponent;
            INamedComponent namedComponent = ec as INamedComponent;
            System.Windows.Forms.Control ctrl = ec as System.Windows.Forms.Control;

            // The component is saved by name, taken from a Control first, then from an
            // INamedComponent, then from any still pending name.
            if ( null != ctrl )
                Utils.SerializeProperty( info, "EditorComponentName", ctrl.Name );
            else if ( null != namedComponent )
                Utils.SerializeProperty( info, "EditorComponentName", namedComponent.Name );
            else if ( null != this.editorComponentName )
                Utils.SerializeProperty( info, "EditorComponentName", this.editorComponentName );

            if (this.ShouldSerializeFormat())
                Utils.SerializeProperty(info, "Format", this.Format);

            // A format provider is written only when its type is serializable. Any other provider
            // is left out of the stream.
            if (this.ShouldSerializeFormatProvider() && this.FormatProvider.GetType().IsSerializable)
                Utils.SerializeProperty(info, "FormatProvider", this.FormatProvider);

            if (this.ShouldSerializeHeaderAppearance())
                Utils.SerializeProperty(info, "HeaderAppearance", this.headerAppearanceHolder);

            if (this.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            if (this.ShouldSerializeNullText())
                Utils.SerializeProperty(info, "NullText", this.NullText);

            if (this.ShouldSerializeShowSortIndicators())
                Utils.SerializeProperty(info, "ShowSortIndicators", this.ShowSortIndicators);

            if (this.ShouldSerializeSortComparer())
                Utils.SerializeProperty(info, "SortComparer", this.SortComparer);

            if (this.ShouldSerializeSorting())
                Utils.SerializeProperty(info, "Sorting", this.Sorting);

            if (ShouldSerializeTag())
                SerializeTag(info, "Tag");

            if (this.ShouldSerializeText())
                Utils.SerializeProperty(info, "Text", this.Text);

            if (this.ShouldSerializeValueList())
                Utils.SerializeProperty(info, "ValueList", this.ValueList);

            if (this.ShouldSerializeVisiblePositionInDetailsView())
                Utils.SerializeProperty(info, "VisiblePositionInDetailsView", this.VisiblePositionInDetailsView);

            if (this.ShouldSerializeWidth())
                Utils.SerializeProperty(info, "Width", this.Width);

            if (this.ShouldSerializeAutoSizeMode())
                Utils.SerializeProperty(info, "AutoSizeMode", this.AutoSizeMode);
        }

        #endregion // GetObjectData	

        #region Serialization Constructor

        /// <summary>
        /// Constructor used in deserialization.
        /// </summary>
        /// <param name="info">Serialization data</param>
        /// <param name="context">Streaming context</param>
        protected UltraListViewColumnBase(SerializationInfo info, StreamingContext context)
            : this()
        {
            // Every property is set to its default first, so entries missing from the stream keep
            // their defaults. Fields are then written directly, so no change notices or checks run
            // during the load.
            this.Reset();

            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "AllowMoving":
                        this.allowMoving = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowMoving);
                        break;
                    case "AllowSizing":
                        this.allowSizing = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowSizing);
                        break;
                    case "AllowSorting":
                        this.allowSorting = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowSorting);
                        break;
                    case "DataType":
                        this.dataType = (Type)Utils.DeserializeProperty(entry, typeof(Type), this.dataType);
                        break;
                    case "EditorControlName":
                        this.editorControlName = (string)Utils.DeserializeProperty(entry, typeof(string), this.editorControlName);
                        break;
					case "EditorComponentName":
						this.editorComponentName = (string)Utils.DeserializeProperty( entry, typeof( string ), this.editorComponentName );
						break;
                    case "Format":
                        this.format = (string)Utils.DeserializeProperty(entry, typeof(string), this.format);
                        break;
                    case "FormatProvider":
                        this.formatProvider = (IFormatProvider)Utils.DeserializeProperty(entry, typeof(IFormatProvider), this.formatProvider);
                        break;
                    case "HeaderAppearance":
                        // The appearance holder is restored without its change handler.
                        // OnDeserialization attaches the handler afterwards.
                        this.headerAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "Key":
                        this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
                        break;
                    case "NullText":
                        this.nullText = (string)Utils.DeserializeProperty(entry, typeof(string), this.nullText);
                        break;
                    case "ShowSortIndicators":
                        this.showSortIndicators = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showSortIndicators);
                        break;
                    case "SortComparer":
                        this.sortComparer = (IComparer)Utils.DeserializeProperty(entry, typeof(IComparer), this.sortComparer);
                        break;
                    case "Sorting":
                        this.sorting = (Sorting)Utils.DeserializeProperty(entry, typeof(Sorting), this.sorting);
                        break;
                    case "Tag":
                        this.DeserializeTag(info, "Tag");
                        break;
                    case "Text":
                        this.text = (string)Utils.DeserializeProperty(entry, typeof(string), this.text);
                        break;
                    case "ValueList":
                        this.valueList = (IValueList)Utils.DeserializeProperty(entry, typeof(IValueList), this.valueList);
                        break;
                    case "VisiblePositionInDetailsView":
                        this.visiblePositionInDetailsView = (int)Utils.DeserializeProperty(entry, typeof(int), this.visiblePositionInDetailsView);
                        break;
                    case "Width":
                        this.width = (int)Utils.DeserializeProperty(entry, typeof(int), this.width);
                        break;
                    case "AutoSizeMode":
                        this.autoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty(entry, typeof(ColumnAutoSizeMode), this.autoSizeMode);
                        break;

                    // These aren't valuable, skip them. And also avoid throwing an exception when
                    // deserializing something that was serialized with some newer version than 
                    // this one.
                    // 
                    case "VisibleInDetailsView":
                    // These names are accepted and skipped, so streams that contain them load
                    // without error.
                    case "VisibleInTilesView":
                    case "VisibleInToolTip":
                        break;
                }
            }

			// If the EditorComponentName is not serialized, but the EditorControlName is,
			// then take it from there.
			// 
			if ( null == this.editorComponentName || 0 == this.editorComponentName.Length ) {
				// Older streams hold only the editor control name. It is moved over to the
				// component name, so the lazy EditorComponent lookup resolves it.
				this.editorComponentName = this.editorControlName;
				this.editorControlName = null;
			}
        }

        /// <summary>
        /// Called after deserialization has completed.
        /// </summary>
        /// <param name="sender">Sending object</param>
        protected virtual void OnDeserialization(object sender)
        {
            // Hooks the restored appearance holder, because the serialization constructor never
            // attaches its change handler.
            if (this.headerAppearanceHolder != null)
                this.headerAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;
        }

        #endregion // Serialization Constructor

        #region OnDispose

        /// <summary>
        /// Called when object is being diposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Unhooks the appearance holder and the value list so neither keeps sending changes to
            // a disposed column.
            if (this.headerAppearanceHolder != null)
            {
                this.headerAppearanceHolder.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
                this.headerAppearanceHolder = null;
            }

            this.HookValueListEvents(this.ValueList, false);

            base.OnDispose();
        }

        #endregion // OnDispose

		#region AccessibilityObject

		/// <summary>
		/// Returns the AccessibilityObject (if it exists).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			get
			{
				// Created on first request by the control and cached. It stays null until the
				// column belongs to a control.
				if (this.accessibilityObject == null)
				{
					UltraListView grid = this.Control;
					if (grid != null)
						this.accessibilityObject = grid.CreateAccessibilityInstance(this);
				}

				return this.accessibilityObject;
			}
		}

		#endregion //AccessibilityObject

        #region ColumnHeaderAccessibleObject Class

        /// <summary>
        /// Used to return accessibility information for a column header.
        /// </summary>
        public class ColumnHeaderAccessibleObject : AccessibleObjectWrapper
        {
            #region Private Vars

            private UltraListViewColumnBase column;

            #endregion //Private Vars

            #region Constructor

            /// <summary>
            /// Initializes a new <see cref="ColumnHeaderAccessibleObject"/>.
            /// </summary>
            /// <param name="column">Column for which to return accessibility information.</param>
            public ColumnHeaderAccessibleObject(UltraListViewColumnBase column)
            {
                if (column == null)
                    throw new ArgumentNullException("column");

                this.column = column;
            }

            #endregion Constructor

            #region Base Overrides

            #region Bounds

            /// <summary>
            /// Gets the <see cref="Rectangle"/> for the element.
            /// </summary>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Bounds"/>
            public override Rectangle Bounds
            {
                get 
                {
                    Rectangle bounds = Rectangle.Empty;

                    UIElement headerElement = column.HeaderUIElement;
                    if (headerElement != null)
                        bounds = headerElement.Rect;

                    // Make sure we translate the coordinates.
                    Control control = column.Control;
                    // The header rectangle is in client coordinates and is converted to screen
                    // coordinates. If there is no header element, an empty rectangle is converted.
                    if (control != null)
                        bounds = control.RectangleToScreen(bounds);

                    return bounds;
                }
            }

            #endregion //Bounds

            #region DefaultAction

            /// <summary>
            /// 	Gets a string that describes the default action of the object. An example of a 
            ///     default action is Press for a button.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    if (Column.SettingsResolved.AllowSorting)
                        return SR.GetString("Accessibility_DefaultAction_ColumnHeader_Sort");

                    return null;
                }
            }

            #endregion //DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// Performs the default action associated with the object.
            /// </summary>
            /// <seealso cref="DefaultAction"/>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.DoDefaultAction"/>
            public override void DoDefaultAction()
            {
                // Sorting is allowed only when the resolved AllowSorting is set. The action steps
                // through the same sort cycle as a header click.
                if (Column.SettingsResolved.AllowSorting)
                    Column.SortHelper();
            }

            #endregion //DoDefaultAction

            #region GetChild

            /// <summary>
            /// Gets the specified accessible child.
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public override AccessibleObject GetChild(int index)
            {
                return null;
            }

            #endregion //GetChild

            #region GetChildCount

            /// <summary>
            /// 	Returns the number of children belonging to an accessible object.
            /// </summary>
            public override int GetChildCount()
            {
                return 0;
            }

            #endregion //GetChildCount

            #region GetMarshallingControl

            /// <summary>
            /// Returns the control around which to marshal and which serves as
            /// the control which will raise any events.
            /// </summary>
            /// <returns></returns>
            protected override Control GetMarshallingControl()
            {
                return this.column.Control;
            }

            #endregion //GetMarshallingControl

            #region Name

            /// <summary>
            /// Gets the name of the button.
            /// </summary>
            /// <value></value>
            /// <returns>The accessible name of the button.</returns>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    // A name set explicitly takes priority. Otherwise the resolved header text is
                    // used.
                    if ( null != name && name.Length > 0)
                        return name;

                    return this.column.TextResolved;
                }
                set
                {
                    base.Name = value;
                }
            }

            #endregion //Name

            #region Navigate

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir"></param>
            /// <returns></returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.Next:
                        {
                            // Sibling navigation uses the visible column order. A column that is
                            // not visible returns null.
                            int idx = this.GetVisibleColumnIndex();

                            if (idx < 0)
                                return null;

                            idx++;

                            if ( idx < this.Parent.GetChildCount() )
                                return this.Parent.GetChild(idx);

                            return null;
                        }

                    case AccessibleNavigation.Previous:
                        {
                            int idx = this.GetVisibleColumnIndex();

                            if (idx < 0)
                                return null;

                            idx--;

                            if (idx >= 0)
                                return this.Parent.GetChild(idx);

                            return null;
                        }

                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        return null;

                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                        // Directional moves go to the header UI element, when one is currently
                        // shown.
                        UltraListViewColumnHeaderUIElement headerElement = this.column.HeaderUIElement;
                        return headerElement != null ? headerElement.Navigate(navdir) : null;
                    
                    default:
                        return base.Navigate(navdir);
                }
            }

            #endregion //Navigate

            #region Parent

            /// <summary>
            /// 	Gets the parent of an accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get { return this.column.Control.AccessibilityObject; }
            }

            #endregion //Parent

            #region Role

            /// <summary>
            /// 	Gets the role of this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get { return AccessibleRole.ColumnHeader; }
            }

            #endregion //Role

            #region State

            /// <summary>
            /// 	Gets the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;
                    UltraListViewColumnBase column = this.column;

                    // A header with no bounds is reported as off screen.
                    if (this.Bounds.IsEmpty)
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }

            #endregion //State

            #region Value

            /// <summary>
            /// Gets or sets the value of an accessible object.
            /// </summary>
            public override string Value
            {
                get
                {
                    return column.TextResolved;
                }
                set
                {
                    // Setting the value writes the Text property itself, so it changes the header
                    // text that a user sees.
                    column.Text = value;
                }
            }

            #endregion //Value

            #endregion //Base Overrides

            #region Private Methods

            #region GetVisibleColumnIndex
            
            private int GetVisibleColumnIndex()
            {
                int index = this.column.Control.VisibleColumns.IndexOf(this.column);
                return index;
            }

            #endregion //GetVisibleColumnIndex	
        
            #endregion //Private Methods

            #region Properties

            #region Column
            
            /// <summary>
            /// Returns the instance of the <see cref="UltraListViewColumnBase"/> to which this object applies.
            /// </summary>
            public UltraListViewColumnBase Column
            {
                get { return this.column; }
            }

            #endregion //Column

            #endregion //Properties
        }
        #endregion //ColumnHeaderAccessibleObject Class

		#region EditorComponent

        /// <summary>
        /// Returns or sets the control that will be used to edit the 
        /// <see cref="UltraListViewItem.Text">Text</see> on an item.
        /// </summary>
        /// <seealso cref="Editor"/>
        /// <seealso cref="Text"/>
		[ LocalizedDescription( "UltraListViewColumnBase_P_EditorComponent" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ TypeConverter( typeof( EmbeddableEditorBase.EmbeddableEditorComponentConverter ) ) ]
		public Component EditorComponent
		{
			get
			{
				UltraListView grid = this.Control;

				// A component name restored by deserialization is resolved lazily, by looking it
				// up in the control's editor control container. This is not done while the control
				// is initializing, disposing or disposed.
				if ( null == this.editorComponent && null != this.editorComponentName && null != grid
					&& !grid.Initializing && !grid.Disposing && !grid.IsDisposed )
				{
					try
					{
						System.Windows.Forms.Control ctrlContainer = grid.EditorControlContainer;
						Component component = null;
						if ( null != ctrlContainer )
							component = Infragistics.Win.Utilities.FindContainedComponentByName( ctrlContainer, this.editorComponentName );

						// A found component is kept only if it provides an embeddable editor. The
						// name is then cleared whether or not the lookup found a match, so the
						// lookup runs once.
						if ( component is IProvidesEmbeddableEditor )
							this.editorComponent = component;

						this.editorComponentName = null;
					}
					catch ( SecurityException )
					{
					}
				}

				return this.editorComponent;
			}
			set
			{
				if ( value != this.editorComponent )
				{
					// Only components that implement IProvidesEmbeddableEditor are accepted. Their
					// editor is checked against DataType before the component is stored.
					if ( null != value && ! ( value is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( SR.GetString( "LER_Exception_ComponentMustImplementIProvidesEmbeddableEditor" ) );

					if ( null != value )
					{
						IProvidesEmbeddableEditor ipee = value as IProvidesEmbeddableEditor;
						this.VerifyEditorAndDataType( ipee.Editor, this.DataType, PropertyIds.Editor );
					}

					this.editorComponent = value;
					// Setting a component directly drops any pending name from deserialization, so
					// the lazy lookup cannot replace it later.
					this.editorComponentName = null;

					this.NotifyPropChange( PropertyIds.EditorComponent );
				}
			}
		}

		/// <summary>
		/// This method can be used by the designer or a serialization routine 
		/// to determine if the <see cref="EditorComponent"/> property should be persisted.
		/// </summary>
		/// <returns>
		/// True if the EditorComponent Property should be persisted, otherwise false.
		/// </returns>
		/// <seealso cref="EditorComponent"/>
		/// <seealso cref="ResetEditorComponent"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditorComponent( )
		{
			return null != this.editorComponent;
		}

		/// <summary>
		/// Resets the <see cref="EditorComponent"/> to its default value.
		/// </summary>
		/// <seealso cref="EditorComponent"/>
		/// <seealso cref="ShouldSerializeEditorComponent"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditorComponent( )
		{
			this.EditorComponent = null;
		}
		
		#endregion // EditorComponent
    }
}
