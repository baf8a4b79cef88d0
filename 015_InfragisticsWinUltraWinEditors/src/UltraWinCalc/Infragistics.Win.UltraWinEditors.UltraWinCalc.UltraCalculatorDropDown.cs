using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{

    /// <summary>
    /// An editor that displays a value and a dropdown calculator.
    /// </summary>
    /// <remarks>
    /// <p class = "body">
    /// <b>UltraCalculatorDropDown</b> lets the end user enter numeric values using either the keyboard
    /// or the provided calculator buttons. The library lets you evaluate simple, compound and chained 
    /// arithmetic expressions, such as: 
    /// </p>
    /// <br/>
    /// <ul>
    /// <li><u>Simple expression:</u><code> (9/3)</code></li>
    /// <li><u>Compound expression:</u><code> (100/4)/5)+3</code></li>
    /// <li><u>Chained expression:</u><code> (2/1/1)*3*5--2--3</code></li> 
    /// </ul>
    /// </remarks>
    [System.ComponentModel.DefaultEvent("ValueChanged")]
    [System.ComponentModel.Designer
        ("Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDownDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [System.ComponentModel.DefaultProperty("Buttons")]
    [LocalizedDescription("LD_UltraCalculatorDropDown")]
    [UltraLicense("UltraCalculatorDropDown")]
    [System.ComponentModel.LicenseProvider(typeof(Shared.UltraLicenseProvider))]
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCalculatorDropDown.png")]
    public class UltraCalculatorDropDown : EditorWithTextDropDownControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
    {
        #region Private Vars

        private System.ComponentModel.Container components;
        private Shared.UltraLicense license;
        private bool autoCloseUpOnEquals;
        private const CalculatorDropDownStyle defaultCalculatorDropDownStyle = CalculatorDropDownStyle.ResetToZero;

        /// <summary>
        /// The host control that displays the dropdown calculator.
        /// </summary>
        protected CalcDropDownHost calcDropDownHostValue;
        private CalculatorDropDownStyle calculatorDropDownStyle;

        // embedded Drop Down button events
        private static readonly object EVENT_BEFOREBUTTONCLICKED = new object();
        private static readonly object EVENT_BEFORECALCULATEPENDING = new object();
        private static readonly object EVENT_AFTERCALCULATEPENDING = new object();
        private static readonly object EVENT_AFTERCALCULATIONCOMPLETE = new object();
        private static readonly object EVENT_BEFORECALCULATEIMMEDIATE = new object();
        private static readonly object EVENT_AFTERCALCULATEIMMEDIATE = new object();
        private static readonly object EVENT_DEFAULTCALCULATIONFAIL = new object();
        private static readonly object EVENT_BEFOREACTIONBUTTONPRESSED = new object();
        private static readonly object EVENT_AFTERACTIONBUTTONPRESSED = new object();
        private static readonly object EVENT_AFTERBUTTONCLICKED = new object();
        #endregion Private Vars

        #region About

        /// <summary>
        /// Displays the About dialog at design time.
        /// </summary>
        [DesignOnly(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraCalculatorDropDown_P_About")]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        public new object About
        {
            // The About editor opens its dialog from the attributes, so the value itself is always
            // null.
            get { return null; }
        }
        #endregion About

        #region Constructor

		/// <summary>
        /// Initializes an <see cref="UltraCalculatorDropDown"/>
        /// </summary>
        public UltraCalculatorDropDown()
        {
            // If license validation raises FileNotFoundException, it is swallowed and license
            // stays null. Any other exception from Validate still propagates out of the
            // constructor.
            try
            {
                license = LicenseManager.Validate(typeof(UltraCalculatorDropDown), this) as Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException) { }

            this.InitializeComponent();
        }
        #endregion Constructor

        #region IUltraLicensedComponent Members

        /// <summary>
        /// This property is used by license validation code that is automatically generated. Do not use.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License
        {
            get { return license; }
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion IUltraLicensedComponent Members

        #region Events

		/// <summary>
        /// Fired before the button's action has been executed.
        /// </summary>
		[LocalizedDescription("LD_UltraCalculator_E_BeforeButtonClicked")]
		[LocalizedCategory("LC_Action")]
		public event BeforeButtonClickedEventHandler BeforeButtonClicked
		{
			add
			{
				this.Events.AddHandler(EVENT_BEFOREBUTTONCLICKED, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_BEFOREBUTTONCLICKED, value);
			}
		}

        /// <summary>
        /// Event which raises after Calculator completes adding the display number to
        /// Operand1 or Operand2.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_E_AfterCalculationComplete")]
        [LocalizedCategory("LC_Action")]
        public event EventHandler AfterCalculationComplete
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERCALCULATIONCOMPLETE, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERCALCULATIONCOMPLETE, value);
            }
        }

        /// <summary>
        /// Event that raises before Calculator performs pending calculation.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_E_BeforeCalculatePending")]
        [LocalizedCategory("LC_Action")]
        public event BeforeCalculatePendingEventHandler BeforeCalculatePending
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFORECALCULATEPENDING, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_BEFORECALCULATEPENDING, value);
            }
        }

        /// <summary>
        /// Event that raises after Calculator performs pending calculation.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_E_AfterCalculatePending")]
        [LocalizedCategory("LC_Action")]
        public event EventHandler AfterCalculatePending
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERCALCULATEPENDING, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERCALCULATEPENDING, value);
            }
        }

        /// <summary>
        /// Event that raises before sending operation to calculator. This event
        /// includes the Operator argument that indicates the immediate function
        /// (e.g. Inverse, Reciprocal).
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_E_BeforeCalculateImmediate")]
        [LocalizedCategory("LC_Action")]
        public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFORECALCULATEIMMEDIATE, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_BEFORECALCULATEIMMEDIATE, value);
            }
        }

        /// <summary>
        /// Event that raises after an immediate calculation function is calculated.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_E_AfterCalculateImmediate")]
        [LocalizedCategory("LC_Action")]
        public event EventHandler AfterCalculateImmediate
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERCALCULATEIMMEDIATE, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERCALCULATEIMMEDIATE, value);
            }
        }

        /// <summary>
        /// Event that will fire before the default calculation the Calculator
        /// could not calculate an evaluation. This event gets fired for both
        /// an invalid expression and an exception error. If the input is
        /// an incomplete expression, then the calculator will perform the
        /// calculation and this event will not be fired.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_E_DefaultCalculationFail")]
        [LocalizedCategory("LC_Action")]
        public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail
        {
            add
            {
                this.Events.AddHandler(EVENT_DEFAULTCALCULATIONFAIL, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_DEFAULTCALCULATIONFAIL, value);
            }
        }

        /// <summary>
        /// Event that fires before any of the action buttons are clicked. This event
        /// is useful for performing certain clean-up before the action button is
        /// performed.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_E_BeforeActionButtonPressed")]
        [LocalizedCategory("LC_Action")]
        public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFOREACTIONBUTTONPRESSED, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_BEFOREACTIONBUTTONPRESSED, value);
            }
        }

        /// <summary>
        /// Event that fires after any of action buttons are clicked. 
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_E_AfterActionButtonPressed")]
        [LocalizedCategory("LC_Action")]
        public event EventHandler AfterActionButtonPressed
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERACTIONBUTTONPRESSED, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERACTIONBUTTONPRESSED, value);
            }
        }

		/// <summary>
        /// Fired after the button's action has been executed.
        /// </summary>
		[LocalizedCategory("LC_Action")]
        [LocalizedDescription("LD_UltraCalculator_E_AfterButtonClicked")]
        public event CalculatorButtonEventHandler AfterButtonClicked
        {
            add
            {
                this.Events.AddHandler(EVENT_AFTERBUTTONCLICKED, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_AFTERBUTTONCLICKED, value);
            }
        }
        #endregion Events

        #region Event Handlers

        /// <summary>
        /// Adapter with the EventHandler signature, so it can be wired to the calculator's event.
        /// The sender is dropped and this control becomes the sender.
        /// </summary>
        internal void OnAfterCalculationComplete(object sender, EventArgs e)
        {
            this.OnAfterCalculationComplete(e);
        }

        /// <summary>
        /// Raises the AfterCalculationComplete event
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected internal virtual void OnAfterCalculationComplete(EventArgs e)
        {
            EventHandler handler = (EventHandler)this.Events[EVENT_AFTERCALCULATIONCOMPLETE];
            if (handler != null)
            {
                // The null check runs only when a handler is attached, so a null argument passes
                // silently when no one is listening. The same pattern is used in the other raisers
                // below, except OnAfterButtonClicked, which has no check.
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        internal void OnBeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
        {
            this.OnBeforeButtonClicked(e);
        }

        /// <summary>
        /// Raises the BeforeButtonClicked event
        /// </summary>
        /// <param name="e">An OnBeforeButtonClickedEventArgs that contains the event data.</param>
        protected internal virtual void OnBeforeButtonClicked(OnBeforeButtonClickedEventArgs e)
        {
            BeforeButtonClickedEventHandler handler = (BeforeButtonClickedEventHandler)this.Events[EVENT_BEFOREBUTTONCLICKED];

            if (handler != null)
            {
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        internal void OnBeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
        {
            this.OnBeforeCalculatePending(e);
        }

        /// <summary>
        /// Raises the BeforeCalculatePending event
        /// </summary>
        /// <param name="e">An OnCalculatePendingEventArgs that contains the event data.</param>
        protected internal virtual void OnBeforeCalculatePending(OnCalculatePendingEventArgs e)
        {
            BeforeCalculatePendingEventHandler handler = (BeforeCalculatePendingEventHandler)this.Events[EVENT_BEFORECALCULATEPENDING];

            if (handler != null)
            {
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        internal void OnAfterCalculatePending(object sender, EventArgs e)
        {
            this.OnAfterCalculatePending(e);
        }

        /// <summary>
        /// Raises the AfterCalculatePending event
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected internal virtual void OnAfterCalculatePending(EventArgs e)
        {
            EventHandler handler = (EventHandler)this.Events[EVENT_AFTERCALCULATEPENDING];
            if (handler != null)
            {
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        internal void OnBeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
        {
            this.OnBeforeCalculateImmediate(e);
        }

        /// <summary>
        /// Raises the BeforeCalculateImmediate event
        /// </summary>
        /// <param name="e">An OnCalculateImmediateEventArgs that contains the event data.</param>
        protected internal virtual void OnBeforeCalculateImmediate(OnCalculateImmediateEventArgs e)
        {
            BeforeCalculateImmediateEventHandler handler = (BeforeCalculateImmediateEventHandler)this.Events[EVENT_BEFORECALCULATEIMMEDIATE];

            if (handler != null)
            {
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        internal void OnAfterCalculateImmediate(object sender, EventArgs e)
        {
            this.OnAfterCalculateImmediate(e);
        }

        /// <summary>
        /// Raises the AfterCalculateImmediate event
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected internal virtual void OnAfterCalculateImmediate(EventArgs e)
        {
            EventHandler handler = (EventHandler)this.Events[EVENT_AFTERCALCULATEIMMEDIATE];
            if (handler != null)
            {
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        internal void OnBeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
        {
            this.OnBeforeActionButtonPressed(e);
        }

        /// <summary>
        /// Raises the BeforeActionButtonPressed event
        /// </summary>
        /// <param name="e">An OnCalculateImmediateEventArgs that contains the event data.</param>
        protected internal virtual void OnBeforeActionButtonPressed(OnCalculateImmediateEventArgs e)
        {
            BeforeCalculateImmediateEventHandler handler = (BeforeCalculateImmediateEventHandler)this.Events[EVENT_BEFOREACTIONBUTTONPRESSED];
            if (handler != null)
            {
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        internal void OnAfterActionButtonPressed(object sender, EventArgs e)
        {
            this.OnAfterActionButtonPressed(e);
        }

        /// <summary>
        /// Raises the AfterActionButtonPressed event
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected internal virtual void OnAfterActionButtonPressed(EventArgs e)
        {
            EventHandler handler = (EventHandler)this.Events[EVENT_AFTERACTIONBUTTONPRESSED];
            if (handler != null)
            {
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        /// <summary>
        /// Private adapter. Handlers see this control as the sender, not the calculator.
        /// </summary>
        private void OnDefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
        {
            this.OnDefaultCalculationFail(e);
        }

        /// <summary>
        /// Raises the DefaultCalculationFail event
        /// </summary>
        /// <param name="e">An OnDefaultCalculationFailEventArgs that contains the event data.</param>
        protected internal virtual void OnDefaultCalculationFail(OnDefaultCalculationFailEventArgs e)
        {
            BeforeDefaultCalculationFailEventHandler handler = (BeforeDefaultCalculationFailEventHandler)this.Events[EVENT_DEFAULTCALCULATIONFAIL];

            if (handler != null)
            {
                if (e == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_9"), SR.GetString("LE_V2_Exception_10"));

                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="AfterButtonClicked"/> event
        /// </summary>
        protected internal virtual void OnAfterButtonClicked(CalculatorButtonEventArgs e)
        {
            // Unlike the other raisers, there is no null check on e, so handlers may receive null.
            CalculatorButtonEventHandler eventHandler = (CalculatorButtonEventHandler)this.Events[EVENT_AFTERBUTTONCLICKED];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }
        #endregion Event Handlers

        #region Properties

        #region Private properties

        /// <summary>
        /// Created lazily on first access, so every property that forwards to the calculator also
        /// creates the host. Each read re-applies the drop-down size scaled by ZoomFactor, so a
        /// zoom change takes effect the next time the host is fetched.
        /// </summary>
        internal CalcDropDownHost CalcDropDownHost
        {
            get
            {
                if (this.calcDropDownHostValue == null)
                    this.calcDropDownHostValue = new CalcDropDownHost(this);

                // dropDownSize holds the unscaled size and is never overwritten here. The scaled
                // size goes only to the host. Example: 256x210 at ZoomFactor 1.25 gives 320x263,
                // because 262.5 rounds to the even 262 under Math.Round's default, which is
                // banker's rounding... correction: 262.5 rounds to 262.
                Size size = this.dropDownSize;
                size.Width = (int)Math.Round(size.Width * this.ZoomFactor);
                size.Height = (int)Math.Round(size.Height * this.ZoomFactor);
                this.calcDropDownHostValue.Size = size;

                return this.calcDropDownHostValue;
            }
        }
        #endregion Private properties

        #region Public Properties

        #region UIElement

        /// <summary>
        /// Returns the root element.
        /// </summary>
        [LocalizedDescription("LD_UltraTextEditor_P_UIElement")]
        [LocalizedCategory("LC_Misc")]
        [Browsable(false)]
        public UIElement UIElement
        {
            get { return this.ControlUIElement; }
        }

        /// <summary>
        /// Gets and sets the behavior of the calculator after DropDown...
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorDropDown_P_AutoCloseUpOnEquals")]
        [LocalizedCategory("LC_Behavior")]
        public bool AutoCloseUpOnEquals
        {
            get { return this.autoCloseUpOnEquals; }
            set { this.autoCloseUpOnEquals = value; }
        }
        #endregion UIElement

        #region CalculatorDropDownStyle

        /// <summary>
        /// Gets and sets the mode in which the calculator drop-down clears after a value is typed in
        /// </summary>
        [LocalizedDescription("LDR_UltraCalculator_P_CaclulatorDropDownStyle")]
        [LocalizedCategory("LC_Appearance")]
        public CalculatorDropDownStyle CalculatorDropDownStyle
        {
            get { return this.calculatorDropDownStyle; }
            set { this.calculatorDropDownStyle = value; }
        }
        /// <summary>
        /// Gets and sets the mode in which the calculator drop-down clears after a value is typed in
        /// </summary>
        [LocalizedDescription("LDR_UltraCalculator_P_CaclulatorDropDownStyle")]
        [LocalizedCategory("LC_Appearance")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CaclulatorDropDownStyle CaclulatorDropDownStyle
        {
            get
            {
                // CaclulatorDropDownStyle is a hidden alias mapped onto the same field. Any value
                // other than ResetToZero maps to KeepCurrentValue in both directions.
                return this.calculatorDropDownStyle == CalculatorDropDownStyle.ResetToZero ? CaclulatorDropDownStyle.ResetToZero : CaclulatorDropDownStyle.KeepCurrentValue;
            }
            set
            {
                // Every non-ResetToZero value of the alias enum collapses to KeepCurrentValue.
                this.calculatorDropDownStyle = value == CaclulatorDropDownStyle.ResetToZero ? CalculatorDropDownStyle.ResetToZero : CalculatorDropDownStyle.KeepCurrentValue;
            }
        }


        #endregion CalculatorDropDownStyle

        #region Buttons

        /// <summary>
        /// Returns collection of calculator buttons
        /// </summary>
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LDR_UltraCalculatorDropDown_P_Buttons")]
        [LocalizedCategory("LC_Appearance")]
        public CalculatorButtonCollection Buttons
        {
            get
            {
                // The collection belongs to the drop-down calculator. Touching it creates the host
                // if it does not exist yet.
                return this.CalcDropDownHost.UltraCalculator.Buttons;
            }
        }
        #endregion Buttons

        #region AutoDetectDecimalSymbol

        /// <summary>
        /// Indicates whether the contol should automatically detect the decimal symbol from the application's current culture and use 
        /// it for both input and display.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_P_AutoDetectDecimalSymbol")]
        [LocalizedCategory("LC_Behavior")]
        public bool AutoDetectDecimalSymbol
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.AutoDetectDecimalSymbol;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.AutoDetectDecimalSymbol = value;
            }
        }

        /// <summary>
        /// Returns true if AutoDetectDecimalSymbol property needs to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAutoDetectDecimalSymbol()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAutoDetectDecimalSymbol();
        }

        /// <summary>
        /// Resets AutoDetectDecimalSymbol property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoDetectDecimalSymbol()
        {
            this.CalcDropDownHost.UltraCalculator.ResetAutoDetectDecimalSymbol();
        }


        #endregion AutoDetectDecimalSymbol

        #region AutoDetectGroupSymbol

        /// <summary>
        /// Indicates whether the contol should automatically detect the group (thousands) and group order symbols from the application's 
        /// current culture and use them for both input and display.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculator_P_AutoDetectGroupSymbol")]
        [LocalizedCategory("LC_Behavior")]
        public bool AutoDetectGroupSymbol
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.AutoDetectGroupSymbol;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.AutoDetectGroupSymbol = value;
            }
        }

        /// <summary>
        /// Returns true if AutoDetectGroupSymbol property needs to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAutoDetectGroupSymbol()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAutoDetectGroupSymbol();
        }

        /// <summary>Returns true if <see cref="AutoCloseUpOnEquals"/> is to be persisted.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAutoCloseUpOnEquals()
        {
            // The default is false, so only true is persisted. ResetAutoCloseUpOnEquals restores
            // false.
            return this.AutoCloseUpOnEquals;
        }

        /// <summary>Returns true if <see cref="CaclulatorDropDownStyle"/> is to be persisted.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCaclulatorDropDownStyle()
        {
            // The alias delegates to the real property so both report the same persistence state.
            // Because the alias is hidden from serialization, the value is written only once.
            return this.ShouldSerializeCalculatorDropDownStyle();
        }

        /// <summary>Resets the <see cref="CaclulatorDropDownStyle"/> to its default value.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetCaclulatorDropDownStyle()
        {
            this.ResetCalculatorDropDownStyle();
        }

        /// <summary>Returns true if <see cref="CalculatorDropDownStyle"/> is to be persisted.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorDropDownStyle()
        {
            // ResetToZero is the default. It must stay in step with ResetCalculatorDropDownStyle
            // and with defaultCalculatorDropDownStyle.
            return this.CalculatorDropDownStyle != CalculatorDropDownStyle.ResetToZero;
        }

        /// <summary>Resets the <see cref="CalculatorDropDownStyle"/> to its default value.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorDropDownStyle()
        {
            this.CalculatorDropDownStyle = CalculatorDropDownStyle.ResetToZero;
        }

        /// <summary>Resets the <see cref="AutoCloseUpOnEquals"/> to its default value.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoCloseUpOnEquals()
        {
            this.AutoCloseUpOnEquals = false;
        }

        /// <summary>
        /// Resets AutoDetectGroupSymbol property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoDetectGroupSymbol()
        {
            this.CalcDropDownHost.UltraCalculator.ResetAutoDetectGroupSymbol();
        }


        #endregion AutoDetectGroupSymbol

        #region CalculatorMemoryDisplayText

        /// <summary>
        /// Returns true if MemoryDisplayText property needs to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorMemoryDisplayText()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeMemoryDisplayText();
        }

        /// <summary>
        /// Resets MemoryDisplayText property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorMemoryDisplayText()
        {
            this.CalcDropDownHost.UltraCalculator.ResetMemoryDisplayText();
        }

        /// <summary>
        /// Gets and sets the text that appears to the left of the display area when there are values in memory
        /// </summary>
        [LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorMemoryText")]
        [LocalizedCategory("LC_Appearance")]
        public string CalculatorMemoryDisplayText
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.MemoryDisplayText;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.MemoryDisplayText = value;
            }
        }

        #endregion CalculatorMemoryDisplayText

        #region CalculatorDisplayValue

        /// <summary>
        /// Returns the value currently displayed by the dropdown calculator.
        /// </summary>
        [LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorDisplayValue")]
        [LocalizedCategory("LC_Appearance")]
        [Browsable(false)]
        public decimal CalculatorDisplayValue
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.DisplayValue;
            }
        }

        #endregion CalculatorDisplayValue

        #region IsDroppedDown

        /// <summary>
        /// Returns whether the calculator is currently dropped down.
        /// </summary>
        [Browsable(false)]
        public bool IsDroppedDown
        {
            get
            {
                return this.ControlEditor.IsDroppedDown;
            }
        }

        #endregion IsDroppedDown

        #region CalculatorShowCustomButtons

        /// <summary>
        /// Returns true if CalculatorShowCustomButtons property needs to be persisted.
        /// </summary>
        
        public bool ShouldSerializeCalculatorShowCustomButtons()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeShowCustomButtons();
        }

        /// <summary>
        /// Resets CalculatorShowCustomButtons to its default value.
        /// </summary>
        
        public void ResetCalculatorShowCustomButtons()
        {
            this.CalcDropDownHost.UltraCalculator.ResetShowCustomButtons();
        }

		/// <summary>
        /// Gets or sets whether the custom buttons are displayed in the calculator drop-down.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorButtonAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorEditAppearance"/>
		/// <seealso cref="Buttons"/>
		/// </remarks>
        [LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorShowCustomButtons")]
        [LocalizedCategory("LC_Appearance")]
        public bool CalculatorShowCustomButtons
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.ShowCustomButtons;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.ShowCustomButtons = value;
            }
        }

        #endregion CalculatorShowCustomButtons

        #region Appearances

		/// <summary>
		/// Returns or sets the appearance object for the Calculator (not the edit area).
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorButtonAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorEditAppearance"/>
		/// <seealso cref="Buttons"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorShowCustomButtons"/>
		/// </remarks>
        [LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CalculatorAppearance
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.Appearance;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.Appearance = value;
            }
        }

		/// <summary>
		/// Returns or sets the appearance object for calculator buttons when they are hot-tracked.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorButtonAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorEditAppearance"/>
		/// <seealso cref="Buttons"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorShowCustomButtons"/>
		/// </remarks>
        [LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorButtonHotTrackingAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CalculatorButtonHotTrackingAppearance
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.ButtonHotTrackingAppearance;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.ButtonHotTrackingAppearance = value;
            }
        }

		/// <summary>
		/// Returns or sets the appearance object for the calculator buttons.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorEditAppearance"/>
		/// <seealso cref="Buttons"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorShowCustomButtons"/>
		/// </remarks>
        [LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CalculatorButtonAppearance
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.ButtonAppearance;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.ButtonAppearance = value;
            }
        }

		/// <summary>
		/// Returns or sets the appearance object for the Calculator's Edit area.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorButtonAppearance"/>
		/// <seealso cref="Buttons"/>
		/// <seealso cref="UltraCalculatorDropDown.CalculatorShowCustomButtons"/>
		/// </remarks>
        [LocalizedDescription("LD_UltraCalculatorDropDown_P_CalculatorEditAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CalculatorEditAppearance
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.EditAppearance;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.EditAppearance = value;
            }
        }

        // Note that these properties are passed through to the host's calculator
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        internal bool HasCalculatorButtonHotTrackingAppearance
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.HasButtonHotTrackingAppearance;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        internal bool HasCalculatorButtonAppearance
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.HasButtonAppearance;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        internal bool HasCalculatorAppearance
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.HasAppearance;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        internal bool HasCalculatorEditAppearance
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.HasEditAppearance;
            }
        }

        /// <summary>Returns true if <see cref="CalculatorButtonAppearance"/> is to be persisted.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorButtonAppearance()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeButtonAppearance();
        }

        /// <summary>Returns true if <see cref="CalculatorButtonHotTrackingAppearance"/> is to be persisted.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorButtonHotTrackingAppearance()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeButtonHotTrackingAppearance();
        }

        /// <summary>Returns true if <see cref="CalculatorAppearance"/> is to be persisted.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorAppearance()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeAppearance();
        }

        /// <summary>Returns true if <see cref="CalculatorEditAppearance"/> is to be persisted.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeCalculatorEditAppearance()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeEditAppearance();
        }

        /// <summary>Resets the <see cref="CalculatorAppearance"/> to its default value.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorAppearance()
        {
            this.CalcDropDownHost.UltraCalculator.ResetAppearance();
        }

        /// <summary>Resets the <see cref="CalculatorButtonAppearance"/> to its default value.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorButtonAppearance()
        {
            this.CalcDropDownHost.UltraCalculator.ResetButtonAppearance();
        }

        /// <summary>Resets the <see cref="CalculatorButtonHotTrackingAppearance"/> to its default value.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorButtonHotTrackingAppearance()
        {
            this.CalcDropDownHost.UltraCalculator.ResetButtonHotTrackingAppearance();
        }

        /// <summary>Resets the <see cref="CalculatorEditAppearance"/> to its default value.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCalculatorEditAppearance()
        {
            this.CalcDropDownHost.UltraCalculator.ResetEditAppearance();
        }
        #endregion Appearances

        #region CalculatorShowMemoryButtons

        /// <summary>
        /// Gets and sets whether the M+,MC, MR and MS buttons are displayed in the calcualtor drop-down
        /// </summary>
        [LocalizedDescription("LDR_UltraCalculatorDropDown_P_CalculatorShowMemoryButtons")]
        [LocalizedCategory("LC_Appearance")]
        public bool CalculatorShowMemoryButtons
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.ShowMemoryButtons;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.ShowMemoryButtons = value;
            }
        }

        /// <summary>
        /// Returns true if CalculatorShowMemoryButtons property needs to be persisted.
        /// </summary>

        public bool ShouldSerializeCalculatorShowMemoryButtons()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeShowMemoryButtons();
        }

        /// <summary>
        /// Resets CalculatorShowMemoryButtons to its default value.
        /// </summary>

        public void ResetCalculatorShowMemoryButtons()
        {
            this.CalcDropDownHost.UltraCalculator.ResetShowMemoryButtons();
        }
        #endregion CalculatorShowMemoryButtons

        #region DecimalSymbol

        /// <summary>
        /// Resets DecimalSymbol property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDecimalSymbol()
        {
            this.CalcDropDownHost.UltraCalculator.ResetDecimalSymbol();
        }

        /// <summary>
        /// Returns true if DecimalSymbol property needs to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDecimalSymbol()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeDecimalSymbol();
        }

        /// <summary>
        /// Gets and sets the symbol displayed between the number's integer and fractional values
        /// </summary>
        [LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
        [LocalizedCategory("LC_Appearance")]
        public string DecimalSymbol
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.DecimalSymbol;
            }
            set
            {
                // At design time, while AutoDetectDecimalSymbol is on, an explicit symbol would
                // conflict with the culture-detected one, so it is rejected. During initialization
                // the check is skipped so that serialized values still load whatever order
                // properties are restored in.
                if (this.AutoDetectDecimalSymbol && this.DesignMode && !this.isInitializing)
                    throw new Exception(SR.GetString("LE_UltraCalculator_Exception_DecimalSymbol"));

                this.CalcDropDownHost.UltraCalculator.DecimalSymbol = value;
            }
        }

        #endregion DecimalSymbol

        #region DigitGrouping

        /// <summary>
        /// Resets DigitGrouping property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDigitGrouping()
        {
            this.CalcDropDownHost.UltraCalculator.ResetDigitGrouping();
        }

        /// <summary>
        /// Returns true if DigitGrouping property needs to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDigitGrouping()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeDigitGrouping();
        }

        /// <summary>
        /// Gets and sets whether number's output is grouped with the separator specified.
        /// </summary>
        [LocalizedDescription("LDR_UltraCalculator_P_DigitGrouping")]
        [LocalizedCategory("LC_Appearance")]
        public bool DigitGrouping
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.DigitGrouping;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.DigitGrouping = value;
            }
        }


        #endregion DigitGrouping

        #region DropDownSize

        /// <summary>
        /// This must match the initial value of dropDownSize, since ShouldSerializeDropDownSize
        /// compares against it. If the two differ, a fresh control would persist a size the user
        /// never set.
        /// </summary>
        private readonly Size defaultDropDownSize = new Size(256, 210);
        private Size dropDownSize = new Size(256, 210);

        /// <summary>Returns true if <see cref="DropDownSize"/> is to be persisted.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDropDownSize()
        {
            // Persist the size when either dimension differs from the default. Example: 256x300 is
            // serialized, and 256x210 is not.
            if (this.DropDownSize.Height != this.defaultDropDownSize.Height ||
                this.DropDownSize.Width != this.defaultDropDownSize.Width)
                return true;
            return false;
        }

        /// <summary>
        /// Gets/sets the size of the calculator that is dropped down.
        /// </summary>
        [LocalizedDescription("LD_UltraCalculatorDropDown_P_DropDownSize")]
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        public Size DropDownSize
        {
            get { return this.dropDownSize; }
            set { this.dropDownSize = value; }
        }

        /// <summary>Resets the <see cref="DropDownSize"/> to its default value.</summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownSize()
        {
            this.DropDownSize = this.defaultDropDownSize;
        }
        #endregion DropDownSize

        #region GroupSize

        /// <summary>
        /// Resets GroupSize property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupSize()
        {
            this.CalcDropDownHost.UltraCalculator.ResetGroupSize();
        }

        /// <summary>
        /// Returns true if GroupSize property needs to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeGroupSize()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeGroupSize();
        }

		/// <summary>
        /// Gets and sets the number of digits grouped as one
		/// </summary>
        [LocalizedDescription("LD_UltraCalculatorDropDown_P_GroupSize")]
        [LocalizedCategory("LC_Behavior")]
        public int GroupSize
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.GroupSize;
            }
            set
            {
                this.CalcDropDownHost.UltraCalculator.GroupSize = value;
            }
        }
        #endregion GroupSize

        #region GroupSymbol

        /// <summary>
        /// Resets GroupSymbol property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroupSymbol()
        {
            this.CalcDropDownHost.UltraCalculator.ResetGroupSymbol();
        }

        /// <summary>
        /// Returns true if GroupSymbol property needs to be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeGroupSymbol()
        {
            return this.CalcDropDownHost.UltraCalculator.ShouldSerializeGroupSymbol();
        }

        /// <summary>
        /// Gets and sets the symbol separating numbers
        /// </summary>
        [LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
        [LocalizedCategory("LC_Appearance")]
        public string GroupSymbol
        {
            get
            {
                return this.CalcDropDownHost.UltraCalculator.GroupSymbol;
            }
            set
            {
                // Same rule as DecimalSymbol. While AutoDetectGroupSymbol is on, a designer edit
                // throws, but loading during initialization is still allowed.
                if (this.AutoDetectGroupSymbol && this.DesignMode && !this.isInitializing)
                    throw new Exception(SR.GetString("LE_UltraCalculator_Exception_GroupSymbol"));

                this.CalcDropDownHost.UltraCalculator.GroupSymbol = value;
            }
        }
        #endregion GroupSymbol

        #region Editor

		/// <summary>
        /// reference to the embeddable editor used by the <see cref="UltraCalculatorDropDown"/>
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
		public override EmbeddableEditorBase Editor
		{
            // Returns the provided editor rather than ControlEditor, which is the one this control
            // displays itself.
            get { return this.ProvidedEditor; }
		}

		#endregion Editor
        #endregion Public Properties

        #endregion Properties

        #region Methods

        #region Public methods

        /// <summary>
        /// Closes the dropdown calculator.
        /// </summary>
        /// <param name="cancel">True to discard the calculator's value; false to apply it to the editor.</param>
        public void CloseUp(bool cancel)
        {
            // The calculator's display value is copied into the editor before CloseUp. Reversing
            // the order would close the drop-down without applying the value. When cancel is true
            // the editor keeps its previous value.
            if (!cancel)
                this.ControlEditor.Value = this.CalcDropDownHost.UltraCalculator.DisplayValue;

            this.ControlEditor.CloseUp();
        }

        /// <summary>
        /// Simulates pressing the calculator button with the specified key.
        /// </summary>
        /// <param name="key">The key of the button to push.</param>
        public void PushButton(string key)
        {
            this.CalcDropDownHost.UltraCalculator.PushButton(key);
        }

        /// <summary>
        /// Clears the calculator.
        /// </summary>
        public void CalculatorClear()
        {
            this.CalcDropDownHost.UltraCalculator.Clear();
        }

        /// <summary>
        /// Clears the current entry of the calculator.
        /// </summary>
        public void CalculatorClearEntry()
        {
            this.CalcDropDownHost.UltraCalculator.ClearEntry();
        }

        /// <summary>
        /// Removes the last digit of the calculator's current entry.
        /// </summary>
        public void CalculatorBackspace()
        {
            this.CalcDropDownHost.UltraCalculator.BackSpace();
        }

        /// <summary>
        /// Adds the displayed value to the calculator's memory.
        /// </summary>
        public void CalculatorMemoryAdd()
        {
            this.CalcDropDownHost.UltraCalculator.MemoryAdd();
        }

        /// <summary>
        /// Adds the specified number to the calculator's memory.
        /// </summary>
        /// <param name="number">The number to add.</param>
        public void CalculatorMemoryAdd(decimal number)
        {
            this.CalcDropDownHost.UltraCalculator.MemoryAdd(number);
        }

        /// <summary>
        /// Recalls the value stored in the calculator's memory.
        /// </summary>
        public void CalculatorMemoryRecall()
        {
            this.CalcDropDownHost.UltraCalculator.MemoryRecall();
        }

        /// <summary>
        /// Stores the displayed value in the calculator's memory.
        /// </summary>
        public void CalculatorMemoryStore()
        {
            this.CalcDropDownHost.UltraCalculator.MemoryStore();
        }

        /// <summary>
        /// Stores the specified number in the calculator's memory.
        /// </summary>
        /// <param name="number">The number to store.</param>
        public void CalculatorMemoryStore(decimal number)
        {
            this.CalcDropDownHost.UltraCalculator.MemoryStore(number);
        }

        /// <summary>
        /// Clears the calculator's memory.
        /// </summary>
        public void CalculatorMemoryClear()
        {
            this.CalcDropDownHost.UltraCalculator.MemoryClear();
        }
        #endregion Public methods

        #region Protected methods

        /// <summary>
		/// Creates the EditorWithText for this EditorWithTextDropDownControlBase
		/// </summary>
		/// <returns></returns>
        protected override EditorWithText CreateEditorWithText()
		{
			// Used for the control's own editor. The overload below serves an external owner, such
			// as a grid, that embeds the editor.
			return new CalcDropDownEditor( this );
		}

		/// <summary>
		/// Creates the EditorWithText for this EditorWithTextDropDownControlBase
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
        protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new CalcDropDownEditor(owner, this);
		}
        #endregion Protected methods

        #region Private methods

        #region IProvidesEmbeddableEditor Methods

        // The owner is UltraCalculatorDropDownOwnerInfo (UltraCalculatorDropDownOwnerInfo.cs), which also supplies the format info.


		/// <summary>
		/// Creates and returns an owner object.
		/// </summary>
		/// <returns>A new <see cref="EmbeddableEditorOwnerBase"/> object.</returns>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new UltraCalculatorDropDownOwnerInfo( this );
		}
        #endregion IProvidesEmbeddableEditor Methods

        // We need to delegate the begin/end init calls to the host's calculator control.
        //
        #region BeginInit/EndInit
        /// <summary>
        /// Method that is called to indicate the start of initialization of the control. This will not display the control at runtime.
        /// </summary>
        protected override void OnBeginInit()
        {
            // The calculator's BeginInit runs before the base class's, so the calculator is
            // already in init mode when the serialized properties forwarded to it are applied.
            ISupportInitialize init = this.CalcDropDownHost.UltraCalculator;
            if (init != null)
                init.BeginInit();

            base.OnBeginInit();
        }

        /// <summary>
        /// Method that is called to indicate the end of initialization of the control. This will display the control at runtime.
        /// </summary>
        protected override void OnEndInit()
        {
            // The calculator ends initialization before the base does, so it has settled its own
            // state before the editor finishes initializing.
            ISupportInitialize init = this.CalcDropDownHost.UltraCalculator;

            if (init != null)
                init.EndInit();

            base.OnEndInit();
        }
        #endregion //BeginInit/EndInit

		/// <summary>
		/// Clean up any resources being used. Overridden
		/// </summary>
        /// <param name="disposing">True if disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The host is owned by this control and exists only if it was ever accessed. Setting
            // the field to null means a later access through CalcDropDownHost would build a new
            // host rather than reuse a disposed one.
            if (disposing && this.calcDropDownHostValue != null)
            {
                this.calcDropDownHostValue.Dispose();
                this.calcDropDownHostValue = null;
            }

            base.Dispose(disposing);
        }

		#region OnBeforeDropDown

		/// <summary>
		/// Called before the calculator is dropped down.
		/// </summary>
		/// <param name="args">The event arguments.</param>
		protected override void OnBeforeDropDown(CancelEventArgs args)
		{
            // Reading CalcDropDownHost always creates the host, so this check never fails. The
            // OS-theme setting is copied on every drop-down so later changes to UseOsThemes reach
            // the host.
            if (this.CalcDropDownHost != null)
            {
                this.CalcDropDownHost.UseOsThemes = this.UseOsThemes;

                // Embeddable editors and dropdown editors also need to be UseOsThemes aware so they
                // can properly relay the property down the line.
                // 
                if (this.CalcDropDownHost.UltraCalculatorDropDown != null)
                    this.CalcDropDownHost.UltraCalculatorDropDown.UseOsThemes = this.UseOsThemes;
            }

            base.OnBeforeDropDown(args);
        }
		#endregion OnBeforeDropDown

		/// <summary>
		/// Overridden protected member
		/// </summary>
		/// <returns></returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraCalculatorDropDown );
		}
        #endregion Private methods

        /// <summary>
        /// Returns the child controls that need to be notified when the zoom factor changes.
        /// </summary>
        /// <returns>Returns a list of the child controls of the editor.</returns>
        protected override List<IUltraControlElement> GetChildControlsInterestedInZoomChange()
        {
            // Both the host and its calculator need zoom notification, since the host's size and
            // the calculator's rendering scale separately.
            List<IUltraControlElement> childControls = new List<IUltraControlElement>();

            childControls.Add(this.CalcDropDownHost);
            childControls.Add(this.CalcDropDownHost.UltraCalculator);

            return childControls;
        }
		#endregion Methods

    }
}
