#region Using directives

using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing.Design;

#endregion Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region InvalidOperationEventArgs	
	/// <summary>
	/// Event args sent when the user attempts an invalid editing operation (such as typing a character that is not valid in a specific context).  
	/// </summary>
	public class InvalidOperationEventArgs : System.EventArgs
	{
		private System.String message;
		/// <summary>
		/// Beep defaults to true, and a handler sets it to false to silence the failure.
		/// </summary>
		private System.Boolean beep = true;

		/// <summary>
		/// Constructor for the class.
		/// </summary>
		/// <param name="message"></param>
		internal InvalidOperationEventArgs(string message)
		{
			this.message = message;
		}
		/// <summary>
		/// Gets the message to be displayed with the error.
		/// </summary>
		public System.String Message
		{
			get
			{
				// Message never returns null, so handlers can use it without checking.
				if (message == null)
					return String.Empty;

				return message;
			}
		}

		/// <summary>
		/// Indicates whether the control beeps upon failure.
		/// </summary>
		public System.Boolean Beep
		{
			get
			{
				return beep;
			}
			set
			{
				beep = value;
			}
		}
	}
	#endregion InvalidOperationEventArgs	

	#region InvalidCharEventArgs	
	/// <summary>
	/// Event args sent when the user attempts an invalid editing operation (such as typing a character that is not valid in a specific context).  
	/// </summary>
	public class InvalidCharEventArgs : System.EventArgs
	{
		private System.Char c;
		private DisplayCharBase dc;
		/// <summary>
		/// Beep defaults to true, and handlers clear it to suppress the beep for a rejected
		/// character.
		/// </summary>
		private System.Boolean beep = true;

		/// <summary>
		/// Constructor for the class.
		/// </summary>
		/// <param name="c"></param>
		/// <param name="dc"></param>
		internal InvalidCharEventArgs(char c, DisplayCharBase dc)
		{
			this.c = c;
			this.dc = dc;
		}

		/// <summary>
		/// Gets the character for the event.
		/// </summary>
		public char Char 
		{
			get { return this.c; }
		}

		/// <summary>
		/// Gets the dispay character for the event.
		/// </summary>
		public DisplayCharBase DisplayChar 
		{
			get { return this.dc; }
		}

		/// <summary>
		/// Indicates whether the control beeps upon failure.
		/// </summary>
		public System.Boolean Beep
		{
			get
			{
				return beep;
			}
			set
			{
				beep = value;
			}
		}
	}
	#endregion InvalidCharEventArgs	
}
