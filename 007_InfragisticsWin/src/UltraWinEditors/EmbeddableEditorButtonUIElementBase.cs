using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Base class of all embeddable editor elements that have editor buttons.
	/// </summary>
	public abstract class EmbeddableEditorButtonUIElementBase : EmbeddableUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="EmbeddableEditorButtonUIElementBase"/> class.
		/// </summary>
		/// <param name="parentElement">Parent element.</param>
		/// <param name="owner">The owner of the editor element.</param>
		/// <param name="editor">The editor of the editor element.</param>
		/// <param name="ownerContext">The context of the editor element.</param>
		/// <param name="includeEditElements">True if element should be created; otherwise null.</param>
		/// <param name="reserveSpaceForEditElements">True if space should be reserved for the elements; otherwise false.</param>
        /// <param name="drawOuterBorders">If false the container shouldn't draw borders around the entire element but just the backgrouns.</param>
        /// <param name="isToolTip">True if the editor element is a tooltip.</param>
        protected EmbeddableEditorButtonUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		#endregion //Constructor

		#region Methods

		#region CreateButtonElements

		/// <summary>
		/// Created and position button elements.
		/// </summary>
		/// <param name="workRect">Work rect. The work rect is adjusted as the buttons are positioned from the outside area of the work rect.</param>
		/// <param name="addButtonElements">True if button elements should be created; otherwise false if the work rect should be adjusted without creating the elements.</param>
		/// <param name="displayStyle">The display style where the buttons are being displayed.</param>
		/// <param name="clientRect">The client rect containing the buttons.</param>
		/// <param name="oldElements">Optional. The old buttons that existed before those buttons will be used to create the new buttons.</param>
		/// <returns>A collection of button elements or null if none were created.</returns>
		protected virtual System.Collections.ICollection CreateButtonElements(ref Rectangle workRect, bool addButtonElements, EmbeddableElementDisplayStyle displayStyle, Rectangle clientRect, UIElementsCollection oldElements)
		{
			EmbeddableEditorButtonBase embeddable = this.Editor as EmbeddableEditorButtonBase;

			if (embeddable != null)
			{
				// Nothing is laid out for an empty work rect or when neither side has buttons, and
				// null is returned.
				if (workRect.Width > 0 &&
					workRect.Height > 0 &&
					(embeddable.HasButtonsLeftForDisplay ||
					 embeddable.HasButtonsRightForDisplay))
				{
					List<UIElement> newButtons = null;

					// calculate the size of the buttons only once
					embeddable.CalculateButtonExtent(this.Owner, this.OwnerContext);

					// Pass 0 places the right-side buttons and pass 1 places the left-side
					// buttons; when space runs out during the right pass, the left buttons get no
					// space.
					for (int i = 0; i < 2; i++)
					{
						// Start with the right buttons first.
						bool buttonsAlignLeft = (i == 1);

						EditorButtonsCollection buttons = (buttonsAlignLeft ? embeddable.ButtonsLeftInternal : embeddable.ButtonsRightInternal);

						if (buttons.Count != 0)
						{
							int firstIndex, lastIndex, step;
							if (buttonsAlignLeft)
							{
								firstIndex = 0;
								lastIndex = buttons.Count;
								step = 1;
							}
							else
							{
								// Right-side buttons are walked from last to first because each
								// one is cut from the right edge, so the last button ends up
								// outermost on the right.
								firstIndex = buttons.Count - 1;
								lastIndex = -1;
								step = -1;						
							}

							for (int j = firstIndex; j != lastIndex; j += step)
							{
								// Process the next button
								EditorButtonBase button = buttons[j];
								if (button.Visible == false)
									continue;

								int WidthOfButton = button.WidthResolved;								
								// Buttons that are hidden or have zero width take no space and
								// create no element.
								if (WidthOfButton > 0)
								{
									// This also shrinks workRect by the button width, so later
									// buttons are placed inward from the ones already laid out.
									Rectangle buttonRect = Utilities.CalculateButtonRect(ref workRect, buttonsAlignLeft, WidthOfButton);																						

									// When addButtonElements is false, only workRect is adjusted,
									// so the call can be used to measure the remaining editor
									// area.
									if ( addButtonElements )
									{
										UIElement oldElement = null;
										if (oldElements != null)
										{
											// An existing element of the same type for the same
											// button is taken out of oldElements so it can be
											// reused instead of recreated.
											oldElement = UIElement.ExtractExistingElement(oldElements, button.UIElementType, true, button) as UIElement;
										}

										UIElement buttonElement = button.CreateUIElement(oldElement, this);											

										if (buttonElement != null)
										{
											buttonElement.Rect = buttonRect;

											if (newButtons == null)
												newButtons = new List<UIElement>(8);

											newButtons.Add(buttonElement);
										}
									}

									// A button may extend past the remaining space; once the width
									// reaches zero or below, no more buttons are placed.
									if (workRect.Width <= 0 || workRect.Height <= 0)
										break;
								}
							}

							// Leave early if there is no more room
							if (workRect.Width <= 0 || workRect.Height <= 0)
								return newButtons;
						}
					}

					// Null is returned when no elements were created, including when
					// addButtonElements is false.
					return newButtons;
				}
			}

			return null;
		}

		#endregion CreateButtonElements

		#endregion //Methods
	}

}
