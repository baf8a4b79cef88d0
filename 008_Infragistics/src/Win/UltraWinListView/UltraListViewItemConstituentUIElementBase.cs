using System;

using Rectangle = System.Drawing.Rectangle;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewItemConstituentUIElementBase Class

	/// <summary>
	/// Base class for the constituent elements of the list view item ui element hierarchy.
	/// </summary>
	public abstract class UltraListViewItemConstituentUIElementBase	: UIElement
	{
		#region Constructor
		/// <summary>
		/// Constructor for UltraListViewItemConstituentUIElementBase.
		/// </summary>
		public UltraListViewItemConstituentUIElementBase( UIElement parent ) : base( parent ) 
		{
            // Each constituent element must sit under an item element; Item and the mouse handlers
            // rely on finding that ancestor.
            UltraListViewItemUIElement itemElement = this.GetAncestor( typeof( UltraListViewItemUIElement ) ) as UltraListViewItemUIElement;

            // An argument null exception is raised, not an argument exception, when no item
            // element ancestor is found.
            if ( itemElement == null )
                throw new System.ArgumentNullException( "Invalid parent element specified in UltraListViewItemConstituentUIElementBase constructor." );
        }
		#endregion //Constructor

			#region Base Class Overrides

		#region Initialize

		/// <summary>
		/// Intializes the element
		/// </summary>
		/// <param name="item">UltraListViewItem being positioned.</param>
		public virtual void Initialize( UltraListViewItem item )
		{
			// Passing null clears the cached item, so Item looks it up again from the ancestor
			// item element.
			this.item				= item;
		}
		#endregion	// Initialize

		#region Item
		/// <summary>
		/// Returns the associated <see cref="UltraListViewItem"/>.
		/// </summary>
		public UltraListViewItem Item
		{
			get
			{
				// The item is read from the ancestor item element on first use and cached;
				// Initialize can reset the cache.
				if ( this.item == null )
				{
					UltraListViewItemUIElement itemElement = this.GetAncestor( typeof( UltraListViewItemUIElement ) ) as UltraListViewItemUIElement;
					this.item = itemElement.Item;
				}

				return this.item;
			}
		}
		#endregion //Item
		
		#region ListView
		/// <summary>
		/// Returns the associated <see cref="UltraListView"/>.
		/// </summary>
		public UltraListView ListView
		{
			get
			{
				// The control is cached on first read; when the control is not an UltraListView
				// this stays null and is looked up again on each read.
				if ( null == this.listView )
					this.listView = this.Control as UltraListView;

				return this.listView;
			}
		}
		#endregion //ListView

		#region ISelectableItem Overrides

			/// <summary>
			/// Returns the ISelectableItem that this Element represents.
			/// </summary>
			public override Infragistics.Shared.ISelectableItem SelectableItem
			{
				get
				{
					return this.Item;
				}
			}
		#endregion	// ISelectableItem Overrides

		#region Protected Methods

		#region ShouldDrawImageBackground

			/// <summary>
			/// Returns true if this element should draw its remaining background within its area. Used by drawitemelements when calling Draw on their children.
			/// If an item's entire background is drawn, subsequent calls to the other elements will not draw their background.
			/// </summary>
			protected internal virtual bool ShouldDrawImageBackground
			{
				get
				{
					return false;
				}
			}
		#endregion //ShouldDrawImageBackground

		#region DrawImageBackground
		/// <summary>
		/// Draws all parts of the image background before passing off to control.
		/// </summary>
		/// <param name="drawParams">The drawparams</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Derived elements opt into drawing the image background; by default it is skipped so
			// the row background shows through.
			if ( this.ShouldDrawImageBackground )
				base.DrawImageBackground( ref drawParams );
		}
		#endregion DrawImageBackground

		#region OnMouseEnter

		/// <summary>
		/// Called on mouseenter.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			// The flag is set before the item element is told, so the item element sees the new
			// hover state.
			this.isMouseOver = true;

			UltraListViewItemUIElement itemElement = this.GetAncestor( typeof( UltraListViewItemUIElement ) ) as UltraListViewItemUIElement;

			itemElement.OnMouseEnterOrLeave( );
		}
		#endregion	// OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called on mouseleave.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// The flag is cleared before the base handler and the item element run, so both see
			// the element as no longer hovered.
			this.isMouseOver = false;

			base.OnMouseLeave();

			UltraListViewItemUIElement itemElement = this.GetAncestor( typeof( UltraListViewItemUIElement ) ) as UltraListViewItemUIElement;

			itemElement.OnMouseEnterOrLeave( );
		}
		#endregion	// OnMouseLeave

		#endregion //Protected Methods
		#endregion	// Base Class Overrides

		/// <summary>
		/// Read by the item element to learn which of its constituent elements is under the mouse.
		/// </summary>
		internal bool IsMouseOver  
			{
			get
				{
				return this.isMouseOver;
			}
		}
		// private data members
		#region Private Variables
		private bool						isMouseOver;
		private UltraListViewItem			item;
		private UltraListView				listView;
		#endregion //Private Variables
	}
	#endregion // UltraListViewItemConstituentUIElementBase Class
}
