#region Using directives

using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolTip;
#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A UI element which represents one of the buttons in the header of an UltraTile.
	/// </summary>
    /// <seealso cref="ButtonUIElementBase"/> 
	public class TileHeaderButtonUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// Painted color of the built-in button bitmaps; PositionChildElements remaps this color to
		/// the resolved fore color, so it must match the pixels in the cached bitmaps.
		/// </summary>
		private static readonly Color ImageForeColor = Color.FromArgb(102, 102, 102);
		private TileHeaderButtonType headerButtonType;



		/// <summary>
		/// Initializes a new <see cref="TileHeaderButtonUIElement"/>
		/// </summary>
		/// <param name="parent">UIElement that is the parent of this element</param>
		/// <param name="headerButtonType">Enumeration that sets the type of tile header button</param>
		public TileHeaderButtonUIElement( UIElement parent, TileHeaderButtonType headerButtonType )
			: base( parent )
		{
			this.Initialize( headerButtonType );
		}



        /// <returns>True.</returns>
		protected override bool ButtonClick()
		{
            UltraTile tile = this.Tile;
            if (tile != null)
            {
                tile.ProcessHeaderButtonClick( this.HeaderButtonType, Infragistics.Win.UIActionNotification.UIAction.WindowsForms );
            }
			return true;
		}



        /// <summary>
        /// Gets the <see cref="UIElementButtonStyle"/> that determines whether the control is a <see cref="FlatButtonUIElement"/> or a 
        /// <see cref="Win3DButtonUIElement"/>. 
        /// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return UIElementButtonStyle.Borderless;
			}
		}



	
		/// <summary>
        /// Gets a color that is transparent.
        /// </summary>
        protected override Color DefaultBackColor
        {
            get
            {
                return Color.Transparent;
            }
        }

        /// <summary>
        /// Gets the default foreground color. 
        /// </summary>
        protected override Color DefaultForeColor
        {
            get
            {
                UltraTile t = this.Tile;
                if ( t != null )
                {
					// Zero indicates success
                    AppearanceData appearance = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor;
                    // ResolveHeaderAppearance clears each flag it fills in, so requestedProps
                    // reaching zero means the header supplied a fore color.
                    t.SettingsResolved.ResolveHeaderAppearance( ref appearance, ref requestedProps );
                    if ( requestedProps == 0 )
                    {
                        return appearance.ForeColor;
                    }
                }

                // Falls back to the bitmap color, which makes the later color map an identity
                // mapping.
                return ImageForeColor;
            }
        }



		/// <summary>
		/// Initializes the appearance
		/// </summary>
		/// <param name="appearance">Appearance object to initialize</param>
		/// <param name="requestedProps">Requested Properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTile tile = this.Tile;
			if ( tile == null )
			{
				return;
			}

            bool isHotTracked = this.IsHotTracked;
            // Settings are read through the property again; tile was null-checked above, so both
            // refer to the same tile.
            UltraTileSettingsResolved settings = this.Tile.SettingsResolved;

			switch( this.HeaderButtonType )
			{
				case TileHeaderButtonType.Close:
                    settings.ResolveCloseButtonAppearance( ref appearance, ref requestedProps, isHotTracked );
					break;
				case TileHeaderButtonType.StateChange:
					// Any state other than Large gets the normal appearance, so new states fall
					// back to the normal look.
					switch( tile.State )
					{
						default:
							settings.ResolveStateChangeButtonNormalAppearance( ref appearance, ref requestedProps, isHotTracked );
							break;
						case TileState.Large:
							settings.ResolveStateChangeButtonLargeAppearance( ref appearance, ref requestedProps, isHotTracked );
							break;
					}
					break;
			}
        
			// The base call runs last so the tile settings take priority and the base only fills
			// flags still left unset.
			base.InitAppearance( ref appearance, ref requestedProps );
		}



        /// <summary>
		/// This element reacts to mouse enter/leave in order to paint a different state.
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}



		/// <summary>
		/// Shows tooltip. 
		/// </summary>
		protected internal override void OnMouseHover() 
		{
			UltraTile tile = this.Tile;

			if ( tile != null )
			{
				tile.ShowToolTip( this, this.ToolTipText, true );
			}
		}



		/// <summary>
		/// Hides the tooltip for the <see cref="UltraToolTip"/>.
		/// </summary>
		protected internal override void OnMouseLeave() 
		{
			UltraTile tile = this.Tile;

			if ( tile != null )
			{
				tile.HideToolTip();
			}

			base.OnMouseLeave();
		}



		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Save off the child elements
			UIElementsCollection elements = childElementsCollection;

			// Clear our current collection
			childElementsCollection = null;

			UltraTile tile = this.Tile;

			if ( tile == null )
			{
				return;
			}

			Color foreColor;
			Image image = this.GetImage( tile, out foreColor );
			if ( image == null )
			{
				return;
			}

			ImageUIElement imageElement = (ImageUIElement) UIElement.ExtractExistingElement( elements, typeof( ImageUIElement ), true );

			if ( imageElement == null )
			{
				imageElement = new ImageUIElement( this, image );
			}
			else
			{
				imageElement.Image = image;
			}

			// An empty fore color would make the map below paint an empty color, so black is used.
			if ( foreColor.IsEmpty )
			{
				foreColor = Color.Black;
			}

			// Recolors the bitmap pixels of ImageForeColor into the resolved fore color, which
			// lets one cached bitmap follow any header color.
			ColorMap[] colorMaps = new ColorMap[] { CreateColorMap( ImageForeColor, foreColor ) };

			imageElement.CenterImage = true;
			imageElement.ColorMaps = colorMaps;

			imageElement.Rect = this.RectInsideBorders;

			// Must add the element to your collection
			this.ChildElements.Add( imageElement );
		}



		private static ColorMap CreateColorMap( Color oldColor, Color newColor )
		{
			ColorMap colorMap = new ColorMap();
			colorMap.OldColor = oldColor;
			colorMap.NewColor = newColor;

			return colorMap;
		}


		private Image GetImage( UltraTile tile, out Color foreColor )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor |
				AppearancePropFlags.Image;

			// InitAppearance is used here to resolve the button appearance without painting.
			this.InitAppearance( ref appData, ref requestedProps );

			foreColor = appData.ForeColor;

			// An image set in the appearance takes priority over the cached bitmaps.
			Image image = appData.GetImage( tile.ImageList );

			if ( image != null )
			{
				return image;
			}

			bool isHotTracked = this.IsHotTracked;

			// When a hot-track appearance supplies its own back color, gradient, or background
			// image, the plain bitmap is used so the hot-track bitmap's look does not clash with
			// that background.
			if ( isHotTracked )
			{
                if ( appData.BackColor != Color.Transparent && !appData.BackColor.IsEmpty 
                    || !appData.BackColor2.IsEmpty || null != appData.GetImage(tile.ImageList) || appData.ImageBackground != null)
				{
					isHotTracked = false;
				}
			}

			switch( this.HeaderButtonType )
			{
				case TileHeaderButtonType.Close:
					if ( isHotTracked )
					{
						image = tile.GetCachedBitmap( UltraTilePanel.CachedBitmapIndex.CloseHotTrack );
					}
					else
					{
						image = tile.GetCachedBitmap( UltraTilePanel.CachedBitmapIndex.Close ) ;
					}
					break;
				case TileHeaderButtonType.StateChange:
					switch( tile.State )
					{
						default:
							if ( isHotTracked )
							{
								image = tile.GetCachedBitmap( UltraTilePanel.CachedBitmapIndex.StateChangeNormalHotTrack );
							}
							else
							{
								image = tile.GetCachedBitmap( UltraTilePanel.CachedBitmapIndex.StateChangeNormal );
							}
							break;
						case TileState.Large:
							if ( isHotTracked )
							{
								image = tile.GetCachedBitmap( UltraTilePanel.CachedBitmapIndex.StateChangeLargeHotTrack );
							}
							else
							{
								image = tile.GetCachedBitmap( UltraTilePanel.CachedBitmapIndex.StateChangeLarge );
							}
							break;
					}
					break;
				// Unknown button types get a null image, so no image element is created.
				default:
					break;
											 
			}

			return image;
		}



		/// <summary>
		/// Initialize the element
		/// </summary>
		/// <param name="headerButtonType">Enumeration that sets the type of tile header button</param>
		public void Initialize( TileHeaderButtonType headerButtonType )
		{
			this.headerButtonType = headerButtonType;
		}



		/// <summary>
		/// Gets the enumeration setting of the header button type for this element.
		/// </summary>
		public TileHeaderButtonType HeaderButtonType
		{
			get
			{
				return this.headerButtonType;
			}
		}



		internal UltraTile Tile
		{
			get
			{
				// The tile is found through the element context and may be null, for example once
				// the element is no longer under a tile.
				return (UltraTile)this.GetContext( typeof( UltraTile ) );
			}
		}



		private string ToolTipText
		{
			get
			{
				UltraTile t = this.Tile;
				if ( t == null )
				{
					return null;
				}

				// Tooltip text follows the current tile state, so the enlarge button shows a
				// different tip in Large state.
				switch ( this.HeaderButtonType )
				{
					case TileHeaderButtonType.Close:
						return SR.GetString("UltraTileButtonToolTipClose");
					case TileHeaderButtonType.StateChange:
						switch ( t.State )
						{
							case TileState.Normal:
								return SR.GetString("UltraTileButtonToolTipStateChangeNormal");
							case TileState.Large:
								return SR.GetString("UltraTileButtonToolTipStateChangeLarge");
							default:
								Debug.Assert( false, "Invalid state change value." );
								return null;
						}
					default:
						Debug.Assert( false, "Invalid header button value." );
						return null;
				}
			}
		}



        /// <summary>
        /// This element wants mouse hover notification.
        /// This means that our OnMouseHover will fire when
        /// the mouse hovers over the element.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                return true;
            }
        }

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraTile tile = this.Tile;
                if ( tile == null )
                    return null;

                // Roles resolve against the owning panel when there is one, so the panel's style
                // applies; a tile with no owner uses itself.
                UltraControlBase owner = tile.Owner as UltraControlBase;

                if ( owner == null )
                    owner = tile;

                // The role depends on both the button type and the tile state, so state changes
                // need a re-resolve.
                return StyleUtils.GetRole( owner, UltraTilePanel.GetTileHeaderButtonRole( this.HeaderButtonType, this.Tile.State ) );
            }
        }

	}

}
