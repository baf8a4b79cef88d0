using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;
using System.Text;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Control designed to facilitate the picking of a foreground and background color.
	/// </summary>
	[ToolboxItem(false)]
	[DefaultEvent("Click")]
	[DefaultProperty("SelectedForeColor")]
	public class ColorSelector : System.Windows.Forms.Control
	{
		#region Members

		private Cursor colorSelectorCursor;
		private System.ComponentModel.IContainer components;
		private Color selectedForeColor = Color.Black;
		private Color selectedBackColor = Color.White;
		private int colorBoxWidth = DEFAULT_COLOR_BOX_WIDTH;
		private bool showToolTips = true;
		private bool includeKnownColors = true;
		private Infragistics.Win.UltraWinScrollBar.UltraScrollBar ultraScrollBar1;
		private List<Color> palette;
		private bool autoSize = true;
		private bool acceptsFocus = true;
		private const int DEFAULT_COLOR_BOX_WIDTH = 16;
		private CustomColorCollection userDefinedColors;
		private int currentRow;
		private ToolTip toolTip1;
		private System.Windows.Forms.Timer mouseLatencyTimer;
		private ColorsCollectionBase customPalette;
		private bool updatingUserDefinedColors = false;
		private MouseButtons lastMouseDownButton;
		private int activeColorIndex = -1;
		private bool useAppStyling = true;
		private ColorSelectorMetrics metrics;

		/// <summary>
		/// Occurs when the selected foreground or background color changes.
		/// </summary>
		public event ColorSelectedEventHandler ColorSelected;
		/// <summary>
		/// Occurs when a color in the selector has been clicked.
		/// </summary>
		public event System.EventHandler ColorClicked;

		private ColorSelectorMode colorSelectorMode;

		#endregion //Members

		/// <summary>
		/// Designer-created initialization constructor
		/// </summary>
		public ColorSelector()
		{
			InitializeComponent();
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlColors_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlColors_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlColors_MouseMove);
			this.MouseLeave += new System.EventHandler(this.pnlColors_MouseLeave);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colorSelector_KeyDown);

			// Load the cursor from the embedded resource.
			Type parentType = typeof(UltraControlBase);
			System.IO.Stream cursorStream =
				parentType.Module.Assembly.GetManifestResourceStream(
					parentType, "UltraImageEditor.Cursors.ColorSelector.cur");
			// The stream is closed once the cursor has been built, and the cursor is disposed in
			// Dispose.
			this.colorSelectorCursor = new Cursor(cursorStream);
			cursorStream.Close();

			this.palette = new List<Color>(256);
			RefreshPalette();
			
			this.SetStyle(ControlStyles.UserPaint 
				| ControlStyles.UserMouse 
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer,
				true);
			this.ultraScrollBar1.Appearance.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.colorSelectorCursor != null)
				{
					// The cursor and the tooltip are not in the components container, so they are
					// disposed separately.
					this.colorSelectorCursor.Dispose();
					this.colorSelectorCursor = null;
				}
				if (this.toolTip1 != null)
				{
					this.toolTip1.Dispose();
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ultraScrollBar1 = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
			this.mouseLatencyTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			//
			// ultraScrollBar1
			//
			this.ultraScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.ultraScrollBar1.Location = new System.Drawing.Point(133, 0);
			this.ultraScrollBar1.Name = "ultraScrollBar1";
			this.ultraScrollBar1.NonAutoSize = new System.Drawing.Size(17, 320);
			this.ultraScrollBar1.ScrollBarInfo.Enabled = true;
			this.ultraScrollBar1.ScrollBarInfo.LargeChange = 1;
			this.ultraScrollBar1.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.ultraScrollBar1.Size = new System.Drawing.Size(17, 220);
			this.ultraScrollBar1.TabIndex = 0;
			this.ultraScrollBar1.ValueChanged += new System.EventHandler(this.ultraScrollBar1_ValueChanged);
			//
			// mouseLatencyTimer
			//
			this.mouseLatencyTimer.Interval = 250;
			this.mouseLatencyTimer.Tick += new System.EventHandler(this.mouseLatencyTimer_Tick);
			//
			// ColorSelector
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.ultraScrollBar1});
			this.Name = "ColorSelector";
			this.Size = new System.Drawing.Size(150, 220);
			this.ResumeLayout(false);
		} 
		#endregion 

		// Called by RefreshPalette.
		//
		private void InitializeDefaultPalette( bool includeKnownColors )
		{
			if (null != this.palette)
			{
				this.palette.Clear();

				// A custom ColorPalette replaces the whole generated set, and its colours are
				// copied in their own order.
				if (null == this.ColorPalette)
				{
					// The default palette uses 33 distinct values through the
					// visible spectrum and uses 8 values through the overall
					// gray spectrum.
					Color[] visibleColors = new Color[33];

					this.palette.Add(Color.FromArgb(255, 255, 255));
					this.palette.Add(Color.FromArgb(219, 219, 219));
					this.palette.Add(Color.FromArgb(182, 182, 182));
					this.palette.Add(Color.FromArgb(146, 146, 146));
					this.palette.Add(Color.FromArgb(109, 109, 109));
					this.palette.Add(Color.FromArgb(73, 73, 73));
					this.palette.Add(Color.FromArgb(36, 36, 36));
					this.palette.Add(Color.FromArgb(0, 0, 0));

					// Hues are spaced 256 / 33 ≈ 7.76 apart. Hue indices run from 0 up to (int)(32
					// * 7.76) = 248.
					float hueIncrement = 256.0f / visibleColors.Length;

					for (int i = 0; i < visibleColors.Length; i++)
						visibleColors[i] = ColorHandler.HSVtoColor(
							(int)(i * hueIncrement), 
							255, 
							255);

					// Load the palette in the proper order.
					//
					foreach (Color visibleColor in visibleColors)
					{
						// The HSV to Color was dithering the color so we need to use 
						// the correct color from the visibleColor.
						//
						Color currentColor = Color.FromArgb((int)visibleColor.R, (int)visibleColor.G, (int)visibleColor.B);

						ColorHandler.RGB rgb = new ColorHandler.RGB(currentColor.R, currentColor.G, currentColor.B);
						ColorHandler.HSV hsv = ColorHandler.RGBtoHSV(rgb);

						// Each hue contributes 8 swatches. The first is the full-value colour,
						// then values 224, 192, 160, 128, 96, 64 and 32. The value of 0 is
						// computed last but never added. With the 8 greys, the default palette
						// holds 8 + 33 * 8 = 272 colours.
						for (int i = 7; i >= 0; i--)
						{
							this.palette.Add(currentColor);
							hsv.value = 32*i;
							currentColor = ColorHandler.HSVtoColor(hsv);
						} 
					}
				}
				else
				{
					foreach (Color color in this.ColorPalette)
					{
						this.palette.Add(color);
					}
				}

				// The known colors are added after the palette colors.
				if (includeKnownColors)
				{
					Array knownColors = System.Enum.GetValues(typeof(KnownColor));

					// The last value that GetValues returns is not added here.
					for (int i = 0; i < knownColors.GetLength(0) - 1; i++)
					{
						KnownColor knownColor = (KnownColor)knownColors.GetValue(i);

						this.palette.Add(Color.FromKnownColor(knownColor));
					}
				}
			}
		}

		private void UpdatePaletteWithUserDefinedColors()
		{
			// If there are any user defined colors, append them to the palette.
			if (this.userDefinedColors != null && ((System.Collections.CollectionBase)userDefinedColors).Count > 0)
			{
				for (int i = 0; i < ((System.Collections.CollectionBase)userDefinedColors).Count; i++)
				{
					this.palette.Add(userDefinedColors[i]);
				}
			}
		}

		private void RefreshPalette()
		{
			bool includeKnownColors = this.includeKnownColors;

			this.InitializeDefaultPalette(includeKnownColors);

			// If there are any user defined colors, append them to the palette.
			//
			this.UpdatePaletteWithUserDefinedColors();

			this.Invalidate();
			this.RecalculateScrollInfo();
		}


		private void RecalculateScrollInfo()
		{
			// When the palette is empty we want to disable the scrollbar.
			//
			if (null != this.palette && null != this.ultraScrollBar1)
			{
				int paletteCount = this.palette.Count;

				// use the resolved scrollbar width
				int scrollBarWidth;
				if (this.ultraScrollBar1 != null)
				{
					ScrollBarLook sbl = this.ultraScrollBar1.HasScrollBarInfo ? this.ultraScrollBar1.ScrollBarInfo.GetScrollBarLookIfAllocated() : null;
					scrollBarWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved(sbl, this.ultraScrollBar1.ComponentRole);
				}
				else
				{
					scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
				}

				int width = this.Width - scrollBarWidth;
				int height = this.Height;
				// Example: a width of 150 minus a 17-pixel scrollbar leaves 133, and 133 / 16 = 8
				// columns. A palette of 272 colours then needs 34 rows. A height of 220 shows 13
				// rows, so the scrollbar range becomes 0 to 21.
				int columns = width / this.colorBoxWidth;
				int totalRows = (int) Math.Ceiling((float)paletteCount/(float)columns);
				int visibleRows = height / this.colorBoxWidth;

				if (visibleRows >= totalRows)
				{
					// To properly disable the control we need to set the value of the scrollbar
					// to the minimum
					//
					this.ultraScrollBar1.Minimum = 0;
					this.ultraScrollBar1.Maximum = 0;
					
					this.ultraScrollBar1.Enabled = false;
				}
				else
				{
					ultraScrollBar1.Enabled = true;

					// LargeChange equals the number of visible rows, so a page step moves by a
					// full screen of rows.
					ultraScrollBar1.Initialize(0, totalRows - 1, 1, visibleRows);
				}
			}
			else if (null != this.ultraScrollBar1)
			{
				// Deal with the empty collection
				//
				this.ultraScrollBar1.Minimum = 0;
				this.ultraScrollBar1.Maximum = 0;
					
				this.ultraScrollBar1.Enabled = false;
			}

			// currentRow is kept in step with Value, which may have been clamped by the new range.
			if (null != this.ultraScrollBar1)
				this.currentRow = this.ultraScrollBar1.Value;
		}

		/// <summary>
		/// Gets the color from the location that corresponds to the specified
		/// point.
		/// </summary>
		/// <param name="x">X-coordinate</param>
		/// <param name="y">Y-coordinate</param>
		/// <returns>Color from location corresponding to specified point.</returns>
		public System.Drawing.Color GetColorFromPoint(int x, int y)
		{
			return this.GetColorFromPoint(new Point(x, y));
		}

		/// <summary>
		/// Gets the color from the location that corresponds to the specified
		/// point.
		/// </summary>
		/// <param name="point">Coordinate of desired color.</param>
		/// <returns>Color from location corresponding to specified point.</returns>
		public System.Drawing.Color GetColorFromPoint(Point point)
		{
			int i = this.GetIndexFromPoint(point);

			return this.GetColorFromIndex(i);
		}

		/// <summary>
		/// Adds a color to the user defined colors and to the end of the palette.
		/// </summary>
		/// <param name="color"></param>
		public void AddColorToPalette(Color color)
		{
			CustomColorCollection colors = this.UserDefinedColors;
			// Duplicates are compared by ARGB value, so a named colour and an unnamed colour with
			// the same value count as the same colour.
			for (int i = 0; i < ((System.Collections.CollectionBase)colors).Count; i++)
			{
				if (colors[i].ToArgb() == color.ToArgb())
					return;
			}

			// Changing the collection fires OnUserDefinedColorsChanged which 
			// calls RefreshPalette. We need to add the color ourself.
			//
			this.updatingUserDefinedColors = true;

			try
			{
				colors.Add(color);
			}
			finally
			{
				this.updatingUserDefinedColors = false;
			}

			// add it to the end of the palette - the current method of building 
			// palette is dependant upon the static color - so we can't update it dynamically there
			this.palette.Add(color);
			this.Invalidate();
			this.RecalculateScrollInfo();	
		}


		private void pnlColors_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (null != this.palette)
			{
				Graphics g = e.Graphics;

				int colorsAcross = Metrics.ColorsAcross;
				int startIndex = Metrics.StartIndex;
				int endIndex = Metrics.EndIndex;

				int index = startIndex;
				int row = 0;
				Pen p = new Pen(SystemColors.ControlDark);
				int column = 0;
				bool complete = false;

				// Painting stops early once the palette runs out, so a short last row leaves the
				// rest of the grid unpainted.
				while (index <= endIndex && !complete)
				{
					column = 0;
					while (column < colorsAcross)
					{
						if (index >= this.palette.Count)
						{
							complete = true;
							break;
						}
						else
						{
							// The border is drawn on the full box, and the fill is inset one pixel
							// so the border's top and left edges stay visible.
							Rectangle r = new Rectangle(column * this.colorBoxWidth, 
								row * this.colorBoxWidth, 
								this.colorBoxWidth, 
								this.colorBoxWidth);

							g.DrawRectangle(p, r);
							r.Offset(1, 1);
							r.Width -= 1;
							r.Height -= 1;
							g.FillRectangle(new SolidBrush((Color)this.palette[index]), r);

							// Single-select mode marks the active swatch with a focus rectangle
							// drawn two pixels inside the fill.
							if ( IsSingleSelectMode && index == ActiveColorIndex)
							{
								r.Inflate(-2, -2);
								ControlPaint.DrawFocusRectangle(g, r, Color.Empty, (Color)this.palette[index]);
							}

							index += 1;
						}
						column += 1;
					}
					row += 1;
				}

				p.Dispose();
			}
		}

		private void ultraScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			if (null != this.toolTip1)
				this.toolTip1.Hide();

			this.currentRow = this.ultraScrollBar1.Value;
			this.Invalidate();
		}

		private void pnlColors_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (null != this.toolTip1)
				this.toolTip1.ToolTipText = string.Empty;

			if (!this.IsSingleSelectMode)
			{
				if ((e.Button == MouseButtons.Left) || (e.Button == MouseButtons.Right))
				{
					Color c = this.GetColorFromPoint(e.X, e.Y);

					if ( c == Color.Empty )	return;

					if (e.Button == MouseButtons.Left)
						this.SelectedForeColor = c;
					else
						this.SelectedBackColor = c;

					// Fire the ColorClicked event as well
					FireColorClicked();
				} 
				return;
			} 

			if (e.Button == MouseButtons.Left)
			{
				int index = this.GetIndexFromPoint(e.X, e.Y);

				if (index != -1)
				{
					this.ActiveColorIndex = index;
					FireColorClicked();
				} 
			} 
		}

		private void mouseLatencyTimer_Tick(object sender, System.EventArgs e)
		{
			Point cursorOnPanel = System.Windows.Forms.Cursor.Position;

			cursorOnPanel = this.PointToClient(cursorOnPanel);

			Color c = this.GetColorFromPoint(cursorOnPanel);

			if (!c.IsEmpty)
			{
				Array knownColors = System.Enum.GetValues(typeof(KnownColor));
				string name = null;
				if (null != knownColors)
				{
					for (int i = 0; i < knownColors.GetLength(0); i++)
					{
						Color knownColor = Color.FromKnownColor((KnownColor)knownColors.GetValue(i));

						// System colours are skipped, so a swatch is named after a non-system
						// known colour with the same ARGB. The first such colour in enum order
						// gives the name.
						if (knownColor.IsSystemColor)
							continue;

						if (knownColor.R == c.R &&
							knownColor.G == c.G &&
							knownColor.B == c.B &&
							knownColor.A == c.A)
						{
							name = knownColor.Name;

							// No reason to keep looking since we've found a color.
							//
							break;
						}
					}
				}

				// Without a match, the tooltip shows only the RGB triple, for example "(12, 34,
				// 56)". Alpha is not shown.
				string colorString = String.Format("({0}, {1}, {2})", c.R, c.G, c.B);

				if (name == null)
				{
					name = colorString;
				}
				else
				{
					StringBuilder builder = new StringBuilder(name.Length + colorString.Length);
					builder.Append(name);
					builder.Append(" ");
					builder.Append(colorString);
					name = builder.ToString();
				}

				if (null == this.toolTip1)
					this.toolTip1 = new ToolTip(this);

				this.toolTip1.ToolTipText = name;
				this.toolTip1.InitialDelay = 0;

				this.toolTip1.Show();

				// The timer is stopped after the tip is shown, so it is not re-shown until the
				// mouse moves again.
				this.mouseLatencyTimer.Enabled = false;
			} 
		}

		private void pnlColors_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.showToolTips)
			{
				// Don't call stop to clear any missed ticks
				// because if the control's lost focus this can
				// throw an exception
				this.mouseLatencyTimer.Enabled = false;
				this.mouseLatencyTimer.Enabled = true;
			} 
		}

		private void pnlColors_MouseLeave(object sender, System.EventArgs e)
		{
			// Don't call stop to clear any missed ticks
			// because if the control's lost focus this can
			// throw an exception
			this.mouseLatencyTimer.Enabled = false;
			if (null != this.toolTip1)
				this.toolTip1.Hide();
		}


		private void OnCustomColorPaletteChanged( object sender, System.EventArgs e )
		{
			this.RefreshPalette();
		}

		private void OnUserDefinedColorsChanged( object sender, System.EventArgs e )
		{
			if ( this.updatingUserDefinedColors == false )
				this.RefreshPalette();
		}

		#region Public Properties

		/// <summary>
		/// Gets/sets the foreground color selected.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color SelectedForeColor
		{
			get
			{
				return this.selectedForeColor;
			}
			set
			{
				// Added this check so we don't repeatedly send out events
				// in the dropdown
				if (this.selectedForeColor == value)
					return;

				// Don't use Color.Empty since not everyone can use transparent.
				//
				if (value.IsEmpty && !this.IsSingleSelectMode)
					throw new ArgumentException();

				this.selectedForeColor = value;

				if (this.IsSingleSelectMode)
				{
					// GetIndexFromColor returns -1 for a colour that is not in the palette. In
					// that case no swatch is marked and nothing is scrolled.
					int newActiveIndex = GetIndexFromColor(this.selectedForeColor);
					this.activeColorIndex = newActiveIndex;
					
					// We should make sure the color is visible in the selector because the
					// color could have been changed elsewhere.
					//
					if (activeColorIndex >= 0 && activeColorIndex < this.palette.Count)
						this.ScrollColorIntoView(activeColorIndex);

					this.RefreshDisplay();
				}

				// This is raised after the state change, so handlers read the new colour from the
				// control too.
				if (this.ColorSelected != null)
				{
					ColorSelectedEventArgs e = new ColorSelectedEventArgs(value, ImageEditColorType.ForeColor);
					this.ColorSelected(this, e);
				}
			}
		}

		/// <summary>
		/// Gets/sets the background color selected.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Color SelectedBackColor 
		{
			get
			{
				return this.selectedBackColor;
			}
			set
			{
				// Added this check so we don't repeatedly send out events
				// in the dropdown
				if (this.selectedBackColor == value)
					return;

				// Don't use Color.Empty since not everyone can use transparent.
				//
				if (value.IsEmpty)
					throw new ArgumentException();

				this.selectedBackColor = value;

				if (this.ColorSelected != null)
				{
					ColorSelectedEventArgs e = new ColorSelectedEventArgs(value, ImageEditColorType.BackColor);
					this.ColorSelected(this, e);
				}
			}
		}

		/// <summary>
		/// The size of the individual boxes displaying colors.
		/// </summary>
		[DefaultValue(DEFAULT_COLOR_BOX_WIDTH)]
		public int ColorBoxWidth 
		{
			get
			{
				return this.colorBoxWidth;
			}
			set
			{
				if (value == this.colorBoxWidth)
					return;

				// Don't allow a value less than the minimum size for a color box.
				//
				if (value < 4)
					throw new ArgumentOutOfRangeException("value", value, "The 'ColorBoxWidth' must be at least 4.");
				
				this.colorBoxWidth = value;

				// Skip this if we're not created.
				//
				if (this.Created && this.AutoSize)
				{
					this.SetBoundsCore(this.Left, this.Top, this.Width, this.Height,BoundsSpecified.Size);
				}

				// Perform the invalidate if the handle has been created.
				//
				if (this.IsHandleCreated)
					this.Invalidate(true);

				this.RecalculateScrollInfo();
			}
		}

		/// <summary>
		/// Whether or not the control is to display tool tips with information about the
		/// color currently under the cursor.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowToolTips 
		{
			get
			{
				return this.showToolTips;
			}
			set
			{
				if (value == this.showToolTips)
					return;

				this.showToolTips = value;

				if (!value && this.mouseLatencyTimer != null)
					this.mouseLatencyTimer.Enabled = false;
			}
		}

		/// <summary>
		/// Provides a custom set of colors with which to build the palette shown in the control.
		/// If a palette is specified here, then the default set of colors will not be displayed.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public Infragistics.Shared.ColorsCollectionBase ColorPalette
		{
			get
			{
				return this.customPalette;
			}
			set
			{
				// Skip this if we didn't change.
				//
				if (value == this.customPalette)
					return;

				// The handler is moved from the old collection to the new one, so edits to a
				// replaced palette no longer rebuild this one.
				CustomColorCollection existingColors = this.customPalette as CustomColorCollection;

				if ( null != existingColors )
				{
					existingColors.CollectionChanged -= new EventHandler( this.OnCustomColorPaletteChanged );
				}

				this.customPalette = value;
				
				CustomColorCollection colors = value as CustomColorCollection;

				if ( null != colors )
				{
					colors.CollectionChanged += new EventHandler( this.OnCustomColorPaletteChanged );
				}

				this.RefreshPalette();
			}
		}
		/// <summary>
		/// Whether or not all colors known by the .NET Framework should be included at the
		/// end of the palette. Default is true.
		/// </summary>
		[DefaultValue(true)]
		public bool IncludeKnownColors 
		{
			get
			{
				return this.includeKnownColors;
			}
			set
			{
				// Are we actually being changed?
				//
				if (this.includeKnownColors == value)
					return;

				this.includeKnownColors = value;

				this.RefreshPalette();
			}
		}

		/// <summary>
		/// Gets the list of customized colors from the user.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CustomColorCollection UserDefinedColors
		{
			get
			{
				if (this.userDefinedColors == null)
				{
					// The collection is created lazily, and its change handler is attached only
					// once, here.
					this.userDefinedColors = new CustomColorCollection();
					this.userDefinedColors.CollectionChanged += new EventHandler(OnUserDefinedColorsChanged);
				}

				return this.userDefinedColors;
			}
			
		}

		protected bool ShouldSerializeUserDefinedColors()
		{
			return userDefinedColors != null && ((System.Collections.CollectionBase)userDefinedColors).Count > 0;
		}

		/// <summary>
		/// Resets the UserDefinedColors collection
		/// </summary>
		public void ResetUserDefinedColors()
		{
			if (userDefinedColors != null)
				((System.Collections.CollectionBase)userDefinedColors).Clear();
		}

		#endregion //Public Properties
		#region Base Class Overrides

		#region AutoSize
		/// <summary>
		/// Whether or not to automatically size the control to fit the current information.
		/// </summary>
		[DefaultValue(true)]
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool AutoSize 
		{
			get
			{
				return this.autoSize;
			}
			set
			{
				if (this.autoSize == value)
					return;

				this.autoSize = value;

				// Skip this if we're not created.
				//
				if (value && this.Created)
					this.SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size);

				this.OnAutoSizeChanged(EventArgs.Empty);
			}
		}

		#endregion //AutoSize

		#region AcceptsFocus
		/// <summary>
		/// Whether or not to the control should be able to accept focus when it is clicked.
		/// </summary>
		[DefaultValue(true)]
		public bool AcceptsFocus 
		{
			get
			{
				return this.acceptsFocus;
			}
			set
			{
				// Are we actually being changed?
				//
				if (this.acceptsFocus == value)
					return;

				this.acceptsFocus = value;

				this.SetStyle(ControlStyles.Selectable, value);

				// This only is necessary if the handle is created.
				//
				if (this.IsHandleCreated)
					this.UpdateStyles();
			}
		}

		#endregion //AcceptsFocus

		#region GetPreferredSize
		/// <summary>
		/// Calculate the preferred size of the control.
		/// </summary>
		/// <param name="proposedSize"></param>
		public System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
		{
			// try to determine reasonable dimensions based upon colorbands and width
			int width = proposedSize.Width;
			int height = proposedSize.Height;

			int scrollWidth;
			if (this.ultraScrollBar1 != null)
			{
				ScrollBarLook sbl = this.ultraScrollBar1.HasScrollBarInfo ? this.ultraScrollBar1.ScrollBarInfo.GetScrollBarLookIfAllocated() : null;
				scrollWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved(sbl, this.ultraScrollBar1.ComponentRole);
			}
			else
			{
				scrollWidth = SystemInformation.VerticalScrollBarWidth;
			}

			// determine a reasonable number of columns to use based upon width
			int columns = Math.Max(1,(width - scrollWidth) / this.colorBoxWidth);

			// get a temp count in case the palette is null
			int temp = this.palette == null ? DEFAULT_COLOR_BOX_WIDTH : this.palette.Count;

			// width of the whole columns that fit, and the width with one more column
			int singleColumnWidth = columns * this.colorBoxWidth + scrollWidth;
			int doubleColumnWidth = Math.Min(columns+1, temp) * this.colorBoxWidth + scrollWidth;

			// Example with a proposed width of 150, a 17-pixel scrollbar and 16-pixel boxes: 8
			// columns need 145 pixels. Since 150 ≤ 145 + 8, the width snaps to 146 rather than
			// growing to a ninth column.
			if (width <= (singleColumnWidth + (this.colorBoxWidth / 2)))
			{
				width = singleColumnWidth + 1;
			}
			else
			{
				width = doubleColumnWidth + 1;
				columns ++;
			}

			int rows = height / this.colorBoxWidth;

			// visible height of the whole rows that fit, at least one row
			int visibleHeight = Math.Max(1, rows) * this.colorBoxWidth;
			int hiddenHeight = visibleHeight + this.colorBoxWidth;

			// if less than half a row is left over, drop it; otherwise
			// show the extra row completely
			if (height < (visibleHeight + (this.colorBoxWidth / 2)))
			{
				height = visibleHeight + 1;
			}
			else
			{
				height = hiddenHeight + 1;
			}

			// return the calculated size
			return new Size(width, height);
		}
		#endregion //GetPreferredSize

		#region OnResize
		/// <summary>
		/// Handling any resizing necessary.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			this.RecalculateScrollInfo();

			// Refreshing here sometimes causes flickering depending how the control is resized.
			//
			if (this.IsHandleCreated)
				this.Invalidate();

			base.OnResize(e);
		}

		#endregion //OnResize

		#region DefaultSize
		/// <summary>
		/// Gets the default initial size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// Vista changes the scroll bar width so the default size should be obtained 
				// from the scrollbar.
				//
				int scrollWidth;
				if (this.ultraScrollBar1 != null)
				{
					ScrollBarLook sbl = this.ultraScrollBar1.HasScrollBarInfo ? this.ultraScrollBar1.ScrollBarInfo.GetScrollBarLookIfAllocated() : null;
					scrollWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved(sbl, this.ultraScrollBar1.ComponentRole);
				}
				else
				{
					scrollWidth = SystemInformation.VerticalScrollBarWidth;
				}

				// The default size is 8 columns of default boxes plus the scrollbar. The height of
				// 192 equals 12 rows of 16 pixels.
				return new Size((8 * DEFAULT_COLOR_BOX_WIDTH) + scrollWidth, 192);
			}
		}

		#endregion //DefaultSize

		#region SetBoundsCore
		/// <summary>
		/// This member overrides <see cref="Control.SetBoundsCore"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Only size changes are snapped. Location-only changes pass through unchanged, and
			// nothing is snapped before the control is created.
			if (this.AutoSize && this.Created && 
				 ((specified & BoundsSpecified.Size) != 0))
			{
				Size preferred = this.GetPreferredSize(new Size(width, height));
				width = preferred.Width;
				height = preferred.Height;
			}

			base.SetBoundsCore (x, y, width, height, specified);
		}
		#endregion //SetBoundsCore
		#region OnCreateControl
		/// <summary>
		/// This member overrides <see cref="Control.OnCreateControl"/>.
		/// </summary>
		protected override void OnCreateControl()
		{
			// AutoSize snapping is skipped in SetBoundsCore before creation, so it is applied once
			// here.
			if (this.AutoSize)
				this.SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size);

			base.OnCreateControl();
		}
		#endregion //OnCreateControl
		#region OnMouseWheel
		/// <summary>
		/// This member overrides <see cref="Control.OnMouseWheel"/>.
		/// </summary>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			if (this.ultraScrollBar1 != null)
			{
				// Only change position if cursor is over control!
				if (this.ClientRectangle.Contains(e.X, e.Y))
				{
					// Each wheel event moves one row, whatever the delta's size. The row stays
					// within Minimum and MaximumDragValue.
					if (e.Delta > 0 && this.ultraScrollBar1.Value > this.ultraScrollBar1.Minimum)
						this.ultraScrollBar1.Value--;
					else if (e.Delta < 0 && this.ultraScrollBar1.Value < this.ultraScrollBar1.MaximumDragValue)
						this.ultraScrollBar1.Value++;
				}
			}

			base.OnMouseWheel(e);
		}
		#endregion // OnMouseWheel
		#region Cursor
		public override Cursor Cursor
		{
			get
			{
				// The colour-picker cursor is used only in the two-colour mode, when the control
				// is enabled and outside the designer.
				if (this.Enabled && (this.colorSelectorCursor != null) && 
					(this.DesignMode == false) && this.IsSingleSelectMode == false)
					return this.colorSelectorCursor;
				else
					return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		#endregion // Cursor
		#region OnDoubleClick
		/// <summary>
		/// This member overrides <see cref="Control.OnDoubleClick"/>.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			// Double-click arguments carry no button, so the button from the preceding MouseDown
			// decides whether the fore or back colour is edited. Other buttons do nothing.
			if (this.lastMouseDownButton != MouseButtons.Left &&
				this.lastMouseDownButton != MouseButtons.Right)
				return;

			this.ShowColorChooserDialog(this.lastMouseDownButton == MouseButtons.Left);

			base.OnDoubleClick(e);
		}
		#endregion //OnDoubleClick
		#region OnMouseDown
		/// <summary>
		/// This member overrides <see cref="Control.OnMouseDown"/>.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.lastMouseDownButton = e.Button;

			base.OnMouseDown(e);
		}
		#endregion //OnMouseDown

		#endregion //Base Class Overrides
		#region Selection Support

		#region ColorSelectorMode
		/// <summary>
		/// Gets/sets the operating mode of the control. <b>Note:</b> When 
		/// <see cref="Infragistics.Win.ColorSelectorMode.Single"/> is used, the 
		/// control displays the selected color. When set to 
		/// <see cref="Infragistics.Win.ColorSelectorMode.Multi"/>, the control
		/// is in standard mode and allows the user to select two colors - one for
		/// the foreground, and one for the background.
		/// </summary>
		[DefaultValue(ColorSelectorMode.Multi)]
		public ColorSelectorMode ColorSelectorMode
		{
			get
			{
				return this.colorSelectorMode;
			}
			set
			{
				this.colorSelectorMode = value;
				// Only the display is refreshed. The active index is not recomputed when the mode
				// changes.
				this.RefreshDisplay();
			}
		}
		#endregion // ColorSelectorMode

		#region UseAppStyling
		/// <summary>
		/// Gets/sets a value indicating whether element level color using
		/// <see cref="Infragistics.Win.AppStyling"/> should be used when 
		/// displaying the UI elements.
		/// </summary>
		[ DefaultValue(true) ]
		public bool UseAppStyling
		{
			get
			{
				return useAppStyling;
			}
			set
			{
				useAppStyling = value;
			}
		}
		#endregion // UseAppStyling

		#region ContainsColor
		/// <summary>
		/// Gets a value indicating whether the specified color is within the
		/// colors currently loaded into this control.
		/// </summary>
		/// <param name="color">Color to evaluate</param>
		/// <returns>A boolean indicating whether the color was found in the 
		/// color collection.</returns>
		public bool ContainsColor(Color color)
		{
			return GetIndexFromColor(color) != -1;
		}
		#endregion // ContainsColor
		#region Internal Properties
		// Gets/Sets the currently selected color index
		private int ActiveColorIndex
		{
			get
			{
				return activeColorIndex;
			}
			set
			{
				// The new index is stored before SelectedForeColor is set. The setter then finds
				// the same colour at the same index through the fast path in GetIndexFromColor,
				// rather than at a later duplicate. An index outside the palette becomes -1, and
				// its colour is Color.Empty. Single-select mode accepts Color.Empty as the fore
				// colour.
				if (this.activeColorIndex == value) return;

				if (value < -1 || value >= this.palette.Count)
					value = -1;

				activeColorIndex = value;
				this.SelectedForeColor = GetColorFromIndex(this.ActiveColorIndex);

				// We should make sure the color is visible in the selector because the
				// color could have been changed elsewhere.
				//
				this.ScrollColorIntoView(activeColorIndex);

				this.RefreshDisplay();
			}
		}

		// Determines whether this control is operating in single color mode
		private bool IsSingleSelectMode
		{
			get
			{
				return this.ColorSelectorMode == ColorSelectorMode.Single;
			}
		}

		// Gets the metrics helper, creating it on first use
		private ColorSelectorMetrics Metrics
		{
			get
			{
				if (this.metrics == null)
					this.metrics = new ColorSelectorMetrics(this);

				return this.metrics;
			}
		}

		#endregion //Internal Properties
		#region Metrics

		// Private class so we can reference the controls metrics
		// consistently.
		//
		private class ColorSelectorMetrics
		{
			private ColorSelector colorSelector = null;

			public ColorSelectorMetrics(ColorSelector colorSelector)
			{
				this.colorSelector = colorSelector;
			}

			public int AvailableWidth
			{
				get
				{
					return this.colorSelector.Width - (this.colorSelector.Contains(this.colorSelector.ultraScrollBar1) ? this.colorSelector.ultraScrollBar1.Width : 0);
				}
			}
			public int ColorsAcross
			{
				get
				{
					return this.AvailableWidth / this.colorSelector.colorBoxWidth;
				}
			}
			
			public int StartIndex
			{
				get
				{
					return this.colorSelector.currentRow * this.ColorsAcross;
				}
			}
			
			public int EndIndex
			{
				get
				{
					// Rows are counted from the height minus one, and a partly visible last row
					// still counts. With a height of 220 and 16-pixel boxes, 219 / 16 = 13 with 11
					// pixels left over, so 14 rows are painted from StartIndex.
					int rows = (this.colorSelector.Height - 1) / this.colorSelector.colorBoxWidth;

					int visiblePixels = (this.colorSelector.Height - 1) % this.colorSelector.colorBoxWidth;

					if (visiblePixels > 0)
						rows++;

					return this.StartIndex + (rows * this.ColorsAcross);
				}
			}

			// This is used to support the Single Select mode.
			// We want to scroll into view the last fully visible color.
			public int LastFullyVisibleIndex
			{
				get
				{
					// Only whole rows count here, so the partial bottom row never counts as
					// visible. With a height of 220, 8 across and StartIndex 0, this gives 13
					// rows, and the last fully visible index is 103.
					int rows = (this.colorSelector.Height-1) / this.colorSelector.colorBoxWidth;

					int result = this.StartIndex + (rows * this.ColorsAcross) - 1;

					if (result >= this.colorSelector.palette.Count)
						result = this.colorSelector.palette.Count - 1;

					return result;
				}
			}

			// Returns the number of color boxes in the last row in the palette.
			// 
			private int LastRowColorBoxCount 
			{
				get
				{
					// This is the length of the final row. When the count divides evenly, the last
					// row is full. With 275 colours and 8 across, the last row holds 3 colours and
					// starts at index 272.
					int rem = this.colorSelector.palette.Count % this.ColorsAcross;
					if ( 0 != rem )
						return rem;

					return Math.Min( this.colorSelector.palette.Count, this.ColorsAcross );
				}
			}

			// Index of the first color in the first row.
			// 
			public int FirstRowStartIndex
			{
				get
				{
					return 0;
				}
			}

			// Index of the first color in the last row.
			// 
			public int LastRowStartIndex
			{
				get
				{
					return this.colorSelector.palette.Count - this.LastRowColorBoxCount;
				}
			}
		}
		#endregion // Metrics
		#region GetIndexFromPoint
		/// <summary>
		/// Returns the index of the point in the palette.
		/// </summary>
		/// <param name="x">X-coordinate</param>
		/// <param name="y">Y-coordinate</param>
		/// <returns>Zero-based index of the specified coordinate in the color palette. If
		/// the coordinate is not contained in the palette, -1 is returned.</returns>
		public int GetIndexFromPoint(int x, int y)
		{
			return this.GetIndexFromPoint(new Point(x, y));
		}

		// Returns the index of the point in the palette
		private int GetIndexFromPoint(Point point)
		{
			int width = this.Width - (this.ultraScrollBar1 == null ? 0 : this.ultraScrollBar1.Width);
			int index = width / this.colorBoxWidth;

			int rowIndex = currentRow * index;
			rowIndex += (point.Y / this.colorBoxWidth) * index;
			rowIndex += point.X / this.colorBoxWidth;

			if (rowIndex < 0 || rowIndex >= this.palette.Count)
				return -1;

			return rowIndex;
		}
		#endregion	// GetIndexFromPoint

		#region GetColorFromIndex
		// Returns the corresponding color for the index.
		private Color GetColorFromIndex(int index)
		{
			if (index < 0 || index >= this.palette.Count)
				return Color.Empty;

			return this.palette[index];
		}
		#endregion	// GetColorFromIndex

		#region GetIndexFromColor
		// Returns the corresponding index for the specified color.
		private int GetIndexFromColor(Color color)
		{
			// The colour at the active index is checked first, so a colour that appears more than
			// once stays on the swatch the user picked.
			Color colorAtIndex = this.GetColorFromIndex(activeColorIndex);
			if (IsSameColor(colorAtIndex, color))
				return activeColorIndex;

			// Otherwise search the palette, starting from the end
			int result = -1;
			// The search runs from the end, so a duplicate among the user-defined or known colours
			// appended later wins over an earlier palette entry.
			for (int i = this.palette.Count-1; i >= 0; i--)
			{
				colorAtIndex = this.GetColorFromIndex(i);
				if (IsSameColor(colorAtIndex, color))
				{
					result = i;
					break;
				}
			}
			return result;
		}
		#endregion // GetIndexFromColor

		#region RefreshDisplay
		// Refreshes the display of this control.
		private void RefreshDisplay()
		{
			if (IsHandleCreated)
			{
				Invalidate();
				Refresh();
			}
		}
		#endregion // RefreshDisplay

		#region ScrollColorIntoView
		// Scrolls the specified index into view and ensures it is completely visible.
		private void ScrollColorIntoView(int index)
		{
			int rows = 0;

			int remainder = 0;

			// StartIndex and LastFullyVisibleIndex both depend on currentRow, so they are read
			// before the scrollbar value is changed below.
			if (index < Metrics.StartIndex)
			{
				// Scroll Up

				// How many indexes are we off the scrolled top
				remainder = index - Metrics.StartIndex;

				// How many rows are we off the top
				rows = remainder / Metrics.ColorsAcross;

				// Remainder means we are a partial row above the currently scrolled top so scroll further
				if (remainder % Metrics.ColorsAcross < 0)
					rows--;
			}
			else if (index > Metrics.LastFullyVisibleIndex)
			{
				// Scroll Down

				// How many indexes are scrolled off of the last fully visible index
				remainder = index - Metrics.LastFullyVisibleIndex;

				// How many rows do we need to scroll the color into view - if we are a partial row, always scroll one more row
				rows = (remainder / Metrics.ColorsAcross) + 1;
			}

			// If we have rows to scroll, do so by adjusting the Scrollbar
			if (rows != 0)
				this.ultraScrollBar1.Value += rows;
		}
		#endregion // ScrollColorIntoView

		#region Navigate
		// Navigates the color activeIndex and color selection based on the left, right, up and down keys 
		// are being pressed.
		//
		private void Navigate(Keys key)
		{
			// This only applies to single select mode
			if (!this.IsSingleSelectMode)
				return;

			int adjustment = 0;

			int totalColors = this.Metrics.ColorsAcross;

			int paletteCount = this.palette.Count;

			// This is to handle the case where our activeindex is not set yet
			if (this.activeColorIndex == -1)
			{
				switch (key)
				{
					// For keys that indicate moving backwards in our palette,
					// start at the end of the palette
					case Keys.Prior:
					case Keys.Left:
					case Keys.Up:
						this.ActiveColorIndex = paletteCount - 1;
						return;

					// For keys that indicate moving forwards in our palette,
					// start at the beginning of the palette
					case Keys.Next:
					case Keys.Right:
					case Keys.Down:
						this.ActiveColorIndex = 0;
						return;
				}
			}

			// Establish our adjustment based on the current index of the color
			// We don't need to check for movement becoming out of bounds here because
			// it's handled in ActiveColorIndex.set
			switch (key)
			{
				// Prior
				case Keys.Left:
					adjustment = -1;
					break;

				// Next
				case Keys.Right:

					adjustment = 1;
					break;

				// Home
				case Keys.Home:
					this.ActiveColorIndex = 0;
					return;

				// End
				case Keys.End:
					this.ActiveColorIndex = paletteCount - 1;
					return;

				// Down
				case Keys.Down:
				{
					adjustment = totalColors;

					// Stay put if there is no color below the current one.
					if ( this.activeColorIndex + adjustment >= paletteCount )
						adjustment = 0;
				}
				break;

				// Up
				case Keys.Up:
				{
					adjustment = -totalColors;

					// Stay put if we are already in the first row.
					if ( this.activeColorIndex <= this.Metrics.FirstRowStartIndex + totalColors - 1 )
						adjustment = 0;
				}
				break;

				// Next
				case Keys.Next:
				{
					// LargeChange is set to 1 at design time and to the visible row count once
					// scrolling is enabled. Past the end, the move lands in the same column of the
					// last row. If that row is too short, it steps back one row.
					int newIndex = activeColorIndex + this.ultraScrollBar1.LargeChange*totalColors;
					if (newIndex >= paletteCount) // Go to the last row, but to same relative position as current
					{
						int rem = activeColorIndex % totalColors;
						newIndex = this.Metrics.LastRowStartIndex + rem;
					}
					if (newIndex >= paletteCount)
						newIndex -= totalColors;
					adjustment = newIndex - activeColorIndex;
				}
				break;

				// Prior
				case Keys.Prior:
				{
					int newIndex = activeColorIndex - this.ultraScrollBar1.LargeChange*totalColors;
					if (newIndex < 0) // Go to the first row, but to same relative position as current
					{
						int rem = activeColorIndex % totalColors;
						newIndex = this.Metrics.FirstRowStartIndex + rem;
					}
					adjustment = newIndex - activeColorIndex;
				}
				break;
			}

			// We only need to change if we are moving the index
			if (adjustment != 0)
			{
				int newIndex = this.activeColorIndex + adjustment;

                // Due to LargeScrollRows and SmallScrollRows logic, we can have an index out of the
                // bounds of the palette which we want to correct before we go setting the
                // ActiveColorIndex so it can get scrolled into view appropriately.
                if (newIndex < 0)
                    newIndex = 0;
                else if (newIndex > paletteCount - 1)
                    newIndex = paletteCount - 1;

				this.ActiveColorIndex = newIndex;
			}
		}
		#endregion // Navigate

		#region KeyScroll
		// Scrolls the control according to what key is being pressed and whether CTRL is being held down
		private void KeyScroll(Keys key)
		{
			switch (key)
			{
				case Keys.Down:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.SmallIncrement);
					break;

				case Keys.Up:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.SmallDecrement);
					break;

				case Keys.Next:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.LargeIncrement);
					break;

				case Keys.Prior:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.LargeDecrement);
					break;

				case Keys.Home:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.First);
					break;

				case Keys.End:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.Last);
					break;
			}
		}
		#endregion // KeyScroll

		#region ShowColorChooserDialog
		/// <summary>
		/// Displays the color chooser dialog to let the user select a color.
		/// </summary>
		/// <param name="useForeColor">Specify <b>true</b> to use foreground color, 
		/// <b>false</b> to use background color.</param>
		public void ShowColorChooserDialog(bool useForeColor)
		{
			this.ShowColorChooserDialog(useForeColor, Color.Empty);
		}
		/// <summary>
		/// Displays the color chooser dialog to let the user select a color.
		/// </summary>
		/// <param name="useForeColor">Specify <b>true</b> to use foreground color, 
		/// <b>false</b> to use background color.</param>
		/// <param name="initialColor">The default color to show in the color dialog.</param>
		public void ShowColorChooserDialog(bool useForeColor, Color initialColor)
		{
			// We need to give the ColorChooser our style settings.
			// 
			ColorChooser chooser = new ColorChooser();

			StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(chooser, this.UseAppStyling, null, true);

			// In single-select mode, the dialog is owned by this control's form and shown modally
			// over it.
			if (this.IsSingleSelectMode)
				chooser.Owner = this.FindForm();

			if (initialColor.IsEmpty)
			{
				if (useForeColor)
					initialColor = this.SelectedForeColor;
				else
					initialColor = this.SelectedBackColor;
			}

			chooser.Color = initialColor;

			DialogResult dr;
			if (this.IsSingleSelectMode)
				dr = chooser.ShowDialog(this);
			else
				dr = chooser.ShowDialog();

			if (DialogResult.OK == dr)
			{
				// The colour is added before it is selected. This lets the single-select setter
				// find its index and scroll to it.
				this.AddColorToPalette(chooser.Color);

				if (useForeColor)
					this.SelectedForeColor = chooser.Color;
				else
					this.SelectedBackColor = chooser.Color;

				this.Invalidate();
				this.FireColorClicked();
			}
		}
		#endregion // ShowColorChooserDialog

		#region FireColorClicked
		// Notifies the container editor that a color has been clicked.
		private void FireColorClicked()
		{
			if (this.ColorClicked != null)
			{
				EventArgs e = new EventArgs();
				this.ColorClicked(this, e);
			}
		}
		#endregion //FireColorClicked  

		#region IsSameColor
		/// <summary>
		/// Returns whether the two colors are the same expected value.
		/// </summary>
		/// <param name="color1">First color to compare</param>
		/// <param name="color2">Second color to compare</param>
		/// <returns>A boolean value indicating whether the colors are equivalent in value.</returns>
		public static bool IsSameColor(Color color1, Color color2)
		{
			// Save time by testing whether they are equal first
			if (color1 == color2)
				return true;

			// Early out on system colors
			if (color1.IsSystemColor || color2.IsSystemColor)
				return false;

			// If neither are known colors, they are not considered equivalent
			if (!color1.IsKnownColor && !color2.IsKnownColor)
				return false;

			// Compare the ARGB values.
			return color1.ToArgb() == color2.ToArgb();
		}
		#endregion // IsSameColor

		#region colorSelector_KeyDown
		private void colorSelector_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// With Ctrl held, keys only scroll the view and leave the selection alone. Without
			// Ctrl, keys move the selection, and only in single-select mode.
			if (e.Control)
				this.KeyScroll(e.KeyCode);
			else
				this.Navigate(e.KeyCode);
		}
		#endregion // colorSelector_KeyDown

		#region IsInputKey
		/// <summary>
		/// This member overrides <see cref="Control.IsInputKey(Keys)"/>.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			// In 'IsSingleSelectMode' we want to say we're interested. This allows us to process them 
			// eventually without the container control using arrow keys for navigating the form.
			if (this.IsSingleSelectMode)
			{
				// Only these keys are claimed, and only in single-select mode. In the other mode
				// the form keeps arrow-key focus navigation.
				if (keyData == Keys.Down ||
					keyData == Keys.Up ||
					keyData == Keys.Left ||
					keyData == Keys.Right ||
					keyData == Keys.Next ||
					keyData == Keys.Prior ||
					keyData == Keys.Home ||
					keyData == Keys.End ||
					keyData == Keys.Enter ||
					keyData == Keys.Return)
					return true;
			}

			return base.IsInputKey(keyData);
		}
		#endregion // IsInputKey

		#endregion // Selection Support
	}
}
