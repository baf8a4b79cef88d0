using System.Runtime.InteropServices;

using BrateTor.SimNCApiBasics;


//------------------------------------------------------------------------------
namespace BrateTor.SimNCApiGfx
{
	//##########################################################################
	/// <summary>
	/// The `ObjectContainer` EHandleType allows to organize and render
	/// BaseRenderObject EHandleType.
	/// The class comes with methods to add objects from
	/// a `BaseRenderObject` object and remove objects by using the index on insertion time.
	/// @ingroup SimNCAPIGfx
	/// @sa 
	/// - `BaseRenderObject`
	/// - `Global::Render`
	/// - `RenderDescription`
	/// - `BBox`
	/// - `AddResult`
	/// - `EHandleType`
	/// - `Parameter`
	/// <hr>
	/// \userguide \copybrief page_CPP_API_BASICS_OVERVIEW
	/// \n \copybrief group_CPP_API_BASICS
	/// 
	/// \image html LZ_Title_Image.png
	/// <hr>
	public partial class ObjectContainer : BaseClass
	{
		//**********************************************************************
		protected ObjectContainer ()
		: base ()
		{
		} // end of protected ObjectContainer


		//**********************************************************************
		/// \copydoc BSBasics::BaseObject::GetType
		public override SimNCApiBasics.EHandleType HandleType
		{
			// Fixed tag the base class uses to tell this wrapper from other handle kinds.
			get { return SimNCApiBasics.EHandleType.OBJECT_CONTAINER; }
		} // end of public override SimNCApiBasics.EHandleType HandleType


		//**********************************************************************
		/// Similar to `Add` but with throwing exception instead of give back as return value

		public uint XAdd (
			BaseRenderObject i_baseRenderObject,
			BaseRenderDescription i_baseRenderDescription,
			[MarshalAs (UnmanagedType.U1)] bool i_bUpdateBBox
		)
		{
			// Each X method in this class follows one pattern: call the result-code variant, then
			// turn any code other than SUCCESS into a SimNCException that carries that code.
			EResult eresult_Result;
			uint o_addedIndex;

			// Add writes the new object's index to the out value. The index shifts after later
			// adds or removes, so callers should not cache it across them.
			eresult_Result = Add (
				i_baseRenderObject,
				i_baseRenderDescription,
				i_bUpdateBBox,
				out o_addedIndex
			);

			// Only SUCCESS counts. Any other code throws, and the index is never returned to the
			// caller.
			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if

			return o_addedIndex;
		} // end of public uint XAdd


		//######################################################################
		/// <summary>
		/// Calculates bounding boxes of all `BaseRenderObject` objects. The object must be set up.
		/// 
		/// Similar to `EUpdateType::UPDATE_TEXTURE_BBOX` but also renews bounding
		/// boxes of all objects in the object container.
		/// \sa EUpdateType::UPDATE_TEXTURE_BBOX
		/// 
		/// \param o_ptMin bounding box reference point with smallest x, y, and z coordinate values
		/// \param o_ptMax bounding box reference point with largest x, y, and z coordinate values
		/// 
		/// </summary>

		public void XCalculateBoundingBox (
			out SimNCApiBasics.SPoint3 o_ptMin,
			out SimNCApiBasics.SPoint3 o_ptMax
		)

		{
			SimNCApiBasics.EResult eresult_Result;

			// Unlike XGetBoundingBox, this also renews the boxes of every contained object before
			// the overall box is formed.
			eresult_Result = CalculateBoundingBox (
				out o_ptMin,
				out o_ptMax
			);

			// On a throw, the out points still hold whatever the call wrote and should not be
			// used.
			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XCalculateBoundingBox


		//######################################################################
		/// <summary>
		/// Clears the render objects.
		/// 
		/// </summary>

		public void XClear ()
		
		{
			SimNCApiBasics.EResult eresult_Result;

			eresult_Result = Clear ();

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XClear


		//######################################################################
		/// <summary>
		/// Clears the render objects.
		/// 
		/// </summary>
		/// 
		/// <returns><c>EResult.SUCCESS</c>, if successful. Otherwise an error is returned.</returns>

		public SimNCApiBasics.EResult Clear ()
		{
			SimNCApiBasics.EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				// Clearing empties the container, so every index handed out by earlier adds is no
				// longer valid.
				eresult_Result = (SimNCApiBasics.EResult)Module1.bsGfx_ObjectContainerClear (
					Handle
				);
				// Bitwise test: any result with this bit set returns at once. The value is the
				// same one returned below.
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of public SimNCApiBasics.EResult Clear


		//######################################################################
		/// <summary>
		/// Creates a new `ObjectContainer` object and gives back the `ObjectContainer` object.
		/// 
		/// </summary>
		/// 
		/// <returns>The set up `ObjectContainer`.</returns>

		public static ObjectContainer XCreate ()
		{
			SimNCApiBasics.EResult eresult_Result;
			ObjectContainer o_object = null;

			// On failure the exception propagates, so a caller never receives a partly created
			// container from this method.
			eresult_Result = Create (out o_object);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if

			return o_object;
		} // end of static public ObjectContainer XCreate
		

		//######################################################################
		/// <summary>
		/// Read the stored axis aligned bounding box. The object must be set up.
		/// 
		/// </summary>

		public void XGetBoundingBox (
				out SimNCApiBasics.SPoint3 o_ptMin,
				out SimNCApiBasics.SPoint3 o_ptMax
			)
		
		{
			SimNCApiBasics.EResult eresult_Result;

			// Reads the stored box only and recalculates nothing. It reflects the last add or
			// remove that asked for a box update, or the last CalculateBoundingBox.
			eresult_Result = GetBoundingBox (
				out o_ptMin,
				out o_ptMax
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XGetBoundingBox


		//######################################################################
		/// <summary>
		/// Gets the `BaseRenderObject` at the specified index. The object must be set up.
		/// 
		/// Each `add` or `remove` operation updates the indices of objects.
		/// 
		/// \param i_index index of the render object
		/// 
		/// </summary>
		/// 
		/// <returns>The BaseRenderObject associated with the index.</returns>

		public BaseRenderObject XGetRenderObject (
			uint i_index
		)

		{
			SimNCApiBasics.EResult eresult_Result;
			BaseRenderObject o_baseRenderObject = null;

			// The index must be current, because add and remove renumber the objects.
			eresult_Result = GetRenderObject (
				i_index,
				out o_baseRenderObject
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if

			return o_baseRenderObject;
		} // end of public BaseRenderObject XGetRenderObject


		//######################################################################
		/// <summary>
		/// Remove by index. The object must be set up.
		/// 
		///  Throws exception in case of an error
		/// 
		/// \param i_index index to remove
		/// \param i_bUpdateBBox it set to true, the axis aligned bounding box is recalculated.
		/// </summary>

		public void XRemove (
			uint i_index,
			[MarshalAs (UnmanagedType.U1)] bool i_bUpdateBBox
		)

		{
			SimNCApiBasics.EResult eresult_Result;

			// Passing false leaves the stored bounding box as it was before the removal, which can
			// then be larger than what remains.
			eresult_Result = Remove (
				i_index,
				i_bUpdateBBox
			);

			if (eresult_Result != SimNCApiBasics.EResult.SUCCESS)
			{
				throw new SimNCException (
					new BSInfo (eresult_Result)
				);
			} // end of if
		} // end of public void XRemove


		//######################################################################
		/// <summary>
		/// Remove by index. The object must be set up.
		/// 
		/// Each `add` or `remove` operation updates the indices of objects.
		/// 
		/// \param i_index index to remove
		/// \param i_bUpdateBBox it set to true, the axis aligned bounding box is recalculated.
		/// 
		/// </summary>
		/// 
		/// <returns>`EResult.SUCCESS` on success. Otherwise an error is returned.</returns>

		public SimNCApiBasics.EResult Remove (
			uint i_index,
			[MarshalAs (UnmanagedType.U1)] bool i_bUpdateBBox
		)

		{
			SimNCApiBasics.EResult eresult_Result = SimNCApiBasics.EResult.SUCCESS;

			try {
				// Set from the mask below, never directly from the bool, so only the values -1 and
				// 0 reach the native call.
				int i_nUpdateBBox;
				int nUpdateBBoxBitMask = -1;
				if (i_bUpdateBBox == false)
				{
					// Inverting -1 yields 0, so false sends no bits set.
					nUpdateBBoxBitMask = ~nUpdateBBoxBitMask;
				} // end of if
				i_nUpdateBBox = nUpdateBBoxBitMask;
				// The index is the position at the time of this call. Each add or remove shifts
				// indices, so an index kept from an earlier add may now point at a different
				// object.
				eresult_Result = (SimNCApiBasics.EResult)Module1.bsGfx_ObjectContainerRemove (
					Handle,
					i_index,
					i_nUpdateBBox
				);
				// The flag is tested bitwise, so any code carrying that bit leaves here. Either
				// path returns the native code unchanged.
				if ((eresult_Result & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
				{
					return eresult_Result;
				} // end of if
			} finally {
			} // end of finally

			return eresult_Result;
		} // end of public SimNCApiBasics.EResult Remove
	};
	// end of public class ObjectContainer
} // end of namespace BrateTor.SimNCApiGfx
