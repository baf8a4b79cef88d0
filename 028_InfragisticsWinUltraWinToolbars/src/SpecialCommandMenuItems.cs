using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CommandMenuItemBase class

	/// <summary>
	/// The base of the special command items that the toolbar list, quick customize and quick access
	/// toolbar menus add: a caption, a role, an optional separator before it and a click action.
	/// </summary>
	internal abstract class CommandMenuItemBase : SpecialCommandMenuItemBase
	{
		private bool isFirstInGroup;

		#region Constructor
		protected CommandMenuItemBase( bool isFirstInGroup )
		{
			this.isFirstInGroup = isFirstInGroup;
		}
		#endregion //Constructor

		#region Base Overrides

		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			// The previous element is reused only when it has exactly this type and belongs to the
			// same parent.
			PopupMenuItemUIElement element = null;

			if ( previousElement != null &&
				previousElement.GetType() == typeof(PopupMenuItemUIElement) &&
				previousElement.Parent == parentElement )
				element = previousElement as PopupMenuItemUIElement;

			if ( element == null )
				element = new PopupMenuItemUIElement( parentElement, this );

			element.InitializeElement( this, parentElement );

			return element;
		}

		protected internal override System.Type GetMenuUIElementType()
		{
			return typeof(PopupMenuItemUIElement);
		}

		protected internal override bool IsFirstInGroup 
		{
			get { return this.isFirstInGroup; }
		}

		// There is one item of each kind in a menu.
		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			return menuItem != null && menuItem.GetType() == this.GetType();
		}

		protected internal override void OnClick()
		{
			// The menu is closed before the command runs, so dialogs open over a closed menu.
			if ( this.MenuAgent != null )
				this.MenuAgent.CloseDropDown( false );

			if ( this.ToolbarsManager != null && this.ToolbarsManager.PopupManager != null )
				this.ToolbarsManager.PopupManager.CloseAllPopups( false );

			this.PerformCommand();
		}

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return null != manager ? StyleUtils.GetRole( manager, this.Role ) : null;
			}
		}

		#endregion // Base Overrides

		#region Abstract

		// The command the item runs when it is clicked.
		protected abstract void PerformCommand();

		// The styling role of the item.
		internal abstract StyleUtils.Role Role { get; }

		#endregion //Abstract

		#region Ribbon

		// The ribbon of the manager, or null when it has none.
		internal Ribbon Ribbon
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return manager != null && manager.HasRibbon ? manager.Ribbon : null;
			}
		}

		#endregion //Ribbon

		#region Literal
		// A resource string, or the given text when the resources have none.
		internal static string Literal( string name, string fallback )
		{
			string literal = Shared.SR.GetString( name );
			return literal != null && literal.Length > 0 ? literal : fallback;
		}
		#endregion //Literal
	}

	#endregion //CommandMenuItemBase class

	#region CustomizeMenuItem class

	/// <summary>
	/// Opens the customize dialog of the manager.
	/// </summary>
	internal class CustomizeMenuItem : CommandMenuItemBase
	{
		internal CustomizeMenuItem() : this( false ) { }

		internal CustomizeMenuItem( bool isFirstInGroup ) : base( isFirstInGroup ) { }

		protected override void PerformCommand()
		{
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.Customize();
		}

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemCustomize; }
		}

		protected internal override string Text
		{
			get { return Literal( "CustomizeMenuItemText", "&Customize..." ); }
		}
	}

	#endregion //CustomizeMenuItem class

	#region ResetToolbarMenuItem class

	/// <summary>
	/// Resets the runtime customizations of a toolbar.
	/// </summary>
	internal class ResetToolbarMenuItem : CommandMenuItemBase
	{
		private UltraToolbar toolbar;

		internal ResetToolbarMenuItem( UltraToolbar toolbar ) : base( true )
		{
			this.toolbar = toolbar;
		}

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			ResetToolbarMenuItem item = menuItem as ResetToolbarMenuItem;
			return item != null && item.toolbar == this.toolbar;
		}

		protected override void PerformCommand()
		{
			this.toolbar.ResetState();
		}

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemResetToolbar; }
		}

		protected internal override string Text
		{
			get { return Literal( "ResetToolbarMenuItemText", "&Reset Toolbar" ); }
		}
	}

	#endregion //ResetToolbarMenuItem class

	#region MinimizeRibbonMenuItem class

	/// <summary>
	/// Toggles the ribbon between its normal and its minimized (tabs only) display.
	/// </summary>
	internal class MinimizeRibbonMenuItem : CommandMenuItemBase
	{
		internal MinimizeRibbonMenuItem( bool isFirstInGroup ) : base( isFirstInGroup ) { }

		protected internal override bool IsCheckedAsVisible
		{
			get { return this.Ribbon != null && this.Ribbon.IsMinimized_Legacy; }
		}

		protected override void PerformCommand()
		{
			if ( this.Ribbon != null )
				this.Ribbon.IsMinimized_Legacy = !this.Ribbon.IsMinimized_Legacy;
		}

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemMinimizeRibbon; }
		}

		protected internal override string Text
		{
			get { return Literal( "MinimizeRibbonMenuItemText", "Mi&nimize the Ribbon" ); }
		}
	}

	#endregion //MinimizeRibbonMenuItem class

	#region QuickAccessToolbarPositionMenuItem class

	/// <summary>
	/// Moves the quick access toolbar above or below the ribbon.
	/// </summary>
	internal class QuickAccessToolbarPositionMenuItem : CommandMenuItemBase
	{
		internal QuickAccessToolbarPositionMenuItem( bool isFirstInGroup ) : base( isFirstInGroup ) { }

		private bool IsBelowRibbon
		{
			get { return this.Ribbon != null && this.Ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.BelowRibbon; }
		}

		protected override void PerformCommand()
		{
			if ( this.Ribbon != null )
				this.Ribbon.QuickAccessToolbar.Location = this.IsBelowRibbon ? QuickAccessToolbarLocation.AboveRibbon : QuickAccessToolbarLocation.BelowRibbon;
		}

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemQatPosition; }
		}

		protected internal override string Text
		{
			get
			{
				return this.IsBelowRibbon
					? Literal( "QatShowAboveRibbonText", "&Show Quick Access Toolbar Above the Ribbon" )
					: Literal( "QatShowBelowRibbonText", "&Show Quick Access Toolbar Below the Ribbon" );
			}
		}
	}

	#endregion //QuickAccessToolbarPositionMenuItem class

	#region QuickAccessToolbarAddRemoveMenuItem class

	/// <summary>
	/// Adds a tool to the quick access toolbar, or removes it when it is on it.
	/// </summary>
	internal class QuickAccessToolbarAddRemoveMenuItem : CommandMenuItemBase
	{
		private ToolBase tool;

		internal QuickAccessToolbarAddRemoveMenuItem( bool isFirstInGroup, ToolBase tool ) : base( isFirstInGroup )
		{
			this.tool = tool;
		}

		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}

		protected internal override bool Enabled
		{
			get
			{
				if ( this.Ribbon == null || this.tool == null )
					return false;

				return this.tool.IsOnQat || this.Ribbon.QuickAccessToolbar.CanAddTool( this.tool, this.Ribbon.QuickAccessToolbar.Tools );
			}
		}

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			QuickAccessToolbarAddRemoveMenuItem item = menuItem as QuickAccessToolbarAddRemoveMenuItem;
			return item != null && item.tool == this.tool;
		}

		protected override void PerformCommand()
		{
			if ( this.Enabled )
				this.Ribbon.QuickAccessToolbar.AddRemoveTool( this.tool, -1 );
		}

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemQatAddRemove; }
		}

		protected internal override string Text
		{
			get
			{
				return this.tool != null && this.tool.IsOnQat
					? Literal( "QatRemoveToolText", "&Remove from Quick Access Toolbar" )
					: Literal( "QatAddToolText", "&Add to Quick Access Toolbar" );
			}
		}
	}

	#endregion //QuickAccessToolbarAddRemoveMenuItem class

	#region CustomizeQATMenuItem class

	/// <summary>
	/// Opens the ribbon customization dialog on the quick access toolbar page.
	/// </summary>
	internal class CustomizeQATMenuItem : CommandMenuItemBase
	{
		private bool showEllipsis;

		internal CustomizeQATMenuItem( bool showEllipsis, bool isFirstInGroup ) : base( isFirstInGroup )
		{
			this.showEllipsis = showEllipsis;
		}

		protected override void PerformCommand()
		{
			if ( this.Ribbon != null )
				this.Ribbon.ShowRibbonCustomizationDialog( RibbonCustomizationType.QuickAccessToolbar );
		}

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemCustomizeQAT; }
		}

		protected internal override string Text
		{
			get { return Literal( "CustomizeQatMenuItemText", "&Customize Quick Access Toolbar" ) + ( this.showEllipsis ? "..." : string.Empty ); }
		}
	}

	#endregion //CustomizeQATMenuItem class

	#region CustomizeRibbonMenuItem class

	/// <summary>
	/// Opens the ribbon customization dialog on the ribbon page.
	/// </summary>
	internal class CustomizeRibbonMenuItem : CommandMenuItemBase
	{
		internal CustomizeRibbonMenuItem( bool isFirstInGroup ) : base( isFirstInGroup ) { }

		protected override void PerformCommand()
		{
			if ( this.Ribbon != null )
				this.Ribbon.ShowRibbonCustomizationDialog( RibbonCustomizationType.Ribbon );
		}

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemCustomizeRibbon; }
		}

		protected internal override string Text
		{
			get { return Literal( "CustomizeRibbonMenuItemText", "Customize the &Ribbon..." ); }
		}
	}

	#endregion //CustomizeRibbonMenuItem class

	#region QatCustomizeHeaderMenuItem class

	/// <summary>
	/// The caption over the tools of the quick access toolbar's customize menu.
	/// </summary>
	internal class QatCustomizeHeaderMenuItem : CommandMenuItemBase
	{
		private MenuAgentBase menuAgent;

		internal QatCustomizeHeaderMenuItem( MenuAgentBase menuAgent ) : base( false )
		{
			this.menuAgent = menuAgent;
		}

		protected internal override bool CanActivate
		{
			get { return false; }
		}

		internal override bool IsLabelHeader
		{
			get { return true; }
		}

		// A header does nothing when clicked, and the menu stays open.
		protected internal override void OnClick() { }

		protected override void PerformCommand() { }

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemQatCustomizeHeader; }
		}

		protected internal override string Text
		{
			get { return Literal( "QatCustomizeHeaderText", "Customize Quick Access Toolbar" ); }
		}
	}

	#endregion //QatCustomizeHeaderMenuItem class

	#region QatCustomizeToolMenuItem class

	/// <summary>
	/// One of the quick access toolbar's context menu tools: checked while the tool is on the
	/// quick access toolbar; a click adds or removes it.
	/// </summary>
	internal class QatCustomizeToolMenuItem : CommandMenuItemBase
	{
		private ToolBase tool;

		internal QatCustomizeToolMenuItem( ToolBase tool ) : base( false )
		{
			this.tool = tool;
		}

		// The instance of the tool on the quick access toolbar, or null when it is not on it.
		private ToolBase ToolOnQat
		{
			get
			{
				if ( this.Ribbon == null )
					return null;

				ToolsCollection tools = this.Ribbon.QuickAccessToolbar.Tools;
				int index = tools.IndexOf( this.tool.Key );
				return index < 0 ? null : tools[index];
			}
		}

		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}

		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				ToolBase onQat = this.ToolOnQat;
				return onQat != null && ! this.Ribbon.QuickAccessToolbar.IsMergedContextMenuToolHidden( onQat );
			}
		}

		internal override bool IsSameMenuItem( MenuItemBase menuItem )
		{
			QatCustomizeToolMenuItem item = menuItem as QatCustomizeToolMenuItem;
			return item != null && item.tool == this.tool;
		}

		protected override void PerformCommand()
		{
			if ( this.Ribbon == null )
				return;

			QuickAccessToolbar qat = this.Ribbon.QuickAccessToolbar;
			ToolBase onQat = this.ToolOnQat;

			if ( onQat == null )
				qat.AddRemoveTool( this.tool, -1 );
			else if ( qat.IsMergedContextMenuToolHidden( onQat ) )
				qat.SetMergedContextMenuToolVisibility( onQat, true );
			else
				qat.AddRemoveTool( onQat, -1 );
		}

		internal override StyleUtils.Role Role
		{
			get { return StyleUtils.Role.MenuItemQatCustomizeTool; }
		}

		protected internal override string Text
		{
			get { return this.tool.SharedProps.Caption; }
		}
	}

	#endregion //QatCustomizeToolMenuItem class
}
