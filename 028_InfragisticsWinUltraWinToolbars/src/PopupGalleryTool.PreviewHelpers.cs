/*
 * Nested helpers for PopupGalleryTool: a comparer that orders group filters by the text from the
 * converter that creates it, an accessible object that exposes the preview's items as a list, and
 * a size info that is built on a column count. The accessible object reads the gallery's
 * PreviewInfo.Items and ActiveItem on every call, so its children and focus follow the preview as
 * it changes. The size info always passes RibbonToolSize.Large to its base and compares equal by
 * column count alone.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Globalization;

using Infragistics.Shared;

using Infragistics.Win.UltraWinToolbars.Serialization;



namespace Infragistics.Win.UltraWinToolbars
{
    #region PopupGalleryTool class
    /// <summary>
    /// PopupGalleryTool class.
    /// </summary>  
	public partial class PopupGalleryTool : PopupMenuTool, ISerializable
	{
		#region  class GroupFilterReferenceConverter
		/// <summary>
		/// TypeConverter for the <see cref="PopupGalleryTool.ExternalGroupFilterReference"/> class.
		/// </summary>
		public partial class GroupFilterReferenceConverter : TypeConverter
		{
			#region class GroupFilterComparer
			/// <summary>
			/// Sorts group filters by their displayed text, which comes from the converter given to
			/// the constructor.
			/// </summary>
			private class GroupFilterComparer : System.Collections.Generic.IComparer<GalleryToolItemGroupFilter>
			{
				private PopupGalleryTool.GroupFilterReferenceConverter converter;

				public GroupFilterComparer( PopupGalleryTool.GroupFilterReferenceConverter converter )
				{
					this.converter = converter;
				}

				#region IComparer<GalleryToolItemGroupFilter> Members

				/// <summary>
				/// Both filters go through the converter's ConvertToString, and the strings are
				/// compared case-sensitively under the invariant culture, so two filters with
				/// identical text compare as 0.
				/// </summary>
				public int Compare( GalleryToolItemGroupFilter item1, GalleryToolItemGroupFilter item2 )
				{
					string item1String = this.converter.ConvertToString( item1 );
					string item2String = this.converter.ConvertToString( item2 );
					return string.Compare( item1String, item2String, false, System.Globalization.CultureInfo.InvariantCulture );					
				}

				#endregion
			}
			#endregion			
		}
		#endregion

		#region GalleryPreviewAccessibleObject

		internal class GalleryPreviewAccessibleObject : ToolBase.ToolAccessibleObject
		{
			private PopupGalleryTool galleryInstance;

			public GalleryPreviewAccessibleObject(PopupGalleryTool galleryInstance)
				: base(galleryInstance)
			{
				this.galleryInstance = galleryInstance;
			}

			public override AccessibleObject GetChild(int index)
			{
				// A negative index gives null rather than throwing.
				if (index < 0)
					return null;

				// Only indices below PreviewInfo.Items.Count map to items, and every index past
				// them gives null.
				if (index < this.galleryInstance.PreviewInfo.Items.Count)
				{
					GalleryToolItem item = this.galleryInstance.PreviewInfo.Items[index];
					return this.GetAccessibleObjectForItem(item);					
				}

				return null;
			}

			public override int GetChildCount()
			{
				// The children are the preview's items, each visible item once; the arrow buttons
				// have no accessible objects of their own.
				return this.galleryInstance.PreviewInfo.Items.Count;
			}

			/// <summary>
			/// Focus is the gallery's ActiveItem; with no active item nothing is reported as
			/// focused.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				if (this.galleryInstance.ActiveItem != null)
					return this.GetAccessibleObjectForItem(this.galleryInstance.ActiveItem);
				return null;
			}

			/// <summary>
			/// Selection and focus are reported as the same item.
			/// </summary>
			public override AccessibleObject GetSelected()
			{
                return this.GetFocused();
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.List; }
			}

			private AccessibleObject GetAccessibleObjectForItem(GalleryToolItem item)
			{
				// A null item maps to a null accessible object, so callers can pass ActiveItem or
				// list entries without their own check.
				if (item == null)
					return null;

				// The item's accessible object is looked up for this gallery and the Preview area.
				return item.AccessibleObjects.GetAccessibleObject(this.galleryInstance, null, GalleryArea.Preview);
			}
		}

		#endregion //GalleryPreviewAccessibleObject

		#region GalleryPreviewToolSizeInfo

		protected internal class GalleryPreviewToolSizeInfo : ToolBase.RibbonToolSizeInfo
		{
			#region Member Variables

			private int previewColumns;

			#endregion //Member Variables

			#region Constructor

			internal GalleryPreviewToolSizeInfo(int previewColumns)
				: base(RibbonToolSize.Large)
			{
				// Column counts below 1 are rejected, so a size info always has at least one
				// column.
				if (previewColumns < 1)
					throw new ArgumentOutOfRangeException();

				this.previewColumns = previewColumns;
			}

			#endregion //Constructor

			#region Base Class Overrides

			/// <summary>
			/// Only previewColumns is compared; for example two size infos with 3 columns are equal
			/// even if base-class state differs.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == this)
					return true;

				GalleryPreviewToolSizeInfo otherObj = obj as GalleryPreviewToolSizeInfo;

				return otherObj != null &&
					otherObj.previewColumns == this.previewColumns;
			}

			/// <summary>
			/// The column count is the hash, which keeps it consistent with Equals.
			/// </summary>
			public override int GetHashCode()
			{
				return this.previewColumns;
			}

			#endregion //Base Class Overrides

			#region Properties

			public int PreviewColumns
			{
				get { return this.previewColumns; }
			}

			#endregion //Properties

		}

		#endregion //GalleryPreviewToolSizeInfo
	}
	#endregion
}
