using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Summary description for DropDownButtonUIElement.
	/// </summary>
	public class DropDownButtonUIElement : ButtonUIElementBase
	{
		#region Member Variables '

		private UIRoleCache		roleCache;

		#endregion Member Variables '

		#region Constructor'
		
		/// <summary>
		/// Creates an instance of the DropDownButtonUIElement class
		/// </summary>
		/// <param name="parent">The UIElement that should be the parent of this button.</param>
		public DropDownButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor'

		#region DrawButton

		/// <summary>
		/// Draws a pressed button on the display
		/// </summary>
		public void DrawPressedButton()
		{
			// set the state to be mouseoverandpressed
			//
			this.buttonStateValue = UIElementButtonState.MouseDownAndOver;

			// The children are marked dirty so that the pressed look is repainted before the
			// pause.
			this.DirtyChildElements( true );

			// give it some time so the user can see the dropdown button pressed
			System.Threading.Thread.Sleep( 50 );

			// reset the state
			//
			this.ResetButtonState();	
		}

		#endregion // DrawButton

		#region DrawFocus

		/// <summary>
		/// Does nothing.
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure to pass information about the rendering of this ui element</param>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawFocus

		#region OnMouseDown

		/// <summary>
		/// Called when the left mousedown message is received. This event is bubbled up the element chain.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data. This can be used to determine which mousebutton was released.</param>
		/// <param name="adjustableArea">True if only the adjustable area was passed in the elements rect (for the splitter border styles)</param>
		/// <param name="captureMouseForElement">To cause the element to capture the mouse to it can receive additional mouse events, set this parameter to the element which should capture the mouse</param>
		/// <returns>True if the event bubbling through the elements should be stopped, otherwise false.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// if the button state is disabled, don't do anything
			//
			if ( false == this.CanClickButton )
				return false;

			// Only the left button focuses the control and raises Click; any other button goes
			// straight to the base handler.
			if ( e.Button == MouseButtons.Left )
			{
				ControlUIElementBase controlElem = this.ControlElement;

				// With no owning control, the press is declined and returns false without calling
				// the base handler.
				if (controlElem != null && controlElem.Control != null)
				{
					Control control = controlElem.Control;

					if (control.CanSelect)
					{
						try
						{
							// Types that share this assembly's public key are focused through the
							// library helper; other controls get a plain Focus call. Focus
							// failures are swallowed so that Click still fires.
							if ( DisposableObject.HasSamePublicKey( control.GetType( ) ) )
								Utilities.FocusControl(control);
							else
							{
								try { control.Focus( ); }
								catch { }
							}
						}
						catch { }
					}

					// Click is raised on the mouse-down itself, whether or not the control could
					// be focused.
					this.FireClickEvent();
				}
				else
					return false;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion

		#region DrawForeground

		/// <summary>
		/// Renders the associated items
		/// </summary>
		/// <param name="drawParams">A UIElementDrawParams structure to pass information about the rendering of this ui element</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.Image as Image;

			// if we have an appearance image, draw it
			//
			if ( null != image )
				drawParams.DrawImage( image, this.RectInsideButtonBorders, true, null );
			else 
			{
				// rect that we draw arrows in
				Rectangle arrowDrawRect = this.Rect; 

				// With no appearance image, a down arrow is drawn over the whole element rect,
				// using the current button state and style.
				drawParams.DrawArrowIndicator( ScrollButton.Down, arrowDrawRect, arrowDrawRect.Size, this.ButtonState, 
					this.ButtonStyle, this.ButtonType, true, false );
			}
		}

		#endregion // DrawForeground

		#region DrawTheme
		/// <summary>
		/// Renders this element using XP themes, if available.
		/// </summary>
		/// <param name="drawParams">Holds the parameters needed to draw this element</param>
		/// <returns>True if it was drawn</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// A false return means the theme did not draw the button, and the caller falls back to
			// normal drawing.
			return XPThemes.ComboBox.DrawComboButton(ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState);
		}
		#endregion // DrawTheme

		#region UI Role

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> that formats this element as part of CSRs
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The role is looked up once, on first access, and reused afterwards.
				if ( this.roleCache.IsEmpty )
					this.roleCache = new UIRoleCache(this,"DropDownButton");

				return this.roleCache.Role;
			}
		}

		#endregion // UI Role

	}
}
