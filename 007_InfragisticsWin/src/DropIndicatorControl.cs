using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinDock;
using Infragistics.Shared;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Control used to denote a drop target for drag and drop operations.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false), System.ComponentModel.ToolboxItem(false)]
	public class DropIndicatorControl : Control, IDockingArea, ILayoutItem, IDockingAreaEx
	{
		#region Private/Internal vars
		// The orientation of this control is controlled by the caller so this 
		// brush is used for both horizontal and vertical indicators.
		private Brush brush;
		private Size itemSize = Size.Empty;
		private Orientation orientation = Orientation.Vertical;
		private DragDropIndicatorManager.ArrowSize dropIndicatorArrowSize;
		private DragDropIndicatorManager.IndicatorShape dropIndicatorShape = DragDropIndicatorManager.IndicatorShape.Arrow;
		private ComponentRole componentRole;

		private CustomRegionInfo lastCustomRegionInfo;

		private Brush brushResolved;

		private bool disposeBrushResolved;

		private int styleManagerVersion;
		private StyleManager styleManager;            // Cached to detect changes of the resolution information contained in the corresponding ComponentRole

		#endregion // Private/Internal vars

		#region Constructor

		/// <summary>
		/// Intializes a DropIndicatorControl.
		/// </summary>
		public DropIndicatorControl() : this(null)
		{
		}

		/// <summary>
		/// Constructs a new <see cref="DropIndicatorControl"/> with a component role
		/// </summary>
		/// <param name="componentRole">The component role</param>
		public DropIndicatorControl( ComponentRole componentRole )
		{
			// Opaque with AllPaintingInWmPaint skips background erasing, because OnPaint covers
			// the visible region itself.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.StandardClick, false);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.Opaque, true); 
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.componentRole = componentRole;
			// Being disabled keeps the indicator from taking mouse or keyboard input while it
			// floats over the drop target.
			this.Enabled = false;
		}
		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets/sets the size of the item being dragged. 
		/// </summary>
		/// <remarks>
		/// <para class="body"> 
		/// <b>ItemSize</b> determines where the drop indicator is displayed and, 
		/// for some <see cref="DropIndicatorShape"/> values, the size of the drop indicator.
		/// </para> 
		/// <seealso cref="DropIndicatorShape"/>
		/// </remarks>
		public Size ItemSize
		{
			get { return this.itemSize; }
			set
			{
				if (this.itemSize == value)
					return;
				this.itemSize = value;
				this.UpdateRegion();
			}
		}

		/// <summary>
		/// Specifies the orientation in which to draw the drop indicator.
		/// </summary>
		[DefaultValue(Orientation.Vertical)]
		public Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				if (this.orientation == value)
					return;
				this.orientation = value;
				this.UpdateRegion();
			}
		}

		/// <summary>
		/// Specifies the brush to use to draw the indicator.
		/// </summary>
		public Brush Brush
		{
			get { return this.brush; }
			set
			{
				if (this.brush == value)
					return;

				// Don't just save away the value but make sure to clone it.
				//
				this.brush = value != null ? value.Clone() as Brush : null;
			}
		}

		/// <summary>
		/// Returns or sets a value specifying the size to draw the drop indicator when 
		/// displayed as an arrow shape.
		/// </summary>
		public DragDropIndicatorManager.ArrowSize DropIndicatorArrowSize
		{
			get
			{
				return this.dropIndicatorArrowSize;
			}
			set
			{
				if (this.dropIndicatorArrowSize == value)
					return;

				this.dropIndicatorArrowSize = value;
				this.UpdateRegion();
			}
		}

		/// <summary>
		/// Specifies the shape of the drop indicator.
		/// </summary>
		public DragDropIndicatorManager.IndicatorShape DropIndicatorShape
		{
			get
			{
				return this.dropIndicatorShape;
			}
			set
			{
				if (this.dropIndicatorShape == value)
					return;

				this.dropIndicatorShape = value;
				this.UpdateRegion();
			}
		}

		// The brush is resolved from the style of the component role and the Brush
		// property. It is used by multiple parts of the drawing process so the first 
		// time this is needed we will calculate the brush to use.
		//
		private Brush BrushResolved
		{
			get
			{
				// The brush is rebuilt on first use and whenever the style information has changed
				// since it was last resolved.
				if (this.brushResolved == null || this.IsCacheDirty)
					this.CalculateBrushResolved();

				return this.brushResolved;
			}
		}

		// Cache is not needed when there is no component role.
		//
		private bool IsCacheDirty
		{
			// The cache is stale when the role now points to a different StyleManager, or when the
			// cached one has changed its Version. Without a component role it is never stale, so
			// the resolved brush is kept until disposal.
			get { return null != this.componentRole && (this.componentRole.StyleManager != this.styleManager || (null != this.styleManager && styleManagerVersion != this.styleManager.Version)); }
		}

		/// <summary>
		/// Returns or sets an object with additional settings for how the drop indicator should be displayed.
		/// </summary>
		public DragDropIndicatorSettings DragDropIndicatorSettings
		{
			get
			{
				if (!this.HasDragDropIndicatorSettings)
					this.dragDropIndicatorSettings = new DragDropIndicatorSettings();

				return this.dragDropIndicatorSettings;
			}
			set
			{
				this.dragDropIndicatorSettings = value;

				// Sync the color
				if (this.HasDragDropIndicatorSettings)
				{
					// An empty colour leaves the existing Brush untouched; a set colour replaces
					// it with a new solid brush.
					if (!dragDropIndicatorSettings.Color.IsEmpty)
						this.brush = Utilities.CreateSolidBrush(dragDropIndicatorSettings.Color);
				}
			}
		}
		private DragDropIndicatorSettings dragDropIndicatorSettings;

		/// <summary>
		/// Indicates whether drag drop indicator settings has been initialized
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDragDropIndicatorSettings
		{
			get
			{
				return dragDropIndicatorSettings != null;
			}
		}

		#endregion // Properties

		#region Methods

		#region Internal 

		/// <summary>
		/// Updates the shape of the drop indicator based on the current DropIndicatorShape,
		/// item size and orientation.
		/// </summary>
		protected virtual void UpdateRegion()
		{
			// No region can be built before the handle exists. OnCreateControl calls this method
			// again once the control is created, so any property changes made before then still
			// take effect.
			if ( !this.Created )
				return;

			CustomRegionInfo info = null;
			Region region = null;

			if (this.DropIndicatorShape == DragDropIndicatorManager.IndicatorShape.Arrow)
			{
				info = this.GetCustomArrowRegion(this.itemSize, this.orientation);

				// Built-in polygon arrows are used only when the application style supplies no
				// arrow images.
				if (null == info)
					region = GetArrowRegion( this.ItemSize, this.Orientation, this.GetArrowSizeResolved() );
			}
			else if (DragDropIndicatorManager.IndicatorShape.CustomImage == this.DropIndicatorShape)
			{
				// A horizontal indicator takes the left and right images; a vertical one takes the
				// top and bottom images.
				info = new CustomRegionInfo(this.ItemSize, this.orientation, this.orientation == Orientation.Horizontal ? this.DragDropIndicatorSettings.ImageLeftResolved : this.DragDropIndicatorSettings.ImageTopResolved, this.orientation == Orientation.Horizontal ? this.DragDropIndicatorSettings.ImageRightResolved : this.DragDropIndicatorSettings.ImageBottomResolved);
			}
			else
			{
				region = GetRectangleRegion( this.ItemSize );
			}

			if (null != info)
			{
				// For image shapes, the control takes the size of the composed bitmap, and the
				// region is clipped to that bitmap's non-transparent pixels.
				this.Size = info.ImageRegion.ShapeImage.Size;
				this.Region = info.ImageRegion.Region;
			}
			else
			{
				Graphics g = null;
				Rectangle displayRectangle = this.DisplayRectangle;

				try
				{
					g = DrawUtility.GetCachedGraphics(this);

					// The region bounds may be fractional or start at negative coordinates (the up
					// arrow's points reach -1/-2), so the size is rounded up to whole pixels.
					displayRectangle = Rectangle.Ceiling(region.GetBounds(g));
				}
				finally
				{
					DrawUtility.ReleaseCachedGraphics(g);
				}
			
				this.Size = displayRectangle.Size;
				this.Region = region;
			}

			// The new info is stored first, and the old one is disposed only after the control has
			// been switched over to the new region and size.
			CustomRegionInfo oldLast = this.lastCustomRegionInfo;
			this.lastCustomRegionInfo = info;

			if (null != oldLast)
				oldLast.Dispose();


			this.Invalidate();
		}

		private static Point[] GetDownArrowPoints( Size size )
		{
			// With a 9x9 size: wThird 3, wThirdX2 6, hHalf 4. The shaft spans x 3..6, the head
			// spans y 4..9, and the tip is at x 9/2-1 = 3.
			int width = size.Width;	// 9;
			int wThird = width / 3;	// 3;
			int wThirdX2 = wThird * 2;	// 6;

			int height = size.Height; // 9;
			int hHalf = height / 2;   // 4;

			Point[] p = new Point[] {
										new Point( 0, hHalf), 
										new Point( wThird, hHalf),
										new Point( wThird, 0),
										new Point( wThirdX2, 0),
										new Point( wThirdX2, hHalf),
										new Point( width, hHalf ),
										new Point(width/2 - 1, height ),
										new Point( 0, hHalf )
									};

			return p;
		}

		private static Point[] GetUpArrowPoints( Size size )
		{
			int width = size.Width;	// 9;
			int wThird = width / 3;	// 3;
			int wThirdX2 = wThird * 2;	// 6;

			int height = size.Height; // 9;
			int hHalf = height / 2;   // 4;

			// The up arrow starts one pixel further left and its tip sits two pixels above zero,
			// to even out the integer halving against the down arrow.
			Point[] p = new Point[] {
										new Point( -1, hHalf ),
										new Point( width / 2 - 1, -2 ),
										new Point( width, hHalf ),
										new Point( wThirdX2, hHalf),
										new Point( wThirdX2, height),
										new Point( wThird, height),
										new Point( wThird, hHalf),
										new Point( 0, hHalf)
									};

			return p;
		}

		private Size GetArrowSizeResolved()
		{
			switch ( this.dropIndicatorArrowSize )
			{
				case DragDropIndicatorManager.ArrowSize.Small:
					// Small and any unknown ArrowSize values both give 9x9; Large gives 18 wide by
					// 32 tall, measured in the vertical layout.
					return new Size( 9, 9 );
				case DragDropIndicatorManager.ArrowSize.Large:
					return new Size( 18, 32 );
				default:
					return new Size( 9, 9 );
			}
		}


		// Added support for resolving images based on the AppStyling role.
		//

		private CustomRegionInfo GetCustomArrowRegion(Size itemSize, Orientation orientation)
		{
			// Style images are looked up only when the resolution order lets style values count,
			// either before or after the control's own settings.
			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo(this.componentRole);

			Image imageBefore = null;
			Image imageAfter = null;

			if (order.UseStyleBefore || order.UseStyleAfter)
			{
				if (orientation == Orientation.Vertical)
				{
					imageBefore = this.componentRole.GetProperty("DragDropIndicatorManager", "TopArrowImage") as Image;
					imageAfter = this.componentRole.GetProperty("DragDropIndicatorManager", "BottomArrowImage") as Image;
				}
				else
				{
					imageBefore = this.componentRole.GetProperty("DragDropIndicatorManager", "LeftArrowImage") as Image;
					imageAfter = this.componentRole.GetProperty("DragDropIndicatorManager", "RightArrowImage") as Image;
				}
			}

			if (null != imageBefore || null != imageAfter)
				return new CustomRegionInfo(itemSize, orientation, imageBefore, imageAfter);

			return null;
		}

		private static Region GetArrowRegion( Size itemSize, Orientation orientation, Size arrowSize )
		{
			Matrix m = null;
			Matrix m2 = null;
			GraphicsPath gp = null;
			Region region = null;

			// If we are to display the arrow horizontal the down arrow 
			// is directed left and the up arrow is directed right
			bool isHorizontal = (orientation == Orientation.Horizontal );

			Point[] grabberDownArrowPoints = GetDownArrowPoints(arrowSize);
			Point[] grabberUpArrowPoints = GetUpArrowPoints(arrowSize);

			// modify the arrows depending on the orientation.
			//
			if ( isHorizontal )
			{
				// Account for the fact that the up/down arrows are made of geometrically 
				// even numbers (i.e. it is not possible to select a point in the middle 
				// of a pixel). So the even/odd location of the points need to be adjusted.
				//
			
				// Decrement the x adjustments for the down arrow
				//
				grabberDownArrowPoints[ 7].X  -= 1;

				// Increment the y adjustments for the up arrow
				//
				grabberUpArrowPoints[1].Y  += 1;
			}

			try
			{
				gp = new GraphicsPath();

				// Create a Matrix object used to shift the up arrow
				//
				m = new Matrix();

				// Add the down and up arrows to our grabber region
				//
				gp.AddPolygon( grabberDownArrowPoints );

				// Shift the up arrow so it lines up nicely with the down arrow
				//
				if ( isHorizontal )
				{
					// The up arrow is pushed down past the whole item plus one arrow length plus
					// one pixel, so the two arrows bracket the item. For example, a small 9x9
					// arrow and an item 20 high give an offset of 20 + 9 + 1 = 30. When
					// horizontal, the item width is used because the region is transposed
					// afterwards.
					m.Translate( 0, (float)( itemSize.Width + arrowSize.Height + 1 ), MatrixOrder.Append ); 
				}
				else
				{
					m.Translate( 0, (float)( itemSize.Height + arrowSize.Height + 1 ), MatrixOrder.Append );
				}

				// Apply the translation to the up arrow
				//
				m.TransformPoints( grabberUpArrowPoints );

				// Add it to the grabber control region
				//
				gp.AddPolygon( grabberUpArrowPoints );

				// Create the region from the graphics path
				//
				region = new Region( gp );

				// For a horizontal arrow swap the x and y coordinates of the entire region
				// so the arrows point left and right.
				//
				if ( isHorizontal )
				{
					// This matrix swaps X and Y for every point, so the vertical down/up pair
					// turns into a pair pointing sideways. Each arrow size is read with width and
					// height exchanged after this.
					m2 = new Matrix( 0, 1, 1, 0, 0, 0 );
					region.Transform( m2 );
				}
			}
			finally
			{
				// Clean up used resources
				//
				if ( m != null ) m.Dispose();
				if ( m2 != null ) m2.Dispose();
				if ( gp != null ) gp.Dispose();
			}

			return region;
		}

		private static Region GetRectangleRegion(Size itemSize)
		{
			Region region = null;

			// Get the outer rectangle based on the item size.
			//
			Rectangle rect2 = new Rectangle( Point.Empty, itemSize );

			// Get the inner rectangle which is excluded to leave the border.
			//
			Rectangle rect3 = new Rectangle( Point.Empty, itemSize );

			// This leaves a 2-pixel hollow border. For example, a 20x10 item keeps a frame around
			// an excluded 16x6 interior. Items 4 pixels or smaller in either dimension leave no
			// interior to exclude.
			rect3.Inflate( -2, -2 );

			// Perform rectangle removal
			//
			region = new Region( rect2 );
			region.Exclude( rect3 );

			return region;
		}

		private void CalculateBrushResolved()
		{
			this.VerifyCache();

			Brush resolved;
			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo(this.componentRole);
			object colorValue = null != this.componentRole ? this.componentRole.GetProperty("DragDropIndicatorManager", "DropIndicatorColor") : null;
			Color styleColor = colorValue is Color ? (Color)colorValue : Color.Empty;

			// A null brush means that a brush is created from the style color
			if (order.UseStyleBefore && !styleColor.IsEmpty)
				resolved = null;
			else if (order.UseControlInfo && this.brush != null)
				resolved = this.brush;
			else if (order.UseStyleAfter && !styleColor.IsEmpty)
				resolved = null;
			else
				resolved = Brushes.Red;

			// Only a brush created here is marked for disposal. Brushes.Red and the cloned Brush
			// property must not be disposed through brushResolved.
			if (resolved == null)
			{
				resolved = Utilities.CreateSolidBrush(styleColor);
				this.disposeBrushResolved = true;
			}
			else
			{
				this.disposeBrushResolved = false;
			}

			this.brushResolved = resolved;
		}

		private void ClearCachedValues()
		{
			if (this.disposeBrushResolved)
				this.brushResolved.Dispose();
		}

		private void VerifyCache()
		{
			if (this.IsCacheDirty)
			{
				this.ClearCachedValues();

				this.styleManager = null == this.componentRole ? null : this.componentRole.StyleManager;
				// int.MinValue stands for "no style manager" so that there is still a version
				// number to compare later.
				this.styleManagerVersion = this.styleManager == null ? int.MinValue : this.styleManager.Version;
			}
		}
		#endregion // Internal

		#region Overrides

		/// <summary>
		/// Handles the OnPaint event
		/// </summary>
		/// <param name="e">Paint event arguments</param>
		protected override void OnPaint( PaintEventArgs e )
		{
			// Without a custom image, the shaped Region does the outlining, so filling the clip
			// rectangle with the brush paints only the arrow or border pixels.
			if (this.lastCustomRegionInfo == null)
			{
				Brush brush = this.BrushResolved;

				if (brush != null)
					e.Graphics.FillRectangle(brush, e.ClipRectangle);
				
			}
			else
			{
				e.Graphics.DrawImage(this.lastCustomRegionInfo.Image, this.ClientRectangle, 0, 0, this.lastCustomRegionInfo.Image.Width, this.lastCustomRegionInfo.Image.Height, GraphicsUnit.Pixel);
			}

			base.OnPaint( e );
		}

		/// <summary>
		/// Handles the OnCreateControl event
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.UpdateRegion();
		}
		#endregion // Overrides

		#region Public
		/// <summary>
		/// Returns the point where the drop indicator control should be shown relative to an item drop position.
		/// </summary>
		/// <param name="itemBounds">The relative bounds of the item.</param>
		/// <param name="alignment">Whether the drop location is on the near, center or far side of the item</param>
		/// <remarks>
		/// <para class="body">
		/// The position will have the proper alignment based on the specified <see cref="IndicatorAlignment"/> and relative
		/// to the <see cref="Orientation"/> of the drop indicator class. If the drop indicator is a Vertical indicator 
		/// (<see cref="Orientation"/> == <b>Vertical</b>) then it represents a container which supports dropping an item
		/// between other items.
		/// </para>
		/// <para class="body">
		/// If the indicator is a Rectangle, the location of the drop indicator is alway the same as the top left of the 
		/// rectangle parameter. For the all other IndicatorShape values, the drop indicator can be positioned based on
		/// the alignment values. The anchor of the indicator is usually the bottom of the shape.
		/// </para>
		/// </remarks>
		public virtual Point GetDropIndicatorLocation( Rectangle itemBounds, IndicatorAlignment alignment )
		{
			// When the indicator is rectangular, return the location to draw it at
			//
			if (this.DropIndicatorShape == DragDropIndicatorManager.IndicatorShape.Rectangle)
				return itemBounds.Location;

			Size arrowSize;

			// Built-in arrow sizes are given for the vertical layout, so they are swapped for
			// horizontal to match the transposed region. Custom images already report their size
			// in the right orientation.
			if (null == this.lastCustomRegionInfo)
			{
				arrowSize = this.GetArrowSizeResolved();

				if (this.Orientation == Orientation.Horizontal)
					arrowSize = new Size(arrowSize.Height, arrowSize.Width);
			}
			else
			{
				arrowSize = this.lastCustomRegionInfo.ArrowSize;
			}

			// Worked example: a 9x9 arrow at Near, vertical, with the item at (100,50) gives
			// (100-4, 50-9) = (96,41), so the arrow tip sits on the item's top-left.
			int width = arrowSize.Width;	// 9;
			int height = arrowSize.Height; // 9;

			int widthHalf = width / 2;   // 4;
			int heightHalf = height / 2;   // 4; 

			// When the indicator is an arrow, return the location to draw the arrow at 
			// relative to the current x,y
			//
			switch ( alignment )
			{
				case IndicatorAlignment.Near:
				default:
				{
					if ( this.Orientation == Orientation.Vertical )
						return new Point( itemBounds.Left - widthHalf, itemBounds.Top - height );
					else
						return new Point( itemBounds.Left - width, itemBounds.Top - heightHalf );
				}

				case IndicatorAlignment.Far:
				{
					if ( this.Orientation == Orientation.Vertical )
						return new Point( itemBounds.Left + itemBounds.Width - (widthHalf+1), itemBounds.Top - height );
					else
						return new Point( itemBounds.Left - width, itemBounds.Top + itemBounds.Height - (heightHalf+1) );
				}

				case IndicatorAlignment.Center:
				{
					if ( this.Orientation == Orientation.Vertical )
						return new Point( itemBounds.Left + itemBounds.Width / 2 - widthHalf, itemBounds.Top - height  );
					else
						return new Point( itemBounds.Left - width, itemBounds.Top + itemBounds.Height / 2 - heightHalf );
				}
			}
		}

		#endregion // Public

		#region Base Class Overrides

		#region Dispose

		// Dispose of the brush if we created one.
		//
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.lastCustomRegionInfo != null)
					this.lastCustomRegionInfo.Dispose();

				if (this.disposeBrushResolved)
					this.brushResolved.Dispose();

				if (this.HasDragDropIndicatorSettings)
					this.dragDropIndicatorSettings.Dispose();

			}

			base.Dispose(disposing);
		}
		#endregion // Dispose

		#endregion // Base Class Overrides

		// Supports supplying the images since we want to also be able to draw based on appstyling info
		#region CustomRegionInfo class


		private class CustomRegionInfo : DisposableObject
		{
			#region Member variables

			private Image leftTopImage;
			private Image rightBottomImage;

			private ImageRegion imageRegion;

			private Size arrowSize;

			#endregion //Member variables

			#region Constructor
			public CustomRegionInfo(Size itemSize, Orientation orientation, Image leftTopImage, Image rightBottomImage)
			{
				bool isVertical = orientation == Orientation.Vertical;

				this.leftTopImage = leftTopImage;
				this.rightBottomImage = rightBottomImage;

				Size sizeLeftTop = leftTopImage != null ? leftTopImage.Size : Size.Empty;
				Size sizeRightBottom = rightBottomImage != null ? rightBottomImage.Size : Size.Empty;

				Size imageSize = Size.Empty;

				if (isVertical)
				{
					// Vertical example: an item 40 high with 16x10 top and bottom images gives a
					// 16x60 bitmap, with the images stacked at either end around the item span.
					imageSize.Height = itemSize.Height + sizeLeftTop.Height + sizeRightBottom.Height;
					imageSize.Width = Math.Max(sizeLeftTop.Width, sizeRightBottom.Width);
				}
				else
				{
					imageSize.Width = itemSize.Width + sizeLeftTop.Width + sizeRightBottom.Width;
					imageSize.Height = Math.Max(sizeLeftTop.Height, sizeRightBottom.Height);
				}

				Image image = new Bitmap(imageSize.Width, imageSize.Height);
				Rectangle imageRect = new Rectangle(Point.Empty, imageSize);

				using (Graphics g = Graphics.FromImage(image))
				{
					// Transparent pixels are left out of the ImageRegion built below, so only the
					// drawn arrow images stay visible.
					g.Clear(Color.Transparent);

					Rectangle rectLeftTop = new Rectangle(Point.Empty, sizeLeftTop);
					Rectangle rectRightBottom = new Rectangle(Point.Empty, sizeRightBottom);

					if (isVertical)
					{
						DrawUtility.AdjustHAlign(HAlign.Center, ref rectLeftTop, imageRect);
						DrawUtility.AdjustHAlign(HAlign.Center, ref rectRightBottom, imageRect);
						// The bottom image is aligned to the bottom edge, while the top image
						// keeps the top edge from Point.Empty.
						DrawUtility.AdjustVAlign(VAlign.Bottom, ref rectRightBottom, imageRect);
					}
					else
					{
						DrawUtility.AdjustVAlign(VAlign.Middle, ref rectLeftTop, imageRect);
						DrawUtility.AdjustVAlign(VAlign.Middle, ref rectRightBottom, imageRect);
						DrawUtility.AdjustHAlign(HAlign.Right, ref rectRightBottom, imageRect);
					}

					if (leftTopImage != null)
						g.DrawImage(leftTopImage, rectLeftTop, 0, 0, rectLeftTop.Width, rectLeftTop.Height, GraphicsUnit.Pixel);

					if (rightBottomImage != null)
						g.DrawImage(rightBottomImage, rectRightBottom, 0, 0, rectRightBottom.Width, rectRightBottom.Height, GraphicsUnit.Pixel);
				}

				this.imageRegion = new ImageRegion(image, Color.Transparent);
				// ArrowSize carries the full cross-axis extent and the length of the leading image
				// only. GetDropIndicatorLocation uses it to set the leading tip against the item.
				if (isVertical)
					this.arrowSize = new Size(image.Width, sizeLeftTop.Height);
				else
					this.arrowSize = new Size(sizeLeftTop.Width, image.Height);
			}
			#endregion // Constructor

			#region Properties

			internal ImageRegion ImageRegion
			{
				get { return this.imageRegion; }
			}

			public Image Image
			{
				get 
				{
					if ( this.imageRegion == null )
						return null;
					else
						return imageRegion.ShapeImage;
				}
			}

			public Size ArrowSize
			{
				get { return this.arrowSize; }
			}
			#endregion // Properties

			#region Methods

			#region OnDispose

			protected override void OnDispose()
			{
				if (this.imageRegion != null)
				{
					// We can safely dispose of the image since we created it
					//
					if (null != imageRegion.ShapeImage)
						imageRegion.ShapeImage.Dispose();

					imageRegion.Dispose();
				}

			}
			#endregion //OnDispose

			#endregion // Methods
		}

		#endregion // CustomRegionInfo class

		#region IDockingArea Members

		/// <summary>
		/// Both indicators report a priority level; this one gives 10 and the drag indicator gives
		/// 9.
		/// </summary>
		int IDockingArea.PriorityLevel
		{
			get { return 10; }
		}

		#endregion

		#region IDockingAreaEx Members

		DockingAreaPosition IDockingAreaEx.Position
		{
			get { return DockingAreaPosition.Front; }
		}

		#endregion
		#endregion // Methods

		#region ILayoutItem Members

		/// <summary>
		/// Reporting itself as not visible with empty sizes keeps the layout from reserving space
		/// for this floating indicator.
		/// </summary>
		bool ILayoutItem.IsVisible
		{
			get { return false; }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return Size.Empty; }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return Size.Empty; }
		}

		#endregion
	}

	/// <summary>
	/// Control used to denote a drag item when using drag and drop operations.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false), System.ComponentModel.ToolboxItem(false)]
	public class DragIndicatorControl : Control, IDockingArea, ILayoutItem, IDockingAreaEx
	{
		#region Member vars

		private Image						image;
		private Image						imageToDispose;


		#endregion //Member vars

		#region Constructor

		/// <summary>
		/// Intializes a DragIndicatorControl.
		/// </summary>
		public DragIndicatorControl()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.StandardClick, false);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.FixedWidth, true);
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.Enabled = false;
		}
		#endregion Constructor

		#region Methods

		#region Public

		/// <summary>
		/// Initializes the control with an image of the specified element.
		/// </summary>
		/// <param name="element">The UIElement to initialize the image over.</param>
		public void Initialize( UIElement element )
		{
			this.Initialize( new UIElement[] { element } );
		}

		/// <summary>
		/// Initializes the control with an image of the specified elements.
		/// </summary>
		/// <param name="elements">The UIElements to initialize the image over.</param>
		public void Initialize( UIElement[] elements )
		{
			// A null or empty array clears the image rather than building a 0-sized bitmap.
			if ( elements == null || elements.Length == 0 )
			{
				this.Initialize( (Image)null );
			}
			else
			{
				Rectangle rect = GridBagLayoutDragStrategy.GetBoundingRect( elements, false );
				Bitmap image = null;
				Graphics g = null;
				Matrix m = null;
				Region region = null;

				try
				{
					// The bitmap covers only the union of the elements' bounds. The matrix shifts
					// drawing so that rect's top-left lands at pixel (0,0).
					image = new Bitmap( rect.Width, rect.Height );
					g = Graphics.FromImage( image );
					m = new Matrix( 1, 0, 0, 1, -rect.X, -rect.Y );
					g.RenderingOrigin = new Point( rect.X, rect.Y );
					g.Transform = m;

					foreach( UIElement element in elements )
					{
						element.Draw( g, element.DrawingRect, false, AlphaBlendMode.Standard );

						if ( region == null )
						{
							// The first element's DrawingRegion is used directly, and later
							// regions are unioned into it.
							region = element.DrawingRegion;
						}
						else
						{
							region.Union( element.DrawingRegion );
						}
					}
				}
				finally
				{
					if ( g != null ) g.Dispose();
					if ( m != null ) m.Dispose();

					if ( region != null )
					{
						// The region is in the same coordinates as the elements, so it is shifted
						// by the same offset as the drawing to line up with the bitmap.
						region.Translate( -rect.X, -rect.Y );
					}
				}

				this.Initialize( image, region );
			}
		}

		/// <summary>
		/// Initializes the control with the specified image.
		/// </summary>
		/// <param name="image">The image to initialize the control over.</param>
		public void Initialize( Image image )
		{
			this.Initialize( image, null );
		}

		/// <summary>
		/// Initializes the control with the specified image limited to the specified region.
		/// </summary>
		/// <param name="image">The image to initialize the control over.</param>
		/// <param name="imageRegion">The region of the specified image to limit the image display.</param>
		public void Initialize( Image image, Region imageRegion )
		{
			// The image is only referenced here; Dispose clears the reference without disposing
			// it.
			this.image = image;

			if ( this.image != null )
				this.Size = this.image.Size;

			this.Region = imageRegion;

			this.Invalidate( );
		}
		#endregion Public 

		#region Overrides 

		/// <summary>
		/// OnPaint
		/// </summary>
		/// <param name="e">The PaintEventArgs object.</param>
		protected override void OnPaint( PaintEventArgs e )
		{
			// The base paint runs first so that the image is drawn on top of it, unscaled from the
			// origin.
			base.OnPaint( e );

			if ( this.image != null )
				e.Graphics.DrawImageUnscaled( this.image, 0, 0 );
		}

		/// <summary>
		/// OnDispose
		/// </summary>
		/// <param name="disposing">Whether the object is being finalized or disposed.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if ( this.imageToDispose != null )
				{
					imageToDispose.Dispose();
					imageToDispose = null;
				}

				// Since we didn't initialize the field, we can't dispose of it
				this.image = null;
			}
			base.Dispose (disposing);
		}
		#endregion Overrides 

		#endregion Methods

		#region IDockingArea Members

		int IDockingArea.PriorityLevel
		{
			get { return 9; }
		}

		#endregion

		#region IDockingAreaEx Members

		DockingAreaPosition IDockingAreaEx.Position
		{
			get { return DockingAreaPosition.Front; }
		}

		#endregion

		#region ILayoutItem Members

		/// <summary>
		/// Like the drop indicator, this one reports itself as invisible with no size, so layout
		/// passes ignore it.
		/// </summary>
		bool ILayoutItem.IsVisible
		{
			get { return false; }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return Size.Empty; }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return Size.Empty; }
		}

		#endregion
	}
}
