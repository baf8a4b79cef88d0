using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// A column that utilizes an <see cref="UltraCalculatorDropDown"/> as its editor.
	/// </summary>
    [System.Drawing.ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCalculatorDropDown.png")]
    public class UltraCalculatorEditorColumn : UltraTextDropDownEditorColumnBase
    {
        #region Private Members

        /// <summary>
        /// Backing field for the drop-down that holds every calculator setting of this column. Only
        /// the UltraCalculatorDropDown property below reads or creates it, so all access goes
        /// through that lazy getter.
        /// </summary>
        private UltraCalculatorDropDown ultraCalculatorDropDown;

        #endregion // Private Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalculatorEditorColumn"/> class
        /// </summary>
        public UltraCalculatorEditorColumn()
        {
        }
                
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalculatorEditorColumn"/> class using the specified container.
        /// </summary>
        public UltraCalculatorEditorColumn(System.ComponentModel.IContainer container)
            : this()
        {
        }

        #endregion // Constructors

        #region Overrides

        /// <summary>
        /// Creates the <see cref="EmbeddableEditorBase"/> object used as the editor.
        /// </summary>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // The editor is the one owned by the drop-down, so the settings made through this
            // column's properties apply to the editor the grid uses. Reading the property here
            // creates the drop-down and wires its events if nothing has done so yet.
            return this.UltraCalculatorDropDown.Editor as CalcDropDownEditor;
        }

        /// <summary>
        /// Function used to create a derived <see cref="UltraColumnBase.ColumnOwner"/> that is created initially as the owner of the column.
        /// </summary>
        /// <returns>A new derived <see cref="Infragistics.Win.UltraDataGridView.UltraCalculatorEditorColumn.ColumnOwner"/> that is created initially as the owner of the column</returns>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
            // Returns the calculator-specific owner instead of the base one. The base class calls
            // this to get the column's owner.
            return new ColumnOwner(this);
        }

        #endregion // Overrides

        #region Properties

        #region AutoCloseUpOnEquals

		/// <summary>
        /// Gets/sets a value which indicates whether the <see cref="UltraCalculatorDropDown"/> should automatically close up when the equal sign is pressed.
		/// </summary>
		/// <remarks>
        /// <para class="body">When true, this property automatically causes the <see cref="UltraCalculatorDropDown"/> to close up when the user presses the equals button or enter key.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoCloseUpOnEquals")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool AutoCloseUpOnEquals
		{
			// Pure pass-through to the drop-down. The DefaultValue attribute above must equal the
			// drop-down's own default, or the designer will omit or write the value wrongly.
			get
			{
				return this.UltraCalculatorDropDown.AutoCloseUpOnEquals;
			}

			set
			{
				this.UltraCalculatorDropDown.AutoCloseUpOnEquals = value;
			}
		}

		#endregion AutoCloseUpOnEquals

        #region AutoDetectDecimalSymbol

        /// <summary>
        /// Gets/sets a value which indicates whether the decimal symbol will be automatically detected or not. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If this property is set to true, the in-use decimal symbol is the symbol determined from the <see cref="System.Globalization.NumberFormatInfo"/> for the current or specified culture. If it is set to <b>False</b>, the <see cref="DecimalSymbol"/> property value will be used.
        /// </para>
        /// </remarks>	
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoDetectDecimalSymbol")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        public bool AutoDetectDecimalSymbol
        {
            // Forwarded. While this is true, the drop-down takes the decimal symbol from the
            // culture's number format and ignores DecimalSymbol.
            get
            {
                return this.UltraCalculatorDropDown.AutoDetectDecimalSymbol;
            }

            set
            {
                this.UltraCalculatorDropDown.AutoDetectDecimalSymbol = value;
            }
        }

        #endregion //AutoDetectDecimalSymbol

        #region AutoDetectGroupSymbol

        /// <summary>
        /// Gets/sets a value which indicates whether the group symbol will be automatically detected or not. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If this property is set to true, the in-use group symbol is the symbol determined from the <see cref="System.Globalization.NumberFormatInfo"/> for the current or specified culture. If it is set to <b>False</b>, the <see cref="GroupSymbol"/> property value will be used.
        /// </para>
        /// </remarks>	
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_AutoDetectGroupSymbol")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        public bool AutoDetectGroupSymbol
        {
            // Forwarded. While this is true, GroupSymbol is ignored in favor of the culture's
            // group symbol.
            get
            {
                return this.UltraCalculatorDropDown.AutoDetectGroupSymbol;
            }

            set
            {
                this.UltraCalculatorDropDown.AutoDetectGroupSymbol = value;
            }
        }

        #endregion //AutoDetectGroupSymbol

        #region CalculatorButtons

		/// <summary>
        /// Gets the calculator button collection associated with the in-use set of calculator buttons.
		/// </summary>
        /// <remarks>
        /// <para class="body">This property returns the button collection associated with the calculator button set currently in use on the associated <see cref="UltraCalculatorDropDown"/>. The current button set can be specified through the <see cref="CalculatorDropDownStyle"/> property. The return value is a <b>CalculatorButtonCollection</b>. The Button collection depends on which button set is in use by the <see cref="CalculatorDropDownStyle"/> property.</para>
        /// </remarks>
		[Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtons")]
		[LocalizedCategory("LC_Appearance")]
		public CalculatorButtonCollection CalculatorButtons
		{
			// Returns the drop-down's own collection rather than a copy. With Content
			// serialization the designer fills this collection's items, and there is no setter to
			// replace it.
			get
			{
				return this.UltraCalculatorDropDown.Buttons;
			}
		}

		#endregion CalculatorButtons

        #region CalculatorDropDownStyle

		/// <summary>
		/// Indicates the Calculator drop-down style for the drop down calculator
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorDropDownStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(CalculatorDropDownStyle.ResetToZero)]
		public CalculatorDropDownStyle CalculatorDropDownStyle
		{
			get
			{
				// Forwarded. The button set chosen here decides which buttons CalculatorButtons
				// returns.
				return this.UltraCalculatorDropDown.CalculatorDropDownStyle;
			}

			set
			{
				this.UltraCalculatorDropDown.CalculatorDropDownStyle = value;
			}
		}

		#endregion CalculatorDropDownStyle

		#region CalculatorAppearance
		
		/// <summary>
		/// Determines the appearance of the dropdown
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CalculatorAppearance
		{
			// No DefaultValue attribute, so the designer decides whether to persist this through
			// ShouldSerializeCalculatorAppearance and clears it through ResetCalculatorAppearance.
			get
			{
				return this.UltraCalculatorDropDown.CalculatorAppearance;
			}

			set
			{
				this.UltraCalculatorDropDown.CalculatorAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalculatorAppearance"/> determines if the property is non-default and should be serialized.
		/// </summary>
		/// <returns>VB.Net users should use this method instead of accessing the property directly, as the designer will automatically </returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCalculatorAppearance()
		{
			// The serialize decision is delegated, so the column persists the appearance exactly
			// when the drop-down would.
			return this.UltraCalculatorDropDown.ShouldSerializeCalculatorAppearance();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalculatorAppearance()
		{
			this.UltraCalculatorDropDown.ResetCalculatorAppearance();
		}

		#endregion CalculatorAppearance 

		#region CalculatorButtonHotTrackingAppearance

		/// <summary>
        /// Provides access to a class which can be used to control the appearance of Calculator buttons as the mouse pointer hovers over them.
		/// </summary>
		/// <remarks>
        /// <para class="body"><b>CalculatorButtonHotTrackingAppearance</b> affects the appearance of Calculator buttons when they are hot tracked.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtonHotTrackingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CalculatorButtonHotTrackingAppearance
		{
			get
			{
				return this.UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance;
			}

			set
			{
				this.UltraCalculatorDropDown.CalculatorButtonHotTrackingAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalculatorButtonHotTrackingAppearance"/> determines if the property is non-default and should be serialized.
		/// </summary>
		/// <returns>VB.Net users should use this method instead of accessing the property directly, as the designer will automatically </returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCalculatorButtonHotTrackingAppearance()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeCalculatorButtonHotTrackingAppearance();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalculatorButtonHotTrackingAppearance()
		{
			this.UltraCalculatorDropDown.ResetCalculatorButtonHotTrackingAppearance();
		}

		#endregion CalculatorButtonHotTrackingAppearance

		#region CalculatorButtonAppearance

		/// <summary>
        /// Provides access to a class which can be used to control the appearance of Calculator buttons. 
		/// </summary>
		/// <remarks>
        /// <para class="body"><b>CalculatorButtonAppearance</b> affects the appearance of Calculator buttons. Hot tracking appearance is controlled by the <see cref="CalculatorButtonHotTrackingAppearance"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CalculatorButtonAppearance
		{
			get
			{
				return this.UltraCalculatorDropDown.CalculatorButtonAppearance;
			}

			set
			{
				this.UltraCalculatorDropDown.CalculatorButtonAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalculatorButtonAppearance"/> determines if the property is non-default and should be serialized.
		/// </summary>
		/// <returns>VB.Net users should use this method instead of accessing the property directly, as the designer will automatically </returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCalculatorButtonAppearance()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeCalculatorButtonAppearance();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalculatorButtonAppearance()
		{
			this.UltraCalculatorDropDown.ResetCalculatorButtonAppearance();
		}

		#endregion CalculatorButtonAppearance 

		#region CalculatorEditAppearance

		/// <summary>
		/// Provides access to a class which can be used to control the appearance of Calculator display edit region.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorEditAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CalculatorEditAppearance
		{
			get
			{
				return this.UltraCalculatorDropDown.CalculatorEditAppearance;
			}

			set
			{
				this.UltraCalculatorDropDown.CalculatorEditAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalculatorEditAppearance"/> determines if the property is non-default and should be serialized.
		/// </summary>
		/// <returns>VB.Net users should use this method instead of accessing the property directly, as the designer will automatically </returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCalculatorEditAppearance()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeCalculatorEditAppearance();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalculatorEditAppearance()
		{
			this.UltraCalculatorDropDown.ResetCalculatorEditAppearance();
		}

		#endregion CalculatorEditAppearance 

		#region CalculatorMemoryDisplayText

		/// <summary>
		/// Indicates the text that should be display when there is a memory value on a Calculator Button.
		/// </summary>
		/// <remarks>
		/// <para class="body">When there is a memory value on a Calculator Button, the M or the text specified by this property will be displayed on the associated button, provided the CalculatorDropDownStyle allows for the display of memory buttons and the ShowMemoryButtons property is true.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorMemoryDisplayText")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("M")]
		public string CalculatorMemoryDisplayText
		{
            get
            {
                // Forwarded. The text shows only when memory buttons are both part of the button
                // set and enabled.
                return this.UltraCalculatorDropDown.CalculatorMemoryDisplayText;
            }

			set
			{
                this.UltraCalculatorDropDown.CalculatorMemoryDisplayText = value;
			}
		}

		#endregion CalculatorMemoryDisplayText

		#region CalculatorShowCustomButtons

		/// <summary>
		/// Indicates whether or not custom buttons should be displayed in the Calculator's button area. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The displayed buttons can be specified through the CalculatorDropDownStyle and/or CalculatorButtonSet properties. Returns true if a custom calculator button set is specified and this property is true.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorShowCustomButtons")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool CalculatorShowCustomButtons
		{
			get
			{
                return this.UltraCalculatorDropDown.CalculatorShowCustomButtons;
			}

			set
			{
                this.UltraCalculatorDropDown.CalculatorShowCustomButtons = value;
			}
		}

		#endregion CalculatorShowCustomButtons

		#region CalculatorShowMemoryButtons

		/// <summary>
		/// Indicates whether or not memory buttons should be displayed in the Calculator's button area. 
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is permission-based with regards to the display of memory buttons. The displayed buttons can be specified through the <see cref="CalculatorDropDownStyle"/> and/or CalculatorButtonSet properties. If the Calculator does not display memory buttons, this property has no effect.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_CalculatorShowMemoryButtons")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool CalculatorShowMemoryButtons
		{
			get
			{
                // This only permits memory buttons. It has no effect when the chosen button set
                // has none.
                return this.UltraCalculatorDropDown.CalculatorShowMemoryButtons;
			}

			set
			{
                this.UltraCalculatorDropDown.CalculatorShowMemoryButtons = value;
			}
		}

		#endregion CalculatorShowMemoryButtons

		#region DecimalSymbol

		/// <summary>
		/// Indicates the string to use as the decimal symbol.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the <see cref="AutoDetectDecimalSymbol"/> property to true will cause this property to be ignored.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DecimalSymbol")]
		[LocalizedCategory("LC_Appearance")]
		public string DecimalSymbol
		{
			// Has no DefaultValue attribute. Persistence relies on the
			// ShouldSerializeDecimalSymbol and ResetDecimalSymbol pair below, which forward to the
			// drop-down.
			get
			{
				return this.UltraCalculatorDropDown.DecimalSymbol;
			}

			set
			{
                this.UltraCalculatorDropDown.DecimalSymbol = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DecimalSymbol"/> determines if the property is non-default and should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDecimalSymbol()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeDecimalSymbol();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDecimalSymbol()
		{
            this.UltraCalculatorDropDown.ResetDecimalSymbol();
		}

		#endregion DecimalSymbol

		#region DigitGrouping
        /// <summary>
        /// Indicates if digit grouping is on or off. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If this property is set to true, the current digit grouping symbol is displayed at the appropriate position(s) in the integral portion of the editor.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DigitGrouping")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        public bool DigitGrouping
		{
			get
			{
				return this.UltraCalculatorDropDown.DigitGrouping;
			}

			set
			{
				this.UltraCalculatorDropDown.DigitGrouping = value;
			}
		}

		#endregion DigitGrouping

		#region DropDownSize

		/// <summary>
		/// Specifies the size of the drop-down when the user activates it.
		/// </summary>
		/// <remarks>
        /// <para class="body">This property is used to control the size of the drop-down portion of the UltraCalculatorDropDown control when the user activates it by pressing F4 or clcking the drop-down button.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_DropDownSize")]
		[LocalizedCategory("LC_Appearance")]
		public Size DropDownSize
		{
			// Size is a value type, so callers get a copy. Changing Width or Height on the result
			// does nothing until the whole Size is assigned back.
			get
			{
				return this.UltraCalculatorDropDown.DropDownSize;
			}

			set
			{
				this.UltraCalculatorDropDown.DropDownSize = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DropDownSize"/> determines if the property is non-default and should be serialized.
		/// </summary>
		/// <remarks>
        /// <para class="body">VB.Net users should use this method instead of accessing the property directly, as the designer will automatically show/hide properties at design time, but may not handle ShouldSerialize/Reset methods correctly in all cases.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]	
		protected bool ShouldSerializeDropDownSize()
		{
			// Protected, yet the designer still finds this method by name through reflection, so
			// it still controls whether DropDownSize is persisted.
			return this.UltraCalculatorDropDown.ShouldSerializeDropDownSize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownSize()
		{
            this.UltraCalculatorDropDown.ResetDropDownSize();
		}

		#endregion DropDownSize

		#region GroupSize

		/// <summary>
		/// Indicates what the size grouping should be. 
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_GroupSize")]
		[LocalizedCategory("LC_Behavior")]
		public int GroupSize
		{
			// Forwarded without range checks here. Any validation of the group size belongs to the
			// drop-down.
			get
			{
				return this.UltraCalculatorDropDown.GroupSize;
			}

			set
			{
                this.UltraCalculatorDropDown.GroupSize = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="GroupSize"/> determines if the property is non-default and should be serialized.
		/// </summary>
		/// <returns>VB.Net users should use this method instead of accessing the property directly, as the designer will automatically </returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeGroupSize()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeGroupSize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGroupSize()
		{
            this.UltraCalculatorDropDown.ResetGroupSize();
		}

		#endregion GroupSize

		#region GroupSymbol

		/// <summary>
		/// Indicates the string to use as the group symbol.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the <see cref="AutoDetectGroupSymbol"/> property to true will cause this property to be ignored.
        /// </para>
        /// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_P_GroupSymbol")]
        [LocalizedCategory("LC_Behavior")]
        public string GroupSymbol
		{
			// Forwarded. Ignored while AutoDetectGroupSymbol is true.
			get
			{
				return this.UltraCalculatorDropDown.GroupSymbol;
			}

			set
			{
                this.UltraCalculatorDropDown.GroupSymbol = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="GroupSymbol"/> determines if the property is non-default and should be serialized.
		/// </summary>
		/// <returns>VB.Net users should use this method instead of accessing the property directly, as the designer will automatically </returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeGroupSymbol()
		{
			return this.UltraCalculatorDropDown.ShouldSerializeGroupSymbol();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGroupSymbol()
		{
            this.UltraCalculatorDropDown.ResetGroupSymbol();
		}

		#endregion GroupSymbol

        #region UltraCalculatorDropDown

        /// <summary>
        /// Creates the drop-down on first use and wires its events then. Every property, Reset and
        /// ShouldSerialize method and CreateEditor go through here, so whichever runs first creates
        /// the instance. Handlers are attached only when the instance is created, so repeated reads
        /// never subscribe twice.
        /// </summary>
        private UltraCalculatorDropDown UltraCalculatorDropDown
        {
            get 
            {
                // A null field means nothing has touched the calculator yet. After this block the
                // field is never null again, because no code in this class clears it.
                if (this.ultraCalculatorDropDown == null)
                {
                    this.ultraCalculatorDropDown = new UltraCalculatorDropDown();

                    // Each drop-down event is relayed to the column's own event of the same
                    // meaning. The relay raises it with the column as sender, so column listeners
                    // never see the drop-down itself. Removing any of these lines silently stops
                    // that column event from firing.
                    this.ultraCalculatorDropDown.AfterActionButtonPressed += new EventHandler(this.ultraCalculatorDropDown_AfterActionButtonPressed);
                    this.ultraCalculatorDropDown.AfterButtonClicked += new Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButtonEventHandler(this.ultraCalculatorDropDown_AfterButtonClicked);
                    this.ultraCalculatorDropDown.AfterCalculateImmediate += new EventHandler(this.ultraCalculatorDropDown_AfterCalculateImmediate);
                    this.ultraCalculatorDropDown.AfterCalculatePending += new EventHandler(this.ultraCalculatorDropDown_AfterCalculatePending);
                    this.ultraCalculatorDropDown.AfterCalculationComplete += new EventHandler(this.ultraCalculatorDropDown_AfterCalculationComplete);

                    // The Before events pass their argument object straight through. Anything a
                    // column listener changes on it is seen by the drop-down when the handler
                    // returns.
                    this.ultraCalculatorDropDown.BeforeActionButtonPressed += new Infragistics.Win.UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler(this.ultraCalculatorDropDown_BeforeActionButtonPressed);
                    this.ultraCalculatorDropDown.BeforeButtonClicked += new Infragistics.Win.UltraWinEditors.UltraWinCalc.BeforeButtonClickedEventHandler(this.ultraCalculatorDropDown_BeforeButtonClicked);
                    this.ultraCalculatorDropDown.BeforeCalculateImmediate += new Infragistics.Win.UltraWinEditors.UltraWinCalc.BeforeCalculateImmediateEventHandler(this.ultraCalculatorDropDown_BeforeCalculateImmediate);
                    this.ultraCalculatorDropDown.BeforeCalculatePending += new Infragistics.Win.UltraWinEditors.UltraWinCalc.BeforeCalculatePendingEventHandler(this.ultraCalculatorDropDown_BeforeCalculatePending);
                    this.ultraCalculatorDropDown.DefaultCalculationFail += new BeforeDefaultCalculationFailEventHandler(this.ultraCalculatorDropDown_DefaultCalculationFail);
                }

                return this.ultraCalculatorDropDown;
            }

        }

        #endregion UltraCalculatorDropDown

        #endregion Properties

        #region Events

        /// <summary>
        /// Keys for the Events handler list. Lookup is by object identity, so each event needs its
        /// own instance. If two events shared a key, their handlers would be merged and both would
        /// fire together.
        /// </summary>
        private static readonly object EVENT_AFTERACTIONBUTTONPRESSED = new object();
        private static readonly object EVENT_AFTERBUTTONCLICKED = new object();
        private static readonly object EVENT_AFTERCALCULATEIMMEDIATE = new object();
        private static readonly object EVENT_AFTERCALCULATEPENDING = new object();
        private static readonly object EVENT_AFTERCALCULATIONCOMPLETE = new object();
        private static readonly object EVENT_BEFOREACTIONBUTTONPRESSED = new object();
        private static readonly object EVENT_BEFOREBUTTONCLICKED = new object();
        private static readonly object EVENT_BEFORECALCULATEIMMEDIATE = new object();
        /// <summary>
        /// This key is used by the BeforeCalculatePending add and remove accessors and by
        /// OnBeforeCalculatePending. Renaming it in one place only breaks the event.
        /// </summary>
        private static readonly object EVENT_BEFORECALUTEBEPENDING = new object();
        private static readonly object EVENT_DEFAULTCALCULATIONFAIL = new object();

        #region AfterActionButtonPressed

		/// <summary>
        /// Occurs after the user has pressed one of the special buttons on the <see cref="UltraCalculatorDropDown"/>.
		/// </summary>
		/// <remarks>
        /// <para class="body">The event procedure is invoked when the user presses one of the Calculator special buttons, which include Backspace, Clear, etc.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterActionButtonPressed")]
		public event EventHandler AfterActionButtonPressed
		{
			add
			{
				// Handlers are stored in the Events list keyed by the object above, not in a
				// delegate field. A column with no listeners therefore holds no delegate for this
				// event.
				this.Events.AddHandler(EVENT_AFTERACTIONBUTTONPRESSED, value);
			}

			remove
			{
				// Removing a handler that was never added leaves the list unchanged.
				this.Events.RemoveHandler(EVENT_AFTERACTIONBUTTONPRESSED, value);
			}
		}

		#endregion AfterActionButtonPressed

		#region AfterButtonClicked

		/// <summary>
        /// Occurs after the user clicks a <see cref="CalculatorButton"/>.
		/// </summary>
		/// <remarks>
        /// <para class="body">This event is invoked any time the user presses a button on the Calculator. Its benefit is that it returns a copy of the button that was pressed, allowing for modification to it. In addition to this, the event returns the key that was used to press the button, if any.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterButtonClicked")]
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

		#endregion AfterButtonClicked

		#region AfterCalculateImmediate

		/// <summary>
        /// Occurs after the <see cref="UltraCalculatorDropDown"/> has finished processing an immediate calculation.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculateImmediate")]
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

		#endregion AfterCalculateImmediate

		#region AfterCalculatePending

		/// <summary>
        /// Occurs after the <see cref="UltraCalculatorDropDown"/> has finished processing a pending calculation.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculatePending")]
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

		#endregion AfterCalculatePending

		#region AfterCalculationComplete

		/// <summary>
		/// Occurs after the Calculator control has completed all calculate with the exception of the pending class.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_AfterCalculationComplete")]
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

		#endregion AfterCalculationComplete

		#region BeforeActionButtonPressed

		/// <summary>
        /// Occurs before <see cref="UltraCalculatorDropDown"/> processes the mouse-click or key-press that corresponds to an action button.
		/// </summary>
		/// <remarks>
		/// <para class="body">This event allows one to examine and modify the CalculatorButton that generated the event, provided the ButtonType property refers to an action button. In addition to this, the event returns the key that generated the event, if any.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeActionButtonPressed")]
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

		#endregion BeforeActionButtonPressed

		#region BeforeButtonClicked

		/// <summary>
        /// Occurs before the <see cref="UltraCalculatorDropDown"/> processes a mouse-click or key-press that corresponds to a button.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeButtonClicked")]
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

		#endregion BeforeButtonClicked

		#region BeforeCalculateImmediate

		/// <summary>
        /// Occurs before the <see cref="UltraCalculatorDropDown"/> performs an immediate calculation.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeCalculateImmediate")]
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

		#endregion BeforeCalculateImmediate

		#region BeforeCalculatePending

		/// <summary>
        /// Occurs before the <see cref="UltraCalculatorDropDown"/> performs a pending calculation.
		/// </summary>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_BeforeCalculatePending")]
		public event BeforeCalculatePendingEventHandler BeforeCalculatePending
		{
			add
			{
				this.Events.AddHandler(EVENT_BEFORECALUTEBEPENDING, value);
			}

			remove
			{
				this.Events.RemoveHandler(EVENT_BEFORECALUTEBEPENDING, value);
			}
		}

		#endregion BeforeCalculatePending
        
		#region DefaultCalcuationFail

		/// <summary>
        /// Occurs when the <see cref="UltraCalculatorDropDown"/> fails to process a pending calculation.
		/// </summary>
		/// <remarks>
        /// <para class="body">While the UltraCalculatorDropDown provides a built-in infix calculation "parser", this event can be used to handle calculations internally. The Control generates the event any time a <see cref="CalculatorButton"/> processesor a pending calculation and lists <b>HandleByDefault</b> as <b>False</b>.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalculatorEditorColumn_E_DefaultCalcuationFail")]
		public event BeforeDefaultCalculationFailEventHandler DefaultCalcuationFail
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
		#endregion DefaultCalcuationFail

        #region UltraCalculatorDropDown Event Handlers

        /// <summary>
        /// Relays to the virtual On method, so derived columns can intercept before column
        /// listeners run.
        /// </summary>
        private void ultraCalculatorDropDown_AfterActionButtonPressed(object sender, EventArgs e)
        {
            this.OnAfterActionButtonPressed(e);
        }

        private void ultraCalculatorDropDown_AfterButtonClicked(object sender, Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButtonEventArgs e)
        {
            this.OnAfterButtonClicked(e);
        }

        private void ultraCalculatorDropDown_AfterCalculateImmediate(object sender, EventArgs e)
        {
            this.OnAfterCalculateImmediate(e);
        }

        private void ultraCalculatorDropDown_AfterCalculatePending(object sender, EventArgs e)
        {
            this.OnAfterCalculatePending(e);
        }

        private void ultraCalculatorDropDown_AfterCalculationComplete(object sender, EventArgs e)
        {
            this.OnAfterCalculationComplete(e);
        }


        /// <summary>
        /// The same argument instance goes on to column listeners, so changes they make flow back
        /// to the drop-down.
        /// </summary>
        private void ultraCalculatorDropDown_BeforeActionButtonPressed(object sender, Infragistics.Win.UltraWinEditors.UltraWinCalc.OnCalculateImmediateEventArgs e)
        {
            this.OnBeforeActionButtonPressed(e);
        }

        private void ultraCalculatorDropDown_BeforeButtonClicked(object sender, Infragistics.Win.UltraWinEditors.UltraWinCalc.OnBeforeButtonClickedEventArgs e)
        {
            this.OnBeforeButtonClicked(e);
        }

        private void ultraCalculatorDropDown_BeforeCalculateImmediate(object sender, Infragistics.Win.UltraWinEditors.UltraWinCalc.OnCalculateImmediateEventArgs e)
        {
            this.OnBeforeCalculateImmediate(e);
        }

        private void ultraCalculatorDropDown_BeforeCalculatePending(object sender, Infragistics.Win.UltraWinEditors.UltraWinCalc.OnCalculatePendingEventArgs e)
        {
            this.OnBeforeCalculatePending(e);
        }

        private void ultraCalculatorDropDown_DefaultCalculationFail(object sender, Infragistics.Win.UltraWinEditors.UltraWinCalc.OnDefaultCalculationFailEventArgs e)
        {
            this.OnDefaultCalculationFail(e);
        }

        #endregion UltraCalculatorDropDown Event Handlers

        #region OnEvent Methods

        /// <summary>
        /// Invokes the <see cref="AfterActionButtonPressed"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
		protected virtual void OnAfterActionButtonPressed(EventArgs e)
		{
            // The list returns null when no listener is attached, so the null check keeps an
            // unobserved event from throwing. The cast must match the delegate type used in the
            // add accessor of the same key.
            EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERACTIONBUTTONPRESSED];
			if (eventHandler != null)
				eventHandler(this, e);
		}

        /// <summary>
        /// Invokes the <see cref="AfterButtonClicked"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
		protected virtual void OnAfterButtonClicked(CalculatorButtonEventArgs e)
		{
			// Cast type matches the AfterButtonClicked add accessor. A handler stored under this
			// key with another delegate type would make this cast throw.
			CalculatorButtonEventHandler eventHandler = (CalculatorButtonEventHandler)this.Events[EVENT_AFTERBUTTONCLICKED];
			if (eventHandler != null)
				eventHandler(this, e);
		}

        /// <summary>
        /// Invokes the <see cref="AfterCalculateImmediate"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
		protected virtual void OnAfterCalculateImmediate(EventArgs e)
		{
            EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERCALCULATEIMMEDIATE];
			if (eventHandler != null)
				eventHandler(this, e);
		}

        /// <summary>
        /// Invokes the <see cref="AfterCalculatePending"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
		protected virtual void OnAfterCalculatePending(EventArgs e)
		{
            EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERCALCULATEPENDING];
			if (eventHandler != null)
				eventHandler(this, e);
		}

        /// <summary>
        /// Invokes the <see cref="AfterCalculationComplete"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnAfterCalculationComplete(EventArgs e)
        {
            EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERCALCULATIONCOMPLETE];
            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// Invokes the <see cref="BeforeActionButtonPressed"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnBeforeActionButtonPressed(OnCalculateImmediateEventArgs e)
		{
			// Reads the key used by the BeforeActionButtonPressed accessors, and the delegate type
			// matches the one declared on that event.
			BeforeCalculateImmediateEventHandler eventHandler = (BeforeCalculateImmediateEventHandler)this.Events[EVENT_BEFOREACTIONBUTTONPRESSED];
			if (eventHandler != null)
				eventHandler(this, e);
		}

        /// <summary>
        /// Invokes the <see cref="BeforeButtonClicked"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
		protected virtual void OnBeforeButtonClicked(OnBeforeButtonClickedEventArgs e)
		{
			BeforeButtonClickedEventHandler eventHandler = (BeforeButtonClickedEventHandler)this.Events[EVENT_BEFOREBUTTONCLICKED];
			if (eventHandler != null)
				eventHandler(this, e);
		}

        /// <summary>
        /// Invokes the <see cref="BeforeCalculateImmediate"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnBeforeCalculateImmediate(OnCalculateImmediateEventArgs e)
		{
			BeforeCalculateImmediateEventHandler eventHandler = (BeforeCalculateImmediateEventHandler)this.Events[EVENT_BEFORECALCULATEIMMEDIATE];
			if (eventHandler != null)
				eventHandler(this, e);
		}

        /// <summary>
        /// Invokes the <see cref="BeforeCalculatePending"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnBeforeCalculatePending(OnCalculatePendingEventArgs e)
		{
			// Uses the same key as the BeforeCalculatePending accessors, so both must change
			// together.
			BeforeCalculatePendingEventHandler eventHandler = (BeforeCalculatePendingEventHandler)this.Events[EVENT_BEFORECALUTEBEPENDING];
			if (eventHandler != null)
				eventHandler(this, e);
		}

        /// <summary>
        /// Invokes the <see cref="DefaultCalcuationFail"/> event
        /// </summary>
        /// <param name="e">Event arguments</param>
		protected virtual void OnDefaultCalculationFail(OnDefaultCalculationFailEventArgs e)
		{
			// Raised from the drop-down's DefaultCalculationFail event, which column listeners
			// subscribe to through DefaultCalcuationFail.
			BeforeDefaultCalculationFailEventHandler eventHandler = (BeforeDefaultCalculationFailEventHandler)this.Events[EVENT_DEFAULTCALCULATIONFAIL];
			if (eventHandler != null)
				eventHandler(this, e);
		}

		#endregion OnEvent Methods

		#endregion Events		
    
		#region ColumnOwner

        /// <summary>
        /// Class derived from <see cref="UltraColumnBase.ColumnOwner"/> that is used to relay the notifications of changes to base components of the owned object
        /// </summary>
        protected class ColumnOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
        {

            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="ColumnOwner"/> class.
            /// </summary>
            /// <param name="column">Instance of <see cref="UltraCalculatorEditorColumn"/> to associate with the <see cref="ColumnOwner"/></param>
            public ColumnOwner(UltraCalculatorEditorColumn column)
                : base(column)
            {
            }
            
            #endregion Constructor

            #region Properties

            private UltraCalculatorEditorColumn UltraCalculatorEditorColumn
            {
                // Returns null if the owned column is not an UltraCalculatorEditorColumn.
                get { return this.Column as UltraCalculatorEditorColumn; }
            }
            
            #endregion Properties
        }

		#endregion ColumnOwner

    }
}
