using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The element where one row scroll region and one column scroll region intersect; it holds the
	/// rows and headers that show in that part of the data area.
	/// </summary>
	public class RowColRegionIntersectionUIElement : UIElement
	{
		#region Private Members

		private RowScrollRegion rowScrollRegion;
		private ColScrollRegion colScrollRegion;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="RowColRegionIntersectionUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element</param>
		public RowColRegionIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The row scroll region of this intersection.
		/// </summary>
		public RowScrollRegion RowScrollRegion
		{
			get { return this.rowScrollRegion; }
		}

		/// <summary>
		/// The column scroll region of this intersection.
		/// </summary>
		public ColScrollRegion ColScrollRegion
		{
			get { return this.colScrollRegion; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Sets the two scroll regions this element stands for.
		/// </summary>
		internal void Initialize( RowScrollRegion rsr, ColScrollRegion csr )
		{
			if ( this.rowScrollRegion != rsr || this.colScrollRegion != csr )
				this.DirtyChildElements();

			this.rowScrollRegion = rsr;
			this.colScrollRegion = csr;
		}

		/// <summary>
		/// Returns the row scroll region or column scroll region when one of their types is asked for,
		/// so that GetDescendant finds the intersection by both regions.
		/// </summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type )
			{
				if ( null != this.rowScrollRegion && type.IsInstanceOfType( this.rowScrollRegion ) )
					return this.rowScrollRegion;

				if ( null != this.colScrollRegion && type.IsInstanceOfType( this.colScrollRegion ) )
					return this.colScrollRegion;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Places the band headers and the elements of the rows the row scroll region shows, in
		/// the column scroll region, reusing the old elements of the same rows.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			if ( null != this.rowScrollRegion && null != this.colScrollRegion )
			{
				foreach ( VisibleRow visibleRow in this.rowScrollRegion.VisibleRows )
				{
					UltraGridRow row = visibleRow.Row;
					UltraGridBand band = visibleRow.Band;
					if ( null == row || null == band )
						continue;

					Rectangle rowRect = visibleRow.GetDimensions( this.colScrollRegion, VisibleRowDimensions.OutsideRow, DimOriginBase.OnScreen );

					if ( visibleRow.HasHeader )
					{
						BandHeadersUIElement headers = (BandHeadersUIElement)UIElement.ExtractExistingElement( oldElements, typeof( BandHeadersUIElement ), true );
						if ( null == headers )
							headers = new BandHeadersUIElement( this, band, false, row.ParentCollection, row );
						else
							headers.InitializeBand( band, false, row.ParentCollection, row );

						headers.Rect = new Rectangle( rowRect.X, this.rowScrollRegion.Origin + visibleRow.GetTop( ), rowRect.Width, band.GetTotalHeaderHeight( ) );
						this.ChildElements.Add( headers );
					}

					UIElement rowElem = null;
					for ( int i = 0; null != oldElements && i < oldElements.Count; i++ )
					{
						UIElement elem = oldElements[i];
						if ( null != elem && !elem.Disposed && row.IsUIElementCompatible( this, elem ) && row.HasSameContext( this, elem ) )
						{
							oldElements[i] = null;
							rowElem = elem;
							break;
						}
					}

					if ( null == rowElem )
						rowElem = row.CreateRowUIElement( this );

					row.InitializeUIElement( rowElem );
					if ( rowElem is RowUIElementBase )
						( (RowUIElementBase)rowElem ).InitializeVisibleRow( visibleRow );

					rowElem.Rect = rowRect;
					this.ChildElements.Add( rowElem );
				}

				// The headers that stay at the top of the region go over the rows scrolled under them.
				UltraGridLayout layout = this.rowScrollRegion.Layout;
				if ( null != layout && layout.ViewStyleImpl.HasFixedHeaders )
				{
					UltraGridBand[] headerBands = new UltraGridBand[ layout.SortedBands.Count ];
					int headerBandCount = 0;
					layout.ViewStyleImpl.GetFixedHeaderBands( this.rowScrollRegion.VisibleRows, headerBands, ref headerBandCount );

					int top = this.rowScrollRegion.Origin;
					for ( int i = 0; i < headerBandCount; i++ )
					{
						UltraGridBand band = headerBands[i];
						if ( null == band || band.Hidden || !layout.ViewStyleImpl.BandHasFixedHeaders( band ) )
							continue;

						RowsCollection rows = 0 == band.HierarchicalLevel ? layout.Rows : null;
						BandHeadersUIElement headers = (BandHeadersUIElement)UIElement.ExtractExistingElement( oldElements, typeof( BandHeadersUIElement ), true );
						if ( null == headers )
							headers = new BandHeadersUIElement( this, band, false, rows, null );
						else
							headers.InitializeBand( band, false, rows, null );

						int height = band.GetTotalHeaderHeight( );
						int origin = this.colScrollRegion.GetBandOrigin( band ) - ( this.colScrollRegion.Position - this.colScrollRegion.Origin );
						headers.Rect = new Rectangle( origin, top, this.colScrollRegion.GetBandExtent( band ), height );
						this.ChildElements.Add( headers );

						if ( layout.ViewStyleImpl.HasMultiRowTiers )
							continue;

						top += height;
					}
				}
			}

			if ( null != oldElements )
				oldElements.DisposeElements( );
		}

		/// <summary>
		/// Takes the row element of the given row out of the old elements, so that it is reused, and
		/// returns it; null when there is none.
		/// </summary>
		internal static UIElement ExtractRowElement( UIElement parent, UIElementsCollection elements, UltraGridRow row )
		{
			if ( null == elements || null == row )
				return null;

			for ( int i = 0; i < elements.Count; i++ )
			{
				RowUIElementBase rowElem = elements[i] as RowUIElementBase;

				if ( null != rowElem && !rowElem.Disposed && rowElem.Row == row )
				{
					elements[i] = null;
					return rowElem;
				}
			}

			return null;
		}

		internal void RaiseUIAutomationEventInternal( AutomationEventIds automationEventId )
		{
			this.RaiseUIAutomationEvent( automationEventId );
		}

		internal void RaiseUIAutomationPropertyChangedEventInternal( AutomationPropertyIds propertyId, object oldValue, object newValue )
		{
			this.RaiseUIAutomationPropertyChangedEvent( propertyId, oldValue, newValue );
		}

		#endregion //Methods

		#region UI Automation

		// One stub per row, rows collection (band headers) or cell, so each item keeps one provider.
		private Dictionary<object, FragmentUIAProviderStub> uiaStubs;

		private TStub GetStub<TStub>( object context, Func<TStub> create ) where TStub : FragmentUIAProviderStub
		{
			if ( null == context )
				return null;

			if ( null == this.uiaStubs )
				this.uiaStubs = new Dictionary<object, FragmentUIAProviderStub>( );

			FragmentUIAProviderStub stub;
			if ( !this.uiaStubs.TryGetValue( context, out stub ) )
			{
				stub = create( );
				this.uiaStubs[ context ] = stub;
			}

			return stub as TStub;
		}

		/// <summary>
		/// Returns the UI automation stub of a row shown in this intersection; a summary row gets a stub that
		/// also serves its summary values.
		/// </summary>
		internal RowUiaProviderStubBase GetRowUiaProviderStub( UltraGridRow row )
		{
			if ( row is UltraGridSummaryRow )
				return this.GetStub<RowUiaProviderStubBase>( row, delegate { return new SummaryRowUiaProviderStub( this, row ); } );

			return this.GetStub<RowUiaProviderStubBase>( row, delegate { return new RowUiaProviderStub( this, row ); } );
		}

		/// <summary>
		/// Returns the UI automation stub of the column headers shown over the rows.
		/// </summary>
		internal BandHeadersUiaProviderStub GetBandHeadersUiaProviderStub( RowsCollection rows )
		{
			return this.GetStub<BandHeadersUiaProviderStub>( rows, delegate { return new BandHeadersUiaProviderStub( this, rows ); } );
		}

		/// <summary>
		/// Returns the UI automation stub of the label area that card view shows once for the cards of a rows collection.
		/// </summary>
		internal CardMergedLabelAreaUiaProviderStub GetCardMergedLabelAreaUiaProviderStub( RowsCollection rows )
		{
			object key = new KeyValuePair<RowsCollection, Type>( rows, typeof( CardMergedLabelAreaUiaProviderStub ) );
			return this.GetStub<CardMergedLabelAreaUiaProviderStub>( key, delegate { return new CardMergedLabelAreaUiaProviderStub( this, rows ); } );
		}

		/// <summary>
		/// Base of the UI automation stubs of the items shown in the intersection: their parent is the stub given
		/// (or the grid), their bounds are those of the item's element on the screen.
		/// </summary>
		public abstract class IntersectionItemUiaProviderStub : FragmentUIAProviderStub
		{
			private readonly RowColRegionIntersectionUIElement intersection;
			private readonly FragmentUIAProviderStub parentStub;

			internal IntersectionItemUiaProviderStub( RowColRegionIntersectionUIElement intersection, object context, FragmentUIAProviderStub parentStub )
				: base( context )
			{
				this.intersection = intersection;
				this.parentStub = parentStub;
			}

			internal RowColRegionIntersectionUIElement Intersection
			{
				get { return this.intersection; }
			}

			/// <summary>
			/// The element that shows the item, or null when it is scrolled out of view.
			/// </summary>
			protected virtual UIElement GetElement( )
			{
				return this.intersection.GetDescendant( typeof( UIElement ), this.Context );
			}

			public override Rectangle GetBoundingRectangle( )
			{
				UIElement element = this.GetElement( );
				Control control = null != element ? element.Control : null;

				return null != control ? control.RectangleToScreen( element.Rect ) : Rectangle.Empty;
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot( )
			{
				return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement( this.intersection );
			}

			public override IRawElementProviderFragment GetParent( )
			{
				return null != this.parentStub ? this.parentStub.Provider : this.GetFragmentRoot( );
			}

			protected internal override FragmentUIAProviderStub GetParentStub( )
			{
				return this.parentStub;
			}

			protected override Control GetMarshallingControl( )
			{
				return this.intersection.Control;
			}

			protected override bool GetIsEnabled( )
			{
				return this.intersection.Enabled;
			}

			protected override bool GetIsKeyboardFocusable( )
			{
				return false;
			}
		}

		/// <summary>
		/// The UI automation stub of a row.
		/// </summary>
		public abstract class RowUiaProviderStubBase : IntersectionItemUiaProviderStub
		{
			internal RowUiaProviderStubBase( RowColRegionIntersectionUIElement intersection, UltraGridRow row )
				: base( intersection, row, null )
			{
			}

			/// <summary>
			/// The row.
			/// </summary>
			public UltraGridRow Row
			{
				get { return this.Context as UltraGridRow; }
			}

			public override ControlType GetControlType( )
			{
				return ControlType.DataItem;
			}

			protected override UIElement GetElement( )
			{
				return this.Intersection.GetDescendant( typeof( RowUIElementBase ), this.Row );
			}
		}

		/// <summary>
		/// The UI automation stub of a data row: it serves the stubs of its cells.
		/// </summary>
		public class RowUiaProviderStub : RowUiaProviderStubBase
		{
			private Dictionary<UltraGridCell, CellUiaProviderStub> cellStubs;

			private CardLabelAreaUiaProviderStub cardLabelAreaStub;
			private Dictionary<HeaderBase, HeaderUiaProviderStub> layoutItemStubs;

			internal RowUiaProviderStub( RowColRegionIntersectionUIElement intersection, UltraGridRow row )
				: base( intersection, row )
			{
			}

			/// <summary>
			/// Returns the stub of the label area of the row's card.
			/// </summary>
			internal CardLabelAreaUiaProviderStub GetCardLabelAreaUiaProviderStub( )
			{
				if ( null == this.cardLabelAreaStub )
					this.cardLabelAreaStub = new CardLabelAreaUiaProviderStub( this.Intersection, this );

				return this.cardLabelAreaStub;
			}

			/// <summary>
			/// Returns the stub of a header shown among the cells of the row (row layout).
			/// </summary>
			internal HeaderUiaProviderStub GetLayoutItemUiaProviderStub( HeaderBase header )
			{
				if ( null == header )
					return null;

				if ( null == this.layoutItemStubs )
					this.layoutItemStubs = new Dictionary<HeaderBase, HeaderUiaProviderStub>( );

				HeaderUiaProviderStub stub;
				if ( !this.layoutItemStubs.TryGetValue( header, out stub ) )
				{
					stub = new HeaderUiaProviderStub( this.Intersection, header, this );
					this.layoutItemStubs[ header ] = stub;
				}

				return stub;
			}

			/// <summary>
			/// Returns the stub of a cell of the row.
			/// </summary>
			internal CellUiaProviderStub GetCellUiaProviderStub( UltraGridCell cell )
			{
				if ( null == cell )
					return null;

				if ( null == this.cellStubs )
					this.cellStubs = new Dictionary<UltraGridCell, CellUiaProviderStub>( );

				CellUiaProviderStub stub;
				if ( !this.cellStubs.TryGetValue( cell, out stub ) )
				{
					stub = new CellUiaProviderStub( this.Intersection, cell, this );
					this.cellStubs[ cell ] = stub;
				}

				return stub;
			}
		}

		/// <summary>
		/// The UI automation stub of a cell; while the cell is edited, its editor's stub provides the parts under
		/// the mouse.
		/// </summary>
		public class CellUiaProviderStub : IntersectionItemUiaProviderStub
		{
			internal CellUiaProviderStub( RowColRegionIntersectionUIElement intersection, UltraGridCell cell, FragmentUIAProviderStub rowStub )
				: base( intersection, cell, rowStub )
			{
			}

			/// <summary>
			/// The cell.
			/// </summary>
			public UltraGridCell Cell
			{
				get { return this.Context as UltraGridCell; }
			}

			/// <summary>
			/// The stub of the editor while the cell is in edit mode, otherwise null.
			/// </summary>
			public EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorUIAProviderStub
			{
				get
				{
					UltraGridCell cell = this.Cell;
					EmbeddableEditorBase editor = null != cell && cell.IsInEditMode ? cell.EditorResolved : null;
					EmbeddableUIElementBase element = null != editor ? editor.ElementBeingEdited : null;

					if ( null == element )
						return null;

					FragmentRootUIAProviderStub root = Infragistics.Win.UIAutomation.Utilities.GetStub( this.GetFragmentRoot( ) ) as FragmentRootUIAProviderStub;
					return editor.CreateUIAutomationProvider( this, root, element.Owner, element.OwnerContext );
				}
			}

			public override ControlType GetControlType( )
			{
				return ControlType.Custom;
			}

			protected override UIElement GetElement( )
			{
				return this.Intersection.GetDescendant( typeof( CellUIElementBase ), this.Cell );
			}
		}

		/// <summary>
		/// The UI automation stub of a summary row: it serves the stubs of its summary values.
		/// </summary>
		public class SummaryRowUiaProviderStub : RowUiaProviderStubBase
		{
			private Dictionary<SummaryValue, SummaryValueUiaProviderStub> valueStubs;

			internal SummaryRowUiaProviderStub( RowColRegionIntersectionUIElement intersection, UltraGridRow row )
				: base( intersection, row )
			{
			}

			/// <summary>
			/// Returns the stub of a summary value shown in the row.
			/// </summary>
			internal SummaryValueUiaProviderStub GetSummaryValueUiaProviderStub( SummaryValue summaryValue )
			{
				if ( null == summaryValue )
					return null;

				if ( null == this.valueStubs )
					this.valueStubs = new Dictionary<SummaryValue, SummaryValueUiaProviderStub>( );

				SummaryValueUiaProviderStub stub;
				if ( !this.valueStubs.TryGetValue( summaryValue, out stub ) )
				{
					stub = new SummaryValueUiaProviderStub( this.Intersection, summaryValue, this );
					this.valueStubs[ summaryValue ] = stub;
				}

				return stub;
			}

			protected override UIElement GetElement( )
			{
				return this.Intersection.GetDescendant( typeof( SummaryFooterUIElement ), this.Row );
			}
		}

		/// <summary>
		/// The UI automation stub of a summary value.
		/// </summary>
		public class SummaryValueUiaProviderStub : IntersectionItemUiaProviderStub
		{
			internal SummaryValueUiaProviderStub( RowColRegionIntersectionUIElement intersection, SummaryValue summaryValue, FragmentUIAProviderStub rowStub )
				: base( intersection, summaryValue, rowStub )
			{
			}

			public override ControlType GetControlType( )
			{
				return ControlType.Text;
			}
		}

		/// <summary>
		/// Base of the stubs of the areas that show headers: it serves the stubs of its headers.
		/// </summary>
		public abstract class HeaderAreaUiaProviderStub : IntersectionItemUiaProviderStub
		{
			private Dictionary<HeaderBase, HeaderUiaProviderStub> headerStubs;

			internal HeaderAreaUiaProviderStub( RowColRegionIntersectionUIElement intersection, object context, FragmentUIAProviderStub parentStub )
				: base( intersection, context, parentStub )
			{
			}

			/// <summary>
			/// Returns the stub of a header shown in the area.
			/// </summary>
			internal HeaderUiaProviderStub GetHeaderUiaProviderStub( HeaderBase header )
			{
				if ( null == header )
					return null;

				if ( null == this.headerStubs )
					this.headerStubs = new Dictionary<HeaderBase, HeaderUiaProviderStub>( );

				HeaderUiaProviderStub stub;
				if ( !this.headerStubs.TryGetValue( header, out stub ) )
				{
					stub = new HeaderUiaProviderStub( this.Intersection, header, this );
					this.headerStubs[ header ] = stub;
				}

				return stub;
			}

			public override ControlType GetControlType( )
			{
				return ControlType.Header;
			}
		}

		/// <summary>
		/// The UI automation stub of a column, group or band header.
		/// </summary>
		public class HeaderUiaProviderStub : IntersectionItemUiaProviderStub
		{
			internal HeaderUiaProviderStub( RowColRegionIntersectionUIElement intersection, HeaderBase header, FragmentUIAProviderStub parentStub )
				: base( intersection, header, parentStub )
			{
			}

			public override ControlType GetControlType( )
			{
				return ControlType.HeaderItem;
			}

			protected override UIElement GetElement( )
			{
				return this.Intersection.GetDescendant( typeof( HeaderUIElement ), this.Context );
			}
		}

		/// <summary>
		/// The UI automation stub of the label area of a card.
		/// </summary>
		public class CardLabelAreaUiaProviderStub : HeaderAreaUiaProviderStub
		{
			internal CardLabelAreaUiaProviderStub( RowColRegionIntersectionUIElement intersection, RowUiaProviderStub rowStub )
				: base( intersection, rowStub.Row, rowStub )
			{
			}
		}

		/// <summary>
		/// The UI automation stub of the label area shown once for the cards of a rows collection.
		/// </summary>
		public class CardMergedLabelAreaUiaProviderStub : HeaderAreaUiaProviderStub
		{
			internal CardMergedLabelAreaUiaProviderStub( RowColRegionIntersectionUIElement intersection, RowsCollection rows )
				: base( intersection, rows, null )
			{
			}
		}

		/// <summary>
		/// The UI automation stub of the column headers shown over a rows collection.
		/// </summary>
		public class BandHeadersUiaProviderStub : HeaderAreaUiaProviderStub
		{
			internal BandHeadersUiaProviderStub( RowColRegionIntersectionUIElement intersection, RowsCollection rows )
				: base( intersection, rows, null )
			{
			}

			protected override UIElement GetElement( )
			{
				return this.Intersection.GetDescendant( typeof( BandHeadersUIElement ), this.Context );
			}
		}

		#endregion //UI Automation

		#region Accessibility

		/// <summary>
		/// The accessible object of the intersection: a table whose children are the accessible rows and headers
		/// shown in it.
		/// </summary>
		public class RowColRegionAccessibleObject : AccessibleObjectWrapper
		{
			private readonly RowColRegionIntersectionUIElement element;

			/// <summary>
			/// Creates the accessible object of the intersection element.
			/// </summary>
			public RowColRegionAccessibleObject( RowColRegionIntersectionUIElement element )
			{
				if ( null == element )
					throw new ArgumentNullException( "element" );

				this.element = element;
			}

			/// <summary>
			/// The intersection's rectangle on the screen.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Control control = this.element.Control;
					return null != control ? control.RectangleToScreen( this.element.Rect ) : Rectangle.Empty;
				}
			}

			/// <summary>
			/// The intersection shows its rows as a table.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Table; }
			}

			/// <summary>
			/// The grid's accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					Control control = this.element.Control;
					return null != control ? control.AccessibilityObject : null;
				}
			}

			/// <summary>
			/// The number of accessible elements shown in the intersection.
			/// </summary>
			public override int GetChildCount( )
			{
				int count = 0;

				foreach ( UIElement child in this.element.ChildElements )
				{
					if ( child.IsAccessibleElement )
						count++;
				}

				return count;
			}

			/// <summary>
			/// The accessible object of the index-th accessible element shown in the intersection.
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				foreach ( UIElement child in this.element.ChildElements )
				{
					if ( child.IsAccessibleElement && index-- == 0 )
						return child.AccessibilityInstance;
				}

				return null;
			}

			/// <summary>
			/// The grid control.
			/// </summary>
			protected override Control GetMarshallingControl( )
			{
				return this.element.Control;
			}
		}

		#endregion //Accessibility
	}
}
