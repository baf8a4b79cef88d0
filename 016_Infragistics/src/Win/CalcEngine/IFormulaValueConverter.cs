using System;
using Infragistics.Win.CalcEngine;


namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// 	<para>Converts an object set to this object's values to a UltraCalcValue. Implemented by ViewStyleList.</para>
	/// </summary>
	public interface IFormulaValueConverter
	{
		/// <summary>
		///	<para>Converter method to convert a UltraCalcValue to an object.</para>
		/// </summary>
		/// <param name="calcValue">The UltraCalcValue that is to be converted to managed type object.</param>
		/// <param name="context">An optional parameter that the object uses to further resolve what to return in the current context. Currently not used.</param>
		object ConvertFromUltraCalcValue( UltraCalcValue calcValue, Object context );

		/// <summary>
		///	<para>Convert a value to an UltraCalcValue.</para>
		/// </summary>
		/// <param name="value">An object that is to be converted into an UltraCalcValue.</param>
		/// <param name="context">An optional parameter that the object uses to further resolve the conversion in the current context.</param>
		UltraCalcValue ConvertToUltraCalcValue( Object value, Object context );
		
	}
}
