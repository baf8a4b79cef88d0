/*
 * Extends ICloneable, so every condition must also supply Clone. Matches tests a value against a
 * context provider, and the condition raises PropertyChanged.
 */
using System;

namespace Infragistics.Win
{
	public interface ICondition : ICloneable
	{
		bool Matches(object value, IConditionContextProvider contextProvider);
		event EventHandler PropertyChanged;
	}
}
