#region Using directives

using System;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Key and action mapping class
	/// </summary>
	public class GridKeyActionMapping : Infragistics.Win.KeyActionMappingBase
	{
		/// <summary>
		/// Constructor for the KeyActionMapping class.
		/// </summary>
		/// <param name="keyCode">The associated key.</param>
		/// <param name="actionCode">The associated actionCode id.</param>
		/// <param name="stateDisallowed">The grid state that must not be true if action is to be invoked.</param>
		/// <param name="stateRequired">The grid state that must be true if action is to be invoked.</param>
		/// <param name="specialKeysDisallowed">Special keys that must not be pressed if action is to be invoked.</param>
		/// <param name="specialKeysRequired">Special keys that must be pressed if action is to be invoked.</param>
		public GridKeyActionMapping(
			System.Windows.Forms.Keys keyCode, 
			UltraGridAction actionCode, 
			UltraGridState stateDisallowed, 
			UltraGridState stateRequired,
			Infragistics.Win.SpecialKeys specialKeysDisallowed, 
			Infragistics.Win.SpecialKeys specialKeysRequired)
			:  base(keyCode, 
			actionCode, 
			(long)stateDisallowed,
			(long)stateRequired, 
			specialKeysDisallowed, 
			specialKeysRequired)
		{
		}

		/// <summary>
		/// Constructor for the KeyActionMapping class.
		/// </summary>
		/// <param name="keyCode">The associated key.</param>
		/// <param name="actionCode">The associated actionCode id.</param>
		/// <param name="stateDisallowed">The grid state that must not be true if action is to be invoked.</param>
		/// <param name="stateRequired">The grid state that must be true if action is to be invoked.</param>
		/// <param name="specialKeysDisallowed">Special keys that must not be pressed if action is to be invoked.</param>
		/// <param name="specialKeysRequired">Special keys that must be pressed if action is to be invoked.</param>
		/// <param name="byPassTrailingActions">Whether or not to bypass trailing actions when implementing this action.</param>
		/// <remarks>if byPassTrailingActions is set to true, any action that falls after the current action will be bypassed.</remarks>
		public GridKeyActionMapping(
			System.Windows.Forms.Keys keyCode, 
			UltraGridAction actionCode, 
			UltraGridState stateDisallowed, 
			UltraGridState stateRequired,
			Infragistics.Win.SpecialKeys specialKeysDisallowed, 
			Infragistics.Win.SpecialKeys specialKeysRequired,
			bool byPassTrailingActions)
			:  base(keyCode, 
			actionCode, 
			(long)stateDisallowed,
			(long)stateRequired, 
			specialKeysDisallowed, 
			specialKeysRequired,
			byPassTrailingActions)
		{
		}

		/// <summary>
		/// This overload takes an untyped action and raw state bits. It lets internal code build
		/// mappings whose action is not an UltraGridAction.
		/// </summary>
		internal GridKeyActionMapping(
			System.Windows.Forms.Keys keyCode, 
			System.Enum actionCode, 
			long stateDisallowed, 
			long stateRequired,
			Infragistics.Win.SpecialKeys specialKeysDisallowed, 
			Infragistics.Win.SpecialKeys specialKeysRequired)
			:  base(keyCode, 
			actionCode, 
			stateDisallowed,
			stateRequired, 
			specialKeysDisallowed, 
			specialKeysRequired)
		{
		}

		/// <summary>
		/// Raw accessors return the base values without the typed casts, so mappings from the
		/// internal constructor can be read without a bad cast.
		/// </summary>
		internal System.Enum BaseActionCode
		{
			get
			{
				return base.ActionCode;
			}
		}

		internal long BaseStateDisallowed 
		{
			get
			{
				return base.StateDisallowed;
			}
		}

		internal long BaseStateRequired
		{
			get
			{
				return base.StateRequired;
			}
		}

		/// <summary>
		/// Gets or sets the ActionCode.
		/// </summary>
		public UltraGridAction ActionCode
		{
			get
			{ 
				// This cast assumes the stored action is an UltraGridAction, which the setter
				// below enforces.
				return (UltraGridAction)base.ActionCode;
			}
			set
			{       
				// enforce that value proeprty is UltraGridAction type
				if ( !Enum.IsDefined( typeof( UltraGridAction ), value ))
					throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_162" ) );

				base.ActionCode = value; 
			}
		}

		/// <summary>
		/// Gets or sets the StateDisallowed.
		/// </summary>
		public UltraGridState StateDisallowed 
		{
			get
			{
				return (UltraGridState)base.StateDisallowed;
			}
			set
			{
				// The state flags are stored as long in the base class. The casts keep the flag
				// bits as they are.
				base.StateDisallowed = (long)value;
			}
		}

		/// <summary>
		/// Gets or sets the StateRequired.
		/// </summary>
		public UltraGridState StateRequired 
		{
			get
			{
				return (UltraGridState)base.StateRequired;
			}
			set
			{
				base.StateRequired = (long)value;
			}
		}

	}
}
