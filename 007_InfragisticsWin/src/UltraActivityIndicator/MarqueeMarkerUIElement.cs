#region Using Directives

using System;
using System.Xml.Serialization;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

#endregion // Using Directives

namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// Marquee marker uielement
	/// </summary>
	public class MarqueeMarkerUIElement : UIElement  
    {
		#region Constructor
		// member vars
		//
		private UIRoleCache roleCache;
		/// <summary>
		/// Width in pixels of the marker when the Aero view style is resolved; the gradient mask
		/// below fades it in and out across this width.
		/// </summary>
		internal const int MARKERWIDTH_AERO = 120;
		/// <summary>
		/// Width in pixels of the marker for the flat Standard view style.
		/// </summary>
		internal const int MARKERWIDTH_STANDARD = 40;
		/// <summary>
		/// Mask cached between draws and reused while the element size is unchanged; owned by this
		/// element and released in OnDispose.
		/// </summary>
		private Bitmap alphaMaskBitmap;

		/// <summary>
		/// Constructs a new UIElement object and adds it to it's parent's ChildElements collection
		/// </summary>
		/// <param name="parent"></param>
		public MarqueeMarkerUIElement(UIElement parent) : base(parent)
		{
			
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
				// The cache is built on first access, so the role name is fixed once it has been
				// read.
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
			// Any view style other than Aero or Standard draws no back color for the marker.
			ActivityIndicatorViewStyle viewStyle = this.MarqueeActivityIndicatorInfo.ViewStyleResolved;

			if ( viewStyle == ActivityIndicatorViewStyle.Aero )
			{
				#region Aero Draw
				// The back color is first rendered into an offscreen bitmap at origin zero, so the
				// alpha mask can be applied pixel for pixel before the result is painted at the
				// real location.
				System.Drawing.Rectangle workRect = drawParams.ElementDrawingRect;
				Rectangle boundRect = new Rectangle ( Point.Empty, workRect.Size );
				using( Bitmap workBitmap = new Bitmap( boundRect.Width, boundRect.Height ) )
				{
					using( Graphics gr = Graphics.FromImage( workBitmap ) )
					{
						// Draw onto a plain background
						//
						drawParams.draw.DrawBackColor( null, gr, ref drawParams.AppearanceData, boundRect, boundRect, this.Enabled, drawParams.AlphaBlendMode, false );

						// Returns the cached mask, which this element owns; it must not be
						// disposed here or later draws would reuse a disposed bitmap.
						Bitmap alphaMask = this.CreateAlphaBlendBitmap( boundRect );

						// Combine alphamask with background
						//
						using (Bitmap combined = DrawUtility.CombineImageWithAlphaMap( workBitmap, alphaMask ) )
						{
							// And draw the image
							//
							drawParams.Graphics.DrawImage( combined, workRect );
						}
					} // Graphics gr
				} // Bitmap workBitmap
				#endregion //Aero Draw
			}
			else if ( viewStyle == ActivityIndicatorViewStyle.Standard )
			{
				base.DrawBackColor(ref drawParams);
			}
		}
		#endregion Drawing

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Marquee fill settings are resolved before the base call so they take precedence over
			// the defaults the base fills in.
			this.MarqueeActivityIndicatorInfo.ResolveMarqueeFillAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region OnDispose

		/// <summary>
		/// Releases the cached alpha mask bitmap
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.alphaMaskBitmap != null )
			{
				// Set to null after disposing so a later draw rebuilds the mask instead of
				// touching a disposed bitmap.
				this.alphaMaskBitmap.Dispose();
				this.alphaMaskBitmap = null;
			}

			base.OnDispose();
		}
		#endregion // OnDispose
		#endregion Overridden Methods

		#region Properties
		private MarqueeActivityIndicatorInfo MarqueeActivityIndicatorInfo
		{
			get
			{
				// Assumes the parent is always a MarqueeIndicatorUIElement; any other parent makes
				// mildUIE null and this throws.
				MarqueeIndicatorUIElement mildUIE = this.parentElement as MarqueeIndicatorUIElement;

				return mildUIE.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
			}
		}
		#endregion //Properties
		#region Methods

		// We cache the alpha mask bitmap to prevent re-calculating it on each draw.
		//
		private Bitmap CreateAlphaBlendBitmap(Rectangle workRect)
		{
			if ( this.alphaMaskBitmap != null )
			{
				// The mask is reused only on an exact size match; any resize, for example a width
				// change from 120 to 40, rebuilds it.
				if ( this.alphaMaskBitmap.Size.Equals( workRect.Size ) )
					return alphaMaskBitmap;
			}

			Rectangle boundRect = new Rectangle ( Point.Empty, workRect.Size );
			Bitmap alphaMask = new Bitmap( workRect.Width, workRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );

			using (Graphics gr = Graphics.FromImage( alphaMask ) )
			{
				using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush( boundRect, Color.Transparent, Color.Black, System.Drawing.Drawing2D.LinearGradientMode.Horizontal ))
				{
					System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend( 4 );
					// Positions run from 0 to 1; the ramp from transparent reaches full black at
					// 110/300 of the width and falls back after 190/300. For a 300-pixel marker
					// that is opaque from x=110 to x=190.
					blend.Positions = new float[]{0.0f, 110f/300f, 120f/300f, 130f/300f, 140f/300f, 150f/300f, 160f/300f, 170f/300f, 180f/300f, 190f/300f, 1.0f};
					// Colors must pair one to one with Positions; both arrays hold 11 entries, and
					// the 4 passed to the ColorBlend constructor is replaced by these assignments.
					blend.Colors = new Color[]{ Color.Transparent, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.Transparent };
					brush.InterpolationColors = blend;
					gr.FillRectangle( brush, boundRect );
				} // Brush brush
			} //Graphics gr
			
			// The old mask is disposed only after the new one is fully drawn, so the cache never
			// points at an unfinished bitmap.
			if ( this.alphaMaskBitmap != null )
			{
				this.alphaMaskBitmap.Dispose();
			}

			this.alphaMaskBitmap = alphaMask;

			return alphaMask;
		}
		#endregion //Methods
    }
}
