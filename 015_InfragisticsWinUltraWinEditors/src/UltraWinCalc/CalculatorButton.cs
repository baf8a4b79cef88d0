using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using AppStyling = Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	#region CalculatorButton Class
	/// <summary>
	/// Class that represents a calculator button.
	/// </summary>
	[

	System.ComponentModel.TypeConverter(typeof(CalculatorButton.CalculatorButtonTypeConverter))
	]
	public class CalculatorButton : KeyedSubObjectBase
	
	{
		#region Type Converter
		/// <summary>
		/// Converts an object into a CalculatorButton object.
		/// </summary>
		public sealed class CalculatorButtonTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Overridden. Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">The formatter context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to. </param>
			/// <returns>true if this converter can perform the conversion. </returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				// Advertising InstanceDescriptor is what lets the designer emit constructor code
				// for this button instead of only expanding its properties.
				if (destinationType==typeof(InstanceDescriptor))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Overridden. Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">The formatter context.</param>
			/// <param name="culture">The culture info.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">The type to convert to.</param>
			/// <returns>An Object that represents the converted value.</returns>
			/// <exception cref="System.ArgumentNullException">The conversion cannot be performed.</exception>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
			{
				if (destinationType==null)
					throw new System.ArgumentNullException(Infragistics.Shared.SR.GetString("LE_V2_Exception_0"));

				// The button is emitted as new CalculatorButton(Index). The instance descriptor is
				// marked incomplete (false), so the designer still writes the properties that
				// differ from the table defaults.
				if (destinationType == typeof(InstanceDescriptor) && value is CalculatorButton)
				{
					CalculatorButton calcButton = (CalculatorButton)value;
					// The designer recreates the button through the public constructor that takes
					// only an int, so the index must be one the items table can read for that call
					// to succeed.
					ConstructorInfo constructorInfo = typeof(CalculatorButton).GetConstructor( new Type[] {typeof(int)});
					// If the int constructor cannot be found, this falls back to the base
					// conversion and no constructor code is produced.
					if (constructorInfo != null)
						return new InstanceDescriptor(constructorInfo, new object[] { calcButton.Index }, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion Type Converter

		#region Private Vars

		/// <summary>
		/// Stored as int rather than Keys so that KeyCodeValue can expose the raw value for
		/// generated code, while KeyCode, which is hidden from serialization, is the typed view of
		/// the same field.
		/// </summary>
		private int keyCode;
		private int keyCodeAlternate;

		// Positions of the buttons in the calculator's edit row, laid out right to left: Clear,
		// Clear Entry and Backspace.
		internal const int EditCopy = UltraCalculator.BasicClearButton;
		internal const int EditPaste = UltraCalculator.BasicClearEntryButton;
		internal const int EditDeleteLastCharacter = UltraCalculator.BasicBackspaceButton;
		private CalculatorButtonType type;
		private AppearanceHolder appearanceHolder;
        private AppearanceHolder hotTrackingAppearanceHolder;
		private AccessibleObject	accessibleObject;
		private string accessibleDescription;
		private string accessibleName;
		private bool visible = true;
		private int index = -1;
		private string text = "";
		
		#endregion Private Vars

		#region Constructors
		/// <summary>
		/// Constructor for the <see cref="Infragistics.Win.UltraWinEditors.UltraWinCalc.CalculatorButton"/> class.
		/// </summary>
		/// <param name="Index">Internal button index.</param>
		public CalculatorButton(int Index) : this(true, items[Index].Text, Index, items[Index].Type, items[Index].KeyCode, items[Index].SecondaryKeyCode) {}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Visible">Visible.</param>
		/// <param name="Text">Text.</param>
		/// <param name="Index">Internal index.</param>
		/// <param name="type">The type of button</param>
		/// <param name="keyCode">Primary key code.</param>
		/// <param name="keyCodeAlternate">Secondary key code.</param>
		internal CalculatorButton(bool Visible, string Text, int Index, CalculatorButtonType type, Keys keyCode, Keys keyCodeAlternate)
		{
			this.type = type;
			visible = Visible;
			text = Text;
			index = Index;
			this.keyCode = (int)keyCode;
			this.keyCodeAlternate = (int)keyCodeAlternate;
		}

		internal CalculatorButton(string buttonKey, CalculatorButtonType type) 
		{
			this.Key = buttonKey;
			this.type = type;
		}
		#endregion Constructors

		#region Properties
	
		#region Public Properties

		#region Custom Property

		#region Type

		/// <summary>
		/// Tells type of this button
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CalculatorButtonType Type
		{
			get 
			{ 			
				return this.type;
			}
			set
			{
                this.type = value;
			}
		}

		#endregion Type
		#region Text

		/// <summary>
		/// Gets/sets text of button
		/// </summary>
		[LocalizedDescription("LD_CalculatorButton_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable (true)]
		public string Text
		{
			get 
			{ 			
				return this.text;
			}
			set
			{
				this.text = value;
				NotifyPropChange( PropertyID.Text );
			}
		}

		#endregion Text

		#region KeyCodeValue
		/// <summary>
		/// Gets or sets the key code value
		/// </summary>
		/// <remarks>This is used for code generation, it should not be used at runtime</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable( false )]
		public int KeyCodeValue
		{
			// The setter raises no change notification, unlike Text and Visible.
			get { return this.keyCode; }
			set { this.keyCode = value; }
		}

		#endregion KeyCodeValue

		#region KeyCode

		/// <summary>
		/// gets/sets button's primary key code
		/// </summary>
		[Editor(typeof(KeyCodeUIEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KeyCodeTypeConverter))]
		[LocalizedDescription("LD_CalculatorButton_P_KeyCode")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Keys KeyCode
		{
			get 
			{ 			
				return (Keys)this.keyCode;
			}
			set
			{
				// Assigning here raises no property-change notification. Only ResetKeyCode
				// notifies.
				this.keyCode = (int)value;
			}
		}

		/// <summary>
		/// Indicates whether the property has changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeKeyCode()
		{
			// The default is looked up by index, so this throws when index is still -1, as it is
			// for buttons built with the key-and-type constructor.
			return this.keyCode != (int)items[ this.index ].KeyCode;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetKeyCode()
		{
			if ( this.ShouldSerializeKeyCode() )
			{
				// This restores the table's primary key for this index and notifies, but only when
				// the value actually differed.
				this.keyCode = (int)items[ this.index ].KeyCode;
				this.NotifyPropChange( PropertyID.KeyCode );
			}
		}

		#endregion KeyCode

		#region KeyCodeAlternateValue

		/// <summary>
		/// Gets or sets the key code alternate value
		/// </summary>
		/// <remarks>This is used for code generation, it should not be used at runtime</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable( false )]
		public int KeyCodeAlternateValue
		{
			get { return this.keyCodeAlternate; }
			set { this.keyCodeAlternate = value; }
		}

		#endregion KeyCodeAlternateValue

		#region KeyCodeAlternate

		/// <summary>
		/// Gets/sets button's secondary key code
		/// </summary>
		[Editor(typeof(KeyCodeUIEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(KeyCodeTypeConverter))]
		[LocalizedDescription("LD_CalculatorButton_P_KeyCodeAlternate")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Keys KeyCodeAlternate
		{
			get 
			{ 			
				return (Keys)this.keyCodeAlternate;
			}
			set
			{
				this.keyCodeAlternate = (int)value;
			}
		}

		/// <summary>
		/// Indicates whether the property has changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeKeyCodeAlternate()
		{
			// As with KeyCode, this throws for a button whose index is still -1.
			return this.keyCodeAlternate != (int)items[ this.index ].SecondaryKeyCode;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetKeyCodeAlternate()
		{
			if ( this.ShouldSerializeKeyCodeAlternate() )
			{
				this.keyCodeAlternate = (int)items[ this.index ].SecondaryKeyCode;
				this.NotifyPropChange( PropertyID.KeyCodeAlternate );
			}
		}

		#endregion KeyCodeAlternate

		#region Index

		/// <summary>
		/// Gets\Sets index used by designer and server.
		/// </summary>
		internal int Index
		{
			get
			{ 
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}

		#endregion Index

		#region Visible

		/// <summary>
		/// Set to False to hide button.  Default is True.
		/// </summary>
		[LocalizedDescription("LD_CalculatorButton_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Visible
		{
			get
			{return this.visible;}
			set
			{
                this.visible = value;
                this.NotifyPropChange(PropertyID.Visible);
			}
		}

		#endregion Visible

		#endregion Custom Property

		#region Pass-Through Properties

		#region Appearance
		/// <summary>
		/// Returns or sets the appearance object for the button.
        /// <p class="body">
        /// The Infragistics calculator control contains a number of ‘buttons’ that can be independently formatted using the Appearance Methodology. You may set appearances at various levels; the UltraCalculator, Panel, or calculator button. Appearance settings made at the UltraCalculator level apply to all buttons on the calculator, Appearance settings made at the Panel level apply to all the buttons on the panel, and Appearance settings made at the button override any settings at the UltraCalculator or Panel level. You may can also set an appearance to handle hot tracking (formatting a button ‘on the fly’ by moving your mouse over it) for a button, a panel (at the panel level) or for all buttons on the calculator (at the UltraCalculator level).
        /// </p>      
		/// </summary>
		[LocalizedDescription("LD_CalculatorButton_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					// The holder is created on first read, so simply reading Appearance allocates
					// a holder and hooks its change event. Use HasAppearance to test for settings
					// without allocating.
					this.appearanceHolder = new AppearanceHolder( );
					// Sub-object changes are routed through OnSubObjectPropChanged, which
					// re-raises them as PropertyID.Unknown.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
		
			set
			{
				// Assigning runs when there is no holder yet, when the holder is empty, or when
				// the value is a different object. Setting the same appearance again therefore
				// raises no notification.
				if ( null == this.appearanceHolder || 
                     !this.appearanceHolder.HasAppearance || 
                     value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyID.Appearance );
				}
			}
		}

		#endregion Appearance

        #region HotTrackingAppearance

        /// <summary>
        /// Returns or sets the appearance object for the hot tracking.
        /// </summary>
        [LocalizedDescription("LD_CalculatorButton_P_HotTrackingAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HotTrackingAppearance
        {
            get
            {
                // The holder is created lazily, as for Appearance, so reading the property
                // allocates it.
                if (null == this.hotTrackingAppearanceHolder)
                {
                    this.hotTrackingAppearanceHolder = new AppearanceHolder();
                    this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.hotTrackingAppearanceHolder.Appearance;
            }

            set
            {
                if ( null == this.hotTrackingAppearanceHolder ||
                     !this.hotTrackingAppearanceHolder.HasAppearance ||
                     value != this.hotTrackingAppearanceHolder.Appearance )
                {
                    if ( null == this.hotTrackingAppearanceHolder )
                    {
                        this.hotTrackingAppearanceHolder = new AppearanceHolder();
                        this.hotTrackingAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    this.hotTrackingAppearanceHolder.Appearance = value;

                    // Hot-tracking changes are reported with the same PropertyID.Appearance as the
                    // normal appearance, so listeners cannot tell the two apart by id.
                    this.NotifyPropChange(PropertyID.Appearance);
                }
            }
        }

        #endregion HotTrackingAppearance

		#region AccessibilityObject
		/// <summary>
		/// Gets the instance of the accessibility object for the control
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public AccessibleObject AccessibilityObject
		{
			get 
			{
				if ( this.accessibleObject == null )
				{
					// The accessible object is created once and cached for the lifetime of the
					// button.
					this.accessibleObject = this.CreateAccessibilityInstance();
				}

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Provides access to the accessible description for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is used by accessibility applications to identify the calculator button.
		/// It should be a string that identifies the calculator button.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Accessibility")]
		[LocalizedDescription("LD_CalculatorButton_P_AccessibleDescription")]
		[DefaultValue( null )]
		[Localizable(true)]
		public string AccessibleDescription
		{
			get { return this.accessibleDescription; }
			set { this.accessibleDescription = value; }
		}

		/// <summary>
		/// Provides access to the accessible name for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is used by accessibility applications to identify the calculator button.
		/// It should be a string that identifies the calculator button.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Accessibility")]
		[LocalizedDescription("LD_CalculatorButton_P_AccessibleName")]
		[DefaultValue( null )]
		[Localizable(true)]
		public string AccessibleName
		{
			get { return this.accessibleName; }
			set { this.accessibleName = value; }
		}
		#endregion AccessibilityObject

		#region ButtonShouldSerialize
		/// <summary>
		/// Indicates whether the calculator button has any cached values to be serialized with the form
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		internal bool ButtonShouldSerialize
		{
			get
			{
                // This aggregates every per-property check. Several of them index the items table,
                // so the button must have a valid Index before this is read. AccessibleName is not
                // part of this check.
                return this.ShouldSerializeAppearance() || this.ShouldSerializeHotTrackingAppearance() || this.ShouldSerializeTag() || this.ShouldSerializeType() || this.ShouldSerializeText() || this.ShouldSerializeVisible() || this.ShouldSerializeKeyCode() || this.accessibleDescription != null || this.ShouldSerializeKeyCodeAlternate();
			}
		}
		#endregion ButtonShouldSerialize

		#endregion Pass-Through Properties

		#endregion Public Properties

		#region Non-PublicProperties

		#region Reset Methods

		/// <summary>
		/// Resets the appearance
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance() 
		{
			// HasAppearance guarantees the holder exists, so Reset is never called on null and no
			// notification is raised when nothing was set.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyID.Appearance );
			}
		}

        /// <summary>
        /// Resets the hot tracking appearance
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackingAppearance()
        {
            if ( this.HasHotTrackingAppearance )
            {
                this.hotTrackingAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyID.Appearance);
            }
        }

		/// <summary>
		/// Resets the visible
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible() 
		{
			// Visible defaults to true for every button and is not taken from the table.
			if ( this.visible != true )
			{
				this.visible = true;
				this.NotifyPropChange( PropertyID.Visible );
			}
		}
		
		/// <summary>
		/// Resets the text
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText() 
		{
			if ( this.ShouldSerializeText() )
			{
				this.text = items[ this.index ].Text;
				this.NotifyPropChange( PropertyID.Text );
			}
		}

		/// <summary>
		/// Resets the key
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void ResetKey() 
		{
			// ShouldSerializeKey always returns true, so Key is always reset to the table text for
			// this index.
			if ( this.ShouldSerializeKey() )
			{
				this.Key = items[ this.index ].Text;
			}
		}

        /// <summary>
        /// Resets the type
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetType()
        {
            if (this.ShouldSerializeType())
            {
                // No notification is raised when the type is reset.
                this.type = items[this.index].Type;
            }
        }

		#endregion Reset Methods

		#region HasX methods

		/// <summary>
		/// Determines whether this instance has appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasAppearance
		{
			get 
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

        /// <summary>
        /// Determines whether this instance has HotTracking appearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasHotTrackingAppearance
        {
            get
            {
                return null != this.hotTrackingAppearanceHolder && this.hotTrackingAppearanceHolder.HasAppearance;
            }
        }

		#endregion HasX methods

		#region ShouldSerialize Methods

		/// <summary>
		/// Determines whether the 'Key' property should be persisted.
		/// </summary>
		/// <returns>true if Key Should Be Serialized(persisted); otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override bool ShouldSerializeKey()
		{
			// The key is always persisted, whatever its value.
			return true;
		}		
		
		/// <summary>
		/// Determines whether the 'Appearance' property should be persisted.
		/// </summary>
		/// <returns>true if Appearance Should Be Serialized(persisted); otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize() ;
		}
		
        /// <summary>
		/// Determines whether the 'HotTrackingAppearance' property should be persisted.
		/// </summary>
		/// <returns>true if HotTrackingAppearance Should Be Serialized(persisted); otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeHotTrackingAppearance()
		{
			return this.HasHotTrackingAppearance && this.hotTrackingAppearanceHolder.ShouldSerialize() ;
		}
		
		/// <summary>
		/// Determines whether the 'Visible' property should be persisted.
		/// </summary>
		/// <returns>true if Visible Should Be Serialized(persisted); otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeVisible()
		{
			// Only a hidden button is persisted, because visible is the default.
			return this.visible != true;
		}

		/// <summary>
		/// Determines whether the 'Text' property should be persisted.
		/// </summary>
		/// <returns>true if Text Should Be Serialized(persisted); otherwise false.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeText()
		{
			// Compares with the table text for this index, so a button built with the key-and-type
			// constructor (index -1) cannot be checked until Index is assigned.
			return this.text != items[ this.index ].Text;
		}

        /// <summary>
        /// Determines whether the 'Type' property should be persisted.
        /// </summary>
        /// <returns>true if Type Should Be Serialized(persisted); otherwise false.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeType()
        {
            return this.type != items[this.index].Type;
        }
		
		#endregion ShouldSerialize Methods

		#region Resolve

		/// <summary>
		/// Resolution order: the style before the control (when the resolution info asks for it),
		/// then this button's own appearance, then the calculator-level button appearance, then the
		/// style after, then the calculator defaults. A property filled at an earlier step is not
		/// overwritten later.
		/// </summary>
		internal void ResolveAppearance(CalculatorButtonUIElement element, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
            AppStyling.ResolutionOrderInfo resolutionInfo = StyleUtils.GetResolutionOrder(element != null
                ? element.UltraCalculator
                : null);

            AppStyling.UIRole role = element != null ? element.UIRole : null;

            if (resolutionInfo.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.Normal);
           
			if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance && resolutionInfo.UseControlInfo)
			{
				this.appearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);
                
                // MergeData clears the flags it fills. Once nothing is left to resolve, the later
                // layers and the hard-coded defaults are skipped.
                if (requestedProps == 0)
                    return;
			}

            // Both this branch and the defaults call below go through element, so they assume a
            // non-null element even though the lines above allow null.
            if (resolutionInfo.UseControlInfo)
                element.UltraCalculator.ResolveButtonAppearance(ref appData, ref requestedProps, false);

            if (resolutionInfo.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.Normal);

            element.UltraCalculator.ResolveButtonAppearanceDefaults(ref appData, ref requestedProps);

			// The last fallback for the text color is the per-index table color, for example
			// Color.Red for "MC" at index 0 or Color.Blue for "7" at index 4. It is applied only
			// when no earlier layer set ForeColor.
			if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps )  &&
				 !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = items[ this.Index ].ForeColor;
				// The flag is known to be set, so the XOR clears it and marks ForeColor as
				// resolved.
				requestedProps ^= AppearancePropFlags.ForeColor;
			}

			// Default text alignment should be center center and not left top.
			// 
			if ( ( 0 != ( AppearancePropFlags.TextHAlign & requestedProps ) ) &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Center;
				requestedProps ^= AppearancePropFlags.TextHAlign;
			}

			// Default text alignment should be center center and not left top.
			// 
			if ( ( 0 != ( AppearancePropFlags.TextVAlign & requestedProps ) ) && 
				!appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.TextVAlign;
			}
		}

        /// <summary>
        /// The same layering as ResolveAppearance, but with the MouseOver role state and the
        /// calculator hot-tracking appearance. There are no hard-coded defaults at the end, so
        /// anything left unresolved is left to the caller.
        /// </summary>
        internal void ResolveHotTrackingAppearance(CalculatorButtonUIElement element, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            AppStyling.ResolutionOrderInfo resolutionInfo = StyleUtils.GetResolutionOrder(element != null
                ? element.UltraCalculator
                : null);

            AppStyling.UIRole role = element != null ? element.UIRole : null;

            if (resolutionInfo.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.MouseOver);

            if (this.HasHotTrackingAppearance && resolutionInfo.UseControlInfo)
            {
                this.hotTrackingAppearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);

                if (requestedProps == 0)
                    return;
            }

            // This is reached even when element is null, unlike the role checks above.
            element.UltraCalculator.ResolveHotTrackingAppearance(ref appData, ref requestedProps);

            if (resolutionInfo.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.MouseOver);

        }

		#endregion Resolve
		
		#region ButtonInitializationInfo
		/// <summary>
		/// Struct used to associate a default primary key code with a keypad button type.
		/// </summary>
		internal struct CalculatorButtonInitializationInfo
		{
			private Keys keyCode;
			private Keys secondaryKeyCode;
			private string text;
			private CalculatorButtonType type;
			private Color defaultForeColor;
			
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="KeyCode">PrimaryKeyCode to use.</param>
			/// <param name="SecondaryKeyCode">Secondary key code.</param>
			/// <param name="Text">Text.</param>
			/// <param name="Type">CalculatorButtonType.</param>
			/// <param name="DefaultForeColor">Default foreground color</param>
			public CalculatorButtonInitializationInfo(
				Keys KeyCode,
				Keys SecondaryKeyCode,
				string Text,
				CalculatorButtonType Type,
				Color DefaultForeColor)
			{
				this.keyCode = KeyCode;
				this.text = Text;
				this.type = Type;
				this.defaultForeColor = DefaultForeColor;
				this.secondaryKeyCode = SecondaryKeyCode;
			}

			/// <summary>
			/// gets primary key code
			/// </summary>
			public Keys KeyCode
			{
				get{return this.keyCode;}
			}

			/// <summary>
			/// gets secondary key code
			/// </summary>
			public Keys SecondaryKeyCode
			{
				get{ return this.secondaryKeyCode;}
			}

			/// <summary>
			///  gt's the Text
			/// </summary>
			public string Text
			{
				get{return this.text;}
			}
			/// <summary>
			///  gt's the CalculatorButtonType
			/// </summary>
			public CalculatorButtonType Type
			{
				get{return this.type;}
			}
			/// <summary>
			///  gt's the DefaultForeColor
			/// </summary>
			public Color ForeColor
			{
				get{return this.defaultForeColor;}
			}
		}

		#endregion ButtonInitializationInfo	

		#region items
		/// <summary>
		/// The position of each entry is the button index. The public constructor, the
		/// ShouldSerialize methods and the Reset methods all read items[index], so reordering,
		/// inserting or removing entries changes the defaults of every persisted button after that
		/// point.
		/// </summary>
		private static CalculatorButtonInitializationInfo[] items = new CalculatorButtonInitializationInfo[]{

			//MC: primary key = ctrl+l, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.L	| Keys.Control | Keys.L, 
				Keys.None, 
				"MC", 
				CalculatorButtonType.ActionButton,
				Color.Red),

			//MR: primary key = ctrl+r, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.R	| Keys.Control | Keys.R, 
				Keys.None, 
				"MR", 
				CalculatorButtonType.ActionButton,
				Color.Red),

			//MS: primary key = ctrl+m, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.M	| Keys.Control | Keys.M, 
				Keys.None, 
				"MS", 
				CalculatorButtonType.ActionButton,
				Color.Red),

			//M+: primary key = ctrl+p, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.P	| Keys.Control | Keys.P, 
				Keys.None, 
				"M+", 
				CalculatorButtonType.ActionButton,
				Color.Red),

			//7: primary key = 7, alternate key = Num Pad7
			new CalculatorButtonInitializationInfo(
				Keys.D7, 
				Keys.NumPad7, 
				"7", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//4: primary key = 4, alternate key = Num Pad4
			new CalculatorButtonInitializationInfo(
				Keys.D4, 
				Keys.NumPad4, 
				"4", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//1: primary key = 1, alternate key = Num Pad1
			new CalculatorButtonInitializationInfo(
				Keys.D1, 
				Keys.NumPad1, 
				"1", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//0: primary key = 0, alternate key = Num Pad0
			new CalculatorButtonInitializationInfo(
				Keys.D0, 
				Keys.NumPad0, 
				"0", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//8: primary key = 8, alternate key = Num Pad8
			new CalculatorButtonInitializationInfo(
				Keys.D8, 
				Keys.NumPad8, 
				"8", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//5: primary key = 5, alternate key = Num Pad5
			new CalculatorButtonInitializationInfo(
				Keys.D5, 
				Keys.NumPad5, 
				"5", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//2: primary key = 2, alternate key = Num Pad2
			new CalculatorButtonInitializationInfo(
				Keys.D2, 
				Keys.NumPad2, 
				"2", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//+/-: primary key = f9, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F9, 
				Keys.None, 
				"+/-", 
				CalculatorButtonType.OperatorImmediateAction,
				Color.Blue),

			//9: primary key = 9, alternate key = Num Pad9
			new CalculatorButtonInitializationInfo(
				Keys.D9, 
				Keys.NumPad9, 
				"9", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//6: primary key = 6, alternate key = Num Pad6
			new CalculatorButtonInitializationInfo(
				Keys.D6, 
				Keys.NumPad6, 
				"6", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//3: primary key = 3, alternate key = Num Pad3
			new CalculatorButtonInitializationInfo(
				Keys.D3, 
				Keys.NumPad3, 
				"3", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//.: primary key = period, alternate key = period
			new CalculatorButtonInitializationInfo(
				Keys.Decimal, 
				Keys.OemPeriod, 
				".", 
				CalculatorButtonType.Numeric,
				Color.Blue),

			//division: primary key = '?', alternate key =Divide
			new CalculatorButtonInitializationInfo(
				Keys.OemQuestion, 
				Keys.Divide, 
				"/", 
				CalculatorButtonType.Operator,
				Color.Red),

			//multiplication: primary key = shift+*, alternate key = Multiply
			new CalculatorButtonInitializationInfo(
				Keys.D8 | Keys.Shift, 
				Keys.Multiply,
				"*", 
				CalculatorButtonType.Operator,
				Color.Red),

			//subtraction: primary key = -, alternate key = Subtract
			new CalculatorButtonInitializationInfo(
				Keys.OemMinus, 
				Keys.Subtract, 
				"-", 
				CalculatorButtonType.Operator,
				Color.Red),

			//addition: primary key = shift+=, alternate key = Add
			new CalculatorButtonInitializationInfo(
				Keys.Oemplus | Keys.Shift, 
				Keys.Add, 
				"+", 
				CalculatorButtonType.Operator,
				Color.Red),

			//square root: primary key = shift+2, alternate key= n/a
			new CalculatorButtonInitializationInfo(
				Keys.D2 | Keys.Shift, 
				Keys.None, 
				"sqrt", 
				CalculatorButtonType.OperatorImmediateAction,
				Color.Blue),
		
			//percentage: primary key = %, alternate = n/a
			new CalculatorButtonInitializationInfo(
				Keys.D5 | Keys.Shift, 
				Keys.None, 
				"%", 
				CalculatorButtonType.OperatorImmediateAction,
				Color.Blue),

			//reciprocal: primary key is r, alternate = n/a
			new CalculatorButtonInitializationInfo(
				Keys.R, 
				Keys.None, 
				"1/x", 
				CalculatorButtonType.OperatorImmediateAction,
				Color.Blue),

			//=: primary key is return, alternate key = equals
			new CalculatorButtonInitializationInfo(
				Keys.Return, 
				Keys.Oemplus,
				"=", 
				CalculatorButtonType.OperatorPerformPendingCalculations,
				Color.Red),

			//C1: primary key is f1 = shift,  alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F1 | Keys.Shift, 
				Keys.None, 
				"C1", 
				CalculatorButtonType.ActionButton,
				Color.Blue),

			//C2: primary key is f2 = shift,  alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F2 | Keys.Shift, 
				Keys.None, 
				"C2", 
				CalculatorButtonType.ActionButton,
				Color.Blue),

			//C3: primary key = f15,  alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F15, 
				Keys.None, 
				"C3", 
				CalculatorButtonType.ActionButton,
				Color.Blue),

			//C4: primary key = f16,  alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F16, 
				Keys.None, 
				"C4", 
				CalculatorButtonType.ActionButton,
				Color.Blue),

			//C5: primary key = f13, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F13, 
				Keys.None, 
				"C5", 
				CalculatorButtonType.ActionButton,
				Color.Blue),

			//C6: primary key = f14, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F14, 
				Keys.None, 
				"C6", 
				CalculatorButtonType.ActionButton,
				Color.Blue),

			//C7: primary key = f15, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F15, 
				Keys.None, 
				"C7", 
				CalculatorButtonType.ActionButton,
				Color.Blue),

			//C8: primary key = f16, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.F16, 
				Keys.None, 
				"C8", 
				CalculatorButtonType.ActionButton,
				Color.Blue),

			//Backspace: primary key = backspace, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.Back, 
				Keys.None, 
				"Backspace", 
				CalculatorButtonType.ActionButton,
				Color.Red),

			//CE: primary key = delete, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.Delete, 
				Keys.None, 
				"CE", 
				CalculatorButtonType.ActionButton,
				Color.Red),

			//C: primary key = escape, alternate key = n/a
			new CalculatorButtonInitializationInfo(
				Keys.Escape, 
				Keys.None, 
				"C", 
				CalculatorButtonType.ActionButton,
				Color.Red)
		}; 
		#endregion items

		/// <summary>
		/// The index is not checked, so a value outside the table throws.
		/// </summary>
		internal static CalculatorButtonInitializationInfo GetBasicInitInfoFromIndex( int index )
		{
			return items[ index ];
		}

		#endregion Non-PublicProperties
		#endregion Properties

		#region Methods

		#region Non-Public Methods

		/// <summary>
		/// Restores every persisted setting to the table defaults for this index. Type and
		/// AccessibleName are not reset here, and AccessibleDescription is cleared directly without
		/// a notification.
		/// </summary>
		internal void ResetAll()
		{
			this.ResetAppearance();
            this.ResetHotTrackingAppearance();
			this.ResetKey();
			this.ResetTag();
			this.ResetText();
			this.ResetVisible();
			this.ResetKeyCode();
			this.ResetKeyCodeAlternate();
            this.accessibleDescription = null;
        }

		/// <summary>
		/// Creates the accessible object for the button.
		/// </summary>
		/// <returns>The accessible object that represents the button.</returns>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new CalculatorButtonAccessibleObject( this ).AccessibleObject;
		}

		#endregion Non-Public Methods 


		/// <summary>
		/// Returns a text representation of this object
		/// </summary>
		/// <returns>A text representation of this instance.</returns>
		public override string ToString()
		{
			// The text is preferred, then the key, then the index, for example "Text = MC" or
			// "Index = 3".
			if (this.Text!=string.Empty)
				return "Text = " + Text;

			if (this.Key!=string.Empty)
				return "Key = " + Key;
			
			return "Index = " + this.Index.ToString();
		}
		#endregion Methods

		#region Base Class Overrides

		/// <summary>
		/// This method is called when a property is modified on one if its sub objects.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo object which identifies
		/// the property change/object being modified, the type of change, and any related objects.</param>
		/// <remarks>
		/// The standard implementation is to notify listeners of the property change on this given object.
		/// Derived classes can override this to modify the PropChangeInfo object or to reject the
		/// change altogether by simply not calling the base class implementation..
		/// </remarks>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// All nested changes are forwarded with PropertyID.Unknown, and the original change is
			// attached as the inner information.
			this.NotifyPropChange( (Enum)PropertyID.Unknown, propChange );
		}

		#endregion Base Class Overrides

		#region CalculatorButtonAccessibleObject Class
		/// <summary>
		/// CalculatorButton Accessible Object
		/// </summary>
		public class CalculatorButtonAccessibleObject : AccessibleObjectWrapper
		{
			private CalculatorButton button;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="button">The button whose accessibility object it is.</param>
			public CalculatorButtonAccessibleObject( CalculatorButton button )
			{
				this.button = button;
			}

			#region Properties

			#region Button

			/// <summary>
			/// The button whose accessibility object it is
			/// </summary>
			public CalculatorButton Button
			{
				get { return this.button; }
			}

			#endregion //Button

			#region Calculator

			/// <summary>
			/// Returns the owning calculator
			/// </summary>
			public UltraCalculator Calculator
			{
				get
				{
					// The calculator is reached through the primary collection. A button that is
					// not in a CalculatorButtonCollection has no calculator, and every member that
					// depends on it returns null, empty or a no-op.
					CalculatorButtonCollection buttons = this.Button.PrimaryCollection as CalculatorButtonCollection;

					if ( buttons == null )
						return null;

					return buttons.Control;
				}
			}

			#endregion //Calculator

			#region UIElement

			public Infragistics.Win.UIElement UIElement
			{
				get
				{
					UltraCalculator calculator = this.Calculator;

					if ( calculator == null || calculator.IsDisposed )
						return null;

					// The element is found by matching this button as the context of a
					// CalculatorButtonUIElement. It is null when the button is not currently laid
					// out.
					return calculator.UIElement.GetDescendant(typeof(CalculatorButtonUIElement), this.Button);
				}
			}

			#endregion //UIElement 

			#endregion Properties

			#region Overrides

			#region GetMarshallingControl

			protected override Control GetMarshallingControl()
			{
				// Accessibility calls are marshalled to the calculator's thread. This returns null
				// when the button has no owning calculator.
				return this.Calculator;
			}

			#endregion //GetMarshallingControl

			#region Parent

			public override AccessibleObject Parent
			{
				get
				{
					UltraCalculator calculator = this.Calculator;

					if ( calculator != null)
						return calculator.AccessibilityObject;

					return null;
				}
			}

			#endregion //Parent

			#region Role

			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PushButton;
				}
			}

			#endregion //Role
			
			#region Name

			public override string Name
			{
				get
				{
					// A name set through the accessible object wins. Otherwise the button's
					// AccessibleName is used, and otherwise the caption without mnemonics.
					string result = base.Name;

					// if the name has not been explicitly set set
					// the value to the text of the button
					//
					if ( result == null )
					{
						if (this.Button.AccessibleName != null)
						{
							result = this.Button.AccessibleName;
						}
						else
						{
							result = Infragistics.Win.Utilities.StripMnemonics( this.Button.Text );
						}
					}

					return result;
				}

				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region KeyboardShortcut

			public override string KeyboardShortcut
			{
				get
				{
					// Only the primary key code is reported; the alternate key is not exposed
					// here.
					return Infragistics.Win.Utilities.GetLocalizedKeyString( this.Button.KeyCode );
				}
			}

			#endregion //KeyboardShortcut
			
			#region State

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					CalculatorButton button = this.Button;

					UIElement element = null;
					UltraCalculator calculator = this.Calculator;

					// A button hidden either by its own flag or by the calculator is invisible.
					// The element lookup runs only in the visible case, so element stays null for
					// hidden buttons.
					if ( ! button.Visible || ( calculator != null && ! calculator.IsButtonVisible( button ) ) )
					{
						state |= AccessibleStates.Invisible;
					}
					else
					{
						element = this.UIElement;

						// A visible button with no element, or with an empty clip rectangle, is
						// reported as invisible.
						if ( element == null || element.ClipRect.IsEmpty )
							state |= AccessibleStates.Invisible;
					}

					// Invisible buttons are also reported as unavailable. Pressed and hot-tracked
					// states are reported only for buttons that are shown and enabled, and pressed
					// takes precedence over hot-tracked.
					if ( element != null && ! element.Enabled )
						state |= AccessibleStates.Unavailable;
					else if ( 0 != ( state & AccessibleStates.Invisible ) )
						state |= AccessibleStates.Unavailable;
					else
					{
						ButtonUIElementBase buttonBaseElement = element as ButtonUIElementBase;

						if ( buttonBaseElement != null )
						{
							if ( buttonBaseElement.IsMouseDownAndOver )
								state |= AccessibleStates.Pressed;
							else if ( buttonBaseElement.IsMouseOver )
								state |= AccessibleStates.HotTracked;
						}
					}

					return state;
				}
			}

			#endregion State

			#region DefaultAction

			public override string DefaultAction
			{
				get
				{
					return Infragistics.Shared.SR.GetString( "AccessibleActionCalculatorButtonPush" );
				}
			}

			#endregion // DefaultAction

			#region DoDefaultAction

			public override void DoDefaultAction()
			{
				UltraCalculator calculator = this.Calculator;

				// Without an owning calculator the default action does nothing.
				if ( calculator != null )
					calculator.PushButton( this.Button );
			}
			#endregion //DoDefaultAction

			#region GetChildCount
			
			/// <summary>
			/// Retrieves the number of children belonging to an accessible object.
			/// </summary>
			public override int GetChildCount()
			{
				// A calculator button is a leaf in the accessibility tree.
				return 0;
			}
			#endregion //GetChildCount

			#region Navigate

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch( navdir )
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:

						// Spatial and sequential navigation is delegated to the calculator so that
						// it can follow the button layout. Other directions, such as first or last
						// child, fall through to the base class.
						if ( this.Calculator != null )
							return this.Calculator.NavigateChildren( navdir, this.Button );

						return null;
				}

				return base.Navigate (navdir);
			}
			#endregion //Navigate

			#region Bounds

			public override Rectangle Bounds 
			{			
				get
				{
					UIElement element = this.UIElement;
					
					Control parentControl = element == null ? null : element.Control;

					// The bounds are in screen coordinates and become Rectangle.Empty once the
					// hosting control is gone or disposing, so screen readers get no stale
					// rectangle.
					if (parentControl != null && !parentControl.IsDisposed && ! parentControl.Disposing)
					{	
						return parentControl.RectangleToScreen( element.Rect );
					}
					else
					{
						return Rectangle.Empty;
					}
				}
			}
			#endregion //Bounds

			#endregion Overrides
		}
		#endregion //CalculatorButtonAccessibleObject Class
	}
	#endregion CalculatorButton Class	
}
