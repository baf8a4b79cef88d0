using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// Keeps the undo and redo stacks of actions. Performing an action pushes the action that undoes it;
	/// undoing one pushes the action that redoes it. Derived histories name the contexts the actions are
	/// performed in for undo and redo, and may bound the undo depth.
	/// </summary>
	internal abstract class ActionHistory
	{
		#region Private Members

		private List<ActionBase> undoActions;
		private List<ActionBase> redoActions;

		#endregion // Private Members

		#region Properties

		/// <summary>
		/// The most undo actions kept; 0 keeps all of them.
		/// </summary>
		protected virtual int MaxUndoDepth
		{
			get { return 0; }
		}

		/// <summary>
		/// The context an undo action is performed in.
		/// </summary>
		protected virtual object UndoContext
		{
			get { return null; }
		}

		/// <summary>
		/// The context a redo action is performed in.
		/// </summary>
		protected virtual object RedoContext
		{
			get { return null; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Performs the action; when it succeeds, its undo action is kept and the redo actions are dropped.
		/// </summary>
		internal bool PerformAction( object context, ActionBase action )
		{
			ActionBase undoAction;

			if ( action == null || !action.CanPerform( context ) || !action.Perform( context, out undoAction ) )
				return false;

			this.PushUndo( undoAction );
			this.ClearRedo();
			return true;
		}

		internal bool CanUndo()
		{
			return CanPerformTop( this.undoActions, this.UndoContext );
		}

		internal bool CanRedo()
		{
			return CanPerformTop( this.redoActions, this.RedoContext );
		}

		/// <summary>
		/// Performs the last undo action; the action that redoes it goes on the redo stack.
		/// </summary>
		internal bool Undo()
		{
			ActionBase action = Pop( this.undoActions );
			ActionBase redoAction;

			if ( action == null || !action.Perform( this.UndoContext, out redoAction ) )
				return false;

			if ( redoAction != null )
			{
				if ( this.redoActions == null )
					this.redoActions = new List<ActionBase>();

				this.redoActions.Add( redoAction );
			}

			return true;
		}

		/// <summary>
		/// Performs the last redo action; the action that undoes it goes back on the undo stack.
		/// </summary>
		internal bool Redo()
		{
			ActionBase action = Pop( this.redoActions );
			ActionBase undoAction;

			if ( action == null || !action.Perform( this.RedoContext, out undoAction ) )
				return false;

			this.PushUndo( undoAction );
			return true;
		}

		internal void ClearRedo()
		{
			if ( this.redoActions != null )
				this.redoActions.Clear();
		}

		internal void Clear()
		{
			if ( this.undoActions != null )
				this.undoActions.Clear();

			this.ClearRedo();
		}

		private void PushUndo( ActionBase undoAction )
		{
			if ( undoAction == null )
				return;

			if ( this.undoActions == null )
				this.undoActions = new List<ActionBase>();

			this.undoActions.Add( undoAction );

			int maxDepth = this.MaxUndoDepth;

			if ( maxDepth > 0 && this.undoActions.Count > maxDepth )
				this.undoActions.RemoveRange( 0, this.undoActions.Count - maxDepth );
		}

		private static bool CanPerformTop( List<ActionBase> actions, object context )
		{
			return actions != null && actions.Count > 0 && actions[ actions.Count - 1 ].CanPerform( context );
		}

		private static ActionBase Pop( List<ActionBase> actions )
		{
			if ( actions == null || actions.Count == 0 )
				return null;

			ActionBase action = actions[ actions.Count - 1 ];
			actions.RemoveAt( actions.Count - 1 );
			return action;
		}

		#endregion // Methods

		#region ActionBase

		/// <summary>
		/// An action kept by an <see cref="ActionHistory"/>; performing it hands back the action that reverses it.
		/// </summary>
		internal abstract class ActionBase
		{
			private ActionHistory actionHistory;
			private bool checkForReadOnlyCells = true;

			protected ActionBase( ActionHistory actionHistory )
			{
				this.actionHistory = actionHistory;
			}

			internal ActionHistory ActionHistory
			{
				get { return this.actionHistory; }
			}

			/// <summary>
			/// Whether performing the action skips cells that are read-only.
			/// </summary>
			internal bool CheckForReadOnlyCells
			{
				get { return this.checkForReadOnlyCells; }
				set { this.checkForReadOnlyCells = value; }
			}

			internal abstract bool CanPerform( object context );

			internal abstract bool Perform( object context, out ActionBase undoAction );
		}

		#endregion // ActionBase
	}
}
