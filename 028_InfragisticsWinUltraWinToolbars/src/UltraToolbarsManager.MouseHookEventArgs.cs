using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		/// <summary>
		/// The data of a mouse hook notification: the message, the window and screen point it is for, and whether a listener eats it.
		/// </summary>
		internal class MouseHookEventArgs : EventArgs
		{
			private int hookCode;
			private int messageId;
			private IntPtr hwnd;
			private Point point;
			private bool eatMessage;

			internal MouseHookEventArgs(int hookCode, int messageId, IntPtr hwnd, Point point)
			{
				this.hookCode = hookCode;
				this.messageId = messageId;
				this.hwnd = hwnd;
				this.point = point;
			}

			internal int HookCode
			{
				get { return this.hookCode; }
			}

			internal int MessageId
			{
				get { return this.messageId; }
			}

			internal IntPtr Hwnd
			{
				get { return this.hwnd; }
			}

			// The mouse position in screen coordinates.
			internal Point Point
			{
				get { return this.point; }
			}

			// Set by a listener to keep the message from the window it was meant for.
			internal bool EatMessage
			{
				get { return this.eatMessage; }
				set { this.eatMessage = value; }
			}
		}

		internal delegate void MouseHookEventHandler(object sender, MouseHookEventArgs e);
	}
}
