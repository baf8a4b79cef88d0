using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinEditors
{
    namespace UltraWinCalc
    {
        /// <summary>
        /// The UltraCalculator control mimics the look and functionality of the Calculator accessory
        /// found in MS Windows.
        /// </summary>
        [ ToolboxBitmap( typeof( UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraCalculator.png" ) ]
        [UltraLicense("UltraCalculator")]
        [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
        [ Designer( "Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.ComponentModel.Design.IDesigner ) ) ]
		[DefaultProperty( "Buttons" )]
		[DefaultEvent("AfterCalculationComplete")]
		[LocalizedDescription("LD_UltraCalculator")]
        public class UltraCalculator : Infragistics.Win.UltraControlBase, Shared.IUltraLicensedComponent, ISupportInitialize
        {
            #region Private Constants
            private const bool showFocusDefault = false;
            #endregion //Private Constants

            #region Private/Internal Members

            private string memoryText = "M";
            private bool showMemoryButtons = true;
            private UltraCalculatorDropDown ultraCalculatorDropDown = null;
            /// <summary>
            /// These ranges are positions in the Buttons collection, not button keys. They hold
            /// only as long as InitializeBasicButtonCollection adds the buttons in this exact
            /// order: memory 0-3, standard 4-23, custom 24-31, then Backspace 32, Clear Entry 33
            /// and Clear 34.
            /// </summary>
            internal const int BasicMemoryButtonFirst = 0;
            internal const int BasicMemoryButtonLast = 3;
            internal const int BasicStandardButtonFirst = 4;
            internal const int BasicStandardButtonLast = 23;
            internal const int BasicCustomButtonFirst = 24;
            internal const int BasicCustomButtonLast = 31;
            internal const int BasicSpecialButtonFirst = 32;
            internal const int BasicSpecialButtonLast = 34;
            internal const int BasicClearButton = 34;
            internal const int BasicClearEntryButton = 33;
            internal const int BasicBackspaceButton = 32;
            /// <summary>
            /// The negative markers stand for grid cells that are not buttons. Being below zero,
            /// they can never equal a position in Buttons.
            /// </summary>
            private const int EditAreaIndex = -3;
            private const int MemoryIndicatorIndex = -2;
            private const int EmptySpaceIndex = -1;

            private char[] parsingSymbolTable = new char[] {'*', '/', '-', '+', ':', '='};

            private Shared.UltraLicense license = null;

            private UltraCalculatorUIElement mainElement = null;

            private System.ComponentModel.Container components = null;

            private bool isInitializing = false;

            private Color backColorInternal = Color.Empty;

            /// <summary>
            /// This is the default instance of the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorEngine"/> object. We will recycle this default instance for every button click
            /// if you do not assign your own <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorEngine"/> object for the calculator.
            /// </summary>
            private CalculatorEngine defaultCalculatorEngine = null;

            /// <summary>
            /// The delegate for the subobject prop change event handler
            /// </summary> 
            private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

            // the various appearance holders
            private AppearanceHolder appearanceHolder = null;
            private AppearanceHolder buttonAppearanceHolder = null;
            private AppearanceHolder editAppearanceHolder = null;
            private AppearanceHolder buttonHotTrackingAppearanceHolder = null;

            /// <summary>
            /// The collection of buttons for this calculator.
            /// </summary>
			private CalculatorButtonCollection buttons = null;

			private bool showFocus = showFocusDefault;
            #endregion Private/Internal Members

            #region Constructors

            /// <summary>
            /// The default constructor. Instantiates an UltraCalculator object using basic style calculator
            /// configuration.
            /// </summary>
            public UltraCalculator()
            {
                try
                {
                    // A missing licensing file is swallowed, and license then stays null. Other
                    // licensing errors still propagate.
                    license = System.ComponentModel.LicenseManager.Validate(typeof(UltraCalculator), this) as Shared.UltraLicense;
                }
                catch (System.IO.FileNotFoundException)
                {
                    //this exception happens when the assembly doesnt implement licensing
                    //return without throwing any exceptions
                }

                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                this.InitializeComponent();
            }

            internal UltraCalculator(UltraCalculatorDropDown ultraCalculatorDropDown)
            {
                this.ultraCalculatorDropDown = ultraCalculatorDropDown;
                // Inside the drop-down the calculator must not take focus away from its host, so
                // it is not selectable.
                this.SetStyle(ControlStyles.Selectable, false);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                this.InitializeComponent();
            }

            #endregion // Constructors

            #region Dispose

            /// <summary>
            /// Releases the resources used by this control.
            /// </summary>
            /// <param name="disposing">True if the method was called explicitly.</param>
            protected override void Dispose(bool disposing)
            {				
				if ( disposing )
				{
					if( this.components != null )
						this.components.Dispose();

					// The handlers are removed so the engine holds no reference back to this
					// control. Setting the field to null means a later access would build a new,
					// freshly wired engine.
					if ( this.defaultCalculatorEngine != null )
					{
						this.defaultCalculatorEngine.BeforeCalculateImmediate -= new BeforeCalculateImmediateEventHandler(this.CalculatorEngine_BeforeCalculateImmediate);
						this.defaultCalculatorEngine.BeforeCalculatePending -= new BeforeCalculatePendingEventHandler(this.CalculatorEngine_BeforeCalculatePending);
						this.defaultCalculatorEngine.DefaultCalculationFail -= new BeforeDefaultCalculationFailEventHandler(this.CalculatorEngine_DefaultCalculationFail);
						this.defaultCalculatorEngine.AfterCalculateImmediate -= new EventHandler(this.CalculatorEngine_AfterCalculateImmediate);
						this.defaultCalculatorEngine.BeforeActionButtonPressed -= new BeforeCalculateImmediateEventHandler(this.CalculatorEngine_BeforeActionButtonPressed);
						this.defaultCalculatorEngine.AfterCalculatePending -= new EventHandler(this.CalculatorEngine_AfterCalculatePending);
						this.defaultCalculatorEngine.AfterActionButtonPressed -= new EventHandler(this.CalculatorEngine_AfterActionButtonPressed);
						this.defaultCalculatorEngine.AfterCalculationComplete -= new EventHandler(this.CalculatorEngine_AfterCalculationComplete);
						this.defaultCalculatorEngine.BeforeButtonClicked -= new BeforeButtonClickedEventHandler(this.CalculatorEngine_BeforeButtonClicked);
						this.defaultCalculatorEngine.AfterButtonClicked -= new CalculatorButtonEventHandler(this.CalculatorEngine_AfterButtonClicked);
						
						this.defaultCalculatorEngine = null;
					}
				}

                base.Dispose( disposing );
            }

            #endregion // Dispose
            
            #region Private Methods

            #region InitializeComponent
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
            }
            #endregion // InitializeComponent
            
            #region SubClass Event Handlers

            #region CalculatorEngine_AfterCalculationCompleteHandler
            private void CalculatorEngine_AfterCalculationComplete( object sender, EventArgs e )
            {
                // Trigger a AfterCalculationComplete event
                this.OnAfterCalculationComplete( this, e );
            }
            #endregion // CalculatorEngine_AfterCalculationCompleteHandler
            

            #region CalculatorEngine_BeforeButtonClickedHandler
            private void CalculatorEngine_BeforeButtonClicked( object sender, OnBeforeButtonClickedEventArgs e )
            {
                // Trigger a BeforeButtonClicked event
                this.OnBeforeButtonClicked( this, e );
            }
            #endregion // CalculatorEngine_BeforeButtonClickedHandler
            

            #region CalculatorEngine_AfterActionButtonPressedHandler
            private void CalculatorEngine_AfterActionButtonPressed( object sender, EventArgs e )
            {
                // Trigger a AfterActionButtonPressed event
                this.OnAfterActionButtonPressed( this, e );
            }
            #endregion // CalculatorEngine_AfterActionButtonPressedHandler
            

            #region CalculatorEngine_AfterCalculateImmediateHandler
            private void CalculatorEngine_AfterCalculateImmediate( object sender, EventArgs e )
            {
                // Trigger a AfterCalculateImmediate event
                this.OnAfterCalculateImmediate( this, e );
            }
            #endregion // CalculatorEngine_AfterCalculateImmediateHandler
            

            #region CalculatorEngine_AfterCalculatePendingHandler
            private void CalculatorEngine_AfterCalculatePending( object sender, EventArgs e )
            {
                // Trigger a AfterCalculatePending event
                this.OnAfterCalculatePending( this, e );
            }
            #endregion // CalculatorEngine_AfterCalculatePendingHandler
            

            #region CalculatorEngine_DefaultCalculationFailHandler
            private void CalculatorEngine_DefaultCalculationFail( object sender, OnDefaultCalculationFailEventArgs e )
            {
                // Trigger a DefaultCalculationFail event
                this.OnDefaultCalculationFail( this, e );

                // Reset Text value to the DisplayValue, in case of calc error
                this.Text = this.DefaultCalculatorEngine.DisplayString;
            }
            #endregion // CalculatorEngine_DefaultCalculationFailHandler
            

            #region CalculatorEngine_BeforeActionButtonPressedHandler
            private void CalculatorEngine_BeforeActionButtonPressed( object sender, OnCalculateImmediateEventArgs e )
            {
                // Trigger a BeforeActionButtonPressed event
                this.OnBeforeActionButtonPressed( this, e );
            }
            #endregion // CalculatorEngine_BeforeActionButtonPressedHandler
            

            #region CalculatorEngine_BeforeCalculateImmediateHandler
            private void CalculatorEngine_BeforeCalculateImmediate( object sender, OnCalculateImmediateEventArgs e )
            {
                // Trigger a BeforeCalculateImmediate event
                this.OnBeforeCalculateImmediate( this, e );
            }
            #endregion // CalculatorEngine_BeforeCalculateImmediateHandler
            

            #region CalculatorEngine_BeforeCalculatePendingHandler
            private void CalculatorEngine_BeforeCalculatePending( object sender, OnCalculatePendingEventArgs e )
            {
                // Trigger a BeforeCalculatePending event
                this.OnBeforeCalculatePending( this, e );
            }
            #endregion // CalculatorEngine_BeforeCalculatePendingHandler
            

            #region CalculatorEngine_AfterButtonClicked
            private void CalculatorEngine_AfterButtonClicked( object sender, CalculatorButtonEventArgs e )
            {
                // Trigger a AfterButtonClicked event
                this.OnAfterButtonClicked( e );
            }
            #endregion // CalculatorEngine_AfterButtonClicked
            
            #endregion // SubClass Event Handlers

            #endregion // Private Methods

            #region Properties

            #region Protected/Internal Properties

            #region DefaultCalculatorEngine
            /// <summary>
            /// Returns the default <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorEngine"/> object.
            /// This <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorEngine"/> object is used when the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator.BeforeButtonClicked"/> event
            /// is not handled.
            /// 
            /// <p class="body">In order to incorporate any logic to the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> that will be retained
            /// whenever the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> will request to the system to re-calculate, use the default
            /// <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorEngine"/>. This engine is reused only with the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator.BeforeButtonClicked"/> event
            /// is not handled. Otherwise, the user should create one and override the default.</p>
            /// </summary>
            protected CalculatorEngine DefaultCalculatorEngine
            {
                get
                {
                    // The engine is created on first use, and its events are wired exactly once
                    // here. Dispose removes the same ten handlers, so both lists must be kept in
                    // step.
                    if ( this.defaultCalculatorEngine == null )
                    {
                        this.defaultCalculatorEngine = new CalculatorEngine();

                        this.defaultCalculatorEngine.BeforeCalculateImmediate += new BeforeCalculateImmediateEventHandler( this.CalculatorEngine_BeforeCalculateImmediate );
						this.defaultCalculatorEngine.BeforeCalculatePending += new BeforeCalculatePendingEventHandler( this.CalculatorEngine_BeforeCalculatePending );
						this.defaultCalculatorEngine.DefaultCalculationFail += new BeforeDefaultCalculationFailEventHandler( this.CalculatorEngine_DefaultCalculationFail );
						this.defaultCalculatorEngine.AfterCalculateImmediate += new EventHandler( this.CalculatorEngine_AfterCalculateImmediate );
						this.defaultCalculatorEngine.BeforeActionButtonPressed += new BeforeCalculateImmediateEventHandler( this.CalculatorEngine_BeforeActionButtonPressed );
						this.defaultCalculatorEngine.AfterCalculatePending += new EventHandler( this.CalculatorEngine_AfterCalculatePending );
						this.defaultCalculatorEngine.AfterActionButtonPressed += new EventHandler( this.CalculatorEngine_AfterActionButtonPressed );						
						this.defaultCalculatorEngine.AfterCalculationComplete += new EventHandler( this.CalculatorEngine_AfterCalculationComplete );
						this.defaultCalculatorEngine.BeforeButtonClicked += new BeforeButtonClickedEventHandler( this.CalculatorEngine_BeforeButtonClicked );                        
						this.defaultCalculatorEngine.AfterButtonClicked += new CalculatorButtonEventHandler( this.CalculatorEngine_AfterButtonClicked );                        
					}

                    return this.defaultCalculatorEngine;
                }
            }
            #endregion // DefaultCalculatorEngine

            #region ControlUIElement

			/// <summary>
			/// Overridden. This is the ControlUIElement that was created for
			/// this control.
			/// </summary>
			protected override Infragistics.Win.ControlUIElementBase ControlUIElement
			{
				get
				{
					if ( null == this.mainElement )
						this.mainElement = new UltraCalculatorUIElement( this );

					return this.mainElement;
				}
			}

            private UltraCalculatorUIElement UltraCalculatorUIElement
            {
                get
                {
                    return this.ControlUIElement as UltraCalculatorUIElement;
                }
            }

			/// <summary>
			/// Returns the main UIElement for the calculator
			/// </summary>
			[ Browsable( false ) ]
			public Infragistics.Win.UIElement UIElement
			{
				get
				{
					return this.ControlUIElement;
				}
			}

            #endregion // ControlUIElement

            #region UltraCalculatorDropDown

            internal UltraCalculatorDropDown UltraCalculatorDropDown
            {
                get
                {
                    return this.ultraCalculatorDropDown;
                }
            }

            #endregion // UltraCalculatorDropDown

            #region IsDesignMode

            internal bool IsDesignMode
            {
                get
                {
                    return this.DesignMode;
                }
            }

            #endregion // IsDesignMode

            #region BorderStyleResolved

            internal Infragistics.Win.UIElementBorderStyle BorderStyleResolved
            {
                get
                {
                    object val;
                    // The resolved border style is cached. The BorderStyle setter clears the
                    // cache, so a new value is picked up on the next read.
                    if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderStyle, out val ) )
                        val = StyleUtils.CacheBorderStylePropertyValue( this, StyleUtils.CachedProperty.BorderStyle,
                            StyleUtils.Role.UltraCalculator, this.BorderStyle, UIElementBorderStyle.Default );

                    return (UIElementBorderStyle)val;
                }
            }

            #endregion // BorderStyleResolved

            #region BorderStyleEditAreaResolved

            internal Infragistics.Win.UIElementBorderStyle BorderStyleEditAreaResolved
            {
                get
                {
                    object val;
                    // The edit area has no border property of its own, so Default is passed as the
                    // control value and Inset becomes the fallback.
                    if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderStyleEditArea, out val ) )
                        val = StyleUtils.CacheBorderStylePropertyValue( this, StyleUtils.CachedProperty.BorderStyleEditArea,
                            StyleUtils.Role.UltraCalculatorEditArea, UIElementBorderStyle.Default, UIElementBorderStyle.Inset );

                    return (UIElementBorderStyle)val;
                }
            }

            #endregion // BorderStyleEditAreaResolved

            #region SubObjectPropChangeHandler

            /// <summary>
            /// Returns the delegate that handles property changes of the sub objects.
            /// </summary>
            protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
            {
                get
                {
                    if ( this.subObjectPropChangeHandler == null )
                        this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

                    return this.subObjectPropChangeHandler;
                }
            }

            #endregion // SubObjectPropChangeHandler

            #endregion // Protected/Internal Properties

            #endregion // Properties

            #region Appearance

            /// <summary>
            /// The appearance object that determines the appearance of the UltraCalculator control.
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_Appearance")]
            [LocalizedCategory("LC_Appearance")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public Infragistics.Win.AppearanceBase Appearance
            {
                get
                {
                    if ( this.appearanceHolder == null )
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;						

					}

                    return this.appearanceHolder.Appearance;
                }

                set
                {
                    // The setter does the work when there is no holder yet, when the holder has no
                    // appearance, or when the value differs. So assigning the same appearance that
                    // is already held does nothing.
                    if ( this.appearanceHolder == null ||
                        !this.appearanceHolder.HasAppearance ||
                        value != this.appearanceHolder.Appearance )
                    {
                        if ( this.appearanceHolder == null )
                        {
                            this.appearanceHolder = new AppearanceHolder();

                            this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;									
                        }

                        this.appearanceHolder.Appearance = value;

                        this.NotifyPropChange( PropertyID.Appearance );
                    }
                }
            }

            #endregion // Appearance

            #region ButtonHotTrackingAppearance

            /// <summary>
            /// The appearance object that determines the appearance of the buttons in an UltraCalculator control when hot tracking.
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_ButtonHotTrackingAppearance")]
            [LocalizedCategory("LC_Appearance")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public Infragistics.Win.AppearanceBase ButtonHotTrackingAppearance
            {
                get
                {
                    if (this.buttonHotTrackingAppearanceHolder == null)
                    {
                        this.buttonHotTrackingAppearanceHolder = new AppearanceHolder();
                        this.buttonHotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.buttonHotTrackingAppearanceHolder.Appearance;
                }

                set
                {
                    if (this.buttonHotTrackingAppearanceHolder == null ||
                        !this.buttonHotTrackingAppearanceHolder.HasAppearance ||
                        value != this.buttonHotTrackingAppearanceHolder.Appearance)
                    {
                        if (this.buttonHotTrackingAppearanceHolder == null)
                        {
                            this.buttonHotTrackingAppearanceHolder = new AppearanceHolder();

                            this.buttonHotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        this.buttonHotTrackingAppearanceHolder.Appearance = value;

                        // The three sub-appearances report their changes under the shared
                        // Appearance property ID.
                        this.NotifyPropChange(PropertyID.Appearance);
                    }
                }
            }

            #endregion // ButtonHotTrackingAppearance

            #region ButtonAppearance

            /// <summary>
            /// The appearance object that determines the appearance of the buttons in an UltraCalculator control.
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_ButtonAppearance")]
            [LocalizedCategory("LC_Appearance")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public Infragistics.Win.AppearanceBase ButtonAppearance
            {
                get
                {
                    if (this.buttonAppearanceHolder == null)
                    {
                        this.buttonAppearanceHolder = new AppearanceHolder();
                        this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.buttonAppearanceHolder.Appearance;
                }

                set
                {
                    if (this.buttonAppearanceHolder == null ||
                        !this.buttonAppearanceHolder.HasAppearance ||
                        value != this.buttonAppearanceHolder.Appearance)
                    {
                        if (this.buttonAppearanceHolder == null)
                        {
                            this.buttonAppearanceHolder = new AppearanceHolder();

                            this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        this.buttonAppearanceHolder.Appearance = value;

                        this.NotifyPropChange(PropertyID.Appearance);
                    }
                }
            }

            #endregion // ButtonAppearance

            #region EditAppearance

            /// <summary>
            /// The appearance object that determines the appearance of the edit area of an UltraCalculator control.
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_EditAppearance")]
            [LocalizedCategory("LC_Appearance")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public Infragistics.Win.AppearanceBase EditAppearance
            {
                get
                {
                    if (this.editAppearanceHolder == null)
                    {
                        this.editAppearanceHolder = new AppearanceHolder();
                        this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.editAppearanceHolder.Appearance;
                }

                set
                {
                    if (this.editAppearanceHolder == null ||
                        !this.editAppearanceHolder.HasAppearance ||
                        value != this.editAppearanceHolder.Appearance)
                    {
                        if (this.editAppearanceHolder == null)
                        {
                            this.editAppearanceHolder = new AppearanceHolder();

                            this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        this.editAppearanceHolder.Appearance = value;

                        this.NotifyPropChange(PropertyID.Appearance);
                    }
                }
            }

            #endregion // EditAppearance

            #region ShouldSerialize/Reset Appearance

            /// <summary>
            /// Resets the appearance object to its default state
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public void ResetAppearance()
            {
                // A reset happens only if an appearance exists, which avoids creating a holder
                // just to reset it.
                if (this.HasAppearance)
                {
                    this.appearanceHolder.Reset();

                    this.ControlUIElement.DirtyChildElements(true);
                    this.NotifyPropChange(PropertyID.Appearance);
                }
            }

            /// <summary>
            /// Resets the button hot tracking appearance object to its default state
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public void ResetButtonHotTrackingAppearance()
            {
                if (this.HasButtonHotTrackingAppearance)
                {
                    this.ButtonHotTrackingAppearance.Reset();

                    this.ControlUIElement.DirtyChildElements(true);
                    this.NotifyPropChange(PropertyID.Appearance);
                }
            }

            /// <summary>
            /// Resets the button appearance object to its default state
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public void ResetButtonAppearance()
            {
                if (this.HasButtonAppearance)
                {
                    this.buttonAppearanceHolder.Reset();

                    this.ControlUIElement.DirtyChildElements(true);
                    this.NotifyPropChange(PropertyID.Appearance);
                }
            }

            /// <summary>
            /// Resets the edit appearance object to its default state
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public void ResetEditAppearance()
            {
                if (this.HasEditAppearance)
                {
                    this.editAppearanceHolder.Reset();

                    this.ControlUIElement.DirtyChildElements(true);
                    this.NotifyPropChange(PropertyID.Appearance);
                }
            }

            /// <summary>
            /// Indicates whether the appearance object should be persisted
            /// </summary>
            /// <returns>True if the appearance object should be persisted.</returns>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public bool ShouldSerializeAppearance()
            {
                // Persisted only when an appearance exists and the holder reports non-default
                // content.
                return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
            }

            /// <summary>
            /// Indicates whether the button hot tracking appearance object should be persisted
            /// </summary>
            /// <returns>True if the button hot tracking appearance object should be persisted.</returns>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public bool ShouldSerializeButtonHotTrackingAppearance()
            {
                return this.HasButtonHotTrackingAppearance && this.buttonHotTrackingAppearanceHolder.ShouldSerialize();
            }

            /// <summary>
            /// Indicates whether the button appearance object should be persisted
            /// </summary>
            /// <returns>True if the button appearance object should be persisted.</returns>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public bool ShouldSerializeButtonAppearance()
            {
                return this.HasButtonAppearance && this.buttonAppearanceHolder.ShouldSerialize();
            }

            /// <summary>
            /// Indicates whether the edit appearance object should be persisted
            /// </summary>
            /// <returns>True if the edit appearance object should be persisted.</returns>
            [EditorBrowsable(EditorBrowsableState.Advanced)]
            public bool ShouldSerializeEditAppearance()
            {
                return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
            }

            #endregion // ShouldSerialize/Reset Appearance

            #region HasAppearance

            /// <summary>
            /// Indicates whether this object has an appearance object associated with it.
            /// </summary>
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool HasAppearance
            {
                get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
            }

            #endregion // HasAppearance

            #region HasButtonAppearance

            /// <summary>
            /// Indicates whether this object has a button appearance object associated with it.
            /// </summary>
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool HasButtonAppearance
            {
                get { return this.buttonAppearanceHolder != null && this.buttonAppearanceHolder.HasAppearance; }
            }

            #endregion // HasButtonAppearance

            #region HasEditAppearance

            /// <summary>
            /// Indicates whether this object has an edit appearance object associated with it.
            /// </summary>
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool HasEditAppearance
            {
                get { return this.editAppearanceHolder != null && this.editAppearanceHolder.HasAppearance; }
            }

            #endregion // HasEditAppearance

            #region HasButtonHotTrackingAppearance

            /// <summary>
            /// Indicates whether this object has a button hot tracking appearance object associated with it.
            /// </summary>
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool HasButtonHotTrackingAppearance
            {
                get { return this.buttonHotTrackingAppearanceHolder != null && this.buttonHotTrackingAppearanceHolder.HasAppearance; }
            }

            #endregion // HasButtonHotTrackingAppearance

            #region AfterCalculationComplete Event

            #region OnAfterCalculationComplete

            private void OnAfterCalculationComplete( object sender, EventArgs e )
            {
                this.OnAfterCalculationComplete( e );
            }

            /// <summary>
            /// Invokes the AfterCalculationComplete delegate
            /// </summary>
            /// <param name="e">EventArgs</param>
            protected virtual void OnAfterCalculationComplete( EventArgs e )
            {
                EventHandler handler = (EventHandler)this.Events[UltraCalculator.EVENT_AFTERCALCULATIONCOMPLETE];

                if ( handler != null )
                {
                    // Events are not raised before the window handle is created, for example while
                    // the designer loads settings. The null check on e runs only when a handler is
                    // attached.
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                }                
            }
            #endregion //OnAfterCalculationComplete

            #endregion // AfterCalculationComplete Event

			#region BeforeButtonClicked Event

            #region OnBeforeButtonClicked

            private void OnBeforeButtonClicked( object sender, OnBeforeButtonClickedEventArgs e )
            {                
                this.OnBeforeButtonClicked( e );
            }

            /// <summary>
            /// Invokes the BeforeButtonClicked delegate
            /// </summary>
            /// <param name="e">OnBeforeButtonClickedEventArgs</param>
            protected virtual void OnBeforeButtonClicked( OnBeforeButtonClickedEventArgs e )
            {
                BeforeButtonClickedEventHandler handler = (BeforeButtonClickedEventHandler)this.Events[UltraCalculator.EVENT_BEFOREBUTTONCLICKED];

                if ( handler != null )
                {
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                }                
            }
            #endregion // OnBeforeButtonClicked
            
            #endregion // BeforeButtonClicked Event

            #region BeforeCalculatePending Event

            #region OnBeforeCalculatePending

            private void OnBeforeCalculatePending( object sender, OnCalculatePendingEventArgs e )
            {
                this.OnBeforeCalculatePending( e );
            }

            /// <summary>
            /// Invokes the BeforeCalculatePending delegate
            /// </summary>
            /// <param name="e">OnCalculatePendingEventArgs</param>
            protected virtual void OnBeforeCalculatePending( OnCalculatePendingEventArgs e )
            {
                BeforeCalculatePendingEventHandler handler = (BeforeCalculatePendingEventHandler)this.Events[UltraCalculator.EVENT_BEFORECALCULATEPENDING];

                if ( handler != null )
                {
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                }                
            }
            #endregion //OnBeforeCalculatePending
            
            #endregion // BeforeCalculatePending Event

            #region AfterCalculatePending Event

            #region OnAfterCalculatePending

            private void OnAfterCalculatePending( object sender, EventArgs e )
            {
                this.OnAfterCalculatePending( e );
            }

            /// <summary>
            /// Invokes the AfterCalculatePending delegate
            /// </summary>
            /// <param name="e">EventArgs</param>
            protected virtual void OnAfterCalculatePending( EventArgs e )
            {
                EventHandler handler = (EventHandler)this.Events[UltraCalculator.EVENT_AFTERCALCULATEPENDING];

                if ( handler != null )
                {
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                }                
            }
            #endregion //OnAfterCalculatePending
            
            #endregion // AfterCalculatePending Event

            #region BeforeCalculateImmediate Event

            #region OnBeforeCalculateImmediate

            private void OnBeforeCalculateImmediate( object sender, OnCalculateImmediateEventArgs e )
            {
                this.OnBeforeCalculateImmediate( e );
            }

            /// <summary>
            /// Invokes the BeforeCalculateImmediate delegate
            /// </summary>
            /// <param name="e">OnCalculateImmediateEventArgs</param>
            protected virtual void OnBeforeCalculateImmediate( OnCalculateImmediateEventArgs e )
            {
                BeforeCalculateImmediateEventHandler handler = (BeforeCalculateImmediateEventHandler)this.Events[UltraCalculator.EVENT_BEFORECALCULATEIMMEDIATE];

                if ( handler != null )
                {
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                }                
            }
            #endregion // OnBeforeCalculateImmediate
            
            #endregion // BeforeCalculateImmediate Event

            #region AfterCalculateImmediate Event

            #region OnAfterCalculateImmediate

            private void OnAfterCalculateImmediate( object sender, EventArgs e )
            {
                this.OnAfterCalculateImmediate( e );
            }

            /// <summary>
            /// Invokes the AfterCalculateImmediate delegate
            /// </summary>
            /// <param name="e">EventArgs</param>
            protected virtual void OnAfterCalculateImmediate( EventArgs e )
            {
                EventHandler handler = (EventHandler)this.Events[UltraCalculator.EVENT_AFTERCALCULATEIMMEDIATE];

                if ( handler != null )
                {
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                }                
            }
            #endregion // OnAfterCalculateImmediate
            
            #endregion // AfterCalculateImmediate Event

            #region BeforeActionButtonPressed Event

            #region OnBeforeActionButtonPressed

            private void OnBeforeActionButtonPressed( object sender, OnCalculateImmediateEventArgs e )
            {
                this.OnBeforeActionButtonPressed( e );
            }

            /// <summary>
            /// Invokes the BeforeActionButtonPressed delegate
            /// </summary>
            /// <param name="e">OnCalculateImmediateEventArgs</param>
            protected virtual void OnBeforeActionButtonPressed( OnCalculateImmediateEventArgs e )
            {
                BeforeCalculateImmediateEventHandler handler = (BeforeCalculateImmediateEventHandler)this.Events[UltraCalculator.EVENT_BEFOREACTIONBUTTONPRESSED];

                if ( handler != null )
                {
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                }                
            }
            #endregion // OnBeforeActionButtonPressed
            
            #endregion // BeforeActionButtonPressed Event

            #region AfterActionButtonPressed Event

            #region OnAfterActionButtonPressed

            private void OnAfterActionButtonPressed( object sender, EventArgs e )
            {
                this.OnAfterActionButtonPressed( e );
            }

            /// <summary>
            /// Invokes the AfterActionButtonPressed delegate
            /// </summary>
            /// <param name="e">EventArgs</param>
            protected virtual void OnAfterActionButtonPressed( EventArgs e )
            {
                EventHandler handler = (EventHandler)this.Events[UltraCalculator.EVENT_AFTERACTIONBUTTONPRESSED];

                if ( handler != null )
                {
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                } 
            }
            #endregion // OnAfterActionButtonPressed
            
            #endregion // AfterActionButtonPressed Event

            #region DefaultCalculationFail Event

            #region OnDefaultCalculationFail

            private void OnDefaultCalculationFail( object sender, OnDefaultCalculationFailEventArgs e )
            {
                this.OnDefaultCalculationFail( e );
            }

            /// <summary>
            /// Invokes the DefaultCalculationFail delegate
            /// </summary>
            /// <param name="e">OnDefaultCalculationFailEventArgs</param>
            protected virtual void OnDefaultCalculationFail( OnDefaultCalculationFailEventArgs e )
            {
                BeforeDefaultCalculationFailEventHandler handler = (BeforeDefaultCalculationFailEventHandler)this.Events[UltraCalculator.EVENT_DEFAULTCALCULATIONFAIL];

                if ( handler != null )
                {
                    if ( !this.Created )
                        return;
                    if ( e == null )
                        throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_9"),  Shared.SR.GetString("LE_V2_Exception_10") );

                    handler( this, e );
                }                
            }
            #endregion // OnDefaultCalculationFail
            
            #endregion // DefaultCalculationFail Event

            #region AfterButtonClicked Event

            #region OnAfterButtonClicked

            /// <summary>
            /// Invokes the AfterButtonClicked delegate
            /// </summary>
            /// <param name="e">CalculatorButtonEventArgs</param>
            protected virtual void OnAfterButtonClicked( CalculatorButtonEventArgs e )
            {
                // Unlike the other events, this one is raised even before the control is created,
                // and e is not checked for null.
                CalculatorButtonEventHandler handler = (CalculatorButtonEventHandler)this.Events[UltraCalculator.EVENT_AFTERBUTTONCLICKED];

                // If there are no handlers, return back.
                // 
                if ( null == handler )
                    return;

                handler( this, e );
            }
            #endregion // OnAfterButtonClicked
            
            #endregion // AfterButtonClicked Event

            #region Public Events

			#region AfterCalculationComplete Event

			/// <summary>
			/// AfterCalculationComplete event will occur after the the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> object
			/// requests the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorEngine"/> for a re-calculation, which is triggered by the events
			/// of pressing the buttons.
			/// </summary>
			[LocalizedDescription("LD_UltraCalculator_E_AfterCalculationComplete")]
			[LocalizedCategory("LC_Action")]
			public event EventHandler AfterCalculationComplete
			{
				add { this.Events.AddHandler( UltraCalculator.EVENT_AFTERCALCULATIONCOMPLETE, value ); }
				remove { this.Events.RemoveHandler( UltraCalculator.EVENT_AFTERCALCULATIONCOMPLETE, value ); }
			}

			#endregion // AfterCalculationComplete Event			

			#region BeforeButtonClicked Event
			
			/// <summary>
			/// BeforeButtonClicked will occur before the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton"/> is executed.
			/// </summary>
			[LocalizedDescription("LD_UltraCalculator_E_BeforeButtonClicked")]
			[LocalizedCategory("LC_Action")]
			public event BeforeButtonClickedEventHandler BeforeButtonClicked
			{
				add { this.Events.AddHandler( UltraCalculator.EVENT_BEFOREBUTTONCLICKED, value ); }
				remove { this.Events.RemoveHandler( UltraCalculator.EVENT_BEFOREBUTTONCLICKED, value ); }
			}

			#endregion // BeforeButtonClicked Event



			#region BeforeCalculatePending Event

            /// <summary>
            /// BeforeCalculatePending event is triggered when <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton.OperatorType"/> is set to
            /// "pending" and the user subsequently pressed another calculator button.
            /// 
            /// <p class="body">This event is triggered when a binary operator precedes a binary operation.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_E_BeforeCalculatePending")]
            [LocalizedCategory("LC_Action")]
            public event BeforeCalculatePendingEventHandler BeforeCalculatePending
            {
                add { this.Events.AddHandler( UltraCalculator.EVENT_BEFORECALCULATEPENDING, value ); }
                remove { this.Events.RemoveHandler( UltraCalculator.EVENT_BEFORECALCULATEPENDING, value ); }
            }

            #endregion // BeforeCalculatePending Event

            #region AfterCalculatePending Event

            /// <summary>
            /// AfterCalculatePending event is triggered when <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton.OperatorType"/> is set to
            /// "pending" and the user subsequently pressed another calculator button. This event will occur after the 
            /// <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator.BeforeCalculatePending"/> but before <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator.AfterCalculationComplete"/>.
            /// 
            /// <p class="body">This event is triggered when a binary operator precedes a binary operation.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_E_AfterCalculatePending")]
            [LocalizedCategory("LC_Action")]
            public event EventHandler AfterCalculatePending
            {
                add { this.Events.AddHandler( UltraCalculator.EVENT_AFTERCALCULATEPENDING, value ); }
                remove { this.Events.RemoveHandler( UltraCalculator.EVENT_AFTERCALCULATEPENDING, value ); }
            }

            #endregion // AfterCalculatePending Event

            #region BeforeCalculateImmediate Event

            /// <summary>
            /// BeforeCalculateImmediate event is triggered when <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton.OperatorType"/> is set to
            /// "Record Value (=)", "Clear Entry", "Backspace" or "Negate Toggle".
            /// 
            /// <p class="body">This event is triggered when a unary operator or a non-binary calculator button operation is executed.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_E_BeforeCalculateImmediate")]
            [LocalizedCategory("LC_Action")]
            public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate
            {
                add { this.Events.AddHandler( UltraCalculator.EVENT_BEFORECALCULATEIMMEDIATE, value ); }
                remove { this.Events.RemoveHandler( UltraCalculator.EVENT_BEFORECALCULATEIMMEDIATE, value ); }
            }

            #endregion // BeforeCalculateImmediate Event

            #region AfterCalculateImmediate Event

            /// <summary>
            /// AfterCalculateImmediate event is triggered when <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton.OperatorType"/> is set to
            /// "Record Value (=)", "Clear Entry", "Backspace" or "Negate Toggle".
            /// 
            /// <p class="body">This event is triggered when a unary operator or a non-binary calculator button operation is executed.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_E_AfterCalculateImmediate")]
            [LocalizedCategory("LC_Action")]
            public event EventHandler AfterCalculateImmediate
            {
                add { this.Events.AddHandler( UltraCalculator.EVENT_AFTERCALCULATEIMMEDIATE, value ); }
                remove { this.Events.RemoveHandler( UltraCalculator.EVENT_AFTERCALCULATEIMMEDIATE, value ); }
            }

            #endregion // AfterCalculateImmediate Event

            #region DefaultCalculationFail Event

            /// <summary>
            /// DefaultCalculationFail event is triggered when the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorEngine"/> object requests the
            /// calculator to re-calculate and the calculator have encountered an error.
            /// 
            /// <p class="body">This event serves to notify the user if the attempt to calculation the current value in the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/>
            /// is unsuccessful.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_E_DefaultCalculationFail")]
            [LocalizedCategory("LC_Action")]
            public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail
            {
                add { this.Events.AddHandler( UltraCalculator.EVENT_DEFAULTCALCULATIONFAIL, value ); }
                remove { this.Events.RemoveHandler( UltraCalculator.EVENT_DEFAULTCALCULATIONFAIL, value ); }
            }

            #endregion // DefaultCalculationFail Event

            #region BeforeActionButtonPressed Event

            /// <summary>
            /// BeforeActionButtonPressed event is triggered when <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton.OperatorType"/> is set to
            /// "Store Value (MS)", "Add Memory (M+)", "Revert Memory (MR)", "Clear Memory (MC)".
            /// 
            /// <p class="body">This event is triggered when the user clicks on a calculator memory button.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_E_BeforeActionButtonPressed")]
            [LocalizedCategory("LC_Action")]
            public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed
            {
                add { this.Events.AddHandler( UltraCalculator.EVENT_BEFOREACTIONBUTTONPRESSED, value ); }
                remove { this.Events.RemoveHandler( UltraCalculator.EVENT_BEFOREACTIONBUTTONPRESSED, value ); }
            }

            #endregion // BeforeActionButtonPressed Event

            #region AfterActionButtonPressed Event

            /// <summary>
            /// AfterActionButtonPressed event is triggered when <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton.OperatorType"/> is set to
            /// "Store Value (MS)", "Add Memory (M+)", "Revert Memory (MR)", "Clear Memory (MC)".
            /// 
            /// <p class="body">This event is triggered when the user clicks on a calculator memory button.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_E_AfterActionButtonPressed")]
            [LocalizedCategory("LC_Action")]
            public event EventHandler AfterActionButtonPressed
            {
                add { this.Events.AddHandler( UltraCalculator.EVENT_AFTERACTIONBUTTONPRESSED, value ); }
                remove { this.Events.RemoveHandler( UltraCalculator.EVENT_AFTERACTIONBUTTONPRESSED, value ); }
            }

            #endregion // AfterActionButtonPressed Event

            #region AfterButtonClicked Event

            /// <summary>
            /// AfterButtonClicked event is triggered after any of the calculator buttons is clicked and a corresponding
            /// events are triggered.
            /// 
            /// <p class="body">Use this event to monitor user activities if any of the calculator buttons were clicked.</p>
            /// </summary>
			[LocalizedCategory("LC_Action")]
			[LocalizedDescription("LD_UltraCalculator_E_AfterButtonClicked")]
            public event CalculatorButtonEventHandler AfterButtonClicked
            {
                add { this.Events.AddHandler( UltraCalculator.EVENT_AFTERBUTTONCLICKED, value ); }
                remove { this.Events.RemoveHandler( UltraCalculator.EVENT_AFTERBUTTONCLICKED, value ); }
            }

            #endregion // AfterButtonClicked Event

            #endregion // Public Events
            
            #region Public Methods

            #region PushButton
			/// <summary>
			/// This method assists the user to compute the calculated value without dispatching an object
			/// or a button click. This should be used generically for computing simple arithmetic calculation.
			/// If you want to specifically use your own button then instatiate a <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton"/> object instead
			/// and use the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator.PushButton"/> method with the button instance as a parameter.
			/// </summary>
			/// <param name="key">Name of the calculator button that you want to execute.</param>
			public void PushButton( string key )
			{
				// An unknown key gives a null button. It is handed on to the engine as is.
				this.PushButton( this.GetButtonFromKey( key ) );
			}

			internal void PushButton( CalculatorButton button )
			{
				this.OnCalcButtonClick( button );
			}
			#endregion // PushButton

			#region ParseString

			/// <summary>
			/// This method will parse a string and compute the value from the string. This method disregards
			/// the order of operation and will compute the result based on the input, eg 2 + 3 * 4 = 20.
			/// </summary>
			/// <param name="text">The string value that will be parsed and calculated to a value.</param>
			public void ParseString( string text )
			{
				// Clearing first makes the parsed expression start from a fresh state, so a
				// pending operation or entry left from before does not combine with it. Memory is
				// not part of ClearAll as used here.
				this.DefaultCalculatorEngine.ClearAll();

				string[] buttonArray = this.SplitParseString( text );
				// A null result means an unrecognised character. The engine decides through
				// HandleParseError whether an error message replaces the display text, and nothing
				// is pushed either way.
				if ( buttonArray == null )
				{
					string errMsg = string.Empty;
					if ( this.DefaultCalculatorEngine.HandleParseError( text, out errMsg ) )
					{
						this.Text = errMsg;
						if ( this.UIElement != null )
							this.UIElement.DirtyChildElements(true);
					}

					return;
				}

				CalculatorButton button = null;
				// Keys are pushed in order, with no operator precedence. For example, "2+3*4"
				// gives (2+3)*4 = 20.
				for ( int i = 0; i <= buttonArray.GetUpperBound( 0 ); i++ )
				{
					button = this.GetButtonFromKey( buttonArray[i] );

					// The first key that has no matching button stops the parse. Buttons pushed
					// before it stay applied.
					if ( button == null )
						return;
                        
					this.OnCalcButtonClick( button );
				}
			}
			#endregion // ParseString

            #region Clear
            /// <summary>
            /// This method executes the functionality of pressing the "Clear" button after setting the style of the 
            /// component to Standard.
            /// </summary>
            public void Clear()
            {	
                // Clear, ClearEntry and BackSpace call the engine directly without going through
                // the button events, then copy its display string to the text.
                this.DefaultCalculatorEngine.ClearAll();

                // Set DisplayValue to output for calc display
                this.Text = this.DefaultCalculatorEngine.DisplayString;
            }
            #endregion // Clear

            #region ClearEntry

            /// <summary>
            /// This method executes the functionality of pressing the "Clear Entry" button after setting the style of the 
            /// component to Standard.
            /// </summary>
            public void ClearEntry()
            {
                this.DefaultCalculatorEngine.ClearEntry();

                // Set DisplayValue to output for calc display
                this.Text = this.DefaultCalculatorEngine.DisplayString;
            }
            #endregion // ClearEntry

            #region BackSpace
            /// <summary>
            /// This method executes the functionality of pressing the "Backspace" button after setting the style of the 
            /// component to Standard.
            /// </summary>
            public void BackSpace()
            {
                this.DefaultCalculatorEngine.BackSpace();

                // Set DisplayValue to output for calc display
                this.Text = this.DefaultCalculatorEngine.DisplayString;
            }
            #endregion // BackSpace

            #region IsDisplayTextNumeric

            /// <summary>
            /// Returns true if the text in the calculator's display can be converted to a decimal value.
            /// </summary>
            public bool IsDisplayTextNumeric()
            {
                try
                {
                    // Convert.ToDecimal parses with the current culture. Display text built with a
                    // DecimalSymbol or GroupSymbol that differs from the culture can therefore
                    // report false.
                    Convert.ToDecimal( this.Text );
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            #endregion // IsDisplayTextNumeric

            #endregion // Public Methods

            #region ShowFocus

			[LocalizedDescription("LDR_UltraCalculator_P_ShowFocus")]
			[LocalizedCategory("LC_Appearance")]
			public bool ShowFocus
			{
				get
				{
					return this.showFocus;
				}
				set
				{
					this.showFocus = value;
				}
			}

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public bool ShouldSerializeShowFocus()
			{
				// The default is false, so the value is saved only when it is true.
				return this.showFocus;
			}

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetShowFocus()
			{
                this.showFocus = UltraCalculator.showFocusDefault;
			}

			#endregion // ShowFocus

			#region HasCalculationErrorOccured

			// Returns true if the calculator has encountered an error.
			//
			[Browsable( false )]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
			internal protected bool HasCalculationErrorOccured
			{
				get
				{					
					return this.DefaultCalculatorEngine.HasErrorOccurred;
				}
			}

			#endregion // HasCalculationErrorOccured

			#region BackgroundImage

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			[Browsable( false )]
			public override System.Drawing.Image BackgroundImage
			{
				get { return base.BackgroundImage; }
				set { base.BackgroundImage = value; }
			}

			#endregion // BackgroundImage

			#region BackColor

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			[Browsable( false )]
			public override System.Drawing.Color BackColor
			{
				get { return base.BackColor; }
				set { base.BackColor = value; }
			}

			#endregion // BackColor

			#region BackColorInternal

			/// <summary>
			/// Returns or sets an internal member variable that determines the value of the <see cref="System.Windows.Forms.Control.BackColor"/> property.
			/// </summary>
			[Browsable( false )]
			[EditorBrowsable( EditorBrowsableState.Never )]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			[DefaultValue( typeof( System.Drawing.Color ), "" )]
			public System.Drawing.Color BackColorInternal
			{
				get { return this.backColorInternal; }
				set
				{
					// SyncBackColor runs only on a real change, which avoids setting the base
					// BackColor again for the same value.
					if ( value != this.backColorInternal )
					{
						this.backColorInternal = value;
						this.SyncBackColor();
					}
				}
			}

			#endregion // BackColorInternal

			#region ForeColor

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			[Browsable( false )]
			public override System.Drawing.Color ForeColor
			{
				get { return base.ForeColor; }
				set { base.ForeColor = value; }
			}

			#endregion // ForeColor

			#region Font

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			[Browsable( false )]
			public override System.Drawing.Font Font
			{
				get { return base.Font; }
				set { base.Font = value; }
			}

			#endregion // Font

			#region CalculatorDisplayValue

			/// <summary>
			/// Returns the calculated value in the calculator's display.
			/// </summary>
			[LocalizedDescription("LDR_UltraCalculator_P_DisplayValue")]
			[LocalizedCategory("LC_Appearance")]
			[RefreshProperties (RefreshProperties.All)]
			[Browsable( false)]
			public decimal DisplayValue
			{
				get 
				{
					return this.DefaultCalculatorEngine.DisplayValue;
				}
			}

			#endregion // CalculatorDisplayValue

			#region CalculatorDisplayString

			/// <summary>
			/// Returns the calculated value as a string value in the calculator's display.
			/// </summary>
			[LocalizedDescription("LDR_UltraCalculator_P_DisplayValue")]
			[LocalizedCategory("LC_Appearance")]
			[Browsable( false) ]
			public string DisplayString
			{
				get
				{	
					return this.DefaultCalculatorEngine.DisplayString;
				}				
			}

			#endregion // CalculatorDisplayString

			#region Text

			/// <summary>
			/// Overridden. Returns or sets the value in the calculator's text display.
            /// </summary>
            [LocalizedDescription("LDR_UltraCalculator_P_Text")]
            [LocalizedCategory("LC_Appearance")]
            [RefreshProperties(RefreshProperties.All)]
            [Browsable(false)]
			public override string Text
			{
				// Text lives in the UI element, not in the base control, so reading it builds the
				// main element if there is none yet.
				get { return this.UltraCalculatorUIElement.TextElement.Text; }

				set 
				{
					// TextChanged is raised only when the text actually changes. Setting the same
					// string again does nothing.
					if ( this.UltraCalculatorUIElement.TextElement.Text != value )
					{	
						this.UltraCalculatorUIElement.TextElement.Text = value;					

						this.OnTextChanged( new EventArgs() );
					}
				}
			}

			#endregion // Text

            #region MemoryDisplayText

            /// <summary>
            /// Returns or sets the memory indicator text that appears whenever there is a number in the memory register. This defaults to "M".
            /// </summary>
            [LocalizedDescription("LDR_UltraCalculator_P_MemoryText")]
            [LocalizedCategory("LC_Appearance")]
            public string MemoryDisplayText
            {
                get { return this.memoryText; }

                set
                {
					this.memoryText = value;
					
					// This reaches UIElement and so builds the main element if there is none yet.
					// The indicator only shows text when the engine holds a memory value.
					this.UIElement.DirtyChildElements(true);
				}
            }
            #endregion // MemoryDisplayText

            #region AutoDetectDecimalSymbol

            /// <summary>
            /// Returns or sets a value indicating whether the control auto-detects the decimal symbol depending upon the culture
            /// selected in the Control panel.
            /// 
            /// <p class="body">If <b>true</b>, the control detects the decimal symbol automatically, and the <b>DecimalSymbol</b> property is overridded.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_AutoDetectDecimalSymbol")]
            [LocalizedCategory("LC_Behavior")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public bool AutoDetectDecimalSymbol
            {
                get { return this.DefaultCalculatorEngine.AutoDetectDecimalSymbol; }

                set { this.DefaultCalculatorEngine.AutoDetectDecimalSymbol = value; }
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
            public bool ShouldSerializeAutoDetectDecimalSymbol()
            {
                return this.DefaultCalculatorEngine.ShouldSerializeAutoDetectDecimalSymbol();
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetAutoDetectDecimalSymbol()
            {
                this.DefaultCalculatorEngine.ResetAutoDetectDecimalSymbol();
            }
            #endregion // AutoDetectDecimalSymbol

            #region DecimalSymbol
            /// <summary>
            /// Returns or sets a string value used to separate the whole number from the decimal values.
            /// 
            /// <p class="body">If <b>AutoDetectDecimalSymbol</b> is <b>true</b>, this property is ignored.</p>
            /// </summary>
            [LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
            [LocalizedCategory("LC_Appearance")]
            public string DecimalSymbol
            {
                get { return this.DefaultCalculatorEngine.DecimalSymbol; }
				set
				{
					// The exception is thrown only at design time and outside BeginInit/EndInit.
					// This blocks an edit in the property grid while auto-detection is on, but
					// still lets serialized values load.
					if ( this.AutoDetectDecimalSymbol && this.DesignMode && ( !this.isInitializing ) )
						throw new Exception( Shared.SR.GetString( "LE_UltraCalculator_Exception_DecimalSymbol" ) );

					this.DefaultCalculatorEngine.DecimalSymbol = value;
					// The display is refreshed so the new symbol shows at once.
					this.Text = DefaultCalculatorEngine.DisplayString;
				}
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public bool ShouldSerializeDecimalSymbol()
            {
                return this.DefaultCalculatorEngine.ShouldSerializeDecimalSymbol();
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetDecimalSymbol()
            {
                this.DefaultCalculatorEngine.ResetDecimalSymbol();
            }

            #endregion // DecimalSymbol

            #region AutoDetectGroupSymbol

            /// <summary>
            /// Returns or sets a string value used to separate the whole number from the group separator values.
            /// 
            /// <p class="body">If <b>true</b>, the control detects the group separator symbol automatically, and the <b>GroupSymbol</b> property is overridden.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_AutoDetectGroupSymbol")]
            [LocalizedCategory("LC_Behavior")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public bool AutoDetectGroupSymbol
            {
                get { return this.DefaultCalculatorEngine.AutoDetectGroupSymbol; }

                set { this.DefaultCalculatorEngine.AutoDetectGroupSymbol = value; }
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public bool ShouldSerializeAutoDetectGroupSymbol()
            {
                return this.DefaultCalculatorEngine.ShouldSerializeAutoDetectGroupSymbol();
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetAutoDetectGroupSymbol()
            {
                this.DefaultCalculatorEngine.ResetAutoDetectGroupSymbol();
            }
            #endregion // AutoDetectGroupSymbol

            #region GroupSymbol

            /// <summary>
            /// Returns or sets a string value used to separate the whole number from the group separator values.
            /// 
            /// <p class="body">If <b>true</b>, the control detects the group separator symbol automatically, and the <b>GroupSymbol</b> property is overridden.</p>
            /// 
            /// <p class="body">If <b>AutoDetectGroupSymbol</b> is <b>true</b>, this property is ignored.</p>
            /// </summary>
            [LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
            [LocalizedCategory("LC_Appearance")]
            public string GroupSymbol
            {
                get { return this.DefaultCalculatorEngine.GroupSymbol; }
				set
				{
					// Follows the same design-time rule as DecimalSymbol. Unlike DecimalSymbol,
					// the display text is not refreshed here.
					if ( this.AutoDetectGroupSymbol && this.DesignMode && ( !this.isInitializing ) )
						throw new Exception( Shared.SR.GetString( "LE_UltraCalculator_Exception_GroupSymbol" ) );

					this.DefaultCalculatorEngine.GroupSymbol = value;
				}
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public bool ShouldSerializeGroupSymbol()
            {
                return this.DefaultCalculatorEngine.ShouldSerializeGroupSymbol();
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetGroupSymbol()
            {
                this.DefaultCalculatorEngine.ResetGroupSymbol();
            }

            #endregion // GroupSymbol

            #region DigitGrouping

            /// <summary>
            /// Returns or sets a flag that determines whether the calculation result will be formatted with a specified group symbol
            /// for proper display of the value.
            /// </summary>
            [LocalizedDescription("LDR_UltraCalculator_P_DigitGrouping")]
            [LocalizedCategory("LC_Appearance")]
            public bool DigitGrouping
            {
                get { return this.DefaultCalculatorEngine.DigitGrouping; }

                set { this.DefaultCalculatorEngine.DigitGrouping = value; }
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public bool ShouldSerializeDigitGrouping()
            {
                return this.DefaultCalculatorEngine.ShouldSerializeDigitGrouping();
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetDigitGrouping()
            {
                this.DefaultCalculatorEngine.ResetDigitGrouping();
            }
            #endregion // DigitGrouping

            #region GroupSize

            /// <summary>
            /// Returns or sets the number of digits to the left of the decimal separator to group by.
            /// 
            /// <p class="body">If <b>DigitGrouping</b> is false, this property is ignored.</p>
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_GroupSize")]
            [LocalizedCategory("LC_Behavior")]
            public int GroupSize
            {
                get { return this.DefaultCalculatorEngine.GroupSize;}
				set
				{
					this.DefaultCalculatorEngine.GroupSize = value;
					// The display is reformatted right away because the grouping size changes how
					// the current value is shown.
					this.Text = this.DefaultCalculatorEngine.DisplayString;
				}
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public bool ShouldSerializeGroupSize()
            {
                return this.DefaultCalculatorEngine.ShouldSerializeGroupSize();
            }

			[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetGroupSize()
            {
                this.DefaultCalculatorEngine.ResetGroupSize();
			}
            #endregion // GroupSize

            #region DefaultSize

			/// <summary>
			/// Overridden. Returns default size for the control.
			/// </summary>
			protected override System.Drawing.Size DefaultSize
			{
				// Default size in pixels for a newly placed control: 256 wide by 216 high.
				get { return new System.Drawing.Size(256, 216); }
			}

			#endregion // DefaultSize

			#region Buttons

            /// <summary>
            /// Returns a typed command collection (CalculatorButtonCollection) containing
            /// CalculatorButton for <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/>.
            /// </summary>
            [Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[LocalizedDescription("LDR_UltraCalculator_P_Buttons")]
			[LocalizedCategory("LC_Appearance")]
			public CalculatorButtonCollection Buttons
			{
				get
				{
					// The collection is built on first access. The field is assigned before
					// InitializeBasicButtonCollection runs, because that method reaches the
					// collection through this same getter, and a null field at that point would
					// start the build all over again.
					if ( this.buttons == null )
					{
						this.buttons = new CalculatorButtonCollection( this );

						// Initialize BasicStyle Buttons
						// SubObjectPropChanged eventhandler and responsibility
						this.buttons.SubObjectPropChanged += this.SubObjectPropChangeHandler;

						this.InitializeBasicButtonCollection();
					}
						

					return this.buttons;
				}
			}

            #endregion // Buttons

            #region CalculatorStyle

            private CalculatorStyle calculatorStyle = CalculatorStyle.Basic;

            /// <summary>
			/// Returns or sets the <i>style</i> of the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> control.
            /// </summary>
            [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
            [LocalizedDescription("LD_UltraCalculator_P_CalculatorStyle")]
            [LocalizedCategory("LC_Appearance")]
            [EditorBrowsable( EditorBrowsableState.Advanced )]
            [DefaultValue( CalculatorStyle.Basic )]
            public CalculatorStyle CalculatorStyle
            {
                get { return this.calculatorStyle; }
                set { this.calculatorStyle = value; }
            }

            #endregion // CalculatorStyle

            #region BorderStyle

			private Infragistics.Win.UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

			/// <summary>
			/// Returns or sets a value indicating the border style for the main area in the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> control.
			/// </summary>
			[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
			[LocalizedDescription("LD_UltraCalculator_P_BorderStyle")]
			[LocalizedCategory("LC_Appearance")]
			public Infragistics.Win.UIElementBorderStyle BorderStyle
			{
				get
				{
					return this.borderStyle;
				}

				set
				{
					if ( this.borderStyle != value )
					{
						this.borderStyle = value;

						// Added borderStyle to the list of cached property vals.
						//
						StyleUtils.DirtyCachedPropertyVals( this );

						this.UltraCalculatorUIElement.DirtyChildElements(true);

						// Notify property changes.
						//
						this.NotifyPropChange( PropertyID.BorderStyle );
					}
				}
			}
            #endregion // BorderStyle

            #region ShowMemoryButtons

            /// <summary>
            /// Returns or sets a value determining if the memory buttons will be displayed in the calculator.
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_ShowMemoryButtons")]
            [LocalizedCategory("LC_Appearance")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            public bool ShowMemoryButtons
            {
                get { return this.showMemoryButtons; }

                set
                {
                    this.showMemoryButtons = value;

                    (this.UltraCalculatorUIElement).DirtyChildElements(true);
                }
            }
            #endregion // ShowMemoryButtons

            #region ShowCustomButtons

            private bool showCustomButtons = false;

            /// <summary>
			/// Returns or sets a value determining if the custom buttons will be displayed in the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> control.
            /// </summary>
            [LocalizedDescription("LD_UltraCalculator_P_ShowCustomButtons")]
            [LocalizedCategory("LC_Appearance")]
            [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
            public bool ShowCustomButtons
            {
                get { return this.showCustomButtons; }

                set
                {
                    this.showCustomButtons = value;
					
					(this.UltraCalculatorUIElement).DirtyChildElements(true);
                }
            }
            #endregion // ShowCustomButtons

			#region ShouldSerialize/Reset BorderStyle

			/// <summary>
			/// Resets the border style to its default value.
			/// </summary>
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public void ResetBorderStyle( )
			{				
				this.borderStyle = UIElementBorderStyle.Default;
				
				this.ControlUIElement.DirtyChildElements(true);
			}

			/// <summary>
			/// Indicates whether the BorderStyle should be persisted.
			/// </summary> 
			[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public bool ShouldSerializeBorderStyle()
			{
				return UIElementBorderStyle.Default != this.borderStyle;
			}

			/// <summary>
			/// Resets the ShowMemoryButtons property
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public void ResetShowMemoryButtons()
			{
				if ( true != this.showMemoryButtons )
				{
					this.showMemoryButtons = ( true );


					this.NotifyPropChange( PropertyID.ShowMemoryButtons );
					this.ControlUIElement.DirtyChildElements(true);
				}
			}

			/// <summary>
			/// Indicates whether the ShowMemoryButtons should be persisted.
			/// </summary> 
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public bool ShouldSerializeShowMemoryButtons()
			{
				// The default is true, so the value is saved only when the buttons are hidden.
				return false == this.showMemoryButtons;
			}

			/// <summary>
			/// Resets the ShowCustomButtons property to its default value.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public void ResetShowCustomButtons()
			{
				if ( false != this.showCustomButtons )
				{
					this.showCustomButtons = ( false );

					this.NotifyPropChange( PropertyID.ShowCustomButtons );
					this.ControlUIElement.DirtyChildElements(true);
				}
			}

			/// <summary>
			/// Indicates whether the ShowCustomButtons should be persisted.
			/// </summary> 
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public bool ShouldSerializeShowCustomButtons()
			{
				return false != this.showCustomButtons;
			}

			/// <summary>
			/// Resets the MemoryText property to its default value.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public void ResetMemoryDisplayText()
			{
				this.memoryText = "M";

				this.ControlUIElement.DirtyChildElements(true);
			}

			/// <summary>
			/// Indicates whether the MemoryDisplayText should be persisted.
			/// </summary> 
			[EditorBrowsable(EditorBrowsableState.Advanced)]
			public bool ShouldSerializeMemoryDisplayText()
			{
				// The value is saved only when it differs from the default "M".
				return !string.Equals("M", this.memoryText);
			}

			#endregion // ShouldSerialize/Reset BorderStyle
			
			#region Nested Class Accessibility

			#region EditAreaAccessibleObject
			/// <summary>
			/// Accessibility information for the edit area of the <see cref="UltraCalculator"/>.
			/// </summary>
			protected class EditAreaAccessibleObject: AccessibleObjectWrapper
			{
				private UltraCalculator calculator;
				/// <summary>
				/// Constructs a new <see cref="EditAreaAccessibleObject"/>.
				/// </summary>
				/// <param name="calculator"></param>
				public EditAreaAccessibleObject (
					UltraCalculator calculator)				
				{
					this.calculator = calculator;
				}

				/// <summary>
				/// Returns the Control that is the cross thread UI marshaller.
				/// </summary>
				protected override Control GetMarshallingControl()
				{
					return this.calculator;
				}

				/// <summary>
				/// Gets or sets the name of the accessible object.
				/// </summary>
				public override string Name
				{
					get
					{	
						string name = base.Name;
						// With no explicit name set, the display text serves as the accessible
						// name.
						if (name == null)
							name = this.calculator.Text;
						return name;
					}
					
					set
					{
						base.Name = value;
					}
				}

				/// <summary>
				/// Gets the parent of an accessible object.
				/// </summary>
				public override AccessibleObject Parent
				{
					get
					{
						return this.calculator.AccessibilityObject;
					}				
				}

				/// <summary>
				/// Gets the role of this accessible object.
				/// </summary>
				public override AccessibleRole Role
				{
					get
					{
						return AccessibleRole.StaticText;
					}
				}

				/// <summary>
				/// Gets the state of this accessible object.
				/// </summary>
				public override AccessibleStates State
				{
					get
					{
						return AccessibleStates.ReadOnly;
					}
				}

				/// <summary>
				/// Gets or sets the value of an accessible object.
				/// </summary>
				public override string Value
				{
					get
					{
						return this.calculator.Text;
					}
					
					set
					{
						this.calculator.Text = value;
					}
				}

				/// <summary>
				/// Navigates to another accessible object.
				/// </summary>
				/// <param name="navdir">An <see cref="AccessibleNavigation"/> enumeration value.</param>
				public override AccessibleObject Navigate(AccessibleNavigation navdir)
				{
					return this.calculator.NavigateChildren( navdir, AccessibleObject );
				}

				/// <summary>
				/// Gets the bounds of the accessible object, in screen coordinates.
				/// </summary>
				public override Rectangle Bounds
				{
					get
					{
						// Get the actual text element rather than the calculator's main element.
						//
						UIElement ele = this.calculator.UIElement;

						// The bounds come from the text element, not the whole control. A disposed
						// or disposing control yields empty bounds rather than failing in
						// RectangleToScreen.
						if ( null != ele )
							ele = (UIElement)ele.GetDescendant( typeof( CalculatorTextUIElement ) );

						// Check for ele being not null. Also check whether the control we got back
						// is not disposed.
						//
						Control		control = null == ele ? null : ele.Control;

						if ( null != control && !control.IsDisposed && !control.Disposing )
							return control.RectangleToScreen( ele.Rect );
						else
							return Rectangle.Empty;
					}
				}
			}
			#endregion // EditAreaAccessibleObject

			#region MemoryIndicatorAccessibleObject
			/// <summary>
			/// Accessibility information for the memory indicator of the <see cref="UltraCalculator"/>.
			/// </summary>
			protected class MemoryIndicatorAccessibleObject: AccessibleObjectWrapper
			{
				private UltraCalculator calculator;				
				/// <summary>
				/// Constructs a new <see cref="MemoryIndicatorAccessibleObject"/>.
				/// </summary>
				/// <param name="calculator"></param>
				public MemoryIndicatorAccessibleObject(
					UltraCalculator calculator)					
				{
					this.calculator = calculator;
				}

				/// <summary>
				/// Returns the Control that is the cross thread UI marshaller.
				/// </summary>
				protected override Control GetMarshallingControl()
				{
					return this.calculator;
				}

				/// <summary>
				/// Gets or sets the name of the accessible object.
				/// </summary>
				public override string Name
				{
					get
					{
						string name = base.Name;
						// With no explicit name set, the indicator text serves as the name, even
						// while the indicator is hidden.
						if (name == null)
							name = calculator.MemoryDisplayText;
						return name;
					}
			
					set
					{
						base.Name = value;
					}
				}

				/// <summary>
				/// Gets the parent of an accessible object.
				/// </summary>
				public override AccessibleObject Parent
				{
					get
					{
						return this.calculator.AccessibilityObject;
					}				
				}

				/// <summary>
				/// Gets the role of this accessible object.
				/// </summary>
				public override AccessibleRole Role
				{
					get
					{
						return AccessibleRole.StaticText;
					}
				}

				/// <summary>
				/// Gets the state of this accessible object.
				/// </summary>
				public override AccessibleStates State
				{
					get
					{
						return AccessibleStates.ReadOnly;
					}
				}

				/// <summary>
				/// Navigates to another accessible object.
				/// </summary>
				/// <param name="navdir">An <see cref="AccessibleNavigation"/> enumeration value.</param>
				public override AccessibleObject Navigate(AccessibleNavigation navdir)
				{
					return this.calculator.NavigateChildren( navdir, AccessibleObject );
				}

				/// <summary>
				/// Gets the bounds of the accessible object, in screen coordinates.
				/// </summary>
				public override Rectangle Bounds
				{
					get
					{
						UIElement ele = this.calculator.UIElement;
						
						// Use any child TextUIElement which is not a CalculatorTextUIElement.
						UIElement myUIElement = null;

						// Check for ele being not null. Also check whether the control we got back
						// is not disposed.
						//
						if ( ele != null )
							foreach ( UIElement child in ele.ChildElements )
							{ 
								// The memory indicator is taken to be a plain TextUIElement child
								// that is not the display text. If several match, the last one
								// wins.
								if ( child is TextUIElement &&
									!(child is CalculatorTextUIElement) )
									myUIElement = child;
							}

						Control		control = ele == null ? null : ele.Control;
						
						if ( control != null && myUIElement != null && !control.IsDisposed && !control.Disposing )
							return control.RectangleToScreen( myUIElement.Rect );
						else
							return Rectangle.Empty;
					}				
				}
			}
			#endregion // MemoryIndicatorAccessibleObject

			#region UltraCalculatorAccessibleObject
			/// <summary>
			/// Custom <see cref="AccessibleObject"/> for the <see cref="UltraCalculator"/>.
			/// </summary>
			protected class UltraCalculatorAccessibleObject : Control.ControlAccessibleObject
			{
				#region Constructor
				/// <summary>
				/// Constructs a new instance of <see cref="UltraCalculatorAccessibleObject"/>.
				/// </summary>
				/// <param name="calculator"><see cref="UltraCalculator"/> for this accessibilty object.</param>
				public UltraCalculatorAccessibleObject( UltraCalculator calculator ) : base( calculator )
				{
				}
				#endregion // Constructor

				#region Private Properties
				private UltraCalculator Calculator
				{
					get
					{
						return this.Owner as UltraCalculator;
					}
				}
				#endregion // Private Properties
			
				#region Public Properties
				/// <summary>
				/// Gets the role of this <see cref="AccessibleObject"/>.
				/// </summary>
				public override AccessibleRole Role
				{
					get
					{
						return AccessibleRole.Grouping;
					}
				}
				#endregion // Public Properties
			
				#region Public Methods
				/// <summary>
				/// Gets the specified child of this <see cref="AccessibleObject"/>.
				/// </summary>
				/// <param name="index">Index of the child object to return.</param>
				/// <returns></returns>
				public override AccessibleObject GetChild( int index )
				{
					// The order of children is fixed: 0 is the edit area, 1 is the memory
					// indicator, and 2 onward are the buttons in collection order. GetChildCount
					// must stay equal to Buttons.Count + 2.
					if ( index == 0 )
						return this.Calculator.EditAreaAccessibilityObject;

					if ( index == 1 )
						return this.Calculator.MemoryIndicatorAccessibilityObject;

					int i = index - 2;
					if ( i >= 0 && i < this.Calculator.Buttons.Count )
						return this.Calculator.Buttons[i].AccessibilityObject;

					return base.GetChild( index );
				}

				/// <summary>
				/// Gets the number of children belonging to an accessible object.
				/// </summary>
				/// <returns></returns>
				public override int GetChildCount()
				{
					return this.Calculator.Buttons.Count + 2;
				}
				#endregion // Public Methods
			}
			#endregion // UltraCalculatorAccessibleObject

			#endregion // Nested Class Accessibility

			#region Methods

			#region PrivateMethods

			#region InitializeBasicStyleButtonCollection
			/// <summary>
			/// Builds the default button set. The order of the Add calls fixes every position that
			/// the Basic* constants, IsMemoryButton, IsCustomButton and BasicButtonLayout rely on,
			/// so new buttons must not be inserted in between. Buttons with a localized second
			/// argument get that string in place of the one in the basic init info.
			/// </summary>
			private void InitializeBasicButtonCollection( )
			{
				// Memory buttons
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst ).Text,
					Shared.SR.GetString("CalcMemClear"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst ).SecondaryKeyCode );
				// The memory buttons are added one by one so each can carry its own localized
				// string.
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 1 ).Text,
					Shared.SR.GetString("CalcMemRestore"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 1 ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 1 ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 1 ).SecondaryKeyCode );
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 2 ).Text,
					Shared.SR.GetString("CalcMemStore"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 2 ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 2 ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 2 ).SecondaryKeyCode );
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 3 ).Text,
					Shared.SR.GetString("CalcMemAdd"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 3 ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 3 ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicMemoryButtonFirst + 3 ).SecondaryKeyCode );

				// Numeric buttons
				for ( int i = UltraCalculator.BasicStandardButtonFirst; i <= UltraCalculator.BasicStandardButtonFirst + 10; i++ )
					this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex(i), true );

				// The decimal button takes the engine's DecimalSymbol at the moment the collection
				// is built. A later change to DecimalSymbol does not relabel this button here.
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 11 ).Text,
					this.DefaultCalculatorEngine.DecimalSymbol, true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 11 ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 11 ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 11 ).SecondaryKeyCode );

				// Positions 16 to 19 continue the standard block after the decimal button.
				for ( int i = UltraCalculator.BasicStandardButtonFirst + 12; i <= UltraCalculator.BasicStandardButtonFirst + 15; i++ )
					this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex(i), true );

				// Functional buttons
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 16 ).Text,
					Shared.SR.GetString("CalcFuncSqrt"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 16 ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 16 ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 16 ).SecondaryKeyCode );
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 17 ).Text,
					Shared.SR.GetString("CalcFuncPercent"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 17 ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 17 ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 17 ).SecondaryKeyCode );
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 18 ).Text,
					Shared.SR.GetString("CalcFuncInverse"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 18 ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 18 ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicStandardButtonFirst + 18 ).SecondaryKeyCode );

				// Custom buttons
				for ( int i = UltraCalculator.BasicStandardButtonLast; i <= UltraCalculator.BasicCustomButtonLast; i++ )
					this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex(i), true );

				// Action buttons
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicSpecialButtonFirst ).Text,
					Shared.SR.GetString("CalcBackspace"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicSpecialButtonFirst ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicSpecialButtonFirst ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicSpecialButtonFirst ).SecondaryKeyCode );
				// Clear Entry and Clear are addressed by their own constants. Their positions 33
				// and 34 follow Backspace at 32.
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicClearEntryButton).Text,
					Shared.SR.GetString("CalcClearEntry"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicClearEntryButton ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicClearEntryButton ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicClearEntryButton ).SecondaryKeyCode );
				this.Buttons.Add( CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicClearButton).Text,
					Shared.SR.GetString("CalcClear"), true, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicClearButton ).Type,
					CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicClearButton ).KeyCode, CalculatorButton.GetBasicInitInfoFromIndex( UltraCalculator.BasicClearButton ).SecondaryKeyCode );
			} 
			#endregion // InitializeBasicStyleButtonCollection

			#region SplitParseString

			/// <summary>
			/// Splits typed input into button keys, one key per character. For example, with
			/// DecimalSymbol "." the input "12.5+3" gives "1","2",".","5","+","3". Returns null
			/// when a character is none of an operator, a digit, the decimal symbol or the group
			/// symbol; the caller treats null as a parse error. A ':' followed by a letter is a
			/// memory command: ":c" gives MC, ":m" MS, ":p" M+, ":r" MR, and any other letter gives
			/// C. A ':' followed by an operator or a digit makes the whole result an empty array,
			/// so nothing is pushed.
			/// </summary>
			private string[] SplitParseString( string text )
            {
                ArrayList buttonKey = new ArrayList();

                for ( int i = 0; i < text.Length; i++ )
                {
                    int j;
                    for ( j = i ; j < text.Length ; j++ )
                    {
                        if ( text[j] != ' ')
                            break;
                    }

                    char curLttr;
                    int spaceCtr;
                    // Operators are passed on as their own character. The parsing table includes
                    // '=', so an '=' in the text works like pressing equals.
                    if ( this.IsToken( text[i] ) )
                    {
                        if ( text[i] == ':' )
                        {
                            for ( spaceCtr = i + 1 ; spaceCtr < text.Length ; spaceCtr++ )
                            {
                                if (text[spaceCtr] != ' ')
                                {
                                    i = spaceCtr;
                                    break;
                                }
                            }
                            if (spaceCtr == text.Length)
                                break;

                            if (this.IsToken(text[i]) || char.IsDigit(text[i]) )
                                return new string[0];

                            curLttr = text[i];
                            switch (curLttr)
                            {
                                case 'c':
                                    buttonKey.Add("MC");
                                break;
                                    
                                case 'm':
                                    buttonKey.Add("MS");
                                break;
                                
                                case 'p':
                                    buttonKey.Add("M+");
                                break;
                                
                                case 'r':
                                    buttonKey.Add("MR");
                                break;

                                default:
                                    buttonKey.Add("C");
                                break;
                            }
                        }
                        else
                            buttonKey.Add( text[i].ToString() );
                    }
                    else if ( char.IsDigit( text[i] ) )
                        buttonKey.Add(text[i].ToString());
                    else if ( text[i].ToString() == this.DecimalSymbol )
                        buttonKey.Add(".");
                    else if ( text[i].ToString() == this.GroupSymbol )
                        continue;
                    else
                        return null;
                }

                // ArrayList.CopyTo needs the array sized to Count first.
                string[] resultArray = new string[buttonKey.Count];
                buttonKey.CopyTo(resultArray);
                return resultArray;
            }

			#endregion // SplitParseString

			#region IsToken
			/// <summary>
			/// Linear scan of parsingSymbolTable. The table has six entries, so the cost is fixed.
			/// </summary>
			private bool IsToken( char token )
            {
                for ( int i = 0; i <= this.parsingSymbolTable.GetUpperBound( 0 ); i++ )
                {
                    if ( token == this.parsingSymbolTable[i] )
                        return true;
                }
                return false;
            }
			#endregion // IsToken
			
			#region GetMemoryText

			/// <summary>
			/// Returns an empty string while the engine holds no memory value. That is what hides
			/// the indicator, and it is also what OnCalcButtonClick compares to detect a change.
			/// </summary>
			internal string GetMemoryText()
			{
				if (!this.DefaultCalculatorEngine.HasMemoryValue)
				{
					return "";
				}
				return this.memoryText;				
			}

			#endregion // GetMemoryText

			#region GetButtonFromKey
			
			private CalculatorButton GetButtonFromKey( string key )
			{
				for ( int i = 0; i < this.Buttons.Count; i++ )
				{
					if ( this.Buttons[i].Key == key )
						return this.Buttons[i];
				}
				return null;
			}
			#endregion // GetButtonFromKey

			#region OnCalcButtonClick ( for use in PushButton )
            /// <summary>
            /// Every click from code, keyboard or parsing goes through here, so the display text
            /// and the memory indicator stay in step with the engine.
            /// </summary>
            internal void OnCalcButtonClick( CalculatorButton button )
            {
				// get the memory text before running the calculation
				string memText = this.GetMemoryText();

                this.DefaultCalculatorEngine.PushButton( button );

                // Set DisplayValue to output for calc display
                this.Text = this.DefaultCalculatorEngine.DisplayString;

				// if the memory text has changed then dirty the child elements
				// to force an update
				if (memText != this.GetMemoryText())
				{
					this.ControlUIElement.DirtyChildElements(true);
				}
			}
			#endregion // OnCalcButtonClick

			#region IsMemoryButton
			/// <summary>
			/// Memory buttons are identified by their position, not by their key or type. Moving a
			/// button within the collection changes this result.
			/// </summary>
			internal bool IsMemoryButton( CalculatorButton button )
			{
				int i = this.Buttons.IndexOf( button );
				return i >= 0 && i <= UltraCalculator.BasicMemoryButtonLast;
			}
			#endregion // IsMemoryButton

			#region IsCustomButton

			/// <summary>
			/// Like IsMemoryButton, this depends only on the position in the collection, here 24 to
			/// 31.
			/// </summary>
			internal bool IsCustomButton( CalculatorButton button )
			{
				int i = this.Buttons.IndexOf( button );
				return i >= UltraCalculator.BasicCustomButtonFirst && i <= UltraCalculator.BasicCustomButtonLast;
			}

			#endregion // IsCustomButton

			#region IsButtonVisible

			/// <summary>
			/// A button is hidden if it is null, itself not Visible, in a group that is switched
			/// off, or if the whole control is hidden.
			/// </summary>
			internal bool IsButtonVisible( CalculatorButton button )
			{
				if ( null == button || ! button.Visible )
					return false;

				if ( ! this.ShowCustomButtons && IsCustomButton( button ) )
					return false;

				if ( ! this.ShowMemoryButtons && IsMemoryButton( button ) )
					return false;

				return this.Visible;
			}

			#endregion // IsButtonVisible 
        
			#endregion // PrivateMethods

			#region ProtectedMethods

			#region IsInputKey
			/// <summary>
			/// Overridden. Determines whether the specified key is one of the calculator buttons' keys.
			/// </summary>
			/// <param name="keyData">Keys - A member of the Keys enumeration</param>
			/// <returns>True if the key is used by a calculator button.</returns>
			protected override bool IsInputKey( Keys keyData )
			{
				// Returning true for any key bound to a button, main or alternate, keeps Windows
				// Forms from treating keys such as Enter or the arrows as dialog keys, so they
				// reach OnKeyDown.
				for ( int i = 0; i < this.Buttons.Count; i++ )
				{
					if ( keyData == this.Buttons[i].KeyCode || keyData == this.Buttons[i].KeyCodeAlternate )
						return true;
				}
				return false;
			}

			/// <summary>
			/// Lets the drop-down host ask the same question, since IsInputKey is protected.
			/// </summary>
			internal bool InternalIsInputKey( Keys keyData )
			{
				return this.IsInputKey( keyData );
			}
			#endregion // IsInputKey	

			#region OnGotFocus/OnLostFocus

			/// <summary>
			/// Overridden. Called when the control loses focus.
			/// </summary>
			/// <param name="e">EventArgs</param>
			protected override void OnLostFocus( EventArgs e )
			{
				base.OnLostFocus( e );

				if ( this.ShowFocus && this.UIElement != null )
					this.UIElement.DirtyChildElements(true);
			}

			/// <summary>
			/// Overridden. Called when the control receives focus.
			/// </summary>
			/// <param name="e">EventArgs</param>
			protected override void OnGotFocus( EventArgs e )
			{
				base.OnGotFocus( e );

				if ( this.ShowFocus && this.UIElement != null )
					this.UIElement.DirtyChildElements(true);
			}

			#endregion // OnGotFocus/OnLostFocus

			#region CreateComponentRole

			/// <summary>
			/// Factory method used to create the component role that provides the style information for the control.
			/// </summary>
			protected override ComponentRole CreateComponentRole()
			{
				return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraCalculator );
			}

			#endregion // CreateComponentRole

			#region OnSubObjectPropChanged

			/// <summary>
			/// Called when a property of a sub object has changed.
			/// </summary>
			/// <param name="propChangeInfo">Information about the property change.</param>
			protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
			{
				// Changes arriving before the control is created are ignored. OnCreateControl
				// syncs the back color once creation is done.
				if ( this.Created )
				{
					// Only a change to the main appearance can affect the control's back color, so
					// only this branch calls SyncBackColor. Each branch returns, so a source is
					// handled once.
					if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
					{
						this.SyncBackColor();
						this.UltraCalculatorUIElement.DirtyChildElements(true);
						this.NotifyPropChange( PropertyID.Appearance, propChangeInfo );
						return;
					}

					if ( this.HasButtonAppearance && this.buttonAppearanceHolder.RootAppearance == propChangeInfo.Source )
					{
						this.UltraCalculatorUIElement.DirtyChildElements(true);
						this.NotifyPropChange( PropertyID.Appearance, propChangeInfo );
						return;
					}

					if ( this.HasButtonHotTrackingAppearance && this.buttonHotTrackingAppearanceHolder.RootAppearance == propChangeInfo.Source )
					{
						this.UltraCalculatorUIElement.DirtyChildElements(true);
						this.NotifyPropChange( PropertyID.Appearance, propChangeInfo );
						return;
					}

					if ( this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChangeInfo.Source )
					{
						this.UltraCalculatorUIElement.DirtyChildElements(true);
						this.NotifyPropChange( PropertyID.Appearance, propChangeInfo );
						return;
					}

					// A change inside the button collection is reported as a Buttons change, not
					// an Appearance change.
					if ( this.buttons == propChangeInfo.Source )
					{
						this.UltraCalculatorUIElement.DirtyChildElements(true);
						this.NotifyPropChange( PropertyID.Buttons, propChangeInfo );
					}
				}
			}

			#endregion // OnSubObjectPropChanged

			#region OnCreateControl

			/// <summary>
			/// Overridden. Called when the control is created.
			/// </summary>
			protected override void OnCreateControl()
			{
				base.OnCreateControl();

				// The sync runs after base creation, so the style information is in place when the
				// back color is first resolved.
				this.SyncBackColor();
			}

			#endregion // OnCreateControl
			
			#endregion // Protected Methods

			#region Internal Methods

			#region ResolveButtonAppearance

			/// <summary>
			/// Resolves the appearance for buttons in the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> control.
			/// </summary>
			/// <param name="appData">AppearanceData</param>
			/// <param name="requestedProps">AppearancePropFlags</param>
			public void ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
			{
				this.ResolveButtonAppearance( ref appData, ref requestedProps, true );
			}

			/// <summary>
			/// With resolveDefaults false, only the control's ButtonAppearance is applied, leaving
			/// the remaining properties for the caller to resolve.
			/// </summary>
			internal void ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaults )
			{
				// first check the control's button appearance
				if ( this.HasButtonAppearance )
				{
					this.buttonAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

					// MergeData clears each flag it fills. An empty set means everything has been
					// resolved, so nothing more is needed.
					if ( requestedProps == default(AppearancePropFlags) )
						return;
				}

				// then resolve from defaults
				if ( resolveDefaults )
					this.ResolveButtonAppearanceDefaults( ref appData, ref requestedProps );

				// done
			}

			/// <summary>
			/// Used to resolve values not already solved for appearance
			/// </summary>
			/// <param name="appData">AppearanceData</param>
			/// <param name="requestedProps">AppearancePropFlags</param>
			internal void ResolveButtonAppearanceDefaults( ref Infragistics.Win.AppearanceData appData, ref Infragistics.Win.AppearancePropFlags requestedProps )
			{
				// Each default applies only when the property was requested and not already set.
				// Clearing its flag afterwards stops a later step from overwriting it.
				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
				{
					appData.BorderColor = System.Drawing.SystemColors.ControlDark;
					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
				}


				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor3DBase) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
				{
					// just default this one to the button appearance value since the base element
					// drawing will default to the other appearance value
					Color clr = this.HasButtonAppearance && this.ButtonAppearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor )
						? this.ButtonAppearance.BackColor
						: SystemColors.Control;
					
					appData.BorderColor3DBase = clr;
					requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.BorderColor3DBase;
				}
			}
			#endregion // ResolveButtonAppearance

			#region ResolveEditAppearance
			/// <summary>
			/// Resolves the appearance for the edit section of the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> control.
			/// </summary>
			/// <param name="appData">AppearanceData</param>
			/// <param name="requestedProps">AppearancePropFlags</param>
			public void ResolveEditAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
			{
				// Resolution order: the app style role before the control settings if the order
				// says so, then EditAppearance, then the role after, and finally the fixed
				// defaults for anything still missing.
				ResolutionOrderInfo roleResInfo;
				UIRole uiRole = StyleUtils.GetRole( this, StyleUtils.Role.UltraCalculatorEditArea, out roleResInfo );
				if ( roleResInfo.UseStyleBefore && null != uiRole )
					uiRole.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

				if ( this.HasEditAppearance && roleResInfo.UseControlInfo )
				{
					this.editAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

					if ( requestedProps == default(AppearancePropFlags) )
						return;
				}

				if ( roleResInfo.UseStyleAfter && null != uiRole )
					uiRole.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

				// now resolve defaults for appearance items not already resolved
				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.BackColor) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColor ) )
				{	            
					// Defaults for the edit area: window background, text centred vertically and
					// aligned right, like a calculator display.
					appData.BackColor = SystemColors.Window;
					requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.BackColor;
				}

				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.TextVAlign) != 0 && 
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.TextVAlign ) )
				{
					appData.TextVAlign = Infragistics.Win.VAlign.Middle;
					requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.TextVAlign;
				}

				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor3DBase) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor3DBase ) )
				{
					appData.BorderColor3DBase = SystemColors.Control;
					requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.BorderColor3DBase;
				}

				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
				{
					appData.BorderColor = SystemColors.ControlDark;
					requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.BorderColor;
				}

				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.TextHAlign) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.TextHAlign ) )
				{
					appData.TextHAlign = Infragistics.Win.HAlign.Right;
					requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.TextHAlign;
				}

				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderColor ) )
				{
					appData.BorderColor = System.Drawing.SystemColors.ControlDark;
					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
				}

				// done
			}
			#endregion // ResolveEditAppearance

			#region ResolveAppearance
			/// <summary>
			/// Resolves the appearance for the form element of the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> control.
			/// </summary>
			/// <param name="appData">AppearanceData</param>
			/// <param name="requestedProps">AppearancePropFlags</param>
			public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
			{
				ResolutionOrderInfo roleResInfo;
				// The same resolution order as the edit area, but for the main role. Only the
				// disabled colors get fixed defaults here.
				UIRole uiRole = StyleUtils.GetRole( this, StyleUtils.Role.UltraCalculator, out roleResInfo );
				if ( roleResInfo.UseStyleBefore && null != uiRole )
					uiRole.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

				if ( this.HasAppearance && roleResInfo.UseControlInfo )
				{
					this.appearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );
					
					if ( requestedProps == default(Infragistics.Win.AppearancePropFlags) )
						return;
				}

				if ( roleResInfo.UseStyleAfter && null != uiRole )
					uiRole.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

				// now resolve any remaining properties from defaults
				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.BackColorDisabled) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackColorDisabled ) )
				{
					appData.BackColorDisabled = System.Drawing.SystemColors.Control;
					requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.BackColorDisabled;
				}


				if ( (requestedProps & Infragistics.Win.AppearancePropFlags.ForeColorDisabled) != 0 &&
					!appData.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ForeColorDisabled ) )
				{
					appData.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
					requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.ForeColorDisabled;
				}
				// done
			}
			#endregion // ResolveAppearance

			#region ResolveHotTrackingAppearance
			/// <summary>
			/// Resolves the hot tracking appearance for buttons in the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator"/> control.
			/// </summary>
			/// <param name="appData"></param>
			/// <param name="requestedProps"></param>
			public void ResolveHotTrackingAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
			{			
				// first check the button hot tracking appearance
				if ( this.HasButtonHotTrackingAppearance && StyleUtils.UseControlInfo( this ) )
				{
					this.buttonHotTrackingAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );
					if ( requestedProps == default(AppearancePropFlags) )
						return;
				}
				
				// done
			}
 
			#endregion // ResolveHotTrackingAppearance

			#region SyncBackColor

			/// <summary>
			/// The base BackColor is set from the app style role, the resolution order, the main
			/// appearance and the BackColorInternal value. Code should change BackColorInternal or
			/// the appearance, since this call overwrites the base value.
			/// </summary>
			internal void SyncBackColor()
			{
				base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor( StyleUtils.GetMainRole( this ),
					StyleUtils.GetResolutionOrder( this ), this.HasAppearance ? this.Appearance : null, this.backColorInternal );
			}

			internal void OnAppStyleChanged()
			{
				this.SyncBackColor();
			}

			#endregion // SyncBackColor
			
			#endregion // InternalMethods

			#region MemoryOperations

			#region MemoryStore
			/// <summary>
			/// This method enables the user to save a value in the memory.
			/// </summary>
			public void MemoryStore()
			{
				this.DefaultCalculatorEngine.MemoryStore();
				
				// The memory buttons do not change the display value, but the indicator may appear
				// or disappear, so the layout is marked dirty.
				this.ControlUIElement.DirtyChildElements(true);
			}
				
			/// <summary>
			/// This method enables the user to save a value in the memory.
			/// </summary>
			/// <param name="number">Decimal value that will be stored to memory.</param>
			public void MemoryStore( decimal number )
			{
				this.DefaultCalculatorEngine.MemoryStore( number );
				
				this.ControlUIElement.DirtyChildElements(true);
			}			
			#endregion // MemoryStore

			#region MemoryAdd
			/// <summary>
			/// This method enables the user to add the calculator's display value to the value currently stored in memory.
			/// </summary>
			public void MemoryAdd()
			{
				this.DefaultCalculatorEngine.MemoryAdd();
				
				this.ControlUIElement.DirtyChildElements(true);
			}

			/// <summary>
			/// This method enables the user to add the <paramref name="number"/> passed in to the value currently stored in memory.
			/// </summary>
			/// <param name="number">Decimal value that will be added to the current memory value.</param>
			public void MemoryAdd( decimal number )
			{
				this.DefaultCalculatorEngine.MemoryAdd( number );
				
				this.ControlUIElement.DirtyChildElements(true);
			}
			#endregion // MemoryAdd

			#region MemoryRecall
			/// <summary>
			/// This method enables the user to retrieve the saved value from the memory.
			/// </summary>
			public void MemoryRecall()
			{
				this.DefaultCalculatorEngine.MemoryRecall();

				// Recall replaces the display value, so the text is refreshed before the relayout.
				this.Text = this.DefaultCalculatorEngine.DisplayString;
				this.ControlUIElement.DirtyChildElements(true);
			}
			#endregion // MemoryRecall

			#region MemoryClear
			/// <summary>Use MemoryClear to erase the contents of the calculator's memory.</summary>
			public void MemoryClear()
			{
				this.DefaultCalculatorEngine.MemoryClear();
				this.ControlUIElement.DirtyChildElements(true);
			}
			#endregion // MemoryClear

			#region Properties

			#region MemoryValue
			/// <summary>
			/// Returns the value stored in the memory register.
			/// </summary>
			[Browsable( false )]
			public string MemoryValue
			{
				get
				{					
					// The engine's memory value is exposed through its Key, as a string.
					return this.DefaultCalculatorEngine.MemoryValue.Key;
				}
			}

			#endregion // MemoryValue
			
			#endregion // Properties
			
			#endregion // MemoryOperations
            
			#endregion // Methods

			#region About
			/// <summary>
			/// Infragistics About 
			/// Returns the about information object associated with this control
			/// </summary>
			[EditorBrowsable( EditorBrowsableState.Never ) ]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
			[ParenthesizePropertyName(true)]
			[DesignOnly( true )]
			[LocalizedDescription("LD_UltraCalculator_P_About")]
			[LocalizedCategory("LC_Design")]
			[Editor( typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor) )]
			public object About
			{
				get
				{					
					return null;
				}
			}
			#endregion // About

            #region IUltraLicensedComponent.License
            Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
            {
                get { return this.license; }
            }
            #endregion //IUltraLicensedComponent.License

			#region ISupportInitialize

			/// <summary>
			/// The flag is raised before OnBeginInit and lowered after OnEndInit, so code in
			/// overrides of either method still counts as initializing.
			/// </summary>
			void ISupportInitialize.BeginInit()
			{
				this.isInitializing = true;
				this.OnBeginInit();
			}

			void ISupportInitialize.EndInit()
			{
				this.OnEndInit();
				this.isInitializing = false;
			}

			/// <summary>
			/// Called when the initialization of the control begins.
			/// </summary>
			protected virtual void OnBeginInit()
			{
			}

			/// <summary>
			/// Called when the initialization of the control ends.
			/// </summary>
			protected virtual void OnEndInit()
			{
			}

			#endregion // ISupportInitialize
    
			#region OnKeyDown

			/// <summary>
			/// Overridden. Pushes the calculator button associated with the pressed key.
			/// </summary>
			protected override void OnKeyDown( KeyEventArgs e )
			{
				// Handlers on the base KeyDown event run first and can set Handled to stop the
				// calculator from acting on the key.
				base.OnKeyDown( e );

				if ( e.Handled )
					return;

				e.Handled = this.ProcessKeyDown( e.KeyData );
			}

			/// <summary>
			/// The first button in collection order whose main or alternate key matches is pushed,
			/// and only that one. If two buttons share a key, the one earlier in Buttons wins.
			/// </summary>
			internal bool ProcessKeyDown( Keys keyData )
			{
				for ( int i = 0; i < this.Buttons.Count; i++ )
				{
					if ( keyData == this.Buttons[i].KeyCode )
					{
						this.PushButton( this.Buttons[i] );
						return true;
					}
					else if ( keyData == this.Buttons[i].KeyCodeAlternate )
					{
						this.PushButton( this.Buttons[i] );
						return true;
					}
						
				}

				return false;
			}

			#endregion // OnKeyDown

            #region CreateAccessibilityInstance
			/// <summary>
			/// Constructs an instance of an accessibility object for this control.
			/// </summary>
			protected override AccessibleObject CreateAccessibilityInstance()
			{
				return new UltraCalculatorAccessibleObject( this );
			}

			/// <summary>
			/// Creates an instance of an accessibility object for the memory display element.
			/// </summary>
			protected virtual AccessibleObject CreateMemoryIndicatorAccessibilityInstance()
			{
				return new MemoryIndicatorAccessibleObject( this ).AccessibleObject;
			}	

			/// <summary>
			/// Creates an instance of an accessibility object for the edit area.
			/// </summary>
			protected virtual AccessibleObject CreateEditAreaAccessibilityInstance()
			{
				return new EditAreaAccessibleObject( this ).AccessibleObject;
			}
            #endregion // CreateAccessibilityInstance
			
			#region MemoryIndicatorAccessibilityObject

			/// <summary>
			/// Returns the AccessibilityObject for the memory indicator element of the calculator (maybe <see langword="null"/>).
			/// </summary>
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public AccessibleObject MemoryIndicatorAccessibilityObject
			{
				get
				{
					// Accessible objects for the indicator and the edit area are created once and
					// reused. NavigateChildren compares objects by reference, so the same instance
					// must always be returned.
					if (this.memIndicatorAccessibleObject == null)
					{
						this.memIndicatorAccessibleObject = this.CreateMemoryIndicatorAccessibilityInstance();
					}
					return this.memIndicatorAccessibleObject;
				}
			}

			#endregion // MemoryIndicatorAccessibilityObject

			#region EditAreaAccessibilityObject

			/// <summary>
			/// Returns the AccessibilityObject for the edit area element of the calculator (maybe <see langword="null"/>).
			/// </summary>
			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public AccessibleObject EditAreaAccessibilityObject
			{
				get
				{
					if ( this.editAreaAccessibleObject == null )
					{
						this.editAreaAccessibleObject = this.CreateEditAreaAccessibilityInstance();
					}
					return this.editAreaAccessibleObject;
				}
			}
			#endregion // EditAreaAccessibilityObject

			#region NavigateChildren
			/// <summary>
			/// Finds the accessible object next to child in the given direction by walking
			/// BasicButtonLayout. It returns null when the child is not part of the grid, when the
			/// walk leaves the grid, or when the direction is not a supported one.
			/// </summary>
			internal AccessibleObject NavigateChildren(AccessibleNavigation direction, object child )
			{
				int childIndex;

				// The edit area and the memory indicator are not buttons, so their grid markers
				// stand in as their index.
				if ( child == this.MemoryIndicatorAccessibilityObject )
				{
					childIndex = MemoryIndicatorIndex;
				}
				else if ( child == this.EditAreaAccessibilityObject )
				{
					childIndex = EditAreaIndex;
				}
				else
				{
					CalculatorButton button = child as CalculatorButton;
					// Buttons report their accessible object as the child, so the object is mapped
					// back to its button before the lookup.
					if ( button == null && child is CalculatorButton.CalculatorButtonAccessibleObject )
					{
						button = ((CalculatorButton.CalculatorButtonAccessibleObject)child).Button;
					}
					if ( button == null )
					{
						return null;
					}

					// A button that is not in Buttons has no cell in the grid, so no neighbour can
					// be found for it.
					childIndex = this.Buttons.IndexOf( button );
					if ( childIndex < 0 )
					{
						return null;
					}
				}

				int row = -1;
				int column = -1;

				// GetUpperBound gives the last index, so adding 1 yields the 6 rows and 8 columns.
				int rowCount = BasicButtonLayout.GetUpperBound(0) + 1;
				int columnCount = BasicButtonLayout.GetUpperBound(1) + 1;

				// The first matching cell, scanning rows top to bottom and then columns left to
				// right, becomes the start point. For a spanning element this is its top-left
				// cell.
				for ( int i = 0; i < rowCount; ++i )
				{
					for ( int j = 0; j < columnCount; ++j )
					{
						if ( BasicButtonLayout[i, j] == childIndex  )
						{
							row = i;
							column = j;
							break;
						}
					}
					// The inner break only leaves the column loop, so this check stops the row
					// loop as well once a match is found.
					if ( row != -1 )
					{
						break;
					}
				}

				if ( row == -1 )
				{
					return null;
				}

				int startRow = row;
				int startColumn = column;
				int newIndex;

				// The walk repeats until it reaches a cell holding a different, non-empty element.
				// This lets it step over the extra cells of a spanning element and over empty
				// space.
				do
				{
					switch ( direction )
					{
						case AccessibleNavigation.Up:
							row--;
							break;
						case AccessibleNavigation.Left:
							column--;
							break;
						case AccessibleNavigation.Down:
							row++;
							break;
						case AccessibleNavigation.Right:
							column++;
							break;
						case AccessibleNavigation.Next:
						case AccessibleNavigation.Previous:
							// Next and Previous move through the grid in reading order and wrap
							// across rows. For example, Next from row 2, column 7 gives index 7 +
							// 2*8 = 23, then 24, which is row 3, column 0. Previous from row 2,
							// column 0 gives 16 - 1 = 15, which is row 1, column 7, the Clear
							// button.
							int increment = direction == AccessibleNavigation.Previous ? -1 : 1;
							int index = column + row * columnCount;

							index += increment;

							// Before the first cell, index is -1. Integer division then yields row
							// 0 and column -1, so the bounds check below stops the walk.
							row = index / columnCount;
							column = index % columnCount;

							break;
						case AccessibleNavigation.LastChild:
						default:
							return null;
					}

					// There is no wrapping at the grid edges. Stepping off the grid ends
					// navigation with null.
					if ( row < 0 || column < 0 || row >= rowCount || column >= columnCount )
					{
						return null;
					}

					// Coming back to the start cell means no other element lies in that direction,
					// so the walk stops rather than looping.
					if ( startRow == row && startColumn == column)
					{
						return null;
					}

					newIndex = BasicButtonLayout[row,column];

					// Empty cells sit only in row 1, left of the memory indicator. Moving down
					// from the edit area into them goes to the memory indicator, and moving up
					// from the custom buttons goes to the edit area. Any other direction keeps
					// walking.
					if ( newIndex == -1 )
					{
						if ( direction == AccessibleNavigation.Down )
						{
							return this.MemoryIndicatorAccessibilityObject;
						}
						else if ( direction == AccessibleNavigation.Up )
						{
							return this.EditAreaAccessibilityObject;
						}
					}

				} // skip cells holding the same element and empty cells
				while ( newIndex == childIndex || newIndex == -1 );

				// Grid markers are turned back into their accessible objects. Only non-negative
				// values are looked up in Buttons.
				if ( newIndex == MemoryIndicatorIndex )
				{
					return this.MemoryIndicatorAccessibilityObject;
				}
				if ( newIndex == EditAreaIndex )
				{
					return this.EditAreaAccessibilityObject;
				}

				// The range check covers layouts that name positions the current Buttons
				// collection does not have, for example after buttons were removed.
				if ( newIndex >= 0 && newIndex < this.Buttons.Count )
				{
					return this.Buttons[newIndex].AccessibilityObject;
				}

				return null;
			}

			#endregion // NavigateChildren

			#region Private/Internal Members

			private AccessibleObject memIndicatorAccessibleObject;
			private AccessibleObject editAreaAccessibleObject; 
			#endregion // Private/Internal Members            

			#region Static Fields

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

			#endregion // Static Fields

			/// <summary>
			/// Grid of 6 rows by 8 columns that mirrors the on-screen layout of the basic button
			/// set and drives keyboard-free accessible navigation. A cell holds a position in
			/// Buttons, or one of the negative markers EditAreaIndex, MemoryIndicatorIndex or
			/// EmptySpaceIndex. An element that spans several cells repeats its value in each of
			/// them, so row 0 is all edit area and Backspace and Clear Entry each cover two cells.
			/// The numbers here must match the order in which InitializeBasicButtonCollection adds
			/// buttons, or navigation will land on the wrong button.
			/// </summary>
			private static readonly int[,] BasicButtonLayout = new int[,]
	{
		{ EditAreaIndex, EditAreaIndex, EditAreaIndex, EditAreaIndex, 
		  EditAreaIndex, EditAreaIndex, EditAreaIndex, EditAreaIndex },
		{ EmptySpaceIndex, EmptySpaceIndex, MemoryIndicatorIndex, BasicBackspaceButton, 
		  BasicBackspaceButton, BasicClearEntryButton, BasicClearEntryButton, BasicClearButton },
		{ BasicCustomButtonFirst + 0, BasicCustomButtonFirst + 4, BasicMemoryButtonFirst, 
		  BasicStandardButtonFirst + 0, BasicStandardButtonFirst + 4, BasicStandardButtonFirst + 8, 
		  BasicStandardButtonFirst + 12, BasicStandardButtonFirst + 16 },
		{ BasicCustomButtonFirst + 1, BasicCustomButtonFirst + 5, BasicMemoryButtonFirst + 1, 
		  BasicStandardButtonFirst + 1, BasicStandardButtonFirst + 5, BasicStandardButtonFirst + 9, 
		  BasicStandardButtonFirst + 13, BasicStandardButtonFirst + 17 },
		{ BasicCustomButtonFirst + 2, BasicCustomButtonFirst + 6, BasicMemoryButtonFirst + 2, 
		  BasicStandardButtonFirst + 2, BasicStandardButtonFirst + 6, BasicStandardButtonFirst + 10, 
		  BasicStandardButtonFirst + 14, BasicStandardButtonFirst + 18 },
		{ BasicCustomButtonFirst + 3, BasicCustomButtonFirst + 7, BasicMemoryButtonFirst + 3, 
		  BasicStandardButtonFirst + 3, BasicStandardButtonFirst + 7, BasicStandardButtonFirst + 11, 
		  BasicStandardButtonFirst + 15, BasicStandardButtonFirst + 19 }
	
	};
        }
    }
}
