/*
 * Wraps a collision test description through the inherited Handle. Most settings come in two
 * forms. A plain EResult-returning method converts its arguments and passes them, with Handle
 * first, to a NativeMethods entry. An X-prefixed method calls the plain form and turns any result
 * other than SUCCESS into a SimNCException wrapping a BSInfo. The getters follow the same X
 * pattern over counterparts with out parameters. The Accuracy, NoCollisionAtStart,
 * TotallyInsideTest and Type properties go through the X methods, so reading or writing them can
 * throw.
 */
using System;
using System.Runtime.InteropServices;
using BrateTor.SimNCApiBasics;

namespace BrateTor
{
	namespace SimNCCoreApi
	{
		public partial class CollisionTestDescription : BaseDescription
		{
			/// <summary>
			/// Returns a fixed tag for this wrapper kind; it does not depend on any instance state.
			/// </summary>
			public override EHandleType HandleType { get { return EHandleType.COLLISION_TEST_DESCRIPTION; } }
			/// <summary>
			/// Calls the Clone counterpart and returns what it hands back through its out
			/// parameter; a failing code throws instead, so a returned copy always comes from a
			/// SUCCESS result.
			/// </summary>
			public CollisionTestDescription XClone()
			{
				EResult result;
				CollisionTestDescription o_collisionTestDescription = null;
				result = Clone(out o_collisionTestDescription);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_collisionTestDescription;
			}

			/// <summary>
			/// Static factory with the same pattern as XClone: it returns the instance from Create
			/// only on SUCCESS and throws otherwise.
			/// </summary>
			public static CollisionTestDescription XCreate()
			{
				EResult result;
				CollisionTestDescription o_collisionTestDescription = null;
				result = Create(out o_collisionTestDescription);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_collisionTestDescription;
			}

			/// <summary>
			/// Reads the object and motion container for one collision object slot and passes both
			/// out values straight through from Get3dObject.
			/// </summary>
			public void XGet3dObject(ECollisionObject i_objectIndex, out BaseObject o_baseObject, out BaseMotionContainer o_baseMotionContainer)
			{
				EResult result;
				result = Get3dObject(i_objectIndex, out o_baseObject, out o_baseMotionContainer);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// The DEFAULT value is only a starting value; the out argument of
			/// Get3dObjectModelState replaces it before the result is checked.
			/// </summary>
			public EModelState XGet3dObjectModelState(ECollisionObject i_objectIndex)
			{
				EResult result;
				EModelState o_modelState = EModelState.DEFAULT;
				result = Get3dObjectModelState(i_objectIndex, out o_modelState);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_modelState;
			}

			/// <summary>
			/// Both accessors route through the X methods, so a plain property read or write can
			/// raise SimNCException when the underlying call fails.
			/// </summary>
			public double Accuracy
			{
				get { return XGetAccuracy(); }
				set { XSetAccuracy(value); }
			}

			public double XGetAccuracy()
			{
				EResult result;
				double o_accuracy;
				result = GetAccuracy(out o_accuracy);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_accuracy;
			}

			/// <summary>
			/// Returns the error barrier first and the warning barrier second, the same order that
			/// XSetBarriers takes them.
			/// </summary>
			public void XGetBarriers(out double o_errorBarrier, out double o_warningBarrier)
			{
				EResult result;
				result = GetBarriers(out o_errorBarrier, out o_warningBarrier);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Gives the end point for a slot as a motion index plus a fraction, the same pair that
			/// XSetEnd accepts.
			/// </summary>
			public void XGetEnd(ECollisionObject i_objectIndex, out uint o_objectIndexMotion, out double o_fraction)
			{
				EResult result;
				result = GetEnd(i_objectIndex, out o_objectIndexMotion, out o_fraction);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Reads the show and stop flags for one collision event kind in a single call.
			/// </summary>
			public void XGetEvent(ECollisionEvent i_event, out bool o_show, out bool o_stop)
			{
				EResult result;
				result = GetEvent(i_event, out o_show, out o_stop);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// The U1 attributes describe a one-byte boolean for marshaling; between managed
			/// callers the value passes as an ordinary bool.
			/// </summary>
			public bool NoCollisionAtStart
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return XGetNoCollisionAtStart(); }
				[param: MarshalAs(UnmanagedType.U1)]
				set { XSetNoCollisionAtStart(value); }
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public bool XGetNoCollisionAtStart()
			{
				EResult result;
				bool o_enable;
				result = GetNoCollisionAtStart(out o_enable);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_enable;
			}

			public void XGetStart(ECollisionObject i_objectIndex, out uint o_objectIndexMotion, out double o_fraction)
			{
				EResult result;
				result = GetStart(i_objectIndex, out o_objectIndexMotion, out o_fraction);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// CUTTER is only the starting value before the out argument of GetToolPart overwrites
			/// it.
			/// </summary>
			public EToolPart XGetToolPart(ECollisionObject i_objectIndex)
			{
				EResult result;
				EToolPart o_toolPart = EToolPart.CUTTER;
				result = GetToolPart(i_objectIndex, out o_toolPart);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_toolPart;
			}

			/// <summary>
			/// Same shape as NoCollisionAtStart: each access goes through an X method and can
			/// throw.
			/// </summary>
			public bool TotallyInsideTest
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return XGetTotallyInsideTest(); }
				[param: MarshalAs(UnmanagedType.U1)]
				set { XSetTotallyInsideTest(value); }
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public bool XGetTotallyInsideTest()
			{
				EResult result;
				bool o_enable;
				result = GetTotallyInsideTest(out o_enable);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_enable;
			}

			public ECollisionType Type
			{
				get { return XGetType(); }
				set { XSetType(value); }
			}

			public ECollisionType XGetType()
			{
				EResult result;
				ECollisionType o_collisionType = ECollisionType.DYNAMIC_ROUGH;
				// This is an overload taking an out ECollisionType, distinct from the
				// parameterless object.GetType().
				result = GetType(out o_collisionType);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_collisionType;
			}

			/// <summary>
			/// Throws on any non-SUCCESS code from Set3dObject, including codes that carry the flag
			/// bit tested there.
			/// </summary>
			public void XSet3dObject(ECollisionObject i_objectIndex, BaseObject i_baseObject, BaseMotionContainer i_baseMotionContainer)
			{
				EResult result;
				result = Set3dObject(i_objectIndex, i_baseObject, i_baseMotionContainer);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Reads Handle from both arguments before the native call, so a null object or
			/// container raises NullReferenceException and nothing reaches native code. The
			/// object's handle goes in the third native argument and the container's handle in the
			/// fourth, whatever the local names suggest.
			/// </summary>
			public EResult Set3dObject(ECollisionObject i_objectIndex, BaseObject i_baseObject, BaseMotionContainer i_baseMotionContainer)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					uint handletemp;
					uint motionhandletemp;
					motionhandletemp = i_baseObject.Handle;
					handletemp = i_baseMotionContainer.Handle;
					// The enum cast converts by underlying value with no range check, so an
					// undefined ECollisionObject value passes through unchanged.
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSet3dObject(Handle, (BSCORE_CollisionObject)i_objectIndex, motionhandletemp, handletemp);
					// Tests a single flag bit of the returned code rather than equality, so any
					// code that combines that bit with others matches. On both paths the native
					// code reaches the caller unchanged.
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSet3dObjectModelState(ECollisionObject i_objectIndex, EModelState i_modelState)
			{
				EResult result;
				result = Set3dObjectModelState(i_objectIndex, i_modelState);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Both enums are cast by underlying value to their native counterparts; no validation
			/// happens on the managed side.
			/// </summary>
			public EResult Set3dObjectModelState(ECollisionObject i_objectIndex, EModelState i_modelState)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSet3dObjectModelState(Handle, (BSCORE_CollisionObject)i_objectIndex, (BSCORE_ModelState)i_modelState);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetAccuracy(double i_accuracy)
			{
				EResult result;
				result = SetAccuracy(i_accuracy);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// The accuracy is passed as given; nothing here rejects zero, negative or NaN values.
			/// </summary>
			public EResult SetAccuracy(double i_accuracy)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetAccuracy(Handle, i_accuracy);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetBarriers(double i_errorBarrier, double i_warningBarrier)
			{
				EResult result;
				result = SetBarriers(i_errorBarrier, i_warningBarrier);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Passes the error barrier before the warning barrier; the code does not compare the
			/// two values.
			/// </summary>
			public EResult SetBarriers(double i_errorBarrier, double i_warningBarrier)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetBarriers(Handle, i_errorBarrier, i_warningBarrier);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetEnd(ECollisionObject i_objectIndex, uint i_motionIndex, double i_fraction)
			{
				EResult result;
				result = SetEnd(i_objectIndex, i_motionIndex, i_fraction);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// The motion index and fraction pass through unchecked, so any range rule for them is
			/// left to the native side.
			/// </summary>
			public EResult SetEnd(ECollisionObject i_objectIndex, uint i_motionIndex, double i_fraction)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetEnd(Handle, (BSCORE_CollisionObject)i_objectIndex, i_motionIndex, i_fraction);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetEvent(ECollisionEvent i_event, [MarshalAs(UnmanagedType.U1)] bool i_show, [MarshalAs(UnmanagedType.U1)] bool i_stop)
			{
				EResult result;
				result = SetEvent(i_event, i_show, i_stop);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Converts each bool to an int that starts at -1, with all bits set, and complements
			/// it to 0 when false. For example, show true and stop false yield -1 and 0.
			/// </summary>
			public EResult SetEvent(ECollisionEvent i_event, [MarshalAs(UnmanagedType.U1)] bool i_show, [MarshalAs(UnmanagedType.U1)] bool i_stop)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					int i_stopSwitchtemp;
					int i_showSwitchtemp;
					int val = -1;
					if (!i_show)
					{
						// ~(-1) is 0, so false always becomes 0 and true stays -1.
						val = ~val;
					}

					i_showSwitchtemp = val;
					int num = -1;
					if (!i_stop)
					{
						num = ~num;
					}

					i_stopSwitchtemp = num;
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetEvent(Handle, (BSCORE_CollisionEvent)i_event, i_showSwitchtemp, i_stopSwitchtemp);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetNoCollisionAtStart([MarshalAs(UnmanagedType.U1)] bool i_enable)
			{
				EResult result;
				result = SetNoCollisionAtStart(i_enable);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Uses the same bool encoding as SetEvent: true becomes -1 and false becomes 0, before
			/// the value is passed with Handle.
			/// </summary>
			public EResult SetNoCollisionAtStart([MarshalAs(UnmanagedType.U1)] bool i_enable)
			{
				EResult returnResult = EResult.SUCCESS;
				int i_enableSwitchtemp;
				try
				{
					int val = -1;
					if (!i_enable)
					{
						val = ~val;
					}

					i_enableSwitchtemp = val;
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetNoCollisionAtStart(Handle, i_enableSwitchtemp);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetStart(ECollisionObject i_objectIndex, uint i_motionIndex, double i_fraction)
			{
				EResult result;
				result = SetStart(i_objectIndex, i_motionIndex, i_fraction);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Mirrors SetEnd: the slot is cast by value, and the motion index and fraction go to
			/// native code unchanged.
			/// </summary>
			public EResult SetStart(ECollisionObject i_objectIndex, uint i_motionIndex, double i_fraction)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetStart(Handle, (BSCORE_CollisionObject)i_objectIndex, i_motionIndex, i_fraction);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetToolPart(ECollisionObject i_objectIndex, EToolPart i_toolPart)
			{
				EResult result;
				result = SetToolPart(i_objectIndex, i_toolPart);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Both the slot and the tool part are cast by underlying value with no range check.
			/// </summary>
			public EResult SetToolPart(ECollisionObject i_objectIndex, EToolPart i_toolPart)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetToolPart(Handle, (BSCORE_CollisionObject)i_objectIndex, (BSCORE_ToolPart)i_toolPart);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetTotallyInsideTest([MarshalAs(UnmanagedType.U1)] bool i_enable)
			{
				EResult result;
				result = SetTotallyInsideTest(i_enable);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Encodes the flag as -1 for true and 0 for false, as SetNoCollisionAtStart does.
			/// </summary>
			public EResult SetTotallyInsideTest([MarshalAs(UnmanagedType.U1)] bool i_enable)
			{
				EResult returnResult = EResult.SUCCESS;
				int i_enableSwitchtemp;
				try
				{
					int val = -1;
					if (!i_enable)
					{
						val = ~val;
					}

					i_enableSwitchtemp = val;
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetTotallyInsideTest(Handle, i_enableSwitchtemp);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetType(ECollisionType i_collisionType)
			{
				EResult result;
				result = SetType(i_collisionType);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// The collision type is cast by underlying value to BSCORE_CollisionType and passed
			/// with Handle.
			/// </summary>
			public EResult SetType(ECollisionType i_collisionType)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_CollisionTestDescriptionSetType(Handle, (BSCORE_CollisionType)i_collisionType);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}
		}
	}
}
