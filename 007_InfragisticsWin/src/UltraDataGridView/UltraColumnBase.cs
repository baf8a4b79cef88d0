using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win.Design;
using Infragistics.Win.UIAutomation;
using System.Security.Permissions;

using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
    #region Base Class

    /// <summary>
    /// Provides a base implementation for a class, which may be used to customize the attributes 
    /// of all the cells in a column and format their values.
    /// </summary>
    [UltraLicense("UltraColumnBase")]
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    public abstract class UltraColumnBase : System.Windows.Forms.DataGridViewColumn
       , IUltraControl
         , Infragistics.Shared.IUltraLicensedComponent
    {
        #region Nested Types

        /// <summary>
        /// Indicates which appearance should be used.
        /// </summary>
        protected internal enum AppearancePhase
        {
            /// <summary>
            /// Indicates the edit mode appearance should be used.
            /// </summary>
            EditMode = 0,

            /// <summary>
            /// Indicates the selected mode appearance should be used.
            /// </summary>
            Selected,

            /// <summary>
            /// Indicates the normal (unselected) appearance should be used.
            /// </summary>
            Normal
        }

        /// <summary>
        /// Provides an object that can be used to implement ownership of the column.
        /// </summary>
        protected internal class ColumnOwner : EmbeddableEditorOwnerBase
        {
            #region Base Overrides
            #region EmbeddableEditorOwnerBase
            private UltraColumnBase column;

            /// <summary>
            /// The constructor is protected; derived columns build their owner in their CreateOwner
            /// override and pass in the column it serves.
            /// </summary>
            protected ColumnOwner(UltraColumnBase column)
            {
                this.column = column;
            }

            /// <summary>
            /// Gets the column associated with this owner.
            /// </summary>
            public UltraColumnBase Column
            {
                get { return this.column; }
            }

            /// <summary>
            /// Indicates whether the designer is currently in design mode.
            /// </summary>
            /// <value></value>
            /// <remarks>
            ///   <para class="body">
            ///   <p>You must override this property to receive notification that the owner is currently in design mode 
            /// (for example, while within the Visual Studio Environment at design time). Notification occurs through 
            /// the EmbeddableEditorBase.OwnerContext.DesignMode property.</p>
            ///   </para>
            /// </remarks>
            public override bool DesignMode
            {
                get
                {
                    // A column that is not sited, such as one created in code at run time, never
                    // reports design mode.
                    return this.column.Site != null && this.column.Site.DesignMode;
                }
            }

            /// <summary>
            /// Determines whether an editing mode will be entered when the editor is clicked.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the property is called.  May be null.</param>
            /// <returns>True to have the element enter edit mode on mouse click; otherwise false.</returns>
            /// <remarks>
            /// <p class="body">The control associated with this user interface object may set the <see cref="EmbeddableEditorBase.OwnerContext"/>
            /// to an object, which it associates with a specific sub-object to allow target-specific behavior to be applied instead of editor-level behavior.</p>
            /// </remarks>
            public override bool EnterEditModeOnClick(object ownerContext)
            {
                // The editor never enters edit mode by itself on a click. Editing is started
                // through the grid instead.
                return false;
            }

            /// <summary>
            /// Returns the owning control of the embeddable editor.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the property is called.</param>
            /// <returns></returns>
            /// <remarks>
            ///   <para class="body">
            ///   <p>You must override this property to establish a link to the owning control of the embeddable editor. 
            /// The embeddable editor can be used in several types of controls. It's logical to have the owner know 
            /// about the associated control.</p>
            ///   </para>
            /// </remarks>
            public override Control GetControl(object ownerContext)
            {
                return this.column.DataGridView;
            }

            /// <summary>
            /// Returns the border style of the UI element associated with the UniEmbeddableEditor control
            /// </summary>
            /// <param name="ownerContext">The owner context for which the property is called.</param>
            /// <param name="borderStyle">The border style.</param>
            /// <returns>True when the containing element's border style has been determined; otherwise false.</returns>
            /// <remarks>
            ///   <para class="body">
            ///   <p>You must override this method to determine the border style of the UI element associated with the 
            /// editor. Return <b>False</b> if the border style of the UI element shouldn't be changed.</p>
            ///   </para>
            /// </remarks>
            public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
            {
                // The editor element draws no border. Returning true tells the editor that the
                // border style is settled as None.
                borderStyle = UIElementBorderStyle.None;
                return true;
            }

            /// <summary>
            /// Returns the button style of the UI element associated with the editor and determines whether the containing element's button style has been determined. 
            /// </summary>
            /// <param name="ownerContext">The owner context for which the property is called.</param>
            /// <param name="buttonStyle">The button style.</param>
            /// <returns>True when the containing element's button style has been determined; otherwise false.</returns>
            /// <remarks>
            ///   <para class="body">
            ///   <p>You must override this method to determine the button style of the UI element associated with the 
            /// editor. Return <b>False</b> if the button style of the UI element shouldn't be changed.</p>
            ///   </para>
            /// </remarks>
            public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
            {
                // The column's ButtonStyle applies to every cell. True marks the style as
                // determined even when it is Default.
                buttonStyle = this.column.ButtonStyle;
                return true;
            }

            /// <summary>
            /// Gets the data type to be used for the specified owner context.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the data type is requested.</param>
            /// <returns>The type of data.</returns>
            public override Type GetDataType(object ownerContext)
            {
                // A ValueType set on the column wins; without one, the base owner's data type is
                // used.
                if (this.column.ValueType != null)
                {
                    return this.column.ValueType;
                }

                return base.GetDataType(ownerContext);
            }

            /// <summary>
            /// Gets the display style to be used for the editor.
            /// </summary>
            /// <param name="ownerContext">The context for which the display style is desired.</param>
            /// <returns></returns>
            /// <remarks>
            /// <p class="body">
            /// The embeddable editor may be displayed in several different styles.  Typical display styles are those supported by a ComboBox, a border line, a button, or no display at all.  
            /// The display then reflects a certain action occurring, like the combo dropping down, the button showing as depressed, or displaying only the value for display purposes.  
            /// The Display Styles available include:
            /// </p>
            /// 
            /// <ul>
            /// <li>ComboBox—the display includes the appearance of a ComboBox (raised border, dropdown button, list dropped down when activated)</li>
            /// <li>ComboBoxDropped—the same as ComboBox except always displays the drop-list part of the combo when active</li>
            /// <li>ComboBoxNoButton—the ComboBox appearance without the dropdown button, list dropped down when activated</li>
            /// <li>ComboBoxNoBorder—the ComboBox appearance without the border, list dropped down when activated</li>
            /// <li>ComboBoxNoBorderNoButton—displays value only, list dropped down when activated</li>
            /// <li>Button—raised border we use off ToolButtons (and other places) in our controls/tools</li>
            /// <li>ButtonPressed—an depressed border</li>
            /// <li>Border—inset border standard in most native controls</li>
            /// <li>Standard—displays value only (except at Design-Time)</li>
            /// <li>Contain—displays value only</li>
            /// </ul>
            /// </remarks>
            public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
            {
                // The resolved style is used, so Default is never handed to the editor.
                return this.column.DisplayStyleResolved;
            }

            /// <summary>
            /// Returns a reference to the embeddable editor that will be associated with a data source.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the property is called.</param>
            /// <returns></returns>
            /// <remarks>
            ///   <para class="body">
            ///   <p>You must override this property to establish a link to the data source or controller object. 
            /// This property informs the embeddable editor which object/provider to use when binding with other 
            /// objects for data tasks.</p>
            ///   </para>
            /// </remarks>
            public override EmbeddableEditorBase GetEditor(object ownerContext)
            {
                // The context is the UltraDataGridViewCell being hosted. The editor is read from
                // that cell's own column, not from the column this owner was created with.
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                return cell.Column.Editor;
            }

            /// <summary>
            /// Gets the user-defined editor context associated with the specified owner context.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the user-defined data is retrieved.</param>
            /// <returns>The data associated with the editor by the control with which it is associated.</returns>
            public override object GetEditorContext(object ownerContext)
            {
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                // Each cell keeps its own editor context, so editor state stays separate between
                // cells of the same column.
                return cell.editorContext;
            }

            /// <summary>
            /// Gets a reference to the current editor UI element.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the element is requested.</param>
            /// <returns>The current instance of the editor UI element; otherwise null.</returns>
            /// <remarks>
            /// <p class="body">Prior to adding a new element to an UltraGrid's UI hierarchy in response to the <b>InitializeRow</b>
            /// event, you typically check to see if the row already has an instance of the desired element type. If it does you would 
            /// reuse the element, otherwise you would create a new element. Since embeddable user interface objects use owner 
            /// contexts to track instances of the objects, you need to use the context to locate a pre-defined embeddable element.</p>
            /// </remarks>
            public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
            {
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                // Any element already present for this cell among the column's control element
                // children is handed to the editor along with the owner and context.
                EmbeddableEditorBase editor = this.GetEditor(ownerContext);
                if (editor == null)
                    return null;

                return editor.GetEmbeddableElement(
                    cell.Column.GetElementFromCell(cell),
                    this, ownerContext, null);
            }

            /// <summary>
            /// Gets the format and formatting information associated with the owner context.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the format information is requested.</param>
            /// <param name="format">The format string or null if no format should be applied.</param>
            /// <param name="provider">The format provider or null if no provider should be used.</param>
            /// <example>
            /// <code>
            /// public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
            /// {
            ///     format = "C";
            ///     provider = System.Globalization.CultureInfo.CurrentCulture;
            /// } 
            /// </code>
            /// </example>
            public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
            {
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                // Format and provider come from InheritedStyle, so settings made on the cell, row,
                // column or grid default style all apply.
                format = cell.InheritedStyle.Format;
                provider = cell.InheritedStyle.FormatProvider;
            }

            /// <summary>
            /// Gets the transparency color for the UI element object.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the property is called.</param>
            /// <returns>The color which is used for transparency.</returns>
            /// <remarks>
            ///   <para class="body">
            ///   <p>You must override this property to provide a transparent color to the embeddable editor.</p>
            ///   </para>
            /// </remarks>
            public override Color GetImageTransparentColor(object ownerContext)
            {
                return this.column.ImageTransparentColor;
            }

            /// <summary>
            /// Gets a text string for displaying a null value.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the nullText is requested.</param>
            /// <param name="nullText">A string representing null data or null if no special null text should be displayed.</param>
            /// <returns>True if the null text was obtained; otherwise false.</returns>
            /// <remarks>
            /// <p class="body">If the property returns false, no text will be displayed for a null value.</p>
            /// </remarks>
            /// <example>
            /// <code>
            /// public override bool GetNullText(object ownerContext, out string nullText)
            /// {
            ///     nullText = "null";
            ///     return true;
            /// } 
            /// </code>
            /// </example>
            public override bool GetNullText(object ownerContext, out string nullText)
            {
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                // Each step tolerates null: a missing cell, style or NullValue gives null text and
                // a false return. Otherwise the string form of NullValue is used.
                DataGridViewCellStyle cellStyle = (cell != null) ? cell.InheritedStyle : null;
                object oNullText = (cellStyle != null) ? cellStyle.NullValue : null;
                nullText = (oNullText != null) ? oNullText.ToString() : null;
                return nullText != null;
            }

            /// <summary>
            /// Gets the underlying value for the specified owner context.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the value is desired.</param>
            /// <returns></returns>
            /// <remarks>
            ///   <para class="body">
            ///   <p>You must override this property to provide a data value to the embeddable editor. If this data 
            /// value changes during the life of an editor display, you should call 
            /// <see cref="EmbeddableEditorBase.NotifyValueChanged()">EmbeddableEditorBase.NotifyValueChanged()</see> 
            /// to properly update the state of the editor.</p>
            ///   </para>
            /// </remarks>
            /// <example>
            /// <code>
            /// public override object GetValue(object ownerContext)
            /// {
            ///     return this.editValue;
            ///
            ///     // a property that sets the editValue could be coded like this to notify the editor that there are changes
            ///     //
            ///     public int EditValue
            ///     {
            ///         get {return this.editValue;}
            ///        set 
            ///       {
            ///          if (this.editValue != value)
            ///         {
            ///             this.editValue = value;
            ///             this.NotifyEditPropertyChanged();
            ///          }
            ///      }
            ///  }
            ///  
            ///  private void NotifyEditPropertyChanged()
            ///  {
            ///      if (this.uniEmbeddableEditor != null)
            ///         this.uniEmbeddableEditor.NotifyValueChanged();
            ///  } 
            /// }
            /// </code>
            /// </example>
            public override object GetValue(object ownerContext)
            {
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                return cell.Value;
            }

            /// <summary>
            /// Determines if the context is read-only.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the property is called.</param>
            /// <returns>True if the specified owner is read only; otherwise false.</returns>
            /// <remarks>
            ///   <para class="body">
            ///   <p>You must override this property to determine if the object is editable.</p>
            ///   </para>
            /// </remarks>
            public override bool IsReadOnly(object ownerContext)
            {
                // Read-only state is decided for the whole column; the cell's own ReadOnly is not
                // consulted here.
                return this.column.ReadOnly;
            }

            /// <summary>
            /// Resolves the appearance of the embeddable editor.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the appearance is requested.</param>
            /// <param name="appearance">The appearance object whose properties are resolved.</param>
            /// <param name="requestedProps">Flags indicating specific properties to be resolved.</param>
            /// <param name="area">An enum value indicating the area the appearance will be applied to.</param>
            /// <param name="hotTracking">Set to true if the result requested is for hot tracking.</param>
            /// <param name="customArea">A string value indicating the desired editor area if Area is Custom.  This is only provided as a string since one part may wish to use this functionality but not have the enum value available.</param>
            /// <returns>True if the appearance was resolved; otherwise false.</returns>
            /// <remarks>
            /// <p class="body">
            /// Every object in Appearance infrastructure must be able to propagate upwards resposibilty for the appearance to a parent object if the object itself doesn't have an appearance assigned.
            /// If none of the objects provide an appearance, a default value may be set for use.
            /// </p>
            /// </remarks>
            public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
            {
                // Always reports success. Which properties get filled is decided by the column's
                // phase resolution.
                column.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);

                return true;
            }

            /// <summary>
            /// Sets the user-defined editor context associated with the specified owner context.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the user-defined data is associated.</param>
            /// <param name="editorContext">The object used to associate the data.</param>
            public override void SetEditorContext(object ownerContext, object editorContext)
            {
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                cell.editorContext = editorContext;
            }

            /// <summary>
            /// Gets whether text in the element associated with the specified context should be wrapped.
            /// </summary>
            /// <param name="ownerContext">The owner context for which the property is requested.</param>
            /// <returns>True if text should be wrapped; otherwise false.</returns>
            public override bool WrapText(object ownerContext)
            {
                UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
                // Any wrap mode other than False wraps, so NotSet counts as wrapping.
                return cell.InheritedStyle.WrapMode != DataGridViewTriState.False;
            }
            #endregion EmbeddableEditorOwnerBase
            #endregion Base Overrides
        }

        #endregion Nested Types

        #region Class Variables

        // Variables declared on UltraColumnBase
        private EmbeddableEditorBase editor;

        /// <summary>
        /// Created lazily through CreateOwner and shared by every cell of the column.
        /// </summary>
        private UltraColumnBase.ColumnOwner owner;
        private object defaultNewRowValue;

        private EmbeddableElementDisplayStyle displayStyle;

        private UIElementButtonStyle buttonStyle;

        private IUIElementCreationFilter creationFilter;
        private IUIElementCursorFilter cursorFilter;
        private IUIElementDrawFilter drawFilter;

        private Infragistics.Shared.EventHandlerDictionary events;

        private bool flatMode;

        private bool supportsThemes = true;

        // Variables declared on UltraColumnBase
        private AppearanceHolder cellAppearanceHolder;

        private AppearanceHolder selectedCellAppearanceHolder;
        private AppearanceHolder editCellAppearanceHolder;

        /// <summary>
        /// Keeps the grid the events were hooked on, because DataGridView has already changed by
        /// the time OnDataGridViewChanged runs.
        /// </summary>
        private DataGridView cachedGrid;

        private UltraColumnControlUIElement controlUIElement;

        /// <summary>
        /// Consulted by ShouldEnterEditModeResolved unless the grid uses EditProgrammatically.
        /// </summary>
        internal bool shouldEnterEditMode;
        /// <summary>
        /// Cleared in grid_CellEndEdit. While it is non-null, layout events commit the pending
        /// edit.
        /// </summary>
        internal EmbeddableEditorBase lastEditorInEditMode;

        /// <summary>
        /// A single cached delegate; see SubObjectPropChangeEventHandler.
        /// </summary>
        private SubObjectPropChangeEventHandler subObjectPropChangeEventHandler;

        /// <summary>
        /// Mouse arguments are kept per thread and shared by every column on that thread, so a
        /// reader must check that the stored arguments belong to its own grid, row and column. The
        /// weak reference lets the arguments be collected once nothing else holds them. A collected
        /// target yields null, which the replay methods treat as nothing to replay.
        /// </summary>
        [ThreadStatic]
        internal static WeakReference lastCellMouseDownEventArgs = null;

        [ThreadStatic]
        internal static WeakReference lastCellMouseUpEventArgs = null;

        // Variables declared in UltraColumnBase
        private Infragistics.Shared.UltraLicense license = null;
        #endregion Class Variables

        #region Class Constructor/Destructor

        /// <summary>
        /// Constructor for UltraColumnBase.
        /// </summary>
        public UltraColumnBase()
        {
            // If validation throws FileNotFoundException, license stays null and construction
            // continues. Any other exception from LicenseManager.Validate leaves the constructor.
            try { this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraColumnBase), this) as UltraLicense; }
            catch (System.IO.FileNotFoundException) { }
        
            #region Code From DataGridViewColumn Constructor
            // DefaultSortMode is virtual and is read here, before any derived constructor body
            // runs. Overrides must therefore not depend on fields that a derived constructor
            // assigns.
            this.SortMode = this.DefaultSortMode;
            // Every cell of the column is cloned from this template, which is what makes the grid
            // create UltraDataGridViewCell instances.
            this.CellTemplate = new UltraDataGridViewCell();
            #endregion Code From DataGridViewColumn Constructor
        }

        /// <summary>
        /// Constructor for UltraColumnBase.
        /// </summary>
        /// <param name="container"></param>
        public UltraColumnBase(IContainer container)
            : this()
        {
            // if the container is non-null, add ourselves to it.
            if (container != null)
            {
                // Once in the container, the column is disposed together with the container's
                // other components.
                container.Add(this);
            }
        }
        #endregion Class Constructor/Destructor
        
        #region Class Props/Events

        #region AfterEnterEditMode
        /// <summary>
        /// The static keys are shared by all columns. The handlers themselves are stored in each
        /// instance's own Events dictionary.
        /// </summary>
        private static readonly object EVENT_AFTERENTEREDITMODE = new object();

        /// <summary>
        /// Occurs after the editor has entered edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body"></p>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_E_AfterEnterEditMode")]
        public event EventHandler AfterEnterEditMode
        {
            add { this.Events.AddHandler(EVENT_AFTERENTEREDITMODE, value); }
            remove { this.Events.RemoveHandler(EVENT_AFTERENTEREDITMODE, value); }
        }
        #endregion AfterEnterEditMode

        #region AfterExitEditMode
        private static readonly object EVENT_AFTEREXITEDITMODE = new object();

        /// <summary>
        /// Occurs after the editor has exited edit mode.
        /// </summary>
        /// <remarks>
        /// <p class="body"></p>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_E_AfterExitEditMode")]
        public event EventHandler AfterExitEditMode
        {
            add { this.Events.AddHandler(EVENT_AFTEREXITEDITMODE, value); }
            remove { this.Events.RemoveHandler(EVENT_AFTEREXITEDITMODE, value); }
        }
        #endregion AfterExitEditMode

        #region MouseEnterElement
        private static readonly object EVENT_MOUSEENTERELEMENT = new object();

        /// <summary>
        /// Occurs when the mouse cursor enters a UIElement.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Click on any of the grid elements to see the object's corresponding help topic "UIElement".  The collapsed group-by rows and collapsible headers in the gallery view are also UIElement objects.
        /// <seealso cref="MouseLeaveElement"/>
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_E_MouseEnterElement")]
        [LocalizedCategory("LC_Mouse")]
        public event UIElementEventHandler MouseEnterElement
        {
            add { this.Events.AddHandler(EVENT_MOUSEENTERELEMENT, value); }
            remove { this.Events.RemoveHandler(EVENT_MOUSEENTERELEMENT, value); }
        }
        #endregion MouseEnterElement

        #region MouseLeaveElement
        private static readonly object EVENT_MOUSELEAVEELEMENT = new object();

        /// <summary>
        /// Occurs when the mouse cursor leaves a UIElement.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Click on any of the grid elements to see the object's corresponding help topic "UIElement".  The collapsed group-by rows and collapsible headers in the gallery view are also UIElement objects.
        /// <seealso cref="MouseEnterElement"/>
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_E_MouseLeaveElement")]
        [LocalizedCategory("LC_Mouse")]
        public event UIElementEventHandler MouseLeaveElement
        {
            add { this.Events.AddHandler(EVENT_MOUSELEAVEELEMENT, value); }
            remove { this.Events.RemoveHandler(EVENT_MOUSELEAVEELEMENT, value); }
        }
        #endregion MouseLeaveElement
        
        #region Private Events

        /// <summary>
        /// Every column hooks the grid-wide CellBeginEdit event, so each handler filters by its own
        /// index.
        /// </summary>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only process it for this specific column.
            // 
            if (e.ColumnIndex != this.Index)
                return;

            // A cell that is not an UltraDataGridViewCell is left to the grid's default behaviour.
            UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;
            if (cell == null)
                return;

            // Editing goes ahead only when ShouldEnterEditModeResolved allows it. That is always
            // the case under EditProgrammatically; otherwise the shouldEnterEditMode flag decides.
            if (!cell.Column.ShouldEnterEditModeResolved)
                e.Cancel = true;
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only process it for this specific column.
            // 
            if (e.ColumnIndex != this.Index)
                return;

            // The editor is forced out of edit mode when the grid ends the edit. The field is then
            // cleared, so a later end-edit or layout event for this column does nothing more.
            if (null != this.lastEditorInEditMode)
            {
                this.lastEditorInEditMode.ExitEditMode(true, true);
                this.lastEditorInEditMode = null;
            }
        }

        /// <summary>
        /// Handles every layout event hooked in HookGridEvents, whichever column or row changed,
        /// because a change anywhere can move this column's cells.
        /// </summary>
        private void grid_ElementSizeChanged(object sender, EventArgs e)
        {
            // If we are in edit mode on a cell, some of the events being fired may change the size of the grid
            // and that sometimes causes the active cell to go out of view and restores an old value. So 
            // when ever we see such events being fired, end edit in a way so the new value is commited.
            // First check to make sure there is an editor in edit mode. The editor may be listed on a different column.
            //
            if (null != this.lastEditorInEditMode )
            {
                // A change to the rows collection doesn't end the edit.
                //
                CollectionChangeEventArgs collectionChangedArgs = e as CollectionChangeEventArgs;

                // Every hooked event except a row collection change commits the pending edit
                // through EndEdit with the Commit context.
                if (null == collectionChangedArgs)
                    this.DataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
            }

            // Call this here too just in case.
            this.SafeDirtyChildElements();
        }

        /// <summary>
        /// Called when CachedDataGridView is disposed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_Disposed(object sender, System.EventArgs e)
        {
            // Unhook of the disposed handler.
            //
            this.UnHookGridEvents(this.cachedGrid);

            // The editor is disposed together with the grid. The Editor property then creates and
            // hooks a new one through CreateEditor on its next read.
            if (this.editor != null)
            {
                this.editor.Dispose();
                this.editor = null;
            }
            
            // Both references are dropped because the control element was built against the
            // disposed grid. It is created anew for whatever grid hosts the column next.
            this.cachedGrid = null;
            this.controlUIElement = null;
        }

        private void editor_ValueChanged(object sender, EventArgs e)
        {
            // Every editor value change marks the current cell dirty, so the grid knows it holds
            // an uncommitted value.
            this.DataGridView.NotifyCurrentCellDirty( true );
        }

        private void editor_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                // Escape makes the editor leave edit mode first and then ends the grid edit. The
                // grid receives Parsing with InitialValueRestoration, not the Commit context used
                // by the layout handler. Other keys are not handled here.
                case System.Windows.Forms.Keys.Escape:
                    this.editor.ExitEditMode(true, false);
                    this.DataGridView.EndEdit(DataGridViewDataErrorContexts.Parsing | DataGridViewDataErrorContexts.InitialValueRestoration);
                    break;
            }
        }

        private void editor_AfterEnterEditMode(object sender, EventArgs e)
        {
            this.OnAfterEnterEditMode(e);
        }

        private void editor_AfterExitEditMode(object sender, EventArgs e)
        {
            this.OnAfterExitEditMode(e);
        }

        #endregion // Private Events

        #endregion Class Props/Events

        #region Class Methods
        
        #region Protected
        /// <summary>
        /// Called when subobject notifications are received.
        /// </summary>
        /// <param name="propChange">Information about the nested change. Information about the nested change.</param>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            this.SafeDirtyChildElements();
        }

        /// <summary>
        /// Called by DataGridViewColumn when the associated was changed.
        /// Overriden to hook into the cell events.
        /// </summary>
        protected override void OnDataGridViewChanged()
        {
            // Unhook of the disposed handler.
            //
            this.UnHookGridEvents(this.cachedGrid);

            // By the time this runs, DataGridView already refers to the new grid, which is why the
            // old grid is unhooked through cachedGrid. The control element was built for the old
            // grid, so it is dropped and rebuilt on demand.
            this.cachedGrid = this.DataGridView;
            this.controlUIElement = null;

            // HookGridEvents ignores null, so when the column is removed from its grid nothing new
            // is hooked.
            this.HookGridEvents(this.DataGridView);
        }
        #endregion Protected

        
        #region Public

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">If true, Dispose(true) was called.  Indicates whether managed resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            // The license is released first. It is null if validation in the constructor threw
            // FileNotFoundException.
            if (this.license != null)
            {
                this.license.Dispose();
                this.license = null;
            }

            // Detaches the edit-mode, key and value handlers added in InitializeEditor, so those
            // editor events no longer reach this column.
            if (this.editor != null)
            {
                this.editor.KeyDown -= new KeyEventHandler(this.editor_KeyDown);
                this.editor.ValueChanged -= new EventHandler(this.editor_ValueChanged);
                this.editor.AfterEnterEditMode -= new EventHandler(this.editor_AfterEnterEditMode);
                this.editor.AfterExitEditMode -= new EventHandler(this.editor_AfterExitEditMode);
            }

            // Each holder is unsubscribed before it is dropped, so later changes to an appearance
            // assigned to this column no longer call back into it.
            if ( null != this.cellAppearanceHolder )
            {
				this.cellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.cellAppearanceHolder = null;
            }

			if ( null != this.editCellAppearanceHolder )
			{
				this.editCellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.editCellAppearanceHolder = null;
			}

			if ( null != this.selectedCellAppearanceHolder )
			{
				this.selectedCellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.selectedCellAppearanceHolder = null;
			}

            base.Dispose(disposing);
        }

        #region FormattedValueType

        /// <summary>
        /// Gets the underlying type of the value to be formatted.
        /// </summary>
        /// <value>
        /// <p class="body">If <b>ValueType</b> doesn't specify a value or is null, then the <b>DataType</b> of
        /// the corresponding column in the UltraGrid's underlying data source is returned.</p>
        /// </value>
        /// <remarks>
        /// <p class="body">When MS UltraWinGrid needs to format a cell's value in response to the painting process, it first 
        /// determines whether an appropriate cell type-specific event handler (called a callback) exists. If it finds one, 
        /// the event is fired. The callback is then provided the necessary information and the formatter logic in the 
        /// callback is free to act accordingly.</p>
        /// <p class="body">If the callback decides that it is unable to handle the situation, the grid will execute its default logic. 
        /// In such situations there are two ways to provide a text representation of a cell's underlying value: the <b>ValueType</b>
        /// property of an UltraGridColumn object or object's DataType property in the grid's underlying data source.</p>
        /// <p class="note">If the framework is unable to determine a type for a cell it will display the string 
        /// representation of the value in that cell.</p> 
        /// <p class="body">The argument that is passed into the callback as part of 
        /// the CellTextNeededEventArgs or CellValuePushedEventArgs objects holds the compatible reference to a type returned by 
        /// one of the possible callback events/methods.</p>
        /// <p class="body">The grid uses the callback event/method CellTextNeeded to apply formatting to cell text before it is 
        /// displayed in a cell. The CellTextNeeded event fires when a cell's DisplayText property is being set. This could be a 
        /// result of an active cell being deactivated or exiting edit mode, and also as part of the paint process. The way the 
        /// event handler determines the additional formatting information is not specified and is left to the developer to 
        /// implement. The logic might be based on the specific column or it may require the value of one or more different cells.</p>
        /// <p class="body">For example (Assuming the first bound column in the gridto be in a Password format, thereby making it 
        /// a requirement for all the cells to display a char '*' in lieu of the actual values, check code example below):</p>
        /// <p class="body">Another way to specify the data being bound is to have the selected column expose a property, such 
        /// as DataType. In situations where a numeric column in the grid is only displaying header values and no formatting is applied 
        /// in the InitializeLayout event (possibly because the column is bound at runtime), the grid will always display a cell's 
        /// underlying value as a string, despite whether the value is numeric or not. The underlying Simple.GetValue() function 
        /// returns an object type, which represents an object with an unknown type parameter. The object type is then converted to a 
        /// string for display.</p>
        /// <p class="body">The CellTextNeeded event is used to provide formatting specific to some needs. It is triggered for each cell 
        /// in the grid. The appropriate way would be to intercept the call with the EventArgs object received, examine the instance’s 
        /// EventArgs.UltraGridColumn.DataType property and if the value is int, set the EventArgs.Text property to 
        /// Convert.ToInt32(args.Value) / 100.</p>
        /// <para><c>Note:</c> To perform formatting <b>ValueType</b> does not apply to element specific formatting requirements, and 
        /// the column-specific formatting requirement could be produced using the CellTextNeeded event.</para> 
        /// </remarks>
        /// <seealso cref="UltraColumnBase.ParseFormattedValue"/>
        /// <exclude/>
        protected internal virtual System.Type FormattedValueType
        {
            get
            {
                // Without a ValueType, formatted values are typed as object.
                if ( null != this.ValueType )
                {
                    return this.ValueType;
                }

                return typeof(object);
            }
        }
        #endregion FormattedValueType

        #region Clone
        /// <summary>
        /// Returns a new UltraColumnBase that is a copy of this UltraColumnBase.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        ///   <p class="body">
        /// The new object is a shallow copy and has no reference to the associated GridControl or DataSource, 
        /// and so you have to assign them.</p>
        /// </remarks>
        public override object Clone()
        {
            // InitializeFrom copies the appearances, styles, creation and draw filters and colours
            // that the base DataGridViewColumn clone knows nothing about.
            UltraColumnBase clone = base.Clone() as UltraColumnBase;
            if ( clone != null )
            {
                clone.InitializeFrom( this );
            }

            return clone;
        }
        #endregion Clone

        #region GetPreferredWidth
        /// <summary>
        /// Returns the width of the longest value in the column.
        /// </summary>
        /// <param name="autoSizeColumnMode">One of the <b>DataGridViewAutoSizeColumnMode</b> enumeration values.</param>
        /// <param name="fixedHeight">Not used parameter.</param>
        /// <returns></returns>
        /// <remarks>
        /// <p class="body">The width of the each cell in the column will be set to the value returned by this method unless it is 
        /// larger than value of the MaxInputWidthInChars property.</p>
        /// <p class="note"><b>Note:</b> This method is called from OnDataSourceChanged and not from this 
        /// property's Set method or settings the GridColumns collection to null. This method calculates cell widths only when grid's 
        /// <b>AutoSizeMode</b> is set to <b>True</b> or the the column's width needs to be adjusted beyond the bounds of the column.</p>
        /// <p class="note"><b>Note:</b> This method always calculates the width needed to fit the editor contents in edit mode (as 
        /// indicated by the DataGridViewAutoSizeColumnMode enumeration). This can result in a Performance hit when measuring significant 
        /// number of rows, depending on the logic of the selected editor and/or custom code in the handler of the 
        /// UltraGridColumn.CellSizeNeeded or UltraGrid.CellSizeNeeded events.</p>
        /// <p class="note"><b>Note:</b> This method ignores the specified Height if DataGridViewAutoSizeColumnMode.AllCells and 
        /// DataGridViewAutoSizeColumnMode.DisplayedCells is specified.</p>
        /// </remarks>
        public override int GetPreferredWidth(DataGridViewAutoSizeColumnMode autoSizeColumnMode, bool fixedHeight)
        {
            // at the moment we only know how to calcualte the width using the
            // AllCells, DisplayedCells or DisplayedCellsExceptHeader
            //
            if( autoSizeColumnMode == DataGridViewAutoSizeColumnMode.Fill
                || autoSizeColumnMode == DataGridViewAutoSizeColumnMode.ColumnHeader
                || autoSizeColumnMode == DataGridViewAutoSizeColumnMode.None)
                return base.GetPreferredWidth (autoSizeColumnMode, fixedHeight);

            int width = 0;

            // for the cases where we can count on the base class to do its job - ask for the width
            //
            bool useColumnHeaderWidth = autoSizeColumnMode == DataGridViewAutoSizeColumnMode.AllCells
                                     || autoSizeColumnMode == DataGridViewAutoSizeColumnMode.DisplayedCells;

            // For AllCells and DisplayedCells the base result, which covers the header, becomes
            // the floor. If the base returns 80 and the widest cell measures 95, the result is 95;
            // if every cell measures under 80, the result stays 80. The ExceptHeader modes start
            // at 0.
            if( useColumnHeaderWidth)
                width = base.GetPreferredWidth(autoSizeColumnMode, fixedHeight);

            // now - check each of the cells

            // figure out where to start the check - based on the 
            //
            bool useDisplayedCells = autoSizeColumnMode == DataGridViewAutoSizeColumnMode.DisplayedCells
                                  || autoSizeColumnMode == DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;

            // Displayed modes start at the first displayed row. When no cell is displayed, the
            // start is RowCount, so the loop runs zero times and the result is the header floor or
            // 0. The other modes start at row 0 and measure every row, at the cost of one editor
            // measurement per row.
            int rowIndex = useDisplayedCells ? ( this.DataGridView.FirstDisplayedCell != null ? this.DataGridView.FirstDisplayedCell.RowIndex : this.DataGridView.RowCount ) : 0;

            for( int i = rowIndex; i < this.DataGridView.RowCount; i++ )
            {
                if( useDisplayedCells )
                {
                    // once we run out of displayed rows - we are done
                    //
                    if( this.DataGridView.GetRowDisplayRectangle(i, false).IsEmpty)
                        break;
                }

                // The cell is looked up by this column's index in each row and is the owner
                // context the editor measures.
                UltraDataGridViewCell cell = this.DataGridView.Rows[ i ].Cells[ this.Index ] as UltraDataGridViewCell;

                // determine the preferred width if the only info we have is
                // a column and a row index
                //
                Size preferredSize = this.Editor.GetSize( this.Owner, cell, false, true, false );

                width = Math.Max(preferredSize.Width, width);
            }

            return width;
        }
        #endregion GetPreferredWidth
        
        #region KeyEntersEditMode
        /// <summary>
        /// Determines whether the key pressed should initiate an edit operation.
        /// </summary>
        /// <param name="e">Information about the key pressed</param>
        /// <returns>True if edit mode should be entered</returns>
        protected internal virtual bool KeyEntersEditMode(KeyEventArgs e)
        {
            // By default no key starts edit mode; derived columns override this to opt in.
            return false;
        }
		#endregion KeyEntersEditMode
        
        #region PrepareForEdit

        /// <summary>
        /// Used to initialize the editor control for editting by this cell..
        /// </summary>
        /// <param name="selectAll">True to select the entire contents of the text box.</param>
        /// <param name="cell">The UltraDataGridViewCell that will be editted</param>
        protected internal virtual void PrepareForEdit(bool selectAll, UltraDataGridViewCell cell)
        {
        }
        #endregion PrepareForEdit

        #region FormattedValue
        /// <summary>
        /// Sets the value of the active editor to the specified value.
        /// </summary>
        /// <value>The object to be formatted.</value>
        protected internal virtual object FormattedValue
        {
            set
            {
                // An assignment is ignored unless the editor is in edit mode. There is no getter;
                // GetFormattedValue supplies the read side.
                if ( this.Editor.IsInEditMode )
                {
                    this.Editor.Value = value;
                }
            }
        }
        #endregion FormattedValue
        
        #region GetFormattedValue
        /// <summary>
        /// Gets the underlying value of the editor in the specified column as already formatted.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cell"></param>
        /// <returns>An object representing the data supplied as the value to the editor.</returns>
        /// <remarks>
        ///   <p class="body">
        /// If the embeddable editor's values has been modified is different than the data value it was initialized 
        /// with, then this property returns the object value associated with the editor. Otherwise, it returns the 
        /// OwnerBase’s GetValue property value.</p>
        /// </remarks>
        protected internal virtual object GetFormattedValue(DataGridViewDataErrorContexts context, UltraDataGridViewCell cell)
        {
            // The editor's value is used only while this cell is in edit mode and the editor
            // reports it valid. Otherwise the stored cell value comes through the owner, so an
            // invalid edit is never returned as the formatted value.
            if (cell.EditorIsInEditMode && this.editor.IsValid)
                return this.Editor.Value;

            return this.Owner.GetValue(cell);
        }
        #endregion GetFormattedValue
        
        #region GetPreferredCellSize
        /// <summary>
        /// Gets an estimated size of the value with respect to the editor used to display it.
        /// </summary>
        /// <param name="rowIndex">The row in which the column will have its width calculated.</param>
        /// <returns>A Size object indicating an estimated height and width needed to fit the assigned value inside a cell with the active editor.</returns>
        /// <remarks>
        ///   <p class="body">
        /// Because the preferred width does not include an elements’ borders or any spacing between elements, we 
        /// must manually add this extra room to the width that is returned by this call. Otherwise, we will be 
        /// slightly clipping elements. The EmbeddableUIElementBase class has properties to get the extra room width
        /// which is described below. For example,</p>
        /// <code>
        /// origPreferredWidth + UIElementBorderStyle.Solid + UIElementButtonStyle.Flat 
        ///     + element.BorderElementThickness + element.ElementPadding;
        /// </code>
        /// </remarks>
        internal Size GetPreferredCellSize(int rowIndex)
        {
            // Measures one row's cell with the same editor call that GetPreferredWidth uses,
            // returning height as well as width.
            UltraDataGridViewCell cell = this.DataGridView.Rows[rowIndex].Cells[this.Index] as UltraDataGridViewCell;

            // determine the preferred width if the only info we have is
            // a column and a row index
            //
            Size preferredSize = this.Editor.GetSize(this.Owner, cell, false, true, false);

            return preferredSize;
        }
        #endregion GetPreferredCellSize
        
        #region GetValueAreaRect
        /// <summary>
        /// Gets the width and height in pixels, which determine the element where the value is supposed to appear.
        /// </summary>
        /// <param name="cell">The UltraGridCell in which the column is selected for a given layout.</param>
        /// <returns>Rectangle identifying the size of the element that represents the cell value.</returns>
        protected internal virtual Rectangle GetValueAreaRect(UltraDataGridViewCell cell)
        {
            // Returns Rectangle.Empty when the cell has no element among the control element's
            // direct children.
            UIElement element = this.GetElementFromCell(cell);
            if (element == null)
                return Rectangle.Empty;

            return element.Rect;
        }
        #endregion GetValueAreaRect

        #region IsInputKey
        /// <summary>
        /// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
        /// </summary>
        /// <param name="keyData">A bitwise combination of Keys that represents the key that was pressed.</param>
        /// <param name="dataGridViewWantsInputKey">
        ///		<p class="body">True if the grid wants to process the key; otherwise, false.</p>
        ///		<param class="note"><b>Note</b> 
        ///		This parameter is not used by this method and is here to allow the cell to exaimine the flag if it wants.</param>
        ///	</param>
        /// <returns>true if the specified key is a regular input key that should be handled by the control; otherwise, false.</returns>
        /// <remarks>
        /// This method is called only by DataGridView.  When a control is hosted by something other than
        /// DataGridView, this method will not be called.
        /// </remarks>
        protected internal virtual bool IsInputKey(System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The grid's own preference is not consulted; the editor alone decides.
            return this.Editor.IsInputKey(keyData);
        }
        #endregion IsInputKey

        #region ParseFormattedValue
        /// <summary>
        /// Returns a value that can then be stored to the underlying datasource.
        /// </summary>
        /// <param name="formattedValue">The value that was returned from an editor.</param>
        /// <param name="cellStyle"></param>
        /// <returns>The value to be set in the data source.</returns>
        /// <remarks>
        /// <p class="body">This method is called before a new value for a cell is pushed to the data source. 
        /// The new value may be determined by an editor.  This method allows the parsing of the value set by the editor as formatted.</p>
        /// <p class="note">Override this method if you need to perform parsing or other processing to convert a value before it is 
        /// pushed to the associated data storage.  This can be helpful in converting a value to fit columns arrangement or contraints.</p> 
        /// <para class="note"><b>Note: </b>Any exceptions thrown by this method will be translated into 
        /// DataError notifications for the data grid through CellValuePushed event or UltraGridCell.Push method, whereby if the push fails, 
        /// the DataError event will be fired and gives you a chance to handle the exception. For example, you can check the value 
        /// supplied to this method and throw an exception if the value doesn't conform to the constraints. You would then 
        /// catch the conversion exception in the DataError event handler to notify the user of the error.</para>
        /// </remarks>
        /// <seealso cref="UltraColumnBase.FormattedValueType"/>
        /// <exclude/>
        protected internal virtual object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle)
        {
            // The default is a pass-through: the value the editor produced is stored unchanged.
            return formattedValue;
        }
        #endregion ParseFormattedValue

        #region OnCellMouseDown
        /// <summary>
        /// Called when the cell contained in the column is clicked.
        /// </summary>
        /// <param name="e">Information about the mouse event.</param>
        protected internal virtual void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // The press is stored even when the cell is not in edit mode, so a later
            // ProcessMouseDown call can still replay it.
            lastCellMouseDownEventArgs = new WeakReference(e);

            UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;

            // Only if the editor is in edit mode pass the message on...
            //
            if (cell.EditorIsInEditMode)
            {
				// The press is forwarded to the control element only while this cell's editor is
				// in edit mode. Otherwise nothing is forwarded and the stored arguments stay
				// available for a later replay.
				this.ProcessMouseDown(e);
            }
        }
		#endregion OnCellMouseDown

		#region OnCellMouseUp
		/// <summary>
		/// Called when the mouse button is released over a cell in the grid column.
		/// </summary>
		/// <param name="e">Information about the mouse event.</param>
		protected internal virtual void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
		{
            // The release is stored for every cell of this column, whether or not the editor is
            // editing.
            lastCellMouseUpEventArgs = new WeakReference(e);

			UltraDataGridViewCell cell = this.DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as UltraDataGridViewCell;

			// Only if the editor is in edit mode pass the message on...
			//
			if (cell.EditorIsInEditMode)
			{
                this.ProcessMouseUp(cell);

                // The release is cleared once delivered, so a later ProcessMouseUp call for the
                // same cell cannot deliver it a second time. The stored mouse-down arguments are
                // not cleared here.
                lastCellMouseUpEventArgs = null;
			}
		}
		#endregion OnCellMouseUp
        
        #region OnCellKeyPress
        /// <summary>
        /// Called when the cell in the column is focused and the user presses a key.
        /// </summary>
        /// <param name="e">Information about the keystroke.</param>
        /// <param name="rowIndex">The row index in the collection associated with the key depressed.</param>
        protected internal virtual void OnCellKeyPress(KeyPressEventArgs e, int rowIndex)
        {
        }
        #endregion OnCellKeyPress

        #region OnCellKeyDown
		/// <summary>
		/// Called when a key is pressed down in the cell of the column.
		/// </summary>
		/// <param name="e">Information about the keystroke.</param>
		/// <param name="rowIndex">The row index in the collection associated with the key depressed.</param>
		protected internal virtual void OnCellKeyDown(KeyEventArgs e, int rowIndex)
		{
		}
		#endregion OnCellKeyDown
        #endregion // Public

        #region Private/Internal

        internal void ProcessMouseDown( DataGridViewCell cell )
        {
            // The stored arguments may come from another column on this thread or from an earlier
            // click. They are replayed only when grid, row and column all match the given cell.
            DataGridViewCellMouseEventArgs args = Utilities.GetWeakReferenceTarget( lastCellMouseDownEventArgs ) as DataGridViewCellMouseEventArgs;

            if ( null != args &&
                cell.DataGridView == this.DataGridView &&
                args.RowIndex == cell.RowIndex &&
                args.ColumnIndex == cell.ColumnIndex )
            {
                this.ProcessMouseDown( args );
            }
        }

        /// <summary>
        /// Send the WM_LBUTTONDOWN event to the ControlUIElement object.
        /// This lets the ControlUIElement tell the embeddable editor to exit editmode,
        /// which save the value in the cell.
        /// </summary>
        /// <remarks>
        /// <p class="body">This routine is designed to be called when a cell exits editmode, but
        /// the editor is still in edit mode (the normal condition).  When this happens, we need
        /// to notify the editor that the mouse was clicked, because the click did not send a
        /// notification to the EmbeddableEditorBase object since the mouse message occurred over
        /// a different cell.</p>
        /// <p class="note">This code only
        /// handles left button mouse clicks.</p>
        /// <p class="note">We assume the user typed the increment/decrement button within the normal margins
        /// around the cell, so we map the coordinates relative to the cell's overall edge.  Because the position
        /// within the x-y are used to determine the cell top/bottom/left/right within the ControlUIElement,
        /// these values just need to be within the relative margins.</p>
        /// </remarks>
        protected internal void ProcessMouseDown()
        {
            // Unlike the overload taking a cell, this replays whatever press was last stored on
            // the thread, without matching it to a grid, row or column.
            DataGridViewCellMouseEventArgs args = Utilities.GetWeakReferenceTarget(lastCellMouseDownEventArgs) as DataGridViewCellMouseEventArgs;

            this.ProcessMouseDown(args);
        }

        private void ProcessMouseDown( DataGridViewCellMouseEventArgs args )
        {
            if (args == null)
                return;

            // Cell mouse arguments are relative to the cell, while the control element works in
            // grid client coordinates, so the cell's display origin is added. A cell displayed at
            // (120, 44) with the press at (7, 3) inside it yields (127, 47). A cell that is not
            // displayed gives an empty rectangle, which leaves the point cell-relative.
            Rectangle cellRect = this.DataGridView.GetCellDisplayRectangle(args.ColumnIndex, args.RowIndex, false);

            MouseEventArgs mouseArgs = new MouseEventArgs(
                args.Button, args.Clicks, cellRect.X + args.X, cellRect.Y + args.Y, args.Delta);

            // The translated press goes to this column's control element, which is created on
            // first use and needs the column to be in a grid.
            this.ControlUIElement.InternalProcessMouseDown(this.DataGridView, mouseArgs);
        }

        internal void ProcessMouseUp(DataGridViewCell cell)
        {
            DataGridViewCellMouseEventArgs args = Utilities.GetWeakReferenceTarget(lastCellMouseUpEventArgs) as DataGridViewCellMouseEventArgs;

            if (null != args &&
                cell.DataGridView == this.DataGridView &&
                args.RowIndex == cell.RowIndex &&
                args.ColumnIndex == cell.ColumnIndex)
            {
                this.ProcessMouseUp(args);
            }
        }

        /// <summary>
        /// Send the WM_LBUTTONUP event to the ControlUIElement object.
        /// This lets the ControlUIElement tell the embeddable editor to exit editmode,
        /// which save the value in the cell.
        /// </summary>
        /// <remarks>
        /// <p class="body">This routine is designed to be called when a cell exits editmode, but
        /// the editor is still in edit mode (the normal condition).  When this happens, we need
        /// to notify the editor that the mouse was clicked, because the click did not send a
        /// notification to the EmbeddableEditorBase object since the mouse message occurred over
        /// a different cell.</p>
        /// <p class="note">This code only
        /// handles left button mouse clicks.</p>
        /// <p class="note">We assume the user typed the increment/decrement button within the normal margins
        /// around the cell, so we map the coordinates relative to the cell's overall edge.  Because the position
        /// within the x-y are used to determine the cell top/bottom/left/right within the ControlUIElement,
        /// these values just need to be within the relative margins.</p>
        /// </remarks>
        protected internal void ProcessMouseUp()
        {
            // Like ProcessMouseDown(), this replays the last stored release on the thread without
            // matching it to a cell.
            DataGridViewCellMouseEventArgs args = Utilities.GetWeakReferenceTarget(lastCellMouseUpEventArgs) as DataGridViewCellMouseEventArgs;

            this.ProcessMouseUp(args);
        }

        private void ProcessMouseUp(DataGridViewCellMouseEventArgs args)
        {
            if (args == null)
                return;

            // The same cell-to-grid coordinate translation as for the press: the cell's display
            // origin plus the cell-relative point.
            Rectangle cellRect = this.DataGridView.GetCellDisplayRectangle(args.ColumnIndex, args.RowIndex, false);

            MouseEventArgs mouseArgs = new MouseEventArgs(
                args.Button, args.Clicks, cellRect.X + args.X, cellRect.Y + args.Y, args.Delta);

            this.ControlUIElement.InternalProcessMouseUp(this.DataGridView, mouseArgs);
        }

        /// <summary>
        /// Every subscription here has a matching removal in UnHookGridEvents. The two lists must
        /// stay in step, or a grid the column has left keeps calling into it.
        /// </summary>
        private void HookGridEvents(DataGridView grid)
        {
            // A null grid means the column has no grid, so nothing is hooked.
            if (grid == null)
                return;

            // Hook into the the grid's events...
            // 
            grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
            grid.CellEndEdit += new DataGridViewCellEventHandler(this.grid_CellEndEdit);

            // When something happens in the grid (like the grid's height changes), 
            // we always rebuild the UI layout. So if we happen to be in edit mode, 
            // we have to exit edit mode (thereby saving the cell's value) in such a 
            // situation.
            //
            // Hook into the element size changed events so we can know when to exit 
            // edit mode.
            //
            grid.BorderStyleChanged += new EventHandler(this.grid_ElementSizeChanged);
            grid.CellBorderStyleChanged += new EventHandler(this.grid_ElementSizeChanged);
            grid.ColumnHeadersHeightChanged += new EventHandler(this.grid_ElementSizeChanged);
            grid.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.grid_ElementSizeChanged);
            grid.MarginChanged += new EventHandler(this.grid_ElementSizeChanged);
            grid.RowHeadersWidthChanged += new EventHandler(this.grid_ElementSizeChanged);
            grid.RowHeightChanged += new DataGridViewRowEventHandler(this.grid_ElementSizeChanged);
            grid.Scroll += new ScrollEventHandler(this.grid_ElementSizeChanged);
            grid.Sorted += new EventHandler(this.grid_ElementSizeChanged);
            // Disposal is hooked so the editor and the control element are released together with
            // the grid.
            grid.Disposed += new EventHandler(this.grid_Disposed);
            // Row additions and removals arrive with CollectionChangeEventArgs.
            // grid_ElementSizeChanged recognises these and does not end the edit for them.
            grid.Rows.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(this.grid_ElementSizeChanged);

            grid.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.grid_ElementSizeChanged);
        }

        private void UnHookGridEvents(DataGridView grid)
        {
            // Unhook into all the events for the cell...
            // 
            if (grid != null)
            {
                grid.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
                grid.CellEndEdit -= new DataGridViewCellEventHandler(this.grid_CellEndEdit);

                // Unhook from the element size changed events.
                //
                grid.BorderStyleChanged -= new EventHandler(this.grid_ElementSizeChanged);
                grid.CellBorderStyleChanged -= new EventHandler(this.grid_ElementSizeChanged);
                grid.ColumnHeadersHeightChanged -= new EventHandler(this.grid_ElementSizeChanged);
                grid.ColumnWidthChanged -= new DataGridViewColumnEventHandler(this.grid_ElementSizeChanged);
                grid.MarginChanged -= new EventHandler(this.grid_ElementSizeChanged);
                grid.RowHeadersWidthChanged -= new EventHandler(this.grid_ElementSizeChanged);
                grid.RowHeightChanged -= new DataGridViewRowEventHandler(this.grid_ElementSizeChanged);
                grid.Scroll -= new ScrollEventHandler(this.grid_ElementSizeChanged);
                grid.Sorted -= new EventHandler(this.grid_ElementSizeChanged);
                grid.Disposed -= new EventHandler(this.grid_Disposed);
                grid.Rows.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(this.grid_ElementSizeChanged);
                grid.ColumnDisplayIndexChanged -= new DataGridViewColumnEventHandler(this.grid_ElementSizeChanged);
            }
        }

        #region GetElementFromCell
        /// <summary>
        /// Finds the cell in the appropriate EmbeddableUIElementBase.ChildElements collection of the UltraColumnControlUIElement.
        /// </summary>
        /// <param name="cell">The cell element to retrieve</param>
        /// <returns>The element if found, null otherwise</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal EmbeddableUIElementBase GetElementFromCell(UltraDataGridViewCell cell)
        {
            // Reading ControlUIElement creates the element on first use, which needs the column to
            // be in a grid.
            return GetElementFromCell(cell, this.ControlUIElement.ChildElements);
        }

		/// <summary>
		/// Finds the cell in the specified EmbeddableUIElementBase.ChildElements collection.
		/// </summary>
		/// <param name="cell">The cell element to retrieve</param>
		/// <param name="elements">The element collection to search</param>
		/// <returns>The element if found, null otherwise</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal EmbeddableUIElementBase GetElementFromCell(UltraDataGridViewCell cell, UIElementsCollection elements)
        {
            // Only direct children are searched, and the match is by reference to the cell held as
            // owner context. Children that are not embeddable elements are skipped. The result is
            // null when the cell has no element yet.
            foreach (UIElement childElement in elements)
            {
                EmbeddableUIElementBase element = childElement as EmbeddableUIElementBase;
                if (element == null)
                    continue;

                if (element.OwnerContext == cell)
                {
                    return element;
                }
            }
            return null;
        }
        #endregion GetElementFromCell
        #endregion Private/Internal

        #region OnAfterEnterEditMode
        /// <summary>
        /// Fires the AfterEnterEditMode event.
        /// </summary>
        /// <param name="e">EventArgs object associated with the event.</param>
        protected virtual void OnAfterEnterEditMode(EventArgs e)
        {
            // The handler is copied into a local before the null check, so a removal between the
            // check and the call cannot cause a null invocation.
            EventHandler eh = (EventHandler)this.Events[EVENT_AFTERENTEREDITMODE];
            if (eh != null)
                eh(this, e);
        }
        #endregion OnAfterEnterEditMode

        #region OnAfterExitEditMode
        /// <summary>
        /// Fires the AfterExitEditMode event.
        /// </summary>
        /// <param name="e">EventArgs object associated with the event.</param>
        protected virtual void OnAfterExitEditMode(EventArgs e)
        {
            EventHandler eh = (EventHandler)this.Events[EVENT_AFTEREXITEDITMODE];
            if (eh != null)
                eh(this, e);
        }
        #endregion OnAfterExitEditMode

        #region OnMouseEnterElement
        /// <summary>
        /// Raises the <see cref="MouseEnterElement"/> event.
        /// </summary>
        /// <param name="e">A <see cref="UIElementEventArgs"/> object that contains the event data.</param>
        /// <remarks>
        /// <p class="body">Click on any of the grid elements to see the object's corresponding help topic "UIElement". The collapsed group-by rows and collapsible headers in the gallery view are also UIElement objects.</p>
        /// </remarks>
        /// <seealso cref="OnMouseLeaveElement"/>
        /// <seealso cref="UIElementEventArgs"/>
        protected virtual void OnMouseEnterElement( UIElementEventArgs e )
        {
            UIElementEventHandler eh = (UIElementEventHandler)this.Events[EVENT_MOUSEENTERELEMENT];
            if (eh != null)
                eh(this, e);
        }
        #endregion OnMouseEnterElement

        #region OnMouseLeaveElement
        /// <summary>
        /// Raises the <see cref="MouseLeaveElement"/> event.
        /// </summary>
        /// <param name="e">A <see cref="UIElementEventArgs"/> object that contains the event data.</param>
        /// <remarks>
        /// <p class="body">Click on any of the grid elements to see the object's corresponding help topic "UIElement". The collapsed group-by rows and collapsible headers in the gallery view are also UIElement objects. </p>
        /// </remarks>
        /// <seealso cref="OnMouseEnterElement"/>
        /// <seealso cref="UIElementEventArgs"/>
        protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
        {
            UIElementEventHandler eh = (UIElementEventHandler)this.Events[EVENT_MOUSELEAVEELEMENT];
            if (eh != null)
                eh(this, e);
        }
        #endregion OnMouseLeaveElement

        #region Private/Internal

        #region ResolveAppearance

        /// <summary>
        /// Resolves the appearance of the embeddable editor.
        /// </summary>
        /// <param name="ownerContext">The owner context for which the appearance is requested.</param>
        /// <param name="appearance">The appearance object whose properties are resolved.</param>
        /// <param name="requestedProps">Flags indicating specific properties to be resolved.</param>
        /// <param name="area">An enum value indicating the area the appearance will be applied to.</param>
        /// <param name="hotTracking">Set to true if the result requested is for hot tracking.</param>
        /// <param name="customArea">A string value indicating the desired editor area if Area is Custom.  This is only provided as a string since one part may wish to use this functionality but not have the enum value available.</param>
        protected internal void ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
            // The context is the cell being drawn. Its edit state and selection decide which
            // phases run; the normal phase always runs last.
            UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;

            // Determine the appearance by phase.
            // 
            if (cell.EditorIsInEditMode)
                this.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, AppearancePhase.EditMode);

            // Selection colours are resolved after the edit-mode appearance and before the normal
            // phase. Each phase fills a property only while it is still requested and unset, so
            // the first phase to supply a value wins. Edit appearance beats selected appearance,
            // which beats the column's normal appearance and the cell style.
            if (cell.Selected)
            {
                this.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, AppearancePhase.Selected);
            }

            // The normal phase of resolving appearances gets called below.
            // 
                this.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, AppearancePhase.Normal);
        }
        #endregion ResolveAppearance

        #region ResolveAppearancePhase
        /// <summary>
        /// Resolves the appearance of the embeddable editor by the requested phase.
        /// </summary>
        /// <param name="ownerContext">The owner context for which the appearance is requested.</param>
        /// <param name="appearance">The appearance object whose properties are resolved.</param>
        /// <param name="requestedProps">Flags indicating specific properties to be resolved.</param>
        /// <param name="area">An enum value indicating the area the appearance will be applied to.</param>
        /// <param name="hotTracking">Set to true if the result requested is for hot tracking.</param>
        /// <param name="customArea">A string value indicating the desired editor area if Area is Custom.  This is only provided as a string since one part may wish to use this functionality but not have the enum value available.</param>
        /// <param name="phase">Indicates which appearance should be used.</param>
        protected internal virtual void ResolveAppearancePhase(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, AppearancePhase phase)
        {
            // Sort the appearance resolution calls by the phase.  By making this virtual the derived
            // objects can amend the appearance further if they wish, although the information is not
            // available to allow them to determine what to look for.
            // 
            switch (phase)
            {
                // The edit-mode appearance is merged only when one has been assigned to the
                // column.
                case AppearancePhase.EditMode:
                {
                    if (this.HasEditCellAppearance)
                        this.EditCellAppearance.MergeData(ref appearance, ref requestedProps);
                    break;
                }
                case AppearancePhase.Selected:
                {
                    this.ResolveSelectedCellAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
                    break;
                }
                case AppearancePhase.Normal:
                {
                    if (this.HasCellAppearance)
                        this.CellAppearance.MergeData(ref appearance, ref requestedProps);

                    // The column's CellAppearance is merged before the cell style, so any property
                    // it sets takes precedence over the DataGridView style.
                    ResolveCellStyle(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);

                    break;
                }
            }
        }
        #endregion ResolveAppearancePhase

        #region ResolveSelectedCellAppearance

        /// <summary>
        /// An assigned SelectedCellAppearance is applied first. The cell style's selection colours
        /// then fill back colour and fore colour only if these are still unset.
        /// </summary>
        private void ResolveSelectedCellAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
            // Check to see if the appearance has been set first.
            // 
            if (this.HasSelectedCellAppearance)
                this.SelectedCellAppearance.MergeData(ref appearance, ref requestedProps);

            // Resolve selection appearance from DataGridViewCellStyle like the core does.
            // 
            UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
            DataGridViewCellStyle cellStyle = cell.InheritedStyle;

            if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.BackColor) )
            {
                // Color.Empty in the inherited style means no selection back colour was chosen, so
                // the system highlight colour is used.
                if (cellStyle.SelectionBackColor == Color.Empty)
                    appearance.BackColor = SystemColors.Highlight;
                else
                    appearance.BackColor = cellStyle.SelectionBackColor;

                // Clearing the flag keeps the normal phase from replacing the selection colour
                // with the cell's plain BackColor.
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor) )
            {
                if (cellStyle.SelectionForeColor == Color.Empty)
                    appearance.ForeColor = SystemColors.Highlight;
                else
                    appearance.ForeColor = cellStyle.SelectionForeColor;

                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }
        }
        #endregion ResolveSelectedCellAppearance

        #region ResolveCellStyle
        /// <summary>
        /// Maps the grid's inherited cell style onto the appearance. Colours fall back to system
        /// colours when the style leaves them empty; disabled colours always come from system
        /// colours.
        /// </summary>
        private static void ResolveCellStyle( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
        {
            UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
            DataGridViewCellStyle cellStyle = cell.InheritedStyle;

            // Background Color
            // 
            if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.BackColor) )
            {
                // The cell's current selection picks between the plain and selection colours.
                if (!cell.Selected)
                {
                    if (cellStyle.BackColor == Color.Empty)
                        appearance.BackColor = SystemColors.Window;
                    else
                        appearance.BackColor = cellStyle.BackColor;
                }
                else
                {
                    if (cellStyle.SelectionBackColor == Color.Empty)
                        appearance.BackColor = SystemColors.Highlight;
                    else
                        appearance.BackColor = cellStyle.SelectionBackColor;
                }

                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            // Foreground Color
            // 
            if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor) )
            {
                if (!cell.Selected)
                {
                    if (cellStyle.ForeColor == Color.Empty)
                        appearance.ForeColor = SystemColors.WindowText;
                    else
                        appearance.ForeColor = cellStyle.ForeColor;
                }
                else
                {
                    if (cellStyle.SelectionForeColor == Color.Empty)
                        appearance.ForeColor = SystemColors.HighlightText;
                    else
                        appearance.ForeColor = cellStyle.SelectionForeColor;
                }

                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }

            // Back Color Disabled
            // 
            if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled) )
            {
                appearance.BackColorDisabled = SystemColors.Control;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
            }

            // Fore Color Disabled
            // 
            if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled) )
            {
                appearance.ForeColorDisabled = SystemColors.ControlDark;
                requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
            }

            // Font Stuff
            // 
            if (cellStyle.Font != null)
            {
                // Alignment and text trimming also sit inside the font check, so when the
                // inherited style has no font, none of them are resolved here.
                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.FontSize) )
                {
                    // The font size is copied in points, the unit the font itself reports.
                    appearance.FontData.SizeInPoints = cellStyle.Font.SizeInPoints;
                    requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
                }

                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign) )
                {
                    // Alignment is split into horizontal and vertical parts: MiddleRight becomes
                    // HAlign.Right here and VAlign.Middle below.
                    appearance.TextHAlign = GetHAlign(cellStyle.Alignment);
                    requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
                }

                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign) )
                {
                    appearance.TextVAlign = GetVAlign(cellStyle.Alignment);
                    requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
                }

                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.FontName) )
                {
                    appearance.FontData.Name = cellStyle.Font.Name;
                    requestedProps = requestedProps & ~AppearancePropFlags.FontName;
                }

                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.FontBold) )
                {
                    appearance.FontData.Bold = GetDefaultableBoolean(cellStyle.Font.Bold);
                    requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
                }

                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.FontItalic) )
                {
                    appearance.FontData.Italic = GetDefaultableBoolean(cellStyle.Font.Italic);
                    requestedProps = requestedProps & ~AppearancePropFlags.FontItalic;
                }

                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.FontStrikeout) )
                {
                    appearance.FontData.Strikeout = GetDefaultableBoolean(cellStyle.Font.Strikeout);
                    requestedProps = requestedProps & ~AppearancePropFlags.FontStrikeout;
                }

                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.FontUnderline) )
                {
                    appearance.FontData.Underline = GetDefaultableBoolean(cellStyle.Font.Underline);
                    requestedProps = requestedProps & ~AppearancePropFlags.FontUnderline;
                }

                if ( ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.TextTrimming ) )
                {
                    // Trimming is always ellipsis at character level; the cell style has no
                    // setting for it.
                    appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                    requestedProps = requestedProps & ~AppearancePropFlags.TextTrimming;
                }
            }
        }
        #endregion ResolveCellStyle

        #region ShouldSetAppearanceProp
        /// <summary>
        /// Determine if the value for the appearance prop has already been set.
        /// IMPORTANT:  Call this AFTER determining if a value needs to be resolved!
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        /// <param name="propFlag"></param>
        /// <returns></returns>
        protected internal static bool ShouldSetAppearanceProp( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags propFlag )
        {
            // True only when the property is requested and the appearance does not already hold a
            // value. With requestedProps = BackColor | ForeColor and ForeColor already set on the
            // appearance, this returns true for BackColor and false for ForeColor. Callers clear
            // the flag from requestedProps after assigning, which keeps later phases from
            // overwriting the value.
            return ((requestedProps & propFlag) != 0 && !appearance.HasPropertyBeenSet(propFlag));
        }
        #endregion ShouldSetAppearanceProp

        #region GetDefaultableBoolean
        private static DefaultableBoolean GetDefaultableBoolean( bool value)
        {
            return value ? DefaultableBoolean.True : DefaultableBoolean.False;
        }
        #endregion GetDefaultableBoolean

        #region GetHAlign
        /// <summary>
        /// NotSet, and any value outside the nine named positions, maps to HAlign.Default.
        /// </summary>
        private static HAlign GetHAlign( DataGridViewContentAlignment dataGridViewContentAlignment)
        {
            switch (dataGridViewContentAlignment)
            {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    return HAlign.Left;

                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HAlign.Center;

                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HAlign.Right;
            }

            return HAlign.Default;
        }
        #endregion GetHAlign

        #region GetVAlign
        /// <summary>
        /// NotSet, and any value outside the nine named positions, maps to VAlign.Default.
        /// </summary>
        private static VAlign GetVAlign(DataGridViewContentAlignment dataGridViewContentAlignment)
        {
            switch (dataGridViewContentAlignment)
            {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.TopRight:
                    return VAlign.Top;

                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.MiddleRight:
                    return VAlign.Middle;

                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.BottomRight:
                    return VAlign.Bottom;
            }

            return VAlign.Default;
        }
        #endregion GetVAlign
        #endregion Private/Internal

        #region SafeDirtyChildElements
        /// <summary>
        /// Same as DirtyChildElements but handles the case when cachedGrid or the UIElement is null.
        /// </summary>        
        protected internal void SafeDirtyChildElements()
        {
            // Does nothing until the control element exists, so property setters may run before
            // the column is in a grid. Only this column's display rectangle is invalidated, not
            // the whole grid.
            if (this.controlUIElement != null)
            {
                this.controlUIElement.DirtyChildElements(false);

                if (this.DataGridView != null)
                    this.DataGridView.Invalidate(this.DataGridView.GetColumnDisplayRectangle(this.Index, true));
            }
        }
        #endregion // SafeDirtyChildElements

        #region InitializeEditor
        /// <summary>
        /// Called when the editor is initialized (created).
        /// </summary>
        protected virtual void InitializeEditor()
        {
            // Runs once per editor instance, from the Editor property right after CreateEditor.
            this.editor.KeyDown += new KeyEventHandler(this.editor_KeyDown);
            this.editor.ValueChanged += new EventHandler(this.editor_ValueChanged);
            this.editor.AfterEnterEditMode += new EventHandler(this.editor_AfterEnterEditMode);
            this.editor.AfterExitEditMode += new EventHandler(this.editor_AfterExitEditMode);
            this.editor.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
        }
        #endregion // InitializeEditor

        #region CreateEditor
        /// <summary>
        /// Creates the editor.
        /// </summary>
        /// <returns></returns>
        protected abstract EmbeddableEditorBase CreateEditor();
        #endregion // CreateEditor

        #region CreateOwner
        /// <summary>
        /// Creates the owner that provides the editor with information about the column.
        /// </summary>
        /// <returns></returns>
        protected abstract UltraColumnBase.ColumnOwner CreateOwner();
        #endregion // CreateOwner

        #region InitializeFrom

        /// <summary>
        /// Initializes a newly cloned instance properties from a previous instance.
        /// </summary>
        /// <param name="source">The instance from which to copy properties.</param>
        protected virtual void InitializeFrom(UltraColumnBase source)
        {
            // Throws when source is null, before anything is copied.
            if ( source == null )
            {
                throw new ArgumentNullException();
            }

            // Appearances are cloned rather than shared, so editing one column's appearance leaves
            // the other untouched. When the source has no appearance, any appearance on this
            // instance is reset.
            if ( source.HasCellAppearance )
            {
				this.CellAppearance = source.CellAppearance.Clone() as AppearanceBase;
            }
            else if ( this.HasCellAppearance )
            {
				this.ResetCellAppearance();
            }

			if ( source.HasEditCellAppearance )
			{
				this.EditCellAppearance = source.EditCellAppearance.Clone() as AppearanceBase;
			}
			else if ( this.HasEditCellAppearance )
			{
				this.ResetEditCellAppearance();
			}

			if ( source.HasSelectedCellAppearance )
			{
				this.SelectedCellAppearance = source.SelectedCellAppearance.Clone() as AppearanceBase;
			}
			else if ( this.HasSelectedCellAppearance )
			{
				this.ResetSelectedCellAppearance();
			}

            // Filters are copied by reference, so both columns use the same filter objects. The
            // editor and owner are not copied; each instance creates its own on first use.
            this.buttonStyle = source.buttonStyle;
            this.creationFilter = source.creationFilter;
            this.defaultNewRowValue = source.defaultNewRowValue;
            this.displayStyle = source.displayStyle;
            this.drawFilter = source.drawFilter;
            this.flatMode = source.flatMode;
            this.supportsThemes = source.supportsThemes;
            this.transparentColor = source.transparentColor;
        }
        #endregion // InitializeFrom
        #endregion Class Methods

        #region Properties
        #region Protected
        #region Events

        /// <summary>
        /// Gets the list of event handlers that are attached to this object.
        /// </summary>
        protected Infragistics.Shared.EventHandlerDictionary Events
        {
            get
            {
                if (this.events == null)
                {
                    this.events = new Infragistics.Shared.EventHandlerDictionary(8);
                }
                return this.events;
            }
        }
        #endregion Events

        #region SubObjectPropChangeEventHandler

        /// <summary>
        /// Gets a reference to the SubObjectPropChangeEventHandler that is assigned to be notified of changes to the embeddable editor.
        /// </summary>
        /// <value>
        /// <p class="body">Use this event handler when a user-interface object handles sub-object notification.  This handler uses the 
        /// OnSubObjectPropChanged method for embeddable elements to notify a control that a change has occurred on a sub-object.</p>
        /// </value>
        /// <remarks>
        /// <p class="body">When the control that owns the embeddable element is notified, the control generally takes steps to notify 
        /// the element it must update its user interface.  Since the control knows about the owning objects it has to deal with when 
        /// sub-objects are also embeddable, it is in a good position to notify the appropriate object to handle updating the UI.  For 
        /// objects that don't contain other embeddable elements, or where the control can't evaluate sub-objects in a manner that will 
        /// narrow down the source, this event handler can be used.</p>
        /// </remarks>
        protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeEventHandler
        {
            get
            {
                // One delegate instance is created and reused, so the holders and the editor are
                // all attached with the same delegate.
                if (this.subObjectPropChangeEventHandler == null)
                    this.subObjectPropChangeEventHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
                return this.subObjectPropChangeEventHandler;
            }
        }
        #endregion // SubObjectPropChangeEventHandler

        #region Owner
        /// <summary>
        /// Returns a provider class that supplies required functionality for providing a reference to the owning control.
        /// </summary>
        /// <value>An object reference for the owner of an embeddable editor.</value>
        protected internal UltraColumnBase.ColumnOwner Owner
        {
            get
            {
                // Created on first use through the abstract CreateOwner and kept for the lifetime
                // of the column.
                if (this.owner == null)
                    this.owner = this.CreateOwner();
                return this.owner;
            }
        }
        #endregion Owner
        #region ControlUIElement
        /// <summary>
        /// Gets the UI element for this column.
        /// </summary>
        protected internal UltraColumnControlUIElement ControlUIElement
        {
            get
            {
                // Built lazily against the current grid and sized to its client area at that
                // moment. It is dropped whenever the grid changes or is disposed, and reading it
                // requires the column to be in a grid.
                if (this.controlUIElement == null)
                {
                    this.controlUIElement = new UltraColumnControlUIElement(this.DataGridView, this);
                    this.controlUIElement.Rect = this.DataGridView.ClientRectangle;
                }

                return this.controlUIElement;
            }
        }
        #endregion // ControlUIElement        
        #region DefaultValueType
        /// <summary>
        /// Gets the default type of the value to be formmated.
        /// </summary>
        /// <value>
        /// <p class="body">If the property class hasn't been initialized then System.Object type is returned as a default value.</p>
        /// </value>
        /// <remarks>
        /// <p class="body">This property exposes the default list of properties for a column, as they appear on the design-time window 
        /// automatically generated during a column setup. To programmatically override a default value of any editor type returned by 
        /// this function, create your own set of PropertyDescriptor and Attributes and pass that set to the RefreshProperties method.</p>
        /// </remarks>
        /// <exclude/>
        protected internal virtual System.Type DefaultValueType
        {
            get
            {
                return typeof(object);
            }
        }
        #endregion DefaultValueType

        #region DisplayStyleResolved

        internal EmbeddableElementDisplayStyle DisplayStyleResolved
        {
            get
            {
                EmbeddableElementDisplayStyle style = this.DisplayStyle;

                // Default is shown as Standard, so the owner never hands Default to the editor.
                if (style == EmbeddableElementDisplayStyle.Default)
                    style = EmbeddableElementDisplayStyle.Standard;

                return style;
            }
        }
        #endregion DisplayStyleResolved

        #region ShouldEnterEditModeResolved
        internal bool ShouldEnterEditModeResolved
        {
            get
            {
                // **************************************************************************
                // We should always enter edit mode when called prammatically even if 
                // EnterEditModeOnClick is set to false
                // **************************************************************************
                if (this.DataGridView.EditMode == DataGridViewEditMode.EditProgrammatically)
                    return true;

                // Under any other edit mode the shouldEnterEditMode flag decides, and
                // grid_CellBeginEdit cancels the edit when it is false.
                return this.shouldEnterEditMode;
            }                
        }
        #endregion ShouldEnterEditModeResolved        
        #endregion Protected

        #region Public
        #region CellAppearance

        /// <summary>
        /// Gets or sets the appearance to be used when a cell in the column does not have focus.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>CellAppearance</b> property returns a reference to an AppearanceHolder 
        /// instance, if the property has not been explicitly set to an AppearanceBase instance. The AppearanceBase
        /// property has a <b>Reset</b> method that you can call to restore the object to its default state.</para>
        /// <seealso cref="AppearanceBase"/>
        /// <p class="note"><b>Note: </b> 
        /// The cell appearance is applied over the appearance that may have been assigned to the row containing the cell.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_P_CellAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CellAppearance
        {
            get
            {
                // Reading the property creates an empty holder. Whether an appearance was assigned
                // is told by HasCellAppearance, not by a null check on this getter.
                if (this.cellAppearanceHolder == null)
                {
                    this.cellAppearanceHolder = new AppearanceHolder();
                    this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                }

                return this.cellAppearanceHolder.Appearance;
            }

            set
            {
                // A value is stored only when there is no holder, no appearance yet, or a
                // different instance. Otherwise the assignment does nothing and nothing is
                // redrawn.
                if (this.cellAppearanceHolder == null || 
                    !this.cellAppearanceHolder.HasAppearance || 
                    value != this.cellAppearanceHolder.Appearance)
                {
                    if (this.cellAppearanceHolder == null)
                    {
                        this.cellAppearanceHolder = new AppearanceHolder();
                        this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                    }

                    this.cellAppearanceHolder.Appearance = value;

                    this.SafeDirtyChildElements();
                }
            }
        }
        #region HasCellAppearance
        /// <summary>
        /// Returns true if an appearance object has been allocated for the CellAppearance property. 
        /// </summary>
        /// <seealso cref="CellAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public bool HasCellAppearance
        {
            get
            {
                return this.cellAppearanceHolder != null && this.cellAppearanceHolder.HasAppearance;
            }
        }
        #endregion HasCellAppearance

        #region ShouldSerializeCellAppearance
        /// <summary>
        /// Tells whether the CellAppearance property needs to be Serialized 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCellAppearance()
        {
            return this.HasCellAppearance && this.cellAppearanceHolder.ShouldSerialize();
        }
        #endregion ShouldSerializeCellAppearance

        #region ResetCellAppearance

        /// <summary>
        /// Resets the CellAppearance to its default (empty) state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCellAppearance()
        {
            if (this.HasCellAppearance)
                this.cellAppearanceHolder.Reset();
        }
        #endregion ResetCellAppearance
        #endregion CellAppearance

        #region ButtonStyle
        /// <summary>
        /// Indicates the appearance of the button in the embeddable element. 
        /// </summary>
        /// <value>On default an object of UIElementButtonStyle type is returned, which identifies appearance of the button in the embeddable element. </value>
        /// <remarks>
        /// <p class="body">
        /// Rarely an element missing any of its parts (button for example) would be need a change 
        /// in an appearance as a result of its state changing from normal or hot to any other 
        /// applicable sate. This is because the element would still be hidden from view, and 
        /// therefore not experiencing any appearance changing while the element is in hover state, 
        /// unless some calculation algorithm has been modified to produce such an appearance change.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_P_ButtonStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(UIElementButtonStyle.Default)]
        public UIElementButtonStyle ButtonStyle
        {
            get
            {
                return this.buttonStyle;
            }
            set
            {
                this.buttonStyle = value;

                this.SafeDirtyChildElements();
            }
        }
        #endregion ButtonStyle
        #region CreationFilter
        /// <summary>
        /// Gets or sets a filter that is used to provide custom display elements 
        /// and modify behavior of the built-in display elements.
        /// </summary>
        /// <value>
        /// <p class="body">If you have a custom display element that you would like to place in a container like UltraGridCell, assign the filter 
        /// to the instance of container class, where custom elements needs to be attached.</p>
        /// </value>
        /// <remarks>
        /// <p class="body">Typically user applications will not have a reason to implement a IUIElementCreationFilter object since the grid 
        /// provides default behavior for all of its elements.  It is when an application wants to present an element 
        /// differently from an selected grid element, then a filter has merit.
        /// <seealso cref="IUIElementCreationFilter"/></p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IUIElementCreationFilter CreationFilter
        {
            get
            {
                return this.creationFilter;
            }
            set
            {
                this.creationFilter = value;
            }
        }
        #endregion CreationFilter
        #region CursorFilter
        /// <summary>
        /// Gets or sets a filter that is used to provide custom cursors for certain display elements used by a grid control.
        /// </summary>
        /// <value>
        /// Set the IUIElementCursorFilter property to an object to indicate the unique cursor 
        /// style applied to that custom element.
        /// <seealso cref="IUIElementCursorFilter"/>
        /// </value>
        /// <remarks>
        /// <p class="body">Typically user applications will not have a reason to implement a IUIElementCursorFilter object since the grid provides cursors for all of its 
        /// elements.  One case where a filter would be appropriate is when an application has defined a display element that needs to 
        /// have a cursor not in the set of IUIElementCursors enumeration.  The filter could be associated to a control or a display 
        /// element.  Examining the element returned in the filter has the logic to return the correct cursor.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IUIElementCursorFilter CursorFilter
        {
            get
            {
                return this.cursorFilter;
            }
            set
            {
                this.cursorFilter = value;
            }
        }
        #endregion CursorFilter
        #region DefaultNewRowValue

        /// <summary>
        /// Gets or sets the value you want to initialize cells to in subsequent rows when the UltraGridRow.AddNew method is called.
        /// </summary>
        /// <value>The value a UltraGridRow#s cell for this column should be initialized with when a new row is created.</value>
        [LocalizedDescription("LD_UltraColumnBase_P_DefaultNewRowValue")]
        [LocalizedCategory("LC_Behavior")]
        [Editor(typeof(Infragistics.Shared.PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Shared.PrimitiveTypeConverter))]
        [DefaultValue(null)]
        public object DefaultNewRowValue
        {
            // A null value reads back as DBNull.Value, so the getter never returns null; the field
            // keeps null to mean nothing was assigned.
            get { return this.defaultNewRowValue == null ? DBNull.Value : this.defaultNewRowValue; }
            set { this.defaultNewRowValue = value; }
        }
        #endregion DefaultNewRowValue
        #region DisplayStyle
        /// <summary>
        /// Gets or sets a value that determines the appearance of the object when no editing context is present.
        /// </summary>
        /// <value>On default an object of EmbeddableElementDisplayStyle type is returned, displaying appearance property of the selected object. </value>
        /// <remarks>
        /// <p class="body">This property exposes the default list of properties for a column, as they appear on the design-time window 
        /// automatically generated during a column setup.</p>
        /// <p class="body">The embeddable editor may be displayed in several different styles. Typical display styles are those supported by a ComboBox, a border line, a button, or no display at all. The display then reflects a certain action occurring, like the combo dropping down, the button showing as depressed, or displaying only the value for display purposes. The Display Styles available include:</p> 
        /// <ul>
        /// <li>ComboBox - The display includes the appearance of a ComboBox (raised border, dropdown button, list dropped down when activated) </li>
        /// <li>ComboBoxDropped - The same as ComboBox except always displays the drop-list part of the combo when active </li>
        /// <li>ComboBoxNoButton - The ComboBox appearance without the dropdown button, list dropped down when activated </li>
        /// <li>ComboBoxNoBorder - The ComboBox appearance without the border, list dropped down when activated </li>
        /// <li>ComboBoxNoBorderNoButton - Displays value only, list dropped down when activated </li>
        /// <li>Button - Raised border we use off ToolButtons (and other places) in our controls/tools </li>
        /// <li>ButtonPressed - An depressed border </li>
        /// <li>Border - Inset border standard in most native controls </li>
        /// <li>Standard - Displays value only (except at Design-Time) </li>
        /// <li>Contain - Displays value only  </li></ul>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_P_DisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(EmbeddableElementDisplayStyle.Standard)]
        public EmbeddableElementDisplayStyle DisplayStyle
        {
            get
            {
                return this.displayStyle;
            }
            set
            {
                this.displayStyle = value;

                this.SafeDirtyChildElements();
            }
        }
        #endregion DisplayStyle
        #region DrawFilter
        /// <summary>
        /// Gets or sets a filter that is used to participate in the drawing for a display element.
        /// </summary>
        /// <value>Set a IUIElementDrawFilter to an object to indicate that the filter wants to participate 
        /// in the drawing for a display element.<seealso cref="IUIElementDrawFilter"/></value>
        /// <remarks>
        /// <p class="body">Any time you would need to have a custom element at runtime (drawing into the same grid context) 
        /// you would need to implement a draw filter. The most typical cases where one would need to perform such drawing 
        /// is drawing an image on top of the grid (like a watermark) or do per-cell/row/gridline drawing that is based 
        /// on the underlying data being displayed. Filters are particularly well-suited to drawing because they are 
        /// called before any drawing inside the target element occurs. In contrast, painting that is done by overriding 
        /// DoPaint will be called after the entire grid has completed its painting. Consequently, if you painted a watermark 
        /// in DoPaint at some spot where normally the grid would not be drawing, you would overpaint the grid background 
        /// and leave the interior of the grid blank. With a draw filter, you would paint your watermark and then the grid 
        /// would do its painting.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IUIElementDrawFilter DrawFilter
        {
            get
            {
                return this.drawFilter;
            }
            set
            {
                this.drawFilter = value;
            }
        }
        #endregion DrawFilter
        #region EditCellAppearance

        /// <summary>
        /// Gets or sets the appearance to be used when the editor is in edit mode.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>EditCellAppearance</b> property returns a reference to an AppearanceHolder 
        /// instance, if the property has not been explicitly set to an AppearanceBase instance. The AppearanceBase
        /// property has a <b>Reset</b> method that you can call to restore the object to its default state.</para>
        /// <seealso cref="AppearanceBase"/>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_P_EditCellAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase EditCellAppearance
        {
            get
            {
                if (this.editCellAppearanceHolder == null)
                {
                    this.editCellAppearanceHolder = new AppearanceHolder();
                    this.editCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                }

                return this.editCellAppearanceHolder.Appearance;
            }

            set
            {
                if (this.editCellAppearanceHolder == null || 
                    !this.editCellAppearanceHolder.HasAppearance || 
                    value != this.editCellAppearanceHolder.Appearance)
                {
                    if (this.editCellAppearanceHolder == null)
                    {
                        this.editCellAppearanceHolder = new AppearanceHolder();
                        this.editCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                    }

                    this.editCellAppearanceHolder.Appearance = value;

                    this.SafeDirtyChildElements();
                }
            }
        }
        #region HasEditCellAppearance
        /// <summary>
        /// Returns true if an appearance object has been allocated for the EditCellAppearance property. 
        /// </summary>
        /// <seealso cref="EditCellAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public bool HasEditCellAppearance
        {
            get
            {
                return this.editCellAppearanceHolder != null && this.editCellAppearanceHolder.HasAppearance;
            }
        }
        #endregion HasEditCellAppearance

        #region ShouldSerializeEditCellAppearance
        /// <summary>
        /// Tells whether the EditCellAppearance property needs to be Serialized 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeEditCellAppearance()
        {
            return this.HasEditCellAppearance && this.editCellAppearanceHolder.ShouldSerialize();
        }
        #endregion ShouldSerializeEditCellAppearance

        #region ResetEditCellAppearance
        /// <summary>
        /// Resets the EditCellAppearance to its default (empty) state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEditCellAppearance()
        {
            if (this.HasEditCellAppearance)
                this.editCellAppearanceHolder.Reset();
        }
        #endregion ResetEditCellAppearance
        #endregion EditCellAppearance

        #region Editor
        /// <summary>
        /// Returns a reference to the embeddable editor associated with the column.
        /// </summary>
        /// <value>The embeddable editor instance.</value>
        /// <remarks>
        /// <p class="note"><b>Note: </b> An instance of the embeddable editor must be created when a column becomes active (meaning at design-time - when a column is added to the UltraGrid.Columns collection, or at run-time - when UltraGrid.DataSource, UltraGrid.Binding, or UltraGrid.Layout.Bands[n].Columns properties are set).</p>
        /// <p class="note"><b>Note: </b>Typically the constructor of the class that's inherited from the UltraGridColumn sets the Editor property to an appropriate instance of an embeddable editor (based on the type of the class the UltraGridColumn represents) and configures it with appropriate properties.</p> 
        /// <p class="note"><b>Note: </b>
        /// Since the EmbeddableEditorBase is the core object from which the rest of the 
        /// editor controls are derrived, accessing all of its properties at run-time provides 
        /// the same results as for other derived controls, e.g. UltraGridColumn.EditorComponent.
        /// But there is property that cannot perform its task in this particular case, and that 
        /// is CanEnterEditMode. This property however can be emulated by using ReadOnly and 
        /// TabStop properties of the core object whose value determine that targeted editor will 
        /// not accept user interface input, if and only if, both, ReadOnly and TabStop evaluate 
        /// to <b>True</b>.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_P_Editor")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public EmbeddableEditorBase Editor
        {
            get
            {
                if (this.editor == null)
                {
                    this.editor = this.CreateEditor();
                    // CreateEditor must return an editor. A null result throws and leaves the
                    // field null, so the next read calls CreateEditor again.
                    if (this.editor == null)
                        throw new NullReferenceException("CreateEditor must return a valid editor");

                    // Handlers are attached once for each created editor.
                    this.InitializeEditor();
                }
                return this.editor;
            }
        }
        #endregion Editor
        #region FlatMode
        /// <summary>
        /// Gets or sets a value that determines whether the appearance of UI elements will be in the flat mode.
        /// </summary>
        /// <value>The property returns True if the appearance of UI elements is in the flat mode.</value>
        /// <remarks>
        /// <p class="body">This property exposes the default list of properties for a column, as they appear on the design-time window 
        /// automatically generated during a column setup.</p>
        /// <p class="body">When set to true, the flat mode gesture is in its design mode, and when set to false - in the normal mode.</p>
        /// </remarks>
        [DefaultValue(false)]
        [LocalizedDescription("LD_UltraColumnBase_P_FlatMode")]
        [LocalizedCategory("LC_Appearance")]
        public bool FlatMode
        {
            get
            {
                return this.flatMode;
            }
            set
            {
                this.flatMode = value;

                this.SafeDirtyChildElements();
            }
        }
        #endregion FlatMode
        #region SelectedCellAppearance

        /// <summary>
        /// Gets or sets the appearance to be used when a cell in the column is selected.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>SelectedCellAppearance</b> property returns a reference to an AppearanceHolder 
        /// instance, if the property has not been explicitly set to an AppearanceBase instance. The AppearanceBase
        /// property has a <b>Reset</b> method that you can call to restore the object to its default state.</para>
        /// <seealso cref="AppearanceBase"/>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_P_SelectedCellAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase SelectedCellAppearance
        {
            get
            {
                if (this.selectedCellAppearanceHolder == null)
                {
                    this.selectedCellAppearanceHolder = new AppearanceHolder();
                    this.selectedCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                }

                return this.selectedCellAppearanceHolder.Appearance;
            }

            set
            {
                if (this.selectedCellAppearanceHolder == null || 
                    !this.selectedCellAppearanceHolder.HasAppearance || 
                    value != this.selectedCellAppearanceHolder.Appearance)
                {
                    if (this.selectedCellAppearanceHolder == null)
                    {
                        this.selectedCellAppearanceHolder = new AppearanceHolder();
                        this.selectedCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                    }

                    this.selectedCellAppearanceHolder.Appearance = value;

                    this.SafeDirtyChildElements();
                }
            }
        }
        #region HasSelectedCellAppearance
        /// <summary>
        /// Returns true if an appearance object has been allocated for the SelectedCellAppearance property. 
        /// </summary>
        /// <seealso cref="SelectedCellAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public bool HasSelectedCellAppearance
        {
            get
            {
                return this.selectedCellAppearanceHolder != null && this.selectedCellAppearanceHolder.HasAppearance;
            }
        }
        #endregion HasSelectedCellAppearance

        #region ShouldSerializeSelectedCellAppearance
        /// <summary>
        /// Tells whether the SelectedCellAppearance property needs to be Serialized 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeSelectedCellAppearance()
        {
            return this.HasSelectedCellAppearance && this.selectedCellAppearanceHolder.ShouldSerialize();
        }
        #endregion ShouldSerializeSelectedCellAppearance

        #region ResetSelectedCellAppearance
        /// <summary>
        /// Resets the SelectedCellAppearance to its default (empty) state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedCellAppearance()
        {
            if (this.HasSelectedCellAppearance)
                this.selectedCellAppearanceHolder.Reset();
        }
        #endregion ResetSelectedCellAppearance
        #endregion SelectedCellAppearance

        #region SupportsThemes

        /// <summary>
        /// Gets or sets a value that determines whether the theme of the host operating system gets used for the element.
        /// </summary>
        /// <value>By default the property returns True when the host operating system fully supports the use of themes.</value>
        /// <remarks>
        /// <p class="body">It might be true, that a particular system does, not for example, support theming over 
        /// remote sessions. Although, based on this assumption, the value of the property would return True, 
        /// the element won't be painted with the theme of the operating system.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraColumnBase_P_SupportsThemes")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        public bool SupportsThemes
        {
            get
            {
                return this.supportsThemes;
            }
            set
            {
                this.supportsThemes = value;

                this.SafeDirtyChildElements();
            }
        }
        #endregion SupportsThemes

        #region ImageTransparentColor
        // The default color is Color.Transparent since the UltraPictureBox
        // doesn't account for Color.Empty being passed in the transparent color and that results in
        // incorrect rendering of the images.
        //
        private Color transparentColor = Color.Transparent;

        /// <summary>
        /// Gets or sets a color value that determines the transparency of the object's images.
        /// </summary>
        /// <value>The property returns Color object that is used to determine the transparent color of the embeddable object.</value>
        [LocalizedDescription("LD_UltraColumnBase_P_ImageTransparentColor")]
        [LocalizedCategory("LC_Appearance")]
        public Color ImageTransparentColor
        {
            get
            {
                return this.transparentColor;
            }
            
            set
            {
                // Assigning the current colour causes no redraw.
                if (value != this.transparentColor)
                {
                    this.transparentColor = value;
                    this.SafeDirtyChildElements();
                }
            }
        }
            
            /// <summary>
            /// Determines whether the ImageTransparentColor property needs to be serialized
            /// </summary>
        protected bool ShouldSerializeImageTransparentColor()
        {
            // Transparent is the field's initial value, so only other colours are serialized.
            return this.transparentColor != Color.Transparent;
        }

        /// <summary>
        /// Resets the transparent color of the object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageTransparentColor()
        {
            this.transparentColor = Color.Transparent;
            this.SafeDirtyChildElements();
        }
        #endregion ImageTransparentColor
        #region Sorting

        /// <summary>
        /// Returns the default sorting mechanism for the column.  In this case the default is to allow automatic sorting of this column.
        /// </summary>
        protected virtual DataGridViewColumnSortMode DefaultSortMode
        {
            get
            {
                // Automatic sorting applies unless a derived column overrides this.
                return DataGridViewColumnSortMode.Automatic;
            }
        }

        // The SortMode property is exposed since ultraDataGridView uses it to determine sorting direction.
        // 
        /// <summary>
        /// Gets or sets a value indicating how the column's cells can be sorted and whether the column header cells incorporate 
        /// a drop-down menu that contains sorting commands.
        /// </summary>
        public new DataGridViewColumnSortMode SortMode
        {
            get
            {
                return base.SortMode;
            }
            set
            {
                // Hides the base property so it is exposed on this type; it reads and writes the
                // base value unchanged.
                base.SortMode = value;
            }
        }

        /// <summary>
        /// Determines whether the SortMode property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeSortMode()
        {
            // Serialized only when it differs from DefaultSortMode, which is also the value the
            // constructor assigns.
            return DefaultSortMode != base.SortMode;
        }

        /// <summary>
        /// Resets the SortMode property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSortMode()
        {
            base.SortMode = this.DefaultSortMode;
        }
        #endregion // Sorting
        #endregion // Public
        #endregion // Properties

        #region IUltraControl Implementation
        Infragistics.Win.AppStyling.ComponentRole IUltraControl.ComponentRole
        {
            // The column has no application-styling role, and the selection manager below is null
            // as well.
            get { return null; }
        }

        IUIElementCreationFilter IUltraControl.CreationFilter
        {
            get { return this.CreationFilter; }
        }

        IUIElementCursorFilter IUltraControl.CursorFilter
        {
            get { return this.CursorFilter; }
        }

        System.Windows.Forms.Cursor IUltraControl.DefaultCursor
        {
            get { return System.Windows.Forms.Cursors.Default; }
        }

        IUIElementDrawFilter IUltraControl.DrawFilter
        {
            get { return this.DrawFilter; }
        }

        void IUltraControl.FireMouseEnterElement(UIElementEventArgs e)
        {
            this.OnMouseEnterElement(e);
        }

        void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e)
        {
            this.OnMouseLeaveElement(e);
        }

        bool IUltraControl.IsFlatMode
        {
            get { return this.FlatMode; }
        }

        ISelectionManager IUltraControl.SelectionManager
        {
            get { return null; }
        }

        bool IUltraControl.SupportThemes
        {
            get { return this.SupportsThemes; }
        }
        #endregion IUltraControl Implementation

        #region IUltraLicensedComponent Implementation
        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            get
            {
                // Null when license validation threw FileNotFoundException in the constructor, and
                // after Dispose.
                return this.license;
            }
        }
        #endregion IUltraLicensedComponent Implementation
	}
	#endregion base Class
}
