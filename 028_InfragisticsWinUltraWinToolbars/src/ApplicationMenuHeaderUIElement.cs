using System;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the application menu header.
	/// </summary>
	[CLSCompliant(false)]
	public class ApplicationMenuHeaderUIElement : UIElement
    {
		#region Constructor
		/// <summary>
		/// Takes no context of its own; the ApplicationMenu property finds the menu through the
		/// element's ancestor contexts, so this must be created under an element that carries one.
		/// </summary>
		internal ApplicationMenuHeaderUIElement(UIElement parent) : base(parent) { }
		#endregion Constructor

        #region Base Overrides

        #region Appearance

        /// <summary>
        /// Returns the default appearance data.
        /// </summary>
        /// <param name="appearance">The appearance object to update.</param>
        /// <param name="requestedProps">The properties that are requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// Fluent is the fallback when no menu is found, so an unattached header still gets the
			// Fluent colors below.
			RibbonStyle effectiveStyle = RibbonStyle.Fluent;
			
			ApplicationMenu appMenu = ApplicationMenu;
			
			if ( appMenu != null )
			{
				// We need to check for a resolved role.
				//
				effectiveStyle = appMenu.Ribbon.Style;
				UltraToolbarsManager mgr = appMenu.Ribbon.ToolbarsManager;

				if (mgr != null)
				{
					// The role is asked first so that properties it sets are removed from
					// requestedProps before the ribbon-style defaults below fill only what is
					// still requested.
					Infragistics.Win.AppStyling.ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(mgr);
					if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
						UIRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
				}
			}

			switch ( effectiveStyle )
			{
				case RibbonStyle.Fluent:
				case RibbonStyle.Office2010:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010FooterGradientLight;
						// Clearing each flag once its value is set tells later resolvers that the
						// property is already decided; XOR clears it here only because the test
						// above showed the bit was set.
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010FooterGradientDark;
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) )
					{
						appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010BorderColor;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
                    break;
                // Office2013 reads the same entry names as Office2010 but from its own color
                // table, so the two styles can differ in color while sharing layout.
                case RibbonStyle.Office2013:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010FooterGradientLight;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = Office2013ColorTable.Colors.ApplicationMenu2010FooterGradientDark;
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) )
					{
						appearance.BorderColor = Office2013ColorTable.Colors.ApplicationMenu2010BorderColor;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
                    break;
                // Office2007 sets no border color, and its back colors run dark to light, the
                // reverse of the other styles.
                case RibbonStyle.Office2007:
					if ( (requestedProps & AppearancePropFlags.BackColor) != 0 )
					{
						appearance.BackColor = Office2007ColorTable.Colors.ApplicationMenuHeaderGradientDark;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 )
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.ApplicationMenuHeaderGradientLight;
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) )
					{
						// Any color scheme not listed falls back to the Black glass gradient.
						switch ( Office2007ColorTable.ColorSchemeResolved )
						{
							default:
							case Office2007ColorScheme.Black:
								appearance.BackGradientStyle = GradientStyle.GlassBottom37;
								break;
							case Office2007ColorScheme.Blue:
								appearance.BackGradientStyle = GradientStyle.Vertical;
								break;
							case Office2007ColorScheme.Silver:
								appearance.BackGradientStyle = GradientStyle.GlassTop50;
								break;
						}

						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}
					break;
				case RibbonStyle.Scenic:
					if ( (requestedProps & AppearancePropFlags.BackColor) != 0 )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderGradientLight;
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 )
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderGradientDark;
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) )
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) )
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ApplicationMenuHeaderBorderBottom;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					break;
			}
		}
		#endregion Appearance

        #region BorderStyle

        /// <summary>
		/// Indicates the border style for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				ApplicationMenu appMenu = ApplicationMenu;
				// A header with no menu, or a style not listed, keeps the base border.
				if (appMenu != null)
					switch (appMenu.Ribbon.Style)
					{
						case RibbonStyle.Scenic:
						case RibbonStyle.Office2010:
                        case RibbonStyle.Office2013:
							return UIElementBorderStyle.Solid;
					}

				return base.BorderStyle; 
			}
		}
        #endregion BorderStyle

        #region BorderSides

        /// <summary>
		/// Indicates which sides of the element have borders drawn.
		/// </summary>
		public override Border3DSide BorderSides 
		{
			get 
			{
				ApplicationMenu appMenu = ApplicationMenu;
				if (appMenu != null)
					switch (appMenu.Ribbon.Style)
					{
						case RibbonStyle.Scenic:
						case RibbonStyle.Office2010:
                        case RibbonStyle.Office2013:
							return Border3DSide.Bottom;
					}

				return base.BorderSides; 
			}
		}
        #endregion BorderSides

        #endregion Base Overrides

        #region Properties

        #region ApplicationMenu

        /// <summary>
		/// Returns the ApplicationMenu object with which this element is associated.
		/// </summary>
		public ApplicationMenu ApplicationMenu
		{
			get 
			{
                return (ApplicationMenu)this.GetContext( typeof( ApplicationMenu ) );
			}
		}
		#endregion ApplicationMenu

		#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> to which this element is associated.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns the <see cref="UIRole"/> instance the element uses for resolving its appearance and borders as well as any <see cref="StyleDefault"/> defined on the role for the component.</p>
		/// <p class="body">If the element is associated with a role that does not belong to an <see cref="UltraToolbarsManager"/> component, 
		/// this property will return a <b>null</b> reference.</p>
		/// <p class="note"><b>Note:</b> This will be a null reference if the element is not visible.</p>
		/// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public override UIRole UIRole 
		{ get { 
			ApplicationMenu appMenu = this.ApplicationMenu;
			// Without a menu there is no toolbars manager to look the role up from, so the base
			// role is used.
			if ( appMenu != null )
				return StyleUtils.GetRole( appMenu.Ribbon.ToolbarsManager, StyleUtils.Role.ApplicationMenuHeader );

			return base.UIRole;
		}}
		#endregion UIRole

		#endregion Properties
	}
}
