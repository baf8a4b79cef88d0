#region Using directives

using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;

using Infragistics.Win;
using Infragistics.Win.Layout;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Represents the element that displays a section of the mask.
	/// </summary>
	public sealed class SectionUIElement : UIElement
	{
		#region Member Variables

		/// <summary>
		/// Set only through Initialize, which rejects null.
		/// </summary>
		private SectionBase section;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new SectionUIElement object.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="section">Associated section.</param>
		public SectionUIElement(UIElement parent, SectionBase section)
			: base(parent)
		{
			// Text may not be initialized yet, so set text
			// after the constructor of the base class completes.
			//
			this.Initialize(section);
		}

		internal void Initialize(SectionBase section)
		{
			if (section == null)
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_90"));

			this.section = section;
			// The section is the primary context, so lookups by context resolve to it.
			this.PrimaryContext = section;			
		}
		#endregion // Constructor

		#region Base Class Overrides

		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get
			{
				return (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
			}
		}

		internal EditorWithMask MaskedEdit
		{
			get
			{
				return (EditorWithMask)this.GetContext(typeof(EditorWithMask), true);
			}
		}

		/// <summary>
		/// Returns the section associated with this element.
		/// </summary>
		public SectionBase Section
		{
			get { return this.section; }
		}

		/// <summary>
		/// Overridden. Doesn't do anything since SectionUIElement do not draw background color.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing by default.
		}

		/// <summary>
		/// Overridden. Doesn not do anything since SectionUIElement does not have a background image.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden. Position embedded elements (just text at this point).
		/// </summary>
		protected override void PositionChildElements()
		{
			// if empty or not inside a MaskedEdit element - no chars are created
			if ((object) this.MaskedEdit == null)
				return;

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rectA = this.RectInsideBorders;
			Rectangle[] charRegions = this.Section.CalcCharRegions();
			int posElem = 0;
			UIElementsCollection tempElements = new UIElementsCollection(1 + this.Section.DisplayChars.Count);
			for (int i = 0, count = this.Section.DisplayChars.Count;
				i < count; i++)
			{
				DisplayCharBase pos = this.Section.DisplayChars[i];
				char ch = pos.GetDrawChar();
				// Only characters with a nonzero draw char get an element and use up a char
				// region; regions are taken in order.
				if (ch != '\0')//print only if char ( space inside EditMask is printable but empty, only ESC et al are non printable)
				{
					// Location is lower right character of cell
					if (posElem >= charRegions.Length)
						break; // Should not happen, strange since there are region for all display positions
					Rectangle rectA2 = charRegions[posElem++];
					// Extract element if possible, but don't chase down disposed ones
					DisplayCharUIElement elem = (DisplayCharUIElement)UIElement.ExtractExistingElement(oldElements, typeof(DisplayCharUIElement), true);
					if (elem == null)
					{
						elem = new DisplayCharUIElement(this, pos);
					}
					else
					{
						elem.Initialize(pos);
					}
				
					// Each character is moved to this element's origin and given the element's
					// full height, while CharHeight keeps the height it measured.
					rectA2.Offset(rectA.X, rectA.Y - rectA2.Y);
					int charHeight = rectA2.Height;
					if (rectA2.Height < rectA.Height)
						rectA2.Height = rectA.Height;
					elem.Rect = rectA2;
					
					elem.CharHeight = charHeight;
					
					tempElements.Add(elem);
				}
			}
			// Added in reverse order, so the last character comes first among the child elements.
			for (int i=tempElements.Count-1; i>=0; --i)
			{
				if (tempElements[i] != null)
					this.ChildElements.Add(tempElements[i]);
			}
			// Do NOT do anything with the 'oldElements' since these are the 
			// old element's child elements.
			tempElements.Clear();
			// Only the old list is cleared; reused elements now live in the new child collection.
			oldElements.Clear();
		}

		/// <summary>
		/// Overridden. Return none.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>
		/// Overridden. Creates appearance for the element.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			Section.ResolveAppearance(ref appData, ref requestedProps, MaskedEditEmbeddableElement, false);
		}

		/// <summary>
		/// Overridden. indicates that child cells should never be clipped (needed to support embedding).
		/// </summary>
		protected override bool ClipChildren
		{
			// Children are not clipped so embedded content can draw past this element's rectangle.
			get { return false; }
		}

		#endregion // Base Class Overrides
	}
}
