using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// A property editor that drops down a list of entries to pick the value from. The derived
	/// editor gives the entries and turns the picked one into the value.
	/// </summary>
	public abstract class UITypeEditorListBase : UITypeEditor
	{
		#region Abstract

		/// <summary>
		/// Returns the entries of the list; <paramref name="currentEntry"/> receives the entry of
		/// the current value, which is selected when the list opens.
		/// </summary>
		protected abstract object[] GetListItems( ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry );

		/// <summary>
		/// Returns the value for the picked entry.
		/// </summary>
		protected virtual object ValidateEditItem( ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry )
		{
			return selectedEntry;
		}

		/// <summary>
		/// Sets up the list box before it is shown.
		/// </summary>
		protected virtual void InitializeListBox( ListBox listbox )
		{
			listbox.BorderStyle = BorderStyle.None;
			listbox.IntegralHeight = true;
		}

		#endregion Abstract

		#region UITypeEditor

		/// <summary>Returns DropDown.</summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Drops the list down and returns the value of the entry picked, or the value unchanged
		/// when none is.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService service = provider != null ? provider.GetService( typeof(IWindowsFormsEditorService) ) as IWindowsFormsEditorService : null;

			if ( service == null )
				return value;

			object currentEntry = null;
			object[] items = this.GetListItems( context, provider, value, ref currentEntry );

			using ( ListBox listbox = new ListBox() )
			{
				this.InitializeListBox( listbox );
				listbox.Items.AddRange( items ?? new object[0] );

				if ( currentEntry != null )
					listbox.SelectedItem = currentEntry;

				bool picked = false;

				listbox.Click += delegate { picked = true; service.CloseDropDown(); };
				listbox.KeyDown += delegate( object sender, KeyEventArgs e )
				{
					if ( e.KeyCode == Keys.Enter )
					{
						picked = true;
						service.CloseDropDown();
					}
				};

				service.DropDownControl( listbox );

				if ( !picked || listbox.SelectedItem == null )
					return value;

				return this.ValidateEditItem( context, provider, value, listbox.SelectedItem );
			}
		}

		#endregion UITypeEditor
	}
}
