/*
 * Base for items arranged by the ribbon's grid-bag layout. Each item owns a GridBagConstraint
 * created in its constructor. It exposes visibility, minimum size and preferred size to
 * ILayoutItem through protected members that subclasses override. It also holds a LastPosition
 * slot for the rectangle the layout code last assigned.
 */
using Infragistics.Win.Layout;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    internal abstract class RibbonLayoutItemBase : ILayoutItem
    {
        private GridBagConstraint constraint;
        /// <summary>
        /// Only stored here; layout code writes and reads it.
        /// </summary>
        private Rectangle lastPosition;

        protected abstract Size MinimumSize { get; }
        protected abstract Size PreferredSize { get; }

        /// <summary>
        /// Subclasses that cache sizes clear their caches here, while those that compute on each
        /// access leave it empty.
        /// </summary>
        protected internal abstract void ResetCachedSizes();

		protected RibbonLayoutItemBase()
		{
			this.constraint = new GridBagConstraint();
		}

		/// <summary>
		/// Visible unless a subclass overrides this.
		/// </summary>
		protected virtual bool IsVisible
        {
            get { return true; }
        }

        internal GridBagConstraint Constraint
        {
            get
            {
                return this.constraint;
            }
        }

        internal Rectangle LastPosition
        {
            get
            {
                return this.lastPosition;
            }
            set
            {
                this.lastPosition = value;
            }
        }

        #region ILayoutItem Members

        bool ILayoutItem.IsVisible
        {
            get { return this.IsVisible; }
        }

        Size ILayoutItem.MinimumSize
        {
            get { return this.MinimumSize; }
        }

        Size ILayoutItem.PreferredSize
        {
            get { return this.PreferredSize; }
        }

        #endregion
    }
}
