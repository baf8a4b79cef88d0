using System;
using System.Runtime.InteropServices;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
    /// \addtogroup MachineNode

    /// <summary>
    ///  axis base node
    /// 
    ///  A sequence of axes can be used as base component for a parent component.
    ///  All positioning capabilities of the axis sequence are available for the parent component.
    /// </summary>
    public partial class MachineNodeAxisBase : MachineNodeTransformationBase
    {
        /// <summary> returns the handle type associated with the handle. </summary>
        public override EHandleType HandleType
        {
            get { return EHandleType.MACHINE_NODE; }
        }

        /// <summary>   Accesses acceleration for the movement of the axis. </summary>
        /// <param name="o_useAccelerations">    if set to <c>true</c> [use accelerations for movement? outputs acceleration in unit/ time^2]. </param>
        /// <param name="o_acceleration">        The acceleration in unit/ time^2. </param>
        /// <param name="o_deceleration">        The deceleration in unit/ time^2. </param>
        public void XGetAccelerations(out bool o_useAccelerations, out double o_acceleration, out double o_deceleration)
        {
            // All three out values come from one native read, so the flag and both rates stay
            // consistent with each other.
            EResult res = GetAccelerations(out o_useAccelerations, out o_acceleration, out o_deceleration);
            // Any status other than SUCCESS becomes a SimNCException that wraps the status. The
            // out values must not be used once it is thrown.
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }        
        
        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public SVector3 AxisDirection
        {
            // Every read goes to the native node and can throw SimNCException. Nothing is cached
            // here, so repeated reads pay the native call each time.
            get{ return XGetAxisDirection(); }

            // The setter goes through the throwing X method, so an assignment that the native side
            // rejects raises an exception instead of being ignored silently.
            set {  XSetAxisDirection(value); }
        }

        /// <summary> Gets the axis direction. </summary>
        /// <returns> The axis direction. </returns>
        public SVector3 XGetAxisDirection()
        {
            EResult res;
            // The default vector is overwritten by the out call. It is returned only when the
            // status is SUCCESS.
            SVector3 axisDirection = new SVector3();
            res = GetAxisDirection(out axisDirection);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return axisDirection;
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public string AxisType
        {
            get{ return XGetAxisType(); }

            set {  XSetAxisType(value); }
        }

        /// <summary> Gets the type of the axis. </summary>
        /// <returns> The axis type. </returns>
        public string XGetAxisType()
        {
            EResult res;
            // Starts as null. On success the string comes from the native side, and it is never
            // returned after a failure.
            string axisType = null;
            res = GetAxisType(out axisType);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return axisType;
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public double AxisValue
        {
            get{ return XGetAxisValue(); }

            set {  XSetAxisValue(value); }
        }

        /// <summary> Gets the current axis value. </summary>
        /// <returns> The axis value. </returns>
        public double XGetAxisValue()
        {
            EResult res;
            double axisValue;
            // The value is in the axis unit. Reading it does not move the axis.
            res = GetAxisValue(out axisValue);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return axisValue;
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public double DesignValue
        {
            get{ return XGetDesignValue(); }

            set {  XSetDesignValue(value); }
        }

        /// <summary> Gets the axis value to be used in the control UI. </summary>
        /// <returns> The design value. </returns>
        public double XGetDesignValue()
        {
            EResult res;
            double designValue;
            // The design value is the one shown in the control UI and is kept apart from
            // AxisValue, so the two can differ.
            res = GetDesignValue(out designValue);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return designValue;
        }

        /// <summary>   Accesses the maximum feed rates for the movement of the axis. </summary>
        /// <param name="o_rapidFeedRate">       The rapid feed rate in unit/ time (typically
        ///                                      meter/ minute) </param>
        /// <param name="o_maxFeedRate">         Maximum feed rate [unit/ time]. </param>
        public void XGetFeedRates(out double o_rapidFeedRate, out double o_maxFeedRate)
        {
            // Both rates are read together in unit per time; the rapid rate is typically meter per
            // minute.
            EResult res = GetFeedRates(out o_rapidFeedRate, out o_maxFeedRate);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary>   Accesses the axis limits for the movement of the axis. </summary>
        /// <param name="o_useLimits">           if set to <c>true</c> [use limits for movement? outputs
        ///                                      limits with single axis movements]. </param>
        /// <param name="o_lowerLimit">          Lower limit. </param>
        /// <param name="o_upperLimit">          Upper limit. </param>
        public void XGetLimits(out bool o_useLimits, out double o_lowerLimit, out double o_upperLimit)
        {
            // The limits are returned even when the flag is false. The flag only says whether
            // single-axis moves are checked against them.
            EResult res = GetLimits(out o_useLimits, out o_lowerLimit, out o_upperLimit);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary>   Accesses the lock times for the movement of the axis. </summary>
        /// <param name="o_useLockTimes">        if set to <c>true</c> [use lock times for movement?
        ///                                      outputs extra time for locking and unlocking axis]. </param>
        /// <param name="o_lockTime">            Lock time. </param>
        /// <param name="o_unlockTime">          Unlock time. </param>
        public void XGetLockTimes(out bool o_useLockTimes, out double o_lockTime, out double o_unlockTime)
        {
            // The times are returned even when the flag is false. The flag only says whether the
            // extra lock and unlock time is counted.
            EResult res = GetLockTimes(out o_useLockTimes, out o_lockTime, out o_unlockTime);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public bool ManualAxis
        {
            // U1 marshalling means the bool crosses the interop boundary as one byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get{ return XGetManualAxis(); }

            [param: MarshalAs(UnmanagedType.U1)]
            set {  XSetManualAxis(value); }
        }

        /// <summary> Gets the manual axis flag. </summary>
        /// <returns> <c>true</c> if [manual axis]; otherwise, <c>false</c>. </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetManualAxis()
        {
            EResult res;
            bool b_manualAxis;
            res = GetManualAxis(out b_manualAxis);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return b_manualAxis;
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public uint NumberOfPositions
        {
            // This is read-only: the count follows from the positions that were set. It is 0 for a
            // continuously movable axis.
            get{ return XGetNumberOfPositions(); }
        }

        /// <summary> Determines the number of discrete axes positions. </summary>
        /// <returns> The number of the axis positions. For continuously movable axes returns 0. </returns>
        public uint XGetNumberOfPositions()
        {
            EResult res;
            uint numberOfPositions;
            res = GetNumberOfPositions(out numberOfPositions);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return numberOfPositions;
        }

        /// <summary> Sets the all axes discrete positions. </summary>
        /// <remarks>
        ///  This method causes the axis to use the given set of positions for repositioning.
        ///  This can be used to increase performance of repositioning operations or to do almost linear
        ///  or physically reasonable axes movements.
        ///
        ///  <see cref="MachineNodeAxisBase.SetPositionsAsSequence(double, double, uint)"/>
        /// </remarks>
        public double[] PositionsAsSet
        {
            // Each read returns the array from a fresh native call. Changing the returned array
            // does not change the axis unless it is assigned back.
            get{ return XGetPositionsAsSet(); }

            // Assigning replaces the whole position set; individual entries cannot be edited in
            // place.
            set {  XSetPositionsAsSet(value); }
        }

        /// <summary> Gets the all axes discrete positions as a set of values. </summary>
        /// <remarks> <see cref="MachineNodeAxisBase.SetPositionsAsSequence(double, double, uint)"/></remarks>
        /// <returns> The positions as set. </returns>
        public double[] XGetPositionsAsSet()
        {
            EResult res;
            double[] axisPositions = null;
            // Starts as null. The array is returned only on success and comes from the native
            // side.
            res = GetPositionsAsSet(out axisPositions);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return axisPositions;
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public EPositionType PositionType
        {
            // This is read-only: the type follows from how the positions were last set, as a
            // sequence or as a set.
            get{ return XGetPositionType(); }
        }

        /// <summary> Gets the type of the axis positions. </summary>
        /// <returns> The position type (continuous, descrete) </returns>
        public EPositionType XGetPositionType()
        {
            EResult res;
            // SEQUENCE is only a placeholder before the out call. It is never returned if that
            // call fails.
            EPositionType type = EPositionType.SEQUENCE;
            res = GetPositionType(out type);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return type;
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public bool UseAxis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get{ return XGetUseAxis(); }

            [param: MarshalAs(UnmanagedType.U1)]
            set {  XSetUseAxis(value); }
        }

        /// <summary> Gets the value whether the axis is used in the control UI. </summary>
        /// <returns> <c>true</c> if [the axis is used in the control UI]; otherwise,
        /// <c>false</c>. </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetUseAxis()
        {
            EResult res;
            bool useAxis;
            res = GetUseAxis(out useAxis);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return useAxis;
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public bool UsePositions
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get{ return XGetUsePositions(); }

            [param: MarshalAs(UnmanagedType.U1)]
            set {  XSetUsePositions(value); }
        }

        /// <summary> Gets the use axis positions flag. </summary>
        /// <returns> <c>true</c> if [use axis positions]; otherwise, <c>false</c>. </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetUsePositions()
        {
            EResult res;
            bool b_usePositions;
            res = GetUsePositions(out b_usePositions);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
            return b_usePositions;
        }

         /// <summary>   Sets the axis's acceleration and deceleration in dependency of the modeling length unit III: meter, inch: IN, foot: ft. </summary>
        /// <param name="i_acceleration">  Acceleration [modeling_unit/ s^2]. </param>
        /// <param name="i_deceleration">  Deceleration [modeling_unit/ s^2]. </param>
        public void XSetAccelerations(double i_acceleration, double i_deceleration)
        {
            // The values are in modeling length unit per second squared, so changing the model
            // unit changes what these numbers mean.
            EResult res = SetAccelerations(i_acceleration, i_deceleration);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary>   Sets the axis's acceleration and deceleration in dependency of the modeling length unit III: meter, inch: IN, foot: ft. </summary>
        /// <param name="i_acceleration">  Acceleration [modeling_unit/ s^2]. </param>
        /// <param name="i_deceleration">  Deceleration [modeling_unit/ s^2]. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetAccelerations(double i_acceleration, double i_deceleration)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // The native status is cast straight to EResult. Any value other than SUCCESS is
                // passed back unchanged, so the caller decides whether to throw.
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetAccelerations(Handle, i_acceleration, i_deceleration);
                // The flag is tested bitwise, so a status that combines it with other bits also
                // matches. Either branch returns the same status.
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
        
       /// <summary> Sets the axis direction. </summary>
        /// <param name="i_axisDirection"> The axis direction. </param>
        public void XSetAxisDirection(SVector3 i_axisDirection)
        {
            EResult res = SetAxisDirection(i_axisDirection);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary> Sets the type of the axis. </summary>
        /// <param name="i_axisType"> Type of the i_axis. </param>
        public void XSetAxisType(string i_axisType)
        {
            EResult res = SetAxisType(i_axisType);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary> Sets the current axis value. </summary>
        /// <param name="i_axisValue"> The axis value. </param>
        public void XSetAxisValue(double i_axisValue)
        {
            EResult res = SetAxisValue(i_axisValue);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary> Sets the current axis value. </summary>
        /// <param name="i_axisValue"> The axis value. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetAxisValue(double i_axisValue)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // The value is passed as given. Whether it is clamped or rejected against the
                // limits is decided on the native side.
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetAxisValue(Handle, i_axisValue);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
        
        /// <summary> Sets the axis value to be used in the control UI. </summary>
        /// <param name="i_designValue"> The design value. </param>
        public void XSetDesignValue(double i_designValue)
        {
            EResult res = SetDesignValue(i_designValue);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary> Sets the axis value to be used in the control UI. </summary>
        /// <param name="i_designValue"> The design value. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetDesignValue(double i_designValue)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetDesignValue(Handle, i_designValue);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
        
        /// <summary>   Sets the maximum feed rates for the movement of the axis. </summary>
        /// <param name="i_rapidFeedRate">       The rapid feed rate in unit/ time (typically
        ///                                      meter/ minute) </param>
        /// <param name="i_maxFeedRate">         Maximum feed rate [unit/ time]. </param>
        public void XSetFeedRates(double i_rapidFeedRate, double i_maxFeedRate)
        {
            EResult res = SetFeedRates(i_rapidFeedRate, i_maxFeedRate);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary>   Sets the maximum feed rates for the movement of the axis. </summary>
        /// <param name="i_rapidFeedRate">       The rapid feed rate in unit/ time (typically
        ///                                      meter/ minute) </param>
        /// <param name="i_maxFeedRate">         Maximum feed rate [unit/ time]. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetFeedRates(double i_rapidFeedRate, double i_maxFeedRate)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // Both rates are sent in one call, so they are always updated together.
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetFeedRates(Handle, i_rapidFeedRate, i_maxFeedRate);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
        
        /// <summary>   Sets the axis limits for the movement of the axis. </summary>
        /// <param name="i_lowerLimit">          Lower limit. </param>
        /// <param name="i_upperLimit">          Upper limit. </param>
        public void XSetLimits(double i_lowerLimit, double i_upperLimit)
        {
            EResult res = SetLimits(i_lowerLimit, i_upperLimit);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary>   Sets the axis limits for the movement of the axis. </summary>
        /// <param name="i_lowerLimit">          Lower limit. </param>
        /// <param name="i_upperLimit">          Upper limit. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetLimits(double i_lowerLimit, double i_upperLimit)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // Both bounds are sent in one call. Whether lower must be below upper is checked
                // on the native side, and any failure comes back as the status.
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetLimits(Handle, i_lowerLimit, i_upperLimit);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
        
        /// <summary>   Sets the lock times for the movement of the axis. </summary>
        /// <param name="i_lockTime">            Lock time. </param>
        /// <param name="i_unlockTime">          Unlock time. </param>
        public void XSetLockTimes(double i_lockTime, double i_unlockTime)
        {
            EResult res = SetLockTimes(i_lockTime, i_unlockTime);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary>   Sets the lock times for the movement of the axis. </summary>
        /// <param name="i_lockTime">            Lock time. </param>
        /// <param name="i_unlockTime">          Unlock time. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetLockTimes(double i_lockTime, double i_unlockTime)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // Both times are sent in one call, in the same time unit the getter reports.
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetLockTimes(Handle, i_lockTime, i_unlockTime);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
        
        /// <summary> Sets the manual axis flag. </summary>
        /// <param name="i_manualAxis"> <c>true</c> if [manual axis]; otherwise, <c>false</c>. </param>
        public void XSetManualAxis([MarshalAs(UnmanagedType.U1)]bool i_manualAxis)
        {
            EResult res = SetManualAxis(i_manualAxis);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary> Sets the manual axis flag. </summary>
        /// <param name="i_manualAxis"> <c>true</c> if [manual axis]; otherwise, <c>false</c>. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetManualAxis([MarshalAs(UnmanagedType.U1)] bool i_manualAxis)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // The native side takes the flag as an int, not a bool: true is sent as -1 (all
                // bits set) and false as ~(-1), which is 0.
                int i_manualAxis_c = -1;
                if (!i_manualAxis) i_manualAxis_c = ~i_manualAxis_c;
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetManualAxis(Handle, i_manualAxis_c);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
        
        /// <summary> Sets the all axes discrete positions. </summary>
        /// <remarks>
        ///  Positions are given by a regular sequence of values, as an incremental
        ///  sequence beginning at i_start with i_count entries. increment is the difference
        ///  between two sequent values.
        ///
        ///  <see cref="MachineNodeAxisBase.SetPositionsAsSet(double[])"/>
        /// </remarks>
        /// <param name="i_start">      Starting value. </param>
        /// <param name="i_increment">  The positions increment. </param>
        /// <param name="i_count">      Number of. </param>
        public void XSetPositionsAsSequence(
             double i_start
            ,double i_increment
            ,uint i_count
            )
        {
            // Every status other than SUCCESS throws, including one that only carries the
            // not-up-to-date flag. Call SetPositionsAsSequence instead to inspect the status
            // without an exception.
            EResult res = SetPositionsAsSequence(i_start, i_increment, i_count);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary> Sets the all axes discrete positions. </summary>
        /// <remarks>
        ///  Positions are given by a regular sequence of values, as an incremental
        ///  sequence beginning at i_start with i_count entries. increment is the difference
        ///  between two sequent values.
        ///
        ///  <see cref="MachineNodeAxisBase.SetPositionsAsSet(double[])"/>
        /// </remarks>
        /// <param name="i_start">      Starting value. </param>
        /// <param name="i_increment">  The positions increment. </param>
        /// <param name="i_count">      Number of. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetPositionsAsSequence(
             double i_start
            ,double i_increment
            ,uint i_count
            )
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // The native side builds i_count positions: start, start + increment, and so on.
                // For example, start 0, increment 90 and count 4 give 0, 90, 180 and 270.
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetPositionsAsSequence(Handle, i_start, i_increment, i_count);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
        
        /// <summary> Sets the all axes discrete positions as a set of values. </summary>
        /// <remarks> <see cref="MachineNodeAxisBase.SetPositionsAsSequence(double, double, uint)"/></remarks>
        /// <param name="i_positionArray"> The position array. </param>
        public void XSetPositionsAsSet(double[] i_positionArray)
        {
            // Throws on any status other than SUCCESS. Whether a null or empty array is accepted
            // is up to SetPositionsAsSet.
            EResult res = SetPositionsAsSet(i_positionArray);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public bool UseAccelerations
        {
            // The property is write-only. Read the flag back through XGetAccelerations.
            [param: MarshalAs(UnmanagedType.U1)]
            set {  XSetUseAccelerations(value); }
        }

        /// <summary>   Sets use accelerations for the movement of the axis. </summary>
        /// <param name="i_useAccelerations">    if set to <c>true</c> [use accelerations for movement? outputs acceleration in unit/ time^2]. </param>
        public void XSetUseAccelerations([MarshalAs(UnmanagedType.U1)]bool i_useAccelerations)
        {
            EResult res = SetUseAccelerations(i_useAccelerations);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary>   Sets use accelerations for the movement of the axis. </summary>
        /// <param name="i_useAccelerations">    if set to <c>true</c> [use accelerations for movement? outputs acceleration in unit/ time^2]. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetUseAccelerations([MarshalAs(UnmanagedType.U1)] bool i_useAccelerations)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // Same encoding as the other flag setters: true becomes -1 and false becomes 0,
                // because the native call takes an int.
                int i_useAccelerations_c = -1;
                if (!i_useAccelerations) i_useAccelerations_c = ~i_useAccelerations_c;
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetUseAccelerations(Handle, i_useAccelerations_c);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }

        /// <summary> Sets the use axis flag. </summary>
        /// <param name="i_useAxis"> <c>true</c> if [the axis is used in the control UI]; otherwise, <c>false</c>.
        /// </param>
        public void XSetUseAxis([MarshalAs(UnmanagedType.U1)]bool i_useAxis)
        {
            EResult res = SetUseAxis(i_useAxis);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary> Sets the use axis flag. </summary>
        /// <param name="i_useAxis"> <c>true</c> if [the axis is used in the control UI]; otherwise, <c>false</c>.
        /// </param>
        /// <returns>   Operation result. </returns>
        public EResult SetUseAxis([MarshalAs(UnmanagedType.U1)] bool i_useAxis)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // True is sent as -1 and false as 0. Keep this encoding the same in every flag
                // setter so the native side reads them all the same way.
                int i_useAxis_c = -1;
                if (!i_useAxis) i_useAxis_c = ~i_useAxis_c;
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetUseAxis(Handle, i_useAxis_c);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public bool UseAxisLimits
        {
            // The property is write-only. Read the flag back through XGetLimits.
            [param: MarshalAs(UnmanagedType.U1)]
            set {  XSetUseAxisLimits(value); }
        }

        /// <summary>   Sets use axis limits for the movement of the axis. </summary>
        /// <param name="i_useLimits">           if set to <c>true</c> [use limits for movement? outputs
        ///                                      limits with single axis movements]. </param>
        public void XSetUseAxisLimits([MarshalAs(UnmanagedType.U1)]bool i_useLimits)
        {
            EResult res = SetUseAxisLimits(i_useLimits);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary>   Sets use axis limits for the movement of the axis. </summary>
        /// <param name="i_useLimits">           if set to <c>true</c> [use limits for movement? outputs
        ///                                      limits with single axis movements]. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetUseAxisLimits([MarshalAs(UnmanagedType.U1)] bool i_useLimits)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // True is sent as -1 and false as 0. This only switches limit checking on or off;
                // the limit values themselves are set through SetLimits.
                int i_useLimits_c = -1;
                if (!i_useLimits) i_useLimits_c = ~i_useLimits_c;
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetUseAxisLimits(Handle, i_useLimits_c);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }

        /// <summary>
        ///  axis base node
        /// 
        ///  A sequence of axes can be used as base component for a parent component.
        ///  All positioning capabilities of the axis sequence are available for the parent component.
        /// </summary>
        public bool UseLockTimes
        {
            // The property is write-only. Read the flag back through XGetLockTimes.
            [param: MarshalAs(UnmanagedType.U1)]
            set {  XSetUseLockTimes(value); }
        }

        /// <summary>   Sets use lock times for the movement of the axis. </summary>
        /// <param name="i_useLockTimes">        if set to <c>true</c> [use lock times for movement?
        ///                                      outputs extra time for locking and unlocking axis]. </param>
        public void XSetUseLockTimes([MarshalAs(UnmanagedType.U1)]bool i_useLockTimes)
        {
            EResult res = SetUseLockTimes(i_useLockTimes);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }

        /// <summary>   Sets use lock times for the movement of the axis. </summary>
        /// <param name="i_useLockTimes">        if set to <c>true</c> [use lock times for movement?
        ///                                      outputs extra time for locking and unlocking axis]. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetUseLockTimes([MarshalAs(UnmanagedType.U1)] bool i_useLockTimes)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // True is sent as -1 and false as 0. The lock and unlock durations are set
                // separately through SetLockTimes.
                int i_useLockTimes_c = -1;
                if (!i_useLockTimes) i_useLockTimes_c = ~i_useLockTimes_c;
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetUseLockTimes(Handle, i_useLockTimes_c);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }

        /// <summary> Sets the use axis positions flag. </summary>
        /// <param name="i_usePositions">        if set to <c>true</c> [use positions]. </param>
        public void XSetUsePositions([MarshalAs(UnmanagedType.U1)]bool i_usePositions)
        {
            EResult res = SetUsePositions(i_usePositions);
            if (res != EResult.SUCCESS) { throw new SimNCException(new BSInfo(res)); }
        }
        
        /// <summary> Sets the use axis positions flag. </summary>
        /// <param name="i_usePositions">        if set to <c>true</c> [use positions]. </param>
        /// <returns>   Operation result. </returns>
        public EResult SetUsePositions([MarshalAs(UnmanagedType.U1)] bool i_usePositions)
        {
            EResult res = EResult.SUCCESS;
            try
            {
                // True is sent as -1 and false as 0. This switches between the discrete position
                // list and continuous movement.
                int i_usePositions_c = -1;
                if (!i_usePositions) i_usePositions_c = ~i_usePositions_c;
                res = (EResult)Module1.bsMachine_MachineNodeAxisBaseSetUsePositions(Handle, i_usePositions_c);
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
                return res;
            }
            finally{}
        }
    } // class MachineNodeAxisBase
} // namespace
