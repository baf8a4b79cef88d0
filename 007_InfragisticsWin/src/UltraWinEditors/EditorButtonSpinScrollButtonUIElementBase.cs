/*
 * Up and down arrow parts of a spin button that lives inside an embeddable editor. Mouse events
 * are reported first to the topmost embeddable editor element, and a left click may put the editor
 * into edit mode before the spin action is allowed to run. Appearance and borders depend on a
 * display style, which is worked out from that topmost element and the button style the derived
 * class supplies. Each style branch assigns colors or gradients and clears the matching request
 * flags to mark them resolved. The topmost element is found again by walking the ancestor chain on
 * every access, so nothing about the editor is stored in the element.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	#region EditorButtonSpinScrollButtonUIElementBase Base Class

	/// <summary>
	/// Derived classes only have to say which button style applies. Everything else, such as input
	/// routing, appearance and borders, is shared here.
	/// </summary>
	public abstract class EditorButtonSpinScrollButtonUIElementBase : SpinScrollButtonUIElement
	{
		#region Protected Abstract Methods

		/// <summary>
		/// Used by InitAppearance and IsButtonStyleMouseActive to turn the topmost editor element
		/// into a display style.
		/// </summary>
		protected abstract UIElementButtonStyle GetButtonStyle( );

		#endregion // Protected Abstract Methods

		#region Constructor

		protected EditorButtonSpinScrollButtonUIElementBase( SpinButtonUIElement parent,
			ScrollButton direction,
			int autoRepeatDelay,
			int initialDelay,
			SpinButtonTypes buttonType )
			: base( parent, direction, autoRepeatDelay, initialDelay, buttonType )
		{
		}

		protected EditorButtonSpinScrollButtonUIElementBase( SpinButtonUIElement parent,
			ScrollButton direction,
			int autoRepeatDelay,
			int initialDelay )
			: base( parent, direction, autoRepeatDelay, initialDelay )
		{
		}
		#endregion //Constructor

		#region OnMouseDown

		/// <summary>
		/// OnMouseDown event processing.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <param name="adjustableArea">already established fact that mouse was in an adjustable area</param>
		/// <param name="captureMouseForElement">The UIElement for which mouse captureing is being requested</param>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// We need to not perform action if the left button is not pushed (i.e. no right mouse down)
			//
			bool retVal = false;
			// The topmost editor element is told about the press before anything else. This
			// happens even when the button is disabled or a non-left button was pressed.
			EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;

			if ( null != highestEditorElement )
			{				
                // Whenever the click is not handed on to the base class, this result is what the
                // method returns.
                retVal = highestEditorElement.RaiseMouseDownEvent( this, e, true );

				// A disabled arrow skips the edit-mode logic and goes straight to the base
				// handling.
				if ( !Enabled )
					return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

				if ( MouseButtons.Left == e.Button )
				{
					EmbeddableEditorBase editor = highestEditorElement.Editor;
					// True only when the editor is editing this exact element, not some other
					// element that shares the same editor.
					bool isElementEditing = editor.IsInEditMode && 
						highestEditorElement == editor.ElementBeingEdited;

					// When the owner wants a click to start editing, edit mode is entered first.
					// If the editor is still not editing afterwards, the click stops here and no
					// spin takes place.
					if ( !isElementEditing && highestEditorElement.Owner.EnterEditModeOnClick( highestEditorElement.OwnerContext ) )
					{
						editor.EnterEditMode( highestEditorElement );
						if ( !editor.IsInEditMode )
							return retVal;
					}

                    // The base handling, and with it the spin, runs only when this element is now
                    // being edited or when the owner asks for button events to be raised all the
                    // time. In any other case the click goes no further.
                    if ( ( editor.IsInEditMode && highestEditorElement == editor.ElementBeingEdited )
						|| null != highestEditorElement && highestEditorElement.Owner.AlwaysRaiseEditorButtonEvents( highestEditorElement.OwnerContext ) )
                    {
						return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
                    }
					

				}
				// Non-left clicks, and left clicks that did not qualify, end here with the result
				// of raising the event.
				return retVal;
			}

			// Outside any embeddable editor the element behaves like a plain spin scroll button.
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion

		#region OnMouseUp
		/// <summary>
		/// Only left-button releases are forwarded to the editor element. The base handler runs in
		/// every case.
		/// </summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// We need to not perform action if the left button is not pushed (i.e. no right mouse down)
			//
			if ( ( e.Button & MouseButtons.Left) == MouseButtons.Left )
			{
				EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;
				if ( null != highestEditorElement )
				{
					this.HighestEditorElement.RaiseMouseUpEvent(this, e, true);
					return base.OnMouseUp(e);
				}
			}

			return base.OnMouseUp(e);
		}
		#endregion

		#region OnDoubleClick
		/// <summary>
		/// The double click is reported to the topmost editor element, if there is one, before the
		/// base handling runs.
		/// </summary>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;

			if ( null != highestEditorElement )
				highestEditorElement.RaiseDoubleClickEvent(this, true);

			base.OnDoubleClick(adjustableArea);
		}
		#endregion

		/// <summary>
		/// The body is empty, so the base class's focus handling never runs for this element.
		/// </summary>
		protected override void OnControlFocus( ref ControlUIElementBase controlElement )
		{
		}

		#region HighestEditorElement

		/// <summary>
		/// Takes the nearest EmbeddableUIElementBase ancestor and then its
		/// HighestLevelEmbeddableElement. Returns null when the arrow is not inside any embeddable
		/// element, and every caller checks for that null or hands it on.
		/// </summary>
		private EmbeddableUIElementBase HighestEditorElement
		{
			get
			{
				EmbeddableUIElementBase highestEditorElement = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
				if ( null != highestEditorElement )
					highestEditorElement = highestEditorElement.HighestLevelEmbeddableElement;

				return highestEditorElement;
			}
		}
		#endregion //HighestEditorElement

		#region DisplayStyle

		/// <summary>
		/// Returns Standard when there is no editor element. Otherwise it returns whatever the
		/// owner reports for the element's context. Unlike InitAppearance, it does not take the
		/// button style into account.
		/// </summary>
		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;

				if ( null == highestEditorElement )
					return EmbeddableElementDisplayStyle.Standard;

				return highestEditorElement.Owner.GetDisplayStyle( highestEditorElement.OwnerContext );
			}
		}

		#endregion // DisplayStyle

		#region ShouldDrawActiveBorders

		/// <summary>
		/// Uses the DrawAsActive overload that takes no button style. The topmost element passed to
		/// it may be null.
		/// </summary>
		internal bool ShouldDrawActiveBorders
		{
			get
			{
				return Utilities.DrawAsActive( this.HighestEditorElement );
			}
		}

		#endregion // ShouldDrawActiveBorders

		#region DrawTheme

		/// <summary>
		/// Themed drawing is only tried in the Standard display style. For every other style this
		/// returns false without calling the base.
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if ( EmbeddableElementDisplayStyle.Standard != this.DisplayStyle )
				return false;

			return base.DrawTheme( ref drawParams );
		}

		#endregion // DrawTheme

		#region InitAppearance
		/// <summary>
		/// Without an editor element, only the base resolution runs. Otherwise the display style
		/// comes from the topmost element together with this arrow's button style, and one branch
		/// per style sets colors, gradient and borders.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;

			if ( null == highestEditorElement )
			{
				base.InitAppearance( ref appearance, ref requestedPropFlags );
				return;
			}

			// This may be null. The Office2007 branch then treats the arrow as vertical.
			SpinButtonUIElement spinButtonUIElement = parentElement as SpinButtonUIElement;
			UIElementButtonStyle buttonStyle = this.GetButtonStyle( );
			EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle( highestEditorElement, buttonStyle );

			// For any non-Standard style, theme drawing is made fully transparent unless the
			// caller already set ThemedElementAlpha, so the style's own colors show through.
			if ( EmbeddableElementDisplayStyle.Standard != displayStyle
				&& 0 != ( requestedPropFlags & AppearancePropFlags.ThemedElementAlpha )
				&& !appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) )
			{
				appearance.ThemedElementAlpha = Alpha.Transparent;
				requestedPropFlags &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			switch ( displayStyle )
			{
				// Office2003 and VisualStudio2005 share one path that differs only in the color
				// table. This path writes the gradient style and both back colors without checking
				// which flags were requested.
				case EmbeddableElementDisplayStyle.Office2003:
				case EmbeddableElementDisplayStyle.VisualStudio2005:
				{
					MicrosoftColorTable colorTable;

					// VS2005 theme looks similar to (but not exactly same as) Microsoft standard theme so use it.
					//
					if ( EmbeddableElementDisplayStyle.Office2003 == displayStyle )
						colorTable = Office2003ColorTable.Colors;
					else
						colorTable = VisualStudio2005ColorTable.Colors;

					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;

					// Either a latched state button or a mouse held down over the arrow counts as
					// pressed.
					bool isMouseDown = this.IsStateButtonDown || this.IsMouseDownAndOver;

					// Active arrows get the highlight gradient, and its light and dark ends swap
					// while pressed. For example, not pressed gives light then dark, while pressed
					// gives dark then light. Inactive arrows get the toolbar gradient.
					if ( Utilities.DrawAsActive( highestEditorElement, buttonStyle ) )
					{
						if ( ! isMouseDown )
						{
							appearance.BackColor = colorTable.HighlightNotPressedGradientLight;
							appearance.BackColor2 = colorTable.HighlightNotPressedGradientDark;
						}
						else
						{
							appearance.BackColor = colorTable.HighlightMouseDownGradientDark;
							appearance.BackColor2 = colorTable.HighlightMouseDownGradientLight;
						}
						requestedPropFlags &= ~AppearancePropFlags.BackColor2;
						requestedPropFlags &= ~AppearancePropFlags.BackColor;
					}
					else
					{
						appearance.BackColor = colorTable.ToolbarGradientLight;
						appearance.BackColor2 = colorTable.ToolbarGradientDark;
                        requestedPropFlags &= ~AppearancePropFlags.BackColor;
						requestedPropFlags &= ~AppearancePropFlags.BackColor2;
					}
				}
					break;
				// OfficeXP uses a solid fill. Only the active case sets BackColor, so an inactive
				// arrow leaves its back color to later resolution.
				case EmbeddableElementDisplayStyle.OfficeXP:
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;

					bool isMouseDown = this.IsStateButtonDown || this.IsMouseDownAndOver;
					if ( Utilities.DrawAsActive( highestEditorElement ) )
					{
						appearance.BackColor = isMouseDown
							? XPItemColor.HighlightMouseDown 
							: XPItemColor.HighlightMouseOver;
						requestedPropFlags &= ~AppearancePropFlags.BackColor;

						// When pressed without an active OS theme, and the hosting control does
						// not resolve to OS themes, the text switches to the system highlight text
						// color to match the pressed highlight.
						if ( isMouseDown && !XPThemes.IsThemeActive )
						{
							UltraControlBase uc = this.Control as UltraControlBase;
							if ( null != uc && !uc.UseOsThemesResolved )
							{
								appearance.ForeColor = SystemColors.HighlightText;
								requestedPropFlags &= ~AppearancePropFlags.ForeColor;
							}
						}
					}
				}
					break;
				// From this branch onward, each property is written only if it is still requested,
				// and its flag is then cleared.
				case EmbeddableElementDisplayStyle.Office2007:
				{
					bool isDrawAsActive = Utilities.DrawAsActive( highestEditorElement, buttonStyle );
					bool isMouseDown = this.IsStateButtonDown || this.IsMouseDownAndOver;
					// Edit mode alone is not enough for hot tracking. The owner's control must
					// also contain focus, and a null control cancels it.
					bool isHotTrackEditor = highestEditorElement.IsInEditMode;
					if ( isHotTrackEditor )
					{
						Control parentControl = highestEditorElement.Owner.GetControl( highestEditorElement.OwnerContext );
						isHotTrackEditor = null != parentControl && parentControl.ContainsFocus;
					}

					// Use the IsMouseOver property instead of IsMouseOverAndEnabled since spin buttons and spin editors always need
					// IsMouseOver state and editors like textarea editor or number editors need IsMouseOver state like in the case
					// where the editor is in edit mode.
					// 
					bool isMouseOver = this.IsMouseOver;
					// Hovering over this arrow also counts, so the arrow lights up outside edit
					// mode as well.
					isHotTrackEditor = isHotTrackEditor || isMouseOver;

					ScrollButton direction = this.Direction;

					// The arrow counts as vertical when it has no spin parent. In the vertical
					// case the up and down halves pick different color pairs.
					bool vertical = null == spinButtonUIElement || spinButtonUIElement.OrientationResolved == Orientation.Vertical;

					// BackColor is chosen in this order: pressed, then hot-tracked, then
					// DrawAsActive, then the plain editor back color. For example, in edit mode
					// with focus and the mouse elsewhere, hot-tracking wins even if DrawAsActive
					// is also true.
					if (0 != (AppearancePropFlags.BackColor & requestedPropFlags))
					{
						if ( isMouseDown )
						{
							appearance.BackColor = Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
						}
						else if ( isHotTrackEditor )
						{
							appearance.BackColor = Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
						}
						else if ( isDrawAsActive )
						{
							// When only DrawAsActive applies, the up half runs from light
							// (BackColor) to dark (BackColor2) and the down half runs from dark to
							// light. A horizontal arrow uses the plain editor button pair instead.
							if (vertical)
							{
								switch (direction)
								{
									case ScrollButton.Up:
										appearance.BackColor = Office2007ColorTable.Colors.EditorSpinUpButtonGradientLight;
										break;
									case ScrollButton.Down:
										appearance.BackColor = Office2007ColorTable.Colors.EditorSpinDownButtonGradientDark;
										break;
								}
							}
							else
							{
								appearance.BackColor = Office2007ColorTable.Colors.EditorButtonGradientDark;
							}
						}
						else
						{
							appearance.BackColor = Office2007ColorTable.Colors.EditorBackColor;
						}

						requestedPropFlags &= ~AppearancePropFlags.BackColor;
					}

					// BackColor2 has no fallback. If no case applies, or the direction is neither
					// Up nor Down, it stays Color.Empty and its flag remains requested.
					if (0 != (AppearancePropFlags.BackColor2 & requestedPropFlags))
					{
						Color backColor2 = Color.Empty;
						if ( isMouseDown )
						{
							backColor2 = Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
						}
						else if ( isHotTrackEditor )
						{
							backColor2 = Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
						}
						else if ( isDrawAsActive )
						{
							if (vertical)
							{
								switch (direction)
								{
									case ScrollButton.Up:
										backColor2 = Office2007ColorTable.Colors.EditorSpinUpButtonGradientDark;
										break;
									case ScrollButton.Down:
										backColor2 = Office2007ColorTable.Colors.EditorSpinDownButtonGradientLight;
										break;
								}
							}
							else
							{
								backColor2 = Office2007ColorTable.Colors.EditorButtonGradientLight;
							}
						}

						if ( ! backColor2.IsEmpty )
						{
							appearance.BackColor2 = backColor2;
							requestedPropFlags &= ~AppearancePropFlags.BackColor2;
						}
					}

					// Pressed or hot-tracked arrows get the top glass gradient. Active vertical
					// arrows get a plain vertical gradient and active horizontal ones get glass.
					// Otherwise the gradient style is left unresolved.
					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) )
					{
						GradientStyle gradientStyle = GradientStyle.Default;
						if ( isMouseDown || isHotTrackEditor )
						{
							gradientStyle = GradientStyle.GlassTop50Bright;
						}
						else if ( isDrawAsActive )
						{
							if (vertical)
							{
								gradientStyle =  GradientStyle.Vertical;
							}
							else
							{
								gradientStyle = GradientStyle.GlassTop50Bright;
							}
						}

						if ( GradientStyle.Default != gradientStyle )
						{
							appearance.BackGradientStyle = gradientStyle;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (0 != (AppearancePropFlags.BackColorDisabled & requestedPropFlags))
					{
						appearance.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
					}

					// The arrow color takes the active variant in any of the three highlighted
					// states.
					if (0 != (AppearancePropFlags.ForeColor & requestedPropFlags))
					{
						if ( isMouseDown || isHotTrackEditor || isDrawAsActive )
						{
							appearance.ForeColor = Office2007ColorTable.Colors.EditorSpinButtonActiveArrow;
						}
						else
						{
							appearance.ForeColor = Office2007ColorTable.Colors.EditorSpinButtonArrow;
						}

						requestedPropFlags &= ~AppearancePropFlags.ForeColor;
					}

					if (0 != (AppearancePropFlags.ForeColorDisabled & requestedPropFlags))
					{
						appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
					}

					// An arrow in none of the highlighted states gets a transparent border instead
					// of leaving the border unresolved.
					if (0 != (AppearancePropFlags.BorderColor & requestedPropFlags))
					{
						Color borderColor = Color.Empty;
						if ( isMouseDown )
						{
							borderColor = Office2007ColorTable.Colors.EditorButtonPressedBorder;
						}
						else if ( isHotTrackEditor )
						{
							borderColor = Office2007ColorTable.Colors.EditorButtonActiveBorder;
						}
						else if ( isDrawAsActive )
						{
							borderColor = Office2007ColorTable.Colors.EditorBorder;
						}
						else
						{
							borderColor = Color.Transparent;
						}

						appearance.BorderColor = borderColor;
						requestedPropFlags &= ~AppearancePropFlags.BorderColor;
					}

					// Only pressed or hot-tracked arrows get an inner border color. DrawAsActive
					// on its own gives a transparent inner border.
					if (0 != (AppearancePropFlags.BorderColor2 & requestedPropFlags))
					{
						Color borderColor2 = Color.Empty;
						if ( isMouseDown )
						{
							borderColor2 = Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
						}
						else if ( isHotTrackEditor )
						{
							borderColor2 = Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
						}
						else
						{
							borderColor2 = Color.Transparent;
						}

						appearance.BorderColor2 = borderColor2;

						requestedPropFlags &= ~AppearancePropFlags.BorderColor2;
					}
					break;
				}
				#region WindowsVista
				case EmbeddableElementDisplayStyle.WindowsVista:
				{
					// For editor button spin button ui element, we have to differentiate between spin buttons on
					// the button displayed to the left, which is not ButtonType.None and the one the editor itself
					// has in which case we want to pass true for the isSpinButton.
					ButtonUIElementBase.ResolveWindowsVistaButtonAppearance(ref appearance, ref requestedPropFlags, Enabled, IsMouseDown, SpinButtonType != SpinButtonTypes.NonSpin, IsStateButtonDown, IsMouseOver);
					break;
				}
				#endregion //WindowsVista
				// Same order of precedence as Office2007, but with no dependence on orientation or
				// direction. It uses a bottom glass gradient, and a disabled arrow always gets a
				// transparent border.
				case EmbeddableElementDisplayStyle.ScenicRibbon:
				{
					bool isDrawAsActive = Utilities.DrawAsActive( highestEditorElement, buttonStyle );
					bool isMouseDown = this.IsStateButtonDown || this.IsMouseDownAndOver;
					bool isHotTrackEditor = highestEditorElement.IsInEditMode;
					if ( isHotTrackEditor )
					{
						Control parentControl = highestEditorElement.Owner.GetControl( highestEditorElement.OwnerContext );
						isHotTrackEditor = null != parentControl && parentControl.ContainsFocus;
					}

					bool isMouseOver = this.IsMouseOver;
					isHotTrackEditor = isHotTrackEditor || isMouseOver;

					ScrollButton direction = this.Direction;

					if (0 != (AppearancePropFlags.BackColor & requestedPropFlags))
					{
						if ( isMouseDown )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
						}
						else if ( isHotTrackEditor )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
						}
						else if ( isDrawAsActive )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
						}
						else
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.EditorBackColor;
						}

						requestedPropFlags &= ~AppearancePropFlags.BackColor;
					}

					if (0 != (AppearancePropFlags.BackColor2 & requestedPropFlags))
					{
						Color backColor2 = Color.Empty;
						if ( isMouseDown )
						{
							backColor2 = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
						}
						else if ( isHotTrackEditor )
						{
							backColor2 = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
						}
						else if ( isDrawAsActive )
						{
							backColor2 = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;
						}

						if ( ! backColor2.IsEmpty )
						{
							appearance.BackColor2 = backColor2;
							requestedPropFlags &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) )
					{
						GradientStyle gradientStyle = GradientStyle.Default;
						// Any highlighted state gets the glass gradient. In the idle state the
						// gradient style stays requested.
						if ( isMouseDown || isHotTrackEditor || isDrawAsActive )
						{
							gradientStyle = GradientStyle.GlassBottom50Bright;
						}

						if ( GradientStyle.Default != gradientStyle )
						{
							appearance.BackGradientStyle = gradientStyle;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (0 != (AppearancePropFlags.BackColorDisabled & requestedPropFlags))
					{
						appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
					}

					if (0 != (AppearancePropFlags.ForeColor & requestedPropFlags))
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorForeColor;
						requestedPropFlags &= ~AppearancePropFlags.ForeColor;
					}

					if (0 != (AppearancePropFlags.ForeColorDisabled & requestedPropFlags))
					{
						appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
					}

					if (0 != (AppearancePropFlags.BorderColor & requestedPropFlags))
					{
						Color borderColor = Color.Empty;
						// A disabled arrow is checked first, so it never shows a pressed or
						// hot-tracked border.
						if ( ! this.Enabled )
						{
							borderColor = Color.Transparent;
						}
						else if ( isMouseDown )
						{
							borderColor = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
						}
						else if ( isHotTrackEditor )
						{
							borderColor = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
						}
						else if ( isDrawAsActive )
						{
							borderColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorBorder;
						}
						else
						{
							borderColor = Color.Transparent;
						}

						appearance.BorderColor = borderColor;
						requestedPropFlags &= ~AppearancePropFlags.BorderColor;
					}
					break;
				}
				#region Office2010

				// Same structure as the ScenicRibbon branch, using the Office2010 color table and
				// a plain vertical gradient for highlighted states.
				case EmbeddableElementDisplayStyle.Office2010:
				{
					bool isDrawAsActive = Utilities.DrawAsActive( highestEditorElement, buttonStyle );
					bool isMouseDown = this.IsStateButtonDown || this.IsMouseDownAndOver;
					bool isHotTrackEditor = highestEditorElement.IsInEditMode;
					if ( isHotTrackEditor )
					{
						Control parentControl = highestEditorElement.Owner.GetControl( highestEditorElement.OwnerContext );
						isHotTrackEditor = null != parentControl && parentControl.ContainsFocus;
					}

					bool isMouseOver = this.IsMouseOver;
					isHotTrackEditor = isHotTrackEditor || isMouseOver;

					ScrollButton direction = this.Direction;

					if (0 != (AppearancePropFlags.BackColor & requestedPropFlags))
					{
						if ( isMouseDown )
						{
							appearance.BackColor = Office2010ColorTable.Colors.EditorButtonPressedGradientDark;
						}
						else if ( isHotTrackEditor )
						{
							appearance.BackColor = Office2010ColorTable.Colors.EditorButtonActiveGradientDark;
						}
						else if ( isDrawAsActive )
						{
							appearance.BackColor = Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
						}
						else
						{
							appearance.BackColor = Office2010ColorTable.Colors.EditorBackColor;
						}

						requestedPropFlags &= ~AppearancePropFlags.BackColor;
					}

					if (0 != (AppearancePropFlags.BackColor2 & requestedPropFlags))
					{
						Color backColor2 = Color.Empty;
						if ( isMouseDown )
						{
							backColor2 = Office2010ColorTable.Colors.EditorButtonPressedGradientLight;
						}
						else if ( isHotTrackEditor )
						{
							backColor2 = Office2010ColorTable.Colors.EditorButtonActiveGradientLight;
						}
						else if ( isDrawAsActive )
						{
							backColor2 = Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;
						}

						if ( ! backColor2.IsEmpty )
						{
							appearance.BackColor2 = backColor2;
							requestedPropFlags &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) )
					{
						GradientStyle gradientStyle = GradientStyle.Default;
						if ( isMouseDown || isHotTrackEditor || isDrawAsActive )
						{
							gradientStyle = GradientStyle.Vertical;
						}

						if ( GradientStyle.Default != gradientStyle )
						{
							appearance.BackGradientStyle = gradientStyle;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (0 != (AppearancePropFlags.BackColorDisabled & requestedPropFlags))
					{
						appearance.BackColorDisabled = Office2010ColorTable.Colors.EditorBackColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
					}

					if (0 != (AppearancePropFlags.ForeColor & requestedPropFlags))
					{
						appearance.ForeColor = Office2010ColorTable.Colors.EditorForeColor;
						requestedPropFlags &= ~AppearancePropFlags.ForeColor;
					}

					if (0 != (AppearancePropFlags.ForeColorDisabled & requestedPropFlags))
					{
						appearance.ForeColorDisabled = Office2010ColorTable.Colors.EditorForeColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
					}

					if (0 != (AppearancePropFlags.BorderColor & requestedPropFlags))
					{
						Color borderColor = Color.Empty;
						if ( ! this.Enabled )
						{
							borderColor = Color.Transparent;
						}
						else if ( isMouseDown )
						{
							borderColor = Office2010ColorTable.Colors.EditorButtonPressedBorder;
						}
						else if ( isHotTrackEditor )
						{
							borderColor = Office2010ColorTable.Colors.EditorButtonActiveBorder;
						}
						else if ( isDrawAsActive )
						{
							borderColor = Office2010ColorTable.Colors.EditorButtonHotTrackEditorBorder;
						}
						else
						{
							borderColor = Color.Transparent;
						}

						appearance.BorderColor = borderColor;
						requestedPropFlags &= ~AppearancePropFlags.BorderColor;
					}
					break;
				}

				#endregion // Office2010
				#region Office2013
				// A flat style with no gradient and no BackColor2. BackColor reacts only to a
				// press and to the mouse being over this arrow.
				case EmbeddableElementDisplayStyle.Office2013:
				{
					bool isDrawAsActive = Utilities.DrawAsActive( highestEditorElement, buttonStyle );
					bool isMouseDown = this.IsStateButtonDown || this.IsMouseDownAndOver;
					bool isHotTrackEditor = highestEditorElement.IsInEditMode;
					if ( isHotTrackEditor )
					{
						Control parentControl = highestEditorElement.Owner.GetControl( highestEditorElement.OwnerContext );
						isHotTrackEditor = null != parentControl && parentControl.ContainsFocus;
					}

					bool isMouseOver = this.IsMouseOver;

					ScrollButton direction = this.Direction;

					// The border hot-track test uses the mouse-over state of the parent spin
					// element. Hovering either half therefore gives both halves the active border.
					bool isPartMouseOver = false;
					SpinButtonUIElement spinButtonUIElement1 = this.parentElement as SpinButtonUIElement;
					if ( spinButtonUIElement1 != null )
						isPartMouseOver = spinButtonUIElement1.IsMouseOver;

					if (0 != (AppearancePropFlags.BackColor & requestedPropFlags))
					{
						if ( isMouseDown )
						{
							appearance.BackColor = Office2013ColorTable.Colors.EditorButtonPressedGradientDark;
						}
						else if ( isMouseOver )
						{
							appearance.BackColor = Office2013ColorTable.Colors.EditorButtonActiveGradientDark;
						}
						else
						{
							appearance.BackColor = Office2013ColorTable.Colors.EditorBackColor;
						}

						requestedPropFlags &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
					}

					if (0 != (AppearancePropFlags.BackColorDisabled & requestedPropFlags))
					{
						appearance.BackColorDisabled = Office2013ColorTable.Colors.EditorBackColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
					}

					if (0 != (AppearancePropFlags.ForeColor & requestedPropFlags))
					{
						appearance.ForeColor = Office2013ColorTable.Colors.EditorForeColor;
						requestedPropFlags &= ~AppearancePropFlags.ForeColor;
					}

					if (0 != (AppearancePropFlags.ForeColorDisabled & requestedPropFlags))
					{
						appearance.ForeColorDisabled = Office2013ColorTable.Colors.EditorForeColorDisabled;
						requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
					}

					if (0 != (AppearancePropFlags.BorderColor & requestedPropFlags))
					{
						Color borderColor = Color.Empty;
						if ( ! this.Enabled )
						{
							borderColor = Color.Transparent;
						}
						else if ( isMouseDown )
						{
							borderColor = Office2013ColorTable.Colors.EditorButtonPressedBorder;
						}
						else if ( isPartMouseOver )
						{
							borderColor = Office2013ColorTable.Colors.EditorButtonActiveBorder;
						}
						else if ( isDrawAsActive )
						{
							borderColor = Office2013ColorTable.Colors.EditorButtonHotTrackEditorBorder;
						}
						else
						{
							borderColor = Color.Transparent;
						}

						appearance.BorderColor = borderColor;
						requestedPropFlags &= ~AppearancePropFlags.BorderColor;
					}
					break;
				}
				#endregion // Office2013
				// Office2000, Standard and any style not handled above let the owner resolve the
				// Button area, passing whether the editor is hot-tracking, and then the base fills
				// in what is left.
				case EmbeddableElementDisplayStyle.Office2000:
				default:
				{
					highestEditorElement.Owner.ResolveAppearance( 
						highestEditorElement.OwnerContext, ref appearance, ref requestedPropFlags, 
						EmbeddableEditorArea.Button,
						highestEditorElement.IsHotTracking );
									
					base.InitAppearance( ref appearance, ref requestedPropFlags );

					break;
				}
			}
		}
		#endregion //InitAppearance

		#region DrawBorders

		/// <summary>
		/// Method called while drawing the element to draw its borders.
		/// </summary>
		/// <param name="drawParams">The parameters used for drawing.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Without an editor-button spin parent nothing is drawn, not even the base borders.
			EditorButtonSpinButtonUIElement editorButtonSpinButtonUIElement =
				this.parentElement as EditorButtonSpinButtonUIElement;

			if ( null == editorButtonSpinButtonUIElement )
				return;

			EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;

			if ( null != highestEditorElement )
			{
				SpinEditorButton spinButton = editorButtonSpinButtonUIElement.Button;
                bool scrollBarStyle = false;

				// scrollBarStyle is true when this spin button is one of the editor's left-side
				// buttons. That moves the separator to the opposite side.
				if ( null != spinButton && spinButton.Editor is EmbeddableEditorButtonBase )
				{
					EmbeddableEditorButtonBase editorButton = (EmbeddableEditorButtonBase)spinButton.Editor;
					if ( editorButton.HasButtonsLeft &&
						editorButton.ButtonsLeft.Contains( spinButton ) )
					{
						scrollBarStyle = true;						
					}
				}

				// Use the spin button's ButtonStyle as it could be different from the style
				// the editor is using.
				// 
				UIElementButtonStyle buttonStyle = editorButtonSpinButtonUIElement.Button.GetButtonStyleHelper( editorButtonSpinButtonUIElement );

				EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle( highestEditorElement, buttonStyle );

				// Horizontal spin buttons use the shared button border routine and never reach the
				// base drawing.
				if ( Orientation.Horizontal == editorButtonSpinButtonUIElement.OrientationResolved )
				{
					UIElementHelpersDrawButtonBorders( ref drawParams, highestEditorElement, scrollBarStyle );
					return;
				}
				else
				{
					// Don't draw the 3d borders. Just draw the appropriate border in order to simulate
					// the look of the 3d borders.
					// 
					if ( EmbeddableElementDisplayStyle.Standard != displayStyle )
					{
						bool isDrawAsActiveElement = Utilities.DrawAsActive( highestEditorElement, buttonStyle );

						if ( EmbeddableElementDisplayStyle.OfficeXP == displayStyle ||
							EmbeddableElementDisplayStyle.Office2003 == displayStyle ||
							EmbeddableElementDisplayStyle.Office2007 == displayStyle ||
							EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle || 
							EmbeddableElementDisplayStyle.Office2010 == displayStyle ||
							EmbeddableElementDisplayStyle.Office2013 == displayStyle)
						{
							// For the flat styles, an edge is drawn only when the arrow is active,
							// or, for Office2013, when the mouse is over the spin element.
							if ( isDrawAsActiveElement
								|| EmbeddableElementDisplayStyle.Office2013 == displayStyle && editorButtonSpinButtonUIElement.IsMouseOver )
							{
                                // Example: a right-side spin arrow pointing up gets Left plus
                                // Bottom. A left-side arrow pointing down gets Right plus Top. So
                                // each half draws the inner separator and the seam between the two
                                // halves.
                                Border3DSide borderSides = scrollBarStyle
                                    ? Border3DSide.Right
                                    : Border3DSide.Left;
                                borderSides |= ScrollButton.Up == this.Direction
                                    ? Border3DSide.Bottom : Border3DSide.Top;

                                drawParams.DrawBorders(UIElementBorderStyle.Solid, borderSides);
							}

							// Inactive arrows in these styles get no border at all, and the base
							// is skipped.
							return;
						}
						else if ( EmbeddableElementDisplayStyle.Office2000 == displayStyle )
						{
							// Only an active arrow gets a hand-drawn 3D edge in Office2000.
							// Inactive arrows get none and the base is skipped.
							if ( isDrawAsActiveElement )
							{
								Pen penLite = drawParams.GetPen( DrawCache.PenType.ControlLightLight, SystemColors.ControlLightLight );
								Pen penControl = drawParams.GetPen( DrawCache.PenType.Control, SystemColors.Control );
								Pen penDark = drawParams.GetPen( DrawCache.PenType.ControlDark, SystemColors.ControlDark );

								Graphics g = drawParams.Graphics;
								Rectangle rc = drawParams.ElementDrawingRect;

								// A sunken look is drawn while the mouse is down over the arrow,
								// and a raised look otherwise. Right - 1 and Bottom - 1 are used
								// because a Rectangle's Right and Bottom lie just outside it.
								if ( (this.ButtonState & UIElementButtonState.MouseDownAndOver) == 
									UIElementButtonState.MouseDownAndOver )
								{
									// Sunken: dark top, light bottom and right, and a dark inner
									// left column. The outer left column always uses the plain
									// control color.
									g.DrawLine( penDark, rc.Left, rc.Top, rc.Right - 1, rc.Top );
									g.DrawLine( penLite, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
									g.DrawLine( penControl, rc.Left, rc.Top, rc.Left, rc.Bottom - 1 );
									g.DrawLine( penDark, rc.Left + 1, rc.Top, rc.Left + 1, rc.Bottom - 2 );
									g.DrawLine( penLite, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
								}
								else
								{
									// Raised: light top and inner left column, dark bottom and
									// right.
									g.DrawLine( penLite, rc.Left, rc.Top, rc.Right - 1, rc.Top );
									g.DrawLine( penDark, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
									g.DrawLine( penControl, rc.Left, rc.Top, rc.Left, rc.Bottom - 1 );
									g.DrawLine( penLite, rc.Left + 1, rc.Top, rc.Left + 1, rc.Bottom - 2 );
									g.DrawLine( penDark, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
								}
							}

							// Purposedly skipping the borders for all the other themes. The other themes paint
							// the borders in a manner to provide themed 3d appearance.
							//
							return;
						}
					}	
				}
			}

			// Reached with no editor element, or for a vertical arrow in Standard or an unlisted
			// style such as WindowsVista.
			base.DrawBorders( ref drawParams );
		}

		/// <summary>
		/// Passes the arguments unchanged to Utilities.DrawButtonBorders.
		/// </summary>
		private static void UIElementHelpersDrawButtonBorders( ref UIElementDrawParams drawParams, EmbeddableUIElementBase highestEditorElement, bool scrollBarStyle )
		{
			Utilities.DrawButtonBorders( ref drawParams, highestEditorElement, scrollBarStyle );
		}

		#endregion //DrawBorders

		#region IsButtonStyleMouseActive

		/// <summary>
		/// Returns true for Office2007, WindowsVista, ScenicRibbon, Office2010 and Office2013,
		/// whose InitAppearance branches depend on mouse-over or press state. Every other case,
		/// including having no editor element, defers to the base.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;
				if ( null != highestEditorElement )
				{
					UIElementButtonStyle buttonStyle = this.GetButtonStyle( );
					EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle( highestEditorElement, buttonStyle );

					if ( EmbeddableElementDisplayStyle.Office2007 == displayStyle ||
						EmbeddableElementDisplayStyle.WindowsVista == displayStyle ||
						EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle ||
						EmbeddableElementDisplayStyle.Office2010 == displayStyle ||
						EmbeddableElementDisplayStyle.Office2013 == displayStyle)
					{
						return true;
					}
				}
					
				return base.IsButtonStyleMouseActive;
			}
		}

		#endregion //IsButtonStyleMouseActive
	}

	#endregion // EditorButtonSpinScrollButtonUIElementBase Base Class
}
