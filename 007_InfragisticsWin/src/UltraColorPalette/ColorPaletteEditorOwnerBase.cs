using System;
using System.Windows.Forms;
using Infragistics.Shared;

using Infragistics.Win.UltraColorPalette.UIElements;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Provides an implementation of the base EmbeddableEditorOwner for the ColorPalette.
	/// </summary>
	internal abstract class ColorPaletteEditorOwnerBase : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ColorPaletteEditorOwnerBase"/> class.
		/// </summary>
		/// <param name="colorPalette">Specifies the <see cref="Infragistics.Win.UltraColorPalette.UltraColorPalette"/> instance that owns this embeddable editor owner.</param>
		public ColorPaletteEditorOwnerBase(Infragistics.Win.UltraColorPalette.UltraColorPalette colorPalette)
		{
			// Every palette-facing member of this class reads this field, so the owner is tied to
			// one palette for its whole life.
			this.colorPalette = colorPalette;
		}
		Infragistics.Win.UltraColorPalette.UltraColorPalette colorPalette;
		/// <summary>
		/// Gets the <see cref="Infragistics.Win.UltraColorPalette.UltraColorPalette"/> instance that this embeddable editor owner is associated with.
		/// </summary>
		public Infragistics.Win.UltraColorPalette.UltraColorPalette ColorPalette
		{
			get { return this.colorPalette; }
		}

		#region Infrastructure
		/// <summary>
		/// Gets the <see cref="Infragistics.Win.UltraColorPalette.UltraColorPalette"/> control the associated UIElement.
		/// </summary>
		public UltraColorPaletteUIElement ColorPaletteControlUIElement
		{
			get { return this.ColorPalette.UIElement; }
		}

		/// <summary>
		/// -1 means no tab position has been assigned yet.
		/// </summary>
		int tabIndex = -1;

		internal int TabIndex
		{
			get { return this.tabIndex; }
			set { this.tabIndex = value; }
		}
		#endregion

		#region DesignMode

		/// <summary>
		/// Returns true if the owning control is in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				return this.colorPalette.IsDesignMode;
			}
		}
		#endregion // DesignMode

		#region Methods (Public)
		/// <summary>
		/// Gets the winforms control that should be used to re-position the embeddable element with.
		/// </summary>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <returns>The <see cref="Infragistics.Win.UltraColorPalette.UltraColorPalette"/> control that contains this embeddable editor.</returns>
		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return this.colorPalette;
		}
		#endregion Methods (Public)

		#region IsKeyMapped

		/// <summary>
		/// Determines if a mnemonic or return key is relevant to the OwnerContext.
		/// </summary>
		public override bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
		{
			// Tab is claimed as mapped so the palette can move focus between its own embedded
			// editors, not pass Tab on to the form.
			if (keyData == Keys.Tab)
				return true;

			return base.IsKeyMapped(keyData, element);
		}
		#endregion IsKeyMapped

		#region OnEditorMouseDown

		/// <summary>
		/// Called when the embeddable editor has received a MouseDown action.
		/// </summary>
		/// <param name="embeddableElem">Embeddable UIElement that was clicked on.</param>
		/// <param name="e">Instance of <see cref="EmbeddableMouseDownEventArgs"/> containing parameters.</param>
		public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
		{
			// The base handling runs before the focus record is updated, so anything it does still
			// sees the previous focused element.
			base.OnEditorMouseDown(embeddableElem, e);
			// This focus record is what ShouldDrawFocus compares against, so clicking an editor
			// moves the focus indicator to it.
			this.ColorPaletteControlUIElement.ElementWithFocus = embeddableElem;
		}
		#endregion OnEditorMouseDown

		#region ShouldDrawFocus

		/// <summary>
		/// Returns true out if focus indicators should be drawn based on the current state of things. 
		/// </summary>
		/// <param name="ownerContext">Object that provides the context used to identify the appropriate embeddable editor.</param>
		/// <returns><b>True</b> if the embeddable editor represented by this owner's context should be displayed with focus indicators.</returns>
		/// <seealso cref="OwnerBase.DrawFocusRectApplies"/>
		public override bool ShouldDrawFocus(object ownerContext)
		{
			// May be null if the element tree has not been built; in that case the base rule
			// decides.
			EmbeddableUIElementBase embeddableUIElementBase = this.GetEditorElement(ownerContext);

			if (embeddableUIElementBase != null && embeddableUIElementBase == this.ColorPaletteControlUIElement.ElementWithFocus)
				return true;

			return base.ShouldDrawFocus(ownerContext);
		}
		#endregion
	}
}
