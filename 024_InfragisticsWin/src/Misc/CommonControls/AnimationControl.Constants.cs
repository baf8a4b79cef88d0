/*
 * Private Win32 constants shared by the AnimationControl partial class, grouped as style bits,
 * notification codes and window messages.
 */
namespace Infragistics.Win.Misc.CommonControls
{
	public partial class AnimationControl
	{
		#region Win32 Constants

		// The window class, styles, notifications and messages of the common animation control.
		private const string ANIMATE_CLASS = "SysAnimate32";

		/// <summary>
		/// Each style value is a single bit, so styles can be combined with bitwise or.
		/// </summary>
		private const int ACS_CENTER = 0x0001;
		private const int ACS_TRANSPARENT = 0x0002;
		private const int ACS_AUTOPLAY = 0x0004;
		private const int ACS_TIMER = 0x0008;

		private const int ACN_START = 1;
		private const int ACN_STOP = 2;

		/// <summary>
		/// The messages are offsets from WM_USER (0x0400), so ACM_PLAY is 0x0465.
		/// </summary>
		private const int ACM_PLAY = 0x0400 + 101;
		private const int ACM_STOP = 0x0400 + 102;

		private const int WM_NCHITTEST = 0x0084;
		private const int WM_ERASEBKGND = 0x0014;
		private const int HTCLIENT = 1;

		#endregion // Win32 Constants
	}
}
