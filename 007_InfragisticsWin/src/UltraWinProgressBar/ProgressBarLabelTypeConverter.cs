using System;
using System.ComponentModel;
using System.Collections;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Provides the standard label tokens for a progress bar.
	/// </summary>
	public class ProgressBarLabelTypeConverter : StringConverter
	{
		/// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list, using the specified context. 
		/// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>true ; otherwise, false.</returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
        /// Returns a collection of standard values valid for the data type this type converter is designed for when provided with a format context.
		/// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context that can be used to extract additional information about the environment this type converter is being invoked from. This parameter or properties of this parameter can be null.</param>
		/// <returns>
        /// Returns a StandardValuesCollection that holds the standard label tokens. 
        /// </returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// The tokens are offered as suggestions only; since this is a StringConverter, free
			// text is still accepted.
			ArrayList list = new ArrayList( new string[]{
											 "[Percent]",
											 "[RemainingPercent]",
											 "[Formatted]",
											 "[RemainingFormatted]",
											 "[Remaining]",
											 "[Completed]",
											 "[Minimum]",
											 "[Maximum]",
											 "[Value]",
											 "[Range]"
                                         });
            return new TypeConverter.StandardValuesCollection( list );
		}
	}
}
