using System;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinForm;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormCaptionUIElement Class

	/// <summary>
	/// The element that contains the form title and caption text; may be displayed within a <see cref="UltraFormCaptionAreaUIElement"/>.
	/// </summary>
	public class UltraFormCaptionUIElement : FormattedTextUIElement
	{
		internal UltraFormCaptionUIElement( UltraFormCaptionAreaUIElement parent ) 
		: base( parent )
		{
			// Since we never wrap the text, explicitly set the property
			// so it will be initialized.
			this.WrapText = DefaultableBoolean.False;
		}

		#region Accessibility Related Code

		private FormStyleSettings FormStyleSettings
		{
			get{ return this.GetContext( typeof(FormStyleSettings) ) as FormStyleSettings; }
		}

		#endregion Accessibility Related Code

		#region Overrides

		/// <summary>
		/// Virtual method called when Element requires appearance properties.
		/// </summary>
		/// <param name="appearance">Reference to unresolved AppearanceData structure that is to be populated with appearance properties.</param>
		/// <param name="requestedProps">Flags specifying the specific properties requested.</param>
		/// <remarks>
		/// <p class="body">Control that implements this element should override this method in order to
		/// supply the element with the appropriate appearnce attributes.
		/// These attributes are passed as an unresolved AppearanceData reference. Appearance properties
		/// are resolved based on a type of cascading logic. For instance, if the ForeColor property
		/// has not been set for a particular appearance, a default state or value will be resolved
		/// from the user interface role that was supplied.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			FormStyleSettings styleSettings = this.FormStyleSettings;

			if ( null != styleSettings )
			{
				// Only the font, alignment, image and trimming properties are taken
				// from the resolved caption area appearance.
				//
				AppearancePropFlags captionAreaMask = AppearancePropFlags.FontName | AppearancePropFlags.TextHAlign | 
					AppearancePropFlags.TextVAlign | AppearancePropFlags.ImageHAlign | 
					AppearancePropFlags.ImageVAlign | AppearancePropFlags.Image | 
					AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | 
					AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | 
					AppearancePropFlags.FontSize | AppearancePropFlags.TextTrimming;
				// The XOR removes the mask bits from AllRender, leaving every render property
				// except the font, alignment, image and trimming ones.
				AppearancePropFlags captionAreaExcludingMask = AppearancePropFlags.AllRender ^ captionAreaMask;
				AppearancePropFlags toResolve = requestedProps & captionAreaExcludingMask;

				// Exclude the other properties while resolving the caption area appearance.
				requestedProps = (AppearancePropFlags)( (long)requestedProps & ~(long)toResolve );

				styleSettings.ResolveCaptionAreaAppearance( ref appearance, ref requestedProps );

				// Put these back.
				//
				requestedProps = requestedProps | toResolve;
			}

			base.InitAppearance( ref appearance,
				ref requestedProps );

			// After inheriting from the base appearance, reset these flags to non-resolved.
			//
			requestedProps = requestedProps & ~AppearancePropFlags.FontData;
		}

		/// <summary>
		/// Helper function used to position the child elements in the ChildElementCollection. This version sets the
		/// displayed value to the current caption of the form before positioning the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Update the text of the element to use the caption text of the owning
			// form.
			//
			FormStyleSettings styleSettings = this.FormStyleSettings;

			if ( null != styleSettings )
				this.Value = styleSettings.CurrentCaptionValue;

			base.PositionChildElements ();
		}

		#endregion //Overrides

		#region GdiDrawStringFlags

		/// <summary>
		/// Returns flags that should be used when calling Graphics.DrawString.
		/// </summary>
		protected internal override GdiDrawStringFlags GdiDrawStringFlags
		{
			get
			{
				// Assumes style settings are reachable; there is no null check here, unlike the
				// other members.
				return this.FormStyleSettings.GetGdiDrawStringFlagsForCaption( base.GdiDrawStringFlags );
			}
		}
		#endregion // GdiDrawStringFlags
	}
	#endregion //UltraFormCaptionUIElement Class
}
