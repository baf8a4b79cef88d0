namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Runtime.Serialization;
    using System.Windows.Forms;

    using Infragistics.Win.AppStyling;

    /// <summary>
    /// A popup tool that stands for a whole <see cref="RibbonGroup"/>, e.g. when the group is added to the
    /// quick access toolbar. Dropping it down shows the tools of the underlying group.
    /// </summary>
    [Serializable]
    public class PopupRibbonGroupTool : PopupToolBase, ISerializable
    {
        private RibbonGroup group;

        /// <summary>
        /// Creates a new PopupRibbonGroupTool.
        /// </summary>
        /// <param name="key">The key of the tool.</param>
        public PopupRibbonGroupTool( string key ) : base( key )
        {
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected PopupRibbonGroupTool( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
            // The underlying group is hooked up again by the ribbon once it has been deserialized
            // (RibbonGroup.HookUpDeserializedPopupGroup).
        }

        #region Group

        /// <summary>
        /// Returns the group shown by the tool's popup: a copy whose settings come from the <see cref="UnderlyingGroup"/>.
        /// </summary>
        public RibbonGroup Group
        {
            get { return this.group; }
        }

        #endregion Group

        #region UnderlyingGroup

        /// <summary>
        /// Returns the ribbon group that the tool stands for.
        /// </summary>
        public RibbonGroup UnderlyingGroup
        {
            get { return null != this.group ? this.group.UnderlyingGroup : null; }
        }

        #endregion UnderlyingGroup

        #region Initialize

        internal void Initialize( RibbonGroup underlyingGroup )
        {
            this.group = new RibbonGroup( this, underlyingGroup );
        }

        #endregion Initialize

        #region Base Class Overrides

        /// <summary>
        /// Returns a copy of the tool.
        /// </summary>
        protected internal override ToolBase Clone( bool cloneNewInstance )
        {
            PopupRibbonGroupTool clonedTool = new PopupRibbonGroupTool( this.Key );

            clonedTool.InitializeFrom( this, cloneNewInstance );

            if ( null != this.UnderlyingGroup )
                clonedTool.Initialize( this.UnderlyingGroup );

            return clonedTool;
        }

        internal override MenuAgentBase CreateMenuAgent( )
        {
            return new RibbonGroupMenuAgent( this.group );
        }

        /// <summary>
        /// Retrieves the default accessible role for this tool.
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get { return AccessibleRole.ButtonDropDownGrid; }
        }

        /// <summary>
        /// Returns the default <see cref="DropDownArrowStyle"/> for the tool.
        /// </summary>
        protected override DropDownArrowStyle DefaultDropDownArrowStyle
        {
            get { return DropDownArrowStyle.Standard; }
        }

        /// <summary>
        /// Returns the type of the element that shows the tool on a toolbar.
        /// </summary>
        protected internal override Type GetToolbarUIElementType( )
        {
            return typeof( PopupToolUIElement );
        }

        /// <summary>
        /// Returns the ui role of the tool when it is on a menu
        /// </summary>
        public override UIRole UIRoleOnMenus
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                if ( manager == null )
                    return null;

                return StyleUtils.GetRole( manager, StyleUtils.Role.MenuItemPopupMenu );
            }
        }

        /// <summary>
        /// Returns the ui role of the tool when it is on a ribbon group
        /// </summary>
        public override UIRole UIRoleOnRibbonGroups
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                if ( manager == null )
                    return null;

                return StyleUtils.GetRole( manager, StyleUtils.Role.RibbonGroupItemPopup );
            }
        }

        /// <summary>
        /// Returns the ui role of the tool when it is on a toolbar
        /// </summary>
        public override UIRole UIRoleOnToolbars
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                if ( manager == null )
                    return null;

                return StyleUtils.GetRole( manager, StyleUtils.Role.ToolbarItemPopupRibbonGroup );
            }
        }

        #endregion Base Class Overrides

        #region ISerializable

        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            this.GetObjectData( info, context );
        }

        #endregion ISerializable
    }
}
