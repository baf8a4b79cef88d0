/*
 * Base record for a laid-out item. It holds the source node, its measured size, an arbitrary
 * per-item info object, and the UI element created for it along with that element's original
 * location. The node is fixed at construction; the other values can be changed afterwards.
 */
using System.Drawing;
namespace Infragistics.Win.FormattedLinkLabel
{
  /// <summary>
  /// A common class for LineItem and BlockItem
  /// </summary>
  internal class ItemBase
  {
    internal Size size;
    private UIElement elem = null;
    private Point originalElemLocation;

    private NodeBase node;
    private object itemInfo;

    internal ItemBase(NodeBase node, Size size, object itemInfo)
		{
      this.node = node;
			this.size = size;
      this.itemInfo = itemInfo;
		}

    internal NodeBase Node
    {
      get { return node; }
    }

    internal object ItemInfo
    {
      get { return itemInfo; }
      set { itemInfo = value; }
    }

		internal UIElement Elem
		{
			get { return elem; }
			set { elem = value; }
		}

		public Point OriginalElemLocation
        {
            get { return originalElemLocation; }
            set { originalElemLocation = value; }
        }
    }
}
