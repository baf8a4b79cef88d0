using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// ListChangedEventArgs for UltraDataSourceList
	/// </summary>
	public class UltraDataSourceListChangedEventArgs : ListChangedEventArgs
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="listChangedType">ListChangedType that signals what change this is</param>
		/// <param name="newIndex">New index of the item that changed</param>
		/// <param name="oldIndex">Old index of the item that changed</param>
		public UltraDataSourceListChangedEventArgs( ListChangedType listChangedType, int newIndex, int oldIndex )
			: base( listChangedType, newIndex, oldIndex )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="listChangedType">ListChangedType that signals what change this is</param>
		/// <param name="propDesc">PropertyDescriptor that was added, removed or changed</param>
		public UltraDataSourceListChangedEventArgs( ListChangedType listChangedType, PropertyDescriptor propDesc )
			: base( listChangedType, propDesc )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="listChangedType">ListChangedType that signals what change this is</param>
		/// <param name="newIndex">Index to which object changed according to the list</param>
		public UltraDataSourceListChangedEventArgs( ListChangedType listChangedType, int newIndex )
			: base( listChangedType, newIndex )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="listChangedType">ListChangedType that signals what change this is</param>
		/// <param name="newIndex">Index of the item that changed</param>
		/// <param name="propertyDescriptor">PropertyDescriptor of the property that changed</param>
		public UltraDataSourceListChangedEventArgs( ListChangedType listChangedType, int newIndex, PropertyDescriptor propertyDescriptor )
			: base( listChangedType, newIndex, propertyDescriptor )
		{
		}

		#endregion // Constructors
	}
}
