/*
 * Holds control UI elements through WeakReference entries. An entry does not keep its element
 * alive, so its target may be null after collection.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
	public interface IControlElementEventProcessor
	{
		List<WeakReference> ControlUIElements { get; }
		bool HasControlUIElements { get; }
	}
}
