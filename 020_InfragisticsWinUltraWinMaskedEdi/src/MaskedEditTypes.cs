using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region EditAsType
	/// <summary>
	/// The kind of data an <see cref="UltraMaskedEdit"/> edits, which picks its default mask and
	/// the type of its Value.
	/// </summary>
	public enum EditAsType
	{
		/// <summary>The type is sensed from the value assigned.</summary>
		AutoSense,
		/// <summary>The InputMask is used as set.</summary>
		UseSpecifiedMask,
		/// <summary>A string.</summary>
		String,
		/// <summary>An integer.</summary>
		Integer,
		/// <summary>A long integer.</summary>
		Long,
		/// <summary>A double.</summary>
		Double,
		/// <summary>A currency amount (decimal).</summary>
		Currency,
		/// <summary>A date.</summary>
		Date,
		/// <summary>A time.</summary>
		Time,
		/// <summary>A date and time.</summary>
		DateTime
	}
	#endregion // EditAsType

	#region EventIds
	/// <summary>
	/// Identifies the events of an <see cref="UltraMaskedEdit"/> to its <see cref="EventManager"/>.
	/// </summary>
	public enum EventIds
	{
		/// <summary>ValueChanged</summary>
		ValueChanged,
		/// <summary>InvalidChar</summary>
		InvalidChar,
		/// <summary>InvalidOperation</summary>
		InvalidOperation,
		/// <summary>MaskChanged</summary>
		MaskChanged,
		/// <summary>DataTypeChanged</summary>
		DataTypeChanged,
		/// <summary>MaskValidationError</summary>
		MaskValidationError
	}
	#endregion // EventIds

	#region EventManager
	/// <summary>
	/// Enables, disables and tracks the events of an <see cref="UltraMaskedEdit"/>.
	/// </summary>
	public class EventManager : EventManagerBase
	{
		private UltraMaskedEdit control;

		/// <summary>
		/// Creates the event manager of the control.
		/// </summary>
		public EventManager( UltraMaskedEdit control ) : base( Enum.GetValues( typeof( EventIds ) ).Length )
		{
			this.control = control;
		}

		/// <summary>
		/// True while the event is being raised.
		/// </summary>
		public bool InProgress( EventIds eventId )
		{
			return base.InProgress( (int)eventId );
		}

		/// <summary>
		/// True when the event is raised.
		/// </summary>
		public bool IsEnabled( EventIds eventId )
		{
			return base.IsEnabled( (int)eventId );
		}

		/// <summary>
		/// Turns the raising of the event on or off.
		/// </summary>
		public void SetEnabled( EventIds eventId, bool enabled )
		{
			base.SetEnabled( (int)eventId, enabled );
		}

		internal bool CanFireEvent( EventIds eventId )
		{
			return this.IsEnabled( eventId );
		}

		internal void IncrementInProgress( EventIds eventId )
		{
			base.IncrementInProgress( (int)eventId );
		}

		internal void DecrementInProgress( EventIds eventId )
		{
			base.DecrementInProgress( (int)eventId );
		}
	}
	#endregion // EventManager

	#region MaskChangedEventArgs
	/// <summary>
	/// Carries the mask in force after the mask of an <see cref="UltraMaskedEdit"/> changed.
	/// </summary>
	public class MaskChangedEventArgs : EventArgs
	{
		private string newMask;

		/// <summary>
		/// Creates the arguments for the new mask.
		/// </summary>
		public MaskChangedEventArgs( string newMask )
		{
			this.newMask = newMask;
		}

		/// <summary>
		/// The mask now in force.
		/// </summary>
		public string NewMask
		{
			get { return this.newMask; }
		}
	}
	#endregion // MaskChangedEventArgs

	#region DataTypeChangedEventArgs
	/// <summary>
	/// Carries the sensed data type, the EditAs it maps to and the mask after the data type of an
	/// <see cref="UltraMaskedEdit"/> changed.
	/// </summary>
	public class DataTypeChangedEventArgs : EventArgs
	{
		private Type dataType;
		private EditAsType editAs;
		private string mask;

		/// <summary>
		/// Creates the arguments for the new data type.
		/// </summary>
		public DataTypeChangedEventArgs( Type dataType, EditAsType editAs, string mask )
		{
			this.dataType = dataType;
			this.editAs = editAs;
			this.mask = mask;
		}

		/// <summary>
		/// The type of the value assigned.
		/// </summary>
		public Type DataType
		{
			get { return this.dataType; }
		}

		/// <summary>
		/// The EditAs the data type maps to.
		/// </summary>
		public EditAsType EditAs
		{
			get { return this.editAs; }
		}

		/// <summary>
		/// The mask used for the data type.
		/// </summary>
		public string Mask
		{
			get { return this.mask; }
		}
	}
	#endregion // DataTypeChangedEventArgs

	#region MaskValidationErrorEventArgs
	/// <summary>
	/// Raised when the text of an <see cref="UltraMaskedEdit"/> does not satisfy its mask. Handlers
	/// choose whether the control beeps, keeps the focus and reverts to the value last assigned.
	/// </summary>
	public class MaskValidationErrorEventArgs : EventArgs
	{
		private string errorMessage;
		private bool beep = true;
		private bool retainFocus;
		private bool revert;

		/// <summary>
		/// Creates the arguments for the failure message.
		/// </summary>
		public MaskValidationErrorEventArgs( string errorMessage )
		{
			this.errorMessage = errorMessage;
		}

		/// <summary>
		/// Why the text failed the mask.
		/// </summary>
		public string ErrorMessage
		{
			get { return this.errorMessage; }
		}

		/// <summary>
		/// Whether the control beeps; true unless a handler clears it.
		/// </summary>
		public bool Beep
		{
			get { return this.beep; }
			set { this.beep = value; }
		}

		/// <summary>
		/// Whether the control takes the focus back.
		/// </summary>
		public bool RetainFocus
		{
			get { return this.retainFocus; }
			set { this.retainFocus = value; }
		}

		/// <summary>
		/// Whether the value or text last assigned is restored.
		/// </summary>
		public bool Revert
		{
			get { return this.revert; }
			set { this.revert = value; }
		}
	}
	#endregion // MaskValidationErrorEventArgs
}
