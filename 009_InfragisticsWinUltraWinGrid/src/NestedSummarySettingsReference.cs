using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region NestedSummarySettingsReference

	/// <summary>
	/// Reference to the value of a summary among the rows of one rows collection.
	/// </summary>
	internal class NestedSummarySettingsReference : UltraGridRefBase
	{
		private RowsCollection rows;
		private SummarySettings summary;

		internal NestedSummarySettingsReference( RowsCollection rows, SummarySettings summary ) : base( summary.Layout, summary )
		{
			this.rows = rows;
			this.summary = summary;
		}

		internal SummarySettings Summary
		{
			get { return this.summary; }
		}

		/// <summary>
		/// The reference of the summary's formula.
		/// </summary>
		internal SummarySettingsReference SummaryReference
		{
			get { return this.summary.CalcReference; }
		}

		/// <summary>
		/// The summary's key followed by "()".
		/// </summary>
		public override string ElementName
		{
			get { return this.summary.Key + "()"; }
		}

		/// <summary>
		/// The reference of the rows.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return this.rows.CalcReference; }
		}

		/// <summary>
		/// The rows' value of the summary.
		/// </summary>
		public override UltraCalcValue Value
		{
			get
			{
				SummaryValue summaryValue = this.rows.SummaryValues.GetSummaryValueFor( this.summary );
				return RefUtils.GetCalcValue( null != summaryValue ? summaryValue.Value : null, this );
			}
		}

		/// <summary>
		/// True when the rows or the summary are gone.
		/// </summary>
		public override bool IsDisposedReference
		{
			get { return this.rows.Disposed || this.summary.Disposed; }
		}
	}

	#endregion // NestedSummarySettingsReference
}
