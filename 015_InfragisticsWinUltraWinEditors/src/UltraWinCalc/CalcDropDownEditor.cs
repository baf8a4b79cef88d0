using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// Editor of the <see cref="UltraCalculatorDropDown"/>: a text editor whose drop down is the control's
	/// calculator. The calculator's display becomes the editor's value when the drop down closes with OK.
	/// </summary>
	public class CalcDropDownEditor : EditorWithTextAndDropDownBase
	{
		private UltraCalculatorDropDown control;
		private CalculatorButtonEventHandler afterButtonClickedHandler;

		/// <summary>
		/// Initializes a new instance of the CalcDropDownEditor class for the control's own use.
		/// </summary>
		/// <param name="control">The control whose calculator drops down.</param>
		public CalcDropDownEditor( UltraCalculatorDropDown control )
		{
			this.control = control;
		}

		/// <summary>
		/// Initializes a new instance of the CalcDropDownEditor class for another owner, such as a grid.
		/// </summary>
		/// <param name="defaultOwner">The owner of the editor.</param>
		/// <param name="control">The control whose calculator drops down.</param>
		public CalcDropDownEditor( EmbeddableEditorOwnerBase defaultOwner, UltraCalculatorDropDown control ) : base( defaultOwner )
		{
			this.control = control;
		}

		/// <summary>
		/// The host of the calculator, attached to this editor so its OK and Cancel buttons close this editor's drop down.
		/// </summary>
		protected override Control ControlToDrop
		{
			get
			{
				CalcDropDownHost host = this.control.CalcDropDownHost;
				host.AttachToCalcDropDownEditor( this );
				return host;
			}
		}

		protected override object ControlToDropValue
		{
			get { return this.control.CalcDropDownHost.UltraCalculator.DisplayValue; }
		}

		protected override bool ShouldCommitControlToDropValue
		{
			get { return this.control.CalcDropDownHost.ShouldCommitControlValue(); }
		}

		protected override void InitControlToDropValue()
		{
			CalcDropDownHost host = this.control.CalcDropDownHost;
			UltraCalculator calculator = host.UltraCalculator;

			host.ResetControl();

			// The style decides what the calculator starts from.
			switch ( this.control.CalculatorDropDownStyle )
			{
				case CalculatorDropDownStyle.ResetToZero:
					calculator.Clear();
					break;

				case CalculatorDropDownStyle.KeepCurrentValue:
					// ParseString starts from a cleared calculator.
					calculator.ParseString( this.IsInEditMode ? this.CurrentEditText : Convert.ToString( this.Value ) );
					break;
			}

			if ( null == this.afterButtonClickedHandler )
			{
				this.afterButtonClickedHandler = new CalculatorButtonEventHandler( this.OnCalculatorButtonClicked );
				calculator.AfterButtonClicked += this.afterButtonClickedHandler;
			}
		}

		private void OnCalculatorButtonClicked( object sender, CalculatorButtonEventArgs e )
		{
			// With AutoCloseUpOnEquals, the equals button commits the result and closes the drop down.
			if ( this.IsDroppedDown && this.control.AutoCloseUpOnEquals && null != e.Button
				&& e.Button.Type == CalculatorButtonType.OperatorPerformPendingCalculations )
				this.CloseUp();
		}

		protected override EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			return new EditorWithTextAndDropDownUIElementBase( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			CalcDropDownEditor clone = new CalcDropDownEditor( defaultOwner, this.control );
			clone.InitializeFrom( this );
			return clone;
		}
	}
}
