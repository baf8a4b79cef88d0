using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region AddRemoveButtonsMenuItem Class / AddRemoveButtonsUIElement Class
	/// <summary>
	/// Specialized <see cref="AddRemoveButtonsMenuItem"/> derived from <see cref="MenuItemBase"/>.
	/// </summary>
	internal class AddRemoveButtonsMenuItem : MenuItemBase
	{
		#region AddRemoveButtonAccessibleObject Class

		/// <summary>
		/// Accessible object for the Add/Remove Buttons item; it has no children, focus or
		/// selection and takes its name and shortcut from the AddRemoveButtonsLiteral text.
		/// </summary>
		private class AddRemoveButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members

			private QuickCustomizeTool tool;

			#endregion // Private Members

			public AddRemoveButtonAccessibleObject(QuickCustomizeTool tool)
			{
				this.tool = tool;
			}

			#region Implementation

			/// <summary>
			/// Returns the bounding rect of the object in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.tool.UIElement;

					if (null == element)
						return Rectangle.Empty;

					// RectangleToScreen can throw when the element's control has no live handle;
					// accessibility clients then get an empty rectangle instead of an exception.
					try
					{
						return element.Control.RectangleToScreen(element.Rect);
					}
					catch
					{
						return Rectangle.Empty;
					}
				}
			}

			/// <summary>
			/// Info about accessible object's function.
			/// </summary>
			public override string Description
			{
				get
				{
					return null;
				}
			}

			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			public override int GetChildCount()
			{
				return 0;
			}

			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Returns the control that will marshall all calls to the AccessibleObject referenced by the AccessibleObjectWrapper class.
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				// Accessibility calls are marshalled through the manager's DockWithinContainer;
				// with no manager there is no control to marshal to.
				UltraToolbarsManager manager = this.tool.ToolbarsManagerInControl;

				if (null == manager)
					return null;

				return manager.DockWithinContainer;
			}

			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Returns the accessible child, if any, that is at the specify screen coordinates.
			/// </summary>
			/// <param name="x">Horizontal screen coordinate in pixels.</param>
			/// <param name="y">Vertical screen coordinate in pixels</param>
			/// <returns>The accessible object at the specified location. </returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest(x, y);
			}

			/// <summary>
			/// Keyboard shortcut for an object.
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					char c = Infragistics.Win.Utilities.GetFirstMnemonicChar(UltraToolbarsManager.AddRemoveButtonsLiteral);

					// GetFirstMnemonicChar returns the null char when the literal has no mnemonic,
					// which is reported as no shortcut.
					if (object.Equals(c, '\0'))
						return null;

					return new string(c, 1);
				}
			}

			/// <summary>
			/// The object name.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					// A name set by the user wins; otherwise the literal is shown without its
					// mnemonic ampersands.
					if (null != name && name.Length > 0)
						return name;

					return Infragistics.Win.Utilities.StripMnemonics(UltraToolbarsManager.AddRemoveButtonsLiteral);
				}
				set
				{
					base.Name = value;
				}
			}

			// NAV key methods
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return null;
			}

			public override AccessibleObject Parent
			{
				get
				{
					return this.tool.AccessibilityObject;
				}
			}

			/// <summary>
			/// Role defines how the object should be identified to an accessibility aid.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.MenuItem;
				}
			}

			public override void Select(AccessibleSelection flags)
			{
			}

			/// <summary>
			/// Contains information about which states the object is in.
			/// </summary>
			public override AccessibleStates State 
			{
				get
				{
					AccessibleStates accessibleStates = AccessibleStates.Selectable;

					return accessibleStates;
				}
			}

			#endregion	//	Implementation
		}

		#endregion // AddRemoveButtonAccessibleObject Class
		#region Member Variables

		/// <summary>
		/// Menu item for the Add or Remove Buttons entry; in Office2000 style it opens the
		/// add/remove buttons menu, in other styles the toolbar picker menu.
		/// </summary>
		private QuickCustomizeTool tool = null;
		private bool				activated = false;

		#endregion //Member Variables

		#region Constructor
		internal AddRemoveButtonsMenuItem( QuickCustomizeTool tool ) : base()
		{
			this.tool = tool;
		}
		#endregion //Constructor

		#region Base Class Overrides


		#region Activate

		protected internal override void Activate()
		{
			// Activation is refused while a tool is being edited at design time, so activated
			// stays false and DrawAsActive falls back to IsOpen.
			if ( this.CanActivate )
			{
				base.Activate();

				if ( this.Enabled )
				{
					// This should actually be setting the ToolbarsManager.ActiveTool, not just the local Tool.
					this.ToolbarsManager.InternalSetActiveTool(this.Tool, true, true);

					// activated is cleared only in Deactivate, so DrawAsActive relies on every
					// Activate being paired with a Deactivate.
					this.activated = true;
				}
			}
		}

		#endregion //Activate

		#region CanActivate

		protected internal override bool CanActivate
		{
			get 
			{
				// we do not want to let the user activate this when they are in design-time editing mode
				//
				if ( this.ToolbarsManager != null && this.ToolbarsManager.ToolBeingEdited != null )
					return false;
				
				return true;
			}
		}

		#endregion //CanActivate

		#region CanSetToolWidth

		internal override bool CanSetToolWidth
		{
			get 
			{
				// drop-down menu items do not have the concept of width
				//
				return false;
			}
		}

		#endregion //CanSetToolWidth

		#region CloseDropDown

		protected internal override void CloseDropDown(bool delay)
		{
			// Only closes when hosted by a QuickCustomizeAgent; under any other agent the call
			// does nothing, and delay is ignored.
			QuickCustomizeAgent qca = this.MenuAgent as QuickCustomizeAgent;

			if ( null != qca )
				this.tool.CloseToolbarPickerMenu();
		}

		#endregion //CloseDropDown

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates a new accessibility object to be used to provide accessible information for the associated control.
		/// </summary>
		protected internal override AccessibleObject CreateAccessibilityInstance()
		{
			return new AddRemoveButtonAccessibleObject(this.tool).AccessibleObject;
		}

		#endregion //CreateAccessibilityInstance

		#region Deactivate

		protected internal override void Deactivate()
		{
			base.Deactivate();
			this.activated = false;
		}

		#endregion //Deactivate


		#region DisplayImage

		protected internal override bool DisplayImage
		{
			get 
			{
				return false;
			}
		}

		#endregion //DisplayImage


		#region DrawAsActive
		protected internal override bool DrawAsActive
		{
			get
			{
				// If the tool is active but we are in AddRemove design mode
				// we shouldn't draw it as active
				//
				if ( this.activated &&
					this.ToolbarsManager.ToolBeingEdited == null )
				{
					// If there is no active tool or the active tool is this AddRemoveButtons tool 
					// then return true
					if (this.ToolbarsManager.ActiveTool == null || this.ToolbarsManager.ActiveTool == this.Tool)
					{
						return true;
					}
				}

				return this.IsOpen;
			}
		}

		#endregion //DrawAsActive

		#region DropDown

		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			// deactivate the tool we were on
			//
			this.ToolbarsManager.InternalSetActiveTool( null, false, true );

			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
			{
				// Passing false for alignRight ignores the caller's value in both branches.
				this.tool.DropDownAddRemoveButtonsMenu(this.Toolbar, owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, false, autocloseDropdown);
			}
			else
			{
				this.tool.DropDownToolbarPickerMenu( owningControl,
					point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, false, autocloseDropdown);
			}
		}

		#endregion //DropDown

		#region Enabled

		protected internal override bool Enabled
		{
			get 
			{
				return true;
			}
		}

		#endregion //Enabled

		#region OnClick

		protected internal override void OnClick()
		{
			this.ToolbarsManager.InternalSetActiveTool(null, false, true);
		}

		#endregion //OnClick

		#region GetMenuUIElement

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			AddRemoveButtonsUIElement expansionIndicatorUIElement = null;

			// An exact type match is needed to reuse the previous element; a derived element type
			// is replaced with a new one.
			if (previousElement != null && previousElement.GetType() == typeof(AddRemoveButtonsUIElement))
				expansionIndicatorUIElement = previousElement as AddRemoveButtonsUIElement;

			if (expansionIndicatorUIElement == null)
				expansionIndicatorUIElement = new AddRemoveButtonsUIElement(parentElement, this);

			expansionIndicatorUIElement.InitializeElement(this, parentElement);

			return expansionIndicatorUIElement;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof(AddRemoveButtonsUIElement);
		}

		#endregion //GetMenuUIElementType

		#region GetTextSize

		protected internal override Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.FontData |
				AppearancePropFlags.ForeColor;

			// Text is measured with the appearance for the current active state, so the font used
			// for measuring matches the one used for drawing.
			this.ResolveAppearance(ref appearance, ref flags, this.DrawAsActive);

			return this.GetTextSize(ref appearance);

		}	

		/// <summary>
		/// Returns the size of the text using the specified appearance.
		/// <para></para>
		/// Applies to: <see cref="UltraToolbar"/>, <see cref="PopupMenuTool"/>
		/// </summary>
		/// <param name="appearance">The data used to resolve the text size.</param>
		/// <returns>The size of the text based on the layout padding and the character metrics.</returns>
		/// <remarks>
		/// <p class="body">note that this method does not take the button image into consideration.</p>
		/// </remarks>
		protected internal override Size GetTextSize(ref AppearanceData appearance)
		{
			string text = this.Text;

			return this.MeasureString(ref appearance, null, text);
		}

		#endregion //GetTextSize

		#region ImageList

		/// <summary>
		/// Identifies the <b>ImageList</b> that will be used to display the menu item button image. 
		/// </summary>
		protected internal override ImageList ImageList 
		{ 
			get{ return null; }
		}
		#endregion //ImageList

		#region IsFirstInGroup

		protected internal override bool IsFirstInGroup
		{
			get 
			{
				return true;
			}
		}

		#endregion //IsFirstInGroup

		#region IsOpen

		protected internal override bool IsOpen
		{
			get 
			{
				// The style decides which of the tool's two menus this item opens, so the open
				// state must be read from the same menu that DropDown shows.
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return this.tool.IsAddRemoveButtonsMenuOpen;

				return this.tool.IsToolbarPickerMenuOpen; 
			}
		}

		#endregion //IsOpen
	
		#region IsPopup

		protected internal override bool IsPopup
		{
			get { return true; }
		}

		#endregion //IsPopup

		#region IsSameMenuItem

		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			AddRemoveButtonsMenuItem addRemoveToolMenuItem = menuItem as AddRemoveButtonsMenuItem;

			return addRemoveToolMenuItem != null && addRemoveToolMenuItem.Tool == this.Tool;
		}

		#endregion //IsSameMenuItem

		#region Padding

		protected internal override Size Padding
		{
			get 
			{
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return new Size(2, 1);

				return base.Padding;
			}
		}

		#endregion //Padding

		#region RecentlyUsed

		protected internal override bool RecentlyUsed
		{
			get { return true; }
		}

		#endregion //RecentlyUsed

		#region RepositionDropDown

		protected internal override void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
		{
			// we don't support this
			//
		}

		#endregion //RepositionDropDown

		#region ResolveAppearance

		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			ToolbarStyle style = this.ToolbarsManager.StyleResolved;

			// Office2013 and Office2010 take every property from popup item styling, skipping all
			// the overrides below.
			if (style == ToolbarStyle.Office2013 || style == ToolbarStyle.Office2010)
			{
				ToolbarsManager.ResolvePopupItemAppearance(this.Tool != null ? this.Tool.PopupTool : null, 
					this.UIRole, 
					ref appearance, ref requestedProps, 
					drawAsActive, 
					this);
				
				return;
			}

			// The Office2000 active item resolves only its back colors, with non-active popup
			// colors, because this style draws it with system colors.
			if (drawAsActive &&
				style == ToolbarStyle.Office2000 &&
				0 != (requestedProps & AppearancePropFlags.BackColorDisabled))
			{
				// make sure the item has a resolved appearance before using it (it's not part of a popup menu)
				//
				AppearancePropFlags unresolvedBackColorProp = AppearancePropFlags.BackColor | AppearancePropFlags.BackColorDisabled;
				ToolbarsManager.ResolvePopupItemAppearance( this.Tool != null ? this.Tool.PopupTool : null, 
					this.UIRole, 
					ref appearance, 
					ref unresolvedBackColorProp,
					// don't allow the colors from popup appearance to be applied to the item since in office2000
					// mode it is drawn different - using system colors
					false, 
					this );

				// once the popup colors have been resolved, make sure that we don't attempt to apply the ones
				// resolved by the calc or agent
				//
				if (unresolvedBackColorProp == AppearancePropFlags.None)
					requestedProps &= ~(AppearancePropFlags.BackColor |
						AppearancePropFlags.BackColorDisabled);
			}

			// Alignment is forced whenever it is requested, even if the appearance already set it,
			// unlike SpecialToolMenuItem.
			if ( (AppearancePropFlags.TextHAlign & requestedProps) != 0 )
			{
				appearance.TextHAlign = Infragistics.Win.HAlign.Left;

				requestedProps= requestedProps & ~(AppearancePropFlags.TextHAlign);
			}

			if ( (AppearancePropFlags.TextVAlign & requestedProps) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;

				requestedProps= requestedProps & ~(AppearancePropFlags.TextVAlign);
			}

			if ( (AppearancePropFlags.BackColor & requestedProps) != 0 &&
				ToolbarStyle.OfficeXP == this.ToolbarsManager.StyleResolved &&
				this.IsOpen)
			{
				// for the editing item use the OfficeXP icon area color
				appearance.BackColor = Infragistics.Shared.XPItemColor.MenuIconArea;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// check to see if we are showing styled colors for the toolbars we interact with
			if (this.ToolbarsManager.MSColors != null && (this.IsOpen || drawAsActive))
			{
				if ((0 != (requestedProps & AppearancePropFlags.BackColor)) &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					if (this.IsOpen)
						appearance.BackColor = this.ToolbarsManager.MSColors.AddRemoveOpenHighlight;
					else if (drawAsActive)
						appearance.BackColor = this.ToolbarsManager.MSColors.AddRemoveHighlight;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				// A Vista-style button adds a vertical gradient only for the active, not open,
				// highlight.
				if (this.ButtonStyle == UIElementButtonStyle.WindowsVistaCommandButton &&
					!this.IsOpen &&
					drawAsActive)
				{
					if (0 != (requestedProps & AppearancePropFlags.BackColor2) &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = WindowsVistaColorTable.Colors.AddRemoveHighlight2;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}
			}

			bool drawUsingMenuAppearance;

			// In non-Office2000 styles other than ScenicRibbon, an open item is drawn with normal,
			// not active, menu appearance.
			if (this.ToolbarsManager.IsNonOffice2000Style &&
				this.IsOpen &&
				this.ToolbarsManager.StyleResolved != ToolbarStyle.ScenicRibbon)
				drawUsingMenuAppearance = false;
			else
				drawUsingMenuAppearance = drawAsActive;

			ToolbarsManager.ResolvePopupItemAppearance(this.Tool != null ? this.Tool.PopupTool : null, 
				this.UIRole, 
				ref appearance, ref requestedProps, 
				drawUsingMenuAppearance, this);
		}
		#endregion //ResolveAppearance

		#region ShortcutText

		protected internal override string ShortcutText
		{
			get 
			{
				return string.Empty;
			}
		}

		#endregion //ShortcutText

		#region Text

		protected internal override string Text
		{
			get 
			{
				return UltraToolbarsManager.AddRemoveButtonsLiteral;
			}
		}

		#endregion //Text

		#region Tool

		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}
		#endregion //Tool

		#endregion //Base Class Overrides

		#region Properties

		internal UltraToolbarBase Toolbar
		{
			get { return this.tool.Toolbar; }
		}

		#region UIRole

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (null != manager)
					return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemAddRemoveToolPopup);

				return null;
			}
		}

		#endregion //UIRole
		#endregion //Properties
	}

	#region AddRemoveButtonsUIElement Class
	/// <summary>
	/// Specialized <see cref="PopupMenuItemUIElement"/> derived elements used to display the <b>AddRemoveButtonsMenuItem</b>.
	/// </summary>
	[Infragistics.Win.Utilities.UIElementClassAttribute( "Add/Remove Buttons", "Add/Remove Buttons UI Element" )]
	public class AddRemoveButtonsUIElement : PopupMenuItemUIElement
	{
		private bool mouseOverElement = false;

		/// <summary>
		/// Initializes a new <see cref="AddRemoveButtonsUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/> instance</param>
		/// <param name="menuItem"><see cref="AddRemoveButtonsMenuItem"/> instance associated with this UIElement</param>
		internal AddRemoveButtonsUIElement(UIElement parent, AddRemoveButtonsMenuItem menuItem)
			: base(parent, menuItem)
		{
		}

		/// <summary>
		/// Returns the border sides for the element.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// With MSColors present no 3D border sides are drawn.
				if (this.ToolbarsManager.MSColors != null)
					return 0;
				
				QuickCustomizeTool tool = this.Toolbar.QuickCustomizeTool as QuickCustomizeTool;

				// In OfficeXP the open add/remove menu leaves out the border side that meets the
				// dropdown, so the item and the menu read as one shape.
				if ( null != tool && tool.IsAddRemoveButtonsMenuOpen && tool.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
				{
					switch (tool.DropDownLocation)
					{
						case DropDownLocation.Below:
							return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right;
						case DropDownLocation.Above:
							return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
						case DropDownLocation.Left:
							return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
						case DropDownLocation.Right:
							return Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
						default:
							return base.BorderSides;
					}
				}
				else
					return Border3DSide.All;
			}
		}

		/// <summary>
		/// Returns the BorderStyle UIElementBorderStyle enum (read-only)
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (null == manager)
					return UIElementBorderStyle.Default;

				QuickCustomizeTool qct = this.Toolbar != null ? (this.Toolbar.QuickCustomizeTool as QuickCustomizeTool) : null;

				if (manager.StyleResolved == ToolbarStyle.Office2000)
				{
					// qct is not null-checked here; this assumes the toolbar has a
					// QuickCustomizeTool whenever a manager exists.
					if (qct.IsAddRemoveButtonsMenuOpen)
						return UIElementBorderStyle.InsetSoft;
				}
				else
				{
					if (manager.StyleResolved == ToolbarStyle.OfficeXP && qct.IsToolbarPickerMenuOpen)
						return UIElementBorderStyle.None;

					if (manager.MSColors != null && qct.IsToolbarPickerMenuOpen)
						return UIElementBorderStyle.Solid;
				}

				if (mouseOverElement || this.MenuItem.DrawAsActive)
				{
					if (manager.StyleResolved == ToolbarStyle.Office2000)
						return UIElementBorderStyle.InsetSoft;

					return UIElementBorderStyle.Solid;
				}
				else
					return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Double-click is swallowed because the item designer's editor needs the item deactivated
		/// and its dropdown closed.
		/// </summary>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// do nothing here because double-clicking on the item designer will result in the
			// item editor being displayed and this will need the item to be deactivated and therefore
			// the drop down to be closed

		}

		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			this.mouseOverElement = true;
		}

		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			this.mouseOverElement = false;
		}

		/// <summary>
		/// Reference to Toolbar
		/// </summary>
		public UltraToolbarBase Toolbar
		{
			get
			{
				if (this.PrimaryContext is AddRemoveButtonsMenuItem)
					return ((AddRemoveButtonsMenuItem)this.PrimaryContext).Toolbar;
				else
					return null;
			}
		}
	}
	#endregion //AddRemoveButtonsUIElement Class
	#endregion //AddRemoveButtonsMenuItem Class / AddRemoveButtonsUIElement Class
}
