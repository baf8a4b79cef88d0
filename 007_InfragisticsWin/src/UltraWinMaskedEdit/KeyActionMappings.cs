/*
 * Supplies the default keyboard behavior for the masked editor. It is a table of rows, each tying
 * a key to an editor action, two MaskedEditState conditions and two SpecialKeys conditions.
 * LoadDefaultMappings builds that table and appends it to the collection's base storage. The typed
 * indexer and CopyTo read and write the same storage. CreateActionStateMappingsCollection builds a
 * second, separate table that pairs each action with two state values but carries no key or
 * modifier columns.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary> 
    /// A collection of <see cref="KeyActionMapping"/>s used by <see cref="EditorWithMask"/> to define key to action mapping.
    /// </summary>  
    public class KeyActionMappings : KeyActionMappingsBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyActionMappings"/> class.
        /// </summary>
        public KeyActionMappings()
            : base(10)
        {
        }
        #endregion

        #region LoadDefaultMappings
        /// <summary>
        /// Loads MaskedEdit specific defaults.
        /// </summary>		
        public override void LoadDefaultMappings()
        {
            // Rows are told apart only by their state and modifier arguments, so one key can
            // appear many times. For example, Keys.Insert has three rows: ToggleInsertionMode with
            // (ShiftCtrl, None), Copy with (Shift, Ctrl) and Paste with (Ctrl, Shift). Changing
            // one of those columns changes which row a keystroke matches. Several keys share
            // identical conditions across rows. Tab's NextSection, SetPivot and SelectSection rows
            // are one example. For those keys, their order in this array is the only thing
            // separating them. State arguments can be combined flags, as in Character |
            // TabBySections or FirstCharacter | Selected.
            KeyActionMapping[] defaultKeyActionMappings = new KeyActionMapping[]
            {			
                // Right
                new KeyActionMapping(Keys.Right, MaskedEditAction.NextCharacter, MaskedEditState.None, MaskedEditState.Character, SpecialKeys.Ctrl, SpecialKeys.None),
                new KeyActionMapping(Keys.Right, MaskedEditAction.NextSection, MaskedEditState.LastSection, MaskedEditState.Character, SpecialKeys.None, SpecialKeys.Ctrl),
                new KeyActionMapping(Keys.Right, MaskedEditAction.AfterLastCharacter, MaskedEditState.None, MaskedEditState.LastSection, SpecialKeys.None, SpecialKeys.Ctrl),
                new KeyActionMapping(Keys.Right, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, MaskedEditState.None, SpecialKeys.Shift, SpecialKeys.None),
            
                // Left
                new KeyActionMapping(Keys.Left, MaskedEditAction.PrevCharacter, MaskedEditState.FirstCharacter, MaskedEditState.None, SpecialKeys.Ctrl, SpecialKeys.None),
                new KeyActionMapping(Keys.Left, MaskedEditAction.PrevSection, MaskedEditState.FirstSection, MaskedEditState.None, SpecialKeys.None, SpecialKeys.Ctrl),
                new KeyActionMapping(Keys.Left, MaskedEditAction.FirstCharacter, MaskedEditState.FirstCharacter, MaskedEditState.FirstSection, SpecialKeys.None, SpecialKeys.Ctrl),
                new KeyActionMapping(Keys.Left, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, MaskedEditState.None, SpecialKeys.Shift, SpecialKeys.None),
            
                // Home
                new KeyActionMapping(Keys.Home, MaskedEditAction.FirstCharacter, MaskedEditState.FirstCharacter, MaskedEditState.None, SpecialKeys.None, SpecialKeys.None),
                new KeyActionMapping(Keys.Home, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, MaskedEditState.None, SpecialKeys.Shift, SpecialKeys.None),

                // End
                new KeyActionMapping(Keys.End, MaskedEditAction.AfterLastCharacter, MaskedEditState.AfterLastCharacter, MaskedEditState.None, SpecialKeys.None, SpecialKeys.None),
                new KeyActionMapping(Keys.End, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, MaskedEditState.None, SpecialKeys.Shift, SpecialKeys.None),
            
                // Tab
                new KeyActionMapping(Keys.Tab, MaskedEditAction.NextSection, MaskedEditState.LastSection, MaskedEditState.Character | MaskedEditState.TabBySections, SpecialKeys.Shift, SpecialKeys.None),
                new KeyActionMapping(Keys.Tab, MaskedEditAction.SetPivot, MaskedEditState.LastSection, MaskedEditState.Character | MaskedEditState.TabBySections, SpecialKeys.Shift, SpecialKeys.None),
                new KeyActionMapping(Keys.Tab, MaskedEditAction.SelectSection, MaskedEditState.LastSection, MaskedEditState.Character | MaskedEditState.TabBySections, SpecialKeys.Shift, SpecialKeys.None),
                new KeyActionMapping(Keys.Tab, MaskedEditAction.PrevSection, MaskedEditState.FirstSection, MaskedEditState.TabBySections, SpecialKeys.None, SpecialKeys.Shift),
                new KeyActionMapping(Keys.Tab, MaskedEditAction.SetPivot, MaskedEditState.FirstSection, MaskedEditState.TabBySections, SpecialKeys.None, SpecialKeys.Shift),
                new KeyActionMapping(Keys.Tab, MaskedEditAction.SelectSection, MaskedEditState.FirstSection, MaskedEditState.TabBySections, SpecialKeys.None, SpecialKeys.Shift),

				// Delete		
                new KeyActionMapping(Keys.Delete, MaskedEditAction.Delete, MaskedEditState.None, MaskedEditState.Selected, SpecialKeys.Shift, SpecialKeys.None),
                new KeyActionMapping(Keys.Delete, MaskedEditAction.Delete, MaskedEditState.Selected, MaskedEditState.Character, SpecialKeys.Shift, SpecialKeys.None),
                new KeyActionMapping(Keys.Delete, MaskedEditAction.Backspace, MaskedEditState.Selected, MaskedEditState.None, SpecialKeys.Ctrl, SpecialKeys.Shift),
                new KeyActionMapping(Keys.Delete, MaskedEditAction.AfterLastCharacter, MaskedEditState.Selected, MaskedEditState.Character, SpecialKeys.Shift, SpecialKeys.Ctrl),
                new KeyActionMapping(Keys.Delete, MaskedEditAction.Delete, MaskedEditState.Selected, MaskedEditState.Character, SpecialKeys.Shift, SpecialKeys.Ctrl),

				// Backspace
                new KeyActionMapping(Keys.Back, MaskedEditAction.Backspace, MaskedEditState.None, MaskedEditState.Selected, SpecialKeys.None, SpecialKeys.None),
                new KeyActionMapping(Keys.Back, MaskedEditAction.Backspace, MaskedEditState.FirstCharacter | MaskedEditState.Selected, MaskedEditState.None, SpecialKeys.None, SpecialKeys.None),

            	// Copy
				new KeyActionMapping(Keys.C, MaskedEditAction.Copy, MaskedEditState.None, MaskedEditState.Selected, SpecialKeys.None, SpecialKeys.Ctrl),

            	// Cut
				new KeyActionMapping(Keys.X, MaskedEditAction.Cut, MaskedEditState.None, MaskedEditState.Selected, SpecialKeys.None, SpecialKeys.Ctrl),

				// Paste
				new KeyActionMapping(Keys.V, MaskedEditAction.Paste, MaskedEditState.None, MaskedEditState.None, SpecialKeys.None, SpecialKeys.Ctrl),

				// Insertion
				new KeyActionMapping(Keys.Insert, MaskedEditAction.ToggleInsertionMode, MaskedEditState.None, MaskedEditState.None, SpecialKeys.ShiftCtrl, SpecialKeys.None),

                // Up
                new KeyActionMapping(Keys.Up, MaskedEditAction.UpKeyAction, MaskedEditState.UnInitialized, MaskedEditState.None, SpecialKeys.None, SpecialKeys.None),

                // Down
                new KeyActionMapping(Keys.Down, MaskedEditAction.DownKeyAction, MaskedEditState.UnInitialized, MaskedEditState.None, SpecialKeys.None, SpecialKeys.None),

                // Copy
				new KeyActionMapping(Keys.Insert, MaskedEditAction.Copy, MaskedEditState.UnInitialized, MaskedEditState.Selected, SpecialKeys.Shift, SpecialKeys.Ctrl),

            	// Paste
				new KeyActionMapping(Keys.Insert, MaskedEditAction.Paste, MaskedEditState.UnInitialized, MaskedEditState.None, SpecialKeys.Ctrl, SpecialKeys.Shift),

				// Cut
				new KeyActionMapping(Keys.Delete, MaskedEditAction.Cut, MaskedEditState.UnInitialized, MaskedEditState.Selected, SpecialKeys.Ctrl, SpecialKeys.Shift),

                // Next Section (for handling the decimal key)
				new KeyActionMapping(Keys.Decimal, MaskedEditAction.NextSection, MaskedEditState.UnInitialized, MaskedEditState.NextSectionFraction, SpecialKeys.All, SpecialKeys.None),
				new KeyActionMapping(Keys.Decimal, MaskedEditAction.SetPivot, MaskedEditState.UnInitialized, MaskedEditState.NextSectionFraction, SpecialKeys.All, SpecialKeys.None),

			};

            // Appends the rows one at a time in array order, so the collection keeps the sequence
            // written above, including rows that share a key and conditions. The method itself
            // does not remove entries that are already present before adding.
            for (int iItem = 0; iItem < defaultKeyActionMappings.Length; iItem++)
            {
                // Goes through the collection's own Add, so any handling the base class does on
                // insertion applies to every default row.
                this.Add(defaultKeyActionMappings[iItem]);
            }
        }
        #endregion //LoadDefaultMappings       

        #region this[]
        /// <summary>
        /// Returns the <see cref="KeyActionMapping"/> at the specified index.
        /// </summary>
        /// <value>
        /// The <see cref="KeyActionMapping"/> at the specified index.
        /// </value>
        public new KeyActionMapping this[int index]
        {
            // Hides the base indexer with a strongly typed one, so callers get KeyActionMapping
            // without casting.
            get
            {
                // Reads through the base GetItem and casts the result. A null element passes
                // through the cast as null, while an element of any other type would throw
                // InvalidCastException here.
                return (KeyActionMapping)this.GetItem(index);
            }
            // The setter's parameter type limits values written through this indexer to
            // KeyActionMapping (or null).
            set
            {
                // Writes straight into the underlying list slot, replacing the row at that index
                // rather than inserting, so the collection's count does not change.
                this.List[index] = value;
            }
        }
        #endregion this[]

        #region CopyTo
        /// <summary>
        /// Copies the elements to the specified array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">KeyActionMapping of array that is the destination of the elements copied from KeyActionMappings.</param>
        /// <param name="arrayIndex">The array index at which copying begins.</param>
        /// <remarks>
        /// <p class="body">The array to which the contents are copied must exist and have enough space allocated at the specified index.</p>
        /// </remarks>
        public void CopyTo(KeyActionMapping[] array, int arrayIndex)
        {
            // A typed overload that forwards to the base CopyTo. Rows are copied in collection
            // order, starting at arrayIndex in the destination.
            base.CopyTo(array, arrayIndex);
        }
        #endregion //CopyTo

        #region CreateActionStateMappingsCollection
        /// <summary>
        /// Creates the action state mappings collection.
        /// </summary>
        /// <returns>ActionStateMappingsCollection</returns>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // Create our state mappings collection
            //
            KeyActionMappingsBase.ActionStateMapping[] defaultActionStateMappings = new KeyActionMappingsBase.ActionStateMapping[]
            {
                // NextCharacter
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.NextCharacter, (long)MaskedEditState.None, (long)MaskedEditState.Character),
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.NextSection, (long)MaskedEditState.LastSection, (long)MaskedEditState.Character),
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.AfterLastCharacter, (long)MaskedEditState.None, (long)MaskedEditState.LastSection),
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.SetPivot, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),
            
                // PrevCharacter
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.PrevCharacter, (long)MaskedEditState.FirstCharacter, (long)MaskedEditState.None),
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.PrevSection, (long)MaskedEditState.FirstSection, (long)MaskedEditState.None),
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.FirstCharacter, (long)MaskedEditState.FirstCharacter, (long)MaskedEditState.FirstSection),
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.SetPivot, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),
            
                // Home
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.FirstCharacter, (long)MaskedEditState.FirstCharacter, (long)MaskedEditState.None),

                // End
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.AfterLastCharacter, (long)MaskedEditState.AfterLastCharacter, (long)MaskedEditState.None),
            
                // Tab
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.SelectSection, (long)MaskedEditState.LastSection, (long)MaskedEditState.Character),
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.SetPivot, (long)MaskedEditState.FirstSection, (long)MaskedEditState.None),
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.SelectSection, (long)MaskedEditState.FirstSection, (long)MaskedEditState.None),

				// Delete
				new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Delete, (long)MaskedEditState.None, (long)MaskedEditState.Selected),
				new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Delete, (long)MaskedEditState.Selected, (long)MaskedEditState.Character),
				new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Backspace, (long)MaskedEditState.Selected, (long)MaskedEditState.None),
				new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.AfterLastCharacter, (long)MaskedEditState.Selected, (long)MaskedEditState.Character),

				// Backspace
				new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Backspace, (long)MaskedEditState.None, (long)MaskedEditState.Selected),
				new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Backspace, (long)(MaskedEditState.FirstCharacter | MaskedEditState.Selected), (long)MaskedEditState.None),

                // Copy
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Copy, (long)MaskedEditState.None, (long)MaskedEditState.Selected),

                // Cut
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Cut, (long)MaskedEditState.None, (long)MaskedEditState.Selected),

				// Paste
				new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Paste, (long)MaskedEditState.None, (long)MaskedEditState.None),

				// Insertion
				new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.ToggleInsertionMode, (long)MaskedEditState.None, (long)MaskedEditState.None),

                // UpKeyAction
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.UpKeyAction, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),

                // DownKeyAction
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.DownKeyAction, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),

                // Copy
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Copy, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.Selected),
            	
                // Paste
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Paste, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.None),

                // Cut
                new KeyActionMappingsBase.ActionStateMapping(MaskedEditAction.Cut, (long)MaskedEditState.UnInitialized, (long)MaskedEditState.Selected)
            };

            // Each row repeats an action and the state pair used by one of the key rows above,
            // with the MaskedEditState values cast to long because this constructor takes long
            // values. Combined flags are ORed before the cast. FirstCharacter | Selected for
            // Backspace is one such value. Actions such as SetPivot, Delete and Backspace appear
            // more than once with different state pairs, matching their several key rows. The
            // collection is built from this array as given, once per call.
            return new ActionStateMappingsCollection(defaultActionStateMappings);
        }
        #endregion //CreateActionStateMappingsCollection
    }
}
