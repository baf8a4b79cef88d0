using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win
{
	/// <summary>
	/// Used to display an image.
	/// </summary>
	/// <seealso cref="EmbeddableImageRenderer"/>
	/// <seealso cref="EmbeddableEditorBase"/>
	/// <seealso cref="EmbeddableEditorOwnerBase"/>
	/// <seealso cref="Infragistics.Win.EmbeddableUIElementBase"/>
	/// <seealso cref="EmbeddableElementDisplayStyle"/>
	public class EmbeddableImageRendererUIElement : EmbeddableUIElementBase
	{
		private object					lastOwnerVal			= null;
		private System.IO.Stream		imageStream				= null;
		private bool					disposeCachedImage		= false;
		private Image					cachedImage				= null;


		/// <summary>
		/// Initializes a new instance of the <see cref="EmbeddableImageRendererUIElement"/> class.
		/// </summary>
		/// <param name="parentElement">The UIElement in which the new element should be embedded.</param>
		/// <param name="owner">The owner of the element.</param> 
		/// <param name="editor">The editor that the element belongs to.</param>
		/// <param name="ownerContext">The owner context that the element applies for.</param>
		/// <param name="includeEditElements">If true, then edit elements are positioned and sized in this call.</param>
		/// <param name="reserveSpaceForEditElements">If true, then the RectInsideBorders for this element will be reduced by the amount necessary to accomodate the positions for the editor elements in each corner.</param>
		/// <param name="drawOuterBorders">If true, then this element's rect will be obtained from the RectInsideBorders of the parent element.</param>
		/// <param name="isToolTip">True to initialize the UIElement according to the rules for a tool tip element</param>
		/// <seealso cref="EmbeddableImageRendererUIElement"/>
		public EmbeddableImageRendererUIElement(UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		internal void InitParent(UIElement parent)
		{
			this.parentElement = parent;
		}

		internal EmbeddableImageRenderer ImageRenderer
		{
			get { return (EmbeddableImageRenderer)this.Editor; }
		}
		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get 
			{ 
				EmbeddableEditorOwnerBase owner = this.Owner;
				if (null != owner)
					return owner.GetDisplayStyle(this.OwnerContext);
				return EmbeddableElementDisplayStyle.Standard;
			}
		}
		internal bool DrawAsActive
		{
			get 
			{ 
				EmbeddableEditorBase editor = this.Editor;
				if (null == editor)
					return false;

				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;
				// Only the Office2000, OfficeXP, Office2003 and VisualStudio2005 styles use an active
				// state here; every other style returns false.
				if (EmbeddableElementDisplayStyle.Office2000 == displayStyle || EmbeddableElementDisplayStyle.OfficeXP == displayStyle ||
					EmbeddableElementDisplayStyle.Office2003 == displayStyle || EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle)
				{
					bool visible = false;
					DefaultableBoolean drawActive = this.Owner.DrawAsActive(this.OwnerContext);
					// An explicit True or False from the owner wins over hot tracking.
					if (DefaultableBoolean.True == drawActive)
						visible = true;
					else if (DefaultableBoolean.False == drawActive)
						visible = false;
					else if (this.Owner.IsHotTrackingEnabled(this.OwnerContext))
					{
						UIElement element = this.HighestLevelEmbeddableElement;
						if (null == element)
							element = this;

						// An embeddable element tracks the mouse itself; for any other element the
						// cursor position is tested against its clip rectangle.
						if (element is EmbeddableUIElementBase)
						{
							if (((EmbeddableUIElementBase)element).IsMouseOverElement)
								visible = true;
						}
						else
						{
							Point point = Control.MousePosition;
							Control control = this.Owner.GetControl(this.OwnerContext);
							// PointToClient needs a live window handle, so the check is skipped
							// for a disposed control or one without a handle.
							if (null != control && false == control.IsDisposed && control.IsHandleCreated)
							{
								point = control.PointToClient(point);

								if (element.ClipRect.Contains(point))
									visible = true;
							}
						}
					}
					return visible;
				}
				return false;
			}
		}

		/// <summary>
		/// Frees the cached image and its stream, but only when this element owns them.
		/// </summary>
		private void DiposeCachedImage()
		{
			// Only images this element created are freed; the stream is closed after the image
			// because an image loaded from a stream may read from it for as long as it lives.
			if ( this.disposeCachedImage )
			{
				if ( this.cachedImage != null )
					this.cachedImage.Dispose();

				this.cachedImage = null;

				if ( this.imageStream != null )
					this.imageStream.Close();

				this.imageStream = null;

				// Clearing the flag makes a second call a no-op, so disposing after an explicit
				// clear cannot dispose twice.
				this.disposeCachedImage = false;
			}
		}

		/// <summary>
		/// Returns the image for the owner's current value, reloading only when that value changes.
		/// </summary>
		private Image GetCachedImage()
		{
			// The value is compared by reference with lastOwnerVal, so a new but equal boxed value
			// or a new byte array counts as a change and reloads the image.
			object destValue = this.Editor.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext);
			if ( this.lastOwnerVal != destValue )
			{
				// get rid of old useless image
				this.DiposeCachedImage();

				EmbeddableImageRenderer imageRend = this.ImageRenderer;
				// GetImage reports through disposeCachedImage whether this element owns the image
				// and its stream; only then does DiposeCachedImage dispose them, so images owned
				// elsewhere are left alone.
				this.cachedImage = imageRend.GetImage(destValue, this.Owner, this.OwnerContext, out this.imageStream, out this.disposeCachedImage);
				if ( this.cachedImage == null )
					this.cachedImage = imageRend.GetDefaultImageResolved( this.Owner, this.OwnerContext );
				// The value is recorded even when loading failed, so a value that yields no image
				// is not reloaded on every layout pass.
				this.lastOwnerVal = destValue;
			}

			return this.cachedImage;
		}

		/// <summary>
		/// Gets a value indicating if this element should clip child elements.
		/// </summary>
		protected override bool ClipSelf
		{ 
			get { return true; }
		}

		#region GetContext

		/// <summary>
		/// Returns a context of the specified type.
		/// </summary>
		/// <param name="type">Type of the object requested. This value can be null in which case the first context is returned.</param>
		/// <param name="checkParentElementContexts">Whether to check the contexts for parent elements</param>
		/// <returns>A context object instance or null if the context is not available.</returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// Also answers for a base type of EmbeddableImageRenderer, so a request for a parent
			// type finds the renderer.
			if (null == type || typeof(EmbeddableImageRenderer) == type || typeof(EmbeddableImageRenderer).IsSubclassOf(type))
			{
				if (null != this.ImageRenderer)
					return this.ImageRenderer;
			}
			
			return base.GetContext (type, checkParentElementContexts);
		}
		#endregion //GetContext

		#region InitAppearance

		/// <summary>
		/// Used to initialize the appearance structure.
		/// </summary>
		/// <param name="appData">Appearance structure to initialize.</param>
		/// <param name="requestedProps">Requested appearance props structure.</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// The tool tip appearance is applied first so that the renderer's resolved appearance
			// can work with what it set.
			if (this.IsToolTip)
				EmbeddableEditorBase.ApplyToolTipAppearance(ref appData, ref requestedProps, this);

			EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

			EmbeddableImageRenderer.ResolveAppearance(ref appData, ref requestedProps, this.Owner, this.OwnerContext);

			// With the OfficeXP style the border is drawn with the highlight
			// color, so the BorderColor is set here and removed from the
			// requested properties.
			if (EmbeddableElementDisplayStyle.OfficeXP == displayStyle)
			{
				appData.BorderColor = SystemColors.Highlight;
				// Removing the flag keeps later resolution from replacing the highlight border
				// color.
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion //InitAppearance
		
		#region PositionChildElements

		/// <summary>
		/// Used to position or create the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			EmbeddableImageRenderer imageRend = this.ImageRenderer;

			// An existing ImageUIElement is reused rather than recreated, so its settings carry
			// over between layout passes.
			ImageUIElement imageElement = (ImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof(ImageUIElement), true );
			this.ChildElements.Clear();

			if (imageElement == null)
				imageElement = new ImageUIElement(this, null);

			Rectangle rect = this.RectInsideBorders;
			Size padding = Size.Empty;

			// Padding is removed from both sides, so a padding of 2 by 3 shrinks a 40 by 20
			// rectangle to 36 by 14.
			if (this.Owner.GetPadding(this.OwnerContext, out padding))
				rect.Inflate(-padding.Width, -padding.Height);

			imageElement.Rect = rect;
			imageElement.Scaled = true;
			imageElement.RenderGrayScaleDisabledImages = this.ImageRenderer.RenderGrayScaleDisabledImages;

			// When there is no owner the image already on the reused element is kept.
			Image image = imageElement.Image;
			if ( this.Owner != null )
				image = this.GetCachedImage( );

			imageElement.Image = image;

			Color transColor = imageRend.GetResolvedTransparentColor(this.Owner, this.OwnerContext);
			// A transparent color with an alpha of zero maps to nothing visible, so no color map
			// is set.
			if ( !transColor.IsEmpty && transColor.A != 0 )
			{
				ColorMap colorMap = new ColorMap();
				colorMap.OldColor = transColor;
				colorMap.NewColor = Color.Transparent;
				imageElement.ColorMaps = new ColorMap[] { colorMap };
			}
			else
				imageElement.ColorMaps = null;

			Size imageSize = image != null ? image.Size : Size.Empty;

			// Scaling and shadow settings are only applied to an image with a positive size;
			// otherwise the element keeps Scaled set to true.
			if ( null != image && imageSize.Width > 0 && imageSize.Height > 0 )
			{
				imageElement.MaintainAspectRatio = imageRend.MaintainAspectRatio;

				imageElement.DrawBorderShadow = imageRend.DrawBorderShadow;
				imageElement.BorderShadowColor = imageRend.GetBorderShadowColorResolved(this.Owner, this.OwnerContext);
				imageElement.BorderShadowDepth = imageRend.BorderShadowDepth;

				switch ( imageRend.ScaleImage )
				{
					case ScaleImage.Always:
						imageElement.Scaled = true;
						break;
					case ScaleImage.Never:
						imageElement.Scaled = false;
						break;
					case ScaleImage.OnlyWhenNeeded:
						// The shadow depth is added to the image size, so a 30 pixel wide image
						// with a 4 pixel shadow in a 40 pixel rectangle gives a ratio of 40 / 34,
						// about 1.18.
						float widthRatio = (float)rect.Width / ( imageSize.Width + ( imageRend.DrawBorderShadow ? imageRend.BorderShadowDepth : 0 ) );
						if ( widthRatio > 1 )
						{
							float heightRatio = (float)rect.Height / ( imageSize.Height + ( imageRend.DrawBorderShadow ? imageRend.BorderShadowDepth : 0 ) );
							// The image is drawn unscaled only when it fits in both directions
							// with room to spare; a ratio of exactly 1 still scales.
							if ( heightRatio > 1 )
							{
								imageElement.Scaled = false;
								break;
							}
						}
						imageElement.Scaled = true;
						break;
				}
			}

			if ( imageElement != null )
			{
				imageElement.Rect = rect;
				this.ChildElements.Add( imageElement );
			}
		}

		#endregion //PositionChildElements

		#region IsDataFullyVisible

		/// <summary>
		/// Returns true if all the data in the element is fully visible in the coloumn when autosizing is off.
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get { return true; }
		}

		#endregion //IsDataFullyVisible

		#region OnBeforeDraw
		/// <summary>
		/// Performs actions before the drawing of an element.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			if ( this.Owner != null )
			{
				// The same reference check as GetCachedImage; a changed value dirties the children
				// so PositionChildElements reloads the image before drawing.
				object destValue = this.Editor.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext);
				if ( this.lastOwnerVal != destValue )
					this.DirtyChildElements( false );
			}

			base.OnBeforeDraw ();
		}		
		
		#endregion //OnBeforeDraw
	
		#region OnAfterDraw

		/// <summary>
		/// Performs actions after the drawing of the element has occured.
		/// </summary>
		/// <param name="defaultDrawParams">The default element drawing parameters the element decided to use to draw itself.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
			base.OnAfterDraw(ref defaultDrawParams);
		}
		
		#endregion //OnAfterDraw
	
		#region OnMouseEnter
		
		/// <summary>
		/// Called when the mouse cursor enters the element's clipping area.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			// The border and active look depend on whether the mouse is over the element, so the
			// children are laid out again on entry.
			this.DirtyChildElements();
		}

		#endregion //OnMouseEnter
	
		#region OnMouseLeave
		
		/// <summary>
		/// Called when the mouse cursor leaves the element's clipping area.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave ();
			
			// Re-layout on leave for the same reason as on entry.
			this.DirtyChildElements();
		}

		#endregion //OnMouseLeave
	
		#region DrawBackColor
		/// <summary>
		/// Draws the background color of this element if BackColor is not null.
		/// </summary>
		/// <param name="drawParams">Params that are to be used while drawing.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Only the outermost embeddable element paints the background, so nested elements do
			// not paint it twice.
			if ( this.HighestLevelEmbeddableElement != this )
				return;

			base.DrawBackColor (ref drawParams);
		}
		#endregion //DrawBackColor

		#region OnDispose
		/// <summary>
		/// Called when the element is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// The cached image is freed before the base dispose, while this element still holds
			// it.
			this.DiposeCachedImage();

			base.OnDispose ();
		}
		#endregion //OnDispose

		#region BorderStyle

		/// <summary>
		/// Returns the border style of this element.
		/// </summary>
		/// <remarks>The default implementation returns the border style of the UIElement whose BorderStyle property is not BorderStyle.None first starting with this element and then going up the parent chain.</remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (false == this.DrawOuterBorders)
					return UIElementBorderStyle.None;
				
				EmbeddableEditorBase editor = this.Editor;
				if (null == editor)
					return UIElementBorderStyle.None;

				// Editor-Element relationship does not follow our standard formula
				if (this.GetType() != editor.GetEmbeddableElementType())
					return UIElementBorderStyle.None;

				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
				if (EmbeddableElementDisplayStyle.Standard == displayStyle)
				{
					if (!this.Owner.GetBorderStyle(this.OwnerContext, out borderStyle))
						borderStyle = UIElementBorderStyle.None;
				}
				else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle || 
					EmbeddableElementDisplayStyle.OfficeXP == displayStyle || 
					EmbeddableElementDisplayStyle.Office2003 == displayStyle ||
					EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle )
				{
					// If the element does not have the mouse over it, then it should
					// draw without a border
					//
					if (this.DrawAsActive)
						borderStyle = EmbeddableElementDisplayStyle.Office2000 == displayStyle  ? UIElementBorderStyle.Inset : UIElementBorderStyle.Solid;
				}
				else if (EmbeddableElementDisplayStyle.Office2007 == displayStyle ||
						 EmbeddableElementDisplayStyle.WindowsVista == displayStyle || 
						 EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle ||
						 EmbeddableElementDisplayStyle.Office2010 == displayStyle ||
						 EmbeddableElementDisplayStyle.Office2013 == displayStyle )
				{					
					// These styles always draw a solid border, whatever the mouse state.
					borderStyle = UIElementBorderStyle.Solid;
				}

				return borderStyle;
			}
		}
		#endregion// BorderStyle
	
	}
}
