using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Drawing2D = System.Drawing.Drawing2D;
using System.Security.Permissions;


using Infragistics.Win.Touch;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	#region ColorListBox class

	/// <summary>
	/// A custom combo box control for colors.
	/// </summary>
	[ToolboxItem(false)]
    public class ColorListBox : System.Windows.Forms.ListBox, IColorPickerChildControl
	{
		/// <summary>
		/// The constructor reads this field, so a new list always starts with web colors.
		/// </summary>
		private ColorStyle colorStyle   = ColorStyle.WebColors;
		private ColorsCollectionBase colors;
		private Font font = new Font("Arial", 8);

		private bool touchMetricsEnabled;

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="ColorListBox"/> control.
		/// </summary>
		public ColorListBox( )
		{
			// Setup colors based on what colors to display
			if (this.colorStyle == ColorStyle.WebColors)
			{
				this.colors = new Infragistics.Shared.WebColorsCollection();
			}
			else
			{
				this.colors = new Infragistics.Shared.SystemColorsCollection();
			}

			// Owner drawing is needed to show a swatch next to each name. Only the fixed mode is
			// painted in OnDrawItem.
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			// Keeps the list from taking focus as a selectable control.
			this.SetStyle(ControlStyles.Selectable, false);

			// Measured with the list's own font, not the control font, because items are drawn
			// with that font.
			this.ItemHeight = this.CalculateItemHeight();

			foreach (System.Drawing.Color color in this.colors)
			{
				this.Items.Add(color);
			}
		}
		#endregion // Constructor

		#region Dispose

		/// <summary>
		/// Called when the control is disposed
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if ( this.colors != null )
			{
				this.colors = null;
			}

			if ( this.font != null )
			{
				this.font.Dispose();
				this.font = null;
			}

			if ( this.selectionCommittedDelegate != null )
			{
				this.selectionCommittedDelegate = null;
			}

			base.Dispose( disposing );
		}
		#endregion // Dispose

		#region ColorStyle

		/// <summary>
		/// Determines the type/style of color palette.
		/// </summary>
		public ColorStyle ColorStyle
		{
			get
			{
				return this.colorStyle;
			}
			set
			{
				if (value == this.colorStyle)
					return;

				this.colorStyle = value;
				
				// Free the previous collection object when changing the ColorStyle.
				//
				this.colors = null;
				if (this.colorStyle == ColorStyle.WebColors)
				{
					this.colors = new WebColorsCollection();
				}
				else
				{
					this.colors = new SystemColorsCollection();
				}

				// Items are rebuilt from the new collection so item indexes keep matching the
				// collection. The Color getter relies on this by indexing colors with
				// SelectedIndex.
				this.Items.Clear();
				foreach (Color color in this.colors)
				{
					this.Items.Add(color);
				}
			}
		}
		#endregion // ColorStyle
		
		#region Base Class Overrides

		#region OnDrawItem

		/// <summary>
		/// Raises the DrawItem event
		/// </summary>
		/// <param name="e">A <see cref="DrawItemEventArgs"/> that contains the event data.</param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (this.Items.Count > 0)
			{
				switch (this.DrawMode)
				{
					case DrawMode.Normal:

						// No need to do anything, reached real quick becuase 
						// DrawItem event fires even if DrawMode == Normal.
						// Added just for disembiguation of the source code not relying
						// on the default case.
						base.OnDrawItem(e);
						break;

					case DrawMode.OwnerDrawFixed:

						// First, draw the blank background, removing the item(s) during scrolling.
						e.DrawBackground();

						bool isSelected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected);

						// Fill up a background of each item.
						if (isSelected)
						{
							e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
						}

						// A 21x9 swatch inset 2 pixels into the item. For bounds at (0,30) the
						// swatch is (2,32,21,9) and the name starts at x=27.
						Rectangle clientRectangle = new Rectangle(0, 0, 21, 9);
						clientRectangle.Offset(e.Bounds.X + 2, e.Bounds.Y + 2);

						bool isRTL = this.RightToLeft == System.Windows.Forms.RightToLeft.Yes;

						// In right-to-left layout the swatch is mirrored to the far side of the
						// item bounds.
						if ( isRTL )
							UIElementDrawParams.MirrorRect( e.Bounds, ref clientRectangle, false );

						// Items hold boxed Color values, as added in the constructor and
						// ColorStyle.
						Brush brush = Utilities.CreateSolidBrush((System.Drawing.Color)this.Items[e.Index]);
						e.Graphics.FillRectangle(brush, clientRectangle);
						brush.Dispose();
						e.Graphics.DrawRectangle(Pens.Black, clientRectangle);

						Color textColor = isSelected ? SystemColors.HighlightText : SystemColors.WindowText;

						// Tell the list to draw itselft.
						using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(textColor))
						{
							// Also when RTL modify the layout of the color items in the drop-down list
							// appropriately.
							// 
							if ( !isRTL )
								DrawUtility.DrawString( e.Graphics, ((System.Drawing.Color)this.Items[e.Index]).Name, 
									this.font, textBrush, clientRectangle.Right + 4, e.Bounds.Top );
							else
							{
								RectangleF rect = e.Bounds;
								// Reserves the swatch width plus a 4 pixel gap, and the name is
								// right-aligned into the rest.
								rect.Width -= clientRectangle.Width + 4;

								StringFormat format = StringFormat.GenericDefault;
								format.Alignment = StringAlignment.Far;

								DrawUtility.DrawString( e.Graphics, ((System.Drawing.Color)this.Items[e.Index]).Name, 
									this.font, textBrush, rect, format, GdiDrawStringFlags.GDI );
							}
						}

						base.OnDrawItem(e);
						break;

					// Do nothing both for the OnwerDraw Variable modes.
					case DrawMode.OwnerDrawVariable:
					default:
						break;
				}
			}
		}
		#endregion // OnDrawItem

		#region OnKeyDown

		/// <summary>
		/// Raises the KeyDown event and commits or rejects the selection on Enter, Space or Escape.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);

			System.Windows.Forms.Keys code = e.KeyCode;
			System.Windows.Forms.Keys keyData = e.KeyData;

			if (keyData		== System.Windows.Forms.Keys.Return	||
				keyData		== System.Windows.Forms.Keys.Space	||
				keyData		== System.Windows.Forms.Keys.Escape	)
			{
				// Escape reports the current color as rejected, while Enter and Space commit it.
				// Comparing KeyData means a key pressed with a modifier does neither.
				bool rejected = (e.KeyData == System.Windows.Forms.Keys.Escape);

				IColorPickerChildControl childControl = this as IColorPickerChildControl;

				if (childControl.SelectionCommittedDelegate != null)
				{
					childControl.SelectionCommittedDelegate(this.Color, rejected);
				}
			}
		}
		#endregion // OnKeyDown

		#endregion Base Class Overrides

		#region Color

		/// <summary>
		/// Gets the selected color in the combobox.
		/// </summary>
		public System.Drawing.Color Color
		{
			get
			{
				// With no selection, White is reported.
				if (this.SelectedIndex != -1)
				{
					return this.colors[this.SelectedIndex];
				}
				else
				{
					return System.Drawing.Color.White;
				}
			}
			set
			{
				// Matched by Name, not by ARGB value. When no name matches, the selection is left
				// unchanged.
				for (int i=0; i < this.colors.Count; i++)
				{
					if (this.colors[i].Name == value.Name)
					{
						this.SelectedIndex = i;
						return;
					}
				}
			}		
		}

		#endregion // Color

		#region Items

		/// <summary>
		/// Collection of the items in the combobox control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public new System.Windows.Forms.ListBox.ObjectCollection Items
		{
			get
			{
				return base.Items;
			}
		}
		#endregion // Items

		#region ItemHeight Override

		/// <summary>
		/// Overridden. Hides the property from design time.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override int ItemHeight
		{
			get
			{
				return base.ItemHeight;
			}
			set
			{
				base.ItemHeight = value;
			}
		}
		#endregion // ItemHeight Override
	
		#region IColorPickerChildControl Interface Implementation

		bool IColorPickerChildControl.ProcessKey(Keys keyData)
		{
			// return value specifies whether the key was processed
			bool wasKeyProcessed = false;

			switch (keyData)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
				{
					bool backwardsKey = keyData == Keys.Up || keyData == Keys.Left;

					int oldIndex = this.SelectedIndex;
					// Clamped to the list. Up at index 0 gives -1, which clamps to 0, and Down at
					// the last item stays put. With no selection, Down selects index 0. On an
					// empty list the result is -1.
					int newIndex = backwardsKey ? oldIndex - 1 : oldIndex + 1;

					newIndex = Math.Max(newIndex, 0);
					newIndex = Math.Min(newIndex, this.Items.Count - 1);

					this.SelectedIndex = newIndex; 

					wasKeyProcessed = true;
					break;
				}
			}

			return wasKeyProcessed;
		}

		#region SelectionCommittedDelegate

		ColorPickerControlSelectionCommittedDelegate
			IColorPickerChildControl.SelectionCommittedDelegate
		{
			get
			{
				return this.selectionCommittedDelegate;
			}
			set
			{
				this.selectionCommittedDelegate = value;
			}
		}
		private ColorPickerControlSelectionCommittedDelegate selectionCommittedDelegate;

		#endregion SelectionCommittedDelegate

		#endregion // IColorPickerChildControl Interface Implementation
		private int CalculateItemHeight()
		{
			System.Drawing.Graphics g = null;
			try
			{
				g = DrawUtility.GetCachedGraphics( this );
				// "Wj" covers both the ascender and the descender height of the font.
				int retItemHeight = (int)DrawUtility.MeasureString( g, "Wj", font ).Height;

				if ( this.TouchMetricsEnabled )
				{
					// With touch metrics on, rows are never shorter than the touch size for
					// infrequently used elements.
					int minHeight = TouchUtilities.GetTouchElementSize( TouchElementSizes.InfrequentUse ).Height;
					retItemHeight = Math.Max( retItemHeight, minHeight );
				}

				return retItemHeight;
			}
			finally
			{
				// The cached graphics are released even when measuring throws.
				if ( g != null )
					DrawUtility.ReleaseCachedGraphics( g );
			}
		}

		internal bool TouchMetricsEnabled
		{
			get
			{
				return this.touchMetricsEnabled;
			}
			set
			{
				if ( this.touchMetricsEnabled == value )
					return;

				this.touchMetricsEnabled = value;
				// The row height depends on this flag, so it is measured again whenever the flag
				// changes.
				this.ItemHeight = this.CalculateItemHeight();
			}
		}
	}
	#endregion // ColorListBox class
}
