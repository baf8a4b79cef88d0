using System;
using System.Collections;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;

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
	}
}
