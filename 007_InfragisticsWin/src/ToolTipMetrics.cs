#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion //Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Works out the size, position and shape of a tooltip and paints it, including the callout
	/// used by balloon tips.
	/// </summary>
	internal class ToolTipMetrics
	{
		/// <summary>
		/// (-1, -1) means no target point has been set.
		/// </summary>
		internal static Point nullTargetPoint = new Point( -1, -1 );

		internal static int roundedCornerRadiusForBalloon = 7;
		internal static int roundedCornerRadiusForOffice2007 = 1;

		internal static int maxCalloutSize = 22;
		internal static int minCalloutSize = 11;

		internal enum CalloutVAlign
		{
			None,
			Top,
			Bottom
		}

		private ToolTip toolTip;
		private CalloutVAlign calloutVAlignment;
		private Size balloonSize = Size.Empty;
		private Point location = Point.Empty;
		private Point targetPoint = nullTargetPoint;

		internal ToolTipMetrics( ToolTip toolTip )
		{
			this.toolTip = toolTip;
		}

		public Rectangle ContentRect
		{
			get
			{
				// For a balloon whose callout is on top, the content moves down by the callout
				// height; then the border and margin are taken off.
				Rectangle r = new Rectangle( Point.Empty, this.BalloonSize );

				if ( this.toolTip.IsBalloon && this.CalloutVAlignment == CalloutVAlign.Top )
					r.Offset( 0, this.CalloutSize.Height );

				this.toolTip.InflateForBorderAndMargin( ref r, -1 );

				return r;
			}
		}

		public Size BalloonSize
		{
			get { return this.balloonSize; }
			set
			{
				// Both sides are capped at short.MaxValue, and for a balloon the height also
				// leaves room for the largest callout, so TotalSize still fits in a short.
				int calloutHeight = this.toolTip.IsBalloon ? ToolTipMetrics.maxCalloutSize : 0;

				this.balloonSize = new Size( Math.Min( value.Width, short.MaxValue ), Math.Min( value.Height, short.MaxValue - calloutHeight ) );
			}
		}

		public Size CalloutSize
		{
			get
			{
				if ( !this.toolTip.IsBalloon )
					return Size.Empty;

				return ToolTipMetrics.GetCalloutSize( this.BalloonSize );
			}
		}

		public int MinimumCalloutDistanceFromEdge
		{
			get
			{
				if ( !this.toolTip.IsBalloon )
					return 0;

				// The callout's width is used as the input here. For example, with a callout 22
				// wide: Min(22/3, 15) = 7, Max(7, 11) = 11, and 11 - 3 gives 8.
				return ToolTipMetrics.GetMinimumCalloutOffDistanceFromEdge( this.CalloutSize ) - 3;
			}
		}

		public CalloutVAlign CalloutVAlignment
		{
			get { return this.calloutVAlignment; }
			set { this.calloutVAlignment = value; }
		}

		public Point Location
		{
			get { return this.location; }
			set { this.location = value; }
		}

		public Point TargetPoint
		{
			get { return this.targetPoint; }
			set { this.targetPoint = value; }
		}

		public Rectangle FinalRect
		{
			get { return new Rectangle( this.location, this.TotalSize ); }
		}

		public Size TotalSize
		{
			get
			{
				Size ts = this.balloonSize;

				if ( this.toolTip.IsBalloon )
					ts.Height += this.CalloutSize.Height;

				return ts;
			}
		}

		// Holds the information needed to draw the tooltip so the drawing
		// can be done directly.
		//
		internal struct DrawToolTipInfo
		{
			public bool isRegionShapeImage;
			public ToolTipDisplayStyle toolTipDisplayStyle;
			public Size size;
			public AppearanceData toolTipAppData;
			public GraphicsPath roundedRectGP;

			internal DrawToolTipInfo(bool isRegionShapeImage, ToolTipDisplayStyle toolTipDisplayStyle, Size size, 
				ref AppearanceData toolTipAppData, GraphicsPath roundedRectGP)
			{
				this.isRegionShapeImage = isRegionShapeImage;
				this.toolTipDisplayStyle = toolTipDisplayStyle;
				this.size = size;
				this.toolTipAppData = toolTipAppData;
				this.roundedRectGP = roundedRectGP;
			}
		}

		/// <summary>
		/// Unpacks a DrawToolTipInfo into the full DrawToolTip overload.
		/// </summary>
		internal void DrawToolTip(Graphics graphics, DrawToolTipInfo drawTooTipInfo)
		{
			this.DrawToolTip(graphics, drawTooTipInfo.isRegionShapeImage, drawTooTipInfo.toolTipDisplayStyle, 
				drawTooTipInfo.size, ref drawTooTipInfo.toolTipAppData, drawTooTipInfo.roundedRectGP); 
		}

		public void DrawToolTip(Graphics graphics, bool isRegionShapeImage, ToolTipDisplayStyle toolTipDisplayStyle,
			Size size, ref AppearanceData toolTipAppData, GraphicsPath roundedRectGP )
		{
			// The region mask is magenta for the outside and black for the shape; GetToolTipRegion
			// keys on the magenta.
			if ( isRegionShapeImage )
			{
				graphics.Clear(Color.Magenta);

				// we are drawing a region, so everything outside the shape stays
				// magenta and the shape itself is filled with black
				//
				Color fillColor = Color.Black;

				using (SolidBrush brush = new SolidBrush(fillColor))
					graphics.FillPath(brush, roundedRectGP);

				// the outline is drawn in black as well so it is part of the region
				//
				graphics.DrawPath( Pens.Black, roundedRectGP );
				return;
			}

			Rectangle borderRect = new Rectangle(Point.Empty, size);

			graphics.Clear(SystemColors.Info);

			DrawUtility.DrawBackColor(this.toolTip.Control, graphics, ref toolTipAppData, borderRect, borderRect, true);

			UIElement synchronizationElement = this.toolTip.SynchronizationElement;

			AnimatedImageManager.AnimateImageBackground(toolTipAppData.ImageBackground, synchronizationElement);

			DrawUtility.DrawImageBackground(graphics, ref toolTipAppData, AlphaBlendMode.Optimized, borderRect, toolTip.Control, borderRect, (System.Drawing.Imaging.ImageAttributes)null, true);

			UIElementBorderStyle borderStyle = this.GetResolvedBorderStyle();

			// We have different styles of borders.
			//
			bool isBalloon = toolTipDisplayStyle == ToolTipDisplayStyle.BalloonTip;
			bool isOffice2007 = toolTipDisplayStyle == ToolTipDisplayStyle.Office2007;
			bool isWindowsVista = toolTipDisplayStyle == ToolTipDisplayStyle.WindowsVista;
            
			bool isCustomStyle = isWindowsVista || isOffice2007;

			// Balloon and custom-style tips stroke the same shape path that built their region, so
			// the border follows the rounded corners and the callout.
			if ( borderStyle != UIElementBorderStyle.None )
			{
				// Created a custom border for the balloon tooltip
				// so the balloon callout would be the expected color.
				if (isBalloon)
				{					
					using (Pen borderPen = new Pen(toolTipAppData.BorderColor))
						graphics.DrawPath(borderPen, roundedRectGP);					
				}
                else if (isCustomStyle)
				{
					using (Pen borderPen = new Pen(toolTipAppData.BorderColor))
						graphics.DrawPath(borderPen, roundedRectGP);					
				}                
                else if ( borderStyle == UIElementBorderStyle.RaisedSoft && false == toolTipAppData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
				{
					ToolTipMetrics.DrawRaisedBorders(graphics, borderRect);
				}
				else
				{
					DrawUtility.DrawBorders(graphics, borderStyle, 
						System.Windows.Forms.Border3DSide.All, ref toolTipAppData, AlphaBlendMode.Optimized, 
						borderRect, borderRect, ColorRenderMode.Color);
				}                
			}
			Rectangle contentRect = this.ContentRect;

			Size titleSize = this.toolTip.CalcTitleSize(graphics, this.toolTip.adjustInfo);

			// The border and the margins are taken out of the title width, so an empty title can
			// still give a size that is not empty.
			titleSize.Width -= ( (int)toolTip.TotalBorderWidth + toolTip.LeftMarginResolved + toolTip.RightMarginResolved );

			int titleHeight = 0;

			if (false == titleSize.IsEmpty)
			{
				AppearanceData titleData = new AppearanceData();
				this.toolTip.GetResolvedToolTipTitleAppearance(ref titleData);

				Rectangle titleRect = new Rectangle(contentRect.Location.X, contentRect.Location.Y, contentRect.Width, titleSize.Height);
				Rectangle imageRect = Rectangle.Empty;
				Rectangle textRect = Rectangle.Empty;
				int imageWidth = 0;

				Image titleImage = titleData.GetImage(null);

				if (titleImage == null)
					titleImage = this.toolTip.CustomToolTipImage;

				// use the custom/appearance image for the title image
				//
				if (null != titleImage)
				{
					AnimatedImageManager.AnimateImage(titleImage, synchronizationElement);

					imageRect = new Rectangle(contentRect.Location, titleImage.Size);

					DrawUtility.AdjustVAlign(titleData.ImageVAlign, ref imageRect, titleRect);
					DrawUtility.AdjustHAlign(titleData.ImageHAlign, ref imageRect, titleRect);

					graphics.DrawImage(titleImage, imageRect, 0, 0,
						imageRect.Width, imageRect.Height, GraphicsUnit.Pixel);

					// The 2 pixels leave a gap between the title image and the title text.
					imageWidth = imageRect.Width + 2;
				}

				// use the custom/appearance text for the title image
				//
				if ( this.toolTip.ToolTipTitle != null && this.toolTip.ToolTipTitle.Length > 0 )
				{
					textRect = titleRect;

					if (!titleRect.IsEmpty)
					{						
						// factor in the width of the custom image
						switch (titleData.ImageHAlign)
						{
							case HAlign.Center:
								// do nothing
								break;
							case HAlign.Right:
								// adjust for width of image on the right
								textRect.Width -= imageWidth;
								break;
							default:
							case HAlign.Left:
								// adjust for width of image on the left
								textRect.X += imageWidth;
								textRect.Width -= imageWidth;
								break;
						}
					}

					// use custom title font if appropriate
					//
					bool shouldDisposeFont = false;
					Font titleFont = null;
                    try
                    {
                        titleFont = this.toolTip.GetToolTipFont(true, ref titleData, out shouldDisposeFont);

                        // paint text
                        //
                        using (SolidBrush textBrush = new SolidBrush(NativeWindowMethods.GetNearestColor(graphics, Utilities.GetNonSystemColor(titleData.ForeColor))))
                        {
                            // Don't use the default StringFormat. We need to set this ourselves.
                            //
                            StringFormat sf = this.toolTip.TitleStringFormat;

                            ToolTipMetrics.SetStringFormat(sf, titleData.TextHAlign);
                            ToolTipMetrics.SetStringFormat(sf, titleData.TextVAlign);

                            // Support TAB characters in a string to have the text align as usual.
                            ToolTipMetrics.SetStringFormatTabStops(sf, graphics, titleFont, this.toolTip.ToolTipTitle);

                            DrawUtility.DrawString(graphics, this.toolTip.ToolTipTitle, titleFont, textBrush, textRect, sf, DrawUtility.GetGdiDrawStringFlags(this.toolTip.OwningControl));
                        }
                    }
                    finally
                    {
                        // Fonts are disposed only when GetToolTipFont reports that it created
                        // them.
                        if (shouldDisposeFont)
                            titleFont.Dispose();
                    }
				}

				// The body text starts 2 pixels below the title.
				titleHeight = titleRect.Height + 2;
			}

			// Formatted text is not drawn here.
			if ( this.toolTip.ToolTipText != null && 
				this.toolTip.ToolTipText.Length > 0 && 
				this.toolTip.ToolTipTextStyle != ToolTipTextStyle.Formatted )
			{
				Rectangle textRect = contentRect;

				textRect.Y += titleHeight;
				textRect.Height -= titleHeight;

				// use custom font if appropriate
				//
				bool shouldDisposeFont = false;
				Font textFont = null;
                try
                {
                    textFont = this.toolTip.GetToolTipFont(false, ref toolTipAppData, out shouldDisposeFont);

				// paint text
				//
                    using (SolidBrush textBrush = new SolidBrush(NativeWindowMethods.GetNearestColor(graphics, Utilities.GetNonSystemColor(toolTipAppData.ForeColor))))
                    {
                        // Don't use the default StringFormat. We need to set this ourselves.
                        //
                        StringFormat sf = this.toolTip.StringFormat;

                        ToolTipMetrics.SetStringFormat(sf, toolTipAppData.TextHAlign);

                        // The default vertical alignment is top only when we are not painting
                        // a balloon and there is no title text.
                        //
                        bool defaultToTop = !isBalloon && !(titleHeight > 0);
                        ToolTipMetrics.SetStringFormat(sf, toolTipAppData.TextVAlign, defaultToTop);

                        // Support TAB characters in a string to have the text align as usual.
                        ToolTipMetrics.SetStringFormatTabStops(sf, graphics, textFont, this.toolTip.ToolTipText);

                        DrawUtility.DrawString(graphics, toolTip.ToolTipText, textFont, textBrush, textRect, sf, DrawUtility.GetGdiDrawStringFlags(this.toolTip.OwningControl));
                    }
                }
                finally
                {
                    if (shouldDisposeFont)
                        textFont.Dispose();
                }
			}
		}

		// Obtains the drawing information separately for performance.
		//
		internal ToolTipMetrics.DrawToolTipInfo GetDrawToolTipInfo(bool isRegionShapeImage)
		{
			bool isBalloon = this.toolTip.IsBalloon;
			bool isOffice2007 = this.toolTip.IsOffice2007;
			bool isWindowsVista = this.toolTip.IsWindowsVista;
            bool isCustomStyle = isWindowsVista || isOffice2007;

			// The balloon size is just the content size. It is
			// expanded for the callout.
			//
			Size size;

			if ( isBalloon )
				size = new Size( this.balloonSize.Width, this.balloonSize.Height + this.CalloutSize.Height );
			else
				size = this.balloonSize;

			// Build the shape of the tooltip whether we are painting or not.
			//
			Rectangle borderRect = Rectangle.Empty;
			GraphicsPath roundedRectGP = null;
			
			if (isBalloon)
			{
				int offsetY =
					this.CalloutVAlignment == CalloutVAlign.Top
					? this.CalloutSize.Height : 0;

				borderRect = new Rectangle(0, offsetY,
					this.balloonSize.Width, this.balloonSize.Height);

				int radius2 = ToolTipMetrics.roundedCornerRadiusForBalloon;
				// The Bezier control points sit at 0.4 of the radius from each corner. With the
				// radius of 7 that is 2.8.
				float bezierOffset = 0.4f * radius2;
				// Right and bottom are the last pixel inside the rectangle, so the outline stays
				// inside the bitmap.
				int right = borderRect.Right - 1;
				int bottom = borderRect.Bottom - 1;

				// The target point is turned from screen coordinates into coordinates relative to
				// the tooltip.
				Point targetPointToUse = new Point( 
					this.targetPoint.X - this.location.X,
					this.targetPoint.Y - this.location.Y);                

				// create a rounded rect closed path starting from
				// the upper left corner
				PointF[] points = new PointF[] {
												   // top edge
												   new PointF(borderRect.Left + radius2, borderRect.Top),
												   new PointF(right - radius2, borderRect.Top),
												   // upper right
												   new PointF(right - bezierOffset, borderRect.Top),
												   new PointF(right, borderRect.Top + bezierOffset),
												   new PointF(right, borderRect.Top + radius2),
												   // right edge
												   new PointF(right, bottom - radius2),
												   // lower right
												   new PointF(right, bottom - bezierOffset),
												   new PointF(right - bezierOffset, bottom),
												   new PointF(right - radius2, bottom),
												   // bottom edge
												   new PointF(borderRect.Left + radius2, bottom),
												   // lower left
												   new PointF(borderRect.Left + bezierOffset, bottom),
												   new PointF(borderRect.Left, bottom - bezierOffset),
												   new PointF(borderRect.Left, bottom - radius2),
												   // left edge
												   new PointF(borderRect.Left, borderRect.Top + radius2),
												   // upper left
												   new PointF(borderRect.Left, borderRect.Top + bezierOffset),
												   new PointF(borderRect.Left + bezierOffset, borderRect.Top),
												   new PointF(borderRect.Left + radius2, borderRect.Top)
											   };


				// This array must match the points array entry for entry: 17 entries, one Start,
				// then a Line for each edge and three Beziers for each corner.
				byte[] types =	{ 
									(byte)PathPointType.Start,
									(byte)PathPointType.Line,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Line,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Line,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Line,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Bezier,
									(byte)PathPointType.Bezier
								};

				List<PointF> lPoints = new List<PointF>( points );
				List<byte> lTypes = new List<byte>( types );

				// calculate the callout points
				int calloutPtTop = -1;
				int calloutPtStart = -1;
				int calloutPtMid = -1;
				int calloutPtEnd = -1;
				int calloutWidth = -1;

				int minCalloutOffDistFromEdge = this.MinimumCalloutDistanceFromEdge;

				if ( this.CalloutVAlignment == CalloutVAlign.Top )
				{
					calloutPtTop = borderRect.Top;
					calloutPtMid = targetPointToUse.X;

					// A top callout runs from calloutPtMid to calloutPtMid + callout width, so
					// calloutPtMid is kept in [start, end] to keep that span off the corners.
					calloutPtStart = minCalloutOffDistFromEdge;
					calloutPtEnd = borderRect.Width - ( minCalloutOffDistFromEdge + this.CalloutSize.Width );

					if (calloutPtMid < calloutPtStart)
						calloutPtMid = calloutPtStart;
					else if (calloutPtMid > calloutPtEnd)
						calloutPtMid = calloutPtEnd;

					calloutWidth = calloutPtMid + this.CalloutSize.Width;

					// When the span still reaches into the right margin, it is moved back to the
					// left margin.
					if (calloutWidth > borderRect.Width - minCalloutOffDistFromEdge)
					{
						calloutPtMid = minCalloutOffDistFromEdge;
						calloutWidth = borderRect.Width - minCalloutOffDistFromEdge;
					}
				}
				else
				{
					calloutPtTop = borderRect.Bottom - 1;
					calloutPtMid = targetPointToUse.X;

					// A bottom callout runs leftward from calloutPtMid, so the lower limit
					// includes the callout's width.
					calloutPtStart = minCalloutOffDistFromEdge + this.CalloutSize.Width;
					calloutPtEnd = borderRect.Width - minCalloutOffDistFromEdge;

					if (calloutPtMid < calloutPtStart)
					{
						// make sure the starting point from the right is at least the right distance away
						if (calloutPtMid > minCalloutOffDistFromEdge)
							calloutPtMid = calloutPtStart + (calloutPtMid - minCalloutOffDistFromEdge);							
						else
							calloutPtMid = calloutPtStart;
					}
					else if (calloutPtMid > calloutPtEnd)
						calloutPtMid = calloutPtEnd;

					calloutWidth = calloutPtMid - this.CalloutSize.Width;

					if (calloutWidth < minCalloutOffDistFromEdge)
					{
						calloutPtMid = calloutPtEnd;
						calloutWidth = minCalloutOffDistFromEdge;
					}
				}

				// When the body is too narrow for the callout, no callout is added and the shape
				// is a plain rounded rectangle.
				if (calloutPtStart < calloutPtEnd)
				{
					PointF[] calloutPoints = new PointF[]
												{																								
													new PointF( calloutPtMid, calloutPtTop ),
													new PointF( targetPointToUse.X, targetPointToUse.Y ),
													new PointF( calloutWidth, calloutPtTop ),													
												};

					// Index 1 is right after the start of the top edge, and index 9 is just before
					// the bottom edge, which is traced from right to left; both keep the points in
					// path order.
					int index = this.CalloutVAlignment == CalloutVAlign.Top ? 1 : 9;

					for (int i = 0; i < calloutPoints.Length; i++)
					{
						lPoints.Insert(index + i, calloutPoints[i]);
						lTypes.Insert(index + i, (byte)PathPointType.Line);
					}
				}

				points = lPoints.ToArray();
				types = lTypes.ToArray();
				roundedRectGP = new GraphicsPath( points, types );
			}
			else
			{
				borderRect = new Rectangle( 0, 0, this.balloonSize.Width, this.balloonSize.Height );

                roundedRectGP = DrawUtility.GetRoundedRectPath(borderRect, roundedCornerRadiusForOffice2007);
			}

			AppearanceData toolTipAppData = new AppearanceData();
			this.toolTip.GetResolvedToolTipAppearance(ref toolTipAppData);

			// For a balloon one extra row is added to the height, so the last row of the outline
			// drawn at bottom - 1 still fits.
			Size size2 = isBalloon
				? new Size( borderRect.Width, borderRect.Height	+ this.CalloutSize.Height + 1 )
				: new Size( size.Width, size.Height );

			return new DrawToolTipInfo(isRegionShapeImage, 
				this.toolTip.DisplayStyleResolved,
				size2, ref toolTipAppData, roundedRectGP);			
		}

		public Bitmap GetToolTipImage( bool isRegionShapeImage )
		{
			DrawToolTipInfo drawTooTipInfo = this.GetDrawToolTipInfo(isRegionShapeImage);

			// Use the balloon's size which is pre-determined.
			//
			Bitmap image = new Bitmap(drawTooTipInfo.size.Width, drawTooTipInfo.size.Height);

			using(Graphics g = Graphics.FromImage(image))
                this.DrawToolTip(g, drawTooTipInfo);            

			return image;
		}

		public Region GetToolTipRegion()
		{
			// Get the region shape image and build the region from it.
			//
			using (Bitmap bmp = this.GetToolTipImage(true))
			{
				ImageRegion ir = new ImageRegion(bmp, Color.Magenta);
				return ir.Region;
			}
		}

		internal UIElementBorderStyle GetResolvedBorderStyle()
		{
			UIElementBorderStyle borderStyle;

			// Unknown values are treated as Solid.
			switch (this.toolTip.BorderStyleUnresolved)
			{
				case ToolTipBorderStyle.None:
					borderStyle = UIElementBorderStyle.None;
					break;
				default:
				case ToolTipBorderStyle.Solid:
					borderStyle = UIElementBorderStyle.Solid;
					break;
				case ToolTipBorderStyle.Raised:
					// The balloon draws a solid border in this case.
					if (this.toolTip.IsBalloon)
						borderStyle = UIElementBorderStyle.Solid;
					else
						borderStyle = UIElementBorderStyle.RaisedSoft;
					break;
			}

			return borderStyle;
		}

		// The stringformat could already have values specified in the stringFormat member variable (i.e. RightToLeft)
		// so we need to preserve those.
		// 
		#region SetStringFormat

		/// <summary>
		/// Sets the Horizontal alignment of the StringFormat for this control.
		/// </summary>
		/// <param name="stringFormat">The <see cref="StringFormat"/> object whose Alignment will be modified.</param>
		/// <param name="hAlign">The <see cref="HAlign"/> enumeration indicating the alignment of the text to use.</param>
		/// <remarks>Helper method to set the <see cref="StringFormat"/> Alignment property based on the specified HAlign text alignment.</remarks>
		private static void SetStringFormat( StringFormat stringFormat, HAlign hAlign )
		{
			switch ( hAlign )
			{
				case HAlign.Right:
					stringFormat.Alignment = StringAlignment.Far;
					break;

				case HAlign.Center: 
					stringFormat.Alignment = StringAlignment.Center;                    
					break;
				
				case HAlign.Default:
				case HAlign.Left:
				default:
					stringFormat.Alignment = StringAlignment.Near;					
					break;
			}			
		}

		/// <summary>
		/// Sets the Vertical alignment of the StringFormat for this control.
		/// </summary>
		/// <param name="stringFormat">The <see cref="StringFormat"/> object whose LineAlignment will be modified.</param>
		/// <param name="vAlign">The <see cref="VAlign"/> enumeration indicating the alignment of the text to use.</param>
		/// <remarks>Helper method to set the <see cref="StringFormat"/> LineAlignment property based on the specified VAlign text alignment.</remarks>
		private static void SetStringFormat( StringFormat stringFormat, VAlign vAlign )
		{
			ToolTipMetrics.SetStringFormat( stringFormat, vAlign, false );
		}

		/// <summary>
		/// Sets the Vertical alignment of the StringFormat for this control.
		/// </summary>
		/// <param name="stringFormat">The <see cref="StringFormat"/> object whose LineAlignment will be modified.</param>
		/// <param name="vAlign">The <see cref="VAlign"/> enumeration indicating the alignment of the text to use.</param>
		/// <param name="defaultToTop">Indicates whether VAlign.Default should be Top vs. Center alignment.</param>
		/// <remarks>Helper method to set the <see cref="StringFormat"/> LineAlignment property based on the specified VAlign text alignment.</remarks>
		private static void SetStringFormat( StringFormat stringFormat, VAlign vAlign, bool defaultToTop )
		{
			switch ( vAlign )
			{
				case VAlign.Top:
					stringFormat.LineAlignment = StringAlignment.Near;
					break;

				case VAlign.Bottom:
					stringFormat.LineAlignment = StringAlignment.Far;
					break;

				case VAlign.Default:

					stringFormat.LineAlignment = defaultToTop
						? StringAlignment.Near
						: StringAlignment.Center;

					break;

				default:
					stringFormat.LineAlignment = StringAlignment.Center;
					break;
			}
		}

		#endregion //SetStringFormat

		#region SetStringFormatTabStops

		// Default tab stops are too wide, so use the width of the tab charachter as a tab stop so the tabs correctly align the text.
		internal static void SetStringFormatTabStops(StringFormat stringFormat, Graphics graphics, Font font, string text)
		{
			// Tab stops are changed only when the text contains a tab, so other text keeps the
			// format as it was.
			if (text.Contains("\t"))
			{
				SizeF tabWidthSize = graphics.MeasureString("\t", font);
				float[] tabStops = new float[1] { tabWidthSize.Width };
				stringFormat.SetTabStops(0, tabStops);
			}
		}

		#endregion  //SetStringFormatTabStops

		#region DrawRaisedBorders

		private static void DrawRaisedBorders(System.Drawing.Graphics g, System.Drawing.Rectangle borderRect)
		{
			System.Drawing.Pen darkPen = System.Drawing.Pens.Black;
			System.Drawing.Pen lightPen = System.Drawing.SystemPens.ControlLight;

			// Draw top-left light borders
			g.DrawLine(lightPen, new System.Drawing.Point(borderRect.Left, borderRect.Bottom), new System.Drawing.Point(borderRect.Left, borderRect.Top));
			g.DrawLine(lightPen, new System.Drawing.Point(borderRect.Left, borderRect.Top), new System.Drawing.Point(borderRect.Right, borderRect.Top));

			// Draw bottom-right dark borders
			g.DrawLine(darkPen, new System.Drawing.Point(borderRect.Left, borderRect.Bottom - 1), new System.Drawing.Point(borderRect.Right - 1, borderRect.Bottom - 1));
			g.DrawLine(darkPen, new System.Drawing.Point(borderRect.Right - 1, borderRect.Bottom - 1), new System.Drawing.Point(borderRect.Right - 1, borderRect.Top));
		}

		#endregion //DrawRaisedBorders

		internal static Size GetCalloutSize(Size toolTipSize)
		{
			// The callout is square, one third of the height, kept between 11 and 22. For example,
			// height 90 gives 22, and height 24 gives 11.
			int height = Math.Max( Math.Min( toolTipSize.Height / 3, ToolTipMetrics.maxCalloutSize), ToolTipMetrics.minCalloutSize );
			int width = height;
			return new Size( width, height );
		}

		#region GetMinimumCalloutOffDistanceFromEdge

		internal static int GetMinimumCalloutOffDistanceFromEdge( Size toolTipSize )
		{
			// One third of the width, kept between 11 and 15. For example, width 30 gives 11, and
			// width 60 gives 15.
			return Math.Max( Math.Min( toolTipSize.Width / 3, 15 ), 11 );
		}

		#endregion //GetMinimumCalloutOffDistanceFromEdge
	}
}
