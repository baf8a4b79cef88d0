using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Object containing editor setting properties for the <see cref="DefaultEditorOwner"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">An object which is returned by the <see cref="DefaultEditorOwner.Settings"/></p>
	/// <seealso cref="DefaultEditorOwner"/>
	/// </remarks>
	public class DefaultEditorOwnerSettings 
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DefaultEditorOwnerSettings()
		{
			
		}

		/// <summary>
		/// Gets/Sets the <see cref="IValueList"/> which contains the images/text which are used by controls 
		/// like the <see cref="EditorWithCombo"/> and <see cref="EditorWithMask"/>.
		/// </summary>
		public IValueList ValueList 
		{
			// Stored by reference; the owner returns this same instance from GetValueList.
			get { return this.valueList;}

			set { this.valueList = value; } 
		}

		/// <summary>
		/// Gets/Sets the format string used by the editor.
		/// </summary>        
		public System.String Format
		{
			get { return this.format; }

			set { this.format = value; }
		}

		/// <summary>
		/// Gets/Sets the format provider used by the editor.
		/// </summary>        
		public System.IFormatProvider FormatProvider
		{
			get { return this.formatProvider; }

			set { this.formatProvider = value; }
		}
		
		/// <summary>
		/// Gets/Sets the MaskInput property which is the edit mask used to format the value of the editor. 
		/// </summary>
		public System.String MaskInput
		{
			// Null means no mask; the owner then ignores MaskDataMode, MaskDisplayMode and
			// MaskClipMode.
			get { return this.maskInput; }

			set { this.maskInput = value; }
		}
		
		/// <summary>
		/// Gets/Sets the MaskDataMode setting the editor.
		/// </summary>
		public UltraWinMaskedEdit.MaskMode MaskDataMode
		{
			get { return this.dataMode; }

			set 
			{ 
				// Enum.IsDefined rejects any cast integer outside the MaskMode members, so the
				// field only ever holds a named value. The same check guards the two mask mode
				// setters below.
				if(!Enum.IsDefined(typeof(UltraWinMaskedEdit.MaskMode), value))
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(UltraWinMaskedEdit.MaskMode));

				this.dataMode = value; 
			}
		}

		/// <summary>
		/// Gets/Sets the MaskDisplayMode settings for the editor.
		/// </summary>
		public UltraWinMaskedEdit.MaskMode MaskDisplayMode
		{
			get { return this.displayMode; }

			set 
			{ 
				if(!Enum.IsDefined(typeof(UltraWinMaskedEdit.MaskMode), value))
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(UltraWinMaskedEdit.MaskMode));

				this.displayMode = value; 
			}
		}

		/// <summary>
		/// Gets/Sets the MaskClipMode which specifies how literals are treated from the control's text. 
		/// </summary>
		public UltraWinMaskedEdit.MaskMode MaskClipMode
		{
			get { return this.clipMode; }

			set 
			{ 
				if(!Enum.IsDefined(typeof(UltraWinMaskedEdit.MaskMode), value))
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(UltraWinMaskedEdit.MaskMode));

				this.clipMode = value; 
			}
		}

		/// <summary>
		/// Gets/Sets the maximum number of characters to be allowed within a text box control.
		/// </summary>
		public int MaxLength 
		{
			// No range check is made here; the owner treats any value below 1 as unset.
			get { return this.maxLength; }

			set { this.maxLength = value;}
		}
			
		/// <summary>
		/// Gets/Sets the maximum value allowed for the editor.
		/// </summary>
		public object MaxValue
		{
			get { return this.maxValue;}

			set { this.maxValue = value;}
		}

		/// <summary>
		/// Gets/Sets the minimum value allowed for the editor.
		/// </summary>
		public object MinValue
		{
			get { return this.minValue;}

			set { this.minValue = value;}
		}
		
		/// <summary>
		/// Gets/Sets the <see cref="UIElementButtonStyle"/> used by the buttons in the editor.
		/// </summary>
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }

			set 
			{
				// Any named value is accepted, including Default, but the owner treats Default as
				// "no style supplied".
				if(!Enum.IsDefined(typeof(UIElementButtonStyle), value) )
					throw new InvalidEnumArgumentException( "value", (int) value, typeof(UIElementButtonStyle));
				
				this.buttonStyle = value;
			}
		}

		/// <summary>
		/// Gets/Sets the ImageTransparentColor used when applying pictures in the editors.
		/// </summary>
		public Color ImageTransparentColor 
		{
			get 
			{ 
				return this.imageTransparentColor; 
			}

			set { this.imageTransparentColor = value; }
		
		}

		/// <summary>
		/// Gets/Sets the ScrollBars used in the multiline TextBox.
		/// </summary>
		public ScrollBars TextBoxScrollbars 
		{
			get 
			{ 
				return this.textboxScrollBars; 
			}

			set 
			{ 
				// ScrollBars is not a flags enum, so combined or out-of-range integers fail this
				// check.
				if(!Enum.IsDefined(typeof(ScrollBars), value) )
					throw new InvalidEnumArgumentException( "value", (int) value, typeof(ScrollBars));
				     
				this.textboxScrollBars = value;
			}
		
		}

		/// <summary>
		/// Gets/Sets the data type used to determine the constraints when assigning values to the editor.
		/// </summary>
		public Type DataType 
		{
			get { return this.dataType; }

			set { this.dataType = value; }
		}
		
		/// <summary>
		/// Gets or sets the value constraint instance to be used by the default owner
		/// </summary>
		/// <remarks>
		/// <b>ValueConstraint.DataType</b> should not be used to set the type of the editor.<see cref="DataType"/> property
		/// should be used instead.
		/// </remarks>
		/// <seealso cref="EditorWithText"/>
		/// <seealso cref="ValueConstraint"/>
		public ValueConstraint ValueConstraint
		{
			// The getter creates an empty constraint on first read, so reading this property makes
			// HasValueConstraint true from then on.
			get 
			{ 
				if( null == this.valueConstraint )
					this.valueConstraint = new ValueConstraint();

				return this.valueConstraint; 
			}

			set
			{ 
				this.valueConstraint = value; 
			}
		}

		/// <summary>
		/// Indicates whether the settings object has a value constraint instance. Default is false
		/// </summary>
		public bool HasValueConstraint
		{
			// Code that must not create the constraint as a side effect should test this before
			// reading ValueConstraint.
			get 
			{
				return null != this.valueConstraint;
			}
		}

		#region Private Member Vars
		private IValueList				valueList = null;
		private string					format = null;
		private System.IFormatProvider	formatProvider = null;
		private string					maskInput;

		/// <summary>
		/// The three mask modes start as the MaskMode value of 0, which the setters' validation
		/// never runs on.
		/// </summary>
		private UltraWinMaskedEdit.MaskMode dataMode;
		private UltraWinMaskedEdit.MaskMode displayMode;
		private UltraWinMaskedEdit.MaskMode clipMode;
		
		private int						maxLength;

		private object					maxValue;
		private object					minValue;

		private UIElementButtonStyle	buttonStyle;
		/// <summary>
		/// Empty is the unset sentinel the owner checks before returning a transparent color.
		/// </summary>
		private Color					imageTransparentColor	= Color.Empty;
		private ScrollBars				textboxScrollBars;
		private Type dataType = null;
		private ValueConstraint valueConstraint;
		#endregion
	}
}
