/*
 * Lays out and draws a ribbon group's caption area: the caption text and image, plus the dialog
 * box launcher button while the group shows one. PositionChildElements rebuilds the children on
 * every layout. It puts the launcher at the right edge, vertically centered, and gives the
 * remaining width to an image-and-text element. Both child elements are created on first use and
 * reused afterwards. The group, its caption appearance and its role are found through the
 * element's context. Clipping is limited to the parent's inner rectangle, and the region follows
 * the parent group's rounded border so the caption's top corners match it.
 */
using System;
using Infragistics.Win;
using System.Drawing;
using System.Drawing.Text;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// RibbonGroupCaptionAreaUIElement
	/// </summary>
    public class RibbonGroupCaptionAreaUIElement : UIElement
	{
		#region Private Members
        /// <summary>
        /// Created on first use by TextImageElement and reused by each later layout.
        /// </summary>
        private ImageAndTextUIElementEx textImageElement = null;
        /// <summary>
        /// Created on first use and kept even while the launcher is hidden, so
        /// DialogBoxLauncherElement can be read at any time.
        /// </summary>
        private RibbonGroupDialogBoxLauncherUIElement advancedElement;
		#endregion Private Members

		#region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
		internal RibbonGroupCaptionAreaUIElement( RibbonGroupUIElement parent )
            : base( parent )
		{
		}
		#endregion Constructor

		#region Public Properties

		#region DialogBoxLauncherElement

        /// <summary>
        /// Returns the element for the DialogBoxLauncherTool (if any). Updates context to include the tool if it is in use. 
        /// </summary>
        internal RibbonGroupDialogBoxLauncherUIElement DialogBoxLauncherElement
        {
            get
            {
                // Lazy creation means this getter never returns null, whether or not the launcher
                // is currently a child.
                if ( this.advancedElement == null )
                    this.advancedElement = new RibbonGroupDialogBoxLauncherUIElement( this );

                return this.advancedElement;
            }
        } 
		#endregion DialogBoxLauncherElement

		#region Group

        /// <summary>
        /// Returns the RibbonGroup assoicated with this element. 
        /// </summary>
        internal RibbonGroup Group
        {
            // Found through the element context. PositionChildElements, InitAppearance and UIRole
            // check the result for null before using it.
            get { return this.GetContext( typeof( RibbonGroup ) ) as RibbonGroup; }
        } 
		#endregion Group

		#region TextImageElement

        private ImageAndTextUIElementEx TextImageElement
        {
            get
            {
                if ( this.textImageElement == null )
                    this.textImageElement = new ImageAndTextUIElementEx( this );

                return this.textImageElement;
            }
        } 

		#endregion TextImageElement

		#endregion Public Properties

		#region Base Overrides

		#region ClipSelf
		/// <summary>
		/// Returns true so that the element's drawing is clipped.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
                return true;
			}
		} 
		#endregion ClipSelf

        #region ContinueDescendantSearch

        /// <summary>
        /// Descendent elements are continued if they have the context for the specified type. 
        /// </summary>
        /// <param name="type">Context type sought by the search.</param>
        /// <param name="contexts">Current contexts assoicated with this element.</param>
        /// <returns>True if the search continues, false otherwise.</returns>
        protected override bool ContinueDescendantSearch( Type type, Object[] contexts )
        {
            if ( contexts != null )
            {
                for ( int i = 0;i < contexts.Length;i++ )
                {
                    // Only the first ToolBase in the array decides. A search carrying some other
                    // tool stops here, while one carrying the group's launcher tool goes on into
                    // the children.
                    if ( contexts[i] is ToolBase )
                    {
                        ToolBase dialogBoxTool = (ToolBase)contexts[i];

                        return ( dialogBoxTool == this.Group.DialogBoxLauncherTool );
                    }
                }
            }

            // Searches whose contexts hold no tool always continue.
            return true;
        }
        #endregion ContinueDescendantRetrieval

		#region DrawBorders
        /// <summary>
        /// Draws the borders of the element
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams instance.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            if ( Utilities.IsHighContrast )
            {
                // In high contrast only a single top line is drawn, inset 4 pixels on each side;
                // for example, a Rect from X 0 to 100 draws from 4 to 96.
                Rectangle rect = drawParams.Element.Rect;
                Pen pen = drawParams.GetPen( DrawCache.PenType.Border, drawParams.AppearanceData.BorderColor );
                drawParams.Graphics.DrawLine( pen, new Point( rect.Left + 4, rect.Top ), new Point( rect.Right - 4, rect.Top ) );
            }
            else
                base.DrawBorders( ref drawParams ); 
        }
		#endregion DrawBorders

		#region InitAppearance

        /// <summary>
        /// Intitializes the appearance. 
        /// </summary>
        /// <param name="appearance">Ref param to receive the resolved appearance data.</param>
        /// <param name="requestedProps">Ref param receiving the properties to resolve.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            RibbonGroup group = this.Group;

            // The group's caption appearance is applied first, then base resolution runs with the
            // same requested flags.
            if ( group != null )
                group.ResolveCaptionAppearance( ref appearance, ref requestedProps );
            
            base.InitAppearance( ref appearance, ref requestedProps );
        }
		#endregion InitAppearance
		
		#region PositionChildElements

        /// <summary>
        /// Overridden. Sets the position of the ChildElements.
        /// </summary>
        protected override void PositionChildElements()
		{
            Rectangle rect = this.RectInsideBorders;

            // Children are cleared on every pass, so a launcher that is no longer visible drops
            // out of the child list.
            this.ChildElements.Clear();

            // Layout stops only when both height and width are zero or less; a rectangle with
            // positive width and no height still gets children.
            if ( rect.Height <= 0 && rect.Width <= 0 )
                return;

            RibbonGroup group = this.Group;

            if (group == null)
	            return;

            Ribbon ribbon = group.Ribbon;

            if (ribbon == null)
	            return;

            if ( group.IsDialogBoxLauncherVisible == true )
            {
                ButtonTool tool = group.DialogBoxLauncherTool;
                Size size = ribbon.Metrics.DialogBoxLauncherSize;

                Rectangle padding = this.Rect;
                
                // X is the inner rectangle's right edge minus the launcher width. Y is the outer
                // Rect.Y plus half the spare inner height; for example, inner height 20 and
                // launcher height 14 give an offset of 3.
                this.DialogBoxLauncherElement.Rect = new Rectangle( rect.Right - size.Width, padding.Y + ((rect.Height - size.Height) / 2), size.Width, size.Height);
                
                // Initialize sets the button type and check state, and stores the tool the
                // launcher uses for its enabled checks.
                this.DialogBoxLauncherElement.Initialize( tool );

                this.ChildElements.Add( this.DialogBoxLauncherElement );

                // The caption loses the launcher width plus a 2 pixel gap; for example, width 100
                // with a 14 pixel launcher leaves 84.
                rect.Width -= this.DialogBoxLauncherElement.Rect.Width + 2;
            }

            AppearanceData appData = new AppearanceData( );
            AppearancePropFlags props = AppearancePropFlags.AllRender;
            // All render properties are resolved through this element's InitAppearance, so the
            // image and alignments below use the group's caption appearance.
            this.InitAppearance( ref appData, ref props );

            ImageAndTextUIElementEx imageTextElement = this.TextImageElement;

            imageTextElement.Text = group.Caption;
            imageTextElement.HotkeyPrefix = HotkeyPrefix.Hide;
            imageTextElement.Image = appData.GetImage( group.ImageList );
            imageTextElement.TextHAlign = appData.TextHAlign;
            imageTextElement.TextVAlign = appData.TextVAlign;
            imageTextElement.ImageHAlign = appData.ImageHAlign;
            imageTextElement.ImageVAlign = appData.ImageVAlign;
            // Ribbon.ImageSize is the target size, and ScaleImage.Always applies it whatever the
            // source image size.
            imageTextElement.ScaledImageSize = group.Ribbon.ImageSize;
            imageTextElement.ScaleImage = ScaleImage.Always;
            imageTextElement.Rect = rect;

            this.ChildElements.Add( imageTextElement );
        }
		#endregion PositionChildElements

		#region RectInsideBorders

        /// <summary>
        /// Gets the rectangle inside the element's border.
        /// </summary>
        public override Rectangle RectInsideBorders
        {
            get
            {
                UIElement parentElement = this.parentElement;
                if ( parentElement != null )
                {
                    Rectangle clipRect = parentElement.RectInsideBorders;
                    Rectangle rect = this.Rect;
                    // Anything outside the parent's inner rectangle is cut off; if the two do not
                    // overlap, Rectangle.Intersect returns an empty rectangle.
                    return Rectangle.Intersect( clipRect, rect );
                }

                return base.RectInsideBorders;
            }
        }
		#endregion RectInsideBorders

        #region Region

		/// <summary>
        /// Gets the region.
        /// </summary>
        public override System.Drawing.Region Region
        {
            get
            {
                Ribbon ribbon = this.Group.Ribbon;

                if ( ribbon != null )
                {
                    UIElementBorderStyle borderStyle = ribbon.GroupBorderStyleResolved;
                    
                    // For square border styles, the region is simply the inner rectangle.
                    if ( !DrawUtility.IsRoundedBorderStyle( borderStyle ) )
                        return new System.Drawing.Region( this.RectInsideBorders );

                    UIElementBorderStyle region;
                    int extra;
                    // Only the top corners are rounded.
                    Corners corners = Corners.TopLeft | Corners.TopRight;
                    Rectangle rect = this.Rect;

                    // We need to mirror how the RibbonGroupUIElement creates its region.
                    //
                    switch (borderStyle)
                    {
                        case UIElementBorderStyle.Rounded1:
                            extra = 1;
                            region = UIElementBorderStyle.Rounded1;
                            break;
                        case UIElementBorderStyle.Rounded1Etched:
                            extra = 1;
                            // Etched Rounded1 loses one pixel of width and then uses the plain
                            // Rounded1 region.
                            rect.Width--;
                            region = UIElementBorderStyle.Rounded1;
                            break;
                        case UIElementBorderStyle.Rounded4:
                            extra = 0;
                            region = UIElementBorderStyle.Rounded4;
                            break;
                        case UIElementBorderStyle.Rounded4Thick:
                            extra = 1;
                            region = UIElementBorderStyle.Rounded4Thick;
                            break;
                        default:
                            region = UIElementBorderStyle.None;
                            extra = 0;
                            // Any other rounded style gets no rounding at all.
                            corners = Corners.None;
                            break;
                    }

                    // The inset applies to left, right and bottom only. For example, Rounded1 with
                    // X 10, width 80 and height 20 gives X 11, width 78 and height 19.
                    rect.X += extra;
                    rect.Width -= extra * 2;
                    rect.Height -= extra;

                    return DrawUtility.CreateBorderRegion(rect, region, corners);
                }

                return base.Region;
            }
        } 
        #endregion //Region

        #region UIRole

        /// <summary>
        /// Returns the role used for resolving keyed elements such as appearances. This allows you to define things colors, images and nonclient area specifications on a control level and have all UI Elements associated with that control resolve according. 
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get 
            {
                RibbonGroup group = this.Group;
                // With no group in context there is no role, so the result is null.
                return group == null ? null : group.UIRoleCaption;
            }
        } 
        #endregion //UIRole

		#endregion Base Overrides
	}
}
