namespace BrateTor.SimNCControllerApi
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using BrateTor.SimNCApiBasics;

    /**
    \class InverseKinematics
    \brief The InverseKinematics class is used to configure the inverse
    kinematics which is used to calculate the axis values for a specified position. \n
    \n
    An object of this class must be created for every kinematics that needs to be
    configured. \n
    \n
    \see \ref getting_started
    */
    public partial class InverseKinematics : BaseClass
    {

        /// <summary>
        /// Protected so that instances are created only through XCreate or XClone, which attach a
        /// native handle.
        /// </summary>
        protected InverseKinematics()
        {
        }

        public override EHandleType HandleType
        {
            get
            {
                // Tells the base class which kind of native handle this object holds.
                return EHandleType.INVERSE_KINEMATICS;
            }
        }

        /**
        \brief Calculates all solutions that exist for the current configuration.

        \return (uint) OutNumberSolutions
        \ - The number of solutions that have been found.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
            + No checksum was given when creating the channel.
            + Channel "assemblies" folder could not be found.
            + Channel data could not be found.
            + Kinematic file could not be found.
            + Provided configuration values are not plausible for this kinematics.
            + Kinematics could not be identified.
            + Kinematics could not be initialized.
        - NONE_INITIALIZED:
            + CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
            + CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
            + Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
            + CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
            + Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public uint XCalculateSolutions()
        {
            uint _OutNumberSolutions;
            // The returned count bounds the i_solutionIndex accepted by XGetSolution. Valid
            // indices run from 0 to count - 1, and with a count of 0 no index is valid.
            EResult _result = CalculateSolutions(out _OutNumberSolutions);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _OutNumberSolutions;
        }

        /**
        \brief Creates a completely independent copy of the object.

        \return (InverseKinematics) o_inverseKinematicsClone
        \ - Copy of this inverse kinematics object.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ GraphicsMemory was NULL.

        */
        public InverseKinematics XClone()
        {
            InverseKinematics _o_inverseKinematicsClone = null;
            // The clone is a separate native object, so later changes to either one do not affect
            // the other.
            EResult _result = Clone(out _o_inverseKinematicsClone);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_inverseKinematicsClone;
        }

        /// <summary>
        /// This is the only public way to obtain an instance, because the constructor is protected.
        /// It throws instead of returning null when the native create call fails.
        /// </summary>
        public static InverseKinematics XCreate(Controller i_controller)
        {
            InverseKinematics _o_inverseKinematics = null;
            EResult _result = Create(i_controller, out _o_inverseKinematics);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_inverseKinematics;
        }

        /**
        \brief Enables/Disables the Backward Offset for Inverse Kinematics

        \param[in] i_disable
        \ - True/False for disabling/enabling

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XDisableBackOffset([MarshalAs(UnmanagedType.U1)] bool i_disable, uint i_kinematicsIndex)
        {
            // Any code other than SUCCESS is thrown, including results that only carry flag bits
            // such as ERROR_TBB_NOT_UP_TO_DATE.
            EResult _result = DisableBackOffset(i_disable, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XDisableBackOffset. It returns the native result code unchanged, so
        /// callers must compare it with SUCCESS themselves.
        /// </summary>
        public EResult DisableBackOffset([MarshalAs(UnmanagedType.U1)] bool i_disable, uint i_kinematicsIndex)
        {
            EResult _result = EResult.SUCCESS;
            // The native side takes the flag as an int rather than a bool: true is passed as -1
            // (all bits set) and false as 0, because ~(-1) is 0. Example: i_disable = false gives
            // 0, i_disable = true keeps -1.
            int _I_disable_inverted = -1;

            try
            {
                if (i_disable == false)
                {
                    _I_disable_inverted = ~_I_disable_inverted;
                }
                _result = (EResult)Module1.bsController_InverseKinematicsDisableBackOffset(Handle, _I_disable_inverted, i_kinematicsIndex);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Enables/Disables the Forward Offset for Inverse Kinematics

        \param[in] i_disable
        \ - True/False for disabling/enabling

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XDisableFrontOffset([MarshalAs(UnmanagedType.U1)] bool i_disable, uint i_kinematicsIndex)
        {
            // Any result other than SUCCESS becomes a SimNCException.
            EResult _result = DisableFrontOffset(i_disable, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XDisableFrontOffset. The native result is returned as is.
        /// </summary>
        public EResult DisableFrontOffset([MarshalAs(UnmanagedType.U1)] bool i_disable, uint i_kinematicsIndex)
        {
            EResult _result = EResult.SUCCESS;
            // Same encoding as DisableBackOffset: true is sent as -1 and false as ~(-1) = 0.
            int _I_disable_inverted = -1;

            try
            {
                if (i_disable == false)
                {
                    _I_disable_inverted = ~_I_disable_inverted;
                }
                _result = (EResult)Module1.bsController_InverseKinematicsDisableFrontOffset(Handle, _I_disable_inverted, i_kinematicsIndex);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Returns the information if the given axis is used by the inverse kinematics

        \param[in] i_axisIndex
        \ - Kinematics axis index of the axis

        \return (MachineComponent) o_axis
        \ - Axis that is used by the kinematics or axis AXIS_NONE.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_axis is NULL.
        - ERROR_INVALID_DATA:
        	+ i_AxisIndex out of range.

        */
        public MachineComponent XGetAxis(uint i_axisIndex)
        {
            MachineComponent _o_axis = null;
            // Valid indices run from 0 to NumberOfAxes - 1. Higher indices produce
            // ERROR_INVALID_DATA.
            EResult _result = GetAxis(i_axisIndex, out _o_axis);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_axis;
        }

        /**
        \brief Get the way the axis should be used inside the kinematics.


        \param[in] i_axis
        \ - Axis for which the usage should be returned. Can be NULL in some combinations.

        \param[in] i_kinematicsIndex
        \ - Kinematics index starting at 0. Only needed for more than 1 kinematics.

        \return (EAxisUsageMode) o_axisUsageMode
        \ - Axis usage mode.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_axisUsageMode is NULL.
        - ERROR_INVALID_DATA:
        	+ i_axis is NULL and mode is AXIS_USAGE_USED_NOT.
        	+ i_kinematicsIndex out of range.
        	+ Axis does not belong to the kinematics.

        */
        public EAxisUsageMode XGetAxisUsageMode(MachineComponent i_axis, uint i_kinematicsIndex)
        {
            EAxisUsageMode _o_axisUsageMode;
            EResult _result = GetAxisUsageMode(i_axis, i_kinematicsIndex, out _o_axisUsageMode);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_axisUsageMode;
        }

        /// <summary>
        /// Throwing wrapper around GetAxisValue. It mirrors XSetAxisValue.
        /// </summary>
        public double XGetAxisValue(MachineComponent i_axis)
        {
            double _o_axisValue;
            EResult _result = GetAxisValue(i_axis, out _o_axisValue);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_axisValue;
        }

        /**
        \brief Returns the information if the given axis is controlled by the inverse kinematics.

        \param[in] i_axisIndex
        \ - Controlled axis index of the axis

        \return (MachineComponent) o_axis
        \ - Axis that is controlled by the kinematics or axis AXIS_NONE.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_axis is NULL.
        - ERROR_INVALID_DATA:
        	+ i_AxisIndex out of range.

        */
        public MachineComponent XGetControlledAxis(uint i_axisIndex)
        {
            MachineComponent _o_axis = null;
            // Valid indices run from 0 to NumberOfControlledAxes - 1.
            EResult _result = GetControlledAxis(i_axisIndex, out _o_axis);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_axis;
        }

        /**
        \brief Calculates combined tool tip position and orientation from axis positions.

        \param[in] i_kinematicsIndex
        \ - Kinematics index starting at 0. Only needed for more than 1 kinematics.

        \param[out] o_toolTipPosition
        \ - Absolute position of tool tip in workpiece coordinates.

        \param[out] o_toolOrientation
        \ - Vector (normalized) specifying the orientation of the tool.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ InverseRotationReference is NULL.
        - ERROR_INVALID_DATA:
        	+ i_kinematicinput index is out of range.

        */
        public void XGetCoordinates(uint i_kinematicsIndex, out SPoint3 o_toolTipPosition, out SVector3 o_toolOrientation)
        {
            // Both out values are assigned by GetCoordinates even when it fails, but they are only
            // meaningful after SUCCESS.
            EResult _result = GetCoordinates(i_kinematicsIndex, out o_toolTipPosition, out o_toolOrientation);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Returns cartesian coordinates for the current position

        \param[in] i_kinematicsIndex
        \ - Kinematics index starting at 0. Only needed for more than 1 kinematics.

        \param[out] o_toolTipPosition
        \ - Absolute position of tool tip in workpiece coordinates.

        \param[out] o_toolOrientation
        \ - Vector (normalized) specifying the orientation of the tool.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ i_kinematicinput index is out of range.

        */
        public void XGetCurrentCoordinates(uint i_kinematicsIndex, out SPoint3 o_toolTipPosition, out SVector3 o_toolOrientation)
        {
            // Unlike XGetCoordinates, this uses the current position. As with that method, the out
            // values are only meaningful after SUCCESS.
            EResult _result = GetCurrentCoordinates(i_kinematicsIndex, out o_toolTipPosition, out o_toolOrientation);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Both accessors go through the throwing wrappers, so reading or writing this property can
        /// raise SimNCException.
        /// </summary>
        public double CylinderMantleRadius
        {
            get { return XGetCylinderMantleRadius();}
            set { XSetCylinderMantleRadius(value);} 
        }

        /**
        \brief Gets the radius of the mantle of the cylinder on which the programmed path lies. (Programming mode cylinder tangential)


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_radius is NULL.

        */
        public double XGetCylinderMantleRadius()
        {
            double _o_radius;
            EResult _result = GetCylinderMantleRadius(out _o_radius);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_radius;
        }

        /// <summary>
        /// Read-only. It throws SimNCException if the native query fails.
        /// </summary>
        public uint NumberOfAxes
        {
            get { return XGetNumberOfAxes();}
        }

        /**
        \brief Returns the number of axes used by the inverse kinematics.


        \return (uint) o_numberOfAxes
        \ - The number of axes that is used by the kinematics.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_numberOfAxes is NULL.

        */
        public uint XGetNumberOfAxes()
        {
            uint _o_numberOfAxes;
            EResult _result = GetNumberOfAxes(out _o_numberOfAxes);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_numberOfAxes;
        }

        /// <summary>
        /// Read-only. It throws SimNCException if the native query fails.
        /// </summary>
        public uint NumberOfControlledAxes
        {
            get { return XGetNumberOfControlledAxes();}
        }

        /**
        \brief Returns the number of axes that are controlled by the inverse kinematics.


        \return (uint) o_numberOfAxes
        \ - The number of axes that is controlled by the kinematics.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_numberOfAxes is NULL.

        */
        public uint XGetNumberOfControlledAxes()
        {
            uint _o_numberOfAxes;
            EResult _result = GetNumberOfControlledAxes(out _o_numberOfAxes);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_numberOfAxes;
        }

        /// <summary>
        /// Read-only. It throws SimNCException if the native query fails.
        /// </summary>
        public uint NumberOfOtherAxes
        {
            get { return XGetNumberOfOtherAxes();}
        }

        /**
        \brief Returns the number of axes that are used by the inverse kinematics but not controlled by it.


        \return (uint) o_numberOfAxes
        \ - The number of axes that are used but not controlled by the kinematics.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_numberOfAxes is NULL.

        */
        public uint XGetNumberOfOtherAxes()
        {
            uint _o_numberOfAxes;
            EResult _result = GetNumberOfOtherAxes(out _o_numberOfAxes);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_numberOfAxes;
        }

        /**
        \brief Returns the information if the given axis is used by the inverse kinematics but not controlled by it.

        \param[in] i_axisIndex
        \ - Other axis index of the axis

        \return (MachineComponent) o_axis
        \ - Axis that is used but not controlled by the kinematics or axis AXIS_NONE.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_axis is NULL.
        - ERROR_INVALID_DATA:
        	+ i_AxisIndex out of range.

        */
        public MachineComponent XGetOtherAxis(uint i_axisIndex)
        {
            MachineComponent _o_axis = null;
            // Valid indices run from 0 to NumberOfOtherAxes - 1.
            EResult _result = GetOtherAxis(i_axisIndex, out _o_axis);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_axis;
        }

        /// <summary>
        /// Both accessors go through the throwing wrappers, so they can raise SimNCException.
        /// </summary>
        public EProgrammingMode5axis ProgrammingMode5axis
        {
            get { return XGetProgrammingMode5axis();}
            set { XSetProgrammingMode5axis(value);} 
        }

        /**
        \brief Gets the programming mode.


        \return (EProgrammingMode5axis) o_programmingMode5axis
        \ - Programming mode.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ o_programmingMode5axis is NULL.

        */
        public EProgrammingMode5axis XGetProgrammingMode5axis()
        {
            EProgrammingMode5axis _o_programmingMode5axis;
            EResult _result = GetProgrammingMode5axis(out _o_programmingMode5axis);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
            return _o_programmingMode5axis;
        }

        /**
        \brief Gets most important data of a single solution.

        \param[in] i_solutionIndex
        \ - The index of the solution starting at 0.

        \param[out] o_axisValuesArray
        \ - Array that will contain the axis positions of the solution.

        \param[out] o_axisSolutionTypeArray
        \ - Array that will contain the axis solution types of the solution.

        \param[out] o_rotarySolutionSide
        \ - The side for rotary joint from which the tool appears to arrive at the tool tip.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_GENERAL:
        	+ Array parameter is NULL.
        - ERROR_INVALID_DATA:
        	+ i_solutionIndex out of range.
        	+ Cannot set RotarySolutionSide1SpecifiedByPosition to END_NO_SIDE

        */
        public void XGetSolution(uint i_solutionIndex, out double[] o_axisValuesArray, out EAxisSolutionType[] o_axisSolutionTypeArray, out ERotarySolutionSide o_rotarySolutionSide)
        {
            // i_solutionIndex must be less than the count from the last XCalculateSolutions call.
            // Otherwise the native side reports ERROR_INVALID_DATA.
            EResult _result = GetSolution(i_solutionIndex, out o_axisValuesArray, out o_axisSolutionTypeArray, out o_rotarySolutionSide);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Initialises the inverse kinematics with the kinematics information of the given machine channel.

        \param[in] i_channel
        \ - Channel that is to be used to configure this inverse kinematics.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XInitKinematicsFromChannel(Channel i_channel)
        {
            // The kinematics has to be initialised, either here or through
            // XInitWithKinematicsName, before the calculation and offset stack calls can succeed.
            // Otherwise the native side reports the initialisation errors listed above.
            EResult _result = InitKinematicsFromChannel(i_channel);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XInitKinematicsFromChannel. It returns the native result code
        /// unchanged.
        /// </summary>
        public EResult InitKinematicsFromChannel(Channel i_channel)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                // i_channel must not be null, because its Handle is read before the native call
                // and a null reference throws here. Only the handle crosses to native code, not
                // the Channel object.
                uint _I_channel_handle = i_channel.Handle;
                _result = (EResult)Module1.bsController_InverseKinematicsInitKinematicsFromChannel(Handle, _I_channel_handle);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Initialises the object with initialisation data that is given by a kinematics name.

        \param[in] i_channel
        \ - The Channel that shall be used in correlation with the kinematics for this inverse kinematics object

        \param[in] i_kinematicsName
        \ - List of up to two kinematics names separated by "+". Can end with a "!"


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.

        */
        public void XInitWithKinematicsName(Channel i_channel, string i_kinematicsName)
        {
            // i_kinematicsName may hold up to two names joined by "+" and may end with "!". The
            // string is passed as given, with no parsing here.
            EResult _result = InitWithKinematicsName(i_channel, i_kinematicsName);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Deletes all offsets in the back of the kinematics chain.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPopAllOffsetsFromBack(uint i_kinematicsIndex)
        {
            EResult _result = PopAllOffsetsFromBack(i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XPopAllOffsetsFromBack. It clears the back stack that the
        /// PushXxxAtBack calls fill.
        /// </summary>
        public EResult PopAllOffsetsFromBack(uint i_kinematicsIndex)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                _result = (EResult)Module1.bsController_InverseKinematicsPopAllOffsetsFromBack(Handle, i_kinematicsIndex);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Deletes all offsets in the front of the kinematics chain.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPopAllOffsetsFromFront(uint i_kinematicsIndex)
        {
            EResult _result = PopAllOffsetsFromFront(i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XPopAllOffsetsFromFront. It clears the front stack that the
        /// PushXxxAtFront calls fill.
        /// </summary>
        public EResult PopAllOffsetsFromFront(uint i_kinematicsIndex)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                _result = (EResult)Module1.bsController_InverseKinematicsPopAllOffsetsFromFront(Handle, i_kinematicsIndex);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Removes the last compensation component from the local compenstation component stack at the back of the kinematics chain.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPopOffsetFromBack(uint i_kinematicsIndex)
        {
            EResult _result = PopOffsetFromBack(i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XPopOffsetFromBack. It removes only the most recently pushed back
        /// entry.
        /// </summary>
        public EResult PopOffsetFromBack(uint i_kinematicsIndex)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                _result = (EResult)Module1.bsController_InverseKinematicsPopOffsetFromBack(Handle, i_kinematicsIndex);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Removes the last compensation component from the local compenstation component stack at the front of the kinematics chain.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPopOffsetFromFront(uint i_kinematicsIndex)
        {
            EResult _result = PopOffsetFromFront(i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XPopOffsetFromFront. It removes only the most recently pushed front
        /// entry.
        /// </summary>
        public EResult PopOffsetFromFront(uint i_kinematicsIndex)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                _result = (EResult)Module1.bsController_InverseKinematicsPopOffsetFromFront(Handle, i_kinematicsIndex);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Mirrors result of kinematic calculation at a plane in x, y or z-axis during back transformations

        \param[in] i_mirrorPlane
        \ - Y-Z, Z-X or X-Y

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPushMirrorAtFront(EPlane i_mirrorPlane, uint i_kinematicsIndex)
        {
            EResult _result = PushMirrorAtFront(i_mirrorPlane, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XPushMirrorAtFront. Each call adds one entry to the front offset
        /// stack. XPopOffsetFromFront removes the last entry, and XPopAllOffsetsFromFront clears
        /// them all.
        /// </summary>
        public EResult PushMirrorAtFront(EPlane i_mirrorPlane, uint i_kinematicsIndex)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                // The plane is cast by number, so EPlane and BSCONTROLLER_Plane must keep the same
                // numeric values.
                _result = (EResult)Module1.bsController_InverseKinematicsPushMirrorAtFront(Handle, (BSCONTROLLER_Plane)i_mirrorPlane, i_kinematicsIndex);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Rotates the result of the kinematic calculation around the given axis in the back of the kinematics chain.

        \param[in] i_rotationAxisPoint
        \ - A rotation axis point in workpiece coordinates.

        \param[in] i_rotationDirection
        \ - A rotation axis direction vector in workpiece coordinates.

        \param[in] i_rotationAngle
        \ - Rotation angle in Rad.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_MATH:
        	+ i_rotationDirection is vector of size 0
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPushRotationAtBack(SPoint3 i_rotationAxisPoint, SVector3 i_rotationDirection, double i_rotationAngle, uint i_kinematicsIndex)
        {
            // i_rotationAngle is in radians, and a zero-length i_rotationDirection gives
            // ERROR_MATH. Each call pushes one entry onto the back stack.
            EResult _result = PushRotationAtBack(i_rotationAxisPoint, i_rotationDirection, i_rotationAngle, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Rotates the result of the kinematic calculation around the given axis in the front of the kinematics chain.

        \param[in] i_rotationAxisPoint
        \ - A rotation axis point in workpiece coordinates.

        \param[in] i_rotationDirection
        \ - A rotation axis direction vector in workpiece coordinates.

        \param[in] i_rotationAngle
        \ - Rotation angle in Rad.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_MATH:
        	+ i_rotationDirection is vector of size 0
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPushRotationAtFront(SPoint3 i_rotationAxisPoint, SVector3 i_rotationDirection, double i_rotationAngle, uint i_kinematicsIndex)
        {
            // The angle is in radians, and a zero-length direction gives ERROR_MATH. Each call
            // pushes one entry onto the front stack.
            EResult _result = PushRotationAtFront(i_rotationAxisPoint, i_rotationDirection, i_rotationAngle, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Offsets the coordinate frame by the tools passed as parameters of the function.

        \param[in] i_toolIndex
        \ - Tool index

        \param[in] i_toolNameAtMap
        \ - Tool name used as reference in the kinematics data.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ Toolindex with kinematics out of range.
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPushToolDataAtBack(int i_toolIndex, string i_toolNameAtMap, uint i_kinematicsIndex)
        {
            // Pushes one tool offset onto the back stack. XPopOffsetFromBack removes it again.
            EResult _result = PushToolDataAtBack(i_toolIndex, i_toolNameAtMap, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Translates the result of the kinematic calculation with in the back of the kinematics chain.

        \param[in] i_translation
        \ - A translation vector in workpiece coordinates.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPushTranslationAtBack(SVector3 i_translation, uint i_kinematicsIndex)
        {
            // Pushes one translation onto the back stack. It can be removed with
            // XPopOffsetFromBack.
            EResult _result = PushTranslationAtBack(i_translation, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Translates the result of the kinematic calculation with in the front of the kinematics chain.

        \param[in] i_translation
        \ - A translation vector in workpiece coordinates.

        \param[in] i_kinematicsIndex
        \ - Identifies if one or more than one kinematics have been loaded


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ No checksum was given when creating the channel.
        	+ Channel "assemblies" folder could not be found.
        	+ Channel data could not be found.
        	+ Kinematic file could not be found.
        	+ Provided configuration values are not plausible for this kinematics.
        	+ Kinematics could not be identified.
        	+ Kinematics could not be initialized.
        - NONE_INITIALIZED:
        	+ CalculationMethodType is BASIC but not all "BasicInverseShiftFrame" have been initialized.
        	+ CalculationMethodType is ORIENTED_BASIC but not all "BasicInverseShiftFrame" or "BasicInverseRotationMachineComponent" have been initialized.
        	+ Not all kinematics MachineComponent of the connected machine channels are initialized.
        - ALREADY_INITIALIZED:
        	+ CalculationMethodType is GENERIC and more than one kinematics MachineComponent are set to INVERSE_KINEMATICS.
        - INIT_FAILED:
        	+ Some or all kinematics MachineComponent of the connected machine channels were not updated to the current machine channel position.

        */
        public void XPushTranslationAtFront(SVector3 i_translation, uint i_kinematicsIndex)
        {
            // Pushes one translation onto the front stack. It can be removed with
            // XPopOffsetFromFront.
            EResult _result = PushTranslationAtFront(i_translation, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Defines the way an axis is used inside the kinematics.

        \param[in] i_axis
        \ - Axis to change usage for.

        \param[in] i_axisUsageMode
        \ - New usage mode.

        \param[in] i_kinematicsIndex
        \ - Kinematics index starting at 0. Only needed for more than 1 kinematics.


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ i_axis is NULL and mode is AXIS_USAGE_USED_NOT.
        	+ i_kinematicsIndex out of range.
        	+ Axis does not belong to the kinematics.

        */
        public void XSetAxisUsageMode(MachineComponent i_axis, EAxisUsageMode i_axisUsageMode, uint i_kinematicsIndex)
        {
            EResult _result = SetAxisUsageMode(i_axis, i_axisUsageMode, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XSetAxisUsageMode. It returns the native result code unchanged.
        /// </summary>
        public EResult SetAxisUsageMode(MachineComponent i_axis, EAxisUsageMode i_axisUsageMode, uint i_kinematicsIndex)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                // i_axis may be null for some usage modes; a null axis is passed to native code
                // as UInt32.MaxValue, the handle of no object.
                uint _I_axis_handle = i_axis != null ? i_axis.Handle : UInt32.MaxValue;
                // The enum is cast by number, so EAxisUsageMode and BSCONTROLLER_AxisUsageMode
                // must keep the same numeric values.
                _result = (EResult)Module1.bsController_InverseKinematicsSetAxisUsageMode(Handle, _I_axis_handle, (BSCONTROLLER_AxisUsageMode)i_axisUsageMode, i_kinematicsIndex);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Sets the position of an axis regardless of usage in inverse kinematics

        \param[in] i_axis
        \ - The axis that shall change position

        \param[in] i_value
        \ - New axis position


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ i_axis does not refer to a valid axis.

        */
        public void XSetAxisValue(MachineComponent i_axis, double i_value)
        {
            EResult _result = SetAxisValue(i_axis, i_value);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XSetAxisValue. The value is passed through without any range check
        /// on the managed side.
        /// </summary>
        public EResult SetAxisValue(MachineComponent i_axis, double i_value)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                // i_axis must not be null, because its Handle is read before the native call.
                uint _I_axis_handle = i_axis.Handle;
                _result = (EResult)Module1.bsController_InverseKinematicsSetAxisValue(Handle, _I_axis_handle, i_value);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Actions the tool tip offsetting for axes limits to bitmask.

        \param[in] i_toolTipPosition
        \ - position in workpiece coordinates [mm]

        \param[in] i_toolTipPositionBitmask
        \ - bitmask controlling which tool tip is tested/offset based on the values below

        \param[in] i_toolOrientation
        \ - Vector (normalized) specifying the orientation of the tool.

        \param[in] i_toolOrientationBitmask
        \ - bitmask controlling testing/offsetting of orientation of the tool.

        \param[in] i_kinematicsIndex
        \ - The index of the kinematic (keep as zero if there is only one in channel iDke file)


        \exception SimNCException
        A SimNCException is thrown in the following cases:
        - ERROR_INVALID_DATA:
        	+ i_kinematicinput index is out of range

        */
        public void XSetCoordinates(SPoint3 i_toolTipPosition, uint i_toolTipPositionBitmask, SPoint3 i_toolOrientation, uint i_toolOrientationBitmask, uint i_kinematicsIndex)
        {
            // The bitmasks select which position and orientation parts are applied. Note that the
            // orientation is passed as an SPoint3 here, whereas XGetCoordinates returns an
            // SVector3.
            EResult _result = SetCoordinates(i_toolTipPosition, i_toolTipPositionBitmask, i_toolOrientation, i_toolOrientationBitmask, i_kinematicsIndex);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /**
        \brief Sets the radius of the mantle of the cylinder on which the programmed path lies. (Programming mode cylinder tangential)

        \param[in] i_radius
        \ - Cylinder radius.

        */
        public void XSetCylinderMantleRadius(double i_radius)
        {
            EResult _result = SetCylinderMantleRadius(i_radius);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XSetCylinderMantleRadius. The radius is only relevant in the
        /// cylinder tangential programming mode.
        /// </summary>
        public EResult SetCylinderMantleRadius(double i_radius)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                // The radius is passed through without validation on the managed side.
                _result = (EResult)Module1.bsController_InverseKinematicsSetCylinderMantleRadius(Handle, i_radius);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }

        /**
        \brief Sets the programming mode.

        \param[in] i_programmingMode5axis
        \ - Programming mode (default: DIRECT).

        */
        public void XSetProgrammingMode5axis(EProgrammingMode5axis i_programmingMode5axis)
        {
            EResult _result = SetProgrammingMode5axis(i_programmingMode5axis);
            if (_result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(_result));
        }

        /// <summary>
        /// Non-throwing form of XSetProgrammingMode5axis. It returns the native result code
        /// unchanged.
        /// </summary>
        public EResult SetProgrammingMode5axis(EProgrammingMode5axis i_programmingMode5axis)
        {
            EResult _result = EResult.SUCCESS;
            try
            {
                // Cast by number, so EProgrammingMode5axis and BSCONTROLLER_ProgrammingMode5axis
                // must keep the same numeric values.
                _result = (EResult)Module1.bsController_InverseKinematicsSetProgrammingMode5axis(Handle, (BSCONTROLLER_ProgrammingMode5axis)i_programmingMode5axis);

                if ((_result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return _result;
                }
            }
            finally
            {
            }


            return _result;
        }
    }
}
