namespace BrateTor.SimNCCoreApi
{ 
    public partial class CutDescription : SimNCApiBasics.BaseDescription
    {
        /// <summary>
        /// Gets the type of the handle (CUT_DESCRIPTION).
        /// </summary>
        /// <value>
        /// The type of the handle.
        /// </value>
        public override SimNCApiBasics.EHandleType HandleType { get { return SimNCApiBasics.EHandleType.CUT_DESCRIPTION; } }

        /// <summary>
        /// Creates a clone of the object.
        /// </summary>
        public CutDescription XClone()
        {
            // Every X-prefixed wrapper in this class follows this pattern: any result other than
            // SUCCESS becomes a SimNCException, including results that only carry flag bits.
            // Callers who want to inspect the code without an exception should call the matching
            // method without the X prefix.
            SimNCApiBasics.EResult r = Clone(out CutDescription o_obj);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_obj;
        }

        /// <summary>
        /// Creates an instance of the object.
        /// </summary>
        public static CutDescription XCreate()
        {
            // Create hands back a new native-backed object through the out parameter. On failure
            // the object is not returned, because the exception is raised first.
            SimNCApiBasics.EResult r = CutDescription.Create(out CutDescription o_obj);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_obj;
        }

        /// <summary>
        /// Gets or sets the desired accuracy of the animation.
        /// A smaller value corresponds to a finer level of detail and a higher need of computer resources.
        /// </summary>
        public double Accuracy
        {
            // The property getter and setter both go to the engine on every access. Nothing is
            // cached, and a failure throws from inside the property access.
            get => XGetAccuracy();
            set => XSetAccuracy(value);
        }

        /// <summary>
        /// Gets the desired accuracy of the animation.
        /// </summary>
        public double XGetAccuracy()
        {
            SimNCApiBasics.EResult r = this.GetAccuracy(out double o_accuracy);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_accuracy;
        }

        /// <summary>
        /// Gets or sets a boolean value which determines whether in a multi axis milling simulation simultaneous movements of the first rotary axis and another axis are allowed.
        /// </summary>
        public bool AdjustAxis1
        {
            get => XGetAdjustAxis1();
            set => XSetAdjustAxis1(value);
        }

        /// <summary>
        /// Gets a boolean value which determines whether in a multi axis milling simulation simultaneous movements of the first rotary axis and another axis are allowed
        /// </summary>
        public bool XGetAdjustAxis1()
        {
            SimNCApiBasics.EResult r = GetAdjustAxis1(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        /// <summary>
        /// Gets or sets the boolean value which determines whether a simulation shall 
        /// calculates the position of the first point of the workpiece, 
        /// which is given by the results of the simulation.
        /// </summary>
        public bool ApplyPos
        {
            get => XGetApplyPos();
            set => XSetApplyPos(value);
        }

        /// <summary>
        /// Gets whether a simulation calculates the position of the first point of the workpiece,
        /// which is given by the results of the simulation.
        /// </summary>
        public bool XGetApplyPos()
        {
            SimNCApiBasics.EResult r = GetApplyPos(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        /// <summary>
        /// Gets or sets the desired accuracy of collision detection analysis.
        /// A smaller value corresponds to a finer level of detail and a higher need of computer resources.
        /// </summary>
        public double CollisionAccuracy
        {
            get => XGetCollisionAccuracy();
            set => XSetCollisionAccuracy(value);
        }

        /// <summary>
        /// Gets the desired accuracy of collision detection analysis.
        /// A smaller value corresponds to a finer level of detail and a higher need of computer resources.
        /// </summary>
        public double XGetCollisionAccuracy()
        {
            SimNCApiBasics.EResult r = this.GetCollisionAccuracy(out double o_optimalDistance);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_optimalDistance;
        }

        /// <summary>
        /// Gets the barriers for distances in [mm] determining when a collision is detected as error or warning, respectively.
        /// </summary>
        public void XGetCollisionBarriers(out double o_errorBarrier, out double o_warningBarrier)
        {
            // Both barriers come back in mm from one engine call, so the error and warning values
            // are read as a consistent pair.
            SimNCApiBasics.EResult r = this.GetCollisionBarriers(out o_errorBarrier, out o_warningBarrier);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Gets whether a collision event is to be shown or not and whether a simulation is to be stopped or not.
        /// </summary>
        public void XGetCollisionEvent(ECollisionEvent i_event, out bool o_show, out bool o_stop)
        {
            SimNCApiBasics.EResult r = this.GetCollisionEvent(i_event, out o_show, out o_stop);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }


        /// <summary>
        /// Gets or sets a boolean value which determines whether collision detection is to be enabled whenever the simulation starts in a collision position.
        /// </summary>
        public bool CollisionNoCollisionAtStart
        {
            get => XGetCollisionNoCollisionAtStart();
            set => XSetCollisionNoCollisionAtStart(value);
        }

        /// <summary>
        /// Gets whether collision detection is to be enabled whenever the simulation starts in a collision position.
        /// </summary>
        public bool XGetCollisionNoCollisionAtStart()
        {
            SimNCApiBasics.EResult r = GetCollisionNoCollisionAtStart(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        /// <summary>
        /// Gets or sets the tool part to be observed when collision detection is activated.
        /// </summary>
        public EToolPart CollisionToolPart
        {
            get => XGetCollisionToolPart();
            set => XSetCollisionToolPart(value);
        }

        /// <summary>
        /// Gets the tool part to be observed when collision detection is activated.
        /// </summary>
        public EToolPart XGetCollisionToolPart()
        {
            // This starting value is never observed. The out call must assign o_part before it
            // returns, so the value read back is always the engine's.
            EToolPart o_part = EToolPart.CUTTER;
            SimNCApiBasics.EResult r = GetCollisionToolPart(out o_part);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_part;
        }

        /// <summary>
        /// Gets or sets the type of collision detection.
        /// </summary>
        public ECollisionType CollisionType
        {
            get => XGetCollisionType();
            set => XSetCollisionType(value);
        }

        /// <summary>
        /// Gets the type of collision detection.
        /// </summary>
        public ECollisionType XGetCollisionType()
        {
            // As with the tool part, this default is overwritten by the out call. It does not act
            // as a fallback when the call fails, because a failure throws before the return.
            ECollisionType o_type = ECollisionType.DYNAMIC_ROUGH;
            SimNCApiBasics.EResult r = this.GetCollisionType(out o_type);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_type;
        }

        public bool XGetEnableOptimizationAtomic()
        {
            SimNCApiBasics.EResult r = this.GetEnableOptimizationAtomic(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        public bool XGetEnableOuterPreview()
        {
            SimNCApiBasics.EResult r = this.GetEnableOuterPreview(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        /// <summary>
        /// Gets whether an event is to be shown or not and whether a simulation is to be stopped or not.
        /// </summary>
        public void XGetEvent(ECutEvent i_event, out bool o_show, out bool o_stop)
        {
            SimNCApiBasics.EResult r = this.GetEvent(i_event, out o_show, out o_stop);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Gets or sets the material which is used for simulating.
        /// </summary>
        public SimNCApiBasics.SMaterial Material
        {
            get => XGetMaterial();
            set => XSetMaterial(value);
        }

        /// <summary>
        /// Gets the structure of the used workpiece material.
        /// </summary>
        public SimNCApiBasics.SMaterial XGetMaterial()
        {
            // The struct created here is replaced by the out parameter. A failed call throws, so a
            // default material is never returned to the caller.
            SimNCApiBasics.SMaterial o_mat = new SimNCApiBasics.SMaterial();
            SimNCApiBasics.EResult r = this.GetMaterial(out o_mat);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_mat;
        }

        /// <summary>
        /// Gets or sets a boolean value which determines whether tool traces in a milling simulation
        /// are to be merged.
        /// </summary>
        public bool MergeToolTraces
        {
            get => XGetMergeToolTraces();
            set => XSetMergeToolTraces(value);
        }

        /// <summary>
        /// Gets whether tool traces in a milling simulation are to be merged.
        /// </summary>
        public bool XGetMergeToolTraces()
        {
            SimNCApiBasics.EResult r = GetMergeToolTraces(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        /// <summary>
        /// Gets or sets the maximal movement of the orientation angle of the tool in degree.
        /// </summary>
        public double OrientationAngleBound
        {
            get => XGetOrientationAngleBound();
            set => XSetOrientationAngleBound(value);
        }

        /// <summary>
        /// Gets the maximal movement of the orientation angle of the tool in degree.
        /// </summary>
        public double XGetOrientationAngleBound()
        {
            SimNCApiBasics.EResult r = GetOrientationAngleBound(out double o_angle);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_angle;
        }

        /// <summary>
        /// Gets the target and the limit of the real time in seconds.
        /// </summary>
        public void XGetRealTimeLimitSeconds(out double o_target, out double o_limit)
        {
            SimNCApiBasics.EResult r = this.GetRealTimeLimitSeconds(out o_target, out o_limit);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Gets or sets the bound for the removal volume of a single connected component in [mm³]
        /// for milling simulation animations.
        /// </summary>
        public double RemovalVolumeConnectedComponents
        {
            get => XGetRemovalVolumeConnectedComponents();
            set => XSetRemovalVolumeConnectedComponents(value);
        }

        /// <summary>
        /// Gets the bound for the removal volume of a single connected component in [mm³]
        /// for milling simulation animations.
        /// </summary>
        public double XGetRemovalVolumeConnectedComponents()
        {
            SimNCApiBasics.EResult r = GetRemovalVolumeConnectedComponents(out double o_volume);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_volume;
        }

        /// <summary>
        /// Gets the bounds for checking length of the tool on being located nonparallel to the milling tool axis.
        /// </summary>
        public void XGetRespectAccuracyIntervalOnMillToolAxis(out double o_lowerBorder, out double o_upperBorder)
        {
            SimNCApiBasics.EResult r = this.GetRespectAccuracyIntervalOnMillToolAxis(out o_lowerBorder, out o_upperBorder);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Gets or sets a boolean value which determines whether a single prescribed accuracy is to be respected for translatory paths in a milling simulation.
        /// </summary>
        public bool SingleAccuracy
        {
            get => XGetSingleAccuracy();
            set => XSetSingleAccuracy(value);
        }

        /// <summary>
        /// Gets a boolean value which determines whether a single prescribed accuracy is to be respected for translatory paths in a milling simulation.
        /// </summary>
        public bool XGetSingleAccuracy()
        {
            SimNCApiBasics.EResult r = GetSingleAccuracy(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        /// <summary>
        /// Gets the numerical tool description.
        /// </summary>
        public void XGetTool(out Tool o_tool, out TechMotionContainer o_techMotionContainer, out SimNCApiBasics.ETech o_tech)
        {
            SimNCApiBasics.EResult r = this.GetTool(out o_tool, out o_techMotionContainer, out o_tech);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Gets the end motion index and the end motion fraction of the tool.
        /// </summary>
        public void XGetToolMotionEnd(out uint o_indexMotion, out double o_fraction)
        {
            SimNCApiBasics.EResult r = this.GetToolMotionEnd(out o_indexMotion, out o_fraction);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Gets the start motion index and the start motion fraction of the tool.
        /// </summary>
        public void XGetToolMotionStart(out uint o_indexMotion, out double o_fraction)
        {
            SimNCApiBasics.EResult r = this.GetToolMotionStart(out o_indexMotion, out o_fraction);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Gets or sets a boolean value which determines whether an immersed cutter in a running milling simulation is assumed to lie completely in the cavity of the current material state.
        /// </summary>
        public bool TotallyInsideTest
        {
            get => XGetTotallyInsideTest();
            set => XSetTotallyInsideTest(value);
        }

        /// <summary>
        /// Gets a boolean value which determines whether an immersed cutter in a running milling simulation is assumed to lie completely in the cavity of the current material state.
        /// </summary>
        public bool XGetTotallyInsideTest()
        {
            SimNCApiBasics.EResult r = GetTotallyInsideTest(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        /// <summary>
        /// Gets or sets a boolean value which determines whether the GPU is to be used by rendering commands
        /// in a running machine simulation.
        /// </summary>
        public bool UseGPUAcceleration
        {
            get => XGetUseGPUAcceleration();
            set => XSetUseGPUAcceleration(value);
        }

        /// <summary>
        /// Gets whether the GPU is to be used by rendering commands in a running machine simulation.
        /// </summary>
        public bool XGetUseGPUAcceleration()
        {
            SimNCApiBasics.EResult r = this.GetUseGPUAcceleration(out bool o_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
            return o_enable;
        }

        /// <summary>
        /// The workpiece is returned together with a point and two axis vectors, read in a single
        /// engine call.
        /// </summary>
        public void XGetWorkpiece(out Workpiece o_workpiece, out SimNCApiBasics.SPoint3 o_point, out SimNCApiBasics.SVector3 o_axis0, out SimNCApiBasics.SVector3 o_axis1)
        {
            SimNCApiBasics.EResult r = this.GetWorkpiece(out o_workpiece, out o_point, out o_axis0, out o_axis1);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Sets the desired accuracy of the animation.
        /// A smaller value corresponds to a finer level of detail and a higher need of computer resources.
        /// </summary>
        /// <param name="i_accuracy">The accuracy in mm.</param>
        public void XSetAccuracy(double i_accuracy)
        {
            // The accuracy is in mm. Smaller values give finer detail at a higher resource cost.
            // Only the engine checks the range.
            SimNCApiBasics.EResult r = SetAccuracy(i_accuracy);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetAccuracy(double i_accuracy)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetAccuracy(Handle, i_accuracy);
                // The result is tested only for the ERROR_TBB_NOT_UP_TO_DATE bits, and r is
                // returned on both paths, so the caller always gets the engine's code as it came
                // back. The X wrapper is what turns a non-SUCCESS result into an exception.
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets a boolean value which determines whether in a multi axis milling simulation simultaneous movements of the first rotary axis and another axis are allowed
        /// </summary>
        /// <param name="i_enable">Specifies how to set it: «true» to allow, «false» not to allow.</param>
        public void XSetAdjustAxis1(bool i_enable)
        {
            SimNCApiBasics.EResult r = SetAdjustAxis1(i_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetAdjustAxis1(bool i_enable)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The engine takes booleans as ints: true is sent as -1 (all bits set) and false
                // as ~(-1), which is 0. Any other encoding of true, such as 1, changes the value
                // the engine sees, so keep this form wherever a bool is passed.
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetAdjustAxis1(Handle, _i_enable);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the boolean value which determines whether a simulation shall calculates the position of the first point of the workpiece,
        /// which is given by the results of the simulation.
        /// </summary>
        public void XSetApplyPos(bool i_enable)
        {
            SimNCApiBasics.EResult r = SetApplyPos(i_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetApplyPos(bool i_enable)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetApplyPos(Handle, _i_enable);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the desired accuracy of collision detection analysis.
        /// A smaller value corresponds to a finer level of detail and a higher need of computer resources.
        /// </summary>
        public void XSetCollisionAccuracy(double i_accuracy)
        {
            SimNCApiBasics.EResult r = SetCollisionAccuracy(i_accuracy);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetCollisionAccuracy(double i_accuracy)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // This is a separate accuracy from the animation Accuracy. Setting one does not
                // change the other in the managed code.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetCollisionAccuracy(Handle, i_accuracy);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the barriers for distances in [mm] determining when a collision is detected as error or warning, respectively.
        /// </summary>
        public void XSetCollisionBarriers(double i_errorBarrier, double i_warningBarrier)
        {
            SimNCApiBasics.EResult r = SetCollisionBarriers(i_errorBarrier, i_warningBarrier);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetCollisionBarriers(double i_errorBarrier, double i_warningBarrier)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // Error and warning barriers are set together in one call. Any check of their
                // relative order is left to the engine.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetCollisionBarriers(Handle, i_errorBarrier, i_warningBarrier);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets whether a collision event is to be shown or not and whether a simulation is to be stopped or not.
        /// </summary>
        /// <param name="i_show">If «true», the event is to be shown else not.</param>
        /// <param name="i_stop">If «true», the simulation is stopped at event, else not.</param>
        public void XSetCollisionEvent(ECollisionEvent i_event, bool i_show, bool i_stop)
        {
            SimNCApiBasics.EResult r = SetCollisionEvent(i_event, i_show, i_stop);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetCollisionEvent(ECollisionEvent i_event, bool i_show, bool i_stop)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // Both flags use the same -1 / 0 encoding. Show and stop are passed separately, so
                // an event can be shown without stopping the run, or stop it without being shown.
                int _i_show = -1; if (!i_show) _i_show = ~_i_show;
                int _i_stop = -1; if (!i_stop) _i_stop = ~_i_stop;
                // The managed ECollisionEvent is cast directly to the native enum. Both enums must
                // keep the same numeric values, because nothing here checks the range.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetCollisionEvent(Handle, (BSCORE_CollisionEvent)i_event, _i_show, _i_stop);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets a boolean value which determines whether collision detection is to be enabled whenever the simulation starts in a collision position.
        /// </summary>
        public void XSetCollisionNoCollisionAtStart(bool i_enable)
        {
            SimNCApiBasics.EResult r = SetCollisionNoCollisionAtStart(i_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetCollisionNoCollisionAtStart(bool i_enable)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetCollisionNoCollisionAtStart(Handle, _i_enable);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the tool part to be observed when collision detection is activated.
        /// </summary>
        public void XSetCollisionToolPart(EToolPart i_collisionType)
        {
            SimNCApiBasics.EResult r = SetCollisionToolPart(i_collisionType);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetCollisionToolPart(EToolPart i_collisionType)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // EToolPart is cast numerically to BSCORE_ToolPart. Keep the two enums' values
                // identical.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetCollisionToolPart(Handle, (BSCORE_ToolPart)i_collisionType);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the type of collision detection.
        /// </summary>
        public void XSetCollisionType(ECollisionType i_collisionType)
        {
            SimNCApiBasics.EResult r = SetCollisionType(i_collisionType);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetCollisionType(ECollisionType i_collisionType)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // ECollisionType is cast numerically to BSCORE_CollisionType, so both enums must
                // keep matching values.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetCollisionType(Handle, (BSCORE_CollisionType)i_collisionType);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        public void XSetEnableOptimizationAtomic(bool i_enable, bool i_force)
        {
            SimNCApiBasics.EResult r = SetEnableOptimizationAtomic(i_enable, i_force);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetEnableOptimizationAtomic(bool i_enable, bool i_force)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The force flag is encoded like the enable flag: -1 for true, 0 for false. Its
                // effect is decided by the engine alone.
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                int _i_force = -1; if (!i_force) _i_force = ~_i_force;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetEnableOptimizationAtomic(Handle, _i_enable, _i_force);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        public void XSetEnableOuterPreview(bool i_enable, bool i_force)
        {
            SimNCApiBasics.EResult r = SetEnableOuterPreview(i_enable, i_force);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetEnableOuterPreview(bool i_enable, bool i_force)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // Enable and force are encoded separately with the same -1 / 0 convention, and
                // passed in that order.
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                int _i_force = -1; if (!i_force) _i_force = ~_i_force;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetEnableOuterPreview(Handle, _i_enable, _i_force);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets whether an event is to be shown or not and whether a simulation is to be stopped or not.
        /// </summary>
        /// <param name="i_show">If «true», the event is to be shown else not.</param>
        /// <param name="i_stop">If «true», the simulation is stopped at event, else not.</param>
        public void XSetEvent(ECutEvent i_event, bool i_show, bool i_stop)
        {
            SimNCApiBasics.EResult r = SetEvent(i_event, i_show, i_stop);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetEvent(ECutEvent i_event, bool i_show, bool i_stop)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int _i_show = -1; if (!i_show) _i_show = ~_i_show;
                int _i_stop = -1; if (!i_stop) _i_stop = ~_i_stop;
                // ECutEvent maps numerically onto BSCORE_CutEvent. The show and stop flags are
                // encoded as -1 / 0 above.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetEvent(Handle, (BSCORE_CutEvent)i_event, _i_show, _i_stop);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the material which is used for simulating.
        /// </summary>
        public void XSetMaterial(SimNCApiBasics.SMaterial i_material)
        {
            // SetMaterial returns the engine's result code, and this wrapper raises any code other
            // than SUCCESS as an exception.
            SimNCApiBasics.EResult r = SetMaterial(i_material);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Sets a boolean value which determines whether tool traces in a milling simulation are to be merged.
        /// </summary>
        /// <param name="i_enable">Specifies how to set it: «true» to allow, «false» not to allow.</param>
        public void XSetMergeToolTraces(bool i_enable)
        {
            SimNCApiBasics.EResult r = SetMergeToolTraces(i_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetMergeToolTraces(bool i_enable)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetMergeToolTraces(Handle, _i_enable);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the maximal movement of the orientation angle of the tool in degree.
        /// </summary>
        public void XSetOrientationAngleBound(double i_orientationAngleBound)
        {
            SimNCApiBasics.EResult r = SetOrientationAngleBound(i_orientationAngleBound);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetOrientationAngleBound(double i_orientationAngleBound)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The bound is given in degrees and passed unchanged.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetOrientationAngleBound(Handle, i_orientationAngleBound);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the target and the limit of the real time in seconds.
        /// </summary>
        public void XSetRealTimeLimitSeconds(double i_target, double i_limit)
        {
            SimNCApiBasics.EResult r = SetRealTimeLimitSeconds(i_target, i_limit);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetRealTimeLimitSeconds(double i_target, double i_limit)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The target and the limit are both given in seconds and are passed together. How
                // they relate to each other is validated only by the engine.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetRealTimeLimitSeconds(Handle, i_target, i_limit);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the bound for the removal volume of a single connected component in [mm³]
        /// for milling simulation animations.
        /// </summary>
        public void XSetRemovalVolumeConnectedComponents(double i_volume)
        {
            SimNCApiBasics.EResult r = SetRemovalVolumeConnectedComponents(i_volume);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetRemovalVolumeConnectedComponents(double i_volume)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The volume is given in mm³ and passed unchanged. Its meaning as a bound is
                // defined by the engine.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetRemovalVolumeConnectedComponents(Handle, i_volume);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the bounds for checking length of the tool on being located nonparallel to the milling tool axis.
        /// </summary>
        public void XSetRespectAccuracyIntervalOnMillToolAxis(double i_lowerBorder, double i_upperBorder)
        {
            SimNCApiBasics.EResult r = SetRespectAccuracyIntervalOnMillToolAxis(i_lowerBorder, i_upperBorder);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetRespectAccuracyIntervalOnMillToolAxis(double i_lowerBorder, double i_upperBorder)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The lower and upper borders form one interval and are passed as a pair. Their
                // ordering is not checked on the managed side.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetRespectAccuracyIntervalOnMillToolAxis(Handle, i_lowerBorder, i_upperBorder);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets a boolean value which determines whether a single prescribed accuracy is to be respected for translatory paths in a milling simulation.
        /// </summary>
        /// <param name="i_enable">Specifies how to set it: «true» to allow, «false» not to allow.</param>
        public void XSetSingleAccuracy(bool i_enable)
        {
            SimNCApiBasics.EResult r = SetSingleAccuracy(i_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetSingleAccuracy(bool i_enable)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetSingleAccuracy(Handle, _i_enable);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the numerical tool description.
        /// </summary>
        public void XSetTool(Tool i_tool, TechMotionContainer i_techMotionContainer, SimNCApiBasics.ETech i_tech)
        {
            SimNCApiBasics.EResult r = SetTool(i_tool, i_techMotionContainer, i_tech);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetTool(Tool i_tool, TechMotionContainer i_techMotionContainer, SimNCApiBasics.ETech i_tech)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // Only the native handles of the tool and the motion container cross the boundary.
                // A null i_tool or i_techMotionContainer throws NullReferenceException here,
                // before the engine is called. The engine receives no managed reference to either
                // object.
                uint _i_tool = i_tool.Handle,
                     _i_techMotionContainer = i_techMotionContainer.Handle;
                // ETech is cast numerically to BS_Tech. The two enums must stay aligned, because
                // an out-of-range value reaches the engine unchecked.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetTool(Handle, _i_tool, _i_techMotionContainer, (BS_Tech)i_tech);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the end motion index and the end motion fraction of the tool.
        /// </summary>
        public void XSetToolMotionEnd(uint i_indexMotion, double i_fraction)
        {
            SimNCApiBasics.EResult r = SetToolMotionEnd(i_indexMotion, i_fraction);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetToolMotionEnd(uint i_indexMotion, double i_fraction)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The end point is a motion index plus a fraction within that motion. For example,
                // index 3 with fraction 0.5 means halfway through motion 3. The range checks are
                // done by the engine.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetToolMotionEnd(Handle, i_indexMotion, i_fraction);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets the start motion index and the start motion fraction of the tool.
        /// </summary>
        public void XSetToolMotionStart(uint i_indexMotion, double i_fraction)
        {
            SimNCApiBasics.EResult r = SetToolMotionStart(i_indexMotion, i_fraction);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetToolMotionStart(uint i_indexMotion, double i_fraction)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // The start point uses the same index-plus-fraction form as the end point. Whether
                // start comes before end is not checked here.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetToolMotionStart(Handle, i_indexMotion, i_fraction);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets a boolean value which determines whether an immersed cutter in a running milling simulation is assumed to lie completely in the cavity of the current material state.
        /// </summary>
        /// <param name="i_enable">Specifies how to set it: «true» to allow, «false» not to allow.</param>
        public void XSetTotallyInsideTest(bool i_enable)
        {
            SimNCApiBasics.EResult r = SetTotallyInsideTest(i_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetTotallyInsideTest(bool i_enable)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetTotallyInsideTest(Handle, _i_enable);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        /// <summary>
        /// Sets a boolean value which determines whether the GPU is to be used by rendering commands
        /// in a running machine simulation.
        /// </summary>
        public void XSetUseGPUAcceleration(bool i_enable)
        {
            SimNCApiBasics.EResult r = SetUseGPUAcceleration(i_enable);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SetUseGPUAcceleration(bool i_enable)
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                int _i_enable = -1; if (!i_enable) _i_enable = ~_i_enable;
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSetUseGPUAcceleration(Handle, _i_enable);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }

        public void XSetWorkpiece(Workpiece i_workpiece, SimNCApiBasics.SPoint3 i_point, SimNCApiBasics.SVector3 i_axis0, SimNCApiBasics.SVector3 i_axis1)
        {
            // The workpiece, point and both axes are handed on together. SetWorkpiece reports
            // through its own result code, and this wrapper throws on anything other than SUCCESS.
            SimNCApiBasics.EResult r = SetWorkpiece(i_workpiece, i_point, i_axis0, i_axis1);
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }

        /// <summary>
        /// Online control for stopping the animation of a milling/turning cut.
        /// </summary>
        public void XSignalCutStop()
        {
            // XSignalCutStop throws on any non-SUCCESS result. A caller stopping a run from
            // another thread should be ready to handle that exception.
            SimNCApiBasics.EResult r = SignalCutStop();
            if (r != SimNCApiBasics.EResult.SUCCESS) throw new SimNCException(new BSInfo(r));
        }
        public SimNCApiBasics.EResult SignalCutStop()
        {
            SimNCApiBasics.EResult r = SimNCApiBasics.EResult.SUCCESS;
            try
            {
                // This signals a stop to a cut that is running, through this description's handle.
                // It is reported like any setter, and the X wrapper throws if the engine does not
                // return SUCCESS.
                r = (SimNCApiBasics.EResult)bsCore_CutDescriptionSignalCutStop(Handle);
                if ((r & SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return r;
            }
            finally { }
            return r;
        }
    }
}
