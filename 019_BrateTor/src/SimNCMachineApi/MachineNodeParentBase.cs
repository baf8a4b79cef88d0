/*
 * Manages a machine node's children: adding, removing and counting them through calls keyed by
 * this node's Handle and each child's Handle, and enumerating them with foreach. Each operation
 * has an EResult form and an X form that throws SimNCException on any non-SUCCESS result.
 * Enumeration takes a snapshot of the children when the enumerator is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
	public partial class MachineNodeParentBase : MachineNodeBase, IEnumerable<MachineNodeBase>
	{
		public override EHandleType HandleType
		{
			get
			{
				return EHandleType.MACHINE_NODE;
			}
		}

		/// <summary>
		/// Each call builds a fresh MachineNodeEnumerator, so each foreach sees the children as
		/// they are when that loop starts.
		/// </summary>
		public virtual IEnumerator<MachineNodeBase> GetEnumerator()
		{
			return new MachineNodeEnumerator(this);
		}

		public virtual IEnumerator IEnumerable_GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return IEnumerable_GetEnumerator();
		}

		public void XAddChild(MachineNodeBase i_child)
		{
			EResult result = AddChild(i_child);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
		}

		/// <summary>
		/// Passes both handles to the native call; a null i_child fails here with
		/// NullReferenceException rather than producing an EResult.
		/// </summary>
		public EResult AddChild(MachineNodeBase i_child)
		{
			uint childHandle = i_child.Handle;
			EResult result = (EResult)NativeMethods.bsMachine_MachineNodeParentBaseAddChild(Handle, childHandle);
			return result;
		}

		public uint MaxNumberOfChildren
		{
			get
			{
				return XGetMaxNumberOfChildren();
			}
		}

		public uint XGetMaxNumberOfChildren()
		{
			uint maxNumberOfChildren;
			EResult result = GetMaxNumberOfChildren(out maxNumberOfChildren);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
			return maxNumberOfChildren;
		}

		public uint NumberOfChildren
		{
			get
			{
				return XGetNumberOfChildren();
			}
		}

		public uint XGetNumberOfChildren()
		{
			uint numberOfChildren;
			EResult result = GetNumberOfChildren(out numberOfChildren);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
			return numberOfChildren;
		}

		public bool XIsValidChild(MachineNodeBase i_child)
		{
			bool isValid;
			EResult result = IsValidChild(i_child, out isValid);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
			return isValid;
		}

		public void XRemoveAllChildren()
		{
			EResult result = RemoveAllChildren();
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
		}

		public EResult RemoveAllChildren()
		{
			EResult result = (EResult)NativeMethods.bsMachine_MachineNodeParentBaseRemoveAllChildren(Handle);
			return result;
		}

		public void XRemoveChild(MachineNodeBase i_child)
		{
			EResult result = RemoveChild(i_child);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
		}

		public EResult RemoveChild(MachineNodeBase i_child)
		{
			uint childHandle = i_child.Handle;
			EResult result = (EResult)NativeMethods.bsMachine_MachineNodeParentBaseRemoveChild(Handle, childHandle);
			return result;
		}

		/// <summary>
		/// Copies all children into a list in its constructor, so adding or removing children
		/// during a foreach does not change what that loop visits.
		/// </summary>
		internal class MachineNodeEnumerator : IEnumerator<MachineNodeBase>
		{
			private IEnumerator<MachineNodeBase> _list;

			public MachineNodeEnumerator(MachineNodeParentBase machineNodeParentBase)
			{
				List<MachineNodeBase> children = new List<MachineNodeBase>();
				MachineNodeBase currentChild = null;
				// If GetFirstChild fails, the list stays empty. Otherwise GetNextChild is asked
				// for the sibling after the last child added, and the walk stops at the first
				// non-SUCCESS result. For example, three children give SUCCESS, SUCCESS, then a
				// failure, and the list holds three entries.
				if (machineNodeParentBase.GetFirstChild<MachineNodeBase>(out currentChild) == EResult.SUCCESS)
				{
					do
					{
						children.Add(currentChild);
					}
					while (machineNodeParentBase.GetNextChild<MachineNodeBase>(currentChild, out currentChild) == EResult.SUCCESS);
				}
				_list = children.GetEnumerator();
			}

			public virtual bool MoveNext()
			{
				return _list.MoveNext();
			}

			public virtual MachineNodeBase Current
			{
				get
				{
					return _list.Current;
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return _list.Current;
				}
			}

			/// <summary>
			/// Rewinds the same snapshot; the children are not queried again.
			/// </summary>
			public virtual void Reset()
			{
				_list.Reset();
			}

			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}
