using System;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of <see cref="GridKeyActionMapping"/> objects: the keys the grid maps to its actions.
	/// </summary>
	/// <seealso cref="GridKeyActionMapping"/>
	public class GridKeyActionMappings : Infragistics.Win.KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new instance of the <b>GridKeyActionMappings</b> class.
		/// </summary>
		public GridKeyActionMappings() : base( 20 )
		{
		}

		#region LoadDefaultMappings

		/// <summary>
		/// Loads the default mappings: arrows and page keys move the active row, F2 enters and leaves edit
		/// mode, Escape leaves it.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			GridKeyActionMapping[] defaultActions = new GridKeyActionMapping[]
				{
					new GridKeyActionMapping(Keys.Down,		UltraGridAction.NextRow,		UltraGridState.InEdit,	0,						SpecialKeys.Alt,					0),
					new GridKeyActionMapping(Keys.Up,		UltraGridAction.PrevRow,		UltraGridState.InEdit,	0,						SpecialKeys.Alt,					0),
					new GridKeyActionMapping(Keys.Next,		UltraGridAction.PageDownRow,	UltraGridState.InEdit,	0,						SpecialKeys.All,					0),
					new GridKeyActionMapping(Keys.Prior,	UltraGridAction.PageUpRow,		UltraGridState.InEdit,	0,						SpecialKeys.All,					0),
					new GridKeyActionMapping(Keys.Home,		UltraGridAction.FirstRowInGrid,	UltraGridState.InEdit,	0,						SpecialKeys.Alt|SpecialKeys.Shift,	SpecialKeys.Ctrl),
					new GridKeyActionMapping(Keys.End,		UltraGridAction.LastRowInGrid,	UltraGridState.InEdit,	0,						SpecialKeys.Alt|SpecialKeys.Shift,	SpecialKeys.Ctrl),
					new GridKeyActionMapping(Keys.F2,		UltraGridAction.EnterEditMode,	UltraGridState.InEdit,	0,						SpecialKeys.All,					0),
					new GridKeyActionMapping(Keys.F2,		UltraGridAction.ExitEditMode,	0,						UltraGridState.InEdit,	SpecialKeys.All,					0),
					new GridKeyActionMapping(Keys.Escape,	UltraGridAction.ExitEditMode,	0,						UltraGridState.InEdit,	SpecialKeys.All,					0),
				};

			for ( int i = 0; i < defaultActions.Length; i++ )
				this.Add( defaultActions[i] );
		}

		#endregion LoadDefaultMappings

		#region Indexer

		/// <summary>
		/// Returns and sets an item in the collection.
		/// </summary>
		public GridKeyActionMapping this[ int index ]
		{
			get { VerifyMappingsAreLoaded(); return (GridKeyActionMapping)this.GetItem( index ); }
			set { VerifyMappingsAreLoaded(); this.List[index] = value; }
		}

		#endregion Indexer

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Creates the states each grid action requires: entering edit mode is not allowed while editing,
		/// leaving it only while editing.
		/// </summary>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			return new ActionStateMappingsCollection( new ActionStateMapping[] {
				new ActionStateMapping(UltraGridAction.NextRow, 0, 0),
				new ActionStateMapping(UltraGridAction.PrevRow, 0, 0),
				new ActionStateMapping(UltraGridAction.FirstRowInGrid, 0, 0),
				new ActionStateMapping(UltraGridAction.LastRowInGrid, 0, 0),
				new ActionStateMapping(UltraGridAction.PageDownRow, 0, 0),
				new ActionStateMapping(UltraGridAction.PageUpRow, 0, 0),
				new ActionStateMapping(UltraGridAction.EnterEditMode, (long)UltraGridState.InEdit, 0),
				new ActionStateMapping(UltraGridAction.ExitEditMode, 0, (long)UltraGridState.InEdit),
				new ActionStateMapping(UltraGridAction.LeaveModeAndMoveToNextCell, 0, 0) } );
		}

		#endregion CreateActionStateMappingsCollection
	}
}
