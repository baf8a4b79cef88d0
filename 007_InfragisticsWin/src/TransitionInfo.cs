using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A transition in progress on one element: the image of its old state, the time it started
	/// and the transition that paints the frames. The control element keeps one per element and
	/// drops it when it has run its course.
	/// </summary>
	internal class TransitionInfo
	{
		#region Private Members

		private readonly UIElement element;
		private readonly Transition transition;
		private readonly TransitionSettings settings;
		private readonly Image originalImage;
		private readonly DateTime startTime;
		private object context;
		private bool drawingNewImage;

		#endregion Private Members

		#region Constructor

		internal TransitionInfo( UIElement element, Transition transition, TransitionSettings settings, Image originalImage )
		{
			this.element = element;
			this.transition = transition;
			this.settings = settings ?? new TransitionSettings();
			this.originalImage = originalImage;
			this.startTime = DateTime.Now;
		}

		#endregion Constructor

		#region Properties

		internal UIElement Element
		{
			get { return this.element; }
		}

		internal bool IsComplete
		{
			get { return this.LinearPercent >= 1; }
		}

		private double LinearPercent
		{
			get
			{
				if ( this.settings.Duration <= 0 )
					return 1;

				return ( DateTime.Now - this.startTime ).TotalMilliseconds / this.settings.Duration;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Paints the current frame. Returns false when the element is to draw itself, that is
		/// when the transition is over or while the image of its new state is being taken.
		/// </summary>
		internal bool Draw( Graphics g, Rectangle invalidRect, AlphaBlendMode alphaBlendMode )
		{
			if ( this.drawingNewImage || this.originalImage == null || this.IsComplete )
				return false;

			Rectangle rect = this.element.Rect;

			if ( rect.Width <= 0 || rect.Height <= 0 )
				return false;

			using ( Bitmap newImage = new Bitmap( rect.Width, rect.Height ) )
			{
				this.drawingNewImage = true;

				try
				{
					using ( Graphics ig = Graphics.FromImage( newImage ) )
					{
						ig.TranslateTransform( -rect.X, -rect.Y );
						this.element.Draw( ig, rect, false, alphaBlendMode );
					}
				}
				finally
				{
					this.drawingNewImage = false;
				}

				this.transition.PerformTransition( g, rect, this.originalImage, newImage, this.settings, this.settings.Ease( this.LinearPercent ), ref this.context );
			}

			return true;
		}

		internal void Dispose()
		{
			if ( this.originalImage != null )
				this.originalImage.Dispose();
		}

		#endregion Methods
	}
}
