using System;
using System.ComponentModel;

using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation.Stubs;
using System.Security;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using Infragistics.Win.UIAutomation;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
    /// <summary>
    /// Editor component that allows the user to select a date value and a time value.
    /// </summary>
    public partial class DateTimeEditor : EditorWithMask, System.ICloneable
    {
        /// <summary>
        /// Preferred width in pixels for this editor; it is not read by any of the members here.
        /// </summary>
        private const int idealWidth = 121;
        /// <summary>
        /// Upper limit used when the owner gives no maximum date, or one beyond the current
        /// calendar's range. It stays one year short of DateTime.MaxValue so that adding days or
        /// months near the top does not overflow.
        /// </summary>
        private static DateTime DefaultMaxDate = new DateTime(9998, 12, 31);

        private MonthDropDown monthDropDown = null;
        private ButtonDisplayStyle dropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        private ButtonDisplayStyle spinButtonDisplayStyle;
        private ButtonAlignment dropDownButtonAlignment = Infragistics.Win.ButtonAlignment.Right;
        private ButtonAlignment spinButtonAlignment = Infragistics.Win.ButtonAlignment.Right;
        private DropDownListAlignment dropdownListAlignment = Infragistics.Win.DropDownListAlignment.Right;
        /// <summary>
        /// Starts out true so that the initial value and the drop-down's setup raise no
        /// value-changed event. DoDropDown sets it back to false when it finishes.
        /// </summary>
        internal bool suppressValueChangedEvent = true;
        /// <summary>
        /// Holds on to a drop-down that may still be running code after being replaced, so that it
        /// is disposed later and not in the middle of that code.
        /// </summary>
        internal MonthDropDown lastMonthDropDown = null;

        #region Constructor/Destructor
        /// <summary>
        /// Initializes a new instance of DateTimeEditor
        /// </summary>
        public DateTimeEditor()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of DateTimeEditor
        /// </summary>
        /// <param name="defaultOwner">The <see cref="EmbeddableEditorOwnerBase">owner</see> object.</param>
        public DateTimeEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
            this.ExpectedType = typeof(DateTime);

            // Set the EditorSharedObjectName in the constructor so we don't get
            // the exception when the GetSharedObject is called on the appearance
            // property and the EditorSharedObjectName throws the exception saying
            // it hasn't been set.
            //
            this.EditorSharedObjectName = "DateTimeEditor";
        }

        /// <summary>
        /// Any cached drop-down is disposed first, and then the current one. The field keeps its
        /// reference, because clearing it would make the MonthDropDown property build a new control
        /// the next time it is read.
        /// </summary>
        protected override void OnDispose()
        {
            this.CacheForDisposal(null);

            if (this.monthDropDown != null)
            {
                this.monthDropDown.Dispose();
                // We should not set the control to null just because it is disposed. Otherwise every
                // time it is accessed, it will create a new one.
            }

            base.OnDispose();
        }

        #endregion Constructor

        #region CreateUIAutomationProvider

        /// <summary>
        /// Creates the UI Automation provider stub that exposes this editor.
        /// </summary>
        /// <param name="parent">The parent provider stub.</param>
        /// <param name="fragmentRoot">The fragment root provider stub.</param>
        /// <param name="owner">Owner of this editor.</param>
        /// <param name="ownerContext">The owner's context.</param>
        /// <returns>A new <see cref="DateTimeEditorUIAProviderStub"/>.</returns>
        public override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new DateTimeEditorUIAProviderStub(parent, fragmentRoot, this, owner, ownerContext);
        }

        #endregion CreateUIAutomationProvider


        #region MinDate

        /// <summary>
        /// Lowest date the drop-down can select. Outside edit mode it returns DateTime.MinValue,
        /// since there is no owner context to ask. A null owner value, or one below what the
        /// culture's calendar supports, is raised to the calendar's minimum.
        /// </summary>
        internal DateTime MinDate
        {
            get
            {
                if (this.IsInEditMode == false)
                    return new DateTime(1, 1, 1);

                EmbeddableUIElementBase elem = this.ElementBeingEdited;

                // Assumes the owner returns either null or a boxed DateTime; any other type makes
                // the cast below throw InvalidCastException.
                object minVal = elem.Owner.GetMinValue(elem.OwnerContext);

                if (minVal == null || (DateTime)minVal < CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MinSupportedDateTime)
                    return CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MinSupportedDateTime;

                return (DateTime)minVal;
            }
        }
        #endregion Min Date

        #region MaxDate

        /// <summary>
        /// Highest date the drop-down can select. Outside edit mode it returns DateTime.MinValue,
        /// just as MinDate does.
        /// </summary>
        internal DateTime MaxDate
        {
            get
            {
                if (this.IsInEditMode == false)
                    return new DateTime(1, 1, 1);

                EmbeddableUIElementBase elem = this.ElementBeingEdited;

                object maxVal = elem.Owner.GetMaxValue(elem.OwnerContext);
                DateTime maximumAllowed = CultureInfo.CurrentCulture.DateTimeFormat.Calendar.MaxSupportedDateTime;

                // When there is no usable owner maximum, the lower of DefaultMaxDate and the
                // calendar limit is used. For the Gregorian calendar that gives 9998-12-31, not
                // 9999-12-31.
                if (maxVal == null || (DateTime)maxVal > maximumAllowed)
                    return (DefaultMaxDate < maximumAllowed) ? DefaultMaxDate : maximumAllowed;

                return (DateTime)maxVal;
            }
        }

        #endregion MaxDate

        #region ApplyDefaultButtonAppearance
        /// <summary>
        /// Fills in system colors only for the requested properties the caller has not already set.
        /// Each filled property is cleared from requestedProps so that later resolution steps skip
        /// it.
        /// </summary>
        internal static void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            if (0 != (requestedProps & AppearancePropFlags.BackColor) && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = System.Drawing.SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (0 != (requestedProps & AppearancePropFlags.ForeColor) && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appData.ForeColor = System.Drawing.SystemColors.WindowText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if (0 != (requestedProps & AppearancePropFlags.BackColorDisabled) && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
            {
                appData.BackColorDisabled = System.Drawing.SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }

            if (0 != (requestedProps & AppearancePropFlags.ForeColorDisabled) && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
            {
                appData.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
            }
        }
        #endregion ApplyDefaultButtonAppearance

        #region UpdateEditorWithMaskSpinButtonDisplayStyle
        /// <summary>
        /// Maps the public ButtonDisplayStyle onto the masked base's SpinButtonDisplayStyle. With
        /// OnMouseEnter, the spin buttons show only while the mouse is over the element or the
        /// element is being edited. An alignment other than Left or Right leaves the current style
        /// as it is.
        /// </summary>
        internal void UpdateEditorWithMaskSpinButtonDisplayStyle(DateTimeEditorUIElement element)
        {
            if (this == null || element == null)
                return;
            if (Infragistics.Win.ButtonDisplayStyle.Never == this.GetSpinButtonDisplayStyle())
            {
                this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
            }
            else if (Infragistics.Win.ButtonDisplayStyle.Always == this.GetSpinButtonDisplayStyle())
            {
                if (this.SpinButtonAlignment == Infragistics.Win.ButtonAlignment.Left)
                    this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnLeft;
                else if (Infragistics.Win.ButtonAlignment.Right == this.SpinButtonAlignment)
                    this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight;
            }
            else if (Infragistics.Win.ButtonDisplayStyle.OnMouseEnter == this.GetSpinButtonDisplayStyle())
            {
                bool mouseOverOrInEditMode = element.IsMouseOver || element == this.ElementBeingEdited;
                if (mouseOverOrInEditMode)
                {
                    if (this.SpinButtonAlignment == Infragistics.Win.ButtonAlignment.Left)
                        this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnLeft;
                    else if (Infragistics.Win.ButtonAlignment.Right == this.SpinButtonAlignment)
                        this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight;
                }
                else
                    this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
            }
        }
        #endregion // UpdateEditorWithMaskSpinButtonDisplayStyle

        #region ProcessKey

        /// <summary>
        /// Handles hotkeys and calendar navigation. It returns true when the key was consumed, so
        /// OnOwnerKeyDown does not pass the key on to the masked-edit base.
        /// </summary>
        private bool ProcessKey(Keys keyData)
        {
            // if the drop down has the focus then just return true here 
            // because it will perform the processing itself
            if (this.monthDropDown != null && !this.monthDropDown.IsDisposed && this.monthDropDown.Focused)
                return true;


            // Add code similar to the DataTimePicker control wrt to pressing alt + up/down keys.
            //
            if ((int)Keys.Alt == ((int)Keys.Alt & (int)keyData) && ((int)Keys.Down == ((int)Keys.KeyCode & (int)keyData) || (int)Keys.Up == ((int)Keys.KeyCode & (int)keyData)))
            {
                if (this.IsDroppedDown)
                    this.CloseUp();
                else
                    this.DropDown();
                return true;
            }

            switch (keyData)
            {
                case Keys.F4:
                    if (this.IsDroppedDown)
                        this.CloseUp();
                    else
                        this.DropDown();
                    return true;

                case Keys.Enter:
                case Keys.Escape:
                    if (this.IsDroppedDown)
                    {
                        this.CloseUp();
                        return true;
                    }
                    return false;

                case Keys.Up:
                    if (!this.IsDroppedDown)
                        return false;

                    // Moves the selection back one week, but never below MinDate. For example,
                    // with MinDate 2020-01-01 and a selection of 2020-01-05, the selection goes to
                    // 2020-01-01 rather than 2019-12-29.
                    DateTime minDate = this.MinDate;

                    //Want to change the selection in the dropdown
                    if (this.monthDropDown.SelectionStart >= minDate.AddDays(7))
                        this.monthDropDown.SelectionStart = this.monthDropDown.SelectionStart.AddDays(-7);
                    else
                        this.monthDropDown.SelectionStart = minDate;


                    return true;

                case Keys.Down:
                    {
                        if (!this.IsDroppedDown)
                            return false;

                        DateTime maxDate = this.MaxDate;
                        // Comparing against maxDate.AddDays(-7) keeps AddDays(7) from going past
                        // MaxDate. A selection within a week of the maximum is clamped to the
                        // maximum itself.
                        if (this.monthDropDown.SelectionStart <= maxDate.AddDays(-7))
                            this.monthDropDown.SelectionStart = this.monthDropDown.SelectionStart.AddDays(7);
                        else
                            this.monthDropDown.SelectionStart = maxDate;

                        return true;
                    }

                case Keys.Left:
                    if (!this.IsDroppedDown)
                        return false;

                    // One day back, done only while the selection is strictly above MinDate. The
                    // key is consumed even when the selection cannot move.
                    if (this.monthDropDown.SelectionStart > this.MinDate)
                        this.monthDropDown.SelectionStart = this.monthDropDown.SelectionStart.AddDays(-1);

                    return true;

                case Keys.Right:
                    if (!this.IsDroppedDown)
                        return false;

                    if (this.monthDropDown.SelectionStart < this.MaxDate)
                        this.monthDropDown.SelectionStart = this.monthDropDown.SelectionStart.AddDays(1);
                    return true;

                // Page Up moves back one month. AddMonths clamps the day, so March 31 becomes
                // February 28 or 29. If the result would fall below MinDate, the selection does
                // not move.
                case Keys.Prior:
                    {
                        if (!this.IsDroppedDown)
                            return false;
                        DateTime date = this.monthDropDown.SelectionStart;
                        date = date.AddMonths(-1);
                        if (this.MinDate <= date)
                            this.monthDropDown.SelectionStart = date;
                        return true;
                    }

                case Keys.Next:
                    {
                        if (!this.IsDroppedDown)
                            return false;
                        DateTime date = this.monthDropDown.SelectionStart;
                        date = date.AddMonths(1);
                        if (date <= this.MaxDate)
                            this.monthDropDown.SelectionStart = date;
                        return true;
                    }

                // Ctrl+Page Up moves back one year. February 29 becomes February 28, and the move
                // is dropped when it would fall below MinDate.
                case Keys.Control | Keys.Prior:
                    {
                        if (!this.IsDroppedDown)
                            return false;
                        DateTime date = this.monthDropDown.SelectionStart;
                        date = date.AddYears(-1);
                        if (this.MinDate <= date)
                            this.monthDropDown.SelectionStart = date;
                        return true;
                    }

                case Keys.Control | Keys.Next:
                    {
                        if (!this.IsDroppedDown)
                            return false;
                        DateTime date = this.monthDropDown.SelectionStart;
                        date = date.AddYears(1);
                        if (date <= this.MaxDate)
                            this.monthDropDown.SelectionStart = date;
                        return true;
                    }

                default:
                    return false;
            }
        }

        #endregion ProcessKey

        #region GetEmbeddableElementType

        /// <summary>
        /// Returns Type object of Infragistics.Win.EmbeddableEditorElement
        /// </summary>
        /// <returns>Returns the Type object that represents the embeddable element type corresponding to this editor.</returns>
        public override System.Type GetEmbeddableElementType()
        {
            return typeof(DateTimeEditorUIElement);
        }
        #endregion GetEmbeddableElementType


        #region GetEmbeddableElement
        /// <summary>
        /// Returns Infragistics.Win.DateTimeEditorUIElement
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        /// <param name="owner">Owner of this editor.</param>
        /// <param name="ownerContext">The owner's context.</param>
        /// <param name="includeEditElements">If true, the element will contain any edit elements it usually displays (such as scroll buttons when an editor text box is 
        /// in edit mode) Specify false when the returned element is being used for a non-active item in the owner's user interface such as in a row that does not contain the active cell.</param>
        /// <param name="reserveSpaceForEditElements">If true, the desired sized should reserve space for the edit elements, even if this element does not currently have them. Specify
        /// true to keep the appearance and user interface elements consistent for all non-active items in the owner's user interface like in all rows of a enumeration.</param>
        /// <param name="drawOuterBorders">For embeddable editors that have an outer border, indicates whether the element should display its borders when it not in edit mode. Specify false when the control is being drawn not as the Active item.</param>
        /// <param name="isToolTip">Indicates when this element is being drawn as a tooltip and needs to base its size on non-variable widths such as average character widths.</param>
        /// <param name="previousElement">(Optional) Defaults to null. Applications can specify the previously returned element so that instead of just creating a new one, we can re use the previous element element or modify it as nessesary.</param>
        /// <returns>The embeddable element that displays this editor.</returns>
        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
        {
            // reuse the element being edited
            if (ElementBeingEdited != null && ElementBeingEdited == previousElement)
            {
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }

            // reuse the previous element if it has the same parent
            if (previousElement != null && previousElement.Parent == parentElement && previousElement is DateTimeEditorUIElement)
            {
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }

            return new DateTimeEditorUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }
        #endregion GetEmbeddableElement

        #region GetSize

        /// <summary>
        /// Returns the width and height in pixels.
        /// </summary>
        /// <param name="sizeInfo">Size Infos</param>
        /// <returns>The width and height in pixels.</returns>
        protected override Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
        {
            // The owner and context are read before base.GetSize runs, because that call takes
            // sizeInfo by ref.
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;
            // get the size from the base class
            Size s = base.GetSize(ref sizeInfo);

            // then calculate our size
            if (!sizeInfo.ValueOnly)
            {
                // Adds room for the drop-down button: the width of a vertical scroll bar normally,
                // or the touch element width when touch metrics are on.
                if (this.DropDownButtonDisplayStyle != ButtonDisplayStyle.Never)
                {
                    if (!this.AreTouchMetricsEnabled(owner, ownerContext))
                        s.Width += SystemInformation.VerticalScrollBarWidth;
                    else
                        s.Width += TouchUtilities.GetTouchElementSize().Width;
                }

                // Adds 2 pixels of padding when no spin buttons are shown or when they sit on the
                // right.
                if (this.SpinButtonDisplayStyle == SpinButtonDisplayStyle.None || ButtonAlignment.Right == this.SpinButtonAlignment)
                    s.Width += 2;
            }

            if (sizeInfo.IncludeBorders)
            {
				AdjustSizeForOwnerBorders(owner, ownerContext, ref s);
            }

            return s;
        }

        #endregion GetSize

        #region OnAfterEnterEditMode
        /// <summary>
        /// Called after the editor enters edit mode. 
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            // Forces the child elements to be rebuilt so that edit-only parts, such as the
            // buttons, appear once editing starts.
            this.ElementBeingEdited.DirtyChildElements(true);

            base.OnAfterEnterEditMode();
        }
        #endregion OnAfterEnterEditMode

        #region DoDropDown
        /// <summary>
        /// Method that is invoked when the user requests the secondary UIElement to be opened.
        /// </summary>
        /// <returns>A Boolean that indicates if the request was successful.</returns>
        protected override bool DoDropDown()
        {
            // Any drop-down that was cached for deferred disposal is disposed first. A new
            // drop-down control is then built for every open, so no state carries over from the
            // last one.
            this.CacheForDisposal(null);

            if (this.monthDropDown != null)
            {
                this.monthDropDown.Dispose();
                this.monthDropDown = null;                
            }

            try
            {
                // Value-changed events stay suppressed while the calendar is set up and shown. The
                // finally block always clears the flag, even when the early return below is taken.
                this.suppressValueChangedEvent = true;

                // Don't allow dropping down when non-editable editors.
                if (!this.ElementBeingEdited.Owner.IsEnabled(this.ElementBeingEdited.OwnerContext) || this.ElementBeingEdited.Owner.IsReadOnly(this.ElementBeingEdited.OwnerContext))
                    return false;

                // The button is pressed visually before the drop-down opens and reset to Normal
                // after it opens. The button timer is stopped so that it does not change the
                // button's state again.
                DateTimeEditorDropDownButtonUIElement dropDownButton = this.ElementBeingEdited.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement;
                if (dropDownButton != null)
                {
                    dropDownButton.Pushed = true;

                    dropDownButton.ButtonState = UIElementButtonState.MouseDownAndOver;
                    dropDownButton.Invalidate();
                }
                this.MonthDropDown.DoDropDown(this.ElementBeingEdited);

                if (dropDownButton != null)
                {
                    if (this.MonthDropDown.dropdownButtonTimer != null)
                    {
                    	this.MonthDropDown.dropdownButtonTimer.Stop();
                    }
                    dropDownButton.ButtonState = UIElementButtonState.Normal;
                }

                DropDownStyle dropDownStyle = DropDownStyle;
                // In drop-down-list mode the displayed child elements differ when the calendar is
                // open, so they are rebuilt.
                if (DropDownStyle.DropDownList == dropDownStyle)
                    this.ElementBeingEdited.DirtyChildElements(true); 


                return true;

            }
            finally
            {
                this.suppressValueChangedEvent = false;
            }




        }
        #endregion DoDropDown

        #region DoCloseUp
        /// <summary>
        /// Method that is invoked when the user request the secondary UIElement to be closed.
        /// </summary>
        protected override void DoCloseUp()
        {
            // Reading MonthDropDown here creates a drop-down if none exists.
            this.MonthDropDown.DoCloseUp(true, false);

            if (DropDownStyle.DropDownList == this.DropDownStyle)
                this.ElementBeingEdited.DirtyChildElements();

            DateTimeEditorDropDownButtonUIElement dropDownButton = this.ElementBeingEdited.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement;
            if (dropDownButton != null)
            {
                dropDownButton.Pushed = false;
                dropDownButton.Invalidate();
            }
        }
        #endregion DoCloseUp

        #region CacheForDisposal
        /// <summary>
        /// Disposes any previously cached drop-down other than the given instance, then caches the
        /// instance and releases its mouse capture. Passing null only flushes the cache.
        /// </summary>
        internal void CacheForDisposal(MonthDropDown instance)
        {
            // Cache a ref to this drop down control because it may 
            // be in the middle of a code path when the user changes
            // the editor value to be nothing (or something invalid)
            // which will dispose the monthDropDown by calling DisposeMonthDropDown()
            //
            if (this.lastMonthDropDown != null && this.lastMonthDropDown != instance)
            {
                this.lastMonthDropDown.Dispose();
                this.lastMonthDropDown = null;
            }

            if (instance != null)
            {
                this.lastMonthDropDown = instance;
                Utilities.SetControlCapture(this.lastMonthDropDown, false);
            }
        }
        #endregion // CacheForDisposal

        #region CanEditType

        /// <summary>
        /// Returns true if the passed in value type is supported for input.
        /// </summary>
        /// <param name="type">The value type in question.</param>
        public override bool CanEditType(Type type)
        {
            // A data filter can convert any type to and from DateTime, so every type is accepted.
            if (this.DataFilter != null)
                return true;

            if (type == typeof(DateTime))
                return true;

            if (type == typeof(string))
                return true;

            // Other types are accepted when their TypeConverter can build the type from a
            // DateTime.
            return TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(DateTime));
        }
        #endregion CanEditType

        #region CanRenderType

        /// <summary>
        /// Returns true if the passed in value type is supported for output.
        /// </summary>
        /// <param name="type">The value type in question.</param>
        public override bool CanRenderType(Type type)
        {
            if (this.DataFilter != null)
                return true;

            if (type == typeof(DateTime))
                return true;

            if (type == typeof(string))
                return true;

            return TypeDescriptor.GetConverter(type).CanConvertTo(typeof(DateTime));
        }
        #endregion CanRenderType

        #region Value

        /// <summary>
        /// Specifies the value of the editor. Value property can only be set 
        /// or returns a valid value when the editor is in edit mode.
        /// </summary>
        public override object Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                // Once the value is set, the open calendar is synchronized to the value the base
                // actually stored. If that value cannot be cast to DateTime, the calendar falls
                // back to today.
                base.Value = value;

                object dateVal = base.Value;
                if (this.IsDroppedDown && dateVal != null)
                {
                    try
                    {
                        this.MonthDropDown.SelectionStart = this.MonthDropDown.SelectionEnd = (DateTime)dateVal;
                    }
                    catch
                    {
                        this.MonthDropDown.SelectionStart = this.MonthDropDown.SelectionEnd = DateTime.Today;
                    }
                }
            }
        }
        #endregion Value

        #region IsInputKey

        /// <summary>
        /// Identifies keys that are used by an editor.
        /// </summary>
        /// <param name="keyData">Keys including any modifier keys</param>
        /// <returns><b>True</b> to identify this as an InputKey.</returns>        
        public override bool IsInputKey(Keys keyData)
        {
            if (this.IsInEditMode)
            {
                if (!this.IsDroppedDown)
                {
                    if (keyData == (Keys.Alt | Keys.Up) || keyData == (Keys.Alt | Keys.Down))
                        return true;

                    if (keyData == (Keys.F4))
                        return true;

                    switch (keyData)
                    {
                        case Keys.Up:
                        case Keys.Down:
                        case Keys.Left:
                        case Keys.Right:
                            return true;
                    }

                    return base.IsInputKey(keyData);
                }
                else
                {
                    // While the calendar is open, only its navigation keys plus Enter, Escape and
                    // F4 count as input keys. All other keys return false.
                    if (keyData == Keys.F4 || keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Escape || keyData == Keys.Enter || keyData == Keys.PageUp || keyData == Keys.PageDown || keyData == (Keys.Control | Keys.Prior) || keyData == (Keys.Control | Keys.Next))
                        return true;
                    return false; // When calendar is dropped, don't allow absolutely anything else
                }
            }
            return false;
        }
        #endregion IsInputKey

        #region Focused

        /// <summary>
        /// Always returns false since this editor does not take focus.
        /// </summary>
        public override bool Focused
        {
            get
            {
				return false;
            }
        }
        #endregion Focused

        #region CanFocus

        /// <summary>
        /// Returns a bool indicating that the object is able to receive focus.
        /// </summary>
        public override bool CanFocus
        {
            // By design, since the textbox part of the control can
            // never have focus
            //
            get
            {
                return false;
            }
        }
        #endregion	// CanFocus

        #region Focus

        /// <summary>
        /// Always returns false since this editor is unable to take focus.
        /// </summary>
        /// <returns>Always false.</returns>
        public override bool Focus()
        {
            // By design, since the textbox part of the control can
            // never have focus
            //
            return false;
        }
        #endregion	// Focus

        #region GetDefaultInputMask

        protected internal override string GetDefaultInputMask(System.IFormatProvider formatProvider)
        {
            // This is never null, so the date mask for the format provider is always returned.
            EditorWithMask editor = this;
            if (editor != null)
                return editor.CalcDefaultDateMask(formatProvider);

            return null;
        }
        #endregion GetDefaultInputMask

        /// <summary>
        /// Returns the month Dropdown object.
        /// </summary>
        internal MonthDropDown MonthDropDown
        {
            get
            {
                // Created lazily. The unmanaged-code permission is asserted only where the
                // environment allows it. If creating the permission-asserting variant throws for
                // any reason, a plain MonthDropDown is used instead.
                if (this.monthDropDown == null)
                {
                    try
                    {
                        SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                        if (Utilities.CanAssert)
                            permission.Assert();

                        this.CreateMonthDropDownWithUIPermissions();
                    }
                    catch
                    {
                        this.monthDropDown = new MonthDropDown(this);
                    }
                }
                return this.monthDropDown;
            }
        }

        /// <summary>
        /// Creates the month drop down.
        /// </summary>
        private void CreateMonthDropDownWithUIPermissions()
        {
            this.monthDropDown = new MonthDropDownWithUIPermissions(this);

            this.monthDropDown.Name = "MonthDropDown";
        }

        /// <summary>
        /// Disposes and clears the month drop down object. This method was added so the month drop down is not
        /// parented after the drop down part is dropped down and this editor is removed out of the form.
        /// </summary>
        internal void DisposeMonthDropDown()
        {
            // Event handlers are detached before the button timer is disposed, so no tick reaches
            // a disposed drop-down.
            if (this.monthDropDown == null)
                return;

            if (this.monthDropDown.dropdownButtonTimer != null)
            {
                this.monthDropDown.dropdownButtonTimer.Tick -= new EventHandler(this.monthDropDown.OnDropDownButtonTimerTick);
                this.monthDropDown.dropdownButtonTimer.Dispose();
                this.monthDropDown.dropdownButtonTimer = null;

                // When no element is being edited, there is no drop-down button to reset.
                EmbeddableUIElementBase elementBeingEdited = this.ElementBeingEdited;
                DateTimeEditorDropDownButtonUIElement dropDownButton = null != elementBeingEdited ? elementBeingEdited.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement : null;
                if (null != dropDownButton)
                {
                    dropDownButton.ButtonState = UIElementButtonState.MouseOver;
                    dropDownButton.Invalidate();
                }
            }

            // Disposal is skipped while the drop-down is still inside its own date-changed
            // handler. The timer has already been released above.
            if (null != this.monthDropDown && this.monthDropDown.isInOnDateChanged)
                return;

            // Disposing the month drop down resulted in an exception in the Focus method of an UltraGrid 
            // when the drop down was closed for a cell and a different cell was clicked. It seems the 
            // monthDropDown "remembers" that it had focus and will try to set the monthDropDown.parent.Focus()
            // in the Focus method.

            this.monthDropDown.Parent = null;
            // Clearing the field lets the next use of MonthDropDown create a new control.
            this.monthDropDown.Dispose();
            this.monthDropDown = null;
        }

        #region DropDownButtonDisplayStyle

        /// <summary>
        /// Determines when the drop-down button is displayed.
        /// </summary>
        /// <remarks>
        /// <p class="body">	
        /// Specifies where the drop-down button will be shown.        
        /// </p>
        /// <p class="note"><b>Note:</b> If set to Never, then the drop-down button will not be shown even if the spin buttons are not shown.</p>
        /// </remarks>
        public ButtonDisplayStyle DropDownButtonDisplayStyle
        {
            get
            {
                return this.dropDownButtonDisplayStyle;
            }
            set
            {
                if (this.dropDownButtonDisplayStyle != value)
                {
                    this.dropDownButtonDisplayStyle = value;

                    EmbeddableUIElementBase elem = this.ElementBeingEdited;

                    if (elem != null)
                    {
                        elem.DirtyChildElements(true);
                    }
                }
            }

        }


        #endregion DropDownButtonDisplayStyle

        /// <summary>
        /// Holds the public display style. UpdateEditorWithMaskSpinButtonDisplayStyle turns it into
        /// the base's SpinButtonDisplayStyle.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ButtonDisplayStyle GetSpinButtonDisplayStyle()
        {
            return this.spinButtonDisplayStyle;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetSpinButtonDisplayStyle(ButtonDisplayStyle newVal)
        {
            // The value is stored, and the edited element's children are dirtied, even when the
            // new value equals the old one.
            this.spinButtonDisplayStyle = newVal;

            EmbeddableUIElementBase elem = this.ElementBeingEdited;

            if (elem != null)
            {
                elem.DirtyChildElements(true);
            }
        }


		#region DropDownButtonAlignment
        
		/// <summary>
		/// Specifies the location of the drop-down button.
		/// </summary>
		/// <remarks>
		/// <seealso cref="SpinButtonAlignment"/>
		/// </remarks>
		public ButtonAlignment DropDownButtonAlignment
        {
            get
            {
				return this.dropDownButtonAlignment;
            }
            set
            {
                if (dropDownButtonAlignment != value)
                {
                    dropDownButtonAlignment = value;

					EmbeddableUIElementBase elem = this.ElementBeingEdited;

					if (elem != null)
					{
						elem.DirtyChildElements(true);
					}

                }
            }
        }

		#endregion DropDownButtonAlignment
        
		#region SpinButtonAlignment
        
		/// <summary>
		/// Specifies the location of the Spin button.
		/// </summary>
		public ButtonAlignment SpinButtonAlignment
        {
            get
            {
				return this.spinButtonAlignment;
            }
            set
            {
                if (spinButtonAlignment != value)
                {
                    spinButtonAlignment = value;

					EmbeddableUIElementBase elem = this.ElementBeingEdited;

					if (elem != null)
					{
						elem.DirtyChildElements(true);
					}

                }
            }
        }

		#endregion SpinButtonAlignment

        #region EditorWithMaskValue

        internal object EditorWithMaskValue
        {
            get
            {
                return this.GetEditorValue();
            }
            set
            {
                // Enters edit mode first, and syncs the owner info before the value is assigned,
                // because the edit element must exist and reflect its current owner.
                this.EnsureInEditMode();
                this.MaskedEditElementBeingEdited.SyncOwnerInfo();
                
                this.MaskedEditElementBeingEdited.EditInfo.Value = value;
            }
        }

		#endregion EditorWithMaskValue

		#region DropDownListAlignment

		/// <summary>
		/// Specifies the horizontal alignment of the drop-down list relative to the editor when the drop-down list is visible.
		/// </summary>
		/// <remarks>
		/// <seealso cref="EditorWithCombo.DropDownListAlignment"/>
		/// </remarks>
		public DropDownListAlignment DropDownListAlignment
        {
            get { return this.dropdownListAlignment; }
            set
            {
                if (dropdownListAlignment != value)
                {
                    // An open drop-down is closed before the alignment changes, because its
                    // position was computed from the old alignment.
                    if (this.IsInEditMode && IsDroppedDown)
                        CloseUp();

                    dropdownListAlignment = value;
                }
            }
        }

		#endregion DropDownListAlignment

		#region OnMonthDropDownLeave

		/// <summary>
		/// Called when the drop down portion of the editor is deactivated by a focus shift to another element.
		/// </summary>
		protected internal void OnMonthDropDownLeave()
        {
            // Close the drop-down if it is opened
            this.DoCloseUp();
        }

		#endregion OnMonthDropDownLeave

		#region WantsOwnerKeyEvents

		/// <summary>
		/// Returns true if we want to get notification that the owner received a WM_KEYDOWN.
		/// </summary>
		/// <remarks>This method is called each time the owner control receives a KeyDown event; the editor then processes any hotkeys by self-managing their KeyDown event handling.</remarks>
        protected override bool WantsOwnerKeyEvents
        {
            get { return true; }
        }

		#endregion WantsOwnerKeyEvents

		#region OnOwnerKeyDown

		/// <summary>
		/// Called when the owner control receives a WM_KEYDOWN.
		/// </summary>
		/// <param name="e">A <b>KeyEventArgs</b> that contains the event data.</param>
		/// <remarks>
		/// An editor can register for key events by overriding the <see cref="Infragistics.Win.EmbeddableEditorBase.WantsOwnerKeyEvents"/> property to return true, in order to implement hotkeys. Hotkeys or accelerator keys are a way of invoking certain editor functions without the drop down list being visible. 
		/// </remarks>
        protected override void OnOwnerKeyDown(KeyEventArgs e)
        {
            if (this.ProcessKey(e.KeyData))
                return;

            base.OnOwnerKeyDown(e);
        }

		#endregion OnOwnerKeyDown

		#region SupportsDropDown

		/// <summary>
		/// Returns true if the editor supports a drop down within a cell
		/// </summary>
        public override bool SupportsDropDown
        {
            get { return true; }
        }

		#endregion SupportsDropDown

		#region OnBeforeExitEditMode
		/// <summary>
		/// Called before the the editor leaves edit mode.
		/// </summary>
		/// <param name="cancel">Can be set to true to cancel the action. OnAfterExitEditMode won't be called if the action is cancelled.</param>
		/// <param name="forceExit">Indicates if the new editor demands exiting the edit mode of the current editor.</param>
		/// <param name="applyChanges">Indicates if the changes should be applied or cancelled right away before the editor exits edit mode.</param>
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
        {
            base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
            // If the base cancels, the editor stays in edit mode and the drop-down stays open.
            if (cancel) return;

            // Before exiting edit mode, make sure the drop down button would be in
            // unpushed state.
            //
            EmbeddableUIElementBase eui = this.ElementBeingEdited;
            if (null != eui)
            {
                DateTimeEditorDropDownButtonUIElement ddb = eui.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as DateTimeEditorDropDownButtonUIElement;
                if (null != ddb && ddb.Pushed)
                    ddb.Pushed = false;
            }

            // Closes any open calendar so that it does not outlive edit mode.
            this.CloseUp();
        }
		#endregion OnBeforeExitEditMode

		#region ICloneable.Clone

		object ICloneable.Clone()
		{
			DateTimeEditor clone = new DateTimeEditor();
			clone.InitializeFrom(this);
			return clone;
		}		

		#endregion	// ICloneable.Clone

		#region InitializeFrom

		/// <summary>
		/// Copies only the button and alignment settings. The drop-down control and edit state are
		/// not shared with the copy.
		/// </summary>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom (source);

			DateTimeEditor src = source as DateTimeEditor;
			if (null != src)
			{
				this.dropDownButtonAlignment = src.dropDownButtonAlignment;
				this.dropDownButtonDisplayStyle = src.dropDownButtonDisplayStyle;				
				this.spinButtonDisplayStyle = src.spinButtonDisplayStyle;
				this.spinButtonAlignment = src.spinButtonAlignment;

                this.dropdownListAlignment = src.dropdownListAlignment;
			}
		}
		#endregion // InitializeFrom

		#region Clone

		/// <summary>
		/// Creates a copy of the current instance.
		/// </summary>
		/// <param name="defaultOwner">Default owner for the new instance.</param>
		/// <returns>A EmbeddableEditorBase object that contains a copy of the current instance.</returns>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			DateTimeEditor clone = new DateTimeEditor(defaultOwner);
			clone.InitializeFrom(this);
			return clone;
		}
		#endregion // Clone

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates an instance of accessibility object associated with this editor. The accessibility object is an instance of AccessibleObject. This is used by the accessibility framework in .Net.
		/// </summary>
		/// <param name="parent">Usually the accessibility object of the parent object. For example, the accessibility object of the container control of the editor in a grid, is the accessibility object of the row.</param>
		/// <param name="owner">Owning object such as editor owner, a grid or something else.</param>
		/// <param name="ownerContext">Typically a row or a column in case of a grid.</param>
		/// <returns>The associated information.</returns>
        public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return (new DateTimeEditorAccessibleObject(parent, this, owner, ownerContext)).AccessibleObject;
        }
		#endregion // CreateAccessibilityInstance

		#region DropDownStyle
		/// <summary>
		/// Returns the drop down style of the editor for the element being edited.
		/// </summary>
		public DropDownStyle DropDownStyle
		{
			get
			{
				EmbeddableUIElementBase eui = this.ElementBeingEdited;
				if ( null != eui && this.IsDropDownList( eui.Owner, eui.OwnerContext ) )
					return DropDownStyle.DropDownList;
				else
					return DropDownStyle.DropDown;
			}
		}
		#endregion // DropDownStyle

		#region IsDropDownList
		/// <summary>
		/// Returns true if the drop down button displays as a combo box with a drop down instead of just a button without any text box drop down.
		/// </summary>
		/// <param name="owner">Owner object that is using the editor.</param>
		/// <param name="ownerContext">Owner context object.</param>
		/// <returns>Whether the value is <strong>DropDown</strong> or <strong>DropDownList</strong>.</returns>
		/// <remarks>
		/// <p>The DateTimeEditor doesn't provide configurable styles because it displays a specialized drop down list upon activation.</p>
		/// </remarks>
		protected internal override bool IsDropDownList( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// A null owner always gives the DropDown style.
			return owner != null && owner.MustSelectFromList(ownerContext);
		}
		#endregion // IsDropDownList

		#region SupportsSelectableText
		/// <summary>
		/// Returns whether the editor supports a selectable text such as ability to select a portion of the text, scroll the text, etc... When this property returns <b>false</b>, SelectionStart and SelectionLength properties will always return 0, SelectedText will always return String.Empty, SelectionStart will do nothing and SelectionLength will always returns 0.
		/// </summary>
		public override bool SupportsSelectableText
		{
			get
			{
                if (DropDownStyle.DropDown == this.DropDownStyle)
					return true;
				else
					return false;	
			}
		}
		#endregion // SupportsSelectableText
    }
}
