/*
 * Holds a list of Color values that only subclasses can change. The constructor calls the abstract
 * FillColors, which fills the list through the protected Add, Insert and Remove helpers, while the
 * public members only read it.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Shared
{
	/// <summary>
	/// Summary description for ColorsCollectionBase.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class ColorsCollectionBase : CollectionBase
	{
		abstract protected void FillColors();

		protected ColorsCollectionBase()
		{		
			// This runs before the subclass constructor body, so fields set in that body are still
			// at their defaults inside FillColors.
			FillColors();
		}

		protected void Add( Color color )
		{
			this.InnerList.Add(color);
		}

		protected void Insert( int index, Color color )
		{
			this.InnerList.Insert(index, color);
		}

		protected void Remove( Color color )
		{
			this.InnerList.Remove(color);
		}

		public bool Contains(Color color)
		{
			return (this.InnerList.Contains(color));
		}

		public void CopyTo(Color[] array, int index)
		{
			this.InnerList.CopyTo(array, index);
		}

		public int IndexOf(Color color)
		{
			return (this.InnerList.IndexOf(color));
		}

		public Color this[int index]
		{
			get
			{
				return (Color)(this.InnerList[index]);
			}
		}
	}
}
