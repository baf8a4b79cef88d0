using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	/// <summary>
	/// Type editor for an enumeration which allows the user to select one or more items which represent 
	/// the flags set in the underlying enumeration value.
	/// </summary>
	/// <remarks>
	/// <p class="body">This UI type editor can be specified directly on a property via the <see cref="System.ComponentModel.EditorAttribute"/> or globally by registering it with the appropriate type via the 
	/// <see cref="System.ComponentModel.TypeDescriptor"/></p>
	/// </remarks>
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
		Name="FullTrust")]
	[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand,
		Name="FullTrust")]
	public class FlagsEnumUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// Held only for the current edit; the same editor instance is reused across edits.
		/// </summary>
		private IWindowsFormsEditorService	edSvc = null;

		/// <summary>
		/// Called to determine the style used by the <see cref="EditValue(ITypeDescriptorContext,IServiceProvider,Object)"/> method.
		/// </summary>
		/// <returns>This implementation returns UITypeEditorEditStyle.DropDown</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Called to display the UI for the editor.
		/// </summary>
		/// <param name="context">The context which contains the instance of the object the property is associated with.</param>
		/// <param name="provider">The type used to provide additional services to the editor such as an editor service.</param>
		/// <param name="value">The current value of the property</param>
		/// <returns>The new value of the property</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (this.edSvc != null)
				{
					// Null comes back for an enum whose underlying type is ulong, so the value is
					// left unchanged.
					CheckedListBox lBox = this.CreateListBox(value, context);

                    //  This would happen if an object has the FlagsEnum attribute on the type
                    //  but the type editor can't handle editing it. For example, it's derived
                    //  from ulong and the type editor doesn't support that.
                    if (lBox == null)
                        return value;

					// Because the lbox was being added to the dropdown with a Top/Left docking,
					// it wasn't retaining its height properly and you would need to scroll
					// the list vertically to see any more items if there were too many.
					lBox.HandleCreated += new EventHandler(this.listBox_HandleCreated);

					// Blocks until the drop-down closes, so the checked items read next are the
					// final selection.
					this.edSvc.DropDownControl(lBox);

					// The list is read before disposal because CheckedItems is gone afterwards.
					long newValue = GetBitValue(lBox, true);

					this.DisposeListBox(lBox);

					Type enumType = GetEnumType(value, context);

					// A null value becomes an enum only when some bit was chosen, and an unchanged
					// number returns the original object, so the grid sees no change.
					if (value == null && newValue != 0)
						return Enum.ToObject(enumType, newValue);
					else if (value != null && Convert.ToInt64(value) != newValue)
						return Enum.ToObject(enumType, newValue);
				}
			}
			return value;
		}

		private void listBox_HandleCreated(object sender, EventArgs e)
		{
			ListBox lBox = (ListBox)sender;

			// Only shrinks; a list with more items than fit keeps the preset height and scrolls.
			if (lBox.PreferredHeight < lBox.Height)
				lBox.Height = lBox.PreferredHeight;
		}

		private void DisposeListBox(CheckedListBox list)
		{
			if (list == null)
				return;

			// Unhooking first keeps disposal from raising ItemCheck into this editor.
			list.ItemCheck -= new ItemCheckEventHandler(this.OnItemChecked);
			list.Dispose();
		}

		private static Type GetEnumType(object value, ITypeDescriptorContext context)
		{
			// The property's declared type wins over the runtime type of the value.
			Type contextType = context == null || context.PropertyDescriptor == null ? null : context.PropertyDescriptor.PropertyType;

			if (contextType == null && value == null)
				return null;

			// A null value is reached only when contextType is set, so value.GetType() is never
			// called on null.
			Type enumType = contextType == null ? value.GetType() : contextType;

			if (enumType == null || enumType.IsEnum == false)
				return null;

			return enumType;
		}

		private CheckedListBox CreateListBox(object value, ITypeDescriptorContext context)
		{
			// use the underlying type of the item when determining the object type and value of the control
			Type enumType = GetEnumType(value, context);

            // .NET enums may be defined to be of type ulong; however, they're
            // not supported by this editor.
            if (Enum.GetUnderlyingType(enumType) == typeof(ulong))
                return null;
                
			// Convert.ToInt64 works for every signed and unsigned underlying type except ulong,
			// which is rejected above.
			long currentValue = value == null ? 0 : Convert.ToInt64(value);

			// create a listbox with the enum values converted to strings
			this.isFlaggedEnum = IsFlaggedEnum(enumType);

			CheckedListBox lBox = new CheckedListBox();

			// add an item for each value of the enum
			foreach (object enumVal in Enum.GetValues(enumType))
				lBox.Items.Add(new EnumValue(enumVal));

			// the new check state is dependent upon the item flag, and high/low bit.
			//
			this.UpdateCheckItemState(lBox, currentValue);

			// Handlers are hooked after the initial check states are set, so the initial pass does
			// not run OnItemChecked.
			lBox.CheckOnClick = true;
			// Starting height; HandleCreated shrinks it to the preferred height when the list is
			// shorter.
			lBox.Height = 160 ;
			lBox.ItemCheck += new ItemCheckEventHandler(this.OnItemChecked);

			return lBox;
		}

		private static bool IsFlaggedEnum(Type enumType)
		{
			// Passing true for inherit has no effect for enums, which cannot be derived from.
			object[] attributes = enumType.GetCustomAttributes(typeof(FlagsAttribute), true);

			if (attributes == null || attributes.Length == 0)
				return false;

			FlagsAttribute flags = attributes[0] as FlagsAttribute;

			if (flags == null)
				return false;

			return true;
		}

		// The itemcheck event handler is unhooked while the other items are updated
		// and rehooked once the update is complete.
		// 
		private void OnItemChecked(object sender, ItemCheckEventArgs e)
		{
			// The handler is detached while sibling checks change, because SetItemChecked raises
			// ItemCheck again and would otherwise recurse.
			CheckedListBox lBox = sender as CheckedListBox;

			// unhook the event before continuing
			//
			lBox.ItemCheck -= new ItemCheckEventHandler(this.OnItemChecked);

			// the object in item[e.Index] is the boxed item. To get the value
			// type from the object we convert it to the type of the value enum
			EnumValue eVal = (EnumValue)lBox.Items[e.Index];
			// A combined member such as Both = A | B is one item with several bits, and ticking it
			// changes A and B too.
			long bitMask = Convert.ToInt64(eVal.Value);

			// update all of the flags checkboxes based upon the change
			this.UpdateCheckBoxes(eVal.Value.GetType(), lBox, bitMask, e.NewValue == CheckState.Checked);

			// update the new value - since a checkbox cannot have an indeterminate value
			// bits will never be added automatically unless they are in one of the bits of 
			// the values in the control.
			//
			e.NewValue = (bitMask & GetBitValue(lBox, true)) == bitMask ? CheckState.Checked : CheckState.Unchecked;

			// hook the event back up
			lBox.ItemCheck += new ItemCheckEventHandler(this.OnItemChecked);
		}

		/// <summary>
		/// Updates all of the check boxes in the listbox with the new value.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is called from the OnItemChecked method and handles updating the checked state of the 
		/// items in the list to accurately reflect the underlying enum value.</p>
		/// </remarks>
		protected virtual void UpdateCheckBoxes(Type enumType, CheckedListBox list, long bitsToCheck, bool add)
		{
			for (int i = 0; i < list.Items.Count ; i++)
			{
				EnumValue eVal = (EnumValue)list.Items[i];
				long bit = Convert.ToInt64(eVal.Value);

				// The zero member clears every other item and is itself checked only when being
				// added.
				if (bitsToCheck == 0)
					list.SetItemChecked(i, add && bit == 0);
				else if (!this.isFlaggedEnum)
					// update the checked state as equals
					list.SetItemChecked(i, bit == bitsToCheck);
				else if (bit != 0 && (bit & bitsToCheck) == bit)
					list.SetItemChecked(i, add);
				else if (add == false && (bit & bitsToCheck) != 0)
					list.SetItemChecked(i, false);
			
			}

			// when assigning the initial bitvalue we want all of the checked items
			//
			this.UpdateCheckItemState(list, GetBitValue(list, true));
		}

		/// <summary>
		/// Updates the check state of the items in the listbox to accurately reflect the specified bit mask.
		/// </summary>
		/// <param name="list">The listbox whose items are to be updated.</param>
		/// <param name="bitValue">The bit mask by which to judge the check state of the list items.</param>
		private void UpdateCheckItemState(CheckedListBox list, long bitValue)
		{
			for (int i = 0; i < list.Items.Count ; i++)
			{
				EnumValue eVal = (EnumValue)list.Items[i];
				long bit = Convert.ToInt64(eVal.Value);

				// The zero member is checked exactly when no bits are set.
				if (bit == 0)
					list.SetItemChecked(i, bitValue == 0);
				else if (!this.isFlaggedEnum)
					// update the checked state as equals
					list.SetItemChecked(i, bitValue == bit);
				else
					list.SetItemChecked(i, bitValue != 0 && (bit & bitValue) == bit);
			}
		}

		/// <summary>
		/// Returns the bit value of the listbox items.
		/// </summary>
		/// <param name="list">The list whose items' bitvalue is to be decoded</param>
		/// <param name="checkedOnly">flag indicating whether to only count the checked items</param>
		private static long GetBitValue(CheckedListBox list, bool checkedOnly)
		{
			long returnValue = 0;
			IList itemsToCheck;

			// Passing false ORs every member together, giving the mask of all defined bits.
			if (checkedOnly == false)
				itemsToCheck = list.Items;
			else
				itemsToCheck = list.CheckedItems;

			for (int i = 0; i < itemsToCheck.Count; i++)
			{
				EnumValue eVal = (EnumValue)itemsToCheck[i];
				returnValue |= Convert.ToInt64(eVal.Value);
			}

			return returnValue;
		}

		#region EnumValue private class

		// This is a value holder we stash in the list items that we populate to
		// the listbox. It overrides ToString so it only returns the text of the
		// enum (so it displays in the list box non-qualified).
		private class EnumValue
		{
			private object value;

			internal EnumValue(object value)
			{
				this.value = value;
			}

			public object Value { get { return value; } }

			public override string ToString()
			{
				return this.value.ToString();
			}
		}
		#endregion // EnumValue private class

		/// <summary>
		/// Set again for each list built, so editing a plain enum after a flags enum does not keep
		/// the old value.
		/// </summary>
		private bool isFlaggedEnum = true;
	
	}
}
