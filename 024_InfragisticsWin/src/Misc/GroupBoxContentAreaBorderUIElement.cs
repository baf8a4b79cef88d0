/*
 * Paints and clips the frame around a group box's content area, taking the frame style, header
 * orientation and colors from the owning group box, which is reached through the parent
 * content-area element. DrawBorders dispatches on the resolved border style to one routine per
 * style. Each routine computes pixel endpoints from the element rectangle through shared point
 * helpers. It draws with pens from the 3D shade getters or from the view-style-aware solid pen
 * resolver. BorderSides reports which edges the header-only and parallel styles cover, and the
 * header-only routines read it back to choose their edge. The Region override cuts the header, or
 * its child elements, out of a slightly enlarged clip when the header is neither inside nor
 * outside the border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Element that draws the border around the content area of a group box.
	/// </summary>
	public class GroupBoxContentAreaBorderUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a new border element for the specified content area element.
		/// </summary>
		/// <param name="parent">The content area element that owns this border.</param>
		public GroupBoxContentAreaBorderUIElement(GroupBoxContentAreaUIElement parent) :
			base(parent) { }

		#endregion //Constructor

			#region Overrides

		#region BorderSides

		/// <summary>
		/// Overridden. Gets/sets which sides of the control 
		/// should have a border drawn.
		/// </summary>
		/// <seealso cref="UIElement.BorderSides"/>
		public override Border3DSide BorderSides
		{
			// Single-side and two-side results come only from the header-only and parallel styles;
			// every other case, including a missing group box, falls back to all four sides.
			get
			{
				if (null == this.GroupBox)
				{
					return Border3DSide.All;
				}

				GroupBoxBorderStyle borderStyle = this.GroupBox.BorderStyleResolved;


				// determine sides that need a border drawn
				if (this.GroupBox.BordersAreRectangular || 
					borderStyle == GroupBoxBorderStyle.Rounded ||
					borderStyle == GroupBoxBorderStyle.None)
				{
					return Border3DSide.All;
				}

				// Horizontal headers put the lines on the top and/or bottom edge, vertical headers
				// on the left and/or right. Example: a header-only style with a horizontal header
				// at the bottom yields Border3DSide.Bottom.
				if (this.GroupBox.HeaderIsHorizontal)
				{
					if (this.GroupBox.BordersAreParallel)
					{
						return Border3DSide.Top | Border3DSide.Bottom ;
					}
					else if (this.GroupBox.BordersAreHeaderOnly)
					{
						if (this.GroupBox.HeaderIsOnTop)
							return Border3DSide.Top;
						else
							return Border3DSide.Bottom;
					}
				}
				else
				{
					if (this.GroupBox.BordersAreParallel)
					{
						return Border3DSide.Left | Border3DSide.Right ;
					}
					else if (this.GroupBox.BordersAreHeaderOnly)
					{
						if (this.GroupBox.HeaderIsOnLeft)
							return Border3DSide.Left;
						else
							return Border3DSide.Right;
					}
				}

				// Reached for a horizontal or vertical header whose borders are neither parallel
				// nor header-only.
				return Border3DSide.All;

			}
			// The value is stored on the base element, but the getter above never reads it back,
			// so setting it does not change what this property returns.
			set
			{
				base.BorderSides = value;
			}
		}

		#endregion //BorderSides
	
		#region Region

		/// <summary>
		/// Returns or sets a clipping region of this element. 
		/// </summary>
		public override System.Drawing.Region Region
		{
			// A custom region is built only when the header is neither inside nor outside the
			// border; otherwise the base region is used unchanged.
			get
			{
				UltraGroupBox groupBox = this.GroupBox;
				if (groupBox == null || groupBox.HeaderIsInsideBorder ||
					groupBox.HeaderIsOutsideBorder)
					return base.Region;

				Region rg = null;
				try
				{
					// Inflating by one pixel per side extends the clip past the element on every
					// edge, e.g. a 100x50 rect at (0,0) becomes (-1,-1,102,52).
					rg = new Region(Rectangle.Inflate(this.Rect, 1, 1));

					// Without a header element there is nothing to cut out, so the enlarged region
					// is returned as is.
					if (groupBox.UIElement == null || 
						groupBox.UIElement.Header == null)
						return rg;

					// A bordered header is removed as one rectangle; a borderless header is
					// removed piece by piece, so the frame line can still show in the gaps between
					// its child elements.
					if (groupBox.HeaderBorderStyleResolved != UIElementBorderStyle.None)
						rg.Exclude(this.GroupBox.UIElement.Header.Rect);
					else
					{
						// Clip out the regions of the header's child elements.
						UIElementsCollection childElems = groupBox.UIElement.Header.ChildElements;
						foreach( UIElement childElem in childElems )
						{
							// Each child's region is disposed once it has been subtracted from rg.
							using ( Region region = childElem.Region )
								rg.Exclude( region );
						}

						UltraExpandableGroupBox egb = groupBox as UltraExpandableGroupBox;
						// For an expandable box that shows both an indicator and caption text, the
						// gap between them is also cut out, so the two clip as one block.
						if ( null != egb && egb.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None && egb.HasCaptionText )
							this.ClipSpaceBetweenCaptionAndExpansionIndicator( egb, rg );
					}

					return rg;
				}
				catch (Exception)
				{
					// Any failure while building the region falls back to the base region.
					return base.Region;
				}
			}
		}

		#endregion //Region
	
		#region DrawBackColor

		/// <summary>
		/// Draws the back color of this element.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			//don't draw
		}
		#endregion //DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background of this element.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			//don't draw
		}
		#endregion //DrawImageBackground

		#region DrawBorders

		/// <summary>
		/// Draws the frame of this element. Does nothing if no border or HighLightFrame has been specified.
		/// </summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// None and unrecognized styles draw nothing; because the back color and image
			// background overrides are empty, this element paints no fill of its own either.
			switch (this.GroupBox.BorderStyleResolved)
			{
				case GroupBoxBorderStyle.Rounded:
					DrawRoundedBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.Header3D:
					DrawHeader3DBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.HeaderDoubleSolid:
					DrawHeaderDoubleSolidBorders(ref drawParams);					
					break;
				case GroupBoxBorderStyle.HeaderSolid:
					DrawHeaderSolidBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.Parallel3D:
					DrawParallel3DBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.ParallelDoubleSolid:
					DrawParallelDoubleSolidBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.ParallelSolid:
					DrawParallelSolidBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.Rectangular3D:
					DrawRectangular3DBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.RectangularDoubleSolid:
					DrawRectangularDoubleSolidBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.RectangularInset:
					DrawRectangularInsetBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.RectangularRaised:
					DrawRectangularRaisedBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.RectangularSolid:
					DrawRectangularSolidBorders(ref drawParams);
					break;
				case GroupBoxBorderStyle.None:
					//leave blank
					break;
				default:
					//do nothing
					break;
			}
		}

		#endregion //DrawBorders
		
		#region InitAppearance

		/// <summary>
		/// Resolves the appearance into the AppearanceData structure passed in.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			//use the content area appearance of the group box
			this.GroupBox.ResolveContentAreaAppearance(ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

		#region ClipSelf

		/// <summary>
		/// Returns true if the element itself can provide hit tests. This override returns true regardless of whether coordinates contained within it's rectangle
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}

		#endregion //ClipSelf
			
		#endregion //Overrides

		#region Properties
		#region ContentArea

		internal GroupBoxContentAreaUIElement ContentArea
		{
			// Yields null when the parent is some other element type.
			get { return this.Parent as GroupBoxContentAreaUIElement; }
		}
		#endregion //ContentArea	
	
		#region GroupBox

		internal UltraGroupBox GroupBox
		{
			// Requires the parent to be a GroupBoxContentAreaUIElement, as passed to the
			// constructor; the group box it returns is what BorderSides and Region check for null.
			get { return (this.Parent as GroupBoxContentAreaUIElement).GroupBox; }
		}
		#endregion //GroupBox
	
		#endregion //Properties

		#region Methods

		#region GetStartAndEndPointsFor3DBorderLine

		/// <summary>
		/// Gives the endpoints of the first line of a two-pixel 3D edge. The second line, offset by
		/// one pixel, still lands inside the rect. Example for Rect (0,0,100,50): Top (1,1)-(98,1),
		/// Bottom (1,48)-(98,48), Left (1,1)-(1,50), Right (97,50)-(97,1). A combined or empty side
		/// value yields Point.Empty for both.
		/// </summary>
		private void GetStartAndEndPointsFor3DBorderLine(out Point ptStart, out Point ptEnd, Border3DSide borderSides)
		{
			switch (borderSides)
			{
				case Border3DSide.Top:
					ptStart = new Point(Rect.Left + 1, Rect.Top + 1);
					ptEnd = new Point(Rect.Right - 2, Rect.Top + 1);
					break;
				case Border3DSide.Bottom:
					ptStart = new Point(Rect.Left + 1, Rect.Bottom - 2);
					ptEnd = new Point(Rect.Right - 2, Rect.Bottom - 2);
					break;
				case Border3DSide.Left:
					ptStart = new Point(Rect.Left + 1, Rect.Top + 1);
					ptEnd = new Point(Rect.Left + 1, Rect.Bottom);
					break;
				case Border3DSide.Right:
					ptStart = new Point(Rect.Right - 3, Rect.Bottom);
					ptEnd = new Point(Rect.Right - 3, Rect.Top + 1);
					break;
				default:
					ptStart = Point.Empty;
					ptEnd = Point.Empty;
					break;
			}
		}
		#endregion //GetStartAndEndPointsFor3DBorderLine	
	
		#region GetDarkDarkPen

		/// <summary>
		/// All four shade getters follow one rule: with the default control color as base they
		/// return the shared system pens, and any other BorderColor3DBase gets a matching shade pen
		/// from the draw cache.
		/// </summary>
		private Pen GetDarkDarkPen(ref UIElementDrawParams drawParams)
		{
			if ( drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control )
				return drawParams.GetPen( DrawCache.PenType.ControlDarkDark, drawParams.AppearanceData.BorderColor3DBase );

			return SystemPens.ControlDarkDark;
		}
		#endregion //GetDarkDarkPen

		#region GetDarkPen

		/// <summary>
		/// Same rule as GetDarkDarkPen, using the ControlDark shade.
		/// </summary>
		private Pen GetDarkPen(ref UIElementDrawParams drawParams)
		{
			if ( drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control )
				return drawParams.GetPen( DrawCache.PenType.ControlDark, drawParams.AppearanceData.BorderColor3DBase );

			return SystemPens.ControlDark;
		}
		#endregion //GetDarkPen

		#region GetLightLightPen

		private Pen GetLightLightPen(ref UIElementDrawParams drawParams)
		{
			if ( drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control )
				return drawParams.GetPen( DrawCache.PenType.ControlLightLight, drawParams.AppearanceData.BorderColor3DBase );

			return SystemPens.ControlLightLight;
		}
		#endregion //GetLightLightPen	
	
		#region GetLightPen

		private Pen GetLightPen(ref UIElementDrawParams drawParams)
		{
			if ( drawParams.AppearanceData.BorderColor3DBase != SystemColors.Control )
				return drawParams.GetPen( DrawCache.PenType.ControlLight, drawParams.AppearanceData.BorderColor3DBase );

			return SystemPens.ControlLight;
		}
		#endregion //GetLightPen
	
		#region Draw3DLine

		private void Draw3DLine(ref UIElementDrawParams drawParams, Point ptStart, Point ptEnd, bool darkLineFirst)
		{
			// Points with equal Y count as horizontal, including two Point.Empty endpoints;
			// everything else is treated as vertical.
			bool isHorizontalLine = ptStart.Y == ptEnd.Y;
			// The second line is shifted one pixel down for a horizontal line or one pixel right
			// for a vertical one, giving a two-pixel edge.
			int [] offset = 
						{ 
							(isHorizontalLine ? 0 : 1),	// x offset
							(isHorizontalLine ? 1 : 0) // y offset
						};


			Pen penDark = this.GetDarkPen(ref drawParams);
			Pen penLightLight = this.GetLightLightPen(ref drawParams);

			// darkLineFirst decides the shade of the line nearer the top or left; e.g. true on a
			// top edge puts dark at y=1 and light at y=2.
			drawParams.Graphics.DrawLine(darkLineFirst ? penDark : penLightLight,
										  ptStart,
										  ptEnd);
			ptStart.Offset(offset[0], offset[1]);
			ptEnd.Offset(offset[0], offset[1]);
			drawParams.Graphics.DrawLine(darkLineFirst ? penLightLight : penDark,
										  ptStart,
										  ptEnd);
		}
		#endregion //Draw3DLine

		#region Draw3DBordersHelper

		/// <summary>
		/// Draws one 3D edge; borderSides must be a single side for the endpoints to be meaningful.
		/// </summary>
		private void Draw3DBordersHelper(ref UIElementDrawParams drawParams,
												Border3DSide borderSides,
												bool darkLineFirst)
		{
			Point ptStart;
			Point ptEnd;
			this.GetStartAndEndPointsFor3DBorderLine(out ptStart, out ptEnd, borderSides);
			this.Draw3DLine(ref drawParams, ptStart, ptEnd, darkLineFirst);

		}
		#endregion //Draw3DBordersHelper

		#region DrawHeader3DBorders

		private void DrawHeader3DBorders(ref UIElementDrawParams drawParams)
		{
			// Uses the side BorderSides reports for header-only styles, e.g. Left for a vertical
			// header on the left.
			this.Draw3DBordersHelper(ref drawParams, this.BorderSides, true);
		}
		#endregion //DrawHeader3DBorders

		#region DrawParallel3DBorders

		private void DrawParallel3DBorders(ref UIElementDrawParams drawParams)
		{
			// The leading edge starts dark and the trailing edge starts light. Example for Rect
			// (0,0,100,50): dark at y=1 and light at y=2 on top; light at y=48 and dark at y=49 on
			// the bottom.
			if (this.GroupBox.HeaderIsHorizontal)
			{
				this.Draw3DBordersHelper(ref drawParams, Border3DSide.Top, true);
				this.Draw3DBordersHelper(ref drawParams, Border3DSide.Bottom, false);
			}
			else
			{
				this.Draw3DBordersHelper(ref drawParams, Border3DSide.Left, true);
				this.Draw3DBordersHelper(ref drawParams, Border3DSide.Right, false);
			}
		}
		#endregion //DrawParallel3DBorders

		#region DrawRectangular3DBorders

		/// <summary>
		/// The rect is inset one pixel at top-left and shrunk by four, so both rings fit. Example
		/// for Rect (0,0,100,50): the dark ring's corners are (1,1), (97,1), (1,47) and (97,47).
		/// </summary>
		private void DrawRectangular3DBorders(ref UIElementDrawParams drawParams)
		{
			// (borderThickness/2 - 1)
			Rectangle elementRect = new Rectangle(this.Rect.X + 1,
													this.Rect.Y + 1,
													this.Rect.Width - 4,
													this.Rect.Height - 4);
			int left = elementRect.Left;
			int top = elementRect.Top;
			int right = elementRect.Right;
			int bottom = elementRect.Bottom;
			Point ptTL = new Point(left, top);
			Point ptTR = new Point(right, top);
			Point ptBL = new Point(left, bottom);
			Point ptBR = new Point(right, bottom);

			Pen penDark = this.GetDarkPen(ref drawParams);
			Pen penLightLight = this.GetLightLightPen(ref drawParams);

			// Draw Inner Line
			drawParams.Graphics.DrawLine(penDark, ptTL, ptTR);
			drawParams.Graphics.DrawLine(penDark, ptBR, ptTR);
			drawParams.Graphics.DrawLine(penDark, ptBL, ptBR);
			drawParams.Graphics.DrawLine(penDark, ptTL, ptBL);

			// The shifted corners form the light ring, one pixel inside the dark ring on top and
			// left and one pixel outside it on right and bottom. In the same example: top
			// (2,2)-(96,2), right (98,48)-(98,1), bottom (1,48)-(98,48), left (2,2)-(2,46).
			ptTL.Offset(1, 1); ptTR.Offset(1, 0);
			ptBL.Offset(0, 1); ptBR.Offset(1, 1);

			Point ptTRAdjusted = ptTR; ptTRAdjusted.Offset(-2, 1);
			drawParams.Graphics.DrawLine(penLightLight, ptTL, ptTRAdjusted);
			drawParams.Graphics.DrawLine(penLightLight, ptBR, ptTR);
			drawParams.Graphics.DrawLine(penLightLight, ptBL, ptBR);
			Point ptBLAdjusted = ptBL; ptBLAdjusted.Offset(1, -2);
			drawParams.Graphics.DrawLine(penLightLight, ptTL, ptBLAdjusted);
		}
		#endregion //DrawRectangular3DBorders

		#region GetStartAndEndPointsForInnerSolidLine

		/// <summary>
		/// Moves an outer line's endpoints two pixels toward the inside of the frame. With shorten
		/// set, it also pulls each end two pixels in along the line, so the inner lines form a
		/// smaller closed rectangle. Moves mirror GetStartAndEndPointsForOuterSolidLine, where
		/// Right runs bottom to top, hence its reversed vertical moves.
		/// </summary>
		private void GetStartAndEndPointsForInnerSolidLine(ref Point ptStart, ref Point ptEnd,
															Border3DSide borderSides, bool shorten)
		{
			int startMoveHorz = 0;
			int startMoveVert = 0;

			int endMoveHorz = 0;
			int endMoveVert = 0;

			int shortenBy = 2;


			switch (borderSides)
			{
				case Border3DSide.Top:
					if (false != shorten)
					{
						startMoveHorz = shortenBy;
						endMoveHorz = -shortenBy;
					}
					startMoveVert = shortenBy;
					endMoveVert = shortenBy;
					break;
				case Border3DSide.Bottom:
					if (false != shorten)
					{
						startMoveHorz = shortenBy;
						endMoveHorz = -shortenBy;
					}
					startMoveVert = -shortenBy;
					endMoveVert = -shortenBy;
					break;
				case Border3DSide.Left:
					
					startMoveHorz = shortenBy;
					endMoveHorz = shortenBy;

					if (false != shorten)
					{
						startMoveVert = shortenBy;
						endMoveVert = -shortenBy;
					}
					break;
				case Border3DSide.Right:
					startMoveHorz = -shortenBy; 
					endMoveHorz = -shortenBy;

					if (false != shorten)
					{
						startMoveVert = -shortenBy;
						endMoveVert = shortenBy;
					}
					break;
				// A combined or empty side leaves the points untouched.
				default:
					return;
			}
			ptStart.Offset(startMoveHorz, startMoveVert);
			ptEnd.Offset(endMoveHorz, endMoveVert);
		}
		#endregion //GetStartAndEndPointsForInnerSolidLine

		#region GetStartAndEndPointsForOuterSolidLine

		/// <summary>
		/// Solid lines sit one pixel in from left/top and two from right/bottom. Example for Rect
		/// (0,0,100,50): Top (1,1)-(98,1), Right (98,48)-(98,1), Bottom (1,48)-(98,48), Left
		/// (1,1)-(1,48).
		/// </summary>
		private void GetStartAndEndPointsForOuterSolidLine(out Point ptStart, out Point ptEnd, Border3DSide borderSides)
		{
			int top = this.Rect.Top + 1;
			int left = this.Rect.Left + 1;
			int right = this.Rect.Right - 2;
			int bottom = this.Rect.Bottom - 2;

			
			switch (borderSides)
			{
				case Border3DSide.Top:
					ptStart = new Point(left, top);
					ptEnd = new Point(right, top);
					break;
				case Border3DSide.Bottom:
					ptStart = new Point(left, bottom);
					ptEnd = new Point(right, bottom);
					break;
				case Border3DSide.Left:
					ptStart = new Point(left, top);
					ptEnd = new Point(left, bottom);
					break;
				case Border3DSide.Right:
					ptStart = new Point(right, bottom);
					ptEnd = new Point(right, top);
					break;
				default:
					ptStart = Point.Empty;
					ptEnd = Point.Empty;
					break;
			}
		}
		#endregion //GetStartAndEndPointsForOuterSolidLine

		#region DrawDoubleSolidBordersHelper

		private void DrawDoubleSolidBordersHelper(ref UIElementDrawParams drawParams,
													Border3DSide borderSide, bool shortenInnerLine)
		{
			Point ptStart;
			Point ptEnd;

			// The inner line is derived from these outer points by reference, so this call must
			// come before the inner-line adjustment.
			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, borderSide);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, borderSide);

			this.GetStartAndEndPointsForInnerSolidLine(ref ptStart, ref ptEnd, borderSide, shortenInnerLine);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, borderSide);

		}
		#endregion //DrawDoubleSolidBordersHelper

		#region DrawHeaderDoubleSolidBorders

		private void DrawHeaderDoubleSolidBorders(ref UIElementDrawParams drawParams)
		{
			// Header-only double lines are not shortened; the inner line spans the full length two
			// pixels inside the outer one.
			this.DrawDoubleSolidBordersHelper(ref drawParams, this.BorderSides, false);
		}
		#endregion //DrawHeaderDoubleSolidBorders

		#region DrawParallelDoubleSolidBorders

		private void DrawParallelDoubleSolidBorders(ref UIElementDrawParams drawParams)
		{
			if (this.GroupBox.HeaderIsHorizontal)
			{
				this.DrawDoubleSolidBordersHelper(ref drawParams, Border3DSide.Top, false);
				this.DrawDoubleSolidBordersHelper(ref drawParams, Border3DSide.Bottom, false);
			}
			else
			{
				this.DrawDoubleSolidBordersHelper(ref drawParams, Border3DSide.Left, false);
				this.DrawDoubleSolidBordersHelper(ref drawParams, Border3DSide.Right, false);
			}
		}
		#endregion //DrawParallelDoubleSolidBorders

		#region DrawRectangularDoubleSolidBorders

		private void DrawRectangularDoubleSolidBorders(ref UIElementDrawParams drawParams)
		{
			Border3DSide[] borderSides =
				{
					Border3DSide.Top,
					Border3DSide.Right,
					Border3DSide.Bottom,
					Border3DSide.Left
				};


			// Each side's inner line is shortened. For Rect (0,0,100,50) the inner ring is
			// (3,3)-(96,3), (96,46)-(96,3), (3,46)-(96,46) and (3,3)-(3,46).
			foreach (Border3DSide borderSide in borderSides)
			{
				this.DrawDoubleSolidBordersHelper(ref drawParams, borderSide, true);
			}
		}
		#endregion //DrawRectangularDoubleSolidBorders

		#region DrawRectangularInsetBorders

		private void DrawRectangularInsetBorders(ref UIElementDrawParams drawParams)
		{
			// (borderThickness/2 - 1)
			Rectangle elementRect = new Rectangle(this.Rect.X + 1,
													this.Rect.Y + 1,
													this.Rect.Width - 4,
													this.Rect.Height - 3);
			// Height shrinks by three here rather than four as in the 3D style. Example for Rect
			// (0,0,100,50): this rect spans left 1, top 1, right 97, bottom 48.
			Point topLeft = elementRect.Location;
			Point topRightFirst = new Point(elementRect.Right - 1, elementRect.Top);
			Point topRightSecond = new Point(elementRect.Right, elementRect.Top);
			Point next = new Point(elementRect.Left + 1, elementRect.Top + 1);
			Point offset1 = new Point(elementRect.Right - 2, elementRect.Top + 1);
			Point offset2 = new Point(elementRect.Right - 1, elementRect.Top + 1);
			Point offset3 = new Point(elementRect.Left + 1, elementRect.Bottom - 2);
			Point offset4 = new Point(elementRect.Left, elementRect.Bottom - 1);
			Point offset5 = new Point(elementRect.Left + 1, elementRect.Bottom - 1);
			Point offset6 = new Point(elementRect.Right - 1, elementRect.Bottom - 1);
			Point bottomLeftFirst = new Point(elementRect.Left + 0, elementRect.Bottom - 0);

			Point bottomRight = new Point(elementRect.Right, elementRect.Bottom);

			Pen penLightLight = this.GetLightLightPen(ref drawParams);
			Pen penLight = this.GetLightPen(ref drawParams);
			Pen penDark = this.GetDarkPen(ref drawParams);
			Pen penDarkDark = this.GetDarkDarkPen(ref drawParams);

			// Gives a sunken look. In the example, the darkest inner top/left are (2,2)-(95,2) and
			// (2,2)-(2,46), and the dark outer top/left (1,1)-(96,1) and (1,1)-(1,47). The light
			// inner bottom/right are (2,47)-(96,47) and (96,47)-(96,2), and the lightest outer
			// bottom/right (1,48)-(97,48) and (97,48)-(97,1).
			drawParams.Graphics.DrawLine(penDarkDark, next, offset1);
			drawParams.Graphics.DrawLine(penDarkDark, next, offset3);

			drawParams.Graphics.DrawLine(penDark, topLeft, topRightFirst);
			drawParams.Graphics.DrawLine(penDark, topLeft, offset4);

			drawParams.Graphics.DrawLine(penLight, offset5, offset6);
			drawParams.Graphics.DrawLine(penLight, offset6, offset2);

			drawParams.Graphics.DrawLine(penLightLight, bottomLeftFirst, bottomRight);
			drawParams.Graphics.DrawLine(penLightLight, bottomRight, topRightSecond);
		}
		#endregion //DrawRectangularInsetBorders

		#region DrawRectangularRaisedBorders

		private void DrawRectangularRaisedBorders(ref UIElementDrawParams drawParams)
		{
			// (borderThickness/2 - 1)
			Rectangle elementRect = new Rectangle(this.Rect.X + 1,
													this.Rect.Y + 1,
													this.Rect.Width - 4,
													this.Rect.Height - 3);
			Point topLeft = elementRect.Location;
			Point topRightFirst = new Point(elementRect.Right - 1, elementRect.Top);
			Point topRightSecond = new Point(elementRect.Right, elementRect.Top);
			Point next = new Point(elementRect.Left + 1, elementRect.Top + 1);
			Point offset1 = new Point(elementRect.Right - 2, elementRect.Top + 1);
			Point offset2 = new Point(elementRect.Right - 1, elementRect.Top + 1);
			Point offset3 = new Point(elementRect.Left + 1, elementRect.Bottom - 2);
			Point offset4 = new Point(elementRect.Left, elementRect.Bottom - 1);
			Point offset5 = new Point(elementRect.Left + 1, elementRect.Bottom - 1);
			Point offset6 = new Point(elementRect.Right - 1, elementRect.Bottom - 1);
			Point bottomLeftFirst = new Point(elementRect.Left + 0, elementRect.Bottom - 0);

			Point bottomRight = new Point(elementRect.Right, elementRect.Bottom);

			Pen penLightLight = this.GetLightLightPen(ref drawParams);
			Pen penLight = this.GetLightPen(ref drawParams);
			Pen penDark = this.GetDarkPen(ref drawParams);
			Pen penDarkDark = this.GetDarkDarkPen(ref drawParams);

			// Same geometry as DrawRectangularInsetBorders with the shades swapped: lightest inner
			// and light outer on top/left, dark inner and darkest outer on bottom/right, giving a
			// raised look.
			drawParams.Graphics.DrawLine(penLightLight, next, offset1);
			drawParams.Graphics.DrawLine(penLightLight, next, offset3);

			drawParams.Graphics.DrawLine(penLight, topLeft, topRightFirst);
			drawParams.Graphics.DrawLine(penLight, topLeft, offset4);

			drawParams.Graphics.DrawLine(penDark, offset5, offset6);
			drawParams.Graphics.DrawLine(penDark, offset6, offset2);

			drawParams.Graphics.DrawLine(penDarkDark, bottomLeftFirst, bottomRight);
			drawParams.Graphics.DrawLine(penDarkDark, bottomRight, topRightSecond);
		}
		#endregion //DrawRectangularRaisedBorders

		#region DrawRoundedBorders

		/// <summary>
		/// Draws each side two pixels short at both ends and bridges every corner with two short
		/// stubs stepping diagonally, each stub using its adjoining side's pen. Example for Rect
		/// (0,0,100,50): top (3,1)-(96,1), stubs (96,2)-(96,1) and (97,3)-(97,2), then right
		/// (98,46)-(98,3).
		/// </summary>
		private void DrawRoundedBorders(ref UIElementDrawParams drawParams)
		{
			Point ptStart;
			Point ptEnd;
			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, Border3DSide.Top);
			ptStart.Offset(2, 0);
			ptEnd.Offset(-2, 0);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Top);
			// Each stub is built from the previous line's end, so the order of these statements
			// sets the corner shape.
			ptStart = ptEnd;
			ptStart.Offset(0, 1);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Top);
			

			ptStart.Offset(1, 1);
			ptEnd.Offset(1, 1);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Right);

			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, Border3DSide.Right);
			ptStart.Offset(0, -2);
			ptEnd.Offset(0, 2);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Right);
			ptEnd = ptStart;
			ptEnd.Offset(-1, 0);
			ptStart.Offset(-1, 1);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Right);
			

			ptStart.Offset(-1, 1);
			ptEnd.Offset(-1, 1);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Bottom);

			// In the example, the stubs (97,47)-(97,46) and (96,48)-(96,47) precede bottom
			// (3,48)-(96,48), which is followed by (3,48)-(3,47) and (2,47)-(2,46).
			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, Border3DSide.Bottom);
			ptStart.Offset(2, 0);
			ptEnd.Offset(-2, 0);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Bottom);
			ptEnd = ptStart;
			ptEnd.Offset(0, -1);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Bottom);
			
			ptStart.Offset(-1, -1);
			ptEnd.Offset(-1, -1);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Left);
			
			// In the example: left (1,3)-(1,46), then stubs (2,3)-(2,2) and (3,2)-(3,1), which
			// close the loop at the top line's start.
			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, Border3DSide.Left);
			ptStart.Offset(0, 2);
			ptEnd.Offset(0, -2);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Left);
			ptEnd = ptStart;
			ptEnd.Offset(1, -1);
			ptStart.Offset(1, 0);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Left);
			

			ptStart.Offset(1, -1);
			ptEnd.Offset(1, -1);
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd, Border3DSide.Top);
		}
		#endregion //DrawRoundedBorders

		#region DrawHeaderSolidBorders

		private void DrawHeaderSolidBorders(ref UIElementDrawParams drawParams)
		{
			// Takes its edge from BorderSides, as the header 3D and header double styles do.
			this.DrawSolidBordersHelper(ref drawParams, this.BorderSides);
		}
		#endregion //DrawHeaderSolidBorders

		#region DrawParallelSolidBorders

		private void DrawParallelSolidBorders(ref UIElementDrawParams drawParams)
		{
			if (this.GroupBox.HeaderIsHorizontal)
			{
				this.DrawSolidBordersHelper(ref drawParams, Border3DSide.Top);
				this.DrawSolidBordersHelper(ref drawParams, Border3DSide.Bottom);
			}
			else
			{
				this.DrawSolidBordersHelper(ref drawParams, Border3DSide.Left);
				this.DrawSolidBordersHelper(ref drawParams, Border3DSide.Right);
			}
		}
		#endregion //DrawParallelSolidBorders

		#region DrawRectangularSolidBorders

		private void DrawRectangularSolidBorders(ref UIElementDrawParams drawParams)
		{
			Border3DSide[] borderSides =
				{
					Border3DSide.Top,
					Border3DSide.Right,
					Border3DSide.Bottom,
					Border3DSide.Left
				};

			foreach (Border3DSide borderSide in borderSides)
			{
				this.DrawSolidBordersHelper(ref drawParams, borderSide);
			}
		}
		#endregion //DrawRectangularSolidBorders

		#region DrawSolidBordersHelper

		/// <summary>
		/// The pen is resolved here and passed in; passing null to DrawSolidLine would resolve the
		/// same pen for the side.
		/// </summary>
		internal void DrawSolidBordersHelper(ref UIElementDrawParams drawParams, Border3DSide borderSide)
		{
			Point ptStart;
			Point ptEnd;
			this.GetStartAndEndPointsForOuterSolidLine(out ptStart, out ptEnd, borderSide);

			Pen styledBorderPen = this.GetSolidPenToDrawStyledBorderWith(ref drawParams, borderSide);

			this.DrawSolidLine(ref drawParams, 
				ptStart,
				ptEnd,
				borderSide, styledBorderPen);
		}

		#endregion //DrawSolidBordersHelper

		#region DrawSolidLine

		private void DrawSolidLine(ref UIElementDrawParams drawParams,
									Point ptStart, Point ptEnd,
									Border3DSide borderSide)

		{
			this.DrawSolidLine(ref drawParams, ptStart, ptEnd,
				borderSide, null);
		}

		private void DrawSolidLine(ref UIElementDrawParams drawParams,
			Point ptStart, Point ptEnd, Border3DSide borderSide, Pen pen )
		{
			// A null pen means one is chosen from the side and the view style.
			if (pen == null)
			{
				pen = this.GetSolidPenToDrawStyledBorderWith(ref drawParams, borderSide);
			}

			drawParams.Graphics.DrawLine(pen, ptStart, ptEnd);
		}

		#region GetSolidPenToDrawStyledBorderWith

		/// <summary>
		/// Returns the appropriate pen for the GroupBox to draw its outer border with. This
		/// method accounts for the ViewStyle.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <param name="borderSide">The side of the border being drawn.</param>
		/// <returns>The pen to draw the border side with.</returns>
		private Pen GetSolidPenToDrawStyledBorderWith(ref UIElementDrawParams drawParams,
			Border3DSide borderSide)
		{
			Pen pen = null;
			UltraGroupBox groupBox = this.GroupBox;
			GroupBoxViewStyle viewStyle = groupBox != null ? (GroupBoxViewStyle)groupBox.ViewStyleResolved :
				default(GroupBoxViewStyle);

			// The view-style pens apply only when BorderColor is empty or transparent and the
			// style is Office2003 or VisualStudio2005: bottom/right get the style's dark pen,
			// top/left its light pen. A combined side value matches neither branch.
			if (this.GroupBox != null &&
				(drawParams.AppearanceData.BorderColor.IsEmpty ||
				drawParams.AppearanceData.BorderColor == Color.Transparent))
			{
				if (viewStyle == GroupBoxViewStyle.Office2003 ||
					// Add some support in for 2005 style conditions
					viewStyle == GroupBoxViewStyle.VisualStudio2005)
				{
					if (borderSide == Border3DSide.Right || borderSide == Border3DSide.Bottom)
					{
						if ( viewStyle == GroupBoxViewStyle.Office2003 )
						{	
							pen = GroupBoxUtil.GetOffice2003DarkPen( ref drawParams );
						}
						else if ( viewStyle == GroupBoxViewStyle.Office2007 )
						{
							pen = GroupBoxUtil.GetOffice2007DarkPen( ref drawParams );
						}
						else
						{
							pen = GroupBoxUtil.GetVisualStudio2005DarkPen( ref drawParams );
						}
					}
					else if (borderSide == Border3DSide.Left || borderSide == Border3DSide.Top)
					{
						if ( viewStyle == GroupBoxViewStyle.Office2003 )
						{
							pen = GroupBoxUtil.GetOffice2003LightPen( ref drawParams );
						}
						else if ( viewStyle == GroupBoxViewStyle.Office2007 )
						{
							pen = GroupBoxUtil.GetOffice2007LightPen( ref drawParams );
						}
						else
						{
							pen = GroupBoxUtil.GetVisualStudio2005LightPen( ref drawParams );
						}
					}
				}
			}

			// Otherwise the draw cache supplies a pen for BorderColor; WindowFrame is the last
			// fallback if no pen comes back.
			if (pen == null)
				pen = drawParams.GetPen(DrawCache.PenType.ControlColor, drawParams.AppearanceData.BorderColor);

			if ( pen == null )
				pen = SystemPens.WindowFrame;

			return pen;
		}

		#endregion //GetSolidPenToDrawStyledBorderWith

		#endregion //DrawSolidLine

		#region ClipSpaceBetweenCaptionAndExpansionIndicator

		// Clips out the space between the expansion indicator and the caption
		// if they are to just appear as if they are one element.
		//
		private void ClipSpaceBetweenCaptionAndExpansionIndicator( UltraExpandableGroupBox expandableGrpBox, Region region )
		{
			// Nothing is clipped unless the header has both an expansion element and a caption
			// element.
			GroupBoxHeaderUIElement headerElem = expandableGrpBox.UIElement.Header;
			if ( null != headerElem 
				&& null != headerElem.ExpansionElem 
				&& null != headerElem.CaptionElem 
				)
			{
				bool separated = false;

				Rectangle expandIndRect = headerElem.ExpansionElem.Rect;
				Rectangle captionRect = headerElem.CaptionElem.Rect;
				if ( expandableGrpBox.HeaderIsHorizontal )
				{ 
					// A horizontal header measures the horizontal gap in either order, indicator
					// before or after caption; a vertical header measures the vertical gap. The
					// flag is set when that gap is at most GroupBoxUtil.CaptionOffset.
					if ( Math.Abs( expandIndRect.Left - captionRect.Right ) <= GroupBoxUtil.CaptionOffset ||
						Math.Abs( captionRect.Left - expandIndRect.Right ) <= GroupBoxUtil.CaptionOffset
						)
					{
						separated = true;
					}
				}
				else
				{
					if ( Math.Abs( expandIndRect.Top - captionRect.Bottom ) <= GroupBoxUtil.CaptionOffset ||
						Math.Abs( captionRect.Top - expandIndRect.Bottom ) <= GroupBoxUtil.CaptionOffset
						)
					{
						separated = true;
					}
				}

				if ( separated )
				{
					// The excluded area is the bounding box of both elements, using Right-1 and
					// Bottom-1 as far edges, so it is one pixel narrower and shorter than their
					// union. Example: indicator (10,5,16,16) and caption (28,4,50,18) give
					// FromLTRB(10,4,77,21), a 67x17 block.
					int minX = Math.Min( expandIndRect.Left, captionRect.Left );
					int minY = Math.Min( expandIndRect.Top, captionRect.Top );
					int maxX = Math.Max( expandIndRect.Right - 1, captionRect.Right - 1 );
					int maxY = Math.Max( expandIndRect.Bottom - 1, captionRect.Bottom - 1 );

					region.Exclude( Rectangle.FromLTRB( minX, minY, maxX, maxY ) );
				}
			}
		}

		#endregion // ClipSpaceBetweenCaptionAndExpansionIndicator

		#endregion //Methods

	}
}
