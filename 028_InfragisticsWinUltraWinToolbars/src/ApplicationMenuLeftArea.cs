/*
 * Left-hand drop area of an ApplicationMenu. It draws a two-color border on its right side, uses
 * large images, and has a 115-pixel default minimum width. Its menu items and starting index come
 * from the menu's ApplicationMenuAgent, and its UI element is created on demand and moved under a
 * new parent when needed. Its appearance is resolved from the app-style role and the area's own
 * settings, then from Office 2007 color table defaults. A nested accessible object names the area
 * and sends right/next navigation to the right-hand tool area.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a drop area within an <see cref="ApplicationMenu"></see>.
	/// </summary>
	[Serializable()]
	internal class ApplicationMenuLeftArea : ApplicationMenuArea
	{
		// Private Members
		private ApplicationMenuLeftAreaUIElement uiElement = null;

		/// <summary>
		/// Serves as DefaultMinWidth, so MinWidthResolved is 115 whenever MinWidth is 0.
		/// </summary>
		internal const int MINLEFTMENUITEMWIDTH = 115;

		internal ApplicationMenuLeftArea( ApplicationMenu fileMenu ): base(fileMenu)
		{
		}

		protected ApplicationMenuLeftArea( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		#region Base Class Overrides

		#region BorderSides
		internal override Border3DSide BorderSides
		{
			get {return Border3DSide.Right;}
		}
		#endregion //BorderSides

		#region BorderStyle
		internal override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.TwoColor; }
		}
		#endregion //BorderStyle

		#region DefaultMinWidth

		/// <summary>
		/// With MinWidth 0, content measured at 90 pixels is widened to 115 by
		/// CalculateRequiredSize before borders are added.
		/// </summary>
		internal override int DefaultMinWidth	{ get { return MINLEFTMENUITEMWIDTH; } }

		#endregion // DefaultMinWidth

		#region DefaultUseLargeImages

		internal override bool DefaultUseLargeImages { get { return true; } }

		#endregion //DefaultUseLargeImages

		#region FirstItemIndex

		/// <summary>
		/// Index kept by the menu's agent, so the ApplicationMenu and its agent must be available.
		/// </summary>
		internal override int FirstItemIndex { get { return this.ApplicationMenu.ApplicationMenuAgent.FirstItemIndexLeft; } }

		#endregion //FirstItemIndex

		#region GetUIElement
		protected override internal UIElement GetUIElement( UIElement parent ) 
		{
			// One element is reused; when a different parent asks for it, the same element is
			// moved under that parent instead of being rebuilt.
			if ( this.uiElement == null )
				this.uiElement = new ApplicationMenuLeftAreaUIElement( parent, this );

			if ( this.uiElement.Parent != parent )
				this.uiElement.SetParentInternal( parent );

			return this.uiElement;
		}
		#endregion //GetUIElement

		#region MenuItems

		internal override MenuItemsCollection MenuItems { get { return this.ApplicationMenu.ApplicationMenuAgent.MenuItemsLeft; } }

		#endregion //MenuItems
		#region OnDispose

		protected override void OnDispose()
		{
			if ( this.uiElement != null )
			{
				this.uiElement.Dispose();
				this.uiElement = null;
			}

			base.OnDispose();
		}
		#endregion //OnDispose
 
		#region ResolveAppearance
		/// <summary>
		/// Resolves the appearance of the left area from the role, the settings and the default colors.
		/// </summary>
		internal override void ResolveAppearance( Win.AppStyling.UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The manager's resolution order decides whether role values are applied before or
			// after the area's own settings appearance.
			Win.AppStyling.ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder( this.ToolbarsManager );

			if (resInfo.UseStyleBefore && null != role)
				role.ResolveAppearance( ref appearance, ref requestedProps, Win.AppStyling.RoleState.Normal );

			if (resInfo.UseControlInfo && this.Settings.HasAppearance)
				this.Settings.Appearance.MergeData( ref appearance, ref requestedProps );

			if (resInfo.UseStyleAfter && null != role)
				role.ResolveAppearance( ref appearance, ref requestedProps, Win.AppStyling.RoleState.Normal );

			// Fall back to standard defaults
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				// Any of BackColor, BorderColor or BorderColor2 still requested after the role and
				// settings steps gets its Office 2007 color table value, and its flag is cleared
				// so it reads as resolved.
				appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuMainAreaLeftBackColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor2 ) )
			{
				appearance.BorderColor2 = Office2007ColorTable.Colors.ApplicationMenuMainAreaBorderColor2;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
			}
		}
		#endregion ResolveAppearance
		#region UIElement

		/// <summary>
		/// Null until GetUIElement has run, and again after disposal.
		/// </summary>
		protected override UIElement UIElement { get { return this.uiElement; } }

		#endregion //UIElement

        #region UIRole
       /// <summary>
        /// Returns the <see cref="UIRole"/> for the instance.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.UIRoleResolving"/>
        /// <seealso cref="UltraToolbarsManager.UIRoleResolved"/>
        /// <seealso cref="StyleManager"/>
        /// <seealso cref="AppearanceBase.BackColor"/>
        /// <seealso cref="AppearanceBase.BorderColor"/>
        /// <seealso cref="AppearanceBase.BorderColor2"/>
        /// <seealso cref="AppearanceBase.ResetBackColor"/>
        /// <seealso cref="AppearanceBase.ResetBorderColor"/>
        /// <seealso cref="AppearanceBase.ResetBorderColor2"/>
        /// <seealso cref="AppearanceBase.ShouldSerializeBackColor"/>
        /// <seealso cref="AppearanceBase.ShouldSerializeBorderColor"/>
        /// <seealso cref="AppearanceBase.ShouldSerializeBorderColor2"/>
        /// <seealso cref="StyleUtils.Roles"/>
        /// <seealso cref="StyleUtils.Role.ApplicationMenuLeft"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Null while the manager is initializing; with no role, ResolveAppearance skips
                // both role steps.
                UltraToolbarsManager tm = this.ToolbarsManager;
                if (null == tm)
                    return null;

                return StyleUtils.GetRole(tm, StyleUtils.Role.ApplicationMenuLeft);
            }
        }

        #endregion //UIRole

        #endregion //Base Class Overrides

        #region ApplicationMenuLeftAreaAccessibleObject
        public class ApplicationMenuLeftAreaAccessibleObject : ApplicationMenuAreaAccessibleObject
		{
			public ApplicationMenuLeftAreaAccessibleObject( ApplicationMenuLeftArea applicationMenuLeftArea ):base(applicationMenuLeftArea)
			{}

            #region AccessbilityProperties

            #region Name
            public override string Name
			{
				get
				{
					// Falls back to the localized default name when the base name is null or
					// empty.
					string name = base.Name;
					if (null != name && 0 < name.Length)
						return name;
				    return SR.GetString("AccessibleName_ApplicationMenuLeftArea");
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion Name

            #endregion //AccessbilityProperties

            #region AccessbilityFunctions

            #region Navigate
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch( navdir )
				{
					// Right and Next move to the menu's right-hand tool area; other directions
					// follow the base rules.
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						return this.ApplicationMenuArea.ApplicationMenu.ToolAreaRight.AccessibilityObject;
				}
                return base.Navigate(navdir);
			}
			#endregion Navigate
            #endregion //AccessbilityFunctions


		}
        #endregion // ApplicationMenuLeftAreaAccessibleObject
	}
}
