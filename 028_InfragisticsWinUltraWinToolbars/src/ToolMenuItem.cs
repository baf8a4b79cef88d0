using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinTabControl;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

using Infragistics.Win.Printing;


using Infragistics.Win.UIAutomation;
using Infragistics.Win.FormattedLinkLabel;
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolMenuItem wraps a ToolBase.
	/// </summary>
	internal class ToolMenuItem : MenuItemBase
	{
		private ToolBase tool;

		public ToolMenuItem ( ToolBase tool ) : base()
		{
			this.tool = tool;
		}

		internal override AccessibleRole AccessibleRole
		{
			get
			{
				// Special and list items keep the base accessibility behavior rather than the
				// tool's, and the same test recurs in the members below.
				if ( this is SpecialToolMenuItem || this is ListToolMenuItem )
					return base.AccessibleRole;

				return this.tool.AccessibleRoleResolved;
			}
		}

		internal override AccessibleStates AccessibleState
		{
			get
			{
				if ( this is SpecialToolMenuItem || this is ListToolMenuItem )
					return base.AccessibleState;

				return this.tool.AccessibleState;
			}
		}

		protected override string AccessibleValue
		{
			get
			{
				if ( this is SpecialToolMenuItem || this is ListToolMenuItem )
					return base.AccessibleValue;

				return this.tool.AccessibleValue;
			}

			set
			{
				this.tool.AccessibleValue = value;
			}

		}

		// Overrode Activate so it sets the ToolbarManagers
		// active tool to this menuitem when it is activated
		//
		protected internal override void Activate()
		{
			base.Activate();

			// Only enabled items that can activate become the manager's active tool; subclasses
			// opt out through ActivatesTool.
			if (this.ToolbarsManager != null && this.Enabled && this.CanActivate && this.ActivatesTool)
				this.ToolbarsManager.InternalSetActiveTool(Tool, true, false);
		}

		protected internal override bool CanActivate
		{
			get
			{
				return this.tool.CanActivate;
			}
		}

		protected internal override bool CanDisplayToolTip
		{
			get
			{
				return this.Tool != null && this.Tool.ShouldDisplayToolTip;
			}
		}

		protected internal override AccessibleObject CreateAccessibilityInstance()
		{
			if (this.tool == null || this is SpecialToolMenuItem || this is ListToolMenuItem)
				return base.CreateAccessibilityInstance();

			return this.tool.AccessibilityObject;
		}

		// Overrode Deactivate so it resets the ToolbarManagers
		// active tool to nothing when it is deactivated
		//
		protected internal override void Deactivate()
		{
			// The item stays active when disabled, when there is no manager, or while its tool is
			// being edited, so a tool in edit mode is not deactivated under the user.
			if (!this.Enabled
				|| null == this.ToolbarsManager
				|| this.Tool == this.ToolbarsManager.ToolBeingEdited )
				return;

			base.Deactivate();

			if (this.ActivatesTool)
				this.ToolbarsManager.InternalSetActiveTool(Tool, false, false);
		}

		internal override string DefaultAction
		{
			get
			{
				return this.tool.DefaultActionInternal;
			}
		}

		// Allow tool to display the customize menu when user right clicks
		// on a customizable, non popup tool
		//
		protected internal override void DisplayCustomizeContextMenu( Point location )
		{
			// let the customize dialog show its dropdown if it has been created
			if ( this.ToolbarsManager.CustomizeDialog != null)
				this.ToolbarsManager.CustomizeDialog.DisplayToolContextMenu( this.Tool, location );
		}

		protected internal override bool DisplayImage
		{
			get
			{
				return this.Tool.InstanceDisplaysImage;
			}
		}

		protected internal override bool DisplayText
		{
			get
			{
				return this.Tool.InstanceDisplaysText;
			}
		}

		protected internal override void DisplayToolTip()
		{
			if ( this.Tool != null )
				this.Tool.DisplayToolTip();
		}

		/// <summary>
		/// Causes the menu to perform its default action.
		/// </summary>
		internal override void DoDefaultAction()
		{
			if (!this.Enabled)
				return;

			this.tool.DoDefaultActionInternal();
		}

		protected internal override bool DrawAsActive 
		{
			get 
			{
				return this.Tool.DrawAsActive;
			}
		}

		protected internal override bool DrawAsPressed 
		{
			get 
			{
				ToolBase tool = this.Tool;

				if (tool == null)
					return false;

				// The pressed state comes from the underlying tool, so an instance shown on a menu
				// reflects the state of the tool it stands for.
				return tool.UnderlyingTool.IsPressed;
			}
		}

		protected internal override bool DrawStateUsingCheckmark
		{
			get
			{
				if (null == this.Tool)
					return false;

				StateButtonTool stateTool = this.Tool.UnderlyingTool as StateButtonTool;
				if ( stateTool != null)
				{
					switch ( stateTool.MenuDisplayStyle )
					{
						// By default a state button shows a checkmark only when there is no image
						// to draw pressed, and never on the application menu navigation area.
						case StateButtonMenuDisplayStyle.Default:
							return !this.HasImage() && 
								!stateTool.OwnerIsApplicationMenu2010NavigationMenu;
						
						case StateButtonMenuDisplayStyle.DisplayCheckmark:
							return true;
					}

					// Any other menu display style shows the state without a checkmark.
					return false;
				}

				if (this.Tool.IsOnBackStage)
					return false;

				PopupToolBase popupTool = this.Tool.UnderlyingTool as PopupToolBase;
				if (popupTool != null &&
					popupTool.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton)
					return true;

				// A pressed tool without an image has no other way to show its state, so the
				// checkmark is used.
				if (this.DrawAsPressed && ! this.HasImage() )
					return  true;

				return false;
			}
		}

		protected internal override void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
			PopupToolBase popupTool = null;

			if ( this.Tool != null )
				popupTool = this.Tool.PopupTool;
      
			if ( popupTool != null )
			{
				popupTool.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, null );
			}
		}

		internal override IKeyTipProvider DropDownKeyTipProvider
		{
			get
			{
				return this.tool.DropDownKeyTipProvider;
			}
		}

		protected internal override EmbeddableEditorBase Editor 
		{ 
			get 
			{ 
				return this.Tool.Editor; 
			} 
		}

		protected internal override bool Enabled 
		{ 
			get 
			{ 
				return this.Tool.EnabledResolved; 
			} 
		}

		internal override ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get
			{
				return this.Tool.FormattedDescriptionOnMenuResolved;
			}
		}
				

		protected internal override void HideToolTip()
		{
			if ( this.Tool != null )
				this.Tool.HideToolTip();
		}

		protected internal override System.Drawing.Text.HotkeyPrefix HotkeyPrefix 
		{ 
			get 
			{ 
				return this.Tool.HotkeyPrefix; 
			} 
		}

		/// <summary>
		/// Returns the specified mnemonic.
		/// </summary>
		internal override string KeyboardShortcut
		{
			get
			{
				return this.tool.KeyboardShortcut;
			}
		}

		protected internal override void OnClick()
		{
			this.Tool.OnToolClick();
		}

		internal override IKeyTipProvider[] GetKeyTipProviders()
		{
			ToolBase underlyingTool = this.Tool.UnderlyingTool;
			if ( underlyingTool != null )
			{
				// AttachToUnderlyingTool returns the tool it replaced, which is attached again in
				// the finally block so the swap never outlives this call, even on an exception.
				ToolBase savedTool = null;
				try
				{
					// ensure the tool is attached to the underlying tool for
					// the keytip providers
					savedTool = this.Tool.AttachToUnderlyingTool();

					return underlyingTool.GetKeyTipProviders();
				}
				finally
				{
					// return it to its previous state
					if (savedTool != null)
						savedTool.AttachToUnderlyingTool();
				}
			}

			return this.Tool.GetKeyTipProviders();
		}

		// Reuse the previous element when it is compatible; otherwise create a new one.
		//
		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			// A previous element is reused only when it is a popup menu item element of exactly
			// the type this item would create; otherwise a new one is built.
			if (previousElement == null || !(previousElement is PopupMenuItemUIElement) || previousElement.GetType() != this.GetMenuUIElementType())
			{
				UIElement element = null;

				if (this.Tool != null)
				{
					// Pass thru the element to be recycled so we can recycle the entire
					// sub tree if one already exists.
					element = this.Tool.GetMenuUIElement(this.Tool, parentElement, this);
				}

				if (element == null)
				{
					// The tool may return no element, in which case the plain popup menu item
					// element is used.
					element = new PopupMenuItemUIElement(parentElement, this);
				}
				return element;
			}
			else
			{
				((PopupMenuItemUIElement)previousElement).InitializeElement(this, parentElement);
				return previousElement;
			}
		}

		protected internal override Type GetMenuUIElementType()
		{
			if (this.Tool != null)
				return this.Tool.GetMenuUIElementType();

			return typeof(PopupMenuItemUIElement);
		}

		protected internal override System.Drawing.Size  GetTextSize() 
		{
			AppearanceData appData = new AppearanceData();

            // We just need to ask for the font information to 
            // decide how big the caption is going to be when drawn.
            //
            AppearancePropFlags appFlags = AppearancePropFlags.FontData | AppearancePropFlags.FontName | AppearancePropFlags.FontSize;
			// Only font properties are resolved, since the text size depends on nothing else.
			this.ResolveAppearance( ref appData, ref appFlags, this.DrawAsActive );
 

			return this.GetTextSize(ref appData);
		}

		protected internal override System.Drawing.Size GetTextSize(ref AppearanceData appearance)
		{
            // Use CaptionResolved so the expanded caption
            // of the tool will also be taken into consideration
            return this.MeasureString(ref appearance, null, this.Tool.CaptionResolved);
		}

		protected internal override System.Windows.Forms.ImageList ImageList 
		{ 
			get 
			{ 
				return this.Tool.ImageList; 
			} 
		}

		protected internal override int IncrementClickCount()
		{
			return this.Tool.IncrementClickCount();
		}

		protected internal override bool IsBeingCustomized 
		{ 
			get 
			{ 
				if (this.ToolbarsManager == null)
					return false;

				return this.ToolbarsManager.CustomizingTool(this.Tool);
			} 
			set 
			{ 
				if ( value && this.ToolbarsManager != null )
					this.ToolbarsManager.ToolBeingCustomized = this.Tool;
			} 
		}

		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				StateButtonTool buttonTool = this.tool as StateButtonTool;

				if (buttonTool != null)
				{
					return buttonTool.CheckedInternal;
				}
				else
				{
					// If we get to here then see if we have a popup tool and the
					// drop down arrow should be drawn using the checked state
					PopupToolBase popupBase = this.tool as PopupToolBase;

					// A popup tool shows a checked state only with the segmented state button
					// arrow style and when it is checked.
					return popupBase != null && (popupBase.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton && popupBase.Checked);
				}
				
			}
		}

		protected internal override bool IsFirstInGroup 
		{ 
			get 
			{
				// We won't return true for the first item in a group if the
				// menu agent is the AddRemoveButtons agent since there are no
				// sections (groups) to break between
				//
				if ( this.MenuAgent is AddRemoveButtonsAgent )
					return false;

				// A label tool should never have a separator applied above it.
				if (this.Tool.IsLabelHeader)
					return false;

				return this.Tool.IsFirstInGroupResolved;
			} 
		}

		// Use delegation to avoid casting, additionally
		// indicate for tools to explicitly differentiate between the tool itself
		// and its placeholder (which is also a label tool within the model)
		internal override bool IsLabelHeader
		{
			get{ return this.Tool.IsLabelHeader; }
		}

		protected internal override bool IsOpen 
		{ 
			get 
			{ 
				if (!this.IsPopup)
					return false;

				PopupToolBase popupTool = null;

				if ( this.Tool != null )
					popupTool = this.Tool.PopupTool;
      
				return popupTool != null && popupTool.IsOpen; 
			} 
		}

		protected internal override bool IsPopup
		{
			get
			{
				return this.Tool != null && this.Tool.PopupTool != null;
			}
		}

		protected internal override DropDownArrowStyle DropDownArrowStyle
		{
			get
			{
				// The DropDownArrowStyle on the base class can return a tri-
				// state value and the item should only be shown when a drop 
				// down arrow style is actually specified. In this case, we
				// should get the resolved value.
				//
				if (this.IsPopup)
					return this.Tool.PopupTool.DropDownArrowStyleResolved;

				return base.DropDownArrowStyle;
			}
		}

		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			ToolMenuItem other = menuItem as ToolMenuItem;

			if (other != null 
				&& this.tool != null 
				&& other.Tool != null 
				&& other.Tool.IsSameLogicalTool(this.tool))
				return true;

			// Items also match when they wrap the same logical tool, not just the same tool
			// instance.
			return other != null && this.tool == other.Tool;
		}

		/// <summary>
		/// Called by the owning appliction when the enter key is pressed while this item is active.
		/// </summary>
		/// <returns>True to indicate that the key has been handled.</returns>
		protected internal override bool ProcessEnterKey()
		{
			if (this.tool != null && this.tool.CanEnterEditMode && !this.tool.IsToolInEditMode)
			{
				// Enter starts edit mode on an editable tool; if that fails the key is reported as
				// not handled.
				if (this.tool.EnterEditMode())
					return true;

				return false;
			}
			else if (this.tool != null && this.tool.IsToolInEditMode)
			{
				// we're being sent keystrokes from DropDownBase which of course
				// will just forward it along, in this case, we don't want to pass
				// the message along
				return false;
			}

			return base.ProcessEnterKey();
		}

		protected internal override bool RecentlyUsed 
		{ 
			get 
			{ 
				// return true ( check ) if the tool should be considered recently used
				return this.Tool.RecentlyUsedResolved; 
			} 
		}

		// Overrode this flag for ToolMenuItem since they support trailing separators
		internal override bool SupportsTrailingSeparators
		{
			get
			{
				// If the item is a label then it should never show above a separator
				// since the label is considered a section header
				//
				return !this.Tool.IsLabelHeader;
			}
		}

		protected internal override void ResolveAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			bool drawAsActive)
		{
			this.Tool.ResolveAppearance( ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed );
		}

		protected internal override string ShortcutText 
		{ 
			get 
			{ 
				return this.Tool.SharedProps.ShortcutString; 
			} 
		}

		protected internal override string Text 
		{ 
			get 
			{
				// If the tool is a popup list then append parens
				// to the text so it is clear that this is a list
				// rather than an edit tool
				//
				if ( null != this.tool.UnderlyingTool &&
                     null != this.tool.UnderlyingTool as ListTool)
					return "(" + this.tool.CaptionResolved + ")";

				return this.tool.CaptionResolved; 
			} 
		}

		protected internal override ToolBase Tool 
		{ 
			get 
			{ 
				return this.tool; 
			} 
		}

        /// <summary>
        /// The UIRole of the object.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                if (this.tool != null)
                    return this.tool.UIRoleOnMenus;

                return null;
            }
        }
		#region Base Class Overrides

		#region Padding


		protected internal override System.Drawing.Size Padding
		{
			get
			{
				ToolBase tool = this.Tool;

				// Items on the application menu navigation area get extra vertical padding, more
				// for popup tools than for others.
				if ( tool != null && tool.OwnerIsApplicationMenu2010NavigationMenu)
				{
					if (tool is PopupToolBase)
						return new System.Drawing.Size(0, 8);
					else
						return new System.Drawing.Size(0, 6);
				}

				return base.Padding;
			}
		}
		#endregion // Padding

		#endregion //Base Class Overrides		

		#region Methods - Private

		private bool HasImage()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags appFlags = AppearancePropFlags.Image;

			// Resolves only the image, not as active, so the answer is the same whether or not the
			// item is hot-tracked.
			this.ResolveAppearance(ref appData, ref appFlags, false);

			return appData.Image != null;
		}

		#endregion Private Methods

		#region Methods - Protected

		#region ActivatesTool
		/// <summary>
		/// Gets whether this menu item activates its associated tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns true for items that simply invoke the tool when activated. In cases where the menu item represents a state button,
		/// the activation will make the menu item the active tool which could cause the tool to appear checked.</p>
		/// </remarks>
		protected virtual bool ActivatesTool
		{
			get { return true; }
		}
		#endregion //ActivatesTool
		#endregion // Methods - Protected
	}
}
