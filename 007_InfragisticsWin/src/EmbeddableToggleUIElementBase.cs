/*
 * Builds and lays out the child elements of a toggle editor cell, as a check glyph, a toggle
 * button or a custom toggle button, and resolves the appearance they are drawn with.
 * PositionChildElements clears the children and, depending on the editor's Style, adds one cached
 * child element, which is created once and reused on later layout passes. Each child takes its
 * check state from GetOwnerCheckState and its image from the appearance built by
 * ResolveAppearance, which layers role, owner and editor appearances in the order the style
 * resolution order allows. OnBeforeDraw and the mouse enter and leave handlers dirty the children,
 * so the drawn state follows the owner's value and hot tracking. The glyph type is fixed in the
 * constructor and picks both the role names and the glyph drawn by the check element. OnDispose
 * disposes whichever cached children exist.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// A base UI element for embeddable toggle editors.  What type of button this is is determined by the glyphType as set in the constructor.
	/// </summary>
    public class EmbeddableToggleUIElementBase : EmbeddableUIElementBase
    {
        #region Private Members

        /// <summary>
        /// Child used for the Check style, created lazily by PositionCheckElements. DrawFocus reads
        /// its TextArea in Check style, so a layout pass must have created it before focus is
        /// drawn.
        /// </summary>
        private CheckEditorCheckBoxUIElement checkElement = null;
        /// <summary>
        /// Child used for the Button style, created lazily by PositionStateButtonElements and
        /// reused on later layout passes.
        /// </summary>
        private CheckEditorImageAndTextButtonUIElement stateButtonElement = null;
        /// <summary>
        /// Child used for the Custom style, created lazily by PositionCustomElements and reused on
        /// later layout passes.
        /// </summary>
        private CustomToggleButton customButtonElement = null;

		/// <summary>
		/// Role caches filled by reference through GetCachedRoleHelper. Checkbox and radio role
		/// names share these two fields, which works because the glyph type never changes after
		/// construction, so one instance only ever asks for one name per field.
		/// </summary>
		private UIRole cachedCheckEditorRole = null;
		private UIRole cachedCheckEditorWithButtonRole = null;
		/// <summary>
		/// Only a default. The constructor always overwrites it.
		/// </summary>
		private GlyphType glyphType = GlyphType.CheckBox;

        #endregion //Private Members

        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="EmbeddableToggleUIElementBase"/>
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        /// <param name="owner">The owner of the editor.</param>
        /// <param name="editor">The editor that owns this element.</param>
		/// <param name="ownerContext">The context in which this editor is used</param>
		/// <param name="includeEditElements">Should edit mode elements be included.</param>
		/// <param name="reserveSpaceForEditElements">Should space be reserved for edit elements.</param>
		/// <param name="drawOuterBorders">Should the element draw its outer borders.</param>
		/// <param name="isToolTip">Determines if we are creating an editor  element for a tooltip.</param>
		/// <param name="glyphType">Glyph for the editor</param>
        public EmbeddableToggleUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, 
            object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, GlyphType glyphType) :
			base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
			// Read by the UIRole getter to choose role names, and passed to the check box element
			// when it is created.
			this.glyphType = glyphType;
        }
        #endregion //Constructor

        #region Overrides

        #region DrawFocus
        /// <summary>
        /// Draws the focus for the editor.
        /// </summary>
        /// <param name="drawParams">The draw parameters</param>
        protected override void DrawFocus(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            Rectangle rect = new Rectangle();
            // The focus rectangle depends on the style. Check style outlines the text area of the
            // check element. Button style outlines an area inset 3 pixels on each side. Any other
            // style outlines the whole area inside the borders.
            if (this.ToggleEditorBase.Style == EditCheckStyle.Check)
            {
                rect = this.checkElement.TextArea;
            }
            else if (this.ToggleEditorBase.Style == EditCheckStyle.Button)
            {
                rect = this.RectInsideBorders;
                // Example: a 100x20 area inside the borders at (0,0) becomes 94x14 at (3,3), which
                // keeps the focus outline inside the button's own border.
                rect.Inflate(-3, -3);
            }
            else
            {
                rect = this.RectInsideBorders;
            }
            drawParams.DrawFocusRectangle(rect);
        }
        #endregion //DrawFocus

		#region DrawsFocusRect
		/// <summary>
		/// Indicates if focus rects are drawn by this editor.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			// A focus rectangle is drawn only while the editor itself has focus.
			get { return this.Editor.Focused; }
		}
		#endregion //DrawsFocusRect

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance of the element.  
        /// </summary>
        /// <param name="appearance">The appearance object with which to resolve.</param>
		/// <param name="requestedProps">Properties to resolve</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Appearance resolution is shared with the Position methods, which call InitAppearance
            // to obtain the image.
            this.ResolveAppearance(ref appearance, ref requestedProps);
        }

		/// <summary>
		/// Returns the UIRole for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// Picks one of four role names from two tests: whether the glyph is a radio
				// button, and whether the style is Button. The resolution order returned with the
				// role is discarded here.
				ToggleEditorBase editor = this.ToggleEditorBase;
				UIRole role;

				// Every glyph type other than RadioButton uses the checkbox role names.
				if (this.glyphType != GlyphType.RadioButton)
				{
					if (EditCheckStyle.Button == editor.Style)
					{
						ResolutionOrderInfo info;
						// The first call stores the role in the cache field, and later calls
						// return the cached role.
						role = StyleUtilities.GetCachedRoleHelper(ref cachedCheckEditorWithButtonRole, this.Owner, this.OwnerContext, "CheckEditorWithButton", out info);
					}						
					else
					{
						ResolutionOrderInfo info;
						role = StyleUtilities.GetCachedRoleHelper(ref cachedCheckEditorRole, this.Owner, this.OwnerContext, "CheckEditor", out info);
					}
				}
				else
				{
					if (EditCheckStyle.Button == editor.Style)
					{
						ResolutionOrderInfo info;
						// Uses the same cache field as the checkbox button role. This is
						// consistent because a given instance's glyph type never changes.
						role = StyleUtilities.GetCachedRoleHelper(ref cachedCheckEditorWithButtonRole, this.Owner, this.OwnerContext, "RadioButtonEditorWithButton", out info);
					}						
					else
					{
						ResolutionOrderInfo info;
						role = StyleUtilities.GetCachedRoleHelper(ref cachedCheckEditorRole, this.Owner, this.OwnerContext, "RadioButtonEditor", out info);
					}
				}

				return role;
			}
		}
        #endregion //InitAppearance

        #region OnMouseEnter

        /// <summary>
        /// Handles the MouseEnter for the element
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // The owner can suppress this invalidation. Otherwise the children are dirtied so that
            // hot-tracked appearances are redrawn on entry.
            if (!this.Owner.SuppressEnterLeaveInvalidation(this.OwnerContext))
            {
                this.DirtyChildElements();
            }
        }

        #endregion //OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Handles the MouseLeave for the element
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            base.OnMouseLeave();

            // Mirrors OnMouseEnter, so the hot-tracked look is removed on leave unless the owner
            // suppresses it.
            if (!this.Owner.SuppressEnterLeaveInvalidation(this.OwnerContext))
            {
                this.DirtyChildElements();
            }
        }
        #endregion //OnMouseLeave

        #region OnBeforeDraw
        /// <summary>
        /// Called before drawing the element.
        /// </summary>
        protected override void OnBeforeDraw()
        {
            // If no button descendant exists, the children are always dirtied. If one exists, they
            // are dirtied only when its check state differs from the owner's, so a value changed
            // elsewhere is picked up before painting.
            ButtonUIElementBase button = this.GetDescendant(typeof(ButtonUIElementBase)) as ButtonUIElementBase;

            //dirty the child elements if the state button or custom button
            //check state doesn't match the owner's check state
            if (button == null ||
                (button != null && this.GetOwnerCheckState() != button.CheckState))
                this.DirtyChildElements( false );

            // The children are dirtied before the base draw runs, so the draw uses the refreshed
            // children.
            base.OnBeforeDraw();
        }
        #endregion //OnBeforeDraw

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements for this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            //clear out all the child elements
            this.ChildElements.Clear();
            
            //check if the owner is vertical
            bool vertical = false;
            // Without an owner, the layout defaults to horizontal.
            if (this.Owner != null)
                vertical = this.Owner.IsVertical(this.OwnerContext);

			// A style not listed here leaves ChildElements empty after the Clear above.
			switch (this.ToggleEditorBase.Style)
			{
				case EditCheckStyle.Check:
					this.PositionCheckElements(vertical);
					break;

				case EditCheckStyle.Button:
					this.PositionStateButtonElements(vertical);
					break;

				case EditCheckStyle.Custom:
					this.PositionCustomElements(vertical);
					break;
			}

            // verify this.ChildElements collection; if not already dirty -> 
            // verify only positions and let the child elements recache their cache-sensitive values
            this.VerifyChildElements(true);
			
            // Update the hotkeyprefix of any text elements
			//
            TextUIElementBase textElem = this.GetDescendant( typeof(Infragistics.Win.TextUIElementBase) ) as TextUIElementBase;

            // don't do this for the LabelUIElement class
            if (textElem != null && textElem.GetType() != typeof(Infragistics.Win.ImageAndTextUIElement.ImageAndTextDependentTextUIElement)) 
            {
                // The two owner flags combine as follows. Prefix on with cues on gives Show.
                // Prefix on with cues off gives Hide, where the ampersand is processed but not
                // underlined. Prefix off gives None, where the ampersand is drawn literally.
                bool showHotkeyPrefix = this.Owner.ShowHotkeyPrefix(this.OwnerContext);
                bool showKeyboardCues = this.Owner.ShowKeyboardCues(this.OwnerContext);

                // Set the hotkey prefix in the element.
                //
                if ( showHotkeyPrefix )
                    textElem.HotkeyPrefix = showKeyboardCues ? 
                        System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;
				else
					textElem.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            }

			// Only the first image descendant found gets the owner's transparent color mapping. A
			// null result is ignored by ApplyTransparentColor.
			ImageUIElementBase imageElem = this.GetDescendant(typeof(ImageUIElementBase)) as ImageUIElementBase;
			Color transparentColor = this.Owner.GetImageTransparentColor(this.OwnerContext);
			EmbeddableToggleUIElementBase.ApplyTransparentColor(transparentColor, ref imageElem);
		}
        #endregion //PositionChildElements

        #endregion //Overrides

        #region Methods

        #region Internal Methods
        /// <summary>
        /// Returns null if the editor is not a ToggleEditorBase. Most members here dereference it
        /// without a check, so they require a toggle editor.
        /// </summary>
        internal ToggleEditorBase ToggleEditorBase
        {
            get
            {
                return this.Editor as ToggleEditorBase;
            }
        }

        #region GetOwnerCheckState

        /// <summary>
        /// Gets the check state from the owner checkeditorbase
        /// but if it is the edittabbedmode and this is not the
        /// allocated edit mode element, use the check state from
        /// here (it might be more current).
        /// </summary>
        /// <returns></returns>
        internal System.Windows.Forms.CheckState GetOwnerCheckState()
        {
			// Uses the normal rule, without forcing a read from the owner.
			return this.GetOwnerCheckState(false);
		}

		/// <summary>
		/// Gets the check state from the owner checkeditorbase
		/// but if it is the edittabbedmode and this is not the
		/// allocated edit mode element, use the check state from
		/// here (it might be more current).
		/// </summary>
		/// <returns></returns>
		internal System.Windows.Forms.CheckState GetOwnerCheckState(bool forceGetFromOwner)
		{
			// Reads the owner's value when this element is not the one being edited, when the
			// owner is read-only, or when forced. Otherwise it reads the editor's own CheckState,
			// which holds the value being edited. For example, if one cell is in edit mode, every
			// other cell sharing the editor still shows its owner value.
			if ((this.ToggleEditorBase.ElementBeingEdited != this ||
				this.Owner.IsReadOnly(this.OwnerContext)) || forceGetFromOwner)
				return this.ToggleEditorBase.GetOwnerCheckState(this.Owner, this.OwnerContext);
			else
				return this.ToggleEditorBase.CheckState;
        }
        #endregion //GetOwnerCheckState

        #endregion //Internal Methods

        #region Private Methods

        #region ResolveAppearance

        internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			ToggleEditorBase chkBoxEditor = this.ToggleEditorBase;
            // In edit mode, the editor's live state is used directly rather than going through
            // GetOwnerCheckState.
            CheckState state = this.IsInEditMode ? chkBoxEditor.CheckState : this.GetOwnerCheckState();

            ResolutionOrderInfo order = StyleUtilities.GetResolutionOrder(this);
              
            // The check state maps to a role state, so Checked, Unchecked and Indeterminate can
            // each be styled.
            RoleState roleState = StyleUtilities.GetRoleStateFromCheckState(state);

			UIRole role = this.UIRole;
			bool isHotTracking = this.IsHotTracking;

            // When the element is hot tracked, the HotTracked role state is resolved first, before
            // every other layer. This happens only if the resolution order uses the style at all.
            if (isHotTracking)
            {
                if (order.UseStyleBefore || order.UseStyleAfter)
                {
                    if (role != null)
						role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);
                }
            }

            // The style layer is resolved ahead of the control's own settings when the resolution
            // order asks for that.
            if (order.UseStyleBefore)
            {
                if (role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, roleState);
			}

            // Control-level settings: first the owner's Custom area, which is given the check
            // state name (for example "Checked"), then the editor's own appearance for that state.
            if (order.UseControlInfo)
            {
                if (this.Owner != null)
                {
                    this.Owner.ResolveAppearance(
                                                    this.OwnerContext, 
                                                    ref appearance,
                                                    ref requestedProps, 
                                                    EmbeddableEditorArea.Custom, 
                                                    isHotTracking,
													state.ToString());
                }

				chkBoxEditor.ResolveAppearance(ref appearance, ref requestedProps, isHotTracking, state);
            }

            // The style layer is resolved after the control's settings when the resolution order
            // places it last.
            if (order.UseStyleAfter)
            {
                if (role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, roleState);
            }

            // The owner's general appearance is always resolved last, whatever the resolution
            // order, to fill any remaining requested properties.
            if (this.Owner != null)
                this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps);
        }

        #endregion //ResolveAppearance

        #region PositionCheckElements

        private void PositionCheckElements(bool vertical)
        {
            // Created with the glyph type, which decides whether a check box or a radio glyph is
            // drawn.
            if (this.checkElement == null)
				this.checkElement = new CheckEditorCheckBoxUIElement(this, this.glyphType);

			this.checkElement.Rect = this.RectInsideBorders;
			this.checkElement.ReadOnly = this.Owner.IsReadOnly(this.OwnerContext);
			// The check element does not paint a back color.
			this.checkElement.DrawsBackColor = false;

            this.checkElement.ThreeState = this.ToggleEditorBase.IsThreeState;
	        this.checkElement.CheckState = this.GetOwnerCheckState();
            this.checkElement.CheckAlign = this.ToggleEditorBase.CheckAlign;
			this.checkElement.Text = this.ToggleEditorBase.Text;

			// The appearance is resolved here mainly to get the image and its alignment for the
			// check element.
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.InitAppearance(ref appData, ref flags);

			// The appearance's image is looked up against the owner's image list, so an image
			// given as an index can be found.
			this.checkElement.Image = appData.GetImage(this.Owner.GetImageList(this.OwnerContext));
            // The appearance's alignment is translated into the ContentAlignment that the check
            // element uses.
            this.checkElement.ImageAlign = EmbeddableToggleUIElementBase.ResolveImageAlignment(appData);

            this.ChildElements.Add(this.checkElement);
        }

        private static ContentAlignment ResolveImageAlignment(AppearanceData appearance)
        {
            // A horizontal value other than Center or Right, including a default, counts as Left.
            // A vertical value other than Top or Bottom counts as Middle. Example: ImageHAlign
            // Right with ImageVAlign Default gives MiddleRight.
            switch (appearance.ImageHAlign)
            {
                case HAlign.Center:
                    if (appearance.ImageVAlign == VAlign.Top)
                        return ContentAlignment.TopCenter;
                    else if (appearance.ImageVAlign == VAlign.Bottom)
                        return ContentAlignment.BottomCenter;
                    else
                        return ContentAlignment.MiddleCenter;

                case HAlign.Right:
                    if (appearance.ImageVAlign == VAlign.Top)
                        return ContentAlignment.TopRight;
                    else if (appearance.ImageVAlign == VAlign.Bottom)
                        return ContentAlignment.BottomRight;
                    else
                        return ContentAlignment.MiddleRight;

                default:
                    if (appearance.ImageVAlign == VAlign.Top)
                        return ContentAlignment.TopLeft;
                    else if (appearance.ImageVAlign == VAlign.Bottom)
                        return ContentAlignment.BottomLeft;
                    else
                        return ContentAlignment.MiddleLeft;
            }
        }
        #endregion //PositionCheckElements

        #region PositionStateButtonElements
        private void PositionStateButtonElements(bool vertical)
        {
            // Created as a Toggle button, so its pressed look reflects the check state.
            if (this.stateButtonElement == null)
                this.stateButtonElement = new CheckEditorImageAndTextButtonUIElement(this, UIElementButtonType.Toggle);

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.InitAppearance(ref appData, ref flags);


            this.stateButtonElement.ThreeState = this.ToggleEditorBase.IsThreeState;
            // The state is set through InitializeCheckState, which runs after ThreeState is
            // assigned, so an Indeterminate value is applied to a three-state button.
            this.stateButtonElement.InitializeCheckState(this.GetOwnerCheckState());

			this.stateButtonElement.Image = appData.GetImage(this.Owner.GetImageList(this.OwnerContext));


            this.stateButtonElement.Rect = this.RectInsideBorders;
			this.stateButtonElement.Text = this.ToggleEditorBase.Text;
            // The button style is the only one besides Custom that uses the vertical flag computed
            // in PositionChildElements.
            this.stateButtonElement.Vertical = vertical;

            // The image is drawn at its own size, and the caption is laid out without text
            // placement.
            this.stateButtonElement.ScaleImage = ScaleImage.Never;
            this.stateButtonElement.UseTextPlacement = false;


            this.ChildElements.Add(this.stateButtonElement);
        }
        #endregion //PositionStateButtonElements

        #region PositionCustomElements
        private void PositionCustomElements(bool vertical)
        {
            if (this.customButtonElement == null)
                this.customButtonElement = new CustomToggleButton(this, UIElementButtonType.Toggle);


			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.InitAppearance(ref appData, ref flags);


            this.customButtonElement.ThreeState = this.ToggleEditorBase.IsThreeState;

            // The default button appearance is turned off, leaving the look to the resolved
            // appearance.
            this.customButtonElement.UseDefaultAppearance = false;

			this.customButtonElement.Image = appData.GetImage(this.Owner.GetImageList(this.OwnerContext));


            this.customButtonElement.Rect = this.RectInsideBorders;
			this.customButtonElement.Text = this.ToggleEditorBase.Text;
            this.customButtonElement.Vertical = vertical;
            this.customButtonElement.UseTextPlacement = false;

            // The check state is applied after ThreeState, for the same reason as in
            // PositionStateButtonElements.
            this.customButtonElement.InitializeCheckState(this.GetOwnerCheckState());

            this.customButtonElement.ScaleImage = ScaleImage.Never;
            this.ChildElements.Add(this.customButtonElement);
        }
        #endregion //PositionCustomElements

        #region Utilies

        /// <summary>
        /// The parameter is passed by reference but never reassigned; only the element's ColorMaps
        /// are changed.
        /// </summary>
        internal static void ApplyTransparentColor(Color transparentColor, ref ImageUIElementBase imageElement)
        {
            if (imageElement == null)
                return;

            // Color.Transparent means no mapping, so any earlier mapping is cleared.
            if (transparentColor == Color.Transparent)
            {
                imageElement.ColorMaps = null;
                return;
            }

            // One map turns every pixel of the given color transparent. For example, with Magenta,
            // magenta pixels disappear when the image is drawn.
            ColorMap[] colorMaps = new ColorMap[1];
            colorMaps[0] = new ColorMap();
            colorMaps[0].NewColor = Color.Transparent;
            colorMaps[0].OldColor = transparentColor;
            imageElement.ColorMaps = colorMaps;
        }
        #endregion //Utilies

        #endregion //Private Methods

        #region Dispose

        /// <summary>
        /// Does partial disposition of this object and its resources.
        /// </summary>
        protected override void OnDispose()
        {
            // Each cached child is disposed and then nulled. The base class cleanup runs last.
            if (this.checkElement != null)
            {
                this.checkElement.Dispose();
                this.checkElement = null;
            }

            if (this.stateButtonElement != null)
            {
                this.stateButtonElement.Dispose();
                this.stateButtonElement = null;
            }

            if (this.customButtonElement != null)
            {
                this.customButtonElement.Dispose();
                this.customButtonElement = null;
            }

            base.OnDispose();
        }

        #endregion //Dispose

        #endregion //Methods
    }
}
