/*
 * Implements a fixed-size palette control that shows a grid of color boxes, keeps one selected
 * Color, and reports picks through events and a commit delegate. The palette array is built lazily
 * from DisplayStyle: the Default style has 48 fixed colors plus 16 user-defined slots, and every
 * other style has 40 fixed colors with optional automatic, transparent and more-colors buttons.
 * Drawing, focus and hit testing go through a lazily created CustomColorBoxUIElement. The keyboard
 * handler and the accessibility tree both move through the same row grid that Navigate builds.
 * User-defined colors live either in one static array shared across instances or in a per-instance
 * array.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// An internal class that implements a usable color drop down list.
    /// </summary>
    [ToolboxItem(false)]
    public class CustomColorBox : UltraControlBase, IColorPickerChildControl
    {
		#region Member Variables

        /// <summary>
        /// Container that owns designer components; it is also handed to Utilities.CreateTimer when
        /// the tooltip timers are created, and it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Palette layout. Switching to or from Default changes the palette length (64 versus 40
        /// entries), the control size and which special buttons can appear.
        /// </summary>
        private CustomColorBoxDisplayStyle	customColorBoxDisplayStyle;
        /// <summary>
        /// Root UI element, created on first access of ControlUIElement and disposed with the
        /// control.
        /// </summary>
        private CustomColorBoxUIElement mainElement = null;

        /// <summary>
        /// Per-instance user-defined colors, used only when useSharedCustomColors is false; the
        /// CustomColors getter creates them on first access.
        /// </summary>
        private CustomColor[] customColors;
        /// <summary>
        /// One array shared by every instance in shared mode, so a custom color defined in one box
        /// appears in the others. The first instance constructed while it is null creates it.
        /// </summary>
        private static CustomColor[] sharedCustomColors;

        /// <summary>
        /// Currently selected color; the Color setter writes it and also pushes it to the UI
        /// element.
        /// </summary>
        private System.Drawing.Color			color;
        private ColorPickerEditor       colorPickerEditor;

        /// <summary>
        /// Created on demand by the ToolTip property and disposed by HideToolTip. HideToolTip
        /// relies on a null value to make repeated calls harmless.
        /// </summary>
        private ToolTip toolTip;

        private bool showTransparentColor = false;

        /// <summary>
        /// Defaults to true, so the constructor always works with the static shared array.
        /// Switching to false later makes the CustomColors getter build a private array on its
        /// first read.
        /// </summary>
        private bool useSharedCustomColors = true;

		#endregion Member Variables

		#region Constructor / Dispose

        /// <summary>
        /// Constructs a CustomColorBox
        /// </summary>
        public CustomColorBox()
        {
            // Runs before InitializeComponent. In shared mode it creates the 16 user-defined slots
            // only if no instance has created them yet.
            this.InitCustomColors();

            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the UI element, tooltip and both timers, and drops the commit delegate so the
        /// host gets no further callbacks. KillWaitTimer also leaves the fast-show tooltip mode.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }

                if( this.mainElement != null )
                {
                    this.mainElement.Dispose();
                    this.mainElement = null;
                }

                if( this.toolTip != null )
                {
                    this.toolTip.Dispose();
                    this.toolTip = null;
                }

                if ( this.selectionCommittedDelegate != null )
                {
                    this.selectionCommittedDelegate = null;
                }
            
                this.KillTooltipTimer();
                this.KillWaitTimer();
            }

            base.Dispose( disposing );
        }

        #endregion // Constructor / Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion // Component Designer generated code

        #region Overrides

        /// <summary>
        /// Creates the root element lazily. Every path that needs the element goes through here,
        /// including the Color setter, so the element exists once Color has been set.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if( this.mainElement == null )
                {
                    this.mainElement = new CustomColorBoxUIElement( this );
                }

                return this.mainElement;
            }
        }

        /// <summary>
        /// The size is fixed per style, not chosen by the user. Example: a non-Default style with
        /// both the automatic and transparent buttons is 148 wide and 117 + 2 × (23 + 1) = 165
        /// high. Default is always 195 by 195 because those buttons never show there.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                if ( this.DisplayStyle == CustomColorBoxDisplayStyle.Default )
                {
                    return new Size( 195, 195 );
                }
                else
                {
                    Size size = new Size( 148, 117 );
                    if ( this.ShowAutomaticColorButton)
                    {
                        size.Height += SpecialButtonHeight + InterButtonSpacingY;
                    }
                    if ( this.ShowTransparentColorResolved )
                    {
                        size.Height += SpecialButtonHeight + InterButtonSpacingY;
                    }

                    return size;
                }  
            }
        }
        #region CreateComponentRole

        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            // create instance of ColorBoxRole, passing in this control.
            return new ColorBoxRole( this );
        }

        #region ColorBoxRole Class

        /// <summary>
        /// Class which encapsulates the styles for a CustomColorBox.
        /// </summary>
        protected internal class ColorBoxRole : Infragistics.Win.AppStyling.UltraControlRole
        {
            #region Constants

            internal const int MainRoleIndex = 0;

            // Visual Style elements
            internal const int PropertyBorderStyle = 0;
            internal const int PropertyViewStyle = 0;

            #endregion //Constants

            #region Methods


            /// <summary>
            /// Registers the role under the name "ColorBox" and sets the base role's
            /// PropertiesCacheCount to 2.
            /// </summary>
            public ColorBoxRole( UltraControlBase control )
                : base( control, "ColorBox"  )
            {
                this.PropertiesCacheCount = 2;
            }

            /// <summary>
            /// Supplies a single sub-role name, "Button", for this role.
            /// </summary>
            protected override string[] GetRoleNames()
            {
                return new string[] { "Button" };
            }

            #endregion //Methods
        }

        #endregion //ColorBoxRole Class

        #endregion // CreateComponentRole

        /// <summary>
        /// Ignores the requested width and height and always applies DefaultSize, keeping x, y and
        /// the specified flags. This is why the style setters assign a Size of (0, 0): it makes the
        /// layout size apply again.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            Size newSize = this.DefaultSize;
            base.SetBoundsCore(x, y, newSize.Width, newSize.Height, specified);
        }

        /// <summary>
        /// Keyboard entry point, also reached from ProcessKey. F2 opens the color picker for the
        /// focused item, and Return, Space and Escape end the selection. Every other key goes to
        /// the UI element to move focus.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.mainElement.ShowColorPicker();
            }
            else if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space || e.KeyCode == Keys.Escape)
            {
                // Compares KeyData, not KeyCode, so only a bare Escape counts as a cancel. Escape
                // with a modifier held commits like Return.
                bool cancelled = e.KeyData == Keys.Escape;
                if (!cancelled)
                {
                    // On commit, the UI element acts on the focused item first, so the delegate
                    // below reads Color as it stands after that step.
                    this.mainElement.ProcessFocusedElement();
                }

                // Tells the host the selection is over, passing the current Color and the cancel
                // flag. On cancel, Color is whatever it was before the key.
                if (((IColorPickerChildControl)this).SelectionCommittedDelegate != null)
                {
                    ((IColorPickerChildControl)this).SelectionCommittedDelegate(this.Color, cancelled);
                }
            }
            else
            {
                // Arrow keys and any other keys arrive here; the element decides how KeyCode moves
                // the focus.
                this.mainElement.ShiftFocus(e.KeyCode);
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Claims arrows, F2, Return and Space as input keys, so the form does not consume them for
        /// dialog navigation or accept buttons and they reach OnKeyDown. Escape falls through to
        /// the base rule.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right 
                || keyData == Keys.F2)
            {
                // this only gets processed if this is the edit's special UI element
                return true;
            }
            else if (keyData == Keys.Return || keyData == Keys.Space)
            {
                // this only gets processed if this is the edit's special UI element
                return true;
            }
            
            return base.IsInputKey(keyData);
        }

        #endregion // Overrides

        #region Public Properties

        /// <summary>
        /// Get/Set the DropDown style
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CustomColorBoxDisplayStyle DisplayStyle
        {
            get
            {
                return this.customColorBoxDisplayStyle;
            }
            set
            {
                // Repeating the current style does nothing, so no resize or accessibility reorder
                // is raised.
                if (value == this.customColorBoxDisplayStyle)
                {
                    return;
                }

                // The Default palette has 64 entries and the others have 40, so the cached array
                // is dropped when moving into or out of Default. Moving between two non-Default
                // styles keeps the same 40-color array.
                if (CustomColorBoxDisplayStyle.Default == value  || CustomColorBoxDisplayStyle.Default == this.customColorBoxDisplayStyle)
                { 
                    this.colorBoxes = null;
                }

                this.customColorBoxDisplayStyle = value;

                if ( this.IsHandleCreated )
                {
                    this.Invalidate();
                }

                // SetBoundsCore replaces any size with DefaultSize, so this assignment applies the
                // size for the new style.
                this.Size = new System.Drawing.Size(0, 0);

                // The child count and order change with the style, so accessibility clients are
                // told to read the children again.
                this.InternalNotifyAccessibleClients(System.Windows.Forms.AccessibleEvents.Reorder);

                if ( this.mainElement != null )
                {
                    // Child elements are rebuilt for the new layout, then the selection is
                    // re-applied so the box matching Color is highlighted in the new palette.
                    this.mainElement.DirtyChildElements();

                    this.CustomColorBoxUIElement.SelectedColor = this.Color;  
                }
            }
        }
    
        /// <summary>
        /// Returns the shared static array in shared mode, otherwise the instance array, creating
        /// it on first access. Setting it in shared mode replaces the colors for every shared
        /// instance. A Default-style ColorBoxes read then copies the new entries into its last 16
        /// slots.
        /// </summary>
        public CustomColor[] CustomColors
        {
            get 
            {
                if (this.useSharedCustomColors)
                {
                    lock (this)
                    {
                        return sharedCustomColors;
                    }
                }
                else
                {
                    if (this.customColors == null)
                    {
                        // Reached only in per-instance mode. There, InitCustomColors passes its
                        // early-return test and stores a new array in the instance field.
                        this.InitCustomColors();
                    }
                
                    return this.customColors; 
                }
            }
            set 
            {
                if (this.useSharedCustomColors)
                {
                    lock (this)
                    {
                        sharedCustomColors = value;
                    }
                }
                else
                {
                    this.customColors = value; 
                }
            }
        }

        /// <summary>
        /// Gets/Sets the color for the EditorCustomColorBox.  
        /// </summary>
        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                // The setter raises no ColorChanged; only FireColorChanged does, so code that sets
                // Color directly produces no events.
                this.color = value;

                // Goes through CustomColorBoxUIElement, which creates the root element if needed,
                // so the highlight follows Color.
                this.CustomColorBoxUIElement.SelectedColor = value;
            }
        }

		#endregion Public Properties
 
		#region Events

        /// <summary>
        /// Fires the MouseUpOnColor and ColorChanged events if necessary
        /// </summary>
        /// <param name="color"></param>
        internal void FireColorChanged(System.Drawing.Color color)
        {
            // Used where no mouse action caused the change, such as the accessibility default
            // action, so MouseUpOnColor is not raised.
            this.FireColorChanged(color, null);
        }

        /// <summary>
        /// Fires the MouseUpOnColor and ColorChanged events if necessary
        /// </summary>
        /// <param name="color"></param>
        /// <param name="mouseArgs"></param>
        internal void FireColorChanged(System.Drawing.Color color, System.Windows.Forms.MouseEventArgs mouseArgs)
        {
            // The order is: store and show the Color, then raise ColorChanged, then
            // MouseUpOnColor, then send the accessibility ValueChange notice. Handlers of both
            // events therefore already read the new Color.
            this.Color = color;

            // Raised on every call, even when the color equals the previous one.
            if (this.ColorChanged != null)
            {
                this.ColorChanged(this, System.EventArgs.Empty);
            }

            if (mouseArgs != null)
            {
                if (this.MouseUpOnColor != null)
                {
                    this.MouseUpOnColor(this, mouseArgs);
                }
            }

            this.InternalNotifyAccessibleClients(AccessibleEvents.ValueChange);
        }

        /// <summary>
        /// Creates 16 user-defined slots, each CustomColor built from its slot number 0 to 15.
        /// ColorBoxes reads exactly these 16 entries in the Default style.
        /// </summary>
        private void InitCustomColors()
        {
            // Through the property; in shared mode an existing shared array is kept so colors
            // defined in other instances survive.
            if (this.useSharedCustomColors && sharedCustomColors != null)
            {
                return;
            }

            // Assigning through the property sends the array to the static or the instance field,
            // according to useSharedCustomColors.
            this.CustomColors = new CustomColor[]
                    {
                        new CustomColor( 0 ),	// 0	// user defined
                        new CustomColor( 1 ),	// 1    // user defined
                        new CustomColor( 2 ),	// 2	// user defined
                        new CustomColor( 3 ),	// 3    // user defined
                        new CustomColor( 4 ),	// 4    // user defined
                        new CustomColor( 5 ),	// 5    // user defined
                        new CustomColor( 6 ),	// 6	// user defined
                        new CustomColor( 7 ),	// 7    // user defined
                        new CustomColor( 8 ),	// 8    // user defined
                        new CustomColor( 9 ),	// 9    // user defined
                        new CustomColor( 10 ),	// 10   // user defined
                        new CustomColor( 11 ),	// 11	// user defined
                        new CustomColor( 12 ),	// 12   // user defined
                        new CustomColor( 13 ),	// 13	// user defined
                        new CustomColor( 14 ),	// 14	// user defined
                        new CustomColor( 15 ),	// 15	// user defined
                    };
        }

		#endregion Events

		#region Internal Properties

        /// <summary>
        /// Raised by FireColorChanged only when mouse arguments are passed, and after ColorChanged.
        /// </summary>
        public event System.Windows.Forms.MouseEventHandler MouseUpOnColor;
        /// <summary>
        /// Raised by FireColorChanged for every color change, before MouseUpOnColor.
        /// </summary>
        public event System.EventHandler ColorChanged;
        /// <summary>
        /// Raised by FireBeforeShowMoreColorsDialog; a handler that sets Cancel makes that method
        /// return true.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler BeforeShowMoreColorsDialog;
        public event System.EventHandler AfterShowMoreColorsDialog;

        /// <summary>
        /// If true a shared set of custom colors are used for two or more instances of CustomColorBox.
        /// Otherwise each CustomColorBox object has its own set of custom colors.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public bool UseSharedCustomColors
        {
            get { return this.useSharedCustomColors; }
            // Changing the mode moves no colors between arrays. The next CustomColors read uses
            // the other storage, and a Default-style ColorBoxes read copies from it.
            set { this.useSharedCustomColors = value; }
        }

        /// <summary>
        /// Returns true when any handler cancelled. With no handlers, the fresh arguments keep
        /// Cancel false, so the dialog goes ahead.
        /// </summary>
        internal bool FireBeforeShowMoreColorsDialog()
        {
            System.ComponentModel.CancelEventArgs cancelArgs = new System.ComponentModel.CancelEventArgs();
            if (null != this.BeforeShowMoreColorsDialog)
                this.BeforeShowMoreColorsDialog(this, cancelArgs);

            return cancelArgs.Cancel;
        }

        internal void FireAfterShowMoreColorsDialog()
        {
            if ( this.AfterShowMoreColorsDialog != null )
                this.AfterShowMoreColorsDialog( this, new System.EventArgs( ) );
        }

        internal ColorPickerEditor ColorPickerEditor
        {
            get { return this.colorPickerEditor; }
            set { this.colorPickerEditor = value; }
        }

        /// <summary>
        /// Typed view of ControlUIElement; reading it creates the root element if it does not exist
        /// yet.
        /// </summary>
        internal CustomColorBoxUIElement CustomColorBoxUIElement
        {
            get
            {
                return (CustomColorBoxUIElement)this.ControlUIElement;
            }
        }

        /// <summary>
        /// Created on first use and bound to this control. HideToolTip disposes it and sets it to
        /// null, so the next tip gets a fresh object.
        /// </summary>
        private ToolTip ToolTip
        {
            get
            {
                if (this.toolTip == null)
                {
                    this.toolTip = new ToolTip(this);
                }

                return this.toolTip;
            }
        }

        #region tooltip control timers

        /// <summary>
        /// Runs for 250 ms after a tip is hidden. While it runs, inToolTipAutoShowMode is true and
        /// the next tip appears without delay.
        /// </summary>
        private System.Windows.Forms.Timer waitTimer;
        /// <summary>
        /// Delays showing a tip by 750 ms; its tick shows the tip once and destroys the timer.
        /// </summary>
        private System.Windows.Forms.Timer tooltipTimer;
        /// <summary>
        /// Set by StartWaitTimer and cleared by KillWaitTimer. It is true only between hiding one
        /// tip and either the wait-timer tick or the next ShowToolTip.
        /// </summary>
        private bool inToolTipAutoShowMode = false;

        /// <summary>
        /// Created on first use and attached to the component container; Interval is in
        /// milliseconds.
        /// </summary>
        private System.Windows.Forms.Timer WaitTimer
        {
            get
            {
                if ( this.waitTimer == null )
                {
                    this.waitTimer = Utilities.CreateTimer( this.components );
                    this.waitTimer.Interval = 250 /* _TOOLTIP_DELAY_MILLIS */;
                    this.waitTimer.Tick += new System.EventHandler( this.OnWaitTimerTick );
                }

                return this.waitTimer;
            }
        }

        private System.Windows.Forms.Timer TooltipTimer
        {
            get
            {
                if ( this.tooltipTimer == null )
                {
                    this.tooltipTimer = Utilities.CreateTimer( this.components );
                    this.tooltipTimer.Interval = 750 /* _TOOLTIP_VISIBLE_MILLIS */;
                    this.tooltipTimer.Tick += new System.EventHandler( this.OnTooltipTimerTick );
                }

                return this.tooltipTimer;
            }
        }

        /// <summary>
        /// Also leaves fast-show mode. The field is set to null before the timer is stopped and
        /// disposed, so the WaitTimer property builds a new timer next time instead of reusing a
        /// disposed one.
        /// </summary>
        private void KillWaitTimer()
        {
            if ( this.waitTimer != null )
            {
                this.inToolTipAutoShowMode = false;
                System.Windows.Forms.Timer t = this.waitTimer;
                this.waitTimer = null;
                t.Enabled = false;
                t.Tick -= new System.EventHandler( this.OnWaitTimerTick );
                t.Dispose();
            }
        }

        /// <summary>
        /// Timers are single-use: each kill stops, unhooks and disposes the timer and sets the
        /// field to null, so TooltipTimer creates a fresh one for the next tip.
        /// </summary>
        private void KillTooltipTimer()
        {
            if ( this.tooltipTimer != null )
            {
                System.Windows.Forms.Timer t = this.tooltipTimer;
                this.tooltipTimer = null;
                t.Enabled = false;
                t.Tick -= new System.EventHandler( this.OnTooltipTimerTick );
                t.Dispose();
            }
        }

        /// <summary>
        /// Does nothing while the control is being disposed or while a wait is already running, so
        /// a second hide does not extend the 250 ms window.
        /// </summary>
        private void StartWaitTimer()
        {
            if ( this.IsDisposed || this.Disposing ||
                 ( this.waitTimer != null && this.waitTimer.Enabled ) )
                return;

            this.inToolTipAutoShowMode = true;
            this.WaitTimer.Start();
        }

        /// <summary>
        /// The wait ends after one tick. Killing the timer leaves fast-show mode, so later tips
        /// again wait the full delay.
        /// </summary>
        private void OnWaitTimerTick( object sender, System.EventArgs e )
        {
            this.KillWaitTimer();
        }

        /// <summary>
        /// Fires once: the timer is destroyed before the tip is shown. The tip is shown only if the
        /// tooltip object still exists and is not disposed.
        /// </summary>
        private void OnTooltipTimerTick( object sender, System.EventArgs e )
        {
            this.KillTooltipTimer();

            if (this.toolTip != null && !this.toolTip.Disposed)
            {
                this.ToolTip.Show();
            }
        }

        /// <summary>
        /// Example: hovering over a box waits 750 ms before its tip appears. Moving to another box
        /// within 250 ms of that tip being hidden shows the new tip at once.
        /// </summary>
        internal void ShowToolTip(CustomColor colorBox, string toolTip)
        {
            // Captured before KillWaitTimer runs, because that call sets inToolTipAutoShowMode to
            // false.
            bool fastShowTip = this.inToolTipAutoShowMode;

            // Ending the wait here means one fast show is used per hide. Further tips use the
            // normal delay until the next hide.
            if (this.inToolTipAutoShowMode)
            {
                this.KillWaitTimer();
            }

            // The Default style never shows tips, and null or empty text shows nothing. Fast-show
            // mode has still been ended above in these cases.
            if (this.DisplayStyle != CustomColorBoxDisplayStyle.Default && null != toolTip && !this.IsDisposed && !this.Disposing && toolTip.Length > 0)
            {
                // The tooltip look follows the control style; styles other than Office2007 and
                // Office2013 use the default look.
                switch (this.DisplayStyle)
                {
                    case CustomColorBoxDisplayStyle.Office2007:
                        this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Office2007;
                        break;
                    case CustomColorBoxDisplayStyle.Office2013:
                        this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Office2013;
                        break;
                    default:
                        this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Default;
                        break;
                }

                if (fastShowTip)
                {
                    this.ToolTip.ToolTipText = toolTip;
                    this.ToolTip.Show();
                }
                else
                {
                    this.ToolTip.ToolTipText = toolTip;
                    this.TooltipTimer.Start();
                }
            }
        }

        /// <summary>
        /// Works in two stages. If the show delay is still pending, only the timer is cancelled and
        /// the tip object is kept. Otherwise the tip is disposed and the 250 ms fast-show window
        /// opens.
        /// </summary>
        internal void HideToolTip()
        {
            // make this member idempotent.
            // 
            if (null == this.toolTip)
                return;

            if (null != this.tooltipTimer)
            {
                this.KillTooltipTimer();
                return;
            }

            if (this.toolTip != null)
            {
                this.toolTip.Dispose();
                this.toolTip = null;
                this.StartWaitTimer();
            }
        }


        #endregion tooltip control timers

		#endregion Internal Properties

		#region Member Variables

        /// <summary>
        /// Lazily created automatic item whose color is SystemColors.WindowText. The same instance
        /// is kept, so the reference comparisons in Navigate and the accessibility code match it.
        /// </summary>
        internal CustomColor AutomaticColorItem
        {
            get
            {
                if (this.automaticColor == null)
                {
                    this.automaticColor = new CustomColor(System.Drawing.SystemColors.WindowText);
                }

                return this.automaticColor;
            }
        }

        /// <summary>
        /// Lazily created more-colors item holding Color.Empty. Like the other special items, it is
        /// matched by reference, not by color.
        /// </summary>
        internal CustomColor MoreColorsItem
        {
            get
            {
                if (this.showMoreColor == null)
                {
                    this.showMoreColor = new CustomColor(System.Drawing.Color.Empty);
                }

                return this.showMoreColor;
            }
        }

        #endregion // Member Variables

        #region Internal Properties

        /// <summary>
        /// The automatic button exists only when it is requested and the style is not Default.
        /// </summary>
        internal bool ShowAutomaticColorButton
        {
            get
            {
                return this.showAutomaticColor && this.DisplayStyle != CustomColorBoxDisplayStyle.Default;
            }
        }

        /// <summary>
        /// Every style except Default shows the more-colors button.
        /// </summary>
        internal bool ShowMoreColorsButton
        {
            get
            {
                return this.DisplayStyle != CustomColorBoxDisplayStyle.Default;
            }
        }

        /// <summary>
        /// True only for the VisualStudio style.
        /// </summary>
        internal bool DisplaysCustomColors
        {
            get
            {
                return this.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio;
            }
        }

        /// <summary>
        /// Must equal the length of the array ColorBoxes builds for the same style, because
        /// GetChild and the custom-slot copy index by this count.
        /// </summary>
        private int ColorBoxCount
        {
            get
            {
                const int itemsInLastRow = 16;

                return this.DisplayStyle == CustomColorBoxDisplayStyle.Default
                    ? 8 * 6 + itemsInLastRow // 64
                    : 8 * 5 // 40
                    ;
            }
        }

        /// <summary>
        /// Built once per style. The Default palette holds 48 fixed colors in six rows of eight,
        /// followed by the 16 user-defined slots; the other styles hold 40 fixed colors in five
        /// rows of eight. Navigate reads the array in groups of eight.
        /// </summary>
        internal CustomColor[] ColorBoxes
        {
            get
            {
                if (this.colorBoxes == null)
                {
                    // Only initialize the color boxes array once
                    this.colorBoxes = this.DisplayStyle == CustomColorBoxDisplayStyle.Default
                        ? new CustomColor[]
                    {
                             new CustomColor( System.Drawing.Color.White ), 
                                new CustomColor( System.Drawing.Color.FromArgb(255, 192, 192 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 224, 192 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(223, 255, 192 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(192, 255, 192 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(192, 255, 255 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(192, 192, 255 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 192, 255 ) ),
                             new CustomColor( System.Drawing.Color.FromArgb( 224, 224, 224 ) ), 
                                new CustomColor( System.Drawing.Color.FromArgb(255, 128, 128 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 192, 128 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 255, 128 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(128, 255, 128 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(128, 255, 255 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(128, 128, 255 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 128, 255 ) ),
                            new CustomColor( System.Drawing.Color.Silver ),
                                new CustomColor( System.Drawing.Color.Red ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 128, 0)  ),
                                new CustomColor( System.Drawing.Color.Yellow ),
                                new CustomColor( System.Drawing.Color.Lime ),
                                new CustomColor( System.Drawing.Color.Aqua ),
                                new CustomColor( System.Drawing.Color.Blue ),
                                new CustomColor( System.Drawing.Color.Magenta ),
                            new CustomColor( System.Drawing.Color.Gray ), 
                                new CustomColor( System.Drawing.Color.FromArgb(192, 0, 0 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(192, 64, 0 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(192, 192, 0 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0, 192, 0 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0, 192, 192 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0, 0, 192 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(192, 0, 192 ) ),
                            new CustomColor( System.Drawing.Color.FromArgb( 64, 64, 64 ) ),
                                new CustomColor( System.Drawing.Color.Maroon ),
                                new CustomColor( System.Drawing.Color.FromArgb(128, 64, 0 ) ),
                                new CustomColor( System.Drawing.Color.Olive ),
                                new CustomColor( System.Drawing.Color.Green ),
                                new CustomColor( System.Drawing.Color.Teal ),
                                new CustomColor( System.Drawing.Color.Navy ),
                                new CustomColor( System.Drawing.Color.Purple ),
                            new CustomColor( System.Drawing.Color.Black ), 
                                new CustomColor( System.Drawing.Color.FromArgb(64, 0, 0 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(128, 64, 64 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(64, 64, 0 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0, 64, 0 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0, 64, 64 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0, 0, 64 ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(64, 0, 64 ) ),

                            CustomColors[0],
                                CustomColors[1],
                                CustomColors[2],
                                CustomColors[3],
                                CustomColors[4],
                                CustomColors[5],
                                CustomColors[6],
                                CustomColors[7],
                                CustomColors[8],
                                CustomColors[9],
                                CustomColors[10],
                                CustomColors[11],
                                CustomColors[12],
                                CustomColors[13],
                                CustomColors[14],
                                CustomColors[15],
                    }
                        : new CustomColor[]
                    {
                        new CustomColor( System.Drawing.Color.Black ), 
                                new CustomColor( System.Drawing.Color.FromArgb(153, 51,  0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(51,  51,  0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   51,  0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   51,  102) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   0,   128) ),
                                new CustomColor( System.Drawing.Color.FromArgb(51,  51,  153) ),
                                new CustomColor( System.Drawing.Color.FromArgb(51,  51,  51 ) ),
                            new CustomColor( System.Drawing.Color.FromArgb( 128, 0,   0  ) ), 
                                new CustomColor( System.Drawing.Color.FromArgb(255, 102, 0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(128, 128, 0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   128, 0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   128, 128) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   0,   255) ),
                                new CustomColor( System.Drawing.Color.FromArgb(102, 102, 153) ),
                                new CustomColor( System.Drawing.Color.FromArgb(128, 128, 128) ),
                            new CustomColor( System.Drawing.Color.FromArgb( 255, 0,   0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 153, 0   ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(153, 204, 0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(51,  153, 102) ),
                                new CustomColor( System.Drawing.Color.FromArgb(51,  204, 204) ),
                                new CustomColor( System.Drawing.Color.FromArgb(51,  102, 255) ),
                                new CustomColor( System.Drawing.Color.FromArgb(128, 0,   128) ),
                                new CustomColor( System.Drawing.Color.FromArgb(153, 153, 153) ),
                            new CustomColor( System.Drawing.Color.FromArgb( 255, 0,   255) ), 
                                new CustomColor( System.Drawing.Color.FromArgb(255, 204, 0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 255, 0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   255, 0  ) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   255, 255) ),
                                new CustomColor( System.Drawing.Color.FromArgb(0,   204, 255) ),
                                new CustomColor( System.Drawing.Color.FromArgb(153, 51,  102) ),
                                new CustomColor( System.Drawing.Color.FromArgb(192, 192, 192) ),
                            new CustomColor( System.Drawing.Color.FromArgb( 255, 153, 204) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 204, 153) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 255, 153) ),
                                new CustomColor( System.Drawing.Color.FromArgb(204, 255, 204) ),
                                new CustomColor( System.Drawing.Color.FromArgb(204, 255, 255) ),
                                new CustomColor( System.Drawing.Color.FromArgb(153, 204, 255) ),
                                new CustomColor( System.Drawing.Color.FromArgb(204, 153, 255) ),
                                new CustomColor( System.Drawing.Color.FromArgb(255, 255, 255) ),
                    };
                }
                else if (this.DisplayStyle == CustomColorBoxDisplayStyle.Default)
                {
                    // On later reads in the Default style, the last 16 slots are refreshed from
                    // CustomColors, so a replaced shared or per-instance array shows up without a
                    // rebuild. Here customColorStart is 64 - 16 = 48.
                    int customColorStart = this.ColorBoxCount - 16;

                    for (int i = 0; i < 16; i ++)
                    {
                        CustomColor[] sa = this.CustomColors;
                        this.colorBoxes[ i + customColorStart ] = sa[i];
                    }
                }
                
                return this.colorBoxes;
            }
        }

        /// <summary>
        /// Returns the item reached from focusColor in the given direction by laying every visible
        /// item out in rows: automatic row, transparent row, rows of eight palette colors, then the
        /// more-colors row. Right and Left wrap to the next or previous row, and Up and Down wrap
        /// between the last and first rows. FirstChild, LastChild and other directions return null.
        /// </summary>
        internal CustomColor Navigate(CustomColor focusColor, System.Windows.Forms.AccessibleNavigation navigation)
        {
            if (navigation == AccessibleNavigation.FirstChild || 
                navigation == AccessibleNavigation.LastChild)
            {
                return null;
            }

            CustomColor[] customColors = this.ColorBoxes;
            bool focusOnShowMore = false;
            bool focusOnAutoColor = false;
            int focusIndex = -1;
            bool focusOnTransColor = false;

            // Special items are matched by reference, and only when their button is visible; any
            // other item is looked up in the palette.
            if (this.ShowMoreColorsButton && focusColor == this.MoreColorsItem)
            {
                focusOnShowMore = true;
            }
            else if (this.ShowAutomaticColorButton && focusColor == this.AutomaticColorItem)
            {
                focusOnAutoColor = true;
            }
            else if (this.ShowTransparentColorResolved && focusColor == this.TransparentColorItem)
            {
                focusOnTransColor = true;
            }
            else
            {
                focusIndex = Array.IndexOf(customColors, focusColor);

                if (focusIndex == -1)
                {
                    // this will wrap the if (focusColor == null) test below
                    focusColor = null;
                }
            }

            // rows holds the number of boxes in one grid row (8), and columns counts grid rows: 40
            // / 8 = 5 or 64 / 8 = 8, plus one for each visible special button.
            const int rows = 8;
            int columns = customColors.Length / rows;

            // the more colors and auto buttons reside above/below the normal 
            // and transparent buttons
            if (this.ShowAutomaticColorButton)
                columns++;

            if (this.ShowTransparentColorResolved)
                columns++;

            if (this.ShowMoreColorsButton)
                columns++;

            // Jagged grid indexed as [row][position]; special rows have one entry and palette rows
            // have eight.
            CustomColor[][] grid = new CustomColor[columns][];

            int itemCount = 0;
            int rowIndex = 0;
            int colIndex = 0;
            int itemsPerColumn = customColors.Length / rows;

            // Example with only the automatic button and 40 colors: the grid rows are [automatic],
            // five palette rows and [more colors], seven in all.
            if (this.ShowAutomaticColorButton)
            {
                if (focusOnAutoColor)
                    rowIndex = itemCount;

                grid[itemCount++] = new CustomColor[] { this.AutomaticColorItem };
            }

            if (this.ShowTransparentColorResolved)
            {
                if (focusOnTransColor)
                    rowIndex = itemCount;

                grid[itemCount++] = new CustomColor[] { this.TransparentColorItem };
            }

            // A palette index becomes a row after the special rows. Index 15 with one special row
            // above gives row 1 + 15 / 8 = 2 and position 15 % 8 = 7.
            if (focusIndex >= 0)
            {
                rowIndex = itemCount + focusIndex / rows;
                colIndex = focusIndex % rows;
            }

            int i;
            // now add the color rows
            for (i = 0; i < itemsPerColumn; i++)
            {
                grid[itemCount] = new CustomColor[rows];

                for (int j = 0; j < rows; j++)
                {
                    grid[itemCount][j] = customColors[i * rows + j];
                }

                itemCount++;
            }

            if (this.ShowMoreColorsButton)
            {
                if (focusOnShowMore)
                    rowIndex = itemCount;

                grid[itemCount++] = new CustomColor[] { this.MoreColorsItem };
            }

            // If special buttons were shown there will be an extra row
            int extraRowOffset = rowIndex;

            // An unknown or null start enters the grid from an end: backward directions pick the
            // last item of the last row, and forward ones pick grid[0][0].
            if (focusColor == null)
            {
                switch (navigation)
                {
                    case System.Windows.Forms.AccessibleNavigation.Previous:
                    case System.Windows.Forms.AccessibleNavigation.Up:
                    case System.Windows.Forms.AccessibleNavigation.Left:
                        rowIndex = grid.Length - 1;
                        colIndex = grid[rowIndex].Length - 1;
                        break;
                    case System.Windows.Forms.AccessibleNavigation.Down:
                    case System.Windows.Forms.AccessibleNavigation.Right:
                    case System.Windows.Forms.AccessibleNavigation.Next:
                        rowIndex = 0;
                        colIndex = 0;
                        break;
                    default:
                        return null;
                }
            }
            else
            {
                // Otherwise move one step. The row or position may now be out of range; the steps
                // below bring it back in range.
                switch (navigation)
                {
                    case System.Windows.Forms.AccessibleNavigation.Up:
                        rowIndex--;
                        break;
                    case System.Windows.Forms.AccessibleNavigation.Next:
                    case System.Windows.Forms.AccessibleNavigation.Right:
                        colIndex++;
                        break;
                    case System.Windows.Forms.AccessibleNavigation.Down:
                        rowIndex++;
                        break;
                    case System.Windows.Forms.AccessibleNavigation.Previous:
                    case System.Windows.Forms.AccessibleNavigation.Left:
                        colIndex--;
                        break;
                    default:
                        return null;
                }
            }

            // Special rules to handle the extra special buttons
            if (rowIndex == extraRowOffset && colIndex >= grid[rowIndex].Length)
            {
                // A horizontal step past the end of a row moves to the next row, and the position
                // is reset to 0 below. Continuing the example, Right from index 15 gives position
                // 8, so row 3, position 0, which is index 16.
                rowIndex++;
            }
            else if (colIndex < 0)
            {
                // A step left of position 0 moves to the previous row, where the position becomes
                // that row's last entry. With the automatic button shown, Left from index 0 lands
                // on the automatic item.
                rowIndex--;
            }

            // Make sure indexes are valid
            if (rowIndex < 0)
            {
                // Row movement wraps: going above the first row reaches the last row, and going
                // below the last row reaches the first.
                rowIndex = grid.Length - 1;
            }
            else if (rowIndex > grid.Length - 1)
            {
                rowIndex = 0;
            }

            // Moving vertically from position 3 onto a one-entry special row resets the position
            // to 0, so Up and Down always reach a special button.
            if (colIndex >= grid[rowIndex].Length)
            {
                colIndex = 0;
            }
            else if (colIndex < 0)
            {
                colIndex = grid[rowIndex].Length - 1;
            }

            return grid[rowIndex][colIndex];
        }

        /// <summary>
        /// The child id -1 addresses the control itself, and nothing is sent before the handle
        /// exists.
        /// </summary>
        internal void InternalNotifyAccessibleClients(System.Windows.Forms.AccessibleEvents eventId)
        {
            // if we're created, notify any clients that the selection has changed
            if (this.IsHandleCreated)
            {
                this.AccessibilityNotifyClients(eventId, -1);
            }
        }

        /// <summary>
        /// Maps a color item to an accessibility child index. The automatic item is 0, palette
        /// entries shift by one when the automatic button shows, and the more-colors item is
        /// ColorBoxCount + 1. A missing handle, a null item or an item matched nowhere sends
        /// nothing.
        /// </summary>
        internal void InternalNotifyAccessibleClients(System.Windows.Forms.AccessibleEvents eventId, CustomColor customColor)
        {
            // if we're created, notify any clients that the selection has changed
            if (!this.IsHandleCreated)
            {
                return;
            }

            if (customColor == null)
            {
                return;
            }

            int index = -1;

            if (this.ShowAutomaticColorButton && this.AutomaticColorItem == customColor)
            {
                index = 0;
            }
            else if (this.ShowMoreColorsButton && this.MoreColorsItem == customColor)
            {
                index = this.ColorBoxCount + 1;
            }
            else
            {
                index = Array.IndexOf(this.ColorBoxes, customColor);
                if (index != -1 && this.ShowAutomaticColorButton)
                {
                    index += 1;
                }
            }
            
            if (index == -1)
            {
                return;
            }

            this.AccessibilityNotifyClients(eventId, index);
        }

        #region CustomColorBoxControlAccessibleObject
        /// <summary>
        /// Accessibility tree for the control: a List whose children are wrappers identified by an
        /// int. The int is either a palette index or one of three negative constants for the
        /// special buttons, and the parent answers every wrapper property from that int.
        /// </summary>
        protected class CustomColorBoxControlAccessibleObject : ControlAccessibleObject
        {
            #region CustomColorBoxButtonAccessibleObject
            /// <summary>
            /// One accessible child. It keeps only its parent and index and forwards every query to
            /// the parent, so it reflects the current palette and focus.
            /// </summary>
            internal class CustomColorBoxButtonAccessibleObject : Infragistics.Win.AccessibleObjectWrapper
            {
                internal CustomColorBoxButtonAccessibleObject(CustomColorBoxControlAccessibleObject parent, int index) : base()
                {
                    this.parent = parent;
                    this.index = index;
                }
                
                public int Index
                {
                    get
                    {
                        return this.index;
                    }
                }
                #region Properties

                protected override Control GetMarshallingControl()
                {
                    return this.parent.ColorBox;
                }

                public override AccessibleObject Parent
                {
                    get
                    {
                        return this.parent;
                    }
                }

                public override AccessibleRole Role
                { 
                    get 
                    {
                        return AccessibleRole.ListItem;
                    }
                }

                public override AccessibleStates State
                { 
                    get 
                    { 
                        return this.parent.GetChildState(this.Index); 
                    }
                }

                public override string Name
                {
                    get
                    {
                        // When base.Name is null, the name is computed by the parent from this
                        // index; a name set through the setter takes priority.
                        string name = base.Name;

                        if (name == null)
                        {
                            name = this.parent.GetChildItemName(this.index);
                        }

                        return name;
                    }
                    set
                    { 
                        base.Name = value; 
                    }
                }

                public override string DefaultAction
                {
                    get
                    {
                        return this.parent.GetDefaultAction(this.Index);
                    }
                }

                #endregion Properties

                #region Methods

                public override void DoDefaultAction()
                {
                    this.parent.DoDefaultAction( this.Index );
                }

                public override Rectangle Bounds
                {
                    get
                    {
                        return this.parent.GetChildBounds(this.Index);
                    }
                }

                /// <summary>
                /// Leaf item: a color box has no children.
                /// </summary>
                public override int GetChildCount()
                {
                    return 0;
                }

                public override AccessibleObject Navigate(AccessibleNavigation direction)
                {
                    return this.parent.PerformChildNavigation(this.Index, direction);
                }

                /// <summary>
                /// A disabled owner blocks the default action regardless of the base rule.
                /// </summary>
                protected override bool CanPerformDefaultAction
                {
                    get
                    {
                        bool enabled = this.parent.Owner.Enabled;

                        if (!enabled)
                            return false;

                        return base.CanPerformDefaultAction;
                    }
                }

                #endregion Methods

                private CustomColorBoxControlAccessibleObject parent;
                private int index;
                
            }
            #endregion CustomColorBoxButtonAccessibleObject


            #region Constructor
            public CustomColorBoxControlAccessibleObject(CustomColorBox colorBox) : base(colorBox)
            {
            }
            #endregion //Constructor
            
            #region ColorBox
            /// <summary>
            /// Owner cast back to the color box; it is null only if the owner is some other control
            /// type.
            /// </summary>
            private CustomColorBox ColorBox
            {
                get
                {
                    return this.Owner as CustomColorBox;
                }
            }
            #endregion ColorBox

            #region Role
            public override AccessibleRole Role
            { 
                get
                { 
                    return AccessibleRole.List;
                }
            }
         
            #endregion Role

            #region GetChild
            /// <summary>
            /// Maps a child index to a wrapper. With the automatic button, child 0 is that button
            /// and the rest shift down by one; palette entries follow, then the transparent button,
            /// then the more-colors button. Example in Office2013 with automatic and transparent
            /// shown: 0 is automatic, 1 to 40 are palette 0 to 39, 41 is transparent and 42 is more
            /// colors.
            /// </summary>
            public override System.Windows.Forms.AccessibleObject GetChild(int index)
            {
                if (this.ColorBox.ShowAutomaticColorButton)
                {
                    if (index == 0)
                    {
                        if (this.automaticColorObject == null)
                        {
                            this.automaticColorObject = new CustomColorBoxButtonAccessibleObject(this, AutomaticColorIndex);
                        }

                        return this.automaticColorObject.AccessibleObject;
                    }

                    // shift the index once if the automatic color is being shown
                    --index;
                }


                // Indexes at or beyond the palette length can only be special buttons; anything
                // else returns null below.
                if (this.ColorBox.ColorBoxCount <= index)
                {
                    // This test uses ShowTransparentColor rather than the style-resolved flag, in
                    // the same way as GetChildCount.
                    if (this.ColorBox.ShowTransparentColor && index == this.ColorBox.ColorBoxCount)
                    {
                        if (this.transparentColorObject == null)
                        {
                            this.transparentColorObject = new CustomColorBoxButtonAccessibleObject(this, TransparentColorIndex);
                        }

                        return this.transparentColorObject.AccessibleObject;
                    }
                    // Handle the showmore colors as the last child item
                    if (this.ColorBox.ShowMoreColorsButton && index == this.ColorBox.ColorBoxCount + (this.ColorBox.ShowTransparentColor ? 1 : 0))
                    {
                        if (this.showMoreColorsObject == null)
                        {
                            this.showMoreColorsObject = new CustomColorBoxButtonAccessibleObject(this, ShowMoreColorIndex);
                        }

                        return this.showMoreColorsObject.AccessibleObject;
                    }
                }

                if (this.ColorBox.ColorBoxCount <= index)
                {
                    return null;
                }

                // Wrappers are cached per palette index. The cache is reallocated when the palette
                // length changes with the style, which drops the old wrappers.
                if (this.colorBoxAccessibleObjects == null || this.colorBoxAccessibleObjects.Length != this.ColorBox.ColorBoxCount)
                {
                    this.colorBoxAccessibleObjects = new CustomColorBoxButtonAccessibleObject[this.ColorBox.ColorBoxCount];
                }

                if (this.colorBoxAccessibleObjects[index] == null)
                {
                    this.colorBoxAccessibleObjects[index] = new CustomColorBoxButtonAccessibleObject(this, index);
                }

                return this.colorBoxAccessibleObjects[index].AccessibleObject;
            }
            #endregion GetChild

            #region GetChildCount
            /// <summary>
            /// Palette length plus one for each special button counted, for example 40 + 3 = 43
            /// when all three appear.
            /// </summary>
            public override int GetChildCount()
            {
                int count = this.ColorBox.ColorBoxCount;
                
                // Add one for the automatic color button
                if (this.ColorBox.ShowAutomaticColorButton)
                {
                    count++;
                }

                // Add one for the showMore colors button
                if (this.ColorBox.ShowMoreColorsButton)
                {
                    count++;
                }

                if (this.ColorBox.ShowTransparentColor)
                {
                    count ++;
                }
                return count;
            }
            #endregion GetChildCount
            
            #region GetColorBox
            /// <summary>
            /// Resolves a wrapper index to its item. The negative constants map to the special
            /// items, a palette index maps into ColorBoxes, and an index past the palette returns
            /// null.
            /// </summary>
            private CustomColor GetColorBox(int index)
            {
                // Get color boxes for the custom buttons
                if (index == ShowMoreColorIndex)
                {
                    return this.ColorBox.MoreColorsItem;
                }
                else if (index == AutomaticColorIndex)
                {
                    return this.ColorBox.AutomaticColorItem;
                }
                else if (index == TransparentColorIndex)
                {
                    return this.ColorBox.TransparentColorItem;
                }

                CustomColor[] customColors = this.ColorBox.ColorBoxes;

                if (index >= customColors.Length)
                    return null;

                return customColors[index];
            }
            #endregion GetColorBox

            #region GetChildItemName
            /// <summary>
            /// In the Default style, the name is the Color's ToString text. Other styles use
            /// localized resource strings; palette entries use a key built from the index, for
            /// example index 5 reads "CustomColorEditToolTip5".
            /// </summary>
            internal string GetChildItemName( int index )
            {
                if (this.ColorBox.DisplayStyle == CustomColorBoxDisplayStyle.Default)
                {
                    return this.GetColor(index).ToString();
                }

                // Handle the custom buttons
                if (index == ShowMoreColorIndex)
                {
                    return Shared.SR.GetString("CustomColorToolTipMoreColors");
                }
                else if (index == AutomaticColorIndex)
                {
                    return Shared.SR.GetString("CustomColorToolTipAutomaticColor");
                }
                else if (index == TransparentColorIndex)
                {
                    return Shared.SR.GetString("LDR_CustomColorBoxUIElement_Transparent");
                }

                return Shared.SR.GetString(string.Format("CustomColorEditToolTip{0}", index)); 
            }
            #endregion GetChildItemName

            #region GetColor
            /// <summary>
            /// Returns Color.Empty for an index with no item.
            /// </summary>
            internal System.Drawing.Color GetColor( int index )
            {
                CustomColor cc = this.GetColorBox(index);
                if(cc == null)
                {
                    return System.Drawing.Color.Empty;
                }

                return cc.Color;
            }
            #endregion GetColor

            #region GetChildElement
            /// <summary>
            /// Searches the root element's descendants for the CustomColorBoxChildElement tied to
            /// this item; returns null if the index has no item or no such element is found.
            /// </summary>
            internal CustomColorBoxChildElement GetChildElement( int index )
            {
                CustomColor cc = this.GetColorBox(index);
                if(cc == null)
                {
                    return null;
                }

                return this.ColorBox.CustomColorBoxUIElement.GetDescendant(typeof(CustomColorBoxChildElement), cc) as CustomColorBoxChildElement;
            }
            #endregion GetChildElement
            
            #region GetChildBounds
            /// <summary>
            /// Returns the item's rectangle in screen coordinates, or Rectangle.Empty when the
            /// element is missing or its control is gone or being disposed.
            /// </summary>
            internal System.Drawing.Rectangle GetChildBounds(int index)
            {
                UIElement element = this.GetChildElement(index);
                if(element == null)
                    return Rectangle.Empty;

                Control control = element.Control;

                if ( null == control || control.IsDisposed || control.Disposing )
                    return Rectangle.Empty;

                return control.RectangleToScreen( element.Rect );
            }
            #endregion GetChildBounds	

            #region PerformChildNavigation
            /// <summary>
            /// Turns a wrapper index into an item, asks Navigate for the next item, and turns the
            /// result back into a child index using the same layout as GetChild. A null result from
            /// Navigate gives null.
            /// </summary>
            internal System.Windows.Forms.AccessibleObject PerformChildNavigation( int index, System.Windows.Forms.AccessibleNavigation direction )
            {
                CustomColor startColor = this.GetColorBox(index);
                CustomColor destColor = this.ColorBox.Navigate(startColor, direction);
                int destIndex = Array.IndexOf(this.ColorBox.ColorBoxes, destColor);
                
                // Handle the extra special colors added to the end of the list

                if (destIndex != -1)
                {
                    // Palette children sit one place later when the automatic button is child 0.
                    return this.GetChild(this.ColorBox.ShowAutomaticColorButton ? destIndex + 1 : destIndex);
                }

                if (this.ColorBox.ShowAutomaticColorButton && this.ColorBox.AutomaticColorItem == destColor)
                {
                    return this.GetChild(0);
                }

                if (this.ColorBox.ShowTransparentColorResolved && this.ColorBox.TransparentColorItem == destColor)
                {
                    // The transparent child follows the palette, shifted by one when the automatic
                    // button is shown.
                    return this.GetChild(this.ColorBox.ShowAutomaticColorButton ? this.ColorBox.ColorBoxCount + 1 : this.ColorBox.ColorBoxCount);
                }

                if (this.ColorBox.ShowMoreColorsButton && this.ColorBox.MoreColorsItem == destColor)
                {
                    // The more-colors button is taken as the last child.
                    return this.GetChild(this.GetChildCount() - 1);
                }

                return null;
            }
            #endregion PerformChildNavigation
            
            #region GetChildState
            /// <summary>
            /// Bounds here is the whole control's accessible bounds, so every child is either
            /// Invisible, or Focusable and Selectable, together.
            /// </summary>
            internal System.Windows.Forms.AccessibleStates GetChildState( int index )
            {
                AccessibleStates state = AccessibleStates.None;
                Rectangle rect = this.Bounds;

                if (rect.IsEmpty)
                {
                    state |= AccessibleStates.Invisible;
                }
                else
                {
                    // we enable these states in the item (instead
                    // of the toplevel as MSDN suggests)
                    state |= AccessibleStates.Focusable;
                    state |= AccessibleStates.Selectable;
                }

                CustomColor colorBox = this.GetColorBox(index);

                // In non-Default styles the focused box is reported as both Focused and Selected.
                // In Default, the focused box and the selected color box are reported separately.
                if ( colorBox != null && null != this.ColorBox.CustomColorBoxUIElement )
                {
                    // if we're using visual studio style, we want to include
                    // the selected state for the selected color
                    if ( this.ColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Default )
                    {
                        // Keep the selected state in sync with the focus
                        if (colorBox == this.ColorBox.CustomColorBoxUIElement.FocusedColorBox)
                        {
                            state |= AccessibleStates.Focused ;
                            state |= AccessibleStates.Selected ;
                        }
                    }
                    else
                    {
                        // if it has the focus, add the focused state
                        if ( colorBox == this.ColorBox.CustomColorBoxUIElement.FocusedColorBox )
                        {
                            state |= AccessibleStates.Focused;
                        }
                        // if it's the selected color, use the selected state
                        if ( colorBox == this.ColorBox.CustomColorBoxUIElement.SelectedColorBox )
                        {
                            state |= AccessibleStates.Selected;
                        }
                    }
                }

                // A disabled owner adds Unavailable on top of the other states.
                if ( !this.Owner.Enabled )
                {
                    state |= AccessibleStates.Unavailable;
                }

                return state;
            }
            #endregion GetChildState

            #region GetDefaultAction
            /// <summary>
            /// Customizable elements offer to open the color dialog; all others, including an index
            /// with no element, offer to select the item.
            /// </summary>
            internal string GetDefaultAction( int index )
            {
                CustomColorBoxChildElement element = this.GetChildElement(index);

                if (element != null && element.IsCustomizable)
                    return Shared.SR.GetString( "AccessibleActionShowColorDialog" );
                else
                    return Shared.SR.GetString( "AccessibleActionSelectColorItem" ); 
            }
            #endregion GetDefaultAction

            #region DoDefaultAction
            /// <summary>
            /// For a customizable element, opens the color picker seeded with the element's color,
            /// or with the box's current Color when that is empty, and fires a change with the
            /// picker's result. Otherwise it fires a change with the item's own color. Either way
            /// FireColorChanged runs without mouse arguments.
            /// </summary>
            internal void DoDefaultAction( int index )
            {  
                CustomColorBoxChildElement element = this.GetChildElement(index);

                if (element != null && element.IsCustomizable)
                {
                    System.Drawing.Color c;

                    c = element.Color;

                    if (c.IsEmpty)
                    {
                        this.ColorBox.FireColorChanged(element.ShowColorPicker(this.ColorBox.Color));
                    }
                    else
                    {
                        this.ColorBox.FireColorChanged(element.ShowColorPicker(element.Color));
                    }
                    return;
                }

                CustomColor cc = this.GetColorBox(index);
                if (cc != null)
                {
                    this.ColorBox.FireColorChanged(cc.Color);
                }
            }
            #endregion DoDefaultAction

            private CustomColorBoxButtonAccessibleObject[] colorBoxAccessibleObjects;
            private CustomColorBoxButtonAccessibleObject showMoreColorsObject;
            private CustomColorBoxButtonAccessibleObject automaticColorObject;
            /// <summary>
            /// These constants are negative, so they never clash with palette indexes 0 to 63.
            /// </summary>
            const int ShowMoreColorIndex = -1;
            const int AutomaticColorIndex = -2;
            private CustomColorBoxButtonAccessibleObject transparentColorObject;
            const int TransparentColorIndex = -3;  // index of the TransparentColorItem in the CustomColorBoxButtonAccessibleObject object
           
            
        }
        #endregion CustomColorBoxControlAccessibleObject

        /// <summary>
        /// Supplies the list accessibility object above to Windows Forms.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new CustomColorBoxControlAccessibleObject(this);
        }

        #endregion Internal Properties

        #region ColorBox

        /// <summary>
        /// Gets or sets a value indicating whether a button should be displayed in the custom color box to show the transparent color (default: false).
        /// </summary>
        [DefaultValue(false)]
        public bool ShowTransparentColor
        {
            get { return this.showTransparentColor; }
            set
            {
                // Setting the same value does nothing; otherwise layout, size and accessibility
                // children are refreshed.
                if (value == this.showTransparentColor)
                    return;

                this.showTransparentColor = value;

                this.DirtyControlHelper();
            }
        }

        /// <summary>
        /// The transparent button is sized and navigable only outside the Default style. The
        /// accessibility child count and GetChild use the unresolved flag instead.
        /// </summary>
        internal bool ShowTransparentColorResolved
        {
            get
            {
                return this.showTransparentColor && this.DisplayStyle != CustomColorBoxDisplayStyle.Default;
            }
        }

        /// <summary>
        /// Created once on first use, holding Color.Transparent, and matched by reference.
        /// </summary>
        internal CustomColor TransparentColorItem
        {
            get
            {
                if (this.transparentColor == null)
                {
                    this.transparentColor = new CustomColor(System.Drawing.Color.Transparent);
                }

                return this.transparentColor;
            }
        }

        /// <summary>
        /// Refresh after a special button is turned on or off: repaint, re-apply DefaultSize
        /// through SetBoundsCore, tell accessibility clients the children changed, rebuild child
        /// elements and re-select Color. Unlike the DisplayStyle setter, it keeps the palette
        /// array, whose length does not change here.
        /// </summary>
        private void DirtyControlHelper()
        {
            if (this.IsHandleCreated)
            {
                Invalidate();
            }

            this.Size = new System.Drawing.Size(0, 0);

            this.InternalNotifyAccessibleClients(System.Windows.Forms.AccessibleEvents.Reorder);

            if (this.mainElement != null)
            {
                this.mainElement.DirtyChildElements();
                this.CustomColorBoxUIElement.SelectedColor = this.Color;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a button should be displayed in the custom color box to show the automatic color (default: false).
        /// </summary>
        [DefaultValue(false)]
        public bool ShowAutomaticColor
        {
            get { return this.showAutomaticColor; }
            set 
            {
                if (value == this.showAutomaticColor)
                    return;

                this.showAutomaticColor = value;

                this.DirtyControlHelper();
            }
        }
        #endregion // ColorBox

        #region IColorPickerChildControl Members

        /// <summary>
        /// Lets the hosting picker forward keys. Only keys claimed in IsInputKey reach OnKeyDown,
        /// so a forwarded Escape returns false without cancelling. The return value is whatever
        /// KeyDown handlers left in Handled, since OnKeyDown here never sets it.
        /// </summary>
        bool IColorPickerChildControl.ProcessKey(Keys keyData)
        {
            if (this.IsInputKey(keyData))
            {
                System.Windows.Forms.KeyEventArgs e = new KeyEventArgs(keyData);
                this.OnKeyDown(e);

                return e.Handled;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Callback the host installs to learn when the user commits or cancels; Dispose sets it to
        /// null.
        /// </summary>
        private ColorPickerControlSelectionCommittedDelegate selectionCommittedDelegate;
        ColorPickerControlSelectionCommittedDelegate IColorPickerChildControl.SelectionCommittedDelegate
        {
            get { return this.selectionCommittedDelegate; }
            set { this.selectionCommittedDelegate = value; }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Height of one automatic or transparent button row added to DefaultSize, together with
        /// InterButtonSpacingY for each row.
        /// </summary>
        internal const int SpecialButtonHeight = 23;
        internal const int NonVisualStudioHeight = 144;
        internal const int InterButtonSpacingY = 1;
        /// <summary>
        /// Palette cache built by ColorBoxes and reset by DisplayStyle when the palette length
        /// changes.
        /// </summary>
        private CustomColor[] colorBoxes = null;
        /// <summary>
        /// The special items are created on first use and then kept, because navigation and
        /// accessibility compare them by reference.
        /// </summary>
        private CustomColor automaticColor = null;
        private CustomColor showMoreColor = null;
        private CustomColor transparentColor = null;
        /// <summary>
        /// Requested flag only; ShowAutomaticColorButton combines it with the style.
        /// </summary>
        private bool showAutomaticColor = false;
        #endregion Member Variables
    }
}
