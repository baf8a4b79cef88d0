using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcReferenceError

	/// <summary>
	/// Reference that stands for a reference that could not be created or resolved. Its value is a
	/// #REF! error that carries the reason.
	/// </summary>
	public class UltraCalcReferenceError : RefBase
	{
		private string reference;
		private string message;

		/// <summary>
		/// Creates an error for the specified reference string.
		/// </summary>
		/// <param name="reference">The reference that could not be created, or null.</param>
		public UltraCalcReferenceError( string reference ) : this( reference, null )
		{
		}

		/// <summary>
		/// Creates an error for the specified reference string with the reason.
		/// </summary>
		/// <param name="reference">The reference that could not be created, or null.</param>
		/// <param name="message">Why the reference could not be created.</param>
		public UltraCalcReferenceError( string reference, string message )
		{
			this.reference = reference;
			this.message = message;
		}

		/// <summary>
		/// Returns why the reference could not be created.
		/// </summary>
		public string Message
		{
			get { return this.message; }
		}

		/// <summary>
		/// Returns the reference string that could not be created.
		/// </summary>
		public override string ElementName
		{
			get { return this.reference != null ? this.reference : string.Empty; }
		}

		/// <summary>
		/// Returns the reference string that could not be created.
		/// </summary>
		public override string AbsoluteName
		{
			get { return this.ElementName; }
		}

		/// <summary>
		/// Returns the reference string that could not be created.
		/// </summary>
		public override string NormalizedAbsoluteName
		{
			get { return this.ElementName; }
		}

		/// <summary>
		/// An error has no parent.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return null; }
		}

		/// <summary>
		/// An error is its own root.
		/// </summary>
		protected override RefBase FindRoot()
		{
			return this;
		}

		/// <summary>
		/// Returns a #REF! error value that carries the reason.
		/// </summary>
		public override UltraCalcValue Value
		{
			get
			{
				return new UltraCalcValue( this.message != null
					? new UltraCalcErrorValue( UltraCalcErrorCode.Reference, this.message )
					: new UltraCalcErrorValue( UltraCalcErrorCode.Reference ) );
			}
		}

		/// <summary>
		/// Nothing can be found below an error, so this error is returned.
		/// </summary>
		public override IUltraCalcReference FindItem( string name )
		{
			return this;
		}

		/// <summary>
		/// Nothing can be found below an error, so this error is returned.
		/// </summary>
		public override IUltraCalcReference FindAll( string name )
		{
			return this;
		}

		/// <summary>
		/// Nothing can be found below an error, so this error is returned.
		/// </summary>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return this;
		}

		/// <summary>
		/// Nothing can be found below an error, so this error is returned.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			return this;
		}

		/// <summary>
		/// Nothing can be found below an error, so this error is returned.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			return this;
		}

		/// <summary>
		/// The reference string of an error need not parse, so an error has an empty parsed reference.
		/// </summary>
		protected override RefParser CreateParsedReference()
		{
			return new RefParser();
		}
	}

	#endregion // UltraCalcReferenceError
}
