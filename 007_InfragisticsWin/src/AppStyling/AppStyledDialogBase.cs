namespace Infragistics.Win.AppStyling
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Infragistics.Shared;


    /// <summary>
    /// Provides the base implementation of application styling for classes derived from System.Windows.Forms.Form to allow selective or complete application styling (theme 
    /// selection) for those derived classes. 
    /// </summary>
    /// <remarks>
    /// <p class="note"><b>Note: </b>This API supports the .NET infrastructure and is not intended to be used directly from your code.</p>
    /// </remarks>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class AppStyledDialogBase : System.Windows.Forms.Form
    {
        #region Private Variables

        /// <summary>
        /// Controls recorded here are the ones to leave out of dialog-wide style syncing; the map
        /// is created only on first access through NonAppStyledControls.
        /// </summary>
        private Dictionary<Control, object> nonAppStyledControls;

        private string styleLibraryName = string.Empty;

        private string styleSetName = string.Empty;

        private bool useAppStyling = true;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of AppStyledDialogBase class for the specified component role.
        /// </summary>
        /// <param name="role">The component role.</param>
        protected AppStyledDialogBase(ComponentRole role)
        {
            // A null role leaves the defaults: empty library and style set names, with styling on.
            if (role == null)
                return;

            // Each setter below raises its change callback, so a role with non-default values
            // causes up to three synchronizations during construction.
            this.StyleLibraryName = role.StyleLibraryName;
            this.StyleSetName = role.StyleSetName;
            this.UseAppStyling = role.Enabled;
        }


        /// <summary>
        /// Initializes a new instance of <see cref="AppStyledDialogBase"/>.
        /// </summary>
        protected AppStyledDialogBase()
        { }

        #endregion Constructor

        #region Base Class Overrides

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="AppStyledDialogBase"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Clearing the map releases the references to child controls before the form's own
            // disposal runs.
            if (this.nonAppStyledControls != null)
            {
                this.nonAppStyledControls.Clear();
                this.nonAppStyledControls = null;
            }

            base.Dispose(disposing);
        }

        #endregion Base Class Overrides

        #region Public Methods
        /// <summary>
        /// Sets the component role's application styling properties.
        /// </summary>
        /// <param name="styleLibraryName">
        /// Indicates the style library that contains the style sets and/or style set groups for your ApplicationStyling classes. If this property is not set or is an empty string, 
        /// the selected style library from the style library manager or the target specified in the call to <see cref="Infragistics.Win.AppStyling.StyleManager.Load(string)"/> is used.
        /// </param>
        /// <param name="styleSetName">
        /// Contains the style set used for rendering the component role.
        /// </param>
        /// <param name="useAppStyling">
        /// Indicates whether application styling is used for rendering the component role. This property can be viewed as an on/off switch for a role. 
        /// If UseAppStyling is true, the component role is using the StyleSetName, or the DefaultStyleSetName if StyleSetName is an empty string, 
        ///  to determine how it should render all of its aspects based on the StyleSetSelectionOrder as long as it is in the correct order. 
        ///  If UseAppStyling is false then the component renders using its original defaults. By default, this property is true for all of your component roles unless previously configured.
        /// </param>
        /// <seealso cref="StyleSetName"/>
        /// <seealso cref="UseAppStyling"/>
        /// <seealso cref="StyleLibraryName"/>
        public void SetApplicationStylingProperties(string styleLibraryName, string styleSetName, bool useAppStyling)
        {
            // The fields are written directly, not through the properties, so the three
            // On...Changed callbacks are skipped and one synchronization covers all three values.
            // A null name is stored as given here, unlike through the setters.
            this.styleLibraryName = styleLibraryName;
            this.styleSetName = styleSetName;
            this.useAppStyling = useAppStyling;

            // This runs even when none of the values changed.
            this.SynchronizeAppStyling();
        }
        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Indicates the style library that contains the style sets and/or style set groups for your Application Styling classes.
        /// </summary>
        /// <remarks>If this property is not set or is an empty string, the selected style library from the style library manager or the target specified 
        /// in the call to <see cref="Infragistics.Win.AppStyling.StyleManager.Load(string)"/> is used.</remarks>
        [LocalizedDescription("LD_P_StyleLibraryName")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string StyleLibraryName
        {
            get { return this.styleLibraryName; }
            set
            {
                // Null is normalized to empty so the default value and the comparison below treat
                // "not set" in one way.
                if (value == null) 
                    value = string.Empty;

                // Only check if the StyleLibraryName was different to save other checks.
                if (value != this.styleLibraryName)
                {
                    this.styleLibraryName = value;

                    this.OnStyleLibraryNameChanged(this.styleLibraryName);
                }
            }
        }

        /// <summary>
        /// Contains the style set used for rendering the component role.
        /// </summary>
        [LocalizedDescription("LD_P_StyleSetName")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string StyleSetName
        {
            get { return this.styleSetName; }
            set
            {
                if (value == null) 
                    value = string.Empty;

                // Only check if the StyleSetName was different to save other checks.
                if (value != this.styleSetName)
                {
                    this.styleSetName = value;

                    this.OnStyleSetNameChanged(this.styleSetName);
                }
            }
        }

        /// <summary>
        /// Indicates whether application styling is used for rendering the component role.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property can be viewed as an on/off switch for a role. If UseAppStyling is true, the component role is 
        /// using the StyleSetName, or the DefaultStyleSetName if StyleSetName is an empty string, to determine how it should render 
        /// all of its aspects based on the StyleSetSelectionOrder as long as it is in the correct order. If UseAppStyling is false 
        /// then the component renders using its original defaults. By default, this property is true for all of your component roles
        /// unless previously configured.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_P_UseAppStyling")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        public bool UseAppStyling
        {
            get { return this.useAppStyling; }
            set
            {
                // Only check the setting when it is different to avoid other checks
                if (value != this.useAppStyling)
                {
                    this.useAppStyling = value;

                    this.OnUseAppStylingChanged(this.useAppStyling);
                }
            }
        }

        /// <summary>
        /// Returns a collection of controls that are not app styled with the setting.
        /// </summary>
        protected Dictionary<Control, object> NonAppStyledControls
        {
            get
            {
                if (this.nonAppStyledControls == null)
                    this.nonAppStyledControls = new Dictionary<Control, object>();

                return this.nonAppStyledControls;
            }
        }

        #endregion Public Properties

        #region Event Handlers

        /// <summary>
        /// Called when StyleLibraryName has changed
        /// </summary>
        /// <param name="styleLibraryName">The name of the style library</param>
        protected virtual void OnStyleLibraryNameChanged(string styleLibraryName)
        {
            this.SynchronizeAppStyling();
        }

        /// <summary>
        /// Called when StyleSetName has changed
        /// </summary>
        /// <param name="styleSetName">The style set name</param>
        protected virtual void OnStyleSetNameChanged(string styleSetName)
        {
            this.SynchronizeAppStyling();
        }

        /// <summary>
        /// Called when UseAppStyling has changed
        /// </summary>
        /// <param name="useAppStyling">True to use app styling, false otherwise</param>
        protected virtual void OnUseAppStylingChanged(bool useAppStyling)
        {
            this.SynchronizeAppStyling();
        }

        #endregion Event Handlers

        #region Private Methods

        private void SynchronizeAppStyling()
        {
            Control[] controls = null;
            if (this.nonAppStyledControls != null && this.nonAppStyledControls.Count > 0)
            {
                // The keys are copied into a snapshot array of the controls to leave out.
                controls = new Control[this.nonAppStyledControls.Count];
                this.nonAppStyledControls.Keys.CopyTo(controls, 0);
            }

            // let's sync the setting from the invoking UI element on all the child controls that are not 
            // ignoring their component role settings in all the appstyleddialogs by default.
            StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.UseAppStyling, this.styleSetName, true, this.StyleLibraryName, controls);
        }

        #endregion Private Methods
    }
}
