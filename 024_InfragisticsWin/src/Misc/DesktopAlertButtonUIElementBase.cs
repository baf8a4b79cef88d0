using System;

namespace Infragistics.Win.Misc
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing.Design;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	using Infragistics.Win.Misc.UltraWinDesktopAlert;

	/// <summary>
	/// A base class for custom <see cref="ButtonUIElementBase"/> based types for an <see cref="UltraDesktopAlertWindowUIElement"/> hosted element contained in the <see cref="Role.DesktopAlertWindow"/> element.
	/// <seealso cref="DesktopAlert"/>
	/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
	/// </summary>
	public abstract class DesktopAlertButtonUIElementBase : ButtonUIElementBase, IToolTipItem
	{
		#region Events

		/// <summary>
		/// An event that is fired when the user clicks the element.
		/// <seealso cref="UltraDesktopAlert.Click"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public event UIElementEventHandler Click;

		#endregion //Events

		#region Constructor

		/// <summary>
		/// Inherited constructor with a parent parameter.
		/// </summary>
		/// <param name="parentElement">A reference to the parent element.</param>
		public DesktopAlertButtonUIElementBase(UIElement parentElement)
			: base(parentElement)
		{
		}

		#endregion //Constructor

		#region Properties

        /// <summary>
        /// Null whenever the element is hosted by something other than an UltraDesktopAlertWindow;
        /// every member below treats that as "not attached" and falls back to null or a default.
        /// </summary>
        internal UltraDesktopAlertWindow DesktopAlertControl
        {
            get
            {
                return this.Control as UltraDesktopAlertWindow;
            }
        }

		/// <summary>
		/// A reference to the <b>UltraDesktopAlert</b> control in the element hierarchy in which the hosting <see cref="UltraDesktopAlertWindowUIElement"/> is contained.
		/// </summary>
		/// <exception cref="UIElementBase.ContextElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <exception cref="UIRoleUserConfiguredOptionsException">
		/// Thrown when the application stylist user configuration options failed to resolve due to use of an invalid value.
		/// </exception>
		/// <exception cref="UIElementBase.ElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <seealso cref="DesktopAlert"/>
		/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
		/// <seealso cref="WindowInfo"/>
        public UltraDesktopAlert DesktopAlert
        {
            // Returns null instead of throwing when the element is not hosted by an alert window.
            get
            {
                UltraDesktopAlertWindow uda = this.DesktopAlertControl;

                if (uda == null)
                    return null;

                return uda.DesktopAlert;
            }
        }

		/// <summary>
		/// A reference to the <see cref="UltraDesktopAlertWindowInfo"/> object the element derives state and appearance resolution from.
		/// </summary>
		/// <exception cref="UIElementBase.ContextElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <exception cref="UIRoleUserConfiguredOptionsException">
		/// Thrown when the application stylist user configuration options failed to resolve due to use of an invalid value.
		/// </exception>
		/// <exception cref="UIElementBase.ElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <seealso cref="DesktopAlert"/>
		/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
        public UltraDesktopAlertWindowInfo WindowInfo
        {
            // Null when not hosted, so callers such as the tooltip and pin logic must check before
            // use.
            get
            {
                UltraDesktopAlertWindow uda = this.DesktopAlertControl;

                if (uda == null)
                    return null;

                return uda.WindowInfo;
            }
        }

		/// <summary>
		/// The resolved visual state of the element.
		/// </summary>
		/// <exception cref="UIElementBase.ContextElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <exception cref="UIRoleUserConfiguredOptionsException">
		/// Thrown when the application stylist user configuration options failed to resolve due to use of an invalid value.
		/// </exception>
		/// <exception cref="UIElementBase.ElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <seealso cref="DesktopAlert"/>
		/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
        public virtual ButtonUIState State
        {
            // Maps the element's mouse flags onto ButtonUIState, which appearance resolution
            // receives. The whole MouseDownAndOver mask must be present, not just one of its bits,
            // before Pressed is added.
            get
            {
                UIElementButtonState state = this.ButtonState;
                ButtonUIState states = ButtonUIState.Normal;

                // Hot tracking and pressed can both be set at once, giving HotTracked | Pressed.
                if ((state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
                    states |= ButtonUIState.HotTracked;

                if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                    states |= ButtonUIState.Pressed;

                return states;
            }
        }

		#region ButtonStyle
		/// <summary>
		/// Determines the UI for the element. It defaults to <b>Button.ButtonStyleResolved</b>.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is used to determine the UI of a UIElementBase. Some UIElementBase derived classes have other constraints that determine the UI.</para>
		/// </remarks>
		/// <exception cref="UIElementBase.ContextElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <exception cref="UIRoleUserConfiguredOptionsException">
		/// Thrown when the application stylist user configuration options failed to resolve due to use of an invalid value.
		/// </exception>
		/// <exception cref="UIElementBase.ElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <seealso cref="UIElementButtonStyle"/>
		/// <seealso cref="Button.ButtonStyleResolved"/>
		/// <seealso cref="ButtonStyle"/>
		/// <seealso cref="Button.ButtonStyle"/>
		/// <seealso cref="DesktopAlert"/>
		/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
        public override UIElementButtonStyle ButtonStyle 
        { 
            // Falls back to Flat when there is no owning UltraDesktopAlert, for example before the
            // element is hosted.
            get
            {
                UltraDesktopAlert da = this.DesktopAlert;
                if (da == null)
                    return Infragistics.Win.UIElementButtonStyle.Flat;
                return da.ButtonStyleResolved;
            }
        }

		#endregion //ButtonStyle

		#region DesktopAlertButtonType

		/// <summary>
		/// Subclasses override this. The value drives click routing in OnClick and the styling role
		/// chosen in UIRole, so a new button type needs both to agree.
		/// </summary>
		internal virtual DesktopAlertButtonType DesktopAlertButtonType
		{
			get { return DesktopAlertButtonType.AlertButton; }
		}

		#endregion //DesktopAlertButtonType

		#region ToolTipText

		/// <summary>
		/// An empty or null value means GetToolTipInfo leaves the tooltip info untouched, so no
		/// text is supplied.
		/// </summary>
		internal virtual string ToolTipText
		{
			get { return String.Empty; }
		}

		#endregion //ToolTipText

		#region AlertButton

		/// <summary>
		/// Null for the stock close, pin and drop-down buttons. It is passed to appearance
		/// resolution and to the click notification.
		/// </summary>
		internal virtual UltraDesktopAlertButton AlertButton
		{
			get { return null; }
		}

		#endregion //AlertButton

		#region ToolTipItem

		/// <summary>
		/// Gets/sets the tool tip item associated with a ui element.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> Setting this property is not supported; the element itself is always returned.</para>
		/// </remarks>
		public override IToolTipItem ToolTipItem
		{
			// The element is its own tooltip item, so the text always comes from
			// IToolTipItem.GetToolTipInfo below.
			get { return this; }
			set
			{
				// Assigning a different tooltip item is rejected, which keeps the getter's rule
				// that the element itself is returned.
				throw new NotSupportedException();
			}
		}

		#endregion //ToolTipItem

		#region UIRole
		/// <summary>
		/// Returns the element's UIRole.
		/// <see cref="UIRole"/>
		/// <seealso cref="UltraDesktopAlert.ApplyThemes"/>
		/// </summary>		
		public override UIRole UIRole
		{
			get
			{
				UltraDesktopAlert da = this.DesktopAlert;
				UltraDesktopAlertRole role = da != null ? da.ComponentRole as UltraDesktopAlertRole : null;
				// The role id is derived from DesktopAlertButtonType, so a subclass that only
				// overrides the type still gets a matching role. The result is null when there is
				// no alert or its ComponentRole is not an UltraDesktopAlertRole.
				UltraDesktopAlertApplicationStylingRole roleInfo = UltraDesktopAlertRole.ToRoleId(this.DesktopAlertButtonType);
				return role != null ? role.GetRole(UltraDesktopAlertRoleInfo.ToInteger(roleInfo)) : null;
			}
		}
		#endregion //UIRole

		#endregion //Properties

		#region Methods

		#region InitAppearance

		/// <summary>
		/// Handles the initialization of the appearance structure the element derives appearance resolution from.
		/// </summary>
		/// <remarks>
		/// <para class="body">This function is called by the <see cref="UIElement.ResolveAppearance(ref AppearanceData,ref AppearancePropFlags)"/> function as part of its initialization of the appearance structure that will be passed to each of its immediate child elements which will cause them and their children to initialize their appearance structures.</para>
		/// </remarks>
		/// <param name="appearance">An appearance structure that will be initialized by the control.</param>
		/// <param name="requestedProps">A bitwise flag that represents the currently unresolved properties for the appearance.</param>
		/// <exception cref="UIElementBase.ContextElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <exception cref="UIRoleUserConfiguredOptionsException">
		/// Thrown when the application stylist user configuration options failed to resolve due to use of an invalid value.
		/// </exception>
		/// <exception cref="UIElementBase.ElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <seealso cref="UIElement.ResolveAppearance(ref AppearanceData,ref AppearancePropFlags)"/>
		/// <seealso cref="ResolveAppearanceContext"/>
		/// <seealso cref="DesktopAlert"/>
		/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Both the alert and its window must be present; otherwise the appearance is left
            // exactly as passed in.
            UltraDesktopAlert uda = this.DesktopAlert;
            UltraDesktopAlertWindow udaWindow = this.DesktopAlertControl;
            if (uda != null && udaWindow != null)
                uda.AppearanceManager.ResolveAlertButtonAppearance(this.AlertButton, ref appearance, ref requestedProps, this.State);
        }

		#endregion //InitAppearance

		#region OnClick

		/// <summary>
		/// Invoked when the element is clicked on.
		/// </summary>
        protected internal override void OnClick()
        {
            // Base handling runs first, before the alert or any Click handler is notified.
            base.OnClick();
			DesktopAlertButtonType theType = this.DesktopAlertButtonType;

			switch (theType)
			{
				case DesktopAlertButtonType.None:
					break;
				// PinButtonUIElement toggles the pinned state in its own OnClick and then calls
				// this method, so raising OnButtonClick here would report the pin twice.
				case DesktopAlertButtonType.PinButton:
					// Pin buttons handle their own click; the button click notification is not raised for them.
					break;
				default:
					// Close, drop-down and custom alert buttons are forwarded together with the
					// window info and this element's rectangle.
					UltraDesktopAlert da = this.DesktopAlert;
					if (da != null)
						da.OnButtonClick(this.DesktopAlertButtonType, this.AlertButton, WindowInfo, Rect);
					break;
			}

			// If a handler is attached to the Click event, invoke it (yet another way to know if the element was clicked).
			if (this.Click != null && this.DesktopAlertControl != null)
			{
				// The sender is the hosting window control rather than the element, and the event
				// is raised only while the element is hosted.
				this.Click(this.DesktopAlertControl, new UIElementEventArgs(this));
			}
        }

		#endregion //OnClick

		#region GetToolTipInfo
		ToolTipInfo IToolTipItem.GetToolTipInfo(System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
		{
			// Null or empty text returns toolTipInfo unchanged, and no display settings are
			// altered.
			string toolTipText = this.ToolTipText;
			if (toolTipText != null && toolTipText.Length > 0)
			{
				// The tip is allowed to show even while the owning form is not the active form.
				toolTipInfo.ShowWhenOwningFormInactive = DefaultableBoolean.True;
				toolTipInfo.ToolTipText = toolTipText;
				UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
				if (windowInfo != null)
				{
					// The tooltip style follows the alert's resolved style. When there is no
					// window info, DisplayStyle keeps whatever value it already had.
					UltraDesktopAlertResolvedPropertyCache rpc = windowInfo.DesktopAlertPropertyCache;
					toolTipInfo.DisplayStyle = rpc.IsOffice2007Style ? ToolTipDisplayStyle.Office2007 : ToolTipDisplayStyle.Default;
				}
			}

			return toolTipInfo;
		}
		#endregion //GetToolTipInfo

		#endregion //Methods
	}
}
