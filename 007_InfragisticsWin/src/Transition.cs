using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Paints one frame of an animated change of an element, from the image of its old state to
	/// the image of its new one.
	/// </summary>
	internal abstract class Transition
	{
		/// <summary>
		/// Paints the frame for the given completed fraction of the transition.
		/// </summary>
		/// <param name="g">Graphics context into which the transition is painted</param>
		/// <param name="rect">Area of the element</param>
		/// <param name="originalImage">Image of the element before the change</param>
		/// <param name="newImage">Image of the element after the change</param>
		/// <param name="settings">Settings of the transition</param>
		/// <param name="easePercent">Completed fraction of the transition, from 0 to 1</param>
		/// <param name="context">State the transition keeps from one frame to the next</param>
		public abstract void PerformTransition( Graphics g, Rectangle rect, Image originalImage, Image newImage, TransitionSettings settings, double easePercent, ref object context );
	}
}
