using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.Touch;


namespace Infragistics.Win
{
    /// <summary>
    /// UIElement for EditorWithMask.
    /// </summary>
    public class EditorWithMaskEmbeddableUIElement : Infragistics.Win.UltraWinEditors.EmbeddableEditorButtonUIElementBase
    {
		#region Private Members

		private Infragistics.Win.UltraWinMaskedEdit.MaskInfo maskInfo;
		private Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement	maskEditElement = null;
        private EditorWithMaskSpinButtonUIElement maskSpinElement = null;
        private bool inPositionChildElements;

		#endregion // Private Members

		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorWithMaskEmbeddableUIElement"/> class.
        /// </summary>
        /// <param name="parentElement">The parent element of the element which will be created by this provider.</param>
        /// <param name="owner">The embeddable editor which owns the element that will be created by this provider.</param>
        /// <param name="editor">The editor associated with the current property. </param>
        /// <param name="ownerContext">The context of the owner used for retrieving values from the owner.</param>
        /// <param name="includeEditElements"><c>True</c> to draw any buttons, etc.</param>
        /// <param name="reserveSpaceForEditElements"><c>True</c> to reseve space for edit button elements.</param>
        /// <param name="drawOuterBorders"><c>True</c> to draw edit borders.</param>
        /// <param name="isToolTip"><c>True</c> to draw as tooltip.</param>
        public EditorWithMaskEmbeddableUIElement( UIElement parentElement,
            EmbeddableEditorOwnerBase owner,
            EmbeddableEditorBase editor,
            object ownerContext,
            bool includeEditElements,
            bool reserveSpaceForEditElements,
            bool drawOuterBorders,
            bool isToolTip ) : base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		#endregion // Constructor

		#region Methods

		#region InitParent

		#region IEmbeddableUIElementPrivate.InitParent

		internal void InitParent( UIElement parent )
		{
			this.parentElement = parent;
		}

		#endregion // IEmbeddableUIElementPrivate.InitParent

		#endregion // InitParent

		#region DisplayStyle

		#region DisplayStyle (MaskedUIElement)

		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				EmbeddableEditorOwnerBase owner = this.Owner;

				if ( null != owner )
					return owner.GetDisplayStyle( this.OwnerContext );

				return EmbeddableElementDisplayStyle.Standard;
			}
		}

		#endregion // DisplayStyle (MaskedUIElement)

		#endregion // DisplayStyle

		#region DrawAsActive

		#region DrawAsActive (MaskedUIElement)

		/// <summary>
		/// The Standard style never draws as active. For other styles, an explicit True or False
		/// from the owner wins. Otherwise the element is active only while hot tracking is on and
		/// the mouse is over the top-level embeddable element.
		/// </summary>
		internal bool DrawAsActive
		{
			get
			{
				EmbeddableEditorBase editor = this.Editor;
				if ( null == editor )
					return false;

				EmbeddableElementDisplayStyle elemDisplayStyle = this.DisplayStyle;
				if ( EmbeddableElementDisplayStyle.Standard == elemDisplayStyle )
					return false;

				bool drawAsActive = false;
				DefaultableBoolean ownerDrawAsActive = this.Owner.DrawAsActive( this.OwnerContext );

				if ( DefaultableBoolean.True == ownerDrawAsActive )
					drawAsActive = true;
				else if ( DefaultableBoolean.False == ownerDrawAsActive )
					drawAsActive = false;
				else if ( this.Owner.IsHotTrackingEnabled( this.OwnerContext ) )
				{
					EmbeddableUIElementBase topLevelElement = this.HighestLevelEmbeddableElement;
					if ( null == topLevelElement )
						topLevelElement = this;

					if ( topLevelElement.IsMouseOverElement )
						drawAsActive = true;
				}

				return drawAsActive;
			}
		}

		#endregion // DrawAsActive (MaskedUIElement)

		#endregion // DrawAsActive

		#region EditInfo

		#region EditInfo (MaskedUIElement)

		/// <summary>
		/// Null unless this exact element is the one the editor is currently editing. Callers must
		/// handle null for elements that are only displaying.
		/// </summary>
		internal Infragistics.Win.UltraWinMaskedEdit.EditInfo EditInfo
		{
			get
			{
				EditorWithMask maskedEdit = this.MaskedEdit;

				if ( this == maskedEdit.MaskedEditElementBeingEdited )
					return maskedEdit.EditInfo;

				return null;
			}
		}

		#endregion // EditInfo (MaskedUIElement)

		#endregion // EditInfo

		#region MaskedEdit

		#region MaskedEdit (MaskedUIElement)

		internal EditorWithMask MaskedEdit
		{
			get
			{
                return (EditorWithMask)this.Editor;
			}
		}

		#endregion // MaskedEdit (MaskedUIElement)

		#endregion // MaskedEdit

		#region MaskInfo

		#region MaskInfo (MaskedUIElement)

        /// <summary>
        /// Lazily builds the mask information. OnBeforeDraw runs SyncOwnerInfo, which creates
        /// maskInfo when it is null.
        /// </summary>
        internal Infragistics.Win.UltraWinMaskedEdit.MaskInfo MaskInfo
		{
			get
			{
				if ( null == this.maskInfo )
					this.OnBeforeDraw();

				return this.maskInfo;
			}
		}

		#endregion // MaskInfo (MaskedUIElement)

		#endregion // MaskInfo

		#region GetImageSize

		internal void GetImageSize(System.Drawing.Image img, out Size imageSize)
		{
			// The owner may dictate a fixed image size. Otherwise the size is fitted inside the
			// borders with a 1-pixel margin on each side, which is why 2 is subtracted.
			if (this.Owner.GetSizeOfImages(this.OwnerContext, out imageSize))
				return;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			// An image that fits vertically keeps its height and is only clipped in width. For
			// example, a 16x16 image in a 12x20 inner area becomes 10x16.
			if (img.Height <= rectInsideBorders.Height - 2)
			{
				int width = Math.Min(img.Width, rectInsideBorders.Width - 2);
				imageSize = new Size(width, img.Height);
				return;
			}

			// Scale the image down to the available height, keeping its aspect ratio
			float aspectRatio = (float)img.Width / (float)img.Height;
			// For example, a 32x16 image in a 10-pixel-high inner area has a ratio of 2, so it
			// becomes 16x8.
			imageSize = new Size((int)((rectInsideBorders.Height - 2) * aspectRatio), rectInsideBorders.Height - 2);
		}

		#endregion // GetImageSize

		#region GetImageAlignment

		/// <summary>
		/// Unset alignments default to left and middle.
		/// </summary>
		internal void GetImageAlignment(out HAlign horz, out VAlign vert)
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			this.InitAppearance(ref appData, ref requestedProps);

			if (appData.ImageHAlign == HAlign.Default)
				horz = HAlign.Left;
			else
				horz = appData.ImageHAlign;

			if (appData.ImageVAlign == VAlign.Default)
				vert = VAlign.Middle;
			else
				vert = appData.ImageVAlign;
		}

		#endregion GetImageAlignment

		#region GetImage

		internal System.Drawing.Image GetImage()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			this.InitAppearance(ref appData, ref requestedProps);

			// Returns null when no image has been set. An image object is used directly, and
			// anything else is resolved as an index or key through the owner's image list.
			if (!appData.HasPropertyBeenSet(AppearancePropFlags.Image))
				return null;

			// we set it manually
            //
			if (appData.Image is System.Drawing.Image)
				return appData.Image as System.Drawing.Image;

			if (this.Owner == null)
				return null;

			System.Windows.Forms.ImageList imageList =
				this.Owner.GetImageList(this.OwnerContext);

			return appData.GetImage(imageList);
		}

		#endregion // GetImage

		#region IEmbeddableUIElement.PositionChildElements

		#region IEmbeddableUIElementPrivate.PositionChildElements (MaskedUIElement)

		/// <summary>
		/// Sets up and positions all child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
            // SyncOwnerInfo reads this flag so that mask changes found during layout do not dirty
            // the child elements being built. The finally block always clears it, even on an early
            // return or an exception.
            this.inPositionChildElements = true;

            try
            {
                // First ensure that the mask is refreshed
                this.OnBeforeDraw();

                if (null == this.maskEditElement)
                    this.maskEditElement = new MaskedEditUIElement(this);

                Rectangle rectInsideBorders = this.Rect;

                EmbeddableElementDisplayStyle elementDisplayStyle = this.DisplayStyle;

                // The Standard style, and any element nested inside another embeddable element,
                // use the normal border insets. Office2000 reserves 2 pixels on each side for its
                // inset border, and the flat styles reserve 1 pixel.
                if (EmbeddableElementDisplayStyle.Standard == elementDisplayStyle
                    || this.HighestLevelEmbeddableElement != this)
                    rectInsideBorders = this.RectInsideBorders;
                else if (EmbeddableElementDisplayStyle.Office2000 == elementDisplayStyle)
                {
                    if (this.DrawOuterBorders)
                        rectInsideBorders.Inflate(-2, -2);
                }
                else if (EmbeddableElementDisplayStyle.OfficeXP == elementDisplayStyle ||
                    EmbeddableElementDisplayStyle.Office2003 == elementDisplayStyle ||
                    EmbeddableElementDisplayStyle.VisualStudio2005 == elementDisplayStyle ||
                    EmbeddableElementDisplayStyle.Office2007 == elementDisplayStyle ||
                    EmbeddableElementDisplayStyle.WindowsVista == elementDisplayStyle ||
                    EmbeddableElementDisplayStyle.ScenicRibbon == elementDisplayStyle ||
                    EmbeddableElementDisplayStyle.Office2010 == elementDisplayStyle ||
                    EmbeddableElementDisplayStyle.Office2013 == elementDisplayStyle)
                {
                    if (this.DrawOuterBorders)
                        rectInsideBorders.Inflate(-1, -1);
                }

                // The button elements are collected before the child list is cleared, because the
                // current children are passed in and may be reused. The rectangle is shrunk by the
                // space the buttons take.
                ICollection collButtonElements = null;

                if (this.IncludeEditElements || this.ReserveSpaceForEditElements)
                {
                    collButtonElements = this.CreateButtonElements(ref rectInsideBorders, this.IncludeEditElements, elementDisplayStyle, rectInsideBorders, this.ChildElements);
                }

                // The order of the adds below sets the child order: ink button, edit buttons, mask
                // text, then spin and image.
                this.ChildElements.Clear();				

                IInkProvider inkProvider = this.InkProvider;

                if (this.MaskedEdit.ResolveShowInkButton(inkProvider, this.Owner, this.OwnerContext))
                {
                    EmbeddableUIElementBase highestLevelEmbeddableElement = this.HighestLevelEmbeddableElement;
                    if (null != highestLevelEmbeddableElement && (highestLevelEmbeddableElement.IncludeEditElements || highestLevelEmbeddableElement.ReserveSpaceForEditElements))
                    {
                        InkEditorPopupButtonUIElement inkButton = inkProvider.GetInkEditorPopupButtonUIElement(this, null);

                        if (null != inkButton)
                        {
                            Rectangle popupButtonRect = rectInsideBorders;
                            Size popupButtonSize;

                            // With touch metrics the width is left unbounded, so the ink provider
                            // can choose a touch-sized button. Otherwise the button is bounded to
                            // a square as tall as the editor.
                            if (!this.AreTouchMetricsEnabled)
                                popupButtonSize = inkProvider.GetInkEditorPopupButtonSize(new Size(rectInsideBorders.Height, rectInsideBorders.Height));
                            else
                                popupButtonSize = inkProvider.GetInkEditorPopupButtonSize(new Size(int.MaxValue, rectInsideBorders.Height));

                            // The ink button is placed at the right edge and centered vertically,
                            // and its width is taken off the text area. For example, a 100x20 area
                            // with a 16x16 button gives the button x=84, y+=2, and leaves 84
                            // pixels for the text.
                            popupButtonRect.X = popupButtonRect.Right - popupButtonSize.Width;
                            popupButtonRect.Width = popupButtonSize.Width;
                            popupButtonRect.Y += (popupButtonRect.Height - popupButtonSize.Height) / 2;
                            popupButtonRect.Height = popupButtonSize.Height;

                            inkButton.Rect = popupButtonRect;

                            rectInsideBorders = new Rectangle(rectInsideBorders.Location, new Size(rectInsideBorders.Width - popupButtonRect.Width, rectInsideBorders.Height));
                            this.ChildElements.Add(inkButton);
                        }
                    }
                }
                
                if (null != collButtonElements)
                {
                    foreach (UIElement element in collButtonElements)
                    {
                        this.ChildElements.Add(element);
                    }
                }

                this.maskEditElement.Rect = rectInsideBorders;

                this.ChildElements.Add(this.maskEditElement);

                EmbeddableUIElementBase topLevel = this.HighestLevelEmbeddableElement;

                bool includeOrReserveEditElements = topLevel.IncludeEditElements || topLevel.ReserveSpaceForEditElements;
                
                if (includeOrReserveEditElements)
                {
                    Win.SpinButtonDisplayStyle spinStyle = this.MaskedEdit.SpinButtonDisplayStyle;
                    if (SpinButtonDisplayStyle.OnLeft == spinStyle || SpinButtonDisplayStyle.OnRight == spinStyle)
                    {
                        // The spin element is created only once and only when edit elements are
                        // actually drawn. When space is merely reserved, its width is still taken
                        // from the text area below, but no spin element is shown.
                        if (null == this.maskSpinElement)
                        {
                            // ShowFocusRect is false since we will draw the focus rect around the 
                            // complete editor, i.e both text area as well as the spin elements 
                            //
                            if (topLevel.IncludeEditElements)
                            {
                                // The focus rect is not shown on the spin element itself because
                                // the focus rect is drawn around the whole editor, covering both
                                // the text area and the spin buttons.
                                this.maskSpinElement = new EditorWithMaskSpinButtonUIElement(this, false, 
                                    5,
                                    1);
                            }
                        }

                        if (null != maskSpinElement)
                            maskSpinElement.InitializeAccelerationSettings(
					            this.MaskedEdit.SpinButtonIntervalSettings.InitialDelay,
					            this.MaskedEdit.SpinButtonIntervalSettings.Interval,
					            this.MaskedEdit.SpinButtonIntervalSettings.AccelerationEnabled,
					            this.MaskedEdit.SpinButtonIntervalSettings.AccelerationThreshold,
					            this.MaskedEdit.SpinButtonIntervalSettings.AcceleratedInterval);

                        Rectangle spinRect = rectInsideBorders;
                        // The spin area is two touch elements wide in touch mode. Otherwise it is
                        // one vertical scroll bar wide.
                        spinRect.Width = this.AreTouchMetricsEnabled ? 2 * TouchUtilities.GetTouchElementSize().Width : SystemInformation.VerticalScrollBarWidth;

						if ( SpinButtonDisplayStyle.OnRight == spinStyle )                                                                                                                 
                        {
                            spinRect.X = rectInsideBorders.Right - spinRect.Width;
                            rectInsideBorders.Width -= spinRect.Width;
                        }
                        else // OnLeft
                        {
                            rectInsideBorders.Width -= spinRect.Width;
                            rectInsideBorders.X += spinRect.Width;
                        }

                        this.maskEditElement.Rect = rectInsideBorders;
                        if (null != this.maskSpinElement && topLevel.IncludeEditElements)
                        {
                            this.maskSpinElement.Rect = spinRect;
                            this.ChildElements.Add(this.maskSpinElement);
                        }
                    }
                    else
                    {
                        // An empty rectangle hides a previously created spin element that is not
                        // added this pass.
                        if (null != this.maskSpinElement)
                            maskSpinElement.Rect = Rectangle.Empty;
                    }
                }
                else
                {
                    if (null != this.maskSpinElement)
                        maskSpinElement.Rect = Rectangle.Empty;
                }

                System.Drawing.Image img = this.GetImage();

                if (img == null)
                    return;
				
				// Add the image element
                //
                HAlign horz = HAlign.Default;
                VAlign vert = VAlign.Default;

                this.GetImageAlignment(out horz, out vert);

                // a centered image is only drawn when we're not in edit mode
                //
                if (horz == HAlign.Center && this.Editor.IsInEditMode && this.Editor.ElementBeingEdited == topLevel)
                    return;

                ImageUIElement iElem = new ImageUIElement(this, img);
                iElem.Scaled = true;

                Size imageSize = Size.Empty;
                this.GetImageSize(img, out imageSize);

                // get the rect inside borders for the mask editor element and adjust it
                // based on alignment settings.
                //
                Rectangle adjustedRectInsideBorders = this.maskEditElement.RectInsideBorders;
                Rectangle imageRect =	new Rectangle( adjustedRectInsideBorders.Left, adjustedRectInsideBorders.Top,
                    imageSize.Width, imageSize.Height );

                DrawUtility.AdjustHAlign( horz, ref imageRect, adjustedRectInsideBorders );
                DrawUtility.AdjustVAlign( vert, ref imageRect, adjustedRectInsideBorders );
				
                // Left-aligned images are nudged 1 pixel inward, and the text starts 1 pixel after
                // the image. The text loses the image width plus 3 pixels. For example, a 16-pixel
                // image takes 19 pixels from the text width.
                if ( horz == HAlign.Left )
                {
                    imageRect.Offset( 1, 0 );
                    Rectangle r = this.maskEditElement.Rect;

                    // Reduce the size and offset by the width (+1 as padding) of the image.
                    this.maskEditElement.Rect = new Rectangle(
                        imageRect.Right + 1, r.Top, r.Width - (imageRect.Width  + 3), r.Height 
                        );
                }
                else if ( horz == HAlign.Right )
                {
                    imageRect.Offset( -1, 0 );
                    Rectangle r = this.maskEditElement.Rect;

                    // Reduce the size (-1 as padding) of the image.
                    this.maskEditElement.Rect = new Rectangle(
                        r.Left, r.Top, r.Width - (imageRect.Width + 3), r.Height 
                        );
                }

                Color transpColor = this.Owner.GetImageTransparentColor( this.OwnerContext );

                // Color.Transparent means no transparent color is set. Any other color is remapped
                // to transparent when the image is drawn.
                if ( transpColor != Color.Transparent )
                {
                    System.Drawing.Imaging.ColorMap[] colorMaps = new System.Drawing.Imaging.ColorMap[1];

                    // Create a ColorMap.

                    colorMaps[0] = new System.Drawing.Imaging.ColorMap();
                    colorMaps[0].OldColor = transpColor;
					colorMaps[0].NewColor = Color.Transparent;

                    iElem.ColorMaps = colorMaps;
                }

                iElem.Rect = imageRect;
				
                this.ChildElements.Add( iElem );
            }
            finally
            {
                this.inPositionChildElements = false;
            }
		}
		#endregion // IEmbeddableUIElementPrivate.PositionChildElements (MaskedUIElement)

		#endregion // IEmbeddableUIElement.PositionChildElements

		#region IsDataFullyVisible

		#region IsDataFullyVisible

		/// <summary>
		/// Returns a value indicating whether the element fully displays the data in which it represents.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is used to check whether error icon is required to display the tooltip 
		/// for the validation errors and images.</p>
		/// </remarks>
		public override bool IsDataFullyVisible
		{
			get
			{
                // The text is measured in the owner's resolved font and compared with the inner
                // rectangle of the mask element. The data is reported as not fully visible if it
                // overflows in either direction.
                Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement maskedUIElement = this.GetDescendant(typeof(Infragistics.Win.UltraWinMaskedEdit.MaskedEditUIElement)) as MaskedEditUIElement;
				if ( null == maskedUIElement )
					return false;

				Control ctrlOwner = this.Owner.GetControl( this.OwnerContext );
				if ( null == ctrlOwner )
					return false;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
				this.InitAppearance( ref appData, ref requestedProps );

				string editorText = string.Empty;

				EmbeddableUIElementBase highestLevelEmbeddableElem = this.HighestLevelEmbeddableElement;
                if ( highestLevelEmbeddableElem != null )
				{
					// We need to get the data value from the appropriate
					// destination depending on what the highest level element
					// is
					if ( this.Editor.ElementBeingEdited == highestLevelEmbeddableElem )
						editorText = this.Editor.DataValueToText(this.Editor.Value, this.Owner, this.OwnerContext);
					else
					{
						object val = this.MaskedEdit.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, this.maskInfo.Owner, this.maskInfo.OwnerContext);
						editorText = this.Editor.DataValueToText( val, this.Owner, this.OwnerContext );
					}
				}

				Graphics graphics = this.Owner.GetCachedGraphics( this.OwnerContext );

				Font font = appData.CreateFont( ctrlOwner.Font );

				Size measurement = Size.Empty;

				if ( null != font )
				{
					measurement = DrawUtility.MeasureString( graphics, editorText, font, this.Owner, this.OwnerContext ).ToSize();
				}
				else
				{
					measurement = DrawUtility.MeasureString( graphics, editorText, ctrlOwner.Font, this.Owner, this.OwnerContext ).ToSize();
				}

				Size padding = Size.Empty;

				// The owner's padding is subtracted from the measured size before it is compared
				// with the inner rectangle.
				if ( this.Owner.GetPadding( this.OwnerContext, out padding ) )
				{
					measurement.Width -= padding.Width;
					measurement.Height -= padding.Height;
				}

				// Only the font created here is disposed. The control's own font, used as a
				// fallback, is not.
				if ( font != null )
					font.Dispose();

				// The cached graphics object is borrowed from the owner and must be returned on
				// every path that acquired it.
				this.Owner.ReleaseCachedGraphics( graphics );

				Rectangle textRect = maskedUIElement.RectInsideBorders;
				if ( measurement.Width > textRect.Width )
					return false;

				if ( measurement.Height > textRect.Height )
					return false;

				return true;
			}
		}

		#endregion // IsDataFullyVisible

		#endregion // IsDataFullyVisible

		#region IsSameMaskData

		/// <summary>
		/// Reports whether the cached MaskInfo still matches the owner's data type, format provider
		/// and input mask. If any of them differs, SyncOwnerInfo rebuilds it and tries to keep the
		/// current value.
		/// </summary>
		internal bool IsSameMaskData()
		{
			if ( this.maskInfo == null )
				return false;

			MaskMode displayMode;
			MaskMode uiMode;
			MaskMode initializeMode;
			string newInputMask = null;
			
			Type dataType = null;
			System.IFormatProvider newFormat = null;

            // The editor's expected type takes priority, and the owner's data type is only used
            // when the editor has none.
            dataType = this.MaskedEdit.ExpectedType;

            if (dataType == null)
                dataType = this.Owner.GetDataType(this.OwnerContext);

            if (this.MaskInfo.DataType != dataType)
                return false;

            this.Owner.GetMaskInfo(
				this.OwnerContext,
				out newInputMask, 
				out uiMode, 
				out initializeMode, 
				out displayMode );

			string newFormatString;
			this.Owner.GetFormatInfo(
				this.OwnerContext,
				out newFormatString, 
				out newFormat );

            // Format providers are compared by reference, so an equivalent but distinct provider
            // instance still counts as a change.
            if (newFormat != this.MaskInfo.FormatProvider)
                return false;

            // A null mask and an empty mask are treated as equal.
            if (String.Compare(newInputMask != null ? newInputMask : string.Empty,
                            this.MaskInfo.InputMask != null ? this.MaskInfo.InputMask : string.Empty,
                            StringComparison.CurrentCulture) != 0)
                            return false;

			return true;
		}

		#endregion // IsSameMaskData

		#region SyncOwnerInfo

		internal void SyncOwnerInfo()
		{
			this.SyncOwnerInfo( false );
		}

		internal void SyncOwnerInfo( bool forceRegetValueFromOwner )
		{
			// Cached minimum and maximum values are dropped on every sync, because the owner's
			// constraints may have changed even when the mask itself has not.
			if ( null != this.maskInfo )
			{
				this.maskInfo.ClearCachedMinMaxValues();
			}

			if ( !this.IsSameMaskData() )
			{
                // Child layout can call back into this method through OnBeforeDraw. Dirtying the
                // children while they are being positioned would invalidate the layout in
                // progress, so the flag suppresses it.
                if (!this.inPositionChildElements)
				{
                    this.DirtyChildElements(false);
				}

				// The in-progress value is captured before maskInfo is replaced, because the new
				// MaskInfo starts without the user's pending edit.
				object existingValue = null;

				try
				{
					if ( this.maskInfo != null && this.maskInfo.IsBeingEdited )
					{
						// since the 'in-progress' value may be in error we need to
						// just get the value if possible - if not use the mask text
						try
						{
                            existingValue = this.MaskedEdit.Value;
						}
						catch ( System.Exception )
						{
                            existingValue = this.MaskedEdit.GetText(MaskMode.IncludeBoth); 

							if ( existingValue != null && existingValue is string && ((string)existingValue).Length <= 0)
							{
								existingValue = null;
							}
						}
					}
				}
				catch ( System.Exception )
				{
				}

                // Make sure to pass the Editor as the first parameter
                // in the ctor since we need it to call GetDataValue
                // when trying to get the value from the Owner
                //
                this.maskInfo = new MaskInfo(this.MaskedEdit, this.Owner, this.OwnerContext);

				try
				{
					// EditInfo is non-null only while this element is the one being edited by the
					// editor, so the value is restored only in that case. A failure to apply it is
					// ignored.
					if ( existingValue != null )
						this.EditInfo.Value = existingValue;
				}
				catch ( System.Exception )
				{
				}
			}
			else
			{
			MaskMode displayMode;
			MaskMode uiMode;
			MaskMode initializeMode;
			string inputMask = null;

			Type expectedDataType =  this.MaskedEdit.ExpectedType;
			if(expectedDataType == null)
			{
				expectedDataType = this.Owner.GetDataType( this.OwnerContext );
			}

			// Missing or unsupported data types are hard errors. A masked editor cannot parse or
			// format without a known, supported type.
			if ( null == expectedDataType )
				throw new System.Exception( Shared.SR.GetString("LE_Exception_56") );
			
			if ( !EditorWithMask.SupportsDataType( expectedDataType ) )
				throw new System.Exception( Shared.SR.GetString("LE_Exception_57") );

			this.Owner.GetMaskInfo(
				this.OwnerContext,
				out inputMask, 
				out uiMode, 
				out displayMode, 
				out initializeMode );

			// Each mode is checked against the enum's defined values. An undefined integer cast to
			// MaskMode is rejected with the offending value attached.
			if ( !Infragistics.Win.UltraWinMaskedEdit.MaskInfo.IsMaskModeDefined( uiMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( Shared.SR.GetString("LE_ArgumentException_58"), (int)uiMode, typeof( Infragistics.Win.UltraWinMaskedEdit.MaskMode ) );

            if ( !Infragistics.Win.UltraWinMaskedEdit.MaskInfo.IsMaskModeDefined( initializeMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( Shared.SR.GetString("LE_ArgumentException_59"), (int)initializeMode, typeof( Infragistics.Win.UltraWinMaskedEdit.MaskMode ) );

            if ( !Infragistics.Win.UltraWinMaskedEdit.MaskInfo.IsMaskModeDefined( displayMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( Shared.SR.GetString("LE_ArgumentException_60"), (int)displayMode, typeof( Infragistics.Win.UltraWinMaskedEdit.MaskMode ) );

			string formatString;
			System.IFormatProvider formatProvider = null;
			this.Owner.GetFormatInfo(
				this.OwnerContext,
				out formatString, 
				out formatProvider );

			// A new MaskInfo is created when none exists or when the element has been reused for a
			// different editor. Otherwise the existing one is re-initialized in place.
			if ( null == this.maskInfo ||
				this.maskInfo.MaskEditor != this.MaskedEdit )
			{
				this.maskInfo = new MaskInfo(this.MaskedEdit, this.Owner, this.OwnerContext );

				this.maskInfo.Initialize( this.Owner, 
										  this.OwnerContext, 
										  displayMode, 
										  initializeMode, 
										  uiMode, 
										  expectedDataType,
										  formatString );
			}
			else
			{
				this.maskInfo.Initialize( this.Owner, 
										  this.OwnerContext, 
										  displayMode, 
										  initializeMode, 
										  uiMode, 
										  expectedDataType,
										  formatString );

				// When the display mode changes, the rendered text changes, so the children must
				// be laid out again. The flag prevents this from happening during layout.
				if ( displayMode != this.maskInfo.DisplayMode && !this.inPositionChildElements )
				{
					this.DirtyChildElements(false);
				}
			}
			}

			if ( null != this.maskInfo )
			{
				// The value is re-read from the owner unless an edit is in progress, since
				// re-reading would overwrite the user's typing. A forced re-read or entering edit
				// mode overrides this.
				if ( forceRegetValueFromOwner ||
					!this.maskInfo.IsBeingEdited ||
					// While entering edit mode the value must be re-read even though
					// the mask info is being edited so the initial edit text is obtained.
					this.MaskedEdit.IsEnteringEditMode )
				{
					// The design mode check is based on the Owner
					if ( !this.maskInfo.DesignMode ) 
					{
						object val = this.MaskedEdit.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, this.maskInfo.Owner, this.maskInfo.OwnerContext);

						// The children are dirtied only when the refresh actually changed the
						// value, which avoids redundant layout passes.
						if (this.maskInfo.InternalRefreshValue(val) && !this.inPositionChildElements )
						{
							this.DirtyChildElements(false);
						}
					}
				}
			}
		}

		#endregion // SyncOwnerInfo

		#region Overrides

		#region OnBeforeDraw (MaskedUIElement)

		/// <summary>
		/// Called before draw operations to allow the element
		/// to make preliminary necessary adjustments required for the draw
		/// operations. Elements may calculate their own rects, verify data, etc.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			this.SyncOwnerInfo();
		}

		#endregion // OnBeforeDraw (MaskedUIElement)

		#region OnAfterDraw (MaskedUIElement)

		/// <summary>
		/// Called when we have painted. This is called on all
		/// top-level elements that are painted.
		/// </summary>
		/// <param name="defaultDrawParams">The params that were initialized for the draw.
		/// The corresponding element's context is already
		/// cached in the draw params.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			Infragistics.Win.UltraWinMaskedEdit.EditInfo eInfo = this.EditInfo;
			if ( eInfo != null )
				eInfo.OnAfterDraw( ref defaultDrawParams );
		}

		#endregion // OnAfterDraw (MaskedUIElement)

        #region OnDoubleClick

        #region IEmbeddableUIElementPrivate.OnDoubleClick (MaskedUIElement)

        /// <summary>
        /// Called when double clicked occurs.
        /// </summary>
        /// <param name="adjustableArea">Indicates if the mouse is over the adjustable area if the element is an embedded element and the owner of the editor is the grid(represents a row/cell).
        /// Null if the element isn't an embeddable element or isn't owned by the grid.</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            bool overSpinButton = false;
            if (null != this.MaskInfo && null != this.MaskInfo.Owner)
            {
                Control parentControl = this.MaskInfo.Owner.GetControl(this.MaskInfo.OwnerContext);

                if (null != parentControl && !parentControl.IsDisposed)
                {
                    Point mousePosition = parentControl.PointToClient(Control.MousePosition);

                    UIElement element =  this.ElementFromPoint(mousePosition, UIElementInputType.MouseDoubleClick);

                    // check to see if its a spin button
                    SpinButtonUIElement spinElement = null != element ? (SpinButtonUIElement)element.GetAncestor(typeof(SpinButtonUIElement)) : null;

                    ButtonUIElementBase buttonElement = null != element ? (ButtonUIElementBase)element.GetAncestor(typeof(ButtonUIElementBase)) : null;
                    if (null != spinElement || null != buttonElement)
                    {
                        overSpinButton = true;
                    }
                }
            }

            EmbeddableUIElementBase highestLevelEmbeddableElement = this.HighestLevelEmbeddableElement;
            if (null != highestLevelEmbeddableElement)
                this.RaiseDoubleClickEvent(this, overSpinButton);
        }

        #endregion // IEmbeddableUIElementPrivate.OnDoubleClick (MaskedUIElement)

        #endregion // OnDoubleClick

        #region OnMouseDown

        #region IEmbeddableUIElementPrivate.OnMouseDown (MaskedUIElement)

        /// <summary>
        /// Called when a mouse down action has occurred on the element
        /// </summary>
        /// <param name="e">The event arguments.</param>
        /// <param name="adjustableArea">Indicates if the mouse is over the adjustable area if the element is an embedded element and the owner of the editor is the grid(represents a row/cell).
        /// Null if the element isn't an embeddable element or isn't owned by the grid.</param>
		/// <param name="captureMouseForElement">Indicates the element for which to capture the mouse.</param>
		/// <returns>True if a further mouse down processing should be stopped, otherwise false.</returns>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // In design mode the base handling is used, and no button detection or owner
            // notification takes place.
            if (this.Owner != null && this.Owner.DesignMode)
            {
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }

            // check whether point is within the spinner.
            bool overSpinButton = false;
            Point p = new Point(e.X, e.Y);

            UIElement element = this.ElementFromPoint(p, UIElementInputType.MouseDownUp);

            // check to see if its a spin button
            SpinButtonUIElement spinElement = null != element ? (SpinButtonUIElement)element.GetAncestor(typeof(SpinButtonUIElement)) : null;

            ButtonUIElementBase buttonElement = null != element ? (ButtonUIElementBase)element.GetAncestor(typeof(ButtonUIElementBase)) : null;
            if (null != spinElement || null != buttonElement)
            {
                overSpinButton = true;
            }

			// Let the highest level part of this element raise the mouse down.
			// This allows the owner to overrule how mousedown actions are handled.
			EmbeddableUIElementBase topLevelEmbeddableElement = this.HighestLevelEmbeddableElement;

            // The mouse down is raised through the top-level embeddable element, so the owner can
            // overrule how it is handled. A true result stops further processing.
            if (null != topLevelEmbeddableElement && topLevelEmbeddableElement.RaiseMouseDownEvent((UIElement)topLevelEmbeddableElement, e, overSpinButton) == true)
            {
                return true;
            }

			return false;
		}

		#endregion // IEmbeddableUIElementPrivate.OnMouseDown (MaskedUIElement)

		#endregion // OnMouseDown

        #region OnMouseEnter

        #region IEmbeddableUIElementPrivate.OnMouseEnter (MaskedUIElement)

        /// <summary>
        /// Called when the mouse pointer is moved over this embeddableuielement.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // Hot-tracked appearance depends on the mouse position, so entering or leaving
            // invalidates the layout unless the owner suppresses it.
            if (!this.Owner.SuppressEnterLeaveInvalidation(this.OwnerContext))
                this.DirtyChildElements();
        }

        #endregion // IEmbeddableUIElementPrivate.OnMouseEnter (MaskedUIElement)

        #endregion // OnMouseEnter

        #region OnMouseLeave

        #region IEmbeddableUIElementPrivate.OnMouseLeave (MaskedUIElement)

        /// <summary>
        /// Called when the mouse pointer is moved away from the embedded ui element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            base.OnMouseLeave();

            if (!this.Owner.SuppressEnterLeaveInvalidation(this.OwnerContext))
                this.DirtyChildElements();
        }

        #endregion // IEmbeddableUIElementPrivate.OnMouseLeave (MaskedUIElement)

        #endregion // OnMouseLeave

		#region DrawBackColor

		/// <summary>
		/// Draws the backcolor of the element
		/// </summary>
		/// <param name="drawParams">Parameters applicable for the drawing operations.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Draw the backcolor in the main element itself
			if ( this.HighestLevelEmbeddableElement != this )
				return;

			base.DrawBackColor (ref drawParams);
		}
		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draws the image and backcolor areas.
		/// </summary>
		/// <param name="drawParams">Parameters applicable for the drawing operations.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Draw the background color and image in the main element itself
			if ( this.HighestLevelEmbeddableElement != this )
				return;

			base.DrawImageBackground (ref drawParams);
		}
		#endregion // DrawImageBackground

		#region DrawTheme

		/// <summary>
		/// Draws the element using themes.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Native themes are drawn only for the top-level element of a hosting control, with
			// outer borders, in the Standard style, and when the control resolves to using OS
			// themes. Returning false falls back to normal drawing.
			if ( !( drawParams.ControlElement.Control is UltraControlBase ) )
				return false;

			UltraControlBase ctrl = (UltraControlBase)drawParams.ControlElement.Control;

			if (!ctrl.UseOsThemesResolved)
				return false;

			if ( this.HighestLevelEmbeddableElement != this )
				return false;

			if ( !this.DrawOuterBorders )
				return false;

			if ( this.DisplayStyle != EmbeddableElementDisplayStyle.Standard )
				return false;

			ThemedEdit.EditState editState = ThemedEdit.EditState.Normal;

			// Disabled is checked after read-only, so a control that is both shows the disabled
			// state.
			if ( this.Owner.IsReadOnly( this.OwnerContext ) )
				editState = ThemedEdit.EditState.ReadOnly;
			
			if ( !this.Owner.IsEnabled( this.OwnerContext ) )
				editState = ThemedEdit.EditState.Disabled;

			return XPThemes.Edit.DrawEditArea(
				editState, 
				ref drawParams, 
				this.Rect, 
				drawParams.InvalidRect );
		}

		#endregion // DrawTheme

		#region DrawsFocusRect

		/// <summary>
		/// Returns True if the element should draw on top of its child elements when focused.
		/// </summary><remarks>
		/// <para class="body">If an element returns true for DrawsFocusRect it should provide a drawing routine for the focus rect that occurs after the element has drawn itself and its child elements</para></remarks>
		protected override bool DrawsFocusRect
		{
			get 
			{ 
                EmbeddableUIElementBase topMostElem = this.HighestLevelEmbeddableElement;
                
                // No focus rect is drawn while the top-level element is in edit mode. Otherwise
                // the owner decides.
                if ( topMostElem.IsInEditMode)
					return false;

				return this.Owner.ShouldDrawFocus( this.OwnerContext );
			}
		}

		#endregion // DrawsFocusRect

		#region GetContext

		/// <summary>
		/// Returns a context instance of the specified type that is related to the element being asked for it or an element in its parent hierarchy depending on the value of checkParentElementContexts
		/// </summary>
		/// <param name="type">The type of the object being requested or null in which case the instance of the specified type will be returned</param>
		/// <param name="checkParentElementContexts">If true then if the element being asked for the context doesn't have relative context it will delegate the request to its parent element.</param>
		/// <returns>Returns the instance of the requested type</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{

			// A null type, the editor's type itself or any base of it all resolve to this
			// element's EditorWithMask.
			if ( type == null ||
                typeof(EditorWithMask) == type ||
				typeof( EditorWithMask ).IsSubclassOf( type ) )
			{
                if (this.MaskedEdit != null)
                    return this.MaskedEdit;
			}

			return base.GetContext(type, checkParentElementContexts);
		}

		#endregion // GetContext

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// If we are drawing as a tooltip then apply the tooltip appearance.
			// Note: we need to do this first so it will have a lower precedence 
			// than the normal appearances
			//
			if (this.IsToolTip)
				EmbeddableEditorBase.ApplyToolTipAppearance(ref appData, ref requestedProps, this);

            // The ui element's appearance depends on the display style.
            //
			EmbeddableElementDisplayStyle elemDisplayStyle = this.DisplayStyle;

			// Validation error appearance related changes
			ValidatorManager.MergeErrorAppearance(this,  ref appData, ref requestedProps );

			// Resolve the appearance
			EditorWithMask.ResolveAppearance(ref appData, ref requestedProps, this);

            // Use the owner's appearance for the selected text
            this.Owner.ResolveAppearance(this.OwnerContext, ref appData, ref requestedProps, EmbeddableEditorArea.Custom, false, "SelectedText");

            EmbeddableEditorBase.MergeDisplayStyleAppearance(elemDisplayStyle, ref appData, ref requestedProps, this);

			// Merge hot tracking appearance and other themed elements appearance change with precedence.
			EmbeddableEditorBase.MergeThemedEditAreaAppearance(this, ref appData, ref requestedProps);

			// This runs last, so a border color resolved by any earlier step takes precedence.
			// Only when nothing earlier supplied one does it fall back to the system window-frame
			// color.
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appData.BorderColor = SystemColors.WindowFrame;
                // The flag is known to be set here, so the exclusive-or clears it and tells later
                // resolvers that the border color is already decided.
                requestedProps ^= AppearancePropFlags.BorderColor;
			}
		}

		#endregion //InitAppearance

        #region BorderStyle

        /// <summary>
        /// Returns the border style of the element.
        /// </summary>
		/// <remarks>
		/// <p class="body">
		/// For performance reasons when overriding make sure to check to see if this is the top 
		/// most embeddable element, since getting the border style involves expensive lookups 
		/// from the owner - for embeddable elements that don't know their owner's style this 
		/// must be called just once.
		/// </p>
		/// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
				if (!this.DrawOuterBorders)
					return UIElementBorderStyle.None;

				EmbeddableEditorBase editor = this.Editor;
				if (editor == null)
					return UIElementBorderStyle.None;

				// Only the element type the editor creates at the top level draws the border.
				// Other types, and elements without outer borders or an editor, report no border.
				if (this.GetType() != editor.GetEmbeddableElementType())
					return UIElementBorderStyle.None;

				EmbeddableElementDisplayStyle elemDisplayStyle = this.DisplayStyle;

				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

				if (EmbeddableElementDisplayStyle.Standard == elemDisplayStyle)
				{
					if (!this.Owner.GetBorderStyle(this.OwnerContext, out borderStyle))
						borderStyle = UIElementBorderStyle.None;
				}
				else
				{
					if (EmbeddableElementDisplayStyle.Office2000 == elemDisplayStyle 
						|| EmbeddableElementDisplayStyle.OfficeXP == elemDisplayStyle
						|| EmbeddableElementDisplayStyle.Office2003 == elemDisplayStyle
						|| EmbeddableElementDisplayStyle.VisualStudio2005 == elemDisplayStyle 
						|| EmbeddableElementDisplayStyle.Office2007 == elemDisplayStyle
						|| EmbeddableElementDisplayStyle.WindowsVista == elemDisplayStyle 
						|| EmbeddableElementDisplayStyle.ScenicRibbon == elemDisplayStyle 
						|| EmbeddableElementDisplayStyle.Office2010 == elemDisplayStyle
						|| EmbeddableElementDisplayStyle.Office2013 == elemDisplayStyle)
					{
						// These styles always show the active border. Other flat styles show it
						// only on hot track or when the hosting control is disabled. Office2000
						// then uses an inset border, and the rest a solid one.
						bool isActive = EmbeddableElementDisplayStyle.Office2007 == elemDisplayStyle
							|| this.DrawAsActive
							|| EmbeddableElementDisplayStyle.WindowsVista == elemDisplayStyle
							|| EmbeddableElementDisplayStyle.ScenicRibbon == elemDisplayStyle 
							|| EmbeddableElementDisplayStyle.Office2010 == elemDisplayStyle
							|| EmbeddableElementDisplayStyle.Office2013 == elemDisplayStyle;

						// If the control is disabled, then use the active border
						EmbeddableUIElementBase topLevelElement = this.HighestLevelEmbeddableElement;
						if (topLevelElement != null)
						{
							Control parentControl = topLevelElement.Owner.GetControl(topLevelElement.OwnerContext);
							if (parentControl != null)
							{
								bool isEnabled = parentControl.Enabled;
								if (!isEnabled)
									isActive = true;
							}
						}

						if (isActive)
						{
                            // The WindowsVista style delegates to the shared text-editor border
                            // calculation.
                            if (elemDisplayStyle == EmbeddableElementDisplayStyle.WindowsVista)
                            {
                                return EditorWithText.CalculateBorderStyle(this);
                            }
							borderStyle = EmbeddableElementDisplayStyle.Office2000 == elemDisplayStyle ? UIElementBorderStyle.Inset : UIElementBorderStyle.Solid;
						}
					}
				}

				return borderStyle;
            }
        }

        #endregion //BorderStyle

		#endregion // Overrides

		#endregion // Methods
	}
}
