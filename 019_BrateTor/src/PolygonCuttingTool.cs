using System;

namespace BrateTor
{
	namespace SimNCCoreApi
	{
		/// <summary>
		/// A cutting tool made from a PolygonCuttingToolDescription, with Collision, MaterialRemoval and Render models for each ToolPart.
		/// </summary>
		public partial class PolygonCuttingTool : Tool
		{
			/// <summary>
			/// Overridden so that code holding this object as a Tool still sees it as the polygon
			/// cutting tool handle type.
			/// </summary>
			public override BrateTor.SimNCApiBasics.EHandleType HandleType
			{
				get
				{
					return BrateTor.SimNCApiBasics.EHandleType.POLYGON_CUTTING_TOOL;
				}
			}

			/// <summary>
			/// <para>Adds a face mesh subset to the named ToolPart model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_writeToFaceMeshDescription">Specifies the description data.</param>
			/// <returns>Subset's index.</returns>
			public uint XAddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
			{
				// Every X method here follows one pattern. It calls the matching method that
				// returns a result code and throws SimNCException for any code other than SUCCESS.
				// Non-SUCCESS codes that are not errors therefore also throw.
				BrateTor.SimNCApiBasics.EResult l_result;
				uint l_index;

				// The index is read only after the result is checked. When the call fails the
				// caller gets the exception, not an index.
				l_result = AddFaceMeshSubset(i_toolPart, i_model, i_writeToFaceMeshDescription, out l_index);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					// BSInfo carries the failing result code, so callers can read it from the
					// exception instead of from a return value.
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_index;
			}

			/// <summary>
			/// <para>Calculates a cuttingTool's BoundingBox.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="o_minPt">The boundary box's min. point.</param>
			/// <param name="o_maxPt">The boundary box's max. point.</param>
			public void XCalcBoundingBox(EToolPart i_toolPart, EModel i_model, out BrateTor.SimNCApiBasics.SPoint3 o_minPt, out BrateTor.SimNCApiBasics.SPoint3 o_maxPt)
			{
				// When this method throws, the caller cannot see o_minPt and o_maxPt, because a
				// throw leaves the out arguments unread.
				BrateTor.SimNCApiBasics.EResult l_result;

				// This calculates the box, while XGetBoundingBox only reads one. Both take the
				// same ToolPart and model arguments.
				l_result = CalcBoundingBox(i_toolPart, i_model, out o_minPt, out o_maxPt);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Calcs the PolygonCuttingTool's distance of the named ToolPart from a point, within the given lower and upper boundaries.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_point">The point.</param>
			/// <param name="i_minimumDistance">Lower boundary for the resulting distance.</param>
			/// <param name="i_maximumDistance">Upper boundary for the resulting distance.</param>
			/// <param name="o_distance">Distance of the ToolPart to the given point.</param>
			/// <param name="o_pointOnObject">Closest point on the ToolPart.</param>
			public void XCalcDistance(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out BrateTor.SimNCApiBasics.SPoint3 o_pointOnObject)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// The minimum and maximum distances are passed through without checks here. Any
				// test on their order or range is left to the core.
				l_result = CalcDistance(i_toolPart, i_model, i_point, i_minimumDistance, i_maximumDistance, out o_distance, out o_pointOnObject);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Calcs the volume of a named model of PolygonCuttingTool.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Volume of the tool.</returns>
			public double XCalcVolume(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_Volume;

				// This calculates the volume. XGetVolume reads it instead, with the same ToolPart
				// and model arguments.
				l_result = CalcVolume(i_toolPart, i_model, out l_o_Volume);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Volume;
			}

			/// <summary>
			/// <para>Creates a copy of the PolygonCuttingTool.</para>
			/// </summary>
			/// <returns>Created element.</returns>
			public PolygonCuttingTool XClone()
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				// The null start only satisfies the compiler. Clone must assign the out argument,
				// so the return below holds whatever Clone produced.
				BrateTor.SimNCCoreApi.PolygonCuttingTool l_o_ToolCommon = null;

				l_result = Clone(out l_o_ToolCommon);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_ToolCommon;
			}

			/// <summary>
			/// <para>Creates a new PolygonCuttingTool.</para>
			/// </summary>
			/// <param name="i_polygonCuttingToolDescription">The data for creation of a PolygonCuttingTool.</param>
			/// <returns>Created element.</returns>
			public new static PolygonCuttingTool XCreate(PolygonCuttingToolDescription i_polygonCuttingToolDescription)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				BrateTor.SimNCCoreApi.PolygonCuttingTool l_o_ToolCommon = null;

				// Creation reads the description's shank, cutter, accuracy, material and offset
				// settings, so those must be set before this call.
				l_result = Create(i_polygonCuttingToolDescription, out l_o_ToolCommon);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_ToolCommon;
			}

			/// <summary>
			/// <para>Gets the accuracy of a named model of a PolygonCuttingTool element.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Accuracy of a named model of PolygonCuttingTool handle.</returns>
			public double XGetAccuracy(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_Accuracy;

				l_result = GetAccuracy(i_toolPart, i_model, out l_o_Accuracy);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Accuracy;
			}

			/// <summary>
			/// <para>Gets cuttingTool's boundingBox.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="o_minPt">The boundary box's min. point.</param>
			/// <param name="o_maxPt">The boundary box's max. point.</param>
			public void XGetBoundingBox(EToolPart i_toolPart, EModel i_model, out BrateTor.SimNCApiBasics.SPoint3 o_minPt, out BrateTor.SimNCApiBasics.SPoint3 o_maxPt)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				l_result = GetBoundingBox(i_toolPart, i_model, out o_minPt, out o_maxPt);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Gets the boundingBox of the faces in the indexed face mesh subset of the named ToolPart.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_index">Specifies the index of a face mesh subset.</param>
			/// <param name="o_minPt">The boundary box's min. point.</param>
			/// <param name="o_maxPt">The boundary box's max. point.</param>
			public void XGetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out BrateTor.SimNCApiBasics.SPoint3 o_minPt, out BrateTor.SimNCApiBasics.SPoint3 o_maxPt)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// i_index is not range-checked here. An index at or beyond
				// XGetNumberOfFaceMeshSubsets comes back as a failure code and throws.
				l_result = GetBoundingBoxOfFacesInFaceMeshSubset(i_toolPart, i_model, i_index, out o_minPt, out o_maxPt);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Gets the number of FMSs the named ToolPart model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Number of FMSs.</returns>
			public uint XGetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				uint l_o_Count;

				l_result = GetNumberOfFaceMeshSubsets(i_toolPart, i_model, out l_o_Count);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Count;
			}

			/// <summary>
			/// <para>Gets the number of faces in the face mesh subset of element model for the given index.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_index">Specifies the index of a face mesh subset.</param>
			/// <returns>Number of faces in the given mesh subset.</returns>
			public uint XGetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				uint l_o_Count;

				// The same index rule applies: a valid index lies from 0 to the subset count minus
				// one.
				l_result = GetNumberOfFacesInFaceMeshSubset(i_toolPart, i_model, i_index, out l_o_Count);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Count;
			}

			/// <summary>
			/// <para>Gets the cuttingTool's reference point and two axes.</para>
			/// </summary>
			/// <param name="o_pos">The reference point.</param>
			/// <param name="o_axis0">The first axis.</param>
			/// <param name="o_axis1">The second axis.</param>
			public void XGetPos(out BrateTor.SimNCApiBasics.SPoint3 o_pos, out BrateTor.SimNCApiBasics.SVector3 o_axis0, out BrateTor.SimNCApiBasics.SVector3 o_axis1)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// The position is one reference point plus two axes, the same three values that
				// XSetPos takes.
				l_result = GetPos(out o_pos, out o_axis0, out o_axis1);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Get the volume of a named PolygonCuttingTool element.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Volume of the tool.</returns>
			public double XGetVolume(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_Volume;

				l_result = GetVolume(i_toolPart, i_model, out l_o_Volume);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Volume;
			}

			/// <summary>
			/// <para>Computation of the distance between a ray and face mesh.</para>
			/// <para>Returns the element's distance to the first point of intersection with the ray.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_rayStart">The starting point of the ray.</param>
			/// <param name="i_rayDirection">The direction of the ray.</param>
			/// <param name="i_faceMesh">The mesh of faces.</param>
			/// <returns>(double) The distance between ray and face mesh.</returns>
			public double XRayIntersection(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SPoint3 i_rayStart, BrateTor.SimNCApiBasics.SVector3 i_rayDirection, FaceMesh i_faceMesh)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_Distance;

				// The distance is measured from i_rayStart along i_rayDirection to the first hit,
				// so any later hits along the ray are not reported.
				l_result = RayIntersection(i_toolPart, i_model, i_rayStart, i_rayDirection, i_faceMesh, out l_o_Distance);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Distance;
			}

			/// <summary>
			/// <para>Computation of the distances between a grid of rays and the model surface.</para>
			/// <para>An array of doubles, corresponding to the element's distance to the first point of intersection with each ray, is returned.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_raysStart">Specifies rays' starting points.</param>
			/// <param name="i_raysDirection">Specifies rays' direction.</param>
			/// <param name="i_directionX">Specifies grid in direction X.</param>
			/// <param name="i_directionY">Specifies grid in direction Y.</param>
			/// <param name="i_pointsX">Number of rays in direction X.</param>
			/// <param name="i_pointsY">Number of rays in direction Y.</param>
			/// <returns>(double) An array of all the distances between rays and face mesh to the first point of intersection with the ray.</returns>
			public double[] XRayIntersectionGrid(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SPoint3 i_raysStart, BrateTor.SimNCApiBasics.SVector3 i_raysDirection, BrateTor.SimNCApiBasics.SVector3 i_directionX, BrateTor.SimNCApiBasics.SVector3 i_directionY, uint i_pointsX, uint i_pointsY)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double[] l_o_Distances = null;

				// The grid is spanned by i_directionX and i_directionY from i_raysStart, with
				// i_pointsX by i_pointsY rays. The array is filled by the core call.
				l_result = RayIntersectionGrid(i_toolPart, i_model, i_raysStart, i_raysDirection, i_directionX, i_directionY, i_pointsX, i_pointsY, out l_o_Distances);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				// On failure the exception is thrown before this line, so callers never receive
				// the null start value.
				return l_o_Distances;
			}

			/// <summary>
			/// <para>Removes all face mesh subsets from the named ToolPart.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			public void XRemoveAllFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// All subsets of the one ToolPart and model pair are removed. Subsets of other
				// parts or models are not touched.
				l_result = RemoveAllFaceMeshSubsets(i_toolPart, i_model);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Removes all the face mesh subsets from the named ToolPart.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult RemoveAllFaceMeshSubsets(EToolPart i_toolPart, EModel i_model)
			{
				// The value starts as SUCCESS, but the native call always overwrites it before any
				// return.
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// The enums go across the native boundary as their numeric uint values, so the
					// order of enum members must match what the core expects.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolRemoveAllFaceMeshSubsets(Handle, (uint)i_toolPart, (uint)i_model);
					// Any result that shares a bit with ERROR_TBB_NOT_UP_TO_DATE is handed back
					// unchanged, without being mapped to another code.
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Removes the indexed FaceMeshSubset from the named ToolPart.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_index">Specifies the index of a face mesh subset.</param>
			public void XRemoveFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// Removing a subset may shift the indices of later subsets, so re-read the count
				// and indices after this call instead of reusing old ones.
				l_result = RemoveFaceMeshSubset(i_toolPart, i_model, i_index);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Removes the indexed FaceMeshSubset from the named ToolPart.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_index">Specifies the index of face mesh subset.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult RemoveFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// The index has the same range as XGetNumberOfFacesInFaceMeshSubset: from 0 to
					// the subset count minus one.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolRemoveFaceMeshSubset(Handle, (uint)i_toolPart, (uint)i_model, i_index);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// This method is obsolete.
			/// <para>Renders the tool by the given ToolRenderDescription.</para>
			/// </summary>
			/// <param name="i_toolRenderDescription">The render description.</param>
			[System.Obsolete]
			public void XRender(ToolRenderDescription i_toolRenderDescription)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// Obsolete: calling this raises a compiler warning at the call site. On failure it
				// still throws like the other X methods.
				l_result = Render(i_toolRenderDescription);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Renders the tool by the given ToolRenderDescription.</para>
			/// <para>This method is obsolete.</para>
			/// </summary>
			/// <param name="i_toolRenderDescription">The render description.</param>
			/// <returns>Result code (see enum EResult).</returns>
			[System.Obsolete]
			public BrateTor.SimNCApiBasics.EResult Render(ToolRenderDescription i_toolRenderDescription)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// A null i_toolRenderDescription throws NullReferenceException when .Handle is
					// read, before the native call is made.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolRender(Handle, i_toolRenderDescription.Handle);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Resets the offset of the named ToolPart of the cuttingTool.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_offset">Specifies the offset.</param>
			public void XResetOffset(EToolPart i_toolPart, double i_offset)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// The offset applies to one ToolPart of this built tool. The offset held in the
				// description is not changed.
				l_result = ResetOffset(i_toolPart, i_offset);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Resets the offset of the named ToolPart of the cuttingTool.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_offset">Specifies the offset.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult ResetOffset(EToolPart i_toolPart, double i_offset)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// No model argument is taken, so the reset applies to the ToolPart as a whole.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolResetOffset(Handle, (uint)i_toolPart, i_offset);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Sets reference point and two axes for the cuttingTool.</para>
			/// </summary>
			/// <param name="i_pos">Reference point.</param>
			/// <param name="i_axis0">First axis.</param>
			/// <param name="i_axis1">Second axis.</param>
			public void XSetPos(BrateTor.SimNCApiBasics.SPoint3 i_pos, BrateTor.SimNCApiBasics.SVector3 i_axis0, BrateTor.SimNCApiBasics.SVector3 i_axis1)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// The axes are passed as given, with no normalisation or orthogonality check here.
				l_result = SetPos(i_pos, i_axis0, i_axis1);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets the position of the cuttingTool by the motions in the container.</para>
			/// </summary>
			public PolygonCuttingMotionContainer PosByMotion
			{
				// Write-only property, because there is nothing to read back. Assigning it can
				// throw SimNCException just as XSetPosByMotion does.
				set
				{
					XSetPosByMotion(value);
				}
			}

			/// <summary>
			/// <para>Sets the position of the cuttingTool by the motions in the container.</para>
			/// </summary>
			/// <param name="i_polygonCuttingMotionContainer">The container with motions.</param>
			public void XSetPosByMotion(PolygonCuttingMotionContainer i_polygonCuttingMotionContainer)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				l_result = SetPosByMotion(i_polygonCuttingMotionContainer);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets the position of the cuttingTool by the motions in the container.</para>
			/// </summary>
			/// <param name="i_polygonCuttingMotionContainer">The container with motions.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetPosByMotion(PolygonCuttingMotionContainer i_polygonCuttingMotionContainer)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// A null container throws NullReferenceException when .Handle is read, before
					// any native call is made.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolSetPosByMotion(Handle, i_polygonCuttingMotionContainer.Handle);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Writes the named model of a ToolPart into a FaceMesh.</para>
			/// <para>Only triangles in the tool that are in the specified boundaries are considered.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_faceMesh">The mesh of faces into which writing should be done.</param>
			/// <param name="i_ptMin">The minimum of the extent in which writing should be done.</param>
			/// <param name="i_ptMax">The maximum of the extent in which writing should be done.</param>
			public void XWriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, BrateTor.SimNCApiBasics.SPoint3 i_ptMin, BrateTor.SimNCApiBasics.SPoint3 i_ptMax)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// Only the triangles inside the box from i_ptMin to i_ptMax are written. i_ptMin
				// should be the lower corner on every axis.
				l_result = WriteToFaceMesh(i_toolPart, i_model, i_faceMesh, i_ptMin, i_ptMax);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Writes the named model of a ToolPart into a FaceMesh, as given by the description.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">The name of the model of interest.</param>
			/// <param name="i_faceMesh">The mesh of faces to which writing should be done.</param>
			/// <param name="i_writeToFaceMeshDescription">The description of what is written out.</param>
			public void XWriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// The description controls what is written. Unlike XWriteToFaceMesh, no extent box
				// is passed here.
				l_result = WriteToFaceMeshWithDescr(i_toolPart, i_model, i_faceMesh, i_writeToFaceMeshDescription);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Writes the named model of a ToolPart into a FaceMesh at the provided position of the tool.</para>
			/// <para>Only triangles in the tool that are in the specified boundaries are considered.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">The name of the model of interest.</param>
			/// <param name="i_point">Specifies the reference point. On base of this reference point and the additional axes, the position of the faceMesh would be caculated.</param>
			/// <param name="i_axis">Specifies the additional axes.</param>
			/// <param name="i_faceMesh">The mesh of faces to which writing should be done.</param>
			/// <param name="i_ptMin">The minimum of the extent in which writing should be done.</param>
			/// <param name="i_ptMax">The maximum of the extent in which writing should be done.</param>
			public void XWriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SPoint3 i_point, BrateTor.SimNCApiBasics.SVector3 i_axis, FaceMesh i_faceMesh, BrateTor.SimNCApiBasics.SPoint3 i_ptMin, BrateTor.SimNCApiBasics.SPoint3 i_ptMax)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// The mesh is written as if the tool stood at i_point with i_axis. The tool's own
				// position set by XSetPos is left as it is.
				l_result = WriteToFaceMeshWithPos(i_toolPart, i_model, i_point, i_axis, i_faceMesh, i_ptMin, i_ptMax);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}
		}
	}
}
