using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace BrateTor.SimNCControllerApi
{
    /// <summary>
    ///             An object of this class can be created and read from other classes to determine the current
    ///             state of a controller.
    /// </summary>
    public partial class Dump : BaseClass
    {
        /// <summary>
        ///             Protected constructor
        /// </summary>
        protected Dump()
        {
        }

        /// <summary>
        ///             Retrieve the EHandleType .
        /// IMPLEMENTS
        /// FI and FSc
        /// </summary>
        public override EHandleType HandleType
        {
            get
            {
                return EHandleType.DUMP;
            }
        }


        /// <summary>
        ///             Create a new dump.
        /// IMPLEMENTS
        /// FI and FSc
        /// </summary>
        /// <param name="i_controller">
        ///             Target controller.
        /// </param>
        /// <returns>
        ///             Created Dump.
        /// </returns>
        public static Dump XCreate(Controller i_controller)
        {
            EResult statusInfo;
            Dump o_dump = null;

            // The dump records the controller's state as it is when created; the Dump is a
            // separate object, so later changes to the controller are not assumed to show up in
            // it.
            statusInfo = Create(i_controller, out o_dump);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_dump;
        }

        /// <summary>
        ///             Create a new simplified dump that only contains current positions of axes and tools.
        ///             The produced machine state is always a basic one and coordinate systems are omitted.
        ///             The dump will not contain information about the controller, such as channels, kinematic tree,
        ///             and general controller states. This means the "*Get*" functions for such information
        ///             in this class will return unexpected or erroneous values. Instead create a Controller object
        ///             from a gdml and use the "*Get*" functions in the Controller class to get the nominal
        ///             controller information.
        ///             
        ///             Note that the create provides the chance of emulating ECD or FCD events even from file
        ///             based controllers. See Controller.ECDEvent and Controller.FCDEvent
        ///             
        ///         </summary>
        /// <param name="i_controller">
        ///             Target controller.
        /// </param>
        /// <returns>
        ///             Handle to the new dump
        /// </returns>
        public static Dump XCreateWithBasicMachineState(Controller i_controller)
        {
            EResult statusInfo;
            Dump o_dump = null;

            // Only axis and tool positions are recorded here, so channel, kinematic tree and
            // general controller getters on this dump give unreliable values.
            statusInfo = CreateWithBasicMachineState(i_controller, out o_dump);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            // Use a Controller loaded from a gdml to read nominal controller information instead
            // of this dump.
            return o_dump;
        }
    }
}
