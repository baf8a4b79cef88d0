using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A serializable version of a BandsCollection
	/// </summary>
	[TypeConverter(typeof(BandsCollectionConverter)),
    Editor(typeof(BandsCollectionUITypeEditor), typeof(UITypeEditor))]
    public class BandsSerializer : BandsCollection
	{
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="layout"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BandsSerializer( UltraGridLayout layout ) : base ( layout )
		{
		}

		/// <summary>
		/// Adds the specified object to the collection.
		/// </summary>
		/// <param name="obj">The object to add</param>
		/// <returns>The index at which the object was added</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Add(object  obj)
		{
			// Only a non-null UltraGridBand can be added; anything else throws before the
			// collection is touched.
			if (obj == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_22"));

			if (!(obj is UltraGridBand))
				throw new ArgumentException(SR.GetString("LE_ArgumentException_23"));

			return this.InternalAdd ((IKeyedSubObject)(obj as UltraGridBand));
		}
	}
}
