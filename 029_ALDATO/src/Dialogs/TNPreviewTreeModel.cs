/*
 * Previews and applies one property across a list of nodes, with one TTN row per node. Each row
 * holds its node, the old value read from the chosen property and an editable new value. It also
 * holds check and selection flags, plus a 1-based index among the checked rows. Assigning SEPD
 * reloads the old values. The ITNPreviewValues members let a caller set new values by row index
 * and manage checking, and ApplyValues writes the new values back to the nodes. Conversion to and
 * from text goes through the property's TypeConverter using the current UI culture.
 */
using Aga.Controls.Tree;
using ALDATO.Design;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ALDATO.Dialogs
{
	class TNPreviewTreeModel : TreeModelBase, ITNPreviewValues
	{
		private TTN[] list;
		private _SEPD sepd;
		public TNPreviewTreeModel(IList<TreeNodes.TN> iList)
		{
			int index = 0;
			// The pre-increment makes indices start at 1, the same numbering UpdateIndices uses;
			// three nodes get 1, 2 and 3.
			list = iList.Select(tn => new TTN(this, tn, ++index)).ToArray();
		}

		public _SEPD SEPD
		{
			get { return sepd; }
			set
			{
				sepd = value;
				// Each row's old value is read again and the row is repainted; NewValue is not
				// touched here.
				foreach (TTN ttn in list)
				{
					ttn.OldValue = sepd.GetValue(ttn.Node);
					ttn.SEPD = sepd;
					OnNodesChanged(TreePath.Empty, ttn);
				}
			}
		}

		public class TTN
		{
			private string errorString;
			private TreeNodes.TN tn;
			private _SEPD sepd;
			private IPreviewValues iPreviewValues;
			private Image icon;
			private bool isSelected;
			private int? index;
			private object oldValue;
			private object newValue;
			private bool isChecked = true;
			/// <summary>
			/// Holds one 16x16 swatch per colour, so repeated painting reuses the same bitmap.
			/// </summary>
			private Dictionary<Color, Image> colorImages = new Dictionary<Color, Image>();

			internal TTN(IPreviewValues iPreviewValues, TreeNodes.TN tn, int index)
			{
				this.iPreviewValues = iPreviewValues;
				this.tn = tn;
				this.index = index;
				icon = TreeNodes.TN.GetImageForType(tn.GdmlNodeType, false, false, false);
			}

			public TreeNodes.TN Node
			{
				get { return tn; }
			}

			public _SEPD SEPD
			{
				get { return sepd; }
				set { sepd = value; }
			}

			public Image Icon
			{
				get { return icon; }
			}

			public bool IsChecked
			{
				get { return isChecked; }
				set { isChecked = value; }
			}

			public bool IsSelected
			{
				get { return isSelected; }
				set { isSelected = value; }
			}

			public int? Index
			{
				get { return index; }
				set { index = value; }
			}

			#region Old Values

			private Image ColorImage(Color color)
			{
				if (!colorImages.TryGetValue(color, out Image image))
				{
					image = new Bitmap(16, 16);
					using (Graphics graphics = Graphics.FromImage(image))
					using (Brush brush = new SolidBrush(color))
						graphics.FillRectangle(brush, 0, 0, 16, 16);
					colorImages[color] = image;
				}
				return image;
			}

			public object OldValue
			{
				get
				{
					return oldValue;
				}
				internal set
				{
					oldValue = value;
				}
			}

			/// <summary>
			/// The getter formats the value through the type converter; the setter parses strings
			/// with FromString and stores any other value unchanged.
			/// </summary>
			public object OldValueString
			{
				get
				{
					return MakeString(oldValue);
				}
				internal set
				{
					oldValue = FromString(value);
				}
			}

			public Image OldValueImg
			{
				get
				{
					// Only material values show a colour swatch; any other value shows no image.
					if (oldValue is gdml.Nodes.IMaterial)
						return ColorImage((oldValue as gdml.Nodes.IMaterial).Color);
					return null;
				}
			}

			#endregion

			#region New Values

			public object NewValue
			{
				get
				{
					return newValue;
				}
				internal set
				{
					// Clearing errorString removes any formatting error that NewValueString was
					// showing.
					errorString = null;
					newValue = value;
				}
			}

			public object NewValueString
			{
				get
				{
					// An error text stored by MakeString is shown in place of the value until the
					// new value is set again. A failure while formatting OldValue stores it as
					// well.
					return errorString ??  MakeString(newValue);
				}
				internal set
				{
					errorString = null;
					newValue = FromString(value);
				}
			}

			public Image NewValueImg
			{
				get
				{
					if (newValue is gdml.Nodes.IMaterial)
						return ColorImage((newValue as gdml.Nodes.IMaterial).Color);
					return null;
				}
			}

			#endregion

			/// <summary>
			/// Passed to the type converter, with the row's node as the instance and the property
			/// as the descriptor; it offers no container and no services.
			/// </summary>
			private class Context : ITypeDescriptorContext, IServiceProvider
			{
				private object instance;
				private _SEPD sepd;
				public Context(_SEPD sepd, object instance)
				{
					this.sepd = sepd;
					this.instance = instance;
				}

				public IContainer Container => null;

				public object Instance => instance;

				public void OnComponentChanged() { }

				public bool OnComponentChanging() => true;

				public PropertyDescriptor PropertyDescriptor => sepd;

				public object GetService(Type serviceType)
				{
					return null;
				}
			}

			private string MakeString(object value)
			{
				if (value == null)
					return "";
				try
				{
					var convertor = sepd.GetTypeConverter(Node);
					// Without a converter that can produce strings, plain ToString is used.
					if (convertor == null || !convertor.CanConvertTo(typeof(string)))
						return value.ToString();
					return convertor.ConvertTo(new Context(sepd, Node), CultureInfo.CurrentUICulture, value, typeof(string)) as string;
				}
				catch (Exception ex)
				{
					// The assignment both returns the message and keeps it, so NewValueString goes
					// on showing it.
					return errorString = "Error: " + ex.Message;
				}
			}
			private object FromString(object value)
			{
				if (!(value is string))
					return value;
				string stringValue = value as string;
				// Null or empty text becomes a null value.
				if (string.IsNullOrEmpty(stringValue))
					return null;
				var convertor = sepd.GetTypeConverter(Node);
				if (convertor == null || !convertor.CanConvertFrom(typeof(string)))
					return null;
				try
				{
					return convertor.ConvertFrom(new Context(sepd, Node), CultureInfo.CurrentUICulture, stringValue);
				}
				catch (Exception ex)
				{
					// After the error box is shown, the unparsed string itself is returned as the
					// value.
					DialogResult result = MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return value;
				}
			}
		}

		#region TreeModelBase

		public override IEnumerable GetChildren(TreePath treePath)
		{
			if (treePath.LastNode == null)
				return list;
			return null;
		}

		public override bool IsLeaf(TreePath treePath)
		{
			// Only rows are leaves; the root is not.
			return treePath.LastNode is TTN;
		}

		#endregion

		private void UpdateIndices()
		{
			// Checked rows are numbered from 1 in list order, and unchecked rows get null; for
			// example, checked, unchecked, checked gives 1, null, 2.
			int n = 0;
			foreach (TTN ttn in list)
				if (ttn.IsChecked)
					ttn.Index = ++n;
				else
					ttn.Index = null;
		}

		#region ITNPreviewValues

		public int Count
		{
			get
			{
				return list.Length;
			}
		}

		public void SetNewValue(int index, object value)
		{
			list[index].NewValue = value;
			OnNodesChanged(TreePath.Empty, list[index]);
		}

		public object GetOldValue(int index)
		{
			return list[index].OldValue;
		}

		public object GetNewValue(int index)
		{
			return list[index].NewValue;
		}

		public bool IsChecked(int index)
		{
			return list[index].IsChecked;
		}

		public void SetChecked(int index, bool isChecked)
		{
			// When the clicked row is part of the selection, the change applies to every selected
			// row; otherwise it applies only to that row.
			if (IsSelected(index))
			{
				for (int n = 0; n < list.Length; n++)
					if (list[n].IsSelected)
						_SetChecked(n, isChecked);
			}
			else
				_SetChecked(index, isChecked);
			UpdateIndices();
		}

		void _SetChecked(int index, bool isChecked)
		{
			list[index].IsChecked = isChecked;
			if (!isChecked)
				list[index].NewValue = list[index].OldValue;
			OnNodesChanged(TreePath.Empty, list[index]);
		}

		public CheckState? AreAllChecked
		{
			get
			{
				// Stays null until the first row is seen, so an empty list returns null. All
				// checked gives Checked, and a mix returns Indeterminate at the first row that
				// differs.
				CheckState? state = null;
				foreach (TTN ttn in list)
				{
					if (ttn.IsChecked)
					{
						if (!state.HasValue)
							state = CheckState.Checked;
						else if (state.Value == CheckState.Unchecked)
							return CheckState.Indeterminate;
					}
					else
					{
						if (!state.HasValue)
							state = CheckState.Unchecked;
						else if (state.Value == CheckState.Checked)
							return CheckState.Indeterminate;
					}
				}
				return state;
			}
		}

		public void CheckAll(bool checkAll)
		{
			for (int n = 0; n < list.Length; n++)
				_SetChecked(n, checkAll);
			UpdateIndices();
		}

		public bool IsSelected(int index)
		{
			return list[index].IsSelected;
		}

		public void SetSelected(int index, bool isSelected)
		{
			list[index].IsSelected = isSelected;
		}

		#endregion

		/// <summary>
		/// Writes every row, checked or not, through sepd, which must have been assigned first; the
		/// new value then becomes the old value.
		/// </summary>
		public void ApplyValues()
		{
			foreach (TTN ttn in list)
			{
				ttn.OldValue = ttn.NewValue;
				sepd.SetValue(ttn.Node, ttn.NewValue);
				OnNodesChanged(TreePath.Empty, ttn);
			}
		}
	}
}
