using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

namespace BrateTor.SimNCMachineApi
{
    /// <summary>
    /// Base class for all machine node types.
    /// </summary>
    public partial
    class
    MachineNodeBase : BaseClassWithAnnotations
    {
        /// <summary>
        /// Returns the handle type of all machine node instances.
        /// </summary>
        /// <returns>
        /// The handle type of all machine node instances. 
        /// </returns>
        public override
        EHandleType
        HandleType
        {
            // This is fixed for every node subtype, so code that dispatches on HandleType cannot
            // tell one node kind from another; use Type for that.
            get
            {
                return EHandleType.MACHINE_NODE;
            }
        }

        /// <summary>
        /// Creates a human readable string containing the type of the machine node, as defined in <see cref="BrateTor.SimNCMachineApi.EMachineNodeType EMachineNodeType" />.
        /// </summary>
        /// <returns>
        /// A human readable string containing the type of the machine node, as defined in <see cref="BrateTor.SimNCMachineApi.EMachineNodeType EMachineNodeType" />. 
        /// </returns>
        public override
        string
        ToString()
        {
            // SHAPE is only a placeholder; the result code of GetType is ignored here, so ToString
            // never throws and shows SHAPE if the lookup fails.
            EMachineNodeType lo_type = EMachineNodeType.SHAPE;
            this.GetType(out( lo_type ));

            // Example output: "[<handle>] MN: SHAPE". The handle comes first so nodes of the same
            // type can be told apart.
            return @"[" + this.Handle + @"] MN: " + lo_type;
        }
        #region Mesh

        /// <summary>
        /// Writes the shape of the machine node referenced to the given FaceMesh instance.
        /// </summary>
        /// <param name="i_model">
        /// The coordinate model defining the coordinate model, especially the coordinate model tolerance.
        /// </param>
        /// <param name="i_faceMesh">
        /// The face mesh instance, to which the shape of the machine node is written.
        /// </param>
        /// <param name="i_stopNodeTypesArray">
        /// If a machine node is hit of that machine node type, further traversing of the machine node tree will be stopped.
        /// </param>
        public void
            XWriteToFaceMesh( EModel i_model, FaceMesh i_faceMesh, EMachineNodeType[] i_stopNodeTypesArray )
        {
            // Wrapper pattern used throughout: any result other than SUCCESS becomes a
            // SimNCException built from the code, and nothing is written back on failure.
            EResult le_result = WriteToFaceMesh( i_model, i_faceMesh, i_stopNodeTypesArray );
            if ( le_result != EResult.SUCCESS )
            {
                // The exception carries only the result code; the arguments are not recorded.
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Writes the shape of the machine node referenced to the given FaceMesh instance.
        /// </summary>
        /// <param name="i_model">
        /// The coordinate model defining the coordinate model, especially the coordinate model tolerance.
        /// </param>
        /// <param name="i_faceMesh">
        /// The face mesh instance, to which the shape of the machine node is written.
        /// </param>
        /// <param name="i_machineNodeBaseArray">
        /// A list of machine node instances, for which the shape is written to the face mesh instance.
        /// </param>
        public void
            XWriteToFaceMesh( EModel i_model, FaceMesh i_faceMesh, MachineNodeBase[] i_machineNodeBaseArray )
        {
            // Same as the overload above, but a list of nodes decides what is written instead of
            // stop types for the traversal.
            EResult le_result = WriteToFaceMesh( i_model, i_faceMesh, i_machineNodeBaseArray );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }  
        #endregion

        #region Mounting data
        /// <summary>
        /// Adds a mounting key value pair to DCC node.
        /// For list of predefined keys refer to Wiki.
        /// This method can also be used to overwrite existing mounting values.
        /// </summary>
        /// <param name="i_mountingKey">
        /// The key of the new mounting, must not be NULL.
        /// </param>
        /// <param name="i_mountingValue">
        /// The value of the new mounting, must not be NULL.
        /// </param>
        protected void
            XAddMounting( string i_mountingKey, string i_mountingValue )
        {
            // Per the doc comment, an existing key is overwritten, so calling this twice with one
            // key keeps the last value.
            EResult le_result = AddMounting( i_mountingKey, i_mountingValue );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Check if there is given mounting key.
        /// </summary>
        /// <param name="i_mountingKey">
        /// The mounting key, must not be NULL.
        /// </param>
        /// <returns>
        /// TRUE if there is given key, FALSE otherwise.
        /// </returns>
        [return: MarshalAs( UnmanagedType.U1 )]
        protected bool
            XExistMountingKey( string i_mountingKey )
        {
            // This is left unassigned until the native call sets it; it is read only after
            // SUCCESS, so a failed call never exposes it.
            bool lo_exists;
            EResult le_result = ExistMountingKey( i_mountingKey, out( lo_exists ) );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_exists;
        }

        /// <summary>
        /// Returns the mounting value for the given key.
        /// </summary>
        /// <param name="i_mountingKey">
        /// The mounting key, must not be NULL.
        /// </param>
        /// <returns>
        /// Returns the mounting value for the given key.
        /// </returns>
        protected string
            XGetMountingValue( string i_mountingKey )
        {
            // It starts as null; on failure the method throws before returning, so callers never
            // get the null from a failed lookup.
            string lo_mountingValue = null;
            EResult le_result = GetMountingValue( i_mountingKey, out( lo_mountingValue ) );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_mountingValue;
        }

        /// <summary>
        /// Retrive first mounting key according to default sorting format.
        /// </summary>
        /// <returns>
        /// First mounting key.
        /// </returns>
        protected string
            FirstMountingKey
        {
            get
            {
                // A property getter that can throw: reading it on a failing node raises
                // SimNCException rather than returning null.
                return this.XGetFirstMountingKey();
            }
        }

        /// <summary>
        /// Retrive first mounting key according to default sorting format.
        /// </summary>
        /// <returns>
        /// First mounting key.
        /// </returns>
        protected string
            XGetFirstMountingKey()
        {
            // Use this to start iterating, then pass each key to XGetNextMountingKey until it
            // returns null.
            string lo_firstMountingKey = null;
            EResult le_result = GetFirstMountingKey( out( lo_firstMountingKey ) );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_firstMountingKey;
        }

        /// <summary>
        /// Retrive next mounting key according to the default sorting format.
        /// </summary>
        /// <param name="i_currentMountingKey">
        /// Current key to be given to get next mounting key.
        /// </param>
        /// <returns>
        /// Next mounting key. NULL if no key is given or key is not valid or there is no next mounting key.
        /// </returns>
        protected string
            XGetNextMountingKey( string i_currentMountingKey )
        {
            // Per the doc comment, null marks the end of the keys. An unknown or null current key
            // also gives null, so a stale key ends the loop quietly instead of throwing, unless
            // the native call reports an error.
            string lo_nextMountingKey = null;
            EResult le_result = GetNextMountingKey( i_currentMountingKey, out( lo_nextMountingKey ) );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_nextMountingKey;
        }

        /// <summary>
        /// Retrieves the number of mountings.
        /// </summary>
        /// <returns>
        /// Number of mountings.
        /// </returns>
        protected uint
            NumberOfMountings
        {
            get
            {
                // This getter can throw SimNCException just as the X method does.
                return this.XGetNumberOfMountings();
            }
        }

        /// <summary>
        /// Retrieves the number of mountings.
        /// </summary>
        /// <returns>
        /// Number of mountings.
        /// </returns>
        protected uint
            XGetNumberOfMountings()
        {
            // The count is unsigned; an empty node gives 0, not an error.
            uint lo_numberOfMountings;
            EResult le_result = GetNumberOfMountings( out( lo_numberOfMountings ) );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_numberOfMountings;
        }

        /// <summary>
        /// Remove a mounting key value pair from the DCC node.
        /// </summary>
        /// <param name="i_mountingKey">
        /// The mounting key must not be NULL.
        /// </param>
        protected void
            XRemoveMounting( string i_mountingKey )
        {
            // Whether removing a missing key is an error depends on the native result code.
            EResult le_result = RemoveMounting( i_mountingKey );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Remove all mounting key value pairs from the DCC node.
        /// </summary>
        protected void
            XRemoveAllMountings()
        {
            // This calls the hiding override below, not the base member, because that method is
            // declared new.
            EResult le_result = RemoveAllMountings();
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Remove all mounting key value pairs in the DCC node.
        /// </summary>
        /// <returns>
        /// SUCCESS         ... call succeeded normally.
        /// Otherwise an error code. For a list of all error codes see bsResult.
        /// </returns>
        protected new
            EResult
            RemoveAllMountings()
        {
            // The native call runs once; the do/while(false) block only gives an early-exit point
            // and never repeats.
            EResult le_returncode = EResult.SUCCESS;

          // The label is never jumped to; it only marks the start of the single-pass block.
          lbl_Begin_NoLoop:
            do
            {
                le_returncode = (EResult)Module1.bsMachine_MachineNodeBaseRemoveAllMountings( Handle );

                // Check for TBB error.
                if( ( le_returncode & EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
                {
                    // The code comes back unchanged; XRemoveAllMountings then throws for it, like
                    // any other non-SUCCESS value.
                    return le_returncode; //early return from NO LOOP block.
                }
            } while( false );

            // Both exits return the same code, so the flag test only changes where the method
            // leaves, not what it returns.
            return le_returncode;
        }

        #endregion Mounting data
        #region Node Management

        /// <summary>
        /// Calculates the bounding box of the machine node in world coordinates.
        /// </summary>
        /// <param name="o_min">
        /// The lower left hand corner of the bounding box.
        /// </param>
        /// <param name="o_max">
        /// The upper right hand corner of the bounding box.
        /// </param>
        public void
            XCalcBoundingBox( out SPoint3 o_min, out SPoint3 o_max )
        {
            // World-coordinate box of this node; the Calc variants compute the box, while the Get
            // variants further down report the box including subnodes.
            EResult le_result = CalcBoundingBox( out  o_min, out  o_max );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Calculates the bounding box of the machine node in world coordinates.
        /// </summary>
        /// <param name="o_min">
        /// The lower left hand corner of the bounding box.
        /// </param>
        /// <param name="o_max">
        /// The upper right hand corner of the bounding box.
        /// </param>
        public void
            XCalcCollisionBoundingBox( out SPoint3 o_min, out SPoint3 o_max )
        {
            // Same as XCalcBoundingBox, but limited to what takes part in collision detection.
            EResult le_result = CalcCollisionBoundingBox( out  o_min, out  o_max );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Calculates the bounding box in the coordinate system of the machine node itself
        /// </summary>
        /// <param name="o_min">
        /// The lower left hand corner of the bounding box.
        /// </param>
        /// <param name="o_max">
        /// The upper right hand corner of the bounding box.
        /// </param>
        public void
            XCalcLocalBoundingBox( out SPoint3 o_min, out SPoint3 o_max )
        {
            // The box is in the node's own coordinate system, so it does not change when the
            // node's transformation changes.
            EResult le_result = CalcLocalBoundingBox( out  o_min, out  o_max );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }


        /// <summary>
        /// Calculates the minimal bounding box of the machine node in world coordinates.
        /// <param name="o_min">
        /// The lower left hand corner of the bounding box.
        /// </param>
        /// <param name="o_max">
        /// The upper right hand corner of the bounding box.
        /// </param>
        /// </summary>
        public void
            XCalcMinimalBoundingBox( out SPoint3 o_min, out SPoint3 o_max )
        {
            // Minimal world-coordinate box; the difference from XCalcBoundingBox is decided
            // natively.
            EResult le_result = CalcMinimalBoundingBox( out  o_min, out  o_max );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Calculates the minimal bounding box of the machine node in world coordinates.
        /// <param name="o_min">
        /// The lower left hand corner of the bounding box.
        /// </param>
        /// <param name="o_max">
        /// The upper right hand corner of the bounding box.
        /// </param>
        /// </summary>
        public void
            XCalcMinimalCollisionBoundingBox( out SPoint3 o_min, out SPoint3 o_max )
        {
            // The collision-only counterpart of XCalcMinimalBoundingBox.
            EResult le_result = CalcMinimalCollisionBoundingBox( out  o_min, out  o_max );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Refer to Bss Sim reference documentation for full details.
        /// </summary>
        /// <returns>
        /// bsObject_clone.
        /// </returns>
        public MachineNodeBase
            XClone()
        {
            MachineNodeBase lo_machineNodeBase = null;
            // It returns a new node instance; its relation to the source, beyond what the doc
            // comment says, is decided natively.
            EResult le_result = Clone( out lo_machineNodeBase );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_machineNodeBase;
        }

        /// <summary>
        /// Refer to Bss Sim reference documentation for full details.
        /// </summary>
        /// <param name="i_cloneGeometries">
        /// 
        /// </param>
        /// <returns>
        /// bsObject_makeIndependent.
        /// </returns>
        public MachineNodeBase
            XCloneRecursive( [MarshalAs( UnmanagedType.U1 )]bool i_cloneGeometries )
        {
            MachineNodeBase lo_machineNodeBase = null;
            // i_cloneGeometries picks whether geometry is duplicated or shared with the source.
            EResult le_result = CloneRecursive( i_cloneGeometries, out lo_machineNodeBase );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_machineNodeBase;
        }

        /// <summary>
        /// Creates a MachineNodeBase of the given node type.
        /// </summary>
        /// <param name="i_type">
        /// The node type.
        /// </param>
        /// <returns>
        /// The created MachineNodeBase.
        /// </returns>
        public static MachineNodeBase
            XCreate( EMachineNodeType i_type )
        {
            MachineNodeBase lo_machineNodeBase = null;
            // A static factory: the node type is fixed at creation and reported later by Type.
            EResult le_result = Create( i_type, out lo_machineNodeBase );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_machineNodeBase;
        }

        /// <summary>
        /// Create a new machine node instance from a GDML component definition of a GDML file.
        /// </summary>
        /// <param name="i_gdml">
        /// gdml instance which contains the definition of the new machine node.
        /// </param>
        /// <param name="i_componentId">
        /// unique ID of the component within the Gdml.
        /// </param>
        /// <returns>
        /// Machine Node instance.
        /// </returns>
        public static MachineNodeBase
            XCreateComponentFromGdml( Gdml i_gdml, string i_componentId )
        {
            MachineNodeBase lo_machineNode = null;
            // i_componentId picks one component out of the Gdml; an unknown ID surfaces as
            // SimNCException.
            EResult le_result = CreateComponentFromGdml( i_gdml, i_componentId, out( lo_machineNode ) );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_machineNode;
        }

        /// <summary>
        /// Write the machine node as component definition in a GDML file.
        /// </summary>
        /// <param name="i_fileName">
        /// The File name and extension of GDML File.
        /// </param>
        public void
            XExportAsGdml( string i_fileName )
        {
            // The file name must include the extension, per the doc comment.
            EResult le_result = ExportAsGdml( i_fileName );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Writes the machine node as a component definition in a buffer "in memory".
        /// </summary>
        /// <param name="i_buffer">
        /// The memory buffer structure.
        /// </param>
        /// <returns>
        /// Number of bytes written to buffer.
        /// </returns>
        public ulong
            XExportAsGdmlIntoMemoryBuffer( SInputMemoryBuffer i_buffer )
        {
            ulong lo_writtenBytes;
            // The count is written only on SUCCESS; on failure the method throws, so the unset
            // value is never returned.
            EResult le_result = ExportAsGdmlIntoMemoryBuffer( i_buffer, out lo_writtenBytes );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_writtenBytes;
        }

        /// <summary>
        /// Writes the machine node as component definition in a JSON file.
        /// </summary>
        /// <param name="i_fileName">
        /// The File name and extension of JSON File.
        /// </param>
        public void
            XExportAsJson( string i_fileName )
        {
            // JSON export, parallel to XExportAsGdml.
            EResult le_result = ExportAsJson( i_fileName );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Get the accumulated transformation from i_base to this node including the transformations for the node and the base node.
        /// </summary>
        /// <param name="i_base">
        /// The base MachineNodeBase.
        /// </param>
        /// <param name="i_includingMachineNode">
        /// The including machine node.
        /// </param>
        /// <param name="i_includingBaseNode">
        /// The including base node.
        /// </param>
        /// <param name="i_machineNodeAxisBaseArray">
        /// The machine node axis base array.
        /// </param>
        /// <param name="i_valueArray">
        /// The value array.
        /// </param>
        public STransformation3
            XGetAccumulatedTransformation( MachineNodeBase i_base, [MarshalAs( UnmanagedType.U1 )]bool i_includingMachineNode, [MarshalAs( UnmanagedType.U1 )]bool i_includingBaseNode, MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_valueArray )
        {
            // Value-initialised only because it is an out target; it is overwritten on success.
            STransformation3 lo_transformation = new STransformation3();
            // i_machineNodeAxisBaseArray and i_valueArray are passed as given; any pairing of axes
            // with values is checked natively.
            EResult le_result = GetAccumulatedTransformation( i_base, i_includingMachineNode, i_includingBaseNode, i_machineNodeAxisBaseArray, i_valueArray, out lo_transformation );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_transformation;
        }

        /// <summary>
        /// Get the accumulated transformation from i_base to this node including the transformations for the node and the base node.
        /// </summary>
        /// <param name="i_base">
        /// The base MachineNodeBase.
        /// </param>
        /// <param name="i_includingMachineNode">
        /// The including machine node.
        /// </param>
        /// <param name="i_includingBaseNode">
        /// The including base node.
        /// </param>
        /// <param name="i_machineNodeAxisBaseArray">
        /// The machine node axis base array.
        /// </param>
        /// <param name="i_valueArray">
        /// The value array.
        /// </param>
        public STransformation3
            XGetAccumulatedTransformationWithAxesAtZero( MachineNodeBase i_base, [MarshalAs( UnmanagedType.U1 )]bool i_includingMachineNode, [MarshalAs( UnmanagedType.U1 )]bool i_includingBaseNode, MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_valueArray )
        {
            STransformation3 lo_transformation = new STransformation3();
            // Same as XGetAccumulatedTransformation, but with the axes taken at zero per the
            // method name; the value array is still passed through.
            EResult le_result = GetAccumulatedTransformationWithAxesAtZero( i_base, i_includingMachineNode, i_includingBaseNode, i_machineNodeAxisBaseArray, i_valueArray, out lo_transformation );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_transformation;
        }

        /// <summary>
        /// Retrieves the parent of the machine node.
        /// </summary>
        /// <returns>
        /// The parent of the machine node. Will return NULL if the machine node does not have a parent.
        /// </returns>
        public BaseClass
           AnyParent
        {
            get
            {
                return this.XGetAnyParent();
            }
        }

        /// <summary>
        /// Retrieves the parent of the machine node.
        /// </summary>
        /// <returns>
        /// The parent of the machine node. Will return NULL if the machine node does not have a parent.
        /// </returns>
        public BaseClass
            XGetAnyParent()
        {
            BaseClass lo_parent;
            // It can return null with SUCCESS when there is no parent; the parent may be any
            // BaseClass, not only a machine node.
            EResult le_result = GetAnyParent( out lo_parent );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_parent;
        }

        /// <summary>
        /// Defines a detail level with a bigger value which is bigger than the given one.
        /// </summary>
        /// <param name="i_detailLevel">
        /// The given detail level.
        /// </param>
        /// <returns>
        /// Defines a detail level with a bigger value which is bigger than the given one. May be no bigger value can be found.
        /// </returns>
        public int
            XGetBiggerDetailLevel( int i_detailLevel )
        {
            int lo_detailLevel;
            // Per the doc comment, a bigger level may not exist; in that case the native result
            // decides between an exception and some returned value.
            EResult le_result = GetBiggerDetailLevel( i_detailLevel, out lo_detailLevel );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_detailLevel;
        }

        /// <summary>
        /// Calculates the bounding box in world coordinates including the representations of all subnodes.
        /// </summary>
        /// <param name="o_min">
        /// The lower left hand corner of the bounding box.
        /// </param>
        /// <param name="o_max">
        /// The upper right hand corner of the bounding box.
        /// </param>
        public void XGetBoundingBox( out SPoint3 o_min, out SPoint3 o_max )
        {
            // It includes all subnodes, unlike the Calc variants above.
            EResult le_result = GetBoundingBox( out o_min, out o_max );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// In BSS-Sim different barriers for collision detection can be defined. If the distance between two objects is smaller than the error barrier, the collision functions will detect an 'error'. If the
        /// distance between two objects is smaller than the 'warning barrier' an info (especially a warning) will be generated.
        /// Barriers may only be positive values.
        /// A default error barrier may be defined within a Shop-Floor-Project. Default warning barrier is always set to default error barrier.
        /// If no default error barrier is defined "Global NC COMPONENT_ENVIRONMENT.default_clash_radius" is used or otherwise 0.001 is used
        /// as a default value.
        /// </summary>
        /// <param name="i_recursive">
        /// If i_recursive == TRUE then this function will be called for all subnodes with a collision geometry down to the leaf objects where the error barrier are defined.
        /// </param>
        /// <param name="o_errorBarrier">
        /// Gives back the error barrier.
        /// </param>
        /// <param name="o_warningBarrier">
        /// Gives back the warning barrier.
        /// </param>
        public void XGetCollisionBarriers( [MarshalAs( UnmanagedType.U1 )]bool i_recursive, out double o_errorBarrier, out double o_warningBarrier )
        {
            // With i_recursive true, the values come from subnodes with collision geometry down to
            // the leaves.
            EResult le_result = GetCollisionBarriers( i_recursive, out  o_errorBarrier, out  o_warningBarrier );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Calculates the bounding box in world coordinates including the representations of all subnodes chosen for collision detection.
        /// </summary>
        /// <param name="o_min">
        /// The lower left hand corner of the bounding box.
        /// </param>
        /// <param name="o_max">
        /// The upper right hand corner of the bounding box.
        /// </param>
        public void XGetCollisionBoundingBox( out SPoint3 o_min, out SPoint3 o_max )
        {
            // Only subnodes chosen for collision detection count.
            EResult le_result = GetCollisionBoundingBox( out o_min, out o_max );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// A machine node instance may have different representations. The representations may differ by their levels of detail.
        /// Retrieves the currently used detail level.
        /// </summary>
        /// <returns>
        /// The currently used detail level.
        /// </returns>
        public int
            DetailLevel
        {
            get
            {
                return this.XGetDetailLevel();
            }
            set
            {
                // The setter goes through XSetDetailLevel, so assigning it can change the whole
                // subtree and can throw.
                this.XSetDetailLevel(value);
            }
        }

        /// <summary>
        /// A machine node instance may have different representations. The representations may differ by their levels of detail.
        /// Retrieves the currently used detail level.
        /// </summary>
        /// <returns>
        /// The currently used detail level.
        /// </returns>
        public int
            XGetDetailLevel()
        {
            int lo_detailLevel;
            EResult le_result = GetDetailLevel( out lo_detailLevel );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_detailLevel;
        }

        /// <summary>
        /// Calculates the bounding box in the coordinate system of the machine node itself.
        /// </summary>
        /// <param name="o_min">
        /// The lower left hand corner of the bounding box.
        /// </param>
        /// <param name="o_max">
        /// The upper right hand corner of the bounding box.
        /// </param>
        public void XGetLocalBoundingBox( out SPoint3 o_min, out SPoint3 o_max )
        {
            // Local-coordinate counterpart of XGetBoundingBox.
            EResult le_result = GetLocalBoundingBox( out o_min, out o_max );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }
        #region Name Utils
        /// <summary>
        /// Gets the full path name of the node.
        /// </summary>
        /// <returns>
        /// The full path name of the node.
        /// </returns>
        public string
            MachineNodeFullPathName
        {
            get
            {
                return this.XGetMachineNodeFullPathName();
            }
        }

        /// <summary>
        /// Gets the full path name of the node.
        /// </summary>
        /// <returns>
        /// The full path name of the node.
        /// </returns>
        public string
            XGetMachineNodeFullPathName()
        {            
            string lo_machineNodeFullPathName = null;
            // The full path name is built natively from the node's place in the tree, so it
            // changes when the node is moved or an ancestor is renamed.
            EResult le_result = GetMachineNodeFullPathName( out lo_machineNodeFullPathName );

            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            
            return lo_machineNodeFullPathName;
        }

        /// <summary>
        /// Gets the name of the NC object.
        /// </summary>
        /// <returns>
        /// The name of the NC object.
        /// </returns>
        public string
            MachineNodeName
        {
            get
            {
                return this.XGetMachineNodeName();
            }
            set
            {
                // Per XSetMachineNodeName, an empty string resets the name, and null is not
                // allowed.
                this.XSetMachineNodeName(value);
            }
        }

        /// <summary>
        /// Gets the name of the NC object.
        /// </summary>
        /// <returns>
        /// The name of the NC object.
        /// </returns>
        public string
            XGetMachineNodeName()
        {            
            string lo_machineNodeName = null;
            // This can be null when the name was reset with an empty string.
            EResult le_result = GetMachineNodeName( out lo_machineNodeName );

            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }     
            
            return lo_machineNodeName;
        }
        #endregion Name Utils
        /// <summary>
        /// Defines a maximum detail level.
        /// </summary>
        /// <returns>
        /// The maximum detail level.
        /// </returns>
        public int
            MaximumDetailLevel
        {
            get
            {
                return this.XGetMaximumDetailLevel();
            }
        }

        /// <summary>
        /// Defines a maximum detail level.
        /// </summary>
        /// <returns>
        /// The maximum detail level.
        /// </returns>
        public int
            XGetMaximumDetailLevel()
        {
            int lo_detailLevel;
            // Together with MinimumDetailLevel it bounds the levels that SetDetailLevel may use.
            EResult le_result = GetMaximumDetailLevel( out lo_detailLevel );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_detailLevel;
        }

        /// <summary>
        /// Defines a minimum detail level.
        /// </summary>
        /// <returns>
        /// The minimum detail level.
        /// </returns>
        public int
            MinimumDetailLevel
        {
            get
            {
                return this.XGetMinimumDetailLevel();
            }
        }

        /// <summary>
        /// Defines a minimum detail level.
        /// </summary>
        /// <returns>
        /// The minimum detail level.
        /// </returns>
        public int
            XGetMinimumDetailLevel()
        {
            int lo_detailLevel;
            EResult le_result = GetMinimumDetailLevel( out lo_detailLevel );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_detailLevel;
        }

        /// <summary>
        /// Retrieves the parent machine node of the referenced machine node.
        /// </summary>
        /// <returns>
        /// The parent machine node of the referenced machine node. Will return NULL if the referenced machine node does not have a parent.
        /// </returns>
        public MachineNodeParentBase
            Parent
        {
            get
            {
                return this.XGetParent();
            }
        }

        /// <summary>
        /// Retrieves the parent machine node of the referenced machine node.
        /// </summary>
        /// <returns>
        /// The parent machine node of the referenced machine node. Will return NULL if the referenced machine node does not have a parent.
        /// </returns>
        public MachineNodeParentBase
            XGetParent()
        {
            MachineNodeParentBase lo_parent;
            // It returns null with SUCCESS when the node has no machine-node parent; AnyParent can
            // still return a non-node parent.
            EResult le_result = GetParent( out lo_parent );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_parent;
        }

        /// <summary>
        /// Gets rotation of the machine node.
        /// </summary>
        /// <param name="o_rotationCenter">
        /// Defines the rotation center in parent coordinate system.
        /// </param>
        /// <param name="o_rotationAxis">
        /// Defines the axis of the rotation.
        /// </param>
        /// <param name="o_rotationAngle">
        /// Defines the angle of the rotation.
        /// </param>
        public void XGetRotation( out SPoint3 o_rotationCenter, out SVector3 o_rotationAxis, out double o_rotationAngle )
        {
            // The center is in parent coordinates, per the doc comment.
            EResult le_result = GetRotation( out o_rotationCenter, out o_rotationAxis, out o_rotationAngle );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Defines a detail level with a smaller value which is smaller than the given one.
        /// </summary>
        /// <param name="i_detailLevel">
        /// The given detail level.
        /// </param>
        /// <returns>
        /// </returns>
        public int
            XGetSmallerDetailLevel( int i_detailLevel )
        {
            int lo_detailLevel;
            // It mirrors XGetBiggerDetailLevel; a smaller level may not exist.
            EResult le_result = GetSmallerDetailLevel( i_detailLevel, out lo_detailLevel );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_detailLevel;
        }

        /// <summary>
        /// Gets the transformation of the machine node instance.
        /// </summary>
        /// <returns>
        /// The transformation of the machine node instance.
        /// </returns>
        public STransformation3
            Transformation
        {
            get
            {
                return this.XGetTransformation();
            }
            set
            {
                // Each set is a native call that can throw; reading back through the getter makes
                // another native call.
                this.XSetTransformation( value );
            }
        }

        /// <summary>
        /// Gets the transformation of the machine node instance.
        /// </summary>
        /// <returns>
        /// The transformation of the machine node instance.
        /// </returns>
        public STransformation3
            XGetTransformation()
        {
            STransformation3 lo_transformation;
            // The transformation is relative to the parent coordinate system.
            EResult le_result = GetTransformation( out lo_transformation );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_transformation;
        }

        /// <summary>
        /// Gets the translation of the machine node within the machine coordinate system.
        /// </summary>
        /// <returns>
        /// The translation of the machine node within the machine coordinate system.
        /// </returns>
        public SVector3
            Translation
        {
            get
            {
                return this.XGetTranslation();
            }
            set
            {
                // The setter throws on native failure, like the X method.
                this.XSetTranslation( value );
            }
        }

        /// <summary>
        /// Gets the translation of the machine node within the machine coordinate system.
        /// </summary>
        /// <returns>
        /// The translation of the machine node within the machine coordinate system.
        /// </returns>
        public SVector3
            XGetTranslation()
        {
            SVector3 lo_translation;
            EResult le_result = GetTranslation( out lo_translation );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_translation;
        }

        /// <summary>
        /// Gets the type of the MachineNodeBase instance.
        /// </summary>
        /// <returns>
        /// The type of the MachineNodeBase instance.
        /// </returns>
        public EMachineNodeType
            Type
        {
            get
            {
                return this.XGetType();
            }
        }

        /// <summary>
        /// Gets the type of the MachineNodeBase instance.
        /// </summary>
        /// <returns>
        /// The type of the MachineNodeBase instance.
        /// </returns>
        public EMachineNodeType
            XGetType()
        {
            EMachineNodeType lo_type = EMachineNodeType.SHAPE;
            // SHAPE is only the out placeholder; on failure this method throws, unlike ToString.
            EResult le_result = GetType( out lo_type );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }

            return lo_type;
        }

        /// <summary>
        /// Searches all machine node instances in the given search scope with the given node type.
        /// </summary>
        /// <param name="i_type">
        /// The node type used for search.
        /// </param>
        /// <param name="i_scopeNode">
        /// The root node of the sub tree to search in.
        /// </param>
        /// <param name="i_scopeType">
        /// The search scope type used for search.
        /// </param>
        /// <returns>
        /// NodeList instance which contains all machine node instances in the given search scope with the given node type.
        /// </returns>
        public static MachineNodeBase[]
            XSearchAdapterForContentType( EMachineNodeType i_type, MachineNodeBase i_scopeNode, ESearchScope i_scopeType )
        {
            MachineNodeBase[] lo_matches = null;
            // The result is an array of matches; an empty scope gives whatever the native side
            // returns for no match.
            EResult le_result = SearchAdapterForContentType( i_type, i_scopeNode, i_scopeType, out lo_matches );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_matches;
        }

        /// <summary>
        /// Searches all machine node instances in the given subtree where the end of the machine node full path name equals the given one.
        /// </summary>
        /// <param name="i_endOfFullPathName">
        /// The end of the machine node full path name used for search.
        /// </param>
        /// <param name="i_subtree">
        /// The subtree to search in.
        /// </param>
        /// <returns>
        /// NodeList instance which contains all machine node nodes in the given subtree where the end of the machine node full path name equals the given one.
        /// </returns>
        public static MachineNodeBase[]
            XSearchNodeByEndOfFullPathName( string i_endOfFullPathName, MachineNodeBase i_subtree )
        {
            MachineNodeBase[] lo_matches = null;
            // The match is on the end of the full path name, so a short suffix can match nodes in
            // several branches.
            EResult le_result = SearchNodeByEndOfFullPathName( i_endOfFullPathName, i_subtree, out lo_matches );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_matches;
        }

        /// <summary>
        /// Searches all machine node instances in the given subtree which have the given machine node full path name.
        /// </summary>
        /// <param name="i_fullPathName">
        /// The machine node full path name used for search.
        /// </param>
        /// <param name="i_subtree">
        /// The subtree to search in.
        /// </param>
        /// <returns>
        /// NodeList instance which contains all machine node instances in the given subtree which have the given machine node full path name.
        /// </returns>
        public static MachineNodeBase[]
            XSearchNodeByFullPathName( string i_fullPathName, MachineNodeBase i_subtree )
        {
            MachineNodeBase[] lo_matches = null;
            // This needs the exact full path name; duplicates in the subtree can give more than
            // one match.
            EResult le_result = SearchNodeByFullPathName( i_fullPathName, i_subtree, out lo_matches );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_matches;
        }

        /// <summary>
        /// Searches all machine node instances in the given subtree which have the given machine node name.
        /// </summary>
        /// <param name="i_name">
        /// The machine node name.
        /// </param>
        /// <param name="i_subtree">
        /// The subtree to search in.
        /// </param>
        /// <returns>
        /// NodeList instance which contains all machine node instances in the given subtree which have the given machine node name.
        /// </returns>
        public static MachineNodeBase[]
            XSearchNodeByName( string i_name, MachineNodeBase i_subtree )
        {
            MachineNodeBase[] lo_matches = null;
            // Names need not be unique, so several nodes can match.
            EResult le_result = SearchNodeByName( i_name, i_subtree, out lo_matches );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_matches;
        }

        /// <summary>
        /// Searches all machine node instances in the given search scope with the given node type.
        /// </summary>
        /// <param name="i_type">
        /// The node type used for search.
        /// </param>
        /// <param name="i_scopeNode">
        /// The root node of the subtree to search in.
        /// </param>
        /// <param name="i_scopeType">
        /// The search scope type used for search.
        /// </param>
        /// <returns>
        /// NodeList instance which contains all machine node instances in the given search scope with the given node type.
        /// </returns>
        public static MachineNodeBase[]
            XSearchNodeByType( EMachineNodeType i_type, MachineNodeBase i_scopeNode, ESearchScope i_scopeType )
        {
            MachineNodeBase[] lo_matches = null;
            // This is the same shape of call as XSearchAdapterForContentType, but it searches by
            // node type.
            EResult le_result = SearchNodeByType( i_type, i_scopeNode, i_scopeType, out lo_matches );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_matches;
        }

        /// <summary>
        /// Searches all machine node instances in the given subtree matching to the given machine node name which may contain wildcards.
        /// </summary>
        /// <param name="i_wildcardName">
        /// The machine node name which may contain wildcards.
        /// </param>
        /// <param name="i_subtree">
        /// The subtree to search in.
        /// </param>
        /// <returns>
        /// NodeList instance containing al machine node instances in the given subtree matching to the given machine node name.
        /// </returns>
        public static MachineNodeBase[]
            XSearchNodeByWildcardName( string i_wildcardName, MachineNodeBase i_subtree )
        {
            MachineNodeBase[] lo_matches = null;
            // Wildcard syntax is interpreted natively.
            EResult le_result = SearchNodeByWildcardName( i_wildcardName, i_subtree, out lo_matches );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_matches;
        }

        /// <summary>
        /// Searches all machine node instances in the given search scope with the given machine node types.
        /// </summary>
        /// <param name="i_typeArray">
        /// The machine node instance types.
        /// </param>
        /// <param name="i_scopeNode">
        /// The root node of the subtree to search in.
        /// </param>
        /// <param name="i_scopeType">
        /// The search scope type used for search.
        /// </param>
        /// <returns>
        /// List of machine node instances in the given search scope with the given node type.
        /// </returns>
        public static MachineNodeBase[]
            XSearchNodesByTypes( EMachineNodeType[] i_typeArray, MachineNodeBase i_scopeNode, ESearchScope i_scopeType )
        {
            MachineNodeBase[] lo_matches = null;
            // A node matches if its type is any one of the types in i_typeArray.
            EResult le_result = SearchNodesByTypes( i_typeArray, i_scopeNode, i_scopeType, out lo_matches );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
            return lo_matches;
        }

        /// <summary>
        /// Defines the error barrier and warning barrier for this node and all its subnodes without collision geometry down to the leaf objects where the barriers are defined.
        /// In BSS-Sim different barriers for collision detection can be defined. If the distance between two objects is smaller than the error barrier, the collision functions will detect an 'error'.
        /// If the distance between two objects is smaller than the 'warning barrier' an info (especially a warning) will be generated.
        /// Barriers may only be positive values.
        /// A default error barrier may be defined within a Shop-Floor-Project. Default warning barrier is always set to default error barrier.
        /// If no default error barrier is defined "Global NC COMPONENT_ENVIRONMENT.default_clash_radius" is used or otherwise 0.001 is used as a default value.
        /// </summary>
        /// <param name="i_errorBarrier">
        /// The error barrier.
        /// </param>
        /// <param name="i_warningBarrier">
        /// The warning barrier.
        /// </param>
        /// <param name="i_force">
        /// Defines how to deal with existing collision geometry.
        /// </param>
        public void XSetCollisionBarriers( double i_errorBarrier, double i_warningBarrier, [MarshalAs( UnmanagedType.U1 )]bool i_force )
        {
            // i_force is turned into an int inside SetCollisionBarriers.
            EResult le_result = SetCollisionBarriers( i_errorBarrier, i_warningBarrier, i_force );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Defines the error barrier and warning barrier for this node and all its subnodes without collision geometry down to the leaf objects where the barriers are defined.
        /// In BSS-Sim different barriers for collision detection can be defined. If the distance between two objects is smaller than the error barrier, the collision functions will detect an 'error'.
        /// If the distance between two objects is smaller than the 'warning barrier' an info (especially a warning) will be generated.
        /// Barriers may only be positive values.
        /// A default error barrier may be defined within a Shop-Floor-Project. Default warning barrier is always set to default error barrier.
        /// If no default error barrier is defined "Global NC COMPONENT_ENVIRONMENT.default_clash_radius" is used or otherwise 0.001 is used as a default value.
        /// </summary>
        /// <param name="i_errorBarrier">
        /// The error barrier.
        /// </param>
        /// <param name="i_warningBarrier">
        /// The warning barrier.
        /// </param>
        /// <param name="i_force">
        /// Defines how to deal with existing collision geometry.
        /// </param>
        /// <returns>
        /// SUCCESS         ... call succeeded normally.
        /// Otherwise an error code. For a list of all error codes see bsResult.
        /// EResult.ERROR_TBB_NOT_UP_TO_DATE  ... Call function EComponent.UpdateTreeForCollision() to update TBBs
        /// </returns>
        public new
            EResult
            SetCollisionBarriers( Double i_errorBarrier, Double i_warningBarrier, [MarshalAs( UnmanagedType.U1 )]bool i_force )
        {
            // The body is a single pass like RemoveAllMountings, with one native call and a flag
            // test that only moves the exit point.
            EResult le_returncode = EResult.SUCCESS;

          lbl_Begin_NoLoop:
            do
            {
                // The native side takes the flag as an int: true is sent as -1 (all bits set) and
                // false as 0. For example, i_force = true gives li_force = -1.
                int li_force = i_force ? -1 : 0;
                // The barriers go through unchecked here, so a zero, negative or
                // warning-below-error value is judged only by the native return code.
                le_returncode = (EResult)Module1.bsMachine_MachineNodeBaseSetCollisionBarriers( Handle, i_errorBarrier, i_warningBarrier, li_force );

                // Check for TBB error.
                if( ( le_returncode & EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
                {
                    return le_returncode; //early return from NO LOOP block.
                }
            } while( false );

            return le_returncode;
        }

        /// <summary>
        /// A machine node instance may have different representations. The representations may differ by their levels of detail.
        /// Defines the currently used detail level.
        /// The detail levels between this node and all its subnodes are synchronized. When this function is called for a parent node the detail levels of all its subnodes are synchronized as well.
        /// </summary>
        /// <param name="i_detailLevel">
        /// The currently used detail level.
        /// </param>
        public void XSetDetailLevel( int i_detailLevel )
        {
            // The change spreads to all subnodes.
            EResult le_result = SetDetailLevel( i_detailLevel );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// A machine node instance may have different representations. The representations may differ by their levels of detail.
        /// Defines the currently used detail level.
        /// The detail levels between this node and all its subnodes are synchronized. When this function is called for a parent node the detail levels of all its subnodes are synchronized as well.
        /// </summary>
        /// <param name="i_detailLevel">
        /// The currently used detail level.
        /// </param>
        /// <returns>
        /// SUCCESS         ... call succeeded normally.
        /// Otherwise an error code. For a list of all error codes see bsResult.
        /// </returns>
        public new
            EResult
            SetDetailLevel( int i_detailLevel )
        {
            // It uses the same single-pass pattern. Any detail level is passed on as given;
            // whether it lies between MinimumDetailLevel and MaximumDetailLevel is decided
            // natively.
            EResult le_returncode = EResult.SUCCESS;

          lbl_Begin_NoLoop:
            do
            {
                // Per the doc comment, a call on a parent also sets the detail level of its whole
                // subtree, so it can change nodes beyond this one.
                le_returncode = (EResult)Module1.bsMachine_MachineNodeBaseSetDetailLevel( Handle, i_detailLevel );

                // Check for TBB error.
                if( ( le_returncode & EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
                {
                    return le_returncode; //early return from NO LOOP block.
                }
            } while( false );

            return le_returncode;
        }

        /// <summary>
        /// Defines the name of the NC object.
        /// The name must not be NULL. If a zero length name is given the slot will be reset to NULL.
        /// </summary>
        /// <param name="i_name">
        /// The name of the NC object.
        /// </param>
        public void XSetMachineNodeName( string i_name )
        {
            // An empty string resets the name to null; null itself must not be passed.
            EResult le_result = SetMachineNodeName( i_name );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Defines the current rotation of the machine node instance related to the parent coordinate system.
        /// </summary>
        /// <param name="i_rotationCenter">
        /// Defines rotation center in parent coordinate system, must not be NULL.
        /// </param>
        /// <param name="i_rotationAxis">
        /// Defines axis of rotation in parent coordinate system. zero length vector is not allowed, must not be NULL.
        /// </param>
        /// <param name="i_rotationAngle">
        /// Defines angle of rotation in degree.
        /// </param>
        public void XSetRotation( SPoint3 i_rotationCenter, SVector3 i_rotationAxis, double i_rotationAngle )
        {
            // The angle is in degrees; a zero-length axis is rejected natively.
            EResult le_result = SetRotation( i_rotationCenter, i_rotationAxis, i_rotationAngle );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Defines the current transformation of the machine node instance related to the parent coordinate system.
        /// zero length vectors are not allowed, must not be NULL.
        /// </summary>
        /// <param name="i_transformation">
        /// The current transformation of the machine node instance, must not be NULL.
        /// </param>
        public void XSetTransformation( STransformation3 i_transformation )
        {
            // The transformation is relative to the parent coordinate system.
            EResult le_result = SetTransformation( i_transformation );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Defines the translation of the machine node within the machine coordinate system.
        /// </summary>
        /// <param name="i_translation">
        /// The translation of the machine node within the machine coordinate system, must not be NULL.
        /// </param>
        public void XSetTranslation( SVector3 i_translation )
        {
            // The translation is applied through the same node state as Transformation.
            EResult le_result = SetTranslation( i_translation );
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }

        /// <summary>
        /// Validate a complete component (For starting NC program operations).
        /// </summary>
        public void XValidateComponent()
        {
            // It runs before NC program operations start; a failure throws here.
            EResult le_result = ValidateComponent();
            if ( le_result != EResult.SUCCESS )
            {
                throw new SimNCException( new BSInfo( le_result ) );
            }
        }


        /// <summary>
        /// Validate a complete component (For starting NC program operations).
        /// </summary>
        /// <returns>
        /// SUCCESS         ... call succeeded normally.
        /// Otherwise an error code. For a list of all error codes see bsResult.
        /// </returns>
        public new
            EResult
            ValidateComponent()
        {
            // Single pass again: validation is one native call, and its result code is returned
            // unchanged.
            EResult le_returncode = EResult.SUCCESS;

          lbl_Begin_NoLoop:
            do
            {
                le_returncode = (EResult)Module1.bsMachine_MachineNodeBaseValidateComponent( Handle );

                // Check for TBB error.
                if( ( le_returncode & EResult.ERROR_TBB_NOT_UP_TO_DATE ) != 0 )
                {
                    return le_returncode; //early return from NO LOOP block.
                }
            } while( false );

            return le_returncode;
        }

        #endregion Node Management
    }
}
