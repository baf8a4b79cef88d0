using System;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region KeyActionMapping

	/// <summary>
	/// Returns/sets the <see cref="KeyCode"/>, the associated <see cref="KeyActionMappingBase.ActionCode"/>, any required states (<see cref="StateRequired"/>), <see cref="StateDisallowed">disallowed states</see>,
	/// <see cref="SpecialKeysRequired">required special keys</see>, and <see cref="SpecialKeysDisallowed">disallowed special keys</see>.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="KeyActionMapping"/>.
		/// </summary>
		/// <param name="keyCode">Key code</param>
		/// <param name="actionCode">Action code</param>
		/// <param name="stateDisallowed">States not allowed</param>
		/// <param name="stateRequired">Required states</param>
		/// <param name="specialKeysDisallowed">Special keys that are not allowed</param>
		/// <param name="specialKeysRequired">Special keys that are required</param>
		public KeyActionMapping(
			System.Windows.Forms.Keys keyCode,
			FormattedLinkEditorAction actionCode,
			FormattedLinkEditorState stateDisallowed,
			FormattedLinkEditorState stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired
		)
			: base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{ }
		#endregion Constructor

		#region Properties

		#region ActionCode

		/// <summary>
		/// Returns or sets the action code associated with this instance.
		/// </summary>
		/// <remarks>
		/// Whenever <see cref="KeyCode"/> is mapped to <see cref="ActionCode"/>, all other
		/// instances of <see cref="KeyActionMapping"/> with the same <see cref="KeyCode"/> 
		/// are removed from the associated keyboard handler.
		/// </remarks>
		public new FormattedLinkEditorAction ActionCode
		{
			get { return (FormattedLinkEditorAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}
		#endregion ActionCode

		#region StateDisallowed

		/// <summary>
		/// Returns or sets the master-state of the editor that is NOT allowed for invoking the
		/// Action that is mapped to the <see cref="KeyCode"/>.
		/// </summary>
		public new FormattedLinkEditorState StateDisallowed
		{
			get { return (FormattedLinkEditorState)base.StateDisallowed; }
			// The setter casts to int while the constructor passes long, so state values must fit
			// in 32 bits.
			set { base.StateDisallowed = (int)value; }
		}
		#endregion StateDisallowed

		#region StateRequired

		/// <summary>
		/// Returns or sets the master-state of the editor that IS required for invoking the
		/// Action that is mapped to the <see cref="KeyCode"/>.
		/// </summary>
		public new FormattedLinkEditorState StateRequired
		{
			get { return (FormattedLinkEditorState)base.StateRequired; }
			// Same 32-bit narrowing as StateDisallowed.
			set { base.StateRequired = (int)value; }
		}
		#endregion StateRequired
		#endregion Properties
	}
	#endregion KeyActionMapping
}
