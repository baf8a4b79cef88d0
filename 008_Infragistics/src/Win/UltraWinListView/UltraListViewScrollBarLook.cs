using System;
using Infragistics.Win.UltraWinScrollBar;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Scroll bar look type for the list view; it adds nothing to ScrollBarLook but ties it to this
	/// control's type converter and serialization.
	/// </summary>
	[ Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class UltraListViewScrollBarLook : ScrollBarLook
	{
		/// <summary>
		/// Initializes a new <b>UltraListViewScrollBarLook</b> instance.
		/// </summary>
		/// <param name="appearances">A reference to the collection that contains this instance.</param>
		public UltraListViewScrollBarLook(AppearancesCollection appearances) : base(appearances)
		{
		}
	}
}
