/*
 * Exposes a milling tool through methods that throw SimNCException, built from BSInfo, whenever
 * the underlying EResult is not SUCCESS. Each X-prefixed member calls the EResult method of the
 * same name without the prefix. Five of these operations also define that EResult method
 * alongside. Each passes this instance's Handle and casts EToolPart to BSCORE_ToolPart and EModel
 * to BSCORE_Model before calling a bsCore_MillTool function. Render and SetPosByMotion also retry
 * their core call once when the result carries ERROR_TBB_NOT_UP_TO_DATE.
 */
using BrateTor.SimNCApiBasics;
using System;


namespace BrateTor.SimNCCoreApi
{
	public partial class MillTool : Tool
	{
		/// <summary>
		/// Fixed to MILL_TOOL for every instance, with no core call.
		/// </summary>
		public override EHandleType HandleType
		{
			get
			{
				return (EHandleType.MILL_TOOL);
;
			}
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XAddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
		{
			EResult result;
			uint o_index;
			// Returns the index reported by AddFaceMeshSubset; the subset methods further down
			// also take a uint index for a given tool part and model.
			result = AddFaceMeshSubset(i_toolPart, i_model, i_writeToFaceMeshDescription, out o_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_index;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XCalcBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
		{
			// Fills o_minPt and o_maxPt. XGetBoundingBox has the identical signature but calls
			// GetBoundingBox instead, and nothing here makes the two equivalent.
			EResult result = CalcBoundingBox(i_toolPart, i_model, out o_minPt, out o_maxPt);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XCalcDistance(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
		{
			// i_minimumDistance and i_maximumDistance are passed straight through; no ordering
			// check between them happens before CalcDistance.
			EResult result = CalcDistance(i_toolPart, i_model, i_point, i_minimumDistance, i_maximumDistance, out o_distance, out o_pointOnObject);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public double XCalcVolume(EToolPart i_toolPart, EModel i_model)
		{
			EResult result;
			double o_volume;
			// Same inputs and output as XGetVolume, but goes through a different underlying call,
			// CalcVolume.
			result = CalcVolume(i_toolPart, i_model, out o_volume);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_volume;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public MillTool XClone()
		{
			EResult result;
			MillTool o_millTool = null;
			// Returns the MillTool produced by Clone only after the SUCCESS test; the null pre-set
			// is overwritten by the out call.
			result = Clone(out o_millTool);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_millTool;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public static MillTool XCreate(MillToolDescription i_millToolDescription)
		{
			EResult result;
			MillTool o_millTool = null;
			// Static factory from a MillToolDescription; the description goes to Create untouched,
			// with no null check here.
			result = Create(i_millToolDescription, out o_millTool);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_millTool;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public double XGetAccuracy(EToolPart i_toolPart, EModel i_model)
		{
			EResult result;
			double o_accuracy;
			result = GetAccuracy(i_toolPart, i_model, out o_accuracy);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_accuracy;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
		{
			EResult result = GetBoundingBox(i_toolPart, i_model, out o_minPt, out o_maxPt);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
		{
			EResult result = GetBoundingBoxOfFacesInFaceMeshSubset(i_toolPart, i_model, i_index, out o_minPt, out o_maxPt);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XGetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
		{
			EResult result;
			uint o_numberOfSubsets;
			result = GetNumberOfFaceMeshSubsets(i_toolPart, i_model, out o_numberOfSubsets);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_numberOfSubsets;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public uint XGetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
		{
			EResult result;
			uint o_numberOfFaces;
			result = GetNumberOfFacesInFaceMeshSubset(i_toolPart, i_model, i_index, out o_numberOfFaces);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_numberOfFaces;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XGetPos(out SPoint3 o_pos, out SVector3 o_ori)
		{
			// Pairs with XSetPos, which takes the same point and vector in the same order.
			EResult result = GetPos(out o_pos, out o_ori);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public Profile XGetProfileRevolve(EToolPart i_toolPart, EModel i_model)
		{
			EResult result;
			Profile o_profile = null;
			result = GetProfileRevolve(i_toolPart, i_model, out o_profile);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_profile;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public double XGetVolume(EToolPart i_toolPart, EModel i_model)
		{
			EResult result;
			double o_volume;
			result = GetVolume(i_toolPart, i_model, out o_volume);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_volume;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public double XRayIntersection(EToolPart i_toolPart, EModel i_model, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh)
		{
			EResult result;
			double o_t;
			result = RayIntersection(i_toolPart, i_model, i_rayStart, i_rayDirection, i_faceMesh, out o_t);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_t;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public double[] XRayIntersectionGrid(EToolPart i_toolPart, EModel i_model, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY)
		{
			EResult result;
			double[] o_ts = null;
			// The array is returned as RayIntersectionGrid produced it, without copying or length
			// checks here; o_ts starts as null.
			result = RayIntersectionGrid(i_toolPart, i_model, i_raysStart, i_raysDirection, i_directionX, i_directionY, i_pointsX, i_pointsY, out o_ts);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

			return o_ts;
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XRemoveAllFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
		{
			EResult result = RemoveAllFaceMeshSubsets(i_toolPart, i_model);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <summary>
		/// Casts both enums to the core types by value and returns the core result unchanged, with
		/// no retry; XRemoveAllFaceMeshSubsets turns a non-SUCCESS value into an exception.
		/// </summary>
		public EResult RemoveAllFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
		{
			EResult result = EResult.SUCCESS;

			try
			{
				result = (EResult)bsCore_MillToolRemoveAllFaceMeshSubsets(Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model);

			}
			finally
			{

			}

			return (result);
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XRemoveFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
		{
			EResult result = RemoveFaceMeshSubset(i_toolPart, i_model, i_index);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <summary>
		/// Same as RemoveAllFaceMeshSubsets plus the subset index, which is handed over without a
		/// bounds check.
		/// </summary>
		public EResult RemoveFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
		{
			EResult result = EResult.SUCCESS;

			try
			{
				result = (EResult)bsCore_MillToolRemoveFaceMeshSubset(Handle, (BSCORE_ToolPart)i_toolPart, (BSCORE_Model)i_model, i_index);

			}
			finally
			{

			}

			return (result);
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		[Obsolete]
		public void XRender(ToolRenderDescription i_toolRenderDescription)
		{
			// Marked Obsolete, so any use gets an obsolete-member warning; otherwise it keeps the
			// usual throw on non-SUCCESS.
			EResult result = Render(i_toolRenderDescription);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		[Obsolete]
		public EResult Render(ToolRenderDescription i_toolRenderDescription)
		{
			EResult result = EResult.SUCCESS;

			try
			{
				// Dereferencing 'SimNCApi.ToolRenderDescription.Handle'.
				uint tempI_toolRenderDescription = i_toolRenderDescription.Handle;
				// The handle captured just above is reused unchanged for the retry below.
				result = (EResult)bsCore_MillToolRender(Handle, tempI_toolRenderDescription);


				// Tests the result with a mask rather than equality, so the retry fires whenever
				// all bits of ERROR_TBB_NOT_UP_TO_DATE are set, even alongside other bits. Only
				// one retry is made: the second result replaces the first and is returned whatever
				// it is.
				if (EResult.ERROR_TBB_NOT_UP_TO_DATE == (result & EResult.ERROR_TBB_NOT_UP_TO_DATE))
				{
					// Try to do it again.
					result = (EResult)bsCore_MillToolRender(Handle, tempI_toolRenderDescription);
				}

			}
			finally
			{

			}

			return (result);
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XResetOffset(EToolPart i_toolPart, double i_offset)
		{
			EResult result = ResetOffset(i_toolPart, i_offset);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		public EResult ResetOffset(EToolPart i_toolPart, double i_offset)
		{
			EResult result = EResult.SUCCESS;

			try
			{
				// Only the tool part is cast; unlike most operations here, no EModel is taken, and
				// i_offset goes through with no range check.
				result = (EResult)bsCore_MillToolResetOffset(Handle, (BSCORE_ToolPart)i_toolPart, i_offset);

			}
			finally
			{

			}

			return (result);
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XSetPos(SPoint3 i_pos, SVector3 i_ori)
		{
			EResult result = SetPos(i_pos, i_ori);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <summary>
		/// Set-only property: assigning forwards to XSetPosByMotion, so an assignment can throw
		/// SimNCException, and there is no getter to read the value back.
		/// </summary>
		public MillMotionContainer PosByMotion
		{ 
			 set
			{
				XSetPosByMotion(value);

			}
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XSetPosByMotion(MillMotionContainer i_millMotionContainer)
		{
			EResult result = SetPosByMotion(i_millMotionContainer);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		public EResult SetPosByMotion(MillMotionContainer i_millMotionContainer)
		{
			EResult result = EResult.SUCCESS;

			// A null i_millMotionContainer throws when its Handle is read, before any core call.
			// The finally block catches nothing, so that escapes as NullReferenceException rather
			// than becoming an EResult.
			try
			{
				// Dereferencing 'SimNCApi.MillMotionContainer.Handle'.
				uint tempI_millMotionContainer = i_millMotionContainer.Handle;
				result = (EResult)bsCore_MillToolSetPosByMotion(Handle, tempI_millMotionContainer);


				// Same single masked retry as Render, reusing the container handle captured above.
				if (EResult.ERROR_TBB_NOT_UP_TO_DATE == (result & EResult.ERROR_TBB_NOT_UP_TO_DATE))
				{
					// Try to do it again.
					result = (EResult)bsCore_MillToolSetPosByMotion(Handle, tempI_millMotionContainer);
				}

			}
			finally
			{

			}

			return (result);
		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XWriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
		{
			// Passes i_ptMin and i_ptMax with the target mesh. XWriteToFaceMeshWithDescr replaces
			// that pair with a SWriteToFaceMeshDescription, and XWriteToFaceMeshWithPos adds an
			// explicit point and axis before the mesh.
			EResult result = WriteToFaceMesh(i_toolPart, i_model, i_faceMesh, i_ptMin, i_ptMax);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XWriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
		{
			// Takes the same SWriteToFaceMeshDescription type that XAddFaceMeshSubset uses.
			EResult result = WriteToFaceMeshWithDescr(i_toolPart, i_model, i_faceMesh, i_writeToFaceMeshDescription);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}

		/// <exception cref = "SimNCException">When an error occurs.</exception>
		public void XWriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, SVector3 i_axis, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
		{
			EResult result = WriteToFaceMeshWithPos(i_toolPart, i_model, i_point, i_axis, i_faceMesh, i_ptMin, i_ptMax);


			if (EResult.SUCCESS != result)
			{
				throw new SimNCException(new BSInfo(result));
			}

		}




	}
}
