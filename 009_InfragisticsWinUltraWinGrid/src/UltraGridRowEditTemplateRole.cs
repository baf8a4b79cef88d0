using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Role class for the <see cref="UltraGridRowEditTemplate"/> class
    /// </summary>
    public class UltraGridRowEditTemplateRole : ComponentRole
    {
        #region Private Members

        private UltraGridRowEditTemplate template;

        private string[] cachedRoleNames;

        #endregion // Private Members

        #region Constants

        /// <summary>
        /// The static name of the role, for performance reasons
        /// </summary>
        internal const string ROWEDITTEMPLATE_ROLE_NAME = "UltraGridRowEditTemplate";

        #endregion // Constants

        #region Constructor

        /// <summary>
        /// The role for the row edit template objet.
        /// </summary>
        /// <param name="template">The row edit template</param>
        /// <param name="componentRoleName">The name of the role</param>
        public UltraGridRowEditTemplateRole(UltraGridRowEditTemplate template, string componentRoleName)
            :base(template, componentRoleName)
        {
            this.template = template;
        }

        #endregion // Constructor

        #region Overridden Properties

        ///<inheritDoc/>
        protected override string[] GetRoleNames()
        {
            if (null == this.cachedRoleNames)
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching(StyleUtils.ComponentType.RowEditTemplate);

            return this.cachedRoleNames;
        }

        ///<inheritDoc/>
        protected override void OnStyleChanged()
        {
            // Style changes after disposal are ignored.
            if (!this.template.IsDisposed)
                this.template.OnAppStyleChanged();
        }

        /// <summary>
        /// Returns the instance of the object or ISynchronizeInvoke interface to use when synchronizing events.
        /// </summary>
        protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            // Style change events are marshalled through the template itself.
            get { return this.template; }
        }

        #endregion // Overridden Properties
    }
}
