/*
 * Holds one history entry: the pixel array, the edit state that produced it and a modified flag.
 * It also carries state-specific data in AdditionInfo and a ChangeState flag that
 * EditStateBase.PopulateEditInfo sets to true.
 */
namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Stores information about an actual edit
	/// </summary>
	internal class EditInfo
	{
		private int[,] image;
		private EditStateBase editState;
		private object additionalInfo;
		private bool changeState;
		private bool modified;

		public EditInfo(int[,] image, EditStateBase editState, bool modified)
		{
			this.image = image;
			this.editState = editState;
			this.modified = modified;
		}

		public object AdditionInfo
		{
			get { return additionalInfo; }
			set	{ additionalInfo = value; }
		}

		public bool ChangeState
		{
			get { return changeState; }
			set { changeState = value; }
		}

		public EditStateBase EditState
		{
			get { return editState; }
		}

		public int[,] Image
		{
			get	{ return image; }
		}

		public bool Modified
		{
			get { return modified; }
		}
	}
}
