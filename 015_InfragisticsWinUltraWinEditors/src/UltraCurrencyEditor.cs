using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinMaskedEdit;
using PropertyIds = Infragistics.Win.UltraWinMaskedEdit.PropertyIds;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A control used to edit currency values with associated up-down controls.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCurrencyEditor.png")]
	[UltraLicense( "UltraCurrencyEditor" )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Designer("Infragistics.Win.UltraWinEditors.UltraNumericEditorDesigner" + AssemblyRef.DesignAssemblyRef, typeof(System.ComponentModel.Design.IDesigner))]    
	[DefaultProperty("Value")]
	[DefaultEvent("ValueChanged")]
	[LocalizedDescription("LD_UltraCurrencyEditor")]
	[DefaultBindingProperty( "Value" )]
	public class UltraCurrencyEditor : UltraNumericEditorBase, IUltraLicensedComponent, IEditType
	{
		static readonly decimal defaultMinValue = decimal.MinValue;
		static readonly decimal defaultMaxValue = decimal.MaxValue;
		static readonly decimal defaultValue = 0.0M;

		UltraLicense license;
        /// <summary>
        /// Minimum value of this control
        /// </summary>
		protected decimal controlMinValue = defaultMinValue;
        /// <summary>
        /// Maximum value  of this control
        /// </summary>
		protected decimal controlMaxValue = defaultMaxValue;
        /// <summary>
        /// Is Value Null
        /// </summary>
		private bool valueIsNull;

		private static readonly object EVENT_VALUEOBJECTCHANGED = new object();

		/// <summary>
		/// Occurs when the ValueObject changes.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_ValueChanged")]
		public event EventHandler ValueObjectChanged
		{
			add
			{
				this.Events.AddHandler(EVENT_VALUEOBJECTCHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_VALUEOBJECTCHANGED, value);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
        public UltraCurrencyEditor() : base()
		{
			// validate the license at runtime
			//
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraCurrencyEditor), this) as Infragistics.Shared.UltraLicense;                        
			}
            catch (System.IO.FileNotFoundException)			
			{
				// This exception will be thrown if the editor is not licensed. In this event, one can throw up an exception, etc. 
				
			}
	    }


        /// <summary>
        /// Gets or sets the value in the control as a decimal.
        /// </summary>
        [LocalizedDescription("LD_UltraCurrencyEditor_P_Value")]
        [LocalizedCategory("LC_Data")]
		[Bindable(true)]
        [SuppressMessage("Microsoft.Performance", "ExcludeFromCodeCoverage")]
        public decimal Value
        {
            get
            {

				// The stored object is passed back through the data filter in the
				// editor-to-managed direction, so a filter on the editor sees every read. A null
				// or DBNull result reads as 0, so callers cannot tell an empty control from zero
				// through this property; ValueObject keeps that distinction.
				object value = Editor.GetDataFilteredDestinationValue(this.ValueObject, ConversionDirection.EditorToOwner, this.EditorOwner, this);
				if ( value == null || value == System.DBNull.Value)
					return 0;

				return Convert.ToDecimal( value, this.FormatProvider );
            }

            set
            {
				if (this.IsValueWithinMinMaxRange(value) == false )
					throw new System.Exception(Shared.SR.GetString("LE_V2_Exception_4"));

				// Apply the ManagedToEditor filter, just like we do in the ValueObject setter
				object filteredValue = Editor.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, this.EditorOwner, this);

				// We need to cache whether the value should be null or not and then check for that null value change below. Otherwise, 
				// setting Value to null when it already is null and InputMask is " " will dirty the control.
				bool savedValueIsNull = this.valueIsNull;

				// Reset the valueIsNull flag since we are setting the Value explicitly
				this.valueIsNull = false;

				// Need to modify the editor's value... don't do anything to the control
				if ( this.Editor.IsInEditMode )
				{
					// While the editor is raising its own value-changed notification, going
					// through ValueObject would push the value back into the editor again. In that
					// case only the cached editorValue is updated.
					if ( !this.isProcessingEditorValueChanged )
						this.ValueObject = filteredValue;
					else
						this.editorValue= filteredValue;

					// In edit mode the control's element is not redrawn and no property change is
					// raised here; the editor owns the display until it leaves edit mode.
					return;
				}

				// Get the new value ato be set and convert to decimal.  
				decimal testValue = Convert.ToDecimal( value, this.FormatProvider );

				// Render the element only if the value has changed.
				// We need to add the savedValueIsNull check here because they are not checking that the value has changed when the new value is null.
				if ( testValue != this.Value || savedValueIsNull != this.valueIsNull )
				{
					// Ensure the value is within min and max range.
					if ( this.IsValueWithinMinMaxRange(testValue) == false )
						throw new System.Exception(Shared.SR.GetString("LE_V2_Exception_4"));

					// Give the embeddable editor the cycles you want.
					this.selectAllInGotFocus = true;

					// ValueObject repeats the range check and raises the value-changed events, so
					// this line can throw even though the range was checked just above.
					this.ValueObject = filteredValue;

					// This branch is reached only if setting ValueObject entered edit mode,
					// because the edit-mode case already returned above.
					if ( this.Editor.IsInEditMode && !this.isProcessingEditorValueChanged )
						this.Editor.Value = this.editorValue;

					// Ensure the text is repositioned.
					if ( this.UIElement != null )
					{
						// The child elements are dirtied and then verified at once so the text is
						// laid out again with the new value before the next paint.
						this.UIElement.DirtyChildElements(true);
						this.UIElement.VerifyChildElements(true);
					}

					// Dirty the control.
					this.NotifyPropChange(PropertyID.Value);
				}
            }
        }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        [LocalizedDescription("LD_UltraCurrencyEditor_P_MinValue")]
        [LocalizedCategory("LC_Behavior")]
        [SuppressMessage("Microsoft.Performance", "ExcludeFromCodeCoverage")]
		public decimal MinValue
		{
			get
			{
				return this.controlMinValue;
			}

			set
			{
				// The property change is raised only on an actual change. The explicit-set flag is
				// set on every assignment, including one that repeats the current minimum.
				if (value != this.controlMinValue )
				{
					this.controlMinValue = value;

					this.NotifyPropChange( PropertyID.MinValue );
				}

				// Value was explicitly set.
				//
				this.isMinValueExplicitlySet = true;
			}
		}

		/// <summary>
		/// Returns or sets the maximum value that can be entered in the control.
		/// </summary>
        [LocalizedDescription("LD_UltraCurrencyEditor_P_MaxValue")]
        [LocalizedCategory("LC_Behavior")]		
		[SuppressMessage("Microsoft.Performance", "ExcludeFromCodeCoverage")]
		public decimal MaxValue
		{
			get
			{
				return this.controlMaxValue;
			}

			set
			{
				if (value != this.controlMaxValue )
				{
					// Neither limit is checked against the other or against the current value, so
					// a stored value can lie outside a newly narrowed range until it is set again.
					this.controlMaxValue = value;

					this.NotifyPropChange( PropertyID.MaxValue );
				}
			}
		}

        #region ValueObject related properties/methods

        /// <summary>
        /// Returns or sets a data value for the control.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        [LocalizedDescription("LD_UltraCurrencyEditor_P_ValueObject")]
        [LocalizedCategory("LC_Data")]
		[Bindable(true)]
		public object ValueObject
		{
			get
			{
				// A null state takes precedence over whatever is still cached in editorValue.
				if ( this.valueIsNull )
					return null;

				return this.editorValue;
			}
			set 
			{
				// The incoming value is first filtered to its managed form, so the numeric and
				// range checks run on what the data side would see, not on raw editor text.
				object testValue = Editor.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToOwner, this.EditorOwner, this);
				if ( testValue != null && testValue != System.DBNull.Value )
				{
					// Convert.ToDecimal throws on values it cannot convert, before the
					// numeric-type check below, and the result is always a decimal, so that check
					// does not fail after it.
					testValue = Convert.ToDecimal(testValue, this.FormatProvider);

					if ( !Utilities.IsNumericType(testValue.GetType() ) )
						throw new System.Exception(Shared.SR.GetString("LER_UltraCurrencyEditor_Exception_ValueObject"));
					
                    // An out-of-range value is rejected, not clamped. For example, with MinValue
                    // 0, setting -5 throws and the stored value is unchanged.
                    if (this.IsValueWithinMinMaxRange((decimal)testValue) == false)
						throw new System.Exception(Shared.SR.GetString("LE_UltraCurrencyEditor_P_ValueObjectOutOfRange"));
				}

				// The result of this second filtering is not used below; the raw incoming value is
				// what gets stored.
				testValue = Editor.GetDataFilteredDestinationValue(testValue, ConversionDirection.OwnerToEditor, this.EditorOwner, this);
				// Null check added because DataBinding seems to return a null value
				if ( value == null || value == System.DBNull.Value )
				{
					// A repeated null is ignored, so binding sources that push null many times do
					// not raise repeated notifications or events.
					if ( !this.valueIsNull )
					{
						this.valueIsNull = true;
						// UIElement is dereferenced without a null check here, unlike in the Value
						// setter.
						this.UIElement.DirtyChildElements(true);
						// Dirty the control.
						this.NotifyPropChange(PropertyID.ValueObject);

						// This is needed so that the ValueObject will now return null without having to
						// clear the Editor's Text.
						//
						this.editorValue = null;

						// In edit mode the editor raises its own change notification, so the event
						// is raised here only outside edit mode.
						if ( this.Editor.IsInEditMode )
						{
							this.Editor.Value = null;
						}
						else
						{
							// Fire the changed event so the host can update itself.
							this.FireValueChanged(new EventArgs());
						}
							
					}
					return;
				}

				try
				{
					// This branch cannot be taken because null and DBNull already returned above.
					if ( value == null || value == System.DBNull.Value )
						this.valueIsNull = true;
					else
					{
						object oldValue = this.editorValue;
						this.editorValue = value;
						this.valueIsNull = false;
	
						// If we are in edit mmode then don't do anything. The editor
						// is still in edit mode and the Value should be maintained
						// until the editor exits. When the editor exits, the ValueListItem
						// property should return the selected item appropriately.
						//
						if ( this.Editor.IsInEditMode )
						{
							// This skips writing back into the editor while the editor is the one
							// reporting the change, which would otherwise re-enter the editor.
							if ( !this.isProcessingEditorValueChanged )
								this.Editor.Value = value;
						}
						else 
						{						
							// Fire the changed event so the host can update itself.
							// Only fire the changed event if there's a change.
							//
							if ( ! Object.Equals( oldValue, value ) )
							{
								this.FireValueChanged( System.EventArgs.Empty );
							}
						}
					}

					// Dirty the control.
					//
                    this.NotifyPropChange(PropertyID.ValueObject);
				}
				catch
				{
					// Any failure inside the try is replaced by this generic exception and the
					// original exception is not kept, including failures thrown by value-changed
					// handlers.
					throw new System.Exception(Shared.SR.GetString("LER_UltraCurrencyEditor_Exception_ValueObject"));
				}
			}
		}

		#endregion //ValueObject related properties/methods

		#region Increment Related Properties

		/// <summary>
		/// Returns or sets the increment used when the spinner is clicked.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedDescription("LD_UltraCurrencyEditor_P_SpinIncrement")]
		[LocalizedCategory("LC_Behavior")]
		public decimal? SpinIncrement
		{
			get
			{
				// A null increment means no step has been set on the editor, and it is returned as
				// a null decimal rather than 0.
				object incObj = this.GetEditor().SpinIncrement;
				if (incObj == null)
					return null;
				else
					return Convert.ToDecimal(incObj);
			}
			set
			{
				EditorWithMask editor = this.GetEditor();
				object oldValue = editor.SpinIncrement;

				// A change is detected in both directions, including clearing a set increment to
				// null. Setting an unchanged value raises no notification.
				if ((oldValue != null && value != Convert.ToDecimal(oldValue))
					|| (oldValue == null && value != null))
				{
					editor.SpinIncrement = value;

					//Sync the editors
					if (this.HasExternalEditor)
						this.EditorCopy.SpinIncrement = value;

					// Dirty the control
					//
					this.NotifyPropChange(PropertyIds.SpinIncrement);
				}
			} // Set
		} // SpinIncrement

		#endregion Increment Related Properties

		internal protected override NumericEditorOwnerBase Owner
		{
			get
			{
				// The owner is created lazily on first use; CreateEmbeddableEditorOwner replaces
				// it with a fresh instance.
				if (this.embeddableOwner == null)
					this.embeddableOwner = new CurrencyEditorOwner(this);

				return this.embeddableOwner;
			}
		}

		internal protected override object InternalValue 
		{
			get
			{
				return this.ValueObject;
			}
			
			set
			{
				value = Editor.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToOwner, this.EditorOwner, this);
				// Null check added because DataBinding seems to return a null value
				if ( value == null || value == System.DBNull.Value )
				{
					// Both branches return. A null only sets the flag here, with no redraw,
					// notification or event, unlike the ValueObject setter.
					if ( ! this.valueIsNull )
					{
						this.valueIsNull =true;

						return;
					}

					return;
				}

				decimal testVal = Convert.ToDecimal( value, this.FormatProvider );

				// Adjust testVal to fit in min and max range. Although this adjustment
				// and effort might not be needed, for performance reasons we just set
				// the value. The value setter will check the value and throw an exception
				// if its out of min and max range.
				//
				if ( testVal < this.controlMinValue )
				{
					// Adjust the testVal to the min possible value.
					if ( this.Value < this.controlMinValue )
						this.Value = this.controlMinValue;
				}
				else if ( testVal > this.controlMaxValue )
				{
					// Adjust the testVal to the max possible value.
					if ( this.Value > this.controlMaxValue )
						this.Value = this.controlMaxValue;
				}

				// Set that value into our value. The setter will check the value
				// and throw an exception if its out of range.
				//
				this.Value = testVal;
			} // set
		} // InternalValue

		internal protected override object InternalMinValue
		{
			get
			{
				return this.MinValue;
			}
		}

		internal protected override object InternalMaxValue
		{
			get
			{
				return this.MaxValue;
			}
		}

		internal decimal DecimalValue
		{
			get
			{
				// This reads the cache directly and ignores the null flag. Convert.ToDecimal turns
				// a null cache into 0, which ResetValue and ShouldSerializeValue depend on.
				return Convert.ToDecimal(this.editorValue, this.FormatProvider);
			}
		}

		/// <summary>
		/// Overridden and exposed to call the OnValueChanged event as necessary.
		/// </summary>
		protected override void OnValueChanged(EventArgs args)
		{
			// A valid, non-null editor value clears the null state before handlers run, so they
			// see the new value and not null.
			if (this.Editor.IsValid && this.Editor.Value != null)
				this.valueIsNull = false;

			base.OnValueChanged(args);
		}

		internal protected override void FireValueChanged(EventArgs e)
		{
			// ValueObjectChanged is raised after the base handlers, with the same event arguments.
			base.FireValueChanged(e);

			EventHandler handler = (EventHandler)this.Events[EVENT_VALUEOBJECTCHANGED];

			if (null != handler) 
				handler.Invoke(this, e);
		}

        #region Reset<Property> methods

        /// <summary>
        /// Resets the Value to its default value (0.0M).
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <see cref="Reset()"/> method to cause a design-time developer to see the effects of resetting a property to its default value.</p>
        /// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			// Only the cache and the display are touched. The null flag is not cleared, no
			// notification is raised and no event is fired.
			this.editorValue = 0M;
            this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the MinValue to its default value (decimal.Min).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinValue()
		{
			this.controlMinValue = defaultMinValue;
            this.mainElement.DirtyChildElements();

			// Reset the flag.
			//
			this.isMinValueExplicitlySet = false;
		}

		/// <summary>
		/// Resets the MaxValue to its default value (decimal.Max).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxValue()
		{
			this.controlMaxValue = defaultMaxValue;
            this.mainElement.DirtyChildElements();
		}

        #endregion //Reset<Property> methods

        #region ShouldSerialize methods

        /// <summary>
		/// Returns true if the <see cref="Value"/> has been set to a value different than the default value (0.0M)
		/// </summary>
		/// <returns>True if <see cref="Value"/> does not match the default.</returns>
		/// <remarks>
		/// <p class="body">The development environment uses the return value of ShouldSerialize to determine 
		/// whether to persist the value of the Value property in the designer. It will also serialize the property
		/// if the value is different from what ShouldSerialize returns (e.g. ShouldSerialize returns false but the
		/// Value is not at its default value).
		/// </p>
		/// </remarks>
		protected bool ShouldSerializeValue()
		{
			// An empty control reads as 0 through DecimalValue and so counts as the default; this
			// method alone does not persist an empty value.
			return (this.DecimalValue != defaultValue);
		}

		/// <summary>
		/// Returns true if the <see cref="MinValue"/> has been set to a value different than the default value (decimal.MinValue)
		/// </summary>
		/// <returns>True if <see cref="MinValue"/> does not match the default.</returns>
		/// <remarks>
		/// <p class="body">The development environment uses the return value of ShouldSerialize to determine 
		/// whether to persist the value of the MinValue property in the designer. It will also serialize the property
		/// if the value is different from what ShouldSerialize returns (e.g. ShouldSerialize returns false but the
		/// MinValue is not at its default value).
		/// </p>
		/// </remarks>
		protected bool ShouldSerializeMinValue()
		{
			return ( controlMinValue != defaultMinValue );
		}

		/// <summary>
		/// Returns true if the <see cref="MaxValue"/> has been set to a value different than the default value (decimal.MaxValue)
		/// </summary>
		/// <returns>True if <see cref="MaxValue"/> does not match the default.</returns>
		/// <remarks>
		/// <p class="body">The development environment uses the return value of ShouldSerialize to determine 
		/// whether to persist the value of the MaxValue property in the designer. It will also serialize the property
		/// if the value is different from what ShouldSerialize returns (e.g. ShouldSerialize returns false but the
		/// MaxValue is not at its default value).
		/// </p>
		/// </remarks>
		protected bool ShouldSerializeMaxValue()
		{
			return (controlMaxValue != defaultMaxValue);
		}

        #endregion //ShouldSerialize methods

		/// <summary>
		/// Overriden method: Returns the editor embeddable owner
		/// </summary>
		protected internal override void CreateEmbeddableEditorOwner()
		{
			this.embeddableOwner = new CurrencyEditorOwner(this);
		}

		/// <summary>
		/// Opens the About dialog.
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraCurrencyEditor_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
        [System.ComponentModel.Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public object About
		{
			// The property exists only so the designer shows the About dialog editor; it always
			// returns null.
			get { return null;  }
		}


        #region UltraLicenseAttribute

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion // UltraLicenseAttribute

		/// <summary>
		/// Called when an editor has been created.
		/// </summary>
		/// <param name="editor"></param>
		/// <param name="controlEditor"></param>
		protected override void OnEditorCreated(EmbeddableEditorBase editor, bool controlEditor)
		{
			// The base behaviour is kept unchanged in this override.
			base.OnEditorCreated(editor, controlEditor);
			
		} // OnEditorCreated()

		#region IEditType

		Type IEditType.EditType
		{
			get
			{
				return typeof(Decimal);
			} // get
		} //IEditType.EditType


		#endregion IEditType

		#region LastUIInitialization & CreateComponentRole
		
		#region CreateComponentRole

		/// <summary>
		/// Creates the associated component roles.
		/// </summary>
		/// <returns>The component role to be associated for this instance of the component.</returns>
		/// <remarks>
		/// <para class="body">
		/// Specifies what the Role must be by default. If the ComponentRole was
		/// specified via the ApplicationStypingManager.RoleRepository, that repository role
		/// will be used.
		/// </para>
		/// </remarks>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new Infragistics.Win.UltraWinEditors.WinEditorsControlRole(this, StyleUtils.ComponentType.UltraCurrencyEditor);
		}

		#endregion //CreateComponentRole

		#endregion //LastUIInitialization & CreateComponentRole


	}

    /// <summary>
    /// Represent the Implementation of EmbeddableeditorOwner for the CurrencyEditorControl
    /// </summary>
    public class CurrencyEditorOwner : NumericEditorOwnerBase
    {
        /// <summary>
        /// CurrencyEditorOwner Constructor
        /// </summary>
        /// <param name="control"></param>
        public CurrencyEditorOwner(UltraCurrencyEditor control) : base(control) 
        {
            // The null check runs after the base constructor has already received the control.
            if (control == null)
                throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_3"));

            this.control = control;
        }

        /// <summary>
        /// Returns the DataType.
        /// </summary>
        /// <param name="ownerContext">Owner context.</param>
        /// <returns>Returns the DataType that is set, on the editor</returns>
        public override Type GetDataType(object ownerContext)
        {
            return typeof(decimal);
        }

        /// <summary>
        /// Returns the ImageList .
        /// </summary>
        /// <param name="ownerContext">Owner context.</param>
        /// <returns>Returns the ImageList that is set, on the editor</returns>
        public override ImageList GetImageList(object ownerContext)
        {
			return this.control.ImageList;
        }

        /// <summary>
        /// Returns Nullable
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override bool IsNullable(object ownerContext)
        {
            // The owner always reports nullable, which lets the editor accept an empty value and
            // matches the control's null state.
            return true;
        }

    }
}
