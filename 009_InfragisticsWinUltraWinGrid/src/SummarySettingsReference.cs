using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference object for a SummarySettings object: the formula of a summary, which each
	/// SummaryValueReference of the summary's values is calculated by. Names are looked up
	/// through the band's reference, the summary's parent in the calc network.
	/// </summary>
	internal class SummarySettingsReference : FormulaRefBase
	{
		private SummarySettings summary;

		/// <summary>
		/// Internal constructor.  Should only be called by SummarySettings.
		/// </summary>
		/// <param name="summary">SummarySettings that this references</param>
		internal SummarySettingsReference( SummarySettings summary ) : base( summary.Layout, summary, summary.FormulaHolder )
		{
			this.summary = summary;
		}

		/// <summary>
		/// This reference's SummarySettings.
		/// </summary>
		internal SummarySettings Summary
		{
			get { return this.summary; }
		}

		#region Public Methods and Properties

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.ElementName"/> property: the summary's key
		/// followed by "()", the form a summary is named by in a formula.
		/// </summary>
		public override string ElementName
		{
			get { return this.summary.Key + "()"; }
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.BaseParent"/> property: the band's reference.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return this.summary.Band.CalcReference; }
		}

		/// <summary>
		/// Overridden <see cref="IUltraCalcReference.IsDisposedReference"/> property: true once
		/// the summary is disposed or no longer in its band's summaries.
		/// </summary>
		public override bool IsDisposedReference
		{
			get
			{
				return this.summary.Disposed
					|| !this.summary.ParentCollection.Contains( this.summary )
					|| null == this.summary.Band || this.summary.Band.Disposed;
			}
		}

		#endregion Public Methods and Properties

		public override int GetHashCode( )
		{
			return this.summary.GetHashCode( );
		}

		public override bool Equals( object obj )
		{
			if ( obj is RefUnAnchored )
				return obj.Equals( this );

			SummarySettingsReference settingsRef = obj as SummarySettingsReference;
			return null != settingsRef && this.summary == settingsRef.summary;
		}
	}
}
