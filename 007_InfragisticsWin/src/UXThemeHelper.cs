using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Infragistics.Win {
    /// <summary>
    /// Base class containing information to display a tooltip.
    /// </summary>
    public class PopupInfo {
        /// <summary>
        /// Holds placement and alignment settings for one popup. All fields keep their defaults
        /// until they are set.
        /// </summary>
        private Rectangle exclusionRect;
        private Point preferredLocation;

        private Control owner;

        private DropDownPosition dropdownPosition;

        private bool alignRight;

        private Control sourceControl;

        /// <summary>
        /// Constructor for the PopupInfo class.
        /// </summary>
        public PopupInfo( ) { }

        /// <summary>
        /// Constructor for PopupInfo with an owner.
        /// </summary>
        /// <param name="owner"></param>
        public PopupInfo(Control owner) {
            this.owner = owner;
        }

        /// <summary>
        /// Specifies a Rectangle in client coordinates that the popup should not cover when it is sized and positioned. Optional; <c>Rectangle.Empty</c> by default.
        /// </summary>
        /// <value><see cref="System.Drawing.Rectangle"/> that specifies area which is exclused from the popup position in client coordinates.</value>
        public virtual Rectangle ExclusionRect {
            get { return this.exclusionRect; }
            set { this.exclusionRect = value; }
        }

        /// <summary>
        /// Specifies a preferred location in screen corrdinates that will be used in addition to placement priorities when the popup is sized and positioned. Optional; (0,0) by default.
        /// </summary>
        /// <value><see cref="System.Drawing.Point"/> that specifies a locvation in which the popup will be positioned if permitted by other popup accommodation logic. Specified in screen coordinates.</value>
        public virtual Point PreferredLocation {
            get { return this.preferredLocation; }
            set { this.preferredLocation = value; }
        }

        /// <summary>
        /// Specifies the <see cref="System.Windows.Forms.Control"/> that owns the popup. Optional, no default.
        /// </summary>
        public virtual Control Owner {
            get { return this.owner; }
            set { this.owner = value; }
        }

        /// <summary>
        /// Specifies if text, trees, and other controls loaded in the popup should be right-aligned.
        /// </summary>
        public bool AlignRight {
            get { return this.alignRight; }
            set { this.alignRight = value; }
        }

        /// <summary>
        /// Gets/sets the desired drop down behavior.
        /// </summary>
        public DropDownPosition Position {
            get { return this.dropdownPosition; }
            set {
                // Rejects integer values cast to the enum that are not among its named members, so
                // Position always holds a defined value.
                if ( Enum.IsDefined( typeof( DropDownPosition ), value ) == false )
                    throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( DropDownPosition ) );

                this.dropdownPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the control for which the popup is being resolved.
        /// </summary>
        public Control SourceControl {
            get { return sourceControl; }
            set { sourceControl = value; }
        }
    }

    /// <summary>
    /// Structure containing information to display a tooltip.
    /// </summary>
    public struct ToolTipInfo {
        private Color backColor;
        private Color foreColor;
        private Font font;
        private Infragistics.Win.ToolTipBorderStyle borderStyle;
        private Infragistics.Win.Margins margins;
        private string toolTipText;
        private Point location;
        private Rectangle exclusionRect;
        private Size size;
        private int maxWidth;
        private Infragistics.Win.DefaultableBoolean excludeX;
        private Infragistics.Win.DefaultableBoolean excludeY;
        private Infragistics.Win.DefaultableBoolean adjustLeft;
        private Infragistics.Win.DefaultableBoolean adjustTop;
        private Infragistics.Win.DefaultableBoolean adjustWidth;
        private DefaultableBoolean calculateEmbeddableEditorSize;
        private Infragistics.Win.EmbeddableEditorBase editor;
        private Infragistics.Win.EmbeddableEditorOwnerBase editorOwner;
        private object editorOwnerContext;
        private bool alignRight;
        private int autoPopDelay;
        private ToolTipDisplayStyle displayStyle;
        private Infragistics.Win.ToolTipImage toolTipImage;
        private Image customToolTipImage;
        private Font titleFont;
        private bool delayUntilMouseHover;
        private ToolTipTextStyle toolTipTextStyle;
        private string title;
        private Color borderColor;
        private Infragistics.Win.DefaultableBoolean showWhenOwningFormInactive;

        /// <summary>
        /// Constructor for the ToolTipInfo structure.
        /// </summary>
        public ToolTipInfo( Point mousePosition ) {
            // Every field must be assigned because this is a struct constructor. The values set
            // here define the defaults that the property documentation describes.
            this.showWhenOwningFormInactive = DefaultableBoolean.Default;

            this.backColor = Color.Empty;
            this.foreColor = Color.Empty;
            this.borderColor = Color.Empty;
            this.font = null;
            this.borderStyle = Infragistics.Win.ToolTipBorderStyle.Solid;
            this.margins = null;
            this.toolTipText = null;
            this.location = mousePosition;
            // The tooltip starts 20 pixels below the mouse position, so it does not open under the
            // cursor. A mouse position of (100,50) gives (100,70).
            this.location.Offset( 0, 20 );
            this.exclusionRect = Rectangle.Empty;
            this.size = Size.Empty;
            this.maxWidth = 0;
            this.excludeX = Infragistics.Win.DefaultableBoolean.Default;
            this.excludeY = Infragistics.Win.DefaultableBoolean.Default;
            this.adjustLeft = Infragistics.Win.DefaultableBoolean.Default;
            this.adjustTop = Infragistics.Win.DefaultableBoolean.Default;
            this.adjustWidth = Infragistics.Win.DefaultableBoolean.Default;
            this.calculateEmbeddableEditorSize = DefaultableBoolean.Default;
            this.editor = null;
            this.editorOwner = null;
            this.editorOwnerContext = null;
            // Alignment follows the system right-aligned-menus setting unless it is overridden.
            this.alignRight = SystemInformation.RightAlignedMenus;
            // -1 is the starting value here, distinct from any real delay in milliseconds.
            this.autoPopDelay = -1;
            this.displayStyle = ToolTipDisplayStyle.Default;
            this.toolTipImage = Infragistics.Win.ToolTipImage.Default;
            this.customToolTipImage = null;
            this.titleFont = null;
            this.delayUntilMouseHover = false;
            this.toolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Default;
            this.title = null;
        }
        
        /// <summary>
        /// Specifies the background color used to paint the tooltip. Color.Empty by default, indicating it should be determined by the theme manager.
        /// </summary>
        /// <value><see cref="System.Drawing.Color"/> that specifies the background color of the tooltip.</value>
        /// <remarks>
        /// <p class="body">By default, the color is Color.Empty, indicating it should be determined by the theme manager.</p>
        /// </remarks>
        public Color BackColor {
            get { return this.backColor; }
            set { this.backColor = value; }
        }

        /// <summary>
        /// Specifies the color used to draw the text characters in the tooltip. Color.Empty by default, indicating it should be determined by the theme manager.
        /// </summary>
        /// <value><see cref="System.Drawing.Color"/> that specifies the color of the foreground text.</value>
        /// <remarks>
        /// <p class="body">By default, the color is Color.Empty, indicating it should be determined by the theme manager.</p>
        /// </remarks>
        public Color ForeColor {
            get { return this.foreColor; }
            set { this.foreColor = value; }
        }

        /// <summary>
        /// Specifies the color of the border of the tooltip. If Color.Empty, the border color is determined by the border style and theme manager.
        /// </summary>
        /// <value><see cref="System.Drawing.Color"/> that specifies the border color of the tooltip.</value>
        /// <remarks>
        /// <p class="body">By default, the color is Color.Empty, indicating it should be determined by the border style and theme manager.</p>
        /// </remarks>
        public Color BorderColor {
            get { return this.borderColor; }
            set { this.borderColor = value; }
        }

        /// <summary>
        /// Specifies the font used to draw the tooltip text. Optional; null by default, indicating the font of the control over which the tooltip is displayed should be used.
        /// </summary>
        public Font Font {
            get { return this.font; }
            set { this.font = value; }
        }

        /// <summary>
        /// Specifies the type of border to use for the tooltip. Defaults to <c>Infragistics.Win.ToolTipBorderStyle.Solid</c>.
        /// </summary>
        public Infragistics.Win.ToolTipBorderStyle BorderStyle {
            get { return this.borderStyle; }
            set { this.borderStyle = value; }
        }

        /// <summary>
        /// Specifies the margins to notch around the edges of the tooltip window.
        /// </summary>
        public Margins Margins {
            get { return this.margins; }
            set { this.margins = value; }
        }

        /// <summary>
        /// Specifies the text to display inside the tooltip.
        /// </summary>
        public string ToolTipText {
            get { return this.toolTipText; }
            set { this.toolTipText = value; }
        }

        /// <summary>
        /// Specifies the position in screen coordinates at which the tooltip should be located.
        /// </summary>
        public Point Location {
            get { return this.location; }
            set { this.location = value; }
        }

        /// <summary>
        /// Determines if the tooltip should be right aligned. Optional; default to <c>SystemInformation.RightAlignedMenus</c>.
        /// </summary>
        public bool AlignRight {
            get { return this.alignRight; }
            set { this.alignRight = value; }
        }


        /// <summary>
        /// Returns true if the tooltip has text to display, or an editor and editor owner to embed.
        /// </summary>
        public bool HasToolTip {
            get {
                // Either non-empty text, or both an editor and its owner, counts as content. An
                // editor without an owner does not.
                return 
                    (this.ToolTipText != null && this.ToolTipText.Length > 0) ||
                    (this.Editor != null && this.EditorOwner != null);
            }
        }

        /// <summary>
        /// Gets/sets the time in milliseconds that should elapse before the ToolTip automatically closes. 
        /// </summary>
        public int AutoPopDelay
        {
            get { return this.autoPopDelay; }
            set { this.autoPopDelay = value; }
        }

        /// <summary>
        /// Gets/sets the <see cref="Infragistics.Win.ToolTipDisplayStyle" /> used to determine how the tooltip will be displayed. 
        /// </summary>
        public ToolTipDisplayStyle DisplayStyle
        {
            get { return this.displayStyle; }
            set { this.displayStyle = value; }
        }

        /// <summary>
        /// Gets/sets the <see cref="Infragistics.Win.ToolTipImage" /> to display in the tooltip. 
        /// </summary>
        public ToolTipImage ToolTipImage
        {
            get { return this.toolTipImage; }
            set { this.toolTipImage = value; }
        }

        /// <summary>
        /// Gets/sets the <see cref="Image" /> to display within the body of the tooltip.
        /// </summary>
        public System.Drawing.Image CustomToolTipImage
        {
            get { return this.customToolTipImage; }
            set { this.customToolTipImage = value; }
        }

        /// <summary>
        /// Gets/sets the <see cref="System.Drawing.Font" /> to use when rendering the title of the tooltip. 
        /// </summary>
        public System.Drawing.Font TitleFont
        {
            get { return this.titleFont; }
            set { this.titleFont = value; }
        }

        /// <summary>
        /// Gets/sets the <see cref="Infragistics.Win.ToolTipTextStyle" /> used to format the text that is displayed in the ToolTip. 
        /// </summary>
        public ToolTipTextStyle ToolTipTextStyle
        {
            get { return this.toolTipTextStyle; }
            set { this.toolTipTextStyle = value; }
        }
        
        /// <summary>
        /// Gets/sets the title that will be displayed in the body of the tooltip. Optional.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Determines whether the tooltip will be displayed when the form containing the Control that owns the tooltip is not the active form.
        /// </summary>
        public DefaultableBoolean ShowWhenOwningFormInactive
        {
            get { return this.showWhenOwningFormInactive; }
            set { this.showWhenOwningFormInactive = value; }
        }

        /// <summary>
        /// Specifies a Rectangle in client coordinates that the tooltip should not cover when it is sized and positioned. Optional; <c>Rectangle.Empty</c> by default.
        /// </summary>
        public Rectangle ExclusionRect {
            get { return this.exclusionRect; }
            set { this.exclusionRect = value; }
        }

        /// <summary>
        /// The preferred size of the tooltip.
        /// </summary>
        public Size Size {
            get { return this.size; }
            set { this.size = value; }
        }

        /// <summary>
        /// The max width of the tooltip.
        /// </summary>
        public int MaxWidth {
            get { return this.maxWidth; }
            set { this.maxWidth = value; }
        }

        /// <summary>
        /// Determines whether the calculated tooltip should prevents its horizontal position from overlapping.
        /// </summary>
        public Infragistics.Win.DefaultableBoolean ExcludeX {
            get { return this.excludeX; }
            set { this.excludeX = value; }
        }

        /// <summary>
        /// Determines whether the calculated tooltip should prevents its vertical position from overlapping.
        /// </summary>
        public Infragistics.Win.DefaultableBoolean ExcludeY {
            get { return this.excludeY; }
            set { this.excludeY = value; }
        }

        /// <summary>
        /// Determines whether the calculated tooltip should fit on screen by being adjusted if needed.
        /// </summary>
        public Infragistics.Win.DefaultableBoolean AdjustWidth {
            get { return this.adjustWidth; }
            set { this.adjustWidth = value; }
        }

        /// <summary>
        /// Gets/sets the adjust position along the x-axis 
        /// </summary>
        public Infragistics.Win.DefaultableBoolean AdjustLeft {
            get { return this.adjustLeft; }
            set { this.adjustLeft = value; }
        }

        /// <summary>
        /// Gets/sets the adjust position along the y-axis
        /// </summary>
        public Infragistics.Win.DefaultableBoolean AdjustTop {
            get { return this.adjustTop; }
            set { this.adjustTop = value; }
        }

        /// <summary>
        /// The tooltip will be sized dependent on the maximum size of an embeddable editor.
        /// </summary>
        public Infragistics.Win.DefaultableBoolean CalculateEmbeddableEditorSize 
        {
            get { return this.calculateEmbeddableEditorSize; }
            set { this.calculateEmbeddableEditorSize = value; }
        }

        /// <summary>
        /// Gets/sets the owner context used together with the <see cref="EditorOwner"/> and <see cref="Editor"/>.
        /// </summary>
        public object EditorOwnerContext
        {
            get { return this.editorOwnerContext; }
            set { this.editorOwnerContext = value; }
        }

        /// <summary>
        /// Record bound <see cref="Infragistics.Win.EmbeddableEditorOwnerBase"/> -derived object that provides the <see cref="Infragistics.Win.EmbeddableEditorBase"/> context.
        /// </summary>
        public Infragistics.Win.EmbeddableEditorOwnerBase EditorOwner
        {
            get { return this.editorOwner; }
            set { this.editorOwner = value; }
        }

        /// <summary>
        /// Reference to the Infragistics.Win.EmbeddableEditorBase that should be embedded in the tooltip window.
        /// </summary>
        public Infragistics.Win.EmbeddableEditorBase Editor
        {
            get { return this.editor; }
            set { this.editor = value; }
        }

        /// <summary>
        /// Determines if an edit control is tracking the mouse before displaying its tooltip.
        /// </summary>
        public bool DelayUntilMouseHover
        {
            get { return this.delayUntilMouseHover; }
            set { this.delayUntilMouseHover = value; }
        }
    }
}
