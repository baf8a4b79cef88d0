using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Timer class used internally only. Derived from standard Win.Form.Timer.
    /// </summary>
    internal sealed class WinTimer : Timer
    {
        internal WinTimer(System.ComponentModel.IContainer container)
            : base(container)
        {
        }

        internal WinTimer()
            : base()
        {
        }

        /// <summary>
        /// Controls when the <see cref="Timer.Tick"/> event will be fired as defined by the base class.
        /// </summary>
        /// <remarks>
        /// <p class="body">This member overrides the base <see cref="Timer.Enabled"/> property</p>
        /// </remarks>
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // The counter goes up before the base setter and comes down in finally, so it
                // stays balanced when the setter throws. Errors from the setter are swallowed, and
                // Enabled may then be left unchanged.
                try
                {
					Utilities.inWinTimerSetEnabled++;
                    base.Enabled = value;
                }
                catch
                {
                    // added so we can whack WinTimers
                }

				finally
				{
					Utilities.inWinTimerSetEnabled--;
				}
			}
        }
    }
}
