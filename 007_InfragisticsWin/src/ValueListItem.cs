#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// An item of a <see cref="ValueList"/>: a data value, the text shown for it, an appearance
	/// and a check state. In a <see cref="BindableValueList"/> the value and text come from the
	/// list object the item is bound to.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public partial class ValueListItem : SubObjectBase, ISerializable
	{
		#region Private Members

		private object dataValue;
		private string displayText;
		private ValueList valueList;
		private AppearanceHolder appearanceHolder;
		private CheckState checkState = CheckState.Unchecked;
		private object listObject;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueListItem"/> class.
		/// </summary>
		public ValueListItem()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueListItem"/> class with a data value.
		/// </summary>
		public ValueListItem( object dataValue ) : this( dataValue, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueListItem"/> class with a data value and its text.
		/// </summary>
		public ValueListItem( object dataValue, string displayText )
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		internal ValueListItem( ValueList valueList )
		{
			this.valueList = valueList;
		}

		/// <summary>
		/// Reads back the value, text, check state, appearance and tag that
		/// <see cref="ISerializable.GetObjectData"/> wrote.
		/// </summary>
		protected ValueListItem( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
				SettingsSerializer.SetObjectData( this, entry );
		}

		#endregion Constructors

		#region Properties

		#region DataValue

		/// <summary>
		/// The value the item stands for.
		/// </summary>
		[Localizable(true)]
		[TypeConverter(typeof(StringConverter))]
		public object DataValue
		{
			get
			{
				BindableValueList bindable = this.valueList as BindableValueList;

				if ( bindable != null && this.listObject != null )
					return bindable.GetBoundDataValue( this );

				return this.dataValue;
			}
			set
			{
				if ( !object.Equals( this.dataValue, value ) )
				{
					this.dataValue = value;
					this.NotifyPropChange( ValueListPropIds.DataValue );
				}
			}
		}

		#endregion DataValue

		#region DisplayText

		/// <summary>
		/// The text shown for the item, or null to show the data value.
		/// </summary>
		[Localizable(true)]
		[DefaultValue(null)]
		public string DisplayText
		{
			get
			{
				BindableValueList bindable = this.valueList as BindableValueList;

				if ( bindable != null && this.listObject != null )
					return bindable.GetBoundDisplayText( this );

				return this.displayText;
			}
			set
			{
				if ( this.displayText != value )
				{
					this.displayText = value;
					this.NotifyPropChange( ValueListPropIds.DisplayText );
				}
			}
		}

		#endregion DisplayText

		#region DisplayString

		/// <summary>
		/// The text shown for the item: <see cref="DisplayText"/>, or the data value as text when
		/// there is none.
		/// </summary>
		[Browsable(false)]
		public string DisplayString
		{
			get
			{
				string text = this.DisplayText;

				if ( text != null )
					return text;

				object value = this.DataValue;

				return value != null ? value.ToString() : string.Empty;
			}
		}

		#endregion DisplayString

		#region ValueList / ValueListItemsCollection

		/// <summary>
		/// The value list the item belongs to, or null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValueList ValueList
		{
			get { return this.valueList; }
		}

		internal ValueListItemsCollection ValueListItemsCollection
		{
			get { return this.valueList != null ? this.valueList.ValueListItems : null; }
		}

		internal void InitValueList( ValueList valueList )
		{
			this.valueList = valueList;
			this.InitAppearanceHolders();
		}

		#endregion ValueList / ValueListItemsCollection

		#region Appearance

		/// <summary>
		/// The appearance of the item. Reading it creates one when there is none.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.InitAppearanceHolders();

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.InitAppearanceHolders();

				if ( !this.appearanceHolder.HasAppearance || this.appearanceHolder.Appearance != value )
				{
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( ValueListPropIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the item has an appearance, without creating one.
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the appearance has settings to persist.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.appearanceHolder != null && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the appearance.
		/// </summary>
		public void ResetAppearance()
		{
			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ValueListPropIds.Appearance );
			}
		}

		internal void InitAppearanceHolders()
		{
			if ( this.appearanceHolder != null && this.valueList != null && this.valueList.Appearances != null )
				this.appearanceHolder.Collection = this.valueList.Appearances;
		}

		/// <summary>
		/// Passes a change of the appearance on as a change of the item.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( ValueListPropIds.Appearance, propChange );
		}

		#endregion Appearance

		#region CheckState

		/// <summary>
		/// The check state of the item when the list shows check boxes.
		/// </summary>
		[DefaultValue(CheckState.Unchecked)]
		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				ValueListItemsCollection items = this.ValueListItemsCollection;

				// Through the collection, so the checked items and the event follow.
				if ( items != null && items.Contains( this ) )
					items.SetCheckStateHelper( new ValueListItem[] { this }, value, true, true );
				else
					this.SetCheckState( value, true );
			}
		}

		internal void SetCheckState( CheckState value, bool notify )
		{
			if ( this.checkState == value )
				return;

			this.checkState = value;

			if ( notify )
				this.NotifyPropChange( ValueListPropIds.CheckState );
		}

		#endregion CheckState

		#region ListObject

		/// <summary>
		/// The object of the bound list that this item stands for, or null.
		/// </summary>
		[Browsable(false)]
		public object ListObject
		{
			get { return this.listObject; }
		}

		internal void SetListObject( object listObject )
		{
			this.listObject = listObject;
		}

		#endregion ListObject

		#region BorderStyle / BorderSides

		/// <summary>
		/// The border style of the item's element.
		/// </summary>
		[Browsable(false)]
		public UIElementBorderStyle BorderStyle
		{
			get { return GetBorderStyle( this.valueList != null ? this.valueList.Owner : null ); }
		}

		internal static UIElementBorderStyle GetBorderStyle( IValueListOwner owner )
		{
			// The Office styles outline the highlighted item; the others show it by color alone.
			if ( owner != null )
			{
				switch ( owner.DisplayStyle )
				{
					case EmbeddableElementDisplayStyle.Office2007:
					case EmbeddableElementDisplayStyle.Office2010:
					case EmbeddableElementDisplayStyle.Office2013:
						return UIElementBorderStyle.Solid;
				}
			}

			return UIElementBorderStyle.None;
		}

		internal static Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		#endregion BorderStyle / BorderSides

		#endregion Properties

		#region Methods

		#region DoesDataValueMatch / DoesTextMatch

		internal bool DoesDataValueMatch( object value )
		{
			object itemValue = this.DataValue;

			if ( itemValue == null || itemValue == DBNull.Value )
				return value == null || value == DBNull.Value;

			if ( value == null || value == DBNull.Value )
				return false;

			if ( itemValue.Equals( value ) )
				return true;

			// Numbers of different types match by value, so 1 matches 1L and 1.0m.
			if ( itemValue is IConvertible && value is IConvertible && IsNumeric( itemValue ) && IsNumeric( value ) )
			{
				try
				{
					return Convert.ToDecimal( itemValue ) == Convert.ToDecimal( value );
				}
				catch ( OverflowException )
				{
					return Convert.ToDouble( itemValue ) == Convert.ToDouble( value );
				}
			}

			return false;
		}

		internal bool DoesTextMatch( string text, bool partial )
		{
			if ( text == null )
				return false;

			string itemText = this.DisplayString;

			if ( partial )
				return itemText.StartsWith( text, StringComparison.CurrentCultureIgnoreCase );

			return string.Compare( itemText, text, StringComparison.CurrentCultureIgnoreCase ) == 0;
		}

		private static bool IsNumeric( object value )
		{
			switch ( Type.GetTypeCode( value.GetType() ) )
			{
				case TypeCode.Byte: case TypeCode.SByte:
				case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32:
				case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}

			return false;
		}

		#endregion DoesDataValueMatch / DoesTextMatch

		#region InitializeFrom

		internal void InitializeFrom( ValueListItem source )
		{
			this.dataValue = source.dataValue;
			this.displayText = source.displayText;
			this.checkState = source.checkState;
			this.listObject = source.listObject;
			this.tagValue = source.tagValue;

			if ( source.HasAppearance )
				this.Appearance = (AppearanceBase)source.Appearance.Clone();
		}

		#endregion InitializeFrom

		#region ToString

		/// <summary>
		/// Returns the text shown for the item.
		/// </summary>
		public override string ToString()
		{
			return this.DisplayString;
		}

		#endregion ToString

		#region OnDispose

		/// <summary>
		/// Unhooks the appearance when the item is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion OnDispose

		#endregion Methods

		#region ISerializable

		/// <summary>
		/// Writes the value, text, check state, appearance and tag that are set.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			SettingsSerializer.GetObjectData( this, info );
		}

		#endregion ISerializable
	}
}
