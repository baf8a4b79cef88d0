/*
 * Keeps bounded undo and redo stacks of ActionBase objects for one FormattedTextEditInfo.
 * PerformAction runs an action and pushes the inverse it returns onto the undo stack. Undo and
 * Redo pop from one stack, dropping entries that cannot be performed, then run the first one that
 * can and push its inverse onto the other stack. An action that succeeds but returns no inverse
 * clears both histories. While any action runs, IsPerformingAction reports true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// This is the main class managing the undo and redo actions.
	/// </summary>
	internal class ActionHistory
	{
		FormattedTextEditInfo editInfo;
		ActionsCollection undoActions;
		ActionsCollection redoActions;
		bool isPerformingAction;

		internal ActionHistory(FormattedTextEditInfo editInfo)
		{
			this.editInfo = editInfo;
		}

		internal FormattedTextEditInfo EditInfo
		{
			[DebuggerHidden]
			get { return this.editInfo; }
		}


		#region Undo
		/// <summary>
		/// The stack is created lazily. HasUndoActions reads the field directly, so checking for
		/// entries never allocates one.
		/// </summary>
		ActionsCollection UndoActions
		{
			get
			{
				if (this.undoActions == null)
					this.undoActions = new ActionsCollection();
				return this.undoActions;
			}
		}

		internal bool HasUndoActions { get { return undoActions != null && undoActions.Count > 0; } }

		internal void AddUndoAction(ActionBase action) { UndoActions.Push(action); }
		#endregion

		#region Redo
		ActionsCollection RedoActions
		{
			get
			{
				if (this.redoActions == null)
					this.redoActions = new ActionsCollection();
				return this.redoActions;
			}
		}

		internal bool HasRedoActions { get { return redoActions != null && redoActions.Count > 0; } }
		#endregion
	
		#region Support
		ActionBase UndoActionOnQueue
		{
			get
			{
				if (!this.HasUndoActions)
					return null;
				return this.UndoActions.Peek();
			}
		}

		ActionBase RedoActionOnQueue
		{
			get
			{
				if (!this.HasRedoActions)
					return null;
				return this.RedoActions.Peek();
			}
		}

		internal bool CanUndo()
		{
			ActionBase action = this.UndoActionOnQueue;
			// Only the top entry is tested, with a null context. UndoRedoHelper also discards
			// entries that cannot perform, so a false result here says nothing about deeper
			// entries.
			return action != null && action.CanPerform(null);
		}

		internal bool CanRedo()
		{
			ActionBase action = this.RedoActionOnQueue;
			return action != null && action.CanPerform(null);
		}
		#endregion

		/// <summary>
		/// Both collections are emptied and set to null; the lazy getters recreate them on next
		/// use.
		/// </summary>
		internal void Clear()
		{
			if (this.HasUndoActions)
			{
				this.UndoActions.Clear();
				this.undoActions = null;
			}

			if (this.HasRedoActions)
			{
				this.RedoActions.Clear();
				this.redoActions = null;
			}
		}

		internal bool IsPerformingAction { get { return isPerformingAction; } }

		internal bool Undo()
		{
			if (!this.HasUndoActions)
				return false;

			return this.UndoRedoHelper(null, this.UndoActions, this.RedoActions);
		}

		internal bool Redo()
		{
			if (!this.HasRedoActions)
				return false;

			return this.UndoRedoHelper(null, this.RedoActions, this.UndoActions);
		}

		/// <summary>
		/// xxStack is the source and yyStack receives the inverse. Callers first check that xxStack
		/// is non-empty, because Pop on an empty collection indexes -1. Example: undo stack [A, B,
		/// C] where C cannot perform: C is dropped, B is performed, B's inverse goes to redo, and A
		/// stays. If the last entry popped still cannot perform, it is passed on anyway and its own
		/// Perform decides.
		/// </summary>
		bool UndoRedoHelper(object actionContext, ActionsCollection xxStack, ActionsCollection yyStack)
		{
			ActionBase action = xxStack.Pop();
			while (!action.CanPerform(actionContext) && xxStack.Count > 0)
				action = xxStack.Pop();
			return this.PerformActionHelper(actionContext, action, yyStack);
		}

		bool PerformActionHelper(object actionContext, ActionBase action, ActionsCollection undoList)
		{
			// The previous flag is saved and then restored in the finally block. A nested perform
			// therefore leaves the outer flag true, and the flag is reset even if Perform throws.
			var bIsPerforming = this.isPerformingAction;
			this.isPerformingAction = true;
			try
			{
				ActionBase undoAction;
				bool isOk = action.Perform(actionContext, out undoAction);
				if (isOk)
				{
					// A successful action with no inverse makes the history unusable, so Clear
					// wipes both the undo and the redo stack.
					if (undoAction != null)
						undoList.Push(undoAction);
					else
						this.Clear();
				}
				return isOk;
			}
			finally
			{
				this.isPerformingAction = bIsPerforming;
			}
		}

		internal bool PerformAction(object actionContext, ActionBase action)
		{
			return this.PerformActionHelper(actionContext, action, this.UndoActions);
		}

		/// <summary>
		/// Base class for actions
		/// </summary>
		internal abstract class ActionBase
		{
			ActionHistory actionHistory;

			/// <summary>
			/// A null history throws ArgumentNullException, because EditInfo is always read through
			/// it.
			/// </summary>
			internal ActionBase(ActionHistory actionHistory)
			{
				if (actionHistory == null) throw new System.ArgumentNullException();
				this.actionHistory = actionHistory;
			}

			internal ActionHistory ActionHistory
			{
				[DebuggerHidden]
				get { return this.actionHistory; }
			}
			internal FormattedTextEditInfo EditInfo
			{
				[DebuggerHidden]
				get { return this.ActionHistory.EditInfo; }
			}


			internal abstract bool CanPerform(object context);
			internal abstract bool Perform(object context, out ActionBase undoAction);
		}

		/// <summary>
		/// Language agnostic wrapper class
		/// </summary>
		class ActionsCollection
		{
			/// <summary>
			/// Push drops the oldest entry (index 0) once the count exceeds this limit. Example:
			/// the 101st push removes the first entry, and the count stays at 100.
			/// </summary>
			const int MAX_ITEMS = 100;

			List<ActionBase> stack;

			internal ActionsCollection()
			{
				this.stack = new List<ActionBase>();
			}

			internal void Push(ActionBase action)
			{
				this.stack.Add(action);
				if (this.Count > ActionsCollection.MAX_ITEMS)
					this.stack.RemoveAt(0);
			}

			/// <summary>
			/// Assumes the collection is non-empty; Pop relies on the same assumption.
			/// </summary>
			internal ActionBase Peek()
			{
				return this.stack[this.Count - 1];
			}

			internal ActionBase Pop()
			{
				ActionBase action = this.Peek();
				this.stack.RemoveAt(this.Count - 1);
				return action;
			}

			internal int Count
			{
				get { return this.stack.Count; }
			}

			internal void Clear() { this.stack.Clear(); }
		}
	}


}
