using System;
using System.Runtime.InteropServices;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
    public partial class MachineDescription : BaseClassWithAnnotations
    {

        /// <summary>
        /// Identifies the native handle kind for this wrapper.
        /// </summary>
        public override EHandleType HandleType { get { return EHandleType.MACHINE_DESCRIPTION; } }

        [Obsolete]
        public void XAddAliasName(string i_aliasName, string i_nodeName)
        {
            EResult eResult = AddAliasName(i_aliasName, i_nodeName);
            // Any status other than SUCCESS, including one carrying only the flag bit, becomes a
            // SimNCException built from that status.
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }


        /// <summary>
        /// Creates a deep copy (clone) of instance. Clone is independent of original instance, i.e., modifying clone has no effect on original instance.
        /// <para>
        /// <c>See <see cref="Clone"/> for native function</c>
        /// </para>
        /// </summary>
        /// <returns>
        /// returns independent copy of original description 
        /// </returns>
        public MachineDescription XClone()
        {
            EResult eResult;
            MachineDescription o_machineClone = null;
            // On failure the clone out value is discarded and never returned; the caller gets an
            // exception instead of a partial result.
            eResult = Clone(out o_machineClone);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_machineClone;

        }



        /// <summary>
        /// Create an empty instance of MachineDescription.
        /// <para>
        /// <c>See <see cref="Create"/> for native function</c>
        /// </para>
        /// </summary>
        public static MachineDescription XCreate()
        {
            EResult eResult;
            MachineDescription o_machineDescription = null;
            // The returned instance comes from the native Create call. On any status other than
            // SUCCESS nothing is returned.
            eResult = Create(out o_machineDescription);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_machineDescription;

        }



        /// <summary>
        /// Creates a new machine description based on the geometry of the machine.
        /// <para>
        /// <c>See <see cref="CreateFromMachine"/> for native function</c>
        /// </para>
        /// </summary>
        /// <param name="i_machine">
        /// machine instance to be copied
        /// </param>
        /// <returns>
        /// returns machine description independent of instance i_machine
        /// </returns>
        public static MachineDescription XCreateFromMachine(Machine i_machine)
        {
            EResult eResult;
            MachineDescription o_machineDescription = null;
            // The i_machine argument is passed straight through; whatever the native layer reports
            // for it surfaces here as a SimNCException.
            eResult = CreateFromMachine(i_machine, out o_machineDescription);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_machineDescription;

        }



        [Obsolete]
        public string XGetAliasName(string i_aliasName)
        {
            EResult eResult;
            string o_nodeName = null;
            // Maps the alias to a node name; a non-SUCCESS status throws instead of returning
            // null.
            eResult = GetAliasName(i_aliasName, out o_nodeName);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_nodeName;

        }

        /// <summary>
        /// Indicates whether calculation of information about permanent collisions shall be performed
        /// <para>
        /// <c>See <see cref="GetCalcPermanentCollisions"/> for native function</c>
        /// </para>
        /// </summary>
        /// <value>
        /// true shall be performed
        /// false shall not be performed
        /// </value>
        public bool CalcPermanentCollisions { [return: MarshalAs(UnmanagedType.U1)] get { return XGetCalcPermanentCollisions(); } [param: MarshalAs(UnmanagedType.U1)] set { XSetCalcPermanentCollisions(value); } }

        /// <summary>
        /// Indicates whether calculation of information about permanent collisions shall be performed
        /// <para>
        /// <c>See <see cref="GetCalcPermanentCollisions"/> for native function</c>
        /// </para>
        /// </summary>
        /// <returns>
        /// true shall be performed
        /// false shall not be performed
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetCalcPermanentCollisions()
        {
            EResult eResult;
            bool o_calcPermanentCollisions = false;
            // The bool arrives through an out parameter. Its default of false is only a
            // placeholder, because a failure throws rather than returning it.
            eResult = GetCalcPermanentCollisions(out o_calcPermanentCollisions);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_calcPermanentCollisions;

        }

        /// <summary>
        /// <para>
        /// <c>See <see cref="GetCollisionData"/> for native function</c>
        /// </para>
        /// </summary>
        public void XGetCollisionData(out bool o_defaultCheckAll, out MachineNodeBase[] o_machineNodeBaseArray0, out MachineNodeBase[] o_machineNodeBaseArray1)
        {
            // The out arrays are filled by GetCollisionData. On a non-SUCCESS status this method
            // throws, so callers must not rely on those values.
            EResult eResult = GetCollisionData(out o_defaultCheckAll, out o_machineNodeBaseArray0, out o_machineNodeBaseArray1);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }


        [Obsolete]
        public string FirstAliasName { get { return XGetFirstAliasName(); } }



        [Obsolete]
        public string XGetFirstAliasName()
        {
            EResult eResult;
            string o_aliasName = null;
            // Alias enumeration starts here; XGetNextAliasName continues from the name returned by
            // this call.
            eResult = GetFirstAliasName(out o_aliasName);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_aliasName;

        }

        /// <summary>
        /// <para>
        /// <c>See <see cref="GetMotionAccuracy"/> for native function</c>
        /// </para>
        /// </summary>
        /// <value>
        /// motion accuracy
        /// </value>
        public double MotionAccuracy { get { return XGetMotionAccuracy(); } set { XSetMotionAccuracy(value); } }

        /// <summary>
        /// <para>
        /// <c>See <see cref="GetMotionAccuracy"/> for native function</c>
        /// </para>
        /// </summary>
        /// <returns>
        /// motion accuracy
        /// </returns>
        public double XGetMotionAccuracy()
        {
            EResult eResult;
            double o_motionAccuracy = 0;
            // The default of 0 is never returned on failure, because a non-SUCCESS status throws
            // first.
            eResult = GetMotionAccuracy(out o_motionAccuracy);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_motionAccuracy;

        }


        [Obsolete]
        public string XGetNextAliasName(string i_currentAliasName)
        {
            EResult eResult;
            string o_nextAliasName = null;
            // The next name depends on i_currentAliasName, so a full enumeration has to feed each
            // result back in.
            eResult = GetNextAliasName(i_currentAliasName, out o_nextAliasName);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_nextAliasName;

        }

        [Obsolete]
        public UInt32 NumberOfAliasNames { get { return XGetNumberOfAliasNames(); } }



        [Obsolete]
        public UInt32 XGetNumberOfAliasNames()
        {
            EResult eResult;
            UInt32 o_numberOfNames = 0;
            // The count is a UInt32, so it cannot be negative.
            eResult = GetNumberOfAliasNames(out o_numberOfNames);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_numberOfNames;

        }



        /// <summary>
        /// <para>
        /// <c>See <see cref="GetPermanentCollisionsCalculationResolution"/> for native function</c>
        /// </para>
        /// </summary>
        public void XGetPermanentCollisionsCalculationResolution(out double o_stepWidth, out UInt32 o_maxNumOfTests)
        {
            // Both out values come from one native call, so step width and test count are read
            // together.
            EResult eResult = GetPermanentCollisionsCalculationResolution(out o_stepWidth, out o_maxNumOfTests);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }


        /// <summary>
        /// <para>
        /// <c>See <see cref="GetRootNode"/> for native function</c>
        /// </para>
        /// <para>
        /// <c>See <see cref="SetRootNode"/> for native function</c>
        /// </para>
        /// </summary>
        /// <value>
        /// root node of the machine description
        /// </value>
        public MachineNodeBase RootNode { get { return XGetRootNode(); } set { XSetRootNode(value); } }

        /// <summary>
        /// <para>
        /// <c>See <see cref="GetRootNode"/> for native function</c>
        /// </para>
        /// </summary>
        /// <returns>
        /// root node of the machine description
        /// </returns>
        public MachineNodeBase XGetRootNode()
        {
            EResult eResult;
            MachineNodeBase o_machineNode = null;
            // Every read goes to the native side, so each call can throw; cache the result if it
            // is used repeatedly.
            eResult = GetRootNode(out o_machineNode);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_machineNode;

        }



        /// <summary>
        /// Importer function for GDML based SCT (Space Configuration Table) conversion.
        /// <para>
        /// <c>See <see cref="LoadFromGdml"/> for native function</c>
        /// </para>
        /// </summary>
        /// <param name="i_gdml">
        /// handle to an SCT instance with a loaded GDML file
        /// </param>
        /// <param name="i_configurationName">
        /// name of the SCT's machine configuration to be transformed into a machine description
        /// </param>
        /// <returns>
        /// created machine description
        /// </returns>
        public static MachineDescription XLoadFromGdml(Gdml i_gdml, string i_configurationName)
        {
            EResult eResult;
            MachineDescription o_machineDescription = null;
            // Fails through SimNCException when the native importer rejects the Gdml handle or the
            // configuration name.
            eResult = LoadFromGdml(i_gdml, i_configurationName, out o_machineDescription);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
            return o_machineDescription;

        }



        [Obsolete]
        public void XRemoveAliasName(string i_aliasName)
        {
            // Removal of one alias; a non-SUCCESS status throws.
            EResult eResult = RemoveAliasName(i_aliasName);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }


        [Obsolete]
        public void XRemoveAllAliasNames()
        {
            // Clears every alias in a single native call.
            EResult eResult = RemoveAllAliasNames();
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }




        /// <summary>
        /// <para>
        /// <c>See <see cref="BsMachine.MachineDescriptionRemoveAllAliasNames"/> for native C function</c>
        /// </para>
        /// </summary>
        [Obsolete]
        public EResult RemoveAllAliasNames()
        {
            EResult eResult = EResult.SUCCESS;
            eResult = (EResult)BsMachine.MachineDescriptionRemoveAllAliasNames(Handle);
            // The flag is tested with a bitwise AND, and the status is returned unchanged whether
            // or not that bit is set.
            if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
            {
                return eResult;
            }
            return eResult;
        }

        /// <summary>
        /// Indicates whether calculation of information about permanent collisions shall be performed
        /// <para>
        /// <c>See <see cref="SetCalcPermanentCollisions"/> for native function</c>
        /// </para>
        /// </summary>
        public void XSetCalcPermanentCollisions([MarshalAs(UnmanagedType.U1)] bool i_calcPermanentCollisions)
        {
            // XSetCalcPermanentCollisions and CalcPermanentCollisions.set both end here. Any
            // status other than SUCCESS throws.
            EResult eResult = SetCalcPermanentCollisions(i_calcPermanentCollisions);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }


        /// <summary>
        /// Indicates whether calculation of information about permanent collisions shall be performed
        /// <para>
        /// <c>See <see cref="BsMachine.MachineDescriptionSetCalcPermanentCollisions"/> for native C function</c>
        /// </para>
        /// </summary>
        public EResult SetCalcPermanentCollisions([MarshalAs(UnmanagedType.U1)] bool i_calcPermanentCollisions)
        {
            EResult eResult = EResult.SUCCESS;
            Int32 num = -1;
            if (!i_calcPermanentCollisions)
            {
                // Maps true to -1 (all bits set) and false to ~(-1) = 0, so the native side
                // receives an Int32 rather than a marshalled bool: true gives -1 and false gives
                // 0.
                num = ~num;
            }
            int i_back = num;
            // The native call returns an integer status that is cast straight to EResult without
            // any range check.
            eResult = (EResult)BsMachine.MachineDescriptionSetCalcPermanentCollisions(Handle, i_back);
            // The flag is tested with a bitwise AND, so any status carrying that bit matches, even
            // when other bits are set too. Both branches return the same value, so the caller
            // always receives the native status unchanged.
            if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
            {
                return eResult;
            }
            return eResult;
        }

        /// <summary>
        /// <para>
        /// <c>See <see cref="SetCollisionData"/> for native function</c>
        /// </para>
        /// </summary>
        public void XSetCollisionData([MarshalAs(UnmanagedType.U1)] bool i_defaultCheckAll, MachineNodeBase[] i_machineNodeBaseArray0, MachineNodeBase[] i_machineNodeBaseArray1)
        {
            // The bool is marshalled as one byte (U1), and the two node arrays are passed on
            // unchanged.
            EResult eResult = SetCollisionData(i_defaultCheckAll, i_machineNodeBaseArray0, i_machineNodeBaseArray1);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }



        /// <summary>
        /// <para>
        /// <c>See <see cref="SetMotionAccuracy"/> for native function</c>
        /// </para>
        /// </summary>
        public void XSetMotionAccuracy(double i_accuracy)
        {
            // No range check is made on i_accuracy here; validation, if any, is left to the native
            // call.
            EResult eResult = SetMotionAccuracy(i_accuracy);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }


        /// <summary>
        /// <para>
        /// <c>See <see cref="BsMachine.MachineDescriptionSetMotionAccuracy"/> for native C function</c>
        /// </para>
        /// </summary>
        public EResult SetMotionAccuracy(double i_accuracy)
        {
            EResult eResult = EResult.SUCCESS;
            eResult = (EResult)BsMachine.MachineDescriptionSetMotionAccuracy(Handle, i_accuracy);
            // The flag is tested with a bitwise AND, and the status is returned unchanged whether
            // or not that bit is set.
            if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
            {
                return eResult;
            }
            return eResult;
        }

        /// <summary>
        /// <para>
        /// <c>See <see cref="SetPermanentCollisionsCalculationResolution"/> for native function</c>
        /// </para>
        /// </summary>
        public void XSetPermanentCollisionsCalculationResolution(double i_stepWidth, UInt32 i_maxNumOfTests)
        {
            // Step width and maximum number of tests are set together in one native call.
            EResult eResult = SetPermanentCollisionsCalculationResolution(i_stepWidth, i_maxNumOfTests);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }


        /// <summary>
        /// <para>
        /// <c>See <see cref="BsMachine.MachineDescriptionSetPermanentCollisionsCalculationResolution"/> for native C function</c>
        /// </para>
        /// </summary>
        public EResult SetPermanentCollisionsCalculationResolution(double i_stepWidth, UInt32 i_maxNumOfTests)
        {
            EResult eResult = EResult.SUCCESS;
            eResult = (EResult)BsMachine.MachineDescriptionSetPermanentCollisionsCalculationResolution(Handle, i_stepWidth, i_maxNumOfTests);
            // The flag is tested with a bitwise AND, and the status is returned unchanged whether
            // or not that bit is set.
            if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
            {
                return eResult;
            }
            return eResult;
        }

        /// <summary>
        /// <para>
        /// <c>See <see cref="SetRootNode"/> for native function</c>
        /// </para>
        /// </summary>
        public void XSetRootNode(MachineNodeBase i_machineNodeBase)
        {
            EResult eResult = SetRootNode(i_machineNodeBase);
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }


        /// <summary>
        /// <para>
        /// <c>See <see cref="BsMachine.MachineDescriptionSetRootNode"/> for native C function</c>
        /// </para>
        /// </summary>
        public EResult SetRootNode(MachineNodeBase i_machineNodeBase)
        {
            EResult eResult = EResult.SUCCESS;
            // A null node detaches the root: the engine gets no handle.
            UInt32 i_machineNodeBaseHandle = i_machineNodeBase?.Handle ?? UInt32.MaxValue;
            // Only the UInt32 handle is passed, so the native side refers to the node by handle
            // and not by the managed object.
            eResult = (EResult)BsMachine.MachineDescriptionSetRootNode(Handle, i_machineNodeBaseHandle);
            // The flag is tested with a bitwise AND, and the status is returned unchanged whether
            // or not that bit is set.
            if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
            {
                return eResult;
            }
            return eResult;
        }


        /// <summary>
        /// <para>
        /// <c>See <see cref="Validate"/> for native function</c>
        /// </para>
        /// </summary>
        public void XValidate()
        {
            // Any status other than SUCCESS throws, including one that differs from SUCCESS only
            // by the flag bit that Validate tests. Callers that need to inspect the status without
            // an exception should call Validate directly.
            EResult eResult = Validate();
            if (eResult != EResult.SUCCESS)
            {
                BSInfo bSInfo = new BSInfo(eResult);
                throw new SimNCException(bSInfo);
            }
        }



        /// <summary>
        /// <para>
        /// <c>See <see cref="BsMachine.MachineDescriptionValidate"/> for native C function</c>
        /// </para>
        /// </summary>
        public EResult Validate()
        {
            EResult eResult = EResult.SUCCESS;
            eResult = (EResult)BsMachine.MachineDescriptionValidate(Handle);
            // The flag is tested with a bitwise AND, and the status is returned unchanged whether
            // or not that bit is set.
            if ((eResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
            {
                return eResult;
            }
            return eResult;
        }

    } // MachineDescription
} // BrateTor.SimNCMachineApi
