using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;

namespace ALDATO.Design
{
    /// <summary>
    /// Drag source for an UltraListView: drags its selected, enabled items as an IKeyedSubObject
    /// array, the form WinListViewDropTarget reads.
    /// </summary>
    public class WinListViewDragSource : DragDropManager.IDragSource
    {
        private readonly UltraListView _listView;

        public WinListViewDragSource(UltraListView listView)
        {
            _listView = listView ?? throw new ArgumentNullException("listView");
        }

        UltraControlBase DragDropManager.IDragSource.Control => _listView;

        IDataObject DragDropManager.IDragSource.GetDragData()
        {
            IKeyedSubObject[] items = _listView.SelectedItems.Cast<UltraListViewItem>().Where(item => item.Enabled).Cast<IKeyedSubObject>().ToArray();
            return items.Length == 0 ? null : new DataObject(typeof(IKeyedSubObject[]).FullName, items);
        }
    }
}
