using System;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace BrateTor.SimNCControllerApi
{
    /// <summary>
    ///             A class for building up a controller description from a previously established Machine.
    ///             This class can be used if a controller is not already defined by a Machine but is to be
    ///             defined as subset of the Machine.
    /// </summary>
    public partial class ControllerDescription : ControllerDescriptionSetupBase
    {
        /// <summary>
        ///             Retrieve the EHandleType .
        /// IMPLEMENTS
        /// FI and FSc
        /// </summary>
        public override EHandleType HandleType
        {
            get
            {
                return EHandleType.CONTROLLER_DESCRIPTION;
            }
        }

        /// <summary>
        ///             Create a copy of this object.
        /// IMPLEMENTS
        /// FI and FSc
        /// </summary>
        /// <returns>
        ///             Handle to a new ControllerDescription.
        /// </returns>
        public ControllerDescription XClone()
        {
            // The X-prefixed wrappers all follow one pattern: call the status-returning method,
            // throw SimNCException built from that status when it is not zero, otherwise return
            // the out value.
            EResult statusInfo;
            ControllerDescription o_newControllerDescription = null;

            // Clone reports failure through its EResult, not by throwing; any nonzero status is
            // turned into a SimNCException here, so on success the returned copy comes from Clone
            // and not from the null initializer.
            statusInfo = Clone(out o_newControllerDescription);

            // EResult is compared with 0, so every nonzero status, warnings as well as errors,
            // makes the call throw.
            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_newControllerDescription;
        }

        /// <summary>
        ///             Create a new ControllerDescription.
        /// IMPLEMENTS
        /// FI and FSc
        /// </summary>
        /// <returns>
        ///             Handle to a new ControllerDescription.
        /// </returns>
        public static ControllerDescription XCreate()
        {
            EResult statusInfo;
            ControllerDescription o_controllerDescription = null;

            // Create gives back a new description through its out parameter; when the status is
            // nonzero that value is never returned.
            statusInfo = Create(out o_controllerDescription);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_controllerDescription;
        }

        /// <summary>
        ///             Create a new ControllerDescription from an existing Controller to prepare for making
        ///             a subset machine (to be embedded).
        /// IMPLEMENTS
        /// FI and FSc
        /// </summary>
        /// <param name="i_controller">
        ///             Handle to a Controller of a Machine.
        /// </param>
        /// <returns>
        ///             Handle to a new ControllerDescription.
        /// </returns>
        public static ControllerDescription XCreateFromController(Controller i_controller)
        {
            EResult statusInfo;
            ControllerDescription o_controllerDescription = null;

            // The new description is built from the given Controller; whatever status
            // CreateFromController reports for an unusable controller is raised as an exception
            // here.
            statusInfo = CreateFromController(i_controller, out o_controllerDescription);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_controllerDescription;
        }

        /// <summary>
        ///             Get key of first channel controller configuration, if any exist.
        ///             Also used to reset the current controller configuration key.
        /// IMPLEMENTS
        /// FI only
        /// </summary>
        /// <returns>
        ///             Key of the first found channel controller configuration. If no controller configuration 
        ///             exist, the string is empty.
        /// </returns>
        public new static string XGetFirstChannelConfigurationKey()
        {
            EResult statusInfo;
            string o_firstChannelControllerConfigurationKey = null;

            // The static key and count wrappers are declared with new, so they hide the base class
            // statics of the same names and are chosen by the static type named at the call.
            statusInfo = GetFirstChannelConfigurationKey(out o_firstChannelControllerConfigurationKey);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            // An empty string, not null, is how no configurations are reported, so callers should
            // test for empty before starting a loop.
            return o_firstChannelControllerConfigurationKey;
        }

        /// <summary>
        ///             Get key of first controller configuration, if any exist.
        ///             Also used to reset the current controller configuration key.
        /// IMPLEMENTS
        /// FI only
        /// </summary>
        /// <returns>
        ///             Key of the first found controller configuration. If no controller configuration 
        ///             exist, the string is empty.
        /// </returns>
        public new static string XGetFirstConfigurationKey()
        {
            EResult statusInfo;
            string o_firstControllerConfigurationKey = null;

            statusInfo = GetFirstConfigurationKey(out o_firstControllerConfigurationKey);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_firstControllerConfigurationKey;
        }

        /// <summary>
        ///             Get key of next channel controller configuration, if any exist.
        /// IMPLEMENTS
        /// FI only
        /// </summary>
        /// <param name="i_currentConfigurationKey">
        ///             Current controller configuration key received from previous call to:
        ///                 GetNextChannelConfigurationKey()
        ///             or
        ///                 GetFirstChannelConfigurationKey().
        /// </param>
        /// <returns>
        ///             Key of next found channel controller configuration (same as 
        ///             first controller configuration key, if current controller configuration key was the last
        ///             found controller configuration). If no controller configuration exist, the string is empty.
        /// </returns>
        public new static string XGetNextChannelConfigurationKey(string i_currentConfigurationKey)
        {
            EResult statusInfo;
            string o_nextChannelControllerConfigurationKey = null;

            // The next key wraps round to the first key after the last configuration, so a loop
            // must stop when the first key comes back; waiting for an empty string never ends once
            // a configuration exists.
            statusInfo = GetNextChannelConfigurationKey(i_currentConfigurationKey, out o_nextChannelControllerConfigurationKey);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_nextChannelControllerConfigurationKey;
        }

        /// <summary>
        ///             Get key of next controller configuration, if any exist.
        /// IMPLEMENTS
        /// FI only
        /// </summary>
        /// <param name="i_currentConfigurationKey">
        ///             Current controller configuration key received from previous call to:
        ///                 GetNextConfigurationKey()
        ///             or
        ///                 GetFirstConfigurationKey().
        /// </param>
        /// <returns>
        ///             Key of next found controller configuration (same as 
        ///             first controller configuration key, if current controller configuration key was the last
        ///             found controller configuration). If no controller configuration exist, the string is empty.
        /// </returns>
        public new static string XGetNextConfigurationKey(string i_currentConfigurationKey)
        {
            EResult statusInfo;
            string o_nextControllerConfigurationKey = null;

            // Same wrap-round rule as the channel loop: with keys A, B, C, asking for the one
            // after C gives A again.
            statusInfo = GetNextConfigurationKey(i_currentConfigurationKey, out o_nextControllerConfigurationKey);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_nextControllerConfigurationKey;
        }

        /// <summary>
        ///             Get the current number of channel controller configurations in the machine.
        /// IMPLEMENTS
        /// FI only
        /// </summary>
        /// <returns>
        ///             The number of found channel controller configurations in controller machine ban.
        /// </returns>
        public new static uint XGetNumberOfChannelConfigurations()
        {
            EResult statusInfo;
            uint o_numberOfChannelControllerConfigurations;

            // The out value is a plain uint with no initializer; definite assignment is met
            // because the called method sets it through out.
            statusInfo = GetNumberOfChannelConfigurations(out o_numberOfChannelControllerConfigurations);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_numberOfChannelControllerConfigurations;
        }

        /// <summary>
        ///             Get the current number of controller configurations in the machine.
        /// IMPLEMENTS
        /// FI only
        /// </summary>
        /// <returns>
        ///             The number of found controller configurations in controller machine ban.
        /// </returns>
        public new static uint XGetNumberOfConfigurations()
        {
            EResult statusInfo;
            uint o_numberOfControllerConfigurations;

            statusInfo = GetNumberOfConfigurations(out o_numberOfControllerConfigurations);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_numberOfControllerConfigurations;
        }

        /// <summary>
        ///             Generate a ControllerDescription from a regular Machine made from a Gdml, describing
        ///             the wanted controller.
        /// IMPLEMENTS
        /// FI only
        /// </summary>
        /// <param name="i_gdml">
        ///             Gdml describing the machine.
        /// </param>
        /// <param name="i_controllerId">
        ///             Id of controller to be created.
        /// </param>
        /// <returns>
        ///             Handle to a controller description.
        /// </returns>
        public static ControllerDescription XLoadFromGdml(Gdml i_gdml, string i_controllerId)
        {
            EResult statusInfo;
            ControllerDescription o_controllerDescription = null;

            // The controller id picks which controller of the Gdml machine the description is
            // built for.
            statusInfo = LoadFromGdml(i_gdml, i_controllerId, out o_controllerDescription);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_controllerDescription;
        }

        /// <summary>
        ///             Write only attribute for number of channels to be added to the controller setup.
        /// IMPLEMENTS
        /// FI and FSc
        /// SEE
        /// GetNumberOfChannels
        /// AddChannelConfiguration
        /// </summary>
        public uint NumberOfChannels
        {
            set
            {
                // The property has only a setter, so every assignment goes to the native layer and
                // throws on failure.
                XSetNumberOfChannels(value);
            }
        }

        /// <summary>
        ///             Attribute for number of channels to be added to the controller setup.
        /// IMPLEMENTS
        /// FI and FSc
        /// SEE
        /// GetNumberOfChannels
        /// AddChannelConfiguration
        /// </summary>
        public void XSetNumberOfChannels(uint i_numberOfChannels)
        {
            // Unlike SetNumberOfChannels, this method throws instead of handing back the status.
            EResult statusInfo = SetNumberOfChannels(i_numberOfChannels);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));
        }

        /// <summary>
        ///             Attribute for number of channels to be added to the controller setup.
        /// IMPLEMENTS
        /// FI and FSc
        /// SEE
        /// GetNumberOfChannels
        /// AddChannelConfiguration
        /// </summary>
        public EResult SetNumberOfChannels(uint i_numberOfChannels)
        {
            EResult statusInfo = EResult.SUCCESS;
            try
            {
                // The native call gets this object's Handle and the channel count, and its integer
                // result is cast to EResult.
                statusInfo = (EResult)Module1.bsController_ControllerDescriptionSetNumberOfChannels(Handle, i_numberOfChannels);
                // EResult is tested as bit flags; when the ERROR_TBB_NOT_UP_TO_DATE bit is set,
                // the status is returned at once and the caller gets it unchanged.
                if ((statusInfo & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
                {
                    return statusInfo;
                }
            }
            finally
            {
            }

            // Whether the flag is set or not, the same native status reaches the caller, so
            // callers must inspect the result themselves.
            return statusInfo;
        }

    }
}
