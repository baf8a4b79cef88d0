using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// List box shown in the drop-down of a type editor. It starts with the current value selected and
	/// records whether the user chose an item.
	/// </summary>
	internal class DropDownListBox : ListBox
	{
		#region Member Variables

		// Most items shown without a scroll bar.
		private const int MaxVisibleItems = 10;

		private bool wasItemClicked;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Creates a list of the specified items with <paramref name="currentItem"/> selected.
		/// </summary>
		public DropDownListBox( object[] items, object currentItem ) : this( items, currentItem, false )
		{
		}

		/// <summary>
		/// Creates a list of the specified items, sorted if <paramref name="sorted"/> is true, with
		/// <paramref name="currentItem"/> selected.
		/// </summary>
		public DropDownListBox( object[] items, object currentItem, bool sorted )
		{
			this.BorderStyle = BorderStyle.None;
			this.IntegralHeight = false;
			this.Sorted = sorted;

			if ( items != null )
				this.Items.AddRange( items );

			// An item that isn't in the list leaves nothing selected.
			if ( currentItem != null )
				this.SelectedItem = currentItem;

			this.Height = this.ItemHeight * Math.Max( 1, Math.Min( this.Items.Count, MaxVisibleItems ) );
		}

		#endregion //Constructors

		#region WasItemClicked

		/// <summary>
		/// Returns true once the user has chosen an item, by a click or the Enter key.
		/// </summary>
		public bool WasItemClicked
		{
			get { return this.wasItemClicked; }
		}

		#endregion //WasItemClicked

		#region Base class overrides

		protected override void OnClick( EventArgs e )
		{
			if ( this.SelectedIndex >= 0 )
				this.wasItemClicked = true;

			base.OnClick( e );
		}

		protected override bool IsInputKey( Keys keyData )
		{
			return keyData == Keys.Return || base.IsInputKey( keyData );
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			if ( e.KeyCode == Keys.Return && !e.Handled )
			{
				e.Handled = true;
				this.OnClick( EventArgs.Empty );
			}
		}

		#endregion //Base class overrides
	}
}
