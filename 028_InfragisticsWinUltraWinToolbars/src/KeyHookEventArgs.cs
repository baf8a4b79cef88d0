using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The data of a keyboard hook notification: the key, whether it went down or up, and whether a listener handled it.
	/// </summary>
	internal class KeyHookEventArgs : EventArgs
	{
		private Keys keyData;
		private KeyEventType eventType;
		private int hookCode;
		private bool handled;

		internal KeyHookEventArgs(int hookCode, Keys keyData, KeyEventType eventType)
		{
			this.hookCode = hookCode;
			this.keyData = keyData;
			this.eventType = eventType;
		}

		internal KeyEventType EventType
		{
			get { return this.eventType; }
		}

		// The key with its modifiers.
		internal Keys KeyData
		{
			get { return this.keyData; }
		}

		// The key without its modifiers.
		internal Keys KeyCode
		{
			get { return this.keyData & Keys.KeyCode; }
		}

		internal int HookCode
		{
			get { return this.hookCode; }
		}

		// Set by a listener to keep the key from the window it was meant for.
		internal bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}
	}
}
