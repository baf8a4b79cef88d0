namespace ALDATO.Design {
    using Infragistics.Win.Misc;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Forms;
    using System.Xml;
    using gdml.Gfx;
    using Infragistics.Win.UltraWinEditors;
    
    
    public partial class NavActionControl : System.Windows.Forms.UserControl {
        
        private System.Xml.XmlElement actionElement;
        
        private NavActions action;

        private Keys gesture;

        // Some shortcuts for making the code more readable
        private static TypeConverter tcNavActions = new LocalizedEnumConverter<NavActions>();
        private static TypeConverter tcKeys = new LocalizedEnumConverter<Keys>();

        public NavActionControl() {
            InitializeComponent();
        }

        /// <summary>
        /// The control that will be used as the editing interface
        /// </summary>
        public Control PopupControl {
            get { return pcc.PopupControl; }
            set {
                // The drop-down only gets a popup once a popup control is supplied.
                pcc.PopupControl = value;
                ddb.PopupItem = pcc;
            }
        }
        
        /// <summary>
        /// Read only/read write
        /// </summary>
        public bool ReadOnly {
            get { return !ddb.Enabled; }
            set { ddb.Enabled = !value; }
        }
        
        /// <summary>
        /// The navaction element being represented. Note that this is not a copy, and the user
        /// will see changes made to this control reflected in the element itself.
        /// </summary>
        public XmlElement ActionElement {
            get {return actionElement;}
            set {
                // Kept by reference, and edits are written straight into it.
                actionElement = value;
                if (actionElement == null) 
                {
                    lbl.Text = "";
                    ddb.Text = "";
                    ddb.Appearance.Image = null;
                    this.gesture = Keys.None;
                    return; }
                
                // Identify the action that's being made
                string a = actionElement.GetAttribute("Action");
                // Throws if Action is not a NavActions name.
                action = (NavActions)Enum.Parse(typeof(NavActions), a);
                // Now retrieve a representative string from the "localized enum" - which always has the same
                // underlying string value, but may have a different displayed value... 
                lbl.Text = tcNavActions.ConvertTo(action, typeof(string)) as string;

                // Process the gesture elements
                this.gesture = Keys.None;
                // Gesture holds space-separated Keys names, so "Shift MButton" becomes Shift |
                // MButton. A missing or blank attribute yields no tokens and leaves None.
                var gestElements = actionElement.GetAttribute("Gesture").Split(new []{' '}, StringSplitOptions.RemoveEmptyEntries);
                foreach (var kv in gestElements)
                {
                    // Enum.Parse throws on any token that is not a Keys name.
                    Keys k = (Keys)Enum.Parse(typeof(Keys), kv);
                    this.gesture |= k;
                }
                UpdateDropDownButton();
            }
        }
        
        // Turns the gesture into something more readable, and sets the icon accordingly. We also fixup
        // the 'None' gesture input to a totally cleared value.
        void UpdateDropDownButton()
        {
            // A gesture with modifiers but no mouse button counts as no gesture at all.
            if ((this.gesture & (Keys.LButton | Keys.MButton | Keys.RButton)) == 0)
            {
                this.gesture = Keys.None;
            }

            if (this.gesture == Keys.None)
            {
                this.ddb.Text = Properties.Resources.PropEmpty;
                this.ddb.Appearance.Image = null;
                return;
            }

            string modText = tcKeys.ConvertToString(this.gesture & Keys.Modifiers);
            // With no modifier bits, the converter yields the localized None text, which is never
            // shown.
            if (modText == Properties.Resources.EN_Keys_None)
            {
                this.ddb.Text = "";
            }
            else
            {
                // "Shift+Control" is shown as "Shift-Control + ".
                this.ddb.Text = modText.Replace("+", "-") + " + "; // so "shift+ctrl" becomes "shift-ctrl"  
            }

            // Builds names such as "Mouse_LR_16" for left plus right. GetObject returns null when
            // no such resource exists.
            string resName = "Mouse_";
            if (this.gesture.HasFlag(Keys.LButton))
            {
                resName += "L";
            }
            if (this.gesture.HasFlag(Keys.MButton))
            {
                resName += "M";
            }
            if (this.gesture.HasFlag(Keys.RButton))
            {
                resName += "R";
            }
            resName += "_16";
            this.ddb.Appearance.Image = ALDATO.Properties.Resources.ResourceManager.GetObject(resName);
        }

        private void pcc_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Selects the relevant check-boxes now that the control is visible. Also, we can hook into the OnCheckedChange
            // event safely at this point because we're now sure nothing will be loading.
            var ctrl = this.pcc.PopupControl;
            var keys = new[] { Keys.LButton, Keys.MButton, Keys.RButton,
                            Keys.Control, Keys.Shift};

            foreach (var keyConst in keys)
            {
                // Each check box must be named "cb" plus the Keys name, such as cbLButton or
                // cbControl; Find(...)[0] throws if one is missing.
                var uce = ctrl.Controls.Find("cb" + keyConst.ToString(), true)[0] as UltraCheckEditor;
                // Check states are set before the handler is hooked, so loading them does not
                // rewrite the Gesture attribute; Closed unhooks, so reopening never adds a second
                // handler.
                uce.Checked = this.gesture.HasFlag(keyConst);
                uce.CheckedValueChanged += this.ch_CheckedValueChanged;
            }
        }

        private void pcc_Closed(object sender, EventArgs e)
        {
            // Unhook the check events...
            var ctrl = this.pcc.PopupControl;
            var keys = new[] { Keys.LButton, Keys.MButton, Keys.RButton,
                            Keys.Control, Keys.Shift};

            foreach (var keyConst in keys)
            {
                var uce = ctrl.Controls.Find("cb" + keyConst.ToString(), true)[0] as UltraCheckEditor;
                uce.CheckedValueChanged -= this.ch_CheckedValueChanged;
            }
        }

        private void ch_CheckedValueChanged(object sender, EventArgs e)
        {
            var ch = sender as UltraCheckEditor;
            // Relies on the same "cb" prefix, so "cbShift" yields "Shift".
            var keyName = (sender as UltraCheckEditor).Name.Substring(2); // removes the cb from the name
            var keyVal = (Keys)Enum.Parse(typeof(Keys), keyName);

            if (ch.Checked)
            {
                this.gesture |= keyVal;
            }
            else
            {
                this.gesture &= ~keyVal;
            }

            // A final check for sanity. It's illegal to make a gesture that has no mouse buttons. If we find that we've unchecked the last button, then
            // invert the situation and clear the modifier checkboxes too. We cannot fix this any sooner because one should be able to temporarily remove
            // the modifier while recording gestures and set it back at the end.
            if ((this.gesture & (Keys.LButton | Keys.MButton | Keys.RButton)) == 0)
            {
                var ctrl = this.pcc.PopupControl;
                this.gesture = Keys.None;
                var uceC = ctrl.Controls.Find("cbControl", true)[0] as UltraCheckEditor;
                var uceS = ctrl.Controls.Find("cbShift", true)[0] as UltraCheckEditor;
                // Both assignments re-enter ch_CheckedValueChanged while it is hooked; gesture is
                // already None there, so those calls only write the same cleared attribute.
                uceC.Checked = uceS.Checked = false;
            }

            // Now rebuild the gesture string.
            var gest = new List<string>();
            // This order puts modifiers before buttons, so Control with the left and right buttons
            // is written as "Control LButton RButton".
            Keys[] keys = new[] { Keys.Control, Keys.Shift, Keys.LButton, Keys.MButton , Keys.RButton};
            foreach (var keyConst in keys)
            {
                if (this.gesture.HasFlag(keyConst))
                {
                    gest.Add(keyConst.ToString());
                }
            }
            this.ActionElement.SetAttribute("Gesture", String.Join(" ", gest.ToArray()));
            this.UpdateDropDownButton();
        }
    }
}
