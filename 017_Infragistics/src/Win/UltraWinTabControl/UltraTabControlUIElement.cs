using System;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Provides default positioning, drawing and notification for the control-level <see cref="UIElement"/>(s).
	/// </summary>
	public class UltraTabControlUIElement : ControlUIElementBase
	{
		private UltraTabControlBase tabControl;
		private NotePageEarMarkUIElement leftEarMarkUIElement = null;
        private NotePageEarMarkUIElement rightEarMarkUIElement = null;
		private WizardNavigationUIElement wizardUIElement = null;
		private TabPageNumberUIElement pageNumberElement = null;
		private UIElement tabAreaUIElement = null;
		private TabPageAreaUIElement tabPageAreaUIElement = null;

        /// <summary>
		/// Initializes a new <see cref="UltraTabControlUIElement"/>
		/// </summary>
		/// <param name="tabControl">Form associated with the <see cref="UIElement"/>.</param>
		public UltraTabControlUIElement( UltraTabControlBase tabControl )
			: base( tabControl, tabControl, true )
		{
			this.tabControl = tabControl;
		}

		/// <summary>
		/// Returns the border style of this element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// NotePage gets a raised edge and VisualStudio2005 gets a solid line. Every other
				// style, including NotePageFlat, has no border at this level.
				if ( this.tabControl.StyleResolved == UltraTabControlStyle.NotePage )
					return UIElementBorderStyle.Raised;
				else if ( tabControl.StyleResolved == UltraTabControlStyle.VisualStudio2005 )
                    return UIElementBorderStyle.Solid;
                else
					return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns the current state
		/// </summary>
		protected override Int64 CurrentState { get { return (int)this.tabControl.CurrentState; } }

		/// <summary>
		/// Overridden. Draws the background color.
		/// </summary>
		/// <param name="drawParams">To use to draw.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			TabPageAreaUIElement tabPageArea = this.GetDescendant( typeof( TabPageAreaUIElement ) ) as TabPageAreaUIElement;
			// When a page-area child exists it paints the background, so the control-level fill is
			// skipped to avoid painting it twice.
			if ( tabPageArea == null )
				base.DrawBackColor( ref drawParams );
		}

		/// <summary>
		/// Overridden. Used to draw background colors, images, and gradients.
		/// </summary>
		/// <param name="drawParams">To use to draw.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			TabPageAreaUIElement tabPageArea = this.GetDescendant( typeof( TabPageAreaUIElement ) ) as TabPageAreaUIElement;
			// Skipped for the same reason as the back color when the page area exists.
			if ( tabPageArea == null )
				base.DrawImageBackground( ref drawParams );
		}

		/// <summary>
		/// InitAppearance method
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Can't stop disposing so wrapped code in if
			if ( !this.tabControl.Disposing && !this.tabControl.IsDisposed )
			{
				// These bits are removed from the request before the client-area appearance is
				// resolved, so that resolution never supplies them; they are not restored
				// afterwards, so the base call also leaves them unresolved.
				requestedProps &= ~(AppearancePropFlags)0x03E00008;
				requestedProps &= ~(AppearancePropFlags)0x80000000;

				this.tabControl.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
			}

			// The base call runs even while the control is disposing, so the appearance still gets
			// default values when the control's own resolution is skipped.
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns the key action mappings for the associated object
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get{return tabControl.KeyActionMappings;}
		}

		/// <summary>
		/// Overriden. Called when the mouse goes down before the default processing. Usually the super class is called at the end of the overriden method.
		/// </summary>
		protected override bool OnPreMouseDown( ref Infragistics.Win.MouseMessageInfo msgInfo )
		{
			UIElement mouseOverTabElement = this.ElementFromPoint( new Point( msgInfo.X, msgInfo.Y ) );

			if ( mouseOverTabElement != null )
			{
				if ( msgInfo.Buttons != MouseButtons.Right )
				{
					// get the ultra tab from the tab's ui element context
					UltraTab tab = mouseOverTabElement.GetContext( typeof( UltraTab ), true ) as UltraTab;

					if ( tab != null )
					{
						// A right click, or a click off any tab, never takes focus. Focus is taken
						// only when the control is enabled and not already focused.
						if ( this.tabControl.Enabled && !this.tabControl.Focused )
						{
							// execute the set focus method
							if ( !this.tabControl.InternalSetFocus() )
								return true;

							// If focus ended up outside the control after it was set, the click is
							// swallowed, except in design mode.
							if ( !this.tabControl.ContainsFocus && !this.tabControl.IsDesignMode )
								return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Implements the default behavior for a given key action
		/// </summary>
		/// <param name="actionCode">actionCode enumeration</param>
		/// <param name="shiftKeyDown">Boolean flag indicating whether the shift key is depressed</param>
		/// <param name="ctlKeyDown">Boolean flag indicating whether the ctrl key is depressed</param>
		protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			// actionCode must be an UltraTabControlAction, or the cast throws.
			return this.tabControl.PerformAction( (UltraTabControlAction)actionCode );
		}

		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Layout is skipped while the control is disposing, because the tab manager and child
			// elements may no longer be usable.
			if ( this.tabControl.IsDisposed || tabControl.Disposing)
				return;

			// clear and repopulate the child element list
			this.ChildElements.Clear();

			UltraTab selectedTab = this.tabControl.SelectedTab;

			// get the control area within the outer edges
			Rectangle rect = this.RectInsideBorders;

			Rectangle controlRect = rect;

			switch ( this.tabControl.StyleResolved )
			{
				case UltraTabControlStyle.Wizard:
				{
					if ( this.tabControl.IsDesignMode )
					{
						Size earMarkSize = TabControl.NotePageEarMarkTopRight.Size;

						// do the number of pages in design mode
						controlRect.Width = 84 + 2 * earMarkSize.Width;
						controlRect.Height = 15;
						controlRect.Y = rect.Y;
						controlRect.X = rect.Right - controlRect.Width;

						WizardUIElement.Rect = controlRect;
						this.ChildElements.Add( WizardUIElement );
					}
					break;
				}
                case UltraTabControlStyle.NotePage:
				case UltraTabControlStyle.NotePageFlat:
				{
					if ( this.tabControl.IsDesignMode )
					{
						controlRect.Width = 84;
						controlRect.Height = 15;
						controlRect.Y = rect.Y;
						controlRect.X = rect.Right - controlRect.Width;
						PageNumberElement.Rect = controlRect;
						this.ChildElements.Add( PageNumberElement );
					}

					// Only provide the ear marks if there is a minimum of 2 sheets
					// available (1 for UltraTabControl)
					if ((this.tabControl.Tabs.Count) > 0 )
					{
						if ( this.tabControl.SelectedTab != null || this.tabControl.IsDesignMode )
						{
							if ( this.tabControl.SelectedTab != null )
							{
								// In the designer an UltraTabControl always shows the left ear
								// mark. Otherwise it appears only when the selection is not the
								// first selectable tab, so the user has somewhere to page back to.
								if ( tabControl.IsDesignMode && tabControl is UltraTabControl || this.tabControl.SelectedTab != tabControl.VisibleTabs.FirstSelectableTab )
								{
									controlRect = rect;

									controlRect.Size = TabControl.NotePageEarMarkTopLeft.Size;
									controlRect.Size = this.AdjustForTouchMode(controlRect.Size);

									this.LeftEarMarkUIElement.Rect = controlRect;
									this.ChildElements.Add( LeftEarMarkUIElement );
								}
							}
						}

						// The right ear mark is hidden only when the last selectable tab is
						// selected. With no selection it is always shown.
						if( this.tabControl.SelectedTab == null || this.tabControl.SelectedTab != tabControl.VisibleTabs.LastSelectableTab )
						{
							controlRect.Size = TabControl.NotePageEarMarkTopRight.Size;
							controlRect.Size = this.AdjustForTouchMode(controlRect.Size);

							// The position is reset here because controlRect may still hold the
							// left ear mark's or page number's position.
							controlRect.Y	= rect.Y;
							controlRect.X	= rect.Right - controlRect.Width;
                            // Offset by the width of the UI element to make room for the number.
                            //
                            if (tabControl.IsDesignMode)
                                controlRect.Offset(-86, 0);

							this.RightEarMarkUIElement.Rect = controlRect;
							this.ChildElements.Add( RightEarMarkUIElement );
						}
					}

					break;
				}
				case UltraTabControlStyle.Excel:
				default:
				{
					Rectangle tabHeaderRect = tabControl.TabHeaderAreaRect;

					Rectangle tabPageRect = rect;

					// With no visible tabs, the page area keeps the whole inner rect and the
					// header rect is laid over it unchanged.
					if ( tabControl.Tabs.VisibleTabsCount > 0 )
					{
						// Use the border widths of the tab page area ui element here.
						// When tabs are hidden and arrow buttons are enabled, the arrow
						// buttons are drawn in the border area of the tab page area.
						//
						int tabPageAreaBorderThickness = this.TabPageAreaUIElement.GetBorderWidths(
							this.TabPageAreaUIElement.BorderStyle, Border3DSide.Top ).Top;

						switch ( tabControl.TabOrientation )
						{
							case UltraWinTabs.TabOrientation.Default:
							case UltraWinTabs.TabOrientation.TopLeft:
							case UltraWinTabs.TabOrientation.TopRight:
							default:
								// The page area overlaps the header strip by the page area's top
								// border width, so the strip sits over that border. For example,
								// with rect Y 0 and height 100, a header height of 20 and a border
								// of 2, the page area starts at Y 18 with height 82.
								tabPageRect.Height -= tabHeaderRect.Height - tabPageAreaBorderThickness;
								tabPageRect.Y += tabHeaderRect.Height - tabPageAreaBorderThickness;
								break;
							case UltraWinTabs.TabOrientation.BottomLeft:
							case UltraWinTabs.TabOrientation.BottomRight:
								// With the tabs at the bottom, only the height shrinks and Y
								// stays, so the page area still starts at the top edge.
								tabPageRect.Height -= tabHeaderRect.Height - tabPageAreaBorderThickness;
								break;
							case UltraWinTabs.TabOrientation.LeftTop:
							case UltraWinTabs.TabOrientation.LeftBottom:
								// Side tabs use the header width in place of its height, with the
								// same border overlap as the top case.
								tabPageRect.Width -= tabHeaderRect.Width - tabPageAreaBorderThickness;
								tabPageRect.X += tabHeaderRect.Width - tabPageAreaBorderThickness;
								break;
							case UltraWinTabs.TabOrientation.RightTop:
							case UltraWinTabs.TabOrientation.RightBottom:
								tabPageRect.Width -= tabHeaderRect.Width - tabPageAreaBorderThickness;
								break;
						}
					}

					this.TabPageAreaUIElement.Rect = tabPageRect;
					this.ChildElements.Add( this.TabPageAreaUIElement );

					this.TabAreaUIElement.Rect = tabHeaderRect;
					this.ChildElements.Add( this.TabAreaUIElement );
					break;
				}
			}
		}

		/// <summary>
		/// The right to left resolved
		/// </summary>
        public override System.Windows.Forms.RightToLeft RightToLeft { get { return this.Control.RightToLeft; } }
		
		/// <summary>
		/// Used to determine the role used to theme the ui element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                return StyleUtils.GetMainRole(this.TabControl);
			}
		}

		/// <summary>
		/// Returns the ultra-tab control used for displaying the tabs.
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get { return tabControl; }
		}

		private NotePageEarMarkUIElement LeftEarMarkUIElement
		{
			get
			{
				// Cached elements are rebuilt after disposal. The image is reassigned on every
				// access so that a change of RightToLeft takes effect.
				if ( this.leftEarMarkUIElement == null || this.leftEarMarkUIElement.Disposed )
					this.leftEarMarkUIElement = new NotePageEarMarkUIElement( this, tabControl, true );

				// The ear mark images are set on the tab control itself rather
				// than at an individual tab level.
				//
				if ( !this.RightToLeftResolved )
					this.leftEarMarkUIElement.Image = tabControl.NotePageEarMarkTopLeft;
				else
					this.leftEarMarkUIElement.Image = tabControl.NotePageEarMarkTopRight;

				
				return this.leftEarMarkUIElement;
			}
		}

        private NotePageEarMarkUIElement RightEarMarkUIElement
        {
			get
			{
				if ( this.rightEarMarkUIElement == null || this.rightEarMarkUIElement.Disposed )
					this.rightEarMarkUIElement = new NotePageEarMarkUIElement( this, tabControl, false );

				// The ear mark images are set on the tab control itself rather
				// than at an individual tab level.
				//
				if ( !this.RightToLeftResolved )
					this.rightEarMarkUIElement.Image = tabControl.NotePageEarMarkTopRight;
				else
					this.rightEarMarkUIElement.Image = tabControl.NotePageEarMarkTopLeft;
				                
                 return this.rightEarMarkUIElement;
			}
		}

        private UIElement TabAreaUIElement
		{
			get
			{
				if ( this.tabAreaUIElement == null || this.tabAreaUIElement.Disposed )
				{
					// The tab manager creates the strip element, so its concrete type depends on
					// the manager, and the field is typed only as UIElement.
					this.tabAreaUIElement = this.tabControl.TabManager.CreateTabAreaUIElement( this );
				}

				return this.tabAreaUIElement;
			}
		}

		private TabPageAreaUIElement TabPageAreaUIElement
		{
			get
			{
				if ( this.tabPageAreaUIElement == null || this.tabPageAreaUIElement.Disposed )
				{
					this.tabPageAreaUIElement = new TabPageAreaUIElement( this, this.tabControl );
				}

				return this.tabPageAreaUIElement;
			}
		}

		private TabPageNumberUIElement PageNumberElement
		{
			get
			{
				if ( this.pageNumberElement == null || this.pageNumberElement.Disposed )
				{
					this.pageNumberElement = new TabPageNumberUIElement( this, this.tabControl );
				}

				return this.pageNumberElement;
			}
		}
		private WizardNavigationUIElement WizardUIElement
		{
			get
			{
				if ( this.wizardUIElement == null || this.wizardUIElement.Disposed )
				{
					this.wizardUIElement = new WizardNavigationUIElement( this, this.tabControl );
				}

				return this.wizardUIElement;
			}
		}
	}
}
