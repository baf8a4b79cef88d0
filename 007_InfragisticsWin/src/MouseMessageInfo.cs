using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Describes a mouse message handed to the selection strategies and the pre-mouse-down
	/// processing of a control element: its kind, the buttons and the position in client
	/// coordinates.
	/// </summary>
	public struct MouseMessageInfo
	{
		#region Private Members

		private MouseButtons buttons;
		private MouseMessageType mouseMessageType;
		private int x;
		private int y;
		private bool allowButtonOverride;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="MouseMessageInfo"/>.
		/// </summary>
		public MouseMessageInfo( MouseButtons buttons, MouseMessageType mouseMessageType, int x, int y )
			: this( buttons, mouseMessageType, x, y, false )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="MouseMessageInfo"/>. With <paramref name="allowButtonOverride"/>
		/// the buttons given here are taken as the state of the mouse, even where the strategy
		/// would otherwise ask the mouse itself.
		/// </summary>
		public MouseMessageInfo( MouseButtons buttons, MouseMessageType mouseMessageType, int x, int y, bool allowButtonOverride )
		{
			this.buttons = buttons;
			this.mouseMessageType = mouseMessageType;
			this.x = x;
			this.y = y;
			this.allowButtonOverride = allowButtonOverride;
		}

		#endregion Constructor

		#region Properties

		/// <summary>The mouse buttons that were down.</summary>
		public MouseButtons Buttons
		{
			get { return this.buttons; }
			set { this.buttons = value; }
		}

		/// <summary>The kind of message.</summary>
		public MouseMessageType MouseMessageType
		{
			get { return this.mouseMessageType; }
			set { this.mouseMessageType = value; }
		}

		/// <summary>The horizontal position in client coordinates.</summary>
		public int X
		{
			get { return this.x; }
			set { this.x = value; }
		}

		/// <summary>The vertical position in client coordinates.</summary>
		public int Y
		{
			get { return this.y; }
			set { this.y = value; }
		}

		/// <summary>True if <see cref="Buttons"/> is to be taken as the state of the mouse.</summary>
		public bool AllowButtonOverride
		{
			get { return this.allowButtonOverride; }
			set { this.allowButtonOverride = value; }
		}

		#endregion Properties
	}
}
