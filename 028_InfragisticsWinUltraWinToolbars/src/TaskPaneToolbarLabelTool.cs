using System;
using System.Drawing;
using System.Windows.Automation.Provider;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A <see cref="LabelTool"/>-derived tool class used internally to display the selected
	/// child tool as a simple label on the header of a <see cref="UltraTaskPaneToolbar"/>.
	/// </summary>
	internal class TaskPaneToolbarLabelTool : LabelTool
	{
		#region Private members

		private UltraTaskPaneToolbar owner;
		#endregion Private members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TaskPaneToolbarLabelTool"/>.
		/// </summary>
		/// <param name="owner">The owning <see cref="UltraTaskPaneToolbar"/>.</param>
		internal TaskPaneToolbarLabelTool(UltraTaskPaneToolbar owner) : base(null)
		{
			this.owner = owner;

			// Registers the tool with the owner's tool collection directly, since it is created
			// internally rather than added by the user.
			base.OnAddedToCollection(owner.Tools);

			// The tool acts as its own root tool, so shared properties are resolved from this
			// instance and not from a root tool in the manager's collection.
			this.SharedProps.InternalSetRootTool(this);

			// The actual priority of the tool would never come into play when displaying
			// the tools.
			//
			this.SharedProps.Priority = 300;
		}
		#endregion Constructor

		#region Base class overrides

		#region CanSetToolWidth

        // This property is purposely 'true' so that the DesignerSerializationVisibility
        // attribute of the Width and Height properties will be set to 'visible' so that they
        // will get serialized.
		protected internal override bool CanSetToolWidth { get { return true; } }

		#endregion //CanSetToolWidth

		#region DefaultInstanceDisplaysImageOnToolbars
		/// <summary>
		/// Returns the default setting for the <see cref="ToolBase.InstanceDisplaysImage"/> value
		/// when it is set to <b>Default</b> - always returns false for the TaskPaneToolbarLabelTool
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars { get { return false; } }
		#endregion //DefaultInstanceDisplaysImageOnToolbars

		#region DefaultToolTipText
		/// <summary>
        /// Returns the default tool tip text.
        /// </summary>
        internal override string DefaultToolTipText { get { return String.Empty; } }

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

		#region MinimumSize

		/// <summary>
		/// Returns the default minimum size of the <see cref="ToolBase"/>. {Width = 1, Height= 16}
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Size MinimumSize { get  { return new Size( 1, 16 ); } }
		#endregion //MinimumSize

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
			// Overrides are applied only in the final phase, so earlier phases (tool, toolbar and
			// manager settings) keep precedence.
			if (phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Final)
			{
				// When the style resolves before the defaults, only bold and horizontal alignment
				// are taken from the role; these flags are then cleared so the defaults below skip
				// them.
				if (phaseInfo.ResolutionOrder.UseStyleBefore)
				{
					phaseInfo.UIRole.ResolveAppearance(ref appearance, 
						ref requestedProps, 
						RoleState.Normal,
						AppearancePropFlags.FontBold | AppearancePropFlags.TextHAlign);
				}

				// Left alignment is the fallback only if nothing earlier resolved TextHAlign;
				// clearing the flag keeps the base call from overwriting it.
				if ( 0 != ( (int)requestedProps & (int) AppearancePropFlags.TextHAlign) )
				{
					appearance.TextHAlign = HAlign.Left;
					requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
				}

				// the LZ has these bold by default
				if (phaseInfo.Manager != null && phaseInfo.Manager.MSColors != null
					&& (requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold )
				{
					// Bold is applied only when the manager has MSColors and no earlier phase
					// resolved FontBold.
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				}
			}

			// The base phase resolves every flag still set, so the flags cleared above must be
			// cleared before this call.
			base.ResolveAppearancePhase (ref phaseInfo, ref appearance, ref requestedProps);
		}
		#endregion //ResolveAppearancePhase

		#region UIRoleOnToolbars
		/// <summary>
		/// Returns the role used to provide UI element properties.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				// The role comes from the in-control manager, so the styling follows the control
				// hosting the header.
				return StyleUtils.GetRole(base.ToolbarsManagerInControl, StyleUtils.Role.ToolbarItemTaskPaneLabel);
			}
		}
		#endregion //UIRoleOnToolbars

		#endregion //Base class overrides

		#region Properties

		#region OwningTaskPaneToolbar
		/// <summary>
		/// Returns the owning <see cref="UltraTaskPaneToolbar"/>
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
			return new TaskPaneToolbarLabelToolUiaProviderStub( this );
		} 
		#endregion

        #region Nested type: TaskPaneToolbarLabelToolUiaProviderStub
        public class TaskPaneToolbarLabelToolUiaProviderStub : LabelToolUiaProviderStub
		{
			#region Constructor
			internal TaskPaneToolbarLabelToolUiaProviderStub( TaskPaneToolbarLabelTool tool )
                : base( tool )
			{
            } 
			#endregion

			#region CreateAutomationId

            protected override string CreateAutomationId()
			{
                return "Selected Tool Label";
			} 
			#endregion

            #region GetParent
            public override IRawElementProviderFragment GetParent()
            {
                TaskPaneToolbarLabelTool tool = this.Tool as TaskPaneToolbarLabelTool;
                // GetParent reports the owning task pane toolbar as the automation parent, so the
                // label appears under it in the UIA tree; the cast result is not null-checked.
                return ((IProvideUIAutomation)tool.OwningTaskPaneToolbar).UIAutomationProvider;
            }
            #endregion GetParent 
		} 
		#endregion
	}
}
