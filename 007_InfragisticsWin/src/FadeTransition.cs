using System.Drawing;
using Infragistics.Shared;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	/// <summary>
	/// An object responsible for performing a fade transition
	/// </summary>
	internal class FadeTransition : Transition
	{
		#region Member Variables

		private static FadeTransition instance;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// A single shared instance is created once per AppDomain; the private constructor keeps
		/// callers on Instance, and the class holds no per-call state.
		/// </summary>
		static FadeTransition()
		{
			instance = new FadeTransition();

		}

		private FadeTransition()
		{
		}

		#endregion Constructor

		#region Properties
		#region Public Properties

		/// <summary>
		/// Returns an instance of the FadeTransition
		/// </summary>
		internal static FadeTransition Instance
		{
			get
			{
				return instance;
			}
		}


		#endregion Public Properties
		#endregion Properties

		/// <summary>
		/// Paints the transition into the specificed graphics context
		/// </summary>
		/// <param name="g">Graphics context into which the transition should be painted</param>
		/// <param name="rect">Area of the graphics context that the transition occurs in</param>
		/// <param name="originalImage">Image from which we are transitioning</param>
		/// <param name="newImage">Image we are transitioning to</param>
		/// <param name="settings">Settings used when performing the transition, this also contains the easeFunction</param>
		/// <param name="easePercent">Perecentage of the transition thats complete, ease function must do its work directly before this method is to be called</param>
		/// <param name="context">An area for the Transition to store arbitrary objects used from one transition to the next that would otherwise cause a performance problem, the transition will preserve the value the first transition calls stores here</param>
		public override void PerformTransition(System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Image originalImage, System.Drawing.Image newImage, TransitionSettings settings, double easePercent, ref object context)
		{
			// The old image is always drawn fully opaque first so the new image can be blended
			// over it; without it the old frame would vanish instead of fading out.
			DrawUtility.DrawImage(g, originalImage, (short)byte.MaxValue, rect, new System.Drawing.Rectangle(System.Drawing.Point.Empty, originalImage.Size), rect, (ImageAttributes)null, false);
			float num = (float)easePercent;
			// Alpha scales linearly with easePercent: 0.0 gives 0 (only the old image shows), 0.5
			// gives 127, 1.0 gives 255 (new image fully covers). Values outside 0 to 1 produce
			// alphas outside the byte range.
			DrawUtility.DrawImage(g, newImage, (short)((double)byte.MaxValue * (double)num), rect, new System.Drawing.Rectangle(System.Drawing.Point.Empty, newImage.Size), rect, (ImageAttributes)null, false);
		}
	}
}
