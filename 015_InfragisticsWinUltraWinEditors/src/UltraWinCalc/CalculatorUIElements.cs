using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	#region CalculatorTextUIElement

	/// <summary>
	/// The display of the <see cref="UltraCalculator"/>: shows the calculator's text with its edit appearance.
	/// </summary>
	public class CalculatorTextUIElement : TextUIElement
	{
		/// <summary>
		/// Initializes a new instance of the CalculatorTextUIElement class.
		/// </summary>
		/// <param name="parent">The calculator's main element.</param>
		/// <param name="text">The text shown.</param>
		public CalculatorTextUIElement( UIElement parent, string text ) : base( parent, text )
		{
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraCalculator calculator = this.Control as UltraCalculator;

			if ( null != calculator )
				calculator.ResolveEditAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.GetComponentRole(), StyleUtils.Role.UltraCalculatorEditArea ); }
		}
	}

	#endregion // CalculatorTextUIElement

	#region CalculatorButtonUIElement

	/// <summary>
	/// A button of the <see cref="UltraCalculator"/>: shows its <see cref="CalculatorButton"/> and pushes it when clicked.
	/// </summary>
	public class CalculatorButtonUIElement : ButtonUIElement
	{
		private CalculatorButton button;

		/// <summary>
		/// Initializes a new instance of the CalculatorButtonUIElement class.
		/// </summary>
		/// <param name="parent">The calculator's main element.</param>
		/// <param name="button">The button shown.</param>
		public CalculatorButtonUIElement( UIElement parent, CalculatorButton button ) : base( parent )
		{
			this.Initialize( button );
		}

		/// <summary>
		/// Points a reused element at the button it shows.
		/// </summary>
		/// <param name="button">The button shown.</param>
		internal void Initialize( CalculatorButton button )
		{
			this.button = button;
			this.PrimaryContext = button;
			this.Text = button.Text;
		}

		/// <summary>
		/// Returns the button shown.
		/// </summary>
		public CalculatorButton Button
		{
			get { return this.button; }
		}

		/// <summary>
		/// Returns the calculator the button belongs to.
		/// </summary>
		internal UltraCalculator UltraCalculator
		{
			get { return this.Control as UltraCalculator; }
		}

		protected override bool ButtonClick()
		{
			this.UltraCalculator.PushButton( this.button );
			return base.ButtonClick();
		}

		protected override void InitControlAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( this.IsMouseOver )
				this.button.ResolveHotTrackingAppearance( this, ref appData, ref flags );

			this.button.ResolveAppearance( this, ref appData, ref flags );
		}

		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.GetComponentRole(), StyleUtils.Role.PushButton ); }
		}
	}

	#endregion // CalculatorButtonUIElement
}
