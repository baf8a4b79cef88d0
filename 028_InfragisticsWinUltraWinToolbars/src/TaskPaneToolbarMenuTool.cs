using System;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A <see cref="PopupMenuTool"/>-derived tool class used internally to display the list
	/// of contained tools from the <see cref="UltraTaskPaneToolbar"/>.
	/// </summary>
	internal class TaskPaneToolbarMenuTool : PopupMenuTool
	{
		#region Private members

		private UltraTaskPaneToolbar owner;
		#endregion Private members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TaskPaneToolbarMenuTool"/>.
		/// </summary>
		/// <param name="owner">The owning <see cref="UltraTaskPaneToolbar"/>.</param>
		internal TaskPaneToolbarMenuTool(UltraTaskPaneToolbar owner) : base(null)
		{
			this.owner = owner;

			// Registers the menu with the owner's tool collection directly, since it is created
			// internally rather than added by the user.
			base.OnAddedToCollection(owner.Tools);

			this.SharedProps.InternalSetRootTool(this);

			// The menu has a higher priority than the header label's 300.
			this.SharedProps.Priority = 500;
		}
		#endregion Constructor

		#region Base class overrides

		#region ArrowSize
		protected internal override ArrowUIElement.ArrowSize ArrowSize
		{
			get
			{
				return ArrowUIElement.ArrowSize.Large;
			}
		} 
		#endregion //ArrowSize

		#region CalculateLogicalSizeOfToolInstance
		/// <summary>
		/// Calculates the size of an instance of this tool based on its current properties.
		/// </summary>
		/// <returns>
		/// Returns the size of the tool instance.
		/// </returns>
		/// <remarks>
		/// <p class="body">This method is not typically called directly; rather, it is called by the infrastructure. One effect of calling this method is that it will also set the tool's <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.SizeOfToolInstance"/> property.</p>
		/// </remarks>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			// With the header label shown, the menu is sized as a narrow glyph beside the label
			// and not from its caption text.
			if (this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar)
			{
				Size dropDownArrowSize = Size.Empty;
				
				if (this.DisplayDropDownArrow)
					dropDownArrowSize = this.ToolbarsManager.GetArrowBitmap(ArrowUIElement.ArrowOrientation.Down, this.ArrowSize).Size;

				// The text part is 5 pixels wide when the manager has MSColors and 6 otherwise,
				// including when there is no manager.
				int textPart = this.ToolbarsManager == null ? 6 : (this.ToolbarsManager.MSColors == null ? 5 : 6);
				Size size = new Size(textPart, 16);

                // Take the IsVertical property of the menu into account
                if (this.DisplayDropDownArrow)
                {
                    // When the menu is vertical, the arrow takes space along the height instead of
                    // the width. For example, a 7-wide arrow adds 7+4=11.
                    if (this.IsVertical)
                        size.Height += dropDownArrowSize.Width + 4;
				    else
					    size.Width += dropDownArrowSize.Width + 4;
                }

                // 4 pixels of padding go on the cross axis. Horizontal without an arrow gives {5
                // or 6, 20}.
                if (this.IsVertical)
                    size.Width += 4;
                else
				    size.Height += 4;

				return size;
			}

			// Without the header label, the standard popup menu sizing applies.
			return base.CalculateLogicalSizeOfToolInstance();
		}
		#endregion //CalculateLogicalSizeOfToolInstance

		#region CanSetToolWidth

        // This property is purposely 'true' so that the DesignerSerializationVisibility
        // attribute of the Width and Height properties will be set to 'visible' so that they
        // will get serialized.
		protected internal override bool CanSetToolWidth { get { return true; } }

		#endregion //CanSetToolWidth

		#region DefaultSize
		/// <summary>
		/// Returns the default size { 16,16 }
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Size DefaultSize 
		{
			get	
			{
				// A width of 0 lets the header label take the space while the menu keeps a
				// 16-pixel height.
				if (this.OwningTaskPaneToolbar != null && this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar)
					return new Size(0, 16);

				return new Size( 16, 16);
			} 
		}
		#endregion //DefaultSize

		#region DefaultToolTipText
		/// <summary>
		/// Returns the default tool tip text.
		/// </summary>
		internal override string DefaultToolTipText
		{
			get { return UltraTaskPaneToolbar.HeaderMenuToolToolTipText;}
		}
		#endregion //DefaultToolTipText

		#region IsVisibleOnToolbar

		/// <summary>
		/// Returns true if the tool should be displayed on the toolbar.
		/// </summary>
		/// <param name="toolbar">The toolbar on which to check for visibility.</param>
		internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
		{
			// This tool needs to simply be visible on the TaskPaneToolbar
			//
			return toolbar != null && toolbar.OwningTaskPaneToolbar != null;
		}
		#endregion //IsVisibleOnToolbar

		#region MenuUIRole
		internal override Infragistics.Win.AppStyling.UIRole MenuUIRole
		{
			get
			{
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.TaskPaneToolbarMenu);
			}
		} 
		#endregion MenuUIRole

		#region ResolveAppearancePhase
		/// <summary>
		/// Resolves the appearance for the specified phase.
		/// </summary>
		/// <param name="phaseInfo">Information on the current phase being resolved.</param>
		/// <param name="appearance">Reference to an <see cref="AppearanceData"/> instance that should be initialized with the appropriate value.</param>
		/// <param name="requestedProps">Flags identifying the specific properties being requested.</param>
		/// <remarks>
		/// <p class="body">
		/// This method will be called for each phase of the resolution process as described in the
		/// <see cref="AppearanceResolutionPhase"/> enumeration.
		/// </p>
		/// <p class="body">
		/// If the appearance is resolved by the tool, on a property by property basis, the 
		/// corresponding <paramref name="requestedProps"/> flag should be cleared (i.e. set to false).
		/// For example, if the tool resolves the appearance's ForeColor, the <see cref="AppearancePropFlags.FontColor"/>
		/// flag should be cleared so that subsequent calls do not overwrite the tool resolved appearance property.
		/// </p>
		/// </remarks>
		protected override void ResolveAppearancePhase(ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Final)
			{
				if (phaseInfo.ResolutionOrder.UseStyleBefore)
				{
					phaseInfo.UIRole.ResolveAppearance(ref appearance, 
						ref requestedProps, 
						RoleState.Normal,
						AppearancePropFlags.FontBold | AppearancePropFlags.TextHAlign);
				}

				if ( 0 != ( (int)requestedProps & (int) AppearancePropFlags.TextHAlign) )
				{
					appearance.TextHAlign = HAlign.Left;
					requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
				}

				// the LZ has these bold by default
				if (phaseInfo.Manager != null && phaseInfo.Manager.MSColors != null
					&& (requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				}
			}

			base.ResolveAppearancePhase (ref phaseInfo, ref appearance, ref requestedProps);
		}
		#endregion //ResolveAppearancePhase

		#region ShouldDisplayToolTip
		/// <summary>
		/// Indicates if a tooltip should be displayed when the mouse is hovering over the tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">Subclasses may override this member to return a different default value.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool ShouldDisplayToolTip 
		{
			get	{ return true; } 
		}
		#endregion //ShouldDisplayToolTip

		#region UIRoleOnMenus
		/// <summary>
		/// Returns the role used to provide UI element properties on menus.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				// No menu role is supplied, so items in the dropdown use the default resolution.
				return null;
			}
		}
		#endregion //UIRoleOnMenus

		#region UIRoleOnToolbars
		/// <summary>
		/// Returns the role used to provide UI element properties.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				// The role changes with ShowHeaderLabelInToolbar, so a label-adjacent menu can be
				// styled apart from a stand-alone menu button.
				return StyleUtils.GetRole(
						this.ToolbarsManagerInControl,
						this.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar ?
						StyleUtils.Role.ToolbarItemTaskPaneMenuWithLabel :
						StyleUtils.Role.TaskPaneToolbarMenu);
			}
		}
		#endregion //UIRoleOnToolbars

		#endregion //Base class overrides

		#region Properties

		#region OwningTaskPaneToolbar
		/// <summary>
		/// Returns the owning <see cref="UltraTaskPaneToolbar"/>.
		/// </summary>
		internal UltraTaskPaneToolbar OwningTaskPaneToolbar
		{
			get { return this.owner; }
		}
		#endregion //OwningTaskPaneToolbar

		#endregion //Properties

		#region Creation
		/// <summary>
		/// Creates a UI Automation stub class for this control.
		/// </summary>
		protected override ToolBaseUiaProviderStub CreateUIAutomationStub()
		{
			return new TaskPaneToolbarMenuToolUiaProviderStub( this );
		}
		#endregion

        #region Nested type: TaskPaneToolbarMenuToolUiaProviderStub
        public class TaskPaneToolbarMenuToolUiaProviderStub : PopupToolBaseUiaProviderStub
		{
			#region Constructor
			internal TaskPaneToolbarMenuToolUiaProviderStub( TaskPaneToolbarMenuTool tool )
                : base( tool )
			{
            } 
			#endregion

			#region CreateAutomationId
			/// <summary>
			/// Creates the automation id for this Tool.
			/// </summary>
			protected override string CreateAutomationId()
			{
                return "Navigation Menu";
			}
			#endregion

            #region GetParent
            public override IRawElementProviderFragment GetParent()
            {
                TaskPaneToolbarMenuTool tool = this.Tool as TaskPaneToolbarMenuTool;
                // GetParent reports the owning task pane toolbar as the automation parent, so the
                // menu appears under it in the UIA tree.
                return ((IProvideUIAutomation)tool.OwningTaskPaneToolbar).UIAutomationProvider;
            }
            #endregion GetParent 
		}
		#endregion
	}
}
