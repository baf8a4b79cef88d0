/*
 * Wraps a native solid description, reached through the Handle inherited from BaseDescription, in
 * two layers of calls. The EResult-returning setters below pass Handle and their arguments to a
 * matching bsCore_SolidDescription native function. Before that call, object arguments are reduced
 * to their uint handles and bool arguments are turned into ints. Each X method calls its EResult
 * counterpart and turns any code other than SUCCESS into a SimNCException built from a BSInfo of
 * that code. The properties route their get and set through those X methods, so property access
 * throws instead of returning codes.
 */
using System;
using System.Runtime.InteropServices;
using BrateTor.SimNCApiBasics;
using static BrateTor.SimNCCoreApi.Module1;

namespace BrateTor.SimNCCoreApi
{
	public partial class SolidDescription : BaseDescription
	{
		/// <summary>
		/// Reports this wrapper's handle kind as SOLID_DESCRIPTION, overriding the value declared
		/// by the base class.
		/// </summary>
		public override EHandleType HandleType => EHandleType.SOLID_DESCRIPTION;

		/// <summary>
		/// Obtains a second SolidDescription through Clone and returns it. A failing code is thrown
		/// as a SimNCException, so the out value of a failed clone never reaches the caller.
		/// </summary>
		public SolidDescription XClone()
		{
			EResult output = Clone( out SolidDescription solidDescriptionClone );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return solidDescriptionClone;
		}

		/// <summary>
		/// Static factory built on Create. On SUCCESS it returns the new wrapper; on any other code
		/// it throws with that code inside the BSInfo.
		/// </summary>
		public static SolidDescription XCreate()
		{
			EResult output = Create( out SolidDescription solidDescription );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return solidDescription;
		}

		/// <summary>
		/// Reading or assigning Accuracy goes through XGetAccuracy and XSetAccuracy, so a failing
		/// code surfaces as a SimNCException rather than a return value. The other read-write
		/// properties in this class follow the same pattern.
		/// </summary>
		public double Accuracy
		{
			get
			{ return XGetAccuracy(); }
			set
			{ XSetAccuracy( value ); }
		}
		public double XGetAccuracy()
		{
			EResult output = GetAccuracy( out double o_accuracy );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_accuracy;
		}

		/// <summary>
		/// Both corner points come back through out parameters and are only meaningful when no
		/// exception was thrown.
		/// </summary>
		public void XGetBox( out SPoint3 o_min, out SPoint3 o_max )
		{
			EResult output = GetBox( out o_min, out o_max );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// Returns the height together with the base and top radii in one call, so the three values
		/// come from a single read.
		/// </summary>
		public void XGetCone( out double o_height, out double o_radiusBase, out double o_radiusTop )
		{
			EResult output = GetCone( out o_height, out o_radiusBase, out o_radiusTop );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// Convexification accuracy is held apart from Accuracy. Each has its own native getter and
		/// setter.
		/// </summary>
		public double ConvexificationAccuracy
		{
			get
			{ return XGetConvexificationAccuracy(); }
			set
			{ XSetConvexificationAccuracy( value ); }
		}
		public double XGetConvexificationAccuracy()
		{
			EResult output = GetConvexificationAccuracy( out double o_accuracy );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_accuracy;
		}

		/// <summary>
		/// Cylinder length and radius are read together. The exception path leaves the caller
		/// without either value.
		/// </summary>
		public void XGetCylinder( out double o_length, out double o_radius )
		{
			EResult output = GetCylinder( out o_length, out o_radius );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		public double FaceAngle
		{
			get
			{ return XGetFaceAngle(); }
			set
			{ XSetFaceAngle( value ); }
		}
		public double XGetFaceAngle()
		{
			EResult output = GetFaceAngle( out double o_faceAngle );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_faceAngle;
		}

		/// <summary>
		/// Face id is a uint end to end: the property, the X methods and the native setter all take
		/// the unsigned value without conversion.
		/// </summary>
		public uint FaceId
		{
			get
			{ return XGetFaceId(); }
			set
			{ XSetFaceId( value ); }
		}
		public uint XGetFaceId()
		{
			EResult output = GetFaceId( out uint o_faceId );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_faceId;
		}

		/// <summary>
		/// No property wraps the face mesh; callers read it through this method and write it
		/// through XSetFaceMesh.
		/// </summary>
		public FaceMesh XGetFaceMesh()
		{
			EResult output = GetFaceMesh( out FaceMesh o_faceMesh );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_faceMesh;
		}

		public string FaceMeshFile
		{
			get
			{ return XGetFaceMeshFile(); }
			set
			{ XSetFaceMeshFile( value ); }
		}
		public String XGetFaceMeshFile()
		{
			EResult output = GetFaceMeshFile( out string o_filename );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_filename;
		}

		/// <summary>
		/// The U1 attributes describe the bool as a single byte for interop. The native setter
		/// further down actually receives an int built from the value.
		/// </summary>
		public bool ForceMaterials
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get
			{ return XGetForceMaterials(); }
			[param: MarshalAs( UnmanagedType.U1 )]
			set
			{ XSetForceMaterials( value ); }
		}
		[return: MarshalAs( UnmanagedType.U1 )]
		public bool XGetForceMaterials()
		{
			EResult output = GetForceMaterials( out bool o_forceMaterialsSet );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_forceMaterialsSet;
		}

		public SMaterial Material
		{
			get
			{ return XGetMaterial(); }
			set
			{ XSetMaterial( value ); }
		}
		public SMaterial XGetMaterial()
		{
			EResult output = GetMaterial( out SMaterial o_material );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_material;
		}

		/// <summary>
		/// Returns all five cylindrical-sweep parameters in one call, including the profile, the
		/// length-to-angle ratio and the scale flag.
		/// </summary>
		public void XGetProfileCylindricalSweep( out Profile o_profile, out double o_lengthAngleRatio, out double o_cylinderRadius, out bool o_scaleX, out double o_thickness )
		{
			EResult output = GetProfileCylindricalSweep( out o_profile, out o_lengthAngleRatio, out o_cylinderRadius, out o_scaleX, out o_thickness );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// ProfileRevolve is the only profile-based shape exposed as a property. The sweep variants
		/// take extra values and so stay as paired X methods.
		/// </summary>
		public Profile ProfileRevolve
		{
			get
			{ return XGetProfileRevolve(); }
			set
			{ XSetProfileRevolve( value ); }
		}
		public Profile XGetProfileRevolve()
		{
			EResult output = GetProfileRevolve( out Profile o_profile );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_profile;
		}

		/// <summary>
		/// The sweep vector comes back alongside the profile it applies to.
		/// </summary>
		public void XGetProfileSweep( out Profile o_profile, out SVector3 o_sweepVector )
		{
			EResult output = GetProfileSweep( out o_profile, out o_sweepVector );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		public void XGetProfileTaperSweep( out Profile o_profile, out double o_clearanceAngle, out double o_thickness )
		{
			EResult output = GetProfileTaperSweep( out o_profile, out o_clearanceAngle, out o_thickness );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// Reference position is a point plus two axis vectors, returned together through out
		/// parameters.
		/// </summary>
		public void XGetRefPos( out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1 )
		{
			EResult output = GetRefPos( out o_refPoint, out o_axis0, out o_axis1 );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// The value read or written is a single radius, passed to and from the native layer as the
		/// base radius.
		/// </summary>
		public double Sphere
		{
			get
			{ return XGetSphere(); }
			set
			{ XSetSphere( value ); }
		}
		public double XGetSphere()
		{
			EResult output = GetSphere( out double o_radiusBase );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return o_radiusBase;
		}

		/// <summary>
		/// Returns the STL file name together with the scaling factor stored with it.
		/// </summary>
		public void XGetStlFile( out string o_filename, out double o_scalingFactor )
		{
			EResult output = GetStlFile( out o_filename, out o_scalingFactor );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// Same shape as XGetRefPos, a point and two axes, but for the tweak position.
		/// </summary>
		public void XGetTweakPos( out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1 )
		{
			EResult output = GetTweakPos( out o_refPoint, out o_axis0, out o_axis1 );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// Type has no setter, so it can only be read here.
		/// </summary>
		public ESolidDescriptionType Type
		{
			get
			{ return XGetType(); }
		}
		public ESolidDescriptionType XGetType()
		{
			// NOT_SET is only a starting value. Because the parameter is out, GetType must assign
			// it, and whatever the call reports replaces it.
			ESolidDescriptionType type = ESolidDescriptionType.NOT_SET;
			EResult output = GetType( out type );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
			return type;
		}

		public void XSetAccuracy( double i_accuracy )
		{
			EResult output = SetAccuracy( i_accuracy );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Sends the accuracy with Handle to the native setter and casts the integer reply to
		/// EResult.
		/// </summary>
		public EResult SetAccuracy( double i_accuracy )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				result = (EResult)bsCore_SolidDescriptionSetAccuracy( Handle,
				                                                      i_accuracy );
				// The ERROR_TBB_NOT_UP_TO_DATE bit test and the following return both hand back
				// the same code. Callers of this method therefore get the native result unchanged,
				// and only XSetAccuracy decides whether to throw.
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		public void XSetBox( SPoint3 i_min, SPoint3 i_max )
		{
			EResult output = SetBox( i_min, i_max );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// Throws on any code except SUCCESS, so a cone the native layer rejects is reported as an
		/// exception.
		/// </summary>
		public void XSetCone( double i_height, double i_radiusBase, double i_radiusTop )
		{
			EResult output = SetCone( i_height, i_radiusBase, i_radiusTop );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Passes height, base radius and top radius in that order. The native function receives
		/// them positionally, so swapping the two radii would silently change the shape.
		/// </summary>
		public EResult SetCone( double i_height, double i_radiusBase, double i_radiusTop )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				result = (EResult)bsCore_SolidDescriptionSetCone( Handle,
				                                                  i_height, i_radiusBase, i_radiusTop );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Throwing wrapper for the convexification setter; it mirrors XSetAccuracy.
		/// </summary>
		public void XSetConvexificationAccuracy( double i_accuracy )
		{
			EResult output = SetConvexificationAccuracy( i_accuracy );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Same call pattern as SetAccuracy, but for the separate convexification value.
		/// </summary>
		public EResult SetConvexificationAccuracy( double i_accuracy )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				result = (EResult)bsCore_SolidDescriptionSetConvexificationAccuracy( Handle,
				                                                                     i_accuracy );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		public void XSetCylinder( double i_length, double i_radius )
		{
			EResult output = SetCylinder( i_length, i_radius );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Length comes before radius in the native argument list, matching the order used by
		/// XGetCylinder.
		/// </summary>
		public EResult SetCylinder( double i_length, double i_radius )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				result = (EResult)bsCore_SolidDescriptionSetCylinder( Handle,
				                                                      i_length, i_radius );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		public void XSetFaceAngle( double i_faceAngle )
		{
			EResult output = SetFaceAngle( i_faceAngle );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Sends the face angle unchanged. This method imposes no range on it; any limit comes from
		/// the native result code.
		/// </summary>
		public EResult SetFaceAngle( double i_faceAngle )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				result = (EResult)bsCore_SolidDescriptionSetFaceAngle( Handle,
				                                                       i_faceAngle );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		public void XSetFaceId( uint i_faceId )
		{
			EResult output = SetFaceId( i_faceId );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// The unsigned id is forwarded as is. A rejected id only shows up as a non-SUCCESS
		/// EResult.
		/// </summary>
		public EResult SetFaceId( uint i_faceId )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				result = (EResult)bsCore_SolidDescriptionSetFaceId( Handle,
				                                                    i_faceId );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		public void XSetFaceMesh( FaceMesh i_faceMesh )
		{
			EResult output = SetFaceMesh( i_faceMesh );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Only the uint handle of the FaceMesh wrapper crosses to native code, not the managed
		/// object.
		/// </summary>
		public EResult SetFaceMesh( FaceMesh i_faceMesh )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				uint o_i_faceMesh = i_faceMesh.Handle;
				result = (EResult)bsCore_SolidDescriptionSetFaceMesh( Handle,
				                                                      o_i_faceMesh );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Throws if the face mesh file cannot be set, carrying the native code in the BSInfo.
		/// </summary>
		public void XSetFaceMeshFile( string i_filename )
		{
			EResult output = SetFaceMeshFile( i_filename );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		public void XSetForceMaterials( [MarshalAs( UnmanagedType.U1 )]
		bool i_forceMaterials )
		{
			EResult output = SetForceMaterials( i_forceMaterials );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Converts the bool to an int before the native call rather than relying on the U1
		/// attribute.
		/// </summary>
		public EResult SetForceMaterials( [MarshalAs( UnmanagedType.U1 )]
		bool i_forceMaterials )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				// BOOLint starts at -1, all bits set, and is complemented for false. In two's
				// complement ~(-1) equals 0, so true is sent as -1 and false as 0.
				int BOOLint = -1;
				if( i_forceMaterials == false )
					BOOLint = ~BOOLint;
				int o_i_forceMaterials = BOOLint;
				result = (EResult)bsCore_SolidDescriptionSetForceMaterials( Handle,
				                                                            o_i_forceMaterials );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Throwing wrapper used by the Material property setter.
		/// </summary>
		public void XSetMaterial( SMaterial i_material )
		{
			EResult output = SetMaterial( i_material );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// Five parameters are passed straight through. The U1 attribute on i_scaleX matches the
		/// getter's description of the flag.
		/// </summary>
		public void XSetProfileCylindricalSweep( Profile i_profile, double i_lengthAngleRatio, double i_cylinderRadius, [MarshalAs( UnmanagedType.U1 )]
		bool i_scaleX, double i_thickness )
		{
			EResult output = SetProfileCylindricalSweep( i_profile, i_lengthAngleRatio, i_cylinderRadius, i_scaleX, i_thickness );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Reduces the profile to its handle and the scale flag to an int, then forwards all five
		/// values in the order the native function expects.
		/// </summary>
		public EResult SetProfileCylindricalSweep( Profile i_profile, double i_lengthAngleRatio, double i_cylinderRadius, [MarshalAs( UnmanagedType.U1 )]
		bool i_scaleX, double i_thickness )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				// The profile is referenced by its uint handle in the native call.
				uint o_i_profile = i_profile.Handle;
				// Uses the same encoding as SetForceMaterials: i_scaleX true gives -1, and false
				// gives ~(-1), which is 0.
				int BOOLint = -1;
				if( i_scaleX == false )
					BOOLint = ~BOOLint;
				int o_i_scaleX = BOOLint;
				result = (EResult)bsCore_SolidDescriptionSetProfileCylindricalSweep( Handle,
				                                                                     o_i_profile, i_lengthAngleRatio, i_cylinderRadius,
				                                                                     o_i_scaleX, i_thickness );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		public void XSetProfileRevolve( Profile i_profile )
		{
			EResult output = SetProfileRevolve( i_profile );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Hands the revolve profile to native code by handle. The ProfileRevolve property setter
		/// reaches this method through XSetProfileRevolve.
		/// </summary>
		public EResult SetProfileRevolve( Profile i_profile )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				uint o_i_profile = i_profile.Handle;
				result = (EResult)bsCore_SolidDescriptionSetProfileRevolve( Handle,
				                                                            o_i_profile );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Pairs a profile with the sweep vector it is extruded along, and throws on failure.
		/// </summary>
		public void XSetProfileSweep( Profile i_profile, SVector3 i_sweepVector )
		{
			EResult output = SetProfileSweep( i_profile, i_sweepVector );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		public void XSetProfileTaperSweep( Profile i_profile, double i_clearanceAngle, double i_thickness )
		{
			EResult output = SetProfileTaperSweep( i_profile, i_clearanceAngle, i_thickness );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// Forwards the profile handle, clearance angle and thickness in that order, and returns
		/// the native code unchanged.
		/// </summary>
		public EResult SetProfileTaperSweep( Profile i_profile, double i_clearanceAngle, double i_thickness )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				uint o_i_profile = i_profile.Handle;
				result = (EResult)bsCore_SolidDescriptionSetProfileTaperSweep( Handle,
				                                                               o_i_profile, i_clearanceAngle, i_thickness );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		/// <summary>
		/// Sets the reference point and both axes in one call, so they change together or the call
		/// throws.
		/// </summary>
		public void XSetRefPos( SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1 )
		{
			EResult output = SetRefPos( i_refPoint, i_axis0, i_axis1 );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		public void XSetSphere( double i_radiusBase )
		{
			EResult output = SetSphere( i_radiusBase );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
		/// <summary>
		/// The single radius goes to the native sphere setter. This method does no validation of
		/// its own.
		/// </summary>
		public EResult SetSphere( double i_radiusBase )
		{
			EResult result = EResult.SUCCESS;
			try
			{
				result = (EResult)bsCore_SolidDescriptionSetSphere( Handle,
				                                                    i_radiusBase );
				if( (result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0 )
					return result;
				return result;
			}
			finally
			{
			}
		}

		/// <summary>
		/// The file name and scaling factor are set together, matching what XGetStlFile returns.
		/// </summary>
		public void XSetStlFile( string i_filename, double i_scalingFactor )
		{
			EResult output = SetStlFile( i_filename, i_scalingFactor );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}

		/// <summary>
		/// Counterpart of XSetRefPos for the tweak position, taking a point and two axis vectors.
		/// </summary>
		public void XSetTweakPos( SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1 )
		{
			EResult output = SetTweakPos( i_refPoint, i_axis0, i_axis1 );
			if( output != EResult.SUCCESS )
			{
				throw new SimNCException( new BSInfo( output ) );
			}
		}
	} // class SolidDescription
} // namespace BrateTor.SimNCCoreApi
