using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents the element that draws the background of the client area.
	/// </summary>
    public class WindowLiveMessengerClientAreaBackgroundUIElement : DesktopAlertUIElementBase
    {
        private bool top;

		/// <summary>
		/// Initializes a new <see cref="WindowLiveMessengerClientAreaBackgroundUIElement"/>
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="top"></param>
        public WindowLiveMessengerClientAreaBackgroundUIElement(WindowClientAreaUIElement parentElement, bool top) : base(parentElement)
        {
            this.Initialize(top);
        }

		/// <summary>
		/// Initializes this element.
		/// </summary>
		/// <param name="top"></param>
        public void Initialize(bool top)
        {
            this.top = top;
        }

        /// <summary>
        /// Determines whether this is the top client area background element
        /// </summary>
        public bool IsTop
        {
            get
            {
                return this.top;
            }
        }

        /// <summary>
        /// Determines whether this is the bottom client area background element.
        /// </summary>
        public bool IsBottom
        {
            get
            {
                return !this.IsTop;
            }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraDesktopAlert alert = this.DesktopAlert;

            if (null != alert)
			{
				// Only the back colors are resolved from the client area appearance; the gradient
				// style is set here per half.
				requestedProps &= AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2;
                alert.AppearanceManager.ResolveWindowAppearance(DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ClientArea,
                    ref appearance,
                    ref requestedProps);

                if (this.IsTop)
                {
                    // The top half gets a diagonal gradient and the bottom half a flat color,
                    // producing the split look.
                    appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;
                }
                else
                    appearance.BackGradientStyle = GradientStyle.None;
			}
        }

		/// <summary>
		/// Draws the main image background.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> instance.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			
		}
    }

}
