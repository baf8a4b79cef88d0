using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Notifications;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the application menu of a ribbon.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ApplicationMenu : ApplicationMenuBase, System.Runtime.Serialization.IDeserializationCallback
	{
		private const bool DefaultVisible = true;

		internal static readonly Point FluentOffsetFromButton = new Point( 0, -15 );

		internal const int FluentHeaderHeight = 14;
		private const int FluentSidebarWidthLeft = 2;
		private const int FluentSidebarWidthRight = 2;
		internal const int ScenicHeaderHeight = 24;
		private const int ScenicSidebarWidthLeft = 0;
		private const int ScenicSidebarWidthRight = 0;

		#region Private Members

		// Private backing fields for sub objects
		//
		private ApplicationMenuFooterToolbar footerToolbar = null;
		private UltraToolbarsDockArea footerDockArea = null;

		private ApplicationMenuLeftArea toolAreaLeft = null;
		private ApplicationMenuRightArea toolAreaRight = null;

		private ApplicationMenuButtonAccessibleObject applicationMenuButtonAccessibilityObject = null;

		internal bool deserializedVisible = true;

		#region MD Performance

		// Cached property values
		private int toolsVersionLeft = -1;
		private int toolsVersionRight = -1;

		#endregion //MD Performance
		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ribbon">Ribbon</param>
		internal ApplicationMenu( Ribbon ribbon )
			: base( ribbon )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		protected ApplicationMenu( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
			// Unknown entry names are ignored, and missing entries leave the lazily created fields
			// null. Property change handlers are not hooked here; OnDeserialization does that.
			System.Runtime.Serialization.SerializationInfoEnumerator walker = info.GetEnumerator();

			#region Properties

			while ( walker.MoveNext() )
			{
				System.Runtime.Serialization.SerializationEntry entry = walker.Current;

				switch ( entry.Name )
				{
					case "ToolAreaLeft":
						this.toolAreaLeft = (ApplicationMenuLeftArea)Utils.DeserializeProperty( entry, typeof( ApplicationMenuLeftArea ), this.toolAreaLeft );
						break;

					case "ToolAreaRight":
						this.toolAreaRight = (ApplicationMenuRightArea)Utils.DeserializeProperty( entry, typeof( ApplicationMenuRightArea ), this.toolAreaRight );
						break;

					case "FooterToolbar":
						this.footerToolbar = (ApplicationMenuFooterToolbar)Utils.DeserializeProperty( entry, typeof( ApplicationMenuFooterToolbar ), this.footerToolbar );
						break;

					case "Visible":
						// The persisted Visible value is only stored; this constructor does not
						// apply it to any ribbon.
						this.deserializedVisible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.deserializedVisible );
						break;
				}
			}

			#endregion // Properties
		}

		#endregion // Constructor

		#region Public Properties

		#region FooterToolbar

		/// <summary>
		/// Returns the footer toolbar of the application menu.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_ApplicationMenu_P_FooterToolbar" )]
		[LocalizedCategory( "LC_Data" )]
		public ApplicationMenuFooterToolbar FooterToolbar
		{
			get
			{
				if ( this.footerToolbar == null )
				{
					this.footerToolbar = new ApplicationMenuFooterToolbar( this );
					// Subscribing on first creation lets footer changes reach
					// OnSubObjectPropChanged and mark this object dirty.
					this.footerToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.footerToolbar;
			}
		}

		internal ApplicationMenuAgent ApplicationMenuAgent
		{
			get
			{
				return this.MenuAgent as ApplicationMenuAgent;
			}
		}

		/// <summary>
		/// Indicates if the application menu has a footer toolbar.
		/// </summary>
		/// <see cref="ApplicationMenu.FooterToolbar"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasFooterToolbar
		{
			get
			{
				return null != this.footerToolbar;
			}
		}		

		#region ShouldSerializeFooterToolbar
        
		/// <summary>
		/// Returns true if the component settings of the footer toolbar should be persisted.
		/// </summary>
		/// <see cref="ApplicationMenu.FooterToolbar"/>
		/// <see cref="ApplicationMenuFooterToolbar.ShouldSerialize"/>
		public bool ShouldSerializeFooterToolbar() 
		{ 
			return this.footerToolbar != null &&
				this.footerToolbar.ShouldSerialize();
		} 

		#endregion // ShouldSerializeFooterToolbar
		
		#region ResetFooterToolbar

		/// <summary>
		/// Resets the settings of the footer toolbar.
		/// </summary>
		public void ResetFooterToolbar()
		{
			if ( this.footerToolbar != null )
				this.footerToolbar.Reset();
		}

		#endregion // ResetFooterToolbar

		#endregion // FooterToolbar

		#region ToolAreaLeft
		/// <summary>
		/// Returns the left tool area of the application menu.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_ApplicationMenu_P_ToolAreaLeft" )]
		[LocalizedCategory( "LC_Data" )]
		public ApplicationMenuArea ToolAreaLeft
		{
			get
			{
				if ( this.toolAreaLeft == null )
				{
					this.toolAreaLeft = new ApplicationMenuLeftArea( this );
					this.toolAreaLeft.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.toolAreaLeft;
			}
		}

		/// <summary>
		/// Indicates if the applicaiton menu has a left tool area.
		/// </summary>
		/// <see cref="ApplicationMenu.ToolAreaLeft"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasToolAreaLeft
		{
			get
			{
				return null != this.toolAreaLeft;
			}
		}		

		#region ShouldSerializeToolAreaLeft
        
		/// <summary>
		/// Returns true if the component settings of the left tool area should be persisted.
		/// </summary>
		/// <see cref="ApplicationMenu.ToolAreaLeft"/>
		/// <see cref="ApplicationMenuArea.ShouldSerialize"/>
		public bool ShouldSerializeToolAreaLeft() 
		{ 
			return this.toolAreaLeft != null &&
				this.toolAreaLeft.ShouldSerialize();
		} 

		#endregion // ShouldSerializeToolAreaLeft
		
		#region ResetToolAreaLeft

		/// <summary>
		/// Resets the settings of the left tool area.
		/// </summary>
		public void ResetToolAreaLeft()
		{
			if ( this.toolAreaLeft != null )
				this.toolAreaLeft.Reset();
		}
		#endregion // ResetToolAreaLeft
		#endregion // ToolAreaLeft

		#region ToolAreaRight
		/// <summary>
		/// Returns the right tool area of the application menu.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "LD_ApplicationMenu_P_ToolAreaRight" )]
		[LocalizedCategory( "LC_Data" )]
		public ApplicationMenuArea ToolAreaRight
		{
			get
			{
				if ( this.toolAreaRight == null )
				{
					this.toolAreaRight = new ApplicationMenuRightArea( this ); 
					this.toolAreaRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.toolAreaRight;
			}
		}

		/// <summary>
		/// Indicates if the applicaiton menu has a right tool area.
		/// </summary>
		/// <see cref="ApplicationMenu.ToolAreaRight"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasToolAreaRight
		{
			get
			{
				return null != this.toolAreaRight;
			}
		}		

		#region ShouldSerializeToolAreaRight
        
		/// <summary>
		/// Returns true if the component settings of the right tool area should be persisted.
		/// </summary>
		/// <see cref="ApplicationMenu.ToolAreaRight"/>
		/// <see cref="ApplicationMenuArea.ShouldSerialize"/>
		public bool ShouldSerializeToolAreaRight() 
		{ 
			return this.toolAreaRight != null &&
				this.toolAreaRight.ShouldSerialize();
		} 

		#endregion // ShouldSerializeToolAreaRight
		
		#region ResetToolAreaRight

		/// <summary>
		/// Resets the settings of the right tool area.
		/// </summary>
		public void ResetToolAreaRight()
		{
			if ( this.toolAreaRight != null )
				this.toolAreaRight.Reset();
		}

		#endregion // ResetToolAreaRight

		#endregion // ToolAreaRight

		#region Visible
		/// <summary>
		/// Gets/sets whether the visible state of the ApplicationMenu.
		/// </summary>
		[LocalizedDescription( "LD_ApplicationMenu_P_Visible" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( ApplicationMenu.DefaultVisible )]
		[Obsolete( "The property has been deprecated. Use FileMenuStyle property on the Ribbon and set it to None instead" )]
		[System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Visible
		{
			get
			{
				// With no ribbon the menu always reports itself as hidden, and the setter does
				// nothing.
				if ( this.ribbon == null )
					return false;

				return this.ribbon.FileMenuStyle == FileMenuStyle.ApplicationMenu;
			}
			set
			{
				if ( this.ribbon == null )
					return;

				if ( value )
				{
					if ( this.ribbon.FileMenuStyle != FileMenuStyle.ApplicationMenu )
					{
						this.ribbon.FileMenuStyle = FileMenuStyle.ApplicationMenu;
						// A change notification is raised only when the style actually changes, so
						// setting the current value again does nothing.
						this.NotifyPropChange( PropertyIds.Visible );
					}
				}
				else
				{
					// If FileMenuStyle is set to Backstage, set the FileMenuStyle to None since the application
					// menu cannot be visible if the backstage view is visible.
					//
					if ( this.ribbon.FileMenuStyle != FileMenuStyle.None )
					{
						this.ribbon.FileMenuStyle = FileMenuStyle.None;
						this.NotifyPropChange( PropertyIds.Visible );
					}
				}
			}
		}


		#endregion // Visible

		#region ApplicationMenuButtonAccessibilityObject

		/// <summary>
		/// Returns the accessible object representing the application menu button.
		/// </summary>
		[Browsable( false )]
		[System.ComponentModel.EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject ApplicationMenuButtonAccessibilityObject
		{
			get
			{
				if ( this.applicationMenuButtonAccessibilityObject == null )
					this.applicationMenuButtonAccessibilityObject = new ApplicationMenuButtonAccessibleObject( this );

				return this.applicationMenuButtonAccessibilityObject.AccessibleObject;
			}
		}

		#endregion // ApplicationMenuButtonAccessibilityObject

		#endregion Public Properties

		#region Internal Properties

		#region FooterDockArea

		internal UltraToolbarsDockArea FooterDockArea
		{
			// Only return the footer dock when the application menu is open. Reason is
			// that when the application menu is closed and some where else in the app
			// some other dock area is closed, since ToolbarsManager.RecentlyUsedItems
			// functionality uses a non-mdi chrome with fake dock areas, the application
			// menu's footer dock area would be added to that dock area causing error
			// since application menu agent doesn't support non-mdi chrome.
			// 
			get
			{
				// While the menu is neither open nor opening, no dock area is created, and the
				// existing one, possibly null, is returned unchanged.
				if ( !this.IsOpen && !this.IsOpening )
					return this.footerDockArea;

				if ( null == this.footerDockArea )
				{
					// The dock area is built against the menu agent and takes the footer toolbar
					// at row 0, column 0; it is cached until ResetFooterDockArea or disposal
					// clears it.
					this.footerDockArea = new UltraToolbarsDockArea( this.MenuAgent );
					// With this flag set, the dock area only shows the toolbar list for tools.
					this.footerDockArea.OnlyShowToolbarListForTools = true;
					this.footerDockArea.ToolbarsManager = this.Ribbon.ToolbarsManager;
					this.footerDockArea.Name = "Footer";
					this.footerDockArea.AddToolbar( this.FooterToolbar, 0, 0 );
				}

				return this.footerDockArea;
			}
		}

		#endregion // FooterDockArea

		#region ResetFooterDockArea

		internal void ResetFooterDockArea( )
		{
			// Clearing the cache makes the next FooterDockArea read while the menu is open build a
			// new dock area; the old instance is not disposed here.
			this.footerDockArea = null;
		}

		#endregion // ResetFooterDockArea

		#region LeftAreaOwnedMenuDropDownRect

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		internal Rectangle LeftAreaOwnedMenuDropDownRect
		{
			get
			{
				// Return an empty rect before the app menu is dropped down.
				// 
				Rectangle menuRect = ( (ApplicationMenuRightArea)this.ToolAreaRight ).DisplayRect;
				if ( menuRect.IsEmpty )
					return Rectangle.Empty;

				// Adjust the rectangle so the dropdown lines up with the right tool area
				// of the application menu.
				// 
				return new Rectangle( menuRect.Left - 1, menuRect.Top + 1, menuRect.Width - 3, 
					menuRect.Height - 5 );
			}
		}

		#endregion // LeftAreaOwnedMenuDropDownRect

		#region SidebarWidthLeft

		internal int SidebarWidthLeft
		{
			get
			{
				// Scenic, Office2010 and Office2013 use no sidebar; Fluent and any other style get
				// a 2-pixel sidebar on each side.
				switch ( this.Ribbon.Style )
				{
					case RibbonStyle.Scenic:
					case RibbonStyle.Office2010:
					case RibbonStyle.Office2013:
						return ScenicSidebarWidthLeft;
					case RibbonStyle.Fluent:
					default:
						return FluentSidebarWidthLeft;
				}
			}
		}

		#endregion // SidebarWidthLeft

		#region SidebarWidthRight

		internal int SidebarWidthRight
		{
			get
			{
				switch ( this.Ribbon.Style )
				{
					case RibbonStyle.Scenic:
					case RibbonStyle.Office2010:
					case RibbonStyle.Office2013:
						return ScenicSidebarWidthRight;
					case RibbonStyle.Fluent:
					default:
						return FluentSidebarWidthRight;
				}
			}
		}

		#endregion // SidebarWidthRight

		#endregion // Internal Properties

		#region Methods

		#region Reset

		/// <summary>
		/// Resets all settings to their defaults.
		/// </summary>
		public override void Reset()
		{
			// Setting Visible to true switches the ribbon's FileMenuStyle to ApplicationMenu, so a
			// reset also changes the ribbon, not just this object.
			this.Visible = true;
			this.ResetFooterToolbar();
			this.ResetToolAreaLeft();
			this.ResetToolAreaRight();
			base.Reset();
		}

		#endregion // Reset

		#region ShouldSerialize
        
		/// <summary>
		/// Determines if this object's property settings are not the default settings.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeFooterToolbar() ||
				this.ShouldSerializeToolAreaLeft()  ||
				this.ShouldSerializeToolAreaRight() ||
				this.Visible != true;
		}

		#endregion ShouldSerialize

		// If a component has its Owner property set but is not sited in the component collection
		// of its container, then the designer doesn't parse the coce for it. So we need to disconnect
		// all merged items.
		//
		#region DisconnectMergedItems

		internal void DisconnectMergedItems( )
		{
			// The Has checks avoid creating empty sub-objects merely to disconnect them.
			if ( this.HasToolAreaLeft )
				this.ToolAreaLeft.DisconnectMergedItems( );

			if ( this.HasToolAreaRight )
				this.ToolAreaRight.DisconnectMergedItems( );

			if ( this.HasFooterToolbar )
				this.FooterToolbar.DisconnectMergedItems( );
		}

		#endregion // DisconnectMergedItems

		#region GetKeyTipProviders

		internal override List<IKeyTipProvider> GetKeyTipProviders( )
		{
			List<IKeyTipProvider> list = base.GetKeyTipProviders( );

			// If the application menu is not open yet, then the items are not created and what we need in this
			// case is the tools.
			//
			if ( ! this.IsOpen )
			{
				list.AddRange( this.ToolAreaLeft.Tools.GetKeyTipProviders( ) );
				list.AddRange( this.ToolAreaRight.Tools.GetKeyTipProviders( ) );
			}
			else
			{
				ApplicationMenuAgent agent = this.ApplicationMenuAgent;
				
				foreach ( MenuItemBase mi in agent.MenuItemsLeft )
					list.AddRange( mi.GetKeyTipProviders( ) );
				
				foreach ( MenuItemBase mi in agent.MenuItemsRight )
					list.AddRange( mi.GetKeyTipProviders( ) );
			}

			// Footer key tips always come from the tools, whether or not the menu is open, which
			// forces the footer toolbar to be created.
			list.AddRange( this.FooterToolbar.Tools.GetKeyTipProviders( ) );

			return list;
		}

		#endregion // GetKeyTipProviders

		#region HookupAllSubObjects

		internal override void HookupAllSubObjects( )
		{
			// Only sub-objects that already exist are hooked up; none are created here.
			if ( this.footerToolbar != null )
				this.footerToolbar.HookupTools( );

			if ( this.toolAreaLeft != null )
				this.toolAreaLeft.HookupTools( );

			if ( this.toolAreaRight != null )
				this.toolAreaRight.HookupTools( );
		}

		#endregion // HookupAllSubObjects

		// Since ApplicationMenu derives from ApplicationMenuBase which derives from ToolTabBase
		// which is an MDI tool, we need to initialize it. Just like how ToolTabBase exposes
		// Initialize and HookupTools methods, ApplicationMenuBase exposes them as internal
		// methods which get called by Ribbon when it initializes itself.
		//
		#region Initialize

		internal override void Initialize( Ribbon ribbon )
		{
			base.Initialize( ribbon );
			
			if ( this.footerToolbar != null )
				this.footerToolbar.Initialize( this );

			if ( this.toolAreaLeft != null )
				this.toolAreaLeft.Initialize( this );

			if ( this.toolAreaRight != null )
				this.toolAreaRight.Initialize( this );
		}

		#endregion // Initialize

		#region IsAnyOtherToolOnMenuActive

		internal bool IsAnyOtherToolOnMenuActive( ToolBase excludeTool )
		{
			// Reading the area properties here creates any missing area, and the footer toolbar as
			// well, as a side effect.
			foreach ( ToolBase tool in this.ToolAreaLeft.Tools )
				if ( ! tool.Equals( excludeTool ) && this.IsToolActive( tool ) )
					return true;

			foreach ( ToolBase tool in this.ToolAreaRight.Tools )
				if ( ! tool.Equals( excludeTool ) && this.IsToolActive( tool ) )
					return true;

			foreach ( ToolBase tool in this.FooterToolbar.Tools )
				if ( ! tool.Equals( excludeTool ) && this.IsToolActive( tool ) )
					return true;

			return false;
		}

		#endregion // IsAnyOtherToolOnMenuActive

		#region MarkInheritedItems

		internal void MarkInheritedItems( )
		{
			// Only an existing footer toolbar is marked; the tool areas are left alone.
			if ( this.footerToolbar != null )
				this.footerToolbar.Inherited = true;
		}

		#endregion // MarkInheritedItems

		#region MergeMdiChild

		/// <summary>
		/// The child's areas are read through their properties, so merging creates empty areas and
		/// a footer toolbar on both menus when they are missing.
		/// </summary>
		internal void MergeMdiChild( ApplicationMenu childApplicationMenu )
		{
			this.ToolAreaLeft.MergeMdiChild( childApplicationMenu.ToolAreaLeft );
			this.ToolAreaRight.MergeMdiChild( childApplicationMenu.ToolAreaRight );
			this.FooterToolbar.MergeMdiChildToolbar( childApplicationMenu.FooterToolbar );
		}

		#endregion // MergeMdiChild

		#region RefreshDropDownContents

		// When the dropdown is about to be shown, the menu items must be populated and placed on the agent's lists.  When the dropdown
		// is closed, they must be removed.  The items should be added whenever the list is accessed and removed whenever the list is 
		// modified.  Then, the list should automatically update.
		internal override void RefreshDropDownContents( )
		{
			// Every failure during the rebuild is swallowed, so a refresh that throws leaves the
			// agent's lists in whatever state the failure reached, and the cached tool versions
			// may not be updated either.
			try
			{
				ApplicationMenuAgent agent = this.ApplicationMenuAgent;

				// The active item and the current item arrays are captured before ReInitialize,
				// because reinitializing the agent clears its lists and can clear the active item
				// too.
				MenuItemBase activeMenuItem = agent.ActiveMenuItem;
				// The Has checks keep this from creating empty lists just to read them; null is
				// passed on when there were no items.
				MenuItemBase[] oldMenuItemsLeft = agent.HasMenuItemsLeft ? (MenuItemBase[])agent.MenuItemsLeft.All : null;
				MenuItemBase[] oldMenuItemsRight = agent.HasMenuItemsRight ? (MenuItemBase[])agent.MenuItemsRight.All : null;

				this.MenuAgent.ReInitialize( );
				// The old item arrays are passed in so the rebuilt lists can be built from the
				// previous items where the tools still match.
				AddMenuItemsToCollection( agent.MenuItemsLeft, this.ToolAreaLeft.Tools, oldMenuItemsLeft );
				AddMenuItemsToCollection( agent.MenuItemsRight, this.ToolAreaRight.Tools, oldMenuItemsRight );

				// We have to keep track of these versions on the ApplicationMenu since we
				// build up and tear down the items lists on the agent. Since the list could be
				// empty at any given time, the agent could not store these either.
				this.toolsVersionLeft = this.ToolAreaLeft.Tools.Version;
				this.toolsVersionRight = this.toolAreaRight.Tools.Version;

				// If the active menu item was cleared out by the reinitialization of the menu agent, restore it if one of the new
				// items is the same as the old one.
				//
				if ( this.IsOpen )
				{
					// An active item is only restored when reinitialization actually lost it and
					// the menu is open; the left list is searched before the right one.
					if ( activeMenuItem != null && this.MenuAgent.ActiveMenuItem == null )
					{
						foreach ( MenuItemBase menuItem in agent.MenuItemsLeft )
						{
							if ( menuItem.IsSameMenuItem( activeMenuItem ) )
							{
								menuItem.Activate( );
								break;
							}
						}

						foreach ( MenuItemBase menuItem in agent.MenuItemsRight )
						{
							if ( menuItem.IsSameMenuItem( activeMenuItem ) )
							{
								menuItem.Activate( );
								break;
							}
						}
					}

					// The size is recalculated after the lists are rebuilt, since the item count
					// and widths may have changed.
					this.MenuAgent.RecalculateDropdownSize( );

					// It is enough to dirty the child elements instead dirtying the whole control.
					this.MenuAgent.PopupControl.ControlElement.DirtyChildElements( true );

					// Update forces the repaint now rather than waiting for the next paint
					// message, so the open dropdown shows the new items at once.
					this.MenuAgent.PopupControl.Update( );
				}
			}
			catch { }
		}

		#endregion // RefreshDropDownContents

		#region RefreshDropDownIfToolsWereChanged

		internal override void RefreshDropDownIfToolsWereChanged( )
		{
			// Call the Tools property for a side-effect.
			int check = this.ToolAreaLeft.Tools.Count;
			check = this.ToolAreaRight.Tools.Count;

			// The ToolsCollection.Version property is expensive, so the versions are saved off.
			//
			if ( this.toolsVersionLeft != this.ToolAreaLeft.Tools.Version ||
				this.toolsVersionRight != this.ToolAreaRight.Tools.Version )
			{
				this.RefreshDropDownContents( );
			}
		}

		#endregion // RefreshDropDownIfToolsWereChanged

		#region ResetDropDownVersion

		internal override void ResetDropDownVersion( )
		{
			// -1 is used as the "never built" marker, so the next version check always sees a
			// change.
			this.toolsVersionLeft = -1;
			this.toolsVersionRight = -1;
		}

		#endregion // ResetDropDownVersion
		
		#endregion Methods

		#region Base Class Overrides

		#region GetObjectData

		/// <summary>
        /// This method is called when the component hierarchy is serialized to persist the designer-supplied property values.
		/// </summary>
		/// <param name="info">A <b>SerializationInfo</b> containing all the component properties and values of the instance to be serialized.</param>
		/// <param name="context">A <b>StreamingContext </b>containing the source and destination to serialize and deserialize to.</param>
		/// <seealso cref="System.Runtime.Serialization.SerializationInfo">SerializationInfo</seealso>
		/// <seealso cref="System.Runtime.Serialization.StreamingContext">StreamingContext</seealso>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			#region Persist Properties

			// Visible is never written here, even though the deserializing constructor reads a
			// "Visible" entry.
			if ( this.ShouldSerializeFooterToolbar() )
				Utils.SerializeProperty( info, "FooterToolbar", this.footerToolbar );

			if ( this.ShouldSerializeToolAreaLeft() )
				Utils.SerializeProperty( info, "ToolAreaLeft", this.toolAreaLeft );

			if ( this.ShouldSerializeToolAreaRight() )
				Utils.SerializeProperty( info, "ToolAreaRight", this.toolAreaRight );

			#endregion // Persist Properties
            
			// Call on to our base class so it can persist whatever settings it needs to.
			base.GetObjectData( info, context );
		}

		#endregion // GetObjectData

		#region IDeserializationCallback.OnDeserialization

		// Hook up the sub objects' property change notifications after deserialization.
		//
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization( object sender )
		{
			// Deserialized sub-objects were assigned directly to their fields, bypassing the lazy
			// getters that subscribe, so the handlers are attached here instead.
			if ( this.footerToolbar != null )
				this.footerToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.toolAreaLeft != null )
				this.toolAreaLeft.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.toolAreaRight != null )
				this.toolAreaRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // IDeserializationCallback.OnDeserialization

		#region CreateMenuAgent

		internal override ApplicationMenuAgentBase CreateMenuAgent( )
		{
			return new ApplicationMenuAgent( this );
		}

		#endregion // CreateMenuAgent

		#region FileMenuStyle

		internal override FileMenuStyle FileMenuStyle
		{
			get
			{
				return FileMenuStyle.ApplicationMenu;
			}
		}

		#endregion // FileMenuStyle

		#region OnDispose

		protected override void OnDispose( )
		{
			if ( this.footerToolbar != null )
			{
				// Each sub-object is unsubscribed after being disposed; the footer dock area is
				// also set to null so a later read cannot return a disposed instance.
				this.footerToolbar.Dispose( );
				this.footerToolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			if ( this.toolAreaLeft != null )
			{
				this.toolAreaLeft.Dispose( );
				this.toolAreaLeft.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			if ( this.toolAreaRight != null )
			{
				this.toolAreaRight.Dispose( );
				this.toolAreaRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			if ( this.footerDockArea != null )
			{
				this.footerDockArea.Dispose( );
				this.footerDockArea = null;
			}

			base.OnDispose( );
		}

		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called by a sub object when one of its properties has changed.
		/// </summary>
        /// <param name="propChange">Object providing information about the property value change.</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			#region Prepare PropertyIds

			// Return property change for sub objects so that their property change
			// is setting the Dirty flag on this object too.
			//
			PropertyIds propId;
			// The source is matched by reference against each sub-object; an unknown source is
			// forwarded as property id -1.
			if ( propChange.Source == this.footerToolbar )
				propId = PropertyIds.FooterToolbar;
			else if ( propChange.Source == this.toolAreaLeft )
				propId = PropertyIds.ToolAreaLeft;
			else if ( propChange.Source == this.toolAreaRight )
				propId = PropertyIds.ToolAreaRight;
			// Also fire the events when the NotificationBadgeSettings property is modified.
			// 
			else if ( ((INotificationBadgeSettingsOwner)this).HasNotificationBadgeSettings
				&& this.NotificationBadgeSettings == propChange.Source )
				propId = PropertyIds.NotificationBadgeSettings;
			else
				propId = (PropertyIds)(-1);

			#endregion // Prepare PropertyIds

			this.NotifyPropChange( propId, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region ToString
		/// <summary>
		/// Returns a <b>System.String </b>which represents the current object.
		/// </summary>
		public override string ToString( )
		{
			// An empty string keeps the expandable property grid entry from showing a type name.
			return string.Empty;
		}

		#endregion // ToString

		#endregion // Base Class Overrides

		#region ApplicationMenuButtonAccessibleObject

		/// <summary>
		/// Accessibility info for the <see cref="ApplicationMenu"/>
		/// </summary>
		public class ApplicationMenuButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Private / Internal Methods

			private ApplicationMenuButtonUIElementBase ApplicationMenuButtonUIElement
			{
				get
				{
					// This returns null when the ribbon currently has no application menu button
					// element, which State reports as Invisible.
					return this.Ribbon.GetRibbonElement( typeof(ApplicationMenuButtonUIElementBase) ) as ApplicationMenuButtonUIElementBase;
				}
			}

			private Ribbon Ribbon
			{
				get
				{
					return this.applicationMenu.Ribbon;
				}
			}

			#endregion //Private / Internal Methods

			#region Private / Internal Fields

			private ApplicationMenu applicationMenu;			

			#endregion //Private / Internal Fields		

			#region Constructor

			/// <summary>
			/// Creates a new instance of the <see cref="ApplicationMenuButtonAccessibleObject"/> class
			/// </summary>
			/// <param name="applicationMenu">The instance of <see cref="ApplicationMenu"/></param>
			public ApplicationMenuButtonAccessibleObject(ApplicationMenu applicationMenu)
			{
				this.applicationMenu = applicationMenu;
			}

			#endregion //Constructor

			#region Public Properties

			#region ApplicationMenu

			/// <summary>
			/// Returns the associated <see cref="ApplicationMenu"/>.
			/// </summary>
			public ApplicationMenu ApplicationMenu
			{
				get
				{
					return this.applicationMenu;
				}
			}

			#endregion //ApplicationMenu

			#endregion //Public Properties

			#region Base Class Overriden Properties

			#region Bounds

			/// <summary>
			/// Returns the coordinates of the accessible object. 
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					// With no button element, the empty rect is still mapped to screen space,
					// giving a zero-size rect at the container's screen origin.
					Rectangle r = Rectangle.Empty;

					ApplicationMenuButtonUIElementBase applicationMenuButtonUIElement = this.ApplicationMenuButtonUIElement;
					if ( applicationMenuButtonUIElement != null ) 
					{
						r = applicationMenuButtonUIElement.Rect;
					}

					Control control = this.Ribbon.RibbonContainer;
					// Without a ribbon container, screen coordinates cannot be computed, so an
					// empty rect is returned.
					if ( control == null ) 
					{
						return Rectangle.Empty;
					}
					r = control.RectangleToScreen( r );
					return r;
				}
			}

			#endregion //Bounds		
    
			#region Name

			/// <summary>
			/// Gets or sets the accessible name.
			/// </summary>
			public override string Name
			{
				get
				{
					String s = base.Name;
					// A name set explicitly wins; the localized default is used only for a null or
					// empty name.
					if( s != null && s.Length > 0 ) 
					{
						return s;
					}

					return SR.GetString("AccessibleName_ApplicationMenuButton");
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion //Name

			#region Parent

			/// <summary>
			/// Gets the parent accessible object of the ApplicationMenu.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					return this.Ribbon.AccessibilityObject;
				}
			}

			#endregion //Parent

			#region Role

			/// <summary>
			/// Gets AccessibleRole.ButtonDropDownGrid
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ButtonDropDownGrid;
				}
			}

			#endregion //Role

			#region State

			/// <summary>
			/// Gets the state of the accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates accState = AccessibleStates.None;

					if ( this.ApplicationMenuButtonUIElement == null )
					{
						accState |= AccessibleStates.Invisible;
					}
					else
					{
						accState |= AccessibleStates.Focusable;
					}

					if ( this.Ribbon != null )
					{
						if ( this.Ribbon.ItemWithFocus != null )
						{
							if ( this.Ribbon.ItemWithFocus.ItemType == RibbonItemType.ApplicationMenu )
							{
								accState |= AccessibleStates.Focused;
							}
						}
					}
					
					return accState;
				}
			}

			#endregion //State

			#endregion //Base Class Overriden Properties

			#region Base Class Overrides
				
			#region GetChild

			/// <summary>
			/// Return the child object at the specified index.
			/// </summary>
			/// <param name="index">Index of the child to return.</param>
			public override AccessibleObject GetChild(Int32 index)
			{				
				// The popup control is the only child and is exposed only while the menu is open;
				// any other index gives null.
				if ( this.ApplicationMenu.IsOpen )
				{
					if ( index == 0 ) 
					{
						ApplicationMenuControl control = this.ApplicationMenu.MenuAgent.PopupControl as ApplicationMenuControl;
						if ( control != null )
						{
							return control.AccessibilityObject;
						}
					}
				}					
					
				return null;
			}

			#endregion //GetChild
	
			#region GetChildCount

			/// <summary>
			/// Return the number of children.
			/// </summary>
			public override Int32 GetChildCount()
			{
				if ( this.ApplicationMenu.IsOpen )						
					return 1;
												
				return 0;
			}

			#endregion //GetChildCount

			#region GetMarshallingControl

			/// <summary>
			/// Gets a control that objects of this class use to raise events.
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				// Use the dock within container so that existing clients see the
				// ShowKeyTip event.
				//
				UltraToolbarsManager tbMgr = this.Ribbon.ToolbarsManager;
				if ( null == tbMgr )
					return null;
				// Events are raised through the container's dock so existing handlers of the
				// ShowKeyTip event keep receiving them.
				return tbMgr.DockWithinContainer;

			}

			#endregion //GetMarshallingControl

			#region Navigate

			/// <summary>
			/// Return the child object at the next position defined by the navigation navdir.
			/// </summary>
			/// <param name="navdir">The direction in which to navigate.</param>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch ( navdir )					
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );
					case AccessibleNavigation.LastChild:
						// When there are no children the count minus one is -1, so null is
						// returned instead of calling GetChild with a negative index.
						int childCount = this.GetChildCount()-1;
						if ( childCount < 0 ) return null;
						return this.GetChild( childCount );
					case AccessibleNavigation.Up:
						// Moving between siblings is handed to the ribbon, which knows where the
						// application menu sits among its items.
						return this.Ribbon.Navigate(RibbonAccessibleChildItem.ApplicationMenu, navdir);
					case AccessibleNavigation.Down:
						return this.Ribbon.Navigate(RibbonAccessibleChildItem.ApplicationMenu, navdir);
				    case AccessibleNavigation.Left:
						return this.Ribbon.Navigate(RibbonAccessibleChildItem.ApplicationMenu, navdir);                                                     
					case AccessibleNavigation.Right:
						return this.Ribbon.Navigate(RibbonAccessibleChildItem.ApplicationMenu, navdir);                     
					case AccessibleNavigation.Next: 
						return this.Ribbon.Navigate(RibbonAccessibleChildItem.ApplicationMenu, navdir);
					case AccessibleNavigation.Previous:
						return this.Ribbon.Navigate(RibbonAccessibleChildItem.ApplicationMenu, navdir);
					default:
						return null;
				}
			}

			#endregion //Navigate

			#endregion //Base Class Overrides
		}

		#endregion // ApplicationMenuButtonAccessibleObject		
	}
}
