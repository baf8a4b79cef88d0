using System;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{

	/// <summary>
	/// The <see cref="Validation"/> class serves as a container for the result of a validation operation returned by the Validate method.
	/// </summary>
	public class Validation
	{
		#region Members
		private DefaultableBoolean isValid;
		private ValidationResultsCollection results;
		private ValidationResultsCollection errors;
		private ValidationTrigger trigger;

		#endregion Members

		#region Constructor

		internal Validation(ValidationResultsCollection results, ValidationTrigger trigger)
		{
			if (results == null)
				throw new ArgumentNullException("results");

			this.results = results;
			this.trigger = trigger;
		}

		#endregion Constructor
    
		#region IsValid
			
		/// <summary>
		/// Returns true if all child ValidationResults have a Status of Success (no error occurred), false if any results have a Status of Error or Failure.
		/// </summary>
		public bool IsValid
		{
			get 
			{
				// The result is worked out on first read and cached; the Default state means it
				// has not been computed yet.
				if (isValid == DefaultableBoolean.Default)
				{
					isValid = DefaultableBoolean.True;
					// An empty results collection leaves the value True, so a validation with no
					// results counts as valid.
					int count = results.Count;
					for (int i = 0; i < count; i++) 
					{
						ValidationResult result = results[i];
						// Any status other than Success, such as Error or Failure, makes the whole
						// validation invalid and stops the scan.
						if (result.Status != ValidationStatus.Success)
						{
							isValid = DefaultableBoolean.False;
							break;
						}
					}
				}
				return (isValid == DefaultableBoolean.True);
			}
		}

		#endregion IsValid

		#region Results

		/// <summary>
		/// Collection of <see cref="ValidationResult"/> objects stored in this Validation object.
		/// </summary>
		public ValidationResultsCollection Results
		{
			get { return results; }
		}

		#endregion Results

		#region Errors

		/// <summary>
		/// Refers to all validation results that do not have a Status of Success.
		/// </summary>
		public ValidationResultsCollection Errors
		{
			get 
			{ 
				// The list is built once on first read; results added later will not appear in it.
				if (errors == null) 
				{
					errors = new ValidationResultsCollection();
					int count = results.Count;
					for (int i = 0; i < count; i++) 
					{
						ValidationResult result = results[i];
						// Errors are chosen by each result's IsValid, while IsValid above checks
						// Status, so the two rely on those agreeing.
						if (result.IsValid == false)
						{
							errors.Add(result);
						}
					}
				}
				return errors;
			}
		}

		#endregion Errors

		#region Trigger

		/// <summary>
		/// Value indicates the primary validation method which triggered the validation.
		/// </summary>
		public ValidationTrigger Trigger
		{
			get { return trigger; }
		}

		#endregion Trigger

		#region Static

		static Validation validInstance;
		internal static Validation Valid
		{
			get 
			{
				if (validInstance == null)
				{
                    // Since Valid object is sharable, there will be no path where the sub list
                    // will be modified, because any mods to that list will replace that list
                    // rather than modify the same existing list.
                    // 
                    ValidationResultsCollection results = new ValidationResultsCollection( false );
					// One shared instance with an empty collection backs every valid outcome, so
					// its IsValid is always true.
					validInstance = new Validation(results, ValidationTrigger.Default);
				}
				return validInstance;
			}
		}

		internal static Validation FromValidationResult(ValidationResult result, ValidationTrigger trigger)
		{
			if (result == null)
				throw new ArgumentNullException();

			// Wraps a single result, so this validation's IsValid and Errors depend on that one
			// result alone.
			ValidationResultsCollection results = new ValidationResultsCollection();
			results.Add(result);
			Validation validation = new Validation(results, trigger);

			return validation;
		}

		#endregion Static

	}
}
