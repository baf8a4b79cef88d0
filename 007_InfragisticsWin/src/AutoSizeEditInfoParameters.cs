/*
 * Plain struct of public fields carrying auto-size inputs: sizes and text box padding options.
 */
using System.Drawing;
namespace Infragistics.Win
{
	public struct AutoSizeEditInfoParameters
	{
		public bool autoSize;

		public Size startSize;

		public Size maxSize;

		public bool addExtraLineForPadding;

		public int multiLineTextboxHeightPadding;
	}
}
