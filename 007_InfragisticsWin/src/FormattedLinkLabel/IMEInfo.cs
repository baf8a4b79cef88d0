/*
 * Tracks whether an input method composition is in progress and whether it still holds unconverted
 * text; a change of composition state resets the pending flag, and the pending flag reads false
 * outside composition.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	internal class IMEInfo
	{
		private bool isConversionPending = false;
		private bool isInComposition = false;

		#region IsConversionPending

		internal bool IsConversionPending
		{
			get
			{
				return this.IsInComposition && isConversionPending;
			}
			set
			{
				this.isConversionPending = value;
			}
		}

		#endregion IsConversionPending
		#region IsInComposition

		internal bool IsInComposition
		{
			get
			{
				return isInComposition;
			}
			set
			{
				if (this.isInComposition == value)
					return;

				this.isInComposition = value;
				this.isConversionPending = false;
			}
		}

		#endregion IsInComposition
	}
}
