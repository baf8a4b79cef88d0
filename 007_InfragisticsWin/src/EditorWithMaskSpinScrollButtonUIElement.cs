using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Override scroll button element.
	/// </summary>
	internal class EditorWithMaskSpinScrollButtonUIElement : ScrollButtonUIElement
	{
		// following fields are passed into this instance via constructor
		//
		private ScrollButton		 direction;

		// following fields are mutable or determined lazily
		//
		private bool pushed;

		private global::Infragistics.Win.AppStyling.UIRoleCache roleCache;

		/// <summary>
		/// The direction is kept in a field so that Direction, the role key and the theme drawing
		/// all use the value given to the base class.
		/// </summary>
		internal EditorWithMaskSpinScrollButtonUIElement(EditorWithMaskSpinButtonUIElement parent, ScrollButton direction, 
			int autoRepeatDelay, int initialDelay)
			: base(parent, direction, autoRepeatDelay, initialDelay)
		{
			// set copied private fields
			this.direction = direction;
		}

		/// <summary>
		/// Initializes the specified appearance based upon the current state of the element. Only the invoking element and its parents are notified to initialize as well and then base initial propogation is performed if the element is an embeddable ui element. ui elements owned by the editor component
		/// may initialize their appearance through its ownercontext instead of the editor level appearances.
		/// </summary>
		/// <param name="appData">Reference to the <see cref="Infragistics.Win.AppearanceData"/> to be set.</param>
		/// <param name="flags">Value indicating which properties have been resolved. This will be a combination of <see cref="Infragistics.Win.AppearancePropFlags"/> values indicating which properties need to be resolved and on return specifies which properties were resolved.</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			// Get the editor.
			EditorWithMaskEmbeddableUIElement elem = (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
			
			if (elem != null)
			{
				AppStyling.UIRole role = this.UIRole;

				// The resolution order decides whether the application style role is applied
				// before the owner's control-level appearance, after it, or not at all. Each
				// ResolveAppearance call only fills properties still set in flags, so whichever
				// source runs first wins for any given property.
				AppStyling.ResolutionOrderInfo order = AppStyling.StyleUtilities.GetResolutionOrder(elem.Owner, elem.OwnerContext);

				EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.UltraWinEditors.Utilities.GetButtonDisplayStyle(elem, this.ButtonStyle);

				bool isMouseDown = this.IsMouseDownAndOver;

				// The pressed and hot-tracked role states are resolved ahead of the Normal state,
				// so state-specific values take precedence over the role's normal values. They are
				// applied whether the role comes before or after the control info.
				if (isMouseDown)
				{
					if (order.UseStyleBefore || order.UseStyleAfter)
					{
						if (null != role)
							role.ResolveAppearance(ref appData, ref flags, AppStyling.RoleState.Pressed);
					}
				}
				
				// For Office2013 the hover state is this button's own mouse-over state. For the
				// other styles it is the hot-tracking state of the whole editor, so both spin
				// buttons light up together.
				bool isMouseOver = displayStyle == EmbeddableElementDisplayStyle.Office2013
					? IsMouseOver
					: elem.IsHotTracking;

				if (isMouseOver)
				{
					if (order.UseStyleBefore || order.UseStyleAfter)
					{
						if (null != role)
							role.ResolveAppearance(ref appData, ref flags, AppStyling.RoleState.HotTracked);
					}
				}

				// The Normal role state runs here only when the style takes precedence over the
				// control info. Otherwise the same state is resolved after the owner, at the
				// UseStyleAfter step below.
				if (order.UseStyleBefore)
				{
					if (null != role)
						role.ResolveAppearance(ref appData, ref flags, AppStyling.RoleState.Normal);
				}

				// The owner resolves the button area with the same hover flag, so its hot-tracked
				// appearance matches what the role produced.
				if (order.UseControlInfo)
					elem.Owner.ResolveAppearance(elem.OwnerContext, ref appData, ref flags, EmbeddableEditorArea.Button, isMouseOver);

				if (order.UseStyleAfter)
				{
					if (null != role)
						role.ResolveAppearance(ref appData, ref flags, AppStyling.RoleState.Normal);
				}
			}

			// apply the defaults of the resolved display style
			if ( elem != null )
			{
				EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.UltraWinEditors.Utilities.GetButtonDisplayStyle(elem, ButtonStyle);
				bool hasFocus = elem.DrawAsActive || Infragistics.Win.UltraWinEditors.Utilities.DrawAsActive(elem);

				// make the themed element transparent for all but the standard style
				if (displayStyle != EmbeddableElementDisplayStyle.Standard && (flags & AppearancePropFlags.ThemedElementAlpha) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha))
				{
					appData.ThemedElementAlpha = Alpha.Transparent;
					// Each default cleared from flags stops base.InitAppearance and later
					// resolvers from replacing it. This holds for every "flags &= ~" step in this
					// method.
					flags &= ~AppearancePropFlags.ThemedElementAlpha;
				}

				if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle ||
					EmbeddableElementDisplayStyle.Office2003 == displayStyle ||
					EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle )
				{
					// Office XP uses no gradient, the other styles use a vertical one
					if ( EmbeddableElementDisplayStyle.OfficeXP == displayStyle )
						appData.BackGradientStyle = GradientStyle.None;
					else
						appData.BackGradientStyle = GradientStyle.Vertical;

					// The gradient style is forced for these three styles without first checking
					// flags, so it takes priority over anything resolved earlier.
					flags &= ~AppearancePropFlags.BackGradientStyle;

					if ( hasFocus )
					{
						// For these three styles the pushed field, set in OnMouseDown and cleared
						// in OnMouseUp, chooses the pressed colours. The button state is not used
						// for this.
						if ( EmbeddableElementDisplayStyle.OfficeXP == displayStyle )
						{
							if ( this.pushed )
								appData.BackColor = Shared.XPItemColor.HighlightMouseDown;
							else
								appData.BackColor = Shared.XPItemColor.HighlightMouseOver;
						}
						else
						{
							if ( !this.pushed )
							{
								// The dark-to-light order of the colours is reversed when the
								// button is pushed, below. This makes the gradient run opposite to
								// the unpressed look.
								if (displayStyle == Win.EmbeddableElementDisplayStyle.Office2003)
								{
									appData.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
									appData.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
								}
								else if (displayStyle == Win.EmbeddableElementDisplayStyle.VisualStudio2005)
								{
									appData.BackColor = Win.VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
									appData.BackColor2 = Win.VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientDark;
								}
								    
							}
							else if (displayStyle == Win.EmbeddableElementDisplayStyle.Office2003)
							{
								appData.BackColor = Office2003Colors.HighlightMouseDownGradientDark;
								appData.BackColor2 = Office2003Colors.HighlightMouseDownGradientLight;
							}
							else if (displayStyle == Win.EmbeddableElementDisplayStyle.VisualStudio2005)
							{
								appData.BackColor = Win.VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientDark;
								appData.BackColor2 = Win.VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
							}

							// BackColor2 is only cleared for the gradient styles. Office XP uses
							// no gradient, so that value stays open for later resolution.
							flags &= ~AppearancePropFlags.BackColor2;
						}

						flags &= ~AppearancePropFlags.BackColor;

						// if we are pressed then set the forecolor to be HighlightText
						// as long as were not in classic theme
						if ( this.pushed )
						{
							UltraControlBase ctrl = (this.Control as UltraControlBase);
							// HighlightText is used for the pressed text only when the style is
							// Office XP and the control does not use OS themes, or when themes are
							// not supported at all. Gradient styles keep their own text colour
							// while themes are available.
							if ((displayStyle != Win.EmbeddableElementDisplayStyle.Office2003 && displayStyle != Win.EmbeddableElementDisplayStyle.VisualStudio2005 && ctrl != null && !ctrl.UseOsThemesResolved)
								||
								!XPThemes.ThemesSupported)
							{
								appData.ForeColor = SystemColors.HighlightText;
								flags &= ~AppearancePropFlags.ForeColor;
							}
						}
					}
					else if (displayStyle == Win.EmbeddableElementDisplayStyle.Office2003) 
					{
						appData.BackColor = Office2003Colors.ToolbarGradientLight;
						appData.BackColor2 = Office2003Colors.ToolbarGradientDark;
						flags &= ~AppearancePropFlags.BackColor;
						flags &= ~AppearancePropFlags.BackColor2;
					}
					else if (displayStyle == Win.EmbeddableElementDisplayStyle.VisualStudio2005)
					{
						appData.BackColor = Win.VisualStudio2005ColorTable.Colors.DropDownButtonGradientLight;
						appData.BackColor2 = Win.VisualStudio2005ColorTable.Colors.DropDownButtonGradientDark;
						flags &= ~AppearancePropFlags.BackColor;
						flags &= ~AppearancePropFlags.BackColor2;
					}
					else if (displayStyle ==  Win.EmbeddableElementDisplayStyle.OfficeXP)
					{
						appData.BackColor = SystemColors.Control;
						flags &= ~AppearancePropFlags.BackColor;
					}

					// Without focus the border takes the back colour that was just assigned, so it
					// blends into the button. This step runs after the back colour is chosen so
					// that the colour is already known.
					if ( EmbeddableElementDisplayStyle.OfficeXP == displayStyle )
						appData.BorderColor = hasFocus ? Office2003Colors.ToolBorder : appData.BackColor;
					else
						appData.BorderColor = hasFocus ? Shared.XPItemColor.HighlightBorder : appData.BackColor;

					flags &= ~AppearancePropFlags.BorderColor;
				}
				else if (EmbeddableElementDisplayStyle.Office2007 == displayStyle)
				{
					// Pushed covers both a latched state button and the mouse being held down over
					// the element.
					bool pushedState = this.IsStateButtonDown || this.IsMouseDownAndOver;
					Control containingControl = elem.Owner.GetControl(elem.OwnerContext);
					bool hasFocus1 = elem.HighestLevelEmbeddableElement.IsInEditMode && containingControl != null && containingControl.ContainsFocus;
					bool isMouseOver2 = this.IsMouseOver;
					// The active look applies when the editor is in edit mode inside a focused
					// control, or when the mouse is over this button. The hasFocus value only
					// controls the quieter focused-editor fallback.
					bool hasState = hasFocus1 || isMouseOver2;
					ScrollButton direction = this.Direction;

					// The same priority applies to every property in this branch: pushed first,
					// then active, then focus, then idle. Each property is skipped entirely once
					// an earlier resolver has claimed it.
					if ( ( AppearancePropFlags.BackColor & flags ) != 0 )
					{
						if (pushedState)
							appData.BackColor = Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
						else if (hasState)
							appData.BackColor = Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
						else if (hasFocus)
						{
							// Up and down use opposite ends of their gradients here. Any other
							// direction leaves BackColor unset, but the flag is still cleared.
							switch (direction)
							{
								case ScrollButton.Up:
									appData.BackColor = Office2007ColorTable.Colors.EditorSpinUpButtonGradientLight;
									break;
								case ScrollButton.Down:
									appData.BackColor = Office2007ColorTable.Colors.EditorSpinDownButtonGradientDark;
									break;
							}
						}
						else
							appData.BackColor = Office2007ColorTable.Colors.EditorBackColor;

						flags &= ~AppearancePropFlags.BackColor;
					}

					if ( ( AppearancePropFlags.BackColor2 & flags ) != 0 )
					{
						Color backColor2 = Color.Empty;
						if (pushedState)
							backColor2 = Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
						else if (hasState)
							backColor2 = Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
						else if (hasFocus)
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

						// When no state applies, BackColor2 is left unresolved instead of being
						// set to an empty colour, so a later resolver can still supply it.
						if (!backColor2.IsEmpty)
						{
							appData.BackColor2 = backColor2;
							flags &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ( ( AppearancePropFlags.BackGradientStyle & flags ) != 0 )
					{
						GradientStyle backGradientStyle = GradientStyle.Default;
						if (pushedState || hasState)
							backGradientStyle = GradientStyle.GlassTop50Bright;
						else if (hasFocus)
							backGradientStyle = GradientStyle.Vertical;

						// Default means no state applied, so the property is left for later
						// resolution.
						if (backGradientStyle != GradientStyle.Default)
						{
							appData.BackGradientStyle = backGradientStyle;
							flags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
                        
					if ( ( AppearancePropFlags.BackColorDisabled & flags ) != 0 )
					{
						appData.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
						flags &= ~AppearancePropFlags.BackColorDisabled;
					}

					if ( ( AppearancePropFlags.ForeColor & flags ) != 0 )
					{
						if (pushedState || hasState || hasFocus)
							appData.ForeColor = Office2007ColorTable.Colors.EditorSpinButtonActiveArrow;
						else
							appData.ForeColor = Office2007ColorTable.Colors.EditorSpinButtonArrow;

						flags &= ~AppearancePropFlags.ForeColor;
					}
                            
					if ( ( AppearancePropFlags.ForeColorDisabled & flags ) != 0 )
					{
						appData.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
						flags &= ~AppearancePropFlags.ForeColorDisabled;
					}
                            
					if ( ( AppearancePropFlags.BorderColor & flags ) != 0 )
					{
						// In the idle state the border is set to Transparent rather than left
						// unset. DrawBorders then skips drawing it because of that value.
						Color borderColor = Color.Empty;
						if (pushedState)
							borderColor = Office2007ColorTable.Colors.EditorButtonPressedBorder;
						else if (hasState)
							borderColor = Office2007ColorTable.Colors.EditorButtonActiveBorder;
						else if (hasFocus)
							borderColor = Office2007ColorTable.Colors.EditorBorder;
						else
							borderColor = Color.Transparent;

						appData.BorderColor = borderColor;

						flags &= ~AppearancePropFlags.BorderColor;
					}

					if ( ( AppearancePropFlags.BorderColor2 & flags ) != 0 )
					{
						Color border2Color = Color.Empty;
						if (pushedState)
							border2Color = Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
						else if (hasState)
							border2Color = Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
						else 
							border2Color = Color.Transparent;

						appData.BorderColor2 = border2Color;

						flags &= ~AppearancePropFlags.BorderColor2;
					}
				}
				else if (EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle)
				{
					bool pushedState = this.IsStateButtonDown || this.IsMouseDownAndOver;
					Control containingControl = elem.Owner.GetControl(elem.OwnerContext);
					bool hasFocus1 = elem.HighestLevelEmbeddableElement.IsInEditMode && containingControl != null && containingControl.ContainsFocus;
					bool isMouseOver2 = this.IsMouseOver;
					bool hasState = hasFocus1 || isMouseOver2;
					ScrollButton direction = this.Direction;

					if ((AppearancePropFlags.BackColor & flags) != 0)
					{
						if (pushedState)
							appData.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
						else if (hasState)
							appData.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
						else if (hasFocus)
							appData.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
						else
							appData.BackColor = ScenicRibbonColorTable.Colors.EditorBackColor;

						flags &= ~AppearancePropFlags.BackColor;
					}

					if ((AppearancePropFlags.BackColor2 & flags) != 0)
					{
						Color backColor2 = Color.Empty;
						if (pushedState)
							backColor2 = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
						else if (hasState)
							backColor2 = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
						else if (hasFocus)
							backColor2 = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

						if (!backColor2.IsEmpty)
						{
							appData.BackColor2 = backColor2;
							flags &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ((AppearancePropFlags.BackGradientStyle & flags) != 0)
					{
						GradientStyle backGradientStyle = GradientStyle.Default;
						if (pushedState || hasFocus || hasState)
							backGradientStyle = GradientStyle.GlassBottom50Bright;

						if (backGradientStyle != GradientStyle.Default)
						{
							appData.BackGradientStyle = backGradientStyle;
							flags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if ((AppearancePropFlags.BackColorDisabled & flags) != 0)
					{
						appData.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
						flags &= ~AppearancePropFlags.BackColorDisabled;
					}

					if ((AppearancePropFlags.ForeColor & flags) != 0)
					{
						appData.ForeColor = ScenicRibbonColorTable.Colors.EditorForeColor;
						flags &= ~AppearancePropFlags.ForeColor;
					}

					if ((AppearancePropFlags.ForeColorDisabled & flags) != 0)
					{
						appData.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
						flags &= ~AppearancePropFlags.ForeColorDisabled;
					}

					if ((AppearancePropFlags.BorderColor & flags) != 0)
					{
						Color borderColor = Color.Empty;

						// A disabled button always gets a transparent border, whatever the mouse
						// or focus state.
						if (!this.Enabled)
							borderColor = Color.Transparent;
						else if (pushedState)
							borderColor = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
						else if (hasState)
							borderColor = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
						else if (hasFocus)
							borderColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorBorder;
						else
							borderColor = Color.Transparent;

						appData.BorderColor = borderColor;

						flags &= ~AppearancePropFlags.BorderColor;
					}
				}
				else if (EmbeddableElementDisplayStyle.Office2010 == displayStyle)
				{
					bool pushedState = this.IsStateButtonDown || this.IsMouseDownAndOver;
					Control containingControl = elem.Owner.GetControl(elem.OwnerContext);
					bool hasFocus1 = elem.HighestLevelEmbeddableElement.IsInEditMode && containingControl != null && containingControl.ContainsFocus;
					bool isMouseOver2 = this.IsMouseOver;
					bool hasState = hasFocus1 || isMouseOver2;
					ScrollButton direction = this.Direction;

					if ((AppearancePropFlags.BackColor & flags) != 0)
					{
						if (pushedState)
							appData.BackColor = Office2010ColorTable.Colors.EditorButtonPressedGradientDark;
						else if (hasState)
							appData.BackColor = Office2010ColorTable.Colors.EditorButtonActiveGradientDark;
						else if (hasFocus)
							appData.BackColor = Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
						else
							appData.BackColor = Office2010ColorTable.Colors.EditorBackColor;

						flags &= ~AppearancePropFlags.BackColor;
					}

					if ((AppearancePropFlags.BackColor2 & flags) != 0)
					{
						Color backColor2 = Color.Empty;
						if (pushedState)
							backColor2 = Office2010ColorTable.Colors.EditorButtonPressedGradientLight;
						else if (hasState)
							backColor2 = Office2010ColorTable.Colors.EditorButtonActiveGradientLight;
						else if (hasFocus)
							backColor2 = Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

						if (!backColor2.IsEmpty)
						{
							appData.BackColor2 = backColor2;
							flags &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ((AppearancePropFlags.BackGradientStyle & flags) != 0)
					{
						GradientStyle backGradientStyle = GradientStyle.Default;
						if (pushedState || hasFocus || hasState)
							backGradientStyle = GradientStyle.GlassBottom37Bright;

						if (backGradientStyle != GradientStyle.Default)
						{
							appData.BackGradientStyle = backGradientStyle;
							flags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if ((AppearancePropFlags.BackColorDisabled & flags) != 0)
					{
						appData.BackColorDisabled = Office2010ColorTable.Colors.EditorBackColorDisabled;
						flags &= ~AppearancePropFlags.BackColorDisabled;
					}

					if ((AppearancePropFlags.ForeColor & flags) != 0)
					{
						appData.ForeColor = Office2010ColorTable.Colors.EditorForeColor;
						flags &= ~AppearancePropFlags.ForeColor;
					}

					if ((AppearancePropFlags.ForeColorDisabled & flags) != 0)
					{
						appData.ForeColorDisabled = Office2010ColorTable.Colors.EditorForeColorDisabled;
						flags &= ~AppearancePropFlags.ForeColorDisabled;
					}

					if ((AppearancePropFlags.BorderColor & flags) != 0)
					{
						Color borderColor = Color.Empty;

						if (!this.Enabled)
							borderColor = Color.Transparent;
						else if (pushedState)
							borderColor = Office2010ColorTable.Colors.EditorButtonPressedBorder;
						else if (hasState)
							borderColor = Office2010ColorTable.Colors.EditorButtonActiveBorder;
						else if (hasFocus)
							borderColor = Office2010ColorTable.Colors.EditorButtonHotTrackEditorBorder;
						else
							borderColor = Color.Transparent;

						appData.BorderColor = borderColor;

						flags &= ~AppearancePropFlags.BorderColor;
					}
				}
				else if (EmbeddableElementDisplayStyle.Office2013 == displayStyle)
				{
					bool pushedState = this.IsStateButtonDown || this.IsMouseDownAndOver;
					Control containingControl = elem.Owner.GetControl(elem.OwnerContext);
					bool hasFocus1 = elem.HighestLevelEmbeddableElement.IsInEditMode && containingControl != null && containingControl.ContainsFocus;
					bool isMouseOver2 = this.IsMouseOver;
					bool isMouseOver = this.IsMouseOver;
					// When the parent is not the spin button element, or when its IsHotTracked
					// value is null, the button's own mouse-over state is used instead.
					bool hotTracked = (this.parentElement as EditorWithMaskSpinButtonUIElement)?.IsHotTracked ?? isMouseOver;

					ScrollButton direction = this.Direction;

					if ((AppearancePropFlags.BackColor & flags) != 0)
					{
						// In Office2013 the back colours respond to this button's own mouse-over
						// state. The border instead uses the parent's hot-tracking, so the whole
						// spin pair gets a frame.
						if (pushedState)
							appData.BackColor = Office2013ColorTable.Colors.EditorButtonPressedGradientDark;
						else if (isMouseOver)
							appData.BackColor = Office2013ColorTable.Colors.EditorButtonActiveGradientDark;
						else if (hasFocus)
							appData.BackColor = Office2013ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
						else
							appData.BackColor = Office2013ColorTable.Colors.EditorBackColor;

						flags &= ~AppearancePropFlags.BackColor;
					}

					if ((AppearancePropFlags.BackColor2 & flags) != 0)
					{
						Color backColor2 = Color.Empty;
						if (pushedState)
							backColor2 = Office2013ColorTable.Colors.EditorButtonPressedGradientLight;
						else if (isMouseOver)
							backColor2 = Office2013ColorTable.Colors.EditorButtonActiveGradientLight;
						else if (hasFocus)
							backColor2 = Office2013ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

						if (!backColor2.IsEmpty)
						{
							appData.BackColor2 = backColor2;
							flags &= ~AppearancePropFlags.BackColor2;
						}
					}

					if ((AppearancePropFlags.BackGradientStyle & flags) != 0)
					{
						GradientStyle backGradientStyle = GradientStyle.Default;
						if (pushedState || hasFocus || isMouseOver)
							backGradientStyle = GradientStyle.GlassBottom37Bright;

						if (backGradientStyle != GradientStyle.Default)
						{
							appData.BackGradientStyle = backGradientStyle;
							flags &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if ((AppearancePropFlags.BackColorDisabled & flags) != 0)
					{
						appData.BackColorDisabled = Office2013ColorTable.Colors.EditorBackColorDisabled;
						flags &= ~AppearancePropFlags.BackColorDisabled;
					}

					if ((AppearancePropFlags.ForeColor & flags) != 0)
					{
						appData.ForeColor = Office2013ColorTable.Colors.EditorForeColor;
						flags &= ~AppearancePropFlags.ForeColor;
					}

					if ((AppearancePropFlags.ForeColorDisabled & flags) != 0)
					{
						appData.ForeColorDisabled = Office2013ColorTable.Colors.EditorForeColorDisabled;
						flags &= ~AppearancePropFlags.ForeColorDisabled;
					}

					if ((AppearancePropFlags.BorderColor & flags) != 0)
					{
						Color borderColor = Color.Empty;

						if (!this.Enabled)
							borderColor = Color.Transparent;
						else if (hotTracked)
							borderColor = Office2013ColorTable.Colors.EditorButtonActiveBorder;
						else if (hasFocus)
							borderColor = Office2013ColorTable.Colors.EditorButtonHotTrackEditorBorder;
						else
							borderColor = Color.Transparent;

						appData.BorderColor = borderColor;

						flags &= ~AppearancePropFlags.BorderColor;
					}
				}
			}

			// The base resolution runs last and only fills the properties still left in flags.
			base.InitAppearance (ref appData, ref flags);
		}

		/// <summary>
		/// Called when the mouse is pressed in the element. Returns true if the 
		/// element owns the mouse event.
		/// </summary>
		/// <param name="e">Mouse event information</param>
		/// <param name="adjustableArea">True if the current point over the element is within an adjustable area.</param>
		/// <param name="captureMouseForElement">Set this element to the element that should capture the mouse</param>
		protected internal override bool OnMouseDown(
			MouseEventArgs						e,
			bool								adjustableArea,
			ref UIElement					captureMouseForElement)
		{
			// Pushed is set before any early return, so the pressed colours and borders show even
			// when the click is passed on to the base class.
			this.pushed = true;

			// Raise the mouse down on the owning embeddable element since
			// this button is part of the spin buttons.
			//
			EditorWithMaskSpinButtonUIElement parentEl	= this.Parent as EditorWithMaskSpinButtonUIElement;
			
			if ( parentEl == null )
				return base.OnMouseDown (		e, adjustableArea, ref captureMouseForElement );

			// Events and edit mode use the highest-level embeddable element, not the masked
			// element itself, so a nested editor reports to its outermost host.
			EmbeddableUIElementBase embedEl = parentEl.MaskedEditEmbeddableElement.HighestLevelEmbeddableElement;

			if ( embedEl == null )			
				return base.OnMouseDown (		e, adjustableArea, ref captureMouseForElement );
			
			// The owner's mouse-down event is raised before the enabled check, so listeners hear
			// about clicks even on a disabled editor. The last argument is true only for the left
			// button.
			if ( embedEl != null )            
				embedEl.RaiseMouseDownEvent( embedEl, e, e.Button == MouseButtons.Left );

			// Make sure that the increment or decrement  doesn't take when disabled
			//
			if (!embedEl.Owner.IsEnabled(embedEl.OwnerContext))
			{
				this.pushed = false;
				return false;
			}

			// Only check the left mouse button for enterring edit mode
			if ( e.Button == MouseButtons.Left )
			{
				EditorWithMask em = embedEl.Editor as EditorWithMask;
				
				if ( em == null )
					return base.OnMouseDown (		e, adjustableArea, ref captureMouseForElement );
				
				// Being in edit mode counts only when this particular element is the one being
				// edited. An editor shared between elements may be editing a different one.
				bool isInEditMode = em.IsInEditMode && em.ElementBeingEdited == embedEl;

				if ( ! isInEditMode && embedEl.Owner.EnterEditModeOnClick( embedEl.OwnerContext ) )
				{
					
					embedEl.Editor.EnterEditMode( embedEl );
			
					// Edit mode is checked again because entering it can fail or be cancelled. If
					// it did not take, false is returned so the click does not spin the value.
					isInEditMode = em.IsInEditMode && em.ElementBeingEdited == embedEl;

					// setfocus
					if ( isInEditMode )
					{
						Control control = embedEl.Owner.GetControl( embedEl.OwnerContext );
						if ( control != null )
							control.Focus();
						// Returning true here consumes the click that entered edit mode. That
						// first click therefore does not increment or decrement the value.
						return true;
					}
					else
						// don't process the mousedown
						return false;
				}
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Called when the mouse is released in the element. Returns true 
		/// if the element owns the mouse event. It will then be released from capture.
		/// </summary>
		/// <param name="e">Mouse event information</param>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// Pushed is cleared on every mouse-up, even when the release happens outside the
			// button.
			this.pushed = false;

			return base.OnMouseUp (e);
		}
		

		/// <summary>
		/// Called when the state of the button changes
		/// </summary>
		protected override void OnButtonStateChange()
		{
			EditorWithMaskEmbeddableUIElement maskedEmbeddable = (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));

			if (maskedEmbeddable != null && maskedEmbeddable.DisplayStyle == EmbeddableElementDisplayStyle.Office2013)
			{
				// In Office2013 the border depends on the parent's hot-tracking across both
				// buttons. A state change on one button therefore dirties its siblings so they
				// repaint as well.
				this.parentElement.DirtyChildElements();
			}

			base.OnButtonStateChange();
		}

		/// <summary>
		/// Called when the element is deselected
		/// </summary>
		/// <param name="controlElement">control element</param>
		protected override void OnControlFocus(ref ControlUIElementBase controlElement)
		{
			// this is normally called when the control is deactivate and we will
			// dirty all the chile elements which we don't need to do
			// we nee the display style so just skip this
			//
		}

		#region Runtime properties

		/// <summary>
		/// The setter only stores the value and does not invalidate the button, so callers must
		/// trigger a repaint themselves.
		/// </summary>
		internal bool Pushed				
		{ 
			get{ return pushed; } 
			set
			{
				if ( pushed != value )
				{
					pushed = value;
				}
			} 
		}

		#endregion Runtime properties

		#region Base Overrides

		// We should use the button style associated with the spin button.
		//
        public override UIElementButtonStyle ButtonStyle 
		{
			get 
			{
				// The cast assumes the parent is always the spin button element. Any other parent
				// throws an InvalidCastException.
				return ((EditorWithMaskSpinButtonUIElement)this.Parent).ButtonStyle; 
			}
		}

		/// <summary>
		/// Draws the borders of the element.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams reference passed into DrawAnnotations method.</param>
		/// <remarks>In most cases only a single UIElementBorder is recognized and that is the border represented by the Border property. Derived classes such as pop up elements will recognize a second UIElement border through the SecondaryBorder property.</remarks>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams">UIElementDrawParams</seealso>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams.DrawBorders">UIElementDrawParams.DrawBorders</seealso>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams.GetBorderColors">UIElementDrawParams.GetBorderColors</seealso>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams.GetPen">UIElementDrawParams.GetPen</seealso>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams.AppearanceData">UIElementDrawParams.AppearanceData</seealso>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams.Graphics">UIElementDrawParams.Graphics</seealso>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams.ElementDrawingRect">UIElementDrawParams.ElementDrawingRect</seealso>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams.ElementDrawingRect">UIElementDrawParams.ElementDrawingRect</seealso>
		/// <seealso cref="Infragistics.Win.DrawCache.PenType.ControlLight">DrawCache.PenType.ControlLight</seealso>
		/// <seealso cref="Infragistics.Win.DrawCache.PenType.ControlDark">DrawCache.PenType.ControlDark</seealso>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Get the editor.
			EditorWithMaskEmbeddableUIElement elem = (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
			
			if (elem != null)
			{
				EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.UltraWinEditors.Utilities.GetButtonDisplayStyle(elem, this.ButtonStyle);
				bool hasFocus = elem.DrawAsActive || Infragistics.Win.UltraWinEditors.Utilities.DrawAsActive(elem);

				if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle ||
					EmbeddableElementDisplayStyle.Office2003 == displayStyle ||
					EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle)
				{
					if (hasFocus)
					{
						// set the border element
						Border3DSide borderSides = (SpinButtonDisplayStyle.OnLeft == elem.MaskedEdit.SpinButtonDisplayStyle) ? Border3DSide.Right : Border3DSide.Left;
						borderSides |=  (Direction == ScrollButton.Up ? Border3DSide.Bottom  : Border3DSide.Top);
						drawParams.DrawBorders( UIElementBorderStyle.Solid, borderSides );
						return;
					}
				}
				else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle)
				{
					if (hasFocus)
					{
						Pen lightLightPen = drawParams.GetPen(DrawCache.PenType.ControlLightLight, SystemColors.ControlLightLight);
						Pen controlPen = drawParams.GetPen(DrawCache.PenType.Control, SystemColors.Control);
						Pen controlDarkPen = drawParams.GetPen(DrawCache.PenType.ControlDark, SystemColors.ControlDark);
						Graphics graphics = drawParams.Graphics;
						Rectangle rect = drawParams.ElementDrawingRect;
						
						// With Office2000 styling and focus, the pushed field swaps the light and
						// dark pens, so the button looks recessed instead of raised.
						if (pushed)
						{
							graphics.DrawLine(controlDarkPen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
							graphics.DrawLine(lightLightPen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
							graphics.DrawLine(controlPen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
							graphics.DrawLine(controlDarkPen, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2);
							graphics.DrawLine(lightLightPen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
						}
						else
						{
							graphics.DrawLine(lightLightPen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
							graphics.DrawLine(controlDarkPen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
							graphics.DrawLine(controlPen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
							graphics.DrawLine(lightLightPen, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2);
							graphics.DrawLine(controlDarkPen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
						}
					}

					// Office2000 never falls through to the base borders. Without focus, no border
					// is drawn at all.
					return;
				}
				else if (displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
					displayStyle == EmbeddableElementDisplayStyle.WindowsVista  ||
					displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon  ||
					displayStyle == EmbeddableElementDisplayStyle.Office2010    || 
					displayStyle == EmbeddableElementDisplayStyle.Office2013)
				{
					Color borderColor = drawParams.AppearanceData.BorderColor;

					// An empty or transparent border colour means that InitAppearance chose no
					// border for the current state.
					if (borderColor.IsEmpty || borderColor == Color.Transparent)
						return;

					// Use left and right borders for Office 2013.
					Border3DSide sides = displayStyle == EmbeddableElementDisplayStyle.Office2013
						? Border3DSide.Left | Border3DSide.Right
						: (SpinButtonDisplayStyle.OnLeft == elem.MaskedEdit.SpinButtonDisplayStyle) 
							? Border3DSide.Right : Border3DSide.Left;

					sides |=  (this.Direction == ScrollButton.Up ? Border3DSide.Bottom  : Border3DSide.Top);

					drawParams.DrawBorders(UIElementBorderStyle.Solid, sides);

					return;
				}
			}

			// Call the base class implementation.
			base.DrawBorders(ref drawParams);
		}

		/// <summary>
		/// Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams reference passed into <see cref="DrawAnnotations"/> method.</param>
		/// <remarks>
		/// <p class="body">In addition to foreground UI elements that have BaseElement as one of their inheritance ancestors can override this
		/// method to facilitate owner drawing of the visible portion of the element. BaseElement implements this logic and has virtual
		/// methods that the inheritor can override.</p> 
		/// For instance there is a virtual DrawImage method that gives the inheritor a chance to draw the image. There are also virtual DrawText methods that draw the text. The orientation of the text unit is determined through the TextOrientation property of the unit.
		/// <p class="body">You will see the standard appearance of a text element when derived classes rely on BaseElement's implementation of this method. This means that background color, background image, border, and text (all attributes of the element's resolved appearance will be drawn.</p>
		/// <p class="body">If the inheritor of this method is either a core embeddable element or the resolved appearance contained the ImageHAlign or ImageVAlign properties then the elemeent will also scale or stretch the image as requested by the resolved appearance attributes.</p>
		/// <seealso cref="Infragistics.Win.UIElementDrawParams">UIElementDrawParams</seealso><seealso cref="Infragistics.Win.UIElementDrawParams.Graphics">UIElementDrawParams.Graphics</seealso><seealso cref="Infragistics.Win.UIElementDrawParams.ElementDrawingRect">UIElementDrawParams.ElementDrawingRect</seealso><seealso cref="Infragistics.Win.UIElementDrawParams.ElementDrawingRect">UIElementDrawParams.ElementDrawingRect</seealso><seealso cref="Infragistics.Win.UIElementDrawParams.AppearanceData">UIElementDrawParams.AppearanceData</seealso>
		/// </remarks>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// create the editorelement
			EditorWithMaskEmbeddableUIElement editorElem = (EditorWithMaskEmbeddableUIElement) this.GetAncestor(typeof (EditorWithMaskEmbeddableUIElement));
			// This uses the owner's display style, not the button display style from
			// GetButtonDisplayStyle that the other methods use.
			EmbeddableElementDisplayStyle displayStyle = editorElem.Owner.GetDisplayStyle(editorElem.OwnerContext);
				
			if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
			{   
				Rectangle rect = this.Rect;
                
				// Pushed is drawn with the mouse-down state for a recessed arrow. Otherwise the
				// mouse-over state is always used, so the arrow never takes the plain normal look.
				if (this.pushed)
				{
					// show recessed button
					drawParams.DrawArrowIndicator(this.Direction, 
						rect, 
						rect.Size, 
						UIElementButtonState.MouseDownAndOver, 
						UIElementButtonStyle.Button, 
						this.ButtonType, 
						true, 
						false);
				}
				else
				{
					drawParams.DrawArrowIndicator(this.Direction, 
						rect, 
						rect.Size, 
						UIElementButtonState.MouseOver, 
						UIElementButtonStyle.Button, 
						this.ButtonType, 
						true, 
						false);
				}
			}
			else
				base.DrawForeground(ref drawParams);
		}

		#endregion Base Overrides

		#region ScrollButtonUIElement

		/// <summary>
		/// Returns the button scroll direction.
		/// </summary>
		public ScrollButton Direction
		{
			get
			{
				return this.direction;
			}
		}

		/// <summary>
		/// Returns true if the base control's scrollbar arrow button's size sholud 
		/// be based upon the size of the system scrollbar.
		/// </summary>
		protected override bool BaseArrowSizeOnSystemSize
		{ 
			// True makes the arrow size follow the size of the system scroll bar arrow.
			get{return true;}
		}

		/// <summary>
		/// Draws the themed button.
		/// </summary>
		/// <param name="drawParams">Parameters related to the draw operation.</param>
		protected override bool DrawTheme(ref  UIElementDrawParams drawParams)
		{
			// When touch metrics are enabled, the down button is drawn one pixel lower; the up
			// button and non-touch layouts keep the offset at 0. For example, a down button at Y =
			// 20 is drawn from Y = 21 with the same height.
			int touchHack = this.AreTouchMetricsEnabled && this.direction == ScrollButton.Down ? 1 : 0;

			Rectangle thumbRect = new Rectangle( this.Rect.X, this.Rect.Y + touchHack, this.Rect.Width, this.Rect.Height );

			// The themed spin button receives the possibly offset rectangle but the unchanged
			// invalid rectangle.
			return XPThemes.SpinButton.DrawSpinButton(this.direction, ref drawParams, thumbRect, drawParams.InvalidRect, this.ButtonState);
		}
		#endregion //DrawTheme

		// The role only depends on the direction, so it can be cached.
		//
		#region NAS 5.3 Controls UI Role

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> assigned to this element.
		/// </summary>
		/// <see cref="Infragistics.Win.UltraWinEditors.EditorWithMaskSpinButtonUIElement.UIRole"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The role key depends only on the direction, which is fixed in the constructor,
				// so the cache is filled once and then reused.
				if (this.roleCache.IsEmpty)
					this.roleCache = new global::Infragistics.Win.AppStyling.UIRoleCache(this, this.Direction == ScrollButton.Up ? "SpinButtonUp" : "SpinButtonDown");

				return this.roleCache.Role;
			}
		}
		#endregion // NAS 5.3 Controls UI Role

		#region IsButtonStyleMouseActive
		/// <summary>
		/// Indicates if the element should be 'hot-tracked' based on the button style of the button and the state of the mouse.
		/// </summary>
		/// <remarks>
		/// <p class="body">Checks the currently resolved display style and if the display style is Office2007, VistaAero, ScenicRibbon, Office2010 or Office2013 then it is considered mouse active.</p>
		/// <p class="body">Note that this also means we will get an additional hotTracked appearance when resolving the values for the element.</p>
		/// </remarks>
		/// <seealso cref="UIElement.IsMouseOver"/>
		/// <seealso cref="UIElement.IsMouseDownAndOver"/>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				EditorWithMaskEmbeddableUIElement editorElement = (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));

				if (editorElement != null)
				{
					EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.UltraWinEditors.Utilities.GetButtonDisplayStyle(editorElement, this.ButtonStyle);

					// These styles report mouse activity, so InitAppearance also receives the
					// hot-tracked role appearance for them.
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
		#endregion //IsButtonStyleMouseActive
	}
}
