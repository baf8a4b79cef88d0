using System;
using System.Text;

namespace Infragistics.Win.Misc
{
    using System.Drawing;
	using System.Drawing.Imaging;

	using Infragistics.Win.Misc.UltraWinDesktopAlert;
	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// A button element that permanently anchors the desktop alert element to the current position for the clicked on <see cref="UltraDesktopAlertWindow"/>
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// When this element is clicked on, it toggles the pinned state of the <see cref="UltraDesktopAlertWindowInfo"/> of the <see cref="UltraDesktopAlertWindow"/> the element belongs to. 
    /// </para>
	/// </remarks>
	/// <seealso cref="UltraDesktopAlert"/>
	/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
    public class PinButtonUIElement : DesktopAlertButtonUIElementBase
    {		
		#region Constructor

		/// <summary>
		/// Inherited constructor with a parent parameter.
		/// </summary>
		/// <param name="parentElement">A reference to the parent element.</param>
		public PinButtonUIElement(UIElement parentElement)
            : base(parentElement)
        {
		}

        #endregion //Constructor

		#region Properties

		#region UIRole
		/// <summary>
		/// Returns the element's UIRole.
		/// <see cref="UIRole"/>
		/// <seealso cref="UltraDesktopAlert.ApplyThemes"/>
		/// </summary>		
		public override UIRole UIRole
		{
			get
			{
				UltraDesktopAlert da = this.DesktopAlert;
				UltraDesktopAlertRole role = da != null ? da.ComponentRole as UltraDesktopAlertRole : null;
				// The role is fixed to the pin button role rather than derived from the button
				// type.
				return role != null ? role.GetRole(UltraDesktopAlertRoleInfo.ToInteger(UltraDesktopAlertApplicationStylingRole.DesktopAlertPinButton)) : null;
			}
		}
		#endregion //UIRole

		#region State

		/// <summary>
		/// Property that returns the state of the element by the values of the hottracked and Pinned properties
		/// </summary>
		public override ButtonUIState State
		{
			get
			{
				UIElementButtonState state = this.ButtonState;
				ButtonUIState states = ButtonUIState.Normal;

				if ((state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
					states |= ButtonUIState.HotTracked;

				// Pressed reflects the pinned state instead of the mouse, so the button stays
				// drawn as pressed for as long as the window is pinned.
				if (this.Pressed)
					states |= ButtonUIState.Pressed;

				return states;
			}
		}

		#endregion //State

		#region DesktopAlertButtonType

		internal override DesktopAlertButtonType DesktopAlertButtonType
		{
			get { return DesktopAlertButtonType.PinButton; }
		}

		#endregion //DesktopAlertButtonType

		#region ToolTipText

		internal override string ToolTipText
		{
			get 
			{ 
				// The tooltip text is chosen by the current pinned state, so it changes after each
				// toggle.
				return !this.Pinned ? SR.GetString("DesktopAlertPinButtonUIElement_ToolTipText_Unpinned") : SR.GetString("DesktopAlertPinButtonUIElement_ToolTipText_Pinned"); 
			}
		}

		#endregion //ToolTipText

		#region Pinned

		/// <summary>
		/// Returns true if the Desktop Alert window is "pinned" to the location.
		/// </summary>
		public bool Pinned
		{
			get
			{
				UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

				// Reports unpinned when the element is not hosted.
				if (windowInfo == null)
					return false;

				return windowInfo.Pinned; 
			}
		}

		#endregion //Pinned

		#region Pressed

		/// <summary>
		/// Returns true if the Desktop Alert window is "pinned" to the location.
		/// </summary>
		public bool Pressed
		{
			// This is an alias of Pinned, used by State.
			get { return this.Pinned; }
		}

		#endregion //Pressed

		#endregion //Properties

		#region Methods

		#region InitAppearance
        /// <summary>
        /// Overridden. Initializes the appearance data.
        /// </summary>
        /// <seealso cref="UIElement.ResolveAppearance(ref AppearanceData,ref AppearancePropFlags)"/>
        /// <seealso cref="ResolveAppearanceContext"/>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraDesktopAlert uda = this.DesktopAlert;
            UltraDesktopAlertWindow udaWindow = this.DesktopAlertControl;
            if (uda != null && udaWindow != null)
                uda.AppearanceManager.ResolveStockButtonAppearance(ref appearance, ref requestedProps, this.State, DesktopAlertButtonType.PinButton);
        }
		#endregion //InitAppearance

		#region PositionChildElements

        /// <summary>
        /// Overridden. To draw an appropriate Pin Glyph, it creates the image element, sets its colormaps and rectangle, and adds it to the childelements collection.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

            if (windowInfo == null)
                return;

            UltraDesktopAlert da = this.DesktopAlert;
            bool isOffice2007Style = windowInfo.DesktopAlertPropertyCache.IsOffice2007Style;
            // The pinned state is read once, so the glyph choice and the colors come from the same
            // snapshot.
            bool pinned = this.Pinned;

            UIElementsCollection childElements = this.ChildElements;

            this.childElementsCollection = null;

            // Resolve image, if an image was not supplied this will return default from base class.
            //
            AppearanceData appData = new AppearanceData();           
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ForeColor;
            this.InitAppearance(ref appData, ref flags);

            bool useDefaultImage = !(appData.Image is Image);
            Color resolvedColor = appData.ForeColor;

            // If the image was not specified as a property value and the foreground color is fully transparent,
            // don't even create the element.
            if (useDefaultImage && resolvedColor.A == 0)
                return;

            // A pinned window shows the unpin glyph, and an unpinned window shows the pin glyph.
            Image image = useDefaultImage ? (pinned ? da.ImageManager.GetBitmap(UltraWinDesktopAlert.ImageName.UnpinButton) : da.ImageManager.GetBitmap(UltraWinDesktopAlert.ImageName.PinButton)) : appData.Image as Image;
            DesktopAlertImageUIElementBase imageUIElement = null;

            Size imageSize = image.Size;
            Size maxSize   = da.ButtonImageSizeResolved;
            imageSize.Width  = Math.Min( imageSize.Width, maxSize.Width );
            imageSize.Height = Math.Min( imageSize.Height, maxSize.Height );

            // Reuse an existing image element if there is one.
            imageUIElement = UIElement.ExtractExistingElement(childElements, typeof(DesktopAlertImageUIElementBase), true) as DesktopAlertImageUIElementBase;

            if (imageUIElement == null)
                imageUIElement = new DesktopAlertImageUIElementBase(this, image, imageSize);
            else
                imageUIElement.Initialize(image, imageSize);

            
            if (useDefaultImage)
            {
                Color[] theColors = null;

                // All four marker colors are mapped regardless of style. Only the alpha treatment
                // of red and green differs by style.
                theColors = new Color[] { Color.Black, Color.White, Color.Red, Color.FromArgb(0, 255, 0) };

                Color[] backColors = new Color[theColors.Length];
                // The alpha values line up with the marker colors by index. Red becomes the fore
                // color at alpha 32 and green at alpha 64; indices 0 and 1 are not used.
                int[] alphaComponent = new int[] { 255, 0, 32, 64 };

                ColorMap[] colormaps = new ColorMap[theColors.Length];
                for (int i = 0; i < backColors.Length; i++)
                {
                    if (i == 0)
                        backColors[i] = resolvedColor;
                    else if (i == 1)
                        backColors[i] = Color.Transparent;
                    else if (isOffice2007Style)
                        backColors[i] = Color.FromArgb(alphaComponent[i], resolvedColor);
                    else
                        backColors[i] = resolvedColor;

                    colormaps[i] = new ColorMap();
                    colormaps[i].OldColor = theColors[i];
                    colormaps[i].NewColor = backColors[i];
                }

                imageUIElement.ColorMaps = colormaps;
            }

            Rectangle insideRect = this.RectInsideButtonBorders;

            // Center the GlyphElement within the button borders.
            Rectangle imageRect = insideRect;
            imageRect.X = insideRect.Left + (insideRect.Width / 2) - (imageSize.Width / 2);
            imageRect.Y = insideRect.Top + (insideRect.Height / 2) - (imageSize.Height / 2);
            imageRect.Size = imageSize;

            imageUIElement.Rect = imageRect;
            this.ChildElements.Add(imageUIElement);
        }

		#endregion //PositionChildElements

		#region OnClick

		/// <summary>
		/// Invoked when the element is clicked on.
		/// </summary>
        protected internal override void OnClick()
        {
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

			if (null != windowInfo)
			{
				// The pinned state is toggled before base.OnClick, so any Click handler sees the
				// new state.
				windowInfo.SetPinnedHelper(!windowInfo.Pinned, false, false);

				// Also invalidate the child elements.
				// 
				this.DirtyChildElements(true);
			}

			// The base skips the alert's button-click notification for pin buttons, but still
			// raises the Click event.
			base.OnClick();
        }

		#endregion //OnClick

		#endregion //Methods
    }
}
