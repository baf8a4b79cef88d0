/*
 * Supplies the formatted link editor's default keyboard bindings and the table that says which
 * editor actions depend on editor state. LoadDefaultMappings builds a fixed array of key-to-action
 * entries and adds each one to the base collection in array order.
 * CreateActionStateMappingsCollection returns, for every action the editor knows, the state mask
 * that action requires, and it is paired with the state values used in the key entries. The typed
 * indexer and CopyTo wrap the untyped base storage so callers work with KeyActionMapping directly.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Runtime.CompilerServices;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Defines a collection of mappings between keys and actions to perform.
	/// These mappings are used by <see cref="KeyActionMappingHandler"/> objects.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new <see cref="KeyActionMappings"/> instance.
		/// </summary>
		public KeyActionMappings() : base( 10 ) { }

		/// <summary>
		/// Entries are added with Add one by one in array order, so when several entries share a
		/// key, their relative order in the collection is the order written here.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			#region Default Key Action Mappings

			// A key may appear more than once, and the entries are told apart only by the last two
			// modifier arguments. For example, Left maps to Left with AltCtrl in the fifth
			// argument and nothing in the sixth, and to WordLeft with Alt in the fifth and Ctrl in
			// the sixth. Insert maps to Copy with Shift/Ctrl and to Paste with the two swapped.
			// Copy, Cut, Undo and Redo carry a state in the fourth argument (Selected, CanUndo,
			// CanRedo) that matches their masks in CreateActionStateMappingsCollection, so edits
			// to one should be reflected in the other.
			KeyActionMapping[] coll = new KeyActionMapping[]
			{
				new KeyActionMapping( Keys.Left, FormattedLinkEditorAction.Left, 0, 0, SpecialKeys.AltCtrl, 0 ),
				new KeyActionMapping( Keys.Right, FormattedLinkEditorAction.Right, 0, 0, SpecialKeys.AltCtrl, 0 ),
				new KeyActionMapping( Keys.Left, FormattedLinkEditorAction.WordLeft, 0, 0, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Right, FormattedLinkEditorAction.WordRight, 0, 0, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Up, FormattedLinkEditorAction.Up, 0, 0, SpecialKeys.AltCtrl, 0 ),
				new KeyActionMapping( Keys.Down, FormattedLinkEditorAction.Down, 0, 0, SpecialKeys.AltCtrl, 0 ),
				new KeyActionMapping( Keys.Home, FormattedLinkEditorAction.LineBegin, 0, 0, SpecialKeys.AltCtrl, 0 ),
				new KeyActionMapping( Keys.End, FormattedLinkEditorAction.LineEnd, 0, 0, SpecialKeys.AltCtrl, 0 ),
				new KeyActionMapping( Keys.Home, FormattedLinkEditorAction.DocumentBegin, 0, 0, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.End, FormattedLinkEditorAction.DocumentEnd, 0, 0, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Delete, FormattedLinkEditorAction.Delete, 0, 0, SpecialKeys.All, 0 ),
				new KeyActionMapping( Keys.Back, FormattedLinkEditorAction.Backspace, 0, 0, SpecialKeys.AltCtrl, 0 ),
				new KeyActionMapping( Keys.Enter, FormattedLinkEditorAction.InsertLineBreak, 0, 0, SpecialKeys.All, 0 ),
				new KeyActionMapping( Keys.A, FormattedLinkEditorAction.SelectAll, 0, 0, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.C, FormattedLinkEditorAction.Copy, 0, FormattedLinkEditorState.Selected, 0, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.X, FormattedLinkEditorAction.Cut, 0, FormattedLinkEditorState.Selected, 0, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.V, FormattedLinkEditorAction.Paste, 0, 0, 0, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Z, FormattedLinkEditorAction.Undo, 0, FormattedLinkEditorState.CanUndo, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Y, FormattedLinkEditorAction.Redo, 0, FormattedLinkEditorState.CanRedo, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Insert, FormattedLinkEditorAction.Copy, 0, FormattedLinkEditorState.Selected, SpecialKeys.Shift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Insert, FormattedLinkEditorAction.Paste, 0, 0, SpecialKeys.Ctrl, SpecialKeys.Shift ),
				new KeyActionMapping( Keys.Delete, FormattedLinkEditorAction.Cut, 0, FormattedLinkEditorState.Selected, SpecialKeys.Ctrl, SpecialKeys.Shift ),
				new KeyActionMapping( Keys.B, FormattedLinkEditorAction.ToggleBold, 0, 0, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.I, FormattedLinkEditorAction.ToggleItalics, 0, 0, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.U, FormattedLinkEditorAction.ToggleUnderline, 0, 0, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Oemplus, FormattedLinkEditorAction.ToggleSubscript, 0, 0, SpecialKeys.AltShift, SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Oemplus, FormattedLinkEditorAction.ToggleSuperscript, 0, 0, SpecialKeys.Alt, SpecialKeys.ShiftCtrl ),
				new KeyActionMapping( Keys.PageUp, FormattedLinkEditorAction.PageUp, 0, 0, SpecialKeys.AltCtrl, 0 ),
				new KeyActionMapping( Keys.PageDown, FormattedLinkEditorAction.PageDown, 0, 0, SpecialKeys.AltCtrl, 0 ),
			};

			#endregion Default Key Action Mappings

			// load all default mappings into the mappings collection
			//
			for ( int i=0; i < coll.Length; i++ )
				this.Add( coll[i] );
		}

		/// <summary>
		/// Typed access over the base storage. The explicit cast in the getter throws
		/// InvalidCastException if the stored item is not a KeyActionMapping. The setter writes
		/// straight into List rather than going through Add.
		/// </summary>
		public KeyActionMapping this[ int index ]
		{
			// GetItem returns the untyped item at index, which is cast here.
			get { return (KeyActionMapping)this.GetItem(index); }
			set { this.List[index] = value; }
		}

		/// <summary>
		/// The cast to Array makes the call bind to the base class's Array-based CopyTo, so the
		/// typed array is filled through the same path as any other array.
		/// </summary>
		public void CopyTo( KeyActionMapping[] array, int arrayIndex )
		{
			base.CopyTo( (Array)array, arrayIndex );
		}


        /// <summary>
        /// Returns an <b>ActionStateMappingsCollection</b> containing an <see cref="KeyActionMappingsBase.ActionStateMapping"/> for all of the
        /// actions that can be performed. If an action is not state specific then the mask is specified as zero.
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // The mask is the third constructor argument. Only Copy and Cut (Selected), Redo
            // (CanRedo) and Undo (CanUndo) are state specific. This list also covers actions with
            // no default key binding in LoadDefaultMappings, such as ToggleStrikeout and every
            // Set…True/Set…False action, so those actions still have a state entry if a mapping is
            // added for them later.
            ActionStateMapping[] arrStateMappings = new ActionStateMapping[]
            {
                new ActionStateMapping(FormattedLinkEditorAction.Backspace, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.Copy, 0, (long)FormattedLinkEditorState.Selected),
                new ActionStateMapping(FormattedLinkEditorAction.Cut, 0, (long)FormattedLinkEditorState.Selected),
                new ActionStateMapping(FormattedLinkEditorAction.Delete, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.DocumentBegin, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.DocumentEnd, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.Down, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.Left, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.LineBegin, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.LineEnd, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.PageDown, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.PageUp, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.Paste, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.Redo, 0, (long)FormattedLinkEditorState.CanRedo),
                new ActionStateMapping(FormattedLinkEditorAction.Right, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.ToggleBold, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.ToggleItalics, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.ToggleUnderline, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.Undo, 0, (long)FormattedLinkEditorState.CanUndo),
                new ActionStateMapping(FormattedLinkEditorAction.Up, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.WordLeft, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.WordRight, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.InsertLineBreak, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SelectAll, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.ToggleStrikeout, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.ToggleSubscript, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.ToggleSuperscript, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SetBoldFalse, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SetBoldTrue, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SetItalicsFalse, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SetItalicsTrue, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SetStrikeoutFalse, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SetStrikeoutTrue, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SetUnderlineFalse, 0, 0),
                new ActionStateMapping(FormattedLinkEditorAction.SetUnderlineTrue, 0, 0)
            };
            
            // The collection is built from the array above each time this factory method is
            // called.
            return new ActionStateMappingsCollection( arrStateMappings );
        }

	}
}
