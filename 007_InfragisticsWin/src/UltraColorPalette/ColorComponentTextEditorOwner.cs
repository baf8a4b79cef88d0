using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Provides an <see cref="EmbeddableEditorOwnerBase"/> implementation for text color-component editors associated with the <see cref="UltraColorPalette"/> control.
	/// </summary>
	/// <remarks>
	/// <para class="body">This class is not intended to be used outside custom UltraColorPalette controls.</para>
	/// </remarks>
	internal class ColorComponentTextEditorOwner : ColorPaletteEditorOwnerBase
	{
		/// <summary>
		/// Fixed for the life of the owner; every override below switches on it, so one owner
		/// serves exactly one channel editor.
		/// </summary>
		private ColorComponent colorComponent;

		#region Constructor

		public ColorComponentTextEditorOwner(Infragistics.Win.UltraColorPalette.UltraColorPalette colorPalette, Infragistics.Win.ColorComponent colorComponent) : base(colorPalette)
		{
			this.colorComponent = colorComponent;
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region GetDataType

		/// <summary>
		/// Returns the underlying datatype that the editor is supposed to work with.
		/// </summary>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <returns><see cref="Type"/> instance of underlying datatype</returns>
		public override Type GetDataType(object ownerContext)
		{
			// Every channel, including the default branch, reports int, which is why GetMinValue
			// and GetMaxValue return int literals that cast straight to this type.
			switch (colorComponent)
			{
				case ColorComponent.Red:
				case ColorComponent.Green:
				case ColorComponent.Blue:
				case ColorComponent.Alpha:
					return typeof(int);
				case ColorComponent.Hue:
				case ColorComponent.Saturation:
				case ColorComponent.Luminance:
					return typeof(int);
				case ColorComponent.Cyan:
				case ColorComponent.Magenta:
				case ColorComponent.Yellow:
				case ColorComponent.Key:
					return typeof(int);
				default:
					return typeof(int);
			}
		}
		#endregion GetDataType

		#region GetEditor

		/// <summary>
		/// Returns a XxxEditorWithText instance to associate with this owner.
		/// </summary>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <returns>A <see cref="EmbeddableEditorBase"/> instance (a xxxEditorWithText instance).</returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			// The editor instance comes from the palette per channel, so this owner only supplies
			// context and does not create or own the editor.
			return this.ColorPalette.GetColorComponentTextBoxEditor(this.colorComponent);
		}
		#endregion GetEditor

		#region GetEditorElement

		/// <summary>
		/// Returns the UIElement thet represents the specified context.
		/// </summary>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <remarks>
		/// <p class="body">By default this method will send in the owner context instance to the
		/// UIElement tree's GetCurrentWithContext method to find an element matching that
		/// context. Derived owners may provide custom logic.</p>
		/// </remarks>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			// The element tree can be missing before the control has been laid out; null here
			// means no editor element is found.
			UIElement mainUIElement = ((IUltraControlElement)this.ColorPalette).MainUIElement;
			if (mainUIElement == null)
				return null;

			// Narrows the search to the ColorComponentUIElement whose context is this channel, so
			// editors for other channels in the same tree are not matched.
			mainUIElement = mainUIElement.GetDescendant(typeof(Infragistics.Win.UltraColorPalette.UIElements.ColorComponentUIElement), this.colorComponent);

			if (mainUIElement == null)
				return null;

			// The embeddable element type depends on the editor, so it is looked up from the
			// editor instead of being hard-coded.
			Type type = this.GetEditor(ownerContext).GetEmbeddableElementType();
			return mainUIElement.GetDescendant(type) as EmbeddableUIElementBase;
		}
		#endregion GetEditorElement

		#region GetPromptChar
		/// <summary>
		/// Returns the value to be used to represent non-literal character positions of the masked text box.
		/// </summary>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <param name="promptChar">[Out] a char containing the value to be use as the prompt character.</param>
		/// <returns>a value indicating whether or not the operation was successful</returns>
		public override bool GetPromptChar(object ownerContext, out char promptChar)
		{
			// All channels use a space, so unfilled positions in the three-digit mask show as
			// blanks and not as prompt characters.
			switch (this.colorComponent)
			{
				#region Normal Colors
				#region Red
				case ColorComponent.Red:
					promptChar = ' ';
					break;
				#endregion Red

				#region Green
				case ColorComponent.Green:
					promptChar = ' ';
					break;
				#endregion Green

				#region Blue
				case ColorComponent.Blue:
					promptChar = ' ';
					break;
				#endregion Blue

				#region Saturation
				case ColorComponent.Saturation:
					promptChar = ' ';
					break;
				#endregion Saturation

				#region Hue
				case ColorComponent.Hue:
					promptChar = ' ';
					break;
				#endregion Hue

				#region Luminance
				case ColorComponent.Luminance:
					promptChar = ' ';
					break;
				#endregion Luminance

				#region Alpha
				case ColorComponent.Alpha:
					promptChar = ' ';
					break;
				#endregion Alpha
				#endregion Normal Colors

				#region CMYK Colors
				#region Cyan
				case ColorComponent.Cyan:
					promptChar = ' ';
					break;
				#endregion Cyan

				#region Magenta
				case ColorComponent.Magenta:
					promptChar = ' ';
					break;
				#endregion Magenta

				#region Yellow
				case ColorComponent.Yellow:
					promptChar = ' ';
					break;
				#endregion Yellow

				#region Key
				case ColorComponent.Key:
					promptChar = ' ';
					break;
				#endregion Key
				#endregion CMYK Colors

				#region Default
				default:
					promptChar = ' ';
					break;
				#endregion Default
			}

			// Always returns true because every branch assigns promptChar.
			return true;
		}
		#endregion GetPromptChar

		#region GetMaskInfo
		/// <summary>
		/// Returns the mask and related information to support the editor though its
		/// <see cref="Infragistics.Win.UltraWinMaskedEdit.MaskInfo"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Attention: Do not use this method as a means to query the masked editor for it's MaskInfo property.</b>
		/// </p>
		/// </remarks>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <param name="mask">The user-defined input mask. Required if the mask's mode is User-Defined Input Mask.</param>
		/// <param name="dataMode">A <see cref="Infragistics.Win.UltraWinMaskedEdit.MaskMode"/> that indicates how the input mask is interpreted when deriving the underlying data value from the previously parsed masked text.</param>
		/// <param name="displayMode">A <see cref="Infragistics.Win.UltraWinMaskedEdit.MaskMode"/> that indicates how the input mask is interpreted when deriving the display (i.e., Text) value from the previously parsed masked text.</param>
		/// <param name="clipMode">A <see cref="Infragistics.Win.UltraWinMaskedEdit.MaskMode"/> that indicates how the input mask is interpreted when deriving the clip value from the previously parsed masked text.</param>
		/// <returns>A boolean indicating whether or not the operation was successful.</returns>
		public override bool GetMaskInfo(object ownerContext, out string mask, out Infragistics.Win.UltraWinMaskedEdit.MaskMode dataMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode displayMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode clipMode)
		{
			// Every channel uses the same three-digit numeric mask in Raw mode, so data, display
			// and clipboard values carry no literals or prompt characters.
			switch (this.colorComponent)
			{
				#region Normal Colors
				#region Red
				case ColorComponent.Red:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					// Three digits cover every maximum that GetMaxValue returns: 255 for 8-bit
					// channels, 359 for hue and 100 for CMYK.
					mask = "nnn";
					break;
				#endregion Red

				#region Green
				case ColorComponent.Green:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Green

				#region Blue
				case ColorComponent.Blue:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Blue

				#region Saturation
				case ColorComponent.Saturation:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Saturation

				#region Hue
				case ColorComponent.Hue:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Hue

				#region Luminance
				case ColorComponent.Luminance:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Luminance

				#region Alpha
				case ColorComponent.Alpha:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Alpha
				#endregion Normal Colors

				#region CMYK Colors
				#region Cyan
				case ColorComponent.Cyan:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Cyan

				#region Magenta
				case ColorComponent.Magenta:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Magenta

				#region Yellow
				case ColorComponent.Yellow:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Yellow

				#region Key
				case ColorComponent.Key:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Key
				#endregion CMYK Colors

				#region Default
				default:
					dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
					mask = "nnn";
					break;
				#endregion Default
			}

			// Always returns true because every branch assigns all four out values.
			return true;
		}
		#endregion GetMaskInfo

		#region GetMaxValue
		/// <summary>
		/// Returns the maximum allowable value.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>NOTE:</b> The value returned must be a type castable to the DataType associated with this editor or a value of null to represent no constraint.</p>
		/// </remarks>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <returns>A <see cref="object"/> instance indicating the maximum value or null if no maximum value is defined.</returns>
		public override object GetMaxValue(object ownerContext)
		{
			// Each maximum must be castable to int, the type GetDataType reports, and must fit the
			// three-digit mask.
			switch (this.colorComponent)
			{
				#region Normal Colors
				#region Red
				case ColorComponent.Red:
					return 0xff;
				#endregion Red

				#region Green
				case ColorComponent.Green:
					return 0xff;
				#endregion Green

				#region Blue
				case ColorComponent.Blue:
					return 0xff;
				#endregion Blue

				#region Hue
				case ColorComponent.Hue:
					// Hue wraps around, so 360 would equal 0; the editor range is 0 to 359.
					return 360 - 1;
				#endregion Hue

				#region Saturation
				case ColorComponent.Saturation:
					// Saturation and luminance are edited on a 0-255 scale to match the scaling in
					// GetValue, not as percentages.
					return 0xff;
				#endregion Saturation

				#region Luminance
				case ColorComponent.Luminance:
					return 0xff;
				#endregion Luminance

				#region Alpha
				case ColorComponent.Alpha:
					return 0xff;
				#endregion Alpha
				#endregion Normal Colors

				#region CMYK Colors
				#region Cyan
				case ColorComponent.Cyan:
					// CMYK channels are edited as whole percentages, matching the times-100
					// scaling in GetValue.
					return 100;
				#endregion Cyan

				#region Magenta
				case ColorComponent.Magenta:
					return 100;
				#endregion Magenta

				#region Yellow
				case ColorComponent.Yellow:
					return 100;
				#endregion Yellow

				#region Key
				case ColorComponent.Key:
					return 100;
				#endregion Key
				#endregion CMYK Colors

				#region Default
				default:
					return 0xff;
				#endregion Default
			}
		}
		#endregion GetMaxValue

		#region GetMinValue
		/// <summary>
		/// Returns the minimum allowable value.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>NOTE:</b> The value returned must be a type castable to the DataType associated with this editor or a value of null to represent no constraint.</p>
		/// </remarks>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <returns>A <see cref="object"/> instance indicating the minimum value or null if no minimum value is defined.</returns>
		public override object GetMinValue(object ownerContext)
		{
			// Every channel has a lower bound of 0; only the maximum differs.
			switch (this.colorComponent)
			{
				#region Normal Colors
				#region Red
				case ColorComponent.Red:
					return 0;
				#endregion Red

				#region Green
				case ColorComponent.Green:
					return 0;
				#endregion Green

				#region Blue
				case ColorComponent.Blue:
					return 0;
				#endregion Blue

				#region Hue
				case ColorComponent.Hue:
					return 0;
				#endregion Hue

				#region Saturation
				case ColorComponent.Saturation:
					return 0;
				#endregion Saturation

				#region Luminance
				case ColorComponent.Luminance:
					return 0;
				#endregion Luminance

				#region Alpha
				case ColorComponent.Alpha:
					return 0;
				#endregion Alpha
				#endregion Normal Colors

				#region CMYK Colors
				#region Cyan
				case ColorComponent.Cyan:
					return 0;
				#endregion Cyan

				#region Magenta
				case ColorComponent.Magenta:
					return 0;
				#endregion Magenta

				#region Yellow
				case ColorComponent.Yellow:
					return 0;
				#endregion Yellow

				#region Key
				case ColorComponent.Key:
					return 0;
				#endregion Key
				#endregion CMYK Colors

				#region Default
				default:
					return 0;
				#endregion Default
			}
		}
		#endregion GetMinValue

		#region GetValue
		/// <summary>
		/// Returns the underlying data value or null if no underlying value exists in the owner context.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>NOTE: </b>The UltraGrid and UltraCombo controls implement the GetValue method in a manner that 
		/// represents how the value of the active editor may be retrieved. To support Grid-like scenarios, custom EmbeddableEditorOwnerBase-derived 
		/// classes that wish to retrieve data dynamically should return an Object[] containing the DataSource, DataMember and property name.</p>
		/// </remarks>
		/// <returns>Returns the underlying data value or null if no underlying value exists in the owner context.</returns>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		public override object GetValue(object ownerContext)
		{
			// Each value here must stay within the range that GetMinValue and GetMaxValue give for
			// the same channel.
			switch (this.colorComponent)
			{

				#region Normal Colors

				case ColorComponent.Alpha:
					// Color.A, R, G and B are bytes, so these branches return a boxed byte and not
					// an int.
					return this.ColorPalette.Color.A;

				case ColorComponent.Red:
					return this.ColorPalette.Color.R;

				case ColorComponent.Green:
					return this.ColorPalette.Color.G;

				case ColorComponent.Blue:
					return this.ColorPalette.Color.B;

				case ColorComponent.Luminance:
					// GetBrightness returns a float from 0 to 1, so scaling by 255 gives 0-255;
					// for example 0.5 becomes 127.5, which is rounded here to a whole int.
					return (int)Math.Round(this.ColorPalette.Color.GetBrightness() * 0xff);

				case ColorComponent.Saturation:
					// Same 0-1 to 0-255 scaling as luminance, and the result is also rounded to a
					// whole int.
					return (int)Math.Round(this.ColorPalette.Color.GetSaturation() * 0xff);

				case ColorComponent.Hue:
					return this.ColorPalette.GetHue();

				#endregion Normal Colors

				#region CMYK Values
				case ColorComponent.Cyan:
					// The CMYK fraction from 0 to 1 is scaled to a percentage and truncated; for
					// example 0.456 becomes 45, not 46.
					return (int)(ColorPickerUtils.GetCMYKComponent(this.ColorPalette.Color, ColorComponent.Cyan) * 100.0);

				case ColorComponent.Magenta:
					return (int)(ColorPickerUtils.GetCMYKComponent(this.ColorPalette.Color, ColorComponent.Magenta) * 100.0);

				case ColorComponent.Yellow:
					return (int)(ColorPickerUtils.GetCMYKComponent(this.ColorPalette.Color, ColorComponent.Yellow) * 100.0);

				case ColorComponent.Key:
					return (int)(ColorPickerUtils.GetCMYKComponent(this.ColorPalette.Color, ColorComponent.Key) * 100.0);
				#endregion CMYK Values

			}

			// Reached only for a channel with no case above; 0 is the shared minimum of every
			// range.
			return 0;
		}
		#endregion GetValue

		#region ResolveAppearance

		/// <summary>
		/// Used to resolve the appearance information for the indicated editor at the current point in time.
		/// </summary>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <param name="appearance">Appearance instance containing the currently resolved data.</param>
		/// <param name="requestedProps">Flags indicating which information is yet to be resolved.</param>
		/// <param name="area">An enumeration value identifying the area (i.e. FormArea, OptionArea, RowArea, CellArea or GroupByArear) within the grid that the editor is needed to resolve appearance.</param>
		/// <param name="hotTracking">Indicates whether the caller is trying to resolve the hot-tracking appearance.</param>
		/// <param name="customArea">will always be null for non-grid scenarios.  will be string.empty for grid scenarios if the editor is not in customheadertype area or will map directly to the area name for the custom headertype.</param>
		/// <remarks>
		/// <para><see cref="AppearanceData"/> and <see cref="AppearancePropFlags"/> are structures and therefore must be passed by ref.
		/// </para>
		/// </remarks>
		/// <returns>True indicates that all of the information that was requested was resolved, however, the owner may limit what properties may be requested at any given time. If the owner was unable to resolved all of the requested, properties the value false is returned.</returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			// The palette's text-box appearance is applied first, so the base resolution fills in
			// only the properties still left in requestedProps.
			this.ColorPalette.ResolveTextBoxAppearance(ref appearance, ref requestedProps);

			return base.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
		}
		#endregion ResolveAppearance

		#endregion Base Class Overrides
	}
}
