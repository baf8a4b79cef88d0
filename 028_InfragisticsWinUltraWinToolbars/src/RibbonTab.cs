#region Using directives

using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Shared.Serialization; 
using Infragistics.Win.UltraWinTabs;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonTab Class

    /// <summary>
    /// Represents a tab within the ribbon.
    /// </summary>
    /// <remarks>
    /// <para class="body">The <see cref="RibbonTab"/> object represents a tab within the ribbon.</para>
    /// </remarks>
    /// <seealso cref="ContextualTabGroup"/>
    /// <seealso cref="RibbonGroup"/>
    /// <seealso cref="Ribbon"/>
    /// <seealso cref="UltraToolbarsManager"/>
    [Serializable()]
    [TypeConverterAttribute(typeof(RibbonTab.RibbonTabConverter))]
    public class RibbonTab : KeyedSubObjectBase, ITabItem, 
									ISerializable, 
									IDeserializationCallback,
        							IKeyTipProvider, IKeyTipContainer,
                                    INotificationBadgeSettingsOwner, IProvideUIAutomation
	{
		#region Nested Classes
        
		#region RibbonGroupUITypeEditor

        /// <summary>
        /// Custom UI Type Editor for ribbon tab's ContextualTabGroup property.
        /// </summary>
        public sealed class ContextualTabGroupUITypeEditor : UITypeEditor
        {
            private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;

            /// <summary>
            /// Gets the editor style.
            /// </summary>
            /// <param name="context">Editor context (desinger provided)</param>
            /// <returns>The edit style.</returns>
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
            }

            /// <summary>
            /// Shows editor user interface.
            /// </summary>
            /// <param name="context">Editor context (designer provided data)</param>
            /// <param name="provider">Service provider instance.</param>
            /// <param name="value">Current value.</param>
            /// <returns>New value.</returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (context != null && context.Instance != null && provider != null)
                {
                    this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    if (this.edSvc != null)
                    {
                        ArrayList list = new ArrayList();

                        RibbonTab ribbonTab = context.Instance as RibbonTab;

                        if (ribbonTab == null)
                            return value;

                        Ribbon ribbon = ribbonTab.Ribbon;

                        if (ribbon == null)
                            return value;
						
						// none option
						list.Add(SR.GetString("NoneLiteral"));

						foreach (ContextualTabGroup cg in ribbon.ContextualTabGroups)
							list.Add(cg);

						object[] items = list.ToArray();
						object curSelection = ribbonTab.ContextualTabGroup;
                        
						// The first item is the localized "none" text, which is not a
						// ContextualTabGroup. Choosing it converts to null, which removes the
						// group.
						DropDownListBox box = new DropDownListBox(items, curSelection);
                        
						box.Click += OnListClick;

						this.edSvc.DropDownControl(box);
                        
						// The value changes only when an item was clicked, so closing the
						// drop-down another way keeps the current group.
						if (box.SelectedItem != null && box.WasItemClicked)
							value = box.SelectedItem as ContextualTabGroup;
                    }
                }
                return value;
            }

            private void OnListClick(object sender, EventArgs e)
            {
                if (this.edSvc != null)
                    this.edSvc.CloseDropDown();
            }
        }

		#endregion // RibbonGroupUITypeEditor

        #region RibbonTabConverter Class

        /// <summary>
        /// Converter class used for RibbonTab (used for serializing non-collection based RibbonTab instances).
        /// </summary>
        public class RibbonTabConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Overridden. Can convert to the specified type.
            /// </summary>
            /// <param name="context">Type descriptor context.</param>
            /// <param name="destinationType">Type we are attempting to convert to.</param>
            /// <returns>True if convertible, otherwise base implementation.</returns>
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Overridden. Converts to the specified type.
            /// </summary>
            /// <param name="context">Type descriptor context.</param>
            /// <param name="culture">Culture info.</param>
            /// <param name="value">Value to convert.</param>
            /// <param name="destinationType">Type that we are converting to.</param>
            /// <returns>Converted instance or base implementation if not supported.</returns>
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    //objects that are within a collection will be serialized with the .Add(...) method, so the object
                    //will be initialized with a single parameter constructor where the parameter is the key of the object
                    ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { typeof(string) });
                    RibbonTab c = (RibbonTab)value;
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { c.Key }, false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion //RibbonTabConverter Class

        #region RibbonTabItemAccessibleObject
        /// <summary>
        /// AccessibleObject for a tab item in the ribbon - overrides the AccessibleObject for the ribbon itself.
        /// </summary>
        public class RibbonTabItemAccessibleObject : Infragistics.Win.UltraWinTabs.TabManager.TabItemAccessibleObject
        {
            private Ribbon ribbon = null;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="ribbon"></param>
            /// <param name="tabItem"></param>
            public RibbonTabItemAccessibleObject(Ribbon ribbon, Infragistics.Win.UltraWinTabs.ITabItem tabItem) : base(tabItem, ribbon.TabManager)
            {
                this.ribbon = ribbon;
            }

            /// <summary>
            ///  Retrieves a child object.
            /// </summary>
            /// <param name="index">The zero-based index of the child object.</param>
            /// <returns></returns>
            public override AccessibleObject GetChild(int index)
            {
                // The tab has child content for accessibility only while a minimized ribbon is
                // showing its tab page.
                if (this.ribbon.IsMinimized_Legacy && this.ribbon.IsTabPageInView)
                {
                    return this.ribbon.RibbonGroupAreaAccessibilityObject;
                }
                return null;
            }

            /// <summary>
            /// Requests number of children in the accessible object
            /// </summary>
            /// <returns></returns>
            public override int GetChildCount()
            {
                if (this.ribbon.IsMinimized_Legacy && this.ribbon.IsTabPageInView)
                {
                    // there is only one child - the curent ribbon group area
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Navigate from accessible object
            /// </summary>
            /// <param name="navdir">Navigation Direction</param>
            /// <returns>A new AccessibleObject or a null reference (Nothing in Visual Basic)
            /// if there is no accessible object in the specified direction</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        return this.GetChild(0);

                    case AccessibleNavigation.Next:
                        {
                            // The last visible tab is our last child and the Pager Left button is the row's next sibling.
                            int index = this.ribbon.Tabs.VisibleTabs.Count - 1;
                            if (index >= 0) 
                            {
                                ITabItem tabItemLastVisible = this.ribbon.Tabs.VisibleTabs[index] as ITabItem;
                                if (tabItemLastVisible == this.TabItem)
                                {
                                    return this.ribbon.RibbonTabPagerButtonLeftAccessibilityObject;
                                }
                            }
                        }
                        break;
                }

                return base.Navigate(navdir);
            }
        }
		#endregion // RibbonTabItemAccessibleObject

		#region RibbonGroupMergeOrderComparer Class

		private class RibbonGroupMergeOrderComparer : IComparer
		{ 
			#region IComparer Members

			public int Compare(object x, object y)
			{
				RibbonGroup childGroup = x as RibbonGroup;
				RibbonGroup mergedGroup = y as RibbonGroup;

				// Sorts ascending by resolved merge order; both arguments must be RibbonGroup.
				return childGroup.MergeOrderResolved.CompareTo( mergedGroup.MergeOrderResolved );  
			}

			#endregion
		}

		#endregion // RibbonGroupMergeOrderComparer Class

		#region AppearanceResolution Phase Enum

        internal enum AppearanceResolutionPhase
        {
            Active = 0,
            Selected = 1,
            HotTrack = 2,
            HotTrackSelected = 3,
            Tab = 4,
            Final = 5,
        }
        #endregion //AppearanceResolution Phase Enum

        #region RibbonTabUiaProviderStub class

        internal class RibbonTabUiaProviderStub :
            FragmentUIAProviderStub,
            ISelectionItemProvider,
            IScrollItemProvider
        {
            internal RibbonTabUiaProviderStub(RibbonTab ribbonTab)
                : base(ribbonTab)
            { }

            protected override string CreateAutomationId()
			{
				return this.RibbonTab.Key;
			}

            public override Rectangle GetBoundingRectangle()
			{
				UIElement elem = this.RibbonTab.UIElement;

				// Empty when the tab has no element, for example while the tab area is hidden.
				return null == elem
					? Rectangle.Empty
					: elem.Control.RectangleToScreen( elem.Rect );
			}

            public override ControlType GetControlType()
			{
				return ControlType.TabItem;
			}

            protected internal override string GetDefaultName()
			{
				string name = this.RibbonTab.Caption;

				return string.IsNullOrEmpty( name )
					? base.GetDefaultName()
					: name;
			}

            public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				IRawElementProviderFragment parent = this.GetParent();

				return null == parent
					? null
					: parent.FragmentRoot;
			}

            protected override bool GetIsEnabled()
			{
				return true;
			}

            protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

            protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl( this.GetParent() );
			}

            public override IRawElementProviderFragment GetParent()
			{
				// A tab in a contextual group has the group as its automation parent; otherwise
				// the parent is the tab collection.
				object owner = (object)this.RibbonTab.ContextualTabGroup ?? this.RibbonTab.ParentCollection;
				IProvideUIAutomation provider = owner as IProvideUIAutomation;

				return null == provider
					? null
					: provider.UIAutomationProvider;
			}

			internal RibbonTab RibbonTab
			{
				get { return this.Context as RibbonTab; }
			}

            #region ISelectionItemProvider Members

            void ISelectionItemProvider.AddToSelection()
            {
                RibbonTab rt = this.RibbonTab;
                rt.Ribbon.SelectedTab = rt;
            }

            bool ISelectionItemProvider.IsSelected
            {
                get
                {
                    RibbonTab rt = this.RibbonTab;
                    return rt == rt.Ribbon.SelectedTab;
                }
            }

            void ISelectionItemProvider.RemoveFromSelection()
            {
                // A ribbon always has one selected tab, so deselecting is not supported.
                throw new NotSupportedException();
            }

            void ISelectionItemProvider.Select()
            {
                RibbonTab rt = this.RibbonTab;
                rt.Ribbon.SelectedTab = rt;
            }

            IRawElementProviderSimple ISelectionItemProvider.SelectionContainer
            {
                get
                {
                    var parent = this.Navigate(NavigateDirection.Parent);

                    // if this ribbon tab is in a contextual tab group, then we have a nesting of
                    // two tab collections, so the "standard" call to the base type was not correct
                    if ( this.RibbonTab.ContextualTabGroup != null )
                        parent = parent.Navigate( NavigateDirection.Parent );

                    return parent;
                }
            }

            #endregion // ISelectionItemProvider Members

            #region IScrollItemProvider Members

            void IScrollItemProvider.ScrollIntoView()
            {
                this.RibbonTab.BringIntoView();
            }

            #endregion // IScrollItemProvider Members
        }

        #endregion // RibbonTabUiaProviderStub class

        #endregion //Nested Classes

        #region Constants

        private const bool				DefaultVisible			= true;
        private const string			DefaultCaption			= null;
        private const string			DefaultKeyTip			= null;
        private const int               DEFAULT_MERGEORDER      = 0;

        internal const string MDI_MERGE_RIBBONTAB_PREFIX_KEY = "_mdichild.merge.ribbontab.key_";

        #endregion Constants
        
        #region Member Variables

        private RibbonTabCollection		parentCollection;
		private string					caption					= DefaultCaption;
		private bool					visible					= DefaultVisible;
		private ContextualTabGroup		contextualTabGroup;
		private RibbonGroupCollection	groups;
		private RibbonGroupSettings		groupSettings;
		internal RibbonTabSettings			settings;
		private int						index					= -1;
		private int						visibleIndex			= -1;
		private object					tabItemTag;
		private int						tabGroupIndex			= -1;
		private RibbonTabPageLayoutItem	layout;
		private string					contextualTabGroupKey;
		private int						scrollPosition;
		private string                  keyTip                  = DefaultKeyTip;
		private bool					inherited;
		private bool					hasInheritedGroups;
		private RibbonTabItemAccessibleObject tabItemAccessibleObject;
		private bool					isDefaultNonSelectedHotTrackedAppearance;
		private int						mergeOrder              = DEFAULT_MERGEORDER;
		private bool					isMdiMergeTab;
		private RibbonTab				underlyingTab;
		private RibbonTab               cachedAttachedParentTab;
		private SubObjectPropChangeEventHandler underlyingRibbonTabPropChangedHandler;
		private bool isStockItem;
        private object ribbonCustomizedImage;
        private object ribbonCustomizedStockImage;

        #region NotificationBadgeSettings

        private ToolNotificationBadgeSettings notificationBadgeSettings;

        #endregion // NotificationBadgeSettings

        #region RibbonCustomizationMergedTabKey

        // Backing field for the key used by the ribbon customization logic to 
        // track what specific tabs are "merged", since the MergeOrder is an 
        // inclusive range for any merged content.
        private string                  ribbonCustomizationMergedTabKey;

        #endregion // RibbonCustomizationMergedTabKey

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="RibbonTab"/> instance.
		/// </summary>
		/// <param name="key">The key associated with the instance.</param>
		public RibbonTab(string key) : this(key, key)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="RibbonTab"/> instance.
		/// </summary>
		/// <param name="key">The key associated with the instance.</param>
		/// <param name="caption">The caption displayed within the ribbon tab header.</param>
		public RibbonTab(string key, string caption) : base(key)
		{
			this.caption = caption;
		}

		/// <summary>
		/// Protected constructor
		/// </summary>
		/// <param name="info">The SerializationInfo to use.</param>
		/// <param name="context">The StreamingContext to use. </param>
		protected RibbonTab(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator siEnum = info.GetEnumerator();
			
			while ( siEnum.MoveNext() )
			{
				SerializationEntry entry =  siEnum.Current;

                switch (entry.Name)
                {
                    case "Caption":
                        this.caption = (string)Utils.DeserializeProperty(entry, typeof(string), this.caption);
                        break;
                    
                    case "ContextualTabGroup":
                        this.contextualTabGroup = (ContextualTabGroup)Utils.DeserializeProperty(entry, typeof(ContextualTabGroup), this.contextualTabGroup);
						break;
                    
                    case "ContextualTabGroupKey":
                        this.contextualTabGroupKey = (string)Utils.DeserializeProperty(entry, typeof(string), this.contextualTabGroupKey);
						break;
                    
                    case "GroupSettings":
                        this.groupSettings = (RibbonGroupSettings)Utils.DeserializeProperty(entry, typeof(RibbonGroupSettings), this.groupSettings);
						break;
                    
                    case "Settings":
                        this.settings = (RibbonTabSettings)Utils.DeserializeProperty(entry, typeof(RibbonTabSettings), this.settings);
						break;
                    
                    case "Groups":
						this.groups = (RibbonGroupCollection)Utils.DeserializeProperty( entry, typeof( RibbonGroupCollection ), this.groups );
						break;
                    
                    case "Visible":
                        this.visible = (bool)Utils.DeserializeProperty(entry, typeof(System.Boolean), this.visible);
						break;

					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
                    
                    case "Tag":
						base.DeserializeTag(entry);
						break;

                    case "KeyTip":
			            this.keyTip = (string)Utils.DeserializeProperty(entry, typeof(System.String), this.keyTip);
			            break;


					case "MergeOrder":
						this.mergeOrder = (int)Utils.DeserializeProperty( entry, typeof( System.Int32 ), this.mergeOrder );
						break;

					case "IsMdiMergeTab":
						this.isMdiMergeTab = (bool)Utils.DeserializeProperty( entry, typeof( System.Boolean ), this.isMdiMergeTab );
						break;

					case "IsStockItem":
						this.IsStockItem = (bool)Utils.DeserializeProperty( entry, typeof( System.Boolean ), false );
						break;

					case "RibbonCustomizedImage":
                        this.ribbonCustomizedImage = Utils.DeserializeObjectProperty( entry );
						break;

					case "RibbonCustomizedStockImage":
                        this.ribbonCustomizedStockImage = Utils.DeserializeObjectProperty( entry );
						break;

                    case "RibbonCustomizationMergedTabKey":
                        this.ribbonCustomizationMergedTabKey = (string)Utils.DeserializeProperty(entry, typeof(System.String), this.ribbonCustomizationMergedTabKey);
                        break;

                    case "NonAutogenerateMergeGroupKeys":
                        if ( Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.UsingBinaryFormat )
                            this.nonAutogenerateMergeGroupKeys = (List<string>) Utils.DeserializeObjectProperty( entry );
                        else
                            this.nonAutogenerateMergeGroupKeys = new List<string>( (string[])Utils.DeserializeObjectProperty( entry ) );
                        break;

                    case "NotificationBadgeSettings":
                        this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty( entry, typeof(ToolNotificationBadgeSettings), null );
                        // Only badge settings get their handler here; the others are attached in
                        // OnDeserialization once the graph is complete.
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        break;
                }
			}
		}

        // Initialize a mdi merge tab that should never auto-generate merge content.
        internal RibbonTab(string key, string caption, bool isMdiMergeTab)
            : this(key, caption)
        {
            this.isMdiMergeTab = isMdiMergeTab;
        }
        #endregion Constructors

		#region Properties

		#region Public Properties

        #region AttachedParentTab

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.UltraWinToolbars.RibbonTab"/> to which this instance is attached in the owning <see cref="UltraToolbarsManager"/>'s parent <see cref="UltraToolbarsManager.MdiParentManager">MDI parent manager</see>.
        /// </summary>
        /// <remarks>
        /// <para class ="body">The ribbon tab that is exposed by the MDI parent container is referred to as the 'attached parent tab'. In MDI scenarios, an MDI parent manager
        /// creates merged tabs for each child ribbon tab. However, only one set merged tabs are exposed by the MDI parent manager instance at any given time. The child manager
        /// that is exposing its merge content is referred to as the 'ActiveMdiChildManager" for the given MDI parent manager.</para>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab AttachedParentTab
        {
            get
            {
                // The result is cached until ClearCachedMdiInfo or dispose; a null result is not
                // cached and is searched again on each call.
                if (null == this.cachedAttachedParentTab)
                {
                    UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

                    if (null == toolbarsManager)
                        return null;

                    UltraToolbarsManager mdiParentManager = toolbarsManager.MdiParentManager;

                    // Only the active MDI child's tabs have an attached parent tab; other children
                    // return null.
                    if (null == mdiParentManager || mdiParentManager.ActiveMdiChildManager != toolbarsManager)
                        return null;

                    // First try to find a mdi merged tab that has been merged from this instance.
                    foreach (RibbonTab tab in mdiParentManager.Ribbon.Tabs)
                    {
                        if (tab.UnderlyingTab == this)
                        {
                            this.cachedAttachedParentTab = tab;
                            break;
                        }
                    }

                    if (null == this.cachedAttachedParentTab)
                    {
                        // If no mdi merge tab was found, then look for any tab with the same key.
                        // A developer may have created the target tab manually, to have greater
                        // control of where it is added.
                        string key = this.KeyLowercaseInterned;

                        foreach (RibbonTab tab in mdiParentManager.Ribbon.Tabs)
                        {
                            if (tab.KeyLowercaseInterned == key)
                            {
                                this.cachedAttachedParentTab = tab;
                                break;
                            }
                        }
                    }
                }

                return this.cachedAttachedParentTab;
            }
        } 

        #endregion //AttachedParentTab

        #region Caption
        /// <summary>
        /// Returns or sets a value indicating the caption for the ribbon tab.
        /// </summary>
		/// <remarks>
		/// <para class="body">The text specified by the <b>Caption</b> property is displayed within the tab header within the ribbon.</para>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager"/>
        [LocalizedDescription("LD_RibbonTab_P_Caption")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(DefaultCaption)]
		[Localizable(true)]
        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                if (value != this.caption)
                {
                    this.VerifyCanBeModified();
                    this.caption = value;
                    this.DirtyTabItem(true, true, false);
                    this.NotifyPropChange(PropertyIds.Caption);
                }
            }
        }
        #endregion //Caption

        #region ContextualTabGroup

        /// <summary>
        /// Returns or sets a value indicating the <see cref="ContextualTabGroup"/> to which the ribbon tab belongs.
        /// </summary>
        /// <remarks>
		/// <para class="body">If the ribbon tab does not belong to a <see cref="ContextualTabGroup"/>, this will return null. If the <see cref="RibbonGroup"/> belongs to a 
		/// <see cref="ContextualTabGroup"/>, this will return the contextual tab group.</para>
		/// </remarks>
		/// <seealso cref="RibbonGroup.Tab"/>
        /// <seealso cref="Ribbon.ActiveTabGroup"/>
		/// <seealso cref="Ribbon.ContextualTabGroups"/>
		/// <seealso cref="Ribbon"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_RibbonTab_P_ContextualTabGroup")]
		[DefaultValue(null)]
        [Editor(typeof(ContextualTabGroupUITypeEditor), typeof(UITypeEditor))]
		public ContextualTabGroup ContextualTabGroup
        {
            get
            {
                return this.contextualTabGroup;
            }
            set
            {
                if (value != this.contextualTabGroup)
                {
					// Raises an exception when the group belongs to a different ribbon.
					if (value != null && value.Ribbon != this.Ribbon)
						throw new ArgumentException(SR.GetString("RibbonTab_TabAndGroupMustBelongToSameInstance"));

					this.VerifyCanBeModified();

					// Removes the tab from the old group's list before switching, so a tab is in
					// at most one group's list.
					if (this.ContextualTabGroupIndex >= 0)
						this.contextualTabGroup.Tabs.RemoveAt(this.ContextualTabGroupIndex);

                    this.contextualTabGroup = value;

					// The tab joins the new group's list only once it belongs to a collection;
					// otherwise OnAddedToCollection adds it later.
					if (null != this.contextualTabGroup && null != this.PrimaryCollection && this.ContextualTabGroupIndex < 0)
						this.contextualTabGroup.Tabs.Add(this);

					this.contextualTabGroupKey = value == null ? null : value.Key;

                    // Assigning null during dispose does not raise a change notification.
                    if (!this.Disposed)
                        this.NotifyPropChange(PropertyIds.ContextualTabGroup);
                }
            }
        }
        #endregion //ContextualTabGroup

        #region ContextualTabGroupKey

        /// <summary>
        /// Returns or sets the key of the <see cref="ContextualTabGroup"/>.
        /// </summary>
        /// <seealso cref="ContextualTabGroup"/>
        /// <seealso cref="ContextualTabGroupCollection.IndexOf(string)"/>
        /// <seealso cref="ContextualTabGroup.Key"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        [DefaultValue(null)]
        public string ContextualTabGroupKey
        {
            get
            {
                // The key is re-derived from the live group on every read, so a stored key is
                // overwritten once a group is attached, or cleared while the tab is in a ribbon.
                if (this.contextualTabGroup != null)
                    this.contextualTabGroupKey = this.contextualTabGroup.Key;
                else if (null != this.Ribbon)
                    this.contextualTabGroupKey = null;

                return this.contextualTabGroupKey;
            }
            set
            {
                this.contextualTabGroupKey = value;

                // Setting a key looks the group up immediately. When the tab is not yet in a
                // ribbon, the key is kept and resolved later by Initialize or OnAddedToCollection.
                // An unknown key clears the group.
                this.InitializeSerializedObjectsFromKey();
            }
        }
        #endregion //ContextualTabGroupKey

        #region Groups

        /// <summary>
        /// Returns a <see cref="RibbonGroupCollection"/> containing the groups within this instance.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>Groups</b> collection contains zero or more <see cref="RibbonGroup"/> instances. The groups within this collection are displayed in the order specified in this colletion.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonGroup"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.Ribbon.Tabs"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.Ribbon.ContextualTabGroups"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_RibbonTab_P_Groups")]
        [LocalizedCategory("LC_Behavior")]
        public RibbonGroupCollection Groups
        {
            get
            {
                if (null == this.groups)
                {
                    this.groups = new RibbonGroupCollection(this);
                    this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.groups;
            }
        }

		internal bool HasGroups
		{
			get
			{
				return null != this.groups && this.groups.Count > 0;
			}
		}

		/// <summary>
		/// Returns true if the tabs collection contains any tabs and the Tabs collection should be serialized in code.
		/// </summary>
		/// <returns>True of the tabs collection should be serialized.</returns>
		/// <seealso cref="RibbonTab.Groups"/>
		public bool ShouldSerializeGroups()
		{
            return null != this.groups && this.groups.Count > 0;
		}

		/// <summary>
		/// Clears the <see cref="Groups"/> collection.
		/// </summary>
		/// <seealso cref="RibbonTab.Groups"/>
		public void ResetGroups()
		{
			// In design mode on a tab with inherited groups, only the tab's own groups are
			// removed; inherited ones stay.
			if (null != this.Ribbon && this.Ribbon.IsDesignMode && this.hasInheritedGroups)
			{
				for (int i = this.groups.Count - 1; i >= 0 ; i--)
				{
					if (!this.groups[i].Inherited)
						this.groups.RemoveAt(i);
				}
			}
			else
			if (null != this.groups)
				this.groups.Clear();
		}
        #endregion //Groups

        #region GroupSettings

        /// <summary>
        /// Returns an object that contains settings that apply to all groups within the ribbon tab.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_RibbonTab_P_GroupSettings")]
        [LocalizedCategory("LC_Appearance")]
        public RibbonGroupSettings GroupSettings
        {
            get
            {
                if (null == this.groupSettings)
                {
                    this.groupSettings = new RibbonGroupSettings(this);
                    this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.groupSettings;
            }
        }

		/// <summary>
		/// Determines if a <see cref="RibbonGroupSettings"/> instance has been created.
		/// </summary>
		/// <seealso cref="GroupSettings"/>
		/// <seealso cref="RibbonGroupSettings"/>
		/// <seealso cref="ResetGroupSettings"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasGroupSettings
		{
			get { return null != this.groupSettings; }
		}

		/// <summary>
		/// Returns true if the <see cref="RibbonGroupSettings"/> needs to be serialized.
		/// </summary>
		/// <seealso cref="GroupSettings"/>
		/// <seealso cref="RibbonGroupSettings"/>
		/// <seealso cref="ResetGroupSettings"/>
        public bool ShouldSerializeGroupSettings()
        {
            // Settings not owned by this tab, such as those shared from an underlying tab, are
            // never serialized here.
            return null != this.groupSettings && this.groupSettings.Owner == this && this.groupSettings.ShouldSerialize();
        }

		/// <summary>
		/// Resets the <see cref="RibbonGroupSettings"/> instance and removes it from the <see cref="RibbonTab"/>.
		/// </summary>
		public void ResetGroupSettings()
		{
			if (null != this.groupSettings)
				this.groupSettings.Reset();
		}
        #endregion //GroupSettings

        #region Index
        /// <summary>
        /// Returns the index within the collection to which the instance belongs.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            get
            {
				if (null != this.parentCollection)
				{
					// The cached index is reused only while it still points at this tab; otherwise
					// it is searched again. The result is -1 outside a collection.
					if (this.index < 0 || this.index >= this.parentCollection.Count || this.parentCollection[this.index] != this)
						this.index = this.parentCollection.IndexOf(this);
				}
				else
					this.index = -1;
				
				return this.index;
            }
        }
		#endregion //Index

		#region IsStockItem
		/// <summary>
		/// Returns or sets whether the item has been explicitly marked as a stock item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool IsStockItem
		{
			get 
			{ 
				RibbonTab tab = this.UnderlyingTab;
				return null != tab 
					? tab.IsStockItem 
					: this.isStockItem; 
			}
			set 
			{ 
				// Marking as stock moves the customized image to the stock slot so it is saved as
				// a stock image.
				if (null != this.ribbonCustomizedImage && value)
				{
					this.ribbonCustomizedStockImage = this.ribbonCustomizedImage;
					this.ribbonCustomizedImage = null;
				}

				// A merge tab reads and writes the flag on its underlying child tab.
				RibbonTab tab = this.UnderlyingTab;
				if (null != tab)
					tab.IsStockItem = value;
				else
					this.isStockItem = value; 
			}
		}
		#endregion // IsStockItem

		#region KeyTip
        /// <summary>
        /// Returns or sets the key that will be displayed within the key tip for this tab if key tips are being shown.
        /// </summary>
		/// <remarks>
		/// <para class="body">The standard ribbon tabs will display a numerical key within the keytip by default, but you can substitute a different text.</para>
		/// </remarks>
        [LocalizedDescription("LD_RibbonTab_P_KeyTip")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue(DefaultKeyTip)]
		[Localizable(true)]
		public string KeyTip
        {
			get { return this.keyTip; }
            set
            {
				// May normalize the value before comparing, so a value equal after normalizing
				// raises no change.
				ToolbarsManagerUtilities.ValidateKeyTip(ref value);

				if (value != this.keyTip)
				{
                    this.VerifyCanBeModified();
					this.keyTip = value;
					this.NotifyPropChange(PropertyIds.KeyTip);
				}
            }
        }
		#endregion //KeyTip

		#region Key

		/// <summary>
		/// Returns or sets the key associated with the instance.
		/// </summary>
        [LocalizedDescription("LD_RibbonTab_P_Key")]
		[LocalizedCategory("LC_Data")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Key
		{
			get { return base.Key;  }
			set 
			{
				if ( value != this.Key )
				{
					base.Key = value;

					// Groups are told about the key change so that state derived from their tab's
					// key stays in step.
					for( int i = 0, count = this.Groups.Count; i < count; i++ )
						this.Groups[ i ].OnTabKeyChanged();
				}
			}
		}
		#endregion // Key

		#region MergeOrder

		/// <summary>
		/// Identifies the relative order of a ribbon tab in relation to a tab created by an <see cref="UltraToolbarsManager.MdiParentManager">MDI parent manager</see>.
		/// </summary>
		/// <remarks>
		/// <para class="body">When a ribbon tab created in an MDI child manager is synchronized with an MDI parent manager, the ribbon tab will be merged with any tab 
		/// within the MDI parent manager that has the same case-insensitive key value. A tab merged in this fashion is called the "underlying tab".</para>
		/// <para class="body">The 'attached parent tab' for a ribbon tab is determined as the mdi merged tab within the MDI parent manager's active child in which the underlying tab 
		/// is visible. If there is no mdi merge tab that is associated with the ribbon tab, then the ribbon tab belonging to the parent will be the 
		/// 'attached parent tab' associated with the child ribbon tab. However, in some scenarios there may not be an 'attached parent' for a given 
		/// ribbon tab. Examples include, a child ribbon tab that is not exposed by the root node's active mdi child manager, or the MDI parent manager 
		/// does not have a ribbon tab that has the same case-insensitive key as the child ribbon tab.</para>
		/// <para class="body">If more than one ribbon tab from an MDI child manager will be exposed at the same time, each will be merged with a ribbon tab 
        /// with the same case-insensitive key in the MDI parent manager. The merge order property can be used to specify the actual location in which the 
        /// child ribbon tab will be merged within the exposed set of ribbon tabs within the MDI parent manager. </para>
		/// <para class="body">The display order for tabs that have the same MergeOrder value, is the order the tab is added to the 
        /// <see cref="RibbonTabCollection"/> owned by the <see cref="RibbonTab"/>.</para>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.OwnerForm"/>
		/// <seealso cref="UltraToolbarsManager.MdiParentManager"/>
		/// <seealso cref="UltraToolbarsManager.ActiveMdiChildManager"/>
		/// <seealso cref="RibbonTab.AttachedParentTab"/>
		[LocalizedDescription("LD_RibbonTab_P_MergeOrder")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DEFAULT_MERGEORDER)]
		public int MergeOrder
		{
			get { return this.mergeOrder; }
			set
			{
				if ( value != this.mergeOrder )
				{
					this.VerifyCanBeModified();
					this.mergeOrder = value;
					this.NotifyPropChange( PropertyIds.MergeOrder );
				}
			}
		}
		#endregion // MergeOrder

		#region ParentCollection
        /// <summary>
        /// Returns the collection to which the instance belongs.
        /// </summary>
        /// <seealso cref="RibbonTabCollection"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTabCollection ParentCollection
        {
            get
            {
                return this.parentCollection;
            }
        }
		#endregion //ParentCollection

		#region Ribbon
        /// <summary>
        /// Returns the <see cref="Ribbon"/> displaying content for this tab.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Ribbon Ribbon
        {
			get
			{
				return this.ParentCollection == null ? null : this.ParentCollection.Ribbon;
			}
        }
		#endregion //Ribbon

		#region RibbonCustomizedImage

		/// <summary>
		/// Returns or sets a value that provides the image to display within the ribbon tab.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public object RibbonCustomizedImage
		{
			get { return this.ribbonCustomizedImage; }
			set
			{
				if ( value != this.ribbonCustomizedImage )
				{
					this.ribbonCustomizedImage = value;
				}
			}
		}

		internal bool ShouldSerializeRibbonCustomizedImage()
		{
			return (null != this.RibbonCustomizedImage);
		}

		#endregion // RibbonCustomizedImage

		#region Settings

		/// <summary>
		/// Returns a <see cref="RibbonTabSettings"/> instance providing the tabs display characteristics.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_RibbonTab_P_Settings")]
        [LocalizedCategory("LC_Appearance")]
		public RibbonTabSettings Settings
		{
			get 
            {
                if (null == this.settings)
                {
                    this.settings = new RibbonTabSettings(this);
                    this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.settings; 
            }
		}

        /// <summary>
        /// Determines if a <see cref="RibbonTabSettings"/> has been created for the instance.
        /// </summary>
        /// <seealso cref="RibbonTab.Settings"/>
        /// <seealso cref="RibbonTabSettings"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasSettings
        {
            get { return null != this.settings; }
        }

        /// <summary>
        /// Returns true if the <see cref="RibbonTabSettings"/> owned by the <see cref="RibbonTab"/> should be serialized in code.
        /// </summary>
        /// <returns>True if the <see cref="RibbonTab.Settings"/>needs to be serialized.</returns>
        public bool ShouldSerializeSettings()
        {
            return null != this.settings && this.settings.Owner == this && this.settings.ShouldSerialize();
        }

		/// <summary>
		/// Resets the <see cref="Settings"/>.
		/// </summary>
		/// <seealso cref="Settings"/>
		public void ResetSettings()
		{
            if (null != this.settings)
                this.settings.Reset();
		}

		#endregion //Settings

		#region UIElement
		/// <summary>
        /// Returns the <see cref="UIElement"/> representing the instance.
		/// </summary>
        /// <para class="note">
        /// <b>Note:</b> Getting this prpoerty will cause the Ribbon's UIElement tree to get verified. If the Ribbon's UIElement is null, then the ribbon's UIElement tree 
        /// will get verified, so that it is non-null after referencing this property. This can cause a performance impact in scenarios that consistently access this property.
        /// </para>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIElement UIElement
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                // Null while the tab area is hidden, as well as before the tab is added to a
                // ribbon.
                return null == ribbon || ribbon.IsTabAreaVisible == false
                                    ? null
                                    : ribbon.TabManager.GetUIElement(this);

            }
        }
		#endregion //UIElement

		#region UnderlyingTab

		/// <summary>
		/// Returns the <see cref="RibbonTab"/> in a child <see cref="UltraToolbarsManager"/> that was merged to create this instance.
		/// </summary>
		/// <remarks>
		/// <para class="body"><b>UnderlyingTab</b> will be non-null for ribbon tabs that are created by an <see cref="UltraToolbarsManager.MdiParentManager">MDI parent manager</see>. These ribbon tabs are 
		/// created to represent a ribbon tab owned by the <see cref="UltraToolbarsManager.ActiveMdiChildManager"/>. This is needed to reflect the layering of 
		/// ribbon tabs from the MDI child manager within the MDI parent manager. Because a given ribbon tab may exist within several <see cref="UltraToolbarsManager"/> 
		/// instances, the MDI parent manager will only expose ribbon tabs that belong to the child manager returned by <see cref="UltraToolbarsManager.ActiveMdiChildManager"/>.</para>
		/// <para class="note"><b>Note</b> developers do not typically need to access this property for ribbon tabs merged by an MDI manager for ribbon tabs
		/// exposed within the Ribbon of the MDI parent. The UnderlyingTab property will typically only need to be accessed within the context of the <see cref="UltraToolbarsManager.ActiveMdiChildManager"/>
		/// or the exposed ribbon tabs structure. Access of this property within the collection of ribbon tabs may throw an exception due to the virtual nature of 
		/// their synchronization by the MDI manager.</para>
		/// </remarks>
		/// <seealso cref="UltraToolbarsManager.OwnerForm"/>
		/// <seealso cref="UltraToolbarsManager.MdiParentManager"/>
		/// <seealso cref="UltraToolbarsManager.ActiveMdiChildManager"/>
		/// <seealso cref="UltraToolbarsManager.Ribbon"/>
		/// <seealso cref="RibbonTab.AttachedParentTab"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTab UnderlyingTab
		{
			get { return this.underlyingTab; }
		}

		#endregion // UnderlyingTab

		#region Visible

        /// <summary>
        /// Gets or sets a value that determines if a ribbon tab is displayed.
        /// </summary>
		/// <seealso cref="Visible"/>
		/// <seealso cref="VisibleResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonTab"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
		[LocalizedDescription("LD_RibbonTab_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultVisible)]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set 
			{
				if ( value != this.visible )
				{
					this.VerifyCanBeModified();
					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}
		#endregion //Visible

		#region VisibleIndex
        /// <summary>
        /// Returns the index of the tab within the collection of tabs that are currently visible.
        /// </summary>
        /// <seealso cref="RibbonTab.VisibleIndex"/>
        /// <seealso cref="RibbonTab.VisibleResolved"/>
        /// <seealso cref="RibbonTabCollection"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VisibleIndex
        {
            get
            {
				if (null != this.parentCollection)
				{
					// Same cached-index scheme as Index, applied to the visible tabs. Returns -1
					// when the tab is hidden.
					if (this.visibleIndex < 0 || this.visibleIndex >= this.parentCollection.VisibleTabs.Count || this.parentCollection.VisibleTabs[this.visibleIndex] != this)
						this.visibleIndex = this.parentCollection.VisibleTabs.IndexOf(this);
				}
				else
					this.visibleIndex = -1;
				
				return this.visibleIndex;
            }
        }
		#endregion //VisibleIndex

        #region NotificationBadgeSettings

        /// <summary>
        /// Returns/sets a <see cref="Notifications.NotificationBadgeSettings">NotificationBadgeSettings</see> instance that contains settings related to displaying notification badges on this <see cref="RibbonTab"/> instance.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RibbonTab_P_NotificationBadgeSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolNotificationBadgeSettings NotificationBadgeSettings
        {
            get
            {
                if (this.notificationBadgeSettings == null)
                {
                    this.notificationBadgeSettings = new ToolNotificationBadgeSettings();
                    this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationBadgeSettings;
            }
            set
            {
                if ( this.notificationBadgeSettings != value )
                {
                    if ( this.notificationBadgeSettings != null )
                    {
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler; 
                    }

                    this.notificationBadgeSettings = value;

                    if ( this.notificationBadgeSettings != null )
                    {
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.NotifyPropChange( PropertyIds.NotificationBadgeSettings );
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="NotificationBadgeSettings"/> needs to be serialized.
        /// </summary>
        public Boolean ShouldSerializeNotificationBadgeSettings()
        {
            return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the the <see cref="NotificationBadgeSettings"/> to its default state.
        /// </summary> 
        public void ResetNotificationBadgeSettings()
        {
            this.NotificationBadgeSettings = null;
        }

        #endregion //NotificationBadgeSettings

		#endregion // Public Properties

        #region Internal Properties

        internal bool CanBeModified
		{
			// Only inherited tabs are locked, and only in design mode on a manager; at run time or
			// without a manager any change is allowed.
			get { return false == this.inherited || null == this.ToolbarsManager || false == this.ToolbarsManager.IsDesignMode; }
		}

		internal int ContextualTabGroupIndex
		{
			get 
			{ 
				if (null != this.contextualTabGroup)
				{
					if (this.tabGroupIndex < 0 || this.tabGroupIndex >= this.contextualTabGroup.Tabs.Count || this.contextualTabGroup.Tabs[this.tabGroupIndex] != this)
						this.tabGroupIndex = this.contextualTabGroup.Tabs.IndexOf(this);
				}
				else
					this.tabGroupIndex = -1;
				
				return this.tabGroupIndex; 
			}
		}

		internal void DirtyTabItem(bool invalidate, bool textChanged, bool imageChanged)
        {
            if (null != this.Ribbon)
                this.Ribbon.DirtyTabItem(this, invalidate, textChanged, imageChanged);
        }

		internal bool Inherited
		{
			get { return this.inherited; }
			set 
			{ 
				this.inherited = value;
				
				// Inheriting marks all existing groups as inherited and records that fact for
				// ResetGroups. Setting false does not clear the groups' flags.
				if (value && null != this.groups && this.groups.Count > 0)
				{
					this.hasInheritedGroups = true;
					for (int i = 0; i < this.Groups.Count; i++)
						this.Groups[i].Inherited = true;
				}
			}
		}

		internal bool IsDefaultNonSelectedHotTrackedAppearance
		{
			get { return this.isDefaultNonSelectedHotTrackedAppearance; }
		}

		/// <summary>
		/// Returns true if this is an MDI merge tab that hasn't been merged with a 'real' tab and has been hidden.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsHiddenByMdiMerge
		{
			get 
			{
				// A merge tab with no child tab behind it is hidden.
				if ( this.isMdiMergeTab && null == this.underlyingTab )
					return true;

				return false;
			}
		}

		internal bool IsMdiMergeTab
		{
			get { return this.isMdiMergeTab; }
		}

		internal RibbonTabPageLayoutItem Layout
		{
			get 
			{
				if (null == this.layout)
					this.layout = new RibbonTabPageLayoutItem(this);

				return this.layout;
			}
		}

		internal int MergeOrderResolved
		{
			get
			{
				// A merge tab sorts by the merge order of the child tab it shows.
				if ( null != this.UnderlyingTab )
					return this.UnderlyingTab.mergeOrder;
				
				return this.mergeOrder;
			}
		}

		internal MicrosoftColorTable MSColors
		{
			get { return this.ToolbarsManager.MSColors; }
		}

		private List<string> nonAutogenerateMergeGroupKeys;
		internal List<string> NonAutogenerateMergeGroupKeys 
		{
			get 
			{ 
				if ( this.nonAutogenerateMergeGroupKeys == null )
					this.nonAutogenerateMergeGroupKeys = new List<string>();
				
				return this.nonAutogenerateMergeGroupKeys; 
			}
		}

		internal bool HasNonAutogenerateMergeGroupKeys
		{
			get { return this.nonAutogenerateMergeGroupKeys != null && this.nonAutogenerateMergeGroupKeys.Count > 0; }
		}

        /// <summary>
        /// The key of the tab used for ribbon customization tracking. This is only 
        /// used internally and is not intended to be accessed outside this class.
        /// </summary>
        /// <remarks>
        /// <para class="note">Collision Note: Some Ribbon methods that require lookup 
        /// by key matching may confuse the tab lookup by key if these keys are not 
        /// accurately maintained by the Synchronize, Reposition and Remove methods. 
        /// </para>
        /// </remarks>
        internal string RibbonCustomizationMergedTabKey
        {
            get { return this.ribbonCustomizationMergedTabKey; }
        }

        /// <summary>
        /// Returns true if the <see cref="RibbonCustomizationMergedTabKey"/> <see cref="String"/> should be serialized.
        /// </summary>
        internal bool ShouldSerializeRibbonCustomizationMergedTabKey()
        {
            return !String.IsNullOrEmpty(this.RibbonCustomizationMergedTabKey);
        }

        internal object RibbonCustomizedStockImage
        {
            get { return this.ribbonCustomizedStockImage; }
        }

        internal bool ShouldSerializeRibbonCustomizedStockImage()
        {
            return (null != this.RibbonCustomizedStockImage);
        }

        internal int ScrollPosition
 		{
 			get { return this.scrollPosition; }
 			set { this.scrollPosition = value ; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get 
			{
				var ribbon = this.Ribbon;

				return null == ribbon 
					? null 
					: ribbon.ToolbarsManager;
			}
		}

		internal AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tbr = this.ToolbarsManager;

				return null == tbr ? null : StyleUtils.GetRole( tbr, StyleUtils.Role.RibbonTabItem );
			}
		}

		internal bool VisibleResolved
		{
			get
			{
				return this.IsVisible( true );
			}
		}

		/// <summary>
		/// Returns a value that is used to track the property change info about an underlying ribbon tab.
		/// </summary>
		/// <remarks>
		/// <para class="body">When an <see cref="UltraToolbarsManager"/> hosted in an <see cref="UltraToolbarsManager.MdiParentManager"/> is the
		/// <see cref="UltraToolbarsManager.ActiveMdiChildManager"/>, its ribbon's tabs and groups are merged with <see cref="RibbonTab"/> or <see cref="RibbonGroup"/>
		/// instances that have the same key as the child instances. In cases such as key tips, any property changes in the child instance
		/// range should be "forwarded" to the parent merge instance property. This delegate is used by the owner collection to assign to
		/// any merge instances created from child instances (rather than creating a custom class or complicating any code).</para>
		/// </remarks>
		protected internal SubObjectPropChangeEventHandler UnderlyingRibbonTabPropChangedHandler
		{
			get
			{
				// Created once so the same delegate instance can be removed again in
				// UnhookUnderlyingTab.
				if ( null == this.underlyingRibbonTabPropChangedHandler )
					this.underlyingRibbonTabPropChangedHandler = new SubObjectPropChangeEventHandler( this.OnUnderlyingRibbonTabPropChanged );

				return this.underlyingRibbonTabPropChangedHandler;
			}
		}

        #endregion //Internal Properties

        #endregion //Properties

        #region Methods
        /// <summary>
        /// Brings the ribbon tab into view by scrolling within the ribbon tab when the ribbon is minimized..
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.Ribbon"/>
        /// <seealso cref="Ribbon"/>
        /// <seealso cref="RibbonTab"/>
        /// <seealso cref="Ribbon.IsMinimized_Legacy"/>
        public void BringIntoView()
        {
            if (null == this.Ribbon)
                throw new InvalidOperationException(SR.GetString("RibbonTab_TabHasNotBeenAddedToRibbon"));

            this.Ribbon.BringIntoView(this);
        }

		/// <summary>
		/// Returns a deep clone of the ribbon tab within the correct context for ribbon customization.
		/// </summary>
		/// <param name="excludedToolKeys">A list of tool keys that should be excluded.</param>
		/// <returns>A deep cloned instance of the ribbon tab.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public RibbonTab CloneForRibbonCustomization( List<string> excludedToolKeys )
		{
			// The copy starts with a caption equal to the key; only a non-null caption replaces
			// it.
			RibbonTab tab = new RibbonTab( this.Key );

			if ( null != this.caption )
				tab.caption = this.caption;

			if ( this.ShouldSerializeTag() )
				tab.Tag = this.Tag;

			if ( this.ShouldSerializeGroupSettings() )
			{
				tab.groupSettings = (RibbonGroupSettings)this.groupSettings.Clone( this );
				// Clones are created against this tab, so the new tab attaches its own handler.
				tab.groupSettings.SubObjectPropChanged += tab.SubObjectPropChangeHandler;
			}

			if ( null != this.keyTip )
				tab.keyTip = this.keyTip;

			if ( false == this.visible )
				tab.visible = this.visible;

			if ( this.ShouldSerializeSettings() )
			{
				tab.settings = this.settings.Clone( this );
				tab.settings.SubObjectPropChanged += tab.SubObjectPropChangeHandler;
			}

			if ( this.ShouldSerializeRibbonCustomizedImage() )
			{
				if (RibbonCustomizedImage is string)
					tab.ribbonCustomizedImage = ((string)RibbonCustomizedImage).Clone();
				else if (RibbonCustomizedImage is System.Drawing.Image)
					tab.ribbonCustomizedImage = ((System.Drawing.Image)RibbonCustomizedImage).Clone();
			}

			if ( this.ShouldSerializeRibbonCustomizedStockImage() )
			{
				if (RibbonCustomizedStockImage is string)
					tab.ribbonCustomizedStockImage = ((string)RibbonCustomizedStockImage).Clone();
				else if (RibbonCustomizedStockImage is System.Drawing.Image)
					tab.ribbonCustomizedStockImage = ((System.Drawing.Image)RibbonCustomizedStockImage).Clone();
			}

			tab.isMdiMergeTab = this.isMdiMergeTab;
			// The clone shares the same underlying child tab instead of copying it.
			tab.underlyingTab = this.underlyingTab;

			if (this.HasGroups)
			{
				foreach (RibbonGroup group in this.groups)
				{
					int newIndex = tab.Groups.Add(group.CloneForRibbonCustomization(excludedToolKeys));

					// Each cloned group records its merged keys so the customized layout can be
					// merged again later.
					tab.Groups[newIndex].SynchronizeRibbonCustomizationMergedKeys();
				}
			}

			return tab;
		}

		/// <summary>
		/// Moves the relative position of this tab with respect to another tab within a <see cref="Ribbon"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Reposition</b> method moves this tab within the <see cref="RibbonTabCollection"/> to which it belongs, relative to the 
		/// position of the given tab, relativeTab. The position of <paramref name="relativeTab"/> does not change, but the range of tabs between 
		/// this tab and relativeTab will shift their indexes up or down. If <paramref name="relativeTab"/> does not belong to the same collection as <b>this</b>, then 
		/// an <see cref="InvalidOperationException"/> is thrown.</para>
		/// </remarks>
		/// <param name="relativeTab">The relative tab to reposition this tab around.</param>
		/// <param name="relativePosition">Relative position of this tab compared to that of the supplied tab - RelativePosition.BeforeTarget or RelativePosition.AfterTarget</param>
		/// <seealso cref="Ribbon.Tabs">Ribbon.Tabs Property</seealso>
		/// <seealso cref="Ribbon">Ribbon Class</seealso>
		public void Reposition(RibbonTab relativeTab, RelativePosition relativePosition)
		{
			if ( null == this.Ribbon )
				throw new InvalidOperationException(SR.GetString("RibbonTab_TabHasNotBeenAddedToRibbon"));
				
			this.Ribbon.Tabs.RepositionTab(this, relativeTab, relativePosition);
		}

        /// <summary>
        /// Resolves the appearance for the ribbon tab.
        /// </summary>
        /// <param name="appearance">AppearanceData to resolve into.</param>
        public void ResolveTabItemAppearance(ref AppearanceData appearance)
        {
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;
            this.ResolveTabItemAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Resolves the appearance for a RibbonTab  based on RibbonTab state
        /// </summary>
        /// <param name="appearance">The resolved appearance for the RibbonTab  passed by reference</param>
        /// <param name="requestedProps">The properties being resolved</param>
        public void ResolveTabItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The tabState is dependent on the RibbonTab instance and the Ribbon instance
            TabState tabState = this.Ribbon == null
                                    ? TabState.None
                                    : this.Ribbon.TabProvider.GetTabItemState(this);

            this.ResolveTabItemAppearance(ref appearance, ref requestedProps, tabState);
        }
        
        /// <summary>
        ///  Indicates whether any state in the item should be serialized in code.
        /// </summary>
        /// <seealso cref="RibbonTab.Reset"/>
        /// <seealso cref="RibbonTab.ShouldSerializeGroups"/>
        /// <seealso cref="RibbonTab.ShouldSerializeGroupSettings"/>
        /// <seealso cref="KeyedSubObjectBase.ShouldSerializeTag"/>
        /// <seealso cref="RibbonTab.ShouldSerializeSettings"/>
        /// <seealso cref="RibbonTab.KeyTip"/>
        /// <returns>True if any state needs to be serialized in code.</returns>
        public bool ShouldSerialize()
        {
            return null != this.caption ||
                    !this.visible ||
                    null != this.contextualTabGroup ||
                    this.ShouldSerializeGroups() ||
                    this.ShouldSerializeTag() ||
                    this.ShouldSerializeGroupSettings() ||
                    this.ShouldSerializeSettings() ||
                    null != this.keyTip ||
                    this.mergeOrder != DEFAULT_MERGEORDER ||
                    this.ShouldSerializeNotificationBadgeSettings();
        }

        /// <summary>
        /// Resets all state associated with the instance.
        /// </summary>
        /// <seealso cref="RibbonTab.Groups"/>
        /// <seealso cref="RibbonTab.GroupSettings"/>
        /// <seealso cref="KeyedSubObjectBase.Tag"/>
        /// <seealso cref="RibbonTab.Settings"/>
        /// <seealso cref="RibbonTab.KeyTip"/>
        public void Reset()
        {
			this.Caption = DefaultCaption;
			this.Visible = DefaultVisible;
            this.ContextualTabGroup = null;
            this.ResetTag();
            this.ResetGroupSettings();
            this.ResetGroups();
            this.ResetSettings();
            this.KeyTip = DefaultKeyTip;
			this.MergeOrder = DEFAULT_MERGEORDER;
            this.ResetNotificationBadgeSettings();
        }

		/// <summary>
		/// Resynchronizes the ribbon tab merged information in an MdiMergeTab.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
        public void SynchronizeRibbonCustomizationMergedTabKey()
        {
			// Only runs while ribbon customization is in progress; with no manager it always runs.
			if  (this.ToolbarsManager != null && !this.ToolbarsManager.RibbonCustomizationInProgress)
				return;

			if ( this.IsMdiMergeTab && null != this.UnderlyingTab )
				this.ribbonCustomizationMergedTabKey = this.UnderlyingTab.KeyLowercaseInterned;
			else
				this.ribbonCustomizationMergedTabKey = null;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        /// <summary>
        /// Gets the object data for serialization.
        /// </summary>
        /// <param name="info">The SerializationInfo to use.</param>
        /// <param name="context">The StreamingContext to use. </param>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        { 
        }

        #region OnDeserialization

        /// <summary>
        /// Raised when the associated object is deserialized.
        /// </summary>
        /// <param name="sender">The deserialization sender.</param>
        protected virtual void OnDeserialization(Object sender)
        {
        }

        #endregion //OnDeserialization
                                                
        /// <summary>
        /// Resolves the appearance for a RibbonTab  based on tabItemState 
        /// </summary>
        /// <param name="appearance">The resolved appearance for the RibbonTab  passed by reference</param>
        /// <param name="requestedProps">The properties being resolved</param>
        /// <param name="tabState">The state of the tab item</param>        
        protected void ResolveTabItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TabState tabState)
        {
            // Reset on every resolve. Only the Office2007 non-selected hot-track path sets it
            // again, so it reflects the latest resolution.
            this.isDefaultNonSelectedHotTrackedAppearance = false;

            ContextualTabGroup contextualTabGroup = this.ContextualTabGroup;
            bool hasSettings = this.HasSettings;
            bool hasContextSettings = null != contextualTabGroup ? contextualTabGroup.HasTabSettings : false;

            Ribbon ribbon = this.Ribbon;
            bool hasManagerSettings = null != ribbon;
            bool isDesignerAddTab = null != ribbon && ribbon.DesignerAddTab == this;

            UltraToolbarsManager tbm = this.ToolbarsManager;

            var tabSettings = hasSettings ? this.Settings : null;
            var groupSettings = hasContextSettings ? contextualTabGroup.TabSettings : null;
            var managerSettings = hasManagerSettings ? ribbon.TabSettings : null;

            var role = this.UIRole;
            
			// The order in which the colors will get applied are dependent on the 
			// RibbonTab's intended behaviour.
            //
			var order = StyleUtils.GetResolutionOrder( tbm );

            // The designer's placeholder "add tab" gets a hand cursor and the new-tab image ahead
            // of any settings. Clearing the flags keeps the later phases from overriding them.
            if (isDesignerAddTab && null != tbm)
            {
                if ((requestedProps & AppearancePropFlags.Cursor) != 0)
                {
                    appearance.Cursor = System.Windows.Forms.Cursors.Hand;
                    requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
                }

                if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                {
                    appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
                }

                if (((requestedProps & AppearancePropFlags.Image) != 0) &&              //  if we haven't resolved the image and the one that we are resolving is the NewRibbonTab image
                    null != tbm)                                                        // and the ToolbarsManager is not null then
                {
                    appearance.Image = tbm.GetNewRibbonTabImage();                      // set the Image on the appearance data
                    requestedProps = requestedProps & ~AppearancePropFlags.Image;           // remove the image property from the requested properties
                }
            }

            // With Office2007 resolution enforced, text alignment is fixed to centre/middle before
            // any user settings are read, so those settings cannot change it.
            if (tbm != null && tbm.EnforceOffice2007Resolution)
            {
                // Make sure text is center aligned when off
                if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
                {
                    appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                    requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
                }

                if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
                {
                    appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                    requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
                }
            }

            // no hot tracking while a gesture is in progress
            if (null != tbm && tbm.GestureInProgress)
                tabState &= ~TabState.HotTrack;

            // Apply the Active state first since we support HotTrackSelected state which shouldn't be based
            // on HotTrack or Active
            bool isActive = 0 != (tabState & TabState.Active);
            bool isHotTrack = 0 != (tabState & TabState.HotTrack);
            bool isSelected = 0 != (tabState & TabState.Selected);

            // A customized image is used before any appearance phase, but only when no earlier
            // step already set an image. The plain customized image is checked before the stock
            // one.
            if ( 0 != ((long)requestedProps & (long)AppearancePropFlags.Image) &&
                    false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image) )
            {
                if ( this.ShouldSerializeRibbonCustomizedImage() )
                {
                    appearance.Image = this.RibbonCustomizedImage;
                    requestedProps = requestedProps & ~AppearancePropFlags.Image;
                }
                else if ( this.ShouldSerializeRibbonCustomizedStockImage() )
                {
                    appearance.Image = this.RibbonCustomizedStockImage;
                    requestedProps = requestedProps & ~AppearancePropFlags.Image;
                }
            }

            // Phases run from most to least specific: HotTrackSelected, HotTrack, Active,
            // Selected, then Tab. Each phase removes the flags it resolves, so the first phase to
            // set a property wins. Reordering these calls changes which state's appearance takes
            // precedence.
            if (requestedProps != AppearancePropFlags.None && isHotTrack && isSelected)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.HotTrackSelected, tabSettings, groupSettings, managerSettings, tabState, role, order);

            if (requestedProps != AppearancePropFlags.None && isHotTrack)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.HotTrack, tabSettings, groupSettings, managerSettings, tabState, role, order);
            
            if (requestedProps != AppearancePropFlags.None && isActive)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Active, tabSettings, groupSettings, managerSettings, tabState, role, order);
            
            if (requestedProps != AppearancePropFlags.None && isSelected)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Selected, tabSettings, groupSettings, managerSettings, tabState, role, order);

            if (requestedProps != AppearancePropFlags.None)
            {
                // The Tab phase is the state-independent layer. It runs for every state, after the
                // state-specific phases.
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Tab, tabSettings, groupSettings, managerSettings, tabState, role, order);

				if ( null != contextualTabGroup && null != ribbon )
				{
					RibbonStyle ribbonStyle = ribbon.Style;
					if ( ribbonStyle == RibbonStyle.Scenic ||
						ribbonStyle == RibbonStyle.Office2010 )
					{
						if ( 0 != ((long)requestedProps & (long)AppearancePropFlags.BorderColor ) )
						{
							// Under Scenic and Office2010 styles, a tab in a contextual group
							// takes its border colour from the group, not from the defaults below.
							appearance.BorderColor = contextualTabGroup.GetScenicTabPageBorderColor();

							// remove the resolved prop flag
							requestedProps ^= AppearancePropFlags.BorderColor;
						}
					}
				}

                // The built-in look for each toolbar style is applied only after all user and
                // style settings, so it fills only the properties they left unset.
                if (null != ribbon)
                    this.ResolveDefaultTabItemAppearance(ref appearance, ref requestedProps, ribbon.TabManager.TabOrientationResolved, tabState);				
			}

            // now whatever wasn't set before then try again with the final phase
            if (requestedProps != AppearancePropFlags.None)
            {
                // The Final phase turns off app-style lookups so only control settings and the
                // manager appearance can fill what is still unresolved. The later defaults are
                // applied only to what remains after that.
                order.UseStyleAfter = order.UseStyleBefore = false;
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Final, tabSettings, groupSettings, managerSettings, tabState, role, order);
            }

            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
            {
                appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                requestedProps = requestedProps ^
                                    AppearancePropFlags.TextHAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
            {
                appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                requestedProps = requestedProps ^
                                    AppearancePropFlags.TextVAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
                requestedProps = requestedProps ^ AppearancePropFlags.TextTrimming;
            }

            if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
            {
                appearance.ThemedElementAlpha = Alpha.Transparent;
                requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;
            }

            // Semi-transparent drawing marks a tab that is hidden but still shown because the
            // ribbon is customizing in design mode. IsVisible(true) passes and IsVisible(false)
            // fails only in that case.
            if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 &&
                !this.IsVisible(false) && this.IsVisible(true))
            {
                appearance.AlphaLevel = 125;
                requestedProps = requestedProps ^ AppearancePropFlags.AlphaLevel;
            }
        }
        
        #region Private/Internal Methods

        #region AdjustAppearancePropertiesForTabOrientation

        internal void AdjustAppearancePropertiesForTabOrientation(Color topColor, Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Ribbon ribbon = this.Ribbon;
            // Falls back to TopLeft when the tab has no ribbon.
            AdjustAppearancePropertiesForTabOrientation(ribbon != null ? ribbon.TabManager.TabOrientationResolved : TabOrientation.TopLeft, topColor, bottomColor, ref appearance, ref requestedProps);
        }

        internal static void AdjustAppearancePropertiesForTabOrientation(TabOrientation tabOrientation, Color topColor, Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            GradientStyle gradientStyle = GradientStyle.None;

            Color color1 = topColor;
            Color color2 = bottomColor;

            // Top and left orientations draw from top colour to bottom colour. Bottom and right
            // reverse the colours so the gradient mirrors the side the tabs are on. Left and right
            // use a horizontal gradient.
            switch (tabOrientation)
            {
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    gradientStyle = GradientStyle.Vertical;
                    color1 = topColor;
                    color2 = bottomColor;
                    break;

                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    gradientStyle = GradientStyle.Vertical;
                    color1 = bottomColor;
                    color2 = topColor;
                    break;

                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    gradientStyle = GradientStyle.Horizontal;
                    color1 = topColor;
                    color2 = bottomColor;
                    break;

                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    gradientStyle = GradientStyle.Horizontal;
                    color1 = bottomColor;
                    color2 = topColor;
                    break;
            }

            // Each of the three background properties is filled only if it is requested and still
            // unset, so explicit settings survive. Callers may therefore pass defaults freely.
            if (0 != ((long)requestedProps & (long)AppearancePropFlags.BackColor) &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = color1;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if (0 != ((long)requestedProps & (long)AppearancePropFlags.BackColor2) &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = color2;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
            }

            if (0 != ((long)requestedProps & (long)AppearancePropFlags.BackGradientStyle) &&
                    false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = gradientStyle;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }
        }

        #endregion //AdjustAppearancePropertiesForTabOrientation

        #region CloseAllOpenSubmenus

        internal void CloseAllOpenSubmenus(RibbonGroup groupToIgnore)
        {
            for (int i = 0; i < this.Groups.Count; i++)
            {
                if (groupToIgnore != this.Groups[i])
                    this.Groups[i].CloseAllPopups();
            }
        }

        internal void CloseAllOpenSubmenus()
        {
            this.CloseAllOpenSubmenus(null);
        }

		#endregion //CloseAllOpenSubmenus
        
        #region DirtyAllMetrics

        internal void DirtyAllMetrics()
        {
            for (int i = 0; i < this.Groups.Count; i++)
                this.Groups[i].DirtyAllMetrics();

            this.Layout.InvalidateLayout();
        }

		#endregion //DirtyAllMetrics
        
        #region DisconnectMergedGroups

        internal void DisconnectMergedGroups()
		{
			if (this.IsMdiMergeTab)
			{
				// set the underlying tab to null since we have no idea if it exists or not until 
				// someone sets the manager's ribbon's activetoolbarsmanager
				this.InternalSetUnderlyingTab(null);
			}

			foreach (RibbonGroup group in this.Groups)
                group.DisconnectMergedTools();
		}
		#endregion //DisconnectMergedGroups

        #region GetFirstActivatableItem

        internal RibbonItem GetFirstActivatableItem(bool includeDialogBoxLauncher)
        {
            RibbonItem ribbonItem = null;

            for (int i = 0; i < this.Groups.Count; i++)
            {
                RibbonGroup group = this.Groups[i];

                if (group.VisibleResolved)
                {
                    ribbonItem = group.Layout.GetFirstActivatableItem(includeDialogBoxLauncher);

                    if (ribbonItem != null)
                        break;
                }
            }

            return ribbonItem;
        }

		#endregion // GetFirstActivatableItem

		#region GetGroupsThatMatchMnemonic

		internal void GetGroupsThatMatchMnemonic(char charCode, List<RibbonGroup> groupsForThisMnemonic)
		{
			foreach (RibbonGroup group in this.Groups)
			{
				// Only collapsed groups answer a mnemonic themselves; expanded groups pass it to
				// their tools instead, as in GetToolsThatMatchMnemonic.
				if (group.IsVisibleResolved && group.Layout.IsCollapsed && group.IsMnemonic(charCode))
					groupsForThisMnemonic.Add(group);
			}
		}
		#endregion //GetGroupsThatMatchMnemonic

        #region GetLastActivatableItem

        internal RibbonItem GetLastActivatableItem(bool includeDialogBoxLauncher)
        {
            RibbonItem ribbonItem = null;

            for (int i = this.Groups.Count - 1; i >= 0; i--)
            {
                RibbonGroup group = this.Groups[i];

                if (group.VisibleResolved)
                {
                    ribbonItem = group.Layout.GetLastActivatableItem(includeDialogBoxLauncher);

                    if (ribbonItem != null)
                        break;
                }
            }

            return ribbonItem;
        }

		#endregion // GetLastActivatableItem

		#region GetNextRibbonGroup

        internal RibbonGroup GetNextRibbonGroup(RibbonGroup startingGroup, bool visibleOnly)
        {
            // The search starts after the given group, or from the first group when it is null.
            // Returns null when nothing qualifies.
            int start = (null == startingGroup) ? 0 : startingGroup.Index + 1;

            RibbonGroupCollection groups = this.Groups;

            for (int i = start, count = groups.Count; i < count; i++)
            {
                RibbonGroup group = groups[i];

                if (!visibleOnly || group.VisibleResolved)
                {
                    return group;
                }
            }

            return null;
        }

		#endregion // GetNextRibbonGroup

		#region GetPreviousRibbonGroup

        internal RibbonGroup GetPreviousRibbonGroup(RibbonGroup startingGroup, bool visibleOnly)
        {
            // Mirror of GetNextRibbonGroup searching backwards; a null start begins at the last
            // group.
            int start = (null == startingGroup) ? this.Groups.Count - 1 : startingGroup.Index - 1;

            RibbonGroupCollection groups = this.Groups;

            for (int i = start; i >= 0; i--)
            {
                RibbonGroup group = groups[i];

                if (!visibleOnly || group.VisibleResolved)
                {
                    return group;
                }
            }

            return null;
        }

		#endregion // GetPreviousRibbonGroup

		#region GetToolsThatMatchMnemonic

		internal void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
		{
			foreach (RibbonGroup group in this.Groups)
			{
				if (group.IsVisibleResolved && !group.Layout.IsCollapsed)
					group.GetToolsThatMatchMnemonic(charCode, toolsForThisMnemonic);
			}
		}
		#endregion //GetToolsThatMatchMnemonic

        #region HideContainedControls

        internal void HideContainedControls()
        {
            for (int i = 0; i < this.Groups.Count; i++)
            {
                this.Groups[i].HideContainedControls();
            }
        }

		#endregion // HideContainedControls

		#region HookupAllSubObjects

		internal void HookupAllSubObjects()
		{
			for ( int i = 0; i < this.Groups.Count; i++ )
				this.Groups[ i ].HookupAllSubObjects();

			// Re-links the contextual group after deserialization, where only its key was
			// restored.
			if ( null != this.contextualTabGroupKey )
				this.InitializeSerializedObjectsFromKey();
		}
		#endregion //HookupAllSubObjects

		#region Initialize

		internal void Initialize()
		{
			// Sub-objects are initialized only once the tab belongs to a ribbon with a manager.
			if ( null != this.ToolbarsManager )
			{
				if ( null != this.groupSettings )
					this.groupSettings.Initialize( this );

				if (null != this.groups)
					this.groups.Initialize(this);

				if ( null != this.settings )
					this.settings.Initialize( this );

				this.InitializeSerializedObjectsFromKey();
			}
		}
		#endregion //Initialize
                
        #region InitializeMdiMergeTabFromChild

        /// <summary>
        /// Copies only values that differ from the defaults, so defaults already on the merge tab
        /// are not overwritten.
        /// </summary>
        internal void InitializeMdiMergeTabFromChild(RibbonTab tab)
        {
            if (null != tab.caption)
                this.caption = tab.caption;

            if (tab.ShouldSerializeTag())
                this.Tag = tab.Tag;

            if (null != tab.keyTip)
                this.keyTip = tab.keyTip;

            if (!tab.visible)
                this.visible = tab.visible;
        }

        #endregion //InitializeMdiMergeTabFromChild

        #region InternalSetUnderlyingTab

        internal void InternalSetUnderlyingTab(RibbonTab underlyingMdiChildTab)
        {
            if (underlyingMdiChildTab == this.underlyingTab)
                return;

            // An underlying tab is accepted only from the manager that is currently the active MDI
            // child of this tab's manager; anything else is ignored silently. ToolbarsManager must
            // be non-null when a tab is passed.
            if ( null != underlyingMdiChildTab && underlyingMdiChildTab.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
                return;

            // Unhook before replacing so the old tab's settings and change handler are released
            // before the new tab is hooked.
            this.UnhookUnderlyingTab();

            this.underlyingTab = underlyingMdiChildTab;

            this.HookUnderlyingTab();

			// Changing the underlying tab can change IsHiddenByMdiMerge, so the visible-tab list
			// is rebuilt.
			if (null != this.ParentCollection)
				this.ParentCollection.DirtyVisibleTabs();
        }

        #endregion //InternalSetUnderlyingTab

        #region InvalidateGroupLayouts

        internal void InvalidateGroupLayouts(bool invalidateItems)
        {
            for (int i = 0, count = this.Groups.Count; i < count; i++)
            {
                // note what this actually does is dirty those groups layouts and then 
                // dirties the tab layout so that when the group is actually rendered, 
                // the groups are laid out again
                if (invalidateItems)
                    this.groups[i].InvalidateLayoutItems();
                else
                    this.groups[i].InvalidateLayout();
            }
        }

        #endregion //InvalidateGroupLayouts

        #region InvalidateTabItem

        internal void InvalidateTabItem()
        {
            Ribbon ribbon = this.Ribbon;

            if (ribbon != null)
                ribbon.TabManager.InvalidateTabItem(this);
        }

        #endregion //InvalidateTabItem

        #region IsMnemonic

        internal bool IsMnemonic(char charCode)
        {
            if (!this.VisibleResolved)
                return false;

            return System.Windows.Forms.Control.IsMnemonic(charCode, this.Caption);
        }

        #endregion //IsMnemonic		

		#region IsVisible

		internal bool IsVisible( bool considerCustomizeMode )
		{
			// first see if we're in customize mode which would make the 'hidden' items visible
			//
			if ( considerCustomizeMode )
			{
				// A design-time customizing ribbon shows every tab, even hidden ones.
				Ribbon ribbon = this.Ribbon;
				if ( null != ribbon &&
					ribbon.Customizing &&
					ribbon.IsDesignMode )
					return true;
			}

			// see if the individual item has visible set to false
			//
			if ( false ==  this.visible )
				return false;

			// see if it's visibility if controlled by mdi settings
			//
			if (this.IsHiddenByMdiMerge)
				return false;

			// see if it's in a contextual group that isn't visible
			//
			if ( null != this.ContextualTabGroup && 
				false == this.ContextualTabGroup.VisibleResolved )
				return false;

			return true;
		}
		#endregion //IsVisible

        #region MergeMdiChildTab

        internal void MergeMdiChildTab(RibbonTab childTab)
        {
            // make sure the toolbars manager is the child manager that we think it is.
            if (childTab.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
                return;

            // Snapshot of the parent groups taken before merging. The groups removed below are the
            // ones that matched a child group; those left over get the customization lookup or an
            // empty merge.
            var unmergedParentGroups = new ArrayList(this.Groups);

            // A merge tab starts showing the child tab before its groups are merged.
            if (this.IsMdiMergeTab)
                this.InternalSetUnderlyingTab(childTab);

            if (childTab.HasGroups)
            {
                foreach (RibbonGroup childGroup in childTab.Groups)
                {
                    // Get matching parent tool group;
                    RibbonGroup mergedGroup = this.GetParentGroupToMergeWith(childGroup);

                    if (null != mergedGroup)
                    {
                        mergedGroup.MergeMdiChildGroup(childGroup);

                        unmergedParentGroups.Remove(mergedGroup);
                    }
                }
            }

            // For the ribbon customization case, look at the stored merged group + tab 
            // keys, to find exact matches from MDI child groups.
            bool hasBeenRibbonCustomized = this.ToolbarsManager == null || this.ToolbarsManager.HasBeenRibbonCustomized;
            // For a ribbon customized by the user, a leftover group may still have a recorded
            // child tab and group key. It is merged with that exact child group even when the keys
            // no longer line up by name.
            foreach ( RibbonGroup group in unmergedParentGroups )
            {
                if ( hasBeenRibbonCustomized )
                    if ( group.ShouldSerializeRibbonCustomizationMergedGroupKey() && group.ShouldSerializeRibbonCustomizationMergedTabKey() )
                    {
                        int tabIndex = childTab.Ribbon.Tabs.IndexOf( group.RibbonCustomizationMergedTabKey );
                        if ( tabIndex >= 0 )
						{
							RibbonTab mergedChildTab = childTab.Ribbon.Tabs[ tabIndex ];
                            int groupIndex = mergedChildTab.Groups.IndexOf( group.RibbonCustomizationMergedGroupKey );
                            if ( groupIndex >= 0 )
                            {
								group.MergeMdiChildGroup( mergedChildTab.Groups[ groupIndex ] );
                                continue;
                            }
                        }
                    }
                
                // Leftover groups with no child counterpart are merged with no child tools, which
                // clears merged content from earlier merges.
                if ( group.HasTools )
                    group.Tools.MergeMdiChildTools(null);

            }

            // Sorting by MergeOrderResolved places each group by its child group's merge order, so
            // merged groups interleave with the parent's own groups.
            if (this.HasGroups && this.Groups.Count > 1)
            {
                // Sort the groups to maintain the desired MdiMergeOrder.
                this.Groups.Sort(new RibbonGroupMergeOrderComparer());
            }
        }
        #endregion //MergeMdiChildTab

		#region OnCustomizeModeBegin

		internal void OnCustomizeModeBegin()
		{
			for ( int i = 0; i < this.Groups.Count; i++ )
				this.Groups[ i ].OnCustomizeModeBegin();

			this.Layout.InvalidateLayoutItems();
		}
		#endregion //OnCustomizeModeBegin

		#region OnCustomizeModeEnd

		internal void OnCustomizeModeEnd()
		{
			for ( int i = 0; i < this.Groups.Count; i++ )
				this.Groups[ i ].OnCustomizeModeEnd();

			this.Layout.InvalidateLayoutItems();
		}
		#endregion //OnCustomizeModeEnd
        
        #region OnMdiParentManagerDetached

        internal void OnMdiParentManagerDetached()
        {
            this.ClearCachedMdiInfo();

            if (null == this.groups)
                return;

            foreach (RibbonGroup group in this.groups)
                group.OnMdiParentManagerDetached();
        }

        #endregion //OnMdiParentManagerDetached
        
        #region ProcessArrowKey

        internal static RibbonItem ProcessArrowKey(System.Windows.Forms.Keys keyCode, RibbonItem itemWithFocus)
        {
            if (itemWithFocus == null)
                return null;

            RibbonItem newRibbonItem = null;

            RibbonItemType type = itemWithFocus.ItemType;

            switch (type)
            {
                case RibbonItemType.RibbonTool:
                case RibbonItemType.RibbonGroupDropDownButton:
                    {
                        ToolBase tool = itemWithFocus.Context as ToolBase;
                        RibbonGroup group = tool == null ? itemWithFocus.Context as RibbonGroup : tool.OwningRibbonGroup;

                        if (group != null)
                        {
                            // Note that we're intentionally checking the LastPosition here. We don't want to account for any 
                            // customizations since the arrow keys are supposed to work off where the items
                            // are currently being displayed
                            RibbonToolLayoutItem toolLayoutItem = tool != null ? group.Layout.FindToolLayoutItem(tool) : null;

                            RibbonLayoutItemDirection direction = Ribbon.GetDirection(keyCode);

                            if (direction != RibbonLayoutItemDirection.Unknown)
                            {
                                // first check the containing group for a tool in the appropriate direction
                                if (toolLayoutItem != null)
                                {
                                    // Tries first to stay inside the current group.
                                    RibbonToolLayoutItem closestTool = group.Layout.FindClosestToolLayoutItem(toolLayoutItem, direction, true, false);

                                    if (closestTool != null)
                                        newRibbonItem = new RibbonItem(RibbonItemType.RibbonTool, closestTool.Tool);
                                }

                                if (newRibbonItem == null)
                                {
                                    switch (keyCode)
                                    {
                                        case Keys.Left:
                                        case Keys.Right:
                                            {
                                                Rectangle referencePosition = toolLayoutItem != null ? toolLayoutItem.LastPosition : group.Layout.LastPosition;
                                                // A one-pixel-wide reference rectangle keeps the
                                                // vertical position while the X coordinate is moved
                                                // to the edge of each candidate group.
                                                referencePosition.Width = 1;

                                                RibbonGroupLayoutItem closestGroup = group.Tab.Layout.FindClosestLayoutItem(
                                                    group.Layout, typeof(RibbonGroupLayoutItem), direction, false, true) as RibbonGroupLayoutItem;

                                                // Walks groups one at a time in the key's direction.
                                                // It stops at the first collapsed group, the first
                                                // tool found, or when the walk comes back to the
                                                // starting group.
                                                while (closestGroup != null && closestGroup.Group != group)
                                                {
                                                    if (closestGroup.IsCollapsed)
                                                    {
                                                        newRibbonItem = new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, closestGroup.Group);
                                                    }
                                                    else
                                                    {
                                                        // Moving left enters a group from its right edge;
                                                        // moving right enters it just inside its left edge.
                                                        referencePosition.X = keyCode == Keys.Left ? closestGroup.LastPosition.Right : closestGroup.LastPosition.Left - 1;
                                                        RibbonToolLayoutItem closestTool = closestGroup.FindClosestToolLayoutItem(null, referencePosition, direction, true);

                                                        // if we didn't find a closestTool, that means
                                                        // there are no tools in the group, so create a new one that 
                                                        // will point to the group itself.
                                                        if (closestTool != null)
                                                            newRibbonItem = new RibbonItem(RibbonItemType.RibbonTool, closestTool.Tool);
                                                        // When navigating from a drop down button and no tool was found, 
                                                        // move to the group's dialog box launcher.
                                                        else if (itemWithFocus.ItemType == RibbonItemType.RibbonGroupDropDownButton && closestGroup.Group.IsDialogBoxLauncherActivatable)
                                                        {
                                                            newRibbonItem = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, closestGroup.Group);
                                                        }
                                                    }

                                                    if (newRibbonItem != null)
                                                        break;

                                                    closestGroup = group.Tab.Layout.FindClosestLayoutItem(closestGroup, typeof(RibbonGroupLayoutItem), direction, false, true) as RibbonGroupLayoutItem;
                                                }

                                                // finally check this group, since we couldn't find anything from other group if we hit this code
                                                // this handles the scrolled tabs that contain only one group
                                                if (newRibbonItem == null && toolLayoutItem != null)
                                                {
                                                    // The last argument lets the search wrap within the
                                                    // same group, so a lone group still moves focus.
                                                    RibbonToolLayoutItem closestTool = group.Layout.FindClosestToolLayoutItem(toolLayoutItem, direction, true, true);

                                                    if (closestTool != null)
                                                        newRibbonItem = new RibbonItem(RibbonItemType.RibbonTool, closestTool.Tool);
                                                }
                                                break;
                                            }

                                        case Keys.Down:
                                            {
                                                // Down from an expanded group moves to its dialog
                                                // box launcher, when that launcher can be activated.
                                                if (!group.Layout.IsCollapsed && group.IsDialogBoxLauncherActivatable)
                                                {
                                                    newRibbonItem = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, group);
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                    }
                    break;

                case RibbonItemType.RibbonGroupDialogBoxLauncher:
                    {
                        RibbonGroup group = itemWithFocus.Context as RibbonGroup;

                        switch (keyCode)
                        {
                            case Keys.Up:
                                {
                                    // change the item with focus to the tool above the dialog box launcher
                                    RibbonToolLayoutItem closestTool = group.Layout.FindClosestToolLayoutItem(null, RibbonLayoutItemDirection.Above, true, false);

                                    if (closestTool != null)
                                        newRibbonItem = new RibbonItem(RibbonItemType.RibbonTool, closestTool.Tool);

                                    break;
                                }
                            case Keys.Left:
                            case Keys.Right:
                                {
                                    bool direction = keyCode == Keys.Left ? true : false;
                                    RibbonGroupCollection groups = group.ParentCollection;
                                    // Left walks backward and Right walks forward, and both wrap
                                    // around the group collection. Left starts one full count
                                    // above the index so the modulo never sees a negative value.
                                    // For example, with 4 groups and the launcher in group 1, Left
                                    // visits groups 0, 3, 2 and Right visits 2, 3, 0. It stops
                                    // before reaching its own group again.
                                    int startIndex = direction ? group.Index + groups.Count : group.Index;
                                    int lastIndex = direction ? startIndex - groups.Count : startIndex + groups.Count;
                                    int increment = direction ? -1 : 1;

                                    startIndex += increment;

                                    while (startIndex != lastIndex)
                                    {
                                        // The modulo maps the running index back into range on
                                        // each step of the wrap.
                                        RibbonGroup scrollGroup = groups[startIndex % groups.Count];

                                        if (scrollGroup.VisibleResolved)
                                        {
                                            if (scrollGroup.Layout.IsCollapsed)
                                            {
                                                newRibbonItem = new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, scrollGroup);
                                                break;
                                            }
                                            else if (scrollGroup.IsDialogBoxLauncherActivatable)
                                            {
                                                newRibbonItem = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, scrollGroup);
                                                break;
                                            }
                                        }

                                        startIndex += increment;
                                    }

                                    break;
                                }
                        }
                    }
                    break;
            }

            return newRibbonItem;
        }

		#endregion //ProcessArrowKey

        #region ResolveTabFontAppearance

        /// <summary>
        /// Resolves only the font properties from the manager-level settings and the app style,
        /// with no tab or group settings. The phase order matches ResolveTabItemAppearance, so a
        /// font measured here agrees with the one drawn.
        /// </summary>
        internal static AppearanceData ResolveTabFontAppearance(
            TabState tabState,
            RibbonTabSettings managerSettings,
            AppStyling.UIRole role,
            AppStyling.ResolutionOrderInfo order)
        {
            AppearanceData newAppearance = new AppearanceData();
            AppearancePropFlags flags =
                AppearancePropFlags.FontData
                | AppearancePropFlags.TextOrientation;

            bool tabStateIsActive = 0 != (tabState & TabState.Active);
            bool tabStateIsHotTrack = 0 != (tabState & TabState.HotTrack);
            bool tabStateIsSelected = 0 != (tabState & TabState.Selected);

            if (tabStateIsHotTrack && tabStateIsSelected)
                RibbonTab.ResolveTabItemAppearanceHelper(ref newAppearance, ref flags, RibbonTab.AppearanceResolutionPhase.HotTrackSelected, null, null, managerSettings, tabState, role, order);

            if (tabStateIsHotTrack)
                RibbonTab.ResolveTabItemAppearanceHelper(ref newAppearance, ref flags, RibbonTab.AppearanceResolutionPhase.HotTrack, null, null, managerSettings, tabState, role, order);

            if (tabStateIsActive)
                RibbonTab.ResolveTabItemAppearanceHelper(ref newAppearance, ref flags, RibbonTab.AppearanceResolutionPhase.Active, null, null, managerSettings, tabState, role, order);

            if (tabStateIsSelected)
                RibbonTab.ResolveTabItemAppearanceHelper(ref newAppearance, ref flags, RibbonTab.AppearanceResolutionPhase.Selected, null, null, managerSettings, tabState, role, order);

            RibbonTab.ResolveTabItemAppearanceHelper(ref newAppearance, ref flags, RibbonTab.AppearanceResolutionPhase.Tab, null, null, managerSettings, tabState, role, order);

            // Mutates the caller's order object; the style lookups stay off after this call.
            order.UseStyleAfter = order.UseStyleBefore = false;
            RibbonTab.ResolveTabItemAppearanceHelper(ref newAppearance, ref flags, RibbonTab.AppearanceResolutionPhase.Final, null, null, managerSettings, tabState, role, order);

            return newAppearance;
        }
        #endregion //ResolveTabFontAppearance

        #region SetNestedItemWithFocus

        internal void SetNestedItemWithFocus(RibbonItem newItemWithFocus, bool bringIntoView)
        {
            Ribbon ribbon = this.Ribbon;

            // A minimized ribbon shows groups in a popup. Focus is given to the tab item first,
            // and the popup's agent tracks the nested item. SetSelectedTab may open the popup; if
            // it stays closed, only the tab item gets focus.
            if (ribbon.IsMinimized_Legacy)
            {
                if (bringIntoView && !ribbon.IsTabPopupOpen)
                {
                    if (null != ribbon.SelectedTab)
                        ribbon.SetSelectedTab(this, true);

                    if (!ribbon.IsTabPopupOpen)
                    {
                        ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this), bringIntoView);
                        return;
                    }
                }

                if (ribbon.IsTabPopupOpen)
                    ribbon.TabMenuAgent.ItemWithFocus = newItemWithFocus;

                ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this), bringIntoView);
                return;
            }

            ribbon.SetItemWithFocus(newItemWithFocus);
        }

        #endregion //SetNestedItemWithFocus

        #region VerifyCanBeModified

        internal void VerifyCanBeModified()
        {
            // Raises an exception for inherited tabs edited in design mode.
            if (!this.CanBeModified)
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_113"));
        }

        #endregion //VerifyCanBeModified

		#region ResolveTabItemAppearanceHelper

        private static void ResolveTabItemAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase,
                    RibbonTabSettings tabSettings, RibbonTabSettings groupSettings, RibbonTabSettings managerSettings, TabState tabState, AppStyling.UIRole role, 
			AppStyling.ResolutionOrderInfo order)
        {
			var rolePhase = StyleUtils.GetRoleState( phase );

			// Within one phase the sources are consulted in this order: app style (if it comes
			// before), then tab, contextual group and ribbon settings, then app style (if it comes
			// after). The tab-item appearances of all three settings objects are merged before any
			// of their general appearances. Because merging fills only unset properties, earlier
			// sources win.
			if ( order.UseStyleBefore &&
				null != role )
				role.ResolveAppearance(ref appearance, ref requestedProps, rolePhase );

			// All control-level settings, including the tab's own, are skipped when the resolution
			// order excludes control info.
			if ( order.UseControlInfo )
			{
				if (null != tabSettings)
					RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, tabSettings, true, false);

				if (null != groupSettings)
					RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, groupSettings, true, false);

				if (null != managerSettings)
					RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, managerSettings, true, false);

				if (null != tabSettings)
					RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, tabSettings, false, true);

				if (null != groupSettings)
					RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, groupSettings, false, true);

				if (null != managerSettings)
					RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, managerSettings, false, true);

			}

			if ( order.UseStyleAfter &&
				null != role )
				role.ResolveAppearance(ref appearance, ref requestedProps, rolePhase );
		}
        
        private static void ResolveTabItemAppearancePhase(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase,
                    RibbonTabSettings settings, bool tabItem, bool tab)
        {
            switch (phase)
            {
                case AppearanceResolutionPhase.Active:
                    if (tabItem && null != settings && settings.HasActiveTabItemAppearance)
                        settings.ActiveTabItemAppearance.MergeData(ref appearance, ref requestedProps);

                    break;

                case AppearanceResolutionPhase.HotTrackSelected:
                    if (tabItem && null != settings && settings.HasHotTrackSelectedTabItemAppearance)
                        settings.HotTrackSelectedTabItemAppearance.MergeData(ref appearance, ref requestedProps);
                    break;

                case AppearanceResolutionPhase.HotTrack:
                    if (tabItem && null != settings && settings.HasHotTrackTabItemAppearance)
                        settings.HotTrackTabItemAppearance.MergeData(ref appearance, ref requestedProps);
                    
                    break;

                case AppearanceResolutionPhase.Selected:
                    if (tabItem && null != settings && settings.HasSelectedTabItemAppearance)
                        settings.SelectedTabItemAppearance.MergeData(ref appearance, ref requestedProps);

                    // Only the Selected and Tab phases have a tab-page appearance as well as a
                    // tab-item appearance; the other phases affect only the tab header.
                    if (tab && null != settings && settings.HasSelectedAppearance)
                        settings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

                    break;

                case AppearanceResolutionPhase.Tab:
                    if (tabItem && null != settings && settings.HasTabItemAppearance)
                        settings.TabItemAppearance.MergeData(ref appearance, ref requestedProps);

                    if (tab && null != settings && settings.HasAppearance)
                        settings.Appearance.MergeData(ref appearance, ref requestedProps);

                    break;
 
                case AppearanceResolutionPhase.Final:
                    // The manager appearance is reached through the settings' ribbon, so a
                    // disposed settings object contributes nothing here.
                    UltraToolbarsManager tbm = null != settings && !settings.Disposed
                                                ? settings.Ribbon.ToolbarsManager
                                                : null;

                    // null based appearance data will be retrieved in the tab settings control itself.
                    if (tab && null != tbm && tbm.HasAppearance)
                        tbm.Appearance.MergeData(ref appearance, ref requestedProps);

                    break;
            }
        }

        private void ResolveDefaultTabItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TabOrientation orientation, TabState tabState)
        {
            bool tabStateIsActive = 0 != (tabState & TabState.Active);
            bool tabStateIsHotTrack = 0 != (tabState & TabState.HotTrack);
            bool tabStateIsSelected = 0 != (tabState & TabState.Selected);

            // Use this to determine any special appearance behavior when the tab has the focus.
            RibbonItem itemWithFocus = this.Ribbon != null ? this.Ribbon.ItemWithFocus : null;
            bool hasFocus = itemWithFocus != null && itemWithFocus.Context == this;

            switch (this.ToolbarsManager.StyleResolved)
            {
                case ToolbarStyle.ScenicRibbon:

                    if (tabStateIsHotTrack)
                    {
                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = Infragistics.Win.ScenicRibbonColorTable.Colors.TabHotTrackedBorderColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
						{
							appearance.BorderColor2 = Infragistics.Win.ScenicRibbonColorTable.Colors.TabHotTrackedBorderColorLight;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
						}
                    }


                    if ( tabStateIsSelected )
                    {
                        if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = Infragistics.Win.ScenicRibbonColorTable.Colors.TabSelectedBackColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }
                    
						if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = Infragistics.Win.ScenicRibbonColorTable.Colors.TabSelectedBorderColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

						if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                        {
                            appearance.ForeColor = Infragistics.Win.ScenicRibbonColorTable.Colors.SelectedTabForeColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                        }
                    }
                    else if (tabStateIsHotTrack)
                    {
                        if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = Infragistics.Win.ScenicRibbonColorTable.Colors.TabNonSelectedHotTrackedBackColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                        false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    // High contrast
                    if (Utilities.IsHighContrast && (requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Color.Transparent;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                    }
					if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = Infragistics.Win.ScenicRibbonColorTable.Colors.TabForeColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
                    break;

                case ToolbarStyle.Office2010:
                    // An open tab popup draws the hot-track border even when the mouse is not over
                    // the tab.
                    if (tabStateIsHotTrack || this.Ribbon.IsTabPopupOpen)
                    {
                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = Infragistics.Win.Office2010ColorTable.Colors.TabHotTrackedBorderColor1;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

						if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) == AppearancePropFlags.BorderColor2 &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
						{
							appearance.BorderColor2 = Infragistics.Win.Office2010ColorTable.Colors.TabHotTrackedBorderColor2;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
						}
                    }

                    // While the popup is open, the selected tab is not given the selected fill.
                    if (tabStateIsSelected && !this.Ribbon.IsTabPopupOpen)
                    {
                        if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            // A focused selected tab uses the button-highlight gradient; otherwise
                            // it blends with the tab area.
                            appearance.BackColor = hasFocus
                                ? Office2010ColorTable.Colors.ButtonHighlightGradientLight
                                : Office2010ColorTable.Colors.RibbonTabAreaBackColorGradientLight;

                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }

                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = hasFocus
                                ? Office2010ColorTable.Colors.ButtonHighlightBorderColor
                                : Office2010ColorTable.Colors.TabSelectedBorderColor;

                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

                        if (hasFocus)
                        {
                            if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 &&
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                            {
                                appearance.BackColor2 = Office2010ColorTable.Colors.ButtonHighlightGradientDark;
                                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                            }

                            if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                            {
                                appearance.BackGradientStyle = GradientStyle.Vertical;
                                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                            }
                        }

                        if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                        {
                            // A selected tab with focus should have the same forecolor as a selected
                            // tab because they already have a glassy highlight to set it apart from the rest.
                            appearance.ForeColor = Office2010ColorTable.Colors.SelectedTabForeColor;

                            requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                        }
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                        false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    // High contrast
                    if (Utilities.IsHighContrast && (requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Color.Transparent;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = Office2010ColorTable.Colors.TabForeColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarStyle.Office2013:
                    if (tabStateIsSelected)
                    {
                        if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = hasFocus
                                ? Office2013ColorTable.Colors.ButtonHighlightGradientLight
                                : Office2013ColorTable.Colors.RibbonTabAreaBackColorGradientLight;

                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }

                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = hasFocus
                                ? Office2013ColorTable.Colors.ButtonHighlightBorderColor
                                : Office2013ColorTable.Colors.TabSelectedBorderColor;

                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

                        if (hasFocus)
                        {
                            if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                            {
                                appearance.BackColor2 = Office2013ColorTable.Colors.ButtonHighlightGradientDark;
                                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                            }

                            if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                            {
                                appearance.BackGradientStyle = GradientStyle.Vertical;
                                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                            }
                        }

                        if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                        {
                            // In Office2013 a contextual tab's text takes the caption colour of
                            // its group.
                            ContextualTabGroup tabGroup = this.ContextualTabGroup;
                            if (tabGroup != null)
                            {
                                var tabgroupAppearance = new AppearanceData();
                                AppearancePropFlags propFlags = AppearancePropFlags.ForeColor;
                                this.ContextualTabGroup.ResolveCaptionAppearance(ref tabgroupAppearance, ref propFlags);
                                appearance.ForeColor = tabgroupAppearance.ForeColor;
                            }
                            else
                            {
                                appearance.ForeColor = Office2013ColorTable.Colors.SelectedTabForeColor;                        
                            }
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }
                    }
                    else if (tabStateIsHotTrack)
                    {
                        if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = Office2013ColorTable.Colors.TabNonSelectedHotTrackedBackColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                        }

                        if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                        {
                            ContextualTabGroup tabGroup = this.ContextualTabGroup;
                            if (tabGroup != null)
                            {
                                var tabgroupAppearance = new AppearanceData();
                                AppearancePropFlags propFlags = AppearancePropFlags.ForeColor;
                                this.ContextualTabGroup.ResolveCaptionAppearance(ref tabgroupAppearance, ref propFlags);
                                appearance.ForeColor = tabgroupAppearance.ForeColor;
                            }
                            else
                            {
                                appearance.ForeColor = Office2013ColorTable.Colors.SelectedTabForeColor;
                            }
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    // Office2013 tabs never show a border unless an earlier source set one; this
                    // overwrites without checking HasPropertyBeenSet.
                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = Color.Transparent;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                    {
                        appearance.ForeColor = Office2013ColorTable.Colors.TabForeColor;
                        requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                    }
                    break;

                case ToolbarStyle.Office2007:
                    // A contextual tab that is both selected and hot-tracked uses the same glow as
                    // an active tab.
                    if (tabStateIsActive || (null != this.contextualTabGroup && tabStateIsSelected && tabStateIsHotTrack))
                    {
                        Color targetBackColorFirst, targetBackColorSecond;

                        // High contrast replaces the derived pastel colours with the fixed
                        // hot-track pair.
                        if (Infragistics.Win.Utilities.IsHighContrast)
                        {
                            targetBackColorFirst = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor;
                            targetBackColorSecond = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor2;
                        }
                        else
                        {
                            targetBackColorFirst = Infragistics.Win.DrawUtility.LightLight(Office2007ColorTable.Colors.ContextualTabGroupBackColorFirstDefault);
                            // Blends the colour two thirds of the way toward white per channel, (c
                            // + 2*255) / 3; for example a red of 90 gives (90 + 510) / 3 = 200.
                            // Alpha is kept.
                            targetBackColorSecond = Color.FromArgb(targetBackColorFirst.A, (targetBackColorFirst.R + 510) / 3, (targetBackColorFirst.G + 510) / 3, (targetBackColorFirst.B + 510) / 3);
                        }

                        AdjustAppearancePropertiesForTabOrientation(targetBackColorFirst, targetBackColorSecond, ref appearance, ref requestedProps);

                        // apply border
                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {                            
                            if (null != this.contextualTabGroup)
                                appearance.BorderColor = targetBackColorFirst; 
                            else
                            {
                                appearance.BorderColor = Office2007ColorTable.Colors.TabGlowBorderColor;
                            }
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }
                    }
                    else if (tabStateIsSelected)
                    {
                        Color targetBackColorFirst = Office2007ColorTable.Colors.TabSelectedGradientLight;
                        Color targetBackColorSecond = Office2007ColorTable.Colors.TabSelectedGradientDark;

                        // Apply border for unselected tab that have colored contextual tabs
                        if (null != this.ContextualTabGroup && !Infragistics.Win.Utilities.IsHighContrast)
                        {
                            AppearanceData tabgroupAppearance = default(AppearanceData);
                            AppearancePropFlags propFlags = AppearancePropFlags.BackColor;
                            this.ContextualTabGroup.ResolveCaptionAppearance(ref tabgroupAppearance, ref propFlags);                            

                            targetBackColorFirst = Color.FromArgb(255, Infragistics.Win.DrawUtility.LightLight(tabgroupAppearance.BackColor) );
                            // Same blend toward white as the active case, applied to the lightened
                            // caption colour of the contextual group; for example 150 becomes 220.
                            targetBackColorSecond = Color.FromArgb(targetBackColorFirst.A, (targetBackColorFirst.R + 510) / 3, (targetBackColorFirst.G + 510) / 3, (targetBackColorFirst.B + 510) / 3);

                            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                            {
                                if (null != this.contextualTabGroup)
                                    appearance.BorderColor = targetBackColorFirst;
                                else
                                {
                                    appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupBorderColor;
                                }
                                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                            }
                        } else if (Infragistics.Win.Utilities.IsHighContrast && tabStateIsHotTrack &&
                            (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = Office2007ColorTable.Colors.TabSelectedGradientDark;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

                        AdjustAppearancePropertiesForTabOrientation(targetBackColorFirst, targetBackColorSecond, ref appearance, ref requestedProps);
                    }
                    else if (tabStateIsHotTrack && false == tabStateIsSelected)
                    {
                        Color targetBackColorFirst = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor;
                        Color targetBackColorSecond = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor2;

                        if (null != this.ContextualTabGroup && !Infragistics.Win.Utilities.IsHighContrast)
                        {
                            AppearanceData tabgroupAppearance = default(AppearanceData);
                            AppearancePropFlags propFlags = AppearancePropFlags.BackColor;
                            this.ContextualTabGroup.ResolveCaptionAppearance(ref tabgroupAppearance, ref propFlags);

							// With the Silver scheme the default hot-track colour is made partly
							// transparent and blended with the contextual group's caption colour,
							// and the border is the opaque form of that colour. Other schemes only
							// tint the second colour.
							if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver )
							{
								targetBackColorFirst = Color.FromArgb(150, targetBackColorFirst );

								targetBackColorSecond = Color.FromArgb( 175, tabgroupAppearance.BackColor );

								// apply border
								if ( (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
									false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
								{
									appearance.BorderColor = Color.FromArgb( 255, targetBackColorFirst );
									requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
								}
							}
							else
							{
								targetBackColorSecond = Color.FromArgb( 150, tabgroupAppearance.BackColor);
							}

                        }

                        // True only when all three background properties are still unset and
                        // requested, so the hot-track colours below come purely from the defaults.
                        // This is recorded before AdjustAppearancePropertiesForTabOrientation
                        // fills them in.
                        isDefaultNonSelectedHotTrackedAppearance = 
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) != 0) &&
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && ((requestedProps & AppearancePropFlags.BackColor2) != 0) &&
                            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0);

                        AdjustAppearancePropertiesForTabOrientation(targetBackColorFirst, targetBackColorSecond, ref appearance, ref requestedProps);

                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBorderColor;
                            requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                        }

                        if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                        {
                            if (Infragistics.Win.Utilities.IsHighContrast)
                            {
                                appearance.ForeColor = SystemColors.HighlightText;
                                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                            }
                        }
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        if ( Infragistics.Win.Utilities.IsHighContrast )
                            appearance.BorderColor = SystemColors.HighlightText;
						else
						{
							appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;
						}

                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 &&
                           false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                    {
                        if (tabStateIsHotTrack)
                            appearance.BorderColor2 = Office2007ColorTable.Colors.TabGlowBorderColor;
						else
						{
							appearance.BorderColor2 = Office2007ColorTable.Colors.TabSelectedInnerBorderColor;
						}
                            
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
                        false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
                    {
                        if (tabStateIsSelected)
                        {
                            appearance.ForeColor = Office2007ColorTable.Colors.TabSelectedForeColor; 
                        }
                        else
                        appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;
                        
                        requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
                    }
                    
                    
                    break;

                case ToolbarStyle.Office2003:
                    Color firstColor;
                    Color secondColor;

                    if (tabStateIsHotTrack)
                    {
                        firstColor = tabStateIsSelected ?
                            MSColors.HighlightMouseDownGradientDark :
                            MSColors.HighlightNotPressedGradientLight;

                        secondColor = tabStateIsSelected ?
                            MSColors.HighlightMouseDownGradientLight :
                            MSColors.HighlightNotPressedGradientDark;
                    }
                    else
                    {
                        firstColor = MSColors.ToolbarGradientLight;
                        secondColor = MSColors.ToolbarGradientDark;
                    }

                    this.AdjustAppearancePropertiesForTabOrientation(firstColor, secondColor, ref appearance, ref requestedProps);

                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = MSColors.ToolBorder;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }
                    break;

                case ToolbarStyle.VisualStudio2005:
                    if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        if (tabStateIsSelected)
                            appearance.BackColor = System.Drawing.Color.White;
                        else
                            appearance.BackColor = System.Drawing.Color.Transparent;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = MSColors.PopupMenuBorder;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }
            
                    if ((requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) &&
                        tabStateIsSelected)
                    {
                        appearance.FontData.Bold = DefaultableBoolean.True;
                        requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
                    }
                    break;

                case ToolbarStyle.Office2000:
                case ToolbarStyle.OfficeXP:
                    if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
                        false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                    {
                        appearance.BorderColor3DBase = SystemColors.Control;
                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
                    }
                    break;
            }
        }
        #endregion // ResolveTabItemAppearanceHelper

		#region UnhookUnderlyingTab

		private void UnhookUnderlyingTab()
        {
            if (null == this.underlyingTab)
                return;

            // The merge tab shares the underlying tab's settings objects, so they are only
            // detached here and never disposed.
            this.InternalSetSettings(null, ref this.settings);
            this.InternalSetSettings(null, ref this.groupSettings);

            this.underlyingTab.SubObjectPropChanged -= this.UnderlyingRibbonTabPropChangedHandler;
            this.underlyingTab = null;
        }
        #endregion // UnhookUnderlyingTab

        #endregion // Private/Internal Methods 

        #region Private Methods

		#region ClearCachedMdiInfo

		private void ClearCachedMdiInfo()
		{
			// Clear the cached info when the manager detaches the ribbon.
			this.cachedAttachedParentTab = null;
		}
		#endregion //ClearCachedMdiInfo

		#region GetParentGroupToMergeWith

        private RibbonGroup GetParentGroupToMergeWith(RibbonGroup childGroup)
        {
			// If this is an mdi merge tab that didn't get any groups from its related real ribbon
			// tab, then we should automatically create a new group.
			int index = this.Groups.IndexOf(childGroup.Key);

            // Child groups with no parent group of the same key get a new merge group. For a
            // customized ribbon, though, keys the user left out on purpose are skipped. A null
            // return makes the caller skip the group.
            if (index < 0)
            {
                // A missing manager is treated the same as a customized ribbon here.
                if ( this.ToolbarsManager == null || this.ToolbarsManager.HasBeenRibbonCustomized )
                    if ( this.HasNonAutogenerateMergeGroupKeys && this.NonAutogenerateMergeGroupKeys.Contains( childGroup.Key ) )
                        return null;

                // if we didn't find an existing group, create one
                RibbonGroup mergeGroup = new RibbonGroup(childGroup.Key, childGroup.Caption, true);

                mergeGroup.InitializeMdiMergeGroupFromChild(childGroup);

                this.Groups.Add(mergeGroup);

                return mergeGroup;			
            }

            return this.Groups[index];
        }
        #endregion //GetParentGroupToMergeWith

        #region HasTabImage

        private bool HasTabImage()
        {
			// Only consider relevant appearance info based on the resolution order.
            //
			var order = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

			// check the control appearance
			if (order.UseControlInfo)
			{
				if (this.HasSettings && HasTabImage(this.settings))
					return true;

				if (null != this.ContextualTabGroup && this.ContextualTabGroup.HasTabSettings && HasTabImage(this.ContextualTabGroup.TabSettings))
					return true;

				if (null != this.Ribbon && this.Ribbon.HasTabSettings && HasTabImage(this.Ribbon.TabSettings))
					return true;
			}

			// check the style appearance
			//
			//appearance can only have an impact if the before/after 
			//is set
			if (order.UseStyleBefore || order.UseStyleAfter)
			{
				AppStyling.UIRole uiTab = this.UIRole;

				if ( null != uiTab )
				{
					if ( uiTab.HasAppearancePropertyBeenSet( AppStyling.RoleState.Normal, AppearancePropFlags.Image ) ||
						uiTab.HasAppearancePropertyBeenSet( AppStyling.RoleState.Selected, AppearancePropFlags.Image ) ||
						uiTab.HasAppearancePropertyBeenSet( AppStyling.RoleState.HotTracked, AppearancePropFlags.Image ) ||
						uiTab.HasAppearancePropertyBeenSet( AppStyling.RoleState.HotTrackSelected, AppearancePropFlags.Image ) ||
						uiTab.HasAppearancePropertyBeenSet( AppStyling.RoleState.Active, AppearancePropFlags.Image ) )
					{
						return true;
					}
				}
			}
			
			return false;
        }

        private static bool HasTabImage(RibbonTabSettings tabSettings)
        {
            if (null != tabSettings)
            {
                AppearancePropFlags flag = AppearancePropFlags.Image;

                if (tabSettings.HasAppearance && tabSettings.Appearance.HasPropertyBeenSet(flag))
                    return true;

                if (tabSettings.HasHotTrackSelectedTabItemAppearance && tabSettings.HotTrackSelectedTabItemAppearance.HasPropertyBeenSet(flag))
                    return true;

                if (tabSettings.HasHotTrackTabItemAppearance && tabSettings.HotTrackTabItemAppearance.HasPropertyBeenSet(flag))
                    return true;

                if (tabSettings.HasSelectedAppearance && tabSettings.SelectedAppearance.HasPropertyBeenSet(flag))
                    return true;

                if (tabSettings.HasSelectedTabItemAppearance && tabSettings.SelectedTabItemAppearance.HasPropertyBeenSet(flag))
                    return true;

                if (tabSettings.HasTabItemAppearance && tabSettings.TabItemAppearance.HasPropertyBeenSet(flag))
                    return true;

                if (tabSettings.HasActiveTabItemAppearance && tabSettings.ActiveTabItemAppearance.HasPropertyBeenSet(flag))
                    return true;
            }
            return false;
        }

		#endregion //HasTabImage

		#region HookUnderlyingTab

		private void HookUnderlyingTab()
        {
            if (null == this.underlyingTab)
                return;

            // The merge tab shows the child tab's settings objects directly instead of copies.
            this.InternalSetSettings(this.underlyingTab.Settings, ref this.settings);
            this.InternalSetSettings(this.underlyingTab.GroupSettings, ref this.groupSettings);

            // Forwards later Caption, KeyTip and Visible changes from the child tab, as handled in
            // OnUnderlyingRibbonTabPropChanged.
            this.underlyingTab.SubObjectPropChanged += this.UnderlyingRibbonTabPropChangedHandler;
        }
		#endregion //HookUnderlyingTab

		#region InitializeSerializedObjectsFromKey

        private void InitializeSerializedObjectsFromKey()
        {
			// Does nothing until the tab is in a ribbon; the key is kept for a later call.
			if (null != this.ParentCollection && null != this.ParentCollection.Ribbon)
			{
				int index = null != this.contextualTabGroupKey 
					? this.ParentCollection.Ribbon.ContextualTabGroups.IndexOf(this.contextualTabGroupKey) 
					: -1;
				
				if ( index >= 0 )
					this.ContextualTabGroup = this.ParentCollection.Ribbon.ContextualTabGroups[index];
				else
					this.ContextualTabGroup = null;
			}
        }
		#endregion //InitializeSerializedObjectsFromKey

        #region InternalSetSettings

        private void InternalSetSettings<T>(T newSettings, ref T settingsMember)
            where T : SubObjectBase
        {
            // Only the handler is removed from the old object; no handler is attached to the new
            // one.
            if (null != settingsMember)
                settingsMember.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            settingsMember = newSettings;
        }

        #endregion //InternalSetSettings

		#region OnUnderlyingRibbonTabPropChanged

		private void OnUnderlyingRibbonTabPropChanged( PropChangeInfo propChangeInfo )
		{
			// Changes are not forwarded until the manager has finished initializing.
			if ( null == this.ToolbarsManager || false == this.ToolbarsManager.Initialized )
				return;

			RibbonTab changedRibbonTab = propChangeInfo.Source as RibbonTab;
			if ( null == changedRibbonTab )
				return;

			switch ( (PropertyIds)propChangeInfo.PropId )
			{
				case PropertyIds.Caption:
					this.Caption = changedRibbonTab.Caption;
					break;
				case PropertyIds.KeyTip:
					this.KeyTip = changedRibbonTab.KeyTip;
					break;
				case PropertyIds.Visible:
					this.Visible = changedRibbonTab.Visible;
					break;
			}
		}
		#endregion //OnUnderlyingRibbonTabPropChanged

        #region ProcessGroupSettingsChange

        private void ProcessGroupSettingsChange(PropChangeInfo propChange)
        {
            // Only CanCollapse changes need work here; collapsing changes the items in each group
            // layout, so those items are rebuilt.
            if (propChange == null || !(propChange.PropId is PropertyIds))
                return;

            PropertyIds id = (PropertyIds)propChange.PropId;

            switch (id)
            {
                case PropertyIds.CanCollapse:
                    this.InvalidateGroupLayouts(true);
                    break;
            }
        }
		#endregion //ProcessGroupSettingsChange

		#endregion // Private Methods

		#endregion //Methods

        #region KeyedSubObjectBase Overrides

        #region OnAddedToCollection

        /// <summary>
        /// Called when the instance is added to a collection.
        /// </summary>
        /// <param name="primaryCollection">The collection to which the instance was added.</param>
        protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
        {
            RibbonTabCollection coll = primaryCollection as RibbonTabCollection;
            // Note: It is none of this instance's business to deal with a tab collection that
            // doesn't belong to a ribbon. Defensive check though.
            //
            if ( null != coll )
            {
                // Tabs added to a collection that is not a RibbonTabCollection are ignored
                // entirely, including by the base class.
                base.OnAddedToCollection(primaryCollection);

                this.parentCollection = coll;

                // The parent collection must be set first, since Initialize and the key lookup
                // reach the ribbon through it.
                this.Initialize();

                if (null != this.contextualTabGroupKey)
                    this.InitializeSerializedObjectsFromKey();

                // A group that was set before the tab was added lists the tab only now.
                if (null != this.contextualTabGroup && this.ContextualTabGroupIndex < 0)
                    this.contextualTabGroup.Tabs.Add(this);

            }
        }
        #endregion //OnAddedToCollection
        
        #region OnDispose

        /// <summary>
        /// Called when the instance is being disposed
        /// </summary>
        protected override void OnDispose()
        {
            // Unhooking first detaches shared settings so the underlying tab's objects are not
            // disposed below.
            this.UnhookUnderlyingTab();

            // Clearing the group removes this tab from the group's list.
            if (null != this.contextualTabGroup && false == this.contextualTabGroup.Disposed)
                this.ContextualTabGroup = null;

            if (null != this.groups)
            {
                this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.groups.Dispose();
            }

            if (this.HasSettings)
            {
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.settings.Dispose();
            }

            if (this.HasGroupSettings)
            {
                this.groupSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.groupSettings.Dispose();
            }

            this.parentCollection = null;
            this.cachedAttachedParentTab = null;

            if (null != this.notificationBadgeSettings)
            {
                this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.notificationBadgeSettings.Dispose();
            }

            base.OnDispose();
        }

        #endregion //OnDispose

        #region OnRemovedFromCollection

        /// <summary>
        /// Called when the instance is removed from a collection.
        /// </summary>
        /// <param name="primaryCollection">The collection from which the instance was removed.</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
        {
			// Only the owning collection clears the parent link.
			if (primaryCollection == this.parentCollection)
				this.parentCollection = null;

            base.OnRemovedFromCollection(primaryCollection);
        }
        #endregion //OnRemovedFromCollection

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property on a subobject owned by the instance is changed.
        /// </summary>
        /// <param name="propChange">Object describing the source and type of change</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
			PropertyIds id;

			if (propChange.Source == this.groups)
				id = PropertyIds.Groups;
			else if (propChange.Source == this.groupSettings)
			{
                this.ProcessGroupSettingsChange(propChange.Trigger);
				id = PropertyIds.GroupSettings;
			}
			else if (propChange.Source == this.settings)
				id = PropertyIds.Settings;
            else if (this.notificationBadgeSettings == propChange.Source)
                id = PropertyIds.NotificationBadgeSettings;
			else
			{
				// Changes from unknown sources are forwarded with an id of -1.
				id = (PropertyIds)(-1);
			}

			base.NotifyPropChange(id, propChange);
        }

        #endregion //OnSubObjectPropChanged

        #region ToString
        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns> A String that represents the object.</returns>
        public override string ToString() 
        {
			// A leading "*" marks an inherited tab; for example "*[ Home ] - Home".
			return string.Format("{0}[ {1} ] - {2}", this.Inherited ? "*" : string.Empty, this.Key, this.Caption);
        }
		#endregion //ToString

        #endregion //KeyedSubObjectBase Overrides

        #region ITabItem Members

        AccessibleObject ITabItem.AccessibilityObject
        {
            get
            {
                // The accessible object is created once and binds to the ribbon current at that
                // moment.
                if (this.tabItemAccessibleObject == null)
                    this.tabItemAccessibleObject = new RibbonTabItemAccessibleObject(this.Ribbon, this);

                return this.tabItemAccessibleObject.AccessibleObject;
            }
        }

		bool ITabItem.AllowMoving
        {
            get 
            {                
                if (this.Ribbon != null && this.Ribbon.TabProvider.AllowTabMoving)
                    return true;

                return false;
            }
        }

        bool ITabItem.Enabled 
        { 
            get { return true; } 
        }

        int ITabItem.FixedWidth
        {
            get { return 0; }
        }

        bool ITabItem.HotTrack
        {
            get 
            {
                if (null != this.Ribbon && this.Ribbon.ToolbarsManager.GestureInProgress)
                    return false;

                return true; 
            }
        }

        Size ITabItem.ImageSize
        {
            get 
            {
                // Space for an image is reserved only when some settings or style layer actually
                // sets an image.
                return (null != this.Ribbon) && this.HasTabImage()
                    ? this.Ribbon.ImageSize
                    : Size.Empty;
            }
        }

        int ITabItem.Index
        {
            // Tab managers see the position among visible tabs, not in the full collection.
            get { return this.VisibleIndex; }
        }

        void ITabItem.ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ResolveTabItemAppearance(ref appearance, ref requestedProps, state);
        }

        object ITabItem.Tag
        {
            get { return this.tabItemTag; }
            set { this.tabItemTag = value; }
        }

        string ITabItem.Text
        {
            get { return this.Caption; }
        }

        string ITabItem.ToolTipText
        {
            get { return null; }
        }

        bool ITabItem.Visible
        {
            get { return this.VisibleResolved; }
        }

        #endregion

        #region IDeserializationCallback Members

        void IDeserializationCallback.OnDeserialization(Object sender)
        {
            // Handlers are not serialized, so they are attached again once the object graph is
            // complete.
            if ( this.groupSettings != null )
                this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.groups != null )
                this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( this.settings != null )
                this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.OnDeserialization(sender);
        }

        #endregion

        #region ISerializable Members

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only non-default values are written; the deserializing constructor keeps its
            // defaults for missing entries.
            if (null != this.caption)
                Utils.SerializeProperty(info, "Caption", this.caption);

            if (null != this.ContextualTabGroupKey)
                Utils.SerializeProperty(info, "ContextualTabGroupKey", this.ContextualTabGroupKey);

            if (this.ShouldSerializeGroupSettings())
                Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

            if (this.ShouldSerializeGroups())
                Utils.SerializeProperty(info, "Groups", this.groups);

            if (this.ShouldSerializeSettings())
                Utils.SerializeProperty(info, "Settings", this.settings);

            if ( !this.visible )
                Utils.SerializeProperty( info, "Visible", this.visible );

            if ( this.ShouldSerializeKey() )
                Utils.SerializeProperty( info, "Key", this.Key );

            this.SerializeTag(info);

            if ( null != this.keyTip )
                Utils.SerializeProperty( info, "KeyTip", this.keyTip );

			if ( DEFAULT_MERGEORDER != this.mergeOrder )
				Utils.SerializeProperty( info, "MergeOrder", this.mergeOrder );

			if ( this.isMdiMergeTab )
				Utils.SerializeProperty( info, "IsMdiMergeTab", this.isMdiMergeTab );

			if ( this.isStockItem )
				Utils.SerializeProperty( info, "IsStockItem", this.isStockItem );

			if ( this.ShouldSerializeRibbonCustomizedImage() )
                Utils.SerializeObjectProperty( info, "RibbonCustomizedImage", this.RibbonCustomizedImage );

			if ( this.ShouldSerializeRibbonCustomizedStockImage() )
                Utils.SerializeObjectProperty( info, "RibbonCustomizedStockImage", this.RibbonCustomizedStockImage );


            if ( this.ShouldSerializeRibbonCustomizationMergedTabKey() )
                Utils.SerializeProperty( info, "RibbonCustomizationMergedTabKey", (String)this.ribbonCustomizationMergedTabKey );

            // Binary format stores the list itself; other formats store a string array. The
            // constructor reads it back the same way.
            if ( this.HasNonAutogenerateMergeGroupKeys )
                Utils.SerializeObjectProperty( info, "NonAutogenerateMergeGroupKeys", Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.UsingBinaryFormat 
                    ? (Object)this.nonAutogenerateMergeGroupKeys
                    : this.nonAutogenerateMergeGroupKeys.ToArray() );

            if ( this.ShouldSerializeNotificationBadgeSettings() )
                Utils.SerializeProperty( info, "NotificationBadgeSettings", this.notificationBadgeSettings );

            this.GetObjectData(info, context);
        }

		#endregion // ISerializable Members

		#region IKeyTipProvider & IKeyTipContainer Members

		bool IKeyTipProvider.Activate()
		{
			this.BringIntoView();

			// True when the tab was not yet selected.
			bool wasActive = this.Ribbon.SelectedTab != this;
            this.Ribbon.SetItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this));
            this.Ribbon.SetSelectedTab(this, true);

			// A tab newly selected through a key tip forces the ribbon's elements to be built, so
			// its groups exist when their key tips are gathered.
			if (wasActive && this.Ribbon.SelectedTab == this)
			{
				UIElement ribbonElem = this.Ribbon.UIElement;
				if (null != ribbonElem)
					ribbonElem.VerifyChildElements();
			}

			return this.Ribbon.SelectedTab == this;
		}

		System.Drawing.ContentAlignment IKeyTipProvider.Alignment
		{
			get { return ContentAlignment.TopCenter; }
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption
		{
			get { return this.Caption; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			return this == (object)provider;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			return this;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return true; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get 
			{
				UIElement elem = this.UIElement;
				if (null == elem)
					return false;

				// A tab scrolled fully out of view has an empty clip area and shows no key tip.
				return false == elem.ClipRect.Size.IsEmpty;
			}
		}

		string IKeyTipProvider.KeyTipValue
		{
			get { return this.KeyTip; }
		}

		System.Drawing.Point IKeyTipProvider.Location
		{
			get 
			{
				UIElement elem = this.UIElement;
				if (null == elem)
					return Point.Empty;

				ImageAndTextUIElement imageTextElem = elem as ImageAndTextUIElement;
				TextUIElementBase textElem = null;

				if (null != imageTextElem)
					textElem = imageTextElem.TextElement;

				if (null == textElem)
				{
					Rectangle rect = elem.Control.RectangleToScreen(elem.Rect);
					// When there is no text element, the key tip is anchored at the horizontal
					// centre of the bottom edge of the whole tab element, in screen coordinates.
					return new Point((rect.Left + rect.Right) / 2, rect.Bottom);
				}

				using (Graphics graphics = elem.Control.CreateGraphics())
				{
					using (Font font = this.Ribbon.TabProvider.CreateMetricsFont())
					{
						FontFamily family = font.FontFamily;
						int descent = family.GetCellDescent(font.Style);
						int height = family.GetEmHeight(font.Style);
						float fontHeight = font.GetHeight(graphics);
						// Lifts the key tip point from the text element's bottom edge up to the
						// baseline by the font's descent in pixels. For example, a height of 16 px
						// with descent 434 and em height 2048 gives 16 * 434 / 2048 = 3.39, which
						// rounds up to 4.
						int offset = (int)Math.Ceiling(fontHeight * descent / height);

						Rectangle rect = textElem.Control.RectangleToScreen(textElem.Rect);
						return new Point((rect.Left + rect.Right) / 2, rect.Bottom - offset);
					}
				}
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get { return Infragistics.Win.Utilities.GetFirstMnemonicChar(this.Caption); }
		}

		System.Windows.Forms.Control IKeyTipProvider.OwningControl
		{
			get 
			{ 
				Ribbon ribbon = this.Ribbon;
				if (null == ribbon)
					return null;

				// While an auto-hide popup is open, key tips are placed on its dock area instead
				// of on the ribbon container.
				if (ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide &&
					ribbon.IsAutoHidePopupOpen)
					return ribbon.AutoHideMenuAgent.DockArea;

				return ribbon.RibbonContainer;
			}
		}

		void IKeyTipContainer.Deactivate()
		{
			if (this.Ribbon.IsTabPopupOpen)
				this.Ribbon.TabMenuAgent.CloseDropDown(false, false);
		}
        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
            List<IKeyTipProvider> tools = new List<IKeyTipProvider>();
            List<IKeyTipProvider> categories = new List<IKeyTipProvider>();

            foreach (RibbonGroup group in this.Groups)
            {
                tools.AddRange(group.Tools.GetKeyTipProviders());

                ButtonTool dialogLauncher = group.DialogBoxLauncherTool;
                if (null != dialogLauncher)
                    tools.Add(new DialogBoxLauncherKeyTipProvider(dialogLauncher, group));

                if (group.Layout.IsCollapsed)
                    categories.Add(group);
            }

            // Tool and launcher key tips come first, followed by collapsed groups.
            var providers = new IKeyTipProvider[tools.Count + categories.Count];
            tools.CopyTo(providers, 0);
            categories.CopyTo(providers, tools.Count);

            return providers;
		}

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get { return false; }
		}

		#endregion //IKeyTipProvider & IKeyTipContainer Members

		#region INotificationBadgeSettingsOwner Members

        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
        {
            get { return null != this.Ribbon ? this.Ribbon : null; }
        }

        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            get { return this.NotificationBadgeSettings; }
        }

        Boolean INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {
            get { return this.ShouldSerializeNotificationBadgeSettings(); }
        }

		#endregion  //INotificationBadgeSettingsOwner Members

		#region IProvideUIAutomation Members

		System.Windows.Automation.Provider.IRawElementProviderFragment IProvideUIAutomation.UIAutomationProvider
		{
			get { return this.AutomationProviderStub.Provider; }
		}

		internal RibbonTabUiaProviderStub AutomationProviderStub
		{
			get
			{
				if ( null == this.uiaProviderStub )
					this.uiaProviderStub = new RibbonTabUiaProviderStub( this );

				return this.uiaProviderStub;
			}
		}

		private RibbonTabUiaProviderStub uiaProviderStub = null;
		#endregion //IProvideUIAutomation Members
	}
	#endregion // RibbonTab Class
}
