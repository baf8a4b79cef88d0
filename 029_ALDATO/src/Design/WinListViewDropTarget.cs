/*
 * Makes an Infragistics UltraListView accept items dropped through the DragDropManager. During
 * DragOver it chooses Copy when Ctrl is held, otherwise Move. On DragDrop it takes the dragged
 * objects that are UltraListViewItem and clones them for a copy or removes them from their source
 * list for a move. It then adds them to this list, or inserts them ahead of the last item when the
 * list keeps a dummy entry at the end. All other notifications are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;


namespace ALDATO.Design
{
    public class WinListViewDropTarget : DragDropManager.IDropTarget
    {
        private readonly UltraListView _listView;

        /// <summary>
        /// True when the target list keeps a last item that must stay last; dropped items then go
        /// in before it.
        /// </summary>
        private readonly bool _hasDummy;

        public WinListViewDropTarget(UltraListView listView, bool hasDummy)
        {
            _hasDummy = hasDummy;
            // Throws ArgumentNullException for a null list; _hasDummy is set before the check but
            // the object isn't created.
            if (listView == null)
            {
                throw new ArgumentNullException("listView");
            }
            _listView = listView;
        }

        #region IDropTarget Members

        UltraControlBase DragDropManager.IDropTarget.Control
        {
            get { return _listView; }
        }

        void DragDropManager.IDropTarget.OnDropTargetNotify(DragDropManager.DropTargetNotifyInfo info)
        {
            UltraListView listView = _listView;

            // evaluate the drop target notification
            DragDropManager.DropTargetNotification notification = info.DropTargetNotification;

            switch (notification)
            {
                case DragDropManager.DropTargetNotification.DragOver:
                    // The effect chosen here is the one DragDrop reads back from info.Effect to
                    // decide between copying and moving.
                    info.Effect = info.IsControlKeyPressed ? DragDropEffects.Copy : DragDropEffects.Move;
                    break;

                case DragDropManager.DropTargetNotification.DragDrop:
                    // extract the data object
                    IKeyedSubObject[] keyedObjects = info.Data.GetData(typeof(IKeyedSubObject[])) as IKeyedSubObject[];
                    // Data that isn't an IKeyedSubObject array does nothing, and any keyed objects
                    // that aren't list items are dropped silently.
                    UltraListViewItem[] items = keyedObjects == null ? null : keyedObjects.OfType<UltraListViewItem>().ToArray();
                    if (items != null)
                    {
                        var dropEffect = info.Effect;

                        // Any effect other than Copy or Move throws ArgumentOutOfRangeException.
                        switch (dropEffect)
                        {
                            case DragDropEffects.Copy:
                                // The clones replace the entries in the array, so the originals
                                // stay in their source list and only the copies are added here.
                                for (int i = items.Length - 1; i >= 0; i--)
                                {
                                    // clone the items
                                    items[i] = items[i].Clone();
                                }
                                break;
                            case DragDropEffects.Move:
                                // Each item is removed from its own source control, so a move
                                // within the same list takes the items out and adds them back at
                                // the end or before the dummy.
                                for (int i = items.Length - 1; i >= 0; i--)
                                {
                                    // remove the items from the source
                                    items[i].Control.Items.Remove(items[i]);
                                }
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                        if (_hasDummy)
                        {
                            foreach (var item in items)
                            {
                                // Inserting each at Count - 1 keeps order and the dummy last.
                                // Example: list [x, dummy] and items A, B: A goes in at 1, giving
                                // [x, A, dummy], then B at 2, giving [x, A, B, dummy].
                                listView.Items.Insert(listView.Items.Count - 1, item);
                            }
                        }
                        else
                            // add items to the target
                            listView.Items.AddRange(items);
                    }
                    break;

                // do nothing if otherwise
                case DragDropManager.DropTargetNotification.DragEnter:
                case DragDropManager.DropTargetNotification.DragLeave:
                case DragDropManager.DropTargetNotification.DragItemChanging:
                case DragDropManager.DropTargetNotification.DragItemChanged:
                case DragDropManager.DropTargetNotification.DragCompleted:
                case DragDropManager.DropTargetNotification.BeginDragCanceled:
                case DragDropManager.DropTargetNotification.MouseMove:
                case DragDropManager.DropTargetNotification.MouseDown:
                case DragDropManager.DropTargetNotification.MenuActivation:
                case DragDropManager.DropTargetNotification.ModalDialog:
                case DragDropManager.DropTargetNotification.BeginDragCandidate:
                    break;
            }
        }

        #endregion
    }
}
