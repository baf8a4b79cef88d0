using System;
using System.Runtime.InteropServices; 
#if NETLIBRARY
using Whole = System.Int64;
using Natural = System.UInt64;
#endif
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

namespace BrateTor.SimNCMachineApi
{
    public partial class RayIntersectionResult : BrateTor.SimNCApiBasics.BaseClass
    {
        protected RayIntersectionResult() {} 

        public override EHandleType HandleType { 
            get  {
                return EHandleType.RAY_INTERSECTION_RESULT;
            }
        }
        
        public static RayIntersectionResult XCreate()
        {
            EResult eres;

            RayIntersectionResult o_rayIntersectionResult = null;
            
            eres = Create(out o_rayIntersectionResult);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_rayIntersectionResult;
        }
        
        public void XGetIntersection(uint i_index, FaceMesh i_faceMesh, out MachineNodeBase o_machineNodeBase, out double o_distance)
        {
            EResult eres;

            eres = GetIntersection(
                    i_index, 
                    i_faceMesh, 
                    out o_machineNodeBase,
                    out o_distance);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }

        public uint NumberOfRayIntersections {
            get {
                return XGetNumberOfRayIntersections();
            }
        }

        public uint XGetNumberOfRayIntersections()
        {
            EResult eres;

            uint o_numberOfRayIntersections;
            eres = GetNumberOfRayIntersections(out o_numberOfRayIntersections);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_numberOfRayIntersections;
        }
    }



    // ==============================================
    // RenderTree
    // ==============================================

    public partial class RenderTree : BrateTor.SimNCApiBasics.BaseRenderObject
    {
        public override EHandleType HandleType { 
            get  {
                return EHandleType.RENDER_TREE;
            }
        }

        // ----------------------------------------------
        // Create
        // ----------------------------------------------

        public static RenderTree XCreate(BrateTor.SimNCMachineApi.Machine i_machine)
        {
            EResult eres;

            RenderTree o_renderTree = null;

            eres = Create(
                    i_machine, 
                    out o_renderTree);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_renderTree;
        }

        public static RenderTree XCreate(BrateTor.SimNCMachineApi.MachineDescription i_machineDescription) 
        {
            EResult eres;

            RenderTree o_renderTree = null;

            eres = Create(
                    i_machineDescription, 
                    out o_renderTree);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_renderTree;
        }

        // ----------------------------------------------
        // AddSubsetRenderDescription
        // ----------------------------------------------

        public uint XAddSubsetRenderDescription(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, BrateTor.SimNCApiBasics.BaseRenderDescription i_baseRenderDescription)
        {
            EResult eres;

            uint o_index; 

            eres = AddSubsetRenderDescription(
                    i_machineNodeData,
                    i_baseRenderDescription, 
                    out o_index);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_index;
        }

        // ----------------------------------------------
        // ClearSettings
        // ----------------------------------------------
        public EResult ClearSettings()
        {
            EResult eresult = EResult.SUCCESS; 

            try {

                eresult = (EResult)Module1.bsMachine_RenderTreeClearSettings(
                        this.Handle
                        );

                if ((eresult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return eresult;
                }

            } finally {
            }

            return eresult;
        }

        public void XClearSettings()
        {
            EResult eres;

            eres = ClearSettings();
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }

        // ----------------------------------------------
        // Clone
        // ----------------------------------------------

        public RenderTree XClone()
        {
            EResult eres;

            RenderTree o_clone = null;
            
            eres = Clone(out o_clone);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_clone;
        }
        // ----------------------------------------------
        // GetClippingMode
        // ----------------------------------------------
        public EClippingMode XGetClippingMode(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData)
        {
            EResult eres;

            EClippingMode o_clippingMode = EClippingMode.DISABLED;

            eres = GetClippingMode(
                    i_machineNodeData, 
                    out o_clippingMode);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_clippingMode;
        }

        // ----------------------------------------------
        // GetClippingPlaneColors
        // ----------------------------------------------

        public SColor[] XGetClippingPlaneColors(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData)
        {
            EResult eres;

            SColor[] o_colorsArray = null;

            eres = GetClippingPlaneColors(
                    i_machineNodeData,
                    out o_colorsArray);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_colorsArray;
        }
        // ----------------------------------------------
        // GetClippingPlanes
        // ----------------------------------------------

        public void XGetClippingPlanes(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, out SVector3[] o_normalsArray, out double[] o_distancesArray)
        {
            EResult eres;

            eres = GetClippingPlanes(
                    i_machineNodeData,
                    out o_normalsArray,
                    out o_distancesArray);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // GetNumberOfSubsetRenderDescriptions
        // ----------------------------------------------

        public uint XGetNumberOfSubsetRenderDescriptions(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData)
        {
            EResult eres;

            uint o_number; 

            eres = GetNumberOfSubsetRenderDescriptions(
                    i_machineNodeData,
                    out o_number);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_number;
        }

        // ----------------------------------------------
        // GetOutline
        // ----------------------------------------------

        public EOutlineMode XGetOutline(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData)
        {
            EResult eres;

            EOutlineMode o_outlineMode = EOutlineMode.DISABLED;

            eres = GetOutline(
                    i_machineNodeData,
                    out o_outlineMode);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_outlineMode;
        }
        // ----------------------------------------------
        // GetOutlineProperties
        // ----------------------------------------------

        public void XGetOutlineProperties(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, out double o_edgeAngle, out double o_lineWidth, out SColor o_lineColor, out double o_transparency)
        {
            EResult eres;

            eres = GetOutlineProperties(
                    i_machineNodeData,
                    out o_edgeAngle,
                    out o_lineWidth,
                    out o_lineColor,
                    out o_transparency);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // GetOverrideMaterial
        // ----------------------------------------------

        public void XGetOverrideMaterial(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, out SMaterial o_material, out double o_overrideFactor)
        {
            EResult eres;

            eres = GetOverrideMaterial(
                    i_machineNodeData,
                    out o_material,
                    out o_overrideFactor);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }

        // ----------------------------------------------
        // GetRootNode
        // ----------------------------------------------

        public MachineNodeBase RootNode {
            get {
                return XGetRootNode();
            }
        }
        public MachineNodeBase XGetRootNode()
        {
            EResult eres;

            MachineNodeBase o_rootNode = null;

            eres = GetRootNode(out o_rootNode);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_rootNode;
        }

        // ----------------------------------------------
        // GetSubsetRenderDescription
        // ----------------------------------------------

        public void XGetSubsetRenderDescription(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, uint i_index, BrateTor.SimNCApiBasics.BaseRenderDescription i_baseRenderDescription)
        {
            EResult eres;

            eres = GetSubsetRenderDescription(
                    i_machineNodeData,
                    i_index,
                    i_baseRenderDescription);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // GetTransparency
        // ----------------------------------------------

        public double XGetTransparency(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData)
        {
            EResult eres;

            double o_trans;

            eres = GetTransparency(
                    i_machineNodeData,
                    out o_trans);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_trans;
        }

        // ----------------------------------------------
        // GetVisible
        // ----------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetVisible(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData)
        {
            EResult eres;

            bool o_visible;

            eres = GetVisible(
                    i_machineNodeData,
                    out o_visible);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_visible;
        }
        // ----------------------------------------------
        // PopMachineNodePositionFromRenderStack
        // ----------------------------------------------

        public void XPopMachineNodePositionFromRenderStack()
        {
            EResult eres;

            eres = PopMachineNodePositionFromRenderStack();
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        public EResult PopMachineNodePositionFromRenderStack()
        {
            EResult eresult = EResult.SUCCESS; 

            try {

                eresult = (EResult)Module1.bsMachine_RenderTreePopMachineNodePositionFromRenderStack(
                        this.Handle
                        );

                if ((eresult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return eresult;
                }

            } finally {
            }

            return eresult;
        }

        // ----------------------------------------------
        // PushMachineNodePositionOnRenderStack
        // ----------------------------------------------
        public EResult PushMachineNodePositionOnRenderStack(MachineNodeBase i_machineNodeBase)
        {
            EResult eresult = EResult.SUCCESS;

            try {

                uint jni_machineNodeBase = i_machineNodeBase.Handle;

                eresult = (EResult)Module1.bsMachine_RenderTreePushMachineNodePositionOnRenderStack(
                        this.Handle,
                        jni_machineNodeBase
                        );

                if ((eresult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return eresult;
                }

            } finally {
            }

            return eresult;
        }

        public void XPushMachineNodePositionOnRenderStack(MachineNodeBase i_machineNodeBase)
        {
            EResult eres;

            eres = PushMachineNodePositionOnRenderStack(i_machineNodeBase);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // RemoveAllSubsetRenderDescriptions
        // ----------------------------------------------

        public void XRemoveAllSubsetRenderDescriptions(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData)
        {
            EResult eres;

            eres = RemoveAllSubsetRenderDescriptions(i_machineNodeData);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }

        // ----------------------------------------------
        // RemoveSubsetRenderDescription
        // ----------------------------------------------

        public void XRemoveSubsetRenderDescription(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, uint i_index)
        {
            EResult eres;

            eres = RemoveSubsetRenderDescription(
                    i_machineNodeData, 
                    i_index);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }

        // ----------------------------------------------
        // Render
        // ----------------------------------------------
        public EResult Render()
        {
            EResult eresult = EResult.SUCCESS; 

            try {

                eresult = (EResult)Module1.bsMachine_RenderTreeRender(
                        this.Handle
                        );

                if ((eresult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return eresult;
                }

            } finally {
            }

            return eresult;
        }

        public void XRender()
        {
            EResult eres;

            eres = Render();
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // SetClippingMode
        // ----------------------------------------------

        public void XSetClippingMode(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, EClippingMode i_clippingMode, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetClippingMode(
                    i_machineNodeData,
                    i_clippingMode,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // SetClippingPlaneByAxis
        // ----------------------------------------------

        public void XSetClippingPlaneByAxis(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, SPoint3 i_startPoint, SVector3 i_axis, SVector3 i_startVector, double i_sweepAngle, [MarshalAs(UnmanagedType.U1)] bool i_fixedPoint, [MarshalAs(UnmanagedType.U1)] bool i_fixedOrientation, [MarshalAs(UnmanagedType.U1)] bool i_eyeOrientation, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetClippingPlaneByAxis(
                    i_machineNodeData,
                    i_startPoint,
                    i_axis,
                    i_startVector,
                    i_sweepAngle,
                    i_fixedPoint,
                    i_fixedOrientation,
                    i_eyeOrientation,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }

        // ----------------------------------------------
        // SetClippingPlaneColors
        // ----------------------------------------------

        public void XSetClippingPlaneColors(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, BrateTor.SimNCApiBasics.SColor[] i_colorsArray, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetClippingPlaneColors(
                    i_machineNodeData,
                    i_colorsArray,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // SetClippingPlanes
        // ----------------------------------------------

        public void XSetClippingPlanes(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, SVector3[] i_normalsArray, double[] i_distancesArray, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetClippingPlanes(
                    i_machineNodeData,
                    i_normalsArray,
                    i_distancesArray,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // SetClipRegionAttributes
        // ----------------------------------------------

        public void XSetClipRegionAttributes(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, byte[] i_clipRegionAttributesArray, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetClipRegionAttributes(
                    i_machineNodeData, 
                    i_clipRegionAttributesArray, 
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // SetOutline
        // ----------------------------------------------

        public void XSetOutline(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, EOutlineMode i_outlineMode, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetOutline(
                    i_machineNodeData,
                    i_outlineMode,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // SetOutlineProperties
        // ----------------------------------------------

        public void XSetOutlineProperties(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, double i_edgeAngle, double i_lineWidth, SColor i_lineColor, double i_transparency, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetOutlineProperties(
                    i_machineNodeData,
                    i_edgeAngle,
                    i_lineWidth,
                    i_lineColor,
                    i_transparency,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }

        // ----------------------------------------------
        // SetOverrideMaterial
        // ----------------------------------------------

        public void XSetOverrideMaterial(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, SMaterial i_material, double i_overrideFactor, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetOverrideMaterial(
                    i_machineNodeData,
                    i_material,
                    i_overrideFactor,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // SetSubsetRenderDescription
        // ----------------------------------------------

        public void XSetSubsetRenderDescription(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, uint i_index, BrateTor.SimNCApiBasics.BaseRenderDescription i_baseRenderDescription)
        {
            EResult eres;

            eres = SetSubsetRenderDescription(
                    i_machineNodeData,
                    i_index,
                    i_baseRenderDescription);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }

        // ----------------------------------------------
        // SetTransparency
        // ----------------------------------------------

        public void XSetTransparency(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, double i_trans, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetTransparency(
                    i_machineNodeData,
                    i_trans,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
        // ----------------------------------------------
        // SetVisible
        // ----------------------------------------------

        public void XSetVisible(BrateTor.SimNCMachineApi.SMachineNodeData i_machineNodeData, [MarshalAs(UnmanagedType.U1)] bool i_visible, [MarshalAs(UnmanagedType.U1)] bool i_force)
        {
            EResult eres;

            eres = SetVisible(
                    i_machineNodeData,
                    i_visible,
                    i_force);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }
        }
    }

}
