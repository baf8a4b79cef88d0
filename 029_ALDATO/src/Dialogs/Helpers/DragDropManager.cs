/*
 * Links one control to one drag-and-drop participant; the constructor chosen decides whether the
 * instance serves a source or a target and hooks that control's events until Dispose unhooks them.
 * As a source it records a drag-size box around a left-button press and calls DoDragDrop once the
 * mouse leaves that box. As a target it wraps each drag event in a DropTargetNotifyInfo and lets
 * the target set Effect. It then writes that effect back to the event, masked by
 * SupportedDragDropEffects and by the effects the drag allows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace ALDATO.Design
{
    /// <summary>
    /// Runs drag and drop for one control: as a drag source it starts a drag with the source's data
    /// once the mouse moves past the drag size with the left button down; as a drop target it turns
    /// the control's drag events into notifications to the target.
    /// </summary>
    public class DragDropManager : IDisposable
    {
        public interface IDragSource
        {
            UltraControlBase Control { get; }

            /// <summary>The data to drag, or null when there is nothing to drag.</summary>
            IDataObject GetDragData();
        }

        public interface IDropTarget
        {
            UltraControlBase Control { get; }

            void OnDropTargetNotify(DropTargetNotifyInfo info);
        }

        public enum DropTargetNotification
        {
            DragEnter,
            DragLeave,
            DragOver,
            DragDrop,
            DragItemChanging,
            DragItemChanged,
            DragCompleted,
            BeginDragCanceled,
            MouseMove,
            MouseDown,
            MenuActivation,
            ModalDialog,
            BeginDragCandidate
        }

        public class DropTargetNotifyInfo
        {
            internal DropTargetNotifyInfo(DropTargetNotification notification, DragEventArgs e)
            {
                DropTargetNotification = notification;
                Data = e?.Data;
                Effect = e?.Effect ?? DragDropEffects.None;
                // Bit 8 of KeyState is the Ctrl key; with no event args the flag is false and
                // Effect is None.
                IsControlKeyPressed = e != null && (e.KeyState & 8) != 0;
            }

            public DropTargetNotification DropTargetNotification { get; }

            public IDataObject Data { get; }

            /// <summary>
            /// The target sets this to the effect it wants; Notify masks it before writing it back
            /// to the event.
            /// </summary>
            public DragDropEffects Effect { get; set; }

            public bool IsControlKeyPressed { get; }
        }

        private readonly IDragSource source;
        private readonly IDropTarget target;
        /// <summary>
        /// The area around the last left-button press that a move must leave to start a drag; Empty
        /// means no press is pending.
        /// </summary>
        private Rectangle dragBox = Rectangle.Empty;

        public DragDropManager(IDragSource source)
        {
            this.source = source ?? throw new ArgumentNullException(nameof(source));
            source.Control.MouseDown += Source_MouseDown;
            source.Control.MouseMove += Source_MouseMove;
            source.Control.MouseUp += Source_MouseUp;
        }

        public DragDropManager(IDropTarget target)
        {
            this.target = target ?? throw new ArgumentNullException(nameof(target));
            target.Control.AllowDrop = true;
            target.Control.DragEnter += Target_DragEnter;
            target.Control.DragOver += Target_DragOver;
            target.Control.DragDrop += Target_DragDrop;
            target.Control.DragLeave += Target_DragLeave;
        }

        /// <summary>The effects a drag may have; a drop target offers the first of them it is asked for.</summary>
        public DragDropEffects SupportedDragDropEffects { get; set; } = DragDropEffects.All;

        private void Source_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            var size = SystemInformation.DragSize;
            // Centred on the press: with a 4×4 drag size and a press at (10,10) the box covers
            // (8,8) to (11,11), so a move to (12,10) starts the drag.
            dragBox = new Rectangle(e.X - size.Width / 2, e.Y - size.Height / 2, size.Width, size.Height);
        }

        private void Source_MouseUp(object sender, MouseEventArgs e) => dragBox = Rectangle.Empty;

        private void Source_MouseMove(object sender, MouseEventArgs e)
        {
            // A move without the left button, without a pending press, or still inside the box
            // does nothing.
            if ((e.Button & MouseButtons.Left) == 0 || dragBox == Rectangle.Empty || dragBox.Contains(e.X, e.Y)) return;
            // Cleared first so later moves start no second drag until a new press, even when
            // GetDragData gives null.
            dragBox = Rectangle.Empty;
            var data = source.GetDragData();
            if (data != null)
                source.Control.DoDragDrop(data, SupportedDragDropEffects);
        }

        private DragEventArgs Notify(DropTargetNotification notification, DragEventArgs e)
        {
            var info = new DropTargetNotifyInfo(notification, e);
            target.OnDropTargetNotify(info);
            // Example: the target asks for Copy|Move, SupportedDragDropEffects is Copy|Link and
            // the drag allows Copy|Move, so the control gets Copy. Null args, as for DragLeave and
            // DragCompleted, get nothing written back.
            if (e != null) e.Effect = info.Effect & SupportedDragDropEffects & e.AllowedEffect;
            return e;
        }

        private void Target_DragEnter(object sender, DragEventArgs e) => Notify(DropTargetNotification.DragEnter, e);

        private void Target_DragOver(object sender, DragEventArgs e) => Notify(DropTargetNotification.DragOver, e);

        private void Target_DragDrop(object sender, DragEventArgs e)
        {
            // The drop keeps the effect the last DragOver chose.
            e.Effect = e.Effect == DragDropEffects.None ? SupportedDragDropEffects & e.AllowedEffect : e.Effect;
            // The drop is followed by DragCompleted without args, so the target learns the drag
            // ended after it has handled the drop.
            Notify(DropTargetNotification.DragDrop, e);
            Notify(DropTargetNotification.DragCompleted, null);
        }

        private void Target_DragLeave(object sender, EventArgs e) => Notify(DropTargetNotification.DragLeave, null);

        /// <summary>
        /// Unhooks the handlers the constructor attached; each instance has just one of source and
        /// target set.
        /// </summary>
        public void Dispose()
        {
            if (source != null)
            {
                source.Control.MouseDown -= Source_MouseDown;
                source.Control.MouseMove -= Source_MouseMove;
                source.Control.MouseUp -= Source_MouseUp;
            }
            if (target != null)
            {
                target.Control.DragEnter -= Target_DragEnter;
                target.Control.DragOver -= Target_DragOver;
                target.Control.DragDrop -= Target_DragDrop;
                target.Control.DragLeave -= Target_DragLeave;
            }
        }
    }
}
