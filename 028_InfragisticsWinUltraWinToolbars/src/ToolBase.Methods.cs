#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Text;
using Infragistics.Win;
using Infragistics.Win.Notifications;
using Infragistics.Shared;
using System.Security.Permissions;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase
    public abstract partial class ToolBase : 
        KeyedSubObjectBase, 
        IComparable, IKeyTipProvider, IProcessMnemonic,
        INotificationBadgeProvider, INotificationBadgeSettingsOwner
	{
		#region Properties

		#region IsContainedControlShared

		/// <summary>
		/// Returns true if the contained control is shared between the instances of the tool.
		/// </summary>
		protected internal virtual bool IsContainedControlShared
		{
			get { return false; }
		}

		#endregion // IsContainedControlShared

		#region IsEditValueNullable

		/// <summary>
		/// Returns true if the edit value of the tool can be null.
		/// </summary>
		protected internal virtual bool IsEditValueNullable
		{
			get { return true; }
		}

		#endregion // IsEditValueNullable

		#region IsPressed

		/// <summary>
		/// Returns true if the tool is pressed.
		/// </summary>
		protected internal virtual bool IsPressed
		{
			get { return false; }
		}

		#endregion // IsPressed

		#region IsVisibleOnMenus

		/// <summary>
		/// Returns true if the tool can be displayed on menus.
		/// </summary>
		protected internal virtual bool IsVisibleOnMenus
		{
			get { return true; }
		}

		#endregion // IsVisibleOnMenus

		#region IsVisibleOnRibbonGroup

		/// <summary>
		/// Returns true if the tool can be displayed in a ribbon group.
		/// </summary>
		protected internal virtual bool IsVisibleOnRibbonGroup
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the tool can be displayed in a ribbon group.
		/// </summary>
		[ Browsable( false ), 
		  EditorBrowsable( EditorBrowsableState.Never ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsVisibleOnRibbonGroupInternal
		{
			get { return this.IsVisibleOnRibbonGroup; }
		}

		#endregion // IsVisibleOnRibbonGroup

		#region IsVisibleOnToolbars

		/// <summary>
		/// Returns true if the tool can be displayed on toolbars.
		/// </summary>
		protected internal virtual bool IsVisibleOnToolbars
		{
			get { return true; }
		}

		#endregion // IsVisibleOnToolbars

		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// Returns true if the tool can be displayed on vertical toolbars.
		/// </summary>
		protected internal virtual bool IsVisibleOnVerticalToolbars
		{
			get { return true; }
		}

		#endregion // IsVisibleOnVerticalToolbars

		#region PreferredRibbonToolSizeInfo

		/// <summary>
		/// Returns the size info that the tool prefers when displayed in a ribbon group.
		/// </summary>
		protected internal virtual ToolSizeInfo PreferredRibbonToolSizeInfo
		{
			get
			{
				switch ( this.ToolBeingDisplayed.PreferredSizeOnRibbonResolved )
				{
					case RibbonToolSize.Normal:
						return RibbonToolSizeInfo.Normal;
					case RibbonToolSize.Large:
						return RibbonToolSizeInfo.Large;
					case RibbonToolSize.ImageOnly:
						return RibbonToolSizeInfo.ImageOnly;
					default:
						// Any other preference, such as Default, yields null, meaning "no
						// preferred size info".
						return null;
				}
			}
		}

		internal ToolSizeInfo PreferredRibbonToolSizeInfoResolved
		{
			get
			{
				ToolSizeInfo sizeInfo = this.PreferredRibbonToolSizeInfo;

				// A tool in a button group can't be displayed large.
				//
				if ( RibbonToolSizeInfo.Large.Equals( sizeInfo ) && this.HasInstanceProps && this.InstanceProps.ShouldSerializeButtonGroup( ) )
					sizeInfo = RibbonToolSizeInfo.Normal;

				return sizeInfo;
			}
		}

		#endregion // PreferredRibbonToolSizeInfo

		#region SetToolWithContainedControl

		// Used to save/remove the control when a ControlContainerTool
		// or PopupControlContainerTool is being moved from one dock area to another.
		//
		internal void SetToolWithContainedControl( bool takeControlOwnership, UltraToolbarsDockArea dockArea )
		{
			// Only control-container tools carry a contained control; every other tool throws.
			if ( null == this.UnderlyingTool || ! this.UnderlyingTool.IsControlContainer )
				throw new NotSupportedException( Shared.SR.GetString( "LE_V2_Exception_66" ) );

			ToolBase toolWithControl = null;
			UltraToolbarsManager manager = this.ToolbarsManager;
			// A tool not yet attached to a manager falls back to the manager of the target dock
			// area.
			if ( null == manager && null != dockArea )
				manager = dockArea.ToolbarsManager;

			// While the manager is initializing, ownership is left untouched.
			if ( null != manager && manager.Initializing )
				return;

			if ( null != manager )
			{
				// Passing null as the tool releases ownership of the control for the root tool in
				// this dock area.
				if ( takeControlOwnership )
					toolWithControl = manager.InternalSetToolWithControlHelper( this, this.SharedProps.RootTool, dockArea );
				else
					toolWithControl = manager.InternalSetToolWithControlHelper( null, this.SharedProps.RootTool, dockArea );
			}

			// Tools that share the contained control record which instance now holds it. Without a
			// manager, this is recorded as null.
			if ( this.IsContainedControlShared )
				this.InternalSetToolWithContainedControl( toolWithControl );
		}

		#endregion // SetToolWithContainedControl

		#region ShouldDisplayToolTip

		/// <summary>
		/// Returns true if the tooltip of the tool should be displayed.
		/// </summary>
		[ Browsable( false ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool ShouldDisplayToolTip
		{
			get
			{
				// The checks run from the most specific owner to the most general. Backstage tools
				// combine the content-area setting with the menu setting.
				if ( this.OwnerIsApplicationMenu2010NavigationMenu )
					return this.OwningApplicationMenu2010NavigationMenu.SettingsResolved.ShowToolTipsResolved;

				if ( this.OwnerIsMenuInternal )
				{
					if ( this.IsOnBackStage )
					{
						DefaultableBoolean contentAreaShowToolTips = this.ToolbarsManager.Ribbon.ApplicationMenu2010.ContentArea.Settings.ShowToolTips;
						DefaultableBoolean showToolTips = this.OwningMenuInternal.SettingsResolved.ShowToolTipsResolvedHelper( contentAreaShowToolTips );
						// Default counts as showing tooltips, so only an explicit False hides them
						// on the backstage.
						return showToolTips == DefaultableBoolean.Default || showToolTips == DefaultableBoolean.True;
					}

					return this.OwningMenuInternal.SettingsResolved.ShowToolTipsResolved;
				}

				if ( this.OwnerIsToolbarInternal )
					return this.OwningToolbarInternal.ShowToolTipsResolved;

				if ( this.OwnerIsRibbonGroup )
					return this.OwningRibbonGroup.SettingsResolved.ShowToolTips;

				// A tool with no recognized owner shows no tooltip.
				return this.OwnerIsApplicationMenuArea && this.OwningApplicationMenuArea.SettingsResolved.ShowToolTipsResolved;
			}
		}

		#endregion // ShouldDisplayToolTip

		#region ShouldSerializeWidthProperties

		/// <summary>
		/// Returns true if the width properties of the tool should be serialized.
		/// </summary>
		protected internal virtual bool ShouldSerializeWidthProperties
		{
			get { return this.CanSetToolWidth; }
		}

		#endregion // ShouldSerializeWidthProperties

		#region ToolWithContainedControl

		/// <summary>
		/// Returns the tool that currently holds the contained control.
		/// </summary>
		protected internal virtual ToolBase ToolWithContainedControl
		{
			get { return null; }
		}

		#endregion // ToolWithContainedControl

		#region ClosesApplicationMenuOnToolClick

		internal virtual bool ClosesApplicationMenuOnToolClick
		{
			get
			{
				// A tool with no separate underlying tool closes the application menu. Otherwise
				// the decision is delegated to the underlying tool.
				return null == this.underlyingTool || this.underlyingTool == this || this.underlyingTool.ClosesApplicationMenuOnToolClick;
			}
		}

		#endregion // ClosesApplicationMenuOnToolClick

		#endregion // Properties
			
			#region Public Methods

        #region AttachToUnderlyingTool

		/// <summary>
		/// Calling this method attaches resets the frozen MdiMerge info.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public ToolBase AttachToUnderlyingTool( )
        {
            // Returns null for tools that are not MDI merge tools or that have no raw underlying
            // tool; callers treat null as "nothing to restore".
            if ( ! this.IsMdiMergeTool )
                return null;

            ToolBase underlyingTool = this.UnderlyingToolRaw;
            if ( null == underlyingTool )
                return null;

            // The return value of the attach is what the caller later passes back to
            // AttachToUnderlyingTool to restore the previous attachment.
            ToolBase retVal = underlyingTool.InternalAttach( this );
            // When the cached underlying tool differs from the raw one, this tool is attached to
            // it as well, so both report this tool's instance data.
            if ( null != this.underlyingTool && this.underlyingTool != underlyingTool )
                this.underlyingTool.InternalAttach( this );

            return retVal;
        }

        #endregion // AttachToUnderlyingTool

        #region BringIntoView

        /// <summary>
        /// Scrolls the specified item into view.
        /// </summary>
        /// <remarks>
        /// <P>If the specified item is not visible, it will be made so by scrolling it into view within 
        /// its containing collection.</P>
        /// </remarks>
        /// <see cref="RibbonGroup.Items"/>
		/// <see cref="ToolbarBase.Tools"/>
		/// <see cref="MenuItemsCollection"/>
        public void BringIntoView()
        {
			if ( this.OwnerIsRibbonGroup )
				this.OwningRibbonGroup.Ribbon.BringIntoView( this );
			else if ( this.OwnerIsMenuInternal )
				this.OwningMenuInternal.BringIntoView( this );
			else if ( this.OwnerIsApplicationMenuArea )
				this.OwningApplicationMenuArea.ApplicationMenu.BringIntoView( this );
			else if ( this.OwningToolbarInternal is ApplicationMenuFooterToolbar )
				( (ApplicationMenuFooterToolbar)this.OwningToolbarInternal ).ApplicationMenu.BringIntoView( this );
        }

        #endregion // BringIntoView

		#region DirtyMetrics

		/// <summary>
		/// Dirties the tool metrics.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void DirtyMetrics( )
		{
            UltraToolbarsManager mgr = this.ToolbarsManager;

            // While the manager is loading, only this tool's own metrics version is bumped, not
            // the parent root tool's.
            if (null != mgr && !mgr.Loading)
            {
                ToolBase rootTool = this.SharedProps.RootTool;
                if (null != rootTool && rootTool.IsRootTool)
                {
                    ToolBase parentRootTool = mgr.GetParentRootTool(rootTool);
                    // Avoids bumping the same shared props twice when this tool is itself the
                    // parent root tool.
                    if (parentRootTool != this)
                        parentRootTool.SharedProps.BumpMetricsVersion();
                }
            }

			// Always bumped last, whether or not a manager is present.
			this.SharedProps.BumpMetricsVersion( );
		}

		#endregion // DirtyMetrics

        #region GetIsHiddenByMdiMerge

        /// <summary>
        /// Returns a boolean indicating whether the tool is merged via MDI with another toolbar's tool.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool GetIsHiddenByMdiMerge()
        {
            return this.IsHiddenByMdiMerge;
        }

        #endregion

        #region HasCustomizations

        /// <summary>
        /// Returns true if there are customizations.
        /// </summary>
        internal bool HasCustomizations
        {
            get
            {
                return this.ShouldSerializeCustomizedCaption(false) ||
                    this.ShouldSerializeCustomizedDisplayStyle(false) ||
                    this.ShouldSerializeCustomizedImage(false) ||
                    this.ShouldSerializeCustomizedIsFirstInGroup(false) ||
                    this.ShouldSerializeCustomizedRecentlyUsed(false) ||
                    this.ShouldSerializeCustomizedVisible(false);
            }
        }

        #endregion // HasCustomizations

        #region Reset

        /// <summary>
        /// Reset Tool
        /// </summary>
        public void ResetState( )
        {
            // clear all customizations
            this.CustomizedCaption              = null;
            // Each customization goes back to its Default or null state, which is what
            // HasCustomizations tests against.
            this.CustomizedDisplayStyle         = ToolDisplayStyle.Default;
            this.CustomizedIsFirstInGroup       = DefaultableBoolean.Default;
            this.CustomizedRecentlyUsed         = DefaultableBoolean.Default;
            this.CustomizedVisible              = DefaultableBoolean.Default;
            this.CustomizedImage                = null;

            this.RibbonCustomizedSmallImage = null;
            this.RibbonCustomizedLargeImage = null;
            this.ribbonCustomizedStockSmallImage = null;
            this.ribbonCustomizedStockLargeImage = null;
            this.ribbonCustomizedPreferredSize = RibbonToolSize.Default;
            this.ribbonCustomizedMinimumSize = RibbonToolSize.Default;
            this.ribbonCustomizedVisibility = DefaultableBoolean.Default;

            // A popup menu also clears the customizations of the tools it contains.
            PopupMenuTool popupMenuTool = this as PopupMenuTool;
            if (null != popupMenuTool)
            {
                popupMenuTool.Tools.ResetCustomizations();
            }

		}

		/// <summary>
		/// Resets the properties that have been changed on this object to their default values.
		/// </summary>
		public virtual void Reset( )
		{
			// Instance props are reset before shared props, and the tag is reset last.
			ResetInstanceProps();
			ResetSharedProps();
            this.ResetTag();
		}
            #endregion // Reset

		
		#region ResolveAppearance

		/// <summary>
        /// Resolves appearance info relative to this object
		/// </summary>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure to receive the resolved appearance properties</param>
        /// <see cref="AppearanceData"/>
		public void ResolveAppearance( ref AppearanceData appearance )
		{
			// The shorter overloads default to all render properties, no edit area, and the tool's
			// current active and pressed state.
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.ResolveAppearance( ref appearance, ref flags );
		}


		/// <summary>
		/// Resolves appearance info relative to this object
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure to receive the resolved appearance properties</param>
		/// <param name="requestedProps">Flags indicating which properties should be resolved</param>
		/// <see cref="AppearanceData"/>
        /// <see cref="Infragistics.Win.AppearancePropFlags"/>
        public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps );
		}


		/// <summary>
        /// Resolves appearance info relative to this object
		/// </summary>
		/// <param name="editArea">If true then resolved appearance is to be used for drawing the edit/value area</param>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure to receive the resolved appearance properties</param>
        /// <param name="requestedProps">Flags indicating which properties should be resolved</param>
		/// <see cref="AppearanceData"/>
		/// <see cref="Infragistics.Win.AppearancePropFlags"/>
		public void ResolveAppearance( bool editArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( editArea, ref appearance, ref requestedProps, this.DrawAsActive, this.IsPressed );
		}

        
		/// <summary>
        /// Resolves appearance info relative to this object
		/// </summary>
		/// <param name="requestedProps">Flags indicating which properties should be resolved</param>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure to receive the resolved appearance properties</param>
        /// <param name="drawAsActive">Flag used for determining if appearance properties should be resolved as if this object was active</param>
        /// <param name="drawAsPressed">Flag used for determining if appearance properties should be resolved as if this object was pressed</param>
        /// <see cref="AppearanceData"/>
        /// <see cref="Infragistics.Win.AppearancePropFlags"/>
        public void ResolveAppearance( ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed )
        {
			this.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActive, drawAsPressed );
        }

        
		/// <summary>
        /// Resolves appearance info relative to this object
		/// </summary>
		/// <param name="editArea">If true then resolved appearance is to be used for drawing the edit/value area</param>
		/// <param name="requestedProps">Flags indicating which properties should be resolved</param>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure to receive the resolved appearance properties</param>
		/// <param name="drawAsActive">Flag used for determining if appearance properties should be resolved as if this object was active</param>
		/// <param name="drawAsPressed">Flag used for determining if appearance properties should be resolved as if this object was pressed</param>
        /// <see cref="AppearanceData"/>
        /// <see cref="Infragistics.Win.AppearancePropFlags"/>
		public void ResolveAppearance( bool editArea, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed )
		{
			this.ResolveAppearance( editArea, ref appearance, ref requestedProps, drawAsActive, drawAsPressed, null );
		}

        internal void ResolveAppearance( bool editArea, ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed, object context )
        {
            // Without a manager nothing is resolved, and the appearance is left as passed in.
            if ( null == this.ToolbarsManager )
                return;

			MenuSettings menuSettings = null;
            bool isOnMenu = false;
			menuSettings = this.OwnerSettings as MenuSettings;
			UltraToolbarBase toolbar = this.OwnerInternal as UltraToolbarBase;
			if ( null != menuSettings || ( null != toolbar && toolbar.RootToolbars != null ) )
            {
                // On a non-Office2000-style manager, a root-less toolbar that is a menu resolves
                // only the image, using menu image sizes. If that image resolves fully, the Image
                // flag is cleared from the request.
                if ( null != toolbar && null == toolbar.RootToolbars && this.ToolbarsManagerInControl.IsNonOffice2000Style )
                {
                    if (((requestedProps & AppearancePropFlags.Image) != 0))
                    { 
						AppearancePropFlags flags = AppearancePropFlags.Image;
                        this.ResolveAppearanceHelper(true, false, editArea, ref appearance, ref flags, drawAsActive, drawAsPressed, this.UseLargeImagesOnMenuResolved, context);
						// Zero flags after the call mean every requested bit was satisfied.
						if ( flags == AppearancePropFlags.None )
							requestedProps = requestedProps & ~AppearancePropFlags.Image;
					}
				}
				else
					isOnMenu = null != menuSettings;
			}

			ApplicationMenuAreaBase applicationMenu = null;
			applicationMenu = this.Owner as ApplicationMenuAreaBase;
			// Application-menu areas always count as menus.
			if ( null != applicationMenu )
				isOnMenu = true;

			if ( 0 != requestedProps )
			{
				bool useLargeImages;
				// Image size precedence is menu setting, then the current ribbon size info, then
				// the toolbar setting. An application menu overrides all of these with its own
				// setting.
				if ( isOnMenu )
					useLargeImages = this.UseLargeImagesOnMenuResolved;
				else if ( null != this.CurrentToolSizeInfo )
					useLargeImages = this.CurrentToolSizeInfo.UseLargeImages;
				else
					useLargeImages = this.UseLargeImagesOnToolbarResolved;

				if ( null != applicationMenu )
					useLargeImages = applicationMenu.SettingsResolved.UseLargeImagesResolved;

				this.ResolveAppearanceHelper( isOnMenu, null != toolbar, editArea, ref appearance, ref requestedProps, drawAsActive, drawAsPressed, useLargeImages, context );
			}
        }

        #endregion // ResolveAppearance

		#endregion // Public Methods

		#region Internal Methods
    
		#region AddMenuItems

        internal virtual void AddMenuItems( ToolBase tool, MenuItemsCollection menuItems, MenuItemBase [] oldMenuItems )
        {
			MenuItemBase menuItem = null;

			// A tool in edit mode reuses its existing menu item so the live editor is not
			// recreated. A new item is made only when none is found.
			if ( tool.IsToolInEditMode )
				menuItem = MenuAgentBase.ExtractExistingMenuItem( tool, oldMenuItems );
			
			if ( null == menuItem )
				menuItem = new ToolMenuItem( tool );

            menuItems.Add( menuItem );
        }

		#endregion // AddMenuItems

        #region CachePositionInOwner

		internal void CachePositionInOwner( )
		{
			this.cachedOwnerIndex		= this.Index;
			this.cachedOwnerOccurrence	= 0;
			// OwnerOccurrence is read after the cached occurrence is zeroed, so a stale cached
			// value cannot feed into the fresh count.
			this.cachedOwnerOccurrence	= this.OwnerOccurrence;
		}

		#endregion // CachePositionInOwner

        #region CalculateHeightResolved

		internal int CalculateHeightResolved( bool useCalculateLogicalSize )
		{
			if ( null != this.UnderlyingTool )
			{
				ToolBase attachedToTool = null;
				try
				{
					// Attach temporarily so the underlying tool resolves sizes against this
					// instance; the finally block re-attaches whatever tool was attached before,
					// even if the size calculation throws.
					attachedToTool = this.AttachToUnderlyingTool( );
					ToolBase curTool = this.UnderlyingTool;

					// When orientation is switched, the stored width is the on-screen height. So a
					// width set here answers the height query, while CalculateWidthResolved
					// handles the unswitched case.
					if ( curTool.IsOrientationSwitched &&
						curTool.CanSetToolWidth )
					{
						// Can't use the Width property on ToolBase because the property behavior
						// automatically swaps the width & height if the tool is orientation
						// switched.  Check for an instance or shared prop setting and
						// return it if it exists.

						int width = 0;

						// Order of precedence is spring width, then the instance width, then the
						// shared width. The first positive value wins and is never smaller than
						// MinWidthResolved. For example, a width of 20 with a minimum of 40 gives
						// 40.
						if ( curTool.SpringWidth > 0 )
							width = curTool.SpringWidth;
						else if ( curTool.instanceProps != null && curTool.instanceProps.ShouldSerializeWidth() )
							width = curTool.instanceProps.Width;
						else if ( curTool.SharedProps.ShouldSerializeWidth() )
							width = curTool.SharedProps.Width;

						if ( width > 0 )
							return Math.Max( width, curTool.MinWidthResolved );
					}

					// With no explicit width and no logical size requested, 0 means "no size
					// resolved".
					if ( ! useCalculateLogicalSize )
						return 0;

					return curTool.CalculateLogicalSizeOfToolInstanceHelper().Height;
				}
				finally
				{
					if ( null != attachedToTool )
						attachedToTool.AttachToUnderlyingTool( );
				}
			}
			else
				return 0;
		}

		#endregion // CalculateHeightResolved
	
		#region CacheMdiMergeToolPositionInOwner

		internal void CacheMdiMergeToolPositionInOwner( )
		{
			if ( this.IsMdiMergeTool )
			{
				// Only fills in values that are not cached yet; a negative index or a zero
				// occurrence means nothing is cached. ForceCacheMdiMergeToolPositionInOwner
				// overwrites them unconditionally.
				if ( this.cachedOwnerIndex < 0 )
					this.cachedOwnerIndex = this.Index;

				if ( 0 == this.cachedOwnerOccurrence )
					this.cachedOwnerOccurrence = this.OwnerOccurrence;
			}
		}

		#endregion // CacheMdiMergeToolPositionInOwner

        #region CacheUnCustomizedInfo
        
		internal void CacheUnCustomizedInfo( ToolsCollectionBase unCustomizedParentCollection )
        {
            this.unCustomizedParentCollection = unCustomizedParentCollection;
        }

        #endregion // CacheUnCustomizedInfo

			#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Returns the logical size of this tool instance.
		/// This method is similar to CalculateBaseSize() with the difference
		/// that the logical size calculated here is the raw size of the entire
		/// tool instance as opposed to just the caption or the picture in which
		/// case this method can be more general purpose.
		/// </summary>
        protected internal virtual Size CalculateLogicalSizeOfToolInstance()
		{
			return this.DefaultSize;
		}	

		// This calls CalculateLogicalSizeOfToolInstance and if orientation is switched
		// switches the width and height. The size is then adjusted for touch mode.
		//
		internal Size CalculateLogicalSizeOfToolInstanceHelper()
		{
			Size toolInstanceSize = this.CalculateLogicalSizeOfToolInstance();

			// Swaps the two sizes for a switched orientation, so a 100x22 tool becomes 22x100
			// before the touch-mode adjustment.
			if ( this.IsOrientationSwitched )
                toolInstanceSize = new Size(toolInstanceSize.Height, toolInstanceSize.Width);

            UltraToolbarsManager mgr = this.ToolbarsManager;
            // Without a manager the size is returned unadjusted for touch mode.
            if (null != mgr)
                toolInstanceSize = mgr.AdjustSizeForTouchMode(toolInstanceSize, this.UseLargeImages);

			return toolInstanceSize;
		}

			#endregion // CalculateLogicalSizeOfToolInstance

		#region CalculateLogicalSizeOfToolInstanceAsButton

		internal Size CalculateLogicalSizeOfToolInstanceAsButton( )
		{
			return ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( this );
		}

		#endregion // CalculateLogicalSizeOfToolInstanceAsButton

        #region CalculateWidthResolved
        
		internal int CalculateWidthResolved( bool useCalculateLogicalSize )
		{
			ToolBase curTool = this.UnderlyingTool;
			if ( null != curTool )
			{
				ToolBase attachedToTool = null;
				try
				{
					// Same attach-and-restore pattern as CalculateHeightResolved, so the
					// underlying tool's width reflects this instance.
					attachedToTool = this.AttachToUnderlyingTool( );

					// Mirror of the height case: an explicit width applies only when the tool is
					// not orientation switched.
					if ( ! curTool.IsOrientationSwitched &&
						curTool.CanSetToolWidth )
					{
						// Can't use the Width property on ToolBase because the property behavior
						// automatically swaps the width & height if the tool is orientation
						// switched.  Check for an instance or shared prop setting and
						// return it if it exists.

						int width = 0;

						if ( curTool.SpringWidth > 0 )
							width = curTool.SpringWidth;
						else if ( curTool.instanceProps != null && curTool.instanceProps.ShouldSerializeWidth() )
							width = curTool.instanceProps.Width;
						else if ( curTool.SharedProps.ShouldSerializeWidth() )
							width = curTool.SharedProps.Width;

						if ( width > 0 )
							return Math.Max( width, curTool.MinWidthResolved );
					}

					if ( ! useCalculateLogicalSize )
						return 0;

					return curTool.CalculateLogicalSizeOfToolInstanceHelper().Width;
				}
				finally
				{
					if ( null != attachedToTool )
						attachedToTool.AttachToUnderlyingTool( );
				}
			}
			else
				return 0;	
		}

        #endregion // CalculateWidthResolved

        #region CanAddToCollection
        internal virtual bool CanAddToCollection(ToolsCollectionBase tools)
        {
            return true;
        }
        #endregion // CanAddToCollection
    
        #region ClearUnCustomizedCache
        
		internal void ClearUnCustomizedCache()
        {
            this.unCustomizedParentCollection = null;
        }

        #endregion // ClearUnCustomizedCache

        #region CloneForMenuInstance

		internal ToolBase CloneForMenuInstance( )
		{
			// The flag tells Clone that this copy is a menu instance. The finally block clears it
			// even if Clone throws. The MDI merge state is copied onto the clone afterwards.
			this.isCloningForMenuInstance = true;
			ToolBase retVal = null;
			try
			{
			retVal = this.Clone( true );
				retVal.mdiMergeState = this.mdiMergeState;
			}
			finally
			{
				this.isCloningForMenuInstance = false;
			}

			return retVal;
		}

		#endregion // CloneForMenuInstance

		#region CloneForRootTool

		internal ToolBase CloneForRootTool( )
		{
			// The flag is set only for the duration of Clone and is cleared even if Clone throws.
			this.isCloningForRootTool = true;
			ToolBase retVal = null;
			try
			{
			    retVal = this.Clone( true );
			}
			finally
			{
				this.isCloningForRootTool = false;
			}

			return retVal;
		}

        #endregion //CloneForRootTool

		#region CloneTool

		internal ToolBase CloneTool( )
		{
			// CloneTool and CopyToolSettings share this flag, and it is reset in finally.
			this.isCopyingToolSettings = true;
			try
			{
				return this.Clone( true );
			}
			finally
			{
				this.isCopyingToolSettings = false;
			}
		}

		#endregion // CloneTool

		#region CopyToolSettings

		internal void CopyToolSettings( ToolBase sourceTool )
		{
			this.isCopyingToolSettings = true;
			try
			{
				// Tool instances of root tools, if any, do not have instance props. Tool instances
				// reflect the settings from their underlying tool. Therefore copy the source tool
				// shared props to this tool.
				//
				if ( this.IsRootTool || this.OwnerIsNull )
				{
					this.InitializeFrom( sourceTool, false );
					return;
				}

				// Instance props are copied only when the source has them. Otherwise this tool's
				// own instance props are reset, so no settings from a previous source survive.
				if ( null != sourceTool && sourceTool.HasInstanceProps )
				{
					this.InstanceProps.InitializeFrom( sourceTool.InstanceProps );
					return;
				}

				if ( this.HasInstanceProps )
				{
					this.ResetInstanceProps( );
					return;
				}
			}
			finally
			{
				this.isCopyingToolSettings = false;
			}
		}

		#endregion // CopyToolSettings

		#region CreateMergeInstanceTool

		internal ToolBase CreateMergeInstanceTool( UltraToolbarsManager parentManager, 
			ToolsCollectionBase.MergeToolData mergeToolData )
		{
			ToolBase tool = this.CreateMergeToolHelper( parentManager, false );
			if ( null != tool )
			{
				// The merge data is stored in Tag so that the merge logic can later find the
				// parent and child tools.
				tool.Tag = mergeToolData;

				// In case the tool is a not parented, mark it so that the marge tools can know
				// whether it needs to recreate it on parent when this tool is removed from the
				// MdiParent.
				//
				if ( null == mergeToolData.ParentTool )
					tool.MdiMergeState |= MdiMergeState.CreatedInstanceToHostChildTool;

				// A replaced tool keeps the parent's merge props; otherwise the child's props are
				// used.
				if ( mergeToolData.IsToolBeingReplaced )
					tool.InstanceProps.CopyMergeProps( mergeToolData.ParentTool.InstanceProps );
				else
					tool.InstanceProps.CopyMergeProps( mergeToolData.ChildTool.InstanceProps );
			}

			return tool;
		}

        #endregion // CreateMergeInstanceTool

		#region CreateMergeRootTool

		internal ToolBase CreateMergeRootTool( UltraToolbarsManager parentManager )
		{
			ToolBase tool = this.CreateMergeToolHelper( parentManager, true );
			if ( null != tool )
			{
				// Add the tool to the MergedTools collection of the parent UltraToolbarsManager
				// so that it gets disposed when the parent manager gets disposed of.
				// 
				parentManager.MergedTools.InternalAdd( tool );

				// Merged instance tools never cloned from a tool instance of a toolbar. Set them
				// as such.
				//
				tool.SharedProps.InternalSetRootTool( tool );
			}

			return tool;
		}

		#endregion // CreateMergeRootTool

        #region CreateMergeToolHelper

		internal virtual ToolBase CreateMergeToolHelper( UltraToolbarsManager parentManager, bool createRootTool )
		{
			// The default merge tool is a placeholder with the same key; derived tools supply real
			// copies.
			return new MdiMergePlaceholderTool( this.Key );
		}

        #endregion // CreateMergeToolHelper

        #region DeactivateToolUnlessOwnerHasCapture

        // Added DeactivateToolUnlessOwnerHasCapture method that tools and ButtonToolInfo can
        // call.
        //
        internal void DeactivateToolUnlessOwnerHasCapture( )
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            // A toolbar tool stays active while its toolbar holds capture. Ribbon-group tools and
            // all other tools are always deactivated.
            if ( this.OwnerIsToolbarInternal ) 
            {
                // If the toolbar that owns this tool no longer has capture then
                // deactivate the tool.
                //
                if ( this.OwningToolbarInternal != manager.ToolbarWithCapture )
                    manager.InternalSetActiveTool( this, false, false );
            }
			else if ( this.OwnerIsRibbonGroup )
			{
				manager.InternalSetActiveTool( this, false, false );
			}
			else
            {
                manager.InternalSetActiveTool( this, false, false );
            }
        }

        #endregion // DeactivateToolUnlessOwnerHasCapture

		#region Delete

		internal void Delete( )
		{
			ToolsCollectionBase parentCollection = this.parentCollection;
			ToolsCollectionBase parentCollectionToClose = parentCollection;
			ToolBase tool = this;
			if ( null != parentCollection && parentCollection.OwnerIsToolbar )
			{
				UltraToolbarBase toolbar = parentCollection.Owner as UltraToolbarBase;
				// Tools shown on a tearaway or bumped-tools toolbar are copies, so the tool they
				// were cloned from is removed instead. Without that source nothing is deleted.
				if ( null != toolbar.TearawayToolOwnerInternal || toolbar.IsBumpedToolsToolbar )
				{
					tool = this.clonedFromTool;
					if ( null == tool )
						return;

					parentCollection = tool.parentCollection;
				}
			}

			if ( null != parentCollection && null != tool )
			{
                parentCollection.Remove(tool);
				
				// Once the source is removed, the quick-customize drop-down of the bumped toolbar
				// is refreshed. If at most one tool is left, the drop-down is closed instead.
				if ( parentCollectionToClose != parentCollection && parentCollectionToClose.OwnerIsToolbar )
				{
					UltraToolbarBase toolbar = (UltraToolbarBase)parentCollectionToClose.Owner;
					if ( toolbar.IsBumpedToolsToolbar && 
						null != toolbar.MainRootToolbar && null != toolbar.MainRootToolbar.QuickCustomizeTool )
					{
						if ( parentCollectionToClose.Count > 1 )
							toolbar.MainRootToolbar.QuickCustomizeTool.RefreshDropDownContents( );
						else
							toolbar.MainRootToolbar.QuickCustomizeTool.CloseDropDown( );
					}
				}
			}
		}

		#endregion // Delete

		#region DirtyOwnerElements

		internal void DirtyOwnerElements( )
		{
			UIElement element = this.GetOwnerElement( );
			if ( null != element )
				element.DirtyChildElements( );
		}

		#endregion // DirtyOwnerElements

        #region DisplayToolTip

		internal void DisplayToolTip( )
		{
            UltraToolbarsManager mgr = this.ToolbarsManagerInControl;

            // Don't show tooltips if the ToolbarListMenuAgent is open.
            //
            if ( null == mgr || mgr.IsToolbarListMenuAgentOpen )
				return;
			
            // While another tool is edited, tooltips show only if hot tracking is allowed during
            // editing.
            if ( null != mgr.ToolBeingEdited && ! mgr.CanHotTrackWhileInEditMode )
                return;

            if ( ! this.ShouldDisplayToolTip )
                return;

            UltraToolbarsManager manager = this.ToolbarsManager;
            // if we are in immediate mode and we haven't yet shown the tooltip then show it now
            //
            if ( !this.toolTipDisplayed && manager.ImmediateToolTipDisplayMode )
                this.toolTipDisplayed = manager.DisplayToolTip( this );
		}

		#endregion // DisplayToolTip

        #region DrawToolInsertionBar
		/// <summary>
		/// Draws the insertion bar at the left or top edge of the element.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="drawParams"></param>
		internal void DrawToolInsertionBar(UIElement element, ref UIElementDrawParams drawParams)
		{
			UltraToolbarsManager manager = this.ToolbarsManagerInControl;			

			if ( manager.ShouldDisplayInsertionPoint( this, element ) )
			{
                UltraToolbarsManager.DrawToolDragInsertionPoint(
                    this.UseVerticalInsertionBar, manager.DrawInsertionPointAtFarEnd, element, ref drawParams );
			}
		}
		#endregion //DrawToolInsertionBar

		#region EnterEditMode

		internal bool EnterEditMode( )
		{
			return this.EnterEditMode( false );
		}

		internal bool EnterEditMode(bool viaMouse)
		{
			// viaMouse is not passed on: the source is always Unspecified, with no exceptions and
			// no forced activation.
			return this.EnterEditMode( EnterEditModeSource.Unspecified, false, false );
		}

		// EnterEditMode that has additional parameters. Those parameters are intended to be used by
		// our combo editors and other editors that extend a subcontrol.
		//
		internal bool EnterEditMode( EnterEditModeSource source, bool throwExceptions, bool ensureToolIsActive )
		{
            // Returns false with no manager in a control. If the tool is already editing, returns
            // true without re-entering.
            if ( null == this.ToolbarsManagerInControl )
				return false;

			// This is checked before the 'IsToolInEditMode' check since if we are
			// already in edit mode and the tool has been disabled we need
			// to put the tool in a non-edit mode.
			//
			if ( !this.CanEnterEditMode )
				return false;

			if ( this.IsToolInEditMode )
				return true;

			// When this function is called from the editor, the visual ui elements to which the
			// editors are hooked in are recreated. That causes this tool to be deactivated. 
			// And also, since this function is called from the mouse down handler, we wouldn't
			// want this tool to be deactivated by the mouse click actually. We instead want to
			// change the active tool to this once and later enter the edit mode.
			//
			if ( ensureToolIsActive )
			{
				// Ensure the chain of owner elements gets created.
				//
				this.VerifyOwnerElements( );

				// Calling IsActiveTool = true calls InternalSetActiveTool without
				// making the tool active if its element is null.
				//
				this.IsActiveTool = true;

				// If IsActiveTool remained false, then means we were not able to set this
				// tool active because its element is null.
				//
				if ( ! this.IsActiveTool )
				{
					if ( throwExceptions )
						throw new InvalidOperationException( Shared.SR.GetString( "LE_V2_Exception_49" ) );
					return false;
				}
			}

            // If we are entering a tool without an element in edit mode
            // then we need to report an error.
            //
            UIElement thisElement = this.UIElement;
            if ( throwExceptions && null == thisElement )
                throw new InvalidOperationException( Shared.SR.GetString( "LE_V2_Exception_50" ) );  
             
			// The editor needs the embeddable element beneath the tool's element. If there is
			// none, nothing is entered and the current edit state is returned.
			if ( null != thisElement )
                thisElement = thisElement.GetDescendant( typeof( EmbeddableUIElementBase ) );

            if (null != thisElement)
            {
                EmbeddableEditorBase ed = this.Editor;

				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				// Shared editors keep their event hooks. Only a non-shared editor is hooked here
				// and unhooked if entering fails.
				bool isSharedEditor = manager.IsSharedToolEditor( ed );

				if ( ! isSharedEditor )
					manager.HookEditorEvents( ed );

				// ToolEnteringEditMode is restored in finally, so nested or failing entries leave
				// the previous value intact.
				ToolBase prevTool =  manager.ToolEnteringEditMode;
				manager.ToolEnteringEditMode = this;
				bool rtValue = false;
				try
				{
                    rtValue = ed.EnterEditMode( thisElement as EmbeddableUIElementBase );
				}
				finally
				{
					manager.ToolEnteringEditMode = prevTool;
				}
                    				
				if ( ! rtValue )
				{
					if ( ! isSharedEditor )
						manager.UnhookEditorEvents( ed );
				}
				else if ( ed.IsInEditMode )
				{
					// Auto-select the text in the editor when entering its edit mode if
					// any support it.  Don't do this if the value was edited via
					// an on screen click, since we already selected the editor text during
					// the VisibleButtonClick event.
					//
					if ( ed.SupportsSelectableText &&
						( source != EnterEditModeSource.ClickOnEditor ) )
					{
						ed.SelectionStart = 0;
						ed.SelectionLength = ed.TextLength;
					}
				}

                if ( rtValue && ed.IsInEditMode )
                {
					// On an open menu or application menu, the item for this tool is activated so
					// the highlight follows the editor.
					if ( this.OwnerIsMenuInternal && this.OwningMenuInternal.IsOpen )
					{
						// Mark the tool active.
						MenuAgentBase itemAgent = this.OwningMenuInternal.MenuAgent;
						MenuItemBase itemFromTool = null == itemAgent ? null : itemAgent.GetMenuItemFromTool( this );
						if ( null != itemFromTool )
							itemFromTool.Activate( );
					}

					if ( this.OwnerIsApplicationMenuArea && this.OwningApplicationMenuArea.ApplicationMenu.IsOpen )
					{
						// Mark the tool active.
						MenuAgentBase itemAgent = this.OwningApplicationMenuArea.ApplicationMenu.MenuAgent;
						MenuItemBase itemFromTool = null == itemAgent ? null : itemAgent.GetMenuItemFromTool( this );
						if ( null != itemFromTool )
							itemFromTool.Activate( );
					}
				}
            }

			// The result reflects the actual state after all the steps above, not rtValue.
			return this.IsToolInEditMode;
		}

		#endregion // EnterEditMode

        #region ExitEditMode
		internal bool ExitEditMode( bool forceExit, bool applyChanges )
		{
			// A tool that is not editing counts as already exited.
			if ( ! this.IsToolInEditMode )
				return true;

			UltraToolbarsManager manager = this.ToolbarsManagerInControl;

			// If we are already processing BeforeExitEditMode which was initiated by the 
			// editor control and forceExit is true, set the IsForceExitRequested which will 
			// make us force exit the edit mode in the OnBeforeExitEditMode of the manager. If
			// forceExit is false then there's nothing for us to do.
			//
			if ( null != manager && manager.IsInBeforeExitEditMode )
			{
				if ( forceExit )
					manager.IsForceExitRequested = true;
				// Returns false because the ongoing BeforeExitEditMode decides the outcome.
				return false;
			}
			
			// If the embeddable editor is dropped down, close it before exiting edit mode.
			if ( this.Editor.IsDroppedDown )
			{
				// Only menu-owned editors are closed up here. Closing up may itself end edit mode,
				// hence the re-check that follows.
				if ( this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea )
					this.Editor.CloseUp( );
			}

			// Check to see if the tool is in edit mode. It may have exited edit mode
			// by calling CloseUp above. So check for IsToolInEditMode before continuing
			// and calling even ExitEditMode on the editor.
			//
			if ( ! this.IsToolInEditMode )
				return true;

			// Set the IsToolExitingEditMode property so that the tool can know that it's in
			// ExitEditMode function.
			// 
			bool origIsToolExitingEditMode = false;
			if ( null != manager )
			{
				// The previous flag is saved and restored, so nested exits keep the outer state.
				origIsToolExitingEditMode = manager.IsToolExitingEditMode;
				manager.IsToolExitingEditMode = true;
			}

			try
			{
				return this.Editor.ExitEditMode( forceExit, applyChanges );
			}
			finally
			{
				if ( null != manager )
					manager.IsToolExitingEditMode = origIsToolExitingEditMode;
			}
		}

		#endregion // ExitEditMode

        #region GetSubObjectPropChangeHandler

		internal SubObjectPropChangeEventHandler GetSubObjectPropChangeHandler( )
        {
            return this.SubObjectPropChangeHandler;
        }

        #endregion // GetSubObjectPropChangeHandler

        #region CallNotifyPropChange

        /// <summary>
        /// Notifies listeners of a change of the specified property.
        /// </summary>
        protected internal void CallNotifyPropChange(System.Enum propId)
        {
            this.NotifyPropChange( propId );
        }
		
		internal void CallNotifyPropChange( PropertyIds propertyIds, Shared.PropChangeInfo propChange )
		{
			this.NotifyPropChange( propertyIds, propChange );
		}

		#endregion // CallNotifyPropChange

		#region ForceCacheMdiMergeToolPositionInOwner

		internal void ForceCacheMdiMergeToolPositionInOwner()
		{
			if ( this.IsMdiMergeTool )
			{
				this.cachedOwnerIndex = this.Index;
				this.cachedOwnerOccurrence = this.OwnerOccurrence;
			}
		}

		#endregion // ForceCacheMdiMergeToolPositionInOwner

		#region GetColorRemapTable

        /// <summary>
        /// Retrieves the color map table for a specified object.
        /// </summary>
        protected internal virtual ColorMap[] GetColorRemapTable( object image, bool isOnToolbar, bool isHotTracked )
		{
            UltraToolbarsManager manager = this.ToolbarsManager;
            // Get the transparent color map table off of the relative manager object
            //
            return null != manager ? manager.GetTransparentColorMapTable( image, isOnToolbar ) : null;
		}

		#endregion // GetColorRemapTable

		#region GetFirstVisibleToolInstanceAndBringIntoView

		internal ToolBase GetFirstVisibleToolInstanceAndBringIntoView( )
		{
			foreach ( ToolBase tool in this.SharedProps.ToolInstances )
			{
				if ( ! tool.VisibleResolved )
					continue;

				tool.BringIntoView( );
				tool.VerifyOwnerElements( );

				if ( null != tool.UIElement )
					return tool;
			}

			return null;
		}

		#endregion // GetFirstVisibleToolInstanceAndBringIntoView

			#region GetImageMappingColor

		internal Color GetImageMappingColor( bool isOnToolbar, bool isBorderColor, bool isHotTracked,
			Color fallback )
		{
			AppStyling.ResolutionOrderInfo ro = StyleUtils.GetResolutionOrder( this.ToolbarsManagerInControl );
			// Without app styling the fallback color is used. It is also used if the role leaves
			// any requested flag unresolved.
			if ( ! ro.UseStyleAfter && ! ro.UseStyleBefore )
				return fallback;

			Infragistics.Win.AppStyling.UIRole role;

			if ( isOnToolbar )
				role = this.UIRoleOnToolbars;
			else
				role = this.UIRoleOnMenus;

			if ( null == role )
				return fallback;

			bool isEnabled = this.EnabledResolved;

			AppearancePropFlags flags;
			if ( isBorderColor )
			{
				flags = AppearancePropFlags.BorderColor;
			}
			else if ( isEnabled )
			{
				flags = AppearancePropFlags.ForeColor;
			}
			else
			{
				flags = AppearancePropFlags.ForeColorDisabled;
			}

			AppearanceData appData = new AppearanceData( );

			// The hot-tracked state resolves first; the Normal state then fills only the flags
			// still unresolved.
			if( isHotTracked )
				role.ResolveAppearance( ref appData, ref flags, AppStyling.RoleState.MouseOver );

			role.ResolveAppearance( ref appData, ref flags, AppStyling.RoleState.Normal );

			if ( flags != 0 )
				return fallback;

			if ( isBorderColor )
				return appData.BorderColor;
			else if ( isEnabled )
				return appData.ForeColor;
			else
				return appData.ForeColorDisabled;
		}

			#endregion // GetImageMappingColor

		#region GetKeyTipContainer
		internal virtual IKeyTipContainer GetKeyTipContainer()
		{
			// In most cases, the tool is also the container for other tools, so let ToolBase 
			// implement the container interface and just have the tool be the container
			return this as IKeyTipContainer;
		}
		#endregion //GetKeyTipContainer

		#region GetKeyTipLocationInfo
		internal virtual void GetKeyTipLocationInfo(out Point location, out ContentAlignment alignment)
		{
			// Initialize out params
			location = Point.Empty;
			alignment = ContentAlignment.TopLeft;

			ToolBase tool = ToolBeingDisplayed;
			UIElement toolElement = tool.UIElement;
			if (toolElement == null)
				return;

			// Get the tool's rect, in screen coordinates
			Rectangle screenRect = toolElement.Control.RectangleToScreen(toolElement.Rect);

			int y = screenRect.Y;
			// Int32.MinValue marks x as not yet placed.
			int x = Int32.MinValue;

			// Determine where we want to position the key tip based on where this tool is, both owner and style
			if ( tool.OwnerIsMenu                  // Popup menus
				 || tool.OwnerIsApplicationMenuArea // App Menu
				 || tool.OwningToolbarInternal is ApplicationMenuFooterToolbar // App Menu footer toolbar
				 || tool.IsOnBackStage )			// App Menu OpenBackstageTool (popup)
			{
				// Menu-like owners put the key tip at the vertical center of the tool. For
				// example, top 100 and bottom 120 give y = 110.
				y = (screenRect.Top + screenRect.Bottom) / 2;
			}
			else if (tool.OwnerIsRibbonGroup)
			{
				// Get the layout item
				RibbonGroup ownerRibbonGroup = tool.OwningRibbonGroup;
				RibbonGroupLayoutItem layoutItem = ownerRibbonGroup.GetCurrentToolLayout(false);
				if (layoutItem != null)
				{
					// Position the key tip in the center Y of the tool's row
					y = ownerRibbonGroup.GetKeyTipCenterLine(layoutItem.GetKeyTipToolRowNumber(tool));

					// Large ribbon tools center the tip horizontally, while other sizes align it
					// middle-left on the row's center line.
					if (tool.CurrentToolSizeInfo.Equals(RibbonToolSizeInfo.Large))
					{
						x = (screenRect.Left + screenRect.Right) / 2;
						alignment = ContentAlignment.MiddleCenter;
					}
					else
					{
						alignment = ContentAlignment.MiddleLeft;
					}
				}
			}

			// If we haven't yet placed the key tip, position it to the center of the tool image, if available (Ex. to the center of a QAT item)
			if (x == Int32.MinValue)
			{
				// If we have an image rect, position the x coordinate at the center of the image; e.g. QAT
				Rectangle imageRect = this.GetImageRect();
				// With no image, or on the application menu footer, the tip is centered on the
				// tool. Otherwise it is centered on the image.
				if (imageRect.IsEmpty || tool.OwningToolbarInternal is ApplicationMenuFooterToolbar)
				{
					x = (screenRect.Left + screenRect.Right) / 2;
				}
				else
				{
					x = (imageRect.Left + imageRect.Right) / 2;

					// In the 2010 content area, the tip sits 2 pixels above the tool at the
					// image's right edge.
					if (tool.OwnerIsApplicationMenu2010ContentArea)
					{
						y = screenRect.Top - 2;
						x = imageRect.Right;
						alignment = ContentAlignment.TopCenter;
					}
					else if (tool.IsOnBackStage)
					{
						// Give special treatment to the Options button and position the 
						// KeyTip underneath with a right-aligned origin
						PopupMenuItemUIElement popupMenuItemElement = toolElement as PopupMenuItemUIElement;
						if (popupMenuItemElement != null)
						{
							bool imageIsLeft = false;
							popupMenuItemElement.GetImageRect(out imageIsLeft);

							// On the backstage, the tip goes below the item and takes its
							// alignment from the image side. An image on the right puts x at the
							// image's left edge.
							if (imageIsLeft)
							{
								alignment = ContentAlignment.BottomLeft;
							}
							else
							{
								x = imageRect.Left;
								alignment = ContentAlignment.BottomRight;
							}
						}						
					}
				}
			}

			// Return the result
			location = new Point(x, y);
		}
		#endregion //GetKeyTipLocationInfo

		#region GetKeyTipProviders
		internal virtual IKeyTipProvider[] GetKeyTipProviders()
		{
			return new IKeyTipProvider[] { ToolBeingDisplayed };
		}
		#endregion //GetKeyTipProviders	
		#endregion // Internal Methods
	}
	#endregion // ToolBase
}
