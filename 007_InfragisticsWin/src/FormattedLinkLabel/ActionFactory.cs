/*
 * Captures and restores the edit state for undo and redo. SnapshotAction records the caret, the
 * pivot, the scroll delta and a clone of the value from a FormattedTextEditInfo. Performing it
 * writes those four back inside one atomic operation. It hands back a fresh snapshot of the state
 * it replaced as its undo action, so undo and redo keep swapping two snapshots.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Monostate class.
	/// </summary>
	internal class ActionFactory
	{
		/// <summary>
		/// The private constructor means no instance is ever created; the class only serves as a
		/// container for the nested action type.
		/// </summary>
		ActionFactory() {}

		internal class SnapshotAction : ActionHistory.ActionBase
		{
			int caretPos;
			int pivotPos;
			Point scrollDelta;
			ParsedFormattedTextValue value;

			// Constructor only taking a snapshot
			SnapshotAction(ActionHistory actionHistory, FormattedTextEditInfo editInfo) : base(actionHistory)
			{
				this.caretPos = editInfo.CaretPosition;
				this.pivotPos = editInfo.PivotPosition;
				this.scrollDelta = editInfo.ScrollDelta;
				// The value is cloned rather than referenced, so the snapshot does not share the
				// live value object held by editInfo.
				this.value = editInfo.Value.Clone();
			}

			internal static SnapshotAction TakeSnapshot(ActionHistory actionHistory, FormattedTextEditInfo editInfo)
			{
				return new SnapshotAction(actionHistory, editInfo);
			}

			internal override bool CanPerform(object context) { return true; }
			internal override bool Perform(object context, out ActionHistory.ActionBase undoAction)
			{
				undoAction = null;
				bool isOk = false;
				if (this.CanPerform(context))
				{
					var editInfo = this.EditInfo;
					// The inverse snapshot must be taken before anything is overwritten, so that
					// it holds the current state; ActionHistory pushes it onto the opposite stack.
					undoAction = SnapshotAction.TakeSnapshot(this.ActionHistory, editInfo); // Take one in case we need to undo
					// The four assignments are bracketed as one atomic change. The finally block
					// ends the operation even if a setter throws, and in that case isOk stays
					// false.
					editInfo.BeginAtomicOperation();
					try
					{
						editInfo.Value = this.value;
						editInfo.CaretPosition = this.caretPos;
						editInfo.PivotPosition = this.pivotPos;
						editInfo.ScrollDelta = this.scrollDelta;
						isOk = true;
					}
					finally
					{
						editInfo.EndAtomicOperation();
					}
				}

				return isOk;
			}
		}
	
	}

}
