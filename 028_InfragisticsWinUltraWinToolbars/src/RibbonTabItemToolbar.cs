/*
 * Models the toolbar in a ribbon's tab item area. It reports its own size, visibility, padding and
 * appearance, and it sets the keyboard, accessibility and UI Automation order of its tools. Width
 * and Height both run LayoutToolbar, which measures again only when the toolbars manager's
 * ToolLayoutVersion differs from the cached version. It limits the width to the room the ribbon
 * container leaves beside the tabs. Resolved values come from a lazily created settings-resolved
 * object that reads the lazily created Settings. GetNextTool and GetPreviousTool walk a fixed
 * order: pin button, regular tools, then the minimize, restore and close tools of a maximized MDI
 * child.
 */
using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A special <see cref="UltraToolbarBase"/> derivative for the tab item area toolbar of a <see cref="Ribbon"/>
    /// <seealso cref="Ribbon"/>
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class RibbonTabItemToolbar : UltraToolbarBase, IDeserializationCallback
    {
        #region Member Variables

        /// <summary>
        /// Owning ribbon. It is set by the constructor or by Initialize, and OnDispose clears it.
        /// </summary>
        private Ribbon ribbon = null;
        /// <summary>
        /// Created on first access of Settings or by deserialization. Its SubObjectPropChanged
        /// events are routed to OnSubObjectPropChanged.
        /// </summary>
        private RibbonTabItemToolbarSettings settings = null;
        private RibbonTabItemToolbarSettingsResolved settingsResolved = null;

        /// <summary>
        /// Lazily created system tools for the active MDI child. Each is built once and reused
        /// until OnDispose disposes it.
        /// </summary>
        private SystemActionTool closeWindowTool = null;
        private SystemActionTool restoreWindowTool = null;
        private SystemActionTool minimizeWindowTool = null;

        /// <summary>
        /// Size measured by the last layout pass; Width and Height return it.
        /// </summary>
        private Size cachedSize = Size.Empty;
        /// <summary>
        /// True while LayoutToolbar runs, so that Width and Height return the base values instead
        /// of starting the layout again.
        /// </summary>
        private bool layingOutToolbar = false;
        /// <summary>
        /// Manager layout version that the cached size was measured for; -1 marks the layout dirty.
        /// </summary>
        private int toolLayoutVersion = -1;
        /// <summary>
        /// Created only under the Office2010 style, on first access of RibbonPinButtonTool.
        /// </summary>
        private RibbonPinButtonTool ribbonPinButtonTool;

        #endregion Member Variables

        #region Constructor

        internal RibbonTabItemToolbar(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

		/// <summary>
		/// CLR deserialization ctor (do not remove as it will break deserialization)
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected RibbonTabItemToolbar( SerializationInfo info, StreamingContext context ) 
			: base( info, context )
		{
			// Only the Settings entry is read here; other entries are left to the base
			// constructor. The change handler for the settings is hooked later, in
			// IDeserializationCallback.OnDeserialization.
			SerializationInfoEnumerator serializationEnumerator = info.GetEnumerator();

			// loop over each serialized member
			while ( serializationEnumerator.MoveNext() )
			{
				SerializationEntry entry = serializationEnumerator.Current;
				string Prop_Name = entry.Name;
				switch ( Prop_Name )
				{
					case "Settings":
						this.settings = (RibbonTabItemToolbarSettings)Utils.DeserializeProperty( entry, typeof(RibbonTabItemToolbarSettings), this.settings );
						break;
				}
		
			}		
		}

        #endregion Constructor

        #region Base Class Overrides

        #region AccessibilityNotifyClientsInternal

        internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            // Accessibility notifications go through the ribbon's container control; when there is
            // no container, the event is dropped.
            UltraToolbarsDockArea ribbonContainer = this.Ribbon.RibbonContainer;

            if (ribbonContainer != null)
                ribbonContainer.AccessibilityNotifyClientsInternal(accEvent, childID);
        } 

        #endregion //AccessibilityNotifyClientsInternal

        #region AccessibleParent

        internal override System.Windows.Forms.AccessibleObject AccessibleParent
        {
            get
            {
                return this.Ribbon.AccessibilityObject;
            }
        }

        #endregion AccessibleParent

        #region AllowCustomizeResolved

        internal override bool AllowCustomizeResolved
        {
            get
            {
                // if the customizer is not attached to the ribbon then return false
                // to avoid customizing the regular toolbars/menus
                UltraToolbarsManager tm = this.ToolbarsManager;
                // ToolbarsManager also returns null while the manager is initializing, so
                // customization is refused during that time too.
                if (tm == null)
                    return false;
                return tm.CanCustomizerAffectRibbon;
            }
        }

        #endregion AllowCustomizeResolved

        #region AreTransitionsEnabled

        internal override bool AreTransitionsEnabled
        {
            get
            {
                // Transitions apply only if the manager's resolved transition areas include the
                // RibbonTools flag.
                return this.ToolbarsManager != null && (this.ToolbarsManager.TransitionAreasResolved & ToolbarTransitionAreas.RibbonTools) != 0;
            }
        }

        #endregion //AreTransitionsEnabled

        #region CanBeDragged

        internal override bool CanBeDragged
        {
            get
            {
                // a Ribbon toolbar can only be dragged destructively 
                // and the tab item one can't be dragged that way
                // (ditto for the QAT toolbar)
                return false;
            }
        }

        #endregion //CanBeDragged

        #region Clone

        internal override UltraToolbarBase Clone()
        {
            // Cloning is not supported; callers get NotSupportedException.
            throw new NotSupportedException(SR.GetString("RibbonTabItemToolbarCantBeCloned"));
        }

        #endregion Clone

        #region CloseWindowTool

        internal override SystemActionTool CloseWindowTool
        {
            get
            {
                // Without a manager or its system menu there are no MDI system tools, so null is
                // returned before anything is created.
                if (this.ToolbarsManager == null)
                    return null;
                if (this.ToolbarsManager.SystemMenu == null)
                    return null;

                // Unlike the minimize and restore tools, the close tool does not need a maximized
                // MDI child.
                if (this.closeWindowTool == null)
                    this.closeWindowTool = new SystemActionTool(
                                                        String.Empty
                                                      , this
                                                      , NativeMethods.SC_CLOSE
                                                      , false
                                                      , null);

                return closeWindowTool;
            }
        }


        #endregion CloseWindowTool

        #region ExtraTools

        internal override ToolBase[] ExtraTools
        {
            get 
            {
                // The result has zero or one entries: the new-tool placeholder of the tools
                // collection when there is one.
                int count = 0;
                ToolBase newPlaceholder = this.Tools.NewToolPlaceHolder;
                if (newPlaceholder != null)
                    count++;

                ToolBase[] extras = new ToolBase[count];
                int index = 0;
                if (newPlaceholder != null)
                    extras[index++] = newPlaceholder;

                return extras;
            }
        }

        #endregion ExtraTools

        #region Height

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int Height
        {
            get
            {
                // During layout the base height is returned, so the measuring code does not start
                // LayoutToolbar again.
                if (layingOutToolbar)
                    return base.Height;

                // Measures again only if the manager's layout version changed; otherwise the
                // cached size is used.
                this.LayoutToolbar();

                return this.cachedSize.Height;
            }
        }

        #endregion Height

        #region Key

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        #endregion //Key

        #region GetObjectData

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
			if ( this.ShouldSerializeSettings()   ) 
				Utils.SerializeProperty( info, "Settings", this.settings );
			
			base.GetObjectData (info, context);
        }

        #endregion GetObjectData

        #region Initialize

        internal override void Initialize(object owner)
        {
            // If owner is not a Ribbon, the as cast leaves ribbon null.
            Ribbon ownerTB = owner as Ribbon;
            this.ribbon = ownerTB;		
            base.Initialize(owner);
            // Settings created by deserialization get their owner attached after the base
            // initialization.
            if ( null != this.settings )
                this.settings.Initialize( this );
        }

        #endregion Initialize

        #region MinimizeWindowTool

        internal override SystemActionTool MinimizeWindowTool
        {
            get
            {
                if (this.ToolbarsManager == null)
                    return null;
                if (this.ToolbarsManager.SystemMenu == null)
                    return null;

                // The tool exists only when the active MDI child is maximized and shows a minimize
                // or maximize box. Otherwise null is returned, and an already created tool is kept
                // for later.
                if  (!(this.ToolbarsManager.ActiveMdiChildForm != null &&
                        this.ToolbarsManager.ActiveMdiChildForm.WindowState == FormWindowState.Maximized &&
                        (this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox ||
                        this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox)))
                    return null;

                if (this.minimizeWindowTool == null)
                    this.minimizeWindowTool = new SystemActionTool(
                                                        String.Empty
                                                      , this
                                                      , NativeMethods.SC_MINIMIZE
                                                      , false
                                                      , null);

                return this.minimizeWindowTool;
            }
        }

        #endregion MinimizeWindowTool

        #region Navigate

        internal override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            switch (navdir)
            {
                // The toolbar exposes no accessible children of its own, so child navigation
                // returns null.
                case AccessibleNavigation.FirstChild:
                case AccessibleNavigation.LastChild:
                    return null;

                // Directional and sequential moves are passed to the ribbon, which places the tab
                // item toolbar among its other parts.
                case AccessibleNavigation.Up:
                case AccessibleNavigation.Down:
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Right:
                case AccessibleNavigation.Next:
                case AccessibleNavigation.Previous:
                    return this.ribbon.Navigate(RibbonAccessibleChildItem.TabItemToolbar, navdir);

                default:
                    return null;
            }
        }

        #endregion Navigate

		#region OnCustomizeMode[Begin/End]

		internal override void OnCustomizeModeBegin()
		{
			// Entering or leaving customize mode can change what is laid out, so the cached size
			// is invalidated before the base handles the switch.
			this.DirtyLayout();
			base.OnCustomizeModeBegin();
		}

		internal override void OnCustomizeModeEnd()
		{
			this.DirtyLayout();
			base.OnCustomizeModeEnd();
		}
		#endregion //OnCustomizeMode[Begin/End]

        #region OnDispose

        /// <summary>
        /// Called when the control is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Unhooks the settings handler before disposing the settings. It then disposes each
            // lazily created tool and clears the references.
            base.OnDispose();
            if (this.settings != null)
            {
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.settings.Dispose();
                this.settings = null;
            }

            if (this.closeWindowTool != null)
            {
                this.closeWindowTool.Dispose();
                this.closeWindowTool = null;
            }

            if (this.restoreWindowTool != null)
            {
                this.restoreWindowTool.Dispose();
                this.restoreWindowTool = null;
            }

            if (this.minimizeWindowTool != null)
            {
                this.minimizeWindowTool.Dispose();
                this.minimizeWindowTool = null;
            }

            if (this.ribbonPinButtonTool != null)
            {
                this.ribbonPinButtonTool.Dispose();
                this.ribbonPinButtonTool = null;
            }

            this.settingsResolved = null;
            this.ribbon = null;
        }

        #endregion OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property has been set on a sub object owned by this owner.
        /// </summary>
        /// <param name="propChange">Information about what object owns the property and what property was set.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Any sub-object change may alter tool sizes, so the layout is marked dirty before the
            // change is passed on.
            this.DirtyLayout();

            // Changes from the settings object are raised again as a Settings change on this
            // toolbar; all others go to the base handling.
            if (propChange.Source == this.settings)
            {
                this.NotifyPropChange(PropertyIds.Settings, propChange);
            } 
            else
                base.OnSubObjectPropChanged(propChange);
        }

        #endregion OnSubObjectPropChanged

        #region PaddingTopResolved

        internal override int PaddingTopResolved
        {
            get
            {
                // Padding comes from the settings-resolved object, where an unset value of -1
                // resolves to 0.
                return this.SettingsResolved.PaddingTopResolved;
            }
        }

        #endregion PaddingTopResolved

        #region PaddingBottomResolved

        internal override int PaddingBottomResolved
        {
            get
            {
                return this.SettingsResolved.PaddingBottomResolved;
            }
        }

        #endregion PaddingBottomResolved

        #region PaddingLeftResolved

        internal override int PaddingLeftResolved
        {
            get
            {
                return this.SettingsResolved.PaddingLeftResolved;
            }
        }

        #endregion PaddingLeftResolved

        #region PaddingRightResolved

        internal override int PaddingRightResolved
        {
            get
            {
                return this.SettingsResolved.PaddingRightResolved;
            }
        }

        #endregion PaddingRightResolved

        #region Reset

        /// <summary>
        /// Resets all members to their default values.
        /// </summary>
        public override void Reset()
        {
            // The field is checked first so that Reset does not create a settings object just to
            // reset it.
            if (null != this.settings)
                this.Settings.Reset();

            base.Reset();
        }

        #endregion

        #region ResolveDefaultAppearance

        internal override void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Each requested back property gets a transparent or no-gradient default. Its flag is
            // then cleared with XOR, which only removes it because the flag was just confirmed
            // set, so later resolution steps skip it. Example: requesting BackColor and
            // BackGradientStyle sets both and leaves neither flag set.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearance.BackColor = Color.Transparent;
                requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
            {
                appearance.BackColor2 = Color.Transparent;
                requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
            {
                appearance.BackGradientStyle = GradientStyle.None;
                requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
            }
        }

        #endregion ResolveDefaultAppearance

        #region RestoreWindowTool

        internal override SystemActionTool RestoreWindowTool
        {
            get
            {
                if (this.ToolbarsManager == null)
                    return null;
                if (this.ToolbarsManager.SystemMenu == null)
                    return null;
 
                // Same condition as MinimizeWindowTool: a maximized active MDI child with a
                // minimize or maximize box.
                if  (!(this.ToolbarsManager.ActiveMdiChildForm != null &&
                        this.ToolbarsManager.ActiveMdiChildForm.WindowState == FormWindowState.Maximized &&
                        (this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox ||
                        this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox)))
                    return null;

                if (this.restoreWindowTool == null)
                    this.restoreWindowTool = new SystemActionTool(
                                                        String.Empty
                                                      , this
                                                      , NativeMethods.SC_RESTORE
                                                      , false
                                                      , null);

                return this.restoreWindowTool;
            }
        }

        #endregion RestoreWindowTool

        #region RestrictToolToToolbarWidth

        internal override bool RestrictToolToToolbarWidth
        {
            get
            {
                // Tools on this toolbar are limited to the width the toolbar is given, which
                // LayoutToolbar caps by the room in the tab area.
                return true;
            }
        }

        #endregion RestrictToolToToolbarWidth

        #region RibbonPinButtonTool

        internal override RibbonPinButtonTool RibbonPinButtonTool
        {
            get
            {
                if ( this.ToolbarsManager == null )
                    return null;

                // The pin button is used only under the Office2010 style. Under any other style
                // null is returned, though an already created instance is kept.
                if ( this.ToolbarsManager.StyleResolved != ToolbarStyle.Office2010 )
                    return null;

                if ( this.ribbonPinButtonTool == null )
                    this.ribbonPinButtonTool = new RibbonPinButtonTool( this );

                return this.ribbonPinButtonTool;
            }
        }

        /// <summary>
        /// Returns the pin button only when it exists and, where requested, is visible and can be
        /// activated. GetNextTool, GetPreviousTool and the UI Automation stub use it to place the
        /// pin button first.
        /// </summary>
        private RibbonPinButtonTool GetPinButtonTool( bool checkVisible, bool checkSelectable )
        {
            RibbonPinButtonTool ribbonPinButtonTool = this.RibbonPinButtonTool;

            if ( ribbonPinButtonTool == null )
                return null;

            if (checkVisible && !ribbonPinButtonTool.VisibleResolved )
                return null;
            
            if ( checkSelectable && !ribbonPinButtonTool.CanActivate )
                return null;

            return ribbonPinButtonTool;
        }

        #endregion //RibbonPinButtonTool

        #region SettingsInternal

        internal override ToolbarSettingsBase SettingsInternal
        {
            get
            {
                return this.Settings;
            }
        }

        #endregion //SettingsInternal

        #region ShouldReparentContainedControlsOnMerge

        internal override bool ShouldReparentContainedControlsOnMerge
        {
            get
            {
                // Base class handles ReparentContainedControlsOnMerge
                if (base.ShouldReparentContainedControlsOnMerge)
                    return true;

                // we need to check for controlcontainertools since that will always
                // reparent their contained controls on merge
                ToolEnumerator enumerator = this.Tools.GetEnumerator();

                // The enumerator is disposed in finally, which also runs on the early return when
                // a container tool is found.
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ToolBase localTool = enumerator.Current;

                        if (localTool is ControlContainerTool)
                            return true;
                    }
                }
                finally
                {
                    
                    IDisposable disp = enumerator as IDisposable;
                    if (null != disp)
                        disp.Dispose();
                }

                return false;
            }
        }

        #endregion //ShouldReparentContainedControlsOnMerge

        #region ShouldSerialize

        /// <summary>
        /// Returns true if there are any non-default properties set on the UltraToolbar
        /// </summary>
        /// <returns>True if there are any non-default properties set.</returns>
        public override bool ShouldSerialize()
        {
            // Non-default settings make the toolbar worth serializing even when the base has
            // nothing to write.
            return base.ShouldSerialize() || this.ShouldSerializeSettings();
        }

        #endregion ShouldSerialize

        #region ShowToolTipsResolved
		
        internal override bool ShowToolTipsResolved
        {
            get
            {
                // Tool tips follow Settings.ShowToolTips when it is set; otherwise they follow the
                // manager's ShowToolTips, and they default to true.
                return this.SettingsResolved.ShowToolTipsResolved;
            }
        }

        #endregion ShowToolTipsResolved

        #region ToolbarsManager

        public override UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // A manager that is still initializing is reported as null, so every caller that
                // checks for a manager also waits out initialization.
                UltraToolbarsManager tm = this.ribbon.ToolbarsManager;

                if ( tm == null || tm.Initializing )
                    return null;

                return tm;
            }
        }

        #endregion ToolbarsManager

        #region ToolDisplayStyleResolved

        internal override ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                // An unset ToolDisplayStyle resolves to ImageOnlyOnToolbars.
                return this.SettingsResolved.ToolDisplayStyleResolved;
            }
        }

        #endregion ToolDisplayStyleResolved

        #region ToolbarType

        internal override ToolbarType ToolbarType
        {
            get
            {
                return Infragistics.Win.UltraWinToolbars.ToolbarType.TabItemAreaToolbar;
            }
        }

        #endregion ToolbarType

        #region ToolSpacingResolved

        internal override int ToolSpacingResolved
        {
            get
            {
                return this.SettingsResolved.ToolSpacingResolved;
            }
        }

        #endregion ToolSpacingResolved

        #region UIElement

        internal override Type UIElementType
        {
            get
            {
                return typeof(ToolbarUIElement);
            }
        }

        #endregion UIElement

        #region UIRole

		/// <summary>
		/// Gets the UI role of the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">In most circumstances, the object returned will be the <see cref="UIRoleToolbar"/> object 
		/// instance contained by the UltraToolbarsManager.UIRoleToolbar property. However, object can expose a
		/// per-instance UIRole. For example, it is possible to assign a <see cref="UIRoleBanner"/> instance to
		/// the UltraStatusBar.UIRole property.</para>
		/// </remarks>
		/// <seealso cref="UIRoleToolbar"/>
		/// <seealso cref="UIRoleBanner"/>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // The app-styling role is looked up from the manager; with no manager, or while it
                // is initializing, there is no role.
                UltraToolbarsManager manager =this.ToolbarsManager;
                if (manager != null)
                    return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonTabItemToolbar);
                else
                    return null;
            }
        }

        #endregion UIElement

        #region UseLargeImagesResolved

        internal override bool UseLargeImagesResolved
        {
            get
            {
                // An unset UseLargeImages falls back to the manager's
                // UseLargeImagesOnToolbarResolved, and to false without a manager.
                return this.SettingsResolved.UseLargeImagesResolved;
            }
        }

        #endregion UseLargeImagesResolved

        #region VisibleResolvedInternal

        internal override bool VisibleResolvedInternal
        {
            get
            {
                // Visible only if the toolbar and the ribbon are both visible and there is
                // something to show: tab item area buttons, or at least one tool whose
                // VisibleResolved is true.
                if (this.IsVisible == false)
                    return false;

                if (this.ribbon.VisibleResolved == false)
                    return false;

                // Any nonzero TabItemAreaButtons value keeps the toolbar visible even when it has
                // no tools.
                if (this.ribbon.TabItemAreaButtons != 0)
                    return true;

                if (this.HasTools)
                {
                    for (int i = 0, count = this.Tools.Count; i < count; i++)
                    {
                        if (this.Tools[i].VisibleResolved)
                            return true;
                    }
                }

                return false;
            }
        }

        #endregion //VisibleResolvedInternal

        #region Width

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int Width
        {
            get
            {
                // As in Height, a layout in progress falls back to the base width.
                if (layingOutToolbar)
                    return base.Width;

                this.LayoutToolbar();

                return this.cachedSize.Width;
            }
        }

        #endregion Width

        #endregion Base Class Overrides

        #region Properties

        #region Ribbon

        /// <summary>
        /// The Ribbon that this toolbar is associated with
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Ribbon Ribbon
        {
            get
            {
                return this.ribbon;
            }
        }
        #endregion Ribbon

        #region Settings

        /// <summary>
        /// Returns the RibbonTabItemToolbarSettings object that controls the behaviors of the RibbonTabItemToolbar.
        /// </summary>
		[LocalizedDescription("LD_RibbonTabItemToolbar_P_Settings")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public RibbonTabItemToolbarSettings Settings
        {
            get
            {
                // Created on first read and subscribed at once, so its property changes dirty the
                // layout and are raised again through OnSubObjectPropChanged.
                if (this.settings == null)
                {
                    this.settings = new RibbonTabItemToolbarSettings( this );
                    this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.settings;
            }
        }

		/// <summary>
		/// Returns true if the object property is not set to its default value.
		/// </summary>
		/// <returns>True if should serialize Settings property</returns>
		protected bool ShouldSerializeSettings()
		{
			// Reads the field, not the property, so checking serialization never creates a
			// settings object.
			return this.settings != null && this.settings.ShouldSerialize();
		}
        #endregion Settings

        #region Methods

        /// <summary>
        /// Resets the Settings property to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSettings()
        {
            // There is nothing to reset when no settings object exists yet.
            if (null != this.settings)
                this.settings.Reset();
        }

        #endregion Methods

        #region SettingsResolved

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		[Browsable(false)]
        public RibbonTabItemToolbarSettingsResolved SettingsResolved
        {
            get
            {
                // Created once and kept. It reads Settings and the manager on every access, so it
                // holds no values of its own.
                if (null == this.settingsResolved)
                    this.settingsResolved = new RibbonTabItemToolbarSettingsResolved(this);

                return this.settingsResolved;
            }
        }

        #endregion SettingsResolved
        #region Internal

		internal void DirtyLayout()
		{
			// Setting -1 makes the next Width or Height measure again, unless the manager's
			// version is itself -1. With no manager, LayoutToolbar compares the field with itself
			// and skips the measurement.
			this.toolLayoutVersion = -1;
		}
        #endregion Internal
        #endregion Properties

        #region Private/Internal Methods

        /// <summary>
        /// Collects, in order, the minimize, restore and close tools that currently exist, sizing
        /// the array with a first counting pass. Example: a maximized MDI child with a minimize box
        /// and a system menu yields all three tools; with no maximized child only the close tool is
        /// returned.
        /// </summary>
        private ToolBase[] GetMdiTools()
        {
            int count = 0;
            bool hasMinimize = this.MinimizeWindowTool != null;
            if (hasMinimize)
                count++;

            bool hasRestore = this.RestoreWindowTool != null;
            if (hasRestore)
                count++;

            bool hasClose = this.CloseWindowTool != null;
            if (hasClose)
                count++;

            ToolBase[] tools = new ToolBase[count];
            int index = 0;
            if (hasMinimize)
                tools[index++] = this.MinimizeWindowTool;

            if (hasRestore)
                tools[index++] = this.RestoreWindowTool;

            if (hasClose)
                tools[index++] = this.CloseWindowTool;

            return tools;
        }

        /// <summary>
        /// Returns the tool after startAtTool in the order pin button, regular tools, MDI system
        /// tools, or null when nothing follows. A null start returns the pin button when it
        /// qualifies.
        /// </summary>
        internal ToolBase GetNextTool(ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly)
        {
            ToolBase retTool = null;
            
            ButtonTool pinButtonTool = this.GetPinButtonTool(visibleToolsOnly, selectableToolsOnly);
            if (startAtTool == null && pinButtonTool != null)
                return pinButtonTool;
            
            // The regular collection is searched first; its result is null when it holds no later
            // qualifying tool.
            if (this.Tools.Count > 0)
            {
                    retTool = this.Tools.GetNextTool(startAtTool, visibleToolsOnly, selectableToolsOnly, false, false);
            }

            // Always check the mdi system tools, because if we don't find a tool
            // in the regular tools collection we want to wrap around and start
            // with the system tools.
            if (retTool == null)
            {
                ToolBase[] tools = this.GetMdiTools();
                for (int i = 0; i < tools.Length; i++)
                {
                    // Reaching the start tool clears it, so the next eligible entry is returned.
                    // Example: starting at the minimize tool returns the restore tool if that tool
                    // is visible and selectable.
                    if (startAtTool == tools[i])
                    {
                        startAtTool = null;
                        continue;
                    }

                    // While a start tool with a negative Index has not been matched, earlier
                    // entries are skipped. A start tool from the regular collection does not block
                    // the scan, so the first eligible system tool follows the last regular tool.
                    if (startAtTool != null && startAtTool.Index < 0)
                        continue;

                    ToolBase tool = tools[i];
                    // Being selectable here also needs EnabledResolved, not only CanActivate.
                    if (visibleToolsOnly && !tool.VisibleResolved ||
                        selectableToolsOnly && (!tool.CanActivate || !tool.EnabledResolved))
                    {
                        continue;
                    }

                    retTool = tool;
                    break;
                }
            }
            return retTool;
        }

        /// <summary>
        /// Walks the same order backwards: system tools from close toward minimize, then regular
        /// tools, then the pin button. It returns null when the start is the pin button itself.
        /// </summary>
        internal ToolBase GetPreviousTool(ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly)
        {
            ToolBase retTool = null;

            ButtonTool pinButtonTool = GetPinButtonTool(visibleToolsOnly,selectableToolsOnly);
            // The pin button is first in the order, so nothing comes before it.
            if (pinButtonTool != null && startAtTool == pinButtonTool)
                return null;

            // System tools are scanned only when starting from the end (null) or from a tool with
            // a negative Index; a regular start tool goes straight to the collection.
            if (startAtTool == null || startAtTool.Index < 0)
            {
                ToolBase[] tools = this.GetMdiTools();
                for (int i = tools.Length - 1; i >= 0; i--)
                {
                    if (startAtTool == tools[i])
                    {
                        // Once the start tool is matched, the next earlier eligible system tool is
                        // taken. If none is eligible, startAtTool stays null and the regular
                        // collection is searched with a null start.
                        startAtTool = null;
                        continue;
                    }

                    if (startAtTool != null)
                        continue;

                    ToolBase tool = tools[i];
                    if (visibleToolsOnly && !tool.VisibleResolved ||
                        selectableToolsOnly && (!tool.CanActivate || !tool.EnabledResolved))
                    {
                        continue;
                    }

                    retTool = tool;
                    break;
                }
            }

            if (retTool == null)
            {
                if (this.Tools.Count > 0)
                    retTool = this.Tools.GetPreviousTool(startAtTool, visibleToolsOnly, selectableToolsOnly, false, false);
            }

            // Falls back to the pin button when nothing else comes before the start.
            if (retTool == null && pinButtonTool != null)
                return pinButtonTool;

            return retTool;
        }

        /// <summary>
        /// Measures the toolbar into cachedSize. The width given to the tool area measurement is
        /// the ribbon container's extent, minus the tab items' left inset, minus the minimum tab
        /// area width the ribbon keeps. With no container the width is unlimited.
        /// </summary>
        private void LayoutToolbar()
        {
            this.layingOutToolbar = true;

            // With no manager, the version equals the cached one, so no measurement happens.
            int layoutVersion = this.ToolbarsManager != null ? this.ToolbarsManager.ToolLayoutVersion : this.toolLayoutVersion;
			
			if ( layoutVersion != this.toolLayoutVersion )
			{
				this.toolLayoutVersion = layoutVersion;

                int pixelsPerRow = int.MaxValue;

                Control ribbonContainer = this.ribbon.RibbonContainer;

                if (ribbonContainer != null)
                {
                    // we don't want to let the tab item area toolbar grow 
                    // beyond the right margin of the tab item elements 
                    // so we need to limit the pixels we pass to ToolAreaInformation 
                    // by the right insets of that element
                    int pixelWidth = this.ribbon.RibbonContainerExtent - this.ribbon.TabItemElementHorizontalInsetLeft;

                    // don't let them collapse the bottom moat area of the tab items area
                    // by making sure we leave the specificed amount of space
                    int pixelsUsed = this.ribbon.Metrics.MinAvailableTabAreaWidth;

                    // Example: an extent of 800, a left inset of 10 and a minimum tab area width
                    // of 300 give 490 pixels for this toolbar. A negative result passes through
                    // Math.Min unchanged.
                    int pixelsRemaining = pixelWidth - pixelsUsed;

                    pixelsPerRow = Math.Min(pixelsPerRow, pixelsRemaining);
                }
    
                // Tool widths are adjusted to the row width before measuring.
                this.AdjustToolWidths(pixelsPerRow);

                // Height is unbounded, so only the width limits the measured size.
                Rectangle targetArea = new Rectangle(0, 0, pixelsPerRow, int.MaxValue);

				UltraToolbarBase.ToolAreaInformation taI 
					= UltraToolbarBase.ToolAreaInformation.FromToolbar(this, targetArea);

                Size toolbarSize = taI.ToolbarMetrics.Size;

                // Only a real size change dirties the ribbon's available tab area metrics, because
                // this toolbar's size changes how much room the tabs get.
                if (this.cachedSize != toolbarSize)
                {
                    // width have changed
                    this.ribbon.Metrics.Dirty(Infragistics.Win.UltraWinToolbars.Ribbon.RibbonMetricsFlags.MaxAvailableTabAreaSize);

                    this.cachedSize = toolbarSize;
                }
			}

            this.layingOutToolbar = false;
        }
        #endregion Private/Internal Methods

        #region Serialization

		/// <summary>
		/// Called when deserialization of the object graph has completed.
		/// </summary>
        /// <param name="sender">The object that initiated the callback.</param>
        protected virtual void OnDeserialization(object sender)
		{
		}
		#endregion Serialization

        #region IDeserializationCallback Members

        void IDeserializationCallback.OnDeserialization(object sender)
        {
			// Settings rebuilt by deserialization did not pass through the Settings getter, so the
			// change handler is hooked here before the overridable hook runs.
			if ( null != this.settings )
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.OnDeserialization( sender );
        }

        #endregion //IDeserializationCallback Members

        #region ToolbarAccessibleObject Nested Class

        /// <summary>
        /// Provides accessibility information for the RibbonTabItemToolbar control.
        /// </summary>
        public class RibbonTabItemToolbarAccessibleObject : UltraToolbarBase.ToolbarAccessibleObject
        {
            #region Private Members

            private RibbonTabItemToolbar ribbonTabItemToolbar;

            #endregion //Private Members

            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="RibbonTabItemToolbarAccessibleObject"/> class which provides accessibility information for the <see cref="RibbonTabItemToolbar"/> control.
            /// </summary>			
            /// <param name="ribbonTabItemToolbar">The <see cref="RibbonTabItemToolbar"/> for the accessibility object) </param>
            public RibbonTabItemToolbarAccessibleObject(RibbonTabItemToolbar ribbonTabItemToolbar)
                : base(ribbonTabItemToolbar)
            {
                this.ribbonTabItemToolbar = ribbonTabItemToolbar;
            }

            #endregion // Constructor

            #region Base Class Overrides

            #region Name

            public override string Name
            {
                get
                {
                    // The toolbar's AccessibleName is used when it is non-empty; otherwise a
                    // localized default name is returned.
                    string name = this.ribbonTabItemToolbar.AccessibleName;

                    if (name != null && name.Length > 0)
                        return name;

                    return SR.GetString("AccessibleName_RibbonTabItemToolbar");
                }

                set
                {
                    this.ribbonTabItemToolbar.AccessibleName = value;
                }
            }

            #endregion

            #region Parent

            public override AccessibleObject Parent
            {
                get
                {
                    // The parent is the ribbon's accessibility object, the same object the
                    // toolbar's AccessibleParent returns.
                    return this.RibbonTabItemToolbar.Ribbon.AccessibilityObject;
                }
            }

            #endregion

            #endregion //Base Class Overrides

            #region Properties

            #region RibbonTabItemToolbar

            /// <summary>
            /// Gets the <see cref="RibbonTabItemToolbar"/> for the <see cref="RibbonTabItemToolbarAccessibleObject"/>.
            /// </summary>
            public RibbonTabItemToolbar RibbonTabItemToolbar
            {
                get
                {
                    return this.ribbonTabItemToolbar;
                }
            }

            #endregion //RibbonTabItemToolbar

            #endregion //Properties
        }

        #endregion ToolbarAccessibleObject Nested Class

        #region CreateUIAutomationStub override

        /// <summary>
        ///  Creates the <see cref="UltraToolbarBase.UltraToolbarBaseUiaProviderStub"/> which is a strongly typed for the UIAutomation Provider for the UltraToolbarBase.
        /// </summary>
        /// <param name="element">The owning <see cref="UIElement"/></param>
        protected override UltraToolbarBase.UltraToolbarBaseUiaProviderStub CreateUIAutomationStub( Infragistics.Win.UIElement element )
        {
            // Returns the stub subclass that adds the pin button to the automation children.
            return new RibbonTabItemToolbarUiaProviderStub( element );
        }

        #endregion //CreateUIAutomationStub override

        #region RibbonTabItemToolbarUiaProviderStub class

        /// <summary>
        /// The strongly typed UI Automation stub class for <see cref="RibbonTabItemToolbar"/> elements.
        /// </summary>
        public class RibbonTabItemToolbarUiaProviderStub : UltraToolbarBase.UltraToolbarBaseUiaProviderStub
        {
            #region Constructor

            internal RibbonTabItemToolbarUiaProviderStub( Infragistics.Win.UIElement toolbarUIElement) 
                : base( toolbarUIElement )
            {
            }
            #endregion //Constructor

            #region CreateChildStubs override

            /// <summary>
            /// Builds the collection of child FragmentUIAProviderStubs
            /// </summary>
            protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
            {
                // The pin button stub goes at index 0 to match the keyboard order, where the pin
                // button comes before the regular tools.
                List<FragmentUIAProviderStub> childList = base.GetOrderedChildStubList();

                FragmentUIAProviderStub pinStub = this.RibbonPinButtonToolStub;
                if ( pinStub != null )
                    childList.Insert( 0, pinStub );

                return childList;
            }

            #endregion //CreateChildStubs override

            #region Properties

            internal RibbonTabItemToolbar RibbonTabItemToolbar
            {
                get
                {
                    // Null when the owning toolbar is not a RibbonTabItemToolbar.
                    return this.Toolbar as RibbonTabItemToolbar;
                }
            }

            private ToolBase.ToolBaseUiaProviderStub RibbonPinButtonToolStub
            {
                get
                {
                    // Only a visible pin button is exposed; whether it can be activated is not
                    // checked here.
                    RibbonPinButtonTool ribbonPinButtonTool = this.RibbonTabItemToolbar.GetPinButtonTool( true, false );

                    if ( ribbonPinButtonTool == null )
                        return null;

                    return ribbonPinButtonTool.AutomationProviderStub;
                }
            }

            #endregion //Properties
        }

        #endregion //RibbonTabItemToolbarUiaProviderStub class
    }
}
