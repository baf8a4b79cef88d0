using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Security;
using System.Runtime.InteropServices;
using Infragistics.Win;

namespace Infragistics.Win
{
    /// <summary>
    /// Manages an indicator control a user drags while dropping another control, as well as indicator control when dragging over an area where dragged control can be dropped.
    /// </summary>
    public class DragDropIndicatorManager : Infragistics.Shared.DisposableObject
    {
        private DragIndicatorControl dragIndicator;
        private DropIndicatorControl dropIndicator;

        /// <summary>
        /// The offset is added to the mouse point to give the top-left corner of the drag image.
        /// </summary>
        private Point offset = Point.Empty;
        private Orientation indicatorOrientation = Orientation.Vertical;

        private Control indicatorParent;
        private Form dropIndicatorForm;
        private Form dragIndicatorForm;

        private Control dropSource;
        /// <summary>
        /// This starts as true so the first Show call always resolves a parent for the indicator.
        /// </summary>
        private bool hasDropSourceChanged = true;

        private ArrowSize dropIndicatorArrowSize;
        private IndicatorShape dropIndicatorShape;
        /// <summary>
        /// The drag indicator's opacity is applied to its hosting form only when such a form is
        /// created.
        /// </summary>
        private double dragIndicatorOpacity = 1;

        #region Constants

        /// <summary>
        /// These are keys for app-style resources: the drop indicator color and the four arrow
        /// images.
        /// </summary>
        internal const string AppStyle_DropIndicatorColor = "DropIndicatorColor";
        internal const string AppStyle_TopArrowIndicatorImage = "TopArrowImage";
        internal const string AppStyle_BottomArrowIndicatorImage = "BottomArrowImage";
        internal const string AppStyle_LeftArrowIndicatorImage = "LeftArrowImage";
        internal const string AppStyle_RightArrowIndicatorImage = "RightArrowImage";

        #endregion // Constants

        #region Private Members

        // We need to indicate that we should use the role of the drop source or with a parent within the control
        // hierarchy for the drag/drop indicator control. This is due to the fact that the indicators are not 
        // actually parented to the drop source in some cases - but we need them to use the same colors as if
        // it were.
        //
        private AppStyling.ComponentRole componentRole;

        #endregion // Private Members

        #region Constructors

        /// <summary>
        /// Constructor which initializes the drop indicator.
        /// </summary>
        /// <param name="indicatorOrientation"></param>
        /// <param name="dropSource"></param>
        public DragDropIndicatorManager( Orientation indicatorOrientation, Control dropSource )
            : this( Point.Empty, new UIElement[] { }, indicatorOrientation, dropSource )
        {
        }

        /// <summary>
        /// Constructor which initializes the drop indicator.
        /// </summary>
        /// <param name="indicatorOrientation"></param>
        /// <param name="dropSource"></param>
        /// <param name="dragIndicatorOpacity"></param>
        /// <remarks>
        /// <para class="body">
        /// <seealso cref="DragDropIndicatorManager.DragIndicatorOffset"/>, <seealso cref="DragDropIndicatorManager.InitializeDragIndicator"/>, <seealso cref="DragDropIndicatorManager.InitializeDropIndicator"/>, <seealso cref="DragDropIndicatorManager.DropIndicatorOrientation"/>, <seealso cref="DragDropIndicatorManager.IndicatorShape"/>, <seealso cref="DragDropIndicatorManager.ArrowSize"/>
        /// </para>
        /// </remarks>
        public DragDropIndicatorManager(Orientation indicatorOrientation, Control dropSource, double dragIndicatorOpacity)
            : this( Point.Empty, new UIElement[] { }, indicatorOrientation, dropSource)
        {
            // The chained constructor has already stored 1, so this assignment replaces it.
            this.dragIndicatorOpacity = dragIndicatorOpacity;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="element"></param>
        /// <param name="indicatorOrientation"></param>
        /// <param name="dropSource"></param>
        public DragDropIndicatorManager( Point offset, UIElement element, Orientation indicatorOrientation, Control dropSource )
            : this( offset, new UIElement[] { element }, indicatorOrientation, dropSource )
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="elements"></param>
        /// <param name="indicatorOrientation"></param>
        /// <param name="dropSource"></param>
        public DragDropIndicatorManager( Point offset, UIElement[] elements, Orientation indicatorOrientation, Control dropSource ) : this(offset, elements, indicatorOrientation, dropSource, 1)
		{
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="elements"></param>
        /// <param name="indicatorOrientation"></param>
        /// <param name="dropSource"></param>
        /// <param name="dragIndicatorOpacity"></param>
        /// <remarks>
        /// <para class="body">
        /// <seealso cref="DragDropIndicatorManager.DragIndicatorOffset"/>, <seealso cref="DragDropIndicatorManager.InitializeDragIndicator"/>, <seealso cref="DragDropIndicatorManager.InitializeDropIndicator"/>, <seealso cref="DragDropIndicatorManager.DropIndicatorOrientation"/>, <seealso cref="DragDropIndicatorManager.IndicatorShape"/>, <seealso cref="DragDropIndicatorManager.ArrowSize"/>
        /// </para>
        /// </remarks>
        public DragDropIndicatorManager(Point offset, UIElement[] elements, Orientation indicatorOrientation, Control dropSource, double dragIndicatorOpacity)
            : this(offset, elements, indicatorOrientation, dropSource, null)
        {
            // The constructor chained to above passes a null role. This fills it in from the drop
            // source when it supports app styling, otherwise from the first element, so the
            // indicators are styled like the source even though they are not parented to it.
            if (dropSource is AppStyling.ISupportAppStyling)
                this.componentRole = ((AppStyling.ISupportAppStyling)dropSource).ComponentRole;

            if ( null == this.componentRole && null != elements && elements.Length > 0 )
                this.componentRole = elements[0].GetComponentRole();

            // Only the drop indicator's form always uses opacity 1; this value applies only to the
            // drag indicator's form.
            this.dragIndicatorOpacity = dragIndicatorOpacity;
        }

        // We need to indicate that we should use the role of the drop source or with a parent within the control
        // hierarchy for the drag/drop indicator control. This is due to the fact that the indicators are not 
        // actually parented to the drop source in some cases - but we need them to use the same colors as if
        // it were.
        //
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="elements"></param>
        /// <param name="indicatorOrientation"></param>
        /// <param name="dropSource"></param>
        /// <param name="componentRole"></param>
        public DragDropIndicatorManager(Point offset, UIElement[] elements, Orientation indicatorOrientation, Control dropSource, AppStyling.ComponentRole componentRole)
        {		
			this.offset = offset;
			// The drag indicator is built from the elements before the orientation, drop source
			// and role are stored. The drop indicator is not created here, so its role comes from
			// the final componentRole.
			InitializeDragIndicator(elements);
			this.indicatorOrientation = indicatorOrientation;
			this.dropSource = dropSource;
            this.componentRole = componentRole;
        }

        #endregion // Constructors

        #region Properties

        #region Public Properties

        #region DragIndicatorOffset

        /// <summary>
        /// Determines offset agains the current mouse position where drag indicator should be displayed.
        /// </summary>
        public Point DragIndicatorOffset
        {
            get
            {
                return this.offset;
            }
            set
            {
                if ( this.offset == value )
                    return;
                this.offset = value;
            }
        }

        #endregion // DragIndicatorOffset

        #region DropIndicatorOrientation

        /// <summary>
        /// Indicates Orientation of the drop indicator control
        /// </summary>
        public Orientation DropIndicatorOrientation
        {
            get
            {
                return this.indicatorOrientation;
            }
            set
            {
                if ( value == this.indicatorOrientation )
                    return;
                this.indicatorOrientation = value;
            }
        }

        #endregion // DropIndicatorOrientation

        #region DropSource

        /// <summary>
        /// Gets and sets the control on which dragging was initiated.
        /// </summary>
        public Control DropSource
        {
            get
            {
                return this.dropSource;
            }
            // A new drop source clears the cached parent and sets the flag, so the next Show call
            // repeats the parent resolution in VerifyParent.
            set
            {
                if ( value == this.dropSource )
                    return;
                this.dropSource = value;
                this.indicatorParent = null;
                this.hasDropSourceChanged = true;
            }
        }

        #endregion // DropSource

        #region DropIndicatorArrowSize

        /// <summary>
        /// Indicates ArrowSize used to display arrows if <see cref="DropIndicatorShape"/> is Arrows.
        /// </summary>
        public ArrowSize DropIndicatorArrowSize
        {
            get
            {
                return this.dropIndicatorArrowSize;
            }
            set
            {
                if ( this.dropIndicatorArrowSize == value )
                    return;
                this.dropIndicatorArrowSize = value;
            }
        }

        #endregion // DropIndicatorArrowSize

        #region DropIndicatorShape

        /// <summary>
        /// Determines whether <see cref="DragDropIndicatorManager"/> displays drop indicator as arrows or rectangle.
        /// </summary>
        public IndicatorShape DropIndicatorShape
        {
            get
            {
                return this.dropIndicatorShape;
            }
            set
            {
                if ( this.dropIndicatorShape == value )
                    return;
                this.dropIndicatorShape = value;
            }
        }

        #endregion // DropIndicatorShape

        #endregion // Public Properties


        #region Protected Properties

        #region DragIndicator

        /// <summary>
        /// Returns <see cref="DragIndicatorControl"/>.
        /// </summary>
        protected DragIndicatorControl DragIndicator
        {
            // The control is created on first use and starts hidden; it stays hidden until a Show
            // method positions it.
            get
            {
                if ( this.dragIndicator == null )
                {
                    this.dragIndicator = CreateDragIndicatorControl();
                    this.dragIndicator.Visible = false;
                }
                return this.dragIndicator;
            }
        }

        #endregion // DragIndicator

        #region DropIndicator

        /// <summary>
        /// Returns <see cref="DropIndicatorControl"/>
        /// </summary>
        protected DropIndicatorControl DropIndicator
        {
            // The control is created on first use and starts hidden; it receives the component
            // role that was in effect at that moment.
            get
            {
                if ( this.dropIndicator == null )
                {
                    this.dropIndicator = CreateDropIndicatorControl();
                    this.dropIndicator.Visible = false;
                }
                return this.dropIndicator;
            }
        }

        #endregion // DropIndicator

        #endregion // Protected Properties

        #region Behavioral

        #region IsDragIndicatorVisible
        /// <summary>
        /// Indicates whether drag indicator control is currently visible.
        /// </summary>
        public bool IsDragIndicatorVisible
        {
            // When a form hosts the indicator, the form's visibility is what counts, because the
            // Hide methods hide the form rather than the control.
            get
            {
                if ( this.dragIndicator == null )
                    return false;
                if ( this.dragIndicatorForm != null )
                    return this.dragIndicatorForm.Visible;
                return this.dragIndicator.Visible;
            }
        }

        #endregion // IsDragIndicatorVisible

        #region IsDropIndicatorVisible
        /// <summary>
        /// Indicates whether drop indicator control is currently visible.
        /// </summary>
        public bool IsDropIndicatorVisible
        {
            get
            {
                if ( this.dropIndicator == null )
                    return false;
                if ( this.dropIndicatorForm != null )
                    return this.dropIndicatorForm.Visible;
                return this.dropIndicator.Visible;
            }
        }

        #endregion // IsDropIndicatorVisible

        #region DragIndicatorRectangle

        /// <summary>
        /// <see cref="Rectangle"/> that defines current <see cref="DragIndicatorControl"/>'s rendering rectangle in screen coordinates
        /// </summary>
        public Rectangle DragIndicatorRectangle
        {
            get
            {
                // An indicator that is not visible reports Rectangle.Empty. A form host already
                // gives screen bounds; otherwise the control bounds are converted from the
                // parent's client coordinates.
                if ( !this.IsDragIndicatorVisible )
                    return Rectangle.Empty;

                if ( this.dragIndicatorForm != null )
                    return this.dragIndicatorForm.Bounds;

                // A parent that is missing, disposing or disposed yields Rectangle.Empty rather
                // than calling RectangleToScreen on it.
                if ( this.indicatorParent == null ||
                    this.indicatorParent.Disposing || this.indicatorParent.IsDisposed )
                    return Rectangle.Empty;

                return this.indicatorParent.RectangleToScreen(this.dragIndicator.Bounds);
            }
        }

        #endregion // DragIndicatorRectangle

        #region DropIndicatorRectangle

        /// <summary>
        /// <see cref="Rectangle"/> that defines current <see cref="DropIndicatorControl"/>'s rendering rectangle in screen coordinates
        /// </summary>
        public Rectangle DropIndicatorRectangle
        {
            get
            {
                if ( !this.IsDropIndicatorVisible )
                    return Rectangle.Empty;

                if ( this.dropIndicatorForm != null )
                    return this.dropIndicatorForm.Bounds;

                if ( this.indicatorParent == null ||
                    this.indicatorParent.Disposing || this.indicatorParent.IsDisposed )
                    return Rectangle.Empty;

                return this.indicatorParent.RectangleToScreen(this.dropIndicator.Bounds);
            }
        }

        #endregion // DropIndicatorRectangle

        #region IsDropIndicatorUsingCustomImages

        internal bool IsDropIndicatorUsingCustomImages
        {
            get
            {
                // Only an indicator that exists and has settings can be using custom images.
                if (this.dropIndicator == null || !this.dropIndicator.HasDragDropIndicatorSettings)
                    return false;

                return this.dropIndicator.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet;
            }
        }

        #endregion // IsDropIndicatorUsingCustomImages

        #endregion // Behavioral

        #endregion // Properties

        #region Factory Methods

        /// <summary>
        /// Creates <see cref="DropIndicatorControl"/> instance
        /// </summary>
        /// <returns>Instance of the <see cref="DropIndicatorControl"/> class</returns>
        /// <remarks>
        /// Override this Factory method to create your own implementation of drop indicator control.
        /// </remarks>
        protected virtual DropIndicatorControl CreateDropIndicatorControl()
        {
            // The component role is captured when the control is created, so changing
            // componentRole afterwards does not affect an existing indicator.
            return new DropIndicatorControl(this.componentRole);
		}

        /// <summary>
        /// Creates <see cref="DragIndicatorControl"/> instance
        /// </summary>
        /// <returns>Instance of the <see cref="DragIndicatorControl"/> class</returns>
        /// <remarks>
        /// Override this Factory method to create your own implementation of drag indicator control.
        /// </remarks>
        protected virtual DragIndicatorControl CreateDragIndicatorControl()
        {
            return new DragIndicatorControl();
        }

        #endregion // Factory Methods

        #region Methods

        #region Base Class Overrides

        #region OnDispose

        /// <summary>
        /// Releases the indicator controls and the forms that host them.
        /// </summary>
        protected override void OnDispose()
        {
            // Each form is disposed before its indicator, and every field is set to null, so a
            // second call does nothing.
            if ( this.dropIndicatorForm != null )
            {
                this.dropIndicatorForm.Dispose();
                this.dropIndicatorForm = null;
            }

            if ( this.dropIndicator != null )
            {
                // An indicator hosted in a form has already been disposed along with that form, so
                // it is disposed here only if that has not happened.
                if ( !this.dropIndicator.IsDisposed && !this.dropIndicator.Disposing )
                    this.dropIndicator.Dispose();
                this.dropIndicator = null;
            }

            if ( this.dragIndicatorForm != null )
            {
                this.dragIndicatorForm.Dispose();
                this.dragIndicatorForm = null;
            }

            if ( this.dragIndicator != null )
            {
                if ( !this.dragIndicator.IsDisposed && !this.dragIndicator.Disposing )
                    this.dragIndicator.Dispose();
                this.dragIndicator = null;
            }

            // The references to the drop source and parent are dropped so the manager does not
            // keep the caller's control tree alive.
            this.dropSource = null;
            this.indicatorParent = null;
        }

        #endregion // OnDispose

        #endregion // Base Class Overrides

        #region Public Methods

        #region HideDragIndicator
        /// <summary>
        /// Hides visible DragIndicatorControl
        /// </summary>
        public void HideDragIndicator()
        {
            // The form is hidden, not the control, so the control keeps its Visible state, and
            // ShowDragIndicator only needs to show the form again.
            if ( this.dragIndicatorForm != null )
            {
                this.dragIndicatorForm.Visible = false;
            }
            else if ( this.dragIndicator != null )
            {
                this.dragIndicator.Visible = false;
            }
        }
        #endregion HideDragIndicator

        #region HideDropIndicator
        /// <summary>
        /// Hides visible DropIndicatorControl
        /// </summary>
        public void HideDropIndicator()
        {
            if ( this.dropIndicatorForm != null )
            {
                this.dropIndicatorForm.Visible = false;
            }
            else if ( this.dropIndicator != null )
            {
                this.dropIndicator.Visible = false;
            }
        }
        #endregion HideDropIndicator

        #region InitializeDragIndicator

        /// <summary>
        /// Initializes the drag indicator using the <see cref="UIElementBase"/> passed in.
        /// </summary>
        /// <param name="element">The <see cref="UIElementBase"/> to use to create the drag image.</param>
        public void InitializeDragIndicator(UIElement element)
        {
            // A null element with no existing indicator is ignored, so no control is created
            // needlessly. When an indicator already exists, a null element is still passed on to
            // it.
            if ( element == null && this.dragIndicator == null )
                return;
            this.DragIndicator.Initialize(element);
        }

        /// <summary>
        /// Initializes the drag indicator using the array of <see cref="UIElementBase"/> instances passed in.
        /// </summary>
        /// <param name="elements">The array of <see cref="UIElementBase"/> instances to use to create the drag image.</param>
        public void InitializeDragIndicator(UIElement[] elements)
        {
            // The same rule applies to a null or empty array: it is ignored only while no
            // indicator exists. The chained constructors pass an empty array, so they create no
            // drag control.
            if ( (elements == null || elements.Length == 0) && this.dragIndicator == null )
                return;
            this.DragIndicator.Initialize(elements);
        }

        /// <summary>
        /// Initializes the drag indicator using the image passed in.
        /// </summary>
        /// <param name="image">The image to use for the drag image.</param>
        public void InitializeDragIndicator(Image image)
        {
            this.InitializeDragIndicator(image, null);
        }

        /// <summary>
        /// Initializes the drag indicator using the image and region passed in.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="imageRegion">The region of the image.</param>
        public void InitializeDragIndicator(Image image, Region imageRegion)
        {
            // A null image with a null region is ignored unless an indicator already exists.
            if ( image != null || imageRegion != null || this.dragIndicator != null )
                this.DragIndicator.Initialize(image, imageRegion);
        }
        #endregion InitializeDragIndicator

        #region InitializeDropIndicator
        
        /// <summary>
        /// Indicates brush which will be used to fill the area defined by <see cref="ShowDropIndicator"/>.
        /// </summary>
        /// <param name="brush"><see cref="Brush"/> used to paint the drop indicator</param>
        public void InitializeDropIndicator(Brush brush)
        {
            this.DropIndicator.Brush = brush;
        }

        ///<summary>
        /// Initializes this instance with the specified <see cref="Infragistics.Win.DragDropIndicatorSettings"/>.
        ///</summary>
        ///<param name="dragDropIndicatorSettings"><see cref="Infragistics.Win.DragDropIndicatorSettings"/> to use during initialization.</param>
        public void InitializeDropIndicator( DragDropIndicatorSettings dragDropIndicatorSettings )
        {
            // Assigning the settings through DropIndicator creates the indicator control if it
            // does not exist yet.
            this.DropIndicator.DragDropIndicatorSettings = dragDropIndicatorSettings;
            
            if (this.DropIndicator.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet)
            {
                // Whenever the user specifies custom images we should always 
                // use the custom image shape.
                //
                this.DropIndicator.DropIndicatorShape = this.dropIndicatorShape = IndicatorShape.CustomImage;
            }
        }

        #endregion InitializeDropIndicator

        #region ShowDragIndicator

        /// <summary>
        /// Displays <see cref="DragIndicatorControl"/>	to represent current location of the dragged object.
        /// </summary>
        /// <remarks>
        /// <para class="body">	Displays <see cref="DragIndicatorControl"/>	to represent current location of the dragged object. 
        /// Location will be detected automatically using <see cref="System.Windows.Forms.Control"/>.<see cref="System.Windows.Forms.Control.MousePosition"/> When needed.
        /// </para>
        /// </remarks>
        public void ShowDragIndicator()
        {
            this.ShowDragIndicator( Control.MousePosition );
        }

        /// <summary>
        /// Displays <see cref="DragIndicatorControl"/>	to represent current location of the dragged object.
        /// </summary>
        /// <param name="mouseLocation">Specifies the mouse position in global coordinates where drag indicator should be displayed</param>
        public void ShowDragIndicator( Point mouseLocation )
        {
            // The parent is resolved before the coordinate conversion because VerifyParent may set
            // indicatorParent.
            VerifyParent( this.DragIndicator, 
                          this.dragIndicatorOpacity );

            // convert the screen coordinates to client coordinates
            Point mousePoint = mouseLocation;

            // With a form host indicatorParent may be null, and then the mouse point stays in
            // screen coordinates. The offset is added after conversion; for example, a mouse at
            // client point (100,50) with offset (-10,-10) puts the image corner at (90,40).
            if ( indicatorParent != null )
                mousePoint = this.indicatorParent.PointToClient( mousePoint );

            // add the drag indicator offset. (this should get us top/left corner of the drag image)
            mousePoint.Offset( offset.X, offset.Y );

            if ( this.dragIndicatorForm != null )
            {
                // The first showing goes through ShowForm to set the size and z-order. After that,
                // only Location is assigned while the mouse moves.
                if ( this.dragIndicatorForm.Visible == false )
                {
                    this.ShowForm( dragIndicatorForm, new Rectangle( mousePoint, this.dragIndicator.Size ) );
                    this.dragIndicatorForm.Visible = true;
                }
                else if ( dragIndicatorForm.Location != mousePoint )
                {
                    this.dragIndicatorForm.Location = mousePoint;
                }

                // The region is copied only once, when the form has none, so the drag image's
                // shape is not re-cloned on every move.
                if ( this.dragIndicatorForm.Region == null &&
                     dragIndicator.Region != null )
                {
                    Region region = dragIndicator.Region.Clone();
                    this.dragIndicatorForm.Region = region;
                }
            }
            else
            {
                // move the drag indicator control to it's new location
                if ( dragIndicator.Location != mousePoint )
                    dragIndicator.Location = mousePoint;
            }

            // display the control
            if ( dragIndicator.Visible == false )
                dragIndicator.Visible = true;
        }

        #endregion // ShowDragIndicator

        #region ShowDropIndicator

        /// <summary>
        /// Display <see cref="DropIndicatorControl"/> and orients it according to the <see cref="DropIndicatorOrientation"/> property.
        /// </summary>
        /// <param name="dropRect">Defines size and area in global coordinates where drop indicator should be rendered</param>
        /// <param name="alignment">Defines how drop indicator should be positioned against the dropRect rectangle</param>
        public void ShowDropIndicator( Rectangle dropRect, IndicatorAlignment alignment )
        {
            // The mode may changed so if the parent has changed we need to ensure
            // that the indicators are in sync.
            //
            this.VerifyParent(this.DropIndicator, 1);

            // set the appropriate properties
            bool propertiesChanged = DropIndicatorOrientation != DropIndicator.Orientation ||
                ( dropRect.Size != DropIndicator.ItemSize ) ||
                ( DropIndicatorArrowSize != DropIndicator.DropIndicatorArrowSize ) ||
                ( DropIndicatorShape != DropIndicator.DropIndicatorShape );

            if ( propertiesChanged )
            {
                // The form is hidden before its contents change, so the branch below shows it
                // again through ShowForm with the new size and z-order instead of only moving it.
                if ( this.dropIndicatorForm != null )
                {
                    this.dropIndicatorForm.Visible = false;
                }

                DropIndicator.DropIndicatorArrowSize = DropIndicatorArrowSize;
                DropIndicator.DropIndicatorShape = this.DropIndicatorShape;
                DropIndicator.Orientation = this.DropIndicatorOrientation;
                DropIndicator.ItemSize = dropRect.Size;
            }
            
            // determine the drop location
            Point dropPoint = DropIndicator.GetDropIndicatorLocation( dropRect, alignment );

            // The location is converted to client coordinates only when the indicator is parented
            // inside a control. When a form hosts it, the point stays in screen coordinates, which
            // is what the form bounds expect.
            if ( indicatorParent != null )
                dropPoint = indicatorParent.PointToClient( dropPoint );

            if ( this.dropIndicatorForm != null )
            {
                if ( this.dropIndicatorForm.Visible == false )
                {
                    // ShowForm may fall back to only setting bounds under a SecurityException, so
                    // Visible is checked again afterwards.
                    this.ShowForm( this.dropIndicatorForm, new Rectangle( dropPoint, this.dropIndicator.Size ) );

                    // display the control
                    if ( this.dropIndicatorForm.Visible == false )
                        this.dropIndicatorForm.Visible = true;
                }
                else
                {
                    Rectangle newBounds = new Rectangle( dropPoint, this.dropIndicator.Size );

                    if ( newBounds != this.dropIndicatorForm.Bounds )
                        this.dropIndicatorForm.Bounds = newBounds;
                }

                // The window region is copied onto the form so only the indicator's shape is
                // visible. It is recopied when the properties change, because shape or size may
                // have changed the indicator's region.
                if ( propertiesChanged ||
                      (this.dropIndicatorForm.Region == null && this.dropIndicator.Region != null) )
                {
                    if ( null != this.dropIndicator.Region )
                    {
                        try
                        {
                            UIPermission permission = 
                                new UIPermission(UIPermissionWindow.AllWindows);

                            // The assert is made only when CanAssert allows it. A
                            // SecurityException from setting the region is swallowed, leaving a
                            // rectangular form instead of a shaped one.
                            if ( Infragistics.Win.Utilities.CanAssert )
                                permission.Assert();

                            // The form gets a clone so that it owns its own Region, independent of
                            // the indicator control's Region.
                            Region region = dropIndicator.Region.Clone();
                            this.dropIndicatorForm.Region = region;

                            System.Security.CodeAccessPermission.RevertAssert();
                        }
                        catch ( System.Security.SecurityException )
                        {
                        }
                    }
                }
            }
            else
            {
                // move the control into position
                if ( dropIndicator.Location != dropPoint )
                    dropIndicator.Location = dropPoint;
            }

            // The indicator control is made visible even when a form hosts it, so it appears
            // inside that form.
            if ( dropIndicator.Visible == false )
                dropIndicator.Visible = true;
        }

        /// <summary>
        /// Displays <see cref="DropIndicatorControl"/> on the area defined by dropRect parameter, using alignment that defines where indicator should be aligned agains the drop area and orients drop indicator element as defined in the orientation parameter, Display <see cref="DropIndicatorControl"/> on the area defined by dropRect parameter, using alignment that defines where indicator should be aligned agains the drop area and orients drop indicator element as defined in the orientation parameter
        /// </summary>
        /// <param name="dropRect">Defines size and area in global coordinates where drop indicator should be rendered</param>
        /// <param name="alignment">Defines how drop indicator should be positioned against the dropRect rectangle</param>
        /// <param name="orientation">Sets how drop indicator control should be orientated before display</param>
        public void ShowDropIndicator( Rectangle dropRect, IndicatorAlignment alignment, Orientation orientation )
        {
            DropIndicatorOrientation = orientation;
            this.ShowDropIndicator( dropRect, alignment );
        }
        #endregion ShowDropIndicator

        #endregion // Public Methods

        #region Private/Internal Methods

        /// <summary>
        /// A SecurityException here yields null, and VerifyParent then falls back to parenting the
        /// indicator inside the drop source's root control.
        /// </summary>
        private static Form CreateForm()
        {
            try
            {
                // CreateForm requires UnmanagedCode permission
                SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                if (Infragistics.Win.Utilities.CanAssert)
                    permission.Assert();

                return CreateIndicatorForm();
            }
            catch (SecurityException)
            {
                return null;
            }
        }

        private static Form CreateIndicatorForm()
        {
            return new IndicatorForm();
        }

		/// <summary>
		/// FindForm is tried first. If it returns null or throws a SecurityException, the code
		/// walks up the Parent chain instead. The result is null only when the source is null;
		/// otherwise the source itself is returned when it has no parent.
		/// </summary>
		private static Control GetRootParentControl(Control sourceControl)
		{
			if (sourceControl == null)
				return null;

			Control parent = null;

			try { parent = sourceControl.FindForm(); }
			catch (SecurityException) { 	}

			if (null == parent)
			{
				parent = sourceControl;

				try
				{
					// A SecurityException partway through the walk leaves the deepest ancestor
					// reached so far as the result.
					while (null != parent.Parent)
					{
						parent = parent.Parent;
					}

				}
				catch (SecurityException) { }
			}
			return parent;
		}

        /// <summary>
        /// Any control other than the drag indicator is treated as the drop indicator, so this
        /// answers for that indicator's form.
        /// </summary>
        private bool IsInSeparateForm( Control indicatorControl )
        {
            if ( indicatorControl == this.dragIndicator )
                return this.dragIndicatorForm != null;

            return this.dropIndicatorForm != null;
        }

        /// <summary>
        /// If asserting the unmanaged-code permission fails, the form is still given the target
        /// bounds, but it is not shown through SetWindowPos and its z-order is not set.
        /// </summary>
        private void ShowForm( Form form, Rectangle rect )
        {
            try
            {
                // showing the form requires UnmanagedCode permission
                SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                if (Infragistics.Win.Utilities.CanAssert)
                    permission.Assert();

                this.ShowFormUnsafe( form, rect );
            }
            catch (SecurityException)
            {
                if ( form != null && !form.IsDisposed && !form.Disposing )
                    form.Bounds = rect;
            }
        }

        /// <summary>
        /// The window order is chosen so a visible drag indicator is never covered by the drop
        /// indicator.
        /// </summary>
        private void ShowFormUnsafe( Form form, Rectangle rect )
        {
            IndicatorForm indicatorForm = form as IndicatorForm;

            if ( indicatorForm == null )
                return;

            // keep the drop indicator below a visible drag indicator
            if ( indicatorForm == this.dragIndicatorForm ||
                 this.dragIndicatorForm == null ||
                 !this.dragIndicatorForm.IsHandleCreated ||
                 !this.dragIndicatorForm.Visible )
            {
                indicatorForm.Show( rect, NativeWindowMethods.HWND_TOPMOST );
                return;
            }

            // Reading Handle here is safe because the branch above already returned when the drag
            // form's handle was not created.
            indicatorForm.Show( rect, this.dragIndicatorForm.Handle );
        }

        private void VerifyParent( Control indicatorControl, double opacity )
        {
            Control currentParent = Utilities.GetParent( indicatorControl );

            // Until the drop source changes, an indicator already hosted in its own form, or
            // already parented to the cached indicator parent, needs no work; this keeps repeated
            // Show calls during a drag cheap.
            if ( !this.hasDropSourceChanged )
            {
                if ( this.IsInSeparateForm( indicatorControl ) ||
                     ( this.indicatorParent != null && currentParent == this.indicatorParent ) )
                    return;
            }

            // Once an indicator has its own top-level form it stays there, even after the drop
            // source changes; only the cached parent is reset, so the form is never replaced or
            // reparented.
            if ( this.IsInSeparateForm( indicatorControl ) )
                return;

            // An indicator with no parent yet is first given a borderless top-level form, so it
            // can float above every window and not be clipped by the drop source's form. The
            // parent-control path below is used only when that form could not be created.
            if ( currentParent == null )
            {
                Form form = CreateForm();

                if ( form != null )
                {
                    // Opacity is applied to the hosting form, not the control. The drag indicator
                    // passes the opacity given to the constructor (default 1) and the drop
                    // indicator always passes 1.
                    form.Opacity = opacity;
                    indicatorControl.Parent = form;
                    // The form starts at the indicator's size; later Show calls position and
                    // resize it through SetWindowPos.
                    form.Size = indicatorControl.Size;

                    // Which field receives the form decides how IsInSeparateForm, the visibility
                    // checks and the Hide methods treat this indicator from now on.
                    if ( indicatorControl == this.dragIndicator )
                        this.dragIndicatorForm = form;
                    else
                        this.dropIndicatorForm = form;

                    return;
                }
            }

            // The parent is the form that contains the drop source, or its topmost ancestor, so
            // the indicator can move over the whole window rather than only over the source
            // control. It is cleared whenever DropSource changes.
            if ( this.indicatorParent == null )
                this.indicatorParent = GetRootParentControl( this.dropSource );

            // Reparenting happens only when the indicator has no parent or the resolved parent is
            // not its own root. A parent that is its own root is left alone, which avoids moving
            // the control between containers on every call.
            if ( currentParent == null || Utilities.GetParent( this.indicatorParent ) != this.indicatorParent )
                indicatorControl.Parent = this.indicatorParent;

            // Bringing the indicator to the front keeps it above the sibling controls of that
            // parent. The flag is cleared only here, so a change of drop source forces the full
            // check on the next call.
            indicatorControl.BringToFront();
            this.hasDropSourceChanged = false;
        }

        #endregion // Private/Internal Methods

        #endregion // Methods

        #region Nested Enums/Classes

        private class IndicatorForm : Form
        {
            /// <summary>
            /// The form has no border, caption buttons or taskbar entry and cannot be selected.
            /// Opaque, UserPaint and AllPaintingInWmPaint skip background erasing, so the indicator
            /// child does all the painting.
            /// </summary>
            internal IndicatorForm()
            {
                this.ControlBox = false;
                this.ShowInTaskbar = false;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.HelpButton = false;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.SetStyle(ControlStyles.Selectable, false);
                this.SetStyle(ControlStyles.StandardClick, false);
                this.SetStyle(ControlStyles.UserMouse, true);
                this.SetStyle(ControlStyles.Opaque, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            }

            /// <summary>
            /// The form is a passive overlay: it reports itself as transparent to hit-testing, and
            /// its minimum track size is lowered so very small indicators are allowed.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                const int WM_NCHITTEST = 0x84;
                const int WM_GETMINMAXINFO = 0x24;

                switch(m.Msg)
                {
                    case WM_GETMINMAXINFO:
                    {
                        // The base handler fills MINMAXINFO first. Only the minimum track size is
                        // then overwritten, and the structure is written back to the same pointer
                        // with the old contents released.
                        base.WndProc(ref m);

                        // The windows form class doesn't allow for the
                        // minimum track size to be 0,0 so this code
                        // modifies the wm_getminmaxinfo message with
                        // overriden minimum values of 1,1


                        NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure( m.LParam, typeof(NativeWindowMethods.MINMAXINFO) );

                        mmi.ptMinTrackSize = new NativeWindowMethods.POINT( 1, 1 );

                        Marshal.StructureToPtr( mmi, m.LParam, true );

                        m.Result = IntPtr.Zero;
                        return;
                    }
                    case WM_NCHITTEST:
                    {
                        // HTTRANSPARENT passes mouse input to the window underneath. Without it,
                        // the indicator under the cursor would take the drag-over messages away
                        // from the real drop target.
                        m.Result = (IntPtr)NativeWindowMethods.HTTRANSPARENT;
                        return;
                    }

                }

                base.WndProc (ref m);
            }

            /// <summary>
            /// This shows the form without activating it, so focus and keyboard input stay with the
            /// window where the drag started.
            /// </summary>
            internal void Show(Rectangle rect, IntPtr insertAfter)
            {
                // When the form is already visible at the requested bounds, no window call is
                // made, which avoids redundant repositioning on every mouse move.
                if (this.Visible == true && rect == this.Bounds)
                    return;

                // If only the location changes, SWP_NOSIZE is added and the width and height are
                // passed as 0. This keeps the current size and avoids a resize and repaint.
                if (rect.Size != this.Size)
                {
                    // The flags are combined by addition here, which works only because they are
                    // distinct single bits.
                    NativeWindowMethods.SetWindowPos(this.Handle, insertAfter, rect.X, rect.Y, rect.Width, rect.Height, NativeWindowMethods.SWP_NOACTIVATE);
                }
                else
                {
                    NativeWindowMethods.SetWindowPos(this.Handle, insertAfter, rect.X, rect.Y, 0, 0, NativeWindowMethods.SWP_NOACTIVATE + NativeWindowMethods.SWP_NOSIZE);
                }

                // SW_SHOWNA shows the window in its current state without activating it, unlike
                // setting Visible, which could take focus away from the source window.
                NativeWindowMethods.ShowWindow(this.Handle, NativeWindowMethods.SW_SHOWNA);
            }
        }

        /// <summary>
        /// Determines whether <see cref="Infragistics.Win.DragDropIndicatorManager"/> displays drop indicator as large or small arrows.
        /// </summary>
        public enum ArrowSize
        {
            /// <summary>
            /// Indicates that small drop indicator arrows should be displayed
            /// </summary>
            Small,
            /// <summary>
            /// Indicates that large drop indicator arrows should be displayed
            /// </summary>
            Large
        }

        /// <summary>
        /// Determines whether DragDropIndicatorManager displays drop indicator as arrows or rectangle.
        /// </summary>
        public enum IndicatorShape
        {
            /// <summary>
            /// Drop indicator is displayed as arrows
            /// </summary>
            Arrows,
            /// <summary>
            /// Drop indicator is displayed as a rectangle
            /// </summary>
            Rectangle,
            /// <summary>
            /// Custom images are displayed
            /// </summary>
            CustomImage,
            /// <summary>
            /// Same as Arrows
            /// </summary>
            Arrow = Arrows
        }

        /// <summary>
        /// Defines how drop indicator should be positioned against the drop area
        /// </summary>
        internal enum DropIndicatorSide
        {
            /// <summary>
            /// Drop indicator should be attached to the bottom side of the drop area
            /// </summary>
            Bottom,

            /// <summary>
            /// Drop indicator should be attached to the left side of the drop area
            /// </summary>
            Left,

            /// <summary>
            /// Drop indicator should be attached to the right side of the drop area
            /// </summary>
            Right,

            /// <summary>
            /// Drop indicator should be attached to the top side of the drop area
            /// </summary>
            Top
        }

        #endregion // Nested Enums/Classes
    }
}
