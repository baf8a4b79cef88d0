using System;
using System.Runtime.InteropServices;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
	/// <summary>
	/// A Workpiece object consists of voxel data.
	/// Any other boundaries are created from voxel data in order to tesselate them and create face meshes out of them.
	/// </summary>
	public partial class Workpiece : BaseObject
	{
		/// <summary>
		/// Returns the type of this handle.
		/// </summary>
		public override EHandleType HandleType
		{
			get { return EHandleType.WORKPIECE; }
		}

		/// <summary>
		/// <para>Writes one or multiple face meshes in the workpiece.</para>
		/// <para>The type of the face mesh is coding specific.
		/// If you are using just a property for the coding the type is set automatically to the type you want to have.
		/// If you are using our graphical interface to define and draw face meshes you have to specify the required type.</para>
		/// <para>Use function <see cref="FaceMesh.SetProperty_TypeOfFaceMesh"/> to set the type of the face mesh or use <see cref="FaceMesh.SetProperty"/> and check out the description of the possible values.</para>
		/// </summary>
		public EResult WriteToFaceMesh(EModelState i_modelState, FaceMesh i_faceMesh)
		{
			// Min starts at Double.MaxValue and max at Double.MinValue, an inverted box, so the
			// first real point replaces both corners.
			SPoint3 i_ptMin = new SPoint3(Double.MaxValue, Double.MaxValue, Double.MaxValue);
			SPoint3 i_ptMax = new SPoint3(Double.MinValue, Double.MinValue, Double.MinValue);
			// Passing the inverted box lets the mesh's bounding box grow from nothing instead of
			// being clipped by or merged with a caller's box.
			return WriteToFaceMesh(i_modelState, i_faceMesh, i_ptMin, i_ptMax);
		}

		/// <summary>
		/// Calculates the bounding box of the resulting face mesh.
		/// </summary>
		public void XWriteToFaceMesh(EModelState i_modelState, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
		{
			// Every X method wraps its EResult call and throws SimNCException for any result other
			// than SUCCESS, so the EResult forms suit callers that test codes and the X forms suit
			// callers that want exceptions.
			EResult result = WriteToFaceMesh(i_modelState, i_faceMesh, i_ptMin, i_ptMax);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Transforms the workpiece into a face mesh (within the passed face mesh) which can be visualized.
		/// </summary>
		public void XWriteToFaceMesh(EModelState i_modelState, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
		{
			EResult result = WriteToFaceMesh(i_modelState, i_faceMesh, i_writeToFaceMeshDescription);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Adds a specific surface of the workpieace (within the passed face mesh) to the subsets of your face mesh.
		/// The returned index identifiy your face mesh subset.</para> 
		/// <para>Use function <see cref="FaceMesh.SetProperty_TypeOfFaceMesh"/> to set the type of the face mesh or use <see cref="FaceMesh.SetProperty"/> and check out the description of the possible values.</para>
		/// </summary>
		public uint XAddFaceMeshSubset(EModelState i_modelState, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
		{
			uint o_index;
			// o_index is only meaningful when the call succeeds; on failure the method throws
			// before returning it.
			EResult result = AddFaceMeshSubset(i_modelState, i_writeToFaceMeshDescription, out o_index);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_index;
		}

		/// <summary>
		/// Calculates the boundingbox around the workpiece.
		/// </summary>
		public void XCalcBoundingBox(EModelState i_modelState, out SPoint3 o_minPt, out SPoint3 o_maxPt)
		{
			EResult result = CalcBoundingBox(i_modelState, out o_minPt, out o_maxPt);
			if(result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Analyses the workpiece. 
		/// Determine how many connected components exist in a workpiece.
		/// </summary>
		public uint XCalcConnectedComponents()
		{
			// Set to zero before the call so the variable has a defined value; on failure it is
			// never returned.
			uint o_numComponents = 0;
			EResult result = CalcConnectedComponents(out o_numComponents);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_numComponents;
		}

		/// <summary>
		/// Calculates the distance and the corresponding point on the surface of the workpiece to the given point.
		/// </summary>
		public void XCalcDistance(EModelState i_modelState, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
		{
			EResult result = CalcDistance(i_modelState, i_point, i_minimumDistance, i_maximumDistance, out o_distance, out o_pointOnObject);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Calculates the profile of the workpiece with the given accuracy.
		/// </summary>
		public Profile XCalcProfile(double i_accuracy)
		{
			// A null profile is never returned on failure, because a non-success result throws
			// first.
			Profile o_profile = null;
			EResult result = CalcProfile(i_accuracy, out o_profile);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_profile;
		}

		/// <summary>
		/// This function slices the workpiece and returns the outer profile and all inner profiles.
		/// </summary>
		public Profile XCalcSliceProfile(EModelState i_modelState, SPoint3 i_originOfPlane, SVector3 i_axis0, SVector3 i_axis1)
		{
			Profile o_profile = null;
			EResult result = CalcSliceProfile(i_modelState, i_originOfPlane, i_axis0, i_axis1, out o_profile);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_profile;
		}

		/// <summary>
		/// Calculates the surface of the workpiece.
		/// </summary>
		public double XCalcSurface(EModelState i_modelState)
		{
			double o_surface = 0;
			EResult result = CalcSurface(i_modelState, out o_surface);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_surface;
		}

		/// <summary>
		/// Calculates the volume of the workpiece.
		/// </summary>
		public double XCalcVolume(EModelState i_modelState)
		{
			double o_volume = 0;
			EResult result = CalcVolume(i_modelState, out o_volume);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_volume;
		}

		/// <summary>
		/// Duplicates an existing workpiece object.
		/// </summary>
		public Workpiece XClone()
		{
			Workpiece o_clone;
			EResult result = Clone(out o_clone);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_clone;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static Workpiece XCreate(WorkpieceDescription i_workpieceDescription)
		{
			Workpiece o_workpiece;
			EResult result = Create(i_workpieceDescription, out o_workpiece);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_workpiece;
		}
		/// <summary>
		/// Creates a new workpiece from a given file.
		/// </summary>
		/// <param name="i_filename">The path and filename of the file to be loaded.
		/// Use either stl, binary stl, off or SimNC's workpiece file (see also the functions Save and SaveToMemory).
		/// Triangles in off and stl files are merged to workpieces during discretisation.
		/// </param>
		/// <returns>The newly created workpiece.</returns>
		/// <seealso cref="CreateFromMemory" href="CreateFromMemory"/>
		public static Workpiece XCreateFromFile(string i_filename)
		{
			Workpiece o_workpiece;
			EResult result = CreateFromFile(i_filename, out o_workpiece);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_workpiece;
		}
		/// <summary>
		/// Creates a new workpiece from a memory buffer in a SimNC-Contoller specific format.
		/// </summary>
		/// <param name="i_memoryBuffer">The memory buffer that contains the workpiece.</param>
		/// <returns>The newly created workpiece.</returns>
		/// <seealso cref="SaveToMemory" href="SaveToMemory" />
		/// <seealso cref="CreateFromFile" href="CreateFromFile" />
		public static Workpiece XCreateFromMemory(SInputMemoryBuffer i_memoryBuffer)
		{
			Workpiece o_workpiece;
			EResult result = CreateFromMemory(i_memoryBuffer, out o_workpiece);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_workpiece;
		}

		/// <summary>
		/// <para>Calculates the difference with the given source as difference operation.</para>
		/// <para>Both workpieces must have the same view direction axes.</para>
		/// </summary>
		public void XDifference(Workpiece i_source)
		{
			EResult result = Difference(i_source);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Calculates the difference with the given source as difference operation.</para>
		/// <para>Both workpieces must have the same view direction axes.</para>
		/// </summary>
		public EResult Difference(Workpiece i_source)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				// The target and the source are separate native handles; only this workpiece
				// changes, the source is read.
				uint sourceHandle = i_source.Handle;
				result = (EResult)bsCore_WorkpieceDifference(this.Handle, sourceHandle);
				// The flag is tested by mask, so any result carrying this bit returns early, even
				// when other bits are set too; the same result is returned either way.
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// This function writes the face mesh into an stl file.
		/// Use this specific face subsets with index 0. If this face mesh subset doesn't exist, the full face mesh is automatically created.
		/// </summary>
		public void XExportStl(EModelState i_modelState, string i_filename, double i_scalingFactor, bool i_binary)
		{
			EResult result = ExportStl(i_modelState, i_filename, i_scalingFactor, i_binary);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Writes a face mesh out of the workpiece and places it at a specified position.
		/// Use this specific face subsets with index 0. If this face mesh subset doesn't exist, the full face mesh is automatically created.
		/// </summary>
		public void XExportStlWithPos(EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, string i_filename, double i_scalingFactor, bool i_binary)
		{
			EResult result = ExportStlWithPos(i_modelState, i_point, i_axis0, i_axis1, i_filename, i_scalingFactor, i_binary);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		///	<para>This is the opposite function of <see cref="GenerateTriangles"/>.</para>
		/// </summary>
		public void XExtractTriangles(out double[] o_vertexCoordinatesArray, out uint[] o_triangleIndicesArray)
		{
			EResult result = ExtractTriangles(out o_vertexCoordinatesArray, out o_triangleIndicesArray);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		///	<para>Generates a new faces (full mesh) from the workpiece.</para>
		/// </summary>
		public void XGenerateTriangles(out double[] o_vertexCoordinatesArray, out uint[] o_triangleIndicesArray)
		{
			EResult result = GenerateTriangles(out o_vertexCoordinatesArray, out o_triangleIndicesArray);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Gets the boundingbox of the workpiece in MCS (machine coordinate system).
		/// </summary>
		public void XGetBoundingBox(EModelState i_modelState, out SPoint3 o_minPt, out SPoint3 o_maxPt)
		{
			EResult result = GetBoundingBox(i_modelState, out o_minPt, out o_maxPt);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Gets the bounding box of the connected component with the given index.
		/// </summary>
		public void XGetBoundingBoxOfConnectedComponent(uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
		{
			EResult result = GetBoundingBoxOfConnectedComponent(i_index, out o_minPt, out o_maxPt);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Gets the bounding box of the faces in the face mesh subset with the given index.
		/// </summary>
		public void XGetBoundingBoxOfFacesInFaceMeshSubset(EModelState i_modelState, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
		{
			EResult result = GetBoundingBoxOfFacesInFaceMeshSubset(i_modelState, i_index, out o_minPt, out o_maxPt);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>This flag is set whenever the mesh in a workpiece has changed since the last rendering or the collision check of the workpiece.</para>
		/// <para>Used state as reference.</para>
		/// </summary>
		public bool DefaultStateUpToDate
		{
			// U1 marshals the bool as a single byte across the native boundary.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return this.XGetDefaultStateUpToDate(); }
		}

		/// <summary>
		/// <para>This flag is set whenever the mesh in a workpiece has changed since the last rendering or the collision check of the workpiece.</para>
		/// <para>Used state as reference.</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool XGetDefaultStateUpToDate()
		{
			bool o_stateUpToDate;
			EResult result = GetDefaultStateUpToDate(out o_stateUpToDate);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
			return o_stateUpToDate;
		}

		/// <summary>
		/// Returns the total number of available face mesh subsets.
		/// </summary>
		public uint XGetNumberOfFaceMeshSubsets(EModelState i_modelState)
		{
			uint o_index = 0;
			EResult result = GetNumberOfFaceMeshSubsets(i_modelState, out o_index);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_index;
		}

		/// <summary>
		/// Returns the number of faces in the workpiece.
		/// </summary>
		public uint NumberOfFaces
		{
			get { return this.XGetNumberOfFaces(); }
		}

		/// <summary>
		/// Returns the number of faces in the workpiece.
		/// </summary>
		public uint XGetNumberOfFaces()
		{
			uint o_numFaces = 0;
			EResult result = GetNumberOfFaces(out o_numFaces);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_numFaces;
		}

		/// <summary>
		/// Returns the number of faces in the specified face mesh subset.
		/// </summary>
		public uint XGetNumberOfFacesInFaceMeshSubset(EModelState i_modelState, uint i_index)
		{
			uint o_numFaces;
			EResult result = GetNumberOfFacesInFaceMeshSubset(i_modelState, i_index, out o_numFaces);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_numFaces;
		}

		/// <summary>
		/// <para>Returns the total number of available vertices for this workpiece handle.</para>
		/// <para>Could be less than the calculated value in all face meshes because it is possible that several faces of one face mesh use identical vertices.</para>
		/// </summary>
		public uint NumberOfVertices
		{
			get { return this.XGetNumberOfVertices(); }
		}

		/// <summary>
		/// <para>Returns the total number of available vertices for this workpiece handle.</para>
		/// <para>Could be less than the calculated value in all face meshes because it is possible that several faces of one face mesh use identical vertices.</para>
		/// </summary>
		public uint XGetNumberOfVertices()
		{
			uint o_numVertices = 0;
			EResult result = GetNumberOfVertices(out o_numVertices);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_numVertices;
		}

		/// <summary>
		/// Gets the coordinate system of the workpiece.
		/// </summary>
		public void XGetPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
		{
			EResult result = GetPos(out o_point, out o_axis0, out o_axis1);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Obtains the profile associated with the workpiece handle.
		/// </summary>
		public Profile XGetProfile()
		{
			Profile o_profile;
			EResult result = GetProfile(out o_profile);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_profile;
		}

		/// <summary>
		/// Gets the profile bounding box of the workpiece.
		/// </summary>
		public void XGetProfileBoundingBox(out SPoint2 o_minPt, out SPoint2 o_maxPt)
		{
			EResult result = GetProfileBoundingBox(out o_minPt, out o_maxPt);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Returns the revolved status.</para>
		/// <para>Less than zero: The workpiece is up to date.</para>
		/// <para>Any other value: The workpiece has been rotated since the last revolve update.
		/// In this case the returned value represents the position of the spindle node.</para>
		/// </summary>
		public double RevolveStateUpToDate
		{
			get { return this.XGetRevolveStateUpToDate(); }
		}

		/// <summary>
		/// <para>Returns the revolved status.</para>
		/// <para>Less than zero: The workpiece is up to date.</para>
		/// <para>Any other value: The workpiece has been rotated since the last revolve update.
		/// In this case the returned value represents the position of the spindle node.</para>
		/// </summary>
		public double XGetRevolveStateUpToDate()
		{
			// A value below zero means the revolve state is up to date; any other value is the
			// spindle node position, so callers must not treat zero as "up to date".
			double o_spindlePosition = 0;
			EResult result = GetRevolveStateUpToDate(out o_spindlePosition);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_spindlePosition;
		}

		/// <summary>
		/// Returns the spindle axis of the revolve handle.
		/// </summary>
		public void XGetSpindleAxis(out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection)
		{
			EResult result = GetSpindleAxis(out o_spindlePoint, out o_spindleDirection);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Calculates the surface area of the solid.
		/// </summary>
		public double XGetSurface(EModelState i_modelState)
		{
			double o_surface = 0;
			EResult result = GetSurface(i_modelState, out o_surface);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
			return o_surface;
		}

		/// <summary>
		/// Calculates the volume of the solid.
		/// </summary>
		public double XGetVolume(EModelState i_modelState)
		{
			double o_volume = 0;
			EResult result = GetVolume(i_modelState, out o_volume);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
			return o_volume;
		}

		/// <summary>
		/// <para>Calculates the intersection to the given source as intersection operation.</para>
		/// <para>Both workpieces must have the same axes.</para>
		/// </summary>
		public void XIntersect(Workpiece i_source)
		{
			EResult result = Intersect(i_source);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Calculates the intersection to the given source as intersection operation.</para>
		/// <para>Both workpieces must have the same axes.</para>
		/// </summary>
		public EResult Intersect(Workpiece i_source)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				uint sourceHandle = i_source.Handle;
				// Both workpieces must have the same axes; a mismatch shows up only as a
				// non-success result from the native call.
				result = (EResult)bsCore_WorkpieceIntersect(this.Handle, sourceHandle);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// <para>Calculates the union with the given workpiece object as union opertion.</para>
		/// <para>Both workpieces must have the same view direction axes.</para>
		/// </summary>
		public void XMerge(Workpiece i_source)
		{
			EResult result = Merge(i_source);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Calculates the union with the given workpiece object as union opertion.</para>
		/// <para>Both workpieces must have the same view direction axes.</para>
		/// </summary>
		public EResult Merge(Workpiece i_source)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				uint sourceHandle = i_source.Handle;
				// The union is written into this workpiece; the source handle is passed by value
				// and stays a separate object.
				result = (EResult)bsCore_WorkpieceMerge(this.Handle, sourceHandle);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// Call this function after V-CUT transformations. 
		/// </summary>
		public void XOptimize()
		{
			EResult result = Optimize();
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Call this function after V-CUT transformations. 
		/// </summary>
		public EResult Optimize()
		{
			EResult result = EResult.SUCCESS;
			try
			{
				// Meant to follow V-CUT transformations; it works on this handle only and takes no
				// other arguments.
				result = (EResult)bsCore_WorkpieceOptimize(this.Handle);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}


		/// <summary>
		/// Calculates the intersection point of the given ray with the given face mesh.
		/// </summary>
		public double XRayIntersection(EModelState i_modelState, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh)
		{
			double o_length;
			EResult result = RayIntersection(i_modelState, i_rayStart, i_rayDirection, i_faceMesh, out o_length);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
			return o_length;
		}

		/// <summary>
		/// <para>Calculates the intersection points of rays at a grid.</para>
		/// <para>The grid lies in a plane that is defined by two direction vectors (directionX and directionY) and the starting point of the rays (raysStart).
		/// If one of these directions points is the null vector (0, 0, 0), then the ray does not intersect.</para>
		/// </summary>
		/// <param name="i_modelState">Specifies the workpiece under consideration.</param>
		/// <param name="i_raysStart">is the starting point of the rays.</param>
		/// <param name="i_raysDirection">is the directions vector of the rays.</param>
		/// <param name="i_directionX">is directions vector of the grid in x direction.</param>
		/// <param name="i_directionY">is directions vector of the grid in y direction.</param>
		/// <param name="i_pointsX">number of grid points in x direction.</param>
		/// <param name="i_pointsY">number of grid points in y direction.</param>
		/// <returns>All distance values as array.</returns>
		public double[] XRayIntersectionGrid(EModelState i_modelState, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY)
		{
			double[] o_lengths = null;
			EResult result = RayIntersectionGrid(i_modelState, i_raysStart, i_raysDirection, i_directionX, i_directionY, i_pointsX, i_pointsY, out o_lengths);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_lengths;
		}

		/// <summary>
		/// <para>Removes all face mesh subsets of a workpiece.</para>
		/// </summary>
		public void XRemoveAllFaceMeshSubsets(EModelState i_modelState)
		{
			EResult result = RemoveAllFaceMeshSubsets(i_modelState);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Removes all face mesh subsets of a workpiece.</para>
		/// </summary>
		public EResult RemoveAllFaceMeshSubsets(EModelState i_modelState)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				// The EModelState value is cast straight to the native enum, so both enums must
				// keep the same numeric values.
				result = (EResult)bsCore_WorkpieceRemoveAllFaceMeshSubsets(this.Handle, (BSCORE_ModelState)i_modelState);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// <para>This function removes connected components from a workpiece.</para>
		/// </summary>
		public void XRemoveConnectedComponent(uint i_index, bool i_removeOtherComponent)
		{
			EResult result = RemoveConnectedComponent(i_index, i_removeOtherComponent);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>This function removes connected components from a workpiece.</para>
		/// </summary>
		public EResult RemoveConnectedComponent(uint i_index, bool i_removeOtherComponent)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				uint index = i_index;
				// The native call takes an int flag, not a bool: -1 when other components are to
				// be removed, and ~(-1) = 0 when they are not.
				int removeOtherComponent = ((int)-1);
				if (i_removeOtherComponent == false)
					removeOtherComponent = ~removeOtherComponent;
				// With the flag at -1 the component at i_index is kept and the others go; with 0
				// only the component at i_index is removed.
				result = (EResult)bsCore_WorkpieceRemoveConnectedComponent(this.Handle, i_index, removeOtherComponent);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// This function removes connected components from a workpiece without any modeltime.
		/// </summary>
		public void XRemoveConnectedComponentByPoint(SPoint3 i_point, bool i_removeOtherComponent)
		{
			EResult result = RemoveConnectedComponentByPoint(i_point, i_removeOtherComponent);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Removes the face mesh subset specified with the passed index from a workpiece.</para>
		/// </summary>
		public void XRemoveFaceMeshSubset(EModelState i_modelState, uint i_index)
		{
			EResult result = RemoveFaceMeshSubset(i_modelState, i_index);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Removes the face mesh subset specified with the passed index from a workpiece.</para>
		/// </summary>
		public EResult RemoveFaceMeshSubset(EModelState i_modelState, uint i_index)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				uint index = i_index;
				// i_index names an existing face mesh subset; an index that does not exist is
				// reported only through the returned result.
				result = (EResult)bsCore_WorkpieceRemoveFaceMeshSubset(this.Handle, (BSCORE_ModelState)i_modelState, i_index);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// Renders the workpiece using OpenGL.
		/// </summary>
		[Obsolete]
		public void XRender(WorkpieceRenderDescription i_workpieceRenderDescription)
		{
			EResult result = Render(i_workpieceRenderDescription);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Renders the workpiece using OpenGL.
		/// </summary>
		[Obsolete]
		public EResult Render(WorkpieceRenderDescription i_workpieceRenderDescription)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				uint workpieceRenderDescriptionHandle = i_workpieceRenderDescription.Handle;
				result = (EResult)bsCore_WorkpieceRender(this.Handle, workpieceRenderDescriptionHandle);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// <para>Saves a workpiece as .bsw file.</para>
		/// <para>Within in .bsw file, the complete workpiece in voxel format is saved.
		/// Force loading a .bsw file when creating new workpieces, as the loading is much faster than from .stl or .off files.</para>
		/// </summary>
		public void XSave(string i_filename, bool i_useCompression)
		{
			EResult result = Save(i_filename, i_useCompression);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Saves a workpiece to the given file.
		/// </summary>
		[Obsolete]
		public void XSave_Old(string i_filename, bool i_useCompression)
		{
			EResult result = Save_Old(i_filename, i_useCompression);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Saves a workpiece as memory buffer.</para>
		/// <para>Within in memory buffer, the complete workpiece in voxel format is saved.
		/// Creating a workpiece from a memory buffer is much faster than from .stl or .off files.</para>
		/// </summary>
		public SInputMemoryBuffer XSaveToMemory(bool i_useCompression)
		{
			EResult result;
			// The buffer is set before the call, but SaveToMemory overwrites it through the out
			// parameter.
			SInputMemoryBuffer o_memoryBuffer = new SInputMemoryBuffer();
			result = SaveToMemory(i_useCompression, out o_memoryBuffer);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_memoryBuffer;
		}

		/// <summary>
		/// <para>Moves a solid to the given position.</para>
		/// </summary>
		public void XSetPos(SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1)
		{
			EResult result = SetPos(i_point, i_axis0, i_axis1);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Moves a solid into a new position defined by a container motion's current position.</para>
		/// </summary>
		public SolidMotionContainer PosByMotion
		{
			// The property has only a setter and forwards to XSetPosByMotion, so a failed move
			// throws from the assignment.
			set { this.XSetPosByMotion(value); }
		}

		/// <summary>
		/// <para>Moves a solid into a new position defined by a container motion's current position.</para>
		/// </summary>
		public void XSetPosByMotion(SolidMotionContainer i_solidMotionContainer)
		{
			EResult result = SetPosByMotion(i_solidMotionContainer);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Moves a solid into a new position defined by a container motion's current position.</para>
		/// </summary>
		public EResult SetPosByMotion(SolidMotionContainer i_solidMotionContainer)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				// Reading Handle before the native call makes a null container throw
				// NullReferenceException here rather than pass an invalid handle.
				uint solidMotionContainerHandle = i_solidMotionContainer.Handle;
				result = (EResult)bsCore_WorkpieceSetPosByMotion(this.Handle, solidMotionContainerHandle);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// Sets the spindle axis of the revolve handle.
		/// </summary>
		public void XSetSpindleAxis(SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
		{
			EResult result = SetSpindleAxis(i_spindlePoint, i_spindleDirection);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Simplifies all face meshes in the workpiece. Removes each vertex having small differences to the neighbor ones.
		/// </summary>
		public void XSimplify(double i_tolerance)
		{
			EResult result = Simplify(i_tolerance);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Simplifies all face meshes in the workpiece. Removes each vertex having small differences to the neighbor ones.
		/// </summary>
		public EResult Simplify(double i_tolerance)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				double tolerance = i_tolerance;
				// The tolerance governs which vertices count as close enough to their neighbours
				// to be removed.
				result = (EResult)bsCore_WorkpieceSimplify(this.Handle, i_tolerance);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// This function splits a workpiece in its connected components.
		/// </summary>
		public Workpiece XSplitConnectedComponent(uint i_index)
		{
			Workpiece o_workpiece;
			EResult result = SplitConnectedComponent(i_index, out o_workpiece);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_workpiece;
		}

		/// <summary>
		/// This function splits a workpiece in two objects without any modeltime.
		/// The point of the component to split/separate.
		/// </summary>
		public Workpiece XSplitConnectedComponentByPoint(SPoint3 i_point)
		{
			Workpiece o_workpiece;
			EResult result = SplitConnectedComponentByPoint(i_point, out o_workpiece);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
			return o_workpiece;
		}

		/// <summary>
		/// <para>Triangulates the workpiece.</para>
		/// <para>Call this function closed to the end of a simulation run, because the triangulation could be time consuming.</para>
		/// </summary>
		public void XTriangulate()
		{
			EResult result = Triangulate();
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Triangulates the workpiece.</para>
		/// <para>Call this function closed to the end of a simulation run, because the triangulation could be time consuming.</para>
		/// </summary>
		public EResult Triangulate()
		{
			EResult result = EResult.SUCCESS;
			try
			{
				// Triangulation can take a long time, so callers run it near the end of a
				// simulation run rather than after every step.
				result = (EResult)bsCore_WorkpieceTriangulate(this.Handle);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// <para>Update state as reference to given volume.</para>
		/// </summary>
		public void XUpdateDefaultState(double i_volume)
		{
			EResult result = UpdateDefaultState(i_volume);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Update state as reference to given volume.</para>
		/// </summary>
		public EResult UpdateDefaultState(double i_volume)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				double volume = i_volume;
				// The given volume becomes the reference for the default state that
				// DefaultStateUpToDate reports against.
				result = (EResult)bsCore_WorkpieceUpdateDefaultState(this.Handle, i_volume);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// Use this function to synchronize the crevolved volume with the workpiece object.
		/// </summary>
		public void XUpdateRevolveState(double i_accuracy)
		{
			EResult result = UpdateRevolveState(i_accuracy);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// Use this function to synchronize the crevolved volume with the workpiece object.
		/// </summary>
		public EResult UpdateRevolveState(double i_accuracy)
		{
			EResult result = EResult.SUCCESS;
			try
			{
				double accuracy = i_accuracy;
				// The accuracy is passed through unchanged to the revolve update, which syncs the
				// revolved volume with this workpiece.
				result = (EResult)bsCore_WorkpieceUpdateRevolveState(this.Handle, i_accuracy);
				if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) == EResult.ERROR_TBB_NOT_UP_TO_DATE)
					return result;
			}
			finally
			{
			}
			return result;
		}

		/// <summary>
		/// This function writes the face mesh into an offfile.
		/// Only use the first face mesh subset. If there are no face mesh subsets, the full face mesh is automatically created.
		/// </summary>
		public void XWriteToFaceMeshFile(EModelState i_modelState, string i_filename)
		{
			EResult result = WriteToFaceMeshFile(i_modelState, i_filename);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Calculates the first face mesh subset from workpiece, places it at a specified position and saves it in an off file.</para>
		/// Only use the first face mesh subset. If there are no face mesh subsets, the full face mesh is automatically created.
		/// </summary>
		public void XWriteToFaceMeshFileWithPos(EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, string i_filename)
		{
			EResult result = WriteToFaceMeshFileWithPos(i_modelState, i_point, i_axis0, i_axis1, i_filename);
			if (result != EResult.SUCCESS)
				throw new SimNCException(new BSInfo(result));
		}

		/// <summary>
		/// <para>Transforms the workpiece into a face mesh (within the passed face mesh) which can be visualized.</para>
		/// <para>Calculates the bounding box of the resulting face mesh.</para>
		/// <para>Use <see cref="FaceMesh.SetProperty_TypeOfFaceMesh"/> to set the type of the face mesh or use <see cref="FaceMesh.SetProperty"/> and check out the description of the possible values.</para>
		/// </summary>
		public void XWriteToFaceMeshWithPos(EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
		{
			EResult result = WriteToFaceMeshWithPos(i_modelState, i_point, i_axis0, i_axis1, i_faceMesh, i_ptMin, i_ptMax);
			if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
		}
	}
}
