using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.Versioning;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UltraPictureBox Component.
	/// </summary>
	/// <remarks>
	/// <para class="body">The UltraPictureBox control provides enhanced graphic capabilities. It supports image scaling and aspect ratio maintenance for all image 
	/// types including Icons, Bitmaps, TIFFS, Metafiles and GIF's.</para>
	/// </remarks>
	[ToolboxBitmap( typeof( UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraPictureBox.png" )]
	[UltraLicense( "UltraPictureBox" ) ]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Designer( "Infragistics.Win.UltraWinEditors.UltraPictureBoxDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( IDesigner ) )]
	[LocalizedDescription("LD_UltraPictureBox")]
    [DefaultBindingProperty("Image")]
    [DefaultProperty("Image")]
	public class UltraPictureBox : Infragistics.Win.UltraControlBase, 
									  IProvidesEmbeddableEditor,
									  IUltraLicensedComponent
	{
		#region Private Vars
		private UltraLicense license = null;
		
		/// <summary>
		/// There are two renderers with identical settings. imageRenderer is used for measuring,
		/// the owner's GetEditor, accessibility, UI automation and DataFilter reads.
		/// imageRendererExternal is the one handed out through IProvidesEmbeddableEditor.Editor.
		/// Every shared setting has to be pushed to both, and InitializeEditor seeds a renderer
		/// when it is created lazily.
		/// </summary>
		private EmbeddableImageRenderer imageRenderer;
		private EmbeddableImageRenderer imageRendererExternal;
		private UltraPictureBoxEmbeddableEditorOwner editorOwner;

		private object image;

		private UltraPictureBoxControlUIElement controlElement;

		private bool drawBorderShadow;

		private UIElementBorderStyle borderStyle;

		
		private AppearanceHolder appearanceHolder;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

        private bool autoSize;

        /// <summary>
        /// (-1,-1) marks "not yet calculated". No real size has negative dimensions, so equality
        /// with UninitializedSize is an unambiguous test.
        /// </summary>
        private Size preferredSize = UninitializedSize;
        private static readonly Size UninitializedSize = new Size( -1, -1 );

		/// <summary>
		/// Holds the size the control had before AutoSize was turned on, so it can be restored when
		/// AutoSize is turned off. While it is still (-1,-1), turning AutoSize off leaves the size
		/// alone.
		/// </summary>
		private Size nonAutoSize = UninitializedSize;
        
        private System.Drawing.Color borderShadowColor = System.Drawing.Color.Empty;
        private byte borderShadowDepth = (byte)5;
        private bool maintainAspectRatio = true;
		private ScaleImage scaleImage = ScaleImage.OnlyWhenNeeded;

        private Image defaultImage;

        private UltraPictureBoxUIAutomationStub ultraPictureBoxUIAutomationStub;

        private Color imageTransparentColor = Color.Empty;
        private Size padding = Size.Empty;
		
		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraPictureBox"/> control.
		/// </summary>
		public UltraPictureBox( )
		{
			// If licence validation throws FileNotFoundException, the exception is swallowed and
			// license stays null. Any other exception still propagates out of the constructor.
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraPictureBox ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// The control is not selectable and takes no tab stop. ResizeRedraw repaints the whole
			// control on every resize, since the image layout depends on the bounds.
			this.TabStop = false;
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// OptimizedDoubleBuffer is off and all painting is done in WM_PAINT.
			// SupportsTransparentBackColor allows a transparent BackColor.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}

		#endregion Constructor

		#region Base Overrides

		#region CreateAccessibilityInstance

        /// <summary>
        /// Used to get an instance of the control's accessibility provider. See <see cref="UltraPictureBoxControlAccessibleObject"/>.
        /// </summary>
		protected override AccessibleObject CreateAccessibilityInstance( )
		{
			return new UltraPictureBoxControlAccessibleObject ( this );
		}

		#endregion CreateAccessibilityInstance

		#region Dispose

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The appearance handler is unhooked so that the holder's appearance cannot keep
			// calling back into a disposed control. Both renderers are disposed because the
			// control creates and owns them.
			if( disposing )
			{
				// AppearanceHolder is re-created lazily on demand
				if ( this.appearanceHolder != null )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}

				if ( null != this.imageRenderer )
				{
					this.imageRenderer.Dispose( );
					this.imageRenderer = null;
				}

				if ( null != this.imageRendererExternal )
				{
					this.imageRendererExternal.Dispose( );
					this.imageRendererExternal = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region InitializeEditor

		/// <summary>
		/// This copies the control's current settings onto a newly created renderer. Any property
		/// setter that forwards to the renderers must also be added here, or a renderer created
		/// later will start out of sync.
		/// </summary>
		private void InitializeEditor( EmbeddableImageRenderer editor )
		{
			editor.DrawBorderShadow = this.drawBorderShadow;
			editor.BorderShadowColor = this.borderShadowColor;
			editor.BorderShadowDepth = this.borderShadowDepth;
			editor.MaintainAspectRatio = this.maintainAspectRatio;
			editor.ScaleImage = this.scaleImage;
            editor.DefaultImage = this.defaultImage;

			// By default the picture box doesn't render badged images in grayscale
			// if they are disabled.
			// 
            editor.RenderGrayScaleDisabledImages = false;
		}

		#endregion InitializeEditor

		#region SetBoundsCore

        /// <summary>
        /// See <see cref="Control.SetBoundsCore"/>
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="specified"></param>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified ) 
		{
			base.SetBoundsCore( x, y, width, height, specified );
		}
		#endregion SetBoundsCore

		#region Text
		
		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override String Text
		{
			get 
			{
				return base.Text;
			}
			set 
			{
				base.Text = value;
			}
		}

		#endregion Text

		#region DefaultSize

		/// <summary>
		/// Specifies the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size( 100, 50 );
			}
		}

		#endregion DefaultSize

		#region Font

		/// <summary>
		/// Retrieves the font used to display text in the control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		#endregion Font

		#region ForeColor

		/// <summary>
		/// Gets or sets the foreground color of the control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		#endregion ForeColor

		#region TabStop

		/// <summary>
		/// Gets or sets a value indicating whether the user can give the focus to this control 
		/// using the TAB key.
		/// </summary>
		[DefaultValue(false)]		
		public bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}	
		}

		#endregion TabStop

		#region DefaultImeMode

		/// <summary>
		/// Default value for ime mode.
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			get
			{
				return ImeMode.Disable;
			}
		}
		#endregion DefaultImeMode

		#region ImeMode

		/// <summary>
		/// Determines whether the IME is enabled or disabled (read/write) and also determines some 
		/// language modes in some IME versions.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}
		#endregion ImeMode

		#region BackgroundImage

		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		#endregion BackgroundImage

		#region OnCreateControls

		/// <summary>
		/// Raises the CreateControl event.
		/// </summary>
		protected override void OnCreateControl( )
		{
			base.OnCreateControl();
			// Auto-sizing is deferred to creation because DirtyPreferredSize does nothing to the
			// size before the control is created.
			if ( this.AutoSize ) 
			{
				this.ApplyAutoSize ( );
			}
		}

		#endregion OnCreateControls

		#region OnSubObjectPropChange

		/// <summary>
		/// Called when the appearance object has been modified.
		/// </summary>
		/// <param name="propChange">Additional information on the modification.</param>
		protected virtual void OnSubObjectPropChange( PropChangeInfo propChange )
		{
			// Only changes coming from this control's own root appearance are reacted to.
			// Notifications about other sub-objects are ignored.
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
			{
				// The element tree is cached so we need to dirty it so it gets regenerated.
				// This is only done once the handle exists.
				//
                if ( this.IsHandleCreated )
                    this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance, propChange );
			}
		}

		#endregion OnSubObjectPropChange

		#region OnPropertyChanged

        /// <summary>
        /// Called when a property has been changed.
        /// </summary>
        /// <param name="e">An object that encapulates the information about the change </param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
            // Only properties that can change the image's measured size invalidate the preferred
            // size. Colour, aspect ratio and scaling changes only affect how the image is drawn
            // inside the existing bounds.
            if (e.ChangeInfo.PropId is UltraPictureBoxPropertyIds)
            {
                switch ((UltraPictureBoxPropertyIds)e.ChangeInfo.PropId)
                {
                    case UltraPictureBoxPropertyIds.Image:
                    case UltraPictureBoxPropertyIds.DrawBorderShadow:
                    case UltraPictureBoxPropertyIds.BorderStyle:
                    case UltraPictureBoxPropertyIds.BorderShadowDepth:
                    case UltraPictureBoxPropertyIds.AutoSize:
                    case UltraPictureBoxPropertyIds.Padding:
                    case UltraPictureBoxPropertyIds.DefaultImage:
                        this.DirtyPreferredSize();
                        break;
                }
            }
            else if (e.ChangeInfo.PropId is UltraControlPropIds)
            {
                switch ((UltraControlPropIds)e.ChangeInfo.PropId)
                {
                    case UltraControlPropIds.Appearance:
                        this.DirtyPreferredSize();
                        break;
                }
            }
			base.OnPropertyChanged( e );
		}

		#endregion OnPropertyChanged

		#region CreateComponentRole

		/// <summary>
		/// Creates an instance of <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with this control.
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new Infragistics.Win.UltraWinEditors.WinEditorsControlRole( this, Infragistics.Win.UltraWinEditors.StyleUtils.ComponentType.UltraPictureBox );
		}

		#endregion //CreateComponentRole

		#region ControlUIElement

        /// <summary>
        /// Retrieves the top-level UIElement that represents the control.
        /// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
				{
					// The element is created lazily. Callers elsewhere in the control only touch
					// it once the handle exists.
					this.controlElement = new UltraPictureBoxControlUIElement( this );
				}

				return this.controlElement;
			}

		}

		#endregion ControlUIElement

		#endregion Base Overrides

		#region Public Properties

		#region Image
		/// <summary>
		/// Retrieves or sets the image to display.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets an System.Drawing.Image object that contains the image to be displayed.
		/// This property is used at design time to set the initialimage of the control.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraPictureBox_P_Image")]
		[LocalizedCategory("LC_Appearance")]
		[Editor( "System.Drawing.Design.ImageEditor, System.Drawing.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( System.Drawing.Design.UITypeEditor ) )]
        [DefaultValue(null)]
        [Bindable( true )]
		public Object Image
		{
			get
			{
				return this.image;
			}
			set
			{
                // This is a reference comparison on object. Assigning a boxed value or a new
                // DBNull reference is treated as a change even if it is equivalent.
                if ( value != this.image )
				{
					this.image = value;

                    // Dirty embedded ui element tree and all of their child elements (if any)
                    // so that the element tree gets synchronized with the newly reflected changes.
                    // The control element is not created before the handle of the control is created.
                    if ( this.IsHandleCreated )
                        this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( UltraPictureBoxPropertyIds.Image );
                    this.OnImageChanged( System.EventArgs.Empty );
				}
			}
		}

        /// <summary>
        /// The DefaultImage fallback applies only when Image is null. A DBNull Image is returned as
        /// it is, and the renderer receives it as the value.
        /// </summary>
        internal object ImageResolved
        {
            get
            {
                if ( null == this.Image )
                    return this.DefaultImage;

                return this.Image;
            }
        }
		#endregion Image

		/// <summary>
		/// Returns a reference, to a non-serialized EmbeddableImageRenderer object which 
		/// is used for rendering purposes. Don't use it for chaging and serializing the
		/// editor properties. Use the <see cref="ImageRenderer"/> for that purposes, for 
		/// serializing. It's recommended that explicit cast to <see cref="EmbeddableEditorBase"/>
		/// is performed.
		/// </summary>
		/// <seealso cref="ImageRenderer"/>
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{ 
			get 
			{
				return this.ImageRendererExternal;
			}
		}

		#region DrawBorderShadow

		/// <summary>
		/// Indicates if a border shadow is drawn around the image.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns or sets a value that determines whether a border should be drawn around the image to shadow it.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraPictureBox_P_DrawBorderShadow")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue(false)]
		public bool DrawBorderShadow
		{
			get
			{
				return this.drawBorderShadow;
			}
			set
			{
				if ( value != this.drawBorderShadow)
				{
					this.drawBorderShadow = value;
					// The Has* checks avoid creating a renderer just to set one value. A renderer
					// created later picks up the field's value through InitializeEditor.
					if ( this.HasImageRenderer )
						this.ImageRenderer.DrawBorderShadow = value;
					if ( this.HasImageRendererExternal)
						this.ImageRendererExternal.DrawBorderShadow = value;
                    // Dirty embedded ui element tree and all of their child elements (if any)
                    // so that the element tree gets synchronized with the newly reflected changes.
                    if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( UltraPictureBoxPropertyIds.DrawBorderShadow );
				}
			}
		}

		#endregion DrawBorderShadow

		#region BorderShadowColor

		/// <summary>
		/// Indicates the border shadow color.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns or sets the border shadow color.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraPictureBox_P_BorderShadowColor")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue(typeof(Color), null)]
		public System.Drawing.Color BorderShadowColor
		{
			get
			{
				return this.borderShadowColor;
			}
			set
			{
				if ( value != this.borderShadowColor)
				{
					this.borderShadowColor = value;
					if ( this.HasImageRenderer )
						this.ImageRenderer.BorderShadowColor = value;
					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.BorderShadowColor = value;
                    // Dirty embedded ui element tree and all of their child elements (if any)
                    // so that the element tree gets synchronized with the newly reflected changes.
                    if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowColor );
				}
			}
		}

		#endregion BorderShadowColor

		#region BorderShadowDepth

		/// <summary>
		/// Determines the BorderShadow height, in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns or sets a value that determines the border shadow's depth, in pixels.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraPictureBox_P_BorderShadowDepth")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue((byte)5)]
		public byte BorderShadowDepth
		{
			get
			{
				return this.borderShadowDepth;
			}
			set
			{
				if ( value != this.borderShadowDepth)
				{
					this.borderShadowDepth = value;
					if (this.HasImageRenderer )
						this.ImageRenderer.BorderShadowDepth = value;
					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.BorderShadowDepth = value;
                    // Dirty embedded ui element tree and all of their child elements (if any)
                    // so that the element tree gets synchronized with the newly reflected changes.
                    if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowDepth );
				}
			}
		}

		#endregion BorderShadowDepth

		#region MaintainAspectRatio

		/// <summary>
		/// Indicates whether to keep uniformity among height and width sizes.
		/// </summary>
		/// <remarks>
		/// Returns or sets a value that determines whether to keep proportion between the image's height and width.
		/// </remarks>
		[LocalizedDescription( "LD_UltraPictureBox_P_MaintainAspectRatio")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
		public bool MaintainAspectRatio
		{
			get
			{
				return this.maintainAspectRatio;
			}
			set
			{
				if ( value != this.maintainAspectRatio)
				{
					this.maintainAspectRatio = value;
					if ( this.HasImageRenderer )
						this.ImageRenderer.MaintainAspectRatio = value;
					if ( this.HasImageRendererExternal)
						this.ImageRendererExternal.MaintainAspectRatio = value;
                    // Dirty embedded ui element tree and all of their child elements (if any)
                    // so that the element tree gets synchronized with the newly reflected changes.
                    if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( UltraPictureBoxPropertyIds.MaintainAspectRatio );
				}
			}
		}
		#endregion MaintainAspectRatio

		#region ScaleImage

		/// <summary>
		/// Specifies the way the image is displayed within its size boundaries.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns or sets an Integer value or Enum that determines the way the image is displayed within 
		/// its size boundaries.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraPictureBox_P_ScaleImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScaleImage.OnlyWhenNeeded)]
		public ScaleImage ScaleImage
		{
			get
			{
				return this.scaleImage;
			}
			set
			{
				if ( value != this.scaleImage)
				{
					// The check runs only when the value differs from the current one. Because the
					// current value is always defined, an invalid value can never match it and
					// slip past the check.
					if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new InvalidEnumArgumentException( "ScaleImage", (int) value, typeof( ScaleImage) );

					this.scaleImage = value;
					if ( this.HasImageRenderer )
						this.ImageRenderer.ScaleImage = value;
					if ( this.HasImageRendererExternal )
						this.ImageRendererExternal.ScaleImage = value;
                    // Dirty embedded ui element tree and all of their child elements (if any)
                    // so that the element tree gets synchronized with the newly reflected changes.
                    if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( UltraPictureBoxPropertyIds.ScaleImage );
				}
			}
		}


		#endregion ScaleImage

		#region BorderStyle

		/// <summary>
		/// Gets or sets the BorderStyle
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value != this.borderStyle )
				{
					// As with ScaleImage, an undefined value always reaches the check, because it
					// can never equal the stored, valid value.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( "BorderStyle", (int) value, typeof( UIElementBorderStyle) );

					this.borderStyle = value;
                    // Dirty embedded ui element tree and all of their child elements (if any)
                    // so that the element tree gets synchronized with the newly reflected changes.
                    if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderStyle );
				}
			}
		}
		#endregion BorderStyle
		
		#region BorderStyleResolved

		/// <summary>
		/// Property: returns/sets the border style of the control.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
                return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.GetMainRole( this), this.borderStyle, UIElementBorderStyle.None );
			}
		}
		#endregion BorderStyleResolved

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance object from which the control will get its appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">When you modify one or more properties of an Appearance object that is shared by more than one instance 
		/// of an UI Element, the changes are applied to all of the UI Elements that share the object. By default, properties 
		/// of Appearance objects are uninitialized, and when an Appearance object is shared, only the initialized properties are 
		/// applied to the UI Element. This is useful when you need to set one or two appearance properties — such as color — 
		///  for many diferent UI Elements, but you do not want to set all of the individual appearance properties for every Element.</p>
		/// <p class="body">Sharing Appearance objects is also more efficient than setting the properties of the individual UI Element objects.</p>
		/// <p class="body">You can share Appearance objects as either shared properties or individual properties. When shared, they cannot be removed from 
		///  the collection. When non-shared, you can just use the Collection’s <b>Remove</b> method to remove them.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraPictureBox_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance always creates a holder. Use HasAppearance to test whether
				// one exists without creating it.
				if (this.appearanceHolder == null)
				{						
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			
			set 
			{
				// A value is assigned when there is no holder yet, when the holder has no
				// appearance, or when the reference differs. This way even assigning the same
				// object that the getter lazily created will attach it.
				if ( this.appearanceHolder == null ||
					 this.appearanceHolder.HasAppearance == false ||
					 (value != this.appearanceHolder.Appearance))
				{
					if (this.appearanceHolder == null)
					{						
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
				}
			}
		}
		#endregion Appearance

		#region HasAppearance
		/// <summary>
		/// Returns true if the control has an appearance object
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance 
		{
			get
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		#endregion HasAppearance

		#region ShouldSerializeAppearance

		/// <summary>
		/// Indicates whether various properties of the control should be serialized. This method is called by the Microsoft Visual Studio .NET Windows Forms designer.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance( ) 
		{
			return  this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		#endregion ShouldSerializeAppearance

		#region ResetAppearance

		/// <summary>
		/// Resets properties of the control to their initial values. This method is called by the Microsoft Visual Studio .NET Windows Forms designer.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance() 
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
			}
		}
		#endregion ResetAppearance

		#region AutoSize
        /// <summary>
        /// Specifies whether the control will size itself based on the size of the loaded image, unless the size is explicitly specified. (overrides Control.AutoSize)
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Returns or sets a value that determines whether the control sizes itself to the size of the loaded image, 
        /// unless the size is explicitly specified.
        /// </p>
        /// </remarks>
        [Browsable(true)]
		[LocalizedDescription("LD_UltraPictureBox_P_AutoSize")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
		public override bool AutoSize 
		{
			get
			{
				return this.autoSize;
			}
			
			set
			{
				if ( value != this.autoSize )
				{
					this.autoSize = value;
					
					// FixedHeight and FixedWidth stop the layout engine from stretching the
					// control while it sizes itself to the image.
					this.SetStyle( ControlStyles.FixedHeight, value );
					this.SetStyle( ControlStyles.FixedWidth, value );
                
					//	Save the non autosized Size
					if ( value )
					{
						// This runs before NotifyPropChange. The notification reaches
						// OnPropertyChanged, which may auto-size the control, so the manual size
						// has to be captured before that can happen.
						this.nonAutoSize = base.Size;
					}
					// the user has toggled the value from true to false, so we need to
					// restore the last non-autosize size
					else if ( nonAutoSize.Width >= 0 && nonAutoSize.Height >= 0 )
					{
						base.Size = this.nonAutoSize;
					}

					this.NotifyPropChange( UltraPictureBoxPropertyIds.AutoSize );
				}
			}
		}
		#endregion AutoSize

		#region ImageTransparentColor

		/// <summary>
		/// Determines the transparent color to use when rendering the images that are displayed within the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ImageTransparentColor is merged against the image to apply as its transparent color to 
		/// allow control of what is displayed in the transparent regions of an image.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( typeof( Color ), "" )]
		public Color ImageTransparentColor
		{
			get{ return this.imageTransparentColor; }

			set
			{
				if ( this.imageTransparentColor != value )
				{
					// Cached style values are cleared before the field is updated.
					// ImageTransparentColorResolved will then re-cache using the new value the
					// next time it is read.
					StyleUtils.DirtyCachedPropertyVals( this );
					
					this.imageTransparentColor = value;

					if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.ImageTransparentColor );
				}
			}
		}

		internal Color ImageTransparentColorResolved
		{
			get
			{
				object val;

				// The resolved colour comes from the style cache when it is present. Otherwise the
				// control value is combined with any application style and stored in the cache,
				// with Color.Empty as the default.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out val ) )
					val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Empty, Color.Empty );

				return (Color)val;
			}
		}
		#endregion ImageTransparentColor

		#region Padding

		/// <summary>
		/// Determines the padding, in pixels, to use when rendering the images that are displayed within the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Padding size is used to reduce the <b>ImageRect</b> for the image that is being 
		/// displayed when the relative positioning properties are set (see <see cref="Infragistics.Win.UltraWinEditors.UltraPictureBox.ScaleImage"/> and 
		/// <see cref="Infragistics.Win.UltraWinEditors.UltraPictureBoxControlUIElement.ImageHAlign"/> &amp; <see cref="Infragistics.Win.UltraWinEditors.UltraPictureBoxControlUIElement.ImageVAlign"/>). This means 
		/// that if the image is Scaled or if it is being aligned that the padding will have an effect.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraPictureBox_P_Padding")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( typeof( Size ), "0,0" )]
		public Size Padding
		{
			get{ return this.padding; }

			set
			{
				if ( this.padding != value )
				{
					StyleUtils.DirtyCachedPropertyVals( this );
					
					this.padding = value;

					if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.Padding );
				}
			}
		}
		#endregion Padding

		#region DefaultImage

		/// <summary>
		/// Determines the alternate image that is to be rendered when a valid image is not assigned.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DefaultImage will be rendered whenever an image is not set on the control.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraPictureBox_P_DefaultImage")]
		[LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
		public Image DefaultImage
		{
			get{ return this.defaultImage; }

			set
			{
                // Image is compared by reference, so assigning a different instance with the same
                // content still counts as a change and raises ImageChanged.
                if ( this.defaultImage != value )
				{
                    this.defaultImage = value;

					if ( this.HasImageRenderer )
                        this.ImageRenderer.DefaultImage = value;

					if ( this.HasImageRendererExternal )
                        this.ImageRendererExternal.DefaultImage = value;

					if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( UltraPictureBoxPropertyIds.DefaultImage );
				}
			}
		}
		#endregion DefaultImage
        
        #region DataFilter

        /// <summary>
        /// Returns or sets the IEditorDataFilter (which can be an EditDataFilterBase-derived object) which will filter all data input through the editor.
        /// </summary>
        /// <remarks>
        /// <p class="body">When DataFilter returns null it indicates that this editor is not going to convert any incoming data
        /// before storing it or displaying it. In this case, the editor will just assume that the data object is of compatible type.</p>
        /// <p class="body">Normally, an EditDataFilterBase-derived filter object is used to convert the input data to ensure that the data is valid (or at least
        /// of the correct type).  If a user inputs data that cannot be converted to the correct type, the editor will not
        /// accept the value. Developers can determine the validity of the user's input data by examining the arguments in 
        /// the editor's InvalidValue event (ValueChanged event in RulesModeEvaluation is triggered). You can use a <b>PopupEditDataFilterBase</b> with 
        /// an editor to provide an additional context when the filter rejects a value. 
        /// Additionally, you can use <b>EditAutoCompleteDataFilter</b> to get a filtering behaviour, no matter how editor's AutoComplete is set and 
        /// <b>EditAutoSuggestDataFilter</b> that lets you specify how/when the editor completes user input. They also allow the user to select from a 
        /// list of suggested values related to the data being entered in the field.</p>
        /// <p class="body">The UltraEditor derived controls that have been shipped with Version 4.3 and earlier passed the incoming data through an EditDataFilterBase-derived filter 
        /// even if you do not specify one. This existed when we did not have a way to indicate in the DataFilter that data filtering is turned off. Starting 
        /// version 5.1 we detect that no filter is assigned to the DataFilter property and assume this is to indicate the editor will not be performing any 
        /// data filtering. This works fine for all of the editor controls and with this change achieve optimal performance resulting from not performing unneccessary 
        /// conversions. </p>
        /// <p class="body">You can also perform data formatting only and not type conversion using the <b>FormattedValue</b> property. It determines
        /// how the value of this editor is formatted for display. When null or 
        /// empty string, the value is formatted using ConvertValueToText method. The ConvertValueToText method determines the currently 
        /// assigned editor value formatting based on the type of the value</p>
        /// <p class="body">Since default UltraEditor controls no longer use DataFilter to perform type conversion, if you need to both, use FormattedValue for data formatting 
        /// and use DataFilter for type conversions. Useful example is the UltraMaskedEdit control. Assigning a MaskDataFilter will use data formatting capabilities.
        /// Assigning controls native DataFilter will use it's type conversions. Both cannot be used at the same time. Use one or another to achieve proper behaviour. </p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.EditDataFilterBase"/>
        /// <seealso cref="Infragistics.Win.PopupEditDataFilterBase"/>
        /// <seealso cref="Infragistics.Win.EditAutoCompleteDataFilter"/>
        /// <seealso cref="Infragistics.Win.EditAutoSuggestDataFilter"/>
        [LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
        [DefaultValue(null)]
        public Infragistics.Win.IEditorDataFilter DataFilter
        {
            get
            {
                IEditorDataFilter val;

                val = this.ImageRenderer.DataFilter;

                return val;
            }

            set
            {
                // Both renderers receive the filter, but the getter reads only ImageRenderer.
                // Accessing this property forces both renderers to be created.
                this.ImageRenderer.DataFilter = value;
                this.ImageRendererExternal.DataFilter = value;
            }
        }
        #endregion

		#region About

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[DesignOnly( true )]
		[LocalizedDescription("LD_UltraProgressBar_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		[Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion About

		#region License

		/// <summary>
		/// Returns the cached license for the control.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion License

		#endregion Public Properties

		#region Event Processing

		#region ImageChanged

        /// <summary>
        /// Occurs when the contained image property changes.
        /// </summary>
		[LocalizedDescription("LD_UltraPictureBoxControlAccessibleObject_P_ImageChanged")]
		[LocalizedCategory("LC_Property Changed")]
		public event EventHandler ImageChanged
		{
			add{ this.Events.AddHandler( UltraPictureBox.EVENT_IMAGECHANGED, value ); }
			remove{ this.Events.RemoveHandler( UltraPictureBox.EVENT_IMAGECHANGED, value ); }
		}

		private static readonly object EVENT_IMAGECHANGED = new object( );

        /// <summary>
        /// Fires the <see cref="UltraPictureBox.ImageChanged"/> event.
        /// </summary>
        /// <param name="e">EventArgs</param>
		protected virtual void OnImageChanged( System.EventArgs e )
		{
			EventHandler eventHandler = (EventHandler)this.Events[UltraPictureBox.EVENT_IMAGECHANGED];
			if( eventHandler != null )
				eventHandler( this, e );
		}
		#endregion ImageChanged

		#region Other events

		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event System.EventHandler Enter
		{
			add
			{
				base.Enter += value;
			}
			remove
			{
				base.Enter -= value;
			}
		}
		
		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event System.EventHandler Leave
		{
			add
			{
				base.Leave += value;
			}
			remove
			{
				base.Leave -= value;
			}
		}

		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event KeyEventHandler KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}
		
		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event KeyEventHandler KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}

		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event KeyPressEventHandler KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}

		#endregion Other events

		#endregion Event Processing

		#region Methods
				
		
		#region OnEditorAccessibleEventOccurred

		/// <summary>
		/// Called when the editor generates an accessibility-related event.
		/// </summary>
		protected internal virtual void OnEditorAccessibleEventOccurred( AccessibleEvents eventId )
		{
			// while we could get called when not created, notify only if the control has been created
			if ( !this.IsHandleCreated )
				return;

			// the only events the control is concerned with are those when the
			// tree is reordered or the value changes so it can raise the appropriate
			// event to the container
			if ( eventId == AccessibleEvents.Reorder || eventId == AccessibleEvents.ValueChange )
				this.AccessibilityNotifyClients( eventId, 0 );
		}

		#endregion OnEditorAccessibleEventOccurred
			
		#region GetPreferredSize

        /// <summary>
        /// Returns the preferred size for this control.
        /// </summary>
        /// <param name="proposedSize">Specifies the proposed size for the control.</param>
        /// <returns>The preferred size.</returns>
		public override System.Drawing.Size GetPreferredSize( System.Drawing.Size proposedSize )
		{
			// The preferred size is cached and only recalculated after DirtyPreferredSize resets
			// it to the (-1,-1) sentinel. The proposedSize argument is ignored, so the result
			// depends only on the image, border, padding and appearance.
			if ( UninitializedSize == this.preferredSize )
				this.preferredSize = this.CalculatePreferredSize( );

            return preferredSize;
		}
		#endregion GetPreferredSize

		#region CalculatePreferredSize

        /// <summary>
        /// Used internally to calculate the preferred size for this control.
        /// </summary>
        /// <returns>The preferred size of the control.</returns>
		private Size CalculatePreferredSize() 
		{
			// When using this from a designer with an embeddable editor owner, we need to
			// pass along a context
			return this.ImageRenderer.GetSize(this.EditorOwner, this, false, true, true);
		}
		#endregion CalculatePreferredSize

		#region DirtyPreferredSize

        /// <summary>
        /// Causes the embeddable element to recalculate its preferred size.
        /// </summary>
		private void DirtyPreferredSize( )
		{
			// The cache is always reset, even before the control is created. Auto-sizing only runs
			// once the control exists, and OnCreateControl applies it then.
			this.preferredSize = UninitializedSize;

			if ( !this.Created )
				return;

            // Setting Size here reads PreferredSize, which goes through GetPreferredSize and
            // recalculates the value that was just invalidated.
            if ( this.AutoSize )
                this.ApplyAutoSize();
		}
        #endregion DirtyPreferredSize

		#region ApplyAutoSize

        /// <summary>
        /// Applies autosizing (if enabled), or uses the assigned sizing.
        /// </summary>
		private void ApplyAutoSize ( ) 
		{
			// Auto-sizing is skipped when there is nothing to show: Image is null or DBNull (as a
			// data binding can supply) and no DefaultImage is set. In that case the control keeps
			// its current size instead of collapsing to an empty preferred size.
			if ( ( this.Image == null || this.Image is System.DBNull ) &&
                this.DefaultImage == null)
				return;

			this.Size = this.PreferredSize;
		}
		#endregion ApplyAutoSize

		#region "Private Properties"
		
		#region HasImageRenderer

		/// <summary>
		/// Returns true if the control's ImageRenderer property has been instantiated
		/// </summary>
		protected bool HasImageRenderer
		{
			get
			{
				return null != this.imageRenderer;
			}		
		}

		#endregion HasImageRenderer

		#region HasImageRendererExternal

		/// <summary>
		/// Returns true if the control's ImageRendererExternal property has been instantiated
		/// </summary>
		protected bool HasImageRendererExternal
		{
			get
			{
				return null != this.imageRendererExternal;
			}		
		}

		#endregion HasImageRendererExternal

		#region ImageRenderer
		
		/// <summary>
		/// Returns a reference, to an EmbeddableImageRenderer object which is used for 
		/// rendering/serializing purposes. The object is created lazily. Don't use it for 
		/// editor's embeddable element rendering. Use downcast of <see cref="Editor"/>
		/// property to <see cref="EmbeddableEditorBase"/> for that instead. The editor is 
		/// downcasted to EmbeddableEditorBase to prevent serialization.
		/// </summary>
		/// <seealso cref="Editor"/>
		protected internal EmbeddableImageRenderer ImageRenderer
		{
			get
			{
				if ( null == this.imageRenderer )
				{
					// pass in the EditorOwner into ImageRenderer instead of the editor itself
					this.imageRenderer = new EmbeddableImageRenderer( this.EditorOwner );

					this.InitializeEditor( this.imageRenderer );
				}
				return this.imageRenderer;
			}		
		}

		#endregion ImageRenderer

		#region ImageRendererExternal
		
		/// <summary>
		/// Returns a reference, to an EmbeddableImageRenderer object which is used for the 
		/// rendering purposes. The object is created lazily. Don't use it for editor's embeddable 
		/// element rendering. Use downcast of <see cref="Editor"/> property to 
		/// <see cref="EmbeddableEditorBase"/> for that instead. The editor is downcasted to 
		/// EmbeddableEditorBase to prevent serialization.
		/// </summary>
		/// <seealso cref="Editor"/>		
		protected internal EmbeddableImageRenderer ImageRendererExternal
		{
			get
			{
				if ( null == this.imageRendererExternal )
				{
					// pass in the EditorOwner into ImageRenderer instead of the editor itself
					this.imageRendererExternal = new EmbeddableImageRenderer( this.EditorOwner );

					this.InitializeEditor( this.imageRendererExternal );
				}
				return this.imageRendererExternal;
			}		
		}
		#endregion ImageRendererExternal

		#region EditorOwner
		/// <summary>
		/// Returns a reference, to an editor owner object which is 
		/// implements methods required by the editor.
		/// </summary>
		protected internal virtual UltraPictureBoxEmbeddableEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new UltraPictureBoxEmbeddableEditorOwner( this );

				return this.editorOwner;
			}
		}
		#endregion EditorOwner

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the delegate for the property change notifications on sub objects
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
				{
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );
				}

				return this.subObjectPropChangeHandler;

			}
		}

		#endregion SubObjectPropChangeHandler

		#endregion "Private Properties"

		#region CreateUIAutomationProvider

		internal class UltraPictureBoxUIAutomationStub : EditorControlUIAProviderStub
		{
			internal UltraPictureBoxUIAutomationStub(
				UltraPictureBox ultraPictureBox,
				EmbeddableEditorBase editor,
				EmbeddableEditorOwnerBase editorOwner )
				: base( ultraPictureBox, editor, editorOwner )
			{
				//	noop
			}

			private UltraPictureBox UltraPictureBox
			{
				get
				{
					return this.UltraControl as UltraPictureBox;
				}
			}
		}


        /// <summary>
        /// Used to get an instance of the control's UI automation provider
        /// </summary>
        /// <param name="context">- the element that is to be accessed for UI automation</param>
		protected override IRawElementProviderFragment CreateUIAutomationProvider( object context )
		{
			// Only the control itself gets the cached picture-box stub, which is built around
			// ImageRenderer. Any other context is handled by the base class.
			if( context == this )
			{
				if( this.ultraPictureBoxUIAutomationStub == null)
				{
					this.ultraPictureBoxUIAutomationStub = new UltraPictureBoxUIAutomationStub( this, this.ImageRenderer, this.EditorOwner );
				}

				return this.ultraPictureBoxUIAutomationStub.Provider;
			}
			else
			{
				return base.CreateUIAutomationProvider( context );
			}
		}

		#endregion //CreateUIAutomationProvider

        #endregion Methods


        #region EditorOwner Class

		/// <summary>
		/// Needed only for image rederer. Text editor cannot be derived from because of weird painting performed
		/// by the picturebox in OnPaint (also it's overriding the OnPaint). So this editor is needed only to provide the 
		/// impl for the embeddable editor owner.
		/// </summary>
		protected internal class UltraPictureBoxEmbeddableEditorOwner : EmbeddableEditorOwnerBase
		{
			private UltraPictureBox control;

			#region Constructor
			/// <summary>
			/// The default constructor
			/// </summary>
			/// <param name="pictureBox"></param>		
			public UltraPictureBoxEmbeddableEditorOwner( UltraPictureBox pictureBox )
			{
				this.control = pictureBox;
			}

			#endregion // Constructor

			#region Control

			/// <summary>
			/// Returns the control object
			/// </summary>
			public UltraPictureBox Control
			{
				get
				{
					return this.control;
				}
			}

		  	#endregion // Control

			#region DesignMode

			/// <summary>
			/// Returns true if the control is in design mode
			/// </summary>
			public override bool DesignMode
			{
				get
				{
					return this.control.DesignMode;
				}
			}

			#endregion //DesignMode

			#region GetEditor

			/// <summary>
			/// Returns the EmbeddableEditorBase that is associated with the passed in context 
			/// </summary>
			public override EmbeddableEditorBase GetEditor(object ownerContext )
			{
				// The owner context is ignored; the control has only one measuring and rendering
				// editor.
				return this.control.ImageRenderer;
			}

			#endregion 

			#region GetValue
			/// <summary>
			/// Returns the value that is associated with the passed in context
			/// </summary>
			public override object GetValue(object ownerContext)
			{
				// The renderer is given ImageResolved, so DefaultImage is drawn whenever Image is
				// null.
				return this.control.ImageResolved;
			}

			#endregion GetValue

			#region ResolveAppearance
            /// <summary>
            /// Called to resolve the appearance and requested properties to be used when rendering an <see cref="EmbeddableUIElementBase"/>
            /// </summary>
            /// <param name="ownerContext">The owner context that is applicable to the editor owner.</param>
            /// <param name="appearance">The appearance object that is being modified.</param>
            /// <param name="requestedProps">The appearance properties that are still to be resolved.</param>
            /// <param name="area">The EmbeddableEditorArea to resolve for.</param>
            /// <param name="hotTracking">Indicates whether resolution should apply any properties associated with hot tracking.</param>
            /// <param name="customArea">String for a custom area passed along to EmbeddableUIElement.GetContext method.</param>
            /// <returns>Returns true if all requestedProps have been resolved; otherwise false.</returns>
			public override bool ResolveAppearance(
				object ownerContext,
                ref AppearanceData appearance,
                ref AppearancePropFlags requestedProps,
				EmbeddableEditorArea area,
				bool hotTracking,
                string customArea)
			{
				if (area == EmbeddableEditorArea.Default)
				{
                    // Resolution order: the hot-tracked style (if any style is used and the
                    // control is hot-tracking), then the style before, then the control's
                    // Appearance, then the style after. Earlier sources win, because each one
                    // clears the flags it resolved from requestedProps.
                    Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.control);
                    Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetMainRole(this.control );

					if ( ( order.UseStyleBefore || order.UseStyleAfter ) && role != null && StyleUtils.IsHottracking(this.control ) )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.MouseOver );

					if (order.UseStyleBefore && role != null)
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

					if (this.Control.HasAppearance && order.UseControlInfo )
						this.Control.Appearance.MergeData( ref appearance, ref requestedProps );

					if ( order.UseStyleAfter && role != null )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

					// Default to the TopCenter image alignment when these
					// values are unresolved
					//
					if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
						 !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
					{
						appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
						requestedProps &= ~AppearancePropFlags.ImageHAlign;
					}

					if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
						 !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) )
					{
						appearance.ImageVAlign = Infragistics.Win.VAlign.Top;
						requestedProps &= ~AppearancePropFlags.ImageVAlign;
					}

				}
				return base.ResolveAppearance(
					ownerContext,
					ref appearance,
					ref requestedProps,
					area,
					hotTracking,
                    customArea);
			}

			#endregion

			#region GetEditorElement

		    /// <summary>
		    /// Returns the embeddable element of the editor within the control.
		    /// </summary>
		    /// <param name="ownerContext">The owner context that is applicable to the editor owner.</param>
		    public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		    {
		        // The embeddable element is looked up in the element tree each time, so null is
		        // returned until the main element exists.
		        UIElement mainUIElement = ((IUltraControlElement)this.control).MainUIElement;
		        if (mainUIElement == null)
		            return null;

		        return  mainUIElement.GetDescendant(typeof (EmbeddableUIElementBase)) as EmbeddableUIElementBase;
		    }

		    #endregion //GetEditorElement
			
			#region GetBorderStyle

            /// <summary>
            /// Returns the border style of the editor
            /// </summary>
            /// <param name="ownerContext">The owner context that is applicable to the editor owner.</param>
            /// <param name="borderStyle">The border style of the editor.</param>
            /// <returns>True if we want to explicitly specify a border style. False if we want editor's embeddable ui element to use its default border storke.</returns>
			public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
			{
                // Use the resolved value of the control's border style.
				//
				borderStyle = this.control.BorderStyleResolved;

				// Returning true forces the renderer to use the control's resolved border style,
				// where Default resolves to None.
				return true;
			}
			#endregion GetBorderStyle

            #region UltraPictureBox Enhancements

            #region GetImageTransparentColor

            /// <summary>
            /// Returns the desired transparent color to use when rendering images.
            /// </summary>
            /// <param name="ownerContext">The owner context that is applicable to the editor owner.</param>
            /// <returns>Returns a valid color if transparency should be used; otherwise returns Color.Empty to suppress this feature.</returns>
            public override System.Drawing.Color GetImageTransparentColor(object ownerContext)
            {
                return this.control.ImageTransparentColorResolved;
            }
            #endregion GetImageTransparentColor

            #region GetPadding

            /// <summary>
            /// Returns the size of the padding in (x and y directions) around the image.
            /// </summary>
            /// <param name="ownerContext">The owner context that is applicable to the editor owner.</param>
            /// <param name="size">Returns the padding size to use.</param>
            /// <returns>True if an explicit padding may be used; false otherwise</returns>
            public override bool GetPadding(object ownerContext, out Size size)
            {
                size = this.control.Padding;
                // Padding is always reported as explicit, including the default of 0,0.
                return true;
            }
            #endregion GetPadding

            #region GetControl

            /// <summary>
            /// Returns the parent control object for this editor.
            /// </summary>
            /// <param name="ownerContext">The owner context that is applicable to the editor owner.</param>
            /// <returns>The control that owns this editor.</returns>
            public override Control GetControl(object ownerContext)
            {
                return this.control;
            }
            #endregion // GetControl

            #region AccessibilityNotifyClients
            /// <summary>
            /// Notifies any accessibility client applications about the event.
            /// </summary>
            /// <param name="ownerContext">The owner context that is applicable to the editor owner.</param>
            /// <param name="eventId">Identifies the event that occurred.</param>
            public override void AccessibilityNotifyClients(object ownerContext, System.Windows.Forms.AccessibleEvents eventId)
            {
                this.control.OnEditorAccessibleEventOccurred(eventId);
            }
            #endregion //AccessibilityNotifyClients
            #endregion //UltraPictureBox Enhancements
        }


		#endregion  // EditorOwner Class

		#region UltraPictureBoxControlAccessibleObject Class

        /// <summary>
        /// AccessibleObject class for the control. Can be overridden on the control to provide a different implementation
        /// of the AccessibleObject by overriding the <see cref="UltraControlBase.CreateAccessibilityInstance"/> method 
        /// and having it return a differentAccessibleObject instance.
        /// </summary>
		protected class UltraPictureBoxControlAccessibleObject : ControlAccessibleObject
		{
			#region Private Members

			private AccessibleObject editor;

			#endregion //Private Members

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraPictureBox.UltraPictureBoxControlAccessibleObject"/> class.
			/// </summary>
			/// <param name="ownerControl">The <see cref="UltraPictureBox"/> that 
			/// provide accessibility information for.</param>
			public UltraPictureBoxControlAccessibleObject( UltraPictureBox ownerControl ) : base( ownerControl )
			{
			}
			#endregion //Constructor

			#region Role
		    /// <summary>
		    /// Gets the role of this accessible object.
		    /// </summary>
		    public override AccessibleRole Role
		    {
		        get
		        {
		            // An explicitly set AccessibleRole wins. Otherwise the role of the renderer's
		            // accessible object is used, since it is always child 0.
		            if (this.Owner.AccessibleRole != AccessibleRole.Default)
		                return this.Owner.AccessibleRole;

		            if (this.GetChildCount() > 0)
		                return this.GetChild(0).Role;

		            return base.Role;
		        }
		    }
		    #endregion //Role

			#region GetChild

			/// <summary>
			/// Gets the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">The zero-based index of the child.</param>
			/// <returns>The accessible child.</returns>
			public override AccessibleObject GetChild( int index )
			{
				// The renderer's accessible object is created on first request and reused
				// afterwards. Any other index goes to the base implementation.
				if ( index == 0 )
				{
					if ( this.editor == null )
					{
						UltraPictureBox ownerControl = (UltraPictureBox)this.Owner;
						this.editor = 
							ownerControl.ImageRenderer.CreateAccessibilityInstance( 
								this,
								ownerControl.EditorOwner,
								ownerControl );
					}
					return this.editor;
				}

				return base.GetChild( index );	
			}
			#endregion //GetChild

			#region GetChildCount
		    /// <summary>
		    /// Gets the number of children for the control.
		    /// </summary>
		    /// <returns></returns>
		    public override int GetChildCount()
		    {
		        // This always reports exactly one child, the image renderer's accessible object.
		        return 1;
		    }
		    #endregion //GetChildCount
		}
		#endregion //UltraPictureBoxControlAccessibleObject Class
	}
}
