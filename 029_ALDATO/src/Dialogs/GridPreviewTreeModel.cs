/*
 * Tree model for a preview of editing the grid's selected cells. The constructor wraps each
 * selected cell in a GTN node and keeps the cell's current value as the old value; these nodes are
 * the root's only children, so the tree is a flat list. The dialog changes new values, checked
 * flags and selected flags by list index. Value and check changes raise node-change events.
 * Unchecking a node puts its old value back as the new value and renumbers the checked nodes.
 * ApplyValues writes the new values of checked nodes into their grid cells and commits each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Aga.Controls.Tree;
using DPTechnology.SecSystem;
using Infragistics.Win.UltraWinGrid;

namespace ALDATO.Dialogs
{
	// --------------------------------------------------------------------------
	internal class GridPreviewTreeModel: TreeModelBase, IPreviewValues
	{
		// --------------------------------------------------------------------------
		public class GTN
		{
			private IPreviewValues _iPreviewValues;	// Ref. Zu GridPreviewTreeModel
			private UltraGridCell _cell;
			/// <summary>
			/// One-based position among the checked nodes. It is null while the node is unchecked,
			/// and UpdateIndices recomputes it.
			/// </summary>
			private int? _index;
			private bool _isSelected;
			/// <summary>
			/// Nodes start checked, so a fresh model applies every cell unless the user unchecks
			/// some.
			/// </summary>
			private bool _isChecked = true;
			private object oldValue;
			private object newValue;
			/// <summary>
			/// Holds conversion error text recorded by MakeString. While it is set, NewValueString
			/// shows it instead of the value, and any assignment of a new value clears it.
			/// </summary>
			private string errorString;

			// --------------------------------------------------------------------------
			internal GTN(IPreviewValues iPreviewValues, UltraGridCell cell, int index)
			{
				_iPreviewValues = iPreviewValues;
				_cell = cell;
				_index = index;
				// Snapshot of the cell's value at construction. NewValue stays null until
				// something sets it.
				OldValue = _cell.Value;
			}

			// --------------------------------------------------------------------------
			public UltraGridCell Cell
			{
				get
				{
					return _cell;
				}
			}

			// --------------------------------------------------------------------------
			public int? Index
			{
				get { return _index; }
				set { _index = value; }
			}

			// --------------------------------------------------------------------------
			public bool IsChecked
			{
				get { return _isChecked; }
				set
				{
					// Das hier dient nur der Speicherung des Werts, die eigentliche Aktion
					// macht der IPreviewValues
					_isChecked = value;
				}
			}
	
			// --------------------------------------------------------------------------
			public bool IsSelected
			{
				get { return _isSelected; }
				set 
				{
					// Das hier dient nur der Speicherung des Werts, die eigentliche Aktion
					// macht der IPreviewValues
					_isSelected = value; 
				}
			}

			// --------------------------------------------------------------------------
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

			// --------------------------------------------------------------------------
			public object OldValueString
			{
				// Goes through MakeString, so a failed conversion here also records error text
				// that NewValueString then shows.
				get { return MakeString(oldValue); }
                internal set { oldValue = FromString(value); }
			}

			// --------------------------------------------------------------------------
			public object NewValue											// wird zusammengebaut aus dem OldValue
			{																// per Eingabe des Benutzers
				get
				{
					return newValue;
				}
                internal set
				{
					errorString = null;
					newValue = value;
				}
			}

			// --------------------------------------------------------------------------
			public object NewValueString
			{
				// The error text wins over the value. Calling MakeString here can itself record an
				// error, which later reads return.
				get { return errorString ?? MakeString(newValue); }
                internal set
				{
					errorString = null;
					newValue = FromString(value);
				}
			}

			// --------------------------------------------------------------------------
			private string MakeString(object value)
			{
				// Null becomes empty text. FromString turns empty text back into null, so the two
				// round-trip.
				if(value==null)
				{
					return "";
				}
				try
				{
					return Convert.ToString(value);
				}
				catch (Exception ex)
				{
					// Stores and returns the prefixed message, so the view shows the error instead
					// of throwing.
					return errorString=Properties.Resources.CONVERR + ex.Message;
				}
			}

			// --------------------------------------------------------------------------
			private object FromString(object value)
			{
				// Non-string values pass through unchanged, so typed values can also be set
				// through the string setter.
				if(!(value is string))
				{
					return value;
				}
				if(string.IsNullOrEmpty(value as string))
				{
					return null;
				}
				try
				{
					// Converts to the grid column's data type; for example, "12" becomes the int
					// 12 in an Int32 column.
					return Convert.ChangeType(value, _cell.Column.DataType);
				}
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    // After showing the message, keeps the raw string as the value.
                    return value;
                }
			}
		}

		/// <summary>
		/// Nodes in the order the grid lists its selected cells. Every index parameter below
		/// addresses this array, counting from zero.
		/// </summary>
		private GTN[] list;

		// --------------------------------------------------------------------------
		public GridPreviewTreeModel(SelectedCellsCollection selectedCells)
		{
			int index = 0;
			// The pre-increment numbers the nodes from 1. The lambda runs once per cell while
			// ToArray enumerates.
			list = selectedCells.OfType<UltraGridCell>().Select(cell => new GTN(this, cell, ++index)).ToArray();
		}

		// --------------------------------------------------------------------------
		public override System.Collections.IEnumerable GetChildren(TreePath treePath)
		{
			// The root path has no last node and gets the whole list. Nodes have no children,
			// which keeps the tree flat.
			if(treePath.LastNode==null)
			{
				return list;
			}
			else
			{
				return null;
			}
		}

		// --------------------------------------------------------------------------
		public override bool IsLeaf(TreePath treePath)
		{
			return treePath.LastNode is GTN;
		}

		// --------------------------------------------------------------------------
		public void SetNewValue(int index, object value)
		{
			list[index].NewValue = value;
			// Reports the one changed node under the root, so the view refreshes that row.
			OnNodesChanged(TreePath.Empty, new object[] {list[index]});
		}

		// --------------------------------------------------------------------------
		public object GetOldValue(int index)
		{
			return list[index].OldValue;
		}

		// --------------------------------------------------------------------------
		public object GetNewValue(int index)
		{
			return list[index].NewValue;
		}

		// --------------------------------------------------------------------------
		public void ApplyValues()
		{
			foreach(GTN gtn in list)
			{
				if(gtn.IsChecked)
				{
					// Skips nodes whose grid cell has been disposed since the model was built.
					if(!gtn.Cell.Disposed)
					{
						gtn.Cell.Value = gtn.NewValue;
						// Commits the row right after each cell change.
						gtn.Cell.Row.Update();
						// The applied value becomes the new baseline, so a later uncheck restores
						// this value, not the one first captured.
						gtn.OldValue = gtn.NewValue;
					}
				}
			}
		}

		// --------------------------------------------------------------------------
		public int Count
		{
			get { return list.Length; }
		}

		// --------------------------------------------------------------------------
		public bool IsChecked(int index)
		{
			return list[index].IsChecked;
		}

		// --------------------------------------------------------------------------
		public void SetChecked(int index, bool isChecked)
		{
			// If the clicked node is part of the selection, the new state goes to every selected
			// node; otherwise only the clicked node changes.
			if (IsSelected(index))
			{
				for (int i = 0; i < list.Length; ++i)
				{
					if (list[i].IsSelected)
					{
						_SetChecked(i, isChecked);
					}
				}
			}
			else
			{
				_SetChecked(index, isChecked);
			}
			UpdateIndices();
		}

		// --------------------------------------------------------------------------
		private void _SetChecked(int index, bool isChecked)
		{
			list[index].IsChecked = isChecked;
			if(!isChecked)
			{
				// Unchecking drops the pending edit; for example, old 5 and new 7 leaves new 5.
				list[index].NewValue = list[index].OldValue;
			}

			OnNodesChanged(TreePath.Empty, new object[] { list[index] });
		}

		// --------------------------------------------------------------------------
		public CheckState? AreAllChecked
		{
			get
			{
				// Null until the first node is seen, so an empty list yields null.
				CheckState? hasValue = null;
				foreach (GTN gtn in list)
				{
					if (gtn.IsChecked)
					{
						if (!hasValue.HasValue)
						{
							hasValue = CheckState.Checked;
						}
						else if (hasValue.Value == CheckState.Unchecked)
						{
							// A checked node after an unchecked one ends the scan early.
							return CheckState.Indeterminate;
						}
					}
					else
					{
						if (!hasValue.HasValue)
						{
							hasValue = CheckState.Unchecked;
						}
						else if (hasValue.Value == CheckState.Checked)
						{
							// An unchecked node after a checked one ends the scan early.
							return CheckState.Indeterminate;
						}
					}
				}
				return hasValue;
			}
		}

		// --------------------------------------------------------------------------
		public void CheckAll(bool checkAll)
		{
			// Unlike SetChecked, this ignores the selection and sets every node.
			for (int i = 0; i < list.Length; ++i)
			{
				_SetChecked(i, checkAll);
			}
			UpdateIndices();
		}

		// --------------------------------------------------------------------------
		public bool IsSelected(int index)
		{
			return list[index].IsSelected;
		}

		// --------------------------------------------------------------------------
		public void SetSelected(int index, bool isSelected)
		{
			// Only stores the flag and raises no event; selection matters only to SetChecked.
			list[index].IsSelected = isSelected;
		}

		// --------------------------------------------------------------------------
		private void UpdateIndices()
		{
			int index = 0;
			foreach(GTN gtn in list)
			{
				if(gtn.IsChecked)
				{
					// For example, checked, unchecked, checked gives 1, null, 2.
					gtn.Index = ++index;
				}
				else
				{
					gtn.Index = null;
				}
			}
		}
	}
}
