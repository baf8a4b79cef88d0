/*
 * A floating, topmost tool window that lets the user pick a font family, a size, and bold, italic,
 * underline and strikeout, and that calls TextToolbar_OnFontChanged on its owning frmImageEditor
 * after each change. The constructor builds the controls, wires the handlers that update internal
 * state before the handler that notifies the owner, fills both dropdowns, and then loads the
 * initial font while notifications are suppressed. The current choice is held in fontName,
 * fontStyle and lastFontSize, together with each style button's Tag. That Tag is a bool pressed
 * flag and must stay in step with the button's BackColor. The owner reads the choice back through
 * FontName, FontSize and FontStyle, and reading FontStyle can itself change the stored style and
 * the pressed buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Infragistics.Shared;
using Infragistics.Win.UltraImageEditor;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win;

namespace Infragistics.Win
{

	#region frmTextToolbar

	/// <summary>
	/// Floating toolbar allowing the user to choose the font name, size and style used for text.
	/// </summary>
	internal class frmTextToolbar : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboFontNames;
        private System.Windows.Forms.ComboBox cboFontSize;
        private System.Windows.Forms.Button cmdBold;
        private System.Windows.Forms.Button cmdItalic;
        private System.Windows.Forms.Button cmdUnderline;
        private System.Windows.Forms.Button cmdStrikeout;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Editor form told of every user change through TextToolbar_OnFontChanged; the constructor
        /// rejects a null one, so it is never null afterwards.
        /// </summary>
        private frmImageEditor owningImageEditorForm;
        /// <summary>
        /// Bit flags of the chosen style; starts as Regular (no bits) until InitializeFromFont
        /// copies the initial font's style.
        /// </summary>
        private FontStyle fontStyle;
        /// <summary>
        /// True only while InitializeFromFont sets controls in code, so those changes do not call
        /// back to the owner; reset in a finally block.
        /// </summary>
        private bool suspendNotifications;
        /// <summary>
        /// Family name used for FontFamily lookups; PopulateFontNamesDropdown also selects it, and
        /// it changes only when the names dropdown has a selected item.
        /// </summary>
        private string fontName = "Microsoft Sans Serif";
        /// <summary>
        /// Last size text that parsed successfully; the size box falls back to it whenever its text
        /// is rejected.
        /// </summary>
        private string lastFontSize = "8";

		/// <summary>
		/// Constructor.
		/// </summary>
        internal frmTextToolbar(frmImageEditor imageEditorForm, Font initialFont)
        {
            if (imageEditorForm == null)
            {
                throw new Exception("Must provide an frmImageEditor instance to frmTextToolbar constructor.");
            }
            if (initialFont == null) { throw new Exception("Must provide a Font to frmTextToolbar constructor."); }
            this.owningImageEditorForm = imageEditorForm;

			// Required to support Win Forms Designer
			InitializeComponent();

			this.Text = SR.GetString("frmTextToolbar_Text");

			// cmdFontStyle_Click acts only when Tag is non-null and casts it to bool, so every
			// style button must start with a bool before the first click.
			cmdBold.Tag = false;
			cmdItalic.Tag = false;
			cmdUnderline.Tag = false;
			cmdStrikeout.Tag = false;

			// Wire events to handlers
			cmdBold.Click += new System.EventHandler(cmdFontStyle_Click);
			cmdItalic.Click += new System.EventHandler(cmdFontStyle_Click);
			cmdUnderline.Click += new System.EventHandler(cmdFontStyle_Click);
            cmdStrikeout.Click += new System.EventHandler( cmdFontStyle_Click );

			cboFontNames.SelectedIndexChanged += new System.EventHandler(cboFontNames_SelectedIndexChanged);
            cboFontSize.KeyDown += new KeyEventHandler(cboFontSize_KeyDown);
            cboFontSize.Validating += new System.ComponentModel.CancelEventHandler(cboFontSize_Validating);

            // Wire up tool tips
            this.toolTip1.SetToolTip(this.cmdBold, SR.GetString("frmTextToolbar_cmdBold_ToolTipText"));
            this.toolTip1.SetToolTip(this.cmdItalic, SR.GetString("frmTextToolbar_cmdItalic_ToolTipText"));
            this.toolTip1.SetToolTip(this.cmdUnderline, SR.GetString("frmTextToolbar_cmdUnderline_ToolTipText"));
            this.toolTip1.SetToolTip(this.cmdStrikeout, SR.GetString("frmTextToolbar_cmdStrikeout_ToolTipText"));


            // Bind data to controls
            PopulateFontNamesDropdown();
            PopulateFontSizeDropdown();

            // Wire up controls to events for letting owning form know it needs to refresh draw preview
            cboFontNames.SelectedIndexChanged += allControls_ValueChanged;
            cboFontSize.TextChanged += allControls_ValueChanged;
            // Click and SelectedIndexChanged invoke handlers in subscription order, so fontStyle
            // and fontName are already updated by the handlers wired above when the owner is told
            // to redraw.
            cmdBold.Click += allControls_ValueChanged;
            cmdItalic.Click += allControls_ValueChanged;
            cmdUnderline.Click += allControls_ValueChanged;
            cmdStrikeout.Click += allControls_ValueChanged;

            //Initialize controls to match initial font;
            this.InitializeFromFont(initialFont);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// components owns toolTip1, so disposing it releases the tool tip too.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.cboFontNames = new System.Windows.Forms.ComboBox();
            this.cboFontSize = new System.Windows.Forms.ComboBox();
            this.cmdBold = new System.Windows.Forms.Button();
            this.cmdItalic = new System.Windows.Forms.Button();
            this.cmdUnderline = new System.Windows.Forms.Button();
            this.cmdStrikeout = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cboFontNames
            // 
            this.cboFontNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFontNames.Location = new System.Drawing.Point(8, 8);
            this.cboFontNames.Name = "cboFontNames";
            this.cboFontNames.Size = new System.Drawing.Size(165, 21);
            this.cboFontNames.TabIndex = 0;
            // 
            // cboFontSize
            // 
            this.cboFontSize.Location = new System.Drawing.Point(176, 8);
            this.cboFontSize.Name = "cboFontSize";
            this.cboFontSize.Size = new System.Drawing.Size(53, 21);
            this.cboFontSize.TabIndex = 1;
            this.cboFontSize.Text = "8";
            // 
            // cmdBold
            // 
            this.cmdBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdBold.Font = new System.Drawing.Font("Bookman Old Style", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdBold.Location = new System.Drawing.Point(236, 8);
            this.cmdBold.Name = "cmdBold";
            this.cmdBold.Size = new System.Drawing.Size(21, 21);
            this.cmdBold.TabIndex = 2;
            this.cmdBold.Text = "B";
            // 
            // cmdItalic
            // 
            this.cmdItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdItalic.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdItalic.Location = new System.Drawing.Point(262, 8);
            this.cmdItalic.Name = "cmdItalic";
            this.cmdItalic.Size = new System.Drawing.Size(21, 21);
            this.cmdItalic.TabIndex = 3;
            this.cmdItalic.Text = "I";
            // 
            // cmdUnderline
            // 
            this.cmdUnderline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdUnderline.Font = new System.Drawing.Font("Times New Roman", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUnderline.Location = new System.Drawing.Point(288, 8);
            this.cmdUnderline.Name = "cmdUnderline";
            this.cmdUnderline.Size = new System.Drawing.Size(21, 21);
            this.cmdUnderline.TabIndex = 4;
            this.cmdUnderline.Text = "U";
            // 
            // cmdStrikeout
            // 
            this.cmdStrikeout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdStrikeout.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Strikeout))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdStrikeout.Location = new System.Drawing.Point(315, 8);
            this.cmdStrikeout.Name = "cmdStrikeout";
            this.cmdStrikeout.Size = new System.Drawing.Size(21, 21);
            this.cmdStrikeout.TabIndex = 5;
            this.cmdStrikeout.Text = "S";
            // 
            // frmTextToolbar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(346, 40);
            this.Controls.Add(this.cmdStrikeout);
            this.Controls.Add(this.cmdUnderline);
            this.Controls.Add(this.cmdItalic);
            this.Controls.Add(this.cmdBold);
            this.Controls.Add(this.cboFontSize);
            this.Controls.Add(this.cboFontNames);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmTextToolbar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Fonts";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
		#endregion

		#region Event Handlers: GUI

		/// <summary>
		/// Event Handler for all font style buttons
		/// </summary>
		private void cmdFontStyle_Click(object sender, EventArgs e)
		{
			// Flips the button's bool Tag, shades the button and sets or clears the matching
			// FontStyle bit; for example, Bold|Italic with Italic pressed becomes Bold after a
			// click on cmdItalic.
			Button button = sender as Button;
			if (button != null && button.Tag != null)
			{
				bool selected = (bool) button.Tag;
				selected = !selected;

                if (selected) 
                { 
                    button.BackColor = SystemColors.ControlDark; 
                }
                else 
                { 
                    button.BackColor = SystemColors.Control; 
                }
			
				// Bold, Italic, etc. can apparently All apply without conflict.
                if (selected)
                {
                    if (button == cmdBold) { this.fontStyle |= System.Drawing.FontStyle.Bold; }
                    else if (button == cmdItalic) { this.fontStyle |= System.Drawing.FontStyle.Italic; }
                    else if (button == cmdUnderline) { this.fontStyle |= System.Drawing.FontStyle.Underline; }
                    else if (button == cmdStrikeout) { this.fontStyle |= System.Drawing.FontStyle.Strikeout; }
                }
                else
                {
                    if (button == cmdBold) { this.fontStyle &= ~System.Drawing.FontStyle.Bold; }
                    else if (button == cmdItalic) { this.fontStyle &= ~System.Drawing.FontStyle.Italic; }
                    else if (button == cmdUnderline) { this.fontStyle &= ~System.Drawing.FontStyle.Underline; }
                    else if (button == cmdStrikeout) { this.fontStyle &= ~System.Drawing.FontStyle.Strikeout; }
                }

                // Stored last so the Tag and the fontStyle bit change together.
                button.Tag = selected;
            }
		}

		/// <summary>
		/// Event Handler for the font name dropdown
		/// </summary>
		private void cboFontNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected; fontName then keeps its previous
            // value.
            if (this.cboFontNames.SelectedItem != null)
            {
                fontName = this.cboFontNames.SelectedItem as string;
                // Disables and unpresses styles the new family lacks before
                // allControls_ValueChanged notifies the owner.
                VerifyFontStyle(this.fontName);
            }
		}

        /// <summary>
        /// Delete is swallowed so the size text cannot be erased with that key.
        /// </summary>
        private void cboFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            // Block the Delete key in this Combobox.
            if (e.KeyData == Keys.Delete) { e.Handled = true; }
        }

        /// <summary>
        /// Runs when focus leaves the size box and checks only that the text parses as a number; on
        /// failure Cancel keeps focus in the box and the last accepted text is restored and
        /// selected.
        /// </summary>
        private void cboFontSize_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double.Parse(cboFontSize.Text);
                // Only text that parsed is recorded, so a later rejection always restores a
                // parsable value.
                lastFontSize = cboFontSize.Text;
            }
            catch
            {
                e.Cancel = true;
                cboFontSize.Text = this.lastFontSize;
                cboFontSize.SelectAll();
                UltraMessageBoxManager.Show(this, SR.GetString("frmTextToolbar_InvalidFontSizeError_Message"), SR.GetString("frmTextToolbar_InvalidFontSizeError_Title"));
            }
        }

        /// <summary>
        /// Runs on every click, name selection and size text change, including each keystroke in
        /// the size box; size text is rechecked here because TextChanged fires before Validating.
        /// </summary>
        private void allControls_ValueChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                // Guarantee the font size stays within valid bounds here:
                if (comboBox == this.cboFontSize)
                {
                    try
                    {
                        float fs = float.Parse(cboFontSize.Text);
                        // A value that parses but is zero or negative, such as "0" or "-2", is
                        // rejected with the same message as unparsable text.
                        if (fs <= 0.0F)
                        {
                            UltraMessageBoxManager.Show(this, SR.GetString("frmTextToolbar_InvalidFontSizeError_Message"), SR.GetString("frmTextToolbar_InvalidFontSizeError_Title"));
                            // Setting Text raises TextChanged again, so this handler runs once
                            // more with the restored value and notifies the owner from there.
                            cboFontSize.Text = this.lastFontSize;
                            return;
                        }
                    }
                    catch
                    {
                        UltraMessageBoxManager.Show(this, SR.GetString("frmTextToolbar_InvalidFontSizeError_Message"), SR.GetString("frmTextToolbar_InvalidFontSizeError_Title"));
                        cboFontSize.Text = this.lastFontSize;
                        return;
                    }
                }
            }

            // Calls made while InitializeFromFont is loading a font skip the owner.
            if ( !this.suspendNotifications )
            { 
                
                owningImageEditorForm.TextToolbar_OnFontChanged(); 
            }
        }

        #endregion

        #region Interface-related public APIs

        /// <summary>
        ///  Returns the currently-selected FontStyle. If the currently-selected FontStyle is not available for the selected font,
        ///  it will choose another that is available and visually let the user know it's done so.
        /// </summary>
        public FontStyle FontStyle
        {
            // Reading this property can change state: when the family lacks the stored
            // combination, the style is replaced by Regular, or, when Regular itself is missing,
            // by the first of Bold, Italic, Underline and Strikeout that exists, and that button
            // is shown pressed.
            get
            {
                FontFamily fontFamily = new FontFamily(this.fontName);
                if (!fontFamily.IsStyleAvailable(this.fontStyle))
                {
                    bool isStyleRegularAvailable = fontFamily.IsStyleAvailable(FontStyle.Regular);
                    bool isStyleBoldAvailable = fontFamily.IsStyleAvailable(FontStyle.Bold);
                    bool isStyleItalicAvailable = fontFamily.IsStyleAvailable(FontStyle.Italic);
                    bool isStyleUnderlineAvailable = fontFamily.IsStyleAvailable(FontStyle.Underline);
                    bool isStyleStrikeoutAvailable = fontFamily.IsStyleAvailable(FontStyle.Strikeout);

                    if (!isStyleRegularAvailable)
                    {
                        if (isStyleBoldAvailable)
                        {
                            this.fontStyle = FontStyle.Bold;
                            this.cmdBold.BackColor = SystemColors.ControlDark;
                            this.cmdBold.Tag = true;
                        }
                        else if (isStyleItalicAvailable)
                        {
                            this.fontStyle = FontStyle.Italic;
                            this.cmdItalic.BackColor = SystemColors.ControlDark;
                            this.cmdItalic.Tag = true;
                        }
                        else if (isStyleUnderlineAvailable)
                        {
                            this.fontStyle = FontStyle.Underline;
                            this.cmdUnderline.BackColor = SystemColors.ControlDark;
                            this.cmdUnderline.Tag = true;
                        }
                        else if (isStyleStrikeoutAvailable)
                        {
                            this.fontStyle = FontStyle.Strikeout;
                            this.cmdStrikeout.BackColor = SystemColors.ControlDark;
                            this.cmdStrikeout.Tag = true;
                        }
                    }
                    else
                    {
                        // Example: Bold|Italic on a family that supports Regular but not that
                        // combination returns Regular.
                        this.fontStyle = FontStyle.Regular;
                    }
                }

                return this.fontStyle;
            }
        }

        /// <summary>
        /// Name of the family last selected in the dropdown, or the default set in its field.
        /// </summary>
        public string FontName { get { return this.fontName; } }

        public float FontSize
        {
            get
            {
                // Unparsable text, such as an empty box, yields 8 points; the value is not checked
                // to be positive here.
                float fontSize = 8.0F;
                try
                {
                    fontSize = float.Parse(cboFontSize.Text);
                }
                catch 
                { 
                    fontSize = 8.0F;
                }
                return fontSize;
            }
        }

        #endregion

        #region Interface-related private methods
        /// <summary>
        /// Loads a font into the controls with owner notifications suppressed; the style buttons
        /// are only ever pressed here, so buttons for styles absent from font.Style keep whatever
        /// state they had.
        /// </summary>
        internal void InitializeFromFont(Font font)
        {
            try
            {
                this.suspendNotifications = true;
                // On the DropDownList this selects the matching name, which runs
                // cboFontNames_SelectedIndexChanged and VerifyFontStyle.
                cboFontNames.Text = font.Name;
                cboFontSize.Text = font.Size.ToString();
                // Assigned after the name, so any bits VerifyFontStyle cleared for the new family
                // are replaced by the font's own style.
                this.fontStyle = font.Style;
                if ((font.Style & FontStyle.Bold) == FontStyle.Bold)
                {
                    this.cmdBold.BackColor = SystemColors.ControlDark;
                    this.cmdBold.Tag = true;
                }
                if ((font.Style & FontStyle.Italic) == FontStyle.Italic)
                {
                    this.cmdItalic.BackColor = SystemColors.ControlDark;
                    this.cmdItalic.Tag = true;
                }
                if ((font.Style & FontStyle.Underline) == FontStyle.Underline)
                {
                    this.cmdUnderline.BackColor = SystemColors.ControlDark;
                    this.cmdUnderline.Tag = true;
                }
                if ((font.Style & FontStyle.Strikeout) == FontStyle.Strikeout)
                {
                    this.cmdStrikeout.BackColor = SystemColors.ControlDark;
                    this.cmdStrikeout.Tag = true;
                }
            }
            finally
            {
                this.suspendNotifications = false;
            }

        }

		#endregion

        #region Methods to populate dropdowns

        private void PopulateFontNamesDropdown()
        {
            cboFontNames.Items.Clear();

            InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
            // Families is an array; its length sizes the list so it does not grow while filling.
            int count = fonts.Families.GetLength(0);
            List<string> list = new List<string>(count);

            for (int i = 0; i < count; ++i)
            {
                FontFamily family = fonts.Families.GetValue(i) as FontFamily;
                if (family != null)
                {
                    list.Add(family.Name);
                }
            }
            // Names are sorted with the default string comparer so the dropdown is alphabetical.
            list.Sort();
            cboFontNames.Items.AddRange(list.ToArray());
            // Selects the default family, running cboFontNames_SelectedIndexChanged before the
            // owner notification handler is wired.
            cboFontNames.Text = this.fontName;
        }

        private void PopulateFontSizeDropdown()
        {
            cboFontSize.Items.Clear();
            // Preset sizes only; the size box keeps its default DropDown style, so other values
            // can be typed and are checked by the size handlers.
            string[] values = new string[] { "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" };
            cboFontSize.Items.AddRange(values);
        }

        private void VerifyFontStyle(string fontName)
        {
            FontFamily fontFamily = null;
            try
            {
                // The FontFamily constructor throws for a name that is not installed; the buttons
                // are then left unchanged.
                fontFamily = new FontFamily(fontName);
            }
            catch
            {
                return;
            }
            // Each style button is enabled only when the family can draw that style on its own.
            cmdBold.Enabled = fontFamily.IsStyleAvailable(FontStyle.Bold);
            cmdItalic.Enabled = fontFamily.IsStyleAvailable(FontStyle.Italic);
            cmdUnderline.Enabled = fontFamily.IsStyleAvailable(FontStyle.Underline);
            cmdStrikeout.Enabled = fontFamily.IsStyleAvailable(FontStyle.Strikeout);
            if (!cmdBold.Enabled) { this.fontStyle &= ~FontStyle.Bold; }
            if (!cmdItalic.Enabled) { this.fontStyle &= ~FontStyle.Italic; }
            if (!cmdUnderline.Enabled) { this.fontStyle &= ~FontStyle.Underline; }
            if (!cmdStrikeout.Enabled) { this.fontStyle &= ~FontStyle.Strikeout; }

            // Any button disabled for this family is cleared, so a style it cannot draw never
            // stays pressed. Its bit is also cleared from fontStyle above; the FontStyle getter
            // settles any remaining combination later.
            for (int i = 0; i < Controls.Count; i++)
            {
                Button button = Controls[i] as Button;
                if (button != null && !button.Enabled)
                {
                    button.Tag = false;
                    button.BackColor = SystemColors.Control;
                }
            }
        }
        #endregion

	}
	#endregion // frmTextToolbar
}
