using System;
using System.Runtime.InteropServices;

using BrateTor.SimNCApiBasics;


//------------------------------------------------------------------------------
namespace BrateTor.SimNCCoreApi
{
	//##########################################################################
	/// <summary>
	/// Is available when package `SimNCControllerApiGfx` is included.
	/// <hr>
	/// \userguide \copybrief page_CPP_API_BASICS_OVERVIEW
	/// \n \copybrief group_CPP_API_BASICS
	/// 
	/// \image html LZ_Title_Image.png
	/// <hr>
	public partial class Global
	{
		//**********************************************************************
		protected Global ()
		: base ()
		{
		} // end of protected Global


		//######################################################################
		/// <summary>
		/// Calculated the affected region by tool path on the stock. The object must be set up.
		/// 
		/// The input to the method is a `CutDescription` object containing a solid stock
		/// and a transformation description of a tool path. The method will return `EResult.ERROR_INVALID_INPUT`
		/// if stock is not solid or it has `CutType.NOT_YET_SET` type of cut.
		/// If transformation description is NULL, the input solid of `CutDescription` object will
		/// be copied to the output solid of `CutResult` object.
		/// Note that, the output solid is a new solid object. User is responsible to free memory
		/// of the output solid object.
		/// Note: AffectedRegion method does not perform any boolean operation and does not consider any cutter radius.
		/// In case of transformations with large numbers and a sharp edge highest resolution has to be used, which
		/// can result in high runtimes for the AffectedRegion method.
		/// \userguide_only
		/// ![Example of AffectedRegion method.](AffectedRegion.png)
		/// 
		/// 
		/// \throws EXCEPTION if not able to perform operation.
		/// 
		/// \sa PerformCut
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// </summary>
		/// 
		/// <returns>The solid describing the affected region.</returns>

		public static Solid XCalcAffectedRegion (
			CutDescription i_cutDescription
		)

		{
			EResult eresult_Result;
			Solid o_affectedRegion = null;

			// The returned solid is a new object that the caller must free. An empty
			// transformation copies the input stock instead.
			eresult_Result = CalcAffectedRegion (
				i_cutDescription,
				out o_affectedRegion
			);

			// A stock that is not solid, or a cut type that is not yet set, arrives here as
			// ERROR_INVALID_INPUT and is thrown.
			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if

			return o_affectedRegion;
		} // end of static public Solid XCalcAffectedRegion


		//######################################################################
		/// <summary>
		/// Performs collision test.
		/// 
		/// Throws exception if the result is not `EResult.SUCCESS`.
		/// 
		/// The input to the method is a `CollisionTestDescription` object containing two lists
		/// of Solid objects and some other input options and output pointers. The solid objects
		/// in first list are compared against solid objects in second list.
		/// Note that, the cutter and holder result solid outputs are new solid objects if the
		/// corresponding collision check options are true. User is responsible to free memory of these
		/// output objects.
		/// Important: `PerformBSortCollision` method will be applied on the objects of the each input
		/// solid list to improve the performance of collision test. Therefore, for the best performance,
		/// you should not apply `bsSolid_PerformBSortCollision` method before.
		/// Note: For NC verification, it is quite common case that tool and tool holder movements
		/// are described in different coordinates. Therefore, the tool and tool holder solids should
		/// be located to the initial position by using transformations in `CollisionTestDescription`
		/// object correctly. Because 
		/// tool and tool holder solids may have less move step numbers. The initial position is the
		/// point where all cuts are starting to execute.
		/// 
		/// \param i_collisionTestDescription input `CollisionTestDescription` object
		/// \param i_collisionTestResult output `CollisionTestResult` object containing collided triangle pairs
		/// </summary>

		public static void XPerformCollisionTest (
			CollisionTestDescription i_collisionTestDescription,
			CollisionTestResult i_collisionTestResult
		)

		{
			EResult eresult_Result;

			// PerformCollisionTest reports a collision as COLLISION_OCCURRED, not as SUCCESS.
			eresult_Result = PerformCollisionTest (
				i_collisionTestDescription,
				i_collisionTestResult
			);

			// Because only SUCCESS passes, a detected collision also throws here. Callers that
			// need to tell a collision from an error should use PerformCollisionTest and check the
			// code.
			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of static public void XPerformCollisionTest


		//######################################################################
		/// <summary>
		/// Performs the collision test.
		/// 
		/// The input to the method is a `CollisionTestDescription` object containing two lists
		/// of Solid objects and some other input options and output pointers. The solid objects
		/// in first list are compared against solid objects in second list.
		/// Note that, the cutter and holder result solid outputs are new solid objects if the
		/// corresponding collision check options are true. User is responsible to free memory of these
		/// output objects.
		/// Important: `PerformBSortCollision` method will be applied on the objects of the each input
		/// solid list to improve the performance of collision test. Therefore, for the best performance,
		/// you should not apply `bsSolid_PerformBSortCollision` method before.
		/// Note: For NC verification, it is quite common case that tool and tool holder movements
		/// are described in different coordinates. Therefore, the tool and tool holder solids should
		/// be located to the initial position by using transformations in `CollisionTestDescription`
		/// object correctly. Because 
		/// tool and tool holder solids may have less move step numbers. The initial position is the
		/// point where all cuts are starting to execute.
		/// 
		/// \param i_collisionTestDescription input `CollisionTestDescription` object
		/// \param i_collisionTestResult output `CollisionTestResult` object containing collided triangle pairs
		/// \returns `EResult.SUCCESS`: no collisions occurred, `EResult.COLLISION_OCCURRED`: solids collided,
		///    otherwise an error is returned.
		/// </summary>

		public static EResult PerformCollisionTest (
			CollisionTestDescription i_collisionTestDescription,
			CollisionTestResult i_collisionTestResult
		)

		{
			EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				// Reading Handle on a null argument throws NullReferenceException before any
				// native call is made. The same holds for every handle read in this class.
				uint i_collisionTestDescriptionHandle = i_collisionTestDescription.Handle;
				uint i_collisionTestResultHandle = i_collisionTestResult.Handle;
				// The engine applies its own sorting to both solid lists during this call. Output
				// cutter and holder solids, when the test creates them, become the caller's to
				// free.
				eresult_Result = (EResult)Module1.bsCore_PerformCollisionTest (
					i_collisionTestDescriptionHandle,
					i_collisionTestResultHandle
				);
				// Bitwise test: any result with this bit set returns at once, with the same value
				// returned below. This applies to every such check in this file.
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of static public EResult PerformCollisionTest


		//######################################################################
		/// <summary>
		/// Performs a cut of a solid with an expanded path. The object must be set up.
		/// 
		/// \throws EXCEPTION if not able to perform operation.
		/// 
		/// The input to the method is a `CutDescription` object containing pointers of an output
		/// solid path and a stock solid, and their transformation description. The
		/// result is stored in the `CutResult` object containing the resulting solid.
		/// The cut type information of input solid in `CutDescription` object will be copied to the
		/// result solid.
		/// Cutting is performed on a tool path (described in the `CutDescription` section) by
		/// sweeping a cutter along the tool path in 3D space. The path geometry (common stock cut is a
		/// polygonal model) and the cutter geometry are described; the cutter geometry is formed
		/// along the path geometry. SimNCAPITBB therefore performs boolean operations on the stock
		/// with respect to the swept cutter volume.
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// \param i_cutResult output `CutResult` object containing result solid
		/// 
		/// 
		/// </summary>

		public static void XPerformCut (
			CutDescription i_cutDescription,
			CutResult i_cutResult
		)
		
		{
			EResult eresult_Result;

			eresult_Result = PerformCut (
				i_cutDescription,
				i_cutResult
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XPerformCut


		//######################################################################
		/// <summary>
		/// Performs a cut of a solid with an expanded path. The object must be set up.
		/// 
		/// The input to the method is a `CutDescription` object containing pointers of an output
		/// solid path and a stock solid, and their transformation description. The
		/// result is stored in the `CutResult` object containing the resulting solid.
		/// The cut type information of input solid in `CutDescription` object will be copied to the
		/// result solid.
		/// Cutting is performed on a tool path (described in the `CutDescription` section) by
		/// sweeping a cutter along the tool path in 3D space. The path geometry (common stock cut is a
		/// polygonal model) and the cutter geometry are described; the cutter geometry is formed
		/// along the path geometry. SimNCAPITBB therefore performs boolean operations on the stock
		/// with respect to the swept cutter volume.
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// \param i_cutResult output `CutResult` object containing result solid
		/// </summary>
		/// 
		/// <returns>`EResult.SUCCESS` on success. Otherwise an error is returned.</returns>

		public static EResult PerformCut (
			CutDescription i_cutDescription,
			CutResult i_cutResult
		)
		
		{
			EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				uint i_cutDescriptionHandle = i_cutDescription.Handle;
				uint i_cutResultHandle = i_cutResult.Handle;
				// The result solid takes on the cut type of the input solid.
				eresult_Result = (EResult)Module1.bsCore_PerformCut (
					i_cutDescriptionHandle,
					i_cutResultHandle
				);
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of static public EResult PerformCut


		//######################################################################
		/// <summary>
		/// Performs a cut of a solid with an expanded path and for collision check. The object must be set up.
		/// 
		/// Throws exception in case of an error.
		/// 
		/// The input to the method is a `CutDescription` object containing pointers of an output
		/// solid path and a stock solid, and their transformation description. In addition this method
		/// treats the path as belonging to a holder. The result is stored in the `CutResult` object
		/// containing the resulting solid.
		/// The cut type information of input solid in `CutDescription` object will be copied to the
		/// result solid.
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// \param i_cutResult output `CutResult` object containing result solid
		/// </summary>

		public static void XPerformCutCollision (
			CutDescription i_cutDescription,
			CutResult i_cutResult
		)
		
		{
			EResult eresult_Result;

			eresult_Result = PerformCutCollision (
				i_cutDescription,
				i_cutResult
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XPerformCutCollision


		//######################################################################
		/// <summary>
		/// Performs a cut of a solid with an expanded path and for collision check. The object must be set up.
		/// 
		/// The input to the method is a `CutDescription` object containing pointers of an output
		/// solid path and a stock solid, and their transformation description. In addition this method
		/// treats the path as belonging to a holder. The result is stored in the `CutResult` object
		/// containing the resulting solid.
		/// The cut type information of input solid in `CutDescription` object will be copied to the
		/// result solid.
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// \param i_cutResult output `CutResult` object containing result solid
		/// </summary>
		/// 
		/// <returns>`EResult.SUCCESS`on success. Otherwise an error is returned.</returns>

		public static EResult PerformCutCollision (
			CutDescription i_cutDescription,
			CutResult i_cutResult
		)
		
		{
			EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				uint i_cutDescriptionHandle = i_cutDescription.Handle;
				uint i_cutResultHandle = i_cutResult.Handle;
				// Same inputs as PerformCut, but the path is treated as belonging to a holder.
				eresult_Result = (EResult)Module1.bsCore_PerformCutCollision (
					i_cutDescriptionHandle,
					i_cutResultHandle
				);
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of static public EResult PerformCutCollision


		//######################################################################
		/// <summary>
		/// Performs intersection on the stock solid with respect to the tool holder solids.
		/// The object must be set up.
		/// 
		/// Throws exception in case of an error.
		/// 
		/// All the input tool holder solids, which can include more than one solids, will be
		/// used to cut the stock solid for the remaining solid approach. Each tool holder solid is
		/// passed among transformation objects in the list of `CutDescription` object.
		/// The result will be stored in the `CutResult` object containing the affected
		/// remaining stock solid. Output solid of `CutResult` object is a new solid object. User is
		/// responsible to free memory of the output solid object.
		/// 
		/// \sa CleanIntersection
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// \param i_cutResult output `CutResult` object containing result solid
		/// 
		/// </summary>

		public static void XPerformCutIntersection (
			CutDescription i_cutDescription,
			CutResult i_cutResult
		)
		
		{
			EResult eresult_Result;

			eresult_Result = PerformCutIntersection (
				i_cutDescription,
				i_cutResult
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XPerformCutIntersection


		//######################################################################
		/// <summary>
		/// Performs intersection on the stock solid with respect to the tool holder solids.
		/// The object must be set up.
		/// 
		/// All the input tool holder solids, which can include more than one solids, will be
		/// used to cut the stock solid for the remaining solid approach. Each tool holder solid is
		/// passed among transformation objects in the list of `CutDescription` object.
		/// The result will be stored in the `CutResult` object containing the affected
		/// remaining stock solid. Output solid of `CutResult` object is a new solid object. User is
		/// responsible to free memory of the output solid object.
		/// 
		/// \sa CleanIntersection
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// \param i_cutResult output `CutResult` object containing result solid
		/// 
		/// </summary>
		/// 
		/// <returns>`EResult.SUCCESS` on success. Otherwise an error is returned.</returns>

		public static EResult PerformCutIntersection (
			CutDescription i_cutDescription,
			CutResult i_cutResult
		)
		
		{
			EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				uint i_cutDescriptionHandle = i_cutDescription.Handle;
				uint i_cutResultHandle = i_cutResult.Handle;
				// Every holder solid in the description is used. The resulting solid is new and
				// the caller must free it.
				eresult_Result = (EResult)Module1.bsCore_PerformCutIntersection (
					i_cutDescriptionHandle,
					i_cutResultHandle
				);
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of static public EResult PerformCutIntersection


		//######################################################################
		/// <summary>
		/// Performs intersection on the stock solid with respect to first input tool holder solid.
		/// The object must be set up.
		/// 
		/// Throws exception in case of an error.
		/// 
		/// Only first input tool holder solid will be used to cut the stock solid for the remaining
		/// solid approach. The solid will be passed among transformation objects in `CutDescription`
		/// object. Method returns `EResult.ERROR_INVALID_INPUT` if cut type of stock is not INTERSECTION_TYPE.
		/// The result will be stored in the `CutResult` object containing the affected remaining stock
		/// solid, whose cut type set to `CutType.INTERSECTION_DONE_TYPE`. Output solid of `CutResult` object
		/// is a new solid object. User is responsible to free memory of the output solid object.
		/// Method only assigns NC state or attribmap to the input solids. It does not make any
		/// boolean operation between input solids, so input solids will keep their triangle data.
		/// 
		/// \sa PerformCutIntersection
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// \param i_cutResult output `CutResult` object containing result solid
		/// 
		/// </summary>

		public static void XPerformIntersection (
			CutDescription i_cutDescription,
			CutResult i_cutResult
		)
		
		{
			EResult eresult_Result;

			eresult_Result = PerformIntersection (
				i_cutDescription,
				i_cutResult
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XPerformIntersection


		//######################################################################
		/// <summary>
		/// Performs intersection on the stock solid with respect to first input tool holder solid.
		/// The object must be set up.
		/// 
		/// Only first input tool holder solid will be used to cut the stock solid for the remaining
		/// solid approach. The solid will be passed among transformation objects in `CutDescription`
		/// object. Method returns `EResult.ERROR_INVALID_INPUT` if cut type of stock is not INTERSECTION_TYPE.
		/// The result will be stored in the `CutResult` object containing the affected remaining stock
		/// solid, whose cut type set to `CutType.INTERSECTION_DONE_TYPE`. Output solid of `CutResult` object
		/// is a new solid object. User is responsible to free memory of the output solid object.
		/// Method only assigns NC state or attribmap to the input solids. It does not make any
		/// boolean operation between input solids, so input solids will keep their triangle data.
		/// 
		/// \sa PerformCutIntersection
		/// 
		/// \param i_cutDescription input `CutDescription` object
		/// \param i_cutResult output `CutResult` object containing result solid
		/// 
		/// </summary>
		/// 
		/// <returns>`EResult.SUCCESS`on success. Otherwise an error is returned.</returns>

		public static EResult PerformIntersection (
			CutDescription i_cutDescription,
			CutResult i_cutResult
		)
		
		{
			EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				uint i_cutDescriptionHandle = i_cutDescription.Handle;
				uint i_cutResultHandle = i_cutResult.Handle;
				// Only the first holder solid is used. The stock's cut type must be
				// INTERSECTION_TYPE, or the call returns ERROR_INVALID_INPUT. On success the
				// result's cut type is INTERSECTION_DONE_TYPE.
				eresult_Result = (EResult)Module1.bsCore_PerformIntersection (
					i_cutDescriptionHandle,
					i_cutResultHandle
				);
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of static public EResult PerformIntersection


		//######################################################################
		/// <summary>
		/// Renders 3D object. The object must be set up.
		/// 
		/// \throws EXCEPTION if not able to perform operation.
		/// 
		/// The method can render several `BaseObject` objects using a `RenderDescription`
		/// object, if the application posts correct redraw messages. Recent artifacts can be avoided
		/// by rendering entire scene again after the last updates of objects in order to ensure that triangle
		/// data of all objects are up to date. If the application handles multithread procedures
		/// synchronization must be done by the application.
		/// 
		/// \param i_baseObject base Object to render
		/// \param i_renderDescription input `RenderDescription` object
		/// 
		/// </summary>

		public static void XRender (
			BaseObject i_baseObject,
			BaseRenderDescription i_baseRenderDescription
		)
		
		{
			EResult eresult_Result;

			eresult_Result = Render (
				i_baseObject,
				i_baseRenderDescription
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XRender


		//######################################################################
		/// <summary>
		/// Renders 3D object. The object must be set up.
		/// The method can render several `BaseObject` objects using a `RenderDescription`
		/// object, if the application posts correct redraw messages. Recent artifacts can be avoided
		/// by rendering entire scene again after the last updates of objects in order to ensure that triangle
		/// data of all objects are up to date. If the application handles multithread procedures
		/// synchronization must be done by the application.
		/// 
		/// \param i_baseObject base Object to render
		/// \param i_renderDescription input `RenderDescription` object
		/// </summary>
		/// 
		/// <returns>`EResult.SUCCESS` on success. Otherwise an error is returned.</returns>

		public static EResult Render (
			BaseObject i_baseObject,
			BaseRenderDescription i_baseRenderDescription
		)
		
		{
			EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				uint i_baseObjectHandle = i_baseObject.Handle;
				uint i_baseRenderDescriptionHandle = i_baseRenderDescription.Handle;
				// No locking is done here. When rendering from several threads, the application
				// has to synchronize the calls itself.
				eresult_Result = (EResult)Module1.bsCore_Render (
					i_baseObjectHandle,
					i_baseRenderDescriptionHandle
				);
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of static public SimNCApiBasics.EResult Render
	};
	// end of public class Global


	//##########################################################################
	/// <summary>
	/// The `CheckGeometryResult` EHandleType stores a result after a `CheckGeometry`
	/// method was executed. The class comes with methods to read vertex issues and intersection
	/// face pairs.
	/// @ingroup SimNCAPIGfx
	/// @sa
	/// - `Global::CheckGeometry`
	///
	/// CheckGeometryResult
	/// \image html Example_CheckGeometryResult.png
	/// <hr>
	/// \userguide \copybrief page_CPP_API_BASICS_OVERVIEW
	/// \n \copybrief group_CPP_API_BASICS
	/// 
	/// \image html LZ_Title_Image.png
	/// <hr>
	public partial class CheckGeometryResult : SimNCApiBasics.BaseClass
	{
		//**********************************************************************
		protected CheckGeometryResult ()
		: base ()
		{
		} // end of protected CheckGeometryResult


		//**********************************************************************
		/// \copydoc BSBasics::BaseObject::GetType
		public override SimNCApiBasics.EHandleType HandleType
		{
			// Fixed tag the base class uses to tell this wrapper from other handle kinds.
			get { return SimNCApiBasics.EHandleType.CHECK_GEOMETRY_RESULT; }
		} // end of public override SimNCApiBasics.EHandleType HandleType


		//######################################################################
		/// <summary>
		/// Creates a new `CheckGeometryResult` and gives back the `CheckGeometryResult`.
		/// 
		/// <returns>The `CheckGeometryResult` object.</returns>
		/// </summary>


		public static CheckGeometryResult XCreate ()

		{
			EResult eresult_Result;
			CheckGeometryResult o_object = null;

			eresult_Result = Create (out o_object);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if

			return o_object;
		} // end of static public CheckGeometryResult XCreate


		//######################################################################
		/// <summary>
		/// Sets pointers of an arrays containing the intersecting face index pairs of the
		/// checked object. The object must be set up.
		/// 
		/// The method stores all face indices of the first object in one arrays and face indices of the second
		/// object in one arrays. The correlation of the face indices is given by the index of the two
		/// arrays. The pair of the two arrays with index 0 stores face index pair 0. 
		/// The counter for the array elements of the face indices can be read by using 
		/// `GetNumberOfIntersectingFacePairs`.
		/// Note: Do not free the subject by your application!
		/// </summary>

		public void XGetIntersectingFacePairs (
			out uint[] o_intersectingFacePairsArray0,
			out uint[] o_intersectingFacePairsArray1
		)
		
		{
			EResult eresult_Result;

			// The two arrays run in parallel: element i of the first and element i of the second
			// form face pair i, so both have the same length. Their content must not be freed by
			// the application.
			eresult_Result = GetIntersectingFacePairs (
				out o_intersectingFacePairsArray0,
				out o_intersectingFacePairsArray1
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XGetIntersectingFacePairs


		//######################################################################
		/// <summary>
		/// Gets the number of face pairs having intersecting edges. The object must be set up.
		/// </summary>

		public uint NumberOfIntersectingFacePairs
		{
			get
			{
				// The getter throws instead of returning a code, because it goes through the X
				// variant.
				return XGetNumberOfIntersectingFacePairs ();
			} // end of get
		} // end of public uint NumberOfIntersectingFacePairs


		//######################################################################
		/// <summary>
		/// Gets the number of face pairs having intersecting edges. The object must be set up.
		/// 
		/// </summary>
		/// <returns>The number of face pairs.</returns>

		public uint XGetNumberOfIntersectingFacePairs ()
		
		{
			EResult eresult_Result;
			uint o_numberOfIntersectingFacePairs;

			// Gives the element count of each array from GetIntersectingFacePairs.
			eresult_Result = GetNumberOfIntersectingFacePairs (
				out o_numberOfIntersectingFacePairs
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if

			return o_numberOfIntersectingFacePairs;
		} // end of public uint XGetNumberOfIntersectingFacePairs


		//######################################################################
		/// <summary>
		/// Gets the number of vertex issues. The object must be set up.
		/// </summary>
		/// 
		/// <returns>The number of vertex issues.</returns>

		public uint NumberOfVertexIssues
		{
			get
			{
				// The getter throws on failure, because it goes through the X variant.
				return XGetNumberOfVertexIssues ();
			} // end of get
		} // end of public uint NumberOfVertexIssues


		//######################################################################
		/// <summary>
		/// Gets the number of vertex issues. The object must be set up.
		/// 
		/// Throws exception in case of an error.
		/// </summary>
		/// <returns>The number of vertex issues.</returns>

		public uint XGetNumberOfVertexIssues ()
		
		{
			EResult eresult_Result;
			uint o_numberOfVertexIssues;

			eresult_Result = GetNumberOfVertexIssues (
				out o_numberOfVertexIssues
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if

			return o_numberOfVertexIssues;
		} // end of public uint XGetNumberOfVertexIssues


		//######################################################################
		/// <summary>
		/// Gets the vertex issues.
		/// The object must be set up.
		/// 
		/// The array contains the vertex issues occurring in the geometry
		///   creation process. The first element gets the value of the found vertex issues, so that vertex issues[0]
		///   indicates the last occurrence.
		/// The number of elements is given by NumberOfVertexIssues.
		/// </summary>

		public uint[] VertexIssues
		{
			get
			{
				// Each read makes a new native call, so callers reading it more than once should
				// keep the array themselves.
				return XGetVertexIssues ();
			} // end of get
		} // end of public uint[] VertexIssues


		//######################################################################
		/// <summary>
		/// Gets the vertex issues.
		/// The object must be set up.
		/// Throws exception in case of an error.
		/// 
		/// The array contains the vertex issues occurring in the geometry
		///   creation process. The first element gets the value of the found vertex issues, so that vertex issues[0]
		///   indicates the last occurrence.
		/// The number of elements is given by NumberOfVertexIssues.
		/// </summary>
		/// <returns>The vertex issues.</returns>

		public uint[] XGetVertexIssues ()
		
		{
			EResult eresult_Result;
			uint[] o_vertexIssues;

			// Element 0 holds the most recent occurrence. The length matches NumberOfVertexIssues.
			eresult_Result = GetVertexIssues (
				out o_vertexIssues
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if

			return o_vertexIssues;
		} // end of public uint[] XGetVertexIssues


		//######################################################################
		/// <summary>
		/// Reset the bsCore_CheckGeometryResult - useful if you want to assign a new result object.
		/// 
		/// </summary>

		public void XReset ()
		
		{
			SimNCApiBasics.EResult eresult_Result;

			eresult_Result = Reset ();

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XReset


		//######################################################################
		/// <summary>
		/// Reset the bsCore_CheckGeometryResult - useful if you want to assign a new result object.
		/// </summary>
		/// <returns>`EResult.SUCCESS` on success. Otherwise an error is returned.</returns>

		public SimNCApiBasics.EResult Reset ()

		{
			SimNCApiBasics.EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				// Resetting clears the stored results, so the object can be reused for another
				// check. Counts and arrays read before the reset describe the old result.
				eresult_Result = (SimNCApiBasics.EResult)Module1.bsCore_CheckGeometryResultReset (
					Handle
				);
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of public SimNCApiBasics.EResult Reset
	};
	// end of public class CheckGeometryResult
} // end of namespace BrateTor.SimNCCoreApi
