/*
 * Carries what appearance resolution needs: the owner, a base font, optional UI state and a
 * styling context, plus flags naming the appearance properties still to be resolved.
 * GetResolveInfo turns the link contexts into an editor area name, role name and role state, and
 * ResolveDefaultForeColor fills the fore color once and marks it resolved.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// A structure which contains the styling context.
    /// </summary>
    internal struct ResolveAppearanceContext
    {
        /// <summary>
        /// Starts as AllRender; ResolveDefaultForeColor clears the ForeColor bit after setting that
        /// color.
        /// </summary>
        internal AppearancePropFlags flags;
		private IFormattedLinkLabelOwner owner;
		private System.Drawing.Font baseFont;
        private FormattedTextUIStateInfo uiStateInfo;

        /// <summary>
        /// An enum which defines the styling context.
        /// </summary>
        internal enum Context
        {
            None,
            Link,
            LinkHovered,
            LinkActive,
            LinkVisited,
            MinWidth,
        }

		/// <summary>
		/// The styling context.
		/// </summary>
		internal Context context;

		/// <summary>
		/// Takes the element's owner and its base font, and also keeps the element's UI state.
		/// </summary>
		internal ResolveAppearanceContext(FormattedTextUIElement formattedTextElem)
            : this(formattedTextElem.LinkLabelOwner)
        {
            this.uiStateInfo = formattedTextElem.UIStateInfo;
        }

		internal ResolveAppearanceContext(IFormattedLinkLabelOwner owner) : this(owner, owner.BaseFont)
        {
		}

		/// <summary>
		/// Throws ArgumentNullException for a null owner; the base font is not checked. Flags start
		/// as AllRender, the context as None and the UI state as null.
		/// </summary>
		internal ResolveAppearanceContext(IFormattedLinkLabelOwner owner, System.Drawing.Font baseFont)
        {
            if (owner == null)
                throw new System.ArgumentNullException();

            this.owner = owner;
			this.baseFont = baseFont;

            this.flags = AppearancePropFlags.AllRender;
			this.context = Context.None;
			this.uiStateInfo = null;
        }

        /// <summary>
        /// Conditionally sets the default ForeColor in the <paramref name="appData"/> if allowed by the <see cref="flags"/>.
        /// Also turns off the AppearancePropFlags.ForeColor flag in the flags field. 
        /// </summary>
        /// <param name="appData"></param>
        /// <param name="foreColor"></param>
        internal void ResolveDefaultForeColor(ref AppearanceData appData, System.Drawing.Color foreColor)
        {
            // Sets the color only while ForeColor is still in the flags and the color is not
            // empty. The XOR clears the bit because it is known to be set: AllRender becomes
            // AllRender without ForeColor, and a second call then does nothing.
            if (0 != (this.flags & AppearancePropFlags.ForeColor) && !foreColor.IsEmpty)
            {
                appData.ForeColor = foreColor;

                this.flags ^= AppearancePropFlags.ForeColor;
            }
        }

		internal FormattedTextUIStateInfo UIStateInfo
		{
			get
			{
				return this.uiStateInfo;
			}
		}

		internal System.Drawing.Font BaseFont
		{
			get
			{
				return this.baseFont;
			}
		}

		internal IFormattedLinkLabelOwner Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// None and MinWidth give null names with the Normal state; each link context maps to the
		/// Link role with its own area name and the Normal, Pressed, HotTracked or VisitedLink
		/// state.
		/// </summary>
		internal void GetResolveInfo(out string customEditorArea, out string roleName, out RoleState roleState)
		{
			customEditorArea = null;
			roleName = null;
			roleState = RoleState.Normal;

			switch (this.context)
			{
				case ResolveAppearanceContext.Context.Link:
					customEditorArea = "Link";
					roleName = "Link";
					roleState = RoleState.Normal;
					break;
				case ResolveAppearanceContext.Context.LinkActive:
					customEditorArea = "ActiveLink";
					roleName = "Link";
					roleState = RoleState.Pressed;
					break;
				case ResolveAppearanceContext.Context.LinkHovered:
					customEditorArea = "HotTrackedLink";
					roleName = "Link";
					roleState = RoleState.HotTracked;
					break;
				case ResolveAppearanceContext.Context.LinkVisited:
					customEditorArea = "VisitedLink";
					roleName = "Link";
					roleState = RoleState.VisitedLink;
					break;
			}
		}
	}
}
