using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the section that houses the quick access toolbar when it is positioned on the bottom of the ribbon.
	/// </summary>
    /// <seealso cref="QuickAccessToolbar.Location"/>
    /// <seealso cref="Ribbon"/>
    /// <seealso cref="Ribbon.QuickAccessToolbar"/>  
    public class QatBottomAreaUIElement : UIElement
	{
		/// <summary>
		/// Creates a new instance of QatBottomAreaUIElement class.
		/// </summary>
		/// <param name="parent"></param>
		internal QatBottomAreaUIElement( RibbonAreaUIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Resolved from the element's context each time, so it is null whenever no Ribbon is in
		/// the context chain; every caller here checks for that.
		/// </summary>
		private Ribbon Ribbon
		{
			get { return this.GetContext( typeof( Ribbon ) ) as Ribbon; }
		}

		/// <summary>
		/// Returns or sets the border style for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				Ribbon ribbon = this.Ribbon;

				if ( null != ribbon )
					return ribbon.Metrics.QatBottomAreaBorderStyle;

				return base.BorderStyle;
			}

			// The border style always comes from the ribbon metrics or the base, so setting it is
			// rejected.
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Specifies the borders that will be drawn by the DrawBorders method.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get 
			{
				Ribbon ribbon = this.Ribbon;

				if ( null != ribbon )
					return ribbon.Metrics.QatBottomAreaBorderSides;

				return base.BorderSides;
			}
		}

		/// <summary>
		/// Initializes the AppearanceData structure appropriate to the element.
		/// </summary>
		/// <param name="appearance">Reference to an AppearanceData structure that should be initialized.</param>
		/// <param name="requestedProps">Flags indicating which properties are being requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;

			if ( null != ribbon )
				ribbon.ResolveQatBottomAreaAppearance( ref appearance, ref requestedProps );

			// The ribbon's resolution runs first, so any property it fills wins over the base
			// defaults.
			base.InitAppearance( ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Positions the child elements from top to bottom.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Try fetching an existing element of the specified type
			ToolbarUIElement qatUIElement = UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ToolbarUIElement ), true ) as ToolbarUIElement;

            // The existing toolbar element is pulled out before the clear so it can be reused
            // instead of recreated on every layout pass.
            this.ChildElements.Clear();

			Ribbon ribbon = this.Ribbon;

			// Without a ribbon container no toolbar element is added, leaving this area with no
			// children.
			if ( null != ribbon &&
				null != ribbon.RibbonContainer )
			{
				if ( null == qatUIElement )
					qatUIElement = new ToolbarUIElement( this, ribbon.QuickAccessToolbar, ribbon.RibbonContainer );
				else 
					qatUIElement.InitializeElement( ribbon.QuickAccessToolbar );

				// Runs before the child rect is assigned so the toolbar lays out against the
				// adjusted width.
				ribbon.Metrics.AdjustQatWidthIfNecessary();

				qatUIElement.Rect = this.RectInsideBorders;

				// These styles give the toolbar the full rect, borders included, overriding the
				// inside-borders rect set just above.
				switch( this.Ribbon.ToolbarsManager.StyleResolved )
				{
					case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						qatUIElement.Rect = this.Rect;
                        break;
				}

				// Add the element to the the child elements collection
				this.ChildElements.Add( qatUIElement );
			}

		}

		/// <summary>
		/// Role of the element. 
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{
				Ribbon ribbon = this.Ribbon;

				if ( null == ribbon )
					return null;

				return StyleUtils.GetRole( ribbon.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarBottom );
			}
		}
	}
}
