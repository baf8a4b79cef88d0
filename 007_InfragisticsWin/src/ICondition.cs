using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public interface ICondition : ICloneable
	{
		bool Matches(object value, IConditionContextProvider contextProvider);
		event EventHandler PropertyChanged;
	}
}
