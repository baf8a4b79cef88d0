using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Drawing;
using System.Security.Permissions;
using System.Reflection;

using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Represents a column in a <see cref="UltraGridBand">band</see> in an UltraGrid.
    /// </summary>
    public partial class UltraGridColumn : KeyedSubObjectBase, 
							 ISerializable,
                             IValueListsCollectionProvider,
                             ILayoutChildItem, 
							 IEditType,
							 // NA8.1 - Excel Formula support
							 IFormulaProviderEx
							 	// NA8.1 Excel Formula Support
							 , IProvideRowLayoutColumnInfo
    {
		#region IProvideRowLayoutColumnInfo Members

		UltraGridBand IProvideRowLayoutColumnInfo.Band { get { return this.Band; } }

		Size IProvideRowLayoutColumnInfo.MinimumHeaderSize { get { return this.MinimumSize; } }

		Size IProvideRowLayoutColumnInfo.MinimumSize { get { return this.MinimumSize; } }
		Size IProvideRowLayoutColumnInfo.PreferredSize { get { return this.PreferredSize; } }

		IGridBagConstraint IProvideRowLayoutColumnInfo.HeaderConstraint { get { return this; } }

		ILayoutItem IProvideRowLayoutColumnInfo.ContentLayoutItem { get { return this; } }
		ILayoutItem IProvideRowLayoutColumnInfo.ResizeLayoutItem { get { return this; } }

		HeaderBase IProvideRowLayoutColumnInfo.Header { get { return this.Header; } }
		ILayoutItem IProvideRowLayoutColumnInfo.HeaderLayoutItem { get { return this.Header; } }

		Size IProvideRowLayoutColumnInfo.PreferredHeaderSize { get { return this.CardLabelSize; } }

		RowLayoutColumnInfo IProvideRowLayoutColumnInfo.RowLayoutColumnInfo { get { return this.RowLayoutColumnInfo; } }

		int IProvideRowLayoutColumnInfo.MinWidth { get { return this.MinWidth; } }
		#endregion IProvideRowLayoutColumnInfo Members

		#region RowLayoutColumnInfo

		private RowLayoutColumnInfo rowLayoutColumnInfo;

		/// <summary>
		/// Returns the settings that place the column in its band's row layout.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get
			{
				if ( null == this.rowLayoutColumnInfo )
				{
					this.rowLayoutColumnInfo = new RowLayoutColumnInfo( this );
					this.rowLayoutColumnInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rowLayoutColumnInfo;
			}
		}

		internal bool HasRowLayoutColumnInfo
		{
			get { return null != this.rowLayoutColumnInfo; }
		}

		/// <summary>
		/// Returns true when the row layout settings differ from their defaults.
		/// </summary>
		protected bool ShouldSerializeRowLayoutColumnInfo( )
		{
			return null != this.rowLayoutColumnInfo && this.rowLayoutColumnInfo.ShouldSerialize( );
		}

		/// <summary>
		/// Puts the row layout settings back to their defaults.
		/// </summary>
		public void ResetRowLayoutColumnInfo( )
		{
			if ( null != this.rowLayoutColumnInfo )
				this.rowLayoutColumnInfo.Reset( );
		}

		/// <summary>
		/// Returns true when the column takes part in the row layout (it is not hidden).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsVisibleInLayout
		{
			get { return ! this.HiddenResolved; }
		}

		// The cell's least and preferred sizes in the row layout: the row layout settings, else
		// the column's width and the band's row height.
		internal Size MinimumSize
		{
			get
			{
				Size size = this.RowLayoutColumnInfo.MinimumCellSize;

				if ( size.Width <= 0 )
					size.Width = this.MinWidth;

				if ( size.Height <= 0 )
					size.Height = null != this.Band ? this.Band.GetMinRowHeight( ) : 0;

				return size;
			}
		}

		internal Size PreferredSize
		{
			get
			{
				Size size = this.RowLayoutColumnInfo.PreferredCellSize;

				if ( size.Width <= 0 )
					size.Width = this.Width;

				if ( size.Height <= 0 )
					size.Height = null != this.Band ? this.Band.GetMinRowHeight( ) : 0;

				Size minimumSize = this.MinimumSize;
				size.Width = Math.Max( size.Width, minimumSize.Width );
				size.Height = Math.Max( size.Height, minimumSize.Height );

				return size;
			}
		}

		#endregion // RowLayoutColumnInfo

		#region ILayoutItem, IGridBagConstraint

		// As a layout item the column stands for its cell: the label's cells are taken off the
		// column's span when labels share the row layout with the cells.

		bool ILayoutItem.IsVisible
		{
			get { return this.IsVisibleInLayout && LabelPosition.LabelOnly != this.RowLayoutColumnInfo.LabelPositionResolved; }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return this.MinimumSize; }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return this.PreferredSize; }
		}

		private bool AreLabelsWithCells
		{
			get { return null != this.Band && ! this.Band.AreColumnHeadersInSeparateLayoutArea; }
		}

		AnchorType IGridBagConstraint.Anchor
		{
			get { return AnchorType.Center; }
		}

		FillType IGridBagConstraint.Fill
		{
			get { return FillType.Both; }
		}

		Insets IGridBagConstraint.Insets
		{
			get { return this.RowLayoutColumnInfo.CellInsets; }
		}

		int IGridBagConstraint.OriginX
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;

				// A label on the left takes the first cells, so the cell starts after them.
				if ( this.AreLabelsWithCells && LabelPosition.Left == info.LabelPositionResolved )
					return info.OriginXResolved + info.LabelSpanResolved;

				return info.OriginXResolved;
			}
		}

		int IGridBagConstraint.OriginY
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;

				if ( this.AreLabelsWithCells && LabelPosition.Top == info.LabelPositionResolved )
					return info.OriginYResolved + info.LabelSpanResolved;

				return info.OriginYResolved;
			}
		}

		int IGridBagConstraint.SpanX
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;
				LabelPosition position = info.LabelPositionResolved;

				if ( this.AreLabelsWithCells && ( LabelPosition.Left == position || LabelPosition.Right == position ) )
					return Math.Max( 1, info.SpanXResolved - info.LabelSpanResolved );

				return info.SpanXResolved;
			}
		}

		int IGridBagConstraint.SpanY
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutColumnInfo;
				LabelPosition position = info.LabelPositionResolved;

				if ( this.AreLabelsWithCells && ( LabelPosition.Top == position || LabelPosition.Bottom == position ) )
					return Math.Max( 1, info.SpanYResolved - info.LabelSpanResolved );

				return info.SpanYResolved;
			}
		}

		float IGridBagConstraint.WeightX
		{
			get { return this.RowLayoutColumnInfo.WeightX; }
		}

		float IGridBagConstraint.WeightY
		{
			get { return this.RowLayoutColumnInfo.WeightY; }
		}

		#endregion // ILayoutItem, IGridBagConstraint

		/// <summary>
		/// Resolved value of the ReserveSortIndicatorSpaceWhenAutoSizing property
		/// </summary>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ReserveSortIndicatorSpaceWhenAutoSizing ReserveSortIndicatorSpaceWhenAutoSizingResolved
		{
			// Resolution order is the column's own value, then the band override, then the layout
			// override; the grid default is WhenVisible.
			get
			{
				if ( ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ) )
					return this.ReserveSortIndicatorSpaceWhenAutoSizing;

				// Band Override
				UltraGridBand band = this.Band;
				if ( null != band && band.HasOverride && band.Override.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ) )
					return band.Override.ReserveSortIndicatorSpaceWhenAutoSizing;

				// Layout Override
				if ( null != band && null != band.Layout && band.Layout.HasOverride && band.Layout.Override.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ) )
					return band.Layout.Override.ReserveSortIndicatorSpaceWhenAutoSizing;

				// Grid
				return ReserveSortIndicatorSpaceWhenAutoSizing.WhenVisible;
			}
		}

		internal HeaderCheckBoxVisibility HeaderCheckBoxVisibilityResolved { get { return this.Header.CheckBoxVisibilityResolved; } }

		internal HeaderCheckBoxAlignment HeaderCheckBoxAlignmentResolved { get { return this.Header.CheckBoxAlignmentResolved; } }

		internal HeaderCheckBoxSynchronization HeaderCheckBoxSynchronizationResolved { get { return this.Header.CheckBoxSynchronizationResolved; } }

		/// <summary>
		/// Determines, based on the settings of the HeaderCheckBoxSynchronization, what the check-state of the HeaderCheckBox for the column.
		/// </summary>
		public CheckState GetHeaderCheckedState( RowsCollection rows )
		{
			// Band synchronization reads a band-wide cache and needs no rows; if there is no band
			// it reports Unchecked. Every other mode needs a rows collection and throws when rows
			// is null.
			switch ( this.HeaderCheckBoxSynchronizationResolved )
			{
				case HeaderCheckBoxSynchronization.Band:
					return this.Band == null ? CheckState.Unchecked : this.Band.GetHeaderCheckState( this );

				case HeaderCheckBoxSynchronization.None:
				case HeaderCheckBoxSynchronization.RowsCollection:
				default:
					if ( rows == null )
						throw new NotSupportedException( SR.GetString("LE_UltraGridColumn_GetHeaderCheckStateWithNullParameter" ) );
					return rows.GetHeaderCheckState( this );
			}
		}

		/// <summary>
		/// Sets the check-state of the rows for this column.
		/// </summary>
		public void SetHeaderCheckedState( RowsCollection rows, bool check )
		{
			this.SetHeaderCheckedState( rows, check ? CheckState.Checked : CheckState.Unchecked );
		}

		/// <summary>
		/// Sets the check-state of the rows for this column.
		/// </summary>
		public void SetHeaderCheckedState( RowsCollection rows, CheckState state )
		{
			this.SetHeaderCheckedStateInternal( rows, state, true );
		}

		/// <summary>
		/// Indeterminate can be set only when synchronization resolves to None. Under Band or
		/// RowsCollection the state is kept as a two-valued cache, so any other case throws. Under
		/// None or the default branch, a null rows argument makes this do nothing.
		/// </summary>
		internal void SetHeaderCheckedStateInternal( RowsCollection rows, CheckState state, bool isCancelable )
		{
			if ( state == CheckState.Indeterminate && this.HeaderCheckBoxSynchronizationResolved != HeaderCheckBoxSynchronization.None )
				throw new NotSupportedException( "CheckState.Indeterminate is not supported for the SetHeaderCheckedState() method." ); 

			switch ( this.HeaderCheckBoxSynchronizationResolved )
			{
				case HeaderCheckBoxSynchronization.Band:
					if ( this.Band != null )
					{
						// Band synchronization stores one state for the whole band, so every
						// header's UI elements are dirtied by passing null instead of a rows
						// collection.
						this.Band.SetCheckStateCache( this, state, isCancelable, true );
						this.DirtyHeaderUIElements( null );
					}
					break;

				case HeaderCheckBoxSynchronization.None:
				case HeaderCheckBoxSynchronization.RowsCollection:
				default:
					if ( rows != null )
					{
						rows.SetCheckStateCache( this, state, isCancelable, true );
						this.DirtyHeaderUIElements( rows );
					}
					break;
			}
		}

		internal bool IsProcessingHeaderCheckStateChange { get { return this.isProcessingHeaderCheckStateChange; } }

		/// <summary>
		/// Writes the header check state into every data row's cell for this column. A null rows
		/// argument means all data rows of the band. The value goes through the cell's editor when
		/// one exists, and is written only if that conversion reports success.
		/// </summary>
		internal void SetCellValuesBasedOnCheckState( RowsCollection rows, CheckState state )
		{
			object objValue = state;
			IEnumerator en = null;
			if ( rows == null )
				en = this.Band.GetRowEnumerator( GridRowType.DataRow ).GetEnumerator( );
			else
				en = rows.GetEnumerator( );

			try
			{
				// Raised for the whole loop so that code reacting to each cell change can tell it
				// comes from a header toggle and not from a user edit.
				this.isProcessingHeaderCheckStateChange = true;
				while ( en.MoveNext( ) )
				{
					UltraGridRow row = (UltraGridRow)en.Current;
					if ( row.IsDataRow )
					{
						EmbeddableEditorBase editor = row.GetEditorResolved( this );
						if ( editor != null )
						{
							GridEmbeddableEditorOwnerInfoBase editorOwnerInfo = row.GetEditorOwnerInfo( this );
							bool condition = false;
							// The editor converts the CheckState into the column's own data type.
							// When the conversion fails, the cell is left unchanged rather than
							// written with an unconverted value.
							object value = editor.GetDataFilteredDestinationValue(objValue, ConversionDirection.EditorToOwner, out condition, editorOwnerInfo, this);
							if ( condition )
								row.SetCellValueConditionally( this, value );
						}
						else
						{
							// With no editor there is nothing to convert through, so the
							// CheckState value is written as it is.
							row.SetCellValueConditionally( this, objValue );
						}
					}
				}
			}
			finally
			{
				// Cleared in the finally block so that an exception thrown by one row cannot leave
				// the flag stuck on. The grid is told the change is complete even if the loop
				// failed partway through.
				this.isProcessingHeaderCheckStateChange = false;

				UltraGridBase grid = this.GetGrid();
				if ( grid != null )
					grid.OnHeaderCheckStateChangeComplete( state );
			}
		}

		/// <summary>
		/// Derives the header check state from cell values: Checked only if every data row is true,
		/// Unchecked only if every data row is false. Any null or unconvertible value, or a mix of
		/// true and false, gives Indeterminate. A hidden header check box always reports
		/// Indeterminate.
		/// </summary>
		internal CheckState GetHeaderCheckedStateBasedOnCellValues( RowsCollection rows )
		{
			if ( !this.IsHeaderCheckBoxVisible )
				return CheckState.Indeterminate;

			bool allRowsAreUcheked = true;
			bool allRowsAreChecked = true;

			IEnumerator en = null;
			if ( rows == null )
			{
				en = this.Band.GetRowEnumerator( GridRowType.DataRow ).GetEnumerator( );
			}
			else
			{
				en = rows.GetEnumerator( );
			}

			while ( en.MoveNext( ) )
			{
				UltraGridRow row = (UltraGridRow)en.Current;
				if ( row.IsDataRow )
				{
					bool? bValue = this.ConvertObjectToBoolean( row.GetCurrentDataFilteredCellValue( this ) );

					// A null from ConvertObjectToBoolean covers DBNull, null,
					// CheckState.Indeterminate, DefaultableBoolean.Default and any other type, and
					// each of these makes the header Indeterminate.
					if ( !bValue.HasValue || Convert.IsDBNull( bValue.Value ) )
						return CheckState.Indeterminate;

					if ( (bool)bValue )
						allRowsAreUcheked = false;
					else
						allRowsAreChecked = false;

					// Stops scanning as soon as both a true and a false value have been seen,
					// since the answer can no longer change.
					if ( !allRowsAreChecked && !allRowsAreUcheked )
						return CheckState.Indeterminate;
				}
			}

			// With no data rows both flags stay true, so an empty collection falls through to
			// Indeterminate rather than Checked or Unchecked.
			if ( allRowsAreChecked && !allRowsAreUcheked )
				return CheckState.Checked;
			else if ( allRowsAreUcheked && !allRowsAreChecked )
				return CheckState.Unchecked;
			else
				return CheckState.Indeterminate;
		}

		internal bool ContainsVisibleHeaderCheckBoxOnLeftOrRight
		{
			get
			{
				return this.Header.ContainsVisibleHeaderCheckBoxOnLeftOrRight;
			}
		}

		internal bool IsHeaderCheckBoxVisible
		{
			get
			{
				return this.Header.IsHeaderCheckBoxVisible;
			}
		}

		internal void DirtyHeaderUIElements( RowsCollection rows )
		{
			// Moved all of this code to this method so it could be used by multiple callers.
			this.Header.DirtyHeaderUIElements( rows );
		}

		/// <summary>
		/// Maps a cell value to true, false or null. Only bool, CheckState and DefaultableBoolean
		/// are recognised; any other type gives null.
		/// </summary>
		private bool? ConvertObjectToBoolean( object objValue )
		{
			if ( objValue == null || Convert.IsDBNull( objValue ) )
				return null;

			if ( objValue is bool || objValue is bool? )
				return (bool?)objValue;

			if ( objValue is CheckState )
			{
				switch ( (CheckState)objValue )
				{
					case CheckState.Checked:
						return true;
					case CheckState.Unchecked:
						return false;
					case CheckState.Indeterminate:
						return null;
				}
			}

			if ( objValue is DefaultableBoolean )
			{
				DefaultableBoolean boolVal = (DefaultableBoolean)objValue;
				if ( boolVal == DefaultableBoolean.True )
					return true;
				else if ( boolVal == DefaultableBoolean.False )
					return false;
			}

			return null;
		}

		/// <summary>
		/// Invalidates the cached header state after cell values change, so it is worked out again
		/// on the next paint. Nothing happens when the check box is hidden or when synchronization
		/// is None.
		/// </summary>
		internal void UpdateHeaderCheckBox( RowsCollection rows )
		{
			if ( this.IsHeaderCheckBoxVisible )
			{
				switch ( this.HeaderCheckBoxSynchronizationResolved )
				{
					case HeaderCheckBoxSynchronization.Band:
						this.Band.DirtyCheckStateCacheValidEntry( this );
						this.DirtyHeaderUIElements( null );
						break;

					// Handle synchronization at the RowsCollection level
					case HeaderCheckBoxSynchronization.RowsCollection:
						// rows is dereferenced without a null check, so callers using
						// RowsCollection synchronization must pass a collection.
						rows.DirtyCheckStateCacheValidEntry( this );
						this.DirtyHeaderUIElements( rows );
						break;

					default:
							return;
				}
			}
		}

		internal int LevelResolved
		{
			get
			{
				// GroupLayout places columns within groups, so the column level is treated as 0
				// there.
				if (this.Band != null && this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout)
					return 0;

				return this.Level;
			}
		}

		internal bool IsSelectable
		{
			get
			{
				// Hidden or disabled-header columns cannot be selected.
				return !this.HiddenResolved && this.Header.Enabled;
			}
		}

		Layout.ILayoutGroup ILayoutChildItem.AssociatedGroup { get { return null; } }

		Layout.ILayoutGroup ILayoutChildItem.ParentGroup { get { return UltraGridGroup.GetLayoutGroup( this.Band, this ); } }

		Layout.ILayoutGroup ILayoutChildItem.GetDropGroup( GridBagLayoutDragStrategy.DropLocation dropLocation )
		{
			return ((ILayoutChildItem)(this)).ParentGroup;
		}

		/// <summary>
		/// Chooses the value stored when a cell is emptied on edit, and sets canAcceptNull. The
		/// message is filled only for Disallow. Automatic takes its answer from the bound column
		/// when there is one, and otherwise from the data type.
		/// </summary>
		internal object GetNullValue( out string message, ref bool canAcceptNull, Nullable nullable )
		{
			message = string.Empty;
			switch ( nullable )
			{
				case Nullable.Disallow:
					message = SR.GetString( "DataErrorCellUpdateEmptyValueNotAllowed", this.Header.Caption );
					canAcceptNull = false;
					return null;

				case Nullable.EmptyString:
					canAcceptNull = true;
					return string.Empty;

				case Nullable.Nothing:
					canAcceptNull = true;
					return null;

				case Nullable.Null:
					canAcceptNull = true;
					return DBNull.Value;

				default:
				case Nullable.Automatic:

					if ( this.PropertyDescriptor is IUltraDataColumn )
					{
						canAcceptNull = ( (IUltraDataColumn)this.PropertyDescriptor ).AllowDBNull;
						return DBNull.Value;
					}

					DataColumn column = this.GetDataColumn( );

					if ( column != null )
					{
						canAcceptNull = column.AllowDBNull;
						// A DataColumn that disallows DBNull still accepts an empty string for
						// string columns. Example: a required string column stores "" rather than
						// rejecting the edit.
						if ( !canAcceptNull && this.DataType == typeof( string ) )
						{
							canAcceptNull = true;
							return string.Empty;
						}

						return DBNull.Value;
					}

					// This test reads the field and not the PropertyDescriptor property checked
					// above, so string columns without a descriptor fall through to the nullable
					// check.
					if ( this.propertyDescriptor != null && this.DataType == typeof( string ) )
					{
						canAcceptNull = true;
						return string.Empty;
					}
					else if ( Utilities.IsNullableType( this.DataType ) )
					{
						canAcceptNull = true;
						return null;
					}
					else
					{
						canAcceptNull = true;
						return DBNull.Value;
					}
			}
		}

		/// <summary>
		/// Specifies a component which offers an embeddable editor for the column. The component's Editor property is used for editing the cells in the column.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumnTypeConverter_P_EditorComponent")]
		[TypeConverter( typeof( Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorComponentConverter ) )]
		public System.ComponentModel.Component EditorComponent
		{
			// The component can be named at design time before it exists. On first read outside
			// the designer it is looked up by name once. The name is cleared even when no fitting
			// component is found, so the lookup never repeats.
			get
			{
				if ( null == this.editorComponent && null != this.editorComponentName &&
					editorComponentName.Length > 0 )
				{
					if ( this.IsInDesigner )
						return null;

					System.ComponentModel.Component component = Utilities.FindContainedComponentByName( GridUtils.GetRootControlForSearching( this.Layout != null ? this.Layout.Grid : null ), this.editorComponentName );
					if ( component is IProvidesEmbeddableEditor && IsEditorAppropriate( ((IProvidesEmbeddableEditor)component).Editor ) )
						this.InternalSetEditorComponent( component );

					this.editorComponentName = null;
				}

				return this.editorComponent;
			}
			set
			{
				if ( this.editorComponent != value )
				{
					if ( value != null && !( value is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_316"), Shared.SR.GetString("LE_ArgumentException_317") );

					// Editor suitability is checked only once the grid has finished initializing.
					// During initialization other settings the check depends on may not be in
					// place yet.
					if ( this.Layout != null && this.Layout.Grid != null && !this.Layout.Grid.Initializing)
					{
						IProvidesEmbeddableEditor provider = value as IProvidesEmbeddableEditor;
						if (provider != null)
						{
							EmbeddableEditorBase editor = provider.Editor;
							if (!this.IsEditorAppropriate(editor))
								throw new ArgumentException(SR.GetString("LER_Exception_338", provider.GetType().Name), SR.GetString("LER_ArguementException_317"));
						}
						
					}
					
					this.InternalSetEditorComponent( value );
				}
			}
		}

		/// <summary>
		/// Indicates whether the EditorComponent property should be persisted. Used by the designer for serialization purposes.
		/// </summary>
		/// <returns>Returns whether the EditorComponent property should be persisted</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeEditorComponent( )
		{
			return this.editorComponent != null || ( this.editorComponentName != null &&
				this.editorComponentName.Length > 0 );
		}

		/// <summary>
		/// Resets the EditorComponent property to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected void ResetEditorComponent( )
		{
			this.InternalSetEditorComponent( null );
		}

		internal System.ComponentModel.Component EditorComponentResolved
		{
			get 
			{
				if (null != this.EditorComponent)
					return this.EditorComponent;

				return this.EditorControl;
			}	
		}	

        /// <summary>
        /// Moves the Disposed subscription from the old component to the new one, so disposing a
        /// component that is no longer assigned cannot reset this column.
        /// </summary>
        private void InternalSetEditorComponent(System.ComponentModel.Component component)
        {
            if (null != this.editorComponent)
                this.editorComponent.Disposed -= new EventHandler(OnEditorComponentDisposed);

            this.editorComponent = component;

            if (null != this.editorComponent)
                this.editorComponent.Disposed += new EventHandler(OnEditorComponentDisposed);

            this.DirtyDefaultEditor();
        }

        /// <summary>
        /// When the assigned component is disposed, the column drops it and rebuilds its default
        /// editor rather than keep a reference to a disposed object.
        /// </summary>
        private void OnEditorComponentDisposed(object sender, System.EventArgs e)
        {
            this.ResetEditorComponent();
        }

		// Put back the styles for the row connector lines in group by rows.
		//
		/// <summary>
		/// Determines the appearance of the connector lines that connectd the color element of the corresponding group-by column and the color element of the descendant group-by rows.
		/// </summary>
		/// <remarks>
		/// <p class="body">For information on what is a color element refer to the <see cref="RowConnectorStyle"/> enum.</p>
		/// <seealso cref="UltraGridOverride.GroupByRowConnectorAppearance"/>
		/// <seealso cref="UltraGridColumn.GroupByRowAppearance"/>
		/// <seealso cref="RowConnectorStyle"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridOverride_P_GroupByRowConnectorAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public Infragistics.Win.AppearanceBase GroupByRowConnectorAppearance
		{
			get
			{
				if ( null == this.groupByRowConnectorAppearanceHolder )
				{
					this.groupByRowConnectorAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.groupByRowConnectorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder's collection is refreshed on every access because the column may be
				// attached to a layout only after the holder was created.
				if ( null != this.Layout )
					this.groupByRowConnectorAppearanceHolder.Collection = this.Layout.Appearances;

				return this.groupByRowConnectorAppearanceHolder.Appearance;
			}
			set
			{
				// Setting the appearance already held does nothing, and raises no change
				// notification.
				if ( null != this.groupByRowConnectorAppearanceHolder &&
					this.groupByRowConnectorAppearanceHolder.HasAppearance &&
					value == this.groupByRowConnectorAppearanceHolder.Appearance )
					return;

				if ( null == this.groupByRowConnectorAppearanceHolder )
				{
					this.groupByRowConnectorAppearanceHolder = new Infragistics.Win.AppearanceHolder();
					this.groupByRowConnectorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.groupByRowConnectorAppearanceHolder.Collection = this.Layout.Appearances;

				this.groupByRowConnectorAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.GroupByRowConnectorAppearance );
			}
		}

		// Put back the styles for the row connector lines in group by rows.
		//
		/// <summary>
		/// Indicates whether <see cref="GroupByRowConnectorAppearance"/> has been set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal bool HasGroupByRowConnectorAppearance
		{
			get
			{
				return ( null != this.groupByRowConnectorAppearanceHolder &&
					this.groupByRowConnectorAppearanceHolder.HasAppearance );
			}
		}

		// Put back the styles for the row connector lines in group by rows.
		//
		/// <summary>
		/// Invoked by codeDom serializer to determine if <see cref="GroupByRowConnectorAppearance"/> is modified.
		/// </summary>
		/// <returns>True if <see cref="GroupByRowConnectorAppearance"/> is modified.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroupByRowConnectorAppearance( )
		{
			return this.HasGroupByRowConnectorAppearance && this.groupByRowConnectorAppearanceHolder.ShouldSerialize( );
		}

		// Put back the styles for the row connector lines in group by rows.
		//
		/// <summary>
		/// Resets <see cref="GroupByRowConnectorAppearance"/> to default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetGroupByRowConnectorAppearance()
		{
			if ( this.HasGroupByRowConnectorAppearance )
			{
				this.groupByRowConnectorAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.GroupByRowConnectorAppearance );
			}
		}

		// Added the following back. Since it was removed from the object model in previous release, 
		// we should put this back in a non-obsolete form and since we've already been using this in 
		// service pack releases, we can't change signature of this method or the resolution rules.
		// 
		#region GroupByRowAppearance
		
		/// <summary>
		/// The appearance to use for group-by rows of the column. This determines appearance of the row that's used
		/// for grouping rows on column values.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_GroupByRowAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public Infragistics.Win.AppearanceBase GroupByRowAppearance
		{
			get
			{
				if ( null == this.groupByRowAppearanceHolder )
				{
					this.groupByRowAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.groupByRowAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.groupByRowAppearanceHolder.Collection = this.Layout.Appearances;

				return this.groupByRowAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.groupByRowAppearanceHolder &&
					this.groupByRowAppearanceHolder.HasAppearance &&
					value == this.groupByRowAppearanceHolder.Appearance )
					return;

				if ( null == this.groupByRowAppearanceHolder )
				{
					this.groupByRowAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.groupByRowAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.groupByRowAppearanceHolder.Collection = this.Layout.Appearances;

				this.groupByRowAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.GroupByRowAppearance );
			}
		}

		/// <summary>
		/// Indicates whether <see cref="GroupByRowAppearance"/> has been set or not.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal bool HasGroupByRowAppearance
		{
			get
			{
				return this.groupByRowAppearanceHolder != null && this.groupByRowAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// This is used by the designer to determine whether the GroupByRowAppearance property has 
		/// been set by the user.
		/// </summary>
		/// <returns>True if GroupByRowAppearance property has been set.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroupByRowAppearance( )
		{
			return this.HasGroupByRowAppearance && this.groupByRowAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the GroupByRowAppearance to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetGroupByRowAppearance( )
		{
			if ( this.HasGroupByRowAppearance )
			{
				this.groupByRowAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.GroupByRowAppearance );
			}
		}

		#endregion // GroupByRowAppearance

		/// <summary>
		/// Determines the kind of UI the end user gets when he clicks the little down arrow button on the header cell in the filter row.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridOverride_P_FilterDropDownOperands")]
		[Editor(typeof(Infragistics.Win.Design.DefaultableFlagsEnumerationUITypeEditor), typeof(UITypeEditor))]
		public FilterOperandDropDownItems FilterOperandDropDownItems
		{
			get
			{
				return this.filterOperandDropDownItems;
			}
			set
			{
				if (this.filterOperandDropDownItems == value)
					return;

				GridUtils.ValidateEnum("FilterDropDownOperands", typeof(FilterOperandDropDownItems), value);
				this.filterOperandDropDownItems = value;
				this.NotifyPropChange(PropertyIds.FilterOperandDropDownItems);
			}
		}

		/// <summary>
		/// Resolution order is the column's own value, then the band override, then the layout
		/// override, then a built-in default combining Blanks, NonBlanks, Custom, CellValues and
		/// All. Band and Layout are used without null checks, so this requires an attached column.
		/// </summary>
		internal FilterOperandDropDownItems FilterOperandDropDownItemsResolved
		{
			get
			{
				// If it was explicitly set in the column itself
				if (this.ShouldSerializeFilterOperandDropDownItems())
					return this.FilterOperandDropDownItems;

				// If it was set at the band level, use that setting
				if (this.Band.HasOverride && this.Band.Override.ShouldSerializeFilterOperandDropDownItems())
					return this.Band.Override.FilterOperandDropDownItems;

				// If it was set at the layout level, use that setting
				if (this.Layout.HasOverride && this.Layout.Override.ShouldSerializeFilterOperandDropDownItems())
					return this.Layout.Override.FilterOperandDropDownItems;

				// Default
				return FilterOperandDropDownItems.Blanks | FilterOperandDropDownItems.NonBlanks | FilterOperandDropDownItems.Custom | FilterOperandDropDownItems.CellValues | FilterOperandDropDownItems.All;
			}
		}

		/// <summary>
		/// Used by the designer to determine whether to serialize the FilterOperandDropDownItems
		/// property or not.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal bool ShouldSerializeFilterOperandDropDownItems()
		{
			return this.filterOperandDropDownItems != FilterOperandDropDownItems.Default;
		}

		/// <summary>
		/// Resets the FilterOperandDropDownItems to the default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFilterOperandDropDownItems()
		{
			this.FilterOperandDropDownItems = FilterOperandDropDownItems.Default;
		}

		internal UltraGridBase GetGrid( )
		{
			if ( this.band == null )
				return null;
			else
			{
				UltraGridLayout layout = this.band.Layout;

				if ( layout == null )
					return null;
				else
					return layout.Grid;
			}
		}
		
		// Cell ToolTips - NAS 6.3
		// Added TipStyleCell.
		//
		/// <summary>
		/// Determines whether the tool tips are enabled or disabled for cells on a per-column basis.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_TipStyleCell")]
		[LocalizedCategory("LC_Behavior")]
		public TipStyle TipStyleCell 
		{
			get 
			{
				
				return this.tipStyleCell;
			}
			set 
			{
				if ( value != this.tipStyleCell )
				{
					if ( !Enum.IsDefined( typeof( TipStyle ), value ) )
						throw new InvalidEnumArgumentException("TipStyleCell", (int)value, typeof( TipStyle ) );

					this.tipStyleCell = value;

					this.NotifyPropChange( PropertyIds.TipStyleCell, null );					
				}
			}
		}

		/// <summary>
		/// Returns true if the TipStyleCell property needs to be persisted. Used by the code dom serializer.
		/// </summary>
		/// <returns>True if the TipStyleCell property needs to be persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal bool ShouldSerializeTipStyleCell( ) 
		{
			return TipStyle.Default != this.tipStyleCell;
		}

		/// <summary>
		/// Resets the TipStyleCell property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTipStyleCell( ) 
		{
			this.TipStyleCell = TipStyle.Default;
		}

		private TipStyle TipStyleCellUnResolved
		{
			get
			{
				TipStyle tipStyle = this.TipStyleCell;

				if ( TipStyle.Default != tipStyle )
					return tipStyle;

				return this.Band.TipStyleCellUnResolved;
			}
		}

		internal TipStyle TipStyleCellResolved (UltraGridRow row)
		{
			// The cell may not have been allocated yet; a null cell then counts as having no
			// tooltip text.
			return this.TipStyleCellResolved( row.GetCellIfAllocated( this ) );
		}

		/// <summary>
		/// A Default setting on both the column and the band resolves to Show on an UltraGrid. On
		/// any other grid it resolves to Show only when the cell has non-empty tooltip text.
		/// </summary>
		internal TipStyle TipStyleCellResolved ( UltraGridCell cell )
		{
			TipStyle tipStyle = this.TipStyleCellUnResolved;

			if ( TipStyle.Default == tipStyle )
			{
				UltraGridBase grid = this.GetGrid();

				tipStyle = grid is UltraGrid || ( null != cell && null != cell.ToolTipText && cell.ToolTipText.Length > 0 ) ? TipStyle.Show : TipStyle.Hide;
			}

			return tipStyle;
		}

		#region GetResolvedFont
		
		/// <summary>
		/// Used to calculate the font for this cell based on the current row and column
		/// </summary>
		/// <returns>Font used to render this cell given the current row and column</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public Font GetResolvedFont() 
		{
			AppearanceData appData = new AppearanceData();

			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridCell ), AppearancePropFlags.AllRender );
			context.IsCellOnly		= true;

			this.ResolveAppearance( ref appData, ref context );

			Control grid = this.GetGrid( );

			Font font = grid.Font; 

			// Create the resolved font.  If resolved appearance doesn't have font set, just use a copy of the grid font
			Font tmpFont = appData.CreateFont( font ); 
			if ( null != tmpFont )
				font = tmpFont;
			else
				font = (Font)font.Clone();

			return font;
		}

		#endregion GetResolvedFont

		// NAS 6.3
		// Added customization of filter dialogs.
		//
		/// <summary>
		/// Determines the captions of the custom filtering dialogs this control displays.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridColumn_P_CustomFilterDialogCaption")]
		[LocalizedCategory("LC_Appearance")]
		[Localizable(true)]
		public string CustomFilterDialogCaption
		{
			get
			{
				return this.customFilterDialogCaption;
			}
			set
			{
				if (value != this.customFilterDialogCaption)
				{
					this.customFilterDialogCaption = value;

					this.NotifyPropChange(PropertyIds.CustomFilterDialogCaption);
				}
			}
		}

		/// <summary>
		/// Returns true if the CustomFilterDialogCaption property needs to be persisted. Used by the code dom serializer.
		/// </summary>
		/// <returns>
		/// True if the CustomFilterDialogCaption property needs to be persisted, false otherwise.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal bool ShouldSerializeCustomFilterDialogCaption()
		{
			return null != this.customFilterDialogCaption && this.customFilterDialogCaption.Length > 0;
		}

		/// <summary>
		/// Resets the CustomFilterDialogCaption property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCustomFilterDialogCaption()
		{
			this.CustomFilterDialogCaption = null;
		}

		internal string CustomFilterDialogCaptionResolved
		{
			get
			{
				if (null != this.CustomFilterDialogCaption && this.CustomFilterDialogCaption.Length > 0)
					return this.CustomFilterDialogCaption;

				return this.Header.Caption;
			}
		}

		internal int FixedHeaderIndicatorWidth
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				// A column with no layout falls back to a fixed width of 11.
				if (layout == null)
					return 11;
				else
					return layout.FixedHeaderIndicatorWidth;
			}
		}

		/// <summary>
		/// Returns the value list resolved for the specified row.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public Infragistics.Win.IValueList GetValueListResolved( UltraGridRow row )
		{
			return this.EditorOwnerInfo.GetValueList( row );
		}

		/// <summary>
		/// Bumps the band's columns version only when a calc reference exists, so that formulas
		/// referring to this column are parsed again.
		/// </summary>
		internal void BumpCalcReferenceParserInstanceVersion( )
		{
			if ( null != this.CalcReference )
			{
				if ( null != this.Band )
					this.Band.BumpColumnsVersion( );

				this.CalcReference.BumpParserInstanceVersion( );
			}
		}

        /// <summary>
		/// Specifies whether the column is hidden when the parent group is collapsed. Default is True.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_HiddenWhenParentGroupCollapsed" )]
		[LocalizedCategory( "LC_Display" )]
		public bool HiddenWhenParentGroupCollapsed
		{
			get
			{
				return this.hiddenWhenParentGroupCollapsed;
			}
			set
			{
				if (value != this.hiddenWhenParentGroupCollapsed)
				{
					this.hiddenWhenParentGroupCollapsed = value;

					// A change can alter which columns show under a collapsed group, so the fixed
					// headers are verified again.
					if (this.Band != null)
						this.Band.BumpFixedHeadersVerifyVersion();

					this.NotifyPropChange( PropertyIds.HiddenWhenParentGroupCollapsed, null );					
				}
			}
		}

		/// <summary>
		/// Returns true if the HiddenWhenParentGroupCollapsed property needs to be persisted. Used by the code dom serializer.
		/// </summary>
		/// <returns>True if the HiddenWhenParentGroupCollapsed property needs to be persisted.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected internal bool ShouldSerializeHiddenWhenParentGroupCollapsed( ) 
		{
			// The default is true, so only false is persisted.
			return !this.hiddenWhenParentGroupCollapsed;
		}

		/// <summary>
		/// Resets the HiddenWhenParentGroupCollapsed property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetHiddenWhenParentGroupCollapsed( ) 
		{
			this.HiddenWhenParentGroupCollapsed = true;
		}

		/// <summary>
		/// Specifies the behavior when <see cref="UltraGridRow"/>s are activated. Effective only when the activation scope is set to Column.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property can be used to specify whether cells in this and other columns in the band are set to edit mode automatically when the activation scope is set to Column. If that is the case, then when you activate a row by pressing the arrow key from one cell to another, the editor in the cell is invoked automatically. Note: auto edit mode setting applies to band level objects such as rows. But for columns, auto-edit-mode must be set to true for all the columns for it to take effect at a band level. If different columns have it set differently, then user (non-programmatic) edit mode won't be entered in the grid.</para>
		/// <para class="body">NOTE: for this feature to work it is necessary for Activation to be set to Row or Cell.</para>
		/// <para class="body">This feature can be turned on at 4 different levels. It can be either set at the grid level, at the band level, at the column level or at the row level. Row level Auto Edit Mode setting overrides the corresponding setting of all the columns in that row.</para>
		/// </remarks>
		/// <seealso cref="GroupHeader.AutoEditMode"/>
		/// <seealso cref="UltraGridColumn.AutoEditMode"/>
		/// <seealso cref="UltraGridBand.AutoEditMode"/>
		/// <seealso cref="UltraGridRow.AutoEditMode"/>
		/// <seealso cref="UltraGridLayout.AutoEditMode"/>
		[LocalizedDescription( "LD_UltraGridColumn_P_AutoEditMode" )]
        [LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.DefaultableBoolean AutoEditMode 
		{
			get 
			{
				return this.autoEditMode;
			}
			set 
			{
				if ( value != this.autoEditMode )
				{
					if ( !Enum.IsDefined( typeof( Infragistics.Win.DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException("AutoEditMode", (int)value, typeof( Infragistics.Win.DefaultableBoolean ) );

					this.autoEditMode = value;
					this.NotifyPropChange( PropertyIds.AutoEditMode, null );					
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoEditMode property needs to be persisted. Used by the code dom serializer.
		/// </summary>
		/// <returns>True if the AutoEditMode property needs to be persisted.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected internal bool ShouldSerializeAutoEditMode( ) 
		{
			return Infragistics.Win.DefaultableBoolean.Default != this.autoEditMode;
		}

		/// <summary>
		/// Resets the AutoEditMode property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAutoEditMode( ) 
		{
			this.AutoEditMode = Infragistics.Win.DefaultableBoolean.Default;
		}
        
		/// <summary>
		/// An explicit True or False on the column wins; Default defers to the band's resolved
		/// setting.
		/// </summary>
		internal bool AutoEditModeResolved 
		{
			get 
			{
				switch ( this.AutoEditMode )
				{
					case Infragistics.Win.DefaultableBoolean.True:
						return true;
					case Infragistics.Win.DefaultableBoolean.Default:
						return this.Band.AutoEditModeResolved;
					default:
						return false;
				}
			}			
		}
	}
}
