using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace BrateTor.SimNCControllerApi
{
    /// <summary>
    ///             A class for building up controller setups. Used for building of djob programs and Cbes.
    /// </summary>
    public partial class ControllerSetup : ControllerDescriptionSetupBase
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
                return EHandleType.CONTROLLER_SETUP;
            }
        }

        /// <summary>
        ///             Create a copy of this object.
        /// IMPLEMENTS
        /// FI and FSc
        /// </summary>
        /// <returns>
        ///             Created copy.
        /// </returns>
        public ControllerSetup XClone()
        {
            EResult statusInfo;
            ControllerSetup o_newControllerSetup = null;

            // A nonzero status from Clone is raised as an exception, so callers never get an unset
            // copy back.
            statusInfo = Clone(out o_newControllerSetup);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_newControllerSetup;
        }

        /// <summary>
        ///             Create a new ControllerSetup.
        /// IMPLEMENTS
        /// FI and FSc
        /// </summary>
        /// <param name="i_numberOfChannels">
        ///             Number of channels in controller.
        /// </param>
        /// <returns>
        ///             Created ControllerSetup.
        /// </returns>
        public static ControllerSetup XCreate(uint i_numberOfChannels)
        {
            EResult statusInfo;
            ControllerSetup o_controllerSetup = null;

            // The channel count is fixed when the setup is created; a count the native layer
            // rejects comes back as a nonzero status and is thrown here.
            statusInfo = Create(i_numberOfChannels, out o_controllerSetup);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_controllerSetup;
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

            // This wrapper and the ones that follow hide the base statics through new, so calls
            // through a base-typed reference reach the base versions.
            statusInfo = GetFirstChannelConfigurationKey(out o_firstChannelControllerConfigurationKey);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            // An empty string means no channel configurations exist, so test for empty before
            // iterating.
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

            // After the last key the first key comes back, so stop when that key repeats rather
            // than waiting for an empty string.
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

            // The same wrap-round applies: once the key taken from XGetFirstConfigurationKey comes
            // back, the whole list has been visited.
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

            // The count is taken at the moment of the call; if it changes between this call and
            // the key loop, the number of keys visited can differ.
            statusInfo = GetNumberOfConfigurations(out o_numberOfControllerConfigurations);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_numberOfControllerConfigurations;
        }

        /// <summary>
        ///             Generate a ControllerSetup from a regular machine made from a Gdml, describing only one
        ///             controller (and maybe its machine storage). Note that the controller always become the
        ///             main (index=0) one in the created ControllerSetup.
        ///             Machine type must be ALMIG or H7m.
        /// IMPLEMENTS
        /// FI only
        /// </summary>
        /// <param name="i_gdml">
        ///             Gdml describing the machine.
        /// </param>
        /// <returns>
        ///             Created ControllerSetup.
        /// </returns>
        public static ControllerSetup XLoadFromGdml(Gdml i_gdml)
        {
            EResult statusInfo;
            ControllerSetup o_controllerSetup = null;

            // The controller from the Gdml always becomes the main one, index 0, in the created
            // setup; a Gdml of another machine type is reported through the status and thrown
            // here.
            statusInfo = LoadFromGdml(i_gdml, out o_controllerSetup);

            if (statusInfo != 0)
                throw new SimNCException(new BSInfo(statusInfo));

            return o_controllerSetup;
        }
    }
}
