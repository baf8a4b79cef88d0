using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A <see cref="ComboBox"/> which supports the <see cref="Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode(bool,System.Drawing.Size,bool)"/> method.
    /// </summary>
    internal class ComboBoxWithTouchMetrics : System.Windows.Forms.ComboBox
    {
        private bool areTouchMetricsEnabled;
        private int  originalItemHeight;
        private DrawMode originalDrawmode;

        /// <summary>
        /// Gets or sets a value that indicates whether the combo box is enabled for touch.
        /// </summary>
        public bool AreTouchMetricsEnabled
        {
            get { return areTouchMetricsEnabled; }
            set
            {
                if (areTouchMetricsEnabled == value)
                    return;

                this.areTouchMetricsEnabled = value;

                // Make the ComboBox owner draw when in touch mode
                if (this.areTouchMetricsEnabled)
                {
                    // Original height and draw mode are saved only on the switch into touch mode,
                    // so turning it off restores what was in effect before.
                    this.originalItemHeight = this.ItemHeight;
                    this.originalDrawmode = this.DrawMode;

                    // Enable item resizing
                    this.ItemHeight = TouchUtilities.AdjustForTouchMode(this.areTouchMetricsEnabled, base.ItemHeight, false, 0);

                    // Enable owner drawing of items so the combo box will fit larger items
                    this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                }
                else
                {
                    this.ItemHeight = this.originalItemHeight;
                    this.DrawMode = this.originalDrawmode;
                }
            }
        }

        /// <summary>
        /// Draws the specified item
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // If we are not in touch mode, just use the default implementation
            if (!this.areTouchMetricsEnabled)
            {
                base.OnDrawItem(e);
                return;
            }

            // Takes the list item's text: for a DataRowView it reads the DisplayMember column,
            // otherwise it uses ToString.
            String itemString = this.GetItemText(e.Index);

            using (SolidBrush backgroundBrush = new SolidBrush(e.BackColor))
            {
                e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
            }

            SizeF sizeF = DrawUtility.MeasureString(e.Graphics, itemString, e.Font);

            // Centers the text vertically, e.g. bounds height 40 and text height 16 gives an
            // offset of 12.
            Point location = new Point(
                e.Bounds.X,
                e.Bounds.Location.Y + (int)(e.Bounds.Height - sizeF.Height) / 2);

            DrawUtility.DrawString(e.Graphics, itemString, e.Font, location, e.ForeColor);    
        }

        /// <summary>
        /// Gets the item at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual string GetItemText(int index)
        {
            // -1 means no item, as with an empty list or a combo without a selection; null is
            // returned instead of indexing.
            if (index == -1)
                return null;

            object item = this.Items[index];

            System.Data.DataRowView drv = item as System.Data.DataRowView;

            if ( null != drv ) 
                return drv[this.DisplayMember].ToString( );
            return item.ToString( );
        }
    }
}
