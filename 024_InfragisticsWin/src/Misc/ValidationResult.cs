#region Using directives





using Infragistics.Win.Misc;

#endregion // Using directives



namespace Infragistics.Win.Misc
{
	#region ValidationResult class

	/// <summary>
	/// An object that contains the result of the validation of a value.
	/// </summary>
	public class ValidationResult
	{
		private object value;
		private ValidationStatus status;
		private ValidationSettings validationSettings;

		#region Constructor
		/// <summary>
		/// Created only inside this assembly. Users of results only read them.
		/// </summary>
		internal ValidationResult(ValidationStatus status, ValidationSettings validationSettings, object value)
		{
			this.Initialize(status, validationSettings, value);
		}
		#endregion // Constructor

        #region Initialize

        /// <summary>
        /// Sets all three fields together and can be called on an existing instance to fill it
        /// again.
        /// </summary>
        internal void Initialize(ValidationStatus status, ValidationSettings validationSettings, object value)
        {
            this.status                 = status;
            this.validationSettings     = validationSettings;
            this.value                  = value;
        }

        #endregion // Initialize

        #region ValidationStatus

        /// <summary>
		/// The <see cref="Infragistics.Win.ValidationStatus"/> value that indicates whether the validated value was valid or not.
		/// </summary>
		public ValidationStatus Status
        {
            get
            {
                return this.status;
            }
        }
        #endregion // ValidateionStatus

        #region ValidationSettings

        /// <summary>
		/// The <see cref="Infragistics.Win.Misc.ValidationSettings"/> object that determined the result.
		/// </summary>
        public ValidationSettings ValidationSettings
        {
            get
            {
                return this.validationSettings;
            }
        }
        #endregion // ValidationSettings 

        #region IsValid

        internal bool IsValid
        {
            get
            {
				// Only ValidationStatus.Valid counts. Any other status makes the result invalid.
				return this.Status == ValidationStatus.Valid;
            }
        }
        #endregion //IsValid 

        #region Value

        /// <summary>
        /// Indicates the value that was validated.
        /// </summary>
        public object Value
        {
            get
            {
                return this.value;
            }
        }
        #endregion //Value
    }
	#endregion // ValidationResult class
}
