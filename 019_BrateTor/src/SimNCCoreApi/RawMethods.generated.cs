// The raw halves of the wrapper methods: each returns the engine's result code, and the
// throwing X... methods are built on them. Made from the call sites by a script: getters
// read what the matching setters stored on the engine object, Create/Clone make engine
// objects, Add... calls append and answer the index, other calls check the handle, and
// those whose outputs the stand-in engine does not compute answer ERROR_NOT_IMPLEMENTED.
using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    partial class MillToolDescription
    {
        /// <summary>
        /// The count 2 equals the number of leading values, tool part then model, that GetMaterial
        /// sends as its lookup arguments. The keyless SetTweakPos below passes 0, and the
        /// model-only SetMaterial of WireToolDescription passes 1.
        /// </summary>
        public EResult SetMaterial(EToolPart i_toolPart, EModel i_model, SMaterial i_material)
        {
            return EngineValues.Set(this, "Material", 2, i_toolPart, i_model, i_material);
        }

        /// <summary>
        /// Only sets o_offset to 0.0 and answers ERROR_NOT_IMPLEMENTED. GetOffset further down
        /// reads the key "Offset", with the tool part as its lookup argument.
        /// </summary>
        public EResult CalcOffset(EToolPart i_toolPart, out double o_offset)
        {
            o_offset = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Hands this instance to EngineValues.Clone as the source and returns that call's code.
        /// o_dst is filled by the same call, so test the code before using the copy.
        /// </summary>
        public EResult Clone(out MillToolDescription o_dst)
        {
            return EngineValues.Clone(this, out o_dst);
        }

        /// <summary>
        /// Static factory with no initial values. The new description comes back through the out
        /// parameter together with the code from EngineValues.Create.
        /// </summary>
        public static EResult Create(out MillToolDescription o_toolDescription)
        {
            return EngineValues.Create(out o_toolDescription);
        }

        /// <summary>
        /// Sends tool part and model as the two lookup arguments for "Accuracy" and converts slot 0
        /// to a double. The output is assigned from lo_values whatever code Get returned, so check
        /// lo_result before trusting the number.
        /// </summary>
        public EResult GetAccuracy(EToolPart i_toolPart, EModel i_model, out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_toolPart, i_model }, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same shape as GetAccuracy but under "ConvexificationAccuracy": the (tool part, model)
        /// pair selects the entry, and slot 0 is read as a double.
        /// </summary>
        public EResult GetConvexificationAccuracy(EToolPart i_toolPart, EModel i_model, out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ConvexificationAccuracy", new object[] { i_toolPart, i_model }, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads "FaceAngle" for the given tool part and model; only slot 0 is used.
        /// </summary>
        public EResult GetFaceAngle(EToolPart i_toolPart, EModel i_model, out double o_faceAngle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceAngle", new object[] { i_toolPart, i_model }, out lo_values);
            o_faceAngle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads "FaceId" with tool part and model as lookup arguments and takes slot 0 as a uint.
        /// </summary>
        public EResult GetFaceId(EToolPart i_toolPart, EModel i_model, out uint o_faceId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceId", new object[] { i_toolPart, i_model }, out lo_values);
            o_faceId = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Counterpart of SetMaterial. It sends the same tool part and model pair as lookup
        /// arguments and reads slot 0, which is the position i_material takes after the two leading
        /// values in SetMaterial.
        /// </summary>
        public EResult GetMaterial(EToolPart i_toolPart, EModel i_model, out SMaterial o_material)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Material", new object[] { i_toolPart, i_model }, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Unlike the other getters of this class, the lookup uses the tool part alone, without a
        /// model.
        /// </summary>
        public EResult GetOffset(EToolPart i_toolPart, out double o_offset)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Offset", new object[] { i_toolPart }, out lo_values);
            o_offset = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Two slots, reference point then axis0, in the order SetTweakPos passes them.
        /// WorkpieceDescription.GetTweakPos, by contrast, reads a third slot for axis1.
        /// </summary>
        public EResult GetTweakPos(out SPoint3 o_refPoint, out SVector3 o_axis0)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TweakPos", null, out lo_values);
            o_refPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Stores reference point and axis0 with count 0, matching the null lookup arguments that
        /// GetTweakPos sends.
        /// </summary>
        public EResult SetTweakPos(SPoint3 i_refPoint, SVector3 i_axis0)
        {
            return EngineValues.Set(this, "TweakPos", 0, i_refPoint, i_axis0);
        }
    }

    partial class UAxisTurnMotionContainer
    {
        /// <summary>
        /// Appends one spin translation through ListAdd under "SpinTranslation", passing end point,
        /// cutting flag and mark in that order. The new entry's position comes back in o_index.
        /// </summary>
        public EResult AddSpinTranslation(SPoint3 i_endPoint, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "SpinTranslation", out o_index, i_endPoint, i_cutting, i_mark);
        }

        /// <summary>
        /// Static factory. It passes start point, start axes 0 and 1, spindle point and spindle
        /// direction to Create in that order, the same order and types as Reset's parameters.
        /// </summary>
        public static EResult Create(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection, out UAxisTurnMotionContainer o_uATMC)
        {
            return EngineValues.Create(out o_uATMC, i_startPoint, i_startAxis0, i_startAxis1, i_spindlePoint, i_spindleDirection);
        }

        /// <summary>
        /// Three slots: point, axis0, axis1. GetStartPos and GetPos on this container use the same
        /// layout.
        /// </summary>
        public EResult GetLastPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LastPos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the plane normal and slot 1 the plane distance; no lookup arguments are sent.
        /// </summary>
        public EResult GetPlane(out SVector3 o_planeNormal, out double o_planeDistance)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Plane", null, out lo_values);
            o_planeNormal = EngineValues.As<SVector3>(lo_values, 0);
            o_planeDistance = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Sends the motion index and the fraction as lookup arguments, then reads point, axis0 and
        /// axis1 from slots 0 to 2, the layout GetLastPos uses.
        /// </summary>
        public EResult GetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", new object[] { i_index, i_fraction }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup of "Size"; slot 0 is taken as a uint.
        /// </summary>
        public EResult GetSize(out uint o_size)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Size", null, out lo_values);
            o_size = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the spindle point and slot 1 its direction, the order in which Create receives
        /// its last two values.
        /// </summary>
        public EResult GetSpindleAxis(out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleAxis", null, out lo_values);
            o_spindlePoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_spindleDirection = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Looks up one entry by i_index and reads six slots: start point, end point, axis0, axis1,
        /// then the cutting flag at 4 and the mark at 5.
        /// </summary>
        public EResult GetSpinTranslation(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpinTranslation", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 3);
            o_cutting = EngineValues.As<bool>(lo_values, 4);
            o_mark = EngineValues.As<uint>(lo_values, 5);
            return lo_result;
        }

        /// <summary>
        /// Three slots in the order Create receives its first three values: point, axis0, axis1.
        /// </summary>
        public EResult GetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0, out SVector3 o_startAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StartPos", null, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// o_type is default(EMotionType) on return, so read it only after checking the code.
        /// </summary>
        public EResult MotionGetType(uint i_index, out EMotionType o_type)
        {
            o_type = default(EMotionType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Reset(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
        {
            return EngineValues.Check(this);
        }
    }

    partial class WorkpieceDescription
    {
        /// <summary>
        /// Passes this instance as the source to EngineValues.Clone. The copy arrives through
        /// o_clone under the returned code.
        /// </summary>
        public EResult Clone(out WorkpieceDescription o_clone)
        {
            return EngineValues.Clone(this, out o_clone);
        }

        /// <summary>
        /// Static factory without initial values; the description comes back through the out
        /// parameter.
        /// </summary>
        public static EResult Create(out WorkpieceDescription o_workpieceDescription)
        {
            return EngineValues.Create(out o_workpieceDescription);
        }

        /// <summary>
        /// Keyless lookup of "Accuracy". This description has no tool part or model key, unlike the
        /// tool descriptions.
        /// </summary>
        public EResult GetAccuracy(out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", null, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the minimum corner and slot 1 the maximum, the order SetBox passes them.
        /// </summary>
        public EResult GetBox(out SPoint3 o_min, out SPoint3 o_max)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Box", null, out lo_values);
            o_min = EngineValues.As<SPoint3>(lo_values, 0);
            o_max = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Three doubles: height in slot 0, base radius in slot 1 and top radius in slot 2.
        /// </summary>
        public EResult GetCone(out double o_height, out double o_radiusBase, out double o_radiusTop)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Cone", null, out lo_values);
            o_height = EngineValues.As<double>(lo_values, 0);
            o_radiusBase = EngineValues.As<double>(lo_values, 1);
            o_radiusTop = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is read as a double.
        /// </summary>
        public EResult GetConvexificationAccuracy(out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ConvexificationAccuracy", null, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the length and slot 1 the radius.
        /// </summary>
        public EResult GetCylinder(out double o_length, out double o_radius)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Cylinder", null, out lo_values);
            o_length = EngineValues.As<double>(lo_values, 0);
            o_radius = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup of "FaceAngle"; slot 0 is read as a double.
        /// </summary>
        public EResult GetFaceAngle(out double o_faceAngle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceAngle", null, out lo_values);
            o_faceAngle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a uint face id; no lookup arguments are sent.
        /// </summary>
        public EResult GetFaceId(out uint o_faceId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceId", null, out lo_values);
            o_faceId = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to a FaceMesh reference, so the output is an object handle rather
        /// than a copied value type.
        /// </summary>
        public EResult GetFaceMesh(out FaceMesh o_faceMesh)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceMesh", null, out lo_values);
            o_faceMesh = EngineValues.As<FaceMesh>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reads the file name in slot 0, the single value SetFaceMeshFile passes.
        /// </summary>
        public EResult GetFaceMeshFile(out string o_filename)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceMeshFile", null, out lo_values);
            o_filename = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a bool.
        /// </summary>
        public EResult GetForceMaterials(out bool o_forceMaterials)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ForceMaterials", null, out lo_values);
            o_forceMaterials = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless counterpart of SetMaterial, which stores with count 0.
        /// </summary>
        public EResult GetMaterial(out SMaterial o_material)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Material", null, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Five slots: profile, length-to-angle ratio, cylinder radius, scaleX flag and thickness,
        /// at positions 0 to 4.
        /// </summary>
        public EResult GetProfileCylindricalSweep(out Profile o_profile, out double o_lengthAngleRatio, out double o_cylinderRadius, out bool o_scaleX, out double o_thickness)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileCylindricalSweep", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            o_lengthAngleRatio = EngineValues.As<double>(lo_values, 1);
            o_cylinderRadius = EngineValues.As<double>(lo_values, 2);
            o_scaleX = EngineValues.As<bool>(lo_values, 3);
            o_thickness = EngineValues.As<double>(lo_values, 4);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to a Profile reference.
        /// </summary>
        public EResult GetProfileRevolve(out Profile o_profile)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileRevolve", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the profile and slot 1 the sweep vector, the order SetProfileSweep passes
        /// them.
        /// </summary>
        public EResult GetProfileSweep(out Profile o_profile, out SVector3 o_sweepVector)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileSweep", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            o_sweepVector = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the profile, slot 1 the clearance angle and slot 2 the thickness.
        /// </summary>
        public EResult GetProfileTaperSweep(out Profile o_profile, out double o_clearanceAngle, out double o_thickness)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileTaperSweep", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            o_clearanceAngle = EngineValues.As<double>(lo_values, 1);
            o_thickness = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Three slots in the order SetRefPos passes them: reference point, axis0, axis1.
        /// </summary>
        public EResult GetRefPos(out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RefPos", null, out lo_values);
            o_refPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the radius.
        /// </summary>
        public EResult GetSphere(out double o_radius)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Sphere", null, out lo_values);
            o_radius = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the file name and slot 1 the scaling factor, the order SetStlFile passes them.
        /// </summary>
        public EResult GetStlFile(out string o_filename, out double o_scalingFactor)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StlFile", null, out lo_values);
            o_filename = EngineValues.As<string>(lo_values, 0);
            o_scalingFactor = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Three slots, reference point, axis0 and axis1, matching the three values SetTweakPos
        /// passes.
        /// </summary>
        public EResult GetTweakPos(out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TweakPos", null, out lo_values);
            o_refPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Count 0, so GetBox looks the pair up with null lookup arguments.
        /// </summary>
        public EResult SetBox(SPoint3 i_min, SPoint3 i_max)
        {
            return EngineValues.Set(this, "Box", 0, i_min, i_max);
        }

        /// <summary>
        /// Keyless store of one string that GetFaceMeshFile reads from slot 0.
        /// </summary>
        public EResult SetFaceMeshFile(string i_filename)
        {
            return EngineValues.Set(this, "FaceMeshFile", 0, i_filename);
        }

        /// <summary>
        /// Keyless store; GetMaterial sends null lookup arguments to read it.
        /// </summary>
        public EResult SetMaterial(SMaterial i_material)
        {
            return EngineValues.Set(this, "Material", 0, i_material);
        }

        /// <summary>
        /// The profile reference and the sweep vector go in one entry, profile first.
        /// </summary>
        public EResult SetProfileSweep(Profile i_profile, SVector3 i_sweepVector)
        {
            return EngineValues.Set(this, "ProfileSweep", 0, i_profile, i_sweepVector);
        }

        /// <summary>
        /// Reference point, axis0 and axis1 are stored in the order GetRefPos reads them.
        /// </summary>
        public EResult SetRefPos(SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "RefPos", 0, i_refPoint, i_axis0, i_axis1);
        }

        /// <summary>
        /// File name first, scaling factor second, matching GetStlFile's slots.
        /// </summary>
        public EResult SetStlFile(string i_filename, double i_scalingFactor)
        {
            return EngineValues.Set(this, "StlFile", 0, i_filename, i_scalingFactor);
        }

        /// <summary>
        /// Count 0; the three values line up with slots 0 to 2 of GetTweakPos.
        /// </summary>
        public EResult SetTweakPos(SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "TweakPos", 0, i_refPoint, i_axis0, i_axis1);
        }
    }

    partial class Workpiece
    {
        public EResult WriteToFaceMesh(EModelState i_modelState, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMesh(EModelState i_modelState, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Appends a subset entry under "FaceMeshSubset" with model state and write description,
        /// and returns its position in o_index. GetNumberOfFaceMeshSubsets sends the model state
        /// alone as its lookup argument.
        /// </summary>
        public EResult AddFaceMeshSubset(EModelState i_modelState, SWriteToFaceMeshDescription i_writeToFaceMeshDescription, out uint o_index)
        {
            return EngineValues.ListAdd(this, "FaceMeshSubset", out o_index, i_modelState, i_writeToFaceMeshDescription);
        }

        /// <summary>
        /// o_numComponents is 0 on return, which looks like a real count, so check the code first.
        /// </summary>
        public EResult CalcConnectedComponents(out uint o_numComponents)
        {
            o_numComponents = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both outputs are defaults here. A stored "Surface" or "Volume" is reached through
        /// GetSurface and GetVolume instead, but nothing here offers a stored distance.
        /// </summary>
        public EResult CalcDistance(EModelState i_modelState, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
        {
            o_distance = default(double);
            o_pointOnObject = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_profile is null on return because Profile is a class. GetProfile reads a stored
        /// profile under "Profile".
        /// </summary>
        public EResult CalcProfile(double i_accuracy, out Profile o_profile)
        {
            o_profile = default(Profile);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_profile is null on return; test the code before dereferencing it.
        /// </summary>
        public EResult CalcSliceProfile(EModelState i_modelState, SPoint3 i_originOfPlane, SVector3 i_axis0, SVector3 i_axis1, out Profile o_profile)
        {
            o_profile = default(Profile);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_surface is 0.0 on return. GetSurface reads "Surface" with the model state as lookup
        /// argument.
        /// </summary>
        public EResult CalcSurface(EModelState i_modelState, out double o_surface)
        {
            o_surface = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_volume is 0.0 on return. GetVolume reads "Volume" keyed by the model state.
        /// </summary>
        public EResult CalcVolume(EModelState i_modelState, out double o_volume)
        {
            o_volume = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this workpiece to EngineValues.Clone as the source; the copy comes back in
        /// o_clone.
        /// </summary>
        public EResult Clone(out Workpiece o_clone)
        {
            return EngineValues.Clone(this, out o_clone);
        }

        /// <summary>
        /// Static factory. The description is the only value passed to EngineValues.Create.
        /// </summary>
        public static EResult Create(WorkpieceDescription i_workpieceDescription, out Workpiece o_workpiece)
        {
            return EngineValues.Create(out o_workpiece, i_workpieceDescription);
        }

        /// <summary>
        /// o_workpiece is null on return, since Workpiece is a class.
        /// </summary>
        public static EResult CreateFromFile(string i_filename, out Workpiece o_workpiece)
        {
            o_workpiece = default(Workpiece);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_workpiece is null on return, so a caller that skips the code check will dereference
        /// null.
        /// </summary>
        public static EResult CreateFromMemory(SInputMemoryBuffer i_memoryBuffer, out Workpiece o_workpiece)
        {
            o_workpiece = default(Workpiece);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult ExportStl(EModelState i_modelState, string i_filename, double i_scalingFactor, bool i_binary)
        {
            return EngineValues.Check(this);
        }

        public EResult ExportStlWithPos(EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, string i_filename, double i_scalingFactor, bool i_binary)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Both arrays are null on return, not empty, so reading Length without checking the code
        /// throws.
        /// </summary>
        public EResult ExtractTriangles(out double[] o_vertexCoordinatesArray, out uint[] o_triangleIndicesArray)
        {
            o_vertexCoordinatesArray = default(double[]);
            o_triangleIndicesArray = default(uint[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// As in ExtractTriangles, both out arrays are null rather than empty.
        /// </summary>
        public EResult GenerateTriangles(out double[] o_vertexCoordinatesArray, out uint[] o_triangleIndicesArray)
        {
            o_vertexCoordinatesArray = default(double[]);
            o_triangleIndicesArray = default(uint[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// The connected-component index is the only lookup argument. Slot 0 is the minimum corner
        /// and slot 1 the maximum.
        /// </summary>
        public EResult GetBoundingBoxOfConnectedComponent(uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBoxOfConnectedComponent", new object[] { i_index }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Model state and subset index together form the lookup. The subset index is the value
        /// AddFaceMeshSubset returned for that model state.
        /// </summary>
        public EResult GetBoundingBoxOfFacesInFaceMeshSubset(EModelState i_modelState, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBoxOfFacesInFaceMeshSubset", new object[] { i_modelState, i_index }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is read as a bool.
        /// </summary>
        public EResult GetDefaultStateUpToDate(out bool o_stateUpToDate)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "DefaultStateUpToDate", null, out lo_values);
            o_stateUpToDate = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The model state is the lookup argument; slot 0 is read as a uint.
        /// </summary>
        public EResult GetNumberOfFaceMeshSubsets(EModelState i_modelState, out uint o_index)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFaceMeshSubsets", new object[] { i_modelState }, out lo_values);
            o_index = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup of "NumberOfFaces"; slot 0 is read as a uint.
        /// </summary>
        public EResult GetNumberOfFaces(out uint o_numFaces)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFaces", null, out lo_values);
            o_numFaces = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Model state and subset index select the entry; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFacesInFaceMeshSubset(EModelState i_modelState, uint i_index, out uint o_numFaces)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFacesInFaceMeshSubset", new object[] { i_modelState, i_index }, out lo_values);
            o_numFaces = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is read as a uint.
        /// </summary>
        public EResult GetNumberOfVertices(out uint o_numVertices)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfVertices", null, out lo_values);
            o_numVertices = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three slots, point, axis0 and axis1, in the order SetPos passes them.
        /// </summary>
        public EResult GetPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to a Profile reference.
        /// </summary>
        public EResult GetProfile(out Profile o_profile)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Profile", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both slots are 2-D points, minimum then maximum, unlike the 3-D bounding boxes above.
        /// </summary>
        public EResult GetProfileBoundingBox(out SPoint2 o_minPt, out SPoint2 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileBoundingBox", null, out lo_values);
            o_minPt = EngineValues.As<SPoint2>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint2>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is read as a double into o_spindlePosition.
        /// </summary>
        public EResult GetRevolveStateUpToDate(out double o_spindlePosition)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RevolveStateUpToDate", null, out lo_values);
            o_spindlePosition = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Point then direction, the order SetSpindleAxis passes them.
        /// </summary>
        public EResult GetSpindleAxis(out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleAxis", null, out lo_values);
            o_spindlePoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_spindleDirection = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The model state is the lookup argument; slot 0 is read as a double.
        /// </summary>
        public EResult GetSurface(EModelState i_modelState, out double o_surface)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Surface", new object[] { i_modelState }, out lo_values);
            o_surface = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by model state like GetSurface; slot 0 is a double.
        /// </summary>
        public EResult GetVolume(EModelState i_modelState, out double o_volume)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Volume", new object[] { i_modelState }, out lo_values);
            o_volume = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// o_length is 0.0 on return, which could pass for a hit at the ray start, so check the
        /// code.
        /// </summary>
        public EResult RayIntersection(EModelState i_modelState, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh, out double o_length)
        {
            o_length = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_lengths is null on return, not an empty array.
        /// </summary>
        public EResult RayIntersectionGrid(EModelState i_modelState, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY, out double[] o_lengths)
        {
            o_lengths = default(double[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult RemoveConnectedComponentByPoint(SPoint3 i_point, bool i_removeOtherComponent)
        {
            return EngineValues.Check(this);
        }

        public EResult Save(string i_filename, bool i_useCompression)
        {
            return EngineValues.Check(this);
        }

        public EResult Save_Old(string i_filename, bool i_useCompression)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The buffer output is default(SInputMemoryBuffer) on return.
        /// </summary>
        public EResult SaveToMemory(bool i_useCompression, out SInputMemoryBuffer o_memoryBuffer)
        {
            o_memoryBuffer = default(SInputMemoryBuffer);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Keyless store of point, axis0 and axis1, the slots GetPos reads back in that order.
        /// </summary>
        public EResult SetPos(SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "Pos", 0, i_point, i_axis0, i_axis1);
        }

        /// <summary>
        /// Count 0; GetSpindleAxis reads point from slot 0 and direction from slot 1.
        /// </summary>
        public EResult SetSpindleAxis(SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
        {
            return EngineValues.Set(this, "SpindleAxis", 0, i_spindlePoint, i_spindleDirection);
        }

        /// <summary>
        /// o_workpiece is null on return.
        /// </summary>
        public EResult SplitConnectedComponent(uint i_index, out Workpiece o_workpiece)
        {
            o_workpiece = default(Workpiece);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_workpiece is null on return; test the code before using it.
        /// </summary>
        public EResult SplitConnectedComponentByPoint(SPoint3 i_point, out Workpiece o_workpiece)
        {
            o_workpiece = default(Workpiece);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult WriteToFaceMeshFile(EModelState i_modelState, string i_filename)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshFileWithPos(EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, string i_filename)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithPos(EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }
    }

    partial class FaceMesh
    {
        public EResult AddTriangles(uint[] i_vertexArray, uint[] i_normalArray, SMaterial[] i_materialArray, uint[] i_faceIdArray)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Every output is a default on return, including o_isCylinder = false, which is
        /// indistinguishable from a real "not a cylinder" without the code.
        /// </summary>
        public EResult CalcCylinder(out bool o_isCylinder, out SPoint3 o_point, out SVector3 o_direction, out double o_radius)
        {
            o_isCylinder = default(bool);
            o_point = default(SPoint3);
            o_direction = default(SVector3);
            o_radius = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_point3Array is null on return.
        /// </summary>
        public EResult CalcFeatureEdges(out SPoint3[] o_point3Array)
        {
            o_point3Array = default(SPoint3[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both out arrays are null on return.
        /// </summary>
        public EResult CalcFeatureProfiles(out SFeatureProfile[] o_featureProfileArray, out SPoint3[] o_point3Array)
        {
            o_featureProfileArray = default(SFeatureProfile[]);
            o_point3Array = default(SPoint3[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Static factory without initial values; the mesh comes back through o_clientInstance.
        /// </summary>
        public static EResult Create(out FaceMesh o_clientInstance)
        {
            return EngineValues.Create(out o_clientInstance);
        }

        /// <summary>
        /// o_clientInstance is null on return, as FaceMesh is a class.
        /// </summary>
        public static EResult CreateFromFile(string i_filename, out FaceMesh o_clientInstance)
        {
            o_clientInstance = default(FaceMesh);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_clientInstance is null on return; the scaling factor is never applied.
        /// </summary>
        public static EResult CreateFromStlFile(string i_filename, double i_scalingFactor, out FaceMesh o_clientInstance)
        {
            o_clientInstance = default(FaceMesh);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_clientInstance is null on return.
        /// </summary>
        public static EResult CreateFromTriangles(float[] i_vertexArray, int[] i_triangleArray, out FaceMesh o_clientInstance)
        {
            o_clientInstance = default(FaceMesh);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult ExportStl(string i_filename, double i_scalingFactor, bool i_binary)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// The material index is the only lookup argument, and slot 0 is converted to an SMaterial.
        /// </summary>
        public EResult GetMaterial(uint i_index, out SMaterial o_material)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Material", new object[] { i_index }, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is read as a uint.
        /// </summary>
        public EResult GetNumberOfMaterials(out uint o_numberOfMaterials)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfMaterials", null, out lo_values);
            o_numberOfMaterials = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        public EResult Save(string i_filename, bool i_useCompression)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Material and force flag are stored together in one keyless entry, material first.
        /// </summary>
        public EResult SetMaterials(SMaterial i_material, bool i_forceMaterials)
        {
            return EngineValues.Set(this, "Materials", 0, i_material, i_forceMaterials);
        }

        public EResult Transform(STransformation3 i_transformation)
        {
            return EngineValues.Check(this);
        }
    }

    partial class CutDescription
    {
        /// <summary>
        /// Passes this description to EngineValues.Clone as the source; the copy comes back in
        /// o_obj.
        /// </summary>
        public EResult Clone(out CutDescription o_obj)
        {
            return EngineValues.Clone(this, out o_obj);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out CutDescription o_obj)
        {
            return EngineValues.Create(out o_obj);
        }

        /// <summary>
        /// Keyless lookup of "Accuracy"; slot 0 is a double.
        /// </summary>
        public EResult GetAccuracy(out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", null, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a bool.
        /// </summary>
        public EResult GetAdjustAxis1(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AdjustAxis1", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetApplyPos(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ApplyPos", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a double into o_optimalDistance.
        /// </summary>
        public EResult GetCollisionAccuracy(out double o_optimalDistance)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionAccuracy", null, out lo_values);
            o_optimalDistance = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the error barrier and slot 1 the warning barrier.
        /// </summary>
        public EResult GetCollisionBarriers(out double o_errorBarrier, out double o_warningBarrier)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionBarriers", null, out lo_values);
            o_errorBarrier = EngineValues.As<double>(lo_values, 0);
            o_warningBarrier = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The collision event value is the lookup argument, so each event kind has its own pair:
        /// show in slot 0, stop in slot 1.
        /// </summary>
        public EResult GetCollisionEvent(ECollisionEvent i_event, out bool o_show, out bool o_stop)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionEvent", new object[] { i_event }, out lo_values);
            o_show = EngineValues.As<bool>(lo_values, 0);
            o_stop = EngineValues.As<bool>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a bool.
        /// </summary>
        public EResult GetCollisionNoCollisionAtStart(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionNoCollisionAtStart", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EToolPart.
        /// </summary>
        public EResult GetCollisionToolPart(out EToolPart o_part)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionToolPart", null, out lo_values);
            o_part = EngineValues.As<EToolPart>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to ECollisionType.
        /// </summary>
        public EResult GetCollisionType(out ECollisionType o_type)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionType", null, out lo_values);
            o_type = EngineValues.As<ECollisionType>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetEnableOptimizationAtomic(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "EnableOptimizationAtomic", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetEnableOuterPreview(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "EnableOuterPreview", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same show and stop layout as GetCollisionEvent, but keyed by an ECutEvent value under
        /// the separate key "Event".
        /// </summary>
        public EResult GetEvent(ECutEvent i_event, out bool o_show, out bool o_stop)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Event", new object[] { i_event }, out lo_values);
            o_show = EngineValues.As<bool>(lo_values, 0);
            o_stop = EngineValues.As<bool>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless counterpart of SetMaterial below, which stores with count 0.
        /// </summary>
        public EResult GetMaterial(out SMaterial o_mat)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Material", null, out lo_values);
            o_mat = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a bool.
        /// </summary>
        public EResult GetMergeToolTraces(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MergeToolTraces", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a double angle.
        /// </summary>
        public EResult GetOrientationAngleBound(out double o_angle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OrientationAngleBound", null, out lo_values);
            o_angle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the target and slot 1 the limit, both in seconds as the key name states.
        /// </summary>
        public EResult GetRealTimeLimitSeconds(out double o_target, out double o_limit)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RealTimeLimitSeconds", null, out lo_values);
            o_target = EngineValues.As<double>(lo_values, 0);
            o_limit = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetRemovalVolumeConnectedComponents(out double o_volume)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RemovalVolumeConnectedComponents", null, out lo_values);
            o_volume = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the lower border and slot 1 the upper border.
        /// </summary>
        public EResult GetRespectAccuracyIntervalOnMillToolAxis(out double o_lowerBorder, out double o_upperBorder)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RespectAccuracyIntervalOnMillToolAxis", null, out lo_values);
            o_lowerBorder = EngineValues.As<double>(lo_values, 0);
            o_upperBorder = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetSingleAccuracy(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SingleAccuracy", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// One entry holds three values of different types: the Tool reference in slot 0, the
        /// TechMotionContainer in slot 1 and the ETech value in slot 2.
        /// </summary>
        public EResult GetTool(out Tool o_tool, out TechMotionContainer o_techMotionContainer, out ETech o_tech)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Tool", null, out lo_values);
            o_tool = EngineValues.As<Tool>(lo_values, 0);
            o_techMotionContainer = EngineValues.As<TechMotionContainer>(lo_values, 1);
            o_tech = EngineValues.As<ETech>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is a motion index and slot 1 a fraction; the same pair appears in
        /// GetToolMotionStart.
        /// </summary>
        public EResult GetToolMotionEnd(out uint o_indexMotion, out double o_fraction)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolMotionEnd", null, out lo_values);
            o_indexMotion = EngineValues.As<uint>(lo_values, 0);
            o_fraction = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Same index and fraction layout as GetToolMotionEnd, under "ToolMotionStart".
        /// </summary>
        public EResult GetToolMotionStart(out uint o_indexMotion, out double o_fraction)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolMotionStart", null, out lo_values);
            o_indexMotion = EngineValues.As<uint>(lo_values, 0);
            o_fraction = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetTotallyInsideTest(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TotallyInsideTest", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetUseGPUAcceleration(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "UseGPUAcceleration", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Four slots, workpiece, point, axis0 and axis1, in the order SetWorkpiece passes them.
        /// </summary>
        public EResult GetWorkpiece(out Workpiece o_workpiece, out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Workpiece", null, out lo_values);
            o_workpiece = EngineValues.As<Workpiece>(lo_values, 0);
            o_point = EngineValues.As<SPoint3>(lo_values, 1);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// Count 0, matching the null lookup arguments of GetMaterial.
        /// </summary>
        public EResult SetMaterial(SMaterial i_material)
        {
            return EngineValues.Set(this, "Material", 0, i_material);
        }

        /// <summary>
        /// The workpiece reference and its placement go into one keyless entry, workpiece first.
        /// </summary>
        public EResult SetWorkpiece(Workpiece i_workpiece, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "Workpiece", 0, i_workpiece, i_point, i_axis0, i_axis1);
        }
    }

    partial class WireToolDescription
    {
        /// <summary>
        /// The count 1 equals the single lookup argument, the model, that GetMaterial of this class
        /// sends; the material follows as the stored value.
        /// </summary>
        public EResult SetMaterial(EModel i_model, SMaterial i_material)
        {
            return EngineValues.Set(this, "Material", 1, i_model, i_material);
        }

        /// <summary>
        /// Passes this description to EngineValues.Clone; the copy comes back in
        /// o_wireToolDescription.
        /// </summary>
        public EResult Clone(out WireToolDescription o_wireToolDescription)
        {
            return EngineValues.Clone(this, out o_wireToolDescription);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out WireToolDescription o_wireToolDescription)
        {
            return EngineValues.Create(out o_wireToolDescription);
        }

        /// <summary>
        /// Only the model is sent as lookup argument. Wire tool descriptions have no tool-part key,
        /// unlike MillToolDescription.
        /// </summary>
        public EResult GetAccuracy(EModel i_model, out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_model }, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three radii in slots 0 to 2: material removal, collision and render.
        /// </summary>
        public EResult GetCutter(out double o_radiusMaterialRemoval, out double o_radiusCollision, out double o_radiusRender)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Cutter", null, out lo_values);
            o_radiusMaterialRemoval = EngineValues.As<double>(lo_values, 0);
            o_radiusCollision = EngineValues.As<double>(lo_values, 1);
            o_radiusRender = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// The model is the sole lookup argument; slot 0 is a double.
        /// </summary>
        public EResult GetFaceAngle(EModel i_model, out double o_faceAngle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceAngle", new object[] { i_model }, out lo_values);
            o_faceAngle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by model; slot 0 is a uint.
        /// </summary>
        public EResult GetFaceId(EModel i_model, out uint o_faceId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceId", new object[] { i_model }, out lo_values);
            o_faceId = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by model, the value SetMaterial passes first with count 1.
        /// </summary>
        public EResult GetMaterial(EModel i_model, out SMaterial o_material)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Material", new object[] { i_model }, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Four SolidDescription references: collision 0, render 0, collision 1 and render 1, at
        /// slots 0 to 3.
        /// </summary>
        public EResult GetShank(out SolidDescription o_collisionDescription0, out SolidDescription o_renderDescription0, out SolidDescription o_collisionDescription1, out SolidDescription o_renderDescription1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Shank", null, out lo_values);
            o_collisionDescription0 = EngineValues.As<SolidDescription>(lo_values, 0);
            o_renderDescription0 = EngineValues.As<SolidDescription>(lo_values, 1);
            o_collisionDescription1 = EngineValues.As<SolidDescription>(lo_values, 2);
            o_renderDescription1 = EngineValues.As<SolidDescription>(lo_values, 3);
            return lo_result;
        }
    }

    partial class MillTool
    {
        /// <summary>
        /// Appends under "FaceMeshSubset" with tool part, model and description. The returned
        /// o_index is the subset index that the "InFaceMeshSubset" getters take after tool part and
        /// model.
        /// </summary>
        public EResult AddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription, out uint o_index)
        {
            return EngineValues.ListAdd(this, "FaceMeshSubset", out o_index, i_toolPart, i_model, i_writeToFaceMeshDescription);
        }

        /// <summary>
        /// Both corners are defaults on return. GetBoundingBox reads "BoundingBox" for the same
        /// tool part and model instead.
        /// </summary>
        public EResult CalcBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            o_minPt = default(SPoint3);
            o_maxPt = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both outputs are defaults on return, with o_distance at 0.0.
        /// </summary>
        public EResult CalcDistance(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
        {
            o_distance = default(double);
            o_pointOnObject = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_volume is 0.0 on return. GetVolume reads "Volume" keyed by the same tool part and
        /// model.
        /// </summary>
        public EResult CalcVolume(EToolPart i_toolPart, EModel i_model, out double o_volume)
        {
            o_volume = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this tool to EngineValues.Clone; the copy comes back in o_millTool.
        /// </summary>
        public EResult Clone(out MillTool o_millTool)
        {
            return EngineValues.Clone(this, out o_millTool);
        }

        /// <summary>
        /// Static factory built from a MillToolDescription, the one value passed to
        /// EngineValues.Create.
        /// </summary>
        public static EResult Create(MillToolDescription i_millToolDescription, out MillTool o_millTool)
        {
            return EngineValues.Create(out o_millTool, i_millToolDescription);
        }

        /// <summary>
        /// Tool part and model are the lookup arguments; slot 0 is a double.
        /// </summary>
        public EResult GetAccuracy(EToolPart i_toolPart, EModel i_model, out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_toolPart, i_model }, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; slot 0 is the minimum corner and slot 1 the maximum.
        /// </summary>
        public EResult GetBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBox", new object[] { i_toolPart, i_model }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part, model and subset index, in that order, form the lookup.
        /// </summary>
        public EResult GetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBoxOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a uint count.
        /// </summary>
        public EResult GetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model, out uint o_numberOfSubsets)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFaceMeshSubsets", new object[] { i_toolPart, i_model }, out lo_values);
            o_numberOfSubsets = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three lookup arguments, as in GetBoundingBoxOfFacesInFaceMeshSubset; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out uint o_numberOfFaces)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            o_numberOfFaces = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Two slots, position and orientation, in the order SetPos passes them. The mill tool has
        /// one axis, where TurnTool uses two.
        /// </summary>
        public EResult GetPos(out SPoint3 o_pos, out SVector3 o_ori)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", null, out lo_values);
            o_pos = EngineValues.As<SPoint3>(lo_values, 0);
            o_ori = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part and model select the entry, and slot 0 is converted to a Profile reference.
        /// </summary>
        public EResult GetProfileRevolve(EToolPart i_toolPart, EModel i_model, out Profile o_profile)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileRevolve", new object[] { i_toolPart, i_model }, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Tool part and model select the entry; slot 0 is a double.
        /// </summary>
        public EResult GetVolume(EToolPart i_toolPart, EModel i_model, out double o_volume)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Volume", new object[] { i_toolPart, i_model }, out lo_values);
            o_volume = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// o_t is 0.0 on return.
        /// </summary>
        public EResult RayIntersection(EToolPart i_toolPart, EModel i_model, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh, out double o_t)
        {
            o_t = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_ts is null on return.
        /// </summary>
        public EResult RayIntersectionGrid(EToolPart i_toolPart, EModel i_model, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY, out double[] o_ts)
        {
            o_ts = default(double[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Count 0; GetPos reads the position from slot 0 and the orientation from slot 1.
        /// </summary>
        public EResult SetPos(SPoint3 i_pos, SVector3 i_ori)
        {
            return EngineValues.Set(this, "Pos", 0, i_pos, i_ori);
        }

        public EResult WriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, SVector3 i_axis, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }
    }

    partial class Global
    {
        /// <summary>
        /// o_affectedRegion is null on return, since Solid is a class.
        /// </summary>
        public static EResult CalcAffectedRegion(CutDescription i_cutDescription, out Solid o_affectedRegion)
        {
            o_affectedRegion = default(Solid);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }
    }

    partial class CheckGeometryResult
    {
        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out CheckGeometryResult o_object)
        {
            return EngineValues.Create(out o_object);
        }

        /// <summary>
        /// Two uint arrays from slots 0 and 1. The names suggest the pairs are split across the two
        /// arrays at equal positions.
        /// </summary>
        public EResult GetIntersectingFacePairs(out uint[] o_intersectingFacePairsArray0, out uint[] o_intersectingFacePairsArray1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "IntersectingFacePairs", null, out lo_values);
            o_intersectingFacePairsArray0 = EngineValues.As<uint[]>(lo_values, 0);
            o_intersectingFacePairsArray1 = EngineValues.As<uint[]>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfIntersectingFacePairs(out uint o_numberOfIntersectingFacePairs)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfIntersectingFacePairs", null, out lo_values);
            o_numberOfIntersectingFacePairs = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfVertexIssues(out uint o_numberOfVertexIssues)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfVertexIssues", null, out lo_values);
            o_numberOfVertexIssues = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to a uint array.
        /// </summary>
        public EResult GetVertexIssues(out uint[] o_vertexIssues)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "VertexIssues", null, out lo_values);
            o_vertexIssues = EngineValues.As<uint[]>(lo_values, 0);
            return lo_result;
        }
    }

    partial class WorkpieceRenderDescription
    {
        /// <summary>
        /// Passes this description to EngineValues.Clone as the source; the copy comes back in ret.
        /// </summary>
        public EResult Clone(out WorkpieceRenderDescription ret)
        {
            return EngineValues.Clone(this, out ret);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out WorkpieceRenderDescription ret)
        {
            return EngineValues.Create(out ret);
        }

        /// <summary>
        /// Slot 0 is converted to EClippingMode.
        /// </summary>
        public EResult GetClippingMode(out EClippingMode ret)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingMode", null, out lo_values);
            ret = EngineValues.As<EClippingMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to an SColor array, the one value SetClippingPlaneColors passes.
        /// </summary>
        public EResult GetClippingPlaneColors(out SColor[] o_colorsArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingPlaneColors", null, out lo_values);
            o_colorsArray = EngineValues.As<SColor[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Normals in slot 0 and distances in slot 1, the two arrays SetClippingPlanes passes in
        /// that order.
        /// </summary>
        public EResult GetClippingPlanes(out SVector3[] o_normalsArray, out double[] o_distancesArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingPlanes", null, out lo_values);
            o_normalsArray = EngineValues.As<SVector3[]>(lo_values, 0);
            o_distancesArray = EngineValues.As<double[]>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a signed int, unlike the uint subset indices returned by the Add
        /// methods.
        /// </summary>
        public EResult GetFaceMeshSubset(out int o_index)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceMeshSubset", null, out lo_values);
            o_index = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EModelState.
        /// </summary>
        public EResult GetModelState(out EModelState ret)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ModelState", null, out lo_values);
            ret = EngineValues.As<EModelState>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EOutlineMode.
        /// </summary>
        public EResult GetOutline(out EOutlineMode ret)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Outline", null, out lo_values);
            ret = EngineValues.As<EOutlineMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Four slots, edge angle, line width, line colour and transparency, in the order
        /// SetOutlineProperties passes them.
        /// </summary>
        public EResult GetOutlineProperties(out double o_edgeAngle, out double o_lineWidth, out SColor o_lineColor, out double o_transparency)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OutlineProperties", null, out lo_values);
            o_edgeAngle = EngineValues.As<double>(lo_values, 0);
            o_lineWidth = EngineValues.As<double>(lo_values, 1);
            o_lineColor = EngineValues.As<SColor>(lo_values, 2);
            o_transparency = EngineValues.As<double>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// Material in slot 0 and factor in slot 1, matching SetOverrideMaterial.
        /// </summary>
        public EResult GetOverrideMaterial(out SMaterial o_material, out double o_overrideFactor)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OverrideMaterial", null, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            o_overrideFactor = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetTransparency(out double ret)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Transparency", null, out lo_values);
            ret = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count 0; the colour array is stored as one value.
        /// </summary>
        public EResult SetClippingPlaneColors(SColor[] i_colorsArray)
        {
            return EngineValues.Set(this, "ClippingPlaneColors", 0, i_colorsArray);
        }

        /// <summary>
        /// Both arrays go into one keyless entry, normals first, as GetClippingPlanes reads them.
        /// </summary>
        public EResult SetClippingPlanes(SVector3[] i_normalsArray, double[] i_distancesArray)
        {
            return EngineValues.Set(this, "ClippingPlanes", 0, i_normalsArray, i_distancesArray);
        }

        /// <summary>
        /// Four values in the slot order GetOutlineProperties reads.
        /// </summary>
        public EResult SetOutlineProperties(double i_edgeAngle, double i_lineWidth, SColor i_lineColor, double i_transparency)
        {
            return EngineValues.Set(this, "OutlineProperties", 0, i_edgeAngle, i_lineWidth, i_lineColor, i_transparency);
        }

        /// <summary>
        /// Material first, factor second, as GetOverrideMaterial expects.
        /// </summary>
        public EResult SetOverrideMaterial(SMaterial i_material, double i_overrideFactor)
        {
            return EngineValues.Set(this, "OverrideMaterial", 0, i_material, i_overrideFactor);
        }
    }

    partial class PolygonCuttingMotionContainer
    {
        /// <summary>
        /// Appends under "Arc" with six values, centre, plane normal, end point, full turns,
        /// cutting flag and mark, and returns the new entry's position.
        /// </summary>
        public EResult AddArc(SPoint3 i_arcCenter, SVector3 i_arcPlaneNormal, SPoint3 i_endPoint, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Arc", out o_index, i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, i_cutting, i_mark);
        }

        /// <summary>
        /// Appends under "Translation" with end point, cutting flag and mark; the index comes back
        /// in o_index.
        /// </summary>
        public EResult AddTranslation(SPoint3 i_endPoint, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Translation", out o_index, i_endPoint, i_cutting, i_mark);
        }

        /// <summary>
        /// Static factory passing nine values in parameter order: start point, two start axes,
        /// spindle point and direction, workpiece and tool turns, then workpiece and tool angles.
        /// </summary>
        public static EResult Create(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection, uint i_turnsWp, uint i_turnsTool, double i_angleWp, double i_angleTool, out PolygonCuttingMotionContainer o_container)
        {
            return EngineValues.Create(out o_container, i_startPoint, i_startAxis0, i_startAxis1, i_spindlePoint, i_spindleDirection, i_turnsWp, i_turnsTool, i_angleWp, i_angleTool);
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetAngleTool(out double o_angle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AngleTool", null, out lo_values);
            o_angle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetAngleWp(out double o_angle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "AngleWp", null, out lo_values);
            o_angle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Nine slots: centre, normal, start, end, axis0, axis1, full turns, cutting flag and mark.
        /// The i_index is the position that AddArc returned.
        /// </summary>
        public EResult GetArc(uint i_index, out SPoint3 o_arcCenter, out SVector3 o_arcPlaneNormal, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Arc", new object[] { i_index }, out lo_values);
            o_arcCenter = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcPlaneNormal = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 5);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 6);
            o_cutting = EngineValues.As<bool>(lo_values, 7);
            o_mark = EngineValues.As<uint>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// Three slots: point, axis0, axis1.
        /// </summary>
        public EResult GetLastPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LastPos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Motion index and fraction form the lookup; slots 0 to 2 give point and the two axes.
        /// </summary>
        public EResult GetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", new object[] { i_index, i_fraction }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetSize(out uint o_size)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Size", null, out lo_values);
            o_size = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Point in slot 0 and direction in slot 1.
        /// </summary>
        public EResult GetSpindleAxis(out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleAxis", null, out lo_values);
            o_spindlePoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_spindleDirection = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Slots 0 to 2 follow the first three values passed to Create.
        /// </summary>
        public EResult GetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0, out SVector3 o_startAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StartPos", null, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Six slots: start, end, axis0, axis1, cutting flag and mark.
        /// </summary>
        public EResult GetTranslation(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Translation", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 3);
            o_cutting = EngineValues.As<bool>(lo_values, 4);
            o_mark = EngineValues.As<uint>(lo_values, 5);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetTurnsTool(out uint o_turns)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TurnsTool", null, out lo_values);
            o_turns = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetTurnsWp(out uint o_turns)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TurnsWp", null, out lo_values);
            o_turns = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// o_type is default(EMotionType) on return.
        /// </summary>
        public EResult MotionGetType(uint i_index, out EMotionType o_type)
        {
            o_type = default(EMotionType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Reset(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection, uint i_turnsWp, uint i_turnsTool, double i_angleWp, double i_angleTool)
        {
            return EngineValues.Check(this);
        }
    }

    partial class SolidRenderDescription
    {
        /// <summary>
        /// Passes this description to EngineValues.Clone; the copy comes back in o_clone.
        /// </summary>
        public EResult Clone(out SolidRenderDescription o_clone)
        {
            return EngineValues.Clone(this, out o_clone);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out SolidRenderDescription o_handle)
        {
            return EngineValues.Create(out o_handle);
        }

        /// <summary>
        /// Slot 0 is converted to EClippingMode.
        /// </summary>
        public EResult GetClippingMode(out EClippingMode o_status)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingMode", null, out lo_values);
            o_status = EngineValues.As<EClippingMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the colour array stored by SetClippingPlaneColors.
        /// </summary>
        public EResult GetClippingPlaneColors(out SColor[] o_colorsArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingPlaneColors", null, out lo_values);
            o_colorsArray = EngineValues.As<SColor[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Normals in slot 0 and distances in slot 1.
        /// </summary>
        public EResult GetClippingPlanes(out SVector3[] o_normalsArray, out double[] o_distancesArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingPlanes", null, out lo_values);
            o_normalsArray = EngineValues.As<SVector3[]>(lo_values, 0);
            o_distancesArray = EngineValues.As<double[]>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a signed int.
        /// </summary>
        public EResult GetFaceMeshSubset(out int o_meshIndex)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceMeshSubset", null, out lo_values);
            o_meshIndex = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EModel. WorkpieceRenderDescription has no such getter.
        /// </summary>
        public EResult GetModel(out EModel o_viewModel)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Model", null, out lo_values);
            o_viewModel = EngineValues.As<EModel>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EModelState.
        /// </summary>
        public EResult GetModelState(out EModelState o_modelState)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ModelState", null, out lo_values);
            o_modelState = EngineValues.As<EModelState>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EOutlineMode.
        /// </summary>
        public EResult GetOutline(out EOutlineMode o_drawOutline)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Outline", null, out lo_values);
            o_drawOutline = EngineValues.As<EOutlineMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same four-slot layout as SetOutlineProperties: edge angle, width, colour, transparency.
        /// </summary>
        public EResult GetOutlineProperties(out double o_edgeAngle, out double o_lineWidth, out SColor o_lineColor, out double o_transparency)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OutlineProperties", null, out lo_values);
            o_edgeAngle = EngineValues.As<double>(lo_values, 0);
            o_lineWidth = EngineValues.As<double>(lo_values, 1);
            o_lineColor = EngineValues.As<SColor>(lo_values, 2);
            o_transparency = EngineValues.As<double>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// Material in slot 0 and factor in slot 1.
        /// </summary>
        public EResult GetOverrideMaterial(out SMaterial o_material, out double o_overrideFactor)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OverrideMaterial", null, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            o_overrideFactor = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetTransparency(out double o_trans)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Transparency", null, out lo_values);
            o_trans = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count 0; the colour array is one stored value.
        /// </summary>
        public EResult SetClippingPlaneColors(SColor[] i_colorsArray)
        {
            return EngineValues.Set(this, "ClippingPlaneColors", 0, i_colorsArray);
        }

        /// <summary>
        /// Normals then distances, the order GetClippingPlanes reads.
        /// </summary>
        public EResult SetClippingPlanes(SVector3[] i_normalsArray, double[] i_distancesArray)
        {
            return EngineValues.Set(this, "ClippingPlanes", 0, i_normalsArray, i_distancesArray);
        }

        /// <summary>
        /// Four values in the slot order of GetOutlineProperties.
        /// </summary>
        public EResult SetOutlineProperties(double i_edgeAngle, double i_lineWidth, SColor i_lineColor, double i_transparency)
        {
            return EngineValues.Set(this, "OutlineProperties", 0, i_edgeAngle, i_lineWidth, i_lineColor, i_transparency);
        }

        /// <summary>
        /// Material first, factor second.
        /// </summary>
        public EResult SetOverrideMaterial(SMaterial i_material, double i_overrideFactor)
        {
            return EngineValues.Set(this, "OverrideMaterial", 0, i_material, i_overrideFactor);
        }
    }

    partial class SolidMotionContainer
    {
        /// <summary>
        /// Appends under "Arc" with centre, plane normal, end point and full turns. Solid motions
        /// carry no cutting flag or mark.
        /// </summary>
        public EResult AddArc(SPoint3 i_arcCenter, SVector3 i_arcPlaneNormal, SPoint3 i_endPoint, uint i_numberOfFullTurns, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Arc", out o_index, i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns);
        }

        /// <summary>
        /// Like AddArc, with the two end axes appended after the turn count.
        /// </summary>
        public EResult AddArcWithOriChange(SPoint3 i_arcCenter, SVector3 i_arcPlaneNormal, SPoint3 i_endPoint, uint i_numberOfFullTurns, SVector3 i_endAxis0, SVector3 i_endAxis1, out uint o_index)
        {
            return EngineValues.ListAdd(this, "ArcWithOriChange", out o_index, i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_endAxis1);
        }

        /// <summary>
        /// Appends under "Helix" with axis point, axis direction, end point and full turns.
        /// </summary>
        public EResult AddHelix(SPoint3 i_helixAxisPoint, SVector3 i_helixAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Helix", out o_index, i_helixAxisPoint, i_helixAxisDirection, i_endPoint, i_numberOfFullTurns);
        }

        /// <summary>
        /// Like AddHelix, with end axes 0 and 1 after the turn count.
        /// </summary>
        public EResult AddHelixWithOriChange(SPoint3 i_helixAxisPoint, SVector3 i_helixAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, SVector3 i_endAxis0, SVector3 i_endAxis1, out uint o_index)
        {
            return EngineValues.ListAdd(this, "HelixWithOriChange", out o_index, i_helixAxisPoint, i_helixAxisDirection, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_endAxis1);
        }

        /// <summary>
        /// Stores only the two end axes, so the motion changes orientation and keeps the position.
        /// </summary>
        public EResult AddOriChange(SVector3 i_endAxis0, SVector3 i_endAxis1, out uint o_index)
        {
            return EngineValues.ListAdd(this, "OriChange", out o_index, i_endAxis0, i_endAxis1);
        }

        /// <summary>
        /// Every output is a default on return. o_index is 0, which is also a valid list position,
        /// so a caller must not use it without checking the code.
        /// </summary>
        public EResult AddRotation(SPoint3 i_rotationAxisPoint, SVector3 i_rotationAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, out SVector3 o_endAxis0, out SVector3 o_endAxis1, out uint o_index)
        {
            o_endAxis0 = default(SVector3);
            o_endAxis1 = default(SVector3);
            o_index = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Unlike the other Add methods here, the spindle point and direction come first and the
        /// end point last.
        /// </summary>
        public EResult AddSpinTranslation(SPoint3 i_spindlePoint, SVector3 i_spindleDirection, SPoint3 i_endPoint, out uint o_index)
        {
            return EngineValues.ListAdd(this, "SpinTranslation", out o_index, i_spindlePoint, i_spindleDirection, i_endPoint);
        }

        /// <summary>
        /// Appends under "Translation" with the end point only.
        /// </summary>
        public EResult AddTranslation(SPoint3 i_endPoint, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Translation", out o_index, i_endPoint);
        }

        /// <summary>
        /// End point first, then the two end axes.
        /// </summary>
        public EResult AddTranslationWithOriChange(SPoint3 i_endPoint, SVector3 i_endAxis0, SVector3 i_endAxis1, out uint o_index)
        {
            return EngineValues.ListAdd(this, "TranslationWithOriChange", out o_index, i_endPoint, i_endAxis0, i_endAxis1);
        }

        /// <summary>
        /// Static factory passing start point and two start axes; GetStartPos reads them back in
        /// that order.
        /// </summary>
        public static EResult Create(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, out SolidMotionContainer o_newMotionContainer)
        {
            return EngineValues.Create(out o_newMotionContainer, i_startPoint, i_startAxis0, i_startAxis1);
        }

        /// <summary>
        /// Seven slots. Full turns sits last, at slot 6, after the start and end points and the two
        /// axes.
        /// </summary>
        public EResult GetArc(uint i_index, out SPoint3 o_arcCenter, out SVector3 o_arcPlaneNormal, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1, out uint o_numberOfFullTurns)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Arc", new object[] { i_index }, out lo_values);
            o_arcCenter = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcPlaneNormal = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 5);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 6);
            return lo_result;
        }

        /// <summary>
        /// Nine slots. Start and end axes alternate, start axis0 at 4, end axis0 at 5, start axis1
        /// at 6, end axis1 at 7, and the turn count comes last at 8.
        /// </summary>
        public EResult GetArcWithOriChange(uint i_index, out SPoint3 o_arcCenter, out SVector3 o_arcPlaneNormal, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out uint o_numberOfFullTurns)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ArcWithOriChange", new object[] { i_index }, out lo_values);
            o_arcCenter = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcPlaneNormal = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 6);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 7);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// Same seven-slot layout as GetArc, with axis point and direction in place of centre and
        /// normal.
        /// </summary>
        public EResult GetHelix(uint i_index, out SPoint3 o_helixAxisPoint, out SVector3 o_helixAxisDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1, out uint o_numberOfFullTurns)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Helix", new object[] { i_index }, out lo_values);
            o_helixAxisPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_helixAxisDirection = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 5);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 6);
            return lo_result;
        }

        /// <summary>
        /// The layout differs from GetArcWithOriChange: full turns is at slot 4, directly after the
        /// end point, and the four axes follow at 5 to 8.
        /// </summary>
        public EResult GetHelixWithOriChange(uint i_index, out SPoint3 o_helixAxisPoint, out SVector3 o_helixAxisDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out uint o_numberOfFullTurns, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "HelixWithOriChange", new object[] { i_index }, out lo_values);
            o_helixAxisPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_helixAxisDirection = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 4);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 6);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 7);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// Three slots: point, axis0, axis1.
        /// </summary>
        public EResult GetLastPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LastPos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// One point plus start and end of both axes, at slots 0 to 4.
        /// </summary>
        public EResult GetOriChange(uint i_index, out SPoint3 o_point, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OriChange", new object[] { i_index }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 3);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 4);
            return lo_result;
        }

        /// <summary>
        /// Motion index and fraction form the lookup; slots 0 to 2 give point and both axes.
        /// </summary>
        public EResult GetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", new object[] { i_index, i_fraction }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Full turns sits at slot 2, right after the axis point and direction. Start and end
        /// points follow at 3 and 4, then the four axes.
        /// </summary>
        public EResult GetRotation(uint i_index, out SPoint3 o_rotationAxisPoint, out SVector3 o_rotationAxisDirection, out uint o_numberOfFullTurns, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Rotation", new object[] { i_index }, out lo_values);
            o_rotationAxisPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_rotationAxisDirection = EngineValues.As<SVector3>(lo_values, 1);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 2);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 4);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 6);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 7);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetSize(out uint o_num)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Size", null, out lo_values);
            o_num = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Spindle point and direction first, as AddSpinTranslation takes them, then start, end and
        /// the two axes.
        /// </summary>
        public EResult GetSpinTranslation(uint i_index, out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpinTranslation", new object[] { i_index }, out lo_values);
            o_spindlePoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_spindleDirection = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 5);
            return lo_result;
        }

        /// <summary>
        /// Three slots in the order Create receives them.
        /// </summary>
        public EResult GetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0, out SVector3 o_startAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StartPos", null, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Four slots: start, end, axis0, axis1.
        /// </summary>
        public EResult GetTranslation(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Translation", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// Start and end points, then start and end axis0, then start and end axis1.
        /// </summary>
        public EResult GetTranslationWithOriChange(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TranslationWithOriChange", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 3);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 4);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 5);
            return lo_result;
        }

        /// <summary>
        /// o_type is default(EMotionType) on return.
        /// </summary>
        public EResult MotionGetType(uint i_index, out EMotionType o_type)
        {
            o_type = default(EMotionType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Reset(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1)
        {
            return EngineValues.Check(this);
        }
    }

    partial class MillMotionContainer
    {
        /// <summary>
        /// Appends under "Arc" with centre, normal, end point, full turns, cutting flag and mark.
        /// </summary>
        public EResult AddArc(SPoint3 i_arcCenter, SVector3 i_arcPlaneNormal, SPoint3 i_endPoint, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Arc", out o_index, i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, i_cutting, i_mark);
        }

        /// <summary>
        /// Mill motions carry one axis, so only end axis0 is added between turn count and cutting
        /// flag.
        /// </summary>
        public EResult AddArcWithOriChange(SPoint3 i_arcCenter, SVector3 i_arcPlaneNormal, SPoint3 i_endPoint, uint i_numberOfFullTurns, SVector3 i_endAxis0, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "ArcWithOriChange", out o_index, i_arcCenter, i_arcPlaneNormal, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_cutting, i_mark);
        }

        /// <summary>
        /// Axis point, axis direction, end point, full turns, cutting flag and mark.
        /// </summary>
        public EResult AddHelix(SPoint3 i_helixAxisPoint, SVector3 i_helixAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Helix", out o_index, i_helixAxisPoint, i_helixAxisDirection, i_endPoint, i_numberOfFullTurns, i_cutting, i_mark);
        }

        /// <summary>
        /// Like AddHelix, with end axis0 after the turn count.
        /// </summary>
        public EResult AddHelixWithOriChange(SPoint3 i_helixAxisPoint, SVector3 i_helixAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, SVector3 i_endAxis0, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "HelixWithOriChange", out o_index, i_helixAxisPoint, i_helixAxisDirection, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_cutting, i_mark);
        }

        /// <summary>
        /// Stores end axis0, cutting flag and mark; the position does not change.
        /// </summary>
        public EResult AddOriChange(SVector3 i_endAxis0, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "OriChange", out o_index, i_endAxis0, i_cutting, i_mark);
        }

        /// <summary>
        /// Outputs are defaults on return. o_index 0 looks like a valid position, so check the code
        /// first.
        /// </summary>
        public EResult AddRotation(SPoint3 i_rotationAxisPoint, SVector3 i_rotationAxisDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out SVector3 o_endAxis0, out uint o_index)
        {
            o_endAxis0 = default(SVector3);
            o_index = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// End point, cutting flag and mark go into one "Translation" entry.
        /// </summary>
        public EResult AddTranslation(SPoint3 i_endPoint, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Translation", out o_index, i_endPoint, i_cutting, i_mark);
        }

        /// <summary>
        /// End point, end axis0, cutting flag and mark.
        /// </summary>
        public EResult AddTranslationWithOriChange(SPoint3 i_endPoint, SVector3 i_endAxis0, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "TranslationWithOriChange", out o_index, i_endPoint, i_endAxis0, i_cutting, i_mark);
        }

        /// <summary>
        /// Static factory with start point and a single start axis, the pair GetStartPos reads
        /// back.
        /// </summary>
        public static EResult Create(SPoint3 i_startPoint, SVector3 i_startAxis0, out MillMotionContainer o_millMotionContainer)
        {
            return EngineValues.Create(out o_millMotionContainer, i_startPoint, i_startAxis0);
        }

        /// <summary>
        /// o_millMotionContainer is null on return, as the type is a class.
        /// </summary>
        public static EResult CreateWithArray(SPoint3[] i_pointsArray, SVector3[] i_axesArray0, out MillMotionContainer o_millMotionContainer)
        {
            o_millMotionContainer = default(MillMotionContainer);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Eight slots: centre, normal, start, end, axis0, full turns, cutting flag and mark.
        /// </summary>
        public EResult GetArc(uint i_index, out SPoint3 o_arcCenter, out SVector3 o_arcPlaneNormal, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Arc", new object[] { i_index }, out lo_values);
            o_arcCenter = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcPlaneNormal = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 5);
            o_cutting = EngineValues.As<bool>(lo_values, 6);
            o_mark = EngineValues.As<uint>(lo_values, 7);
            return lo_result;
        }

        /// <summary>
        /// Turn count at slot 4, then start and end axis0 at 5 and 6, cutting flag at 7 and mark at
        /// 8.
        /// </summary>
        public EResult GetArcWithOriChange(uint i_index, out SPoint3 o_arcCenter, out SVector3 o_arcPlaneNormal, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out uint o_numberOfFullTurns, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ArcWithOriChange", new object[] { i_index }, out lo_values);
            o_arcCenter = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcPlaneNormal = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 4);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 6);
            o_cutting = EngineValues.As<bool>(lo_values, 7);
            o_mark = EngineValues.As<uint>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// Same eight-slot order as GetArc, with helix axis point and direction first.
        /// </summary>
        public EResult GetHelix(uint i_index, out SPoint3 o_helixAxisPoint, out SVector3 o_helixAxisDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Helix", new object[] { i_index }, out lo_values);
            o_helixAxisPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_helixAxisDirection = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 5);
            o_cutting = EngineValues.As<bool>(lo_values, 6);
            o_mark = EngineValues.As<uint>(lo_values, 7);
            return lo_result;
        }

        /// <summary>
        /// Same nine-slot order as GetArcWithOriChange.
        /// </summary>
        public EResult GetHelixWithOriChange(uint i_index, out SPoint3 o_helixAxisPoint, out SVector3 o_helixAxisDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out uint o_numberOfFullTurns, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "HelixWithOriChange", new object[] { i_index }, out lo_values);
            o_helixAxisPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_helixAxisDirection = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 4);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 6);
            o_cutting = EngineValues.As<bool>(lo_values, 7);
            o_mark = EngineValues.As<uint>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// Two slots, point and axis0, since mill motions have no second axis.
        /// </summary>
        public EResult GetLastPos(out SPoint3 o_point, out SVector3 o_axis0)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LastPos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Point, start and end axis0, cutting flag and mark.
        /// </summary>
        public EResult GetOriChange(uint i_index, out SPoint3 o_point, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OriChange", new object[] { i_index }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_cutting = EngineValues.As<bool>(lo_values, 3);
            o_mark = EngineValues.As<uint>(lo_values, 4);
            return lo_result;
        }

        /// <summary>
        /// Motion index and fraction form the lookup; only point and axis0 come back.
        /// </summary>
        public EResult GetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", new object[] { i_index, i_fraction }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Full turns at slot 2, start and end points at 3 and 4, start and end axis0 at 5 and 6,
        /// cutting flag at 7 and mark at 8.
        /// </summary>
        public EResult GetRotation(uint i_index, out SPoint3 o_rotationAxisPoint, out SVector3 o_rotationAxisDirection, out uint o_numberOfFullTurns, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Rotation", new object[] { i_index }, out lo_values);
            o_rotationAxisPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_rotationAxisDirection = EngineValues.As<SVector3>(lo_values, 1);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 2);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 4);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 6);
            o_cutting = EngineValues.As<bool>(lo_values, 7);
            o_mark = EngineValues.As<uint>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetSize(out uint o_size)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Size", null, out lo_values);
            o_size = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Point and single axis in the order Create receives them.
        /// </summary>
        public EResult GetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StartPos", null, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Five slots: start, end, axis0, cutting flag and mark.
        /// </summary>
        public EResult GetTranslation(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Translation", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_cutting = EngineValues.As<bool>(lo_values, 3);
            o_mark = EngineValues.As<uint>(lo_values, 4);
            return lo_result;
        }

        /// <summary>
        /// Start, end, start axis0, end axis0, cutting flag and mark.
        /// </summary>
        public EResult GetTranslationWithOriChange(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TranslationWithOriChange", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 3);
            o_cutting = EngineValues.As<bool>(lo_values, 4);
            o_mark = EngineValues.As<uint>(lo_values, 5);
            return lo_result;
        }

        /// <summary>
        /// o_type is default(EMotionType) on return.
        /// </summary>
        public EResult MotionGetType(uint i_index, out EMotionType o_type)
        {
            o_type = default(EMotionType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Reset(SPoint3 i_startPoint, SVector3 i_startAxis0)
        {
            return EngineValues.Check(this);
        }

        public EResult ResetWithArray(SPoint3[] i_pointsArray, SVector3[] i_axesArray0)
        {
            return EngineValues.Check(this);
        }
    }

    partial class TurnMotionContainer
    {
        /// <summary>
        /// Turn arcs give a rotation direction where the mill and solid containers give a plane
        /// normal; the value is stored second, after the centre.
        /// </summary>
        public EResult AddArc(SPoint3 i_arcCenter, BrateTor.SimNCCoreApi.ERotationDirection i_arcDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Arc", out o_index, i_arcCenter, i_arcDirection, i_endPoint, i_numberOfFullTurns, i_cutting, i_mark);
        }

        /// <summary>
        /// As in AddArc, the rotation direction replaces the plane normal; end axis0 follows the
        /// turn count.
        /// </summary>
        public EResult AddArcWithOriChange(SPoint3 i_arcCenter, BrateTor.SimNCCoreApi.ERotationDirection i_arcDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, SVector3 i_endAxis0, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "ArcWithOriChange", out o_index, i_arcCenter, i_arcDirection, i_endPoint, i_numberOfFullTurns, i_endAxis0, i_cutting, i_mark);
        }

        /// <summary>
        /// Stores end axis0, cutting flag and mark.
        /// </summary>
        public EResult AddOriChange(SVector3 i_endAxis0, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "OriChange", out o_index, i_endAxis0, i_cutting, i_mark);
        }

        /// <summary>
        /// Every output is a default on return; o_index 0 must not be taken as a real position
        /// without checking the code.
        /// </summary>
        public EResult AddRotation(SPoint3 i_rotationAxisPoint, BrateTor.SimNCCoreApi.ERotationDirection i_rotationDirection, SPoint3 i_endPoint, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out SVector3 o_endAxis0, out SVector3 o_endAxis1, out uint o_index)
        {
            o_endAxis0 = default(SVector3);
            o_endAxis1 = default(SVector3);
            o_index = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Appends under "Translation" with end point, cutting flag and mark.
        /// </summary>
        public EResult AddTranslation(SPoint3 i_endPoint, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "Translation", out o_index, i_endPoint, i_cutting, i_mark);
        }

        /// <summary>
        /// End point, end axis0, cutting flag and mark.
        /// </summary>
        public EResult AddTranslationWithOriChange(SPoint3 i_endPoint, SVector3 i_endAxis0, bool i_cutting, uint i_mark, out uint o_index)
        {
            return EngineValues.ListAdd(this, "TranslationWithOriChange", out o_index, i_endPoint, i_endAxis0, i_cutting, i_mark);
        }

        /// <summary>
        /// Static factory passing start point, two start axes and the off-plane flag, the same
        /// values Reset takes.
        /// </summary>
        public static EResult Create(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, bool i_allowOffPlaneMotions, out TurnMotionContainer o_motionContainer)
        {
            return EngineValues.Create(out o_motionContainer, i_startPoint, i_startAxis0, i_startAxis1, i_allowOffPlaneMotions);
        }

        /// <summary>
        /// Nine slots, with the rotation direction at slot 1 in place of a plane normal.
        /// </summary>
        public EResult GetArc(uint i_index, out SPoint3 o_arcCenter, out BrateTor.SimNCCoreApi.ERotationDirection o_arcDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Arc", new object[] { i_index }, out lo_values);
            o_arcCenter = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcDirection = EngineValues.As<BrateTor.SimNCCoreApi.ERotationDirection>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 5);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 6);
            o_cutting = EngineValues.As<bool>(lo_values, 7);
            o_mark = EngineValues.As<uint>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// Eleven slots: centre, direction, start, end, full turns at 4, then start and end of both
        /// axes at 5 to 8, then cutting flag and mark.
        /// </summary>
        public EResult GetArcWithOriChange(uint i_index, out SPoint3 o_arcCenter, out BrateTor.SimNCCoreApi.ERotationDirection o_arcDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out uint o_numberOfFullTurns, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ArcWithOriChange", new object[] { i_index }, out lo_values);
            o_arcCenter = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcDirection = EngineValues.As<BrateTor.SimNCCoreApi.ERotationDirection>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 4);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 6);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 7);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 8);
            o_cutting = EngineValues.As<bool>(lo_values, 9);
            o_mark = EngineValues.As<uint>(lo_values, 10);
            return lo_result;
        }

        /// <summary>
        /// Three slots: point, axis0, axis1.
        /// </summary>
        public EResult GetLastPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LastPos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Point, start and end of both axes, cutting flag and mark, at slots 0 to 6.
        /// </summary>
        public EResult GetOriChange(uint i_index, out SPoint3 o_point, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OriChange", new object[] { i_index }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 3);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 4);
            o_cutting = EngineValues.As<bool>(lo_values, 5);
            o_mark = EngineValues.As<uint>(lo_values, 6);
            return lo_result;
        }

        /// <summary>
        /// Normal in slot 0 and distance in slot 1.
        /// </summary>
        public EResult GetPlane(out SVector3 o_planeNormal, out double o_planeDist)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Plane", null, out lo_values);
            o_planeNormal = EngineValues.As<SVector3>(lo_values, 0);
            o_planeDist = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Motion index and fraction form the lookup; three slots come back.
        /// </summary>
        public EResult GetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", new object[] { i_index, i_fraction }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Eleven slots, with direction at 1 and full turns at 2 before the start and end points.
        /// </summary>
        public EResult GetRotation(uint i_index, out SPoint3 o_rotationrotationAxisPoint, out BrateTor.SimNCCoreApi.ERotationDirection o_rotationDirection, out uint o_numberOfFullTurns, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Rotation", new object[] { i_index }, out lo_values);
            o_rotationrotationAxisPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_rotationDirection = EngineValues.As<BrateTor.SimNCCoreApi.ERotationDirection>(lo_values, 1);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 2);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 4);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 6);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 7);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 8);
            o_cutting = EngineValues.As<bool>(lo_values, 9);
            o_mark = EngineValues.As<uint>(lo_values, 10);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetSize(out uint o_size)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Size", null, out lo_values);
            o_size = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three slots in the order Create receives its first three values.
        /// </summary>
        public EResult GetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0, out SVector3 o_startAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StartPos", null, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Six slots: start, end, axis0, axis1, cutting flag and mark.
        /// </summary>
        public EResult GetTranslation(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_axis0, out SVector3 o_axis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Translation", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 3);
            o_cutting = EngineValues.As<bool>(lo_values, 4);
            o_mark = EngineValues.As<uint>(lo_values, 5);
            return lo_result;
        }

        /// <summary>
        /// Start, end, start and end axis0, start and end axis1, cutting flag, mark.
        /// </summary>
        public EResult GetTranslationWithOriChange(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TranslationWithOriChange", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 3);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 4);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 5);
            o_cutting = EngineValues.As<bool>(lo_values, 6);
            o_mark = EngineValues.As<uint>(lo_values, 7);
            return lo_result;
        }

        /// <summary>
        /// o_type is default(EMotionType) on return.
        /// </summary>
        public EResult MotionGetType(uint i_index, out EMotionType o_type)
        {
            o_type = default(EMotionType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Reset(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, bool i_allowOffPlaneMotions)
        {
            return EngineValues.Check(this);
        }
    }

    partial class TurnTool
    {
        /// <summary>
        /// Appends under "FaceMeshSubset" with tool part, model and description. The returned index
        /// is the one the "InFaceMeshSubset" getters take.
        /// </summary>
        public EResult AddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription, out uint o_subsetIndex)
        {
            return EngineValues.ListAdd(this, "FaceMeshSubset", out o_subsetIndex, i_toolPart, i_model, i_writeToFaceMeshDescription);
        }

        /// <summary>
        /// Both corners are defaults on return. GetBoundingBox reads a stored box for the same tool
        /// part and model.
        /// </summary>
        public EResult CalcBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            o_minPt = default(SPoint3);
            o_maxPt = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both outputs are defaults on return.
        /// </summary>
        public EResult CalcDistance(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
        {
            o_distance = default(double);
            o_pointOnObject = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_volume is 0.0 on return; GetVolume reads "Volume" under the same pair.
        /// </summary>
        public EResult CalcVolume(EToolPart i_toolPart, EModel i_model, out double o_volume)
        {
            o_volume = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this tool to EngineValues.Clone; the copy comes back in o_turnToolClone.
        /// </summary>
        public EResult Clone(out TurnTool o_turnToolClone)
        {
            return EngineValues.Clone(this, out o_turnToolClone);
        }

        /// <summary>
        /// Static factory built from a TurnToolDescription.
        /// </summary>
        public static EResult Create(TurnToolDescription i_turnToolDescription, out TurnTool o_turnTool)
        {
            return EngineValues.Create(out o_turnTool, i_turnToolDescription);
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a double.
        /// </summary>
        public EResult GetAccuracy(EToolPart i_toolPart, EModel i_model, out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_toolPart, i_model }, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; minimum corner first.
        /// </summary>
        public EResult GetBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBox", new object[] { i_toolPart, i_model }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part, model and subset index form the lookup.
        /// </summary>
        public EResult GetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBoxOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model, out uint o_numberOfFaceMeshSubsets)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFaceMeshSubsets", new object[] { i_toolPart, i_model }, out lo_values);
            o_numberOfFaceMeshSubsets = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three lookup arguments; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out uint o_numberOfFaces)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            o_numberOfFaces = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three slots, point, axis0 and axis1, in the order SetPos passes them.
        /// </summary>
        public EResult GetPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the profile and slot 1 the sweep vector, read for the given tool part and
        /// model.
        /// </summary>
        public EResult GetProfileSweep(EToolPart i_toolPart, EModel i_model, out Profile o_profile, out SVector3 o_hSweepVector)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileSweep", new object[] { i_toolPart, i_model }, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            o_hSweepVector = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Profile, clearance angle and thickness at slots 0 to 2, keyed by tool part and model.
        /// </summary>
        public EResult GetProfileTaperSweep(EToolPart i_toolPart, EModel i_model, out Profile o_profile, out double o_clearanceAngle, out double o_thickness)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileTaperSweep", new object[] { i_toolPart, i_model }, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            o_clearanceAngle = EngineValues.As<double>(lo_values, 1);
            o_thickness = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; slot 0 is a double.
        /// </summary>
        public EResult GetVolume(EToolPart i_toolPart, EModel i_model, out double o_volume)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Volume", new object[] { i_toolPart, i_model }, out lo_values);
            o_volume = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// o_distance is 0.0 on return.
        /// </summary>
        public EResult RayIntersection(EToolPart i_toolPart, EModel i_model, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh, out double o_distance)
        {
            o_distance = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_value8 is null on return.
        /// </summary>
        public EResult RayIntersectionGrid(EToolPart i_toolPart, EModel i_model, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY, out double[] o_value8)
        {
            o_value8 = default(double[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Count 0; the three values line up with GetPos's slots.
        /// </summary>
        public EResult SetPos(SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "Pos", 0, i_point, i_axis0, i_axis1);
        }

        public EResult WriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }
    }

    partial class ToolRenderDescription
    {
        /// <summary>
        /// Passes this description to EngineValues.Clone; the copy comes back in xreturn.
        /// </summary>
        public EResult Clone(out ToolRenderDescription xreturn)
        {
            return EngineValues.Clone(this, out xreturn);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out ToolRenderDescription xreturn)
        {
            return EngineValues.Create(out xreturn);
        }

        /// <summary>
        /// Slot 0 is converted to EClippingMode.
        /// </summary>
        public EResult GetClippingMode(out EClippingMode xreturn)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingMode", null, out lo_values);
            xreturn = EngineValues.As<EClippingMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the colour array.
        /// </summary>
        public EResult GetClippingPlaneColors(out SColor[] xreturn)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingPlaneColors", null, out lo_values);
            xreturn = EngineValues.As<SColor[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Normals in slot 0 and distances in slot 1.
        /// </summary>
        public EResult GetClippingPlanes(out SVector3[] o_normalsArray, out double[] o_distancesArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ClippingPlanes", null, out lo_values);
            o_normalsArray = EngineValues.As<SVector3[]>(lo_values, 0);
            o_distancesArray = EngineValues.As<double[]>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a signed int.
        /// </summary>
        public EResult GetFaceMeshSubset(out int xreturn)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceMeshSubset", null, out lo_values);
            xreturn = EngineValues.As<int>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EModel.
        /// </summary>
        public EResult GetModel(out EModel xreturn)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Model", null, out lo_values);
            xreturn = EngineValues.As<EModel>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EOutlineMode.
        /// </summary>
        public EResult GetOutline(out EOutlineMode xreturn)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Outline", null, out lo_values);
            xreturn = EngineValues.As<EOutlineMode>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Edge angle, width, colour and transparency at slots 0 to 3.
        /// </summary>
        public EResult GetOutlineProperties(out double o_edgeAngle, out double o_lineWidth, out SColor o_lineColor, out double o_transparency)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OutlineProperties", null, out lo_values);
            o_edgeAngle = EngineValues.As<double>(lo_values, 0);
            o_lineWidth = EngineValues.As<double>(lo_values, 1);
            o_lineColor = EngineValues.As<SColor>(lo_values, 2);
            o_transparency = EngineValues.As<double>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// Material in slot 0 and factor in slot 1.
        /// </summary>
        public EResult GetOverrideMaterial(out SMaterial o_material, out double o_overrideFactor)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "OverrideMaterial", null, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            o_overrideFactor = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to EToolPart. Among the render descriptions, only this one selects a
        /// tool part.
        /// </summary>
        public EResult GetToolPart(out EToolPart xreturn)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolPart", null, out lo_values);
            xreturn = EngineValues.As<EToolPart>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetTransparency(out double xreturn)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Transparency", null, out lo_values);
            xreturn = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Count 0; the colour array is one stored value.
        /// </summary>
        public EResult SetClippingPlaneColors(SColor[] i_colorsArray)
        {
            return EngineValues.Set(this, "ClippingPlaneColors", 0, i_colorsArray);
        }

        /// <summary>
        /// Normals then distances, as GetClippingPlanes reads them.
        /// </summary>
        public EResult SetClippingPlanes(SVector3[] i_normalsArray, double[] i_distancesArray)
        {
            return EngineValues.Set(this, "ClippingPlanes", 0, i_normalsArray, i_distancesArray);
        }

        /// <summary>
        /// Four values in the slot order of GetOutlineProperties.
        /// </summary>
        public EResult SetOutlineProperties(double i_edgeAngle, double i_lineWidth, SColor i_lineColor, double i_transparency)
        {
            return EngineValues.Set(this, "OutlineProperties", 0, i_edgeAngle, i_lineWidth, i_lineColor, i_transparency);
        }

        /// <summary>
        /// Material first, factor second.
        /// </summary>
        public EResult SetOverrideMaterial(SMaterial i_material, double i_overrideFactor)
        {
            return EngineValues.Set(this, "OverrideMaterial", 0, i_material, i_overrideFactor);
        }
    }

    partial class DedTool
    {
        /// <summary>
        /// Appends under "FaceMeshSubset" with tool part, model and description; the new position
        /// comes back in result.
        /// </summary>
        public EResult AddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription, out uint result)
        {
            return EngineValues.ListAdd(this, "FaceMeshSubset", out result, i_toolPart, i_model, i_writeToFaceMeshDescription);
        }

        /// <summary>
        /// Both corners are defaults on return.
        /// </summary>
        public EResult CalcBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            o_minPt = default(SPoint3);
            o_maxPt = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both outputs are defaults on return.
        /// </summary>
        public EResult CalcDistance(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
        {
            o_distance = default(double);
            o_pointOnObject = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// result is 0.0 on return; GetVolume reads the stored "Volume" instead.
        /// </summary>
        public EResult CalcVolume(EToolPart i_toolPart, EModel i_model, out double result)
        {
            result = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this tool to EngineValues.Clone.
        /// </summary>
        public EResult Clone(out DedTool result)
        {
            return EngineValues.Clone(this, out result);
        }

        /// <summary>
        /// Built from a MillToolDescription, the same input type MillTool.Create takes.
        /// </summary>
        public static EResult Create(MillToolDescription i_millToolDescription, out DedTool result)
        {
            return EngineValues.Create(out result, i_millToolDescription);
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a double.
        /// </summary>
        public EResult GetAccuracy(EToolPart i_toolPart, EModel i_model, out double result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_toolPart, i_model }, out lo_values);
            result = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; minimum corner first.
        /// </summary>
        public EResult GetBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBox", new object[] { i_toolPart, i_model }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part, model and subset index form the lookup.
        /// </summary>
        public EResult GetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBoxOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetLaserState(out bool result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LaserState", null, out lo_values);
            result = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model, out uint result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFaceMeshSubsets", new object[] { i_toolPart, i_model }, out lo_values);
            result = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three lookup arguments; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out uint result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            result = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Position and orientation, the order SetPos passes them; one axis, as on MillTool.
        /// </summary>
        public EResult GetPos(out SPoint3 o_pos, out SVector3 o_ori)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", null, out lo_values);
            o_pos = EngineValues.As<SPoint3>(lo_values, 0);
            o_ori = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part and model select the entry; slot 0 is a Profile reference.
        /// </summary>
        public EResult GetProfileRevolve(EToolPart i_toolPart, EModel i_model, out Profile result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileRevolve", new object[] { i_toolPart, i_model }, out lo_values);
            result = EngineValues.As<Profile>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; slot 0 is a double.
        /// </summary>
        public EResult GetVolume(EToolPart i_toolPart, EModel i_model, out double result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Volume", new object[] { i_toolPart, i_model }, out lo_values);
            result = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// result is 0.0 on return.
        /// </summary>
        public EResult RayIntersection(EToolPart i_toolPart, EModel i_model, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh, out double result)
        {
            result = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// result is null on return.
        /// </summary>
        public EResult RayIntersectionGrid(EToolPart i_toolPart, EModel i_model, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY, out double[] result)
        {
            result = default(double[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Count 0; GetPos reads position from slot 0 and orientation from slot 1.
        /// </summary>
        public EResult SetPos(SPoint3 i_pos, SVector3 i_ori)
        {
            return EngineValues.Set(this, "Pos", 0, i_pos, i_ori);
        }

        public EResult WriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, SVector3 i_axis, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }
    }

    partial class WireTool
    {
        /// <summary>
        /// Appends under "FaceMeshSubset" with tool part, model and description; the position comes
        /// back in o_index.
        /// </summary>
        public EResult AddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription, out uint o_index)
        {
            return EngineValues.ListAdd(this, "FaceMeshSubset", out o_index, i_toolPart, i_model, i_writeToFaceMeshDescription);
        }

        /// <summary>
        /// Both corners are defaults on return.
        /// </summary>
        public EResult CalcBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            o_minPt = default(SPoint3);
            o_maxPt = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both outputs are defaults on return.
        /// </summary>
        public EResult CalcDistance(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
        {
            o_distance = default(double);
            o_pointOnObject = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_volume is 0.0 on return.
        /// </summary>
        public EResult CalcVolume(EToolPart i_toolPart, EModel i_model, out double o_volume)
        {
            o_volume = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this tool to EngineValues.Clone.
        /// </summary>
        public EResult Clone(out WireTool o_wireTool)
        {
            return EngineValues.Clone(this, out o_wireTool);
        }

        /// <summary>
        /// Built from a WireToolDescription, the only value passed to EngineValues.Create.
        /// </summary>
        public static EResult Create(WireToolDescription i_wireToolDescription, out WireTool o_wireTool)
        {
            return EngineValues.Create(out o_wireTool, i_wireToolDescription);
        }

        /// <summary>
        /// Tool part and model form the lookup, although the wire tool description itself keys by
        /// model only.
        /// </summary>
        public EResult GetAccuracy(EToolPart i_toolPart, EModel i_model, out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_toolPart, i_model }, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; minimum corner first.
        /// </summary>
        public EResult GetBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBox", new object[] { i_toolPart, i_model }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part, model and subset index form the lookup.
        /// </summary>
        public EResult GetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBoxOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model, out uint o_numberOfFaceMeshSubsets)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFaceMeshSubsets", new object[] { i_toolPart, i_model }, out lo_values);
            o_numberOfFaceMeshSubsets = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three lookup arguments; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out uint o_numberOfFaces)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            o_numberOfFaces = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Four slots: first point, axis0, axis1, then the second point at slot 3, the order SetPos
        /// passes them.
        /// </summary>
        public EResult GetPos(out SPoint3 o_pos0, out SVector3 o_axis0, out SVector3 o_axis1, out SPoint3 o_pos1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", null, out lo_values);
            o_pos0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            o_pos1 = EngineValues.As<SPoint3>(lo_values, 3);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; slot 0 is a double.
        /// </summary>
        public EResult GetVolume(EToolPart i_toolPart, EModel i_model, out double o_volume)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Volume", new object[] { i_toolPart, i_model }, out lo_values);
            o_volume = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// o_intersection is 0.0 on return.
        /// </summary>
        public EResult RayIntersection(EToolPart i_toolPart, EModel i_model, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh, out double o_intersection)
        {
            o_intersection = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// o_intersections is null on return.
        /// </summary>
        public EResult RayIntersectionGrid(EToolPart i_toolPart, EModel i_model, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY, out double[] o_intersections)
        {
            o_intersections = default(double[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Stores both points and both axes in one entry, with the second point last, as GetPos
        /// reads.
        /// </summary>
        public EResult SetPos(SPoint3 i_pos0, SVector3 i_axis0, SVector3 i_axis1, SPoint3 i_pos1)
        {
            return EngineValues.Set(this, "Pos", 0, i_pos0, i_axis0, i_axis1, i_pos1);
        }

        public EResult WriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, SPoint3 i_point0, SVector3 i_axis0, SVector3 i_axis1, SPoint3 i_point1, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }
    }

    partial class Profile
    {
        /// <summary>
        /// Static factory for a profile. Profile.Engine.cs reads "Segments" with a null fallback,
        /// so a profile whose segment value is absent reports zero segments and components.
        /// </summary>
        public static EResult Create(out Profile lo_profile)
        {
            return EngineValues.Create(out lo_profile);
        }
    }

    partial class CutResult
    {
        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out CutResult result)
        {
            return EngineValues.Create(out result);
        }

        /// <summary>
        /// Slot 0 is converted to an SCollisionElement array.
        /// </summary>
        public EResult GetCollisionEvents(out SCollisionElement[] result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "CollisionEvents", null, out lo_values);
            result = EngineValues.As<SCollisionElement[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to an SCutElement array.
        /// </summary>
        public EResult GetEvents(out SCutElement[] result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Events", null, out lo_values);
            result = EngineValues.As<SCutElement[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfCollisionEvents(out uint result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfCollisionEvents", null, out lo_values);
            result = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfEvents(out uint result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfEvents", null, out lo_values);
            result = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }
    }

    partial class ThreadMotionContainer
    {
        /// <summary>
        /// Every output is a default on return; o_index 0 must not be taken as a valid position
        /// without checking the code.
        /// </summary>
        public EResult AddArcThreadMotion(SPoint3 i_arcCenter, BrateTor.SimNCCoreApi.ERotationDirection i_arcDirection, SPoint3 i_endPoint, SVector3 i_endPlaneNormal, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out SVector3 o_endAxis0, out SVector3 o_endAxis1, out uint o_index)
        {
            o_endAxis0 = default(SVector3);
            o_endAxis1 = default(SVector3);
            o_index = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Outputs are defaults on return, as in AddArcThreadMotion.
        /// </summary>
        public EResult AddThreadMotion(SPoint3 i_endPoint, SVector3 i_endPlaneNormal, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out SVector3 o_endAxis0, out SVector3 o_endAxis1, out uint o_index)
        {
            o_endAxis0 = default(SVector3);
            o_endAxis1 = default(SVector3);
            o_index = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Static factory passing start point, two start axes, spindle point and spindle direction,
        /// the same values Reset takes.
        /// </summary>
        public static EResult Create(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection, out ThreadMotionContainer xreturn)
        {
            return EngineValues.Create(out xreturn, i_startPoint, i_startAxis0, i_startAxis1, i_spindlePoint, i_spindleDirection);
        }

        /// <summary>
        /// Eleven slots: centre, direction, start, end, start and end of both axes, full turns at
        /// 8, cutting flag at 9 and mark at 10.
        /// </summary>
        public EResult GetArcThreadMotion(uint i_index, out SPoint3 o_arcCenter, out BrateTor.SimNCCoreApi.ERotationDirection o_arcDirection, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ArcThreadMotion", new object[] { i_index }, out lo_values);
            o_arcCenter = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcDirection = EngineValues.As<BrateTor.SimNCCoreApi.ERotationDirection>(lo_values, 1);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 3);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 4);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 5);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 6);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 7);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 8);
            o_cutting = EngineValues.As<bool>(lo_values, 9);
            o_mark = EngineValues.As<uint>(lo_values, 10);
            return lo_result;
        }

        /// <summary>
        /// Normal in slot 0 and distance in slot 1, with no lookup arguments.
        /// </summary>
        public EResult GetLastPlane(out SVector3 o_planeNormal, out double o_planeDist)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LastPlane", null, out lo_values);
            o_planeNormal = EngineValues.As<SVector3>(lo_values, 0);
            o_planeDist = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Three slots: point, axis0, axis1.
        /// </summary>
        public EResult GetLastPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LastPos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Unlike GetLastPlane and GetStartPlane, this plane lookup is keyed by motion index and
        /// fraction.
        /// </summary>
        public EResult GetPlane(uint i_index, double i_fraction, out SVector3 o_planeNormal, out double o_planeDist)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Plane", new object[] { i_index, i_fraction }, out lo_values);
            o_planeNormal = EngineValues.As<SVector3>(lo_values, 0);
            o_planeDist = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Motion index and fraction form the lookup; point and both axes come back.
        /// </summary>
        public EResult GetPos(uint i_index, double i_fraction, out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", new object[] { i_index, i_fraction }, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetSize(out uint xreturn)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Size", null, out lo_values);
            xreturn = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Point in slot 0 and direction in slot 1.
        /// </summary>
        public EResult GetSpindleAxis(out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleAxis", null, out lo_values);
            o_spindlePoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_spindleDirection = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Same normal and distance layout as GetLastPlane, under "StartPlane".
        /// </summary>
        public EResult GetStartPlane(out SVector3 o_planeNormal, out double o_planeDist)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StartPlane", null, out lo_values);
            o_planeNormal = EngineValues.As<SVector3>(lo_values, 0);
            o_planeDist = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Three slots in the order Create receives its first three values.
        /// </summary>
        public EResult GetStartPos(out SPoint3 o_startPoint, out SVector3 o_startAxis0, out SVector3 o_startAxis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StartPos", null, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Nine slots: start, end, start and end of both axes, full turns at 6, cutting flag at 7
        /// and mark at 8.
        /// </summary>
        public EResult GetThreadMotion(uint i_index, out SPoint3 o_startPoint, out SPoint3 o_endPoint, out SVector3 o_startAxis0, out SVector3 o_endAxis0, out SVector3 o_startAxis1, out SVector3 o_endAxis1, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ThreadMotion", new object[] { i_index }, out lo_values);
            o_startPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_endPoint = EngineValues.As<SPoint3>(lo_values, 1);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 2);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 3);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 4);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 5);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 6);
            o_cutting = EngineValues.As<bool>(lo_values, 7);
            o_mark = EngineValues.As<uint>(lo_values, 8);
            return lo_result;
        }

        /// <summary>
        /// xreturn is default(EMotionType) on return.
        /// </summary>
        public EResult MotionGetType(uint i_index, out EMotionType xreturn)
        {
            xreturn = default(EMotionType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Reset(SPoint3 i_startPoint, SVector3 i_startAxis0, SVector3 i_startAxis1, SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
        {
            return EngineValues.Check(this);
        }
    }

    partial class Solid
    {
        public EResult WriteToFaceMesh(EModel i_model, EModelState i_modelState, FaceMesh i_faceMesh, SPoint3 lo_minPt, SPoint3 lo_maxPt)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMesh(EModel i_model, EModelState i_modelState, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Appends under "FaceMeshSubset" with model, model state and description; the returned u
        /// is the index the "InFaceMeshSubset" getters take third.
        /// </summary>
        public EResult AddFaceMeshSubset(EModel i_model, EModelState i_modelState, SWriteToFaceMeshDescription i_writeToFaceMeshDescription, out uint u)
        {
            return EngineValues.ListAdd(this, "FaceMeshSubset", out u, i_model, i_modelState, i_writeToFaceMeshDescription);
        }

        /// <summary>
        /// Both outputs are defaults on return.
        /// </summary>
        public EResult CalcDistance(EModel i_model, EModelState i_modelState, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
        {
            o_distance = default(double);
            o_pointOnObject = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// lo_profile is null on return; GetProfile reads a stored profile for the model.
        /// </summary>
        public EResult CalcProfile(EModel i_model, double i_accuracy, out Profile lo_profile)
        {
            lo_profile = default(Profile);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// d is 0.0 on return; GetSurface reads "Surface" for the same model and state.
        /// </summary>
        public EResult CalcSurface(EModel i_model, EModelState i_modelState, out double d)
        {
            d = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// d is 0.0 on return; GetVolume reads "Volume" for the same model and state.
        /// </summary>
        public EResult CalcVolume(EModel i_model, EModelState i_modelState, out double d)
        {
            d = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this solid to EngineValues.Clone.
        /// </summary>
        public EResult Clone(out Solid lo_solid)
        {
            return EngineValues.Clone(this, out lo_solid);
        }

        /// <summary>
        /// Passes the collision description, the render description and the flag to
        /// EngineValues.Create in that order.
        /// </summary>
        public static EResult Create(SolidDescription i_collision, SolidDescription i_render, bool i_useCollisionRefPos, out Solid lo_solid)
        {
            return EngineValues.Create(out lo_solid, i_collision, i_render, i_useCollisionRefPos);
        }

        public EResult ExportStl(EModel i_model, EModelState i_modelState, string i_filename, double i_scalingFactor, bool i_binary)
        {
            return EngineValues.Check(this);
        }

        public EResult ExportStlWithPos(EModel i_model, EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, string i_filename, double i_scalingFactor, bool i_binary)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Model, model state and subset index form the lookup.
        /// </summary>
        public EResult GetBoundingBoxOfFacesInFaceMeshSubset(EModel i_model, EModelState i_modelState, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBoxOfFacesInFaceMeshSubset", new object[] { i_model, i_modelState, i_index }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Model and model state form the lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFaceMeshSubsets(EModel i_model, EModelState i_modelState, out uint u)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFaceMeshSubsets", new object[] { i_model, i_modelState }, out lo_values);
            u = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three lookup arguments; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFacesInFaceMeshSubset(EModel i_model, EModelState i_modelState, uint i_index, out uint u)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFacesInFaceMeshSubset", new object[] { i_model, i_modelState, i_index }, out lo_values);
            u = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three slots, point, axis0 and axis1, in the order SetPos passes them.
        /// </summary>
        public EResult GetPos(out SPoint3 o_point, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", null, out lo_values);
            o_point = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// The model is the sole lookup argument; slot 0 is a Profile reference.
        /// </summary>
        public EResult GetProfile(EModel i_model, out Profile lo_profile)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Profile", new object[] { i_model }, out lo_values);
            lo_profile = EngineValues.As<Profile>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The model is the lookup argument; both corners are 2-D points.
        /// </summary>
        public EResult GetProfileBoundingBox(EModel i_model, out SPoint2 o_minPt, out SPoint2 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileBoundingBox", new object[] { i_model }, out lo_values);
            o_minPt = EngineValues.As<SPoint2>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint2>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// The model is the lookup argument; slot 0 is read as a double.
        /// </summary>
        public EResult GetRevolveStateUpToDate(EModel i_model, out double d)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RevolveStateUpToDate", new object[] { i_model }, out lo_values);
            d = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Point in slot 0 and direction in slot 1, as SetSpindleAxis passes them.
        /// </summary>
        public EResult GetSpindleAxis(out SPoint3 o_spindlePoint, out SVector3 o_spindleDirection)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SpindleAxis", null, out lo_values);
            o_spindlePoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_spindleDirection = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Model and model state form the lookup; slot 0 is a double.
        /// </summary>
        public EResult GetSurface(EModel i_model, EModelState i_modelState, out double d)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Surface", new object[] { i_model, i_modelState }, out lo_values);
            d = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Model and model state form the lookup; slot 0 is a double.
        /// </summary>
        public EResult GetVolume(EModel i_model, EModelState i_modelState, out double d)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Volume", new object[] { i_model, i_modelState }, out lo_values);
            d = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// lo_distance is 0.0 on return.
        /// </summary>
        public EResult RayIntersection(EModel i_model, EModelState i_modelState, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh, out double lo_distance)
        {
            lo_distance = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// lo_distances is null on return.
        /// </summary>
        public EResult RayIntersectionGrid(EModel i_model, EModelState i_modelState, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY, out double[] lo_distances)
        {
            lo_distances = default(double[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Count 0; GetPos reads the three values back in the same order.
        /// </summary>
        public EResult SetPos(SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "Pos", 0, i_point, i_axis0, i_axis1);
        }

        /// <summary>
        /// Count 0; GetSpindleAxis reads point then direction.
        /// </summary>
        public EResult SetSpindleAxis(SPoint3 i_spindlePoint, SVector3 i_spindleDirection)
        {
            return EngineValues.Set(this, "SpindleAxis", 0, i_spindlePoint, i_spindleDirection);
        }

        public EResult WriteToFaceMeshFile(EModel i_model, EModelState i_modelState, string i_filename)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshFileWithPos(EModel i_model, EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, string i_filename)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithPos(EModel i_model, EModelState i_modelState, SPoint3 i_point, SVector3 i_axis0, SVector3 i_axis1, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }
    }

    partial class SolidDescription
    {
        /// <summary>
        /// Passes this description to EngineValues.Clone.
        /// </summary>
        public EResult Clone(out SolidDescription solidDescriptionClone)
        {
            return EngineValues.Clone(this, out solidDescriptionClone);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out SolidDescription solidDescription)
        {
            return EngineValues.Create(out solidDescription);
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetAccuracy(out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", null, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Minimum in slot 0 and maximum in slot 1, as SetBox passes them.
        /// </summary>
        public EResult GetBox(out SPoint3 o_min, out SPoint3 o_max)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Box", null, out lo_values);
            o_min = EngineValues.As<SPoint3>(lo_values, 0);
            o_max = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Height, base radius and top radius at slots 0 to 2.
        /// </summary>
        public EResult GetCone(out double o_height, out double o_radiusBase, out double o_radiusTop)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Cone", null, out lo_values);
            o_height = EngineValues.As<double>(lo_values, 0);
            o_radiusBase = EngineValues.As<double>(lo_values, 1);
            o_radiusTop = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetConvexificationAccuracy(out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ConvexificationAccuracy", null, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Length in slot 0 and radius in slot 1.
        /// </summary>
        public EResult GetCylinder(out double o_length, out double o_radius)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Cylinder", null, out lo_values);
            o_length = EngineValues.As<double>(lo_values, 0);
            o_radius = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetFaceAngle(out double o_faceAngle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceAngle", null, out lo_values);
            o_faceAngle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetFaceId(out uint o_faceId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceId", null, out lo_values);
            o_faceId = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to a FaceMesh reference.
        /// </summary>
        public EResult GetFaceMesh(out FaceMesh o_faceMesh)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceMesh", null, out lo_values);
            o_faceMesh = EngineValues.As<FaceMesh>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is the file name that SetFaceMeshFile passes.
        /// </summary>
        public EResult GetFaceMeshFile(out string o_filename)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceMeshFile", null, out lo_values);
            o_filename = EngineValues.As<string>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetForceMaterials(out bool o_forceMaterialsSet)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ForceMaterials", null, out lo_values);
            o_forceMaterialsSet = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless counterpart of SetMaterial, which uses count 0.
        /// </summary>
        public EResult GetMaterial(out SMaterial o_material)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Material", null, out lo_values);
            o_material = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Five slots: profile, ratio, cylinder radius, scaleX flag and thickness.
        /// </summary>
        public EResult GetProfileCylindricalSweep(out Profile o_profile, out double o_lengthAngleRatio, out double o_cylinderRadius, out bool o_scaleX, out double o_thickness)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileCylindricalSweep", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            o_lengthAngleRatio = EngineValues.As<double>(lo_values, 1);
            o_cylinderRadius = EngineValues.As<double>(lo_values, 2);
            o_scaleX = EngineValues.As<bool>(lo_values, 3);
            o_thickness = EngineValues.As<double>(lo_values, 4);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is a Profile reference.
        /// </summary>
        public EResult GetProfileRevolve(out Profile o_profile)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileRevolve", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Profile then sweep vector, as SetProfileSweep passes them.
        /// </summary>
        public EResult GetProfileSweep(out Profile o_profile, out SVector3 o_sweepVector)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileSweep", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            o_sweepVector = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Profile, clearance angle and thickness at slots 0 to 2.
        /// </summary>
        public EResult GetProfileTaperSweep(out Profile o_profile, out double o_clearanceAngle, out double o_thickness)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProfileTaperSweep", null, out lo_values);
            o_profile = EngineValues.As<Profile>(lo_values, 0);
            o_clearanceAngle = EngineValues.As<double>(lo_values, 1);
            o_thickness = EngineValues.As<double>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Reference point, axis0 and axis1, the order SetRefPos passes them.
        /// </summary>
        public EResult GetRefPos(out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "RefPos", null, out lo_values);
            o_refPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is read as a double into o_radiusBase.
        /// </summary>
        public EResult GetSphere(out double o_radiusBase)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Sphere", null, out lo_values);
            o_radiusBase = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// File name then scaling factor, as SetStlFile passes them.
        /// </summary>
        public EResult GetStlFile(out string o_filename, out double o_scalingFactor)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StlFile", null, out lo_values);
            o_filename = EngineValues.As<string>(lo_values, 0);
            o_scalingFactor = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Three slots matching the three values SetTweakPos passes.
        /// </summary>
        public EResult GetTweakPos(out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TweakPos", null, out lo_values);
            o_refPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Count 0, so GetBox reads the pair with null lookup arguments.
        /// </summary>
        public EResult SetBox(SPoint3 i_min, SPoint3 i_max)
        {
            return EngineValues.Set(this, "Box", 0, i_min, i_max);
        }

        /// <summary>
        /// Keyless store of the single string GetFaceMeshFile reads.
        /// </summary>
        public EResult SetFaceMeshFile(string i_filename)
        {
            return EngineValues.Set(this, "FaceMeshFile", 0, i_filename);
        }

        /// <summary>
        /// Keyless store that GetMaterial reads from slot 0.
        /// </summary>
        public EResult SetMaterial(SMaterial i_material)
        {
            return EngineValues.Set(this, "Material", 0, i_material);
        }

        /// <summary>
        /// Profile first, sweep vector second.
        /// </summary>
        public EResult SetProfileSweep(Profile i_profile, SVector3 i_sweepVector)
        {
            return EngineValues.Set(this, "ProfileSweep", 0, i_profile, i_sweepVector);
        }

        /// <summary>
        /// Stored in the order GetRefPos reads.
        /// </summary>
        public EResult SetRefPos(SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "RefPos", 0, i_refPoint, i_axis0, i_axis1);
        }

        /// <summary>
        /// File name first, scaling factor second.
        /// </summary>
        public EResult SetStlFile(string i_filename, double i_scalingFactor)
        {
            return EngineValues.Set(this, "StlFile", 0, i_filename, i_scalingFactor);
        }

        /// <summary>
        /// Count 0; the values match slots 0 to 2 of GetTweakPos.
        /// </summary>
        public EResult SetTweakPos(SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "TweakPos", 0, i_refPoint, i_axis0, i_axis1);
        }
    }

    partial class TurnToolDescription
    {
        /// <summary>
        /// The count 1 equals the single lookup argument, the model, that GetMaterial of this class
        /// sends.
        /// </summary>
        public EResult SetMaterial(EModel i_model, SMaterial i_material)
        {
            return EngineValues.Set(this, "Material", 1, i_model, i_material);
        }

        /// <summary>
        /// The four __SetCutter overloads differ only in whether collision and render are given as
        /// Profile or SolidDescription. The compiler picks one from the static argument types, so
        /// passing null for both needs a cast to avoid an ambiguous call.
        /// </summary>
        public EResult __SetCutter(Profile i_materialRemoval, SVector3 i_sweepVector, Profile i_collision, Profile i_render)
        {
            return EngineValues.Check(this);
        }

        public EResult __SetCutter(Profile i_materialRemoval, SVector3 i_sweepVector, SolidDescription i_collision, Profile i_render)
        {
            return EngineValues.Check(this);
        }

        public EResult __SetCutter(Profile i_materialRemoval, SVector3 i_sweepVector, Profile i_collision, SolidDescription i_render)
        {
            return EngineValues.Check(this);
        }

        public EResult __SetCutter(Profile i_materialRemoval, SVector3 i_sweepVector, SolidDescription i_collision, SolidDescription i_render)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Both outputs are 0.0 on return; GetOffset reads a stored pair under "Offset".
        /// </summary>
        public EResult CalcOffset(out double o_profileOffset, out double o_sweepVectorOffset)
        {
            o_profileOffset = default(double);
            o_sweepVectorOffset = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this description to EngineValues.Clone.
        /// </summary>
        public EResult Clone(out TurnToolDescription clone)
        {
            return EngineValues.Clone(this, out clone);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out TurnToolDescription td)
        {
            return EngineValues.Create(out td);
        }

        /// <summary>
        /// The model is the only lookup argument; turn tool descriptions have no tool-part key.
        /// </summary>
        public EResult GetAccuracy(EModel i_model, out double accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_model }, out lo_values);
            accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by model; slot 0 is a double.
        /// </summary>
        public EResult GetConvexificationAccuracy(EModel i_model, out double accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ConvexificationAccuracy", new object[] { i_model }, out lo_values);
            accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by model; slot 0 is a double.
        /// </summary>
        public EResult GetFaceAngle(EModel i_model, out double faceAngle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceAngle", new object[] { i_model }, out lo_values);
            faceAngle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by model; slot 0 is a uint.
        /// </summary>
        public EResult GetFaceId(EModel i_model, out uint faceId)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceId", new object[] { i_model }, out lo_values);
            faceId = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by model, the value SetMaterial passes first with count 1.
        /// </summary>
        public EResult GetMaterial(EModel i_model, out SMaterial material)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Material", new object[] { i_model }, out lo_values);
            material = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Profile offset in slot 0 and sweep-vector offset in slot 1, with no lookup arguments,
        /// unlike MillToolDescription.GetOffset.
        /// </summary>
        public EResult GetOffset(out double o_profileOffset, out double o_sweepVectorOffset)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Offset", null, out lo_values);
            o_profileOffset = EngineValues.As<double>(lo_values, 0);
            o_sweepVectorOffset = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Collision description in slot 0 and render description in slot 1.
        /// </summary>
        public EResult GetShank(out SolidDescription o_collision, out SolidDescription o_render)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Shank", null, out lo_values);
            o_collision = EngineValues.As<SolidDescription>(lo_values, 0);
            o_render = EngineValues.As<SolidDescription>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Three slots, reference point and both axes, matching SetTweakPos.
        /// </summary>
        public EResult GetTweakPos(out SPoint3 o_refPoint, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TweakPos", null, out lo_values);
            o_refPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Count 0; the three values line up with GetTweakPos.
        /// </summary>
        public EResult SetTweakPos(SPoint3 i_refPoint, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "TweakPos", 0, i_refPoint, i_axis0, i_axis1);
        }
    }

    partial class WireMotionContainer
    {
        /// <summary>
        /// Appends under "ArcArc" with two arc descriptions, each with centre, direction, end
        /// point, distance to plane and turns, followed by the shared cutting flag and mark.
        /// </summary>
        public EResult AddArcArc(SPoint3 i_arcCenter0, BrateTor.SimNCCoreApi.ERotationDirection i_direction0, SPoint3 i_endPoint0, double i_endDistToPlane0, uint i_numberOfFullTurns0, SPoint3 i_arcCenter1, BrateTor.SimNCCoreApi.ERotationDirection i_direction1, SPoint3 i_endPoint1, double i_endDistToPlane1, uint i_numberOfFullTurns1, bool i_cutting, uint i_mark, out uint result)
        {
            return EngineValues.ListAdd(this, "ArcArc", out result, i_arcCenter0, i_direction0, i_endPoint0, i_endDistToPlane0, i_numberOfFullTurns0, i_arcCenter1, i_direction1, i_endPoint1, i_endDistToPlane1, i_numberOfFullTurns1, i_cutting, i_mark);
        }

        /// <summary>
        /// Arc side first (five values), then the translation side's end point and plane distance,
        /// then cutting flag and mark.
        /// </summary>
        public EResult AddArcTranslation(SPoint3 i_arcCenter0, BrateTor.SimNCCoreApi.ERotationDirection i_direction0, SPoint3 i_endPoint0, double i_endDistToPlane0, uint i_numberOfFullTurns0, SPoint3 i_endPoint1, double i_endDistToPlane1, bool i_cutting, uint i_mark, out uint result)
        {
            return EngineValues.ListAdd(this, "ArcTranslation", out result, i_arcCenter0, i_direction0, i_endPoint0, i_endDistToPlane0, i_numberOfFullTurns0, i_endPoint1, i_endDistToPlane1, i_cutting, i_mark);
        }

        /// <summary>
        /// Translation side first (end point, distance), then the arc side's five values, then
        /// cutting flag and mark.
        /// </summary>
        public EResult AddTranslationArc(SPoint3 i_endPoint0, double i_endDistToPlane0, SPoint3 i_arcCenter1, BrateTor.SimNCCoreApi.ERotationDirection i_direction1, SPoint3 i_endPoint1, double i_endDistToPlane1, uint i_numberOfFullTurns1, bool i_cutting, uint i_mark, out uint result)
        {
            return EngineValues.ListAdd(this, "TranslationArc", out result, i_endPoint0, i_endDistToPlane0, i_arcCenter1, i_direction1, i_endPoint1, i_endDistToPlane1, i_numberOfFullTurns1, i_cutting, i_mark);
        }

        /// <summary>
        /// End point and plane distance for each side, then cutting flag and mark.
        /// </summary>
        public EResult AddTranslationTranslation(SPoint3 i_endPoint0, double i_endDistToPlane0, SPoint3 i_endPoint1, double i_endDistToPlane1, bool i_cutting, uint i_mark, out uint result)
        {
            return EngineValues.ListAdd(this, "TranslationTranslation", out result, i_endPoint0, i_endDistToPlane0, i_endPoint1, i_endDistToPlane1, i_cutting, i_mark);
        }

        /// <summary>
        /// Every output is a default on return; o_index 0 looks like a valid position, so check the
        /// code first.
        /// </summary>
        public EResult AddTranslationTranslationAndRotation(SPoint3 i_translationEndPoint0, SPoint3 i_translationEndPoint1, SVector3 i_rotationAxis, SPoint3 i_rotationCenter, SPoint3 i_endPoint0, double i_endDistToPlane0, double i_endDistToPlane1, uint i_numberOfFullTurns, bool i_cutting, uint i_mark, out SVector3 o_endAxis0, out SVector3 o_endAxis1, out SPoint3 o_endPoint1, out uint o_index)
        {
            o_endAxis0 = default(SVector3);
            o_endAxis1 = default(SVector3);
            o_endPoint1 = default(SPoint3);
            o_index = default(uint);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Static factory passing both sides' start points and plane distances, the shared axes and
        /// the interpolation type, in the same order as Reset.
        /// </summary>
        public static EResult Create(SPoint3 i_startPoint0, SVector3 i_startAxis0, SVector3 i_startAxis1, double i_startDistToPlane0, SPoint3 i_startPoint1, double i_startDistToPlane1, EInterpolationType i_interpolationType, out WireMotionContainer n_result)
        {
            return EngineValues.Create(out n_result, i_startPoint0, i_startAxis0, i_startAxis1, i_startDistToPlane0, i_startPoint1, i_startDistToPlane1, i_interpolationType);
        }

        /// <summary>
        /// Twenty-two slots. Side 0 fills 0 to 8 (centre, normal, start point, start distance,
        /// start guide, end point, end distance, end guide, turns), and side 1 repeats that at 9 to
        /// 17. The shared axis0, axis1, cutting flag and mark follow at 18 to 21.
        /// </summary>
        public EResult GetArcArc(uint i_index, out SPoint3 o_arcCenter0, out SVector3 o_arcPlaneNormal0, out SPoint3 o_startPoint0, out double o_startDistToPlane0, out SPoint3 o_startGuidePoint0, out SPoint3 o_endPoint0, out double o_endDistToPlane0, out SPoint3 o_endGuidePoint0, out uint o_numberOfFullTurns0, out SPoint3 o_arcCenter1, out SVector3 o_arcPlaneNormal1, out SPoint3 o_startPoint1, out double o_startDistToPlane1, out SPoint3 o_startGuidePoint1, out SPoint3 o_endPoint1, out double o_endDistToPlane1, out SPoint3 o_endGuidePoint1, out uint o_numberOfFullTurns1, out SVector3 o_axis0, out SVector3 o_axis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ArcArc", new object[] { i_index }, out lo_values);
            o_arcCenter0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcPlaneNormal0 = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint0 = EngineValues.As<SPoint3>(lo_values, 2);
            o_startDistToPlane0 = EngineValues.As<double>(lo_values, 3);
            o_startGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 4);
            o_endPoint0 = EngineValues.As<SPoint3>(lo_values, 5);
            o_endDistToPlane0 = EngineValues.As<double>(lo_values, 6);
            o_endGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 7);
            o_numberOfFullTurns0 = EngineValues.As<uint>(lo_values, 8);
            o_arcCenter1 = EngineValues.As<SPoint3>(lo_values, 9);
            o_arcPlaneNormal1 = EngineValues.As<SVector3>(lo_values, 10);
            o_startPoint1 = EngineValues.As<SPoint3>(lo_values, 11);
            o_startDistToPlane1 = EngineValues.As<double>(lo_values, 12);
            o_startGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 13);
            o_endPoint1 = EngineValues.As<SPoint3>(lo_values, 14);
            o_endDistToPlane1 = EngineValues.As<double>(lo_values, 15);
            o_endGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 16);
            o_numberOfFullTurns1 = EngineValues.As<uint>(lo_values, 17);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 18);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 19);
            o_cutting = EngineValues.As<bool>(lo_values, 20);
            o_mark = EngineValues.As<uint>(lo_values, 21);
            return lo_result;
        }

        /// <summary>
        /// Side 0 is a full arc at slots 0 to 8. Side 1 is a translation with only start point,
        /// distance, guide, end point, distance and guide at 9 to 14. Axes, cutting flag and mark
        /// sit at 15 to 18.
        /// </summary>
        public EResult GetArcTranslation(uint i_index, out SPoint3 o_arcCenter0, out SVector3 o_arcPlaneNormal0, out SPoint3 o_startPoint0, out double o_startDistToPlane0, out SPoint3 o_startGuidePoint0, out SPoint3 o_endPoint0, out double o_endDistToPlane0, out SPoint3 o_endGuidePoint0, out uint o_numberOfFullTurns0, out SPoint3 o_startPoint1, out double o_startDistToPlane1, out SPoint3 o_startGuidePoint1, out SPoint3 o_endPoint1, out double o_endDistToPlane1, out SPoint3 o_endGuidePoint1, out SVector3 o_axis0, out SVector3 o_axis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ArcTranslation", new object[] { i_index }, out lo_values);
            o_arcCenter0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_arcPlaneNormal0 = EngineValues.As<SVector3>(lo_values, 1);
            o_startPoint0 = EngineValues.As<SPoint3>(lo_values, 2);
            o_startDistToPlane0 = EngineValues.As<double>(lo_values, 3);
            o_startGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 4);
            o_endPoint0 = EngineValues.As<SPoint3>(lo_values, 5);
            o_endDistToPlane0 = EngineValues.As<double>(lo_values, 6);
            o_endGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 7);
            o_numberOfFullTurns0 = EngineValues.As<uint>(lo_values, 8);
            o_startPoint1 = EngineValues.As<SPoint3>(lo_values, 9);
            o_startDistToPlane1 = EngineValues.As<double>(lo_values, 10);
            o_startGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 11);
            o_endPoint1 = EngineValues.As<SPoint3>(lo_values, 12);
            o_endDistToPlane1 = EngineValues.As<double>(lo_values, 13);
            o_endGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 14);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 15);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 16);
            o_cutting = EngineValues.As<bool>(lo_values, 17);
            o_mark = EngineValues.As<uint>(lo_values, 18);
            return lo_result;
        }

        /// <summary>
        /// Eight slots: point 0, axis0, axis1, distance 0, guide 0, point 1, distance 1, guide 1.
        /// GetPos and GetStartPos use the same layout.
        /// </summary>
        public EResult GetLastPos(out SPoint3 o_point0, out SVector3 o_axis0, out SVector3 o_axis1, out double o_distToPlane0, out SPoint3 o_guidePoint0, out SPoint3 o_point1, out double o_distToPlane1, out SPoint3 o_guidePoint1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "LastPos", null, out lo_values);
            o_point0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            o_distToPlane0 = EngineValues.As<double>(lo_values, 3);
            o_guidePoint0 = EngineValues.As<SPoint3>(lo_values, 4);
            o_point1 = EngineValues.As<SPoint3>(lo_values, 5);
            o_distToPlane1 = EngineValues.As<double>(lo_values, 6);
            o_guidePoint1 = EngineValues.As<SPoint3>(lo_values, 7);
            return lo_result;
        }

        /// <summary>
        /// Motion index and fraction form the lookup; the eight slots match GetLastPos.
        /// </summary>
        public EResult GetPos(uint i_index, double i_fraction, out SPoint3 o_point0, out SVector3 o_axis0, out SVector3 o_axis1, out double o_distToPlane0, out SPoint3 o_guidePoint0, out SPoint3 o_point1, out double o_distToPlane1, out SPoint3 o_guidePoint1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", new object[] { i_index, i_fraction }, out lo_values);
            o_point0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            o_distToPlane0 = EngineValues.As<double>(lo_values, 3);
            o_guidePoint0 = EngineValues.As<SPoint3>(lo_values, 4);
            o_point1 = EngineValues.As<SPoint3>(lo_values, 5);
            o_distToPlane1 = EngineValues.As<double>(lo_values, 6);
            o_guidePoint1 = EngineValues.As<SPoint3>(lo_values, 7);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetSize(out uint n_result)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Size", null, out lo_values);
            n_result = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same eight-slot layout as GetLastPos, read from "StartPos".
        /// </summary>
        public EResult GetStartPos(out SPoint3 o_startPoint0, out SVector3 o_startAxis0, out SVector3 o_startAxis1, out double o_startDistToPlane0, out SPoint3 o_startGuidePoint0, out SPoint3 o_startPoint1, out double o_startDistToPlane1, out SPoint3 o_startGuidePoint1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "StartPos", null, out lo_values);
            o_startPoint0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 2);
            o_startDistToPlane0 = EngineValues.As<double>(lo_values, 3);
            o_startGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 4);
            o_startPoint1 = EngineValues.As<SPoint3>(lo_values, 5);
            o_startDistToPlane1 = EngineValues.As<double>(lo_values, 6);
            o_startGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 7);
            return lo_result;
        }

        /// <summary>
        /// Mirror of GetArcTranslation: translation side 0 at slots 0 to 5, arc side 1 at 6 to 14,
        /// then axes, cutting flag and mark at 15 to 18.
        /// </summary>
        public EResult GetTranslationArc(uint i_index, out SPoint3 o_startPoint0, out double o_startDistToPlane0, out SPoint3 o_startGuidePoint0, out SPoint3 o_endPoint0, out double o_endDistToPlane0, out SPoint3 o_endGuidePoint0, out SPoint3 o_arcCenter1, out SVector3 o_arcPlaneNormal1, out SPoint3 o_startPoint1, out double o_startDistToPlane1, out SPoint3 o_startGuidePoint1, out SPoint3 o_endPoint1, out double o_endDistToPlane1, out SPoint3 o_endGuidePoint1, out uint o_numberOfFullTurns1, out SVector3 o_axis0, out SVector3 o_axis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TranslationArc", new object[] { i_index }, out lo_values);
            o_startPoint0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_startDistToPlane0 = EngineValues.As<double>(lo_values, 1);
            o_startGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint0 = EngineValues.As<SPoint3>(lo_values, 3);
            o_endDistToPlane0 = EngineValues.As<double>(lo_values, 4);
            o_endGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 5);
            o_arcCenter1 = EngineValues.As<SPoint3>(lo_values, 6);
            o_arcPlaneNormal1 = EngineValues.As<SVector3>(lo_values, 7);
            o_startPoint1 = EngineValues.As<SPoint3>(lo_values, 8);
            o_startDistToPlane1 = EngineValues.As<double>(lo_values, 9);
            o_startGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 10);
            o_endPoint1 = EngineValues.As<SPoint3>(lo_values, 11);
            o_endDistToPlane1 = EngineValues.As<double>(lo_values, 12);
            o_endGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 13);
            o_numberOfFullTurns1 = EngineValues.As<uint>(lo_values, 14);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 15);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 16);
            o_cutting = EngineValues.As<bool>(lo_values, 17);
            o_mark = EngineValues.As<uint>(lo_values, 18);
            return lo_result;
        }

        /// <summary>
        /// Six slots per side, start point, distance, guide, end point, distance, guide, at 0 to
        /// 11, then axes, cutting flag and mark at 12 to 15.
        /// </summary>
        public EResult GetTranslationTranslation(uint i_index, out SPoint3 o_startPoint0, out double o_startDistToPlane0, out SPoint3 o_startGuidePoint0, out SPoint3 o_endPoint0, out double o_endDistToPlane0, out SPoint3 o_endGuidePoint0, out SPoint3 o_startPoint1, out double o_startDistToPlane1, out SPoint3 o_startGuidePoint1, out SPoint3 o_endPoint1, out double o_endDistToPlane1, out SPoint3 o_endGuidePoint1, out SVector3 o_axis0, out SVector3 o_axis1, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TranslationTranslation", new object[] { i_index }, out lo_values);
            o_startPoint0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_startDistToPlane0 = EngineValues.As<double>(lo_values, 1);
            o_startGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 2);
            o_endPoint0 = EngineValues.As<SPoint3>(lo_values, 3);
            o_endDistToPlane0 = EngineValues.As<double>(lo_values, 4);
            o_endGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 5);
            o_startPoint1 = EngineValues.As<SPoint3>(lo_values, 6);
            o_startDistToPlane1 = EngineValues.As<double>(lo_values, 7);
            o_startGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 8);
            o_endPoint1 = EngineValues.As<SPoint3>(lo_values, 9);
            o_endDistToPlane1 = EngineValues.As<double>(lo_values, 10);
            o_endGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 11);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 12);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 13);
            o_cutting = EngineValues.As<bool>(lo_values, 14);
            o_mark = EngineValues.As<uint>(lo_values, 15);
            return lo_result;
        }

        /// <summary>
        /// Twenty-three slots: each side's start point, distance, guide and translation end point
        /// (0 to 7), start axes (8, 9), rotation axis and centre (10, 11), each side's end point,
        /// distance and guide (12 to 17), end axes (18, 19), turns, cutting flag and mark (20 to
        /// 22).
        /// </summary>
        public EResult GetTranslationTranslationAndRotation(uint i_index, out SPoint3 o_startPoint0, out double o_startDistToPlane0, out SPoint3 o_startGuidePoint0, out SPoint3 o_translationEndPoint0, out SPoint3 o_startPoint1, out double o_startDistToPlane1, out SPoint3 o_startGuidePoint1, out SPoint3 o_translationEndPoint1, out SVector3 o_startAxis0, out SVector3 o_startAxis1, out SVector3 o_rotationAxis, out SPoint3 o_rotationCenter, out SPoint3 o_endPoint0, out double o_endDistToPlane0, out SPoint3 o_endGuidePoint0, out SPoint3 o_endPoint1, out double o_endDistToPlane1, out SPoint3 o_endGuidePoint1, out SVector3 o_endAxis0, out SVector3 o_endAxis1, out uint o_numberOfFullTurns, out bool o_cutting, out uint o_mark)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TranslationTranslationAndRotation", new object[] { i_index }, out lo_values);
            o_startPoint0 = EngineValues.As<SPoint3>(lo_values, 0);
            o_startDistToPlane0 = EngineValues.As<double>(lo_values, 1);
            o_startGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 2);
            o_translationEndPoint0 = EngineValues.As<SPoint3>(lo_values, 3);
            o_startPoint1 = EngineValues.As<SPoint3>(lo_values, 4);
            o_startDistToPlane1 = EngineValues.As<double>(lo_values, 5);
            o_startGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 6);
            o_translationEndPoint1 = EngineValues.As<SPoint3>(lo_values, 7);
            o_startAxis0 = EngineValues.As<SVector3>(lo_values, 8);
            o_startAxis1 = EngineValues.As<SVector3>(lo_values, 9);
            o_rotationAxis = EngineValues.As<SVector3>(lo_values, 10);
            o_rotationCenter = EngineValues.As<SPoint3>(lo_values, 11);
            o_endPoint0 = EngineValues.As<SPoint3>(lo_values, 12);
            o_endDistToPlane0 = EngineValues.As<double>(lo_values, 13);
            o_endGuidePoint0 = EngineValues.As<SPoint3>(lo_values, 14);
            o_endPoint1 = EngineValues.As<SPoint3>(lo_values, 15);
            o_endDistToPlane1 = EngineValues.As<double>(lo_values, 16);
            o_endGuidePoint1 = EngineValues.As<SPoint3>(lo_values, 17);
            o_endAxis0 = EngineValues.As<SVector3>(lo_values, 18);
            o_endAxis1 = EngineValues.As<SVector3>(lo_values, 19);
            o_numberOfFullTurns = EngineValues.As<uint>(lo_values, 20);
            o_cutting = EngineValues.As<bool>(lo_values, 21);
            o_mark = EngineValues.As<uint>(lo_values, 22);
            return lo_result;
        }

        /// <summary>
        /// n_result is default(EWireMotionType) on return, a different enum from the other
        /// containers' EMotionType.
        /// </summary>
        public EResult MotionGetType(uint i_index, out EWireMotionType n_result)
        {
            n_result = default(EWireMotionType);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        public EResult Reset(SPoint3 i_startPoint0, SVector3 i_startAxis0, SVector3 i_startAxis1, double i_startDistToPlane0, SPoint3 i_startPoint1, double i_startDistToPlane1, EInterpolationType i_interpolationType)
        {
            return EngineValues.Check(this);
        }
    }

    partial class CollisionTestDescription
    {
        /// <summary>
        /// Passes this description to EngineValues.Clone.
        /// </summary>
        public EResult Clone(out CollisionTestDescription o_collisionTestDescription)
        {
            return EngineValues.Clone(this, out o_collisionTestDescription);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out CollisionTestDescription o_collisionTestDescription)
        {
            return EngineValues.Create(out o_collisionTestDescription);
        }

        /// <summary>
        /// The collision object value is the lookup argument; slot 0 is the object and slot 1 its
        /// motion container.
        /// </summary>
        public EResult Get3dObject(ECollisionObject i_objectIndex, out BaseObject o_baseObject, out BaseMotionContainer o_baseMotionContainer)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "3dObject", new object[] { i_objectIndex }, out lo_values);
            o_baseObject = EngineValues.As<BaseObject>(lo_values, 0);
            o_baseMotionContainer = EngineValues.As<BaseMotionContainer>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyed by collision object; slot 0 is converted to EModelState.
        /// </summary>
        public EResult Get3dObjectModelState(ECollisionObject i_objectIndex, out EModelState o_modelState)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "3dObjectModelState", new object[] { i_objectIndex }, out lo_values);
            o_modelState = EngineValues.As<EModelState>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetAccuracy(out double o_accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", null, out lo_values);
            o_accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Error barrier in slot 0 and warning barrier in slot 1.
        /// </summary>
        public EResult GetBarriers(out double o_errorBarrier, out double o_warningBarrier)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Barriers", null, out lo_values);
            o_errorBarrier = EngineValues.As<double>(lo_values, 0);
            o_warningBarrier = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyed by collision object; slot 0 is a motion index and slot 1 a fraction.
        /// </summary>
        public EResult GetEnd(ECollisionObject i_objectIndex, out uint o_objectIndexMotion, out double o_fraction)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "End", new object[] { i_objectIndex }, out lo_values);
            o_objectIndexMotion = EngineValues.As<uint>(lo_values, 0);
            o_fraction = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyed by the collision event; show in slot 0 and stop in slot 1.
        /// </summary>
        public EResult GetEvent(ECollisionEvent i_event, out bool o_show, out bool o_stop)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Event", new object[] { i_event }, out lo_values);
            o_show = EngineValues.As<bool>(lo_values, 0);
            o_stop = EngineValues.As<bool>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetNoCollisionAtStart(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NoCollisionAtStart", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Same index and fraction layout as GetEnd, under "Start".
        /// </summary>
        public EResult GetStart(ECollisionObject i_objectIndex, out uint o_objectIndexMotion, out double o_fraction)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Start", new object[] { i_objectIndex }, out lo_values);
            o_objectIndexMotion = EngineValues.As<uint>(lo_values, 0);
            o_fraction = EngineValues.As<double>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyed by collision object; slot 0 is converted to EToolPart.
        /// </summary>
        public EResult GetToolPart(ECollisionObject i_objectIndex, out EToolPart o_toolPart)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ToolPart", new object[] { i_objectIndex }, out lo_values);
            o_toolPart = EngineValues.As<EToolPart>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a bool.
        /// </summary>
        public EResult GetTotallyInsideTest(out bool o_enable)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TotallyInsideTest", null, out lo_values);
            o_enable = EngineValues.As<bool>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Its out parameter makes this an overload beside object.GetType() rather than a
        /// replacement, so a call with no arguments still returns the runtime type.
        /// </summary>
        public EResult GetType(out ECollisionType o_collisionType)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Type", null, out lo_values);
            o_collisionType = EngineValues.As<ECollisionType>(lo_values, 0);
            return lo_result;
        }
    }

    partial class PolygonCuttingToolDescription
    {
        /// <summary>
        /// The count 2 equals the tool part and model that GetMaterial of this class sends as
        /// lookup arguments.
        /// </summary>
        public EResult SetMaterial(EToolPart i_toolPart, EModel i_model, SMaterial i_material)
        {
            return EngineValues.Set(this, "Material", 2, i_toolPart, i_model, i_material);
        }

        /// <summary>
        /// Like TurnToolDescription.__SetCutter, four overloads differ only in Profile versus
        /// SolidDescription for collision and render, so null in both places needs a cast.
        /// </summary>
        public EResult __SetCutter(Profile i_materialRemoval, double[] i_bladeAnglesArray, Profile i_collision, Profile i_render)
        {
            return EngineValues.Check(this);
        }

        public EResult __SetCutter(Profile i_materialRemoval, double[] i_bladeAnglesArray, SolidDescription i_collision, Profile i_render)
        {
            return EngineValues.Check(this);
        }

        public EResult __SetCutter(Profile i_materialRemoval, double[] i_bladeAnglesArray, Profile i_collision, SolidDescription i_render)
        {
            return EngineValues.Check(this);
        }

        public EResult __SetCutter(Profile i_materialRemoval, double[] i_bladeAnglesArray, SolidDescription i_collision, SolidDescription i_render)
        {
            return EngineValues.Check(this);
        }

        /// <summary>
        /// l_o_Offset is 0.0 on return; GetOffset reads "Offset" keyed by tool part.
        /// </summary>
        public EResult CalcOffset(EToolPart i_toolPart, out double l_o_Offset)
        {
            l_o_Offset = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this description to EngineValues.Clone.
        /// </summary>
        public EResult Clone(out PolygonCuttingToolDescription l_o_PolygonCuttingToolDescriptionCommon)
        {
            return EngineValues.Clone(this, out l_o_PolygonCuttingToolDescriptionCommon);
        }

        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out PolygonCuttingToolDescription l_o_PolygonCuttingToolDescriptionCommon)
        {
            return EngineValues.Create(out l_o_PolygonCuttingToolDescriptionCommon);
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a double.
        /// </summary>
        public EResult GetAccuracy(EToolPart i_toolPart, EModel i_model, out double l_o_Accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_toolPart, i_model }, out lo_values);
            l_o_Accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; slot 0 is a double.
        /// </summary>
        public EResult GetConvexificationAccuracy(EToolPart i_toolPart, EModel i_model, out double l_o_Accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ConvexificationAccuracy", new object[] { i_toolPart, i_model }, out lo_values);
            l_o_Accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; slot 0 is a double.
        /// </summary>
        public EResult GetFaceAngle(EToolPart i_toolPart, EModel i_model, out double l_o_FaceAngle)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceAngle", new object[] { i_toolPart, i_model }, out lo_values);
            l_o_FaceAngle = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; slot 0 is a uint.
        /// </summary>
        public EResult GetFaceId(EToolPart i_toolPart, EModel i_model, out uint l_o_FaceID)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "FaceId", new object[] { i_toolPart, i_model }, out lo_values);
            l_o_FaceID = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Counterpart of SetMaterial, sending the same tool part and model pair.
        /// </summary>
        public EResult GetMaterial(EToolPart i_toolPart, EModel i_model, out SMaterial l_o_Material)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Material", new object[] { i_toolPart, i_model }, out lo_values);
            l_o_Material = EngineValues.As<SMaterial>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfBlades(out uint l_o_NumberOfBlades)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfBlades", null, out lo_values);
            l_o_NumberOfBlades = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// The tool part alone forms the lookup, without a model.
        /// </summary>
        public EResult GetOffset(EToolPart i_toolPart, out double l_o_Offset)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Offset", new object[] { i_toolPart }, out lo_values);
            l_o_Offset = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Reference point and axis0 only, as SetTweakPos passes them.
        /// </summary>
        public EResult GetTweakPos(out SPoint3 o_refPoint, out SVector3 o_axis0)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "TweakPos", null, out lo_values);
            o_refPoint = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Count 0; the two values line up with GetTweakPos.
        /// </summary>
        public EResult SetTweakPos(SPoint3 i_refPoint, SVector3 i_axis0)
        {
            return EngineValues.Set(this, "TweakPos", 0, i_refPoint, i_axis0);
        }
    }

    partial class PolygonCuttingTool
    {
        /// <summary>
        /// Appends under "FaceMeshSubset" with tool part, model and description; the position comes
        /// back in l_index.
        /// </summary>
        public EResult AddFaceMeshSubset(EToolPart i_toolPart, EModel i_model, SWriteToFaceMeshDescription i_writeToFaceMeshDescription, out uint l_index)
        {
            return EngineValues.ListAdd(this, "FaceMeshSubset", out l_index, i_toolPart, i_model, i_writeToFaceMeshDescription);
        }

        /// <summary>
        /// Both corners are defaults on return.
        /// </summary>
        public EResult CalcBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            o_minPt = default(SPoint3);
            o_maxPt = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Both outputs are defaults on return.
        /// </summary>
        public EResult CalcDistance(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, double i_minimumDistance, double i_maximumDistance, out double o_distance, out SPoint3 o_pointOnObject)
        {
            o_distance = default(double);
            o_pointOnObject = default(SPoint3);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// l_o_Volume is 0.0 on return.
        /// </summary>
        public EResult CalcVolume(EToolPart i_toolPart, EModel i_model, out double l_o_Volume)
        {
            l_o_Volume = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Passes this tool to EngineValues.Clone.
        /// </summary>
        public EResult Clone(out PolygonCuttingTool l_o_ToolCommon)
        {
            return EngineValues.Clone(this, out l_o_ToolCommon);
        }

        /// <summary>
        /// Built from a PolygonCuttingToolDescription.
        /// </summary>
        public static EResult Create(PolygonCuttingToolDescription i_polygonCuttingToolDescription, out PolygonCuttingTool l_o_ToolCommon)
        {
            return EngineValues.Create(out l_o_ToolCommon, i_polygonCuttingToolDescription);
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a double.
        /// </summary>
        public EResult GetAccuracy(EToolPart i_toolPart, EModel i_model, out double l_o_Accuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Accuracy", new object[] { i_toolPart, i_model }, out lo_values);
            l_o_Accuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; minimum corner first.
        /// </summary>
        public EResult GetBoundingBox(EToolPart i_toolPart, EModel i_model, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBox", new object[] { i_toolPart, i_model }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part, model and subset index form the lookup.
        /// </summary>
        public EResult GetBoundingBoxOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out SPoint3 o_minPt, out SPoint3 o_maxPt)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "BoundingBoxOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            o_minPt = EngineValues.As<SPoint3>(lo_values, 0);
            o_maxPt = EngineValues.As<SPoint3>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Tool part and model form the lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFaceMeshSubsets(EToolPart i_toolPart, EModel i_model, out uint l_o_Count)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFaceMeshSubsets", new object[] { i_toolPart, i_model }, out lo_values);
            l_o_Count = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Three lookup arguments; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfFacesInFaceMeshSubset(EToolPart i_toolPart, EModel i_model, uint i_index, out uint l_o_Count)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfFacesInFaceMeshSubset", new object[] { i_toolPart, i_model, i_index }, out lo_values);
            l_o_Count = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Position and both axes, the order SetPos passes them.
        /// </summary>
        public EResult GetPos(out SPoint3 o_pos, out SVector3 o_axis0, out SVector3 o_axis1)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Pos", null, out lo_values);
            o_pos = EngineValues.As<SPoint3>(lo_values, 0);
            o_axis0 = EngineValues.As<SVector3>(lo_values, 1);
            o_axis1 = EngineValues.As<SVector3>(lo_values, 2);
            return lo_result;
        }

        /// <summary>
        /// Keyed by tool part and model; slot 0 is a double.
        /// </summary>
        public EResult GetVolume(EToolPart i_toolPart, EModel i_model, out double l_o_Volume)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Volume", new object[] { i_toolPart, i_model }, out lo_values);
            l_o_Volume = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// l_o_Distance is 0.0 on return.
        /// </summary>
        public EResult RayIntersection(EToolPart i_toolPart, EModel i_model, SPoint3 i_rayStart, SVector3 i_rayDirection, FaceMesh i_faceMesh, out double l_o_Distance)
        {
            l_o_Distance = default(double);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// l_o_Distances is null on return.
        /// </summary>
        public EResult RayIntersectionGrid(EToolPart i_toolPart, EModel i_model, SPoint3 i_raysStart, SVector3 i_raysDirection, SVector3 i_directionX, SVector3 i_directionY, uint i_pointsX, uint i_pointsY, out double[] l_o_Distances)
        {
            l_o_Distances = default(double[]);
            return EResult.ERROR_NOT_IMPLEMENTED;
        }

        /// <summary>
        /// Count 0; GetPos reads the three values back in order.
        /// </summary>
        public EResult SetPos(SPoint3 i_pos, SVector3 i_axis0, SVector3 i_axis1)
        {
            return EngineValues.Set(this, "Pos", 0, i_pos, i_axis0, i_axis1);
        }

        public EResult WriteToFaceMesh(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithDescr(EToolPart i_toolPart, EModel i_model, FaceMesh i_faceMesh, SWriteToFaceMeshDescription i_writeToFaceMeshDescription)
        {
            return EngineValues.Check(this);
        }

        public EResult WriteToFaceMeshWithPos(EToolPart i_toolPart, EModel i_model, SPoint3 i_point, SVector3 i_axis, FaceMesh i_faceMesh, SPoint3 i_ptMin, SPoint3 i_ptMax)
        {
            return EngineValues.Check(this);
        }
    }

    partial class Comparison
    {
        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out Comparison o_comparison)
        {
            return EngineValues.Create(out o_comparison);
        }

        /// <summary>
        /// Interval values in slot 0 and materials in slot 1, the two arrays SetMaterialMap passes
        /// in that order.
        /// </summary>
        public EResult GetMaterialMap(out double[] o_intervalValuesArray, out SMaterial[] o_materialsArray)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "MaterialMap", null, out lo_values);
            o_intervalValuesArray = EngineValues.As<double[]>(lo_values, 0);
            o_materialsArray = EngineValues.As<SMaterial[]>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Slot 0 is converted to a FaceMesh reference.
        /// </summary>
        public EResult GetObject0(out FaceMesh o_faceMesh)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Object0", null, out lo_values);
            o_faceMesh = EngineValues.As<FaceMesh>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Solid in slot 0 and model in slot 1.
        /// </summary>
        public EResult GetObject1(out Solid o_solid, out EModel o_model)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Object1", null, out lo_values);
            o_solid = EngineValues.As<Solid>(lo_values, 0);
            o_model = EngineValues.As<EModel>(lo_values, 1);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetProgressInfo(out uint o_countEffectiveSamples)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "ProgressInfo", null, out lo_values);
            o_countEffectiveSamples = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a double.
        /// </summary>
        public EResult GetSampleAccuracy(out double o_sampleAccuracy)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "SampleAccuracy", null, out lo_values);
            o_sampleAccuracy = EngineValues.As<double>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Both arrays go into one keyless entry, intervals first.
        /// </summary>
        public EResult SetMaterialMap(double[] i_intervalValuesArray, SMaterial[] i_materialsArray)
        {
            return EngineValues.Set(this, "MaterialMap", 0, i_intervalValuesArray, i_materialsArray);
        }
    }

    partial class CollisionTestResult
    {
        /// <summary>
        /// Static factory without initial values.
        /// </summary>
        public static EResult Create(out CollisionTestResult o_collisionTestResult)
        {
            return EngineValues.Create(out o_collisionTestResult);
        }

        /// <summary>
        /// Slot 0 is converted to an SCollisionElement array.
        /// </summary>
        public EResult GetEvents(out SCollisionElement[] o_collisionElements)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "Events", null, out lo_values);
            o_collisionElements = EngineValues.As<SCollisionElement[]>(lo_values, 0);
            return lo_result;
        }

        /// <summary>
        /// Keyless lookup; slot 0 is a uint.
        /// </summary>
        public EResult GetNumberOfEvents(out uint o_numberOfEvents)
        {
            object[] lo_values;
            EResult lo_result = EngineValues.Get(this, "NumberOfEvents", null, out lo_values);
            o_numberOfEvents = EngineValues.As<uint>(lo_values, 0);
            return lo_result;
        }
    }
}
