using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// The buttons of an <see cref="UltraCalculator"/>. A button's position in the collection is its index
	/// into the calculator's button definitions, so buttons are added in the order the calculator lays them out.
	/// </summary>
	public class CalculatorButtonCollection : KeyedSubObjectsCollectionBase
	{
		private UltraCalculator control;

		/// <summary>
		/// Initializes a new instance of the CalculatorButtonCollection class for the specified calculator.
		/// </summary>
		/// <param name="control">The calculator that owns the buttons.</param>
		public CalculatorButtonCollection( UltraCalculator control )
		{
			this.control = control;
		}

		/// <summary>
		/// Returns the calculator that owns the buttons.
		/// </summary>
		public UltraCalculator Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// Returns the button at the specified position.
		/// </summary>
		public CalculatorButton this[ int index ]
		{
			get { return (CalculatorButton)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the button with the specified key.
		/// </summary>
		public CalculatorButton this[ string key ]
		{
			get { return (CalculatorButton)this.GetItem( key ); }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		protected override int InitialCapacity
		{
			get { return 35; }
		}

		/// <summary>
		/// Adds a button under the specified key.
		/// </summary>
		/// <param name="key">The button's key, which the calculator's engine reads.</param>
		/// <param name="text">The text shown on the button.</param>
		/// <param name="visible">Whether the button is shown.</param>
		/// <param name="type">The kind of button.</param>
		/// <param name="keyCode">The key that pushes the button.</param>
		/// <param name="keyCodeAlternate">The other key that pushes the button.</param>
		/// <returns>The button added.</returns>
		public CalculatorButton Add( string key, string text, bool visible, CalculatorButtonType type, Keys keyCode, Keys keyCodeAlternate )
		{
			CalculatorButton button = new CalculatorButton( visible, text, this.Count, type, keyCode, keyCodeAlternate );
			button.Key = key;
			this.AddButton( button );
			return button;
		}

		/// <summary>
		/// Adds a button from its definition; its text is also its key.
		/// </summary>
		internal CalculatorButton Add( CalculatorButton.CalculatorButtonInitializationInfo info, bool visible )
		{
			return this.Add( info.Text, info.Text, visible, info.Type, info.KeyCode, info.SecondaryKeyCode );
		}

		/// <summary>
		/// Adds the specified buttons, in order.
		/// </summary>
		/// <param name="buttons">The buttons to add.</param>
		public void AddRange( CalculatorButton[] buttons )
		{
			foreach ( CalculatorButton button in buttons )
				this.AddButton( button );
		}

		private void AddButton( CalculatorButton button )
		{
			button.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.InternalAdd( button );
			this.NotifyPropChange( PropertyID.Buttons );
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyID.Buttons, propChange );
		}
	}
}
