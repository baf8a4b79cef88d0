/*
 * Lays out the column headers of the list view inside the header area. On each layout it walks the
 * visible columns using their cached widths, skips those scrolled off to the left, and stops once
 * a header passes the control's right edge. Existing header elements are reused where possible.
 * Leftover space is filled by a header with no column, unless Details view auto-fits its columns.
 * While the drag manager reports a drag in progress, a floating header for the dragged column is
 * added last, placed at the mouse X minus the grab offset. Appearance is resolved in stages, with
 * the ultimate defaults applied after the base element's own appearance.
 */
using System.Collections.Generic;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Container for the column headers of an <see cref="UltraListView"/> instance
	/// </summary>
	/// 
	public class UltraListViewColumnHeaderAreaUIElement : UIElement
	{
		#region Private/Internal Vars

		/// <summary>
		/// Looked up from Control on first use and cached.
		/// </summary>
		private UltraListView listView = null;

		#endregion

		#region Constructor

        public UltraListViewColumnHeaderAreaUIElement(UltraListViewUIElement parent) : base(parent)
        {
        }

		#endregion

		#region Public Properties

		/// <summary>
		/// The list view that is associated with this element
		/// </summary>
		public UltraListView ListView
		{
			get
			{
				if (this.listView == null)
					this.listView = this.Control as UltraListView;

				return this.listView;
			}
		}

		/// <summary>
		/// Overrides <see cref="UIElement.ClipChildren"/>
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Overridden. Resolves the appearance for this element.
		/// </summary>
		/// <param name="appearance">(ref)The Appearance object to modify.</param>
		/// <param name="requestedProps">(ref)A AppearancePropFlags object representing the requested properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Resolve the header appearance without the ultimate defaults first.
			this.ListView.ResolveColumnHeaderAppearance(ref appearance, ref requestedProps, false);

			base.InitAppearance (ref appearance, ref requestedProps);

			// Resolve the ultimate defaults afterwards.
			this.ListView.ResolveColumnHeaderAppearanceUltimateDefaults(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
            UIElementsCollection			childElements		= this.ChildElements;
            // The previous children stay in a local so that header elements can be taken back out
            // of it for reuse while the new layout is added to ChildElements.
            childElementsCollection = null;


			UltraListView					listView			= this.ListView;
			VisibleColumnsCollection		columnsCollection	= listView.VisibleColumns;
			int								columnCount			= columnsCollection.Count;

			Rectangle						rectColumn			= this.RectInsideBorders;
			Rectangle						rectColumnDef		= rectColumn;

			Point							scrollPos			= listView.ScrollManager.ScrollPosition;

			// Headers start shifted left by the horizontal scroll offset. For example, with offset
			// 150 and two 100-pixel columns, the first column ends at total 100, which is less
			// than 150, so it is skipped. The second column is placed starting 50 pixels left of
			// the area.
			rectColumn.X -= scrollPos.X;

			Rectangle						rectControl			= this.ControlElement.RectInsideBorders;

			int								totalColumnsWidth	= 0;

			UltraListViewColumnHeaderUIElement	addedElement	= null;

			// Retrieve the column widths once before looping.
			List<int>						columnWidths		= columnsCollection.ColumnWidths;
			
			for ( int i = 0; i < columnCount; i++ )
            {
				UltraListViewColumnBase		column				= columnsCollection[i];
				int							columnWidth			= columnWidths[i];

				// accumulate the total
				totalColumnsWidth += columnWidth;

                // Skip columns that are scrolled off
                //
                if ( scrollPos.X > totalColumnsWidth )
                {
					// Skipped columns still advance X, so later headers keep their scrolled
					// positions.
					rectColumn.X += columnWidth;
                    continue;
                }
				
				// Reuses an existing header element from the old collection when one is available,
				// and creates a new one otherwise.
				addedElement = UltraListViewColumnHeaderUIElement.ExtractExistingElement( childElements, typeof(UltraListViewColumnHeaderUIElement), true ) as UltraListViewColumnHeaderUIElement;

				if ( addedElement != null )
				{
					addedElement.Initialize( column );
				}
				else
				{
					addedElement = new UltraListViewColumnHeaderUIElement( this, column );
				}


				rectColumn.Width = columnWidth;

				addedElement.Rect = rectColumn;	                               
                
                this.ChildElements.Add( addedElement );

                rectColumn.X += columnWidth;

				// Columns past the control's right edge are not laid out.
				if ( rectColumn.X > rectControl.Right )
                    break;
            }

			bool AutoFitColumnsResolved = listView.View == Infragistics.Win.UltraWinListView.UltraListViewStyle.Details && listView.ViewSettingsDetails.AutoFitColumnsResolved;
			// The dummy header has a null column and the metrics width. It fills the space after
			// the last column only when columns end before the control's right edge and auto-fit
			// does not apply.
			if(!AutoFitColumnsResolved && rectColumn.X < rectControl.Right )
			{
				int dummyHeaderWidth = listView.Metrics.DummyColumnHeaderWidth;
				if (dummyHeaderWidth > 0)
				{
					
					addedElement = UltraListViewColumnHeaderUIElement.ExtractExistingElement( childElements, typeof(UltraListViewColumnHeaderUIElement), true ) as UltraListViewColumnHeaderUIElement;

					if ( addedElement != null )
					{
						addedElement.Initialize( null );
					}
					else
					{
						addedElement = new UltraListViewColumnHeaderUIElement( this, null );
					}

					rectColumn.Width = dummyHeaderWidth;
					addedElement.Rect = rectColumn;
					this.ChildElements.Add(addedElement);
				}
				
			}

			// Add element representing floating columns
			//
			UltraListViewColumnDragManager			dragManager = listView.ColumnDragManager;
			// Added after the regular headers. ColumnHeaderElementFromPoint skips this element, so
			// drop targets come from the headers beneath it.
			if ( dragManager.IsDragInProgress )
			{
				UltraListViewColumnBase	columnFloat		= dragManager.DragSourceColumn;
				UltraListViewDragColumnHeaderUIElement floatElement = null;

				floatElement = UltraListViewColumnHeaderUIElement.ExtractExistingElement( childElements, typeof(UltraListViewDragColumnHeaderUIElement), true ) as UltraListViewDragColumnHeaderUIElement;

				if ( null != floatElement )
				{
					floatElement.Initialize( columnFloat );
				}
				else
				{
					floatElement	= new UltraListViewDragColumnHeaderUIElement( this, columnFloat );
				}

				Point		mousePos		= listView.PointToClient( Control.MousePosition );
				int			deltaPos		= dragManager.DragSourceColumnPixelDelta;
				// For example, with the mouse at X 230 and a grab offset of 30, the floating
				// header starts at 200. It spans the header area's original unscrolled rectangle
				// vertically and takes the dragged column's resolved width.
				int			floatPosX		= mousePos.X - deltaPos;

				Rectangle	rectFloat		= rectColumnDef;
							rectFloat.X		= floatPosX;
							rectFloat.Width	= columnFloat.SettingsResolved.Width;

				floatElement.Rect			= rectFloat;

				this.ChildElements.Add( floatElement );
			}
		}

		/// <summary>
		/// Overridden. Does nothing.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{ 
			// Base class expects DrawParams to be set which we don't care about
		}
		#endregion Public Methods
	}
}
