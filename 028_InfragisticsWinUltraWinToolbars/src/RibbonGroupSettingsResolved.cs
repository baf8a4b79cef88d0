/*
 * Resolves a ribbon group's effective CanCollapse and ShowToolTips values. Each value is looked up
 * through a chain of settings objects, and the first one that is not Default wins. The chain runs
 * from the group's own Settings, to its tab's GroupSettings, to the contextual tab group's
 * GroupSettings, to the ribbon's GroupSettings. Nothing is cached, so every read reflects the
 * current settings. When the group has no tab, the tab, contextual and ribbon levels are all
 * skipped.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    #region RibbonGroupSettingsResolved Class
    /// <summary>
    /// A class that is returned when accessing the <see cref="RibbonGroup.SettingsResolved"/>.
    /// The values on this class are the resolved values for properties on RibbonGroup
    /// and its parent objects and settings objects.
    /// </summary>
    public class RibbonGroupSettingsResolved
    {
        #region Private Members

        /// <summary>
        /// The group whose settings are resolved; it is dereferenced on every read, so a null group
        /// would fail in either getter.
        /// </summary>
        private RibbonGroup group;

        #endregion Private Members

        #region Constructor

        internal RibbonGroupSettingsResolved(RibbonGroup group)
        {
            this.group = group;
        }

        #endregion Constructor

        #region Public Methods and Properties

        /// <summary>
        /// Returns a value indicating whether the group can be collapsed.
        /// </summary>
        /// <seealso cref="RibbonGroupSettings.CanCollapse"/>
        /// <seealso cref="RibbonTabSettings.GroupsCanCollapse"/>
        /// <seealso cref="ContextualTabGroupSettings.GroupsCanCollapse"/>
        /// <seealso cref="RibbonSettings.GroupsCanCollapse"/>
        public bool CanCollapse
        {
            get
            {
                // A null tab also forces tg and ribbon to null, so a group outside any tab can
                // only pick up its own Settings or the default.
                RibbonTab tab = group.Tab;
                ContextualTabGroup tg = tab != null ? tab.ContextualTabGroup : null;
                Ribbon ribbon = tab != null ? tab.Ribbon : null;

                // Used when no level in the chain sets a value. For example, all four levels at
                // Default gives true.
                bool value = true;

                // The branches are in precedence order. For example, group Settings at Default,
                // tab at False and ribbon at True yields false from the tab branch, and the ribbon
                // is never read.
                if (group.HasSettings && group.Settings.CanCollapse != DefaultableBoolean.Default)
                    value = group.Settings.CanCollapse == DefaultableBoolean.True;
                else if (null != tab && tab.HasGroupSettings && tab.GroupSettings.CanCollapse != DefaultableBoolean.Default)
                    value = tab.GroupSettings.CanCollapse == DefaultableBoolean.True;
                else if (null != tg && tg.HasGroupSettings && tg.GroupSettings.CanCollapse != DefaultableBoolean.Default)
                    value = tg.GroupSettings.CanCollapse == DefaultableBoolean.True;
                else if ((null != ribbon && ribbon.HasGroupSettings && ribbon.GroupSettings.CanCollapse != DefaultableBoolean.Default))
                    value = ribbon.GroupSettings.CanCollapse == DefaultableBoolean.True;

                return value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether tools show tool tips.
        /// </summary>
        /// <seealso cref="RibbonGroupSettings.ShowToolTips"/>
        /// <seealso cref="RibbonTabSettings.GroupsShowToolTips"/>
        /// <seealso cref="ContextualTabGroupSettings.GroupsShowToolTips"/>
        /// <seealso cref="RibbonSettings.GroupsShowToolTips"/>
        public bool ShowToolTips
        {
            get
            {
                RibbonTab tab = group.Tab;
                ContextualTabGroup tg = tab != null ? tab.ContextualTabGroup : null;
                Ribbon ribbon = tab != null ? tab.Ribbon : null;

                // The default is true, reached only when no settings level decides and there is no
                // ribbon or ToolbarsManager to fall back on.
                bool value = true;

                if ( group.HasSettings && group.Settings.ShowToolTips != DefaultableBoolean.Default )
                    value = group.Settings.ShowToolTips == DefaultableBoolean.True;
                else if ( null != tab && tab.HasGroupSettings && tab.GroupSettings.ShowToolTips != DefaultableBoolean.Default )
                    value = tab.GroupSettings.ShowToolTips == DefaultableBoolean.True;
                else if ( null != tg && tg.HasGroupSettings && tg.GroupSettings.ShowToolTips != DefaultableBoolean.Default )
                    value = tg.GroupSettings.ShowToolTips == DefaultableBoolean.True;
                else if ( null != ribbon && ribbon.HasGroupSettings && ribbon.GroupSettings.ShowToolTips != DefaultableBoolean.Default )
                    value = ribbon.GroupSettings.ShowToolTips == DefaultableBoolean.True;
                else if ( null != ribbon && null != ribbon.ToolbarsManager )
                    value = ribbon.ToolbarsManager.ShowToolTips;

                return value;
            }
        }

        #endregion Public Methods and Properties
    }

    #endregion // RibbonGroupSettingsResolved Class
}
