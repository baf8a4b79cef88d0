using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Maps a ScrollBarAction to a keystroke or key combination.
	/// </summary>
    public class ScrollBarKeyActionMapping : Infragistics.Win.KeyActionMappingBase
    {
        #region Constructor

        /// <summary>
        /// This constructor is the "base" constructor for the object.
        /// </summary> 
        public ScrollBarKeyActionMapping(Keys keyCode,
            ScrollBarAction actionCode,
            ScrollBarState stateDisallowed,
            ScrollBarState stateRequired,
            SpecialKeys specialKeysDisallowed,
            SpecialKeys specialKeysRequired )
            : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
        {
        }

        #endregion // Constructor

        #region ActionCode
        /// <summary>
        /// The action that should fire when this key is pressed.
        /// </summary>
        public new ScrollBarAction ActionCode
        {
            // The base keeps the action untyped, so a cast is needed on the way out.
            get { return ( ScrollBarAction )base.ActionCode; }
            set { base.ActionCode = value; }
        }
        #endregion // ActionCode

        #region StateDisallowed
        /// <summary>
        /// The state that cannot be reached with this action. This property value is a mask value. 
        /// If a bit in the value is turned on, then that particular value cannot be reached by the mapping...
        /// example: stateDisallowed = ScrollBarState.ThumbDrag will disallow appropriate actions from firing 
        /// when a Ctrl, Alt, or Shift key is pressed.
        /// <p class="body">If the ScrollBarAction is one of:
        /// ScrollBarAction.SmallDecrement,
        /// ScrollBarAction.SmallIncrement,
        /// ScrollBarAction.LargeDecrement,
        /// ScrollBarAction.LargeIncrement,
        /// ScrollBarAction.First,
        /// ScrollBarAction.Last
        /// then the StateDisallowed is always ScrollBarState.ThumbDrag.</p>
        /// </summary>
        public new ScrollBarState StateDisallowed
        {
            // The base stores the mask as a long; going through int assumes every ScrollBarState
            // flag fits in 32 bits.
            get { return ( ScrollBarState )( int )base.StateDisallowed; }
            set { base.StateDisallowed = ( int )value; }
        }
        #endregion // StateDisallowed

        #region StateRequired
        /// <summary>
        /// The state that is required for the action to fire. This property value is a mask value. 
        /// If a bit in the value is turned on, then that particular value cannot be reached by the mapping...
        /// example: stateRequired = ScrollBarState.DecrementButtonPressed, the mapping will cause the action to be used when the DecrementButton 
        /// is pressed.
        /// <p class="body">If the ScrollBarAction is one of:
        /// ScrollBarAction.SmallDecrement,
        /// ScrollBarAction.SmallIncrement,
        /// ScrollBarAction.LargeDecrement,
        /// ScrollBarAction.LargeIncrement,
        /// ScrollBarAction.First,
        /// ScrollBarAction.Last
        /// then the StateRequired is always ScrollBarState.None.</p>
        /// </summary>
        public new ScrollBarState StateRequired
        {
            // Same narrowing as StateDisallowed: bits above 32 would be lost by the int cast.
            get { return ( ScrollBarState )( int )base.StateRequired; }
            set { base.StateRequired = ( int )value; }
        }
        #endregion // StateRequired
    }
}
