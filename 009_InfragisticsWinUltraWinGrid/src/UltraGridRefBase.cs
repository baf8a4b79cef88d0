using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class of the grid's calc references (cells, summary values, columns, summaries). It ties a
	/// <see cref="RefBase"/> to the layout and the object the reference stands for.
	/// </summary>
	internal abstract class UltraGridRefBase : RefBase
	{
		#region Private/Internal Members

		private UltraGridLayout layout;
		private object context;

		// Version of ParserInstanceVersion under which the cached parsed reference was built.
		private int parsedReferenceVersion;

		/// <summary>
		/// While true the reference reports no deferred recalc, so a forced calculation runs through it.
		/// </summary>
		internal bool disableRecalcDeferredOverride;

		#endregion //Private/Internal Members

		#region Constructor

		internal UltraGridRefBase( UltraGridLayout layout, object context )
		{
			this.layout = layout;
			this.context = context;
		}

		#endregion //Constructor

		#region Internal Properties

		internal UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		internal UltraGridBase Grid
		{
			get { return null != this.layout ? this.layout.Grid : null; }
		}

		internal IUltraCalcManager CalcManager
		{
			get
			{
				UltraGridBase grid = this.Grid;
				return null != grid ? grid.CalcManager : null;
			}
		}

		/// <summary>
		/// The column this reference belongs to, or null.
		/// </summary>
		internal virtual UltraGridColumn ColumnContext
		{
			get { return null; }
		}

		/// <summary>
		/// Changes whenever the position this reference's absolute name is built from changes; the
		/// cached parsed reference is rebuilt when it differs.
		/// </summary>
		internal virtual int ParserInstanceVersion
		{
			get { return 0; }
		}

		/// <summary>
		/// The deferred recalc flag as set, ignoring <see cref="disableRecalcDeferredOverride"/>.
		/// </summary>
		internal bool RecalcDeferredBase
		{
			get { return base.RecalcDeferred; }
		}

		#endregion //Internal Properties

		#region Public Overrides

		/// <summary>
		/// The object this reference stands for.
		/// </summary>
		public override object Context
		{
			get { return this.context; }
		}

		/// <summary>
		/// Overridden <see cref="RefBase.ParsedReference"/>: rebuilt when <see cref="ParserInstanceVersion"/> changes.
		/// </summary>
		public override RefParser ParsedReference
		{
			get
			{
				int version = this.ParserInstanceVersion;
				if ( version != this.parsedReferenceVersion )
				{
					base.ParsedReference = null;
					this.parsedReferenceVersion = version;
				}

				return base.ParsedReference;
			}
			set
			{
				base.ParsedReference = value;
				this.parsedReferenceVersion = this.ParserInstanceVersion;
			}
		}

		/// <summary>
		/// Overridden <see cref="RefBase.RecalcDeferred"/>: false while <see cref="disableRecalcDeferredOverride"/> is set.
		/// </summary>
		public override bool RecalcDeferred
		{
			get { return !this.disableRecalcDeferredOverride && base.RecalcDeferred; }
			set { base.RecalcDeferred = value; }
		}

		#endregion //Public Overrides

		#region Internal Methods

		/// <summary>
		/// Repaints what shows this reference's value; the base repaints the whole grid.
		/// </summary>
		internal virtual void InvalidateUIElement()
		{
			UltraGridBase grid = this.Grid;
			if ( null != grid )
				grid.Invalidate();
		}

		#endregion //Internal Methods

		#region Lookups

		// A reference finds names relative to its base parent unless it overrides these.

		public override IUltraCalcReference FindItem( string name )
		{
			return this.BaseParent.FindItem( name );
		}

		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return this.BaseParent.FindSummaryItem( name );
		}

		public override IUltraCalcReference FindItem( string name, string index )
		{
			return this.BaseParent.FindItem( name, index );
		}

		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			return this.BaseParent.FindItem( name, index, isRelative );
		}

		public override IUltraCalcReference FindAll( string name )
		{
			return this.BaseParent.FindAll( name );
		}

		#endregion //Lookups
	}
}
