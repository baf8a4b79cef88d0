using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.Printing;



namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A key action mapping for the preview thumbnail control.
	/// </summary>
	public class PreviewThumbnailKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PreviewThumbnailKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">The key codes to recognize as triggering this action.</param>
		/// <param name="actionCode">The action that will be taken if conditions are met.</param>
		/// <param name="stateDisallowed">The states in which this action is not allowed.</param>
		/// <param name="stateRequired">The required states for this action to be allowed.</param>
		/// <param name="specialKeysDisallowed">The special keys (Control, Shift) that are not allowed when the action is taken.</param>
		/// <param name="specialKeysRequired">The special keys (Control, Shift) that are required when the action is taken.</param>
		public PreviewThumbnailKeyActionMapping(
			System.Windows.Forms.Keys keyCode, UltraPrintPreviewThumbnailAction actionCode, 
			UltraPrintPreviewThumbnailStates stateDisallowed, UltraPrintPreviewThumbnailStates stateRequired, 
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		#region ActionCode
		/// <summary>
		/// Returns or sets the action to take when the key is recognized.
		/// </summary>
		public new UltraPrintPreviewThumbnailAction ActionCode
		{
			// The base class stores the action untyped, so the getter narrows it to the thumbnail
			// enum.
			get { return (UltraPrintPreviewThumbnailAction)base.ActionCode; }
			set 
			{ 
				// Reject values outside the enum before they are stored, so a bad cast cannot slip
				// an undefined action into the mapping.
				Infragistics.Win.Misc.Utilities.VerifyIsValidEnum( typeof( UltraPrintPreviewThumbnailAction ), (int)value );
				base.ActionCode = value; 
			}
		}
		#endregion ActionCode

		#region StateDisallowed
		/// <summary>
		/// Returns or sets a value that indicates which states are disallowed for this action.
		/// </summary>
		public new UltraPrintPreviewThumbnailStates StateDisallowed
		{
			// The state flags are kept as a long in the base class and cast back to the thumbnail
			// state enum here.
			get { return (UltraPrintPreviewThumbnailStates)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}
		#endregion StateDisallowed

		#region StateRequired
		/// <summary>
		/// Returns or sets a value that indicates which states are required for this action.
		/// </summary>
		public new UltraPrintPreviewThumbnailStates StateRequired
		{
			get { return (UltraPrintPreviewThumbnailStates)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}
		#endregion StateRequired
	}
}
