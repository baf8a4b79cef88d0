using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The settings of the empty rows that fill the space below the last row of the grid: their
	/// style and their row, alternate row and cell appearances.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EmptyRowSettings : SubObjectBase
	{
		#region Private Members

		private UltraGridLayout layout;
		private EmptyRowStyle style = EmptyRowStyle.PrefixWithEmptyCell;
		private AppearanceHolder rowAppearanceHolder;
		private AppearanceHolder alternateRowAppearanceHolder;
		private AppearanceHolder cellAppearanceHolder;

		#endregion // Private Members

		#region Constructor

		internal EmptyRowSettings( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Where the cells of the empty rows start.
		/// </summary>
		public EmptyRowStyle Style
		{
			get { return this.style; }
			set
			{
				if ( this.style != value )
				{
					this.style = value;
					this.OnChanged( );
				}
			}
		}

		/// <summary>
		/// The appearance of the empty rows.
		/// </summary>
		public AppearanceBase RowAppearance
		{
			get { return this.GetHolder( ref this.rowAppearanceHolder ).Appearance; }
			set { this.GetHolder( ref this.rowAppearanceHolder ).Appearance = value; this.OnChanged( ); }
		}

		/// <summary>
		/// The appearance of every other empty row.
		/// </summary>
		public AppearanceBase AlternateRowAppearance
		{
			get { return this.GetHolder( ref this.alternateRowAppearanceHolder ).Appearance; }
			set { this.GetHolder( ref this.alternateRowAppearanceHolder ).Appearance = value; this.OnChanged( ); }
		}

		/// <summary>
		/// The appearance of the cells of the empty rows.
		/// </summary>
		public AppearanceBase CellAppearance
		{
			get { return this.GetHolder( ref this.cellAppearanceHolder ).Appearance; }
			set { this.GetHolder( ref this.cellAppearanceHolder ).Appearance = value; this.OnChanged( ); }
		}

		#endregion // Properties

		#region Methods

		private AppearanceHolder GetHolder( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder( );
				holder.Collection = this.layout.Appearances;
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return holder;
		}

		private static bool HasAppearance( AppearanceHolder holder )
		{
			return null != holder && holder.HasAppearance;
		}

		/// <summary>
		/// Merges the empty row appearance (the alternate one first for an alternate row) into
		/// what is still unresolved.
		/// </summary>
		internal void ResolveRowAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context, bool isAlternate )
		{
			if ( isAlternate && HasAppearance( this.alternateRowAppearanceHolder ) )
				this.alternateRowAppearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

			if ( HasAppearance( this.rowAppearanceHolder ) )
				this.rowAppearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
		}

		/// <summary>
		/// Merges the empty row cell appearance into what is still unresolved.
		/// </summary>
		internal void ResolveCellAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			if ( HasAppearance( this.cellAppearanceHolder ) )
				this.cellAppearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
		}

		private void OnChanged( )
		{
			if ( null != this.layout )
				this.layout.DirtyGridElement( true );

			this.NotifyPropChange( PropertyIds.Appearance );
		}

		/// <summary>
		/// Passes on the changes of the appearances.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.OnChanged( );
		}

		/// <summary>
		/// True when any setting differs from its default.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return EmptyRowStyle.PrefixWithEmptyCell != this.style
				|| HasAppearance( this.rowAppearanceHolder )
				|| HasAppearance( this.alternateRowAppearanceHolder )
				|| HasAppearance( this.cellAppearanceHolder );
		}

		/// <summary>
		/// Sets every setting back to its default.
		/// </summary>
		public void Reset( )
		{
			this.style = EmptyRowStyle.PrefixWithEmptyCell;

			if ( null != this.rowAppearanceHolder )
				this.rowAppearanceHolder.Reset( );

			if ( null != this.alternateRowAppearanceHolder )
				this.alternateRowAppearanceHolder.Reset( );

			if ( null != this.cellAppearanceHolder )
				this.cellAppearanceHolder.Reset( );

			this.OnChanged( );
		}

		/// <summary>
		/// Returns an empty string so the property grid shows no text for the object.
		/// </summary>
		public override string ToString( )
		{
			return string.Empty;
		}

		#endregion // Methods
	}
}
