/*
 * Wraps ScrollBarInfo so code in the same assembly can call its OnScroll through InternalOnScroll,
 * passing the event args unchanged; the constructor only forwards its arguments to the base.
 */
namespace Infragistics.Win.Misc.CommonControls
{
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinScrollBar;

	internal class AutoScrollBarInfo : ScrollBarInfo
	{		
        public AutoScrollBarInfo( Control owningControl, Orientation orientation, AppearancesCollection appearances ) : base(owningControl, orientation, appearances)
		{
			
		}

        internal void InternalOnScroll( ScrollEventArgs e )
        {
            this.OnScroll( e );
        }
	}
}
