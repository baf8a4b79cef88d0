/*
 * Wraps machine-node operations that report an EResult into methods that return the value
 * directly. Any non-SUCCESS result becomes a SimNCException carrying a BSInfo built from that
 * result. The ChildNodeTypesSet property routes its reads and writes through these throwing
 * wrappers, and XCreate does the same for construction.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
	public partial class MachineNodeAdapter : MachineNodeAdapterBase
	{
		public override EHandleType HandleType
		{
			get
			{
				return EHandleType.MACHINE_NODE;
			}
		}

		/// <summary>
		/// Returns the new adapter only when Create reports SUCCESS; otherwise the result code is
		/// thrown, and no partly built object is returned.
		/// </summary>
		public static MachineNodeAdapter XCreate()
		{
			MachineNodeAdapter machineNodeAdapter = null;
			EResult result = Create(out machineNodeAdapter);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
			return machineNodeAdapter;
		}

		public EMachineNodeType[] ChildNodeTypesSet
		{
			get
			{
				return XGetChildNodeTypesSet();
			}
			set
			{
				XSetChildNodeTypesSet(value);
			}
		}

		public EMachineNodeType[] XGetChildNodeTypesSet()
		{
			EMachineNodeType[] childNodeTypes = null;
			EResult result = GetChildNodeTypesSet(out childNodeTypes);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
			return childNodeTypes;
		}

		public bool XIsValidChildNodeType(EMachineNodeType i_childNodeType)
		{
			bool isValid;
			EResult result = IsValidChildNodeType(i_childNodeType, out isValid);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
			return isValid;
		}

		public void XSetChildNodeTypesSet(EMachineNodeType[] i_childNodeTypesArray)
		{
			EResult result = SetChildNodeTypesSet(i_childNodeTypesArray);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
		}
	}
}
