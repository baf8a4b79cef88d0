using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
    /// A tabbed color picker control.
    /// </summary>
	[ToolboxItem(false)]
	public class TabbedColorPicker : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Occurs when the user makes a selection.
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// Occurs when the mouse is released over a color.
        /// </summary>
        public event MouseEventHandler MouseUpOnColor;

        #region Constructor
		
		/// <summary>
        /// Initializes a new instance of the TabbedColorPicker class.
        /// </summary>
		public TabbedColorPicker()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			// The tab captions are replaced with localized strings after the designer code has
			// assigned its literal texts.
			this.tabCustom.Text = SR.GetString("ColorEditorTabCustom");
			this.tabWeb.Text = SR.GetString("ColorEditorTabWeb");
			this.tabSystem.Text = SR.GetString("ColorEditorTabSystem");
		}
        #endregion // Constructor

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

        #endregion // Dispose

        #region CodeGen

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.tabContainer = new Infragistics.Win.ColorPickerTabContainer();
			this.tabCustom = new System.Windows.Forms.TabPage();
			this.customColorBox = new CustomColorBox();
			this.tabWeb = new System.Windows.Forms.TabPage();
			this.webColorListBox = new Infragistics.Win.ColorListBox();
			this.tabSystem = new System.Windows.Forms.TabPage();
			this.systemColorListBox = new Infragistics.Win.ColorListBox();
			this.tabContainer.SuspendLayout();
			this.tabCustom.SuspendLayout();
			this.tabWeb.SuspendLayout();
			this.tabSystem.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabContainer
			// 
			this.tabContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.tabCustom,
                                                                                       this.tabWeb,
                                                                                       this.tabSystem});
			this.tabContainer.Name = "tabContainer";
			this.tabContainer.SelectedIndex = 0;
			this.tabContainer.Size = new System.Drawing.Size(205, 223);
			this.tabContainer.TabIndex = 2;
			this.tabContainer.KeyPress += new KeyPressEventHandler(this.Control_KeyPress);
			this.tabContainer.KeyUp += new KeyEventHandler(this.Control_KeyUp);
			this.tabContainer.KeyDown += new KeyEventHandler(this.TabControl_KeyDown);
			// 
			// tabCustom
			// 
			this.tabCustom.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.customColorBox});
			this.tabCustom.Location = new System.Drawing.Point(4, 22);
			this.tabCustom.Name = "tabCustom";
			this.tabCustom.Size = new System.Drawing.Size(197, 197);
			this.tabCustom.TabIndex = 0;
			this.tabCustom.Text = "Custom";
			// 
			// customColorBox
			// 
			this.customColorBox.Color = System.Drawing.Color.White;
			this.customColorBox.Name = "customColorBox";
			this.customColorBox.TabIndex = 0;
			this.customColorBox.Text = "customColorBox1";
			this.customColorBox.ColorChanged += new System.EventHandler(this.customColorBox_ColorChanged);
			this.customColorBox.MouseUpOnColor += new MouseEventHandler(this.SubControl_MouseUp);
			// 
			// tabWeb
			// 
			this.tabWeb.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.webColorListBox});
			this.tabWeb.Location = new System.Drawing.Point(4, 22);
			this.tabWeb.Name = "tabWeb";
			this.tabWeb.Size = new System.Drawing.Size(197, 197);
			this.tabWeb.TabIndex = 1;
			this.tabWeb.Text = "Web";
			// 
			// webColorListBox
			// 
			this.webColorListBox.Color = System.Drawing.Color.White;
			this.webColorListBox.ColorStyle = Infragistics.Win.ColorStyle.WebColors;
			this.webColorListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.webColorListBox.Name = "webColorListBox";
			this.webColorListBox.Size = new System.Drawing.Size(200, 200);
			this.webColorListBox.TabIndex = 0;
			this.webColorListBox.SelectedIndexChanged += new System.EventHandler(this.webColorListBox_SelectedIndexChanged);
			this.webColorListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SubControl_MouseUp);
			// 
			// tabSystem
			// 
			this.tabSystem.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.systemColorListBox});
			this.tabSystem.Location = new System.Drawing.Point(4, 22);
			this.tabSystem.Name = "tabSystem";
			this.tabSystem.Size = new System.Drawing.Size(197, 197);
			this.tabSystem.TabIndex = 2;
			this.tabSystem.Text = "System";
			// 
			// systemColorListBox
			// 
			this.systemColorListBox.Color = System.Drawing.Color.White;
			this.systemColorListBox.ColorStyle = Infragistics.Win.ColorStyle.SystemColors;
			this.systemColorListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.systemColorListBox.Name = "systemColorListBox";
			this.systemColorListBox.Size = new System.Drawing.Size(200, 200);
			this.systemColorListBox.TabIndex = 0;
			this.systemColorListBox.SelectedIndexChanged += new System.EventHandler(this.systemColorListBox_SelectedIndexChanged);
			this.systemColorListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SubControl_MouseUp);
			// 
			// TabbedColorPicker
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.tabContainer});
			this.Name = "TabbedColorPicker";
			this.Size = new System.Drawing.Size(205, 223);
			this.tabContainer.ResumeLayout(false);
			this.tabCustom.ResumeLayout(false);
			this.tabWeb.ResumeLayout(false);
			this.tabSystem.ResumeLayout(false);
			this.ResumeLayout(false);

			List<Control> controls = new List<Control>(new Control[] { this.systemColorListBox, this.webColorListBox, this.customColorBox });
			foreach (Control control in controls)
			{
				IColorPickerChildControl subControl = control as IColorPickerChildControl;

				if (subControl != null)
				{
					subControl.SelectionCommittedDelegate = new ColorPickerControlSelectionCommittedDelegate(this.OnColorPickerControlSelectionCommitted);
				}
			}
		}
        #endregion // CodeGen

        #region DefaultSize
        /// <summary>
        /// Returns the default size for the control.
        /// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// This size must match the fixed size forced in SetBoundsCore and the size of
				// tabContainer in InitializeComponent.
				return new Size(205, 223);
			}
		}
        #endregion // DefaultSize

        #region CustomColors

        /// <summary>
        /// Gets/sets the contents of the custom color grid. Should be set to an array 
        /// of 16 colors.
        /// </summary>
		public CustomColor[] CustomColors
		{
			get
			{
				return this.customColorBox.CustomColors;
			}
			set
			{
				this.customColorBox.CustomColors = value;
			}
		}
        #endregion // CustomColors

        #region SetBoundsCore
        /// <summary>
        /// Called by the common language runtime when a bounding rectangle 
        /// is assigned, typically at form initialization.
        /// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Preferred size is fixed.
			base.SetBoundsCore(x, y, 205, 223, specified);
		}
        #endregion // SetBoundsCore

        #region customColorBox_ColorChanged
		private void customColorBox_ColorChanged(object sender, System.EventArgs e)
		{
			this.FireColorChanged(this.customColorBox.Color);
		}
        #endregion // customColorBox_ColorChanged

        #region webColorListBox_SelectedIndexChanged
		private void webColorListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.FireColorChanged(this.webColorListBox.Color);
		}
        #endregion // webColorListBox_SelectedIndexChanged

        #region systemColorListBox_SelectedIndexChanged
		private void systemColorListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.FireColorChanged(this.systemColorListBox.Color);

		}
        #endregion // systemColorListBox_SelectedIndexChanged

        #region Control_KeyPress

		private void Control_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.OnKeyPress(e);
		}

        #endregion // Control_KeyPress

        #region Control_KeyUp

		private void Control_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// We still have to fire this event on the base control
			//  since the load on demand color editors are relying on it and
			//  since this prevents you from allowing this event to be fired in the
			//  base control when it is sunk and its parent version was called.
			//
			this.OnKeyUp(e);
		}
        #endregion // Control_KeyUp

        #region ProcessKeyDown

		internal void ProcessKeyDown(System.Windows.Forms.Keys keyData)
		{
			// We have to process the keystrokes because certain keystroke are not going to be
			// propagated to this control. this is because these keystroke need to be processed by the
			// child controls since they are actually handling them. for example, the arrows keys are used
			// to move the cursor around the color editor controls. but we use them for toggled selection. 
			// the only exception is the tabs which are first handled by this control to toggle the
			// tabbed controls, but processed by the child control when it has focus.
			//
			switch (keyData)
			{
				// Tab moves focus to the tab strip only if focus is not already somewhere inside
				// it.
				case System.Windows.Forms.Keys.Tab:
					if ((this.tabContainer.ContainsFocus) == false)
						Utilities.FocusControl(this.tabContainer);
					break;
				case System.Windows.Forms.Keys.Escape:
					this.ProcessEscapeKey();
					break;
				case System.Windows.Forms.Keys.Left:
				case System.Windows.Forms.Keys.Up:
				case System.Windows.Forms.Keys.Right:
				case System.Windows.Forms.Keys.Down:
				{
					if (this.tabContainer.SelectedTab != null)
					{
						// Each tab page is expected to hold its picker as child 0.
						Control control = this.tabContainer.SelectedTab.Controls[0];

						if (control != null)
						{
							Utilities.FocusControl(control);

							// Keys are forwarded only once focus has actually reached the child
							// control.
							if (control.ContainsFocus)
							{
								IColorPickerChildControl subControl = control as IColorPickerChildControl;

								if (subControl != null)
								{
									subControl.ProcessKey(keyData);
								}
							}
						}
					}
					break;
				}
			}
		}

		private void OnColorPickerControlSelectionCommitted(System.Drawing.Color color, bool canceled)
		{
			if (canceled == false)
			{
				// Setting Color also switches to the matching tab. The null arguments raise
				// MouseUp and MouseUpOnColor, which tell the host the choice is final.
				this.Color = color;
				this.SubControl_MouseUp(null, null);
			}
			else
			{
				// A canceled commit is handled the same way as an Escape key press.
				this.ProcessEscapeKey();
			}
		}
        #endregion // ProcessKeyDown

        #region InternalIsInputKey

		// This method is called from the child controls to determine whether or not
		// the client of the color editor control should be allowing this keystroke to
		// be forwarded to the control for processing. This method does not actually forward
		// the keystroke itself, the containing control class handles that.
		//
		internal static bool InternalIsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Only Escape and the four arrow keys count as input keys for the children.
			if (keyData == System.Windows.Forms.Keys.Escape ||
				keyData == System.Windows.Forms.Keys.Up ||
				keyData == System.Windows.Forms.Keys.Down ||
				keyData == System.Windows.Forms.Keys.Left ||
				keyData == System.Windows.Forms.Keys.Right)
				return true;

			return false;
		}
        #endregion // InternalIsInputKey

        #region SubControl_MouseUp
		private void SubControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // Pattern for Derived Control Propogating MouseUp
            this.OnMouseUp(e);

			if (this.MouseUpOnColor != null)
			{
				// Handlers can receive null event args when this is reached from a commit or from
				// Escape rather than from a real mouse release.
				this.MouseUpOnColor(this, e);
			}
		}
        #endregion // SubControl_MouseUp

        #region TabControl_KeyDown
		private void TabControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// We have to call the key down here
			//  because we are preprocessing it in the ProcessKeyDown
			//  so it never makes it to the base
			// WebColorPicker or SystemColorPicker class.
			//
			this.OnKeyDown(e);

			// If we handled this key then don't give the focus back 
			// to the child control.
			if (e.Handled == true)
				return;

			// The right choice here is to pass back focus to the child
			// control when tab is hit. Escape is an exception since we're
			// canceling the operation.
			//
			if (e.KeyCode == Keys.Escape)
				this.ProcessEscapeKey();

			// The arrow keys fall through to here, but Escape is reached only after
			// ProcessEscapeKey has run. In both cases focus then returns to the picker on the
			// selected page.
			this.tabContainer.TabPages[this.tabContainer.SelectedIndex].Controls[0].Focus();
		}
        #endregion // TabControl_KeyDown

        #region FireColorChanged
		private void FireColorChanged(Color newColor)
		{
			// The field is updated directly, without the Color setter, so a change made in a child
			// control does not switch tabs or write back to the child.
			this.color = newColor;

			if (this.ColorChanged != null)
				this.ColorChanged(this, new System.EventArgs());
		}
        #endregion // FireColorChanged

		// Local private fields.
		private Color color = SystemColors.Control;
        private System.Windows.Forms.TabPage tabCustom;
        private Infragistics.Win.CustomColorBox customColorBox;
        private System.Windows.Forms.TabPage tabWeb;
		private Infragistics.Win.ColorListBox webColorListBox;
        private System.Windows.Forms.TabPage tabSystem;
		private Infragistics.Win.ColorListBox systemColorListBox;
        private Infragistics.Win.ColorPickerTabContainer tabContainer;
        private System.ComponentModel.Container components = null;

        #region Color
        /// <summary>
        /// Determines the current color selection.
        /// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				// The tab and the child control below are updated even when the value is
				// unchanged. This re-selects the tab that matches the current colour.
				if (value != this.color)
				{
					this.color = value;
				}

				// System colours are checked first, because a system colour is also a known colour
				// and would otherwise be sent to the Web tab.
				if ( Color.IsSystemColor )
				{
					this.tabContainer.SelectedIndex = 2;
					this.systemColorListBox.Color = this.color;
				}
				else if ( Color.IsKnownColor || Color.IsNamedColor )
				{
					this.tabContainer.SelectedIndex = 1;
					this.webColorListBox.Color = this.color;
				}
				else 
				{
					this.tabContainer.SelectedIndex = 0;
					this.customColorBox.Color = this.color;
				}


				this.Invalidate();
			}
		}
		
        #endregion //Color

		#region CustomColorBox

		internal Infragistics.Win.CustomColorBox CustomColorBox
		{
			get
			{
				return this.customColorBox;
			}
		}

		#endregion //CustomColorBox
			
		#region IsHandlingEscapeKey

		internal bool IsHandlingEscapeKey
		{
			get { return this.isHandlingEscapeKey; }
		}

		#endregion IsHandlingEscapeKey

		#region ProcessEscapeKey
		
		internal void ProcessEscapeKey()
		{
			try
			{
				// The finally block resets the flag even if a MouseUp handler throws.
				// IsHandlingEscapeKey is true only while those handlers run.
				this.isHandlingEscapeKey = true;
				this.SubControl_MouseUp(null, null);
			}
			finally
			{
				this.isHandlingEscapeKey = false;
			}
		}	

		#endregion ProcessEscapeKey
    
        #region TouchMetricsEnabled
		
        internal bool TouchMetricsEnabled
		{
			get { return this.touchMetricsEnabled; }
			set
			{
				// The custom colour box is never updated; only the two list boxes receive this
				// setting.
				if (this.touchMetricsEnabled == value)
					return;

				this.touchMetricsEnabled = value;

				this.webColorListBox.TouchMetricsEnabled = value;
				this.systemColorListBox.TouchMetricsEnabled = value;
			}
		}

        #endregion // TouchMetricsEnabled
        
		private bool touchMetricsEnabled;

		private bool isHandlingEscapeKey;
    }
}
