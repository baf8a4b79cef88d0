/*
 * Draws the tick marks of a track bar. Each instance renders one kind of mark (major, minor or
 * midpoint), chosen at construction. DrawForeground picks the kind, gets pixel positions along the
 * track from GetMajorTickmarkPositions or GetMinorTickmarkPositions, and passes them to
 * PositionTickmarks together with the matching settings' location, offset, extent and thickness.
 * PositionTickmarks builds one rectangle per mark and fills it with the back color, an image or
 * the Office 2007 two-tone midpoint shape. Major and minor areas both compute major positions, so
 * a minor mark that shares a side and a position with a major mark is skipped.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Win;
using System.Drawing.Imaging;
using Infragistics.Win.AppStyling.Runtime;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Represents the <b>UIElement</b> for the tick mark area area of the <see cref="UltraTrackBar"/>.
	/// </summary>
	public class TickmarkAreaUIElement : UIElement
	{
		#region Member Variables

		/// <summary>
		/// The parent element; it supplies the value range, the track rectangle and the
		/// value-to-pixel mapping that every position calculation uses.
		/// </summary>
		private TrackBarEmbeddableUIElement embeddableElement;
		/// <summary>
		/// Fixed at construction; it selects which positions and settings DrawForeground uses and
		/// which UIRole name is resolved.
		/// </summary>
		private TickmarkType tickmarkType;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TickmarkAreaUIElement"/> class. 
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
		/// <param name="tickmarkType">The type of tickmark that this area renders.</param>
		public TickmarkAreaUIElement(TrackBarEmbeddableUIElement parent, TickmarkType tickmarkType)
			: base( parent )
		{
			this.embeddableElement = parent;
			this.tickmarkType = tickmarkType;
			
			this.PrimaryContext = tickmarkType;
		}

		#endregion Constructor

		#region Methods

	
		#region DrawOffice2007MidpointTickmark

		/// <summary>
		/// Draws the Office 2007 midpoint mark as a one-pixel line in BackColor plus a one-pixel
		/// line in BackColor2 shifted by one pixel in both directions. For a center mark the
		/// BackColor line is split around its middle. With a rect height of 10, midY is 5, so the
		/// first piece covers Y..Y+4 and the second starts at Y+6 with height 3; the BackColor2
		/// line runs from X+1 over Y+1..Y+9. Vertical orientation swaps the axes.
		/// </summary>
		private void DrawOffice2007MidpointTickmark(ref UIElementDrawParams drawParams, ref System.Drawing.Rectangle rect, TickmarkLocation location)
		{
			Rectangle topLeftRect = Rectangle.Empty;
			Rectangle bottomRightRect = Rectangle.Empty;
			Rectangle mirroredRect = Rectangle.Empty;

			if (location == TickmarkLocation.Center)
			{
				if (TrackBarEditor.Orientation == Orientation.Horizontal)
				{
					int midY = rect.Height / 2;

					topLeftRect = new Rectangle(rect.X, rect.Y, 1, midY);
					bottomRightRect = new Rectangle(rect.X, rect.Y + midY + 1, 1, midY - 2);
				}
				else
				{
					int midX = rect.Width / 2;

					topLeftRect = new Rectangle(rect.X, rect.Y, rect.Width / 2, 1);
					bottomRightRect = new Rectangle(rect.X + midX + 1, rect.Y, midX - 2, 1);
				}
			}
			else
			{
				if (TrackBarEditor.Orientation == Orientation.Horizontal)
				{
					topLeftRect = new Rectangle(rect.X, rect.Y, 1, rect.Height - 1);
				}
				else
				{
					topLeftRect = new Rectangle(rect.X, rect.Y, rect.Width - 1, 1);
				}
			}

			// The BackColor2 line is the same in every case: shifted one pixel right and down, and
			// one pixel shorter than rect along its length.
			if (TrackBarEditor.Orientation == Orientation.Horizontal)
			{
				mirroredRect = new Rectangle(rect.X + 1, rect.Y + 1, 1, rect.Height - 1);
			}
			else
			{
				mirroredRect = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 1, 1);
			}
	
			// first draw high portion of the gradient
			using (SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor ) )
			{
				drawParams.Graphics.FillRectangle(brush, topLeftRect);

				// Only the center case sets this second piece; for side marks it stays Empty and
				// is not drawn.
				if (bottomRightRect != Rectangle.Empty)
				{
					drawParams.Graphics.FillRectangle(brush, bottomRightRect);
				}
			}

			// then low portion
			using (SolidBrush brush = drawParams.CreateSolidBrush( drawParams.AppearanceData.BackColor2 ) )
			{
				drawParams.Graphics.FillRectangle(brush, mirroredRect);
			}
		}
		#endregion //DrawOffice2007MidpointTickmark

		#region GetMajorTickmarkPositions

		/// <summary>
		/// Returns null when major marks are hidden. Otherwise it returns the pixel positions of
		/// the min and max ends plus every majorFreq step strictly between them, each shifted by
		/// the extra track extent. For example, min 0, max 10 and frequency 3 give the two ends and
		/// the values 3, 6 and 9. Inner positions that are negative, repeated or equal to the
		/// visible midpoint's position are dropped; the end positions only need to be non-negative.
		/// </summary>
		private List<int> GetMajorTickmarkPositions()
		{
			bool shouldCreateMajorTicks = TrackBarEditor.TickmarkSettingsMajor.VisibleResolved;

			if ( false == shouldCreateMajorTicks )
				return null;

			int min = embeddableElement.MinValue;
			int max = embeddableElement.MaxValue;
			int majorFreq = this.TrackBarEditor.MajorTickmarkFrequencyResolved;

			List<int> positions = new List<int>();

			int offset;

			// Horizontal tracks use the extra extent at the min end, and vertical tracks the
			// extent at the max end, as the shift added to every mapped point.
			if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
				offset = embeddableElement.AdditionalTrackExtentMin;
			else
				offset = embeddableElement.AdditionalTrackExtentMax;

			int minPoint = embeddableElement.GetPointFromValueInternal( min, false );
            if (minPoint >= 0)
				positions.Add( minPoint + offset );

			int potentialDupePoint;

			// When the range is empty, max + 1 is mapped, so the second end mark comes from a
			// value one past the first rather than from the same value.
			if (max != min)
				potentialDupePoint = embeddableElement.GetPointFromValueInternal(max, false);
			else
				potentialDupePoint = embeddableElement.GetPointFromValueInternal(max + 1, false);

			// This end mark's shift is clamped at zero, unlike the other positions.
			if (potentialDupePoint >= 0)
				positions.Add(potentialDupePoint + Math.Max(0, offset ));

			// With a frequency of zero, only the two end marks are produced.
			if ( majorFreq == 0 )
				return positions;

			// Stays -1 when there is no visible midpoint; -1 can't equal a non-negative position,
			// so nothing is excluded.
			int midpointPoint = -1;
			// Look at the Visible property when checking for the Midpoint tick position during major
			// tick position generation loop.
			// 
			if ( TrackBarEditor.MidpointSettings.Value.HasValue && TrackBarEditor.MidpointSettings.VisibleResolved )
				midpointPoint = embeddableElement.GetPointFromValueInternal( (int)TrackBarEditor.MidpointSettings.Value, false ) + offset;
			for ( int i = min + majorFreq; i < max; i += majorFreq )
			{
				int point = embeddableElement.GetPointFromValueInternal( i, false ) + offset;
				if ( point >= 0
					&& point != midpointPoint
					&& !positions.Contains( point ) )
					positions.Add( point );
			}

			return positions;
		}

		#endregion  //GetMajorTickmarkPositions

		#region GetMinorTickmarkPositions

		/// <summary>
		/// Returns null when minor marks are hidden or the frequency is not positive. Otherwise it
		/// maps every value from min to max in steps of the frequency, dropping negative points,
		/// duplicates and the visible midpoint's position. If the steps do not land on max, the max
		/// position is added afterwards. With min 0, max 10 and frequency 3, the loop maps 0, 3, 6
		/// and 9 and then adds 10; frequency 5 maps 10 itself and sets lastPointSet.
		/// </summary>
		private List<int> GetMinorTickmarkPositions()
		{
			bool shouldCreateMinorTicks = TrackBarEditor.TickmarkSettingsMinor.VisibleResolved;

			if ( false == shouldCreateMinorTicks )
				return null;

			int minorFreq = this.TrackBarEditor.MinorTickmarkFrequencyResolved;

			if ( minorFreq <= 0 )
				return null;

			int offset;

			if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
				offset = embeddableElement.AdditionalTrackExtentMin;
			else
				offset = embeddableElement.AdditionalTrackExtentMax;

            int min = embeddableElement.MinValue;
            int max = embeddableElement.MaxValue;

			bool lastPointSet = false;

			List<int> positions = new List<int>();

			if (minorFreq > 0)
			{
				int midpointPoint = -1;
				if (TrackBarEditor.MidpointSettings.Value.HasValue && TrackBarEditor.MidpointSettings.VisibleResolved)
					midpointPoint = embeddableElement.GetPointFromValueInternal((int)TrackBarEditor.MidpointSettings.Value, false) + offset;
	
				for ( int i = min; i <= max; i += minorFreq )
				{
					// The sign check runs on the raw mapped point, before the offset is added.
					int point = embeddableElement.GetPointFromValueInternal(i, false);

					if (point >= 0)
					{
						point += offset;

						// Look at the Visible property when checking for the Midpoint tick position during minor
						// tick position generation loop.
						// 
						if (point != midpointPoint)
						{
							if (!positions.Contains(point))
								positions.Add(point);
						}

						// If the minorFreq plots a point at the max position, then lastPointSet would be
						// true and we won't need to add another one.
						if ((min != max) && (i == max))
							lastPointSet = true;
					}
				}
			}
			
			// When min equals max, lastPointSet is never set, so this end mark is placed at the
			// effective track area's width instead of a mapped value.
			if (lastPointSet == false)
			{
				// If the minorFreq wasn't set, always plot the last point.
				int point;

				if ( max != min )
					point = embeddableElement.GetPointFromValueInternal( max, false );
				else
					point = embeddableElement.EffectiveTrackArea.Width;
                
                if (point >= 0)
				{
					point += offset;

					if (!positions.Contains(point))
						positions.Add(point);
				}
			}

			return positions;
		}

		#endregion  //GetMinorTickmarkPositions

		#region PositionTickmarks

		/// <summary>
		/// Draws one mark for each entry of tickmarkPositions; a null or empty list draws nothing.
		/// When shouldOffset is true, positions are relative to the track rectangle: they are moved
		/// by its origin and back by half the thickness, so the mark is centered on the point. For
		/// example, position 20, track X 5 and thickness 3 give x = 24, covering 24 to 26. Center
		/// marks straddle the middle of the track, shifted by trackOffset. Side marks start
		/// trackOffset beyond the bottom or right edge, or end trackOffset before the top or left
		/// edge.
		/// </summary>
		internal void PositionTickmarks( ref UIElementDrawParams drawParams, List<int> tickmarkPositions, List<int> majorPositions, TickmarkLocation tickmarkLocation, int trackOffset, int extent, int thickness, TickmarkType type, bool shouldOffset )
		{
			if ( tickmarkPositions == null || tickmarkPositions.Count == 0 )
				return;

			// The major placement decides which side, if any, suppresses a minor mark at the same
			// position as a major mark. Major and midpoint calls pass null majorPositions, so
			// nothing is suppressed for them.
			TickmarkLocation majorLocation = this.TrackBarEditor.TickmarkSettingsMajor.LocationResolved;
			bool topMajorTick = majorLocation == TickmarkLocation.TopOrLeft || majorLocation == TickmarkLocation.Both;
			bool bottomMajorTick = majorLocation == TickmarkLocation.BottomOrRight || majorLocation == TickmarkLocation.Both;

			// A non-null image replaces the back-color fill for every mark in this call.
			Image tickmarkImage = drawParams.AppearanceData.GetImage( null );
			Rectangle trackRect = this.embeddableElement.TrackRect;
			
			// Use a scratch rect so the element rect can remain unmolested.
			Rectangle scratchRect;
			Orientation orientation = this.TrackBarEditor.Orientation;
			TrackBarViewStyle visualStyle = this.TrackBarEditor.ViewStyleResolved;

			for(int i = 0; i < tickmarkPositions.Count; i ++)
			{
				if(tickmarkLocation == TickmarkLocation.Center)
				{
					// Center tick marks require a slightly different process...
					if(orientation == Orientation.Horizontal)
					{
						int trackCenter = trackRect.Top + trackRect.Height / 2;
						scratchRect = new Rectangle(tickmarkPositions[i] + (shouldOffset?trackRect.X - thickness / 2:0), 
							trackCenter - extent / 2 + trackOffset, thickness, extent);
					}
					else
					{
						int trackCenter = trackRect.Left + trackRect.Width / 2;
						scratchRect = new Rectangle(trackCenter - extent / 2 + trackOffset, 
							tickmarkPositions[i] + (shouldOffset?trackRect.Y - thickness / 2:0), extent, thickness);
					}

                    // For center marks, vertical rectangles are mirrored before any of the three
                    // draw paths, including the Office 2007 midpoint shape.
                    drawParams.AdjustForDrawing(ref scratchRect);
					if(orientation == Orientation.Vertical)
						drawParams.MirrorRectIfNeeded(ref scratchRect, false);

					if(tickmarkImage == null)
					{
                        if (type == TickmarkType.Midpoint && visualStyle == TrackBarViewStyle.Office2007)
                        {
                            this.DrawOffice2007MidpointTickmark(ref drawParams, ref scratchRect, tickmarkLocation);
                        }
                        else
						    drawParams.DrawBackColor(scratchRect);
					}
					else
						drawParams.DrawImage(tickmarkImage, scratchRect, false, null );
				}
				else
				{
					// Tick marks to the right (note that bottom == right to the tickmark)
					if(tickmarkLocation == TickmarkLocation.BottomOrRight || tickmarkLocation == TickmarkLocation.Both)
					{
						// Skipped when a major mark already sits at this position on the bottom or
						// right side.
						if (!bottomMajorTick || majorPositions == null || !majorPositions.Contains(tickmarkPositions[i]))
						{
							if (orientation == Orientation.Horizontal)
								scratchRect = new Rectangle(tickmarkPositions[i] + (shouldOffset ? trackRect.X - thickness / 2 : 0),
									trackRect.Bottom + trackOffset, thickness, extent);
							else
								scratchRect = new Rectangle(trackRect.Right + trackOffset,
									tickmarkPositions[i] + (shouldOffset ? trackRect.Y - thickness / 2 : 0),
									extent, thickness);

							drawParams.AdjustForDrawing(ref scratchRect);
							if (tickmarkImage == null)
							{
								if (type == TickmarkType.Midpoint && visualStyle == TrackBarViewStyle.Office2007)
								{
									this.DrawOffice2007MidpointTickmark(ref drawParams, ref scratchRect, tickmarkLocation);
								}
								else
								{
									if (orientation == Orientation.Vertical)
										drawParams.MirrorRectIfNeeded(ref scratchRect, false);

									drawParams.DrawBackColor(scratchRect);
								}
							}
							else
							{
								if (orientation == Orientation.Vertical)
									drawParams.MirrorRectIfNeeded(ref scratchRect, false);

								drawParams.DrawImage(tickmarkImage, scratchRect, false, null);
							}
						}
					}

					// Now tick marks on the left (note that top == left to the tickmark)
					if(tickmarkLocation == TickmarkLocation.TopOrLeft || tickmarkLocation == TickmarkLocation.Both)
					{
						// The same test for the top or left side. With Both placement, a minor
						// mark can be drawn on one side and suppressed on the other, e.g. when
						// major marks are only on top.
						if (!topMajorTick || majorPositions == null || !majorPositions.Contains(tickmarkPositions[i]))
						{
							if (orientation == Orientation.Horizontal)
								scratchRect = new Rectangle(tickmarkPositions[i] + (shouldOffset ? trackRect.X - thickness / 2 : 0),
									trackRect.Top - trackOffset - extent, thickness, extent);
							else
								scratchRect = new Rectangle(trackRect.Left - trackOffset - extent,
									tickmarkPositions[i] + (shouldOffset ? trackRect.Y - thickness / 2 : 0),
									extent, thickness);

							drawParams.AdjustForDrawing(ref scratchRect);
							if (tickmarkImage == null)
							{
								if (type == TickmarkType.Midpoint && visualStyle == TrackBarViewStyle.Office2007)
								{
									this.DrawOffice2007MidpointTickmark(ref drawParams, ref scratchRect, tickmarkLocation);
								}
								else
								{
									if (orientation == Orientation.Vertical)
										drawParams.MirrorRectIfNeeded(ref scratchRect, false);

									drawParams.DrawBackColor(scratchRect);
								}
							}
							else
							{
								if (orientation == Orientation.Vertical)
									drawParams.MirrorRectIfNeeded(ref scratchRect, false);

								drawParams.DrawImage(tickmarkImage, scratchRect, false, null);
							}
						}
					}
				}
			}
		}
		
		#endregion PositionTickmarks

		#endregion //Methods

		#region Properties

		#region ContextUI Additions

		/// <summary>
		/// The current <see cref="Imaging.UIRole"/> of the element. It's <see cref="Imaging.UIRole.Name"/> depends on a <see cref="TickmarkType"/> of the tickmark area.
		/// Returns <b>null</b> (<b>Nothing</b> in VB) if we are not in a <see cref="Imaging.ComponentUIProvider"/>.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			// Maps the tickmark type to an app-styling role name, using the minor role for any
			// other value. Returns null when no component role is available.
			get 
			{ 
				string roleName;

				switch ( this.TickmarkType )
				{
					case Infragistics.Win.UltraWinEditors.TickmarkType.Major:
						roleName = "TrackBarMajorTickmarks";
						break;
					case Infragistics.Win.UltraWinEditors.TickmarkType.Minor:
						roleName = "TrackBarMinorTickmarks";
						break;
					case Infragistics.Win.UltraWinEditors.TickmarkType.Midpoint:
						roleName = "TrackBarMidpointTickmarks";
						break;
					default :
						roleName = "TrackBarMinorTickmarks";
						break;
				}

				Infragistics.Win.AppStyling.ComponentRole role = this.GetComponentRole();

				if ( null == role )
					return null;

				return role.GetRole( roleName );
			}
		}
		#endregion // ContextUI Additions

		#region TickmarkType

		/// <summary>
		/// The type of tickmark that the area renders.
		/// </summary>
		public TickmarkType TickmarkType { get { return this.tickmarkType; } }

		#endregion TickmarkType

		#region TrackBarEditor

		private TrackBarEditor TrackBarEditor { get { return this.embeddableElement.TrackBarEditor; } }

		#endregion //TrackBarEditor

		#endregion Properties
		#region Overrides

		#region DrawBackColor

		/// <summary>
		/// Left empty because all painting of the marks happens in DrawForeground.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing - tickmarks are drawn during DrawForeground
		}

		#endregion DrawBackColor

		#region DrawForeground

		/// <summary>
		/// A midpoint area draws a single mark at the leading edge of its own rect, using the
		/// midpoint settings; that rect is already absolute, so shouldOffset is false. Major and
		/// minor areas compute their positions and pass their own settings. A midpoint area whose
		/// settings are hidden falls through and draws nothing, since neither later branch matches
		/// it.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if ( this.tickmarkType == TickmarkType.Midpoint && this.TrackBarEditor.MidpointSettings.VisibleResolved )
			{
				int midpointPosition;
				if ( this.TrackBarEditor.Orientation == Orientation.Horizontal )
					midpointPosition = this.Rect.X;
				else
					midpointPosition = this.Rect.Y;

				List<int> tickmarkPositions = new List<int>( 1 );
				tickmarkPositions.Add( midpointPosition );

				this.PositionTickmarks( ref drawParams, tickmarkPositions, null, this.TrackBarEditor.MidpointSettings.LocationResolved,
					this.TrackBarEditor.MidpointSettings.TrackOffset, this.TrackBarEditor.MidpointSettings.ExtentResolved,
					this.TrackBarEditor.MidpointSettings.ThicknessResolved, this.TickmarkType, false );

				return;
			}

			// Computed for both kinds: a major area draws these positions, and a minor area passes
			// them on to suppress minor marks that overlap them.
			List<int> majorPositions = this.GetMajorTickmarkPositions();

			if ( this.tickmarkType == TickmarkType.Major )
			{
				TickmarkLocation majorLocation = this.TrackBarEditor.TickmarkSettingsMajor.LocationResolved;

				int trackOffset = 0;
				// Center placement ignores the configured track offset, because zero is passed.
				if ( TickmarkLocation.Center != majorLocation )
					trackOffset = this.TrackBarEditor.TickmarkSettingsMajor.TrackOffset;

				this.PositionTickmarks(ref drawParams, majorPositions, null,
					majorLocation,
					trackOffset,
					this.TrackBarEditor.TickmarkSettingsMajor.ExtentResolved,
					this.TrackBarEditor.TickmarkSettingsMajor.ThicknessResolved, TickmarkType.Major, true );

				return;
			}
			else if (this.tickmarkType == TickmarkType.Minor)
			{
				TickmarkLocation minorLocation = this.TrackBarEditor.TickmarkSettingsMinor.LocationResolved;

				int trackOffset = 0;
				if ( TickmarkLocation.Center != minorLocation )
					trackOffset = this.TrackBarEditor.TickmarkSettingsMinor.TrackOffset;

				List<int> minorTickmarkPositions = this.GetMinorTickmarkPositions();

				this.PositionTickmarks(ref drawParams, minorTickmarkPositions, majorPositions,
					minorLocation,
					trackOffset,
					this.TrackBarEditor.TickmarkSettingsMinor.ExtentResolved,
					this.TrackBarEditor.TickmarkSettingsMinor.ThicknessResolved,
					TickmarkType.Minor, 
					true );
			}
		}

		#endregion DrawForeground

		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Appearance resolution is delegated to the parent, which receives this area's role
			// and tickmark type.
			this.embeddableElement.ResolveTickmarkAppearance(ref appearance, ref requestedProps, this.UIRole, this.TickmarkType);

			// disallow image since it'll be repeated over the entire contents of the area
			requestedProps ^= AppearancePropFlags.Image;
		}

		#endregion InitAppearance

		#region OnMouseDown

		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement)
		{
			// The base handler runs first. A left press is then sent to the parent's track
			// handler, and when that returns true, true replaces the base result.
			bool didNone = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( MouseButtons.Left == e.Button &&
				this.embeddableElement.OnTrackMouseDown( e.Location ) )
				return true;

			return didNone;
		}

		#endregion //OnMouseDown

		#endregion Overrides
	}
}
