namespace Infragistics.Win.Misc
{
	using System.Drawing;

	using Infragistics.Win;
	using Infragistics.Win.Misc.UltraWinDesktopAlert;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// An element that represents the visual area along the bottom of the window where draggable elements transparency settings are applied.
	/// </summary>
	public class GripAreaUIElement : DesktopAlertUIElementBase
    {
        /// <summary>
        /// Inherited constructor with a parent parameter.
        /// </summary>
        /// <param name="parentElement">A reference to the parent element.</param>
        public GripAreaUIElement(UltraDesktopAlertWindowUIElement parentElement)
            : base(parentElement)
        {
        }

		/// <summary>
		/// UIElementBorderStyle.None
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
		public override UIElementBorderStyle BorderStyle
		{
			// The grip area never draws a border, regardless of appearance settings.
			get
			{
				return Infragistics.Win.UIElementBorderStyle.None;
			}
		}

		#region UIRole
		/// <summary>
		/// A reference to the UIRole the element is using to resolve element property related style provider info.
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
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDesktopAlert da = this.DesktopAlert;
				UltraDesktopAlertRole role = da != null ? da.ComponentRole as UltraDesktopAlertRole : null;
				// The role is fixed to the grip area role and does not depend on any button type.
				// It is null when the alert or its role is missing.
				return role != null ? role.GetRole(UltraDesktopAlertRoleInfo.ToInteger(UltraDesktopAlertApplicationStylingRole.DesktopAlertGripArea)) : null;
			}
		}
		#endregion //UIRole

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
		/// <seealso cref="Role.DesktopAlertGripArea"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Without an owning alert the appearance passes through unchanged.
			UltraDesktopAlert da = this.DesktopAlert;

			if (da != null)
				da.AppearanceManager.ResolveGripAreaAppearance(ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Handles the creation and assignment of child elements.
		/// </summary>
		/// <exception cref="UIElementBase.ContextElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
		/// <exception cref="UIElementBase.ElementApplicationStylingException">
		/// Thrown when the primary context element that was provided to the styling resolution process was found to be part of <b>ApplicationStyling</b> invalid sub-assembly, the <i>Role</i> was not available via the context element, or the role lookup value <see cref="UltraDesktopAlertRoleInfo.RoleId"/> was not a member of an allowed <i>Role</i> lookup enumeration <see cref="UltraDesktopAlertApplicationStylingRole"/>.
		/// </exception>
        protected override void PositionChildElements()
        {
            // The current children are captured before the collection is reset, so that an
            // existing grip indicator can be pulled out and reused.
            UIElementsCollection childElements = this.ChildElements;

            // After this reset, the element ends up with no children at all when moving is not
            // allowed or when there is no alert.
            this.childElementsCollection = null;

            UltraDesktopAlert uda = this.DesktopAlert;

            // The indicator is shown only while the alert allows the window to be moved.
            if (uda != null &&
				uda.AllowMoveResolved)
            {
                GripIndicatorUIElement grip = UIElement.ExtractExistingElement(childElements, typeof(GripIndicatorUIElement), true) as GripIndicatorUIElement; 
                Rectangle insideRect = this.RectInsideBorders;

                // A reused grip is re-initialized so it picks up the current grip appearance image
                // and colors.
                if (grip == null)
                    grip = new GripIndicatorUIElement(this, null);
                else
                    grip.Initialize(null, Size.Empty);

                // The grip size is fixed, not scaled to the grip area.
                Size size = GripIndicatorUIElement.ElementSize;

				// The grip is centred horizontally. For example, a Left of 10 and a Width of 200
				// with a grip width of 35 gives 10 + 100 - 17 = 93. When the area is not wider
				// than the grip, the grip is left-aligned and may extend past the right edge.
				int x = size.Width < insideRect.Width ? insideRect.Left + insideRect.Width / 2 - size.Width / 2 : insideRect.Left;
				// The vertical position is a fixed offset from the top of the inner area, not a
				// centring calculation.
				int y = insideRect.Y + Office2007Metrics.GripIndicatorOffset;

				grip.Rect = new Rectangle(x, y, size.Width, size.Height);
                this.ChildElements.Add(grip);
            }
        }

		#endregion //PositionChildElements
		#endregion //Methods
	}

}
