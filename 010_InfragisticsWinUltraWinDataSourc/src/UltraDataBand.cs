#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// A band of an <see cref="UltraDataSource"/>: the columns of its rows and its child bands.
	/// </summary>
	public class UltraDataBand : KeyedSubObjectBase
	{
		#region Member variables

		// Set on the top-most band only; child bands reach the data source through their parent.
		private UltraDataSource dataSource;
		private UltraDataBandsCollection parentCollection;
		private UltraDataColumnsCollection columns;
		private UltraDataBandsCollection childBands;
		private UltraDataBandPropertyDescriptor propertyDescriptor;
		private DefaultableBoolean allowAdd = DefaultableBoolean.Default;
		private DefaultableBoolean allowDelete = DefaultableBoolean.Default;
		private DefaultableBoolean readOnly = DefaultableBoolean.Default;

		// Child rows of an add-row that was removed on CancelEdit, kept for the notifications
		// sent after the removal.
		internal WeakReference tempNotificationRowsCollection;

		#endregion // Member variables

		#region Constructors

		/// <summary>
		/// Creates a band with the specified key, to be added to a band's child bands with AddRange.
		/// </summary>
		public UltraDataBand( string key ) : base( key )
		{
		}

		internal UltraDataBand( UltraDataSource dataSource, string key ) : base( key )
		{
			this.dataSource = dataSource;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The columns of the band's rows.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraDataColumnsCollection Columns
		{
			get
			{
				if ( null == this.columns )
					this.columns = new UltraDataColumnsCollection( this );

				return this.columns;
			}
		}

		/// <summary>
		/// The child bands of this band.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraDataBandsCollection ChildBands
		{
			get
			{
				if ( null == this.childBands )
					this.childBands = new UltraDataBandsCollection( this );

				return this.childBands;
			}
		}

		/// <summary>
		/// The parent band, or null for the top-most band.
		/// </summary>
		[Browsable( false )]
		public UltraDataBand ParentBand
		{
			get { return null != this.parentCollection ? this.parentCollection.Band : null; }
		}

		/// <summary>
		/// The data source the band belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraDataSource DataSource
		{
			get { return null != this.ParentBand ? this.ParentBand.DataSource : this.dataSource; }
		}

		/// <summary>
		/// The position of the band among its parent's child bands, 0 for the top-most band, -1
		/// once it was removed.
		/// </summary>
		[Browsable( false )]
		public int Index
		{
			get
			{
				if ( null != this.parentCollection )
					return this.parentCollection.IndexOf( this );

				return this.IsTopMostBand ? 0 : -1;
			}
		}

		/// <summary>
		/// Whether rows can be added through data binding. Default allows it unless the band is read-only.
		/// </summary>
		public DefaultableBoolean AllowAdd
		{
			get { return this.allowAdd; }
			set { this.allowAdd = value; }
		}

		/// <summary>
		/// Whether rows can be deleted through data binding. Default allows it unless the band is read-only.
		/// </summary>
		public DefaultableBoolean AllowDelete
		{
			get { return this.allowDelete; }
			set { this.allowDelete = value; }
		}

		/// <summary>
		/// Whether the band's rows are read-only for data binding.
		/// </summary>
		public DefaultableBoolean ReadOnly
		{
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}

		#endregion // Properties

		#region Internal properties

		internal bool ReadOnlyResolved
		{
			get { return DefaultableBoolean.True == this.readOnly; }
		}

		internal bool AllowAddResolved
		{
			get { return DefaultableBoolean.Default == this.allowAdd ? ! this.ReadOnlyResolved : DefaultableBoolean.True == this.allowAdd; }
		}

		internal bool AllowDeleteResolved
		{
			get { return DefaultableBoolean.Default == this.allowDelete ? ! this.ReadOnlyResolved : DefaultableBoolean.True == this.allowDelete; }
		}

		internal bool HasColumns
		{
			get { return null != this.columns && this.columns.Count > 0; }
		}

		internal bool HasChildBands
		{
			get { return null != this.childBands && this.childBands.Count > 0; }
		}

		internal bool IsTopMostBand
		{
			get { return null == this.parentCollection && null != this.dataSource && this == this.dataSource.Band; }
		}

		internal bool IsStillValid
		{
			get
			{
				if ( null == this.parentCollection )
					return this.IsTopMostBand;

				return this.Index >= 0 && this.ParentBand.IsStillValid;
			}
		}

		internal UltraDataBandPropertyDescriptor PropertyDescriptor
		{
			get
			{
				if ( null == this.propertyDescriptor )
					this.propertyDescriptor = new UltraDataBandPropertyDescriptor( this );

				return this.propertyDescriptor;
			}
		}

		#endregion // Internal properties

		#region Methods

		internal void Initialize( UltraDataBandsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}

		// The data member under which a binding context finds this band's rows: the keys of the
		// band and its ancestors, top-most first, joined with '.'.
		internal string GetBindingContextDataMember( )
		{
			UltraDataBand parentBand = this.ParentBand;
			return null != parentBand ? parentBand.GetBindingContextDataMember( ) + "." + this.Key : this.Key;
		}

		internal bool ValidateColumn( UltraDataColumn column, bool throwException )
		{
			if ( null != column && column.Band == this && column.Index >= 0 )
				return true;

			if ( throwException )
				throw new ArgumentException( "The column does not belong to this band.", "column" );

			return false;
		}

		internal bool ValidateChildBand( UltraDataBand childBand, bool throwException )
		{
			if ( null != childBand && childBand.ParentBand == this && childBand.Index >= 0 )
				return true;

			if ( throwException )
				throw new ArgumentException( "The band is not a child band of this band.", "childBand" );

			return false;
		}

		// Tells every existing rows collection of this band that its properties changed.
		internal void FireBindingList_DataStructureChanged( System.ComponentModel.ListChangedType changeType, PropertyDescriptor propertyDescriptor )
		{
			UltraDataSource dataSource = this.DataSource;
			if ( null == dataSource )
				return;

			dataSource.Rows.TraverseRowsCollections( new DataStructureChangedCallback( changeType, propertyDescriptor ), this );

			UltraDataRowsCollection tempRows = null != this.tempNotificationRowsCollection
				? this.tempNotificationRowsCollection.Target as UltraDataRowsCollection : null;
			if ( null != tempRows )
				tempRows.FireBindingList_DataStructureChanged( changeType, propertyDescriptor );
		}

		public override string ToString( )
		{
			return this.Key;
		}

		#endregion // Methods

		#region DataStructureChangedCallback

		private class DataStructureChangedCallback : IRowsCollectionCallback
		{
			private ListChangedType changeType;
			private PropertyDescriptor propertyDescriptor;

			internal DataStructureChangedCallback( ListChangedType changeType, PropertyDescriptor propertyDescriptor )
			{
				this.changeType = changeType;
				this.propertyDescriptor = propertyDescriptor;
			}

			bool IRowsCollectionCallback.ProcessRowsCollection( UltraDataRowsCollection rows )
			{
				rows.FireBindingList_DataStructureChanged( this.changeType, this.propertyDescriptor );
				return true;
			}
		}

		#endregion // DataStructureChangedCallback
	}
}
