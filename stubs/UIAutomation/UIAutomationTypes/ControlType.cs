// Stand-in for System.Windows.Automation.ControlType from the framework's UIAutomationTypes: the
// control types that parts 007-029 name, each an identifier with its UI Automation id, its
// programmatic name and the name shown for it.
using System;

namespace System.Windows.Automation
{
    /// <summary>Identifies the type of a UI Automation element.</summary>
    public class ControlType : AutomationIdentifier
    {
        /// <summary>The button control type.</summary>
        public static readonly ControlType Button = new ControlType(50000, "Button", "button");
        /// <summary>The calendar control type.</summary>
        public static readonly ControlType Calendar = new ControlType(50001, "Calendar", "calendar");
        /// <summary>The check box control type.</summary>
        public static readonly ControlType CheckBox = new ControlType(50002, "CheckBox", "check box");
        /// <summary>The combo box control type.</summary>
        public static readonly ControlType ComboBox = new ControlType(50003, "ComboBox", "combo box");
        /// <summary>The edit control type.</summary>
        public static readonly ControlType Edit = new ControlType(50004, "Edit", "edit");
        /// <summary>The list item control type.</summary>
        public static readonly ControlType ListItem = new ControlType(50007, "ListItem", "list item");
        /// <summary>The list control type.</summary>
        public static readonly ControlType List = new ControlType(50008, "List", "list");
        /// <summary>The menu control type.</summary>
        public static readonly ControlType Menu = new ControlType(50009, "Menu", "menu");
        /// <summary>The menu item control type.</summary>
        public static readonly ControlType MenuItem = new ControlType(50011, "MenuItem", "menu item");
        /// <summary>The progress bar control type.</summary>
        public static readonly ControlType ProgressBar = new ControlType(50012, "ProgressBar", "progress bar");
        /// <summary>The radio button control type.</summary>
        public static readonly ControlType RadioButton = new ControlType(50013, "RadioButton", "radio button");
        /// <summary>The scroll bar control type.</summary>
        public static readonly ControlType ScrollBar = new ControlType(50014, "ScrollBar", "scroll bar");
        /// <summary>The slider control type.</summary>
        public static readonly ControlType Slider = new ControlType(50015, "Slider", "slider");
        /// <summary>The spinner control type.</summary>
        public static readonly ControlType Spinner = new ControlType(50016, "Spinner", "spinner");
        /// <summary>The tab control type.</summary>
        public static readonly ControlType Tab = new ControlType(50018, "Tab", "tab");
        /// <summary>The tab item control type.</summary>
        public static readonly ControlType TabItem = new ControlType(50019, "TabItem", "tab item");
        /// <summary>The text control type.</summary>
        public static readonly ControlType Text = new ControlType(50020, "Text", "text");
        /// <summary>The tool bar control type.</summary>
        public static readonly ControlType ToolBar = new ControlType(50021, "ToolBar", "tool bar");
        /// <summary>The custom control type.</summary>
        public static readonly ControlType Custom = new ControlType(50025, "Custom", "custom");
        /// <summary>The group control type.</summary>
        public static readonly ControlType Group = new ControlType(50026, "Group", "group");
        /// <summary>The thumb control type.</summary>
        public static readonly ControlType Thumb = new ControlType(50027, "Thumb", "thumb");
        /// <summary>The data item control type.</summary>
        public static readonly ControlType DataItem = new ControlType(50029, "DataItem", "data item");
        /// <summary>The split button control type.</summary>
        public static readonly ControlType SplitButton = new ControlType(50031, "SplitButton", "split button");
        /// <summary>The window control type.</summary>
        public static readonly ControlType Window = new ControlType(50032, "Window", "window");
        /// <summary>The pane control type.</summary>
        public static readonly ControlType Pane = new ControlType(50033, "Pane", "pane");
        /// <summary>The header item control type.</summary>
        public static readonly ControlType HeaderItem = new ControlType(50035, "HeaderItem", "header item");
        /// <summary>The title bar control type.</summary>
        public static readonly ControlType TitleBar = new ControlType(50037, "TitleBar", "title bar");

        private readonly string localizedControlType;

        private ControlType(int id, string name, string localizedControlType)
            : base(id, "ControlType." + name)
        {
            this.localizedControlType = localizedControlType;
        }

        /// <summary>The name of the control type as shown to a user, e.g. "check box".</summary>
        public string LocalizedControlType
        {
            get { return this.localizedControlType; }
        }
    }
}
