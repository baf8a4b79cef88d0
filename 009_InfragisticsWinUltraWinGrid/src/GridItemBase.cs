namespace Infragistics.Win.UltraWinGrid
{
	using System.ComponentModel;
	using Infragistics.Shared;
	using Infragistics.Win;

	#region GridItemBase
	/// <summary>
	///		Abstract base class of the grid's selectable items: rows, cells and headers. It
	///		answers the selection manager through ISelectableItem and gives the hooks each kind
	///		of item fills in: what a selection of it changes, how a range of it is selected, and
	///		how it is activated.
	/// </summary>
	public abstract class GridItemBase : SubObjectBase, ISelectableItem
	{
		#region Constructor

		/// <summary>
		/// Protected constructor for GridItemBase
		/// </summary>
		protected GridItemBase()
		{
		}

		#endregion Constructor

		#region Band

		/// <summary>
		/// Returns the band the item belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract UltraGridBand Band { get; }

		#endregion Band

		#region Selected

		/// <summary>
		/// Returns or sets whether the item is selected.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public abstract bool Selected { get; set; }

		#endregion Selected

		#region Selection hooks

		/// <summary>
		/// The kind of item a selection of this item changes.
		/// </summary>
		internal abstract SelectChange SelectChangeType { get; }

		/// <summary>
		/// The selection strategy used when no other is set.
		/// </summary>
		internal abstract ISelectionStrategy SelectionStrategyDefault { get; }

		/// <summary>
		/// Adds to newSelection the items between the pivot item and this one.
		/// </summary>
		internal abstract void CalcSelectionRange( Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection );

		/// <summary>
		/// Adds the item to the matching collection of a selection. Items that are never
		/// selected in a collection leave this empty.
		/// </summary>
		internal virtual void AddToCollection( Selected selected )
		{
		}

		/// <summary>
		/// Removes the item from the matching collection of a selection.
		/// </summary>
		internal virtual void RemoveFromCollection( Selected selected )
		{
		}

		/// <summary>
		/// Copies the part of the current selection that a range selection starts from.
		/// </summary>
		internal virtual void SetInitialSelection( Selected currentSelection, Selected initialSelection )
		{
		}

		/// <summary>
		/// Sets the selected state without events.
		/// </summary>
		internal virtual void InternalSelect( bool value )
		{
		}

		// The selection manager clears the flags of the items it drops; each item redraws and
		// notifies on its own when its state changes.
		internal void InternalSelect( bool value, bool notify )
		{
			this.InternalSelect( value );
		}

		/// <summary>
		/// Whether the column scroll region is the pivot of a range selection.
		/// </summary>
		internal virtual bool PivotOnColScrollRegion
		{
			get { return false; }
		}

		/// <summary>
		/// Whether the row scroll region is the pivot of a range selection.
		/// </summary>
		internal virtual bool PivotOnRowScrollRegion
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the column of the item, or null when it has none.
		/// </summary>
		internal virtual UltraGridColumn GetColumn()
		{
			return null;
		}

		#endregion Selection hooks

		#region State

		/// <summary>
		/// Returns whether the item can be selected.
		/// </summary>
		protected internal virtual bool Selectable
		{
			get { return true; }
		}

		/// <summary>
		/// Returns whether the item can be dragged.
		/// </summary>
		protected internal virtual bool Draggable
		{
			get { return false; }
		}

		/// <summary>
		/// Returns whether the item takes part in tab navigation.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool IsTabStop
		{
			get { return true; }
		}

		/// <summary>
		/// Returns whether the item is disabled.
		/// </summary>
		internal virtual bool IsDisabled
		{
			get { return false; }
		}

		/// <summary>
		/// The activation in force for the item.
		/// </summary>
		internal virtual Activation ActivationResolvedInternal
		{
			get { return Activation.AllowEdit; }
		}

		#endregion State

		#region Activation

		internal virtual bool SetFocusAndActivate()
		{
			return this.SetFocusAndActivate( false );
		}

		internal virtual bool SetFocusAndActivate( bool byMouse )
		{
			return this.SetFocusAndActivate( byMouse, false );
		}

		internal virtual bool SetFocusAndActivate( bool byMouse, bool enterEditMode )
		{
			return this.SetFocusAndActivate( byMouse, enterEditMode, false );
		}

		internal virtual bool SetFocusAndActivate( bool byMouse, bool enterEditMode, bool byTabKey )
		{
			return this.SetFocusAndActivate( byMouse, enterEditMode, byTabKey, null );
		}

		/// <summary>
		/// Gives the grid the focus and makes this item the active one. Items that cannot be
		/// activated return false.
		/// </summary>
		internal virtual bool SetFocusAndActivate( bool byMouse, bool enterEditMode, bool byTabKey, UIElement element )
		{
			return false;
		}

		/// <summary>
		/// Called when the item becomes, or stops being, the active one.
		/// </summary>
		internal virtual void OnActiveStateChanged( bool activated )
		{
		}

		#endregion Activation

		#region GetUIElement

		/// <summary>
		/// Returns the item's element in the active scroll regions.
		/// </summary>
		public UIElement GetUIElement()
		{
			UltraGridLayout layout = null != this.Band ? this.Band.Layout : null;
			if ( null == layout )
				return null;

			return this.GetUIElement( layout.ActiveRowScrollRegion, layout.GetActiveColScrollRegion( false ) );
		}

		/// <summary>
		/// Returns the item's element in the given scroll regions, verifying the element tree.
		/// </summary>
		public UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr )
		{
			return this.GetUIElement( rsr, csr, true );
		}

		/// <summary>
		/// Returns the item's element in the given scroll regions, or null when it shows in none.
		/// </summary>
		/// <param name="rsr">The RowScrollRegion containing the item</param>
		/// <param name="csr">The ColScrollRegion containing the item</param>
		/// <param name="verifyElements">if true the entire element tree will be dirtied and verified</param>
		public virtual UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements )
		{
			return null;
		}

		#endregion GetUIElement

		#region InvalidateItem

		/// <summary>
		/// Repaints the item in the active scroll regions.
		/// </summary>
		internal void InvalidateItem()
		{
			UltraGridLayout layout = null != this.Band ? this.Band.Layout : null;
			if ( null == layout )
				return;

			this.InvalidateItem( layout.ActiveRowScrollRegion, layout.GetActiveColScrollRegion( false ), false );
		}

		/// <summary>
		/// Repaints the item's element in the given scroll regions, if it has one.
		/// </summary>
		internal void InvalidateItem( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements )
		{
			UIElement element = this.GetUIElement( rsr, csr, verifyElements );
			if ( null != element )
				element.Invalidate();
		}

		#endregion InvalidateItem

		#region ISelectableItem

		bool ISelectableItem.IsSelected
		{
			get { return this.Selected; }
		}

		bool ISelectableItem.IsSelectable
		{
			get { return this.Selectable; }
		}

		bool ISelectableItem.IsDraggable
		{
			get { return this.Draggable; }
		}

		#endregion ISelectableItem
	}
	#endregion GridItemBase
}
