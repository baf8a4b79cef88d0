/*
 * Lays out and styles the caption strip of a peek control. Appearance comes first from the owning
 * PeekControl's caption resolution. During layout, the control's editor supplies an embeddable
 * element sized to CaptionRect, which becomes this element's only child. That element is kept in a
 * field and passed back to the editor on each layout pass so that it can be reused. Nothing is
 * positioned when the element is not hosted by a PeekControl with an editor owner.
 */
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;

using Infragistics.Shared;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.Peek.UIElements
{
    public class PeekCaptionUIElement : UIElement
    {
        #region Private Members

        // Keep a local reference to the embeddable so it doesn't get
        // recreated with each Position pass.
        //
        private EmbeddableUIElementBase embeddableElement = null;

        #endregion //Private Members

        #region Constructor

        public PeekCaptionUIElement(UIElement parent)
            : base(parent)
        { }

        #endregion //Constructor

        #region Base Override

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// The peek control resolves the caption appearance before the base does, so its values
			// fill the requested flags first and the base only supplies what is still requested.
			this.PeekControl.ResolveCaptionAppearance(ref appearance, ref requestedProps, this.UIRole);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void PositionChildElements()
        {
            PeekControl tipControl = this.PeekControl;

            // The embeddable is only requested when there is an editor owner and a non-empty
            // caption area. Otherwise the existing children are left as they were.
            if (tipControl.EditorOwnerInternal != null)
            {
                if (!tipControl.CaptionRect.IsEmpty)
                {
                    #region Create embeddable element

                    // Get an embeddable to the Header rect.
                    //
                    this.embeddableElement = tipControl.Editor.GetEmbeddableElement(this,
                                                                                    tipControl.EditorOwnerInternal,
                                                                                    tipControl,
                                                                                    true,
                                                                                    true,
                                                                                    false,
                                                                                    false,
                                                                                    this.embeddableElement);
                    #endregion //Create embeddable element

                    // We should not clear the Child Elements after we add one
                    this.ChildElements.Clear();

                    // Add the embeddable element to the element tree.
                    //
                    if (this.embeddableElement != null)
                    {
                        // The embeddable takes the unadjusted CaptionRect. The parent
                        // PeekUIElement sizes this element larger by the caption margin.
                        this.embeddableElement.Rect = tipControl.CaptionRect;
                        this.ChildElements.Add(this.embeddableElement);
                    }
                }
            }

            base.PositionChildElements();
        }
		#endregion //Base Override

		#region Properties

		/// <summary>
		///  Returns the UI Role associated with the PeekCaptionUIElement. Can be null.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				PeekControl peekControl = this.PeekControl;

				if (peekControl == null)
					return null;

				// This returns null when the hosting control is not a PeekControl, and the base
				// appearance logic then has no role to apply.
				return peekControl.PeekCaptionUIRole;
			}
		}

		private PeekControl PeekControl
		{
			get { return this.Control as PeekControl; }
		}
        #endregion //Properties
    }
}
