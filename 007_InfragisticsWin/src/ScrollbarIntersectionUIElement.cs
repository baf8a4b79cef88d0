using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

#pragma warning disable 1587
namespace Infragistics.Win
{
	#region ScrollbarIntersectionUIElement

	/// <summary>
	/// The UIElement-derived class used to draw represent the intersection that is the overlap of a horizontal and a vertical scrollbar.
	/// </summary>
	public class ScrollbarIntersectionUIElement : UIElement
	{
        /// <summary>
        /// Filled lazily by VerifyRoleCache on the first call to InitAppearance or UIRole.
        /// </summary>
        private UIRoleCache roleCache;

		#region Constructor

		/// <summary>
		/// The constructor for the <b>ScrollbarIntersectionUIElement</b> class.
		/// </summary>
		/// <param name="parent">The parent UniElement to which the intersection will be attached</param>
		public ScrollbarIntersectionUIElement( UIElement parent ) : base( parent ) {}

		#endregion Constructor

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            VerifyRoleCache();

            ComponentRole componentRole = this.roleCache.Component;
            // With no component role, resolution falls back to ControlOnly, so both style passes
            // are skipped.
            ResolutionOrderInfo resolution = componentRole != null
                ? componentRole.GetResolutionOrderInfo()
                : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

            // The order of the style-before, control and style-after passes sets the precedence
            // between the application style and the control's own settings.
            if (resolution.UseStyleBefore)
                this.roleCache.Role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (resolution.UseControlInfo)
                this.ResolveControlAppearance(ref appearance, ref requestedProps);

            if (resolution.UseStyleAfter)
                this.roleCache.Role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // By default return the default system control color if the back color is not 
            // specified.
            //
            if (0 != (requestedProps & AppearancePropFlags.BackColor))
            {
                // This applies only if no earlier pass supplied a back color. The flag is cleared
                // so that later resolution leaves SystemColors.Control in place.
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        #endregion //InitAppearance

        #region UIRole

        public override UIRole UIRole
        {
            get
            {
                this.VerifyRoleCache();
                return this.roleCache.Role;
            }
        }

        #endregion //UIRole

        #region ResolveControlAppearance

        /// <summary>
        /// An extension point for derived elements. The base adds nothing to the appearance.
        /// </summary>
        protected virtual void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
        }

        #endregion //ResolveControlAppearance

        #region VerifyRoleCache

        private void VerifyRoleCache()
        {
            // The cache is built once. After that, GetComponentRole is not called again.
            if (this.roleCache.IsEmpty)
                this.roleCache = new UIRoleCache(this.GetComponentRole(), "ScrollBarIntersection");
        }

        #endregion //VerifyRoleCache
    }

	#endregion // ScrollbarIntersectionUIElement
}
