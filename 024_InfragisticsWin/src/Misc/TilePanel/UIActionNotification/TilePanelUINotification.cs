using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.Misc.TilePanel.UIActionNotification
{
	/// <summary>
	/// Control specific notifications for this control.
	/// </summary>
	public class TileHeaderButtonClickedEventArgs	: UIActionEventArgs
	{
		/// <summary>
		/// Fields are set only by the internal constructor, so the args are read-only to handlers.
		/// </summary>
		TileHeaderButtonType buttonType = TileHeaderButtonType.None;
		UltraTile tile = null;

		/// <summary>
		/// Built with the UIAction that produced the click, the tile whose header holds the button
		/// and which button it was.
		/// </summary>
		internal TileHeaderButtonClickedEventArgs(UIAction action, UltraTile tile, TileHeaderButtonType buttonType)
			: base(action)
		{
			this.buttonType = buttonType;
			this.tile = tile;
		}

		/// <summary>
		/// Returns the button type of button that was pressed.
		/// </summary>
		public TileHeaderButtonType ButtonType
		{
			get
			{
				return this.buttonType;
			}
		}
        /// <summary>
        /// Tile that the notification is for.
        /// </summary>
		public UltraTile Tile
		{
			get
			{
				return this.tile;
			}
		}
	}

    /// <summary>
    /// Event Args for the TileHeaderButtonClicking event
    /// </summary>
	public class TileHeaderButtonClickingEventArgs : UIActionCancelableEventArgs
	{
		/// <summary>
		/// Same data as the clicked args; the cancelable base lets a handler veto the click before
		/// it happens.
		/// </summary>
		TileHeaderButtonType buttonType = TileHeaderButtonType.None;
		UltraTile tile = null;

		internal TileHeaderButtonClickingEventArgs(UIAction action, UltraTile tile, TileHeaderButtonType buttonType)
			: base(action)
		{
			this.buttonType = buttonType;
			this.tile = tile;
		}

        /// <summary>
        /// Specifies what type of button is about to be clicked.
        /// </summary>
        public TileHeaderButtonType ButtonType
        {
            get
            {
                return this.buttonType;
            }
        }
        /// <summary>
        /// Tile that the notification is for.
        /// </summary>
        public UltraTile Tile
        {
            get
            {
                return this.tile;
            }
        }
	}
}
