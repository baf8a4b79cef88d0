using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region BandReference Class

	/// <summary>
	/// The calc reference of a band: the parent of its rows' references in formulas.
	/// </summary>
	internal class BandReference : UltraGridRefBase
	{
		#region Member Variables

		private UltraGridBand band;

		// While above zero, the group-level summary formulas are not checked after each sort change.
		private int verifyGroupLevelSummaryFormulasSuspended;
		private bool verifyGroupLevelSummaryFormulasPending;

		#endregion // Member Variables

		#region Constructor

		internal BandReference( UltraGridBand band ) : base( band.Layout, band )
		{
			this.band = band;
		}

		#endregion // Constructor

		#region Properties

		internal UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// The band's key.
		/// </summary>
		public override string ElementName
		{
			get { return this.band.Key; }
		}

		/// <summary>
		/// The reference of the parent band, or null for band zero.
		/// </summary>
		public override RefBase BaseParent
		{
			get
			{
				UltraGridBand parentBand = this.band.ParentBand;
				return null != parentBand ? parentBand.CalcReference : null;
			}
		}

		/// <summary>
		/// The path of the band from the grid: the grid's name and the keys of the bands above.
		/// </summary>
		public override string AbsoluteName
		{
			get
			{
				if ( null != this.band.ParentBand )
					return base.AbsoluteName;

				UltraGridBase grid = this.Grid;
				return "//" + ( null != grid ? grid.Name : string.Empty ) + "/" + this.ElementName;
			}
		}

		/// <summary>
		/// True when the band is gone.
		/// </summary>
		public override bool IsDisposedReference
		{
			get { return this.band.Disposed; }
		}

		#endregion // Properties

		#region Find methods

		/// <summary>
		/// Returns the reference of the column of the band with the name, or null.
		/// </summary>
		public override IUltraCalcReference FindItem( string name )
		{
			return this.band.Columns.Exists( name ) ? this.band.Columns[name].CalcReference : null;
		}

		/// <summary>
		/// Returns the reference of the column of the band with the name, or null.
		/// </summary>
		public override IUltraCalcReference FindAll( string name )
		{
			return this.FindItem( name );
		}

		/// <summary>
		/// Returns the reference of the summary of the band with the name, or null.
		/// </summary>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return this.band.HasSummaries && this.band.Summaries.Exists( name ) ? this.band.Summaries[name].CalcReference : null;
		}

		/// <summary>
		/// Returns the reference of the column of the band with the name, or null.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			return this.FindItem( name );
		}

		/// <summary>
		/// Returns the reference of the column of the band with the name, or null.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			return this.FindItem( name );
		}

		#endregion // Find methods

		#region Summary references

		internal FormulaRefBase GetSummarySettingsReference( SummaryValue summaryValue )
		{
			return this.GetSummarySettingsReference( summaryValue.SummarySettings, null );
		}

		internal FormulaRefBase GetSummarySettingsReference( SummarySettings summary, UltraGridColumn groupByColumn )
		{
			return null != summary ? summary.CalcReference : null;
		}

		/// <summary>
		/// Stops checking the group-level summary formulas until the matching resume.
		/// </summary>
		internal void SuspendVerifyGroupLevelSummaryFormulas( )
		{
			this.verifyGroupLevelSummaryFormulasSuspended++;
		}

		/// <summary>
		/// Resumes checking the group-level summary formulas; the check runs now when one was asked for while suspended, or when verify is true.
		/// </summary>
		internal void ResumeVerifyGroupLevelSummaryFormulas( bool verify )
		{
			if ( this.verifyGroupLevelSummaryFormulasSuspended > 0 )
				this.verifyGroupLevelSummaryFormulasSuspended--;

			if ( 0 == this.verifyGroupLevelSummaryFormulasSuspended && ( verify || this.verifyGroupLevelSummaryFormulasPending ) )
				this.VerifyGroupLevelSummaryFormulas( );
		}

		/// <summary>
		/// Registers the summary formulas of the band again so they follow the band's group-by columns.
		/// </summary>
		internal void VerifyGroupLevelSummaryFormulas( )
		{
			if ( this.verifyGroupLevelSummaryFormulasSuspended > 0 )
			{
				this.verifyGroupLevelSummaryFormulasPending = true;
				return;
			}

			this.verifyGroupLevelSummaryFormulasPending = false;

			if ( null == this.CalcManager || !this.band.HasSummaries )
				return;

			foreach ( SummarySettings summary in this.band.Summaries )
			{
				if ( summary.HasFormulaHolder )
				{
					summary.FormulaHolder.RemoveReferenceFromCalcNetwork( );
					summary.FormulaHolder.AddReferenceToCalcNetwork( );
				}
			}
		}

		#endregion // Summary references
	}

	#endregion // BandReference Class
}
