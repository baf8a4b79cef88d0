/*
 * Reports the node handle type as MACHINE_NODE for adapter nodes in the hierarchy.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
	public partial class MachineNodeAdapterBase : MachineNodeTransformationBase
	{
		public override EHandleType HandleType
		{
			get
			{
				return EHandleType.MACHINE_NODE;
			}
		}
	}
}
