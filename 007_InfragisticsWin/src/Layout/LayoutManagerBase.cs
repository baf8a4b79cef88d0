namespace Infragistics.Win.Layout
{
    using System;
    using System.Drawing;

    /// <summary>
    /// A base class for layout managers implementations.
    /// </summary>	
    public abstract class LayoutManagerBase
    {
		#region Member Variables

		/// <summary>
		/// Stays null until LayoutItems is first read, so a manager whose items are never requested
		/// never allocates the collection.
		/// </summary>
		private LayoutItemsCollection layoutItems;

        #endregion
    
        #region Constructors
    
        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutManagerBase"/> class.
        /// </summary>
        public LayoutManagerBase() { }
    
        #endregion
    
        #region Methods
        
		#region Public Methods
		/// <summary>
		/// Returns the minimum <see cref="Size"/> for the specified <see cref="ILayoutContainer"/>.
		/// </summary>
        /// <param name="container">The container whose miniumum size should be calculated</param>
        /// <param name="containerContext">The optional container context</param>
        /// <returns>The minumum size of the container.</returns>
		public abstract Size		 CalculateMinimumSize( ILayoutContainer container, object containerContext );
		
		/// <summary>
		/// Returns the preferred <see cref="Size"/> for the specified <see cref="ILayoutContainer"/>.
		/// </summary>
        /// <param name="container">The container whose preferred size should be calculated</param>
        /// <param name="containerContext">The optional container context</param>
        /// <returns>The preferred size of the container.</returns>
        public abstract Size		 CalculatePreferredSize( ILayoutContainer container, object containerContext );
        
		/// <summary>
		/// Lays out the specified <see cref="ILayoutContainer"/>.
		/// </summary>
        /// <param name="container">The container whose items are to be layed out.</param>
        /// <param name="containerContext">The optional container context</param>
        public abstract void		 LayoutContainer( ILayoutContainer container, object containerContext );
		
		/// <summary>
		/// Invalidates any calculations made by the layout manager. Called when the 
		/// layout or one of its related properties has been altered.
		/// </summary>
        public virtual void	 InvalidateLayout()
        {
        }

		#endregion //Public Methods

		#region Internal/Private Methods
        
        /// <summary>
		/// Called when the layout changes and a new one needs to be calculated.
		/// </summary>
		protected virtual void OnLayoutChanged()
		{
			// The base reaction to a layout change is only to discard cached calculations. An
			// override that skips the base call must invalidate by itself, or stale sizes survive
			// the change.
			this.InvalidateLayout();
		}

        /// <summary>
        /// Validates the contraint object
        /// </summary>
		/// <param name="constraint">The constraint to validate.</param>
        protected abstract void ValidateConstraintObject(object constraint);

        #endregion
    
		#endregion Methods
        
        #region Properties
       
        /// <summary>
        /// Returns the <see cref="LayoutItemsCollection"/> used by this layout manager.
        /// </summary>
        /// <value>A collection of <see cref="LayoutItemsCollection"/> whose layout is to be managed by this layout manager.</value>
        public LayoutItemsCollection LayoutItems
        {
            get
            {
                // Created on first access and then kept, so every caller sees the same collection
                // for this manager's lifetime. This manager is passed in as its owner.
                if ( this.layoutItems == null )
                {
                    this.layoutItems = new LayoutItemsCollection(this);
                }

                return this.layoutItems;
            }
        }
        
        #endregion		
		
		#region Internal/Private Methods and Properties

        /// <summary>
        /// Internal bridge to the protected abstract validator, so other types in this assembly can
        /// validate a constraint without deriving from the manager.
        /// </summary>
        internal void InternalValidateConstraints(Object constraint) 
        {
            ValidateConstraintObject(constraint);
        }

        /// <summary>
        /// Internal bridge to the protected virtual notification, so any override in a derived
        /// manager runs when layout changes are reported from inside the assembly.
        /// </summary>
        internal void InternalOnLayoutChanged()
        {
			this.OnLayoutChanged();
        }

		#endregion //Internal/Private Methods and Properties
    }
}
