#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// A column of an <see cref="UltraDataBand"/>. Its key names the cell values of the band's rows
	/// and its <see cref="DataType"/> is the type they are converted to.
	/// </summary>
	public class UltraDataColumn : KeyedSubObjectBase
	{
		#region Member variables

		private UltraDataColumnsCollection parentCollection;
		private Type dataType = typeof( string );
		private DefaultableBoolean allowDBNull = DefaultableBoolean.Default;
		private DefaultableBoolean readOnly = DefaultableBoolean.Default;
		private object defaultValue;
		private UltraDataColumnPropertyDescriptor propertyDescriptor;

		#endregion // Member variables

		#region Constructors

		/// <summary>
		/// Creates a column with the specified key, to be added to a band's columns with AddRange.
		/// </summary>
		public UltraDataColumn( string key ) : base( key )
		{
		}

		internal UltraDataColumn( UltraDataColumnsCollection parentCollection, string key, Type dataType ) : base( key )
		{
			if ( null != dataType )
				this.dataType = dataType;

			this.Initialize( parentCollection );
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The collection the column belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraDataColumnsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		/// <summary>
		/// The band the column belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraDataBand Band
		{
			get { return null != this.parentCollection ? this.parentCollection.Band : null; }
		}

		/// <summary>
		/// The data source of the column's band.
		/// </summary>
		[Browsable( false )]
		public UltraDataSource DataSource
		{
			get { return null != this.Band ? this.Band.DataSource : null; }
		}

		/// <summary>
		/// The position of the column in its collection, or -1 once it was removed.
		/// </summary>
		[Browsable( false )]
		public int Index
		{
			get { return null != this.parentCollection ? this.parentCollection.IndexOf( this ) : -1; }
		}

		/// <summary>
		/// The type of the column's values.
		/// </summary>
		public Type DataType
		{
			get { return this.dataType; }
			set
			{
				if ( null == value )
					throw new ArgumentNullException( "value" );

				this.dataType = value;
			}
		}

		/// <summary>
		/// Whether the column accepts null values. Default means it does.
		/// </summary>
		public DefaultableBoolean AllowDBNull
		{
			get { return this.allowDBNull; }
			set { this.allowDBNull = value; }
		}

		/// <summary>
		/// Whether the column's values can be changed through data binding. Default takes the band's setting.
		/// </summary>
		public DefaultableBoolean ReadOnly
		{
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}

		/// <summary>
		/// The value a cell returns when none is cached and none is supplied by CellDataRequested.
		/// </summary>
		public object DefaultValue
		{
			get { return this.defaultValue; }
			set { this.defaultValue = value; }
		}

		#endregion // Properties

		#region Internal properties

		internal bool AllowDBNullResolved
		{
			get { return DefaultableBoolean.False != this.allowDBNull; }
		}

		internal bool ReadOnlyResolved
		{
			get
			{
				if ( DefaultableBoolean.Default != this.readOnly )
					return DefaultableBoolean.True == this.readOnly;

				return null != this.Band && this.Band.ReadOnlyResolved;
			}
		}

		internal bool IsStillValid
		{
			get { return this.Index >= 0 && this.Band.IsStillValid; }
		}

		internal UltraDataColumnPropertyDescriptor PropertyDescriptor
		{
			get
			{
				if ( null == this.propertyDescriptor )
					this.propertyDescriptor = new UltraDataColumnPropertyDescriptor( this );

				return this.propertyDescriptor;
			}
		}

		#endregion // Internal properties

		#region Methods

		/// <summary>
		/// Restores the default values of the column's properties.
		/// </summary>
		public void Reset( )
		{
			this.dataType = typeof( string );
			this.allowDBNull = DefaultableBoolean.Default;
			this.readOnly = DefaultableBoolean.Default;
			this.defaultValue = null;
		}

		internal void Initialize( UltraDataColumnsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}

		internal void OnDeserializationComplete( UltraDataColumnsCollection parentCollection )
		{
			this.Initialize( parentCollection );
		}

		// Null and DBNull pass unchanged; any other value is converted to DataType.
		internal object ConvertToDataType( object value )
		{
			if ( null == value || value is DBNull || this.dataType.IsInstanceOfType( value ) )
				return value;

			return DisposableObject.ConvertValue( value, this.dataType );
		}

		public override string ToString( )
		{
			return this.Key;
		}

		#endregion // Methods
	}
}
