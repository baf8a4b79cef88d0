using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A strongly-typed collection of the checked <see cref="Infragistics.Win.UltraWinGrid.UltraGridRow"/> objects of the UltraCombo control.
	/// </summary>
	/// <remarks>
	/// <para class="body">This collection implements <see cref="System.Collections.Generic.IEnumerable&lt;UltraGridRow&gt;"/></para>
	/// </remarks>
	/// <see cref="UltraCombo"/>
	public partial class CheckedRowsCollection
		: SubObjectsCollectionBase, System.Collections.Generic.IEnumerable<UltraGridRow>
	{
		#region Constructor

		/// <summary>
		/// The collection starts dirty in both caches, so the first access through VerifyCollection
		/// rebuilds the rows from the combo; nothing is scanned at construction.
		/// </summary>
		internal CheckedRowsCollection(UltraCombo ultraCombo)
		{
			this.allDirty = this.checkedRowsDirty = true;

			// The version is given a value before the null check so the field is set even if
			// construction throws.
			this.rowFiltersVersion = int.MinValue;

			if (ultraCombo == null)
				throw new ArgumentNullException("ultraCombo");

			this.ultraCombo = ultraCombo;

			UltraGridBand bandZero = this.ultraCombo.DisplayLayout.BandZero;
			// Recording the current filter version here keeps the first VerifyCollection call from
			// reporting a filter change; with no band zero the sentinel stays, and
			// VerifyRowFiltersVersion then leaves it and returns false.
			this.rowFiltersVersion = bandZero != null ? bandZero.RowFiltersVersion : int.MinValue;
		}

		#endregion //Constructor

		#region Helpers

		private Dictionary<object, UltraGridRow> AllRows
		{
			get
			{
				this.VerifyCollection();
				return this.allRows;
			}
		}

		private Dictionary<object, UltraGridRow> CheckedRows
		{
			get
			{
				this.VerifyCollection();
				return this.checkedRows;
			}
		}

		/// <summary>
		/// Returns the UltraGridRow with checked value for the UltraCombo. [Read Only]
		/// </summary>
		/// <value>
		/// <para class="body">Returns the UltraGridRow with checked value for the UltraCombo.</para>
		/// <para class="nonbody">The UltraGridRow with checked value for the UltraCombo.</para>
		/// </value>
		public UltraGridRow this[int index]
		{
			get
			{
				this.VerifyCollection();
				return this.List[index] as UltraGridRow;
			}
		}

		/// <summary>
		/// Returns the UltraGridRow with specified value for the UltraCombo. [Read Only]
		/// </summary>
		/// <value>
		/// <para class="body">Returns the UltraGridRow with specified value for the UltraCombo.</para>
		/// <para class="nonbody">The UltraGridRow with specified value for the UltraCombo.</para>
		/// </value>
		public UltraGridRow this[object value]
		{
			get
			{
				this.VerifyCollection();

				UltraGridRow row = null;

				this.CheckedRows.TryGetValue(value, out row);

				return row;
			}
		}

		/// <summary>
		/// Returns number of rows with checked value for the UltraCombo.
		/// </summary>
		/// <value>
		/// <para class="body">Returns number of rows with checked value for the UltraCombo.</para>
		/// <para class="nonbody">Number of rows with checked value for the UltraCombo.</para>
		/// </value>
		public override int Count
		{
			get
			{
				this.VerifyCollection();
				return this.CheckedRows.Count;
			}
		}

		private void VerifyCollection()
		{
			// A change in band zero's row filter version forces a full rebuild, because the set of
			// rows the combo exposes may have changed.
			this.allDirty = this.allDirty || this.VerifyRowFiltersVersion();

			if (this.allDirty || this.checkedRowsDirty)
			{
				// Any rebuild drops the cached Values list so it is regenerated from the new
				// checked rows.
				this.values = null;

				bool all = this.allDirty;
				// Rebuilding all rows always rebuilds checked rows too; rebuilding only checked
				// rows leaves allRows as it is.
				bool checkedRows = all || this.checkedRowsDirty;

				// Optimize for speed...
				//
				if (this.allRows == null)
					this.allRows = new Dictionary<object, UltraGridRow>(this.ultraCombo.Rows.Count);
				
				if (this.checkedRows == null)
					this.checkedRows = new Dictionary<object, UltraGridRow>();

				if (all)
				{
					this.allRows.Clear();
					// Flags are cleared before the scan, so a rebuild that finds no value or
					// check-state column still counts as done until something dirties it again.
					this.allDirty = false;
				}

				if (checkedRows)
				{
					this.ClearCheckedRows();
					this.checkedRowsDirty = false;
				}

				UltraGridBand bandZero = this.ultraCombo.DisplayLayout.BandZero;

				if (bandZero != null)
				{
					string valueMember = this.ultraCombo.ValueMemberResolved;
					string stateMember = this.ultraCombo.CheckedListSettings.CheckStateMember;

					UltraGridColumn columnValue = bandZero != null && bandZero.Columns.Exists(valueMember)
						? bandZero.Columns[valueMember]
						: null;

					UltraGridColumn columnCheckState = bandZero != null && bandZero.Columns.Exists(stateMember)
						? bandZero.Columns[stateMember]
						: null;

					// Without both the value member column and the check-state column, both maps
					// stay empty and Count is zero.
					if (columnValue != null && columnCheckState != null)
					{
						RowsCollection rows = this.ultraCombo.Rows;

						foreach (UltraGridRow row in rows)
						{
							// Bound columns are read from the data source directly; unbound ones
							// go through the cell, which holds their only value.
							object checkStateData = columnCheckState.IsBound ? row.GetCellValue(columnCheckState) : row.Cells[columnCheckState].Value;
							object valueData = columnValue.IsBound ? row.GetCellValue(columnValue) : row.Cells[columnValue].Value;

							// Rows whose value is null or DBNull are never indexed and can never
							// be counted as checked.
							if (valueData != null && valueData != DBNull.Value)
							{
								// Duplicate values keep the first row found; later rows with the
								// same value are skipped in both maps.
								if (all && !this.allRows.ContainsKey(valueData))
									this.allRows.Add(valueData, row);

								if (checkedRows)
								{
									CheckState checkState = CheckedListSettings.ToCheckState(columnCheckState, checkStateData);
									// Only CheckState.Checked counts; Indeterminate and Unchecked
									// rows are left out.
									bool isChecked = checkState == CheckState.Checked;

									if (isChecked && !this.checkedRows.ContainsKey(valueData))
										this.AddCheckedRow(valueData, row);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the latest version as a side effect, so each filter change is reported as changed
		/// exactly once.
		/// </summary>
		private bool VerifyRowFiltersVersion()
		{
			UltraGridBand bandZero = this.ultraCombo.DisplayLayout.BandZero;

			if (bandZero == null)
				return false;

			int filtersVersion = bandZero.RowFiltersVersion;
			bool changed = filtersVersion != this.rowFiltersVersion;
			this.rowFiltersVersion = filtersVersion;

			return changed;
		}

		private void AddCheckedRow(object dataValue, UltraGridRow row)
		{
			// The base List and the checkedRows map must be added to together so that the index
			// and value indexers agree.
			this.List.Add(row);
			this.checkedRows.Add(dataValue, row);
		}

		private void ClearCheckedRows()
		{
			// Clears the base List as well as the map, keeping the two in step.
			this.List.Clear();

			if (this.checkedRows != null)
				this.checkedRows.Clear();
		}

		#endregion //Helpers

		#region Methods

		#region Internal Methods

		internal void DirtyAll()
		{
			this.allDirty = true;
			this.checkedRowsDirty = true;
		}

		internal void DirtyCheckedRows()
		{
			this.checkedRowsDirty = true;
		}

		internal List<object> Values
		{
			get
			{
				this.VerifyCollection();				

				if (this.values == null)
				{
					//cache List<object>
					Dictionary<object, UltraGridRow> checkedRows = this.CheckedRows;

					this.values = new List<object>(checkedRows.Count);

					foreach (KeyValuePair<object, UltraGridRow> kvp in checkedRows)
						this.values.Add(kvp.Key);
				}

				return this.values;
			}
		}

		/// <summary>
		/// A null or empty list equals the collection only when nothing is checked; order is
		/// ignored and each value must be a checked key.
		/// </summary>
		internal bool Equals(List<object> values)
		{
			this.VerifyCollection();

			bool valuesEmpty = values == null || values.Count == 0;

			if (valuesEmpty)
				return this.checkedRows.Count == 0;

			if (this.checkedRows.Count != values.Count)
				return false;

			foreach (object value in values)
			{
				if (this[value] == null)
					return false;
			}

			return true;
		}

		#endregion //Internal Methods

		#region Public Methods

		/// <summary>
		/// Returns string representation of the collection using the current ListSeparator value.
		/// </summary>		
		public override string ToString()
		{
			// The CheckedListSettings.ListSeparatorResolved returns the current culture's list separator
			// when property is not set
			//
			string listSeparator = this.ultraCombo.HasCheckedListSettings
				? this.ultraCombo.CheckedListSettings.ListSeparatorResolved
				: System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

			return this.ToString(listSeparator);
		}

		/// <summary>
		/// Returns a string that represents the CheckedRowsCollection.
		/// </summary>
		/// <param name="listSeparator">A string object that specifies the separator.</param>
		/// <returns>A string value that represents the CheckedRowsCollection.</returns>		
		public string ToString(string listSeparator)
		{
			this.VerifyCollection();

			Dictionary<object, UltraGridRow> checkedRows = this.CheckedRows;

			if (checkedRows.Count == 0)
				return string.Empty;
			
			List<object> values = new List<object>(checkedRows.Count);

			foreach (KeyValuePair<object, UltraGridRow> kvp in checkedRows)
				values.Add(kvp.Key);
			
			return this.ToString(values, listSeparator);
		}

		internal string ToString(IList values, string listSeparator)
		{
			if (values == null || values.Count == 0)
				return string.Empty;

			UltraGridBand bandZero = this.ultraCombo.DisplayLayout.BandZero;
			string displayMember = this.ultraCombo.DisplayMemberResolved;

			UltraGridColumn columnDisplay = bandZero != null && bandZero.Columns.Exists(displayMember)
				? bandZero.Columns[displayMember]
				: null;

			// With no display member column there is no text to show, so an empty string is
			// returned even when values are checked.
			if (columnDisplay == null)
				return string.Empty;
			
			this.VerifyCollection();

			Dictionary<object, UltraGridRow> allRows = this.AllRows;

			if (allRows.Count == 0)
				return string.Empty;			
			
			List<string> children = new List<string>(values.Count);

			for (int i = 0, count = values.Count; i < count; i++)
			{
				UltraGridRow row = null;
				object key = values[i];

				// Values with no matching row are skipped, and so are rows whose display text is
				// empty; the separator is placed only between texts that were kept.
				if (allRows.TryGetValue(key, out row))
				{
					// Use the display presentation associated with the display member column.
					string text = row.GetCellText(columnDisplay);

					if (string.IsNullOrEmpty(text) == false)
						children.Add(text);
				}
			}

			if (children.Count == 0)
				return string.Empty;

			// Write out the display texts of the rows
			//
			System.Text.StringBuilder childrenStringBuilder = new System.Text.StringBuilder();

			// Example: texts "A", "B", "C" with separator ";" give "A;B;C", with no trailing
			// separator.
			for (int i = 0, count = children.Count; i < count; i++)
			{
				childrenStringBuilder.Append((string)children[i]);

				if (i < count - 1)
					childrenStringBuilder.Append(listSeparator);
			}

			return childrenStringBuilder.ToString();
		}

		/// <summary>		
		/// Releases the cached rows and disposes the collection.		
		/// </summary>
		public override void Dispose()
		{
			if (this.allRows != null)
				this.allRows = null;

			if (this.checkedRows != null)
				this.checkedRows = null;

			base.Dispose();
		}

		#endregion //Public Methods

		#endregion //Methods

		#region Interface Implementations

		#region ISubObjectsCollection Members
		/// <summary>
		/// Returns read only array of all items.
		/// </summary>
		/// <value>
		/// <para class="body">Returns read only array of all items.</para>
		/// <para class="nonbody">An 'All' array, containing zero or more objects.</para>
		/// </value>
		public override object[] All
		{
			get
			{ 
				// Reading CheckedRows runs VerifyCollection, so the array matches the current
				// check state.
				Dictionary<object, UltraGridRow>.ValueCollection checkedRows =
					this.CheckedRows.Values;

				UltraGridRow[] all = new UltraGridRow[checkedRows.Count];

				checkedRows.CopyTo(all, 0);

				return all;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 5;
			}
		}

		/// <summary>
		/// Returns true if the collection is read-only. [Read Only]
		/// </summary>
		/// <value>
		/// <para class="body">Returns true if the collection is read-only.</para>
		/// <para class="body">This collection is always read-only.</para>
		/// </value>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		#endregion //ISubObjectsCollection

		#region IEnumerable<UltraGridRow> Members
		/// <summary>
		/// The enumerator is lazy: VerifyCollection runs on the first MoveNext, not when
		/// GetEnumerator is called.
		/// </summary>
		System.Collections.Generic.IEnumerator<UltraGridRow> System.Collections.Generic.IEnumerable<UltraGridRow>.GetEnumerator()
		{
			this.VerifyCollection();

			Dictionary<object, UltraGridRow>.ValueCollection checkedRows = this.CheckedRows.Values;

			foreach (UltraGridRow checkedRow in checkedRows)
				yield return checkedRow;
		}
		#endregion //IEnumerable<UltraGridRow>

		#endregion //Interface Implementations

		#region Variables

		private Dictionary<object, UltraGridRow> allRows;
		private Dictionary<object, UltraGridRow> checkedRows;
		private bool allDirty;
		private bool checkedRowsDirty;
		private UltraCombo ultraCombo;
		private List<object> values;

		private int rowFiltersVersion;

		#endregion //Variables
	}
}
