#region Using directives

using System;
using System.Collections;
using System.ComponentModel;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// A component that holds rows of data in bands of columns and serves them to bound controls.
	/// Cell values are kept in the rows or supplied on demand through <see cref="CellDataRequested"/>.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "CellDataRequested" )]
	public class UltraDataSource : UltraComponentBase, IListSource, ISupportInitialize
	{
		#region Member variables

		private UltraDataBand band;
		private UltraDataRowsCollection rows;
		private int initializingCount;

		// Rows collections whose notifications were held back while binding notifications are
		// suspended; each gets a Reset when they resume. Null when not suspended.
		internal Hashtable notificationsSuspended_RowCollections;

		// A rows collection that would exist only to expose the top-most band to a binding
		// context, its rows raising no row events. GetList hands out Rows itself, so it stays null.
		internal UltraDataRowsCollection dummyRowsCollection;

		#endregion // Member variables

		#region Constructors

		public UltraDataSource( )
		{
			this.band = new UltraDataBand( this, "Band 0" );
		}

		public UltraDataSource( IContainer container ) : this( )
		{
			if ( null != container )
				container.Add( this );
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The top-most band.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraDataBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// The rows of the top-most band.
		/// </summary>
		[Browsable( false )]
		public UltraDataRowsCollection Rows
		{
			get
			{
				if ( null == this.rows )
					this.rows = new UltraDataRootRowsCollection( this.band );

				return this.rows;
			}
		}

		/// <summary>
		/// True between <see cref="SuspendBindingNotifications"/> and <see cref="ResumeBindingNotifications"/>.
		/// </summary>
		[Browsable( false )]
		public bool BindingNotificationsSuspended
		{
			get { return null != this.notificationsSuspended_RowCollections; }
		}

		internal bool IsInitializing
		{
			get { return this.initializingCount > 0; }
		}

		internal bool DesignModeInternalResolved
		{
			get { return this.DesignMode; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Holds back the list change notifications of the rows collections until
		/// <see cref="ResumeBindingNotifications"/>. Columns can't be changed meanwhile.
		/// </summary>
		public void SuspendBindingNotifications( )
		{
			if ( null == this.notificationsSuspended_RowCollections )
				this.notificationsSuspended_RowCollections = new Hashtable( );
		}

		/// <summary>
		/// Ends <see cref="SuspendBindingNotifications"/>: each rows collection that had changes sends one Reset.
		/// </summary>
		public void ResumeBindingNotifications( )
		{
			Hashtable suspendedRows = this.notificationsSuspended_RowCollections;
			this.notificationsSuspended_RowCollections = null;

			if ( null != suspendedRows )
			{
				foreach ( UltraDataRowsCollection rows in suspendedRows.Keys )
					rows.FireBindingList_Reset( );
			}
		}

		internal static void ValidateBindingNotificationsNotSuspended( UltraDataSource dataSource )
		{
			if ( null != dataSource && dataSource.BindingNotificationsSuspended )
				throw new InvalidOperationException( "The structure can't be changed while binding notifications are suspended." );
		}

		// Finds the band whose GetBindingContextDataMember is the given data member.
		internal UltraDataBand GetBandWithDataMember( string dataMember )
		{
			if ( null == dataMember )
				return null;

			string[] keys = dataMember.Split( '.' );
			if ( keys[0] != this.band.Key )
				return null;

			UltraDataBand current = this.band;
			for ( int i = 1; i < keys.Length && null != current; i++ )
				current = current.HasChildBands && current.ChildBands.Exists( keys[i] ) ? current.ChildBands[ keys[i] ] : null;

			return current;
		}

		#endregion // Methods

		#region Events

		internal void FireEvent( DataSourceEventIds id, EventArgs e )
		{
			Delegate handler = this.Events[ id ];
			if ( null == handler )
				return;

			switch ( id )
			{
				case DataSourceEventIds.CellDataRequested: ((CellDataRequestedEventHandler)handler)( this, (CellDataRequestedEventArgs)e ); break;
				case DataSourceEventIds.CellDataUpdating: ((CellDataUpdatingEventHandler)handler)( this, (CellDataUpdatingEventArgs)e ); break;
				case DataSourceEventIds.CellDataUpdated: ((CellDataUpdatedEventHandler)handler)( this, (CellDataUpdatedEventArgs)e ); break;
				case DataSourceEventIds.InitializeDataRow: ((InitializeDataRowEventHandler)handler)( this, (InitializeDataRowEventArgs)e ); break;
				case DataSourceEventIds.InitializeRowsCollection: ((InitializeRowsCollectionEventHandler)handler)( this, (InitializeRowsCollectionEventArgs)e ); break;
				case DataSourceEventIds.RowAdding: ((RowAddingEventHandler)handler)( this, (RowAddingEventArgs)e ); break;
				case DataSourceEventIds.RowAdded: ((RowAddedEventHandler)handler)( this, (RowAddedEventArgs)e ); break;
				case DataSourceEventIds.RowDeleting: ((RowDeletingEventHandler)handler)( this, (RowDeletingEventArgs)e ); break;
				case DataSourceEventIds.RowDeleted: ((RowDeletedEventHandler)handler)( this, (RowDeletedEventArgs)e ); break;
				case DataSourceEventIds.RowBeginEdit: ((RowBeginEditEventHandler)handler)( this, (RowBeginEditEventArgs)e ); break;
				case DataSourceEventIds.RowCancelEdit: ((RowCancelEditEventHandler)handler)( this, (RowCancelEditEventArgs)e ); break;
				case DataSourceEventIds.RowEndEdit: ((RowEndEditEventHandler)handler)( this, (RowEndEditEventArgs)e ); break;
			}
		}

		public event CellDataRequestedEventHandler CellDataRequested
		{
			add { this.Events.AddHandler( DataSourceEventIds.CellDataRequested, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.CellDataRequested, value ); }
		}

		public event CellDataUpdatingEventHandler CellDataUpdating
		{
			add { this.Events.AddHandler( DataSourceEventIds.CellDataUpdating, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.CellDataUpdating, value ); }
		}

		public event CellDataUpdatedEventHandler CellDataUpdated
		{
			add { this.Events.AddHandler( DataSourceEventIds.CellDataUpdated, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.CellDataUpdated, value ); }
		}

		public event InitializeDataRowEventHandler InitializeDataRow
		{
			add { this.Events.AddHandler( DataSourceEventIds.InitializeDataRow, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.InitializeDataRow, value ); }
		}

		public event InitializeRowsCollectionEventHandler InitializeRowsCollection
		{
			add { this.Events.AddHandler( DataSourceEventIds.InitializeRowsCollection, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.InitializeRowsCollection, value ); }
		}

		public event RowAddingEventHandler RowAdding
		{
			add { this.Events.AddHandler( DataSourceEventIds.RowAdding, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.RowAdding, value ); }
		}

		public event RowAddedEventHandler RowAdded
		{
			add { this.Events.AddHandler( DataSourceEventIds.RowAdded, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.RowAdded, value ); }
		}

		public event RowDeletingEventHandler RowDeleting
		{
			add { this.Events.AddHandler( DataSourceEventIds.RowDeleting, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.RowDeleting, value ); }
		}

		public event RowDeletedEventHandler RowDeleted
		{
			add { this.Events.AddHandler( DataSourceEventIds.RowDeleted, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.RowDeleted, value ); }
		}

		public event RowBeginEditEventHandler RowBeginEdit
		{
			add { this.Events.AddHandler( DataSourceEventIds.RowBeginEdit, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.RowBeginEdit, value ); }
		}

		public event RowCancelEditEventHandler RowCancelEdit
		{
			add { this.Events.AddHandler( DataSourceEventIds.RowCancelEdit, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.RowCancelEdit, value ); }
		}

		public event RowEndEditEventHandler RowEndEdit
		{
			add { this.Events.AddHandler( DataSourceEventIds.RowEndEdit, value ); }
			remove { this.Events.RemoveHandler( DataSourceEventIds.RowEndEdit, value ); }
		}

		#endregion // Events

		#region IListSource

		// A control bound without a data member sees the top-most band's rows.
		bool IListSource.ContainsListCollection
		{
			get { return false; }
		}

		IList IListSource.GetList( )
		{
			return this.Rows;
		}

		#endregion // IListSource

		#region ISupportInitialize

		void ISupportInitialize.BeginInit( )
		{
			this.initializingCount++;
		}

		void ISupportInitialize.EndInit( )
		{
			if ( this.initializingCount > 0 )
				this.initializingCount--;
		}

		#endregion // ISupportInitialize
	}
}
