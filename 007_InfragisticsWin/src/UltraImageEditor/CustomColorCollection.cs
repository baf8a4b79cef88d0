#region Using directives

using System;
using System.Drawing;
using System.Collections;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// A collection of <see cref="System.Drawing.Color"/> objects that can be modified at runtime.
	/// </summary>
	public class CustomColorCollection : Infragistics.Shared.ColorsCollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomColorCollection"/> class.
		/// </summary>
		public CustomColorCollection()
		{
		}				

		#region Base Overrides

		#region FillColors

		/// <summary>
		/// Fills the collection into 'Colors' array.
		/// </summary>
		protected override void FillColors( ) 
		{
		}

		#endregion // FillColors

		
        #region OnClearComplete

        /// <summary>
        /// Allows an inherited class to take a custom action after the <see cref="ArrayList.Clear"/> operation.
        /// </summary>
        protected override void OnClearComplete( )
        {
            // Base runs first so that CollectionChanged handlers see the list already emptied.
            base.OnClearComplete();

            // Every change hook reports with EventArgs.Empty, so handlers must re-read the
            // collection to learn what changed.
            this.OnCollectionChanged( EventArgs.Empty );
        }

        #endregion // OnClearComplete

        #region OnInsertComplete

        /// <summary>
        /// Allows an inherited class to take a custom action after the <see cref="ArrayList.Insert"/> operation.
        /// </summary>
        /// <param name="index">Zero-based index at which value should be inserted.</param>
        /// <param name="value">Value to insert into the <see cref="ArrayList"/> the collection. This item must be a <see cref="Color"/>.</param>
        protected override void OnInsertComplete( int index, object value )
        {
            // Raised only after the base insert, so listeners never see a half-finished change.
            base.OnInsertComplete( index, value );

            this.OnCollectionChanged( EventArgs.Empty );
        }

        #endregion // OnInsertComplete

        #region OnRemoveComplete

        /// <summary>
        /// Allows an inherited class to take a custom action after the <see cref="ArrayList.Remove"/> operation.
        /// </summary>
        /// <param name="index">The zero-based index at which the item to remove is located.</param>
        /// <param name="value">The item to remove from the <see cref="ArrayList"/> collection. This item must be a <see cref="Color"/>.</param>
        protected override void OnRemoveComplete( int index, object value ) 
        {
            base.OnRemoveComplete( index, value );

            this.OnCollectionChanged( EventArgs.Empty );
        }

        #endregion // OnRemoveComplete
		
        #region OnSetComplete

        /// <summary>
        /// Allows an inherited class to take a custom action after an element value in the <see cref="ArrayList"/> has been set.
        /// </summary>
        /// <param name="index">Zero based index to where the new value is stored.</param>
        /// <param name="oldValue">Previous value of the item.</param>
        /// <param name="newValue">New item value that replaced the old value.</param>
        protected override void OnSetComplete( int index, object oldValue, object newValue ) 
        {
            base.OnSetComplete( index, oldValue, newValue );

            this.OnCollectionChanged( EventArgs.Empty );
        }

        #endregion // OnSetComplete

        #region OnValidate

        /// <summary>
        /// Allows an inherited class to validate a value before adding it to the collection.
        /// </summary>
        /// <param name="value">Value to be added.</param>
        /// <remarks>
        /// <p class="body">An exception should be thrown from this member if the specified value is not valid for the collection.</p>
        /// </remarks>
        protected override void OnValidate( object value )
        {
            // The base check runs before the type test, so its own rules still apply to every
            // value.
            base.OnValidate( value );

            // A null value also fails this test, so null is rejected the same way as a non-Color
            // value.
            if ( !( value is Color ) )
                throw new ArgumentException( "A valid 'System.Drawing.Color' must be specified." );
        }

        #endregion // OnValidate

		#endregion // Base Overrides


		#region Methods
		
			#region Add

        /// <summary>
        /// Adds a <see cref="Color"/> to the collection.
        /// </summary>
        /// <param name="color">An initialized <see cref="Color"/> to add to the <see cref="CustomColorCollection"/> collection.</param>
        public void Add( Color color )
        {
            this.List.Add( color );
        }

			#endregion // Add

			#region Insert

        /// <summary>
        /// Inserts a <see cref="Color"/> into the collection.
        /// </summary>
        /// <param name="index">Position into which the new element should be inserted.</param>
        /// <param name="color">The <see cref="Color"/> to insert.</param>
        public void Insert( int index, Color color )
        {
            this.List.Insert( index, color );
        }

			#endregion // Insert

			#region Remove

        /// <summary>
        /// Removes a <see cref="Color"/> from the collection.
        /// </summary>
        /// <param name="color">An initialized <see cref="Color"/> to remove from the <see cref="CustomColorCollection"/> collection.</param>
        public void Remove( Color color )
        {
            // Matching uses Color.Equals, which also compares known-color names, so Color.Red does
            // not match an equal Color.FromArgb value. If no element matches, nothing is removed.
            int index = this.InnerList.IndexOf( color );
            if ( index >= 0 )
                this.List.RemoveAt( index );
        }

			#endregion // Remove
			
			#region Sort

        /// <summary>
        /// Sorts the elements of the <see cref="CustomColorCollection"/> using the specified <see cref="IComparer"/> interface.
        /// </summary>
        /// <param name="comparer">The <see cref="IComparer"/> implementation to use when comparing elements.</param>
        public void Sort( IComparer comparer )
        {
            // The comparer receives the stored elements as boxed Color objects, not typed Color
            // values.
            this.InnerList.Sort( comparer );
        }

			#endregion // Sort

		#endregion // Methods


		#region Events

			#region CollectionChanged
		
		/// <summary>
		/// Called when the collection changes.
		/// </summary>
	    public event EventHandler CollectionChanged;

		/// <summary>
		/// Raises the <see cref="CollectionChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
	    protected virtual void OnCollectionChanged(EventArgs e)
	    {
		    // With no subscribers this does nothing, so changes made before anyone subscribes go
		    // unreported.
		    if (this.CollectionChanged != null)
			    this.CollectionChanged(this, e);
	    }
		
			#endregion // CollectionChanged

		#endregion //Events
		
	} // class CustomColorCollection
}
