using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	#region TimeSpanEditorOwner

	/// <summary>
	/// Embeddable editor owner of the <see cref="UltraTimeSpanEditor"/>: to the text editor's answers it adds
	/// the time span's format, format info and range, which the <see cref="TimeSpanEditor"/> asks for.
	/// </summary>
	public class TimeSpanEditorOwner : EditorWithTextOwner
	{
		private UltraTimeSpanEditor control;

		/// <summary>
		/// Initializes a new instance of the TimeSpanEditorOwner class for the specified control.
		/// </summary>
		/// <param name="control">The control that owns the editor.</param>
		public TimeSpanEditorOwner( UltraTimeSpanEditor control ) : base( control )
		{
			this.control = control;
		}

		public override Type GetDataType( object ownerContext )
		{
			return typeof( TimeSpan );
		}

		public override object GetMinValue( object ownerContext )
		{
			return this.control.MinValue;
		}

		public override object GetMaxValue( object ownerContext )
		{
			return this.control.MaxValue;
		}

		public override bool GetExtendedInfo( object ownerContext, ref object info )
		{
			// The editor passes a fresh format info to fill in, or a format to replace.
			if ( info is TimeSpanFormatInfo )
			{
				((TimeSpanFormatInfo)info).InitializeFrom( this.control.FormatInfo );
				return true;
			}

			if ( info is TimeSpanFormat )
			{
				info = this.control.Format;
				return true;
			}

			return base.GetExtendedInfo( ownerContext, ref info );
		}
	}

	#endregion // TimeSpanEditorOwner

	#region TimeSpanEditorValidationErrorEventArgs

	/// <summary>
	/// Event arguments of the <see cref="UltraTimeSpanEditor.ValidationError"/> event: the text that failed,
	/// why, and how the user is told.
	/// </summary>
	public class TimeSpanEditorValidationErrorEventArgs : EventArgs
	{
		private string invalidText;
		private TimeSpanEditorInvalidValueReason reason;
		private string message;
		private string messageBoxTitle = string.Empty;
		private MessageBoxIcon messageBoxIcon = MessageBoxIcon.Error;
		private bool promptUser = true;
		private bool retainFocus = true;

		/// <summary>
		/// Initializes a new instance of the TimeSpanEditorValidationErrorEventArgs class.
		/// </summary>
		/// <param name="invalidText">The text that failed validation.</param>
		/// <param name="reason">Why the text failed.</param>
		/// <param name="message">The message shown to the user.</param>
		public TimeSpanEditorValidationErrorEventArgs( string invalidText, TimeSpanEditorInvalidValueReason reason, string message )
		{
			this.invalidText = invalidText;
			this.reason = reason;
			this.message = message;
		}

		/// <summary>
		/// Returns the text that failed validation.
		/// </summary>
		public string InvalidText
		{
			get { return this.invalidText; }
		}

		/// <summary>
		/// Returns why the text failed validation.
		/// </summary>
		public TimeSpanEditorInvalidValueReason Reason
		{
			get { return this.reason; }
		}

		/// <summary>
		/// Gets or sets the message shown to the user when <see cref="PromptUser"/> is true.
		/// </summary>
		public string Message
		{
			get { return this.message; }
			set { this.message = value; }
		}

		/// <summary>
		/// Gets or sets the title of the message box.
		/// </summary>
		public string MessageBoxTitle
		{
			get { return this.messageBoxTitle; }
			set { this.messageBoxTitle = value; }
		}

		/// <summary>
		/// Gets or sets the icon of the message box.
		/// </summary>
		public MessageBoxIcon MessageBoxIcon
		{
			get { return this.messageBoxIcon; }
			set { this.messageBoxIcon = value; }
		}

		/// <summary>
		/// Gets or sets whether the user is shown the message.
		/// </summary>
		public bool PromptUser
		{
			get { return this.promptUser; }
			set { this.promptUser = value; }
		}

		/// <summary>
		/// Gets or sets whether the control keeps the focus.
		/// </summary>
		public bool RetainFocus
		{
			get { return this.retainFocus; }
			set { this.retainFocus = value; }
		}
	}

	#endregion // TimeSpanEditorValidationErrorEventArgs
}
