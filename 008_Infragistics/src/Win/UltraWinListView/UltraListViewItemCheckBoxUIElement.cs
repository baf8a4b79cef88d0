using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewItemCheckBoxUIElement

	/// <summary>
	/// Represents the user-interface element for an item's checkbox.
	/// </summary>
    /// <seealso cref="UltraListView.UIElement"/>
    public class UltraListViewItemCheckBoxUIElement : CheckBoxUIElement
	{

		/// <summary>
		/// Guards against re-entry, because writing CheckState below raises this handler again.
		/// </summary>
		private bool isInOnCheckStateChanged;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraListViewItemCheckBoxUIElement"/> class.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="checkState"></param>
		public UltraListViewItemCheckBoxUIElement(UltraListViewItemUIElement parent, CheckState checkState) : base(parent)
		{
			this.Initialize(checkState);
		}
		#endregion //Constructor
        
		#region Initialize
		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="checkState"></param>
		public void Initialize(CheckState checkState)
		{
			this.InitializeState(true, checkState);
		}
		#endregion //Initialize

		#region Item
		/// <summary>
		/// Gets the <see cref="UltraListViewItem"/> to which this UI element belongs.
		/// </summary>
		public UltraListViewItem Item
		{
			get 
			{ 
				UltraListViewItemUIElement elem = this.GetAncestor( typeof(UltraListViewItemUIElement)) as UltraListViewItemUIElement;
				// Assumes that an item element is an ancestor. Outside one, elem is null and this
				// throws.
				return elem.Item; 
			}			
		}
		#endregion // Item

		#region ListView
		/// <summary>
		/// Gets a reference to the <see cref="UltraListView"/> to which this UI element belongs .
		/// </summary>
		public UltraListView ListView
		{
			get { return this.Item.Control; }
		}
		#endregion // ListView

		#region ThreeState

		/// <summary>
		/// Gets or sets whether the checkbox supports three states. (Overrides CheckBoxUIElement.ThreeState)
		/// </summary>
		/// <returns>True if the checkbox supports three states, otherwise false.</returns>
		/// <remarks>
		/// <p class="body">Note: This operation has no effect if the underlying list's <see cref="UltraListViewListSettingsBase.CheckBoxStyle"/> is set to a value other than <b>TriState</b>.</p>
		/// </remarks>
		public override bool ThreeState
		{
			get
			{
				UltraListViewListSettingsBase viewSettings = this.ListView.ViewSettings as UltraListViewListSettingsBase;
				if (viewSettings == null)
					return false;

				// Only the list-type view settings have a tick box style. In other views the box
				// is always two-state.
				return viewSettings.CheckBoxStyle == CheckBoxStyle.TriState;
			}
			// Ignored, because ThreeState is always derived from CheckBoxStyle.
			set
			{
			}
		}
		#endregion

		#region OnCheckStateChange

		/// <summary>
		/// Transfers the check state of the element to its owner.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			if (this.isInOnCheckStateChanged)
				return;

			try
			{
				this.isInOnCheckStateChanged = true;

				// The item may reject the change, so reading its state back keeps the box showing
				// the value that was accepted.
				this.Item.CheckState = this.CheckState; // Transfer the state of the control to the item.

				// Transfer the state of the item to the control -- the presence of this statement is necessary for CheckStateChanging to function properly.
				// (If the user cancels the change the control will not be updated, and this statement brings it back into synch.)
				this.CheckState = this.Item.CheckState;
			}
			finally
			{
				this.isInOnCheckStateChanged = false;
			}
		}

		#endregion

		#region DrawBackColor
		/// <summary>
		/// Draws the background color of the element.
		/// </summary>
		/// <param name="drawParams">Draw parameters that contain information about where and how to draw.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}
		#endregion //DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Draws the background color of the image portion of the element.
		/// </summary>
		/// <param name="drawParams">Draw parameters that contain information about where and how to draw.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion //DrawImageBackground
        
        #region GetNextCheckState
        /// <summary>
        /// Cycles the state: Unchecked goes to Checked, Checked goes to Indeterminate when TriState
        /// and to Unchecked otherwise, and Indeterminate goes to Unchecked. Style None always gives
        /// Unchecked.
        /// </summary>
        internal static CheckState GetNextCheckState( CheckState currentValue, CheckBoxStyle checkBoxStyle )
        {
            if (checkBoxStyle == CheckBoxStyle.None)
                return CheckState.Unchecked;

            if (currentValue == CheckState.Unchecked)
                return CheckState.Checked;

            bool threeState = checkBoxStyle == CheckBoxStyle.TriState;

            if (currentValue == CheckState.Checked)
            {
                if (!threeState)
                    return CheckState.Unchecked;

                return CheckState.Indeterminate;
            }

            return CheckState.Unchecked;
        }
        #endregion //GetNextCheckState

    }

	#endregion //UltraListViewItemCheckBoxUIElement
}
