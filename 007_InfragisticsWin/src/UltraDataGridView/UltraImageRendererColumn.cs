using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView 
{
    #region UltraImageRendererColumn

    /// <summary>
    /// The <see cref="UltraImageRendererColumn"/> displays the images contained in grid columns, such as 
    /// bitmaps and icons, that either store them in their raw binary format or reference that format. 
    /// </summary>
    /// <remarks>
    /// <p class="body">Use this column type when you want to display an image in a cell.</p>
    /// <p class="body">If you need to let the user edit the image or change it to another image you can use <see cref="UltraImageEditorColumn"/> instead.</p>
    /// <p class="body">If you want to stretch the image such that it takes up the entire width and height of the cell you can use <see cref="UltraPictureBoxColumn"/> instead.</p>
    /// <p class="body">You can also have the cell bound directly to a field in your underlying data.</p>
    /// <p class="body"><b>NOTE:</b> You cannot change the value in the column.</p>
    /// </remarks>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraPictureBox.png")]
    public class UltraImageRendererColumn : UltraColumnBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraImageRendererColumn"/> class.
        /// </summary>
        public UltraImageRendererColumn()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraImageRendererColumn"/> class.
        /// </summary>
        /// <param name="container">Container for this column.</param>
        public UltraImageRendererColumn( System.ComponentModel.IContainer container )
            : base( container )
        {
        }

        #endregion Constructor

        #region Overrides

        #region CreateEditor

        /// <summary>
        /// Creates the <see cref="EmbeddableEditorBase"/> used to interact with the cell.
        /// </summary>
        /// <returns>The new <see cref="EmbeddableEditorBase"/> instance.</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // Renderer-based editor. FormattedValueType, the ColumnOwner and every property below
            // depend on this editor type.
            return new EmbeddableImageRenderer( (EmbeddableEditorOwnerBase)this.Owner );
        }

        #endregion CreateEditor

        #region DefaultSortMode

        /// <summary>
        /// Gets the default <see cref="DataGridViewColumnSortMode"/> associated with the column. The column is not sortable.
        /// </summary>
        protected override System.Windows.Forms.DataGridViewColumnSortMode DefaultSortMode
        {
            get
            {				
                // Cells hold images, so the column cannot be sorted by default.
                return DataGridViewColumnSortMode.NotSortable;
            }
        }

        #endregion DefaultSortMode

        #region InitializeEditor

        /// <summary>
        /// Initializes the editor for the column.
        /// </summary>
        protected override void InitializeEditor()
        {
            base.InitializeEditor();

            // Set after the base initialization so it matches DrawBorderShadow's declared default
            // of false.
            this.EmbeddableImageRenderer.DrawBorderShadow = false;
        }

        #endregion InitializeEditor

        #region CreateOwner

        /// <summary>
        /// Called to create an instance of the 'ColumnOwner' object.
        /// </summary>
        /// <returns>The created owner.</returns>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
            return new UltraImageRendererColumn.ColumnOwner( this );
        }

        #endregion CreateOwner

        #region FormattedValueType

        /// <summary>
        /// Since the value of a column can be converted to a certain other type 
        /// before displaying, this property specifies that other type.
        /// </summary>
        protected internal override System.Type FormattedValueType
        {
            get
            {
                // Object lets the cell pass images, byte data or file-name strings to the renderer
                // without converting them to text.
                return typeof( System.Object );
            }
        }

        #endregion FormattedValueType

        #region InitializeFrom

        /// <summary>
        /// Copies one instance of the Column into another
        /// </summary>
        /// <param name="source">Source object</param>
        protected override void InitializeFrom( UltraColumnBase source )
        {
            base.InitializeFrom( source );

            UltraImageRendererColumn sourceColumn = source as UltraImageRendererColumn;

            if ( sourceColumn == null )
                return;

            // Copied one by one. Each setter dirties the child elements, so the cells redraw once
            // per property.
            this.BorderShadowColor = sourceColumn.BorderShadowColor;
            this.BorderShadowDepth = sourceColumn.BorderShadowDepth;
            // The Image reference is shared, not cloned; disposing it through one column affects
            // the other.
            this.DefaultImage = sourceColumn.DefaultImage;
            this.DrawBorderShadow = sourceColumn.DrawBorderShadow;
            this.MaintainAspectRatio = sourceColumn.MaintainAspectRatio;
            this.ScaleImage = sourceColumn.ScaleImage;
        }

        #endregion InitializeFrom
        #endregion Overrides
        #region Properties

        #region Properties (Protected)

        private EmbeddableImageRenderer EmbeddableImageRenderer
        {
            get
            {
                return this.Editor as EmbeddableImageRenderer;
            }
        }

        #endregion Properties (Protected)

        #region Properties (Public)

        #region BorderShadowColor

        /// <summary>
        /// Gets/sets the color of the border shadow.	
        /// </summary>
        /// <returns>Color value. Color.Transparent will be returned if not set. Gray is the default.</returns>
        [DefaultValue( typeof( Color ), null )]
        [LocalizedDescription( "LD_UltraImageRendererColumn_P_BorderShadowColor" )]
        [LocalizedCategory( "LC_Appearance" )]
        public Color BorderShadowColor
        {
            get
            {
                return this.EmbeddableImageRenderer.BorderShadowColor;
            }
            set
            {
                this.EmbeddableImageRenderer.BorderShadowColor = value;
                // Unlike the combo column's setters, this redraws even when the value does not
                // change.
                this.SafeDirtyChildElements();
            }
        }

        #endregion BorderShadowColor

        #region BorderShadowDepth

        /// <summary>
        /// Determines the depth of the border shadow (in pixels). The valid value is between 0 and 25 (inclusive).
        /// </summary>
        /// <returns>Byte value.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Valid value is between 0 and 25.</exception>
        [DefaultValue( (byte)5 )]
        [LocalizedDescription( "LD_UltraImageRendererColumn_P_BorderShadowDepth" )]
        [LocalizedCategory( "LC_Appearance" )]
        public byte BorderShadowDepth
        {
            get
            {
                return this.EmbeddableImageRenderer.BorderShadowDepth;
            }
            set
            {
                // The documented range is 0 to 25, and this setter does not check it; any range
                // check is done by the renderer.
                this.EmbeddableImageRenderer.BorderShadowDepth = value;
                this.SafeDirtyChildElements();
            }
        }

        #endregion BorderShadowDepth

        #region DefaultImage

        /// <summary>
        /// Gets/sets the image displayed as a default when the image being displayed cannot be rendered e.g. when an invalid 
        /// image file name is specified as a string and no default image is specified, this image will be displayed.  
        /// </summary>
        /// <returns>Image</returns>
        /// <remarks>
        /// <p class="body">The default image is used to show an image as a replacement for image data that cannot be 
        /// rendered as an image e.g. an empty string "" or an invalid image file name.</p>
        /// <p class="body">Note, if <see cref="EmbeddableImageRenderer.UseEmbeddedProvider"/> is set to true then the <b>DefaultImage</b>
        /// will take the <see cref="EmbeddableImageRenderer.CurrentImageProvider"/> object's <see cref="ImageProviderBase.DefaultImage"/> property 
        /// value.</p>
        /// </remarks>
        [DefaultValue( (string)null )]
        [LocalizedDescription( "LD_UltraImageRendererColumn_P_DefaultImage" )]
        [LocalizedCategory( "LC_Appearance" )]
        public Image DefaultImage
        {
            get
            {
                return this.EmbeddableImageRenderer.DefaultImage;
            }
            set
            {
                this.EmbeddableImageRenderer.DefaultImage = value;
                this.SafeDirtyChildElements();
            }
        }

        #endregion DefaultImage

        #region DrawBorderShadow

        /// <summary>
        /// Gets/sets state that indicates whether to draw the image with a border.
        /// </summary>		
        /// <remarks>
        /// <p class="note"><b>Note:</b> Set the <see cref="BorderShadowDepth"/>, <see cref="BorderShadowColor"/>, and <see cref="Infragistics.Win.UIElementBorderStyle"/> properties to control the appearance of the shadow border.</p>
        /// </remarks>
        [DefaultValue( false )]
        [LocalizedDescription( "LD_UltraImageRendererColumn_P_DrawBorderShadow" )]
        [LocalizedCategory( "LC_Appearance" )]
        public bool DrawBorderShadow
        {
            get
            {
                return this.EmbeddableImageRenderer.DrawBorderShadow;
            }
            set
            {
                this.EmbeddableImageRenderer.DrawBorderShadow = value;
                this.SafeDirtyChildElements();
            }
        }

        #endregion DrawBorderShadow

        #region MaintainAspectRatio

        /// <summary>
        /// Determines whether the image should be scaled proportionally taking into account the aspect ratio of the image. Scaling is required when the cell's image does not fit the cell's draw area.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> <see cref="MaintainAspectRatio"/> requires that either the <see cref="ScaleImage"/> property be set to a value other than <b>Never</b>.
        /// Further, if <b>MaintainAspectRatio</b> is set to <b>False </b> this will not prevent the image
        /// from being cropped when drawn depending on the image's dimensions in comparison to the cell's drawing area.
        /// </p>
        /// </remarks>
        [DefaultValue( true )]
        [LocalizedDescription( "LD_UltraImageRendererColumn_P_MaintainAspectRatio" )]
        [LocalizedCategory( "LC_Appearance" )]
        public bool MaintainAspectRatio
        {
            get
            {
                return this.EmbeddableImageRenderer.MaintainAspectRatio;
            }
            set
            {
                this.EmbeddableImageRenderer.MaintainAspectRatio = value;
                this.SafeDirtyChildElements();
            }
        }

        #endregion MaintainAspectRatio

        #region ScaleImage

        /// <summary>
        /// Determines the <see cref="Infragistics.Win.ScaleImage"/> when the ImageElement draws its image. This can be used to control whether to scale the images.
        /// </summary>		
        [DefaultValue( Infragistics.Win.ScaleImage.OnlyWhenNeeded )]
        [LocalizedDescription( "LD_UltraImageRendererColumn_P_ScaleImage" )]
        [LocalizedCategory( "LC_Appearance" )]
        public ScaleImage ScaleImage
        {
            get
            {
                return this.EmbeddableImageRenderer.ScaleImage;
            }
            set
            {
                this.EmbeddableImageRenderer.ScaleImage = value;
                this.SafeDirtyChildElements();
            }
        }

        #endregion ScaleImage

        #endregion Properties (Public)
        #endregion Properties
        #region ColumnOwner subclass

        /// <summary>
        /// Implements the object that contains the various properties on the Column e.g. MaxLength, Format, etc.
        /// </summary>
        protected internal class ColumnOwner : UltraColumnBase.ColumnOwner
        {
            #region Constructor

            /// <summary>
            /// Creates a new instance of the <see cref="UltraImageRendererColumn.ColumnOwner"/> class.
            /// </summary>
            /// <param name="column">The column to which the owner belongs.</param>
            public ColumnOwner( UltraImageRendererColumn column )
                : base( column )
            {
            }
            #endregion Constructor
        }
        #endregion ColumnOwner subclass
    }
    #endregion UltraImageRendererColumn
}
