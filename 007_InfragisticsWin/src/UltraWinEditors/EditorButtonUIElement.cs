using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Editor button element class
	/// </summary>
	public class EditorButtonUIElement : ScrollButtonUIElement, IButtonDrawStateSource
	{
		#region Private Variables

		private ImageAndTextUIElementEx imageAndTextElement;
		
		private CheckIndicatorUIElement checkElement;
		
		private OptionButtonIndicatorUIElement optionElement;

		private EditorButton button;

		private Infragistics.Win.AppStyling.UIRoleCache roleCache;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>		
		public EditorButtonUIElement( UIElement parent ) : base( parent, ScrollButton.Down, 100, 250 )
		{
		}

		#endregion // Constructor

		#region EditorButton

		/// <summary>
		/// EditorButton that this element is tied to.
		/// </summary>
		public EditorButton Button
		{
			get 
			{
				return this.button;
			}
			set
			{
				// Assigning the same button again is a no-op, so the handler is never subscribed
				// twice.
				if ( value == this.button )
					return;

				// Reset the role cache.
				this.roleCache.Reset( );

				// Unhooks from the previous button so it no longer dirties this element after
				// being replaced.
				if ( null != this.button )
					this.button.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.OnButtonPropChanged );

				this.button = value;
				// PrimaryContext follows the button, including when it is set to null.
				this.PrimaryContext = this.button;

				if ( null != this.button )
					this.button.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnButtonPropChanged );
			}
		}

		/// <summary>
		/// Actual EditorButton that this element is tied to.
		/// </summary>
		private EditorButton ButtonResolved 
		{ 
			get 
			{ 
				return this.button;
			} 
		}

		#endregion // EditorButton

		#region ImageAndTextElement

		internal ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if ( null == this.imageAndTextElement )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );

				return this.imageAndTextElement;
			}
		}

		#endregion // ImageAndTextElement

		#region CheckElement

		internal CheckIndicatorUIElement CheckElement
		{
			get
			{
				if ( null == this.checkElement )
					this.checkElement = new CheckIndicatorUIElement( this, this as IButtonDrawStateSource );

				return this.checkElement;
			}
		}

		#endregion // CheckElement

		#region OptionElement

		internal OptionButtonIndicatorUIElement OptionElement
		{
			get
			{
				if ( null == this.optionElement )
					this.optionElement = new OptionButtonIndicatorUIElement( this, this as IButtonDrawStateSource );

				return this.optionElement;
			} 
		}

		#endregion // OptionElement

		#region HighestEditorElement

		private EmbeddableUIElementBase HighestEditorElement
		{
			get
			{
				EmbeddableUIElementBase editorElement = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
				if ( null != editorElement )
					editorElement = editorElement.HighestLevelEmbeddableElement;

				return editorElement;
			}
		}

		#endregion // HighestEditorElement

		#region DisplayStyle

		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				EmbeddableUIElementBase ee = this.HighestEditorElement;

				return null == ee ? EmbeddableElementDisplayStyle.Standard : 
					ee.Owner.GetDisplayStyle( ee.OwnerContext );
			}
		}

		#endregion // DisplayStyle

		#region ShouldDrawActiveBorders

		internal bool ShouldDrawActiveBorders
		{
			get
			{
				EmbeddableUIElementBase editorUIElement = this.HighestEditorElement;

				return Utilities.DrawAsActive( editorUIElement );
			}
		}

		#endregion // ShouldDrawActiveBorders

		#region OnButtonPropChanged

		/// <summary>
		/// Event handler for the Button's PropChange event
		/// </summary>		
		protected virtual void OnButtonPropChanged( PropChangeInfo propChangeInfo )
		{
			// Mark the child elements list as dirty so we can re-initialize the elements within it
			//
			if ( false == this.childElementsCollectionDirty )
			{
				this.childElementsCollectionDirty = true;
				if ( null != this.Parent )
					this.Parent.DirtyChildElements( true );
			}
		}

		#endregion // OnButtonPropChanged

		#region IButtonDrawStateSource Members

		ButtonState IButtonDrawStateSource.ButtonDrawState
		{
			get
			{
				System.Windows.Forms.ButtonState buttonState = System.Windows.Forms.ButtonState.Normal;

				if ( this.IsMouseDownAndOver )
					buttonState |= System.Windows.Forms.ButtonState.Pushed;

				// Indeterminate is drawn the same as Checked.
				switch ( this.CheckState )
				{
					case CheckState.Checked:
					case CheckState.Indeterminate:
						buttonState |= System.Windows.Forms.ButtonState.Checked;
						break;
				}

				if ( false == this.Enabled )
					buttonState |= System.Windows.Forms.ButtonState.Inactive;

				ControlUIElementBase cuie = this.ControlElement;
				// Flat mode comes from the hosting control, so a button with no control element is
				// never drawn flat.
				if ( null != cuie && cuie.UltraControl.IsFlatMode )
					buttonState |= System.Windows.Forms.ButtonState.Flat;

				return buttonState;
			}
		}

		CheckState IButtonDrawStateSource.CheckState
		{
			get { return this.CheckState; }
		}

		UIElementButtonState IButtonDrawStateSource.ElementButtonState
		{
			get { return this.ButtonState; }
		}

		#endregion // IButtonDrawStateSource Members

		#region ButtonClick

		/// <summary>
		/// Virtual method called when the button is clicked to let the flow
		/// of control reach the sender. This is not the same as regular button's
		/// Click event. This is raised by the button elements including the 
		/// editors for the up down arrows, drop down editors' drop down buttons, 
		/// combo box in date time editor, calculatorpopup etc.
		/// </summary>
		/// <returns>Returns true if the click succeeded.</returns>
		protected override bool ButtonClick( )
		{
			// Without a button the click is reported as not handled and no event is raised.
			if ( null == this.Button )
				return false;

			EmbeddableUIElementBase editorElement = this.HighestEditorElement;
			
			// Owner and context are null when the element is not hosted in an editor element;
			// handlers must allow for that.
			this.Button.InvokeClick( new EditorButtonEventArgs( this.Button, null == editorElement ? null : editorElement.Owner, null == editorElement ? null : editorElement.OwnerContext ) );

			return true;
		}

		#endregion // ButtonClick

		#region IsButtonStyleMouseActive

		/// <summary>
		/// Always true, so the button style reacts to the mouse for every display style.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get { return true; }
		}

		#endregion // IsButtonStyleMouseActive

		#region ButtonStyle

		// Most of the button elements don't have the notion of button style, so we are
		// using the editor element knowledge to resolve the button style.
		//
		public override Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
			get
			{
				EmbeddableUIElementBase editorElement = this.HighestEditorElement;
				// Display style takes priority over the button's own style: Vista uses the Vista
				// button, and every non-standard style is borderless regardless of settings.
				if ( null != editorElement )
				{
					EmbeddableElementDisplayStyle dispStyle = editorElement.Owner.GetDisplayStyle( editorElement.OwnerContext );

					if ( EmbeddableElementDisplayStyle.WindowsVista == dispStyle )
						return UIElementButtonStyle.WindowsVistaButton;

					if ( EmbeddableElementDisplayStyle.Standard != dispStyle )
						return UIElementButtonStyle.Borderless;
				}

				EditorButton button = this.ButtonResolved;
				// With no button the style is 0 and the checks below fall through to the owner and
				// then the base default.
				UIElementButtonStyle buttonStyle = null != button ? button.GetButtonStyleHelper( this ) : 0;
				if ( UIElementButtonStyle.Default != buttonStyle )
					return buttonStyle;

				// If the button is a state button that isn't using button style then
				// don't have the buttons 3-d. We need to do this to be consistent with
				// the combo, VS2003, AppStyling themes and CheckBoxes.
				// 
				if ( button is StateEditorButton && ! ( (StateEditorButton)button ).IsStateButtonStyle )
					return UIElementButtonStyle.Borderless;

				if ( null != editorElement )
				{
					UIElementButtonStyle defBtnStyle = UIElementButtonStyle.Button3D;
					// The owner's style wins only when GetButtonStyle reports it as set; otherwise
					// defBtnStyle is ignored and the base style is used.
					if ( editorElement.Owner.GetButtonStyle( editorElement.OwnerContext, out defBtnStyle ) )
						return defBtnStyle;
				}

				return base.ButtonStyle;
			}
		}

		#endregion // ButtonStyle

		#region OnCheckStateChange
	
		/// <summary>
		/// Called when checkstate of the button changes.
		/// </summary>
		protected override void OnCheckStateChange( )
		{
			StateEditorButton stateEditorButton = this.Button as StateEditorButton;

			if ( null != stateEditorButton )
			{
				// The state is pushed to the button first, then read back, because the button may
				// adjust it; the element then displays the button's resulting state.
				stateEditorButton.InitCheckState( this.CheckState, this.HighestEditorElement );
				this.InitializeCheckState( stateEditorButton.CheckState );
			}

			base.OnCheckStateChange( );
		}

		#endregion // OnCheckStateChange

		#region DrawTheme
		
		/// <summary>
		/// Draws the theme of the element
		/// </summary>
		/// <returns>Returns true indicating that the theme has been handled and that the object's normal
		/// paint method should be bypassed. Returns false otherwise.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// If we are in Office2003 or Office XP display style then don't use the themes since those
			// don't look quite right in those display styles.
			//
			if ( EmbeddableElementDisplayStyle.Standard != this.DisplayStyle )
				return false;

			EditorButton button = this.ButtonResolved;

			if ( null == button )
				return false;

			UIElementButtonState buttonState = this.ButtonState;
			System.Drawing.Rectangle drawRect = this.Rect;
			
			if ( button is DropDownEditorButtonBase )
			{
				// Just like the combo, draw the dropdown button using theme of combo box.
				// 
				if ( ! button.HasText && ! button.HasImage )
					return XPThemes.ComboBox.DrawComboButton( ref drawParams, drawRect, 
						drawParams.InvalidRect, buttonState );
				else
				{
					// Do the themes for drop down editor buttons that display an image or text.
					//
					bool ret = XPThemes.ToolBar.DrawToolbarButton( false, true, buttonState,
						ref drawParams, drawParams.InvalidRect, drawRect );

					// Draw the drop down arrow over the themed button.
					//
					if ( ret )
					{
						Rectangle rect = this.RectInsideButtonBorders;

						// Draw the arrow with arbitrary size.
						//
						Rectangle arrowRect = new Rectangle( rect.Right - 10, rect.Bottom - (rect.Height / 2 + 5), 10, 10 );
						// Mirrored so the arrow sits on the left in right-to-left layouts.
						drawParams.MirrorRectIfNeeded( ref arrowRect, false );

						// Draw it above the items.
						//
						drawParams.DrawArrowIndicator( ScrollButton.Down, arrowRect, buttonState );													
					}

					// When the toolbar theme fails, false lets the normal paint run, and
					// DrawForeground draws the arrow instead.
					return ret;
				}
			}
			// If the button is a state button that isn't using button style then don't draw
			// the button theme. We need to do this to be consistent with the combo, VS2003, 
			// AppStyling themes and CheckBoxes.
			// 
			else if ( button is StateEditorButton && ! ( (StateEditorButton)button ).IsStateButtonStyle )
			{
				return false;
			}
			else
			{
				return XPThemes.Button.DrawPushButton( ref drawParams, drawRect, 
					drawParams.InvalidRect, buttonState, false );
			}
		}
		
		#endregion // DrawTheme

		#region DrawBorders

		/// <summary>
		/// Overridden. Called to draw the button borders.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// If the button is one of the editor's left buttons, then draw the left border for
			// it so it's consistent with the editor borders.
			//
			// --------------------------------------------------------------
			bool drawLeftBorder = false;
			EditorButton btn = this.Button;
			// Only buttons in the editor's left-hand collection get a left border; all others rely
			// on the editor's border.
			if ( null != btn && btn.Editor is EmbeddableEditorButtonBase )
			{
				EmbeddableEditorButtonBase eb = (EmbeddableEditorButtonBase)btn.Editor;
				if ( eb.HasButtonsLeft && eb.ButtonsLeft.Contains( btn ) )
					drawLeftBorder = true;
			}
			// ------------------------------------------------------------------

			Utilities.DrawButtonBorders( ref drawParams, this.HighestEditorElement, drawLeftBorder );
		}

		#endregion // DrawBorders

		#region DrawForeground

		/// <summary>
		/// Overriden. Called to draw the foreground of the elements. The borders
		/// have already been drawn by the DrawBorders method by this time.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Other button types draw nothing in the foreground here; their glyph, image and text
			// are child elements.
			if ( this.ButtonResolved is DropDownEditorButtonBase )
			{
				// Without an image or text the base implementation draws the drop down arrow.
				// 
				if ( ! this.ButtonResolved.HasImage && ! this.ButtonResolved.HasText )
				{
					base.DrawForeground( ref drawParams );
					return;
				}

				Rectangle rect = this.RectInsideButtonBorders;

				// Draw the arrow with arbitrary size.
				//
				Rectangle arrowRect = new Rectangle( rect.Right - 10, rect.Bottom - (rect.Height/2 + 5), 10, 10 );
				drawParams.MirrorRectIfNeeded( ref arrowRect, false );

				// Draw it above the items.
				//
				drawParams.DrawArrowIndicator( ScrollButton.Down, arrowRect, this.ButtonState );												
			}
		}

		#endregion // DrawForeground
    
		#region InitAppearance

		/// <summary>
		/// Overriden. Called to initialize the appearance.
		/// </summary>		
		protected override void InitAppearance( ref AppearanceData appearance, 
												ref AppearancePropFlags requestedPropFlags )
		{
			try
			{
				// The button's own appearance is merged first, so settings made on it take
				// precedence over the display style defaults below.
				if ( null != this.ButtonResolved )
					this.ButtonResolved.ResolveAppearance( this.ButtonState, ref appearance, ref requestedPropFlags, 
						this.UIRole, this.GetComponentRole( ) );
		
				EmbeddableUIElementBase editorElement = this.HighestEditorElement;
				// There should be an editor element ancestor any time an EditorButtonUIElement is
				// getting drawn, but just in case.
				//
				if ( null == editorElement )
				{
					base.InitAppearance( ref appearance, ref requestedPropFlags );
					return;
				}

				// We need to resolve some of the appearance based on the button style.
				//
				UIElementButtonStyle buttonStyle = null != this.ButtonResolved ? this.ButtonResolved.GetButtonStyleHelper( this ) : 0;

				// Other display styles don't have transparent borders so skip resolving the 
				// BorderAlpha and only resolve it for Office2003 and XP and others.
				//
				EmbeddableElementDisplayStyle dispStyle = Utilities.GetButtonDisplayStyle( editorElement, buttonStyle );

				// ------------------------------------------------------------------------
				if ( EmbeddableElementDisplayStyle.Standard != dispStyle )
				{
					// Resolve the Alpha by always setting the appearance property even if the user
					// hasn't set it so in case our colors overlap, user can't see them. This is
					// previous behavior.
					// 
					if ( 0 != ( requestedPropFlags & AppearancePropFlags.ThemedElementAlpha )
						&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedPropFlags &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}

				switch ( dispStyle )
				{	
					case EmbeddableElementDisplayStyle.Office2003:
					case EmbeddableElementDisplayStyle.VisualStudio2005:
					{
						// If the button is a state button that isn't using button style then
						// don't have the buttons 3-d. We need to do this to be consistent with
						// the combo, VS2003, AppStyling themes and CheckBoxes.
						// 
						if ( ! ( this.Button is StateEditorButton ) || ((StateEditorButton)this.Button).IsStateButtonStyle )
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;

							// An open drop-down is drawn as pressed so the button stays
							// highlighted while the list is shown.
							bool isButtonDown = this.IsStateButtonDown || this.IsMouseDownAndOver;

							// Highlight the drop down button on a drop down editor when the drop down is
							// visible.
							//
							if ( ! isButtonDown && this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown )
								isButtonDown = true;

							if ( Utilities.DrawAsActive( editorElement, buttonStyle ) )
							{
								if ( ! isButtonDown )
								{
									if (EmbeddableElementDisplayStyle.Office2003 == dispStyle)
									{
										appearance.BackColor	 = Office2003Colors.HighlightNotPressedGradientLight;
										appearance.BackColor2	 = Office2003Colors.HighlightNotPressedGradientDark;
									}
									else if (EmbeddableElementDisplayStyle.VisualStudio2005 == dispStyle)
									{
										appearance.BackColor	 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
										appearance.BackColor2	 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientDark;
									}
								}
								else
								{
									if (EmbeddableElementDisplayStyle.Office2003 == dispStyle)
									{
										appearance.BackColor	 = Office2003Colors.HighlightMouseDownGradientDark;
										appearance.BackColor2	 = Office2003Colors.HighlightMouseDownGradientLight;
									}
									else if (EmbeddableElementDisplayStyle.VisualStudio2005 == dispStyle)
									{
										appearance.BackColor	 = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientDark;
										appearance.BackColor2	 = VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
									}
								}

								requestedPropFlags &= ~AppearancePropFlags.BackColor;
								requestedPropFlags &= ~AppearancePropFlags.BackColor2;
								// Returns early so the default resolution is skipped; the finally
								// block still runs.
								return;
							}
							else
							{
								if (EmbeddableElementDisplayStyle.Office2003 == dispStyle)
								{
									appearance.BackColor	 = Office2003Colors.ToolbarGradientLight;
									appearance.BackColor2	 = Office2003Colors.ToolbarGradientDark;
								}
								else if (EmbeddableElementDisplayStyle.VisualStudio2005 == dispStyle)
								{
									appearance.BackColor	 = VisualStudio2005ColorTable.Colors.DropDownButtonGradientLight;
									appearance.BackColor2	 = VisualStudio2005ColorTable.Colors.DropDownButtonGradientDark;
								}

								requestedPropFlags &= ~AppearancePropFlags.BackColor;
								requestedPropFlags &= ~AppearancePropFlags.BackColor2;
								return;
							}
						}

						this.ResolveDefaultAppearance( editorElement, ref appearance, ref requestedPropFlags );
						return;
					}
					case EmbeddableElementDisplayStyle.OfficeXP:
					{
						// If the button is a state button that isn't using button style then
						// don't have the buttons 3-d. We need to do this to be consistent with
						// the combo, VS2003, AppStyling themes and CheckBoxes.
						// 
						if ( ! ( this.Button is StateEditorButton ) || ((StateEditorButton)this.Button).IsStateButtonStyle )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;

							bool isButtonDown = this.IsStateButtonDown || this.IsMouseDownAndOver;

							// Highlight the drop down button on a drop down editor when the drop down is
							// visible.
							//
							if ( ! isButtonDown && this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown )
								isButtonDown = true;

							if ( Utilities.DrawAsActive( editorElement ) )
							{
								if ( ! isButtonDown )
								{
									appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseOver;
								}
								else
								{
									appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseDown;
								}

								requestedPropFlags &= ~AppearancePropFlags.BackColor;
								
								// Desktop or buttons that have focus rect drawn around them should have
								// their forecolor change to control's text color. This keeps consitency
								// with the native buttons on Windows.
								// 
								if ( isButtonDown && ! Infragistics.Win.XPThemes.IsThemeActive )
								{
									UltraControlBase uc = this.Control as UltraControlBase;
									if ( null != uc && ! uc.UseOsThemesResolved )
									{
										appearance.ForeColor = SystemColors.HighlightText;
										requestedPropFlags &= ~AppearancePropFlags.ForeColor;
									}
								}
							}
							else if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 0 != ( requestedPropFlags & AppearancePropFlags.BackColor ) )
							{
								appearance.BackColor = SystemColors.Control;
								requestedPropFlags &= ~AppearancePropFlags.BackColor;
							}

							// Desktop or buttons that have focus rect drawn around them should have
							// their forecolor change to control's text color. This keeps consitency
							// with the native buttons on Windows.
							// 
							if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
							{
								appearance.ForeColor = SystemColors.ControlText;
								requestedPropFlags &= ~AppearancePropFlags.ForeColor;
							}
							return;
						}

						this.ResolveDefaultAppearance( editorElement, ref appearance, ref requestedPropFlags );
						return;
					}
					case EmbeddableElementDisplayStyle.Office2007:
					{
						bool isInEditMode = editorElement.IsInEditMode;
						// In these styles a dropped-down list counts as pressed only while the
						// editor is in edit mode.
						bool isButtonDown = this.IsStateButtonDown || this.IsMouseDownAndOver 
							|| isInEditMode && this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown;

						bool drawAsActive = Utilities.DrawAsActive( editorElement, buttonStyle );

						if ( isInEditMode )
						{
							Control ctl = editorElement.Owner.GetControl( editorElement.OwnerContext );
							isInEditMode = isInEditMode && null != ctl && ctl.ContainsFocus;
						}
						
						bool isMouseOver = this.IsMouseOver;
						// Precedence for each color is pressed, then active (focused editing or
						// hover), then drawAsActive, then idle.
						bool useActiveColors = isInEditMode || isMouseOver;

						if ( 0 != ( AppearancePropFlags.BackColor & requestedPropFlags ) )
						{
							if ( isButtonDown )
								appearance.BackColor = Office2007ColorTable.Colors.EditorButtonPressedGradientDark;
							else if ( useActiveColors )
								appearance.BackColor = Office2007ColorTable.Colors.EditorButtonActiveGradientDark;
							else if ( drawAsActive )
								appearance.BackColor = Office2007ColorTable.Colors.EditorButtonGradientDark;
							else
								appearance.BackColor = Office2007ColorTable.Colors.EditorBackColor;

							requestedPropFlags &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedPropFlags ) )
						{
							Color color2 = Color.Empty;
							if ( isButtonDown )
								color2 = Office2007ColorTable.Colors.EditorButtonPressedGradientLight;
							else if ( useActiveColors )
								color2 = Office2007ColorTable.Colors.EditorButtonActiveGradientLight;
							else if ( drawAsActive )
								color2 = Office2007ColorTable.Colors.EditorButtonGradientLight;

							// With no state match BackColor2 stays requested, so a solid idle back
							// color is not turned into a gradient.
							if ( ! color2.IsEmpty )
							{
								appearance.BackColor2 = color2;
								requestedPropFlags &= ~AppearancePropFlags.BackColor2;
							}
						}

						if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags )
							&& ( isButtonDown || useActiveColors || drawAsActive )
						)
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						}

						// Disabled back color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColorDisabled ) )
						{
							appearance.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
							requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
						}

						// Fore color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = Office2007ColorTable.Colors.EditorDropDownButtonArrow;
							requestedPropFlags &= ~AppearancePropFlags.ForeColor;
						}

						// Disabled fore color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColorDisabled ) )
						{
							appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
							requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
						}

						// Border
						// 
						if ( 0 != ( AppearancePropFlags.BorderColor & requestedPropFlags ) )
						{
							Color borderColor = Color.Empty;
							if ( isButtonDown )
								borderColor = Office2007ColorTable.Colors.EditorButtonPressedBorder;
							else if ( useActiveColors )
								borderColor = Office2007ColorTable.Colors.EditorButtonActiveBorder;
							else if ( drawAsActive )
								borderColor = Office2007ColorTable.Colors.EditorBorder;
							else
								borderColor = Color.Transparent;

							appearance.BorderColor = borderColor;
							requestedPropFlags &= ~AppearancePropFlags.BorderColor;
						}

						// Border2
						// 
						if ( 0 != ( AppearancePropFlags.BorderColor2 & requestedPropFlags ) )
						{
							Color borderColor2 = Color.Empty;
							if ( isButtonDown )
								borderColor2 = Office2007ColorTable.Colors.EditorButtonPressedBorderInner;
							else if ( useActiveColors )
								borderColor2 = Office2007ColorTable.Colors.EditorButtonActiveBorderInner;
							else
								borderColor2 = Color.Transparent;

							appearance.BorderColor2 = borderColor2;
							requestedPropFlags &= ~AppearancePropFlags.BorderColor2;
						}
						

						return;
					}
					case EmbeddableElementDisplayStyle.WindowsVista:
					{
						// Resolve vista button appearance.
						// 
						ButtonUIElementBase.ResolveWindowsVistaButtonAppearance( ref appearance, ref requestedPropFlags,
							this.Enabled, this.IsMouseDown, UIElementButtonType.WithFlyoutArrow == this.ButtonType,
							this.IsStateButtonDown, this.IsMouseOver );

						// Breaks rather than returns; the remaining unresolved flags are left to
						// the caller and the finally block.
						break;
					}
					case EmbeddableElementDisplayStyle.ScenicRibbon:
					{
						bool isInEditMode = editorElement.IsInEditMode;
						bool isButtonDown = this.IsStateButtonDown || this.IsMouseDownAndOver 
							|| isInEditMode && this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown;

						bool drawAsActive = Utilities.DrawAsActive( editorElement, buttonStyle );

						if ( isInEditMode )
						{
							Control ctl = editorElement.Owner.GetControl( editorElement.OwnerContext );
							isInEditMode = isInEditMode && null != ctl && ctl.ContainsFocus;
						}
						
						bool isMouseOver = this.IsMouseOver;
						bool useActiveColors = isInEditMode || isMouseOver;

						if ( 0 != ( AppearancePropFlags.BackColor & requestedPropFlags ) )
						{
							if ( isButtonDown )
								appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientDark;
							else if ( useActiveColors )
								appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientDark;
							else if ( drawAsActive )
								appearance.BackColor = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
							else
								appearance.BackColor = ScenicRibbonColorTable.Colors.EditorBackColor;

							requestedPropFlags &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedPropFlags ) )
						{
							Color color2 = Color.Empty;
							if ( isButtonDown )
								color2 = ScenicRibbonColorTable.Colors.EditorButtonPressedGradientLight;
							else if ( useActiveColors )
								color2 = ScenicRibbonColorTable.Colors.EditorButtonActiveGradientLight;
							else if ( drawAsActive )
								color2 = ScenicRibbonColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

							if ( ! color2.IsEmpty )
							{
								appearance.BackColor2 = color2;
								requestedPropFlags &= ~AppearancePropFlags.BackColor2;
							}
						}

						if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags )
							&& ( isButtonDown || useActiveColors || drawAsActive )
						)
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						}

						// Disabled back color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColorDisabled ) )
						{
							appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
							requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
						}

						// Fore color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorDropDownButtonArrow;
							requestedPropFlags &= ~AppearancePropFlags.ForeColor;
						}

						// Disabled fore color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColorDisabled ) )
						{
							appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.EditorForeColorDisabled;
							requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
						}

						// Border
						// 
						if ( 0 != ( AppearancePropFlags.BorderColor & requestedPropFlags ) )
						{
							Color borderColor = Color.Empty;
							if ( isButtonDown )
								borderColor = ScenicRibbonColorTable.Colors.EditorButtonPressedBorder;
							else if ( useActiveColors )
								borderColor = ScenicRibbonColorTable.Colors.EditorButtonActiveBorder;
							else if ( drawAsActive )
								borderColor = ScenicRibbonColorTable.Colors.EditorBorder;
							else
								borderColor = Color.Transparent;

							appearance.BorderColor = borderColor;
							requestedPropFlags &= ~AppearancePropFlags.BorderColor;
						}					

						return;
					}					
					case EmbeddableElementDisplayStyle.Office2010:
					{
						bool isInEditMode = editorElement.IsInEditMode;
						bool isButtonDown = this.IsStateButtonDown || this.IsMouseDownAndOver 
							|| isInEditMode && this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown;

						bool drawAsActive = Utilities.DrawAsActive( editorElement, buttonStyle );

						if ( isInEditMode )
						{
							Control ctl = editorElement.Owner.GetControl( editorElement.OwnerContext );
							isInEditMode = isInEditMode && null != ctl && ctl.ContainsFocus;
						}
						
						bool isMouseOver = this.IsMouseOver;
						bool useActiveColors = isInEditMode || isMouseOver;

						if ( 0 != ( AppearancePropFlags.BackColor & requestedPropFlags ) )
						{
							if ( isButtonDown )
								appearance.BackColor = Office2010ColorTable.Colors.EditorButtonPressedGradientDark;
							else if ( useActiveColors )
								appearance.BackColor = Office2010ColorTable.Colors.EditorButtonActiveGradientDark;
							else if ( drawAsActive )
								appearance.BackColor = Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
							else
								appearance.BackColor = Office2010ColorTable.Colors.EditorBackColor;

							requestedPropFlags &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedPropFlags ) )
						{
							Color color2 = Color.Empty;
							if ( isButtonDown )
								color2 = Office2010ColorTable.Colors.EditorButtonPressedGradientLight;
							else if ( useActiveColors )
								color2 = Office2010ColorTable.Colors.EditorButtonActiveGradientLight;
							else if ( drawAsActive )
								color2 = Office2010ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

							if ( ! color2.IsEmpty )
							{
								appearance.BackColor2 = color2;
								requestedPropFlags &= ~AppearancePropFlags.BackColor2;
							}
						}

						if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags )
							&& ( isButtonDown || useActiveColors || drawAsActive )
						)
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						}

						// Disabled back color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColorDisabled ) )
						{
							appearance.BackColorDisabled = Office2010ColorTable.Colors.EditorBackColorDisabled;
							requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
						}

						// Fore color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = Office2010ColorTable.Colors.EditorDropDownButtonArrow;
							requestedPropFlags &= ~AppearancePropFlags.ForeColor;
						}

						// Disabled fore color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColorDisabled ) )
						{
							appearance.ForeColorDisabled = Office2010ColorTable.Colors.EditorForeColorDisabled;
							requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
						}

						// Border
						// 
						if ( 0 != ( AppearancePropFlags.BorderColor & requestedPropFlags ) )
						{
							Color borderColor = Color.Empty;
							if ( isButtonDown )
								borderColor = Office2010ColorTable.Colors.EditorButtonPressedBorder;
							else if ( useActiveColors )
								borderColor = Office2010ColorTable.Colors.EditorButtonActiveBorder;
							else if ( drawAsActive )
								borderColor = Office2010ColorTable.Colors.EditorBorder;
							else
								borderColor = Color.Transparent;

							appearance.BorderColor = borderColor;
							requestedPropFlags &= ~AppearancePropFlags.BorderColor;
						}					

						return;
					}	
					case EmbeddableElementDisplayStyle.Office2013:
					{
						bool isInEditMode = editorElement.IsInEditMode;
						bool isButtonDown = this.IsStateButtonDown || this.IsMouseDownAndOver 
							|| isInEditMode && this.Button is DropDownEditorButtonBase && ((DropDownEditorButtonBase)this.Button).IsDroppedDown;

						bool drawAsActive = Utilities.DrawAsActive( editorElement, buttonStyle );

						if ( isInEditMode )
						{
							Control ctl = editorElement.Owner.GetControl( editorElement.OwnerContext );
							isInEditMode = isInEditMode && null != ctl && ctl.ContainsFocus;
						}
						
						bool isMouseOver = this.IsMouseOver;
						// Unlike the earlier styles, Office2013 treats only hover as active;
						// focused edit mode alone does not highlight.
						bool useActiveColors = isMouseOver;

						if ( 0 != ( AppearancePropFlags.BackColor & requestedPropFlags ) )
						{
							if ( isButtonDown )
								appearance.BackColor = Office2013ColorTable.Colors.EditorButtonPressedGradientDark;
							else if ( useActiveColors )
								appearance.BackColor = Office2013ColorTable.Colors.EditorButtonActiveGradientDark;
							else if ( drawAsActive )
								appearance.BackColor = Office2013ColorTable.Colors.EditorButtonHotTrackEditorGradientDark;
							else
								appearance.BackColor = Office2013ColorTable.Colors.EditorBackColor;

							requestedPropFlags &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedPropFlags ) )
						{
							Color color2 = Color.Empty;
							if ( isButtonDown )
								color2 = Office2013ColorTable.Colors.EditorButtonPressedGradientLight;
							else if ( useActiveColors )
								color2 = Office2013ColorTable.Colors.EditorButtonActiveGradientLight;
							else if ( drawAsActive )
								color2 = Office2013ColorTable.Colors.EditorButtonHotTrackEditorGradientLight;

							if ( ! color2.IsEmpty )
							{
								appearance.BackColor2 = color2;
								requestedPropFlags &= ~AppearancePropFlags.BackColor2;
							}
						}

						if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedPropFlags )
							&& ( isButtonDown || useActiveColors || drawAsActive )
						)
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
						}

						// Disabled back color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.BackColorDisabled ) )
						{
							appearance.BackColorDisabled = Office2013ColorTable.Colors.EditorBackColorDisabled;
							requestedPropFlags &= ~AppearancePropFlags.BackColorDisabled;
						}

						// Fore color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = Office2013ColorTable.Colors.EditorDropDownButtonArrow;
							requestedPropFlags &= ~AppearancePropFlags.ForeColor;
						}

						// Disabled fore color.
						// 
						if ( 0 != ( requestedPropFlags & AppearancePropFlags.ForeColorDisabled ) )
						{
							appearance.ForeColorDisabled = Office2013ColorTable.Colors.EditorForeColorDisabled;
							requestedPropFlags &= ~AppearancePropFlags.ForeColorDisabled;
						}

						// Border
						// 
						if ( 0 != ( AppearancePropFlags.BorderColor & requestedPropFlags ) )
						{
							Color borderColor = Color.Empty;
							if ( isButtonDown )
								borderColor = Office2013ColorTable.Colors.EditorButtonPressedBorder;
							else if ( useActiveColors )
								borderColor = Office2013ColorTable.Colors.EditorButtonActiveBorder;
							else
								borderColor = Color.Transparent;

							appearance.BorderColor = borderColor;
							requestedPropFlags &= ~AppearancePropFlags.BorderColor;
						}					

						return;
					}					
					default:
					{
						this.ResolveDefaultAppearance( editorElement, ref appearance, ref requestedPropFlags );
						break;
					}
				}
				// ------------------------------------------------------------------------
			}
			finally
			{
				// Clear out the appearance properties that this element doesn't use.
				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && 0 != ( requestedPropFlags & AppearancePropFlags.TextHAlign ) )
				{
					appearance.TextHAlign = HAlign.Left;
					requestedPropFlags &= ~AppearancePropFlags.TextHAlign;
				}

				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && 0 != ( requestedPropFlags & AppearancePropFlags.TextVAlign ) )
				{
					appearance.TextVAlign = VAlign.Middle;
					requestedPropFlags &= ~AppearancePropFlags.TextVAlign;
				}

				// Image
				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) && 0 != ( requestedPropFlags & AppearancePropFlags.ImageHAlign ) )
				{
					appearance.ImageHAlign = HAlign.Left;
					requestedPropFlags &= ~AppearancePropFlags.ImageHAlign;
				}

				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) && 0 != ( requestedPropFlags & AppearancePropFlags.ImageVAlign ) )
				{
					appearance.ImageVAlign = VAlign.Middle;
					requestedPropFlags &= ~AppearancePropFlags.ImageVAlign;
				}

				// A few properties that we never use.
				// 
				requestedPropFlags &= ~AppearancePropFlags.FontData;
			}
		}

		#endregion // InitAppearance

		#region ResolveDefaultAppearance

		private void ResolveDefaultAppearance( EmbeddableUIElementBase editorElement, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			// Use editor specifc methods instead of the generic methods.
			//
			editorElement.Owner.ResolveAppearance( editorElement.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Button, editorElement.IsHotTracking );
			
			base.InitAppearance( ref appearance, ref requestedPropFlags );

			// Images default to centered here, unlike the left alignment the finally block of
			// InitAppearance applies.
			if ( VAlign.Default == appearance.ImageVAlign )
				appearance.ImageVAlign = VAlign.Middle;

			if ( HAlign.Default == appearance.ImageHAlign )
				appearance.ImageHAlign = HAlign.Center;
		}

		#endregion // ResolveDefaultAppearance

		#region PositionChildElements

		/// <summary>
		/// Abstract method that derrived classes must override to position their
		/// child elements before they are rendered or any actions such as 
		/// GetChildElementFromPoint are performed on the container element
		/// </summary>
		protected override void PositionChildElements( )
		{
			// Make sure the list of child elements is cleared first
			//
			this.ChildElements.Clear( );

			EditorButton editorButton = this.ButtonResolved;

			if ( null == editorButton )
				return;

			Rectangle editorButtonRect = this.RectInsideButtonBorders;

			// Create a copy of the rect before subtracting the width of the drop down
			// arrow
			//
			Rectangle newRectInsideBorders = editorButtonRect;

			// Empty or inverted rects leave the child list empty, which Clear above guarantees is
			// not stale.
			if ( editorButtonRect.Width <= 0 || editorButtonRect.Height <= 0 )
				return;

			bool hasText = editorButton.HasText;
			bool hasImage = editorButton.HasImage;

			// If its a drop down button, allow space for the drop down arrow
			//
			if ( editorButton is DropDownEditorButtonBase && ( hasImage || hasText ) )
				editorButtonRect.Width -= 10;

			// A button narrower than the reserved arrow width gets no glyph, image or text at all.
			if ( editorButtonRect.Width <= 0 )
				return;

			EmbeddableUIElementBase editorElement = this.HighestEditorElement;

			if ( editorButton is StateEditorButton )
			{
				StateEditorButton stateButton = editorButton as StateEditorButton;

				// Draw the glyph only if it's not using button style.
				//
				if ( ! stateButton.IsStateButtonStyle )
				{
					GlyphType glyphType = stateButton.IsCheckBoxStyle ? GlyphType.CheckBox : GlyphType.Option;
				
					Size glyphSize = UIElementDrawParams.GetGlyphSize( glyphType, this );
				
					Rectangle rect = new Rectangle( editorButtonRect.X + 1, editorButtonRect.Y, glyphSize.Width, glyphSize.Height );
					DrawUtility.AdjustVAlign( VAlign.Middle, ref rect, editorButtonRect );

					if ( ! hasText && ! hasImage )
						DrawUtility.AdjustHAlign( HAlign.Center, ref rect, editorButtonRect );

					// Make sure the Glyph reflects the appropriate check state.
					//
					UIElement stateUIElement;
					if ( stateButton.IsRadioButtonStyle )
						stateUIElement = this.OptionElement;
					else
						stateUIElement = this.CheckElement;

					stateUIElement.Rect = rect;
				
					// InitCheckState must be initialized before adding the element to the 
					// ChildElements or else the layout elements dirty framework will cause
					// the children element's PositionChildElements to be called.
					//
					CheckState checkState = stateButton.CheckState;
					
					if ( null != editorElement )
					{
						InitializeCheckStateEventArgs initCheckStateArgs = new InitializeCheckStateEventArgs(
							stateButton, editorElement.Owner, editorElement.OwnerContext, checkState );

						stateButton.InvokeInitializeCheckState( initCheckStateArgs );
						checkState = initCheckStateArgs.CheckState;
					}
					
					this.InitializeCheckState( checkState );

					this.ChildElements.Add( stateUIElement );

					// The image and text area starts right after the glyph: with a glyph at X+1
					// that is 13 wide, the text rect shifts right by 13 and narrows by 13, leaving
					// the one-pixel inset to the left of the glyph.
					int xOffset = rect.Right - rect.Left;
					editorButtonRect.Width -= xOffset;
					editorButtonRect.X += xOffset;
				}
				// If it's using button style then we need to reflect the check state
				// on the button itself.
				//
				else
				{
					CheckState checkState = stateButton.CheckState;			
					if ( null != editorElement )
					{
						InitializeCheckStateEventArgs initCheckStateArgs = new InitializeCheckStateEventArgs(
							stateButton, editorElement.Owner, editorElement.OwnerContext, checkState );

						stateButton.InvokeInitializeCheckState( initCheckStateArgs );
						checkState = initCheckStateArgs.CheckState;
					}
					
					this.InitializeCheckState( checkState );
				}
			}
			
			// Buttons with neither text nor image end here; the glyph, if any, is the only child
			// and drop-down arrows are drawn by the base class.
			if ( ! hasText && ! hasImage )
				return;

			#region Image And Text

			ImageAndTextUIElementEx imageAndTextElement = this.ImageAndTextElement;
			imageAndTextElement.Text = editorButton.Text;

			AutoRepeatEditorButton autoRptButton = editorButton as AutoRepeatEditorButton;
			if ( null != autoRptButton )
			{
				// Repeat timing is refreshed on every layout so changes to the
				// AutoRepeatEditorButton take effect without recreating the element.
				AutoRepeatDelay = autoRptButton.Interval;
				InitialAutoRepeatDelay = autoRptButton.InitialDelay;
			
				this.InitializeAccelerationSettings( autoRptButton.AcceleratedInterval, autoRptButton.AccelerationThreshold, 
					autoRptButton.AccelerationEnabled );
			}
		
			imageAndTextElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			imageAndTextElement.WrapText = false;
			imageAndTextElement.MultiLine = false;
			imageAndTextElement.UseTextPlacement = false;
		
			if ( null != editorElement )
			{
				int minDimension = Math.Min( newRectInsideBorders.Width, newRectInsideBorders.Height );
				Size scaledImgSize = new Size( minDimension, minDimension );
				// When the owner supplies no image size, images are scaled to a square of the
				// smaller inner dimension.
				if ( editorElement.Owner.GetSizeOfImages( editorElement.OwnerContext, out scaledImgSize ) )
					imageAndTextElement.ScaledImageSize = scaledImgSize;
				else
					imageAndTextElement.ScaledImageSize = new Size( minDimension, minDimension );
			}
		
			imageAndTextElement.ScaleImage = ScaleImage.OnlyWhenNeeded;
		
			AppearanceData testAppearance = new AppearanceData();
			AppearancePropFlags testFlags = AppearancePropFlags.AllRender;
			// Runs the full appearance resolution on a scratch AppearanceData purely to learn the
			// alignments and image; this element's InitAppearance, including its finally block,
			// decides those values, so changing InitAppearance also changes the layout here.
			this.InitAppearance( ref testAppearance, ref testFlags );

			imageAndTextElement.ImageElement.ColorMaps = null;

			if ( null != editorElement )
			{
				Color transparentColor = editorElement.Owner.GetImageTransparentColor( editorElement.OwnerContext );

				// A ColorMap is installed only for a real transparent color; ColorMaps was reset
				// to null above so a previous mapping does not survive a change of owner settings.
				if ( Color.Transparent != transparentColor )
					imageAndTextElement.ImageElement.ColorMaps = 
						new System.Drawing.Imaging.ColorMap[] { new System.Drawing.Imaging.ColorMap( )
																{
																	NewColor = Color.Transparent,
																	OldColor = transparentColor
																} };
			}

			imageAndTextElement.ImageHAlign = testAppearance.ImageHAlign;
			imageAndTextElement.ImageVAlign = testAppearance.ImageVAlign;
		
			imageAndTextElement.TextHAlign = testAppearance.TextHAlign;
			imageAndTextElement.TextVAlign = testAppearance.TextVAlign;

			// Only an explicitly resolved image is shown; otherwise the image is cleared so a
			// removed image does not linger from a previous layout.
			if ( testAppearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				// The editor element or the image list could be null.
				//
				System.Windows.Forms.ImageList il = null != editorElement ? editorElement.Owner.GetImageList( editorElement.OwnerContext ) : null;
				imageAndTextElement.Image = testAppearance.GetImage( il );
			}
			else
				imageAndTextElement.Image = null;

			imageAndTextElement.Rect = editorButtonRect;

			this.ChildElements.Add( imageAndTextElement );

			#endregion // Image And Text
		}

		#endregion // PositionChildElements
	
		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The role is resolved once per button and cached; the Button setter resets the
				// cache so a new button gets its own UIRoleName. With no button the base role is
				// returned and nothing is cached.
				if ( this.roleCache.IsEmpty )
				{
					EditorButton button = this.ButtonResolved;

					if ( null == button )
						return base.UIRole;

					this.roleCache = new AppStyling.UIRoleCache( this, button.UIRoleName );
				}

				return this.roleCache.Role;
			}
		}

		#endregion // UIRole

		#region MouseEvents

		/// <summary>
		/// Overriden. Called when left mouse button is pressed down.
		/// </summary>		
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e,
			bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool processedMouseDown = false;

			EmbeddableUIElementBase editorElement = this.HighestEditorElement;
			if ( null != editorElement )
			{
				// Raise the MouseDown event.
				//
				processedMouseDown = editorElement.RaiseMouseDownEvent( this, e, true );

				// If the control is not enable then return
				// 
				if ( ! this.Enabled )
					return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

				if ( MouseButtons.Left == e.Button )
				{
					// If we are not in the edit mode, ask the editor if we need to turn it on
					// when the user clicks the mouse
					//

					EmbeddableEditorBase ee = editorElement.Editor;
					// Edit mode counts only if this editor is editing this very element; another
					// cell in edit mode does not qualify.
					bool isEditedElement = ee.IsInEditMode && editorElement == ee.ElementBeingEdited;

					// Entering edit mode can be cancelled, in which case the click is swallowed
					// with the MouseDown result.
					if ( ! isEditedElement && editorElement.Owner.EnterEditModeOnClick( editorElement.OwnerContext ) )
					{
						ee.EnterEditMode( editorElement );

						// Entering edit mode could have been cancelled, in which case
						// return the MouseDown return value.
						//
						if ( ! ee.IsInEditMode )
						{
							return processedMouseDown;
						}
					}

					// Make sure this element is the element the editor is editing
					//
					if ( ( ee.IsInEditMode && editorElement == ee.ElementBeingEdited )
						|| ( null != editorElement && editorElement.Owner.AlwaysRaiseEditorButtonEvents( editorElement.OwnerContext ) ) )
					{
						// If this is a drop down button, show the dropdown
						//
						if ( this.Button is DropDownEditorButtonBase )
						{
							DropDownEditorButtonBase dropDownButton = this.Button as DropDownEditorButtonBase;

							// A second click on an open drop-down closes it.
							if ( dropDownButton.IsDroppedDown )
								dropDownButton.CloseUp( );
							else
							{
								// The editor element is set before DropDown so the list is tied to
								// this editor element.
								if ( dropDownButton is DropDownEditorButton )
									( (DropDownEditorButton)dropDownButton ).InitEditorElement( editorElement );

								dropDownButton.DropDown( );
							}

							// Capture the mouse down and return the processed flag
							this.leftButtonDown = true;
							return true;
						}
						else
							return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
					}
					// Return the MouseDown return value.
					// 
					else
						return processedMouseDown;
				}
				else
					// Return the MouseDown return value.
					// 
					return processedMouseDown;
			}
			else
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );		
		}

		/// <summary>
		/// Overriden. Called when the left mouse button is released.
		/// </summary>		
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// Only raise when Left mouse button
			//
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				EmbeddableUIElementBase editorElement = this.HighestEditorElement;
				if ( null != editorElement )
				{
					// Raise the MouseUp event.
					//
					editorElement.RaiseMouseUpEvent( this, e, true );

					return base.OnMouseUp( e );
				}
			}
			
			return base.OnMouseUp( e );
		}

		/// <summary>
		/// Overriden. Called when the user double clicks on the element. 
		/// </summary>
		/// <param name="adjustableArea">Indicates whether this method is being called as a result
		/// of a double click over the element's adjustable area</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			EmbeddableUIElementBase editorElement = this.HighestEditorElement;
			if ( null != editorElement )
			{
				// Raise the DoubleClick Event.
				//
				editorElement.RaiseDoubleClickEvent( this, true );
			}

			base.OnDoubleClick( adjustableArea );
		}
	
		#endregion // MouseEvents

		#region OnControlFocus

		/// <summary>
		/// Overriden. Called when focus is being set on the control that has this element
		/// tied to. If true then focus is being set. If false then focus is being removed.
		/// </summary>
		protected override void OnControlFocus(ref ControlUIElementBase controlElement)
		{
		}

		#endregion // OnControlFocus

		#region InitializeAccelerationSettings

		internal void InitializeAccelerationSettings( int acceleratedInterval, int accelerationThreshold, 
			bool accelerationEnabled )
		{
			this.AccelerationEnabled = accelerationEnabled;
			this.AccelerationThreshold = accelerationThreshold;
			this.AcceleratedInterval = acceleratedInterval;
		}

		#endregion // InitializeAccelerationSettings
	}
}
