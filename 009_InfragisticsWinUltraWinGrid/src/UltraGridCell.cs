using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents the intersection of a row and a column: the cell shows the row's value for the
	/// column, and can be activated, selected and edited.
	/// </summary>
	/// <remarks>
	/// <p class="body">Cells are created on demand by the row's <see cref="UltraGridRow.Cells"/>
	/// collection. The value of a bound cell lives in the row's list object; the value of a cell of
	/// an unbound column is kept by the cell itself.</p>
	/// </remarks>
	public class UltraGridCell : ActivateableGridItemBase
	{
		#region Private Members

		private CellsCollection cells;
		private UltraGridColumn column;

		private UnBoundData unBoundData;

		private AppearanceHolder appearanceHolder;
		private AppearanceHolder activeAppearanceHolder;
		private AppearanceHolder selectedAppearanceHolder;
		private AppearanceHolder buttonAppearanceHolder;

		private Activation activation = Activation.AllowEdit;
		private bool ignoreRowColActivation;
		private bool hidden;
		private bool selected;
		private bool dataChanged;
		private ColumnStyle style = ColumnStyle.Default;
		private EmbeddableEditorBase editor;
		private IComponent editorComponent;
		private IValueList valueList;
		private string toolTipText;
		private object embeddableEditorContext;

		private bool isInEditMode;
		private bool isExitingEditMode;
		private bool inCommitEditValue;
		private bool editValueChanged;

		private CellReference calcReference;
		private AccessibleObject accessibilityObject;

		#endregion // Private Members

		#region Constructor

		internal UltraGridCell( CellsCollection cells, UltraGridColumn column )
		{
			if ( null == cells )
				throw new ArgumentNullException( "cells" );

			if ( null == column )
				throw new ArgumentNullException( "column" );

			this.cells = cells;
			this.column = column;
		}

		#endregion // Constructor

		#region Row, Column, Band, Layout

		/// <summary>
		/// Returns the row the cell belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridRow Row
		{
			get { return this.cells.Row; }
		}

		/// <summary>
		/// Returns the column the cell belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the band the cell belongs to.
		/// </summary>
		public override UltraGridBand Band
		{
			get { return this.column.Band; }
		}

		/// <summary>
		/// Returns the layout the cell belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridLayout Layout
		{
			get { return this.column.Layout; }
		}

		internal ColumnHeader ColumnHeader
		{
			get { return this.column.Header; }
		}

		internal override UltraGridColumn GetColumn()
		{
			return this.column;
		}

		#endregion // Row, Column, Band, Layout

		#region Value

		/// <summary>
		/// Returns or sets the value of the cell. For a bound column the value is read from and
		/// written to the row's list object.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual object Value
		{
			get
			{
				if ( this.column.IsBound )
					return this.Row.GetCellValue( this.column );

				// An unbound cell that was never given a value shows the column's default.
				return null != this.unBoundData ? this.unBoundData.Current : this.column.DefaultCellValue;
			}
			set
			{
				this.SetValueInternal( value, false, true );
			}
		}

		/// <summary>
		/// Returns the text the cell displays for its value.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string Text
		{
			get
			{
				// While editing, the text is what the editor holds.
				if ( this.IsInEditMode && null != this.EditorResolved && this.EditorResolved.IsInEditMode )
					return this.EditorResolved.CurrentEditText;

				return this.Row.GetCellText( this.column );
			}
		}

		/// <summary>
		/// Returns true once the cell's value was changed and not yet committed to the row.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool DataChanged
		{
			get { return this.dataChanged; }
		}

		internal void SetDataChanged( bool newValue )
		{
			if ( newValue == this.dataChanged )
				return;

			this.dataChanged = newValue;

			// A changed cell marks its row changed; clearing the row clears its cells.
			if ( newValue )
				this.Row.SetDataChanged( true );

			if ( ! this.Disposed )
				this.NotifyPropChange( PropertyIds.DataChanged );
		}

		internal bool SetValueInternal( object value, bool suppressErrorMessagePrompt, bool throwExceptionOnError )
		{
			return this.SetValueInternal( value, suppressErrorMessagePrompt, throwExceptionOnError, false, true );
		}

		internal bool SetValueInternal( object value, bool suppressErrorMessagePrompt, bool throwExceptionOnError, bool isMultiCellOperation )
		{
			return this.SetValueInternal( value, suppressErrorMessagePrompt, throwExceptionOnError, isMultiCellOperation, true );
		}

		/// <summary>
		/// Writes the value: a bound cell (or a filter cell) through the row, an unbound cell into
		/// its own store. Returns false when the value was not taken.
		/// </summary>
		internal bool SetValueInternal( object value, bool suppressErrorMessagePrompt, bool throwExceptionOnError,
			bool isMultiCellOperation, bool fireDataChanged )
		{
			// A filter row keeps its operands itself, whatever the column is bound to.
			if ( this.column.IsBound || this.IsFilterRowCell )
			{
				bool success = fireDataChanged
					? this.Row.SetCellValue( this.column, value, suppressErrorMessagePrompt, throwExceptionOnError )
					: this.Row.SetCellValue( this.column, value, suppressErrorMessagePrompt, throwExceptionOnError, false );

				if ( ! success )
					return false;
			}
			else
			{
				if ( null == this.unBoundData )
					this.unBoundData = new UnBoundData( );
				else if ( object.Equals( this.unBoundData.Current, value ) )
					return true;

				this.unBoundData.Current = value;

				if ( fireDataChanged )
					this.SetDataChanged( true );
			}

			// The editor shows the new value when the cell is being edited and the value did not
			// come from the editor itself.
			if ( this.IsInEditMode && ! this.inCommitEditValue )
			{
				EmbeddableEditorBase editor = this.EditorResolved;
				if ( null != editor && editor.IsInEditMode )
					editor.Value = value;
			}

			this.InvalidateItemAllRegions( );

			if ( ! this.Disposed )
				this.NotifyPropChange( PropertyIds.Value );

			return true;
		}

		internal void SaveOriginalVal( )
		{
			if ( null != this.unBoundData )
				this.unBoundData.SaveOriginal( );
		}

		internal void RestoreUnboundData( )
		{
			if ( null == this.unBoundData )
				return;

			this.unBoundData.RestoreOriginal( );
			this.InvalidateItemAllRegions( );
		}

		/// <summary>
		/// Returns the value a multi-cell operation (clear, cut) writes into the cell: DBNull for a
		/// bound cell, which its data source keeps, and null for an unbound one.
		/// </summary>
		internal object GetNullValueForMultiCellOperation( )
		{
			return this.column.IsBound ? (object)DBNull.Value : null;
		}

		#endregion // Value

		#region Appearances

		private AppearanceBase GetAppearance( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder( );
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.Layout )
				holder.Collection = this.Layout.Appearances;

			return holder.Appearance;
		}

		private void SetAppearance( ref AppearanceHolder holder, AppearanceBase value, PropertyIds propId )
		{
			if ( null != holder && holder.HasAppearance && holder.Appearance == value )
				return;

			if ( null == holder )
			{
				holder = new AppearanceHolder( );
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.Layout )
				holder.Collection = this.Layout.Appearances;

			holder.Appearance = value;

			this.NotifyPropChange( propId );
		}

		/// <summary>
		/// Returns or sets the appearance of the cell.
		/// </summary>
		public AppearanceBase Appearance
		{
			get { return this.GetAppearance( ref this.appearanceHolder ); }
			set { this.SetAppearance( ref this.appearanceHolder, value, PropertyIds.Appearance ); }
		}

		/// <summary>
		/// Returns true if an appearance was created for the cell.
		/// </summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns or sets the appearance of the cell while it is the active cell.
		/// </summary>
		public AppearanceBase ActiveAppearance
		{
			get { return this.GetAppearance( ref this.activeAppearanceHolder ); }
			set { this.SetAppearance( ref this.activeAppearanceHolder, value, PropertyIds.ActiveAppearance ); }
		}

		/// <summary>
		/// Returns true if an active appearance was created for the cell.
		/// </summary>
		[Browsable( false )]
		public bool HasActiveAppearance
		{
			get { return null != this.activeAppearanceHolder && this.activeAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns or sets the appearance of the cell while it is selected.
		/// </summary>
		public AppearanceBase SelectedAppearance
		{
			get { return this.GetAppearance( ref this.selectedAppearanceHolder ); }
			set { this.SetAppearance( ref this.selectedAppearanceHolder, value, PropertyIds.SelectedAppearance ); }
		}

		/// <summary>
		/// Returns true if a selected appearance was created for the cell.
		/// </summary>
		[Browsable( false )]
		public bool HasSelectedAppearance
		{
			get { return null != this.selectedAppearanceHolder && this.selectedAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns or sets the appearance of the cell's buttons.
		/// </summary>
		public AppearanceBase ButtonAppearance
		{
			get { return this.GetAppearance( ref this.buttonAppearanceHolder ); }
			set { this.SetAppearance( ref this.buttonAppearanceHolder, value, PropertyIds.ButtonAppearance ); }
		}

		/// <summary>
		/// Returns true if a button appearance was created for the cell.
		/// </summary>
		[Browsable( false )]
		public bool HasButtonAppearance
		{
			get { return null != this.buttonAppearanceHolder && this.buttonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Repaints the cell when one of its appearances changes.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.appearanceHolder )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( propChange.Source == this.activeAppearanceHolder )
				this.NotifyPropChange( PropertyIds.ActiveAppearance, propChange );
			else if ( propChange.Source == this.selectedAppearanceHolder )
				this.NotifyPropChange( PropertyIds.SelectedAppearance, propChange );
			else if ( propChange.Source == this.buttonAppearanceHolder )
				this.NotifyPropChange( PropertyIds.ButtonAppearance, propChange );

			this.InvalidateItemAllRegions( );
		}

		#endregion // Appearances

		#region Activation

		/// <summary>
		/// Returns or sets whether the cell can be activated and edited.
		/// </summary>
		public Activation Activation
		{
			get { return this.activation; }
			set
			{
				if ( value == this.activation )
					return;

				GridUtils.ValidateEnum( typeof( Activation ), value );

				this.activation = value;

				// A cell that can no longer be edited leaves edit mode.
				if ( this.IsInEditMode && Activation.AllowEdit != this.ActivationResolvedInternal )
					this.ExitEditMode( true, true );

				this.InvalidateItemAllRegions( );
				this.NotifyPropChange( PropertyIds.Activation );
			}
		}

		/// <summary>
		/// Returns or sets whether the cell's Activation is used alone, ignoring the activation of
		/// its row and column.
		/// </summary>
		public bool IgnoreRowColActivation
		{
			get { return this.ignoreRowColActivation; }
			set
			{
				if ( value == this.ignoreRowColActivation )
					return;

				this.ignoreRowColActivation = value;
				this.InvalidateItemAllRegions( );
				this.NotifyPropChange( PropertyIds.IgnoreRowColActivation );
			}
		}

		/// <summary>
		/// Returns the activation of the cell, the most restrictive of the cell's, row's and
		/// column's settings unless IgnoreRowColActivation is set.
		/// </summary>
		[Browsable( false )]
		public Activation ActivationResolved
		{
			get { return this.Row.GetCellActivationResolved( this.column ); }
		}

		internal override Activation ActivationResolvedInternal
		{
			get
			{
				if ( this.ignoreRowColActivation )
					return this.activation;

				return GridUtils.MaxActivation( this.activation, this.Row.GetResolvedCellActivation( this.column ) );
			}
		}

		internal override bool IsDisabled
		{
			get { return Activation.Disabled == this.ActivationResolvedInternal; }
		}

		/// <summary>
		/// Returns true when the value of the cell may be changed by the user.
		/// </summary>
		internal virtual bool CanBeModified
		{
			get
			{
				return Activation.AllowEdit == this.ActivationResolvedInternal;
			}
		}

		/// <summary>
		/// Returns true when the cell can go into edit mode: it is shown, not disabled, allows
		/// activation and has an editor for its column's data.
		/// </summary>
		internal bool CanEnterEditMode
		{
			get
			{
				if ( this.Hidden || null == this.Layout || ! ( this.Layout.Grid is UltraGrid ) )
					return false;

				Activation activationResolved = this.ActivationResolvedInternal;
				if ( Activation.AllowEdit != activationResolved && Activation.ActivateOnly != activationResolved )
					return false;

				EmbeddableEditorBase editor = this.EditorResolved;
				return null != editor && ( null == this.column.DataType || editor.CanEditType( this.column.DataType ) );
			}
		}

		/// <summary>
		/// Returns the action a click on the cell performs: the band's setting, except that a
		/// cell that cannot be edited is only selected.
		/// </summary>
		internal CellClickAction CellClickActionResolved
		{
			get
			{
				CellClickAction action = this.Band.CellClickActionResolved;

				if ( ( CellClickAction.Edit == action || CellClickAction.EditAndSelectText == action )
					&& ! this.CanEnterEditMode )
					return CellClickAction.CellSelect;

				return action;
			}
		}

		/// <summary>
		/// Returns how a null value is written for the cell, the column's setting.
		/// </summary>
		internal virtual Nullable NullableResolved
		{
			get { return this.column.Nullable; }
		}

		#endregion // Activation

		#region Hidden

		/// <summary>
		/// Returns or sets whether the cell is hidden. A hidden cell leaves an empty space in its
		/// row.
		/// </summary>
		public virtual bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if ( value == this.hidden )
					return;

				if ( value && this.IsInEditMode )
					this.ExitEditMode( true, true );

				this.hidden = value;
				this.InvalidateItemAllRegions( );
				this.NotifyPropChange( PropertyIds.Hidden );
			}
		}

		/// <summary>
		/// Returns true when the cell is not shown: hidden itself, or its column or row hidden.
		/// </summary>
		internal bool InternalHidden
		{
			get { return this.Hidden || this.column.HiddenResolved || this.Row.HiddenResolved; }
		}

		#endregion // Hidden

		#region Style, Editor, ValueList

		/// <summary>
		/// Returns or sets the style of the cell. Default uses the column's style.
		/// </summary>
		public ColumnStyle Style
		{
			get { return this.style; }
			set
			{
				if ( value == this.style )
					return;

				GridUtils.ValidateEnum( typeof( ColumnStyle ), value );

				if ( this.IsInEditMode )
					this.ExitEditMode( true, true );

				this.style = value;
				this.InvalidateItemAllRegions( );
				this.NotifyPropChange( PropertyIds.Style );
			}
		}

		/// <summary>
		/// Returns the style the cell uses, taking its own style, editor and value list and the
		/// column's into account.
		/// </summary>
		[Browsable( false )]
		public ColumnStyle StyleResolved
		{
			get { return this.column.GetStyleResolved( this.Row ); }
		}

		/// <summary>
		/// Returns or sets the editor of this cell alone. Null uses the column's editor.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
			set
			{
				if ( value == this.editor )
					return;

				if ( this.IsInEditMode )
					this.ExitEditMode( true, true );

				this.editor = value;
				this.InvalidateItemAllRegions( );
				this.NotifyPropChange( PropertyIds.Editor );
			}
		}

		/// <summary>
		/// Returns or sets a component that provides the cell's editor (an
		/// <see cref="IProvidesEmbeddableEditor"/>).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IComponent EditorComponent
		{
			get { return this.editorComponent; }
			set
			{
				if ( value == this.editorComponent )
					return;

				if ( null != value && ! ( value is IProvidesEmbeddableEditor ) )
					throw new ArgumentException( "The component must implement IProvidesEmbeddableEditor.", "value" );

				if ( this.IsInEditMode )
					this.ExitEditMode( true, true );

				this.editorComponent = value;
				this.InvalidateItemAllRegions( );
				this.NotifyPropChange( PropertyIds.EditorComponent );
			}
		}

		/// <summary>
		/// Returns the editor the cell uses: its own, the one its editor component provides, or
		/// the one the row resolves for the column.
		/// </summary>
		[Browsable( false )]
		public EmbeddableEditorBase EditorResolved
		{
			get
			{
				if ( null != this.editor )
					return this.editor;

				IProvidesEmbeddableEditor provider = this.editorComponent as IProvidesEmbeddableEditor;
				if ( null != provider && null != provider.Editor )
					return provider.Editor;

				return this.Row.GetEditorResolved( this.column );
			}
		}

		/// <summary>
		/// Returns or sets the value list of this cell alone. Null uses the column's value list.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IValueList ValueList
		{
			get { return this.valueList; }
			set
			{
				if ( value == this.valueList )
					return;

				if ( this.IsInEditMode )
					this.ExitEditMode( true, true );

				this.valueList = value;
				this.InvalidateItemAllRegions( );
				this.NotifyPropChange( PropertyIds.ValueList );
			}
		}

		/// <summary>
		/// Returns the value list the cell uses: its own, or the one the row resolves for the
		/// column.
		/// </summary>
		[Browsable( false )]
		public IValueList ValueListResolved
		{
			get
			{
				if ( null != this.valueList )
					return this.valueList;

				return this.Row.GetValueListResolved( this.column );
			}
		}

		internal object EmbeddableEditorContext
		{
			get { return this.embeddableEditorContext; }
			set { this.embeddableEditorContext = value; }
		}

		#endregion // Style, Editor, ValueList

		#region ToolTipText

		/// <summary>
		/// Returns or sets the tooltip shown over the cell.
		/// </summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				if ( value == this.toolTipText )
					return;

				this.toolTipText = value;
				this.NotifyPropChange( PropertyIds.ToolTipText );
			}
		}

		/// <summary>
		/// Returns the tooltip the cell shows, its own tooltip text.
		/// </summary>
		internal string ToolTipTextResolved
		{
			get { return this.toolTipText; }
		}

		#endregion // ToolTipText

		#region Selection

		/// <summary>
		/// Returns or sets whether the cell is selected.
		/// </summary>
		public override bool Selected
		{
			get { return this.selected; }
			set
			{
				if ( value == this.selected )
					return;

				UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;

				if ( null == grid )
				{
					this.InternalSelect( value );
					return;
				}

				if ( value )
				{
					grid.Selected.Cells.Add( this );
				}
				else
				{
					// The grid applies a whole new selection, the old one without this cell.
					Selected newSelection = new Selected( );

					foreach ( UltraGridCell cell in grid.Selected.Cells )
					{
						if ( cell != this )
							newSelection.Cells.InternalAdd( cell );
					}

					newSelection.Columns.InternalSetList( grid.Selected.Columns );
					grid.SelectNewSelection( typeof( UltraGridCell ), newSelection );
				}
			}
		}

		internal override void InternalSelect( bool value )
		{
			if ( value == this.selected )
				return;

			this.selected = value;
			this.InvalidateItemAllRegions( );
			this.NotifyPropChange( PropertyIds.Selected );
		}

		internal override SelectChange SelectChangeType
		{
			get { return SelectChange.Cell; }
		}

		internal override ISelectionStrategy SelectionStrategyDefault
		{
			get { return ( (ISelectionStrategyProvider)this.Band ).SelectionStrategyCell; }
		}

		protected internal override bool Selectable
		{
			get { return ! this.InternalHidden && ! this.IsDisabled; }
		}

		internal override bool PivotOnRowScrollRegion
		{
			get { return true; }
		}

		internal override void AddToCollection( Selected selected )
		{
			if ( null == selected )
				throw new ArgumentNullException( "selected" );

			selected.Cells.InternalAdd( this );
		}

		internal override void RemoveFromCollection( Selected selected )
		{
			selected.Cells.Remove( this );
		}

		internal override void SetInitialSelection( Selected currentSelection, Selected initialSelection )
		{
			if ( null != currentSelection.Cells )
			{
				foreach ( UltraGridCell cell in currentSelection.Cells )
					initialSelection.Cells.InternalAdd( cell );
			}
		}

		/// <summary>
		/// Builds newSelection as the block of cells between the pivot cell and this cell: the
		/// visible rows between the two rows, and the visible columns between the two columns.
		/// Unless the existing selection is cleared, the cells of the initial selection are kept.
		/// </summary>
		internal override void CalcSelectionRange( Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection )
		{
			RowScrollRegion rsr = this.Layout.Grid.ActiveRowScrollRegion;
			UltraGridCell pivotCell = rsr.GetPivotItem( ) as UltraGridCell;

			// Without a pivot cell this cell becomes the pivot, and the range is the cell alone.
			if ( null == pivotCell || pivotCell.Band != this.Band )
			{
				rsr.SetPivotItem( this );
				pivotCell = this;
			}

			if ( ! clearExistingSelection )
			{
				foreach ( UltraGridCell cell in initialSelection.Cells )
					newSelection.Cells.InternalAdd( cell );
			}

			if ( ! select )
				return;

			// The columns between the two cells, in visible order.
			int thisPos = this.column.Header.VisiblePosition;
			int pivotPos = pivotCell.column.Header.VisiblePosition;
			int minPos = Math.Min( thisPos, pivotPos );
			int maxPos = Math.Max( thisPos, pivotPos );

			System.Collections.Generic.List<UltraGridColumn> columns = new System.Collections.Generic.List<UltraGridColumn>( );
			foreach ( UltraGridColumn col in this.Band.Columns )
			{
				if ( col.HiddenResolved )
					continue;

				int pos = col.Header.VisiblePosition;
				if ( pos >= minPos && pos <= maxPos )
					columns.Add( col );
			}

			// The rows between the two rows, from the pivot row toward this row.
			foreach ( UltraGridRow row in this.Row.GetRowsForSelection( true ) )
			{
				if ( row.Band != this.Band )
					continue;

				foreach ( UltraGridColumn col in columns )
				{
					UltraGridCell cell = row.Cells[col];
					if ( cell.Selectable )
						newSelection.Cells.InternalAdd( cell, true );
				}
			}
		}

		#endregion // Selection

		#region Activation (active cell)

		/// <summary>
		/// Returns true if the cell is the active cell of the grid.
		/// </summary>
		internal bool IsActiveCell
		{
			get { return null != this.Layout && this.Layout.ActiveCell == this; }
		}

		/// <summary>
		/// Makes the cell the active cell and scrolls it into view. Returns true when the
		/// activation was cancelled.
		/// </summary>
		public bool Activate( )
		{
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;

			if ( null == grid )
				return true;

			if ( ! this.IsActiveCell )
			{
				grid.ActiveCell = this;

				// Setting ActiveCell can be cancelled by the grid's events.
				if ( ! this.IsActiveCell )
					return true;
			}

			grid.ActiveColScrollRegion.ScrollCellIntoView( this, grid.ActiveRowScrollRegion, false );
			return false;
		}

		internal override bool SetFocusAndActivate( bool byMouse, bool enterEditMode, bool byTabKey, UIElement element )
		{
			if ( this.Activate( ) )
				return true;

			UltraGridBase grid = this.Layout.Grid;
			Control control = grid.ControlForGridDisplay;

			if ( null != control && ! control.ContainsFocus && control.CanFocus )
				GridUtils.FocusControl( control );

			if ( enterEditMode )
				return this.EnterEditMode( byMouse );

			return false;
		}

		internal override void OnActiveStateChanged( bool activated )
		{
			base.OnActiveStateChanged( activated );

			// A cell that stops being active leaves edit mode.
			if ( ! activated && this.IsInEditMode && ! this.isExitingEditMode )
				this.ExitEditMode( false, true );

			this.InvalidateItemAllRegions( );
		}

		#endregion // Activation (active cell)

		#region Edit mode

		/// <summary>
		/// Returns true while the cell's editor is editing its value.
		/// </summary>
		[Browsable( false )]
		public bool IsInEditMode
		{
			get { return this.isInEditMode; }
		}

		internal bool InCommitEditValue
		{
			get { return this.inCommitEditValue; }
		}

		internal bool IsFilterRowCell
		{
			get { return this is UltraGridFilterCell; }
		}

		/// <summary>
		/// Puts the cell into edit mode. Returns true when edit mode was not entered.
		/// </summary>
		public bool EnterEditMode( )
		{
			return this.EnterEditMode( false );
		}

		internal bool EnterEditMode( bool byMouse )
		{
			UltraGridLayout layout = this.Layout;
			UltraGrid grid = null != layout ? layout.Grid as UltraGrid : null;

			if ( null == grid || grid.DesignMode )
				return true;

			// Entering again while already editing is a no-op and not a cancel.
			if ( this.IsInEditMode )
				return false;

			if ( ! this.CanEnterEditMode )
				return true;

			EmbeddableEditorBase editor = this.EditorResolved;

			// Only the active cell is edited.
			if ( ! this.IsActiveCell && this.Activate( ) )
				return true;

			CancelEventArgs beforeEnter = new CancelEventArgs( );
			grid.FireEvent( GridEventIds.BeforeEnterEditMode, beforeEnter );
			if ( beforeEnter.Cancel )
				return true;

			// The grid holds the focus before the editor starts, or the editor would lose it at
			// once and leave edit mode.
			Control control = grid.ControlForGridDisplay;
			if ( ! control.ContainsFocus )
			{
				try
				{
					GridUtils.FocusControl( control );
				}
				catch
				{
				}
			}

			layout.EnsureUIElementRectInitialized( );

			UIElement cellElement = this.GetUIElement( layout.ActiveRowScrollRegion, layout.ActiveColScrollRegion, true );
			EmbeddableUIElementBase editorElement = null != cellElement
				? CellUIElementBase.FindEmbeddableUIElement( cellElement.ChildElements, false ) as EmbeddableUIElementBase
				: null;

			// The element must show this cell's editor; otherwise the tree was built for another
			// editor and editing would start on the wrong object.
			if ( null == editorElement || editorElement.Editor != editor )
				return true;

			bool originalGoingIntoEditModeByMouse = layout.goingIntoEditModeByMouse;
			bool result = false;
			try
			{
				layout.CellGoingIntoEditMode = this;
				layout.goingIntoEditModeByMouse = byMouse;

				result = editor.EnterEditMode( editorElement );
			}
			finally
			{
				layout.goingIntoEditModeByMouse = originalGoingIntoEditModeByMouse;
				layout.CellGoingIntoEditMode = null;
			}

			// The editor or the grid's events may have refused edit mode.
			if ( ! result || ! editor.IsInEditMode )
				return true;

			if ( ! this.isInEditMode )
				this.OnAfterCellEnterEditMode( );

			return false;
		}

		/// <summary>
		/// Called once the cell's editor is in edit mode.
		/// </summary>
		internal virtual void OnAfterCellEnterEditMode( )
		{
			this.isInEditMode = true;
			this.editValueChanged = false;
			this.Layout.CellInEditMode = this;

			this.InvalidateItemAllRegions( );
			this.FireGridEvent( GridEventIds.AfterEnterEditMode, EventArgs.Empty );
		}

		private void FireGridEvent( GridEventIds id, EventArgs e )
		{
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null != grid )
				grid.FireEvent( id, e );
		}

		/// <summary>
		/// Called when the editor's value changes while the cell is edited.
		/// </summary>
		internal virtual void CellChangeHelper( object sender, System.EventArgs e )
		{
			if ( ! this.IsInEditMode )
				return;

			this.editValueChanged = true;
			this.FireGridEvent( GridEventIds.CellChange, new CellEventArgs( this ) );

			// A filter cell's operand goes to its row at once, so the filter row shows what is
			// typed. Data cells keep the edit in the editor until it is committed.
			if ( this.IsFilterRowCell )
			{
				EmbeddableEditorBase editor = this.EditorResolved;
				if ( null != editor && editor.IsInEditMode && editor.IsValid )
				{
					bool originalInCommit = this.inCommitEditValue;
					this.inCommitEditValue = true;
					try
					{
						this.Row.SetCellValue( this.column, editor.Value );
					}
					finally
					{
						this.inCommitEditValue = originalInCommit;
					}
				}
			}
		}

		internal bool CommitEditValue( ref bool stayInEditMode, bool fireDataError )
		{
			return this.CommitEditValue( ref stayInEditMode, fireDataError, false );
		}

		/// <summary>
		/// Writes the editor's value into the cell. Returns false, and sets stayInEditMode, when
		/// the editor's value is not valid or the cell refused it.
		/// </summary>
		internal bool CommitEditValue( ref bool stayInEditMode, bool fireDataError, bool suppressErrorMessagePrompt )
		{
			EmbeddableEditorBase editor = this.EditorResolved;

			if ( null == editor || ! editor.IsInEditMode )
				return true;

			bool originalInCommit = this.inCommitEditValue;
			this.inCommitEditValue = true;
			try
			{
				if ( ! editor.IsValid )
				{
					stayInEditMode = true;
					return false;
				}

				object newValue = editor.Value;

				// An empty edit stores the null form the cell allows.
				if ( null == newValue && this.column.IsBound )
					newValue = DBNull.Value;

				if ( object.Equals( newValue, this.Value ) )
					return true;

				if ( ! this.CanBeModified )
					return true;

				bool success;
				try
				{
					success = this.SetValueInternal( newValue, suppressErrorMessagePrompt || ! fireDataError, false );
				}
				catch ( Exception )
				{
					success = false;
				}

				if ( ! success )
					stayInEditMode = true;

				return success;
			}
			finally
			{
				this.inCommitEditValue = originalInCommit;
			}
		}

		/// <summary>
		/// Takes the cell out of edit mode, committing the edit. Returns true when the cell is
		/// still in edit mode.
		/// </summary>
		public bool ExitEditMode( )
		{
			return this.ExitEditMode( false, false );
		}

		/// <summary>
		/// Takes the cell out of edit mode, committing the edit unless it is cancelled. Returns
		/// true when the cell is still in edit mode.
		/// </summary>
		internal bool ExitEditMode( bool cancellingEditOperation, bool forceExit )
		{
			// Events raised by the editor's exit can call back here; the nested call reports
			// "exited" and does nothing.
			if ( this.isExitingEditMode || ! this.IsInEditMode )
				return false;

			UltraGridLayout layout = this.Layout;
			EmbeddableEditorBase editor = this.EditorResolved;

			if ( null == editor || ! editor.IsInEditMode )
			{
				this.OnAfterCellExitEditMode( );
				return false;
			}

			BeforeExitEditModeEventArgs beforeExit = new BeforeExitEditModeEventArgs( ! cancellingEditOperation, forceExit );
			this.FireGridEvent( GridEventIds.BeforeExitEditMode, beforeExit );
			if ( beforeExit.Cancel && ! forceExit )
				return true;

			if ( ! cancellingEditOperation )
			{
				bool stayInEditMode = false;
				if ( ! this.CommitEditValue( ref stayInEditMode, true ) && stayInEditMode && ! forceExit )
					return true;
			}

			bool originalCancelling = layout.CancellingEditOperationFlag;
			bool originalForceExit = layout.ForceExitEditOperationFlag;
			bool valueEditorWasFocused = editor.Focused;
			bool exited;

			try
			{
				this.isExitingEditMode = true;
				layout.CancellingEditOperationFlag = cancellingEditOperation;
				layout.ForceExitEditOperationFlag = forceExit;

				// The value was committed above, so the editor does not apply it again.
				exited = editor.ExitEditMode( forceExit, false );
			}
			finally
			{
				this.isExitingEditMode = false;
			}

			try
			{
				if ( ! exited && ! forceExit )
				{
					// The editor refused to exit, so focus goes back to it.
					if ( editor.CanFocus )
						editor.Focus( );

					return true;
				}

				if ( this.isInEditMode )
					this.OnAfterCellExitEditMode( );
			}
			finally
			{
				layout.CancellingEditOperationFlag = originalCancelling;
				layout.ForceExitEditOperationFlag = originalForceExit;
			}

			// Focus goes back to the grid when it was in the editor.
			if ( valueEditorWasFocused && null != layout.Grid )
			{
				try
				{
					GridUtils.FocusControlWithoutScrollingIntoView( layout.Grid.ControlForGridDisplay );
				}
				catch
				{
				}
			}

			return false;
		}

		/// <summary>
		/// Called once the cell's editor has left edit mode.
		/// </summary>
		internal virtual void OnAfterCellExitEditMode( )
		{
			this.isInEditMode = false;
			this.editValueChanged = false;
			if ( this == this.Layout.CellInEditMode )
				this.Layout.CellInEditMode = null;

			this.InvalidateItemAllRegions( );
			this.FireGridEvent( GridEventIds.AfterExitEditMode, EventArgs.Empty );
		}

		/// <summary>
		/// Moves the editor's control along with the cell, after the cell's element moved (when
		/// the grid scrolls while the cell is edited).
		/// </summary>
		internal void RepositionTextBoxCtl( )
		{
			if ( ! this.IsInEditMode )
				return;

			UltraGridLayout layout = this.Layout;
			UIElement cellElement = this.GetUIElement( layout.ActiveRowScrollRegion, layout.ActiveColScrollRegion, true );

			// Redrawing the cell's element lays the editor's element, and its control, out again.
			if ( null != cellElement )
				cellElement.DirtyChildElements( true );
		}

		#endregion // Edit mode

		#region UI elements

		/// <summary>
		/// Returns the cell's element in the active row and column scroll regions.
		/// </summary>
		internal UIElement GetUIElement( bool verifyElements )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return null;

			return this.GetUIElement( layout.ActiveRowScrollRegion, layout.ActiveColScrollRegion, verifyElements );
		}

		/// <summary>
		/// Returns the cell's element in the given row and column scroll regions, or null when
		/// the cell is not on screen there.
		/// </summary>
		public override UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements )
		{
			UIElement rowElement = this.Row.GetUIElement( rsr, csr, verifyElements );

			if ( null == rowElement )
				return null;

			return rowElement.GetDescendant( typeof( CellUIElementBase ), this.column );
		}

		/// <summary>
		/// Repaints the cell in every scroll region it shows in.
		/// </summary>
		internal void InvalidateItemAllRegions( )
		{
			if ( this.Disposed || null == this.Layout )
				return;

			this.Row.InvalidateCellAllRegions( this.column, true, true );
		}

		#endregion // UI elements

		#region Calc

		/// <summary>
		/// Returns the reference of the cell in formulas.
		/// </summary>
		internal CellReference CalcReference
		{
			get
			{
				if ( null == this.calcReference )
					this.calcReference = new CellReference( this );

				return this.calcReference;
			}
		}

		/// <summary>
		/// Returns true when the cell's column has a formula whose result for this cell is an
		/// error.
		/// </summary>
		internal bool HasFormulaCalcError
		{
			get
			{
				if ( ! this.column.HasActiveFormula || null == this.calcReference )
					return false;

				UltraCalcValue result = this.calcReference.FormulaEvaluationResult;
				return this.calcReference.HasFormulaSyntaxError || null != result && result.IsError;
			}
		}

		#endregion // Calc

		#region Accessibility

		/// <summary>
		/// Returns the accessible object of the cell.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject && null != this.Layout && null != this.Layout.Grid )
					this.accessibilityObject = this.Layout.Grid.CreateAccessibilityInstance( this );

				return this.accessibilityObject;
			}
		}

		/// <summary>
		/// The accessible object of a cell: named after its column, valued by its text, and
		/// activated by its default action.
		/// </summary>
		public class CellAccessibleObject : AccessibleObjectWrapper
		{
			private UltraGridCell cell;

			/// <summary>
			/// Creates the accessible object of the cell.
			/// </summary>
			public CellAccessibleObject( UltraGridCell cell )
			{
				if ( null == cell )
					throw new ArgumentNullException( "cell" );

				this.cell = cell;
			}

			/// <summary>
			/// Returns the cell.
			/// </summary>
			public UltraGridCell Cell
			{
				get { return this.cell; }
			}

			/// <summary>
			/// Returns the cell's bounds in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.cell.GetUIElement( true );

					if ( null == element || null == element.Control )
						return Rectangle.Empty;

					return element.Control.RectangleToScreen( element.ClipRect );
				}
			}

			/// <summary>
			/// Returns the name of the default action (activating the cell).
			/// </summary>
			public override string DefaultAction
			{
				get { return this.cell.IsActiveCell || this.cell.IsDisabled ? null : "Activate"; }
			}

			/// <summary>
			/// Activates the cell.
			/// </summary>
			public override void DoDefaultAction( )
			{
				if ( ! this.cell.IsDisabled )
					this.cell.Activate( );
			}

			/// <summary>
			/// Returns the cell's own accessible object when it is the active cell.
			/// </summary>
			public override AccessibleObject GetFocused( )
			{
				return this.cell.IsActiveCell ? this.AccessibleObject : null;
			}

			/// <summary>
			/// Returns the cell's own accessible object when it is selected.
			/// </summary>
			public override AccessibleObject GetSelected( )
			{
				return this.cell.Selected ? this.AccessibleObject : null;
			}

			/// <summary>
			/// Returns the grid, which marshals the calls.
			/// </summary>
			protected override Control GetMarshallingControl( )
			{
				return this.cell.Layout.Grid;
			}

			/// <summary>
			/// Returns the caption of the cell's column.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( ! string.IsNullOrEmpty( name ) )
						return name;

					return this.cell.Column.Header.Caption;
				}
			}

			/// <summary>
			/// Returns the row's accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get { return this.cell.Row.AccessibilityObject; }
			}

			/// <summary>
			/// Returns the Cell role.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Cell; }
			}

			/// <summary>
			/// Returns the focus and selection states of the cell.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					if ( this.cell.IsDisabled )
						return AccessibleStates.Unavailable;

					AccessibleStates state = AccessibleStates.Focusable | AccessibleStates.Selectable;

					if ( this.cell.IsActiveCell )
						state |= AccessibleStates.Focused;

					if ( this.cell.Selected )
						state |= AccessibleStates.Selected;

					if ( ! this.cell.CanBeModified )
						state |= AccessibleStates.ReadOnly;

					return state;
				}
			}

			/// <summary>
			/// Returns or sets the text of the cell.
			/// </summary>
			public override string Value
			{
				get { return this.cell.Text; }
				set
				{
					if ( this.cell.CanBeModified )
						this.cell.Value = value;
				}
			}
		}

		#endregion // Accessibility

		#region OnDispose

		/// <summary>
		/// Unhooks the appearances when the cell is disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			UltraGridCell.ReleaseHolder( ref this.appearanceHolder, this.SubObjectPropChangeHandler );
			UltraGridCell.ReleaseHolder( ref this.activeAppearanceHolder, this.SubObjectPropChangeHandler );
			UltraGridCell.ReleaseHolder( ref this.selectedAppearanceHolder, this.SubObjectPropChangeHandler );
			UltraGridCell.ReleaseHolder( ref this.buttonAppearanceHolder, this.SubObjectPropChangeHandler );

			base.OnDispose( );
		}

		private static void ReleaseHolder( ref AppearanceHolder holder, SubObjectPropChangeEventHandler handler )
		{
			if ( null == holder )
				return;

			holder.SubObjectPropChanged -= handler;
			holder.Reset( );
			holder = null;
		}

		#endregion // OnDispose
	}
}
