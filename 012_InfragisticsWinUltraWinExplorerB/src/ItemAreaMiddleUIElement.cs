/*
 * Draws the middle band of a group's item area and holds exactly one ItemAreaInnerUIElement, inset
 * by the group's resolved ItemAreaInnerMargins. InitAppearance removes every background-related
 * flag before the group resolves the inner item area appearance. DrawBackColor and
 * DrawImageBackground compare their resolved background with the one the parent
 * ItemAreaOuterUIElement resolves. When the two match, they draw over the outer element's bounds,
 * so a gradient or relative image continues from the outer band instead of restarting at this
 * element's edge. In every other case they fall back to the base drawing.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// UIElement for the middle item area of a group. Parent is ItemAreaOuterUIElement.
    /// </summary>
    public class ItemAreaMiddleUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor. Creates a new instance of the ItemAreaMiddleUIElement class.
        /// </summary>
		/// <param name="parent">The parent UIElement (ItemAreaOuterUIElement).</param>
		public ItemAreaMiddleUIElement( UIElement parent ) : base( parent )
        {
        }
        #endregion

		#region SubClassed Methods
		#region DrawBackColor
		/// <summary>
		/// Draws the back color.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// There will be no point in drawing anything if the alpha level is 0.
			if ( drawParams.DrawPhaseAlphaLevel < 1 )
				return;

			// None and VisualStudio2005CommandBarBackground go straight to base drawing; only
			// other gradient styles with a non-empty BackColor2 can take the shared-rect path.
			if ( drawParams.AppearanceData.BackGradientStyle != GradientStyle.None &&
				drawParams.AppearanceData.BackGradientStyle != GradientStyle.VisualStudio2005CommandBarBackground ) 
			{
				if ( !drawParams.AppearanceData.BackColor2.IsEmpty )
				{
					GradientAlignment alignment = drawParams.AppearanceData.BackGradientAlignment;
					// Only Element and Group alignment take the shared-rect path; any other
					// alignment falls through to base drawing.
					if ( alignment == GradientAlignment.Element || 
						alignment == GradientAlignment.Group )
					{
						UltraExplorerBarGroup group = this.Group;
						ItemAreaOuterUIElement itemAreaOuter = this.Parent as ItemAreaOuterUIElement;
						if ( null != itemAreaOuter && null != group )
						{
							// Resolves the outer element's own values for just the four properties
							// compared below, into a fresh AppearanceData.
							AppearanceData appDataLocal = new AppearanceData( );
							AppearancePropFlags flagsLocal = AppearancePropFlags.BackColor | 
								AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackGradientAlignment;

							itemAreaOuter.InternalInitAppearance( ref appDataLocal, ref flagsLocal );

							// When all four match, the gradient is painted across
							// itemAreaOuter.Rect, clipped by the invalid rect, so it lines up with
							// what the outer element painted.
							if ( alignment == appDataLocal.BackGradientAlignment &&
								drawParams.AppearanceData.BackGradientStyle == appDataLocal.BackGradientStyle &&
								drawParams.AppearanceData.BackColor == appDataLocal.BackColor &&
								drawParams.AppearanceData.BackColor2 == appDataLocal.BackColor2 
								)
							{
								DrawUtility.DrawBackColor( group.ExplorerBar, drawParams.Graphics, ref drawParams.AppearanceData,
									itemAreaOuter.Rect, drawParams.InvalidRect, group.EnabledResolved, drawParams.AlphaBlendMode, false );

								// Returning here skips base.DrawBackColor, so the background is
								// not painted a second time over this element's own rect.
								return ;
							}
						}
					}
				}
			}
			
			// Reached on any mismatch, a missing outer parent or group, an empty BackColor2, or a
			// non-gradient style.
			base.DrawBackColor( ref drawParams );
		}
		#endregion

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// There will be no point in drawing anything if the alpha level is 0.
			if ( drawParams.DrawPhaseAlphaLevel < 1 )
				return;

			// Only a non-null image with Relative origin is a candidate for drawing relative to
			// the outer element.
			if ( object.ReferenceEquals( drawParams.AppearanceData.ImageBackground, null ) == false )
			{
				if ( drawParams.AppearanceData.ImageBackgroundOrigin == ImageBackgroundOrigin.Relative )
				{
					ItemAreaOuterUIElement itemAreaOuter = this.Parent as ItemAreaOuterUIElement;
					if ( null != itemAreaOuter )
					{
						AppearanceData appDataLocal = new AppearanceData( );
						AppearancePropFlags flagsLocal = AppearancePropFlags.ImageBackground | 
							AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.ImageBackgroundStyle | 
							AppearancePropFlags.ImageBackgroundOrigin;
						itemAreaOuter.InternalInitAppearance( ref appDataLocal, ref flagsLocal );
						// Both images are fetched for the same enabled state, so the comparison
						// uses matching variants.
						bool enabled = this.Enabled;
						Image imageBackgroundResolved = drawParams.AppearanceData.GetImageBackground( enabled );
						Image imageBackgroundLocal = appDataLocal.GetImageBackground( enabled );
						
						// Reference equality is required: a visually identical but separate Image
						// instance falls back to base drawing.
						if ( object.ReferenceEquals( imageBackgroundResolved, imageBackgroundLocal )
							&& drawParams.AppearanceData.ImageBackgroundOrigin == appDataLocal.ImageBackgroundOrigin
							&& drawParams.AppearanceData.ImageBackgroundStyle == appDataLocal.ImageBackgroundStyle )
						{
							// Passing itemAreaOuter makes its bounds, not this element's, the
							// origin for the relative image.
							DrawUtility.DrawImageBackground( drawParams.Graphics,
								ref drawParams.AppearanceData, drawParams.AlphaBlendMode,
								drawParams.InvalidRect, itemAreaOuter, null );
							return ;
						}
					}
				}
			}

			base.DrawImageBackground( ref drawParams );
		}
		#endregion

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance passed.
		/// </summary>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// Without a group or explorer bar, appearance and requestedProps are left exactly as
			// passed in.
			if ( null == this.Group || null == this.ExplorerBar )
				return;

			// Don't resolve image background, back colors and back gradients from here.
			//
			requestedProps = requestedProps & ~( AppearancePropFlags.ImageBackground | 
				AppearancePropFlags.ImageBackgroundAlpha |
				AppearancePropFlags.ImageBackgroundOrigin |
				AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.BackColor |
				AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientAlignment |
				AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle );

			// requestedProps is by ref, so the caller afterwards sees the masked flags together
			// with whatever the group's resolution changes.
			this.Group.ResolveInnerItemAreaAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance
		#endregion //SubClassed Methods

		#region Public Properties

		#region UIRole

		/// <summary>
		/// Returns the UIRole object that determines what style elements are 
		/// used when drawing this UIElement.
		/// </summary>
		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.ExplorerBar,  StyleUtils.Role.GroupItemAreaInner ); }
		}
		#endregion UIRole

		#endregion Public Properties
		#region Internal Properties

		#region Group
		internal UltraExplorerBarGroup Group
		{
			get
			{
				// Resolved from the element context on every access rather than cached.
				return (UltraExplorerBarGroup)this.GetContext( typeof( UltraExplorerBarGroup ), true );
			}
		}
		#endregion Group
		#region ExplorerBar

		/// <summary>
		/// Returns a reference to the associated ExplorerBar control
		/// </summary>
		internal UltraExplorerBar ExplorerBar
		{
			get
			{
				// Returns null when the group or its ExplorerBar is missing, even though the
				// returned value comes from the control element.
				if ( null == this.Group || null == this.Group.ExplorerBar )
					return null;

				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}
		#endregion ExplorerBar

		#endregion Internal Properties

		#region Protected Methods
		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			Rectangle innerRect = new Rectangle(0,0,0,0);

			// Keeping the old children in a local while the collection is cleared lets
			// ExtractExistingElement reuse the existing inner element instead of allocating one on
			// every layout.
			UIElementsCollection elements = this.ChildElements;
			this.childElementsCollection = null;

			// Get or create the inner area ui element
			// 
			ItemAreaInnerUIElement containerUI = (ItemAreaInnerUIElement)ItemAreaMiddleUIElement.ExtractExistingElement( 
				elements, typeof( ItemAreaInnerUIElement ), true );

			if ( containerUI == null )
				containerUI = new ItemAreaInnerUIElement( this );

			// The inner element gets the area inside this element's borders minus the group's
			// resolved ItemAreaInnerMargins; Group is dereferenced here without a null check.
			innerRect = UltraExplorerBarUtility.RectMinusMargins( rect, this.Group.SettingsResolved.ItemAreaInnerMargins );
			containerUI.Rect = innerRect;
			this.ChildElements.Add( containerUI );
        }
        #endregion

		#endregion
	}
}
