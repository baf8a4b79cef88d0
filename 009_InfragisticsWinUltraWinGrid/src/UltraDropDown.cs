using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Data;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Design;


namespace Infragistics.Win.UltraWinGrid
{
    #region NonBlanksClass

    /// <summary>
    /// Marker for the non-blanks filter value. Every instance compares equal and hashes to -1, so
    /// any deserialized copy matches the shared one in equality and hash lookups.
    /// </summary>
    [ Serializable() ]
    internal class NonBlanksClass {

        static NonBlanksClass	val = null;

        internal NonBlanksClass( ) {
        }

        public static NonBlanksClass Value {
            get {
                if ( null == val ) {
                    val = new NonBlanksClass( );
                }
                return val;
            }
        }

        public override string ToString( ) {
            return UltraGridBand.FilterNonBlanks;
        }

        public override int GetHashCode() {
            return -1;
        }

        public override bool Equals( object o ) {
            return o is NonBlanksClass;
        }
    }
    #endregion //NonBlanksClass

    #region DBNullClass

    /// <summary>
    /// Marker for the DBNull filter item. Equals is not overridden, so only the shared instance
    /// compares equal to itself. The display text comes from a localized resource.
    /// </summary>
    internal class DBNullClass {

        static DBNullClass	val = null;

        internal DBNullClass( ) {
        }

        public static DBNullClass Value {
            get {
                if ( null == val ) {
                    val = new DBNullClass( );
                }
                return val;
            }
        }

        public override string ToString( ) {
            return SR.GetString("RowFilterDialogDBNullItem");
        }
    }
    #endregion //DBNullClass

    #region SpecialOperandClass

    internal class SpecialOperandClass {

        internal enum SpecialOperandType {
            Regex, 
            Wildcard
        };

        private SpecialOperandType	operandType;
        private string				val;

        internal SpecialOperandClass( SpecialOperandType operandType, string val ) {
            this.val		= val;
            this.operandType= operandType;
        }

        internal SpecialOperandType OperandType {
            get {
                return this.operandType;
            }
        }

        /// <summary>
        /// A null value shows as an empty string, so the text is never null.
        /// </summary>
        public override string ToString( ) {
            if ( null == this.val )
                return "";
            return this.val;
        }
    }
    #endregion //SpecialOperandClass

    #region ColumnValueListDataValue

    internal class ColumnValueListDataValue {

        internal ColumnValueListDataValue( UltraGridColumn column ) {
            if ( null == column ) {
                throw new ArgumentNullException();
            }
            this.column = column;
        }

        /// <summary>
        /// Equal both to the column it wraps and to another wrapper of the same column. The
        /// comparison is not symmetric: column.Equals(wrapper) is decided by the column's own
        /// Equals.
        /// </summary>
        public override bool Equals( object val ) {
            ColumnValueListDataValue e = val as ColumnValueListDataValue;
            return val == this.column || ( null != e && e.column == this.column );
        }

        /// <summary>
        /// A null caption becomes empty, and multi-line captions are flattened so they fit one list
        /// row.
        /// </summary>
        internal static string	GetCaptionAsSingleLine( UltraGridColumn column ) {
            string txt = column.CustomFilterDialogCaptionResolved;
            if ( null == txt )
                txt = string.Empty;

            return GridUtils.ToSingleLine( txt );
        }

        public static string ToString( UltraGridColumn column ) {
            return "[" + GetCaptionAsSingleLine( column ) + "]";
        }

        public override string ToString( ) {
            return ToString( this.column );
        }

        public override int GetHashCode() {
            return this.column.GetHashCode();
        }

        internal UltraGridColumn column;
    }
    #endregion //ColumnValueListDataValue

    #region IndexListBox
    /// <summary>
    /// The IndexListBox is a simple extension of a DrawMode.OwnerDrawFixed ListBox
    /// with an added 'index' column design.
    /// 
    /// An 'index' column precedes the item text and displays the zero-based index
    /// associated with an item.
    /// </summary>
	[System.ComponentModel.ToolboxItem(false)]
    internal class IndexListBox : System.Windows.Forms.ListBox
    {
        private const int ActionFailed = -1;
        private const int BorderWidth = 2;
        private const int Padding = 2;

        private System.Drawing.Size indexAreaSize = new Size(0, 0);
        private System.Drawing.Size lastSize = new Size(0, 0);

        /// <summary>
        /// Constructor.
        /// </summary>
        public IndexListBox()
        {
            this.IntegralHeight = false;
            // We set the list box to be owner drawn mode. This allows us
            // to determine each item's text size before the items are drawn.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.SelectionMode = SelectionMode.MultiExtended;
        }

        #region PRIVATE METHODS

        /// <summary>
        /// Null is rejected with -1 instead of being added. Every successful add re-measures all
        /// items.
        /// </summary>
        public int Add( object obj )
        {
            if (null == obj )
                return ActionFailed;

            // Inserting at Count takes the Items.Add path, so the returned index is the actual
            // position.
            return this.InternalInsertItem( this.Items.Count, obj );
        }

        public void Remove( object	obj )
        {
            this.Items.Remove(obj);
            this.RefreshSizeCalculations( );
			
        }
        
        /// <summary>
        /// An index at or past the end appends. Items.Add returns the real position; an in-range
        /// insert returns the requested index.
        /// </summary>
        private int InternalInsertItem( int index, object obj )
        {
            int newIndex = index;
            if ( index >= this.Items.Count ) 
            {
                newIndex = this.Items.Add( obj );
            }
            else 
            {
                this.Items.Insert( index, obj );
            }
            this.RefreshSizeCalculations( );

            return newIndex;
        }

        /// <summary>
        /// Compute 'exact' width and height. The exact size of
        /// an item includes the 'index' column
        /// </summary>
        private static System.Drawing.Size GetItemSize(	string text, 
            int index, 
            System.Drawing.Graphics g,
            System.Drawing.Font f, 
            out System.Drawing.Size indexAreaSize )
        {
            if ( g == null || f == null )
            {
                indexAreaSize = new Size(0, 0);
                return new Size(0, 0);
            }                

            // Compute the size of the index area
            System.Drawing.Size indexSize = System.Drawing.Size.Ceiling( 
                DrawUtility.MeasureString( g, index.ToString(), f ) );
            indexSize.Height    += BorderWidth * 2;
            indexSize.Width     += BorderWidth * 2;
            indexAreaSize       = indexSize;

            // Compute the size of the item area
            System.Drawing.Size itemSize = System.Drawing.Size.Ceiling( 
                DrawUtility.MeasureString( g, text, f ) );

            return new Size( itemSize.Width + indexSize.Width,
                Math.Max( indexSize.Height, itemSize.Height ) );
        }

        /// <summary>
        /// Compute the new widest width.
        /// </summary>
        private void RefreshSizeCalculations()
        {
            // Leaves ItemHeight and HorizontalExtent unchanged when the list is empty, including
            // after the last item is removed.
            if ( this.Items.Count == 0 )
                return;

            System.Drawing.Graphics g = DrawUtility.GetCachedGraphics(this);
            int itemHeight = 0;
            int extentWidth = 0;
            this.indexAreaSize = new Size(0, 0);

            try
            {
                for ( int index = 0; index < this.Items.Count; index++)
                {
                    System.Drawing.Size indexSize;
                    System.Drawing.Size size = GetItemSize( this.Items[index].ToString(),
                        index,
                        g, 
                        this.Font,
                        out indexSize );

                    // The index column width follows the widest index number, so every row lines
                    // up with the same index column.
                    this.indexAreaSize = new System.Drawing.Size(
                        System.Math.Max(indexSize.Width, this.indexAreaSize.Width),
                        System.Math.Max(indexSize.Height, this.indexAreaSize.Height));

                    itemHeight = Math.Max( itemHeight,
                        size.Height );
                
                    extentWidth = Math.Max( extentWidth, 
                        size.Width );
                }
            }
            finally
            {
                DrawUtility.ReleaseCachedGraphics(g);
            }

            // Adjust the item height and horizontal extent in one fell swoop.
            // 
            if (itemHeight == 0)
                itemHeight = 1;
                
            this.ItemHeight = itemHeight;
            this.HorizontalExtent = extentWidth + BorderWidth;
        }

        /// <summary>
        /// Draws the 'index' column and its right border.
        /// </summary>
        private void InternalDrawItem( DrawItemEventArgs e )
        {
            // Paints a raised index cell, then shifts the item rectangle right by the index column
            // width for the text and focus box. Items with empty text skip the text, background
            // and focus drawing.
            if ( this.Items.Count == 0 )
                return;

            Rectangle itemRect = e.Bounds;

            Rectangle indexRect = new Rectangle( itemRect.Location,
                this.indexAreaSize );

            // Fill the index area
            e.Graphics.FillRectangle( SystemBrushes.Control, indexRect );
            ControlPaint.DrawBorder3D( e.Graphics, indexRect, Border3DStyle.Raised );

            // Draw index string
            indexRect.X      += BorderWidth;
            indexRect.Y      += BorderWidth;
            indexRect.Width  -= 2 * BorderWidth;
            indexRect.Height -= 2 * BorderWidth;

            StringFormat stringFormat = new StringFormat(
                StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip );
            stringFormat.Alignment = StringAlignment.Center;
            using ( System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush( SystemColors.ControlText ) )
            {
                DrawUtility.DrawString( e.Graphics, e.Index.ToString(), e.Font,
                    brush, indexRect, stringFormat );
            }

            // Draw item background
            itemRect.Width	-= this.indexAreaSize.Width;
            itemRect.X		+= this.indexAreaSize.Width;

            Rectangle measuredTextRect = itemRect;
            measuredTextRect.Width  -= Padding;
            measuredTextRect.X      += Padding;

            string text = Items[ e.Index ].ToString();
            System.Drawing.Size textSize = System.Drawing.Size.Ceiling( 
                DrawUtility.MeasureString( e.Graphics, text, e.Font, text.Length, stringFormat ) );
            // Vertically centres the text inside the row.
            measuredTextRect.Y += ( measuredTextRect.Height - textSize.Height ) / 2;

            if ( null == text || text.Length == 0 )
                return;

            // Draw the item string.
            SolidBrush textBrush = Utilities.CreateSolidBrush(e.ForeColor);
            SolidBrush backBrush = Utilities.CreateSolidBrush(e.BackColor);
            {
                e.Graphics.FillRectangle( backBrush, itemRect);
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.Trimming = StringTrimming.None;
                DrawUtility.DrawString( e.Graphics, text, e.Font, textBrush, measuredTextRect, stringFormat );
            }
			textBrush.Dispose();
			backBrush.Dispose();

            // Draw the focusRect around the whole item.
            if ( ( e.State & DrawItemState.Focus ) == DrawItemState.Focus )
                ControlPaint.DrawFocusRectangle( e.Graphics, itemRect, e.ForeColor, e.BackColor );
        }

        #endregion // PRIVATE METHODS

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            if (this.DrawMode == DrawMode.OwnerDrawFixed)
                InternalDrawItem( e );

            base.OnDrawItem( e );
        }

        protected override void OnFontChanged(EventArgs e)
        {
            this.RefreshSizeCalculations( );

            base.OnFontChanged (e);
        }

        /// <summary>
        /// Re-measures only when the control gets narrower.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if ( this.Width < this.lastSize.Width)
                this.RefreshSizeCalculations();
            this.lastSize = this.Size;
            base.OnResize (e);
        }
    }

    #endregion // IndexListBox

    #region UltraGridColumnListBox
	[System.ComponentModel.ToolboxItem(false)]
    internal class UltraGridColumnListBox : IndexListBox
	{
		/// <summary>
		/// Bound columns are repainted in the system gray text colour. The index is range-checked
		/// because the list can raise a draw call when it holds no items.
		/// </summary>
		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			DrawItemEventArgs de = e;
			
			// have to check e.Index in case no columns are there
			if ( e.Index >= 0 && e.Index < this.Items.Count )
			{
				UltraGridColumn column = this.Items[e.Index] as UltraGridColumn;

				if ( null != column && column.IsBound == true )
					de = new DrawItemEventArgs(e.Graphics,e.Font,e.Bounds,e.Index,e.State,SystemColors.GrayText,e.BackColor);
			}
		
			
			base.OnDrawItem (de);
		}
	}

	#endregion
    /// <summary>
    /// Class passed to DataFilterEvent as the Operand value representing all rows
    /// where the field has '(Errors)'.
    /// </summary>
    [ Serializable() ]
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public class ErrorsClass {

        static ErrorsClass	val = null;

        internal ErrorsClass( ) {
        }

        /// <summary>
        /// Returns a value indicating the singleton instance of this class.
        /// </summary>
        public static ErrorsClass Value {
            get {
                if ( null == val ) {
                    val = new ErrorsClass( );
                }
                return val;
            }
        }

        /// <summary>
        /// Returns the String representation of this class.
        /// </summary>
        /// <returns>String representation of this class.</returns>
        public override string ToString( ) {
            return UltraGridBand.FilterErrors;
        }

        /// <summary>
        /// Returns a hashcode for this object.
        /// </summary>
        /// <returns>Hashcode for this object.</returns>
        public override int GetHashCode() {
            return -1;
        }

        /// <summary>
        /// Determines whether this instance and a specified object, which must also be a ErrorsClass object, have 
        /// the same value. Always returns True, since the class is a singleton.
        /// </summary>
        /// <param name="o">The object to compare.</param>
        /// <returns>Returns a value indicating whether the two ErrorsClass objects have the same value. Always
        /// returns True, since the class is a singleton.</returns>
        /// <seealso cref="DataRowFilterEventArgs.CompareValues"/>
        public override bool Equals( object o ) {
            return o is ErrorsClass;
        }
    }

    /// <summary>
    /// Class passed to DataFilterEvent as the Operand value representing all rows
    /// where the field has non '(Errors)'.
    /// </summary>
    [ Serializable() ]
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public class NonErrorsClass 
    {

        static NonErrorsClass	val = null;

        internal NonErrorsClass( ) {
        }

        /// <summary>
        /// Returns a value indicating the singleton instance of this class.
        /// </summary>
        public static NonErrorsClass Value {
            get {
                if ( null == val ) {
                    val = new NonErrorsClass( );
                }
                return val;
            }
        }

        /// <summary>
        /// Returns the String representation of this class.
        /// </summary>
        /// <returns>String representation of this class.</returns>
        public override string ToString( ) {
            return UltraGridBand.FilterNonErrors;
        }

        /// <summary>
        /// Returns a hashcode for this object.
        /// </summary>
        /// <returns>Hashcode for this object.</returns>
        public override int GetHashCode() {
            return -1;
        }

        /// <summary>
        /// Determines whether this instance and a specified object, which must also be a NonErrorsClass object, have 
        /// the same value. Always returns True, since the class is a singleton.
        /// </summary>
        /// <param name="o">The object to compare.</param>
        /// <returns>Returns a value indicating whether the two NonErrorsClass objects have the same value. Always
        /// returns True, since the class is a singleton.</returns>
        /// <seealso cref="DataRowFilterEventArgs.CompareValues"/>
        public override bool Equals( object o ) 
        {
            return o is NonErrorsClass;
        }
    }

    #region Drag Strategies

    #region DragEffect
    internal class DragEffect
    {
        #region Constructor
        internal DragEffect( UltraGrid grid )
        {
            this.grid = grid;
			this.dragStrategy		= null;
			this.currentCursor		= CurrentCursor.None;
            this.activeItemRect     = Rectangle.Empty;
        }
        #endregion //Constructor

        #region Setup
        /// <summary>
        /// Clears the previous drag image before asking the new strategy's header to render its
        /// own. The drop indicator style is applied only when the band's resolved settings differ
        /// from their defaults. Always returns true.
        /// </summary>
        internal bool Setup( DragStrategy strategy )
        {
            this.dragStrategy = strategy;

			// Clear out old drag bitmap
			if(this.dragDropIndicatorManager != null)
				this.dragDropIndicatorManager.InitializeDragIndicator((UIElement)null);

			// Initialize the drag bitmap from the item being dragged
			//
			if ( null != this.dragStrategy )
			{
				HeaderBase di = this.dragStrategy.GetDragBitmapItem();
				if ( null != di )
				{
					// SetDragBitmap calls back into SetBitmap, which creates the indicator manager
					// on demand.
					di.SetDragBitmap( this, this.dragStrategy.IsMultiItemDrag() );

					UltraGridBand band = di.Band;
					// The field is tested rather than the property; when SetDragBitmap did not
					// call back, no manager exists yet and the style is not applied.
					if (null != band && null != this.dragDropIndicatorManager )
					{
						Infragistics.Win.DragDropIndicatorSettings ddis = band.DragDropIndicatorSettingsResolved;

						if (ddis.ShouldSerialize())
							this.dragDropIndicatorManager.InitializeDropIndicator(ddis);
					}
				}
			}

			return true;
        }
        #endregion //Setup

        #region Private Vars
        private DragStrategy dragStrategy = null;
        private DragDropIndicatorManager dragDropIndicatorManager = null;
        private UltraGrid grid = null;
        private CurrentCursor currentCursor = Infragistics.Win.UltraWinGrid.CurrentCursor.None;
        private Rectangle activeItemRect = Rectangle.Empty;
		#endregion //Private Vars

        #region DragStrategy
        internal DragStrategy DragStrategy
        {
            get 
			{ 
			    return this.dragStrategy; 
			}
        }
		#endregion //DragStrategy

		#region DragDropIndicatorManager

		internal DragDropIndicatorManager DragDropIndicatorManager
		{
			// Created lazily on first use and kept until TerminateMove disposes it. Several
			// members use the property even when they only want to hide indicators, which creates
			// a manager.
			get
			{
				if ( this.dragDropIndicatorManager == null )
				{
					this.dragDropIndicatorManager = new DragDropIndicatorManager(Orientation.Horizontal, 
						this.grid, 0.6);
					this.dragDropIndicatorManager.DropIndicatorArrowSize = DragDropIndicatorManager.ArrowSize.Small; 
				}
				return this.dragDropIndicatorManager;
			}
		}
		#endregion //DragDropIndicatorManager

		#region SetBitmap

		internal void SetBitmap(Bitmap newBitmap, Region windowRegion, Point dragWindowOffset)
		{			
			this.DragDropIndicatorManager.DragIndicatorOffset = dragWindowOffset;
            this.DragDropIndicatorManager.InitializeDragIndicator( newBitmap, windowRegion );
         }
         #endregion //SetBitmap

        #region CurrentCursor
        internal CurrentCursor CurrentCursor
        {
            get
            {
                return this.currentCursor;
            }
            set
            {
                // Keeps the state only; assigning it never changes the system cursor.
                if ( this.currentCursor != value )
                {
                    this.currentCursor = value;
                }
            }
        }
        #endregion //CurrentCursor

        #region Display
        internal void Display()
        {
			// make the cursor and indicator visible if they exist
			//
            if ( null != this.DragDropIndicatorManager  )
                this.DragDropIndicatorManager.ShowDragIndicator();
            
			this.CurrentCursor = Infragistics.Win.UltraWinGrid.CurrentCursor.Valid;			
        }
        #endregion //Display

		#region MoveDragIndicator
		internal void MoveDragIndicator( Point mouseLoc )
		{
			// move the indicator to the mouse location
			//
			if ( null != this.dragDropIndicatorManager && this.DragDropIndicatorManager.IsDragIndicatorVisible )
			{
				this.DragDropIndicatorManager.ShowDragIndicator( mouseLoc );
			}
		}
		#endregion //MoveDragIndicator

        #region HideDragIndicator
        internal void HideDragIndicator()
        {
			// hide the drag indicator
			//
			if ( null != this.dragDropIndicatorManager )
			{
				this.DragDropIndicatorManager.HideDragIndicator();
			}
        }
        #endregion //HideDragIndicator

        #region OnDragMove
        /// <summary>
        /// Runs on every mouse move during a header drag. It updates the cursor state and the drop
        /// guides, and always moves the drag image to the screen point unless it returns early. The
        /// shortcut for a point inside activeItemRect is skipped whenever the active column scroll
        /// region position has changed since the last call.
        /// </summary>
        internal void OnDragMove( Point mouseLoc, bool isMultiSelectColumnChooser = false )
        {
            bool needToContinue = true;

            // The active col scroll region may not be available, for example while
            // a layout is being loaded.
            // 
            if ( null != this.grid && null != this.grid.ActiveColScrollRegion )
            {
                int currentScrollRegionPosition = this.grid.ActiveColScrollRegion.Position;

                // Keep track of which scroll region the last mouse point mapped to.
                // If the scroll region changed, the drop guides have to be updated
                // even though the mouse stays at the same point.
                //
                if ( this.lastColScrollRegionPosition != currentScrollRegionPosition )
                    needToContinue = false;

                // Records the position even when it is unchanged, so the next call compares
                // against the latest value.
                this.lastColScrollRegionPosition = currentScrollRegionPosition;
            }


            // Fast path: the mouse is still inside the last accepted item, so only the drag image
            // moves. activeItemRect is cleared by HideDropGuides.
            if ( needToContinue == true && this.activeItemRect.IsEmpty == false &&
                this.activeItemRect.Contains( mouseLoc ) == true )
            {
                if ( null != this.grid )
                    mouseLoc = this.grid.EditorContainerControl.PointToScreen( mouseLoc );

                // Move the indicator
                //
                this.MoveDragIndicator(mouseLoc);

                // Update the grid since when we return we may not be telling
                // the system to do it automatically.
                //
                if (null != this.grid)
                    this.grid.Update();

                return;
            }


            bool bValid = false;

			DropLocationInfo info = new DropLocationInfo();

            Rectangle itemBounds = Rectangle.Empty;

            // We should only proceed if we have a drag strategy.
            //
            if (null == this.dragStrategy)
                return;

			// Keep the original point for moving the drag indicator since the
			// validation may shift the mouse location.
			//
			Point local_mouseLoc = mouseLoc;            
			bValid = this.IsLocationValid( ref mouseLoc, info, ref itemBounds );

			if ( !bValid )
            {
                this.CurrentCursor = Infragistics.Win.UltraWinGrid.CurrentCursor.Invalid;
                this.HideDropGuides();
            }
            else
            {
                
                this.CurrentCursor = Infragistics.Win.UltraWinGrid.CurrentCursor.Valid;

                if ( this.dragStrategy.IsDropValid( mouseLoc, info, itemBounds, isMultiSelectColumnChooser ) )
                {					
					// save the item bounds
					//
					info.SetDropTargetItemBounds( itemBounds );

					bool okToShowIndicator = true;

					this.dragStrategy.GetDropLocation( info, mouseLoc, itemBounds );

                    // The guide point lies on the edge of the target where the marker is drawn. It
                    // is used below to test scroll region membership and header clipping.
                    Point dropGuidePos = CalcDropGuideDisplayPoint( itemBounds, info );

                    // If the drag location rectangle is not currently in any scroll region
                    // then we want to check if the dragging location is in any region once
                    // we adjust our rectangle by a 2-pixel padding.
                    if (this.grid.DisplayLayout != null
                        && this.grid.DisplayLayout.GetColScrollRegions(false) != null
                        && null == this.grid.DisplayLayout.GetColScrollRegions(false).GetRegionFromOrigin(dropGuidePos.X)
                        && null == this.grid.DisplayLayout.GetColScrollRegions(false).GetRegionFromOrigin(dropGuidePos.X - 2)
                        && null == this.grid.DisplayLayout.GetColScrollRegions(false).GetRegionFromOrigin(dropGuidePos.X + 2))
                    {
                        okToShowIndicator = false;
					}


                    // Don't show the drop guides if the column header area being dragged over
                    // is not visible.
                    // 
                    if ( null != info.GridItem )
                    {
                        UIElement uiel = this.grid.DisplayLayout.GetUIElement( false );

                        UIElement itemElement = null;
                        if ( null != uiel )
                        {
                            itemElement = uiel.ElementFromPoint( mouseLoc );

							// Returns without moving the drag image or calling Update, leaving any
							// guides shown by an earlier call.
							if ( null == itemElement )
								return;
                            
							UIElement groupHeaderUIElem = null;

							if ( itemElement is HeaderUIElement )
							{
								groupHeaderUIElem = itemElement;
							}
							else
							{
								groupHeaderUIElem = itemElement.GetAncestor( typeof( HeaderUIElement ) );
							}

							// The item is not under a column or group header, so the matching
							// button or band label in the group-by box is used instead, when one
							// exists.
							if ( null == groupHeaderUIElem )
							{
								// Look for the matching element in the group by box.
								//
								groupHeaderUIElem = itemElement.GetAncestor( typeof( GroupByBoxUIElement ) );
								if ( null != groupHeaderUIElem )
								{
									UIElement ele = null;
									if ( null != info.GridItem )
										ele = groupHeaderUIElem.GetDescendant( typeof( GroupByButtonUIElement ), info.GridItem );
									else if ( null != info.GroupByBand )
										ele = groupHeaderUIElem.GetDescendant( typeof( GroupByBandLabelUIElement ), info.GroupByBand );

									if ( null != ele )
										groupHeaderUIElem = ele;
								}
							}

							itemElement = groupHeaderUIElem;

                            // UI element was scrolled out view. So return after hiding the
                            // drop guides.
                            // 
                            if ( null != itemElement )
                            {
                                // A partly scrolled header still shows the guide if its clip
                                // rectangle contains the guide point or the pixel to its left, or
                                // meets a 9x9 square centred on it. This lets guides at the Right
                                // edge, which falls just outside the rectangle, still appear.
                                if ( itemElement.IsFullyVisible && okToShowIndicator )
                                    this.ShowDropGuides( info, mouseLoc, itemBounds );
                                else
                                {
                                    // If the ui element is partially scrolled out of view and its
                                    // visible part is where we need to show the drop guides, then
                                    // show it still. In other words if the intersection of the
                                    // item element rect and the drop guide rect is non-empty, then 
                                    // allow ShowDropGuides to get called.
                                    // 
                                    Rectangle groupHeaderClipRect = itemElement.ClipRect;
                                    Rectangle rect = new Rectangle( dropGuidePos.X, dropGuidePos.Y, 1, 1 );
                                    // Inflate(4,4) turns the 1x1 rectangle into a 9x9 one, giving
                                    // four pixels of tolerance on each side.
                                    rect.Inflate( 4, 4 );
                                    if ( ( groupHeaderClipRect.Contains( dropGuidePos )
                                        || groupHeaderClipRect.Contains( new Point( dropGuidePos.X - 1, dropGuidePos.Y ) )
                                        || !Rectangle.Intersect( groupHeaderClipRect, rect ).IsEmpty )
                                        && okToShowIndicator )
                                        this.ShowDropGuides( info, mouseLoc, itemBounds );
                                    else
                                        this.HideDropGuides();
                                }
                            }                            
                        }
                    }
                    else if ( okToShowIndicator )
					{
						// If dragging outside the part of the group by box that contains the buttons,
						// then don't show anything.
						//
						if ( !itemBounds.IsEmpty )
	                        this.ShowDropGuides( info, mouseLoc, itemBounds );
						else
							this.HideDropGuides();

					}
					else if ( itemBounds.IsEmpty )
						this.HideDropGuides();
                }
                else
                {

                    this.HideDropGuides();
                }
            }

            // Converts to screen coordinates because the drag indicator window is placed on the
            // screen, not in the grid's client area.
            if ( null != this.grid )
                local_mouseLoc = this.grid.EditorContainerControl.PointToScreen( local_mouseLoc );

			// Move the indicator
			//
            this.MoveDragIndicator( local_mouseLoc );

            // Update the grid since when we return we may not be telling
            // the system to do it automatically.
            //
            if ( null != this.grid )
                this.grid.Update();
		}
        #endregion //OnDragMove

		#region OnLeftButtonUp
		/// <summary>
		/// Drops only when the last drag move left the cursor Valid and the location still
		/// validates. TerminateMove runs in every case, so the indicators are always released.
		/// </summary>
		internal void OnLeftButtonUp( Point mouseLoc )
		{
			if ( null != this.dragStrategy && 
				Infragistics.Win.UltraWinGrid.CurrentCursor.Valid == this.CurrentCursor )
			{
				DropLocationInfo info = new DropLocationInfo();

				Rectangle itemBounds = Rectangle.Empty;

				if ( this.IsLocationValid( ref mouseLoc, info, ref itemBounds ) ) 
				{
					HeaderBase header = null;

                    ColScrollRegion map = ( null != this.grid ) ? this.grid.ActiveColScrollRegion : null;

                    if ( null != info )
                    {
                        HeaderBase local_header = info.IsDropTargetColumn ? (HeaderBase)info.ColumnHeader : info.GroupHeader;
                        header = local_header;
                    }

                    // Check if the header being dragged is currently visible. If so, then
                    // after the drop process is complete, scroll that header into view.
                    // This is important because otherwise the fixed columns might get
                    // scrolled and that would draw a drag indicator but the column will
                    // stick around in its original position which is confusing to the user.
                    // 
                    bool isDraggedHeaderVisible = ( null != header && null != map )
                        ? header.Band.IsHeaderFixed( map, header ) : false;

                    bool isDraggedItemFixed = true;
                    if ( null != map && null != this.dragStrategy 
                        && null != info && null != this.dragStrategy.DragItems 
                        && this.dragStrategy.DragItems.Count > 0 )
                    {
                        // We need to look at all the selected items.
                        // 
                        for ( int i = 0; isDraggedItemFixed && i < this.dragStrategy.DragItems.Count; i++ )
                        {
                            HeaderBase dragItemHeader = this.dragStrategy.DragItems[i];
                            if ( null != dragItemHeader && dragItemHeader.Band.IsHeaderFixed( map, dragItemHeader ) )
                                isDraggedItemFixed = false;
                        }
                    }


					this.dragStrategy.Drop( mouseLoc, info, itemBounds );


                    if ( null != map && null != this.dragStrategy 
                        && null != info && null != this.dragStrategy.DragItems 
                        && this.dragStrategy.DragItems.Count > 0
                        && null != header && isDraggedHeaderVisible
                        && isDraggedItemFixed )
                    {
                        HeaderBase firstNonFixedHeader = header.Band.GetFirstNonFixedHeader( map );
                        if ( null != firstNonFixedHeader )
                            map.ScrollHeaderIntoView( firstNonFixedHeader, false );
                    }
				}
			}

			this.TerminateMove();
		}
		#endregion //OnLeftButtonUp

		#region OnCancelMode
		internal void OnCancelMode()
		{
			this.TerminateMove();
		}
		#endregion //OnCancelMode

        #region TerminateMove

        /// <summary>
        /// The indicator manager is disposed and cleared here. The next access to
        /// DragDropIndicatorManager creates a new one, so every drag starts with fresh indicators.
        /// </summary>
        private bool TerminateMove()
        {
			// Goes through the property, so it creates a manager if none exists and then disposes
			// it straight away.
			this.DragDropIndicatorManager.HideDragIndicator();
			this.DragDropIndicatorManager.HideDropIndicator();

			// The DragDropIndicatorManager is cached till the drag operation is over.
			//
			if (this.dragDropIndicatorManager != null)
			{
				this.dragDropIndicatorManager.Dispose();
				this.dragDropIndicatorManager = null;
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			this.dragStrategy	= null;

			return true;
        }
        #endregion //TerminateMove

		#region ShowDropGuides

		/// <summary>
		/// Returns false and draws nothing for empty bounds, when the grid is null, or when the
		/// point is over the column chooser.
		/// </summary>
		internal bool ShowDropGuides( DropLocationInfo dropLocationInfo, Point point, Rectangle itemBounds )
		{
			if ( itemBounds.IsEmpty )
				return false;

			if ( null == this.DragDropIndicatorManager || null == this.grid)
				return false;

			bool overColumnChooser = this.grid.IsOverColumnChooser( point, false );
			if( overColumnChooser )
			{
				return false;
			}

			// get the drop point
			DropLocation	dropPoint = dropLocationInfo.DropLocation;

            // Fixed the drop location indicator coordinates for RTL grid
            //
            if (  this.grid.RightToLeft == RightToLeft.Yes )
            {
                if (dropPoint == DropLocation.Before)
                    dropPoint = DropLocation.After;
            
                else if (dropPoint == DropLocation.After)
                    dropPoint = DropLocation.Before;
            }

            // Card labels are stacked vertically, so their marker lies horizontally along the top
            // or bottom edge. Column headers get a vertical marker at the left or right edge.
            this.DragDropIndicatorManager.ShowDropIndicator( this.grid.EditorContainerControl.RectangleToScreen( itemBounds ),
                dropPoint == DropLocation.Before ? IndicatorAlignment.Near : IndicatorAlignment.Far,
                dropLocationInfo.IsDropTargetCardLabel
                    ? Orientation.Horizontal : Orientation.Vertical );

			return true;
		}
		#endregion //ShowDropGuides

		#region HideDropGuides

		internal bool HideDropGuides()
		{
			bool retVal = false;

			if ( null != this.DragDropIndicatorManager )
			{
				this.DragDropIndicatorManager.HideDropIndicator();
				retVal = true;
			}

            // Clearing the rectangle turns off the OnDragMove fast path, so the next move fully
            // revalidates.
            this.activeItemRect = Rectangle.Empty;

			return retVal;
		}
		#endregion //HideDropGuides

        #region IsLocationValid

        /// <summary>
        /// Asks the strategy twice: first at the mouse point, then (unless a grid-bag layout drag
        /// strategy is set) at a point raised by half the drag indicator height. When either check
        /// passes, point is replaced by the point that passed, so callers act on the shifted
        /// location. Example: with an indicator 20 pixels tall, a failed check at (100, 50) is
        /// retried at (100, 40).
        /// </summary>
        internal bool IsLocationValid( ref Point point, DropLocationInfo dropLocationInfo, ref Rectangle itemBounds )
        {
            if ( null == this.dragStrategy )
                return false;

            bool retVal = false;

            int indicatorHeight = 0;
			if ( null != this.DragDropIndicatorManager )
				indicatorHeight = this.DragDropIndicatorManager.DragIndicatorRectangle.Height;

            // 1. Check the unmodified point.
            // 2. If #1 fails, shift the y position of the point up by half the indicator
            //    height and check to see if it's a valid location.
            // 
			Point local_point = point;

			retVal = this.dragStrategy.IsLocationValid( local_point, dropLocationInfo, ref itemBounds );
			
			if ( retVal )
            {
                point = local_point;
				return true;
            }

			// Try the shifted point for the column drag strategy only when the mouse
			// is not inside the group by box.
			//
			if ( this.dragStrategy is DragStrategyColumn )
			{
				// For column drags, a point inside the group-by box is never retried with the
				// shift. A shifted point could land on a header above the box and report a drop
				// target the mouse is not over.
				UIElement groupByRowParentElement = this.grid.DisplayLayout.GetUIElement( false );
				groupByRowParentElement = groupByRowParentElement.GetDescendant( typeof( GroupByBoxUIElement ) );
				if ( null != groupByRowParentElement )
				{
					if ( groupByRowParentElement.DrawingRect.Contains( point ) )
						return false;
				}
			}

			// The upward shift applies only when no grid-bag layout drag strategy is set;
			// otherwise the retry uses the unmodified point.
			if ( null == this.grid.gridBagLayoutDragStrategy )
			{
				local_point.Y -= indicatorHeight / 2;				
			}

			retVal = this.dragStrategy.IsLocationValid( local_point, dropLocationInfo, ref itemBounds );

			if ( retVal )
			{
                point = local_point;
				return true;
			}
 
			// Both checks failed. dropLocationInfo and itemBounds may still hold whatever the
			// second strategy call wrote into them.
			return retVal;
        }
        #endregion //IsLocationValid

        #region CalcDropGuideDisplayPoint

        /// <summary>
        /// Card labels use X = Left, and Y = Top for Before or Bottom otherwise. Other headers use
        /// Y = Top, and X = Left for Before or Right for After. X stays 0 for any other drop
        /// location. Example: for bounds (10,20,30,15) and After, a column gives (40,20) and a card
        /// label gives (10,35).
        /// </summary>
        internal static Point CalcDropGuideDisplayPoint( Rectangle itemBounds, DropLocationInfo dropLocationInfo )
        {
            DropLocation dropPoint = dropLocationInfo.DropLocation;

            Point point = new Point( );

            if ( dropLocationInfo.IsDropTargetCardLabel )
            {
                point.X = itemBounds.X;

                if ( dropPoint == DropLocation.Before )
                    point.Y = itemBounds.Top;
                else 
                    point.Y = itemBounds.Bottom;
            }
            else
            {
                point.Y = itemBounds.Top;

                if ( dropPoint == DropLocation.Before )
                    point.X = itemBounds.Left;
                else if ( DropLocation.After == dropPoint )
                    point.X = itemBounds.Right;
            }

            return point;
        }
        #endregion // CalcDropGuideDisplayPoint

        #region Private Vars (Continued)
        /// <summary>
        /// Starts at -1 so the first drag move always fully revalidates.
        /// </summary>
        private int lastColScrollRegionPosition = -1;
		#endregion //Private Vars (Continued)
	}
	#endregion //DragEffect

	#region DropLocationInfo
	/// <summary>
	/// Describes the target of one drop test. It is filled by the drag strategy and then read by
	/// DragEffect. Level -1 and GroupBySortedColsInsertIndex -1 mean unset and default insert
	/// location.
	/// </summary>
	internal class DropLocationInfo
	{
		protected GridItemBase					gridItem;
		protected GroupHeader					groupHeader;
		protected int							level;
		protected DropLocation					dropLocation;
        protected UltraGridBand                 groupByBand;

        // The insert index of the sorted group by column when dropped at the specified
        // location. -1 means default insert location.
        //
        protected int groupBySortedColsInsertIndex = -1;

        // Maintain the item bounds instead of doing a lookup again.
        //
        private Rectangle dropTargetItemBounds = Rectangle.Empty;

		internal DropLocationInfo()
		{
			this.gridItem = null;
			this.groupHeader = null;
			this.level = -1;
            this.groupByBand = null;
		}

		internal GridItemBase						GridItem
								
		{
												get{ return this.gridItem;				}
												set{ this.gridItem = value;				}			
		}

		internal int								Level
		{
												get{ return this.level;					}
												set{ this.level = value;				}
		}

        internal UltraGridBand                      GroupByBand
        {
                                                get{ return this.groupByBand; }
                                                set{ this.groupByBand = value; }
        }

        internal int GroupBySortedColsInsertIndex
        {
			get { return this.groupBySortedColsInsertIndex; }
			set { this.groupBySortedColsInsertIndex = value; }
        }

		internal ColumnHeader					ColumnHeader
		{												
												get
												{
													return this.IsDropTargetColumn ? (ColumnHeader)this.gridItem : null; 
												}
		}

		/// <summary>
		/// Priority: the target item when it is a group, then an explicitly set group header, then
		/// the resolved group of the target column, otherwise null.
		/// </summary>
		internal GroupHeader					GroupHeader
		{		
													get					
													{
														if ( this.IsDropTargetGroup )
															return (GroupHeader)this.gridItem; 
															
														if ( null != this.groupHeader )
															return this.groupHeader;  
														
                                                        if ( this.IsDropTargetColumn )
                                                        {
                                                            UltraGridGroup group = this.ColumnHeader.Column.GroupResolved;
                                                            if ( null != group )
                                                                return group.Header;
                                                        }

                                                        return null;
													}
													set{ this.groupHeader = value;			}		
		}

		internal HeaderBase						Header	
		{		
													get	
													{
														HeaderBase retVal = this.ColumnHeader;
														if ( null == retVal )
															retVal = this.GroupHeader;
														return retVal;
													}
		}

		internal DropLocation					DropLocation	
		{						
												get{ return this.dropLocation;			}		
												set{ this.dropLocation = value;			}
		}


        internal void SetDropTargetItemBounds( Rectangle rect )
        {
                this.dropTargetItemBounds = rect; 
        }

        /// <summary>
        /// True only for a column of a card-view band whose stored bounds do not intersect the
        /// group-by box. The bounds must be set through SetDropTargetItemBounds first; until then
        /// they are empty and never intersect.
        /// </summary>
        internal bool IsDropTargetCardLabel
        {
			get
			{
				if ( !this.IsDropTargetColumn || null == this.ColumnHeader )
					return false;

				UltraGridColumn column = this.ColumnHeader.Column;
				if ( column.Band.CardView )
				{
                    // The target is not the card label when it lies in the group-by box.
                    // 
                    GroupByBox groupByBox = column.Band.Layout.HasGroupByBox ? column.Band.Layout.GroupByBox : null;
                    if ( null != groupByBox )
                    {
                        UIElement groupByBoxUIElem = groupByBox.UIElement;
                        if ( null != groupByBoxUIElem )
                        {
                            if ( groupByBoxUIElem.Rect.IntersectsWith( this.dropTargetItemBounds ) )
                                return false;
                        }
                    }

					return true;
				}

				return false;
			}
        }

        internal bool IsDropTargetColumn
        {
            get
            {
                if ( null != this.gridItem && SelectChange.Col == this.gridItem.SelectChangeType )
                    return true;

                return false;
            }
		}

		internal bool IsDropTargetGroup
		{
			get
			{
				if ( null != this.gridItem && SelectChange.Group == this.gridItem.SelectChangeType )
					return true;

				return false;
			}
        }
		
        /// <summary>
        /// True when no grid item is set, including a new or reset instance.
        /// </summary>
        internal bool IsDropTargetEmptyLevel
		{
            get
			{
                if ( null == this.gridItem)
					return true;

				return false;
			}
        }
    }
    #endregion //DropLocationInfo

	#endregion //Drag Strategies

	#region UltraDropDown

	/// <summary>
	/// A grid shown as the drop-down list of a column (through the column's ValueList): it looks up the display
	/// text of a cell's value by its ValueMember and DisplayMember columns and lets the user pick a row.
	/// </summary>
	[ ToolboxItem(true) ]
	[ DefaultEvent("InitializeLayout") ]
	public class UltraDropDown : UltraDropDownBase
	{
		#region Member Variables

		static private readonly object EVENT_INITIALIZELAYOUT	= new object();
		static private readonly object EVENT_INITIALIZEROW		= new object();
		static private readonly object EVENT_ROWSELECTED		= new object();
		static private readonly object EVENT_BEFOREDROPDOWN		= new object();
		static private readonly object EVENT_AFTERDROPDOWN		= new object();
		static private readonly object EVENT_AFTERCLOSEUP		= new object();

		private DropDownEventManager eventManager;
		private ComboKeyActionMappings keyActionMappings;
		private readonly int[] commonEventsInProgress = new int[ (int)CommonEventIds.AfterAutoSizeColumn + 1 ];

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraDropDown"/>; it stays hidden until it is dropped down.
		/// </summary>
		public UltraDropDown( )
		{
			this.Visible = false;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the object that enables, disables and tracks the drop-down's events.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DropDownEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new DropDownEventManager( this );

				return this.eventManager;
			}
		}

		/// <summary>
		/// Returns the main element of the drop-down.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return null != this.DisplayLayout ? this.DisplayLayout.UIElement as ControlUIElementBase : null; }
		}

		internal override HeaderClickAction HeaderClickActionDefault
		{
			get { return HeaderClickAction.SortSingle; }
		}

		#endregion Properties

		#region Events

		/// <summary>Occurs when the layout is initialized, after the drop-down is bound.</summary>
		[ LocalizedDescription("LD_UltraDropDown_E_InitializeLayout") ]
		public event InitializeLayoutEventHandler InitializeLayout
		{
			add		{ this.EventsOptimized.AddHandler( EVENT_INITIALIZELAYOUT, value ); }
			remove	{ this.EventsOptimized.RemoveHandler( EVENT_INITIALIZELAYOUT, value ); }
		}

		/// <summary>Occurs when a row is created or its data changes.</summary>
		[ LocalizedDescription("LD_UltraDropDown_E_InitializeRow") ]
		public event InitializeRowEventHandler InitializeRow
		{
			add		{ this.EventsOptimized.AddHandler( EVENT_INITIALIZEROW, value ); }
			remove	{ this.EventsOptimized.RemoveHandler( EVENT_INITIALIZEROW, value ); }
		}

		/// <summary>Occurs when a row of the list is selected.</summary>
		[ LocalizedDescription("LD_UltraDropDown_E_RowSelected") ]
		public event RowSelectedEventHandler RowSelected
		{
			add		{ this.EventsOptimized.AddHandler( EVENT_ROWSELECTED, value ); }
			remove	{ this.EventsOptimized.RemoveHandler( EVENT_ROWSELECTED, value ); }
		}

		/// <summary>Occurs before the list drops down; cancelling keeps it closed.</summary>
		[ LocalizedDescription("LD_UltraDropDown_E_BeforeDropDown") ]
		public event CancelEventHandler BeforeDropDown
		{
			add		{ this.EventsOptimized.AddHandler( EVENT_BEFOREDROPDOWN, value ); }
			remove	{ this.EventsOptimized.RemoveHandler( EVENT_BEFOREDROPDOWN, value ); }
		}

		/// <summary>Occurs after the list dropped down.</summary>
		[ LocalizedDescription("LD_UltraDropDown_E_AfterDropDown") ]
		public event EventHandler AfterDropDown
		{
			add		{ this.EventsOptimized.AddHandler( EVENT_AFTERDROPDOWN, value ); }
			remove	{ this.EventsOptimized.RemoveHandler( EVENT_AFTERDROPDOWN, value ); }
		}

		/// <summary>Occurs after the list closed.</summary>
		[ LocalizedDescription("LD_UltraDropDown_E_AfterCloseUp") ]
		public event EventHandler AfterCloseUp
		{
			add		{ this.EventsOptimized.AddHandler( EVENT_AFTERCLOSEUP, value ); }
			remove	{ this.EventsOptimized.RemoveHandler( EVENT_AFTERCLOSEUP, value ); }
		}

		// Calls the handlers of the event unless it is disabled, marking it in progress meanwhile.
		private void FireEvent( DropDownEventIds id, object key, EventArgs e )
		{
			if ( !this.EventManager.IsEnabled( id ) )
				return;

			Delegate handler = this.EventsOptimized[ key ];

			if ( null == handler )
				return;

			this.EventManager.IncrementInProgress( id );

			try
			{
				handler.DynamicInvoke( this, e );
			}
			catch ( System.Reflection.TargetInvocationException ex )
			{
				throw ex.InnerException;
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

		/// <summary>
		/// Fires the InitializeLayout event.
		/// </summary>
		protected internal override void FireInitializeLayout( InitializeLayoutEventArgs e )
		{
			base.FireInitializeLayout( e );
			this.FireEvent( DropDownEventIds.InitializeLayout, EVENT_INITIALIZELAYOUT, e );
		}

		/// <summary>
		/// Fires the InitializeRow event.
		/// </summary>
		protected internal override void FireInitializeRow( InitializeRowEventArgs e )
		{
			this.FireEvent( DropDownEventIds.InitializeRow, EVENT_INITIALIZEROW, e );
		}

		/// <summary>
		/// Fires the RowSelected event.
		/// </summary>
		protected override void FireRowSelected( RowSelectedEventArgs e )
		{
			this.FireEvent( DropDownEventIds.RowSelected, EVENT_ROWSELECTED, e );
		}

		/// <summary>
		/// Fires the BeforeDropDown event; returns true when a handler cancels it.
		/// </summary>
		protected override bool FireBeforeDropDown( )
		{
			CancelEventArgs e = new CancelEventArgs( );
			this.FireEvent( DropDownEventIds.BeforeDropDown, EVENT_BEFOREDROPDOWN, e );
			return e.Cancel;
		}

		/// <summary>
		/// Fires the AfterDropDown event.
		/// </summary>
		protected override void FireAfterDropDown( )
		{
			this.FireEvent( DropDownEventIds.AfterDropDown, EVENT_AFTERDROPDOWN, EventArgs.Empty );
		}

		/// <summary>
		/// Fires the AfterCloseUp event.
		/// </summary>
		protected override void FireAfterCloseUp( )
		{
			this.FireEvent( DropDownEventIds.AfterCloseUp, EVENT_AFTERCLOSEUP, EventArgs.Empty );
		}

		internal override bool FireCommonEvent( CommonEventIds id, EventArgs e, bool checkInProgress )
		{
			if ( checkInProgress && this.commonEventsInProgress[ (int)id ] > 0 )
				return false;

			this.commonEventsInProgress[ (int)id ]++;

			try
			{
				return this.RaiseCommonEvent( id, e );
			}
			finally
			{
				this.commonEventsInProgress[ (int)id ]--;
			}
		}

		/// <summary>
		/// Returns whether InitializeLayout is being fired.
		/// </summary>
		protected internal override bool InInitializeLayout
		{
			get { return this.EventManager.InProgress( DropDownEventIds.InitializeLayout ); }
		}

		/// <summary>
		/// Returns whether the drop-down or common event is being fired.
		/// </summary>
		protected internal override bool IsEventInProgress( Enum eventId )
		{
			if ( eventId is CommonEventIds )
				return this.commonEventsInProgress[ (int)(CommonEventIds)eventId ] > 0;

			return this.EventManager.InProgress( (DropDownEventIds)eventId );
		}

		#endregion Events

		#region Keys

		/// <summary>
		/// Returns the key mappings of the list; they are the combo's list keys.
		/// </summary>
		protected internal override KeyActionMappingsBase GetKeyActionMappings( )
		{
			if ( null == this.keyActionMappings )
				this.keyActionMappings = new ComboKeyActionMappings( );

			return this.keyActionMappings;
		}

		/// <summary>
		/// Returns the state bits the key mappings are matched against.
		/// </summary>
		protected internal override long GetCurrentState( )
		{
			UltraComboState state = UltraComboState.None;

			if ( this.Rows.Count > 0 )
				state |= UltraComboState.Row;

			if ( null != this.ActiveRow )
				state |= UltraComboState.RowActive;

			if ( this.IsDroppedDown )
				state |= UltraComboState.IsDroppedDown;

			return (long)state;
		}

		/// <summary>
		/// Moves the selection in the list or closes it.
		/// </summary>
		protected internal override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			IValueList valueList = this;

			switch ( (UltraComboAction)actionCode )
			{
				case UltraComboAction.NextRow:		valueList.MoveNextItemPreviousItem( false ); return true;
				case UltraComboAction.PrevRow:		valueList.MoveNextItemPreviousItem( true ); return true;
				case UltraComboAction.FirstRow:		valueList.MoveFirstItemLastItem( false ); return true;
				case UltraComboAction.LastRow:		valueList.MoveFirstItemLastItem( true ); return true;
				case UltraComboAction.PageDown:		valueList.ScrollPageUpPageDown( false ); return true;
				case UltraComboAction.PageUp:		valueList.ScrollPageUpPageDown( true ); return true;
				case UltraComboAction.CloseDropdown:valueList.CloseUp( ); return true;
			}

			return false;
		}

		#endregion Keys

		#region Active row

		/// <summary>
		/// Activating a row selects it.
		/// </summary>
		protected internal override bool OnActiveRowChange( UltraGridRow newActiveRow, bool scrollIntoView )
		{
			if ( null == newActiveRow )
				return false;

			if ( null != this.currentActiveRow )
				this.currentActiveRow.OnActiveStateChanged( false );

			this.currentActiveRow = newActiveRow;
			this.currentActiveRow.OnActiveStateChanged( true );

			if ( this.SelectedRow != newActiveRow )
				this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.SelectedRow, newActiveRow );

			return true;
		}

		/// <summary>
		/// Clears the active row.
		/// </summary>
		protected internal override bool OnActiveRowCleared( bool update )
		{
			this.currentActiveRow = null;
			return true;
		}

		#endregion Active row

		#region Dispose

		/// <summary>
		/// Releases the key mappings.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.keyActionMappings )
			{
				this.keyActionMappings.Dispose( );
				this.keyActionMappings = null;
			}

			base.Dispose( disposing );
		}

		#endregion Dispose
	}

	/// <summary>
	/// Event manager of the <see cref="UltraDropDown"/>: enables and disables its events and tracks which are in progress.
	/// </summary>
	public class DropDownEventManager : EventManagerBase
	{
		/// <summary>
		/// Initializes a new <see cref="DropDownEventManager"/> for the drop-down.
		/// </summary>
		public DropDownEventManager( UltraDropDown dropDown ) : base( (int)DropDownEventIds.AfterCloseUp + 1 )
		{
		}

		/// <summary>
		/// Returns whether the handlers of the event are being called.
		/// </summary>
		public bool InProgress( DropDownEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Returns whether the event is enabled.
		/// </summary>
		public bool IsEnabled( DropDownEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Enables or disables the event.
		/// </summary>
		public void SetEnabled( DropDownEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		internal void IncrementInProgress( DropDownEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( DropDownEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}
	}

	#endregion UltraDropDown
}
