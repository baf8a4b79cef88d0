#region Using Directives

using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

#endregion // Using Directives

namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// UIElement for marquee activity indicators
	/// </summary>
	public class MarqueeIndicatorUIElement : ActivityIndicatorUIElementBase 
	{
		#region Constructor
		// member vars
		//
		private Rectangle overlayRect = Rectangle.Empty;
		/// <summary>
		/// Cache holding the resolved role; it is filled on first access in UIRole.
		/// </summary>
		private UIRoleCache roleCache;

		/// <summary>
		/// Constructs a new UIElement object and adds it to it's parent's ChildElements collection
		/// </summary>
		/// <param name="parent"></param>
		public MarqueeIndicatorUIElement(UIElement parent) : base(parent) { /* Default Constructor */ }
		/// <summary>
		/// Constructs a new UIElement object and adds it to it's parent's ChildElements collection
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="activityIndicatorInfo"></param>
		public MarqueeIndicatorUIElement(MarqueeActivityIndicatorInfo activityIndicatorInfo, 
										 UIElement parent ) : base( activityIndicatorInfo, parent )
		{
			// Ensure the parameter is not null
			if ( null == activityIndicatorInfo )
				throw new System.ArgumentException( "activityIndicatorInfo" );
		}
		#endregion Constructor

		#region Overridden Properties

		#region UIRole

		/// <summary>
		/// Returns the UIRole used to resolve the Appearance and Borders for the control's UIElement.
		/// When this property is set to null, the UIElement returns the parent controls UIRole if one exists, 
		/// otherwise this property will return null.
		/// </summary>
		/// <remarks>
		/// <br /><b>Note:</b> The UIRole.Name is Cached. Changing the Roles name dynamically at run-time will not take effect 
		/// because AppStyling needs to reloaded the UIRole object. Instead consider using a derived UIRole with as many settings 
		/// as possible specified at design-time and use the RuntimePropertyDefaults property to change the appearance of the 
		/// UI element at run-time.
		/// </remarks>
		[DesignerOnly(true)]
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			get 
			{ 
				if ( this.roleCache.IsEmpty )
					this.roleCache = new UIRoleCache( this, "ActivityIndicator_MarqueeFill" );

				return this.roleCache.Role;
			} 
		}
		#endregion // UIRole

		#endregion //Overridden Properties

		#region Overridden Methods

		#region Drawing
		/// <summary>
		/// Draw the backcolor
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Keeps the native overlay's visibility in step with whether themes are actually
			// rendering, so it hides when visual styles are turned off.
			if ( this.MarqueeActivityIndicatorInfo.IsThemedOverlayVisible )
				this.MarqueeActivityIndicatorInfo.ThemedOverlay.Visible = drawParams.UsesThemes && Application.RenderWithVisualStyles;
			
			base.DrawBackColor(ref drawParams);
		}
		/// <summary>
		/// Virtual method called by DrawBackColor and DrawBorders to draw those 
		/// element management partss through the system theme
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			bool drawUsingThemes = drawParams.UsesThemes && Application.RenderWithVisualStyles;

			// The non-short-circuit | evaluates both sides. Visibility is written when an overlay
			// already exists or themes are on, so an existing overlay is hidden when themes turn
			// off.
			if ( this.MarqueeActivityIndicatorInfo.HasThemedOverlay | drawUsingThemes )
			{
				this.MarqueeActivityIndicatorInfo.ThemedOverlay.Visible = drawUsingThemes;
			}

			if ( drawUsingThemes )
			{
				// With themes, the native progress bar draws the whole bar; returning true skips
				// the element's own theme drawing.
				this.MarqueeActivityIndicatorInfo.ThemedOverlay.Bounds = this.overlayRect;
				return true;
			}

			return base.DrawTheme( ref drawParams );
		}
		#endregion //Drawing

		#region InitAppearance
		/// <summary>
		/// Override InitAppenance to set backcolor property on the appearance object.
		/// </summary>
		/// <param name="appearance">Appearance object to be initialized</param>
		/// <param name="requestedProps">Flags referencing what we need to get</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// When themes are used, the back color is forced transparent and removed from the
			// requested flags, so later resolution cannot paint over the native overlay.
			if ( false == base.ActivityIndicatorInfo.IsUsingThemes )
				base.ActivityIndicatorInfo.ResolveAppearance( ref appearance, ref requestedProps );
			else
			{
				appearance.BackColor = Color.Transparent;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region OnAfterDraw
		/// <summary>
		/// Clean up after drawing the element
		/// </summary>
		/// <param name="defaultDrawParams"></param>
		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
			if ( false == base.ActivityIndicatorInfo.IsUsingThemes )
			{
				UltraControlBase ultraControl = this.Control as UltraControlBase;

				if ( null != ultraControl )
				{
					if ( false == ultraControl.UseFlatModeResolved )
					{
						if ( this.MarqueeActivityIndicatorInfo.ViewStyleResolved == ActivityIndicatorViewStyle.Aero )
						{
							Rectangle workRect = defaultDrawParams.ElementDrawingRect;

							// The glass helpers are only called with a non-empty rectangle.
							if ( workRect.Height > 0 && workRect.Width > 0 )
							{
								DrawUtility.DrawGlassOverlay( 
									this.Control, 
									defaultDrawParams.Graphics, 
									GlowOrientation.Top,
									GlassPercentage.Glass50, 
									false, 
									50, 
									workRect,
									this.ClipRect );

								// The second pass covers only the top half, so the upper half
								// receives the glass overlay twice and looks brighter. For a
								// height of 15 this half is 7 pixels, because integer division
								// rounds down.
								Rectangle newTopRect = new Rectangle( workRect.X, 
									workRect.Y,
									workRect.Width,
									workRect.Height / 2 );

								DrawUtility.DrawGlassOverlay(
									this.Control, 
									defaultDrawParams.Graphics, 
									GlowOrientation.Top,
									GlassPercentage.Glass50, 
									false, 
									50, 
									newTopRect,
									this.ClipRect );
							}
						}
					}
				}
			}

			base.OnAfterDraw (ref defaultDrawParams);
		}
		#endregion OnAfterDraw

		#region PositionChildElements
		/// <summary>
		/// Initializes the marker UIElements
		/// </summary>
		protected override void PositionChildElements()
		{
			// In themed mode no marker child is created, because the native overlay animates the
			// marquee.
			if ( base.ActivityIndicatorInfo.IsUsingThemes )
				return;

			MarqueeMarkerUIElement markerUIE = null;

			int markerWidth = this.MarqueeActivityIndicatorInfo.MarqueeMarkerWidthResolved;

			// We should be able to manipulate the child elements directly since whats being extracted 
			// is the only child we're describing and we're using the ChildElements.  By doing this we 
			// keep all thimgs in sync
			//
			UIElementsCollection childElements = this.ChildElements;
			// The collection is detached and the existing marker is pulled out of the old list, so
			// the marker is reused rather than duplicated and any other stale children are
			// dropped.
			this.childElementsCollection = null;
			markerUIE = ExtractExistingElement(childElements, typeof(MarqueeMarkerUIElement), true) as MarqueeMarkerUIElement;

			// create our element if we did not  retrieve any in the search
			//
			if ( null == markerUIE )
				markerUIE = new MarqueeMarkerUIElement( this );

			// create rect for the MarqueeMarkerUIElement
			//
			Rectangle borderRect = this.RectInsideBorders;

			int chunkRectHeight	= borderRect.Height ;
			// The marker starts fully left of the border and slides right as CurrentValue grows.
			// With markerWidth 40 and CurrentValue 0, X is 40 pixels before the left edge;
			// ClipChildren hides the part outside.
			int chunkRectX		= borderRect.X - markerWidth + this.MarqueeActivityIndicatorInfo.CurrentValue;
			int chunkRectY		= borderRect.Y;
			Rectangle markerRect = new Rectangle ( chunkRectX,
												   chunkRectY,
												   markerWidth,
												   chunkRectHeight );
		
			markerUIE.Rect = markerRect;

			// put it in the child collection
			//
			this.ChildElements.Add( markerUIE );

			// The width of the marquee has changed, so to be safe we mark the MaxValue as dirty
			//
			this.MarqueeActivityIndicatorInfo.DirtyMaxValue();
		}
		private MarqueeActivityIndicatorInfo MarqueeActivityIndicatorInfo
		{
			get
			{
				return this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
			}
		}

		#endregion PositionChildElements
		#endregion Overridden Methods

		#region Properties

		#region ActivityIndicatorInfo

		/// <summary>
		/// For UIElements, the ActivityIndicatorInfo object that owns the UIE
		/// </summary>
		public override ActivityIndicatorInfoBase ActivityIndicatorInfo
		{ 
			get
			{
				return base.ActivityIndicatorInfo;
			}
			set
			{
				// Must be MarqueeActivityIndicatorinfo
				if ( null != value && false == value is MarqueeActivityIndicatorInfo )
				{
					// Only MarqueeActivityIndicatorInfo, or null, is accepted, because this
					// element casts the info to that type.
					throw new System.NotSupportedException();
				}

				base.ActivityIndicatorInfo = value;
			}
		}
		#endregion ActivityIndicatorInfo

		#region Rectangle Properties

		#region Rect
		/// <summary>
		/// Gets or sets the element's rectangle and updates the bounds used for the themed overlay
		/// </summary>
		public override System.Drawing.Rectangle Rect
		{
			get { return base.Rect; }
			set 
			{ 
				base.Rect = value;
				if (!value.IsEmpty)
					overlayRect = new Rectangle(value.Location, new Size(value.Width, value.Height - 1));
			}
		}
		#endregion // Rect
		#endregion //Rectangle Properties

		#region Behavior Properties


		/// <summary>
		/// Returns true because we want the child UIElements clipped to our boundaries
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// Required because the marker is positioned partly outside this element while it
				// enters and leaves.
				return true;
			}
		}


		#endregion //Behavior Properties

		#endregion //Properties
		#region Methods

		#region CreateActivityIndicatorInfo
		/// <summary>
		/// Creates the derived Activity Indicator object.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="FindOrCreateActivityIndicatorInfoObject"/>
		internal override ActivityIndicatorInfoBase CreateActivityIndicatorInfo(UIElement parent)
		{
			return new MarqueeActivityIndicatorInfo( parent );
		}
		#endregion CreateActivityIndicatorInfo

		#endregion //Methods
	}
}
