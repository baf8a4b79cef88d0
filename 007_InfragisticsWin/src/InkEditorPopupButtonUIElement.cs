/*
 * Draws a button inside an embeddable editor that pops up the pen input panel of an ink provider,
 * and styles itself to match the editor's display style. Every member first finds the owning
 * editor element through GetEditorElement; when there is none, the base button behaviour is used.
 * InitAppearance chooses colours by display style and by the pressed, active and hot-tracked
 * states, clearing each resolved flag from requestedProps. A finally block then fills image
 * alignment and cursor defaults. The mouse handlers raise the editor element's application events
 * first; a left click then enters edit mode if needed and asks the ink provider to show its panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	using Infragistics.Win.AppStyling;

	#region InkEditorPopupButtonUIElement Class

	/// <summary>
	/// The <see cref="InkEditorPopupButtonUIElement"/> class.
	/// </summary>
	public class InkEditorPopupButtonUIElement : ImageAndTextButtonUIElement
	{
		#region Private Vars

		/// <summary>
		/// Starts in its default, empty state; the UIRole getter fills it on first access and
		/// reuses it after that.
		/// </summary>
		private UIRoleCache roleCache;

		#endregion Private Vars

		#region Constructor

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="parentElement">The parent element</param>
        /// <param name="image">The image</param>
        /// <param name="buttonType">Button Type</param>
        public InkEditorPopupButtonUIElement(UIElement parentElement, Image image, UIElementButtonType buttonType)
			: base(parentElement, buttonType)
		{
			// The image is stored on the base button; Initialize can replace it later without
			// touching the scaling and placement settings made here.
			this.Image = image;
			this.ScaleImage = ScaleImage.Never;
            this.UseTextPlacement = false;
		}

		#endregion Constructor

		#region Methods

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">Appearance object whose properties need to be initialized.</param>
		/// <param name="requestedProps">Appearance properties that were requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The try/finally makes the image alignment and cursor defaults apply on every path,
			// including the early return when no editor element is found.
			try
			{
				// The owning editor element supplies the display style, the owner and the owner
				// context that every branch below reads; it is null when the button is not nested
				// under an editor element.
				EmbeddableUIElementBase editorElement = this.GetEditorElement();

				if (null == editorElement)
				{
					// With no editor there is no display style to follow, so resolution is left
					// entirely to the base button; the finally block still runs after the return.
					base.InitAppearance(ref appearance, ref requestedProps);
					return;
				}

				// The display style is taken from the editor's owner, not from this element, so
				// the button always matches the editor that contains it.
				EmbeddableElementDisplayStyle displayStyle = editorElement.Owner.GetDisplayStyle(editorElement.OwnerContext);
				// Pressed means either a state button held down or the mouse currently down over
				// this element; in every branch below, pressed takes precedence over hot-tracked
				// or active.
				bool pressed = this.IsStateButtonDown ||
							   this.IsMouseDownAndOver;


				// Each branch clears the flag of every property it assigns from requestedProps, so
				// later resolvers and the finally block only see properties that are still
				// unresolved.
				switch (displayStyle)
				{
					// Office2003 and VisualStudio2005 share one branch that always uses a vertical
					// gradient and picks the colour pair from the style's own table, whether or
					// not those flags were requested.
					case EmbeddableElementDisplayStyle.Office2003:
					case EmbeddableElementDisplayStyle.VisualStudio2005:
						{
							// Vertical gradient style
							appearance.BackGradientStyle = GradientStyle.Vertical;
							// Cleared right after the unconditional assignment, so no later step
							// replaces the vertical gradient.
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;

							// Hot tracked or pressed?
							if (UltraWinEditors.Utilities.DrawAsActive(editorElement))
							{
								// For a hot-tracked editor that is not pressed, the gradient runs
								// light to dark; when pressed, the pair is reversed to dark then
								// light, so the same button appears pushed in.
								if (!pressed)
								{
									if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
									{
										// Not pressed
										appearance.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
										appearance.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
									}
									else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
									{
										// Not pressed
										appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
										appearance.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientDark;
									}
								}
								else
								{
									// Pressed: the dark colour becomes BackColor and the light one
									// BackColor2, reversing the not-pressed gradient.
									if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
									{
										// Pressed
										appearance.BackColor = Office2003Colors.HighlightMouseDownGradientDark;
										appearance.BackColor2 = Office2003Colors.HighlightMouseDownGradientLight;
									}
									else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
									{
										// Pressed
										appearance.BackColor = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientDark;
										appearance.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
									}
								}

								// Both colour flags are cleared in the hot-tracked path, whichever
								// of the two styles assigned them.
								requestedProps &= ~AppearancePropFlags.BackColor2;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
							else
							{
								// Normal
								if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
								{
									// When the editor is not drawn as active, Office2003 uses the
									// toolbar gradient and VisualStudio2005 uses its drop-down
									// button gradient.
									appearance.BackColor = Office2003Colors.ToolbarGradientLight;
									appearance.BackColor2 = Office2003Colors.ToolbarGradientDark;
								}
								else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
								{
									appearance.BackColor = VisualStudio2005ColorTable.Colors.DropDownButtonGradientLight;
									appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DropDownButtonGradientDark;
								}

								// Cleared here too, so a resting button also keeps the style's
								// gradient instead of any colours resolved later.
								requestedProps &= ~AppearancePropFlags.BackColor2;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							break;
						}

					// OfficeXP is flat: the gradient is switched off and a hot-tracked editor gets
					// a single highlight BackColor, with a separate colour for the pressed state.
					case EmbeddableElementDisplayStyle.OfficeXP:
						{
							// No gradient style
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;

							// Hot tracked or pressed?
							if (UltraWinEditors.Utilities.DrawAsActive(editorElement))
							{
								if (!pressed)
								{
									// Not pressed
									appearance.BackColor = XPItemColor.HighlightMouseOver;
								}
								else
								{
									// Pressed
									appearance.BackColor = XPItemColor.HighlightMouseDown;
								}

								requestedProps &= ~AppearancePropFlags.BackColor;

								// Only a pressed button with no OS theme active gets a forecolor
								// here, and only when its control does not resolve to OS themes;
								// this keeps the content readable against the pressed highlight.
								if (pressed && !XPThemes.IsThemeActive)
								{
									// The control may not be an UltraControlBase; in that case the
									// cast yields null and the forecolor is left for the fallback
									// below.
									UltraControlBase ultraControl = this.Control as UltraControlBase;

									if (ultraControl != null && !ultraControl.UseOsThemesResolved)
									{
										appearance.ForeColor = SystemColors.HighlightText;
										requestedProps &= ~AppearancePropFlags.ForeColor;
									}
								}
							}

							// VS Fix
							if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
							{
								// Fallback used when no highlight was applied, for example when
								// the editor is not drawn as active, and BackColor is still
								// requested and unset.
								appearance.BackColor = SystemColors.Control;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							// Gives the forecolor the standard control text colour when neither
							// the pressed case above nor anything earlier set it.
							if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) != 0)
							{
								appearance.ForeColor = SystemColors.ControlText;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}

							break;
						}
					// Office2007 ranks four states for each property: pressed, then active, then
					// an editor drawn as active, then idle. Each property is assigned only when
					// its flag is still requested.
					case EmbeddableElementDisplayStyle.Office2007:
						{
							// Scope the effect of the IsInEditMode query within the scope of the parent editor itself rather than within the scope of the element.
							bool drawEditorAsActive = UltraWinEditors.Utilities.DrawAsActive(editorElement);
							// Edit mode alone is not enough; it counts only if the editor's
							// control, or any of its children, holds focus.
							bool isInEditMode = editorElement.IsInEditMode;

							// When the owner's control is not a WinForms Control, the pattern
							// match fails and edit mode is treated as false.
							if (isInEditMode)
								isInEditMode = editorElement.Owner.GetControl(editorElement.OwnerContext) is System.Windows.Forms.Control control
													// Check if any children contain focus as well
													? control.ContainsFocus
													: false;

							// Active means the editor is editing with focus inside it, or the
							// mouse is over this button. For example, hovering the button of an
							// unfocused editor still counts as active.
							bool active = isInEditMode || this.IsMouseOver;

							#region BackColor

							// BackColor is resolved in all four states; the idle state uses the
							// editor's plain back colour.
							if ((AppearancePropFlags.BackColor & requestedProps) != 0)
							{
								if (pressed)
									appearance.BackColor = Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
								else if (active)
									appearance.BackColor = Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
								else if (drawEditorAsActive)
									appearance.BackColor = Office2007ColorTable.Colors.EditorButtonGradientDark;
								else
									appearance.BackColor = Office2007ColorTable.Colors.EditorBackColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							#endregion BackColor

							#region BackColor2		

							// An idle button leaves backColor2 empty, so the flag stays set and a
							// later resolver can still supply a second colour.
							if ((AppearancePropFlags.BackColor2 & requestedProps) != 0)
							{
								Color backColor2 = Color.Empty;

								if (pressed)
									backColor2 = Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
								else if (active)
									backColor2 = Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
								else if (drawEditorAsActive)
									backColor2 = Office2007ColorTable.Colors.EditorButtonGradientLight;

								if (!backColor2.IsEmpty)
								{
									appearance.BackColor2 = backColor2;
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}
							}

							#endregion BackColor2

							#region BackGradientStyle

							// A gradient is applied only in the pressed, active or drawn-as-active
							// states; an idle button leaves the flag requested.
							if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0)
							{
								if ((pressed || active || drawEditorAsActive))
								{
									appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
									requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								}
							}

							#endregion BackGradientStyle

							#region BackColorDisabled

							if ((AppearancePropFlags.BackColorDisabled & requestedProps) != 0)
							{
								// The disabled colours and the arrow forecolor do not depend on
								// state, so they are assigned whenever they are requested.
								appearance.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
								requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
							}

							#endregion BackColorDisabled

							#region ForeColor

							if ((AppearancePropFlags.ForeColor & requestedProps) != 0)
							{
								appearance.ForeColor = Office2007ColorTable.Colors.EditorDropDownButtonArrow;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
							}

							#endregion ForeColor

							#region ForeColorDisabled

							if ((AppearancePropFlags.ForeColorDisabled & requestedProps) != 0)
							{
								appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
							}

							#endregion ForeColorDisabled

							#region BorderColor

							// An idle button gets a transparent outer border instead of
							// Color.Empty, so the flag is resolved and no later step draws a
							// visible border.
							if ((AppearancePropFlags.BorderColor & requestedProps) != 0)
							{
								Color borderColor = Color.Empty;

								if (pressed)
									borderColor = Office2007ColorTable.Colors.EditorButtonPressedBorder;
								else if (active)
									borderColor = Office2007ColorTable.Colors.EditorButtonActiveBorder;
								else if (drawEditorAsActive)
									borderColor = Office2007ColorTable.Colors.EditorBorder;
								else
									borderColor = Color.Transparent;

								appearance.BorderColor = borderColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
							}

							#endregion BorderColor

							#region BorderColor2

							// The inner border shows only when the button is pressed or active; an
							// editor that is only drawn as active still gets a transparent inner
							// border.
							if ((AppearancePropFlags.BorderColor2 & requestedProps) != 0)
							{
								Color borderColor = Color.Empty;

								if (pressed)
									borderColor = Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
								else if (active)
									borderColor = Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
								else
									borderColor = Color.Transparent;

								appearance.BorderColor2 = borderColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
							}

							#endregion BorderColor2

							break;
						}

					// Vista delegates to the shared button resolver; the fifth argument is true
					// for any button type other than PushButton.
					case EmbeddableElementDisplayStyle.WindowsVista:
						{
							ButtonUIElementBase.ResolveWindowsVistaButtonAppearance(ref appearance,
								ref requestedProps,
								this.Enabled,
								this.IsMouseDown,
								this.ButtonType != UIElementButtonType.PushButton,
								this.IsStateButtonDown,
								this.IsMouseOver);
							break;
						}

					// ScenicRibbon follows the same state ranking as Office2007 using its own
					// colour table. It uses the hot-track colours for an editor drawn as active
					// and resolves no BorderColor2, so that flag stays requested.
					case EmbeddableElementDisplayStyle.ScenicRibbon:
						{
							// Scope the effect of the IsInEditMode query within the scope of the parent editor itself rather than within the scope of the element.
							bool drawEditorAsActive = UltraWinEditors.Utilities.DrawAsActive(editorElement);
							bool isInEditMode = editorElement.IsInEditMode;

							// Same focus check as in Office2007: edit mode counts only when the
							// editor's control contains focus.
							if (isInEditMode)
								isInEditMode = editorElement.Owner.GetControl(editorElement.OwnerContext) is System.Windows.Forms.Control control
													// Check if any children contain focus as well
													? control.ContainsFocus
													: false;

							bool active = isInEditMode || this.IsMouseOver;

							#region BackColor

							if ((AppearancePropFlags.BackColor & requestedProps) != 0)
							{
								if (pressed)
									appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
								else if (active)
									appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
								else if (drawEditorAsActive)
									appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
								else
									appearance.BackColor = ScenicRibbonColorTable.Colors.EditorBackColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							#endregion BackColor

							#region BackColor2		

							if ((AppearancePropFlags.BackColor2 & requestedProps) != 0)
							{
								Color backColor2 = Color.Empty;

								if (pressed)
									backColor2 = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
								else if (active)
									backColor2 = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
								else if (drawEditorAsActive)
									backColor2 = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

								// As in Office2007, the idle state leaves BackColor2 unresolved
								// for later steps.
								if (!backColor2.IsEmpty)
								{
									appearance.BackColor2 = backColor2;
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}
							}

							#endregion BackColor2

							#region BackGradientStyle

							if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0)
							{
								if ((pressed || active || drawEditorAsActive))
								{
									appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
									requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								}
							}

							#endregion BackGradientStyle

							#region BackColorDisabled

							if ((AppearancePropFlags.BackColorDisabled & requestedProps) != 0)
							{
								appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
								requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
							}

							#endregion BackColorDisabled

							#region ForeColor

							if ((AppearancePropFlags.ForeColor & requestedProps) != 0)
							{
								appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorDropDownButtonArrow;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
							}

							#endregion ForeColor

							#region ForeColorDisabled

							if ((AppearancePropFlags.ForeColorDisabled & requestedProps) != 0)
							{
								appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.EditorForeColorDisabled;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
							}

							#endregion ForeColorDisabled

							#region BorderColor

							// Like the other styles, an idle button gets a transparent border
							// rather than leaving the flag for later resolution.
							if ((AppearancePropFlags.BorderColor & requestedProps) != 0)
							{
								Color borderColor = Color.Empty;

								if (pressed)
									borderColor = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
								else if (active)
									borderColor = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
								else if (drawEditorAsActive)
									borderColor = ScenicRibbonColorTable.Colors.EditorBorder;
								else
									borderColor = Color.Transparent;

								appearance.BorderColor = borderColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
							}

							#endregion BorderColor

							break;
						}

					// Office2010 has the same structure as Office2007, including BorderColor2, but
					// its colours come from its own table and it uses a plain vertical gradient
					// instead of the glass style.
					case EmbeddableElementDisplayStyle.Office2010:
						{
							// Scope the effect of the IsInEditMode query within the scope of the parent editor itself rather than within the scope of the element.
							bool drawEditorAsActive = UltraWinEditors.Utilities.DrawAsActive(editorElement);
							bool isInEditMode = editorElement.IsInEditMode;

							if (isInEditMode)
								isInEditMode = editorElement.Owner.GetControl(editorElement.OwnerContext) is System.Windows.Forms.Control control
													// Check if any children contain focus as well
													? control.ContainsFocus
													: false;

							bool active = isInEditMode || this.IsMouseOver;

							#region BackColor

							if ((AppearancePropFlags.BackColor & requestedProps) != 0)
							{
								if (pressed)
									appearance.BackColor = Office2010ColorTable.Colors.EditorButtonPressedGradientDark;
								else if (active)
									appearance.BackColor = Office2010ColorTable.Colors.EditorButtonActiveGradientDark;
								else if (drawEditorAsActive)
									appearance.BackColor = Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
								else
									appearance.BackColor = Office2010ColorTable.Colors.EditorBackColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							#endregion BackColor

							#region BackColor2		

							if ((AppearancePropFlags.BackColor2 & requestedProps) != 0)
							{
								Color backColor2 = Color.Empty;

								if (pressed)
									backColor2 = Office2010ColorTable.Colors.EditorButtonPressedGradientLight;
								else if (active)
									backColor2 = Office2010ColorTable.Colors.EditorButtonActiveGradientLight;
								else if (drawEditorAsActive)
									backColor2 = Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

								if (!backColor2.IsEmpty)
								{
									appearance.BackColor2 = backColor2;
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}
							}

							#endregion BackColor2

							#region BackGradientStyle

							if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0)
							{
								// A vertical gradient is set only for pressed, active or
								// drawn-as-active buttons; an idle button keeps the flag
								// requested.
								if ((pressed || active || drawEditorAsActive))
								{
									appearance.BackGradientStyle = GradientStyle.Vertical;
									requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								}
							}

							#endregion BackGradientStyle

							#region BackColorDisabled

							if ((AppearancePropFlags.BackColorDisabled & requestedProps) != 0)
							{
								appearance.BackColorDisabled = Office2010ColorTable.Colors.EditorBackColorDisabled;
								requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
							}

							#endregion BackColorDisabled

							#region ForeColor

							if ((AppearancePropFlags.ForeColor & requestedProps) != 0)
							{
								appearance.ForeColor = Office2010ColorTable.Colors.EditorDropDownButtonArrow;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
							}

							#endregion ForeColor

							#region ForeColorDisabled

							if ((AppearancePropFlags.ForeColorDisabled & requestedProps) != 0)
							{
								appearance.ForeColorDisabled = Office2010ColorTable.Colors.EditorForeColorDisabled;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
							}

							#endregion ForeColorDisabled

							#region BorderColor

							if ((AppearancePropFlags.BorderColor & requestedProps) != 0)
							{
								Color borderColor = Color.Empty;

								if (pressed)
									borderColor = Office2010ColorTable.Colors.EditorButtonPressedBorder;
								else if (active)
									borderColor = Office2010ColorTable.Colors.EditorButtonActiveBorder;
								else if (drawEditorAsActive)
									borderColor = Office2010ColorTable.Colors.EditorBorder;
								else
									borderColor = Color.Transparent;

								appearance.BorderColor = borderColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
							}

							#endregion BorderColor

							#region BorderColor2

							// The inner border follows the Office2007 rule: coloured for pressed
							// or active, transparent otherwise.
							if ((AppearancePropFlags.BorderColor2 & requestedProps) != 0)
							{
								Color borderColor = Color.Empty;

								if (pressed)
									borderColor = Office2010ColorTable.Colors.EditorButtonPressedBorderInner;
								else if (active)
									borderColor = Office2010ColorTable.Colors.EditorButtonActiveBorderInner;
								else
									borderColor = Color.Transparent;

								appearance.BorderColor2 = borderColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
							}

							#endregion BorderColor2

							break;
						}

					// Office2013 mirrors Office2010's vertical gradient and hot-track colours but,
					// like ScenicRibbon, leaves BorderColor2 unresolved.
					case EmbeddableElementDisplayStyle.Office2013:
						{
							#region Office2013

							// Scope the effect of the IsInEditMode query within the scope of the parent editor itself rather than within the scope of the element.
							bool drawEditorAsActive = UltraWinEditors.Utilities.DrawAsActive(editorElement);
							bool isInEditMode = editorElement.IsInEditMode;

							if (isInEditMode)
								isInEditMode = editorElement.Owner.GetControl(editorElement.OwnerContext) is System.Windows.Forms.Control control
													// Check if any children contain focus as well
													? control.ContainsFocus
													: false;

							bool active = isInEditMode || this.IsMouseOver;

							#region BackColor

							if ((AppearancePropFlags.BackColor & requestedProps) != 0)
							{
								if (pressed)
									appearance.BackColor = Office2013ColorTable.Colors.EditorButtonPressedGradientDark;
								else if (active)
									appearance.BackColor = Office2013ColorTable.Colors.EditorButtonActiveGradientDark;
								else if (drawEditorAsActive)
									appearance.BackColor = Office2013ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
								else
									appearance.BackColor = Office2013ColorTable.Colors.EditorBackColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							#endregion BackColor

							#region BackColor2		

							if ((AppearancePropFlags.BackColor2 & requestedProps) != 0)
							{
								Color backColor2 = Color.Empty;

								if (pressed)
									backColor2 = Office2013ColorTable.Colors.EditorButtonPressedGradientLight;
								else if (active)
									backColor2 = Office2013ColorTable.Colors.EditorButtonActiveGradientLight;
								else if (drawEditorAsActive)
									backColor2 = Office2013ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

								if (!backColor2.IsEmpty)
								{
									appearance.BackColor2 = backColor2;
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}
							}

							#endregion BackColor2

							#region BackGradientStyle

							if ((AppearancePropFlags.BackGradientStyle & requestedProps) != 0)
							{
								// The gradient is applied only when the button is pressed, active
								// or drawn as active; otherwise BackGradientStyle stays requested.
								if ((pressed || active || drawEditorAsActive))
								{
									appearance.BackGradientStyle = GradientStyle.Vertical;
									requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								}
							}

							#endregion BackGradientStyle

							#region BackColorDisabled

							if ((AppearancePropFlags.BackColorDisabled & requestedProps) != 0)
							{
								appearance.BackColorDisabled = Office2013ColorTable.Colors.EditorBackColorDisabled;
								requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
							}

							#endregion BackColorDisabled

							#region ForeColor

							if ((AppearancePropFlags.ForeColor & requestedProps) != 0)
							{
								appearance.ForeColor = Office2013ColorTable.Colors.EditorDropDownButtonArrow;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
							}

							#endregion ForeColor

							#region ForeColorDisabled

							if ((AppearancePropFlags.ForeColorDisabled & requestedProps) != 0)
							{
								appearance.ForeColorDisabled = Office2013ColorTable.Colors.EditorForeColorDisabled;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
							}

							#endregion ForeColorDisabled

							#region BorderColor

							// Border colour ranking: pressed, then active, then an editor drawn as
							// active, then transparent when idle.
							if ((AppearancePropFlags.BorderColor & requestedProps) != 0)
							{
								Color borderColor = Color.Empty;

								if (pressed)
									borderColor = Office2013ColorTable.Colors.EditorButtonPressedBorder;
								else if (active)
									borderColor = Office2013ColorTable.Colors.EditorButtonActiveBorder;
								else if (drawEditorAsActive)
									borderColor = Office2013ColorTable.Colors.EditorBorder;
								else
									borderColor = Color.Transparent;

								appearance.BorderColor = borderColor;

								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
							}

							#endregion BorderColor
                          
							#endregion Office2013
							break;
						}
					// Standard and any other style are resolved in this order: the role's pressed
					// and hot-tracked states when app styling is used before or after, then the
					// style pass before control settings, then the owner's button-area appearance,
					// then the style pass after it, and finally the base button.
					default:
						{
							// The resolution order is taken from the editor's owner and context,
							// not from this element, so app styling for the button follows the
							// editor's settings.
							ResolutionOrderInfo resolutionOrder = StyleUtilities.GetResolutionOrder(editorElement.Owner, editorElement.OwnerContext);
							// The role is created on first use through roleCache, so it is the
							// same role object on later calls.
							UIRole role = this.UIRole;

							if (role != null)
							{
								if (resolutionOrder.UseStyleBefore ||
									resolutionOrder.UseStyleAfter)
								{
									// Pressed is resolved before hot-tracked, so when the mouse is
									// both down and over the button, the pressed state is applied
									// first.
									if (pressed)
										role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

									if (this.IsMouseOver)
										role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);
								}
							}

							StyleUtilities.ResolveAppearance(true, resolutionOrder, role, ref appearance, ref requestedProps, RoleState.Normal);

							// The owner's control settings are consulted only when the resolution
							// order allows them, using the editor's hot-tracking state for the
							// button area.
							if (resolutionOrder.UseControlInfo)
								editorElement.Owner.ResolveAppearance(editorElement.OwnerContext,
									ref appearance, ref requestedProps, EmbeddableEditorArea.Button, editorElement.IsHotTracking);

							StyleUtilities.ResolveAppearance(false, resolutionOrder, role, ref appearance, ref requestedProps, RoleState.Normal);

							// The base button fills whatever is still requested after the role,
							// style and owner passes.
							base.InitAppearance(ref appearance, ref requestedProps);

							break;
						}
				}
			}
			finally
			{
				// Defaults that apply in every style: the image is centred horizontally, but only
				// when no earlier step set it and the flag is still requested.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0)
				{
					appearance.ImageHAlign = HAlign.Center;
					requestedProps &= ~AppearancePropFlags.ImageHAlign;
				}

				// The image is vertically centred under the same conditions.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0)
				{
					appearance.ImageVAlign = VAlign.Middle;
					requestedProps &= ~AppearancePropFlags.ImageVAlign;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor) && (requestedProps & AppearancePropFlags.Cursor) != 0)
				{
					// The hand cursor is used only when nothing earlier resolved a cursor.
					appearance.Cursor = Cursors.Hand;
					requestedProps &= ~AppearancePropFlags.Cursor;
				}
			}
		}

		#endregion InitAppearance

		#region OnMouseDown

        /// <summary>
        /// Method that gets called when the mouse is down on the element.
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        /// <param name="adjustableArea">True if performing UIElement operation on adjustable area of element, else false</param>
        /// <param name="captureMouseForElement"><see cref="Infragistics.Win.UIElement"/> which should capture the mouse, if not null.</param>
        /// <returns>
        /// True if the event should be cancelled (ie not propigated to the IInkProvider), false otherwise.
        /// </returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
			// All three of the editor element, the ink provider and the editor are needed to pop
			// up the pen panel; the editor is read from the element, so it is null whenever the
			// element is.
			EmbeddableUIElementBase editorElement = this.GetEditorElement();
			IInkProvider inkProvider = this.InkProvider;
            EmbeddableEditorBase editor = null != editorElement ? editorElement.Editor : null;
			
			// Without any one of them, the button acts as an ordinary button through the base
			// handler.
			if ( null == editorElement || null == inkProvider || null == editor)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// The application handler runs before any checks, and its result is what is returned
			// on the paths that do not pop up the panel.
			bool cancelMouseDown = false;

			// call the application handler
			cancelMouseDown = editorElement.RaiseMouseDownEvent(this, e, true);

			// A disabled or read-only owner falls back to base handling, even though the
			// application event has already been raised.
			if ( !editorElement.Owner.IsEnabled(editorElement.OwnerContext) || editorElement.Owner.IsReadOnly(editorElement.OwnerContext) )
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			
			// Only a left click on a clickable button can open the panel; every other button goes
			// to base handling at the end.
			if ( e.Button == MouseButtons.Left && this.CanClickButton )
			{
				// When the panel is already open, nothing more happens and only the handler's
				// result is returned, so a second click does not pop it up again.
				if (!inkProvider.IsUltraPenInputPanelPoppedUp)
                {
					// make sure the editor is in edit mode
					//
					bool isInEditMode = editor.IsInEditMode && editorElement == editor.ElementBeingEdited;

					// Editing counts only when this exact element is the one being edited. For
					// example, if the editor is editing another element, isInEditMode is false and
					// edit mode is entered for this one, but only if the owner allows entering
					// edit mode on click.
					if (!isInEditMode && editorElement.Owner.EnterEditModeOnClick(editorElement.OwnerContext))
					{
						// enter edit mode
						//
						editor.EnterEditMode(editorElement);
						
						// if the editor did not get into edit mode (due to cancel)
						// bail
						if (!editor.IsInEditMode)
							return cancelMouseDown;
					}

					// Reached both when edit mode was just entered and when it was already active;
					// the editor's overall edit mode is what is checked here.
					if (editor.IsInEditMode)
					{
						// pop up the pen input panel
						//
						inkProvider.PopupUltraPenInputPanel(this);
						// Returning true reports the mouse down as handled, regardless of what the
						// application handler returned.
						return true;
					}
				}

				// Don't dirty the element here, because appearance isn't getting changed yet.
				//
                return cancelMouseDown;
			}

			// Reached for non-left buttons or when CanClickButton is false.
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown

		#region OnMouseUp

        /// <summary>
        /// Method that gets called when the mouse is up on the element.
        /// </summary>
        /// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/></param>
        /// <returns>False if the left button was released over an editor element, otherwise the base result.</returns>
        protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// On a left-button release under an editor element, the application event is raised
			// and false is returned without calling the base handler, so base mouse-up processing
			// is skipped; the event's own result is discarded.
			EmbeddableUIElementBase editorElement = this.GetEditorElement();
			if ( (e.Button & MouseButtons.Left) == MouseButtons.Left &&
				null != editorElement )
			{
				// call the application handler
				editorElement.RaiseMouseUpEvent(this, e, true);
				return false;
			}

			return base.OnMouseUp(e);
		}

		#endregion OnMouseUp

		#region OnDoubleClick

        /// <summary>
        /// Called when the user double-clicks the element.
        /// </summary>
        /// <param name="adjustableArea">True if double click took place inside the adjustable area of the element, false 
        /// otherwise.</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// The application double-click event is raised first, then base processing always
			// follows, with or without an editor element.
			EmbeddableUIElementBase editorElement = this.GetEditorElement();
			if ( null != editorElement )
			{
				// call the application handler
				editorElement.RaiseDoubleClickEvent(this, true);
			}

			base.OnDoubleClick(adjustableArea);
		}


		#endregion OnDoubleClick

		#endregion Methods

		#region Properties

		#region ButtonStyle

        /// <summary>
        /// Indicates the style of the button. The property is ignored 
        /// for radio and check buttons since they don't really have 
        /// a style of their own.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns the computed button style.</p>
        /// </remarks>
        public override UIElementButtonStyle ButtonStyle
		{
			// With no editor the base style is used. A Standard editor uses its owner's button
			// style override, or the base style when the owner has none. Vista gets the Vista
			// button style, and any other display style draws flat.
			get
			{
				EmbeddableUIElementBase editorElement =	this.GetEditorElement();

				if ( null != editorElement )
				{
					EmbeddableElementDisplayStyle displayStyle = editorElement.Owner.GetDisplayStyle(editorElement.OwnerContext);

					if ( EmbeddableElementDisplayStyle.Standard == displayStyle )
					{
						// Only an initial value; the out parameter overwrites it whenever
						// GetButtonStyle returns.
						UIElementButtonStyle buttonStyle = UIElementButtonStyle.Button3D;
						
						// If the button style is not overridden on the 
						// editor then call the base
						//
						if ( !editorElement.Owner.GetButtonStyle(editorElement.OwnerContext, out buttonStyle) )
							return base.ButtonStyle;
						
						return buttonStyle;
					}
					else if ( EmbeddableElementDisplayStyle.WindowsVista == displayStyle )
					{
						return UIElementButtonStyle.WindowsVistaButton;
					}
					else
						return UIElementButtonStyle.Flat;
				}

				return base.ButtonStyle;
			}
		}
		#endregion ButtonStyle

		#region DrawBorders
		
		/// <summary>
		/// Called after DrawBackColor to allow drawing borders.
		/// </summary> 
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Borders are never forced; the shared utility decides how to draw them from the
			// editor element, which can be null.
			bool forceBordersOnEditWin = false;

			UltraWinEditors.Utilities.DrawButtonBorders(ref drawParams, this.GetEditorElement(), forceBordersOnEditWin);
		}
		#endregion DrawBorders

		#region UIRole

        /// <summary>
        /// The UIRole for the element.
        /// </summary>
        public override UIRole UIRole
		{
			get
			{
				// The cache is built once, with this element and the role name, on the first call;
				// every later call reuses the same role.
				if (this.roleCache.IsEmpty)
				{
					this.roleCache = new UIRoleCache(this, "InkEditorPopupButton");
				}

				return this.roleCache.Role;
			}
		}

		#endregion UIRole

		#region IsButtonStyleMouseActive

        /// <summary>
        /// Overridden. Returns true for buttons that are one of the Has3DAppearance special button style, false otherwise.
        /// Normally Element appearance mouse events are raised based on the result of the 
        /// <see cref="Infragistics.Win.UIElement.IsMouseActive"/> property. This property
        /// provides more granularity.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Normally appearance mouse events for an element are raised based on the value returned from
        /// the <see cref="Infragistics.Win.UIElement.IsMouseActive"/> property on the ui element.
        /// </p>
        /// </remarks>
        protected override bool IsButtonStyleMouseActive
		{
			// Returns true for the five styles whose InitAppearance branches change colours on
			// hover or press, so the element reacts to the mouse for them; otherwise the base
			// decides.
			get
			{
				EmbeddableUIElementBase editorElement =	this.GetEditorElement();

				if ( null != editorElement )
				{
					EmbeddableElementDisplayStyle displayStyle = editorElement.Owner.GetDisplayStyle(editorElement.OwnerContext);

					if (displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
						displayStyle == EmbeddableElementDisplayStyle.WindowsVista ||
						displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon ||
						displayStyle == EmbeddableElementDisplayStyle.Office2010 ||
						displayStyle == EmbeddableElementDisplayStyle.Office2013)
						return true;
				}

				return base.IsButtonStyleMouseActive;
			}
		}

		#endregion IsButtonStyleMouseActive

		#endregion Properties

		#region Initialize Method

        /// <summary>
        /// Initialize button.
        /// </summary>
        /// <param name="image">The image to use</param>
        public void Initialize(Image image)
        {
            // Only the image is replaced; the scaling and text placement settings from the
            // constructor stay as they are.
            this.Image = image;
        }

	
		#endregion Initialize Method

		/// <summary>
		/// Finds the editor element that owns this button: the nearest embeddable ancestor, or a
		/// higher ancestor of the editor's own element type when the nearest one is of another
		/// type. For example, when the button sits in an inner embeddable element within the
		/// editor's element, the outer one is returned.
		/// </summary>
		private EmbeddableUIElementBase GetEditorElement()
		{
			EmbeddableUIElementBase parent = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if (null != parent)
			{
				Type type = parent.Editor.GetEmbeddableElementType();

				// When the nearest ancestor already has the editor's element type, it is returned
				// unchanged.
				if (type != parent.GetType())
				{
					EmbeddableUIElementBase ancestor = parent.GetAncestor(type) as EmbeddableUIElementBase;

					if (null != ancestor)
						return ancestor;
				}
			}

			// This is either the nearest embeddable ancestor, used when no ancestor of the
			// editor's type exists, or null when the button has no embeddable ancestor at all.
			return parent;
		}
    }

	#endregion InkEditorPopupButtonUIElement Class
}
