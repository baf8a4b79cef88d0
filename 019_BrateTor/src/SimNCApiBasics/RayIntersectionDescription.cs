/*
 * Wraps a native ray intersection description that holds Point, Direction, the CalcAll and
 * FrontFacesOnly flags, and a clipping planes data object. Each value has up to three entry
 * points: a Get or Set method returning EResult, an X-prefixed method that throws SimNCException
 * for any result other than SUCCESS, and a property built on the throwing form. The Set methods
 * convert their arguments to the native form and pass this.Handle to the matching native function.
 * XCreate is the throwing factory over Create.
 */
using System;
using System.Runtime.InteropServices;

namespace BrateTor.SimNCApiBasics
{
    public partial class RayIntersectionDescription : BaseClass
    {
        /// <summary>
        /// Protected, yet BaseClass.GetObject can still call it, because its reflection lookup
        /// includes non-public constructors.
        /// </summary>
        protected RayIntersectionDescription()
            : base()
        {
        }

        public override EHandleType HandleType
        {
            // Identifies this wrapper's kind for IsValid and ToString.
            get { return EHandleType.RAY_INTERSECTION_DESCRIPTION; }
        }

        public static RayIntersectionDescription XCreate()
        {
            EResult result;
            RayIntersectionDescription outObj = null;

            // Any result other than SUCCESS becomes a SimNCException; otherwise the newly created
            // wrapper is returned.
            result = RayIntersectionDescription.Create(out outObj);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return outObj;
        }

        /// <summary>
        /// Both accessors throw on failure, like XGetCalcAll and XSetCalcAll; the U1 attributes
        /// marshal the bool as a single byte.
        /// </summary>
        public bool CalcAll
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                EResult result;
                bool retVal;
                result = this.GetCalcAll(out retVal);
                if (result != EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));
                return retVal;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                EResult result = this.SetCalcAll(value);
                if (result != EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetCalcAll()
        {
            EResult result;
            bool retVal;
            result = this.GetCalcAll(out retVal);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return retVal;
        }

        /// <summary>
        /// Assigning null passes the detached handle UInt32.MaxValue to the native side, through
        /// SetClippingPlanesDataObject.
        /// </summary>
        public BaseClass ClippingPlanesDataObject
        {
            get { return XGetClippingPlanesDataObject(); }
            set { EResult result = this.SetClippingPlanesDataObject(value); if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result)); }
        }

        /// <summary>
        /// The result comes from GetClippingPlanesDataObject and is typed only as BaseClass, so
        /// callers cast it to the concrete wrapper they expect.
        /// </summary>
        public BaseClass XGetClippingPlanesDataObject()
        {
            EResult result;
            BaseClass retVal = null;
            result = this.GetClippingPlanesDataObject(out retVal);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return retVal;
        }

        public SVector3 Direction
        {
            get { return XGetDirection(); }
            set { EResult result = this.SetDirection(value); if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result)); }
        }

        /// <summary>
        /// A failed read throws instead of returning the zero vector that retVal starts as.
        /// </summary>
        public SVector3 XGetDirection()
        {
            EResult result;
            SVector3 retVal = new SVector3();
            result = this.GetDirection(out retVal);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return retVal;
        }

        /// <summary>
        /// Same pattern as CalcAll: the getter reads through GetFrontFacesOnly, the setter writes
        /// through SetFrontFacesOnly, and both throw on any non-SUCCESS result.
        /// </summary>
        public bool FrontFacesOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                EResult result;
                bool retVal;
                result = this.GetFrontFacesOnly(out retVal);
                if (result != EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));
                return retVal;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                EResult result = this.SetFrontFacesOnly(value);
                if (result != EResult.SUCCESS)
                    throw new SimNCException(new BSInfo(result));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XGetFrontFacesOnly()
        {
            EResult result;
            bool retVal;
            result = this.GetFrontFacesOnly(out retVal);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return retVal;
        }

        public SPoint3 Point
        {
            get { return XGetPoint(); }
            set { EResult result = this.SetPoint(value); if (result != EResult.SUCCESS) throw new SimNCException(new BSInfo(result)); }
        }

        /// <summary>
        /// A failed read throws instead of returning the zero point that retVal starts as.
        /// </summary>
        public SPoint3 XGetPoint()
        {
            EResult result;
            SPoint3 retVal = new SPoint3();
            result = this.GetPoint(out retVal);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return retVal;
        }

        /// <summary>
        /// Throwing form of SetCalcAll, equivalent to assigning the CalcAll property.
        /// </summary>
        public void XSetCalcAll([MarshalAs(UnmanagedType.U1)] bool i_calcAll)
        {
            EResult result = this.SetCalcAll(i_calcAll);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public EResult SetCalcAll([MarshalAs(UnmanagedType.U1)] bool i_calcAll)
        {
            EResult retVal = EResult.SUCCESS;
            try
            {
                // Converts the bool into the int the native call takes: true gives ~0, which is -1
                // with all bits set, and false gives ~~0, which is 0.
                int temp;
                temp = ~((int)0);
                if (!i_calcAll)
                    temp = ~temp;
                int _i_calcAll = temp;
                retVal = (EResult)Module1.BS_RayIntersectionDescriptionSetCalcAll(this.Handle, _i_calcAll);
                // The native code is returned unchanged whether or not the
                // ERROR_TBB_NOT_UP_TO_DATE bit is set; the test reads EResult as bit flags.
                if ((retVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return retVal;
            }
            finally
            {
            }
            return retVal;
        }

        /// <summary>
        /// Throwing form of SetClippingPlanesDataObject; null is accepted and sent as the detached
        /// handle.
        /// </summary>
        public void XSetClippingPlanesDataObject(BaseClass i_clippingPlanesDataObject)
        {
            EResult result = this.SetClippingPlanesDataObject(i_clippingPlanesDataObject);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public EResult SetClippingPlanesDataObject(BaseClass i_clippingPlanesDataObject)
        {
            EResult retVal = EResult.SUCCESS;
            try
            {
                // null becomes UInt32.MaxValue, the same value a detached wrapper holds; otherwise
                // the other wrapper's Handle is passed.
                uint _i_clippingPlanesDataObject = i_clippingPlanesDataObject == null ? UInt32.MaxValue : i_clippingPlanesDataObject.Handle;
                retVal = (EResult)Module1.BS_RayIntersectionDescriptionSetClippingPlanesDataObject(this.Handle, _i_clippingPlanesDataObject);
                if ((retVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return retVal;
            }
            finally
            {
            }
            return retVal;
        }

        /// <summary>
        /// Throwing form of SetDirection; the Direction setter does the same inline.
        /// </summary>
        public void XSetDirection(SVector3 i_direction)
        {
            EResult result = this.SetDirection(i_direction);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Throwing form of SetFrontFacesOnly, equivalent to assigning the FrontFacesOnly property.
        /// </summary>
        public void XSetFrontFacesOnly([MarshalAs(UnmanagedType.U1)]bool i_frontFacesOnly)
        {
            EResult result = this.SetFrontFacesOnly(i_frontFacesOnly);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public EResult SetFrontFacesOnly([MarshalAs(UnmanagedType.U1)]bool i_frontFacesOnly)
        {
            EResult retVal = EResult.SUCCESS;
            try
            {
                // Same bool encoding as SetCalcAll: true sends -1, false sends 0.
                int temp;
                temp = ~((int)0);
                if (!i_frontFacesOnly)
                    temp = ~temp;
                int _i_frontFacesOnly = temp;
                retVal = (EResult)Module1.BS_RayIntersectionDescriptionSetFrontFacesOnly(this.Handle, _i_frontFacesOnly);
                if ((retVal & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) return retVal;
            }
            finally
            {
            }
            return retVal;
        }

        /// <summary>
        /// Throwing form of SetPoint; the Point setter does the same inline.
        /// </summary>
        public void XSetPoint(SPoint3 i_position)
        {
            EResult result = this.SetPoint(i_position);
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }
    }
}
