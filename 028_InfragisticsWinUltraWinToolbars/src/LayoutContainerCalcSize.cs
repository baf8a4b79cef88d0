/*
 * Lets a layout manager measure preferred and minimum sizes without moving anything. One shared
 * instance serves as the container for every call; PositionItem does nothing, and GetBounds
 * returns the container context as a Rectangle.
 */
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class LayoutContainerCalcSize : ILayoutContainer
    {
        private static readonly LayoutContainerCalcSize instance;

        private LayoutContainerCalcSize()
        {
        }

        static LayoutContainerCalcSize()
        {
            instance = new LayoutContainerCalcSize();
        }

        public static Size CalcPreferredSize(LayoutManagerBase layoutMgr, Rectangle bounds)
        {
            return layoutMgr.CalculatePreferredSize(instance, bounds);
        }
        
        public static Size CalcMinimumSize(LayoutManagerBase layoutMgr, Rectangle bounds)
        {
            return layoutMgr.CalculateMinimumSize(instance, bounds);
        }

        void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
        {
        }

        Rectangle ILayoutContainer.GetBounds(object containerContext)
        {
            // The container context must be a boxed Rectangle; any other value makes this cast
            // throw an InvalidCastException.
            return (Rectangle)containerContext;
        }
    }
}
