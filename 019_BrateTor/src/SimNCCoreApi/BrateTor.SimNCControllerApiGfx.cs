/*
 * Wraps the result-code methods of two handle-based classes, a turning motion container and a
 * turning tool, in exception-throwing methods whose names start with X. Each X method passes its
 * arguments unchanged to the method of the same name without the X. If the returned EResult is
 * anything but SUCCESS, it throws a SimNCException built from a BSInfo of that code; otherwise it
 * returns the single out value or leaves the out parameters as the call filled them. A few
 * TurnTool methods here call Module1 functions directly with this.Handle and return the raw code
 * instead. A motion container is created with XCreate, filled by add calls that return indices,
 * read back by index, and can be given to a tool through PosByMotion or XSetPosByMotion.
 */
namespace BrateTor.SimNCCoreApi
{
	using System;
	using System.Runtime.InteropServices;
	using BrateTor.SimNCApiBasics;
	using BrateTor.SimNCMegmaCoreApi;
	public partial class TurnMotionContainer : TechMotionContainer
	{
		/// <summary>
		/// Overrides the base property with a constant, so every TurnMotionContainer reports
		/// TURN_MOTION_CONTAINER whatever its contents.
		/// </summary>
		public override BrateTor.SimNCApiBasics.EHandleType HandleType
		{
			get
			{
				return EHandleType.TURN_MOTION_CONTAINER;
			}
		}
		/// <summary>
		/// Appends an arc through AddArc and returns the index AddArc writes out; that uint is the
		/// kind of value the index-taking getters below accept. The U1 attribute only changes how
		/// the bool would be marshalled, and the value reaches AddArc unchanged. On a failure code
		/// nothing is returned, because the method throws first.
		/// </summary>
		public uint XAddArc(BrateTor.SimNCApiBasics.SPoint3 i_arcCenter, ERotationDirection i_arcDirection, BrateTor.SimNCApiBasics.SPoint3 i_endPoint, uint i_numberOfFullTurns, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.AddArc(i_arcCenter, i_arcDirection, i_endPoint, 
				i_numberOfFullTurns, i_cutting, i_mark, out uint o_index);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_index;
		}
		/// <summary>
		/// Follows the same flow as XAddArc with one more vector, i_endAxis0, passed to
		/// AddArcWithOriChange between the turn count and the cutting flag. Only axis 0 is supplied
		/// here, while XGetArcWithOriChange reports start and end values for both axis 0 and axis
		/// 1.
		/// </summary>
		public uint XAddArcWithOriChange(BrateTor.SimNCApiBasics.SPoint3 i_arcCenter, ERotationDirection i_arcDirection, 
			BrateTor.SimNCApiBasics.SPoint3 i_endPoint, uint i_numberOfFullTurns, BrateTor.SimNCApiBasics.SVector3 i_endAxis0, 
			[MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.AddArcWithOriChange(i_arcCenter, i_arcDirection, i_endPoint, 
				i_numberOfFullTurns, i_endAxis0, i_cutting, i_mark, out uint o_index);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_index;
		}
		/// <summary>
		/// Adds an entry that carries only a new axis-0 vector, the cutting flag and the mark, with
		/// no point of any kind; the returned index comes from AddOriChange.
		/// </summary>
		public uint XAddOriChange(BrateTor.SimNCApiBasics.SVector3 i_endAxis0, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.AddOriChange(i_endAxis0, 
				i_cutting, i_mark, out uint o_index);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_index;
		}
		/// <summary>
		/// Unlike the other add wrappers, this returns void. The caller gets the new index through
		/// o_index, together with both end axes that AddRotation writes out, so the resulting
		/// orientation is known without a second query.
		/// </summary>
		public void XAddRotation(BrateTor.SimNCApiBasics.SPoint3 i_rotationAxisPoint, ERotationDirection i_rotationDirection, 
			BrateTor.SimNCApiBasics.SPoint3 i_endPoint, uint i_numberOfFullTurns, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark, 
			out BrateTor.SimNCApiBasics.SVector3 o_endAxis0, out BrateTor.SimNCApiBasics.SVector3 o_endAxis1, out uint o_index)
		{
			// The out parameters are passed by reference straight to AddRotation, so the caller's
			// variables hold whatever it wrote before the check below decides whether to throw.
			BrateTor.SimNCApiBasics.EResult res = this.AddRotation(i_rotationAxisPoint, i_rotationDirection, i_endPoint, 
				i_numberOfFullTurns, i_cutting, i_mark, out o_endAxis0, out o_endAxis1, out o_index);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Only the end point is passed in; XGetTranslation later reports a start point as well,
		/// which this call never takes.
		/// </summary>
		public uint XAddTranslation(BrateTor.SimNCApiBasics.SPoint3 i_endPoint, [MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.AddTranslation(i_endPoint, 
				i_cutting, i_mark, out uint o_index);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_index;
		}
		/// <summary>
		/// Combines XAddTranslation's end point with an axis-0 vector, passed to
		/// AddTranslationWithOriChange in that order and followed by the cutting flag and mark.
		/// </summary>
		public uint XAddTranslationWithOriChange(BrateTor.SimNCApiBasics.SPoint3 i_endPoint, BrateTor.SimNCApiBasics.SVector3 i_endAxis0, 
			[MarshalAs(UnmanagedType.U1)] bool i_cutting, uint i_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.AddTranslationWithOriChange(i_endPoint, 
				i_endAxis0, i_cutting, i_mark, out uint o_index);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_index;
		}
		/// <summary>
		/// Static factory: the start point, both start axes and i_allowOffPlaneMotions go to Create
		/// as given. XReset takes the same four values for a container that already exists.
		/// </summary>
		public static TurnMotionContainer XCreate(BrateTor.SimNCApiBasics.SPoint3 i_startPoint, BrateTor.SimNCApiBasics.SVector3 i_startAxis0, 
			BrateTor.SimNCApiBasics.SVector3 i_startAxis1, [MarshalAs(UnmanagedType.U1)] bool i_allowOffPlaneMotions)
		{
			// Create must assign its out parameter before it returns normally, so this initial
			// null is always replaced before it is read.
			TurnMotionContainer o_motionContainer = null;
			BrateTor.SimNCApiBasics.EResult res = TurnMotionContainer.Create(i_startPoint, i_startAxis0, i_startAxis1, 
				i_allowOffPlaneMotions, out o_motionContainer);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_motionContainer;
		}
		/// <summary>
		/// Reads back the arc at i_index. Besides the values XAddArc takes, it also reports a start
		/// point and both axes. Any index check is left to GetArc, and only its result code decides
		/// whether this throws.
		/// </summary>
		public void XGetArc(uint i_index, out BrateTor.SimNCApiBasics.SPoint3 o_arcCenter, out ERotationDirection o_arcDirection, out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, 
			out BrateTor.SimNCApiBasics.SPoint3 o_endPoint, out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1, out uint o_numberOfFullTurns, 
			out bool o_cutting, out uint o_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetArc(i_index, out o_arcCenter, out o_arcDirection, out o_startPoint, 
				out o_endPoint, out o_axis0, out o_axis1, out o_numberOfFullTurns, out o_cutting, out o_mark);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Unlike XGetArc, this reports separate start and end values for axis 0 and axis 1. The
		/// turn count also comes before the axes here, whereas XGetArc lists it after them, so
		/// callers matching arguments by position must watch the order.
		/// </summary>
		public void XGetArcWithOriChange(uint i_index, out BrateTor.SimNCApiBasics.SPoint3 o_arcCenter, 
			out ERotationDirection o_arcDirection, out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, 
			out BrateTor.SimNCApiBasics.SPoint3 o_endPoint, out uint o_numberOfFullTurns, 
			out BrateTor.SimNCApiBasics.SVector3 o_startAxis0, out BrateTor.SimNCApiBasics.SVector3 o_endAxis0, 
			out BrateTor.SimNCApiBasics.SVector3 o_startAxis1, out BrateTor.SimNCApiBasics.SVector3 o_endAxis1, 
			out bool o_cutting, out uint o_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetArcWithOriChange(i_index, out o_arcCenter, out o_arcDirection, out o_startPoint, 
				out o_endPoint, out o_numberOfFullTurns, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1, out o_cutting, out o_mark);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Takes no index. It reports one point and both axes exactly as GetLastPos writes them.
		/// </summary>
		public void XGetLastPos(out BrateTor.SimNCApiBasics.SPoint3 o_point, out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetLastPos(out o_point, out o_axis0, out o_axis1);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// An orientation-change entry reports a single point rather than a start and end pair,
		/// along with start and end values of both axes and the cutting flag and mark.
		/// </summary>
		public void XGetOriChange(uint i_index, out BrateTor.SimNCApiBasics.SPoint3 o_point, 
			out BrateTor.SimNCApiBasics.SVector3 o_startAxis0, out BrateTor.SimNCApiBasics.SVector3 o_endAxis0, 
			out BrateTor.SimNCApiBasics.SVector3 o_startAxis1, out BrateTor.SimNCApiBasics.SVector3 o_endAxis1, 
			out bool o_cutting, out uint o_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetOriChange(i_index, out o_point, out o_startAxis0, out o_endAxis0, out o_startAxis1, 
				out o_endAxis1, out o_cutting, out o_mark);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Returns a normal vector and a distance from GetPlane. There is no index, so the values
		/// describe the container as a whole rather than one entry.
		/// </summary>
		public void XGetPlane(out BrateTor.SimNCApiBasics.SVector3 o_planeNormal, out double o_planeDist)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetPlane(out o_planeNormal, out o_planeDist);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Neither i_index nor i_fraction is range-checked here; both go to GetPos as given, and
		/// GetPos's result code decides whether this throws.
		/// </summary>
		public void XGetPos(uint i_index, double i_fraction, out BrateTor.SimNCApiBasics.SPoint3 o_point, 
			out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetPos(i_index, i_fraction, out o_point, out o_axis0, out o_axis1);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// The turn count comes third here, right after the direction and before the start and end
		/// points, unlike XGetArc and XGetArcWithOriChange. The axes follow in the order start axis
		/// 0, end axis 0, start axis 1, end axis 1.
		/// </summary>
		public void XGetRotation(uint i_index, out BrateTor.SimNCApiBasics.SPoint3 o_rotationrotationAxisPoint, out ERotationDirection o_rotationDirection, out uint o_numberOfFullTurns, 
			out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, out BrateTor.SimNCApiBasics.SPoint3 o_endPoint, 
			out BrateTor.SimNCApiBasics.SVector3 o_startAxis0, out BrateTor.SimNCApiBasics.SVector3 o_endAxis0, 
			out BrateTor.SimNCApiBasics.SVector3 o_startAxis1, out BrateTor.SimNCApiBasics.SVector3 o_endAxis1, 
			out bool o_cutting, out uint o_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetRotation(i_index, out o_rotationrotationAxisPoint, out o_rotationDirection, out o_numberOfFullTurns, 
				out o_startPoint, out o_endPoint, out o_startAxis0, out o_endAxis0, out o_startAxis1, out o_endAxis1, out o_cutting, out o_mark);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Read-only shortcut over XGetSize, so reading this property can throw SimNCException.
		/// Each read calls GetSize again, since nothing is cached.
		/// </summary>
		public uint Size
		{
			get
			{
				return this.XGetSize();
			}
		}
		/// <summary>
		/// Returns the count GetSize writes. A count of zero is returned as a normal value, not
		/// treated as an error.
		/// </summary>
		public uint XGetSize()
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetSize(out uint o_size);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_size;
		}
		/// <summary>
		/// Counterpart to XGetLastPos that reads through GetStartPos instead. It also takes no
		/// index.
		/// </summary>
		public void XGetStartPos(out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, out BrateTor.SimNCApiBasics.SVector3 o_startAxis0, out BrateTor.SimNCApiBasics.SVector3 o_startAxis1)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetStartPos(out o_startPoint, out o_startAxis0, out o_startAxis1);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// A plain translation entry reports only one pair of axes, not start and end values,
		/// unlike XGetTranslationWithOriChange.
		/// </summary>
		public void XGetTranslation(uint i_index, out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, out BrateTor.SimNCApiBasics.SPoint3 o_endPoint, 
			out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1, out bool o_cutting, out uint o_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetTranslation(i_index, out o_startPoint, out o_endPoint, 
				out o_axis0, out o_axis1, out o_cutting, out o_mark);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Same lookup as XGetTranslation, but with separate start and end values for both axes, in
		/// the order start 0, end 0, start 1, end 1.
		/// </summary>
		public void XGetTranslationWithOriChange(uint i_index, out BrateTor.SimNCApiBasics.SPoint3 o_startPoint, 
			out BrateTor.SimNCApiBasics.SPoint3 o_endPoint, out BrateTor.SimNCApiBasics.SVector3 o_startAxis0, 
			out BrateTor.SimNCApiBasics.SVector3 o_endAxis0, out BrateTor.SimNCApiBasics.SVector3 o_startAxis1, 
			out BrateTor.SimNCApiBasics.SVector3 o_endAxis1, out bool o_cutting, out uint o_mark)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetTranslationWithOriChange(i_index, out o_startPoint, out o_endPoint, out o_startAxis0, 
				out o_endAxis0, out o_startAxis1, out o_endAxis1, out o_cutting, out o_mark);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Returns the EMotionType stored for i_index. It helps a caller choose which of the typed
		/// getters above (arc, rotation, translation or orientation change) to call for that entry.
		/// </summary>
		public EMotionType XMotionGetType(uint i_index)
		{
			BrateTor.SimNCApiBasics.EResult res = this.MotionGetType(i_index, out EMotionType o_type);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_type;
		}
		/// <summary>
		/// Takes the same four values as XCreate but applies them to this instance through Reset
		/// instead of creating a new container.
		/// </summary>
		public void XReset(BrateTor.SimNCApiBasics.SPoint3 i_startPoint, BrateTor.SimNCApiBasics.SVector3 i_startAxis0, 
			BrateTor.SimNCApiBasics.SVector3 i_startAxis1, [MarshalAs(UnmanagedType.U1)] bool i_allowOffPlaneMotions)
		{
			BrateTor.SimNCApiBasics.EResult res = this.Reset(i_startPoint, i_startAxis0, i_startAxis1, 
				i_allowOffPlaneMotions);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
	}
}
namespace BrateTor.SimNCCoreApi
{
	using System;
	using BrateTor.SimNCApiBasics;
	using BrateTor.SimNCMegmaCoreApi;
	using System.Runtime.InteropServices;
	public partial class TurnTool : Tool
	{
		/// <summary>
		/// A constant tag, TURN_TOOL, which every instance of this Tool subclass reports.
		/// </summary>
		public override BrateTor.SimNCApiBasics.EHandleType HandleType
		{
			get
			{
				return EHandleType.TURN_TOOL;
			}
		}
		/// <summary>
		/// Registers a face-mesh subset for one tool part and model and returns the index
		/// AddFaceMeshSubset writes out. The same part and model arguments appear in the subset
		/// count, bounding-box and remove methods below.
		/// </summary>
		public uint XAddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
		{
			BrateTor.SimNCApiBasics.EResult res = this.AddFaceMeshSubset(i_toolPart, i_model, i_writeToFaceMeshDescription, 
				out uint o_subsetIndex);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_subsetIndex;
		}
		/// <summary>
		/// Fills the min and max corners for a part and model through CalcBoundingBox.
		/// XGetBoundingBox has the same signature but calls GetBoundingBox instead.
		/// </summary>
		public void XCalcBoundingBox(EToolPart i_toolPart, EModel i_model, out BrateTor.SimNCApiBasics.SPoint3 o_minPt, out BrateTor.SimNCApiBasics.SPoint3 o_maxPt)
		{
			BrateTor.SimNCApiBasics.EResult res = this.CalcBoundingBox(i_toolPart, i_model, out o_minPt, out o_maxPt);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Both distance limits go to CalcDistance unchanged. Nothing here checks that the minimum
		/// does not exceed the maximum. The distance and the point on the object come back as
		/// CalcDistance writes them.
		/// </summary>
		public void XCalcDistance(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SPoint3 i_point, 
			double i_minimumDistance, double i_maximumDistance, out double o_distance, out BrateTor.SimNCApiBasics.SPoint3 o_pointOnObject)
		{
			BrateTor.SimNCApiBasics.EResult res = this.CalcDistance(i_toolPart, i_model, i_point, i_minimumDistance, 
				i_maximumDistance, out o_distance, out o_pointOnObject);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Returns the volume CalcVolume writes. XGetVolume further down takes the same arguments
		/// but calls GetVolume.
		/// </summary>
		public double XCalcVolume(EToolPart i_toolPart, EModel i_model)
		{
			BrateTor.SimNCApiBasics.EResult res = this.CalcVolume(i_toolPart, i_model, out double o_volume);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_volume;
		}
		/// <summary>
		/// Returns the TurnTool that Clone writes out. On a failure code the method throws, so no
		/// clone reaches the caller.
		/// </summary>
		public TurnTool XClone()
		{
			BrateTor.SimNCApiBasics.EResult res = this.Clone(out TurnTool o_turnToolClone);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_turnToolClone;
		}
		/// <summary>
		/// Static factory: the description object is passed to Create as is, and the tool Create
		/// writes out is returned.
		/// </summary>
		public static TurnTool XCreate(TurnToolDescription i_turnToolDescription)
		{
			TurnTool o_turnTool = null;
			BrateTor.SimNCApiBasics.EResult res = TurnTool.Create(i_turnToolDescription, out o_turnTool);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_turnTool;
		}
		/// <summary>
		/// Accuracy is queried per tool part and model, like most queries in this class.
		/// </summary>
		public double XGetAccuracy(EToolPart i_toolPart, EModel i_model)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetAccuracy(i_toolPart, i_model, out double o_accuracy);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_accuracy;
		}
		public void XGetBoundingBox(EToolPart i_toolPart, EModel i_model, out BrateTor.SimNCApiBasics.SPoint3 o_minPt, out BrateTor.SimNCApiBasics.SPoint3 o_maxPt)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetBoundingBox(i_toolPart, i_model, out o_minPt, out o_maxPt);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// The part, model and i_index are passed unchanged to
		/// GetBoundingBoxOfFacesInFaceMeshSubset, which fills the min and max corners.
		/// </summary>
		public void XGetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out BrateTor.SimNCApiBasics.SPoint3 o_minPt, 
			out BrateTor.SimNCApiBasics.SPoint3 o_maxPt)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetBoundingBoxOfFacesInFaceMeshSubset(i_toolPart, i_model, i_index, out o_minPt, 
				out o_maxPt);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Returns the subset count for one part and model. Zero is returned as a normal value.
		/// </summary>
		public uint XGetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetNumberOfFaceMeshSubsets(i_toolPart, i_model, out uint o_numberOfFaceMeshSubsets);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_numberOfFaceMeshSubsets;
		}
		/// <summary>
		/// i_index is not range-checked here. It goes with the part and model to
		/// GetNumberOfFacesInFaceMeshSubset.
		/// </summary>
		public uint XGetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetNumberOfFacesInFaceMeshSubset(i_toolPart, i_model, i_index, 
				out uint o_numberOfFaces);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_numberOfFaces;
		}
		/// <summary>
		/// Reads the tool's placement as a point and two axes. Unlike most queries here, it takes
		/// no part or model argument. XSetPos and XSetPosByMotion set this placement.
		/// </summary>
		public void XGetPos(out BrateTor.SimNCApiBasics.SPoint3 o_point, out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetPos(out o_point, out o_axis0, out o_axis1);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Returns the profile together with a sweep vector for the given part and model.
		/// </summary>
		public void XGetProfileSweep(EToolPart i_toolPart, EModel i_model, out Profile o_profile, out BrateTor.SimNCApiBasics.SVector3 o_hSweepVector)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetProfileSweep(i_toolPart, i_model, out o_profile, out o_hSweepVector);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// The taper variant: with the profile it returns a clearance angle and a thickness instead
		/// of a sweep vector.
		/// </summary>
		public void XGetProfileTaperSweep(EToolPart i_toolPart, EModel i_model, out Profile o_profile, out double o_clearanceAngle, out double o_thickness)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetProfileTaperSweep(i_toolPart, i_model, out o_profile, out o_clearanceAngle, out o_thickness);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		public double XGetVolume(EToolPart i_toolPart, EModel i_model)
		{
			BrateTor.SimNCApiBasics.EResult res = this.GetVolume(i_toolPart, i_model, out double o_volume);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_volume;
		}
		/// <summary>
		/// Casts one ray. The FaceMesh argument is passed along, and the single distance
		/// RayIntersection writes is returned.
		/// </summary>
		public double XRayIntersection(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SPoint3 i_rayStart, 
			BrateTor.SimNCApiBasics.SVector3 i_rayDirection, FaceMesh i_faceMesh)
		{
			BrateTor.SimNCApiBasics.EResult res = this.RayIntersection(i_toolPart, i_model, i_rayStart, i_rayDirection, i_faceMesh, 
				out double o_distance);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_distance;
		}
		/// <summary>
		/// A grid of rays built from a start point, a common direction, two direction vectors and a
		/// point count along each. The distance array from RayIntersectionGrid is returned as is,
		/// with no length check here.
		/// </summary>
		public double[] XRayIntersectionGrid(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SPoint3 i_raysStart, 
			BrateTor.SimNCApiBasics.SVector3 i_raysDirection, BrateTor.SimNCApiBasics.SVector3 i_directionX, 
			BrateTor.SimNCApiBasics.SVector3 i_directionY, uint i_pointsX, uint i_pointsY)
		{
			BrateTor.SimNCApiBasics.EResult res = this.RayIntersectionGrid(i_toolPart, i_model, i_raysStart, i_raysDirection, 
				i_directionX, i_directionY, i_pointsX, i_pointsY, out double[] o_distances);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
			return o_distances;
		}
		public void XRemoveAllFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
		{
			BrateTor.SimNCApiBasics.EResult res = this.RemoveAllFaceMeshSubsets(i_toolPart, i_model);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Calls the native function directly with this.Handle. Casting one enum to another keeps
		/// the underlying numeric value, so EToolPart and EModel must number their members the same
		/// way as BSCORE_ToolPart and BSCORE_Model. The int result is cast to EResult and returned
		/// without throwing.
		/// </summary>
		public BrateTor.SimNCApiBasics.EResult RemoveAllFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
		{
			BrateTor.SimNCApiBasics.EResult eResult = (BrateTor.SimNCApiBasics.EResult)Module1.bsCore_TurnToolRemoveAllFaceMeshSubsets(this.Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model);
			return eResult;
		}
		public void XRemoveFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
		{
			BrateTor.SimNCApiBasics.EResult res = this.RemoveFaceMeshSubset(i_toolPart, i_model, i_index);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Same direct-call pattern as RemoveAllFaceMeshSubsets, adding i_index, which is passed
		/// through unchecked.
		/// </summary>
		public BrateTor.SimNCApiBasics.EResult RemoveFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
		{
			BrateTor.SimNCApiBasics.EResult eResult = (BrateTor.SimNCApiBasics.EResult)Module1.bsCore_TurnToolRemoveFaceMeshSubset(this.Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model, i_index);
			return eResult;
		}
		/// <summary>
		/// Marked Obsolete, so code that calls it gets a compiler warning. It still throws on a
		/// failure code like the other wrappers.
		/// </summary>
		[Obsolete]
		public void XRender(ToolRenderDescription i_toolRenderDescription)
		{
			BrateTor.SimNCApiBasics.EResult res = this.Render(i_toolRenderDescription);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Reads i_toolRenderDescription.Handle, so a null description raises
		/// NullReferenceException before the native call and no EResult is produced.
		/// </summary>
		[Obsolete]
		public BrateTor.SimNCApiBasics.EResult Render(ToolRenderDescription i_toolRenderDescription)
		{
			BrateTor.SimNCApiBasics.EResult eResult = (BrateTor.SimNCApiBasics.EResult)Module1.bsCore_TurnToolRender(this.Handle, i_toolRenderDescription.Handle);
			return eResult;
		}
		/// <summary>
		/// Both offsets go through ResetOffset to the native function unchanged.
		/// </summary>
		public void XResetOffset(double i_profileOffset, double i_sweepVectorOffset)
		{
			BrateTor.SimNCApiBasics.EResult res = this.ResetOffset(i_profileOffset, i_sweepVectorOffset);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Passes the two doubles straight to the native function and returns its code cast to
		/// EResult, without throwing.
		/// </summary>
		public BrateTor.SimNCApiBasics.EResult ResetOffset(double i_profileOffset, double i_sweepVectorOffset)
		{
			BrateTor.SimNCApiBasics.EResult eResult = (BrateTor.SimNCApiBasics.EResult)Module1.bsCore_TurnToolResetOffset(this.Handle, i_profileOffset, i_sweepVectorOffset);
			return eResult;
		}
		/// <summary>
		/// Sets the placement from a point and two axes, the same three values XGetPos reads back.
		/// </summary>
		public void XSetPos(BrateTor.SimNCApiBasics.SPoint3 i_point, BrateTor.SimNCApiBasics.SVector3 i_axis0, BrateTor.SimNCApiBasics.SVector3 i_axis1)
		{
			BrateTor.SimNCApiBasics.EResult res = this.SetPos(i_point, i_axis0, i_axis1);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Write-only property: assigning a container runs XSetPosByMotion, so a setter can throw
		/// SimNCException.
		/// </summary>
		public TurnMotionContainer PosByMotion
		{
			set
			{
				this.XSetPosByMotion(value);
			}
		}
		public void XSetPosByMotion(TurnMotionContainer i_turnMotionContainer)
		{
			BrateTor.SimNCApiBasics.EResult res = this.SetPosByMotion(i_turnMotionContainer);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Reads i_turnMotionContainer.Handle, so a null container raises NullReferenceException
		/// rather than returning an EResult. The native call receives both handles and no other
		/// state.
		/// </summary>
		public BrateTor.SimNCApiBasics.EResult SetPosByMotion(TurnMotionContainer i_turnMotionContainer)
		{
			BrateTor.SimNCApiBasics.EResult eResult = (BrateTor.SimNCApiBasics.EResult)Module1.bsCore_TurnToolSetPosByMotion(this.Handle, i_turnMotionContainer.Handle);
			return eResult;
		}
		/// <summary>
		/// The part, model, target mesh and both corner points are passed to WriteToFaceMesh
		/// unchanged.
		/// </summary>
		public void XWriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, BrateTor.SimNCApiBasics.SPoint3 i_ptMin, BrateTor.SimNCApiBasics.SPoint3 i_ptMax)
		{
			BrateTor.SimNCApiBasics.EResult res = this.WriteToFaceMesh(i_toolPart, i_model, i_faceMesh, i_ptMin, i_ptMax);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Replaces the two corner points with an SWriteToFaceMeshDescription, the same descriptor
		/// type that XAddFaceMeshSubset takes.
		/// </summary>
		public void XWriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
		{
			BrateTor.SimNCApiBasics.EResult res = this.WriteToFaceMeshWithDescr(i_toolPart, i_model, i_faceMesh, i_writeToFaceMeshDescription);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
		/// <summary>
		/// Adds a point and two axes, the same three values XSetPos takes, ahead of the mesh and
		/// corner points. All of them go to WriteToFaceMeshWithPos in that order.
		/// </summary>
		public void XWriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SPoint3 i_point, BrateTor.SimNCApiBasics.SVector3 i_axis0, BrateTor.SimNCApiBasics.SVector3 i_axis1, 
			FaceMesh i_faceMesh, BrateTor.SimNCApiBasics.SPoint3 i_ptMin, BrateTor.SimNCApiBasics.SPoint3 i_ptMax)
		{
			BrateTor.SimNCApiBasics.EResult res = this.WriteToFaceMeshWithPos(i_toolPart, i_model, i_point, i_axis0, i_axis1, 
				i_faceMesh, i_ptMin, i_ptMax);
			if (res != BrateTor.SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(res));
			}
		}
	}
}
