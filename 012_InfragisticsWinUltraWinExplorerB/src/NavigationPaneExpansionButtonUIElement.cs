using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UI element for the navigation pane expansion button.
	/// </summary>
	public class NavigationPaneExpansionButtonUIElement : ButtonUIElement, IToolTipItem
	{
		#region Static Members
		/// <summary>
		/// Returns the <see cref="AppearancePropFlags"/> which apply to the 
		/// element that represents the buttons in the navigation pane.
		/// </summary>
		public static AppearancePropFlags ApplicableAppearanceProperties
		{
			get
			{
				// InitAppearance masks requests to these flags, so other appearance properties
				// never reach this button.
				return 
					AppearancePropFlags.BackColor | 
					AppearancePropFlags.BackColor2 | 
					AppearancePropFlags.BackColorAlpha | 
					AppearancePropFlags.BackGradientAlignment | 
					AppearancePropFlags.BackGradientStyle | 
					AppearancePropFlags.BorderColor | 
					AppearancePropFlags.Cursor | 
					AppearancePropFlags.FontData | 
					AppearancePropFlags.ForeColor |
					AppearancePropFlags.ForeColorDisabled |				   
					AppearancePropFlags.Image |
					AppearancePropFlags.ThemedElementAlpha;
			}
		}

        /// <summary>
        /// The default size of the image drawn in the expansion button.
        /// </summary>
        public static readonly Size DefaultImageSize = new Size(11, 9);

        /// <summary>
        /// The default size for the expansion button.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:/</b> Although this element is 18x18 it may not be drawn in that size if the ImageSize is modified and that modification causes the image size plus the necessary border/padding size to be larger than 18x18.</p>
        /// </remarks>
        public static readonly Size ElementSize = new Size( 18, 18 );
		#endregion // Static Members

		#region Member Variables

        private bool expanded;
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Used to create an instance of the <see cref="NavigationPaneExpansionButtonUIElement"/> class.
		/// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="expanded">Indicates whether the button is in the expanded state.</param>
        public NavigationPaneExpansionButtonUIElement(UltraExplorerBarGroupHeaderUIElement parent, bool expanded)
            : base(parent)
        {
            this.Initialize(expanded);
        }
		#endregion // Constructor

        #region Methods

        #region Initialize

        /// <summary>
        /// Initialize the element.
        /// </summary>
        /// <param name="expanded">Indicates whether the button is in the expanded state.</param>
        public void Initialize(bool expanded)
        {
            this.expanded = expanded;

            UltraExplorerBar explorerBar = this.ExplorerBar;
            // The button follows the bar's enabled state when Initialize runs; with no bar it
            // stays disabled.
            this.Enabled = explorerBar != null ? explorerBar.Enabled : false;

            // The tooltip is always wired, since the text changes with the expanded state.
            this.ToolTipItem = this;
        }

        #endregion // Initialize

        #endregion // Methods

		#region Base Class Overrides

		#region DrawForeground
		/// <summary>
		/// Responsible for drawing the Foreground image.
		/// </summary>
		/// <param name="drawParams">Params for drawing</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			base.DrawForeground (ref drawParams);
		}
		#endregion //DrawForeground

		#region InitAppearance

		/// <summary>
		/// Called to initialize an appearance object.
		/// </summary>
		/// <param name="appearance">The appearance object that is getting initialized.</param>
		/// <param name="requestedProps">The requested appearance properties that need to be initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Masking first keeps the group from resolving properties this button does not use.
			requestedProps = requestedProps & ApplicableAppearanceProperties;
            // The group is found through the element context chain; without one, the appearance is
            // left as the defaults.
            UltraExplorerBarGroup group = this.GetContext(typeof(UltraExplorerBarGroup)) as UltraExplorerBarGroup;

            if (group != null)
				group.ResolveNavigationPaneExpansionButtonAppearance(ref appearance, ref requestedProps, this.State);
		}
		#endregion // InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			bool isDefaultImage;
			Color imgColor;
			Image image = this.GetImage(out isDefaultImage, out imgColor);

			// if no image to draw, just return
			if (image == null)
				return;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			UIElementsCollection childElements = this.ChildElements;
			// The old children are kept aside so the image element can be reused.
			this.childElementsCollection = null;

			UltraExplorerBar explorerBar = this.ExplorerBar;

			ImageUIElement imgElement = UIElement.ExtractExistingElement( childElements, typeof( ImageUIElement ), true ) as ImageUIElement;

			if ( imgElement != null )
				imgElement.Image = image;
			else
				imgElement = new ImageUIElement(this, image);

			// Scaled is off and the size is clipped to the box below, so a large image is cropped,
			// not shrunk.
			imgElement.Scaled = false;
            // Color maps are cleared first because a reused element may still carry the map from
            // the other image branch.
            imgElement.ColorMaps = null;

            if ( false == isDefaultImage )
			{
                Color ambientForeColor = explorerBar != null ? explorerBar.ImageTransparentColor : Color.Transparent;
                UltraExplorerBarUtility.ApplyTransparentColor( imgElement, ambientForeColor );
			}
			else
			{
                // The built-in image is drawn in black, and black is remapped to the resolved fore
                // color so it follows the appearance and disabled state.
                UltraExplorerBarUtility.MapColor( imgElement, Color.Black, imgColor  );
			}
			
			// determine the size of the image
            Size size = this.ImageSize;
			// The image is clipped to the space inside the borders; for example, 11x9 inside a
			// 10x10 box becomes 10x9.
			size.Width = Math.Min( rectInsideBorders.Width, size.Width );
			size.Height = Math.Min( rectInsideBorders.Height, size.Height );

			// center the image
			Rectangle rectImg = rectInsideBorders;
			// Centering halves each side separately, so odd sizes round. For example, width 16 and
			// image 11 gives X + 8 - 5 = X + 3.
			rectImg.X += rectInsideBorders.Width / 2;
			rectImg.X -= size.Width / 2;
			rectImg.Y += rectInsideBorders.Height / 2;
			rectImg.Y -= size.Height / 2;
			rectImg.Size = size;
			
			imgElement.Rect = rectImg;
			this.ChildElements.Add(imgElement);
		}
		#endregion //PositionChildElements

		#region OnClick
		/// <summary>
		/// Does default click processing which collapses/expands the pane(s)
		/// </summary>
		protected internal override void OnClick()
		{
			if (this.Enabled == false)
				return;

            UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar == null)
				return;

            // The click asks for the opposite of the state given to Initialize. The element only
            // takes the new state when it is initialized again.
            bool newVal = !this.Expanded;

			explorerBar.NavigationPaneExpansionManager.ExpandNavigationPane(newVal);
		}
		#endregion //OnClick

		#region ButtonStyle

		/// <summary>
		/// Returns or sets the UIElementButtonStyle used by the element (read-only)
		/// </summary>
		/// <value>
		/// <para class="body"><see cref="UltraExplorerBar"/> returns the ButtonStyle based on the resolved viewstyle which can be one of these values: <b>Office2000</b>, <b>XP</b>,<b>XPExplorerBar</b>,<b>VisualStudio2005</b>.</para>
		/// <para class="body">If the resolution order is set to UseStyleBefore and the role has a ButtonStyle set then it's style will be returned, otherwise the viewstyle logic will be used to determine the correct value.</para>
		/// </value>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;

				if (explorerBar == null)
					return UIElementButtonStyle.Default;
			
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( explorerBar );
				UIRole role = StyleUtils.GetRole( explorerBar, StyleUtils.Role.NavigationPaneExpansionButton );

				// A button style set on the role is used only when the resolution order lets
				// styles apply. Otherwise, or if the role sets none, the view style decides.
				UIElementButtonStyle style = ( order.UseStyleBefore || order.UseStyleAfter ) ? role.GetButtonStyle( null ) : Infragistics.Win.UIElementButtonStyle.NotSet;

				if ( style != UIElementButtonStyle.NotSet )
					return style;

				switch ( explorerBar.ViewStyleResolved )
				{
					case UltraExplorerBarViewStyle.Office2000:
						return UIElementButtonStyle.Button3D;

					case UltraExplorerBarViewStyle.XP:
						return UIElementButtonStyle.WindowsXPButton;

					case UltraExplorerBarViewStyle.XPExplorerBar:
						return UIElementButtonStyle.Office2000ToolbarButton;

                    case UltraExplorerBarViewStyle.VisualStudio2005:
                        return UIElementButtonStyle.VisualStudio2005Button;

					default:
						return UIElementButtonStyle.Default;
				}
			}
		}
		#endregion //ButtonStyle

		#region State
		/// <summary>
		/// Returns the state for the element including Selected. (read-only)
		/// </summary>
		public RoleState State
		{
			get
			{
                // These are flags, so a hovered and pressed expanded button reports all three
                // states together.
                RoleState state = RoleState.Normal;

				if (this.IsHotTracked)
					state |= RoleState.HotTracked;

				if (this.IsPressed)
					state |= RoleState.Pressed;

				if (this.Expanded)
                    state |= RoleState.Expanded;

				return state;
			}
		}
		#endregion // State

		#region UIRole

		/// <summary>
		/// Returns the assigned UIRole for the element (read-only)
		/// </summary>
		/// <value>
		/// <p class="body"><b>UltraExplorerBar's</b> UI Element's UIRole property return values' purpose is to just enforce validation within the UIRole collection editor.</p>
		/// </value>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
            // The role names the action a click would take, so an expanded button uses the
            // collapse role.
            get { return StyleUtils.GetRole(this.ExplorerBar, this.Expanded ? StyleUtils.Role.NavigationPaneExpansionButtonCollapsed : StyleUtils.Role.NavigationPaneExpansionButtonExpanded); }
		}
		#endregion //UIRole

		#endregion // Base Class Overrides

		#region Properties

		#region ExplorerBar
		/// <summary>
		/// Returns the containing <see cref="UltraExplorerBar"/>
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get 
			{
				return this.Control as UltraExplorerBar;
			}
		}
		#endregion // ExplorerBar

        #region Expanded

        /// <summary>
        /// Indicates whether the group is expanded. (read-only)
        /// </summary>
        public bool Expanded
        {
            get
            {
                return this.expanded;
            }
        }

        #endregion // Expanded

        #region ImageSize

        /// <summary>
        /// Returns the image size associated with the element
        /// </summary>
        public virtual Size ImageSize
        {
            get
            {
                return NavigationPaneExpansionButtonUIElement.DefaultImageSize;
            }
        }
        #endregion // ImageSize
		#endregion // Properties

        #region Private Methods

        #region GetImage
        private Image GetImage(out bool isDefaultImage, out Color foreColor)
        {
            isDefaultImage = false;
            foreColor = Color.Empty;

            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled;
            this.InitAppearance(ref appearance, ref requestedProps);

            // Only a real Image in the appearance is used as is. Anything else falls back to the
            // built-in bitmap, which is tinted.
            if (appearance.Image is Image)
                return (Image)appearance.Image;

            isDefaultImage = true;
            // The disabled fore color is picked here so the tint follows the enabled state.
            foreColor = this.Enabled ? appearance.ForeColor : appearance.ForeColorDisabled;

            UltraExplorerBar explorerBar = this.ExplorerBar;

            Bitmap bitmap = null;
            
            if ( explorerBar != null )
                bitmap = explorerBar.GetNavigationPaneExpansionButtonImage(this.Expanded);

            return bitmap;
        }
        #endregion // GetImage

        #endregion // Private Methods

        #region IToolTipItem Members
        ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
        {
            // The resource key names the action, so the expanded state shows the collapse text.
            string toolTip = this.Expanded ? "NavigationPaneExpansionButton_ToolTipText_Collapse" : "NavigationPaneExpansionButton_ToolTipText_Expand";

            toolTipInfo.ToolTipText = SR.GetString(toolTip);
            Point point = System.Windows.Forms.Control.MousePosition;
            // The tooltip is dropped one system cursor height below the pointer so the cursor does
            // not cover it.
            point.Offset(0, System.Windows.Forms.SystemInformation.CursorSize.Height);
            toolTipInfo.Location = point;
            return toolTipInfo;
        }
        #endregion // IToolTipItem Members

        #region CreateUIAutomationProvider

        /// <summary>
        /// Returns an instance of a <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/>
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            UltraExplorerBar.UltraExplorerBarUIAProviderStub stub = UIAutomation.Utilities.GetStub(this.ExplorerBar.UIAutomationProvider) as UltraExplorerBar.UltraExplorerBarUIAProviderStub;
            if (stub != null)
                return stub.GetNavigationPaneExpansionButtonProviderStub().Provider;

            // If the bar's stub is not the explorer bar type, the default provider of the base
            // class is used.
            return base.CreateUIAutomationProvider();
        }

        #endregion //CreateUIAutomationProvider

        #region UIAutomationProvider

        /// <summary>
        /// Returns an instance of a <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/>
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get { return this.CreateUIAutomationProvider(); }
        }

        #endregion //UIAutomationProvider

        #region IsUiaElement

        /// <summary>
        /// Returns true since this element represents an element defined within the Element Provider Model.
        /// </summary>
        public override bool IsUiaElement
        {
            get 
            {
                UltraExplorerBar explorerBar = this.ExplorerBar;
                // ExplorerBar is used without a null check here. The button counts for automation
                // only in the Outlook navigation pane style, and only when the expansion button is
                // resolved as visible.
                return explorerBar.IsOutlookNavigationPaneStyle && explorerBar.NavigationPaneExpansionButtonVisibleResolved;

            }
        }

        #endregion //IsUiaElement
    }
}
