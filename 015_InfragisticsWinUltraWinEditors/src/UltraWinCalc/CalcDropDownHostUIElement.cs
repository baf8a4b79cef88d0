using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using System.Drawing;



namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// UI element for the <see cref="CalcDropDownHost"/> control.
    /// </summary>
	public class CalcDropDownHostUIElement : Infragistics.Win.ControlUIElementBase
	{
		/// <summary>
		/// Button elements are created lazily and reused across layouts so their click handlers are
		/// hooked only once.
		/// </summary>
		private CalcDropDownHostButtonUIElement cancelButtonElement;
		private CalcDropDownHostButtonUIElement okButtonElement;

		#region Constructor

		/// <summary>
		/// Constructor. Initializes a new instance of the CalcDropDownHostUIElement class.
		/// </summary>
		/// <param name="calcDropDownHost">The associated calculator</param>
		public CalcDropDownHostUIElement( CalcDropDownHost calcDropDownHost ) : base( calcDropDownHost, calcDropDownHost )
		{
		}

		#endregion //Constructor

		#region PositionChildElements
	   
		/// <summary>
		/// Used to position UIElement on screen.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Control element sets bounds of its child elements relative to client area in <see cref="UIElement.Rect"/>
		/// property. The <see cref="PositionChildElements"/> method is used by control elements to finally position
		/// child elements relative to control client area. <see cref="PositionChildElements"/> method is called every time 
		/// the control is resized or layout of its child elements is dirtied.
		/// </para>
		/// </remarks>
		protected override void PositionChildElements() 
		{
			// first clear out the module level list of child elements
			//
			this.ChildElements.Clear();

			// if we're displaying the ok/cancel buttons, calculate
			// the location and outrect and add the elements to the
			// child collection.
			//
			if ( this.CalcDropDownHost.ShowOKCancel )
			{
				// Converts the calculator bounds back to unscaled coordinates so the unscaled
				// button size and padding can be applied.
				Rectangle rectForButtons = Utilities.GetRectangleForZoomFactor( this.CalcDropDownHost.UltraCalculator.Bounds, 1 / base.ZoomFactor, false );
				// Cancel is placed right-aligned under the calculator, 5 pixels below it. Example:
				// calculator bounds (3,2,196,101) put Cancel at (119,108) sized 80x25.
				Rectangle rect = new Rectangle(
					new Point( 
					rectForButtons.X + rectForButtons.Width - CalcDropDownHost.DefaultButtonSize.Width,
					rectForButtons.Y + rectForButtons.Height + CalcDropDownHost.DefaultButtonVPad ),
					CalcDropDownHost.DefaultButtonSize );

				this.CancelButtonElement.Rect = rect;

				// OK sits one button width plus 5 pixels to the left of Cancel, at (34,108) in the
				// example.
				rect.Offset( -(rect.Width + this.CalcDropDownHost.DefaultButtonHPad), 0 );
				this.OKButtonElement.Rect = rect;

				// When OK would start left of the border, both buttons are resized to share the
				// width instead.
				if ( rect.Left < this.RectInsideBorders.Left )
				{
					// If the calculator and it's borders are really small then just resize the buttons
					// to take up the entire area below the calculator
					//
					rect.X		= this.RectInsideBorders.Left + CalcDropDownHost.DefaultButtonHPad;
					// Each takes half the inner width less 10 pixels. Example: inner width 150
					// gives two 65-pixel buttons at left+5 and left+75.
					rect.Width	= this.RectInsideBorders.Width / 2 - CalcDropDownHost.DefaultButtonHPad * 2;
					this.OKButtonElement.Rect = rect;
					rect.Offset( rect.Width + CalcDropDownHost.DefaultButtonHPad, 0);
					this.CancelButtonElement.Rect = rect;
				}

				// OK is added before Cancel so it is first in the child order.
				this.ChildElements.Add( this.OKButtonElement );
				this.ChildElements.Add( this.CancelButtonElement );
			}
		}

		#endregion //PositionChildElements

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.GetComponentRole(), StyleUtils.Role.UltraCalculatorDropDownHost );
			}
		}
		#endregion //UIRole

		#region CalcDropDownHost
		internal CalcDropDownHost CalcDropDownHost
		{
			get
			{
				return this.Control as CalcDropDownHost;
			}
		}
		#endregion //CalcDropDownHost

		#region OkButtonElement
		private ButtonUIElement OKButtonElement
		{
			get
			{
				if ( null == this.okButtonElement )
				{
					this.okButtonElement = new CalcDropDownHostButtonUIElement( this, CalcDropDownHostButtonType.OK );
					this.okButtonElement.ElementClick += new UIElementEventHandler( this.CalcDropDownHost.OKButtonPressed );
					// Captions come from the localized string resources.
					this.okButtonElement.Text = Infragistics.Shared.SR.GetString("DropDownHostOK");
				}

				return this.okButtonElement; 
			}
		}
		#endregion //OkButtonElement

		#region CancelButtonElement
		private ButtonUIElement CancelButtonElement
		{
			get
			{
				if ( null == this.cancelButtonElement )
				{
					this.cancelButtonElement = new CalcDropDownHostButtonUIElement( this, CalcDropDownHostButtonType.Cancel );
					this.cancelButtonElement.ElementClick += new UIElementEventHandler( this.CalcDropDownHost.CancelButtonPressed );
					this.cancelButtonElement.Text = Infragistics.Shared.SR.GetString("DropDownHostCancel");

				}

				return this.cancelButtonElement; 
			}	
		}
		#endregion //CancelButtonElement

		#region BorderStyle
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.CalcDropDownHost.BorderStyleResolved;
			}
		}
		#endregion //BorderStyle

		#region InitAppearance
		protected override void InitAppearance(ref AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			CalcDropDownHost ultraCalc = this.CalcDropDownHost;
			
			// Host style resolves first, then the calculator's appearance, then base defaults for
			// anything still requested.
			ultraCalc.ResolveAppearance( ref appearance, ref requestedProps );
			ultraCalc.UltraCalculator.ResolveAppearance( ref appearance, ref requestedProps);

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region RightToLeft
		/// <summary>
		/// Returns the associated control's right to left setting.
		/// </summary>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get{ return this.Control.RightToLeft;}
		}
		#endregion //RightToLeft
	}
}
