using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using System.Reflection;
using System.Globalization;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;


namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickAccessToolbar class

	/// <summary>
	/// Represents a Quick Access toolbar in an <see cref="Ribbon"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">Contains a collection of <see cref="ToolBase"/>-derived tools for display and interaction with the end user. The <see cref="Ribbon"/> class has a <see cref="Ribbon.QuickAccessToolbar"/> property of this type owned by the ribbon.</para>
	/// </remarks>
	/// <seealso cref="Ribbon"/>
	/// <seealso cref="QuickAccessToolbar"/>
	/// <seealso cref="ToolsCollection"/>
	/// <seealso cref="ToolBase"/>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class QuickAccessToolbar : UltraToolbarBase, IDeserializationCallback, IToolsCollectionOwner
	{
		#region Nested Provider Stub
#if !DEBUG
		/// <exclude />
#endif
		public class QuickAccessToolbarUiaProviderStub : FragmentUIAProviderStub, IAutomationProviderFromPoint
		{
			#region Constructor

			internal QuickAccessToolbarUiaProviderStub( QuickAccessToolbar toolbar )
				: base( toolbar )
			{
			}

			#endregion // Constructor

			#region Base class overrides

			protected override string CreateAutomationId()
			{
				return "QuickAccessToolbar";
			}

			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				UIElement quickAccessToolbarElement = this.UIElement;
				Rectangle quickAccessRect = Rectangle.Empty;
				if (null != quickAccessToolbarElement)
					quickAccessRect = quickAccessToolbarElement.Control.RectangleToScreen(quickAccessToolbarElement.Rect);

				FragmentUIAProviderStub quickCustomizeToolStub = this.QuickCustomizeToolStub;
				Rectangle customizeRect = Rectangle.Empty;
				if (null != quickCustomizeToolStub)
					customizeRect = quickCustomizeToolStub.GetBoundingRectangle();

				if (false == customizeRect.IsEmpty && false == quickAccessRect.IsEmpty)
					return Rectangle.Union(customizeRect, quickAccessRect);
				if (false == customizeRect.IsEmpty)
					return customizeRect;
				return quickAccessRect;
			}

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.ToolBar;
			}

			protected internal override string GetDefaultName()
			{
				return "Quick Access Toolbar";
			}

			protected override bool GetIsEnabled()
			{
				return true;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}
			
			protected override Control GetMarshallingControl()
			{
				return this.DockArea;
			}

			protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
			{
				return new List<FragmentUIAProviderStub>(new FragmentUIAProviderStub[] { this.ToolsStub, this.QuickCustomizeToolStub });
			}

			protected internal override System.Windows.Automation.OrientationType GetOrientation()
			{
				return System.Windows.Automation.OrientationType.Horizontal;
			}
			#endregion //Base class overrides

			#region IRawElementProviderFragment Members
			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
			{
				IProvideUIAutomation ribbon = this.QuickAccessToolbar.Ribbon;
				return ribbon == null ? null : ribbon.UIAutomationProvider;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				IProvideUIAutomation dockArea = this.DockArea;
				return dockArea == null ? null : dockArea.UIAutomationProvider as System.Windows.Automation.Provider.IRawElementProviderFragmentRoot;
			}
			#endregion //IRawElementProviderFragment Members

			#region Stub/Stub Space Methods

			internal System.Windows.Automation.Provider.IRawElementProviderFragment GetProviderFromPoint(Point clientPoint)
			{
				UIElement elementUnderPoint = this.UIElement;

				if (null == elementUnderPoint)
					return null;

				elementUnderPoint = elementUnderPoint.ElementFromPoint(clientPoint);
				return null != elementUnderPoint ? GetProviderFromUIElement(elementUnderPoint) : null;
			}

			internal System.Windows.Automation.Provider.IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
			{
				ToolBase tool = elementUnderPoint.GetContext(typeof(ToolBase)) as ToolBase;

				return tool != null
					? tool.AutomationProviderStub.Provider
					: null;
			}

			#endregion //Stub/Stub Space Methods

			#region Private Properties
			private PopupToolBase QuickCustomizeTool
			{
				get
				{
					UltraToolbarBase toolbar = this.QuickAccessToolbar;
					if (toolbar.ShowQuickCustomizeTool || toolbar.ToolbarType == ToolbarType.QuickAccessToolbar)
						return toolbar.QuickCustomizeTool;

					if (toolbar.IsBumpedToolsToolbar)
					{
						foreach (UltraToolbarBase otherToolbar in toolbar.RootToolbars)
						{
							if (otherToolbar.ToolbarType == ToolbarType.QuickAccessToolbar)
							{
								foreach (ToolBase tool in toolbar.ExtraTools)
								{
									QatCustomizeMenuTool catMenuTool = tool as QatCustomizeMenuTool;
									if (null != catMenuTool)
										return catMenuTool;
								}
							}
						}
					}

					return null;
				}
			}
			#endregion //Private Properties

			#region Internal Properties
			internal UltraToolbarsDockArea DockArea
			{
				get
				{
					UltraToolbarBase qat = this.QuickAccessToolbar;
					return qat == null || qat.ToolbarsManager == null ? null : qat.ToolbarsManager.GetToolbarDockArea(qat);
				}
			}

			internal ToolBase.ToolBaseUiaProviderStub QuickCustomizeToolStub
			{
				get
				{
					ToolBase tool = this.QuickCustomizeTool;
					return tool == null ? null : tool.AutomationProviderStub;
				}
			}

			internal QuickAccessToolbar QuickAccessToolbar
			{
				get { return this.Context as QuickAccessToolbar; }
			}

			internal ToolsCollectionBase.ToolsCollectionBaseUiaProviderStub ToolsStub
			{
				get
				{
					UltraToolbarBase quickAccessToolbar = this.QuickAccessToolbar;

					return quickAccessToolbar == null ? null : quickAccessToolbar.Tools.AutomationProviderStub;
				}
			}

			internal UIElement UIElement
			{
				get { return this.QuickAccessToolbar.UIElement; }
			}
			#endregion //Internal Properties

			#region IAutomationProviderFromPoint Members

			System.Windows.Automation.Provider.IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(System.Drawing.Point clientPoint)
			{
				return this.GetProviderFromPoint(clientPoint);
			}

			#endregion
		} 
		#endregion //Nested Provider Stub

		/// <summary>
		/// Returns the automation provider stub that represents the toolbar.
		/// </summary>
		protected override FragmentUIAProviderStub GetAutomationProvider()
		{
			return new QuickAccessToolbarUiaProviderStub(this);
		}

		#region Private members

		private Ribbon ribbon;

		private const QuickAccessToolbarLocation DefaultLocation = QuickAccessToolbarLocation.AboveRibbon;
		private const bool DefaultVisible = true;
		private bool visible = QuickAccessToolbar.DefaultVisible;

		private QuickAccessToolbarLocation location;

		private QuickAccessToolbarSettings settings;
		private QuickAccessToolbarSettingsResolved settingsResolved;
		private List<string> nonAutogenerateMergeToolKeys;

		private QatCustomizeMenuTool qatCustomizeMenuTool;

		private ToolsCollection contextMenuTools;
		private string[] contextMenuToolKeys;

		List<string> hiddenMergedContextMenuToolKeys;


		#endregion //Private members

		#region Constructors

		internal QuickAccessToolbar(Ribbon ribbon)
			: base()
		{
			this.ribbon = ribbon;
		}

		/// <summary>
		/// Constructor required for serialization
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected QuickAccessToolbar( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// initialize member variables from the serialized state
			//
			SerializationInfoEnumerator infoMembers = info.GetEnumerator();
			while ( infoMembers.MoveNext() )
			{
				SerializationEntry entry = infoMembers.Current;

				switch ( entry.Name )
				{
					case "Settings":
						this.settings = (QuickAccessToolbarSettings)Utils.DeserializeProperty( entry, typeof( QuickAccessToolbarSettings ), this.settings );
						break;
					case "Location":
						this.location = (QuickAccessToolbarLocation)Utils.DeserializeProperty(entry, typeof(QuickAccessToolbarLocation), this.location);
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					case "ContextMenuToolKeys":
						this.contextMenuToolKeys = (string[])Utils.DeserializeProperty(entry, typeof(string[]), null);
						break;
					case "HiddenMergedContextMenuToolKeys":
						if (UltraToolbarsManager.UsingBinaryFormat)
							this.hiddenMergedContextMenuToolKeys = (List<string>)Utils.DeserializeProperty(entry, typeof(List<string>), hiddenMergedContextMenuToolKeys);
						else
							this.hiddenMergedContextMenuToolKeys = new List<string>((string[])Utils.DeserializeProperty(entry, typeof(string[]), hiddenMergedContextMenuToolKeys != null ? this.hiddenMergedContextMenuToolKeys.ToArray() : null));
						break;
					case "NonAutogenerateMergeToolKeys":
						if (UltraToolbarsManager.UsingBinaryFormat)
							this.nonAutogenerateMergeToolKeys = (List<string>)Utils.DeserializeObjectProperty(entry);
						else
							this.nonAutogenerateMergeToolKeys = new List<string>((string[])Utils.DeserializeObjectProperty(entry));
						break;
				}
			}
		} 
		#endregion // Constructors

		#region Base Class Overrides

		#region AccessibilityNotifyClientsInternal

		internal override void AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents accEvent, int childID)
		{
			UltraToolbarsDockArea ribbonContainer = this.Ribbon.RibbonContainer;

			if (null != ribbonContainer)
			{
				// the dock area receives the events for the toolbar since the
				// toolbar itself has no parent
				//
				ribbonContainer.AccessibilityNotifyClientsInternal(accEvent, childID);
			}
		}
		#endregion //AccessibilityNotifyClientsInternal

        #region AccessibleParent
        internal override System.Windows.Forms.AccessibleObject AccessibleParent
        {
            get
            {
				Control ribbonContainer = this.Ribbon.RibbonContainer;

				if (null == ribbonContainer)
					return null;

				return ribbonContainer.AccessibilityObject;
            }
        }
        #endregion //AccessibleParent

        #region AllowCustomizeResolved

        internal override bool AllowCustomizeResolved
        {
            get
            {
                return this.ToolbarsManager.CanCustomizerAffectRibbon;
            }
        } 
        #endregion //AllowCustomizeResolved

		#region AreTransitionsEnabled

		internal override bool AreTransitionsEnabled
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return manager != null && 0 != (ToolbarTransitionAreas.RibbonTools & manager.TransitionAreasResolved);
			}
		}
		#endregion // AreTransitionsEnabled

		#region BumpToolsWhenCustomizing

		internal override bool BumpToolsWhenCustomizing
		{
			get
			{
				// We need to bump the tools to an ultratoobar for the 
				// QATCustomizeMenuTools.
				return true;
			}
		}
		#endregion // BumpToolsWhenCustomizing

		#region CanBeDragged

		internal override bool CanBeDragged
		{
			get
			{
				return false;
			}
		}
		#endregion // CanBeDragged

		#region Clone

		internal override UltraToolbarBase Clone()
		{
			throw new NotSupportedException("The Quick Access Toolbar can not be cloned.");
		}
		#endregion //Clone

		#region CloseOpenSubmenuTools

		internal override void CloseOpenSubmenuTools(ToolBase excludeTool, bool delay)
		{
			if (this.qatCustomizeMenuTool != null && excludeTool != this.qatCustomizeMenuTool && this.qatCustomizeMenuTool.IsMenuAgentCreated)
				this.qatCustomizeMenuTool.CloseDropDown(delay);

			base.CloseOpenSubmenuTools(excludeTool, delay);
		} 
		#endregion //CloseOpenSubmenuTools

        #region CreateQuickCustomizeTool

        internal override QuickCustomizeToolBase CreateQuickCustomizeTool()
        {
            return new QatQuickCustomizeTool(this);
        }

        #endregion //CreateQuickCustomizeTool

        #region DefaultToolComparer

        internal override IComparer<ToolBase> DefaultToolComparer
        {
            get
            { return ToolBase.ToolIndexComparer.Instance; }
        }
        #endregion //DefaultToolComparer

        #region ExtraTools

        internal override ToolBase[] ExtraTools
        {
            get
            {
                int extraToolCount = 0;
                if (null != this.Tools.NewToolPlaceHolder)
                    extraToolCount++;

                ToolBase[] retVal = new ToolBase[extraToolCount];

                int index = 0;

                if (null != this.Tools.NewToolPlaceHolder)
                    retVal[index++] = this.Tools.NewToolPlaceHolder;

                return retVal;
            }
        }
        #endregion //ExtraTools

        #region FillEntireRowResolved

        internal override bool FillEntireRowResolved
        {
            get
            {
				return this.Location == QuickAccessToolbarLocation.BelowRibbon;
            }
        }
        #endregion //FillEntireRowResolved

		#region GetObjectData

		/// <summary>
		/// Provides the boostrapping information for the serialization of the object
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.settings );

			if ( !this.visible )
				Utils.SerializeProperty( info, "Visible", this.visible );

			if ( this.ShouldSerializeLocation() )
				Utils.SerializeProperty( info, "Location", this.location);

			if ( this.ShouldSerializeContextMenuToolKeys() )
				Utils.SerializeProperty(info, "ContextMenuToolKeys", this.ContextMenuToolKeys);

			if (null != this.hiddenMergedContextMenuToolKeys && hiddenMergedContextMenuToolKeys.Count > 0)
				Utils.SerializeProperty(info, "HiddenMergedContextMenuToolKeys", UltraToolbarsManager.UsingBinaryFormat ? (object)hiddenMergedContextMenuToolKeys : (object)hiddenMergedContextMenuToolKeys.ToArray());

			if (this.HasNonAutogenerateMergeToolKeys)
				Utils.SerializeObjectProperty(info, "NonAutogenerateMergeToolKeys", UltraToolbarsManager.UsingBinaryFormat ? (object)this.nonAutogenerateMergeToolKeys : (object)this.nonAutogenerateMergeToolKeys.ToArray());

			base.GetObjectData( info, context );
		}
		#endregion //GetObjectData

		#region GetToolbarPickerRootToolbars

		internal override UltraToolbarBase[] GetToolbarPickerRootToolbars()
		{
			return new UltraToolbarBase[ ] { this };
		}
		#endregion //GetToolbarPickerRootToolbars

		#region InitializeFrom

		/// <summary>
		/// Copies settings from one toolbar to another.
		/// </summary>
		/// <param name="toolbar">The toolbar to copy from</param>
        internal override void InitializeFrom(UltraToolbarBase toolbar)
		{
			base.InitializeFrom(toolbar);

            QuickAccessToolbar quickAccessToolbar = toolbar as QuickAccessToolbar;

            if (quickAccessToolbar != null)
            {
                this.location = quickAccessToolbar.location;
                this.visible = quickAccessToolbar.visible;
            }
		} 
		#endregion //InitializeFrom

		#region IsVisible

		
		protected override bool IsVisible
		{
			get { return this.Visible; }
		}
		#endregion //IsVisible

		#region Key (new implementation)

		/// <summary>
		/// Returns or sets a string value that can be used to uniquely identify an object.
		/// </summary>
		/// <value><see cref="System.String"/> returning or accepting the object Key</value>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}
		#endregion //Key (new implementation)

		#region MergeMdiChildToolbar

		internal override void MergeMdiChildToolbar(UltraToolbarBase toolbar)
		{
			base.MergeMdiChildToolbar(toolbar);

			QuickAccessToolbar mdiChildQat = (QuickAccessToolbar)toolbar;

			if ( this.HasContextMenuTools || mdiChildQat.HasContextMenuTools )
			{
				this.ContextMenuTools.MergeMdiChildTools(mdiChildQat.ContextMenuTools);
				this.SyncHiddenContextMenuToolKeys();
			}
		}
		#endregion //MergeMdiChildToolbar

		#region MinimumToolWidth

		internal override int MinimumToolWidth
		{
			get
			{
				if (null != this.Tools.NewToolPlaceHolder && this.Tools.NewToolPlaceHolder.IsVisible(false))
					return this.Tools.NewToolPlaceHolder.WidthResolved;
				else
					return base.MinimumToolWidth;
			}
		}

		#endregion //MinimumToolWidth

		#region Navigate

		internal override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
		{
			switch (navdir)
			{
				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
					{
						UltraToolbarsDockArea ribbonContainer = this.ribbon.RibbonContainer;

						if (null == ribbonContainer)
							return null;

						return ribbonContainer.NavigateToolbar(this, navdir);
					}
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Previous:
					return this.Ribbon.Navigate(RibbonAccessibleChildItem.QAT, navdir);
			}

			return null;
		} 
		#endregion //Navigate

        #region OnBeforeToolRemovedFromCollection

		internal override void OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            base.OnBeforeToolRemovedFromCollection(tool, toolsCollection);

            // Set a flag to recalculate next time. This will also force the 
            // ribbon to recalculate if needed.
            //
			this.Ribbon.Metrics.Dirty(Ribbon.RibbonMetricsFlags.QatSizeChanged);

			if (toolsCollection == this.Tools)
			{
				UltraToolbarsDockArea dockArea = this.Ribbon.RibbonContainer;

				if (null != dockArea)
					dockArea.RefreshDockAreaSize();
			}
        } 
        #endregion //OnBeforeToolRemovedFromCollection

        #region OnDispose

        protected override void OnDispose()
        {
            base.OnDispose();

			if (null != this.settings)
			{
				this.settings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.settings.Dispose();
				this.settings = null;
			}

			if (this.qatCustomizeMenuTool != null)
			{
				this.qatCustomizeMenuTool.Dispose();
				this.qatCustomizeMenuTool = null;
			}

			if (null != this.contextMenuTools)
			{
				this.contextMenuTools.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.contextMenuTools.Dispose();
				this.contextMenuTools = null;
			}

			this.ribbon = null;
			this.settingsResolved = null;
        } 
        #endregion //OnDispose

        #region OnSubObjectPropChanged

		/// <summary>
		/// Overridden. Called when the property of a subordinate object has been modified.
		/// </summary>
		/// <param name="propChange">Object identifying the property that was modified and a description of the change</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
			if (propChange.Source == this.settings)
			{
				NotifyPropChange(PropertyIds.Settings, propChange);
				return;
			}
			
			if (propChange.Source == this.contextMenuTools)
			{
				NotifyPropChange(PropertyIds.ContextMenuTools, propChange);
				return;
			}
            
			base.OnSubObjectPropChanged(propChange);
        }
        #endregion //OnSubObjectPropChanged

        #region OnToolAddedToCollection

		internal override void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            base.OnToolAddedToCollection(tool, toolsCollection);

            // Set a flag to recalculate next time. This will also force the 
            // ribbon to recalculate if needed.
            //
			this.Ribbon.Metrics.Dirty(Ribbon.RibbonMetricsFlags.QatSizeChanged);

			if (tool is MdiMergePlaceholderTool && this.NonAutogenerateMergeToolKeys.Contains(tool.Key))
				this.NonAutogenerateMergeToolKeys.Remove(tool.Key);

			if (toolsCollection == this.Tools)
			{
				UltraToolbarsDockArea dockArea = this.Ribbon.RibbonContainer;

				if (null != dockArea)
					dockArea.RefreshDockAreaSize();
			}
        }
        #endregion //OnToolAddedToCollection

        #region PaddingXResolved

		// Return the padding of the toolbar so the ui element can use that
		// as the border size.
		//
		internal override int PaddingTopResolved
		{
			get { return this.SettingsResolved.PaddingTopResolved; }
		}

		internal override int PaddingBottomResolved
		{
			get { return this.SettingsResolved.PaddingBottomResolved; }
		}

		internal override int PaddingLeftResolved
		{
			get { return this.SettingsResolved.PaddingLeftResolved; }
		}

		internal override int PaddingRightResolved
		{
			get { return this.SettingsResolved.PaddingRightResolved; }
		}
		#endregion //PaddingXResolved

        #region QuickCustomizeToolMinHeight

        internal override int QuickCustomizeToolMinHeight
        {
			get { return 22; }
        }
        #endregion //QuickCustomizeToolMinHeight	

		#region Reset

		/// <summary>
		/// Resets the properties of the object to their default value (except for the Key property)
		/// </summary>
		public override void Reset()
		{
			// reset properties declared by this class
			//
			ResetLocation();
			this.Visible = DefaultVisible;

			if (this.settings != null)
				this.Settings.Reset();
			
			base.Reset();
		} 
		#endregion //Reset

		#region ResolveDefaultAppearance

		internal override void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 != (AppearancePropFlags.BackColor & requestedProps))
			{
				appearance.BackColor = Color.Transparent;
				requestedProps ^= AppearancePropFlags.BackColor;
			}

			if (0 != (AppearancePropFlags.BackColor2 & requestedProps))
			{
				appearance.BackColor2 = Color.Transparent;
				requestedProps ^= AppearancePropFlags.BackColor2;
			}

			if (0 != (AppearancePropFlags.BackGradientStyle & requestedProps))
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps ^= AppearancePropFlags.BackGradientStyle;
			}
		}
		#endregion //ResolveDefaultAppearance	

        #region RestrictToolToToolbarWidth

        internal override bool RestrictToolToToolbarWidth
        {
            get
            {
                return true;
            }
        }
        #endregion //RestrictToolToToolbarWidth
        	
		#region SettingsInternal

		/// <summary>
		/// Returns a reference to the object's settings
		/// </summary>
		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return this.Settings; }
		}
		#endregion //SettingsInternal

		#region ShouldSerialize

		/// <summary>
		/// Returns true if property values of object need to be persisted
		/// </summary>
		/// <returns>Returns true if property values of object need to be persisted</returns>
		/// <remarks>
		/// <p class="body">The <b>SerializeCustomizations</b> method of <see cref="UltraToolbarsManager"/> relies on this method to determine if 
		/// the object needs to be persisted.</p>
		/// <p class="body">In addition to the <b>Key</b> property, which is always persisted, the <b>Visible</b> property also needs to be persisted
		/// </p>
		/// </remarks>		
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeContextMenuToolKeys() ||
				this.ShouldSerializeLocation() ||
				this.ShouldSerializeSettings() ||
				( false == this.Visible );
		}
		#endregion //ShouldSerialize

        #region ShowQuickCustomizeTool

        internal override bool ShowQuickCustomizeTool
        {
            get
            {
				// Use the location to determine whether to show the tool or not.
				//
				return this.Location == QuickAccessToolbarLocation.BelowRibbon;
            }
        }
        #endregion //ShowQuickCustomizeTool

		#region ShowToolTipsResolved

		internal override bool ShowToolTipsResolved
		{
			get { return this.SettingsResolved.ShowToolTipsResolved; }
		}

		#endregion //ShowToolTipsResolved

        #region ToolbarsManager
        
        /// <summary>
        /// Returns a reference to the object's container
        /// </summary>
        public sealed override UltraToolbarsManager ToolbarsManager
        {
            get
            {
                UltraToolbarsManager manager = this.ribbon.ToolbarsManager;
                
                if ( manager == null || manager.Initializing )
                    return null;
                        
                return manager; 
            } 
        }
        #endregion //ToolbarsManager

		#region ToolDisplayStyleResolved

		internal override ToolDisplayStyle ToolDisplayStyleResolved
		{
			get { return this.SettingsResolved.ToolDisplayStyleResolved; }
		}

		#endregion //ToolDisplayStyleResolved

        #region ToolbarType

        internal override ToolbarType ToolbarType
        {
            get { return ToolbarType.QuickAccessToolbar; }
        }
        #endregion //ToolbarType

        #region ToolSpacingResolved

        internal override int ToolSpacingResolved
        {
            get { return this.SettingsResolved.ToolSpacingResolved; }
        }

        #endregion //ToolSpacingResolved

        #region UIElementType

        internal override Type UIElementType
        {
            get { return typeof(ToolbarUIElement); }
        }
        #endregion //UIElementType

        #region UIRole

        /// <summary>
        /// Gets the UIRole or null if there isn't one resolved.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager == null)
                    return null;

				return this.Location == QuickAccessToolbarLocation.AboveRibbon
					? StyleUtils.GetRole(manager, StyleUtils.Role.QuickAccessToolbarTop)
					: StyleUtils.GetRole(manager, StyleUtils.Role.QuickAccessToolbarBottom);
            }
        }
        #endregion //UIRole

        #region UseLargeImagesResolved

        internal override bool UseLargeImagesResolved
        {
            get { return this.SettingsResolved.UseLargeImagesResolved; }
        } 
        #endregion //UseLargeImagesResolved

		#region VisibleResolvedInternal

		/// <summary>
		/// Returns a value indicating whether the QAT is visible based on its <see cref="Visible"/> property and whether the Ribbon is visible.
		/// </summary>
		internal override bool VisibleResolvedInternal
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ((this.IsVisible || (manager != null && manager.EnforceOffice2007Resolution)) && this.ribbon != null && this.ribbon.VisibleResolved == true )
					return !this.ribbon.Metrics.HideRibbonArea;

				return false;
			}
		}
		#endregion //VisibleResolvedInternal 
        
		#region GetNotificationSettingsOwnerParent

		/// <summary>
		/// Returns the parent settings
		/// </summary>
		protected override INotificationBadgeSettingsOwner GetNotificationSettingsOwnerParent()
		{
			return this.Ribbon;
		}
		#endregion //GetNotificationSettingsOwnerParent 
        
		#endregion //Base Class Overrides
        
        #region Public properties - Non-Browsable

        #region Ribbon
		/// <summary>
		/// Returns a reference to the owning ribbon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}
		#endregion //Ribbon
        
		#region ContextMenuTools

		/// <summary>
		/// Returns a <see cref="ToolsCollection"/> instance. The tool instances in this collection represent those tools that are displayed in the context menu of the Quick Access Toolbar.
		/// </summary>
		/// <seealso cref="ContextMenuToolKeys"/>
		/// <seealso cref="ToolsCollection"/>
		/// <seealso cref="ToolBase"/>
		[LocalizedDescription("LD_QuickAccessToolbar_P_ContextMenuTools")]
		[LocalizedCategory("LC_Data")]
		[TypeConverter(typeof(System.ComponentModel.TypeConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor(typeof(ContextMenuToolsEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public ToolsCollection ContextMenuTools
		{
			get 
			{
				if (this.contextMenuTools == null)
				{
					this.contextMenuTools = new ToolsCollection(this);
					this.contextMenuTools.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
					
				return this.contextMenuTools;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="ContextMenuTools"/> property should be persisted.
		/// </summary>
		/// <returns>Always <b>false</b>; the <see cref="ContextMenuToolKeys"/> are persisted instead.</returns>
		/// <seealso cref="ContextMenuTools"/>
		/// <seealso cref="ContextMenuToolKeys"/>
		protected bool ShouldSerializeContextMenuTools()
		{
			// we are just going to serialize the tool keys
			return false;
		}

		/// <summary>
		/// Resets the <see cref="ContextMenuTools"/> property back to its default value.
		/// </summary>
		/// <seealso cref="ContextMenuTools"/>
		/// <seealso cref="ContextMenuToolKeys"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetContextMenuTools() 
		{
			if (this.contextMenuTools != null)
				this.contextMenuTools.Clear();
		}

		internal bool HasContextMenuTools
		{
			get 
			{ 
				return (contextMenuTools != null && contextMenuTools.Count > 0) ||
					(contextMenuToolKeys != null && contextMenuToolKeys.Length > 0);
			}
		}
		#endregion //ContextMenuTools

		#region ContextMenuToolKeys

		/// <summary>
		/// Returns or sets the keys of the tools added to the <see cref="ContextMenuTools"/> property.
		/// </summary>
		/// <seealso cref="ContextMenuTools"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] ContextMenuToolKeys
		{
			get 
			{
				string[] keys = null;

				if (this.ContextMenuTools.Count > 0)
				{
					keys = new string[this.ContextMenuTools.Count];

					for (int i = 0, count = this.ContextMenuTools.Count; i < count; i++)
						keys[i] = this.ContextMenuTools[i].Key;
				}

				return keys;
			}
			set { this.contextMenuToolKeys = value; }
		}

		/// <summary>
		/// Determines whether the <see cref="ContextMenuToolKeys"/> property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="ContextMenuToolKeys"/> have been populated; otherwise <b>false</b></returns>
		/// <seealso cref="ContextMenuToolKeys"/>
		/// <seealso cref="ContextMenuTools"/>
		protected bool ShouldSerializeContextMenuToolKeys()
		{
			return null != this.contextMenuTools && this.contextMenuTools.Count > 0;
		}
		#endregion //ContextMenuToolKeys

		#region Location

		/// <summary>
		/// Returns or sets a value indicating where the Quick Access Toolbar should be displayed with respect to the Ribbon. 
		/// </summary>
		/// <seealso cref="QuickAccessToolbarLocation"/>
		[LocalizedDescription("LD_QuickAccessToolbar_P_Location")]
		[LocalizedCategory("LC_Layout")]
		public QuickAccessToolbarLocation Location
		{
			get { return this.location; }
			set
			{
				if ( value != this.location )
				{
					this.VerifyCanBeModified();

					if ( false == Enum.IsDefined( typeof( QuickAccessToolbarLocation ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( QuickAccessToolbarLocation ) );

					this.location = value;
					this.NotifyPropChange( PropertyIds.Location );
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Location"/> property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="Location"/> has been modified; otherwise returns <b>false</b></returns>
		/// <seealso cref="Location"/>
		protected bool ShouldSerializeLocation()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if (location != QuickAccessToolbarLocation.AboveRibbon)
				if (this.Ribbon == null || this.Ribbon.IsDesignMode == false || manager == null || manager.EnforceOffice2007Resolution == false)
					return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="Location"/> property back to its default value.
		/// </summary>
		/// <seealso cref="Location"/>
		public void ResetLocation()
		{
			this.Location = QuickAccessToolbarLocation.AboveRibbon;
		} 
		#endregion //Location

		#region Settings

		/// <summary>
		/// Returns the object that contains the settings for the <see cref="QuickAccessToolbar"/>.
		/// </summary>
		[LocalizedDescription("LD_QuickAccessToolbar_P_Settings")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public QuickAccessToolbarSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new QuickAccessToolbarSettings(this);
					this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Settings"/> property should be persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="Settings"/> have been populated; otherwise <b>false</b></returns>
		/// <seealso cref="Settings"/>
		protected bool ShouldSerializeSettings()
		{
			return null != this.settings && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Settings"/> property back to its default value.
		/// </summary>
		/// <seealso cref="Settings"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			if (this.settings != null)
				this.Settings.Reset();
		}
		#endregion //Settings

		#region SettingsResolved

		/// <summary>
		/// Returns an object containing the resolved settings after taking manager settings into account.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public QuickAccessToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new QuickAccessToolbarSettingsResolved(this);

				return this.settingsResolved;
			}
		}
		#endregion //SettingsResolved

		#region Visible

		/// <summary>
		/// Returns or sets a value indicating whether the Quick Access Toolbar is visible.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription("LD_QuickAccessToolbar_P_Visible")]
		[LocalizedCategory("LC_Layout")]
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

					// If the option for emulating ribbon behavior is enabled,
					// then do not allow the user to hide it.
					//
					UltraToolbarsManager manager = this.ToolbarsManager;

					if (false == value && manager != null && manager.EnforceOffice2007Resolution)
						throw new InvalidOperationException(Shared.SR.GetString("ChangeHideQatWhenCompatibilityIsEnabled"));
				
					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		} 
		#endregion //Visible	
        
		#region NonAutogenerateMergeToolKeys

		internal List<string> NonAutogenerateMergeToolKeys
		{
			get
			{
				if (this.nonAutogenerateMergeToolKeys == null)
					this.nonAutogenerateMergeToolKeys = new List<string>();

				return this.nonAutogenerateMergeToolKeys;
			}
		}

		internal bool HasNonAutogenerateMergeToolKeys
		{
			get { return this.nonAutogenerateMergeToolKeys != null && this.nonAutogenerateMergeToolKeys.Count > 0; }
		}

		#endregion //NonAutogenerateMergeToolKeys

		#endregion //Public properties - Non-Browsable

		#region Public methods

		#region AddQatMenuItems

		internal void AddQatMenuItems(MenuAgentBase menuAgent, ToolBase qatCustomizeTool)
		{
			QatCustomizeMenuTool qatCustomizeMenuTool = qatCustomizeTool as QatCustomizeMenuTool;

			menuAgent.MenuItems.Clear();

			if (qatCustomizeMenuTool != null || ToolsHaveBeenBumped == false)
			{
				bool addedItemForAddCustomize = false;

				if (this.contextMenuTools != null)
				{
					int count = this.ContextMenuTools.Count;

					for (int i = 0; i < count; i++)
					{
						ToolBase tool = this.contextMenuTools[i];

						// Filter out the unused MdiMergeTools.
						//
						if (tool.IsMdiMergeTool && tool.UnderlyingTool == null)
							continue;

						if (false == tool.SharedProps.Visible)
							continue;

						if (false == addedItemForAddCustomize)
						{
							menuAgent.MenuItems.Add(new QatCustomizeHeaderMenuItem(menuAgent));
							addedItemForAddCustomize = true;
						}

						menuAgent.MenuItems.Add(new QatCustomizeToolMenuItem(tool));
					}
				}

				bool showMinimizeRibbonItem = menuAgent.MenuItems.Count > 0;

				IRibbonCustomizationProvider ribbonCustomizationProvider = this.Ribbon != null ? this.Ribbon.RibbonCustomizationProvider : null;
				if (ribbonCustomizationProvider != null && ribbonCustomizationProvider.AllowQATCustomizationResolved == true)
				{
					menuAgent.MenuItems.Add(new CustomizeQATMenuItem(true, addedItemForAddCustomize));
					showMinimizeRibbonItem = false;
				}

				menuAgent.MenuItems.Add(new QuickAccessToolbarPositionMenuItem(showMinimizeRibbonItem));

				if (this.ribbon != null && TabItemAreaDisplayStyle.TabsOnly == this.ribbon.TabItemAreaDisplayStyleResolved)
					menuAgent.MenuItems.Add(new MinimizeRibbonMenuItem(false));
			}
		}
		#endregion //AddQatMenuItems

		#region AddRemoveTool
		/// <summary>
		/// Adds or removes the tool from the QAT.
		/// </summary>
		/// <param name="tool">The tool to be added or removed</param>
		/// <param name="position">The new position. Ignored when removing a tool.</param>
		/// <returns>A value indicating whether the tool was added or removed.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public QuickAccessToolbarChangeType AddRemoveTool(ToolBase tool, int position)
		{
			this.Tools.VerifyUncustomizedToolsCached(false);

			QuickAccessToolbarChangeType change;

			// Temporarily disable the synchronization of the uncustomized tools so
			// that changing the qat does not remove the tool from the ribbon.
			//
			ToolsCollectionBase collToSync = tool.IsOnQat ? tool.ParentCollection : this.Tools;
			bool wasSynchronizeEnabled = collToSync.SynchronizeUnCustomizedTools;
			collToSync.SynchronizeUnCustomizedTools = false;
			try
			{
				if (tool.IsOnQat)
				{
					tool.Delete();
					change = QuickAccessToolbarChangeType.ToolRemoved;
				}
				else
				{
					if (position < 0 || position > this.Tools.Count)
						this.Tools.Add(tool);
					else
						this.Tools.Insert(position, tool);

					change = QuickAccessToolbarChangeType.ToolAdded;
				}
			}
			finally
			{
				collToSync.SynchronizeUnCustomizedTools = wasSynchronizeEnabled;
			}
			
			return change;
		}
		#endregion //AddRemoveTool	
        
		#region CanAddTool

		/// <summary>
		/// Indicates whether the tool can be added the the specified item collection
		/// </summary>
		/// <param name="tool">The tool to be tested</param>
		/// <param name="toolsCollection">The collection on which the new tool is to be added</param>
		/// <returns>Boolean value indicating whether a tool can be added</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			return ((IToolsCollectionOwner)this).CanAddTool(tool, toolsCollection);
		}
		#endregion //CanAddTool

		#region GetKeyTipAtIndex

		internal string GetKeyTipAtIndex(int index)
		{
			if (index < 0)
				return null;

			KeyTipManager keytipManager = this.ToolbarsManager.Ribbon.KeyTipManager;

			// skip any numbers that are reserved
			int index10 = index + 1;
			for (int c = 1; c <= index10 && c < 10; c++)
			{
				char numberChar = c.ToString(System.Globalization.CultureInfo.CurrentCulture)[0];

				if (keytipManager.IsReserved(numberChar))
					index10++;
			}

			// we have 1 thru 9 to work with
			if (index10 <= 9)
				return index10.ToString(CultureInfo.CurrentCulture);

			// get the next letter to work with
			char charIndex;

			if (keytipManager.IsReserved(0.ToString(CultureInfo.CurrentCulture)[0]))
				return null;

			if (index10 <= 18)
			{
				// handle 09 down to 01
				return (19 - index10).ToString("00", CultureInfo.CurrentCulture);
			}

			// handle 0A thru 0Z
			charIndex = Convert.ToChar(65 + (index10 - 19));

			if (!char.IsLetter(charIndex))
				return null;

			string keyTipText = 0.ToString(CultureInfo.CurrentCulture);
			keyTipText += charIndex;
			return keyTipText;
		}

		#endregion //GetKeyTipAtIndex

		#region GetNextTool/GetPreviousTool

		internal ToolBase GetNextTool(ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly)
		{
			ToolBase retVal = null;

			if (this.Tools.Count > 0)
			{
				retVal = this.Tools.GetNextTool(
					startAtTool,
					visibleToolsOnly,
					selectableToolsOnly,
					false,
					false);
			}

			if (null == retVal && null != this.QuickCustomizeTool && false == this.ShowQuickCustomizeTool)
			{
				// if the starting tool is the quick customize tool then we need to walk 
				// past it - it is the last tool in the collection
				if (startAtTool is QatQuickCustomizeTool)
					startAtTool = null;
				else if (((false == visibleToolsOnly) || this.QuickCustomizeTool.VisibleResolved) &&
					(false == selectableToolsOnly || (this.QuickCustomizeTool.EnabledResolved && this.QuickCustomizeTool.CanActivate)))
				{
					retVal = this.QuickCustomizeTool;
				}
			}

			return retVal;
		}

		internal ToolBase GetPreviousTool(ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly)
		{
			ToolBase retVal = null;

			if ((null == startAtTool || startAtTool.Index < 0) &&
				null != this.QuickCustomizeTool && false == this.ShowQuickCustomizeTool)
			{
				if ((object)startAtTool == (object)this.QuickCustomizeTool)
				{
					startAtTool = null;
				}
				else if (((false == visibleToolsOnly) || this.QuickCustomizeTool.VisibleResolved) &&
					(false == selectableToolsOnly || (this.QuickCustomizeTool.EnabledResolved && this.QuickCustomizeTool.CanActivate)))
				{
					retVal = this.QuickCustomizeTool;
				}
			}

			if (null == retVal && this.Tools.Count > 0)
			{
				retVal = this.Tools.GetPreviousTool(
					startAtTool,
					visibleToolsOnly,
					selectableToolsOnly,
					false,
					false);
			}

			return retVal;
		}

		#endregion // GetNextTool/GetPreviousTool

		#region HookupAllSubObjects

		internal void HookupAllSubObjects()
		{
			this.HookupTools();
			this.LoadContextMenuTools();

		} 
		#endregion //HookupAllSubObjects

		#region GetQatCustomizeMenuTool
		internal ToolBase GetQatCustomizeMenuTool(UltraToolbar bumpedToolbar)
		{
			if (this.qatCustomizeMenuTool == null || this.qatCustomizeMenuTool.Owner != bumpedToolbar)
			{
				if (this.qatCustomizeMenuTool != null)
					this.qatCustomizeMenuTool.Dispose();

				this.qatCustomizeMenuTool = new QatCustomizeMenuTool(bumpedToolbar);
			}

			return this.qatCustomizeMenuTool;
		}

		#endregion //GetQatCustomizeMenuTool
        
		#region Initialize

		internal override void Initialize(object owner)
		{
			Ribbon ribbon = owner as Ribbon;
	
	
			this.ribbon = ribbon;

			base.Initialize(owner);

			if (this.settings != null)
				this.settings.Initialize(this);
		}

		#endregion // Initialize
        
		#region InitializeFromQAT

		/// <summary>
		/// Copies the information from the specified QAT.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InitializeFromQAT(QuickAccessToolbar src)
		{
			this.InitializeFrom(src);

			// Before we go and popuate the tools, we need to clear the tools since the job of 
			// this method is to make this qat have the same set of tools as the specified value.
			//
			this.ResetTools();

			ToolEnumerator srcTools = src.Tools.GetEnumerator();

			try
			{
				while (srcTools.MoveNext())
				{
					ToolBase srcTool = srcTools.Current;
					ToolBase reinitializedTool = null;

					// Ribbon groups are added to the QAT as a whole, so the group
					// in the corresponding tab needs to be added.
					//
					PopupRibbonGroupTool popupTool = srcTool as PopupRibbonGroupTool;
					if (popupTool != null)
					{
						RibbonGroup sourceRibbonGroup = popupTool.UnderlyingGroup;
						if ( sourceRibbonGroup.Tab != null )
						{
							int tabIndex = Ribbon.Tabs.IndexOf( sourceRibbonGroup.Tab.Key );
							if ( tabIndex >= 0 )
							{
								int groupIndex = Ribbon.Tabs[ tabIndex ].Groups.IndexOf( sourceRibbonGroup.Key );
								if ( groupIndex >= 0 )
								{
									RibbonGroup newRibbonGroup = Ribbon.Tabs[ tabIndex ].Groups[ groupIndex ];

									if ( newRibbonGroup.IsRootPopupGroupToolInQat == false )
										newRibbonGroup.AddToQuickAccessToolbar();

									reinitializedTool = this.Tools[ newRibbonGroup.GetPopupGroupKey() ];
								}
							}
						}
					}
					else
					{
						reinitializedTool = this.Tools.InsertToolForRibbonCustomization(
							this.Tools.Count,
							srcTool,
							true,
							null);
					}

					// Preserve the tool settings and the stock flag of the source tool.
					//
					if (reinitializedTool != null)
					{
						reinitializedTool.CopyToolSettings(srcTool);
						reinitializedTool.IsStockItem = srcTool.IsStockItem;
					}
				}
			}
			finally
			{
				IDisposable disp = srcTools as IDisposable;

				if (null != disp)
					disp.Dispose();
			}

			// Clean out the keys that may have been initialized from ribbon customization/
			// serialization. Otherwise we could end up with a tool showing in the menu that has already
			// been added to the qat.
			//
			if (this.HasNonAutogenerateMergeToolKeys)
				this.NonAutogenerateMergeToolKeys.Clear();

			if (src.HasNonAutogenerateMergeToolKeys)
			{
				this.NonAutogenerateMergeToolKeys.AddRange(src.NonAutogenerateMergeToolKeys.ToArray());
			}

			this.Settings.InitializeFrom(src.Settings);
		}

		#endregion //InitializeFromQAT

		#region IsMergedContextMenuToolHidden

		internal bool IsMergedContextMenuToolHidden(ToolBase tool)
		{
			if (null == this.hiddenMergedContextMenuToolKeys)
				return false;

			return this.hiddenMergedContextMenuToolKeys.Contains(tool.Key);
		}

		#endregion // IsMergedContextMenuToolHidden

		#region LoadContextMenuTools

		internal void LoadContextMenuTools()
		{
			if (null != this.contextMenuToolKeys)
			{
				this.ContextMenuTools.ClearInternal();

				UltraToolbarsManager manager = this.ToolbarsManager;
				if (null != manager)
				{
                    this.contextMenuTools.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

					foreach (string key in contextMenuToolKeys)
					{
						int toolIndex = manager.Tools.IndexOf(key);

						if (toolIndex >= 0)
						{
							this.ContextMenuTools.AddTool(key);
							continue;
						}

						toolIndex = manager.MergedTools.IndexOf(key);

						if (toolIndex >= 0)
						{
							ToolBase mergedTool = manager.MergedTools[toolIndex];

							// We need to use a clone so that the tools of the manager are
							// not manipulated via the context menu.
							//
							ToolBase cloneTool = mergedTool.Clone(true);

							this.ContextMenuTools.Add(cloneTool);

							continue;
						}
					}

                    this.contextMenuTools.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                
					this.contextMenuToolKeys = null;

					this.SyncHiddenContextMenuToolKeys();
				}
			}
		}
		#endregion //LoadContextMenuTools

		#region OnDeserialization
		/// <summary>
		/// SerializationCallback method.
		/// </summary>
		/// <param name="sender">Object the deserialization is for.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}
		#endregion //OnDeserialization	
        
		#region ResetState

		/// <summary>
		/// Gets rid of customization-related changes that are made at runtime
		/// </summary>
		public void ResetState()
		{
			this.Tools.ResetCustomizations();

			if (this.UIElement != null)
				this.UIElement.Parent.DirtyChildElements();
        } 
        #endregion //ResetState

		#region SetMergedContextMenuToolVisibility

		internal void SetMergedContextMenuToolVisibility(ToolBase tool, bool visible)
		{
			if (visible)
			{
				if (null != this.hiddenMergedContextMenuToolKeys)
					this.hiddenMergedContextMenuToolKeys.Remove(tool.Key);
			}
			else
			{
				if (this.hiddenMergedContextMenuToolKeys == null)
					this.hiddenMergedContextMenuToolKeys = new List<string>();

				this.hiddenMergedContextMenuToolKeys.Add(tool.Key);
			}
			// dirty all elements so the tools hide/appear wherever
			//
			this.ToolbarsManager.DirtyAllElements();

			// mark the ribbon so it recalculates when need be
			//
			this.Ribbon.Metrics.Dirty( Ribbon.RibbonMetricsFlags.QatSizeChanged );
		} 
		#endregion //SetMergedContextMenuToolVisibility

		#region SyncHiddenContextMenuToolKeys

		internal void SyncHiddenContextMenuToolKeys()
		{
			List<string> keys = new List<string>();

			string[] visibleKeys = this.ContextMenuToolKeys;

			// If the ContextMenuToolKeys is null, we need to make sure that the hiddenMergedContextMenuToolKeys are null too
			// so the tools are not hidden in the ribbon and QAT
			//
			if ( visibleKeys == null )
			{
				this.hiddenMergedContextMenuToolKeys = null;
				return;
			}

			foreach (string key in visibleKeys)
			{
				if (this.Tools.Exists(key))
				{
					ToolBase tool = this.Tools[key];

					// This makes no sense for the root tools since the underlying tool raw will be null.
					//
					if (tool.IsRootTool)
						continue;

					if (false == tool.VisibleResolved)
					{
						if (tool.UnderlyingToolRaw != null || (this.hiddenMergedContextMenuToolKeys != null && this.hiddenMergedContextMenuToolKeys.Contains(key)))
							keys.Add(key);
					}
				}
			}

			this.hiddenMergedContextMenuToolKeys = keys;
		}
		#endregion //SyncHiddenContextMenuToolKeys
        
		#endregion //Public methods

		#region Private/Internal methods
		#region IDeserializationCallback.OnDeserialization
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (settings != null)
				settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);

			OnDeserialization(sender);
		}
		#endregion // IDeserializationCallback.OnDeserialization

		#region IToolsCollectionOwner.AllowDuplicateKeysInCollection
		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return AllowDuplicates.AllowMergePlaceholderDuplicates;
		}
		#endregion // IToolsCollectionOwner.AllowDuplicateKeysInCollection

		#region IToolsCollectionOwner.CanAddTool
		bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			if (toolsCollection == this.contextMenuTools)
				return true;

			return tool != null && tool.CanAddToQuickAccessToolbar;
		}
		#endregion // IToolsCollectionOwner.CanAddTool

		#region IToolsCollectionOwner.CloneToolsWhenAddedToCollection
		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
		{
			return toolsCollection == this.Tools;
		}
		#endregion // IToolsCollectionOwner.CloneToolsWhenAddedToCollection

		#region IToolsCollectionOwner.OnToolRemovedFromCollection
		void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			PopupRibbonGroupTool ribbonTool = tool as PopupRibbonGroupTool;
			if (toolsCollection == Tools &&
				ribbonTool != null)
			{
				RibbonGroup rGroup = ribbonTool.Group;
				if (rGroup != null &&
					rGroup.UnderlyingGroup != null)
				{
					rGroup.UnderlyingGroup.RemoveRootPopupGroupTool(false);
				}
			}

			if (ToolbarsManager != null &&
				ToolbarsManager.RibbonCustomizationInProgress)
			{
				Tools.CacheMdiMergeToolsPositionsAndOccurrences(Tools.CloneIntoList(), true);

				if (tool is MdiMergePlaceholderTool && this.NonAutogenerateMergeToolKeys.Contains(tool.Key) == false)
					this.NonAutogenerateMergeToolKeys.Add(tool.Key);
			}
		}
		#endregion // IToolsCollectionOwner.OnToolRemovedFromCollection
		#endregion //Private/Internal methods

		#region ContextMenuToolsEditor class

		internal class ContextMenuToolsEditor : System.Drawing.Design.UITypeEditor
		{
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if (provider != null)
				{
					System.Windows.Forms.Design.IWindowsFormsEditorService editorService = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));

					if (editorService != null)
					{
						ToolsCollection tools = value as ToolsCollection;

						if (tools != null && tools.Owner is QuickAccessToolbar)
						{
							QuickAccessToolbar quickAccessToolbar = tools.Owner as QuickAccessToolbar;

							// keep the original keys so they can be restored if the dialog is cancelled
							string[] originalKeys = quickAccessToolbar.ContextMenuToolKeys;

							if (originalKeys == null)
								originalKeys = new string[0];

							QatContextMenuToolsDialog dialog = new QatContextMenuToolsDialog(tools.ToolbarsManager);

							if (editorService.ShowDialog(dialog) == DialogResult.Cancel)
							{
								quickAccessToolbar.ContextMenuToolKeys = originalKeys;
								quickAccessToolbar.LoadContextMenuTools();
							}
						}
					}
				}

				return value;
			}
		}

		#endregion // ContextMenuToolsEditor class

		#region QuickAccessToolbarAccessibleObject class

		/// <summary>
		/// Class which implements accessibility capabilities for the QuickAccessToolbar object.  This class is created internally by the QuickAccessToolbar object.
		/// </summary>
		public class QuickAccessToolbarAccessibleObject : UltraToolbarBase.ToolbarAccessibleObject
		{
			private QuickAccessToolbar quickAccessToolbar;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="quickAccessToolbar">UltraToolbar that this accessible object represents.</param>
			public QuickAccessToolbarAccessibleObject(QuickAccessToolbar quickAccessToolbar)
				: base(quickAccessToolbar)
			{
				this.quickAccessToolbar = quickAccessToolbar;
			}

			/// <summary>
			/// Gets or sets a string that identifies the accessible object.
			/// </summary>
			/// <remarks>
			/// This string can be used to navigate through the child elements of the accessible object.
			/// </remarks>
			public override string Name
			{
				get
				{
					string name = quickAccessToolbar.AccessibleName;

					if (name != null && name.Length > 0)
						return name;
					else
						return Shared.SR.GetString("AccessibleName_QuickAccessToolbar");
				}
				set
				{
					quickAccessToolbar.AccessibleName = value;
				}
			}

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			/// <value>An AccessibleObject that represents the parent of the accessible object, or null if there is no parent.</value>
			/// <remarks>
			/// An AccessibleObject that represents the parent of the accessible object, or null if there is no parent.
			/// </remarks>
			public override AccessibleObject Parent
			{
				get 
				{
					return this.QuickAccessToolbar.Ribbon.AccessibilityObject;
				}
			}

			/// <summary>
			/// The QuickAccessToolbar object that this accessible object represents.
			/// </summary>
			public QuickAccessToolbar QuickAccessToolbar
			{
				get { return this.quickAccessToolbar; }
			}
		}

		#endregion // QuickAccessToolbarAccessibleObject class
	}

	#endregion // QuickAccessToolbar class
}
