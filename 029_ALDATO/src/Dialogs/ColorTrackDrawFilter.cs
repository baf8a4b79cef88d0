using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;


namespace ALDATO.Dialogs
{
	/// <summary>
	/// Base draw filter that replaces a color slider's track with a gradient; subclasses map a
	/// slider value to the color it would produce.
	/// </summary>
	internal abstract class ColorTrackDrawFilter : IUIElementDrawFilter
	{
		protected ColorTrackManager manager;
		UltraTrackBar trackBar;

		protected ColorTrackDrawFilter(ColorTrackManager manager, UltraTrackBar trackBar)
		{
			this.manager = manager;
			this.trackBar = trackBar;
		}

		/// <summary>
		/// Called once per gradient stop with a value taken from the track bar, so it must accept
		/// every value the slider can hold.
		/// </summary>
		public abstract Color GetColorFromValue(int v);

		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			TrackUIElement trackUIElement = drawParams.Element as TrackUIElement;
			if (trackUIElement != null)
			{
				if (drawPhase == DrawPhase.BeforeDrawElement)
				{

					Rectangle rect = trackUIElement.Rect;

					// get the track bar, the effective track area, etc
					TrackBarEmbeddableUIElement tbeUIElement = trackUIElement.GetAncestor(
					  typeof(TrackBarEmbeddableUIElement))
					  as TrackBarEmbeddableUIElement;

					if (tbeUIElement == null)
						return false;

					// Clip to the usable track so the stops line up with the positions the thumb
					// can reach.
					rect = Rectangle.Intersect(tbeUIElement.EffectiveTrackArea, rect);

					// determine orientation
					bool isHorizontal = trackBar.Orientation == Orientation.Horizontal;

					// create a color blend
					ColorBlend blend = new ColorBlend();
					// assign the locations
					float[] positions = new float[21];
					// There are 21 stops because the loop runs from i = 0 through 20, both ends
					// included.
					Color[] markerColors = new Color[21];

					// For example, a width of 200 gives a step of 10, so the stops sit at Left +
					// 0, 10, ... 200.
					float icrement = isHorizontal ? rect.Width / 20.0f : rect.Height / 20.0f;

					// build the gradient
					for (int i = 0; i <= 20; i++)
					{
						// Get a percentage based on the current increment created.
						float positionStep = (float)i / 20.0f;

						// Assign the color stop position.
						positions[i] = positionStep;

						//  Calculate the appropriate value based on the appropriate
						// starting point on the track and the number of steps requested.
						int xp = isHorizontal ? rect.Left + (int)(icrement * i) : rect.Left;
						int yp = isHorizontal ? rect.Top : rect.Top + (int)(icrement * i);

						// Obtain the color based on the location of the tracktick calculated
						// at the start of the step.
						Color palceColor = GetColorFromPoint(tbeUIElement, new Point(xp, yp));

						// Assign the color stop.
						markerColors[i] = palceColor;
					}
					// Assign the prepared  array to the ColorBlend object.
					blend.Positions = positions;
					blend.Colors = markerColors;
					// depending on the orientation, use the appropriate linear gradient modes
					LinearGradientMode mode = isHorizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
					// create a linear gradient brush and assign it the color blend

					using(LinearGradientBrush brush = new LinearGradientBrush(Rectangle.Inflate(rect,1,1), Color.Black, Color.Black, mode ))			
					{
						// The blend replaces the Black-to-Black end colors given to the
						// constructor.
						brush.InterpolationColors = blend;

						// fill the track area with the brush
						drawParams.Graphics.FillRectangle(brush, rect);
						// Returning true from BeforeDrawElement stops the default track drawing.
						return true;
					}
				}
			}

			// all other cases, no changes
			return false;
		}

		private Color GetColorFromPoint(TrackBarEmbeddableUIElement trackBarEmbeddableUIElement, Point point)
		{
			Rectangle rect = trackBarEmbeddableUIElement.EffectiveTrackArea;
			// Rectangle.Contains leaves out the right and bottom edges, but the last stop lands
			// exactly on Left + Width. Without this widening, that stop would be transparent.
			rect.Width++;
			rect.Height++;
			if (!rect.Contains(point))
			{
				// A point off the track gives a transparent stop rather than a value.
				return Color.Transparent;
			}

			int v = trackBarEmbeddableUIElement.GetValueFromPoint(point);

			return GetColorFromValue(v);
		}


		/// <summary>
		/// Only track elements are filtered, and only before they draw.
		/// </summary>
		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Element is TrackUIElement)
				return DrawPhase.BeforeDrawElement;
			else return DrawPhase.None;
		}
	}


	internal class DF_R : ColorTrackDrawFilter
	{
		public DF_R(ColorTrackManager manager, UltraTrackBar trackBar) : base(manager, trackBar)
		{}

		public override Color GetColorFromValue(int v)
		{
			// Color.FromArgb throws if a part is outside 0 to 255, so the slider range must stay
			// within it.
			return Color.FromArgb(v, manager.G, manager.B);
		}
	}

	internal class DF_G : ColorTrackDrawFilter
	{
		public DF_G(ColorTrackManager manager, UltraTrackBar trackBar) : base(manager, trackBar)
		{ }

		public override Color GetColorFromValue(int v)
		{
			return Color.FromArgb(manager.R, v, manager.B);
		}
	}

	internal class DF_B : ColorTrackDrawFilter
	{
		public DF_B(ColorTrackManager manager, UltraTrackBar trackBar) : base(manager, trackBar)
		{ }

		public override Color GetColorFromValue(int v)
		{
			return Color.FromArgb(manager.R, manager.G, v);
		}
	}

	internal class DF_H : ColorTrackDrawFilter
	{
		public DF_H(ColorTrackManager manager, UltraTrackBar trackBar) : base(manager, trackBar)
		{ }

		public override Color GetColorFromValue(int v)
		{
			int r, g, b;
			// The hue track always uses full saturation and brightness, so it ignores the current
			// S and V.
			ColorTrackManager.HSV2RGB(out r, out g, out b, v, 255, 255);

			return Color.FromArgb(r, g, b);
		}
	}

	internal class DF_S : ColorTrackDrawFilter
	{
		public DF_S(ColorTrackManager manager, UltraTrackBar trackBar) : base(manager, trackBar)
		{ }

		public override Color GetColorFromValue(int v)
		{
			int r, g, b;
			ColorTrackManager.HSV2RGB(out r, out g, out b, manager.H, v, manager.V);

			return Color.FromArgb(r, g, b);
		}
	}

	internal class DF_V : ColorTrackDrawFilter
	{
		public DF_V(ColorTrackManager manager, UltraTrackBar trackBar) : base(manager, trackBar)
		{ }

		public override Color GetColorFromValue(int v)
		{
			int r, g, b;
			ColorTrackManager.HSV2RGB(out r, out g, out b, manager.H, manager.S, v);

			return Color.FromArgb(r, g, b);
		}
	}

}
