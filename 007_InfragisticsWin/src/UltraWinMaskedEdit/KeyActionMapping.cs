using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region KeyActionMapping

	/// <summary>
	/// Maps a key, with the states and special keys it requires or disallows, to a
	/// <see cref="MaskedEditAction"/> of the masked editor.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyActionMapping"/> class.
		/// </summary>
		public KeyActionMapping(
			System.Windows.Forms.Keys keyCode,
			MaskedEditAction actionCode,
			MaskedEditState stateDisallowed,
			MaskedEditState stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired
		)
			: base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{ }
		#endregion Constructor

		#region Properties

		/// <summary>
		/// The action performed when the mapping applies.
		/// </summary>
		public new MaskedEditAction ActionCode
		{
			get { return (MaskedEditAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// The states in which the mapping does not apply.
		/// </summary>
		public new MaskedEditState StateDisallowed
		{
			get { return (MaskedEditState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// The states that must all be present for the mapping to apply.
		/// </summary>
		public new MaskedEditState StateRequired
		{
			get { return (MaskedEditState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
		#endregion Properties
	}
	#endregion KeyActionMapping
}
