using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Globalization;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using PropertyIds = Infragistics.Win.UltraWinMaskedEdit.PropertyIds;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Control used to accept and display a numeric value.
	/// </summary>
	[ ToolboxItem(true) ]
	[ ToolboxBitmap(typeof(Infragistics.Win.UltraWinEditors.UltraTextEditor), "ToolboxBitmaps.CLR2.UltraNumericEditor.png")]
    [Infragistics.Shared.UltraLicense("UltraNumericEditor")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[Designer("Infragistics.Win.UltraWinEditors.UltraNumericEditorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", 
    typeof(System.ComponentModel.Design.IDesigner))]
    [ System.ComponentModel.DefaultProperty( "Value" )]
	[ System.ComponentModel.DefaultEvent( "ValueChanged" )]
	[LocalizedDescription("LD_UltraNumericEditor")]
    [System.ComponentModel.DefaultBindingProperty("Value")]
	public class UltraNumericEditor: Infragistics.Win.UltraWinEditors.UltraNumericEditorBase , IUltraLicensedComponent, IEditType

	{
		#region Private Members

		const NumericType		defaultNumericType = NumericType.Integer;
		const int				defaultMinValue = int.MinValue;
		const int				defaultMaxValue = int.MaxValue;
		const int				defaultValue = 0;
		const bool				defaultNullable = false;

		// License validation.
		//
		private UltraLicense license;

		// Property Storage members
		//
		private NumericType		numericType = NumericType.Integer;
		/// <summary>
		/// Stored as object so a string, int, double or decimal can be held; the setters turn
		/// strings into the NumericType first. Range checks convert these limits to double.
		/// </summary>
		protected object		controlMinValue = int.MinValue;
		protected object		controlMaxValue = int.MaxValue;
		private bool			nullable = false;
		private string			nullText = string.Empty;

		#endregion Private Members

		#region Constructor
    
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNumericEditor"/> class.
		/// </summary>
		public UltraNumericEditor() : base()
		{
			// License validation.
			//
			try
			{
				// Validate may throw FileNotFoundException. That case is caught and ignored, so
				// license can stay null and the control is still created.
				license = LicenseManager.Validate(typeof(UltraNumericEditor), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}

		#endregion Constructor

		#region Properties

		#region NumericType

		/// <summary>
		/// Determines the type of the numeric editor.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditor_P_NumericType")]
		[ LocalizedCategory("LC_Behavior")]
		[RefreshProperties( RefreshProperties.All )]
		public NumericType NumericType
		{
			get
			{
				return this.numericType;
			}

			set
			{
				if ( this.numericType != value )
				{
					// Validate the mask against the new data type. A null or empty mask
					// is not checked because the numeric editors have no input mask by default.
					// 
					if ( !this.IsInitializing && 
						this.MaskInput != null && this.MaskInput.Length > 0 )
					{
						// Any NumericType other than Double or Decimal checks the mask as int.
						Type dataType = typeof(int);
						if ( value == NumericType.Double )
							dataType = typeof(double);
						else if ( value == NumericType.Decimal )
							dataType = typeof(decimal);

						// The mask must suit the new type. On failure the exception is thrown
						// before numericType changes, so the old type is kept.
						if ( !EditorWithMask.IsMaskValidForDataType( dataType, this.MaskInput, this.FormatProvider as System.Globalization.CultureInfo ) )
						{
							throw new ArgumentException( SR.GetString("LER_UltraNumericEditor_NumericType_Exception") );
						}
					}

					this.numericType = value;

					// Alert the child elements that the numeric type has been changed.
					//
					this.mainElement.DirtyChildElements( );

					this.NotifyPropChange( PropertyID.NumericType );
				}
			}
		}

		#endregion NumericType

		#region MaskInput

		/// <summary>
		/// Gets/sets the mask used when typing a value into the control. The mask is the format that is used to validate user entered text.
		/// </summary>
		/// <remarks>
		/// <p class="body">The MaskInput property determines the format of the UltraNumericEditor control. This sets the maximum number of characters that can be entered as well as the type of data accepted for each character position and constraints to validate the user input. The following characters are used in masks:</p>
		/// <p class="body">
		/// <ul class="primarylist">
		/// 	<li><b>9</b> - numeric (0-9) character</li>
		/// 	<li><b>$</b> - currency symbol (based on the application CurrentCulture)</li>
		/// 	<li><b>\#</b> - numeric</li>
		/// 	<li><b>\-</b> - minus symbol</li>
		/// 	<li><b>+</b> - plus symbol</li>
		/// 	<li><b>,</b> - comma</li>
		/// 	<li><b>.</b> - period (decimal separator is set to Application.CurrentCulture.NumberFormat so may not be a period)</li>
		/// 	<li><b>%</b> - percent</li>
		/// </ul>
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_MaskInput")]
		[ LocalizedCategory("LC_Behavior") ]
		[TypeConverter(typeof(MaskTypeConverter))]
		[EditorAttribute( typeof( MaskUITypeEditor ), typeof( UITypeEditor ) )]
		public override string MaskInput
		{
			get
			{
				return base.MaskInput;
			}
			set
			{
				// A null or empty mask is never validated. It resets the mask to its default.
				if ( null == value || value.Length == 0 )
				{
					this.ResetMaskInput( );
				}
				else
				{
					// During initialization the mask is stored without checking it against
					// NumericType.
					if ( !this.IsInitializing )
					{
						Type dataType = typeof(int);
						if ( this.NumericType == NumericType.Double )
							dataType = typeof(double);
						else if ( this.NumericType == NumericType.Decimal )
							dataType = typeof(decimal);

						if ( !EditorWithMask.IsMaskValidForDataType( dataType, value, this.FormatProvider as System.Globalization.CultureInfo ) )
						{
							throw new ArgumentException( SR.GetString("LER_UltraNumericEditor_MaskInput_Exception") );
						}
					}

					base.MaskInput = value;
				}
			}
		}

		#endregion MaskInput

		#region Value
		/// <summary>
		/// Returns or sets the value displayed in the control.
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		[LocalizedDescription("LD_UltraNumericEditor_P_Value")]
		[LocalizedCategory("LC_Data")]
		[System.ComponentModel.Bindable(true)]
		public object Value
		{
			get
			{
				// Outside edit mode a stored value of another numeric type is returned converted
				// to NumericType. For example, a boxed double 3.6 with NumericType Integer reads
				// as 4. Null and DBNull are returned unchanged.
				if ( !((Infragistics.Win.EmbeddableEditorBase)this.EditorWithMask).IsInEditMode &&
					editorValue != System.DBNull.Value && editorValue != null )
				{
					try
					{
						if ( this.NumericType == NumericType.Double && 
							editorValue.GetType() != typeof( double ) )
							return Convert.ToDouble( editorValue );
						else if ( this.NumericType == NumericType.Integer &&
							editorValue.GetType() != typeof( int ) )
							return Convert.ToInt32( editorValue );
						else if ( this.NumericType == NumericType.Decimal &&
							editorValue.GetType() != typeof( decimal ) )
							return Convert.ToDecimal( editorValue );
					}
					catch { }
				}

				return editorValue;
			}
			set
			{
				// In edit mode the value is stored without string parsing, range checking or a
				// ValueChanged event. The editor is only pushed the value when this set did not
				// come from the editor's own value-changed handling, which avoids feeding the
				// change back into it.
				if ( this.Editor.IsInEditMode )
				{
					if ( !this.isProcessingEditorValueChanged )
						this.Editor.Value = value;

					this.editorValue = value;
				}
				else
				{
					// Uses Equals, so a boxed int 5 and a boxed double 5.0 are not equal. Such a
					// set still runs parsing, range checking and the ValueChanged event.
					if ( null == value && null != this.editorValue 
						|| null != value && ! value.Equals( this.editorValue ) )
					{
						if ( value is string )
						{
							// An empty string represents a null.
							//
							if ( "" == (string)value && this.Nullable )
								value = null;
							else
							{
								object numericValue;
								if ( !this.ConvertStringToNumericValue( (string)value, out numericValue ) )
									throw new InvalidCastException( SR.GetString("LER_Exception_1", value.GetType().ToString() ) );

								value = numericValue;
							}
						}

						// Checked after string conversion, so a string is compared as a number.
						// Null and DBNull always pass.
						if (!this.IsValueWithinMinMaxRange(value))
							throw new Exception(SR.GetString("LE_V2_Exception_4"));

						this.editorValue = value;
						// The next focus will select all the text, so typing replaces the newly
						// set value.
						this.selectAllInGotFocus = true;

						// This test repeats the edit-mode test above. Outside edit mode, which is
						// the only way to get here, ValueChanged is raised.
						if ( !this.Editor.IsInEditMode )
							this.FireValueChanged( new EventArgs( ) );
						else if ( !this.isProcessingEditorValueChanged )
							this.Editor.Value = this.editorValue;

						// Invalidate child elements so the new value is reflected.
						//
						if ( null != this.UIElement )
						{
							// Dirty then verify, so the child elements are rebuilt right away
							// instead of at the next paint.
							UIElement.DirtyChildElements( true );
							UIElement.VerifyChildElements( true );
						}

						this.NotifyPropChange( PropertyID.Value );
					}
				}
			}
		}
		#endregion
		#region MinValue
		/// <summary>
		/// Returns/sets the minimum value allowable in the control.  This property can also accept string convertible to a value.
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		[LocalizedDescription("LD_UltraNumericEditor_P_MinValue")]
		[LocalizedCategory("LC_Behavior")]
		public object MinValue
		{
			get
			{
				return this.controlMinValue;
			}
			set
			{
				// This compares object references. Boxed numbers that are equal but separately
				// boxed still count as different, so the value is stored again and a change is
				// notified.
				if ( value != this.controlMinValue )
				{
					// The string is parsed using the current NumericType. If NumericType is
					// changed later, the stored minimum keeps its old type.
					if ( value is string )
					{
						object numericValue;
						if ( !this.ConvertStringToNumericValue( (string)value, out numericValue ) )
							throw new InvalidCastException( SR.GetString("LER_Exception_2", value.GetType().ToString() ) );

						value = numericValue;
					}

					// No check is made against MaxValue or the current Value. A Value outside the
					// new range is kept until it is next set.
					this.controlMinValue = value;

					this.NotifyPropChange( PropertyID.ControlMinValue );
				}

				// Set even when the value is unchanged. Any assignment marks the minimum as
				// explicitly set, and only ResetMinValue clears the flag.
				this.isMinValueExplicitlySet = true;
			}
		}
		#endregion
		#region MaxValue
		/// <summary>
		/// Returns/sets the maximum value allowable in the control.  This property can also accept a string convertible to a value.
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		[LocalizedDescription("LD_UltraNumericEditor_P_MaxValue")]
		[LocalizedCategory("LC_Behavior")]
		public object MaxValue
		{
			get
			{
				return this.controlMaxValue;
			}
			set
			{
				// This is a reference comparison, as in MinValue. MaxValue has no explicitly-set
				// flag.
				if ( value != this.controlMaxValue )
				{
					if ( value is string )
					{
						object numericValue;
						if ( !this.ConvertStringToNumericValue( (string)value, out numericValue ) )
							throw new InvalidCastException( SR.GetString("LER_Exception_3", value.GetType().ToString() ) );

						value = numericValue;
					}

					this.controlMaxValue = value;

					this.NotifyPropChange( PropertyID.ControlMaxValue );
				}
			}
		}
		#endregion

		#region Nullable

		/// <summary>
		/// Determines if the editor can contain a null.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditor_P_Nullable")]
		[ LocalizedCategory("LC_Behavior")]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public bool Nullable
		{
			get
			{
				return this.nullable;
			}

			set
			{
				// Only a real change is acted on, so setting the same value does not repaint.
				if ( value != this.nullable )
				{
					this.nullable = value;

					// Reset Value when the editor is no longer nullable. If 0 is not within
					// the valid range, the min value of the editor is used.
					//
					if ( ! this.nullable )
					{
						// When the editor becomes non-nullable, a null or DBNull value is replaced
						// through the Value setter. That runs the range check and raises
						// ValueChanged.
						if ( this.editorValue == null || this.editorValue == System.DBNull.Value )
						{
							// 0 is used if it lies within range. Otherwise MinValue is used. For
							// example, with a range of 5 to 10 the value becomes 5.
							if ( this.IsValueWithinMinMaxRange( (object)0 ) )
								this.Value = (object)0;
							else
								this.Value = this.MinValue;
						}
					}

					this.mainElement.DirtyChildElements( true );
				
					this.NotifyPropChange( PropertyID.Nullable );
				}
			}
		}

		#endregion Nullable

		#region NullText

		/// <summary>
		/// Determines the text to be displayed in the editor when it contains a DBNull or is nullable and contains a null.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditor_P_NullText")]
		[ LocalizedCategory("LC_Appearance")]
		public string NullText
		{
			get
			{
				return this.nullText;
			}

			set
			{
				if ( value != this.nullText )
				{
					this.nullText = value;

					this.NotifyPropChange( PropertyID.NullText );
				}
			}
		}

		#endregion NullText

		#region SpinIncrement

		/// <summary>
		/// Determines how much the value increments when the spin buttons are clicked.
		/// </summary>
		[ TypeConverter( typeof( System.ComponentModel.StringConverter ) ) ]
		[ DefaultValue( null ) ]
		[ LocalizedDescription("LD_UltraNumericEditor_P_SpinIncrement")]
		[ LocalizedCategory("LC_Behavior")]
		public object SpinIncrement
		{
			get
			{
				return this.GetEditor( ).SpinIncrement;
			}

			set
			{
				// SpinIncrement is held by the editor, not by this control.
				EditorWithMask editor = this.GetEditor( );

				if ( value != editor.SpinIncrement )
				{
					if (value is string)
					{
						// An empty string clears the increment to null. Unlike Value, this does
						// not depend on Nullable.
						if ("" == (string)value)
							value = null;
						else
						{
							object numericValue;
							if (this.ConvertStringToNumericValue((string)value, out numericValue) == false)
								throw new InvalidCastException(SR.GetString("LER_Exception_4", value.GetType().ToString() ));

							value = numericValue;
						}
					}

                    editor.SpinIncrement = value;

					// The external editor copy must receive the same increment, or spinning would
					// differ between the two editors.
					if ( this.HasExternalEditor )
						this.EditorCopy.SpinIncrement = value;

					this.NotifyPropChange( PropertyIds.SpinIncrement );
				}
			}
		}

		#endregion

		#region About

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[ DesignOnly( true ) ]
		[ LocalizedDescription("LD_UltraNumericEditor_P_About")]
		[ LocalizedCategory("LC_Design")]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ ParenthesizePropertyName( true ) ]
		[ Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) ) ]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion About

		#region Owner

		/// <summary>
		/// Returns the embeddable editor owner, creating it if necessary.
		/// </summary>
		protected internal override NumericEditorOwnerBase Owner
		{
			get
			{
				// Created on first use. CreateEmbeddableEditorOwner replaces this instance rather
				// than reusing it.
				if ( null == this.embeddableOwner )
					this.embeddableOwner = new NumericEditorOwner( this );

				return this.embeddableOwner;
			}
		}

		#endregion Owner

		#region InternalValue

		/// <summary>
		/// Gets or sets the value of the control.
		/// </summary>
		protected internal override object InternalValue
		{
			get
			{
				return this.Value;
			}
			set
			{
				this.Value = value;
			}
		}

		#endregion InternalValue

		#region InternalMinValue

		/// <summary>
		/// Returns the minimum value of the control.
		/// </summary>
		protected internal override object InternalMinValue
		{
			get
			{
				return this.MinValue;
			}
		}

		#endregion InternalMinValue

		#region InternalMaxValue

		/// <summary>
		/// Returns the maximum value of the control.
		/// </summary>
		protected internal override object InternalMaxValue
		{
			get
			{
				return this.MaxValue;
			}
		}

		#endregion InternalMaxValue

		#region IUltraLicensedComponent.License

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion IUltraLicensedComponent.License

		#region IEditType.EditType

		Type IEditType.EditType
		{
			get
			{
				if ( this.NumericType == NumericType.Double )
					return typeof( double );

				return typeof( int );
			}
		}

		#endregion IEditType.EditType

		#endregion // Properties

		#region Methods

		#region ResetNumericType
		/// <summary>
		/// Resets the NumericType property to its default value. The member is hidden if Advanced setting is set to false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNumericType()
		{
			// Unlike the property setter, this gives no mask check and no property-change
			// notification.
			this.numericType		= defaultNumericType;

			// Alert the child elements that the numeric type has been changed.
			//
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetNumericType

		#region ResetValue
		/// <summary>
		/// Resets the Value property to its default value. The member is hidden if Advanced setting is set to false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetValue()
		{
			// The value is set directly so that no value changed event is raised.
			//
			this.editorValue = 0;

			// Alert the child elements that the editor value has been changed.
			//
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetValue

		#region ResetMinValue
		/// <summary>
		/// Resets the MinValue property to its default value. The member is hidden if Advanced setting is set to false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinValue()
		{
			this.controlMinValue	= defaultMinValue;

			// Alert the child elements that the min value has been changed.
			//
			this.mainElement.DirtyChildElements( );
			
			// Clears the flag that every MinValue assignment sets.
			this.isMinValueExplicitlySet = false;
		}
		#endregion ResetMinValue

		#region ResetMaxValue
		/// <summary>
		/// Resets the MaxValue property to its default value. The member is hidden if Advanced setting is set to false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxValue()
		{
			this.controlMaxValue	= defaultMaxValue;

			// Alert the child elements that the max value has been changed.
			//
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetMaxValue

		#region ResetNullable
		/// <summary>
		/// Resets the Nullable property to its default value. The member is hidden if Advanced setting is set to false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNullable()
		{
			this.nullable			= defaultNullable;

			// Alert the child elements that the Nullable has been changed.
			//
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetNullable

		#region ResetNullText

		/// <summary>
		/// Resets the NullText property to its default value. The member is hidden if Advanced setting is set to false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNullText()
		{
			this.nullText			= string.Empty;

			// Alert the child elements that the nullText has been changed.
			//
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetNullText

		#region ShouldSerializeNumericType
		/// <summary>
		/// Method used to determine if the NumericType property should be persisted.
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		protected bool ShouldSerializeNumericType()
		{
			return (int)this.numericType != (int)defaultNumericType;
		}
		#endregion ShouldSerializeNumericType

		#region ShouldSerializeValue
		/// <summary>
		/// Method used to determine if the Value property should be persisted.
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		protected bool ShouldSerializeValue()
		{
            // A null or DBNull value is always persisted. Only the numeric value 0 counts as the
            // default.
            if (this.editorValue == null || this.editorValue == DBNull.Value)
                return true;

			// Whether to serialize the editor value depends on the numeric type of the
			// editor and not on the type of the editor value.
			//
			if ( this.NumericType == NumericType.Integer )
			{
				return System.Convert.ToInt32( this.editorValue, this.FormatProvider ) != 0;
			}
			else if ( this.NumericType == NumericType.Double )
			{
				// For Double, the value is compared with 0 as a double, so 0.4 is persisted even
				// though its int form is 0.
				double dVal = System.Convert.ToDouble( this.editorValue, this.FormatProvider ),
					  dDefVal = System.Convert.ToDouble( (object)0, this.FormatProvider );

				return dVal != dDefVal;
			}
            else if (this.NumericType == NumericType.Decimal)
            {
                decimal dVal = System.Convert.ToDecimal(this.editorValue, this.FormatProvider),
                      dDefVal = System.Convert.ToDecimal((object)0, this.FormatProvider);

                return dVal != dDefVal;
            }
			
			return true;
		}
		#endregion ShouldSerializeValue

		#region ShouldSerializeMinValue
		/// <summary>
		/// Method used to determine if the MinValue property should be persisted.
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		protected bool ShouldSerializeMinValue()
		{
			// The minimum is compared in the editor's numeric type, so a Double or Decimal
			// minimum beyond the int range does not overflow an int.
			if ( this.NumericType == NumericType.Integer )
			{
				return System.Convert.ToInt32( this.controlMinValue, this.FormatProvider ) != defaultMinValue;
			}
			else if ( this.NumericType == NumericType.Double )
			{
				// For Double, both sides are compared as doubles.
				double dDefVal = System.Convert.ToDouble( (object)defaultMinValue , this.FormatProvider );
				return System.Convert.ToDouble( this.controlMinValue, this.FormatProvider ) != dDefVal;
			}
            else if (this.NumericType == NumericType.Decimal)
            {
                // For Decimal, the exact decimal is compared with the int default.
                decimal dDefVal = System.Convert.ToDecimal((object)defaultMinValue, this.FormatProvider),
                        dVal = System.Convert.ToDecimal(this.controlMinValue, this.FormatProvider);

                return dDefVal != dVal;
            }
			
			return true;
		}
		#endregion ShouldSerializeMinValue

		#region ShouldSerializeMaxValue
		/// <summary>
		/// Method used to determine if the MaxValue property should be persisted.
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		protected bool ShouldSerializeMaxValue()
		{
			// Follows the same conversion rules as ShouldSerializeMinValue, with int.MaxValue as
			// the default.
			if ( this.NumericType == NumericType.Integer )
			{
				return System.Convert.ToInt32( this.controlMaxValue, this.FormatProvider ) != defaultMaxValue;
			}
			else if ( this.NumericType == NumericType.Double )
			{
				double dDefVal = System.Convert.ToDouble( (object)defaultMaxValue, this.FormatProvider );
				return System.Convert.ToDouble( this.controlMaxValue, this.FormatProvider ) != dDefVal;
			}
            else if (this.NumericType == NumericType.Decimal)
            {
                decimal dDefVal = System.Convert.ToDecimal((object)defaultMaxValue, this.FormatProvider),
                      dVal = System.Convert.ToDecimal(this.controlMaxValue, this.FormatProvider);

                return dDefVal != dVal;
            }
			
			return true;
		}
		#endregion ShouldSerializeMaxValue

		#region ShouldSerializeNullable
		/// <summary>
		/// Method used to determine if the Nullable property should be persisted.
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		protected bool ShouldSerializeNullable()
		{
			return this.nullable;
		}
		#endregion ShouldSerializeNullable

		#region ShouldSerializeNullText

		/// <summary>
		/// Method used to determine if the NullText property should be persisted.
		/// </summary>
		/// <returns>True if the property is not equal to its default value.</returns>
		protected bool ShouldSerializeNullText()
		{
			return this.nullText != string.Empty;
		}

		#endregion ShouldSerializeNullText

		#region ConvertStringToNumeric

		/// <summary>
		/// Converts the string into a numeric value.
		/// </summary>
		/// <param name="stringVal">Value to convert</param>
		/// <param name="objectValue">A reference to an object that will contain the converted value.</param>
		/// <returns>True if the value was successfully converted. Otherwise false.</returns>
		protected internal override bool ConvertStringToNumericValue( string stringVal, out object objectValue )
		{
            // Decimal strings are parsed as decimal to keep their precision. Integer and Double
            // strings are both parsed as double first.
            if (this.NumericType == NumericType.Decimal)
            {
                // With no FormatProvider, Parse uses the current culture, so "1,5" and "1.5" read
                // differently under different cultures.
                if (null != this.FormatProvider)
                    objectValue = decimal.Parse(stringVal, this.FormatProvider);
                else
                    objectValue = decimal.Parse(stringVal);
            }
            else
            {
                if (null != this.FormatProvider)
                    objectValue = double.Parse(stringVal, this.FormatProvider);
                else
                    objectValue = double.Parse(stringVal);
            }
            
            if (null == objectValue)			return false;

            if (this.NumericType == NumericType.Integer)
                objectValue = Convert.ChangeType(objectValue, typeof(int));
			
			if ( null == objectValue )						return false;
				

			return true;
		}

		#endregion ConvertStringToNumeric

		#region IsValueWithinMinMaxRange

		/// <summary>
		/// Determines if the value is within the specified minimum and maximum values.
		/// </summary>
		/// <param name="val">Value to check.</param>
		/// <returns>True if the value is within range.</returns>
		protected internal override bool IsValueWithinMinMaxRange( object val )
		{
			// Null and DBNull always count as within range, whatever the limits are.
			if ( val == null || val == DBNull.Value )
				return true;

			// When a DataFilter is set, values that are neither int nor double, such as decimal,
			// pass without a range check.
			if ( null != this.DataFilter && val.GetType( ) != typeof( int ) && val.GetType( ) != typeof( double ) )
				return true;
			
			// Use the Convert static methods instead of casting because the values
			// may be of types other than double and int, for example decimal.
			// 
			double ctrlMinValue = Convert.ToDouble( InternalMinValue, this.FormatProvider );
			double ctrlMaxValue = Convert.ToDouble( InternalMaxValue, this.FormatProvider );
			double val1 = Convert.ToDouble( val, this.FormatProvider );
			
			IComparable ctrlMinVal = (IComparable)ctrlMinValue;
			IComparable ctrlMaxVal = (IComparable)ctrlMaxValue;
			IComparable valObj     = (IComparable)val1;

			// Boxed doubles are never null, so this test does not decide the result.
			if ( ctrlMinVal == null && ctrlMaxVal == null ) 
				return true;

			// The value may be equal to the min and max values.
			//
			if ( valObj.CompareTo( ctrlMinVal ) >= 0 && 
				 valObj.CompareTo( ctrlMaxVal ) <= 0 )
				return true;

			return false;
		}

		#endregion IsValueWithinMinMaxRange

		#region CreateEmbeddableEditorOwner

		/// <summary>
		/// Internal method to create the embeddable editor owner.
		/// </summary>
		protected internal override	void	CreateEmbeddableEditorOwner()
		{
			// Create the appropriate <see cref="EmbeddableEditorOwnerBase"/> derived object.
			//
			this.embeddableOwner = new NumericEditorOwner( this );
		}

		#endregion CreateEmbeddableEditorOwner

		#region CompareValues

		internal int CompareValues( object arg1, object arg2 )
		{
			// Values that do not implement IComparable give a null here.
			IComparable comparable1 = arg1 as IComparable;
			IComparable comparable2 = arg2 as IComparable;

			// If either argument is null or not comparable, the two are treated as equal.
			if ( null == comparable1 || null == comparable2 )
				return 0;

			// CompareTo on mixed boxed types, such as an int and a double, throws
			// ArgumentException.
			return comparable1.CompareTo( comparable2 );
		}

		#endregion CompareValues

		#region GetNullable

		/// <summary>
		/// Returns whether the control is nullable.
		/// </summary>
		protected internal override bool GetNullable( )
		{
			return this.Nullable;
		}

		#endregion GetNullable

		#region GetNullText

		/// <summary>
		/// Returns the null text of the control.
		/// </summary>
		protected internal override string GetNullText( )
		{
			return this.NullText;
		}

		#endregion GetNullText

		#region GetValue

		/// <summary>
		/// Returns the value of the control.
		/// </summary>
		protected internal override object GetValue( )
		{
			return this.Value;
		}

		#endregion GetValue

		#region CreateComponentRole

		/// <summary>
		/// Returns the default ComponentRole that is associated with this instance.
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraNumericEditor);
		}

		#endregion CreateComponentRole

		#endregion Methods
	}

	#region EmbeddableEditorOwner class

	#region NumericEditorOwner
	/// <summary>
	/// Embeddable editor owner used by the <see cref="UltraNumericEditor"/> control.
	/// </summary>
	public class NumericEditorOwner : NumericEditorOwnerBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NumericEditorOwner"/> class.
		/// </summary>
		/// <param name="control">The owning control.</param>
		public NumericEditorOwner( UltraNumericEditor control )
			: base ( control )
		{
			// base(control) has already run by this point, so this check comes after the base
			// constructor has received the control.
			if ( null == control )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_3" ) );

			this.control = control;
		}

		/// <summary>
		/// Returns the current data type of the editor value.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns>Type of the editor value.</returns>
		public override System.Type GetDataType( object ownerContext )
		{
			UltraNumericEditor numedit = this.control as UltraNumericEditor;
			// Matches the type used for mask validation, except that Decimal is reported as
			// decimal here.
			if ( numedit.NumericType == NumericType.Integer )
				return typeof( int );
			else if ( numedit.NumericType == NumericType.Double )
				return typeof( double );
			else if ( numedit.NumericType == NumericType.Decimal )
				return typeof( decimal );

			// Used for any NumericType value not listed above.
			return typeof( int );
		}

		/// <summary>
		/// Returns the image list to use for drawing image value list.
		/// </summary>
		/// <param name="ownerContext">Owner context object.</param>
		/// <returns>Returns the image list to use for drawing image value list.</returns>
		public override ImageList GetImageList( object ownerContext )
		{
			return base.control.ImageList;
		}

		/// <summary>
		/// Retrieves whether the control is nullable.
		/// </summary>
		public override bool IsNullable( object ownerContext )
		{
			UltraNumericEditor numedit = this.control as UltraNumericEditor;
			// If the control is not an UltraNumericEditor, the base answer is used.
			if ( null == numedit )
				return base.IsNullable( ownerContext );
			return numedit.Nullable;
		}

		/// <summary>
		/// Retrieves null text from the control.
		/// </summary>
		public override bool GetNullText( object ownerContext, out string nullText )
		{
			UltraNumericEditor numedit = this.control as UltraNumericEditor;
			if ( null == numedit )
				return base.GetNullText( ownerContext, out nullText );
			// NullText may be empty. True is still returned, so an empty string is shown for null.
			nullText = numedit.NullText;
			return true;
		}
	}
	#endregion NumericEditorOwner

	#endregion EmbeddableEditorOwner class

	#region UltraNumericEditorUIElement Class
	/// <summary>
	///	<see cref="Infragistics.Win.ControlUIElementBase"/> class, based on the UIElement class for the <see cref="UltraNumericEditor"/> control.
	/// </summary>
	public class UltraNumericEditorUIElement : ControlUIElementBase
	{
		#region Private Members

		private bool mouseOver;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNumericEditorUIElement"/> class.
		/// </summary>
		/// <param name="ultraNumericEditor"></param>
		public UltraNumericEditorUIElement(UltraNumericEditorBase ultraNumericEditor) : base(ultraNumericEditor, ultraNumericEditor)
		{
		}

		#endregion Constructor

		#region OVERRIDE PROPERTIES

		/// <summary>
		/// Overridden. Returns the inherited RightToLeft value.
		/// </summary>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get 
			{ 
				return this.Control.RightToLeft;
			}
		}

		/// <summary>
		/// Overridden. Returns the BorderStyle of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Overridden. Returns the Border sides of the element.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		/// <summary>
		/// Overridden. Returns the UIRole from the UltraNumericEditorBase.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                WinEditorsControlRole role = this.GetComponentRole() as WinEditorsControlRole;

                if (null != role)
                {
                    return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.GetMainRole(role.ComponentType));
                }

                return base.UIRole;

			}
		}

		#endregion END OVERRIDE PROPERTIES

		#region OVERRIDE METHODS

		#region InitAppearance

		/// <summary>
		/// Override of InitAppearance.
		/// </summary>
		/// <param name="appearance">AppearanceData</param>
		/// <param name="requestedProps">Appearance Props</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{ 
			// Resolve the Appearance.
			// 
			UltraNumericEditorBase control = (UltraNumericEditorBase)this.Control;
			// The control resolves its appearance first, so its settings take priority over those
			// the base element supplies.
			control.ResolveAppearance( ref appearance, ref	requestedProps );

			// Let the base UIElement ResolveAppearance also get called.
			//
			base.InitAppearance(ref appearance, ref	requestedProps);
		}

		#endregion InitAppearance

		#region [protected] OnPreMouseDown

		/// <summary>
		/// Called when a preprocessed mouse down message is received.
		/// </summary>
		/// <param name="msgInfo">Parameters of the message</param>
		/// <returns>True to halt processing the message</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			// If the focus is currently outside of the editor then focus the editor
			// before the mouse down reaches the mainline processing.
			//
			if ( null != this.Control && ! this.Control.Focused )
				this.Control.Focus( );

			// Focus has moved before the base handler runs, so the mouse down is handled by a
			// focused editor.
			return base.OnPreMouseDown( ref msgInfo );
		}	

		#endregion

		#region OnMouseEnter

		/// <summary>
		/// Overridden. Called when the mouse enters the element. Base class sets the IsMouseOverElement
		/// to true and invalidates the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			UltraNumericEditorBase numedit = this.Control as UltraNumericEditorBase;
			mouseOver = true;

			// Spin buttons shown on mouse enter or always in edit mode depend on the hover state,
			// so the children are rebuilt when the mouse enters.
			if ( ButtonDisplayStyle.OnMouseEnter == numedit.SpinButtonDisplayStyle
				// Always display spin buttons when AlwaysInEditMode is true.
				// 
				|| numedit.AlwaysInEditMode )
			{
			    this.DirtyChildElements( );
			}

			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Overridden. Called when the mouse leaves the element. Base class sets the
		/// IsMouseOverElement to false and invalidates the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraNumericEditorBase numedit = this.Control as UltraNumericEditorBase;

			mouseOver = false;
			
			// Mirrors OnMouseEnter, so the spin buttons hide again when the mouse leaves.
			if (numedit.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				// Always display spin buttons when AlwaysInEditMode is true.
				// 
				numedit.AlwaysInEditMode )
			{
				this.DirtyChildElements();
			}

			base.OnMouseLeave();
		}

		#endregion // OnMouseLeave

		#endregion OVERRIDE METHODS

		#region OVERRIDABLE METHODS

		/// <summary>
		/// Overridden. Does not draw a back color; the child elements draw their own.
		/// </summary>
		/// <param name="drawParams">DrawParams </param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion OVERRIDABLE METHODS

		#region IMPLEMENTATION METHODS

		
        /// <summary>
        /// Override of the PositionChildElements
        /// </summary>
		protected override void PositionChildElements()
		{
			UltraNumericEditorBase numedit = this.Control as UltraNumericEditorBase;

			// Runs before the children are built, so the editor gets the current spin button
			// style.
			numedit.ResetEditorSpinButtonDisplayStyle();

			UIElementsCollection oldChildElements = childElementsCollection;

			if (childElementsCollection != null)
				childElementsCollection = null;

			// The existing embeddable element is taken from the old children and passed on for
			// reuse, rather than creating a new one on every layout.
			EditorWithMaskEmbeddableUIElement editorEmbeddableElement = (EditorWithMaskEmbeddableUIElement)
				UIElement.ExtractExistingElement( oldChildElements, typeof( EditorWithMaskEmbeddableUIElement ), true );

			EditorWithMaskEmbeddableUIElement embeddableUIElement =
				numedit.Editor.GetEmbeddableElement( this, numedit.Owner, numedit,
					true, false, true, editorEmbeddableElement ) as EditorWithMaskEmbeddableUIElement;

			// The cast with as gives null if the editor returns another element type, and this
			// line would then throw.
			embeddableUIElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add( embeddableUIElement );
		}

		#endregion IMPLEMENTATION METHODS

		#region IMPLEMENTATION PROPERTIES

		//
		// Check if the mouse is over the element.
		//
		internal bool IsMouseOverElement
		{
			get
			{
				bool isMouseOver = false;

				if ( null != this.EmbeddableElement )
					isMouseOver = this.EmbeddableElement.IsHotTracking;

				// Counts as hot when either this element or the embedded editor element is
				// tracking the mouse.
				return mouseOver || isMouseOver;
			}
		}

		/// <summary>
		/// Get the embeddable element from the collection of child elements.
		/// </summary>
		internal EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				return this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			}
		}

		#endregion // IMPLEMENTATION PROPERTIES
	}
	#endregion UltraNumericEditorUIElement Class
}
