using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Picks a cursor hot spot. No image pixels are changed; only the hot spot point is recorded in
	/// history.
	/// </summary>
	internal class ChooseHotSpotState : EditStateBase
	{
        #region EditInfo Related Code

		/// <summary>
		/// Stores information for undo and redo of this EditingState
		/// </summary>
        private class CHSSEditInfo
		{
			private Point hotSpot;

            /// <summary>
            /// Initializes a new instance of the <see cref="CHSSEditInfo"/> class.
            /// </summary>
            /// <param name="hotSpot">The current hotspot.</param>
            public CHSSEditInfo(Point hotSpot)
			{
				this.hotSpot = hotSpot;
			}

            /// <summary>
            /// Gets the current hot spot.
            /// </summary>
			public Point HotSpot
			{
				get { return this.hotSpot; }
			}
		}
		#endregion EditInfo Related Code

		#region Fields
		/// <summary>
		/// Both points start at (-1, -1) in the constructor, meaning no hot spot has been chosen.
		/// </summary>
		private Point hotSpot;
		private Point originalHotSpot;
		#endregion Fields

		#region Constructor
		public ChooseHotSpotState(UltraImageEditor owner) : base(owner)
		{
			this.originalHotSpot = this.hotSpot = new Point(-1, -1);
		}
		#endregion Constructor

		#region Event Handling Methods
		public override void AfterEditInfoApplied(EditInfo ei)
		{
			ChooseHotSpotState.CHSSEditInfo historyInfo = ei.AdditionInfo as ChooseHotSpotState.CHSSEditInfo;
			
			if (historyInfo != null)
			{
				// Both points are set together so that a later MouseUp does not see a difference
				// and commit the restored value as a new change.
				this.originalHotSpot = this.hotSpot = historyInfo.HotSpot;
			}
		}

		public override void BeforeEditInfoApplied()
		{
			this.originalHotSpot = this.hotSpot;
		}
		#endregion Event Handling Methods
		
		#region Base Class Overriden Methods

		protected override void EscapeKeyPressed() 
        {
			//since hotSpot is not an editting state, the stuff resetting the edit image while shouldDrawShape is true
			//is not used (the escape key cancels the CommitChanges in MouseUp)
		}

		public override void MouseDown(Point virtualPosition) 
        {
			// The value before the drag is remembered, so MouseUp commits only when the hot spot
			// actually moves.
			this.originalHotSpot = this.hotSpot;
			this.UpdateHotSpot(virtualPosition);
		}

		public override void MouseMove(Point virtualPosition) 
        {
            //if a mouse button is down, update the hot spot
			if (Control.MouseButtons != MouseButtons.None) 
            {
				this.UpdateHotSpot(virtualPosition);
			}
		}

        public override void MouseUp(Point virtualPosition)
        {
            //if the left and right mouse buttons are up
            if (Control.MouseButtons == MouseButtons.None)
            {
                //commit the hot spot change if there was one
                if (!isCancelled && this.originalHotSpot != this.hotSpot)
                {
                    this.owner.CommitChanges();
                    // Synchronised after the commit, so releasing a second button does not commit
                    // again.
                    this.originalHotSpot = this.hotSpot;
                }

                this.isCancelled = false;
            }
        }

		public override void PopulateEditInfo(EditInfo ei)
		{
			// The pre-drag hot spot is stored, which is the value that undo restores.
			ei.AdditionInfo = new ChooseHotSpotState.CHSSEditInfo(this.originalHotSpot);
			
			//call base class method at the end of this method
			base.PopulateEditInfo(ei);
		}

		public override bool Undo() 
        {
			// Returns false: hot spot changes have no in-progress drawing to discard.
			return false;
		}

		public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition) 
        {
			if (this.owner.IsMouseOverBlowUp) 
            {
				this.owner.DarkRect = new Rectangle(virtualPosition, new Size(1, 1));
			}
			else
			{
				this.owner.DarkRect = Rectangle.Empty;
			}
			this.owner.RepaintMagView();
		}
		#endregion Base Class Overriden Methods

		#region Helper Methods
		/// <summary>
		/// If this edit state is canceled or the mouse is not over the blow up, do nothing
		/// Otherwise change the hot spot to the current point and raise the hot spot changed event
		/// </summary>
		/// <param name="virtualPosition">The new hot spot position.</param>
		private void UpdateHotSpot(Point virtualPosition)
		{
			if (!this.isCancelled && this.owner.IsMouseOverBlowUp)
			{
				this.hotSpot = virtualPosition;
				this.owner.FireHotSpotChangedEvent();
			}
		}
		#endregion Helper Methods
		
		#region Properties
		public override ImageEditMode EditMode 
        {
			get { return ImageEditMode.ChooseHotSpot; }
		}

		public Point HotSpot 
        {
			get { return this.hotSpot; }
			set { this.hotSpot = value; }
		}
		#endregion Properties
	}
}
