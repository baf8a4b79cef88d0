/*
 * Wraps the operations of a milling motion container in methods that throw instead of returning
 * status codes. Each X-prefixed member forwards its arguments unchanged to the EResult-returning
 * method of the same name without the prefix. It throws SimNCException, carrying a BSInfo built
 * from that result, whenever the result is anything other than SUCCESS. A container is made with
 * XCreate or XCreateWithArray, or refilled with XReset or XResetWithArray. XAdd calls then extend
 * it and hand back an index, and the XGet methods read motions back by such an index. These
 * wrappers add no state of their own.
 */
using BrateTor.SimNCApiBasics;
using System.Runtime.InteropServices;


namespace BrateTor.SimNCCoreApi
{
	public partial class MillMotionContainer : TechMotionContainer
	{




		/// <summary>
		/// Overrides the base property to report MILL_MOTION_CONTAINER for every instance; the
		/// value is fixed and involves no call.
		/// </summary>
		public override EHandleType HandleType
		{
			get
			{
				return (EHandleType.MILL_MOTION_CONTAINER);
;
			}
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XAddArc(SPoint3 i_arcCenter, SVector3 i_arcPlaneNormal, SPoint3 i_endPoint, uint i_numberOfFullTurns, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			EResult result;
			uint o_index;
			// Appends an arc motion; o_index is returned only after the result check, so a caller
			// never receives an index from a failed add.
			result = AddArc(i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, i_cutting, i_mark, out o_index);


			// Any result other than SUCCESS throws, so codes that are not outright errors still
			// surface as exceptions; the same test follows every call in this file.
			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_index;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XAddArcWithOriChange(SPoint3 i_arcCenter, SVector3 i_arcPlaneNormal, SPoint3 i_endPoint, uint i_numberOfFullTurns, SVector3 i_endAxis0, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			EResult result;
			uint o_index;
			// Same as XAddArc but also passes i_endAxis0 for the end of the motion, whereas
			// XAddArc passes no axis at all.
			result = AddArcWithOriChange(i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_cutting, i_mark, out o_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_index;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XAddHelix(SPoint3 i_helixAxisPoint, SVector3 i_helixAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			EResult result;
			uint o_index;
			// Helix counterpart of XAddArc: an axis point and direction replace the arc centre and
			// plane normal, while end point, full-turn count, cutting flag and mark keep the same
			// positions.
			result = AddHelix(i_helixAxisPoint, i_helixAxisDirection, i_endPoint, i_numberOfFullTurns, i_cutting, i_mark, out o_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_index;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XAddHelixWithOriChange(SPoint3 i_helixAxisPoint, SVector3 i_helixAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, SVector3 i_endAxis0, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			EResult result;
			uint o_index;
			// Takes i_endAxis0 right after the turn count, the same slot it has in
			// XAddArcWithOriChange.
			result = AddHelixWithOriChange(i_helixAxisPoint, i_helixAxisDirection, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_cutting, i_mark, out o_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_index;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XAddOriChange(SVector3 i_endAxis0, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			EResult result;
			uint o_index;
			// Takes no end point, only i_endAxis0, the cutting flag and mark; the index comes back
			// like every other add.
			result = AddOriChange(i_endAxis0, i_cutting, i_mark, out o_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_index;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XAddRotation(SPoint3 i_rotationAxisPoint, SVector3 i_rotationAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark, out SVector3 o_endAxis0, out uint o_index)
		{
			// Unlike the other adds, this returns nothing and reports both o_endAxis0 and o_index
			// through out parameters, so here the end axis is an output of AddRotation rather than
			// an input.
			EResult result = AddRotation(i_rotationAxisPoint, i_rotationAxisDirection, i_endPoint, i_numberOfFullTurns, i_cutting, i_mark, out o_endAxis0, out o_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XAddTranslation(SPoint3 i_endPoint, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			EResult result;
			uint o_index;
			// Simplest add, taking only the end point besides the cutting flag and mark.
			result = AddTranslation(i_endPoint, i_cutting, i_mark, out o_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_index;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XAddTranslationWithOriChange(SPoint3 i_endPoint, SVector3 i_endAxis0, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			EResult result;
			uint o_index;
			result = AddTranslationWithOriChange(i_endPoint, i_endAxis0, i_cutting, i_mark, out o_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_index;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public static MillMotionContainer XCreate(SPoint3 i_startPoint, SVector3 i_startAxis0)
		{
			EResult result;
			// The null pre-set is overwritten by the out call. The container is returned only
			// after the SUCCESS test, so a failed Create never hands the caller a reference.
			MillMotionContainer o_millMotionContainer = null;
			// Static factory taking a start point and start axis; XReset takes the same two
			// arguments but acts on an existing instance.
			result = Create(i_startPoint, i_startAxis0, out o_millMotionContainer);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_millMotionContainer;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public static MillMotionContainer XCreateWithArray(SPoint3[] i_pointsArray, SVector3[] i_axesArray0)
		{
			EResult result;
			MillMotionContainer o_millMotionContainer = null;
			// Array variant of XCreate; the two arrays are passed through untouched with no null
			// or length check here, so whatever CreateWithArray reports for such input becomes the
			// exception.
			result = CreateWithArray(i_pointsArray, i_axesArray0, out o_millMotionContainer);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_millMotionContainer;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetArc(uint i_index, out SPoint3 o_arcCenter, out SVector3 o_arcPlaneNormal, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
		{
			// Reads back the arc at i_index. The output order puts o_axis0 before
			// o_numberOfFullTurns, whereas the WithOriChange getter puts the turn count before its
			// two axes.
			EResult result = GetArc(i_index, out o_arcCenter, out o_arcPlaneNormal, out o_startPoint, out o_endPoint, out o_axis0, out o_numberOfFullTurns, out o_cutting, out o_mark);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetArcWithOriChange(uint i_index, out SPoint3 o_arcCenter, out SVector3 o_arcPlaneNormal, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out uint o_numberOfFullTurns, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
		{
			// Returns separate start and end axes instead of the single o_axis0 of XGetArc.
			EResult result = GetArcWithOriChange(i_index, out o_arcCenter, out o_arcPlaneNormal, out o_startPoint, out o_endPoint, out o_numberOfFullTurns, out o_startAxis0, out o_endAxis0, out o_cutting, out o_mark);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetHelix(uint i_index, out SPoint3 o_helixAxisPoint, out SVector3 o_helixAxisDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
		{
			// Same output order as XGetArc, with helix axis point and direction in place of centre
			// and normal.
			EResult result = GetHelix(i_index, out o_helixAxisPoint, out o_helixAxisDirection, out o_startPoint, out o_endPoint, out o_axis0, out o_numberOfFullTurns, out o_cutting, out o_mark);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetHelixWithOriChange(uint i_index, out SPoint3 o_helixAxisPoint, out SVector3 o_helixAxisDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out uint o_numberOfFullTurns, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
		{
			EResult result = GetHelixWithOriChange(i_index, out o_helixAxisPoint, out o_helixAxisDirection, out o_startPoint, out o_endPoint, out o_numberOfFullTurns, out o_startAxis0, out o_endAxis0, out o_cutting, out o_mark);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetLastPos(out SPoint3 o_point, out SVector3 o_axis0)
		{
			// Takes no index and returns one point and one axis, with the same shape as
			// XGetStartPos.
			EResult result = GetLastPos(out o_point, out o_axis0);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetOriChange(uint i_index, out SPoint3 o_point, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
		{
			// Returns a single o_point with start and end axes, matching the end-point-free shape
			// of XAddOriChange.
			EResult result = GetOriChange(i_index, out o_point, out o_startAxis0, out o_endAxis0, out o_cutting, out o_mark);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0)
		{
			// Looks up a position within motion i_index at i_fraction. Neither argument is
			// range-checked here, so any handling of out-of-range values rests with GetPos.
			EResult result = GetPos(i_index, i_fraction, out o_point, out o_axis0);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetRotation(uint i_index, out SPoint3 o_rotationAxisPoint, out SVector3 o_rotationAxisDirection, out uint o_numberOfFullTurns, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
		{
			// Order differs from the arc and helix getters: o_numberOfFullTurns comes right after
			// the axis direction, before the start and end points.
			EResult result = GetRotation(i_index, out o_rotationAxisPoint, out o_rotationAxisDirection, out o_numberOfFullTurns, out o_startPoint, out o_endPoint, out o_startAxis0, out o_endAxis0, out o_cutting, out o_mark);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <summary>
		///  Returns the number of motions.
		///  </summary>
		public uint Size
		{
			get
			{
				// Each read makes a fresh GetSize call through XGetSize with nothing cached, so
				// reading this property can throw SimNCException.
				return XGetSize();
			}
		}
		/// <summary>
		///  Returns the number of motions.
		///  </summary>
		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XGetSize()
		{
			EResult result;
			uint o_size;
			result = GetSize(out o_size);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_size;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0)
		{
			EResult result = GetStartPos(out o_startPoint, out o_startAxis0);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetTranslation(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out bool o_cutting, out uint o_mark)
		{
			EResult result = GetTranslation(i_index, out o_startPoint, out o_endPoint, out o_axis0, out o_cutting, out o_mark);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetTranslationWithOriChange(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
		{
			EResult result = GetTranslationWithOriChange(i_index, out o_startPoint, out o_endPoint, out o_startAxis0, out o_endAxis0, out o_cutting, out o_mark);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public EMotionType XMotionGetType(uint i_index)
		{
			EResult result;
			// Pre-set to CONSTANT, but that value is never returned on failure because the check
			// throws first; on success it is whatever MotionGetType wrote.
			EMotionType o_type = EMotionType.CONSTANT;
			result = MotionGetType(i_index, out o_type);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_type;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XReset(SPoint3 i_startPoint, SVector3 i_startAxis0)
		{
			// Takes the same start point and axis as XCreate but works on this instance instead of
			// making a new one.
			EResult result = Reset(i_startPoint, i_startAxis0);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XResetWithArray(SPoint3[] i_pointsArray, SVector3[] i_axesArray0)
		{
			// Array counterpart of XReset, matching the arguments of XCreateWithArray.
			EResult result = ResetWithArray(i_pointsArray, i_axesArray0);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}




	}
}
