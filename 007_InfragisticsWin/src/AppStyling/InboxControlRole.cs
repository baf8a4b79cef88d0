namespace Infragistics.Win.AppStyling
{
    using System;
    using System.Diagnostics;
    using Infragistics.Win.AppStyling.Runtime;
    using System.ComponentModel;

    /// <summary>
    /// The component role used by the InboxControlStyleSettings class.
    /// </summary>
    /// <seealso cref="InboxControlStyleSettings" /> 
    /// <seealso cref="InboxControlStyleSettings.CreateRole(string)" />
    public class InboxControlRole : ComponentRole
    {
        #region Member Variables

        private InboxControlStyleSettings _controlStyleSettings;

        #endregion Member Variables

        /// <summary>
        /// Initializes a new instance of the <see cref="InboxControlRole"/> class.
        /// </summary>
        /// <param name="controlStyleSettings">The settings for the control for the role.</param>
        /// <param name="componentRoleName">The name of the role.</param>
        public InboxControlRole( InboxControlStyleSettings controlStyleSettings, string componentRoleName )
            : base( controlStyleSettings.Control, componentRoleName )
        {
            if ( null == controlStyleSettings )
                throw new ArgumentNullException("controlStyleSettings");

            _controlStyleSettings = controlStyleSettings;
        }

        #region Base class overrides

        /// <summary>
        /// Returns the ISynchronizeInvoke object which should be used for marshaling calls
        /// to the consuming object into the proper thread context.
        /// </summary>
        protected override ISynchronizeInvoke SynchronizingObject
        {
            get 
            {
                Debug.Assert( null != _controlStyleSettings );

                // Null disables marshaling, and ComponentRole then clears the cache without
                // notifying the owner.
                if ( null == _controlStyleSettings )
                    return null;

                return _controlStyleSettings.Control; 
            }
        }

        /// <summary>
        /// Called when the StyleSetLibraray has changed to allow derived classes to
        /// take any action necessary perform internal housekeeping and/or update.
        /// </summary>
        protected override void OnStyleChanged()
        {
            Debug.Assert( null != _controlStyleSettings );

            // Make sure the control is not disposed
            if (false == _controlStyleSettings.Control.IsDisposed)
                _controlStyleSettings.OnComponentRoleStyleChanged();
        }

        #endregion Base class overrides
    }
}
