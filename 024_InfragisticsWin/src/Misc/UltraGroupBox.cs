using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Automatically resizes to fit the size of a text label and can serve as the parent for a group of controls.
	/// </summary>
	[ToolboxBitmap( typeof( ControlBase ), "ToolboxBitmaps.CLR2.UltraGroupBox.png" )]
	[Infragistics.Shared.UltraLicenseAttribute( "UltraGroupBox" )]
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
	[DesignerAttribute( "Infragistics.Win.Misc.Design.UltraGroupBoxDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
	[DefaultProperty( "ViewStyle" )]
	[LocalizedDescription( "LD_UltraGroupBox" )]
	public class UltraGroupBox : UltraControlBase, IUltraLicensedComponent, ISupportInitialize
	{
		#region Private Members

		private AppearanceHolder appearanceHolder;
		private GroupBoxCaptionAlignment captionAlignment;
		private AppearanceHolder contentAreaAppearanceHolder;
		private GroupBoxBorderStyle contentAreaBorderStyle;
		private Margins contentPadding;
		private UltraGroupBoxUIElement controlElement;
		private AppearanceHolder headerAppearanceHolder;
		private UIElementBorderStyle headerBorderStyle;
		private GroupBoxHeaderPosition headerPosition;
		private bool isInitializing;
		internal UltraLicense license;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private GroupBoxVerticalTextOrientation verticalTextOrientation;
		private GroupBoxViewStyle viewStyle;
		private bool suppressExpansionEvents;
		private bool isResizing;
		private bool isDocking;
		private GroupBoxViewStyle lastResolvedViewStyle;
		private bool useMnemonic = true;
		private bool wrapText = true;
		private Color backColorInternal = Color.Empty;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraGroupBox"/>
		/// </summary>
		public UltraGroupBox()
		{
			this.license = Utilities.ValidateLicense( this.GetType( ), this );
		
			// UserPaint, AllPaintingInWmPaint and DoubleBuffer together let the element tree paint
			// the whole control in one buffered pass. ResizeRedraw repaints when the size changes,
			// because borders and header depend on the size.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.DoubleBuffer, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );

			// We must set the ContainerControl style so that we
			// can docked child controls to member elements
			this.SetStyle( ControlStyles.ContainerControl, true );
			// The box itself never takes focus; tabbing and mnemonics go to its children.
			this.TabStop = false;
			this.SetStyle( ControlStyles.Selectable, false );
		}

		#endregion

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance associated to the <see cref="UltraGroupBox"/>.
		/// </summary>
		/// <remarks>
		/// This appearance object provides the default settings for the 
		/// group box (i.e. border color, textual properties, etc.). Note that 
		/// when a non default view style is used, that appearance may take
		/// precedence over this appearance.
		/// </remarks>
		[LocalizedDescription( "LD_UltraGroupBox_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance creates a holder. HasAppearance is used wherever the code
				// must not allocate one.
				if ( this.appearanceHolder == null )
					this.appearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// A value that GroupBoxUtil decides need not be applied leaves the holder and the
				// notification untouched.
				if ( !GroupBoxUtil.ShouldUseNewAppearance( this.appearanceHolder, value ) )
					return;

				// The holder is created lazily and wired to SubObjectPropChangeHandler, so edits
				// to the appearance's own properties reach OnSubObjectPropChanged.
				if ( this.appearanceHolder == null )
					this.appearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				this.appearanceHolder.Appearance = value;
                
                this.NotifyPropChange(GroupBoxPropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Returns true if the Appearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasAppearance
		{
			// True only when a holder exists and it holds an appearance, so a getter-created but
			// unused holder does not count.
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Called to determine if the Appearance should be persisted.
		/// </summary>
		/// <returns>True if the appearance should be serialized false otherwise.</returns>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets Appearance to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			// With no appearance, nothing is reset and no notification is raised.
			if ( !this.HasAppearance )
				return;

			this.appearanceHolder.Reset();

			if ( this.UIElement != null )
				this.UIElement.DirtyChildElements( true );

			this.RefreshPanel();

            this.NotifyPropChange(GroupBoxPropertyIds.Appearance);
		}

		#endregion //Appearance

		#region BackgroundImage

		/// <summary>
		/// Not implemented in this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override System.Drawing.Image BackgroundImage
		{
			// Always returns null and ignores assignment, so the designer never writes a
			// background image.
			get
			{
				// return nothing here to cause design time serialization help
				return null;
			}
			set
			{
			}
		} 

		#endregion //BackgroundImage

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_BorderStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( GroupBoxBorderStyle.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public GroupBoxBorderStyle BorderStyle
		{
			get
			{
				return this.contentAreaBorderStyle;
			}

			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxBorderStyle ), value );

				if ( this.contentAreaBorderStyle == value )
					return;

                this.contentAreaBorderStyle = value;

				// During initialisation only the field is stored; EndInit performs the deferred
				// sizing.
				if ( !this.isInitializing )
				{
					// A collapsed expandable box must have its size recomputed because the border
					// changes its collapsed height. An expanded or plain box only needs its
					// elements rebuilt.
					if ( !this.IsExpanded )
						this.RefreshControlSize();
					else
					{
						this.ControlUIElement.DirtyChildElements( true );
						this.ControlUIElement.VerifyChildElements( true );
					}

					this.PerformLayout( );
				}

                this.NotifyPropChange(GroupBoxPropertyIds.BorderStyle);
			}
		}

		/// <summary>
		/// Gets the border style after resolution.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual GroupBoxBorderStyle BorderStyleResolved
		{
			get
			{
				// An explicit style, from either the property or the application style, is
				// returned unchanged. Only Default is mapped from the view style.
				GroupBoxBorderStyle resolved = this.BorderStyleUnresolved;

				if ( GroupBoxBorderStyle.Default != resolved )
					return resolved;

				// A view style not listed here leaves the result as Default, which BorderWidth
				// treats as 0.
				switch ( this.ViewStyleResolved )
				{
					case GroupBoxViewStyle.Office2000:
						resolved = GroupBoxBorderStyle.Rectangular3D;
						break;
					case GroupBoxViewStyle.Office2003:
					case GroupBoxViewStyle.VisualStudio2005:
						resolved = GroupBoxBorderStyle.RectangularSolid;
						break;
					case GroupBoxViewStyle.Office2007:
					case GroupBoxViewStyle.XP:
						resolved = GroupBoxBorderStyle.Rounded;
						break;
				}

				return resolved;
			}
		}

		#endregion //BorderStyle

		#region CaptionAlignment

		/// <summary>
		/// Returns or sets the caption alignment
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_CaptionAlignment" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( GroupBoxCaptionAlignment.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public GroupBoxCaptionAlignment CaptionAlignment
		{
			get
			{
                return this.captionAlignment;
			}

			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxCaptionAlignment ), value );

				if ( this.captionAlignment == value )
					return;

				this.captionAlignment = value;

				if ( !isInitializing )
				{
					this.ControlUIElement.DirtyChildElements( true );
				}
                this.NotifyPropChange(GroupBoxPropertyIds.CaptionAlignment);
			}
		}

		#endregion //CaptionAlignment	

		#region ContentAreaAppearance

		/// <summary>
		/// Returns or sets the appearance associated to the <see cref="UltraGroupBox"/>'s content area.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_ContentAreaAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase ContentAreaAppearance
		{
			get
			{
				if ( this.contentAreaAppearanceHolder == null )
					this.contentAreaAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.contentAreaAppearanceHolder.Appearance;
			}

			set
			{
				if ( !GroupBoxUtil.ShouldUseNewAppearance( this.contentAreaAppearanceHolder, value ) )
					return;

				if ( this.contentAreaAppearanceHolder == null )
					this.contentAreaAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				this.contentAreaAppearanceHolder.Appearance = value;
                
                this.NotifyPropChange(GroupBoxPropertyIds.ContentAreaAppearance);
			}
		}

		/// <summary>
		/// Returns true if the ContentAreaAppearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasContentAreaAppearance
		{
			get { return this.contentAreaAppearanceHolder != null && this.contentAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Called to determine if the ContentAreaAppearance should be persisted.
		/// </summary>
		/// <returns>True if the appearance should be serialized false otherwise.</returns>
		protected bool ShouldSerializeContentAreaAppearance()
		{
			return this.HasContentAreaAppearance && this.contentAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets ContentAreaAppearance to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetContentAreaAppearance()
		{
			if ( !this.HasContentAreaAppearance )
				return;

			this.contentAreaAppearanceHolder.Reset();

			if ( this.UIElement != null )
				this.UIElement.DirtyChildElements( true );

			this.RefreshPanel();

            this.NotifyPropChange(GroupBoxPropertyIds.ContentAreaAppearance);
		}

		#endregion //ContentAreaAppearance	

		#region ContentPadding

		/// <summary>
		/// Placeholder for area outside the border. This mostly effects the available display area of the control.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_ContentPadding" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Margins ContentPadding
		{
			get
			{
				// The padding is created on first read and hooked up once.
				// ShouldSerializeContentPadding and ResetContentPadding therefore always see a
				// non-null object.
				if ( this.contentPadding == null )
				{
					this.contentPadding = CreateDefaultContentPadding( );
					this.contentPadding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.contentPadding;
			}
		}

		/// <summary>
		/// Called to determine if the ContentPadding should be persisted.
		/// </summary>
		/// <returns>True if the padding should be serialized false otherwise.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeContentPadding( )
		{
			return this.ContentPadding.ShouldSerialize( );
		}

		/// <summary>
		/// Resets ContentPadding to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetContentPadding( )
		{
			// The getter never returns null, so this check always passes.
			if (this.ContentPadding != null)
            {
				this.ContentPadding.Reset( );

                if ( null != this.UIElement )
                    this.UIElement.DirtyChildElements( true );
            }
		}

		#endregion // ContentPadding

		#region DefaultSize

		/// <summary>
		/// Returns the control's default size.
		/// </summary>
		protected override Size DefaultSize
		{
			get 
			{ 
				return new Size( 200, 110 );
			}
		}

		#endregion //DefaultSize

		#region DisplayRectangle

		/// <summary>
		/// Gets the display rectangle for the control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Rectangle DisplayRectangle
		{
			get
			{
				// Before the element exists there is nothing to measure, so the whole client area
				// is reported.
				if ( this.UIElement == null )
					return this.ClientRectangle;

				// Verifies the element tree first, so the background and header rects read below
				// come from the current layout.
				this.UIElement.VerifyChildElements( );

				// Start with the rect from the element
				//
				Rectangle rect = this.UIElement.ContentArea.BackgroundElem.Rect;

				// Step 1:
				// Determine the margins created by the borders
				//
				bool headerIsTop = this.HeaderIsOnTop;
				bool headerIsBottom = this.HeaderIsOnBottom;
				bool headerIsLeft = this.HeaderIsOnLeft;
				// Right is inferred as the remaining case, so any position that is not top, bottom
				// or left is treated as right.
				bool headerIsRight = !headerIsTop && !headerIsBottom && !headerIsLeft;
				bool headerIsOutsideBorder = this.HeaderIsOutsideBorder;
				bool headerIsVertical = headerIsLeft || headerIsRight;
				bool headerWillBePositionedHorizontal = !headerIsVertical;

				int borderWidth = this.BorderWidth;
				int topMargin = 0;
				int leftMargin = 0;
				int bottomMargin = 0;
				int rightMargin = 0;

				// Step 1a:
				// Header only borders are on the side of the header.
				//
				if ( this.BordersAreHeaderOnly )
				{
					if (headerIsTop)
						topMargin = borderWidth;
					else if (headerIsRight)
						rightMargin = borderWidth;
					else if ( headerIsBottom )
						bottomMargin = borderWidth;
					else
						leftMargin = borderWidth;

				}

				// Step 1b:
				// Use parallel border style for side by side borders
				//
				else if ( this.BordersAreParallel )
				{
					if (headerWillBePositionedHorizontal)
					{
						topMargin = borderWidth;
						bottomMargin = borderWidth;
					}
					else
					{
						rightMargin = borderWidth;
						leftMargin = borderWidth;
					}
				}

				// Step 1c:
				// Non-parallel, rectangular border styles consume a large margin
				//
				else if ( this.BordersAreRectangular || GroupBoxBorderStyle.Rounded == this.BorderStyleResolved )
				{
					topMargin = borderWidth;
					bottomMargin = borderWidth;

					// there's a 3D offset inherent in the Rectangular3D renderer
					if ( this.BorderStyleResolved == GroupBoxBorderStyle.Rectangular3D )
						bottomMargin++;

					rightMargin = borderWidth;
					leftMargin = borderWidth;
				}

				// Step 2:
				// Apply the border margins
				//
                Margins margins = new Margins(leftMargin, topMargin, rightMargin, bottomMargin, false);

				// For 3D border styles remove 1 pixel so that the border collides with the shadow.
				if ( this.BorderStyleResolved == GroupBoxBorderStyle.Header3D
					|| this.BorderStyleResolved == GroupBoxBorderStyle.Parallel3D
					|| this.BorderStyleResolved == GroupBoxBorderStyle.Rectangular3D )
				{
					// The check keeps the bottom margin from going negative when no bottom border
					// was set, for example with a top header-only style.
					if ( 0 < margins.Bottom )
						margins.Bottom -= 1;
				}

				// The RectangularInset and RectangularRaised styles only use a fixed margin.
				//
				if ( this.BorderStyleResolved == GroupBoxBorderStyle.RectangularInset
					|| this.BorderStyleResolved == GroupBoxBorderStyle.RectangularRaised )
				{
					// This replaces every margin computed above, leaving only a 1 pixel right
					// inset for these two styles, even though BorderWidth reports 2 for them.
					margins = new Margins( 0, 0, 1, 0, false );
				}

				rect = margins.AdjustRect( rect, false );

				// Only contract the display rect by the header's rect if the header
				// is not outside the border.
				//
				if ( !headerIsOutsideBorder )
				{
					// Determine if there is space taken up because of the position of the header
					Point rectLocation = rect.Location;
					Size rectSize = rect.Size;
					Rectangle headerRect = this.UIElement.Header.Rect;

					// Adjust the rect to compensate for the header layout
					//
					if ( headerWillBePositionedHorizontal )
					{
						if ( headerIsTop )
						{
							// Move the content rect down as needed.
							//
							rectLocation.Y = Math.Max( headerRect.Bottom, rectLocation.Y );
							// The height shrinks by exactly the amount the top moved down, so the
							// bottom edge stays put.
							rectSize.Height -= rectLocation.Y - rect.Top;
						}
						else if ( headerRect.Top < rect.Bottom )
							rectSize.Height -= rect.Bottom - headerRect.Top;
					}
					else
					{
						if ( headerIsLeft )
						{
							rectLocation.X = Math.Max( headerRect.Right, rectLocation.X );
							rectSize.Width -= rectLocation.X - rect.Left;
						}
						else if ( headerRect.Left < rect.Right )
							rectSize.Width -= rect.Right - headerRect.Left;
					}

					rect = new Rectangle( rectLocation, rectSize );
				}

				// Apply padding
				// 
                rect = this.ContentPadding.AdjustRect(rect, false);

				return rect;
			}
		}

		#endregion //DisplayRectangle	
        
		#region FlatMode

		/// <summary>
		/// Not used in this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool FlatMode
		{
			get
			{
				// Only True counts as flat; false maps back to Default rather than False.
				return UseFlatMode == DefaultableBoolean.True;
			}
			set
			{
				this.UseFlatMode = value ? DefaultableBoolean.True : DefaultableBoolean.Default;
			}
		}
		#endregion FlatMode		

		#region UseFlatMode

		/// <summary>
		/// Not used in this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		new public DefaultableBoolean UseFlatMode
		{
			get { return base.UseFlatMode; }
			set { base.UseFlatMode = value; }
		}

		#endregion UseFlatMode		

		#region HeaderAppearance

		/// <summary>
		/// Returns or sets the appearance associated to the <see cref="UltraGroupBox"/>'s header.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_HeaderAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				if ( this.headerAppearanceHolder == null )
					this.headerAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.headerAppearanceHolder.Appearance;
			}

			set
			{
				if ( !GroupBoxUtil.ShouldUseNewAppearance( this.headerAppearanceHolder, value ) )
					return;

				if ( this.headerAppearanceHolder == null )
					this.headerAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				this.headerAppearanceHolder.Appearance = value;

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderAppearance );
			}
		}

		/// <summary>
		/// Returns true if the HeaderAppearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasHeaderAppearance
		{
			get
			{
				return this.headerAppearanceHolder != null && this.headerAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called to determine if the HeaderAppearance should be persisted.
		/// </summary>
		/// <returns>True if the appearance should be serialized false otherwise.</returns>
		protected bool ShouldSerializeHeaderAppearance()
		{
			return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets HeaderAppearance to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderAppearance()
		{
			if ( !this.HasHeaderAppearance )
				return;

			this.headerAppearanceHolder.Reset( );

			if ( null != this.UIElement )
				this.UIElement.DirtyChildElements( true );
			
            this.NotifyPropChange(GroupBoxPropertyIds.HeaderAppearance);
		}
		#endregion HeaderAppearance		

		#region HeaderBorderStyle
		/// <summary>
		/// Returns or sets the style of the borders around the caption.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_HeaderBorderStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( UIElementBorderStyle.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public UIElementBorderStyle HeaderBorderStyle
		{
			get
			{
				return this.headerBorderStyle;
			}

			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof( UIElementBorderStyle ), value );

				if ( this.headerBorderStyle == value )
					return;

				this.headerBorderStyle = value;

				if ( !isInitializing )
					this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderBorderStyle );

				// Layout runs after the notification, so listeners see the new value before child
				// controls are moved.
				if ( !isInitializing )
					this.PerformLayout();
			}
		}

		/// <summary>
		/// Gets the border style after resolution.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle HeaderBorderStyleResolved
		{
			get
			{
				UIElementBorderStyle resolved = this.HeaderBorderStyleUnresolved;

				GroupBoxViewStyle viewStyle = this.ViewStyleResolved;

				if ( GroupBoxViewStyle.VisualStudio2005 == viewStyle
					|| GroupBoxViewStyle.Office2003 == viewStyle )
				{
					AppearanceData resolvedAppearance = new AppearanceData( );
					// For the Office2003 and VisualStudio2005 styles, the header border is decided
					// before HeaderBorderStyle is consulted, so an explicit setting is ignored
					// there. The border is None only when the text is empty and there is no image,
					// and Solid otherwise. Whitespace-only text still counts as a caption here.
					if ( null != this.Text && this.Text == string.Empty && Size.Empty == this.UIElement.DetermineImageSize( this, ref resolvedAppearance ) )
						return UIElementBorderStyle.None;
					else
						return UIElementBorderStyle.Solid;
				}

				// For the other styles an explicit value wins; Default then maps to None for
				// Office2000, Office2007 and XP.
				if ( UIElementBorderStyle.Default != resolved )
					return resolved;

				switch ( viewStyle )
				{
					case GroupBoxViewStyle.Office2000:
                    case GroupBoxViewStyle.Office2007:
					case GroupBoxViewStyle.XP:
						resolved = UIElementBorderStyle.None;
						break;
				}

				return resolved;
			}
		}
		#endregion HeaderBorderStyle

		#region HeaderPosition

		/// <summary>
		/// Returns a bit field that indicates the position of the header on the <see cref="UltraGroupBox"/>.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_HeaderPosition" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( GroupBoxHeaderPosition.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public GroupBoxHeaderPosition HeaderPosition
		{
			get
			{
				return this.headerPosition;
			}

			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxHeaderPosition ), value );

				if ( this.headerPosition == value )
					return;

				this.headerPosition = value;

				// The cache is dropped even during initialisation, so the Resolved properties
				// reflect the new position immediately.
				StyleUtils.DirtyCachedPropertyVals( this );

				if ( !this.isInitializing )
				{
					if ( !this.IsExpanded )
						this.RefreshControlSize( );
					else
					{
						this.ControlUIElement.DirtyChildElements( true );
						this.ControlUIElement.VerifyChildElements( true );
					}
				}

				this.NotifyPropChange( GroupBoxPropertyIds.HeaderPosition );

				if ( !this.isInitializing )
					this.PerformLayout( );
			}
		}

		/// <summary>
		/// Returns the position of the header on the <see cref="UltraGroupBox"/> as a <see cref="GroupBoxHeaderPosition"/> after it has gone through property resolution.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual GroupBoxHeaderPosition HeaderPositionResolved
		{
			get
			{
				// Same rule as for the border: only Default is derived from the view style.
				// Office2007 puts the header inside the border; the other styles put it on the
				// border.
				GroupBoxHeaderPosition resolved = this.HeaderPositionUnresolved;

				if ( GroupBoxHeaderPosition.Default != resolved )
					return resolved;

				switch ( this.ViewStyleResolved )
				{
                    case GroupBoxViewStyle.Office2007:
					    resolved = GroupBoxHeaderPosition.TopInsideBorder;
						break;

					case GroupBoxViewStyle.Office2000:
					case GroupBoxViewStyle.Office2003:
					case GroupBoxViewStyle.VisualStudio2005:
					case GroupBoxViewStyle.XP:
						resolved = GroupBoxHeaderPosition.TopOnBorder;
						break;
				}

				return resolved;
			}
		}
		#endregion HeaderPosition

		#region SupportThemes

		/// <summary>
		/// Not used in this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool SupportThemes { get { return false; } set { } }

		#endregion //SupportThemes	

		#region TabStop

		/// <summary>
		/// Indicates if tapping to this control is supported. Not used in this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue( false )]
		new public bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }

		#endregion //TabStop
		
		#region Text

		/// <summary>
		/// Returns or sets the Text property value
		/// </summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}

			set 
			{
				// Setting the same text returns early, which skips both the rebuild and the
				// notification.
				if ( value == this.Text )
					return;

				base.Text = value;

				// Verifying straight after dirtying rebuilds the header now, so PerformLayout
				// measures the new caption size.
				if ( !this.isInitializing && null != this.UIElement )
				{
					this.UIElement.DirtyChildElements( true );
					this.UIElement.VerifyChildElements( true );
					this.PerformLayout( );
				}

                this.NotifyPropChange(GroupBoxPropertyIds.Text);
			}
		}

		#endregion //Text		

		#region UIElement

		/// <summary>
		/// Returns the main element (contains all other elements) of this control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGroupBoxUIElement UIElement
		{
			get
			{
				return this.ControlUIElement as UltraGroupBoxUIElement;
			}
		}
		#endregion UIElement		

		#region UseMnemonic

		/// <summary>
		/// Indicates whether the header property processes a mnemonic.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the UseMnemonic property is true, using the ampersand character (&amp;) 
		/// in the window text property of the header sets the hot key to the character
		/// that follows the ampersand.</p>
		/// </remarks>
		[LocalizedDescription( "LD_UltraGroupBox_P_UseMnemonic" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( true )]
		public bool UseMnemonic
		{
			get
			{
				return this.useMnemonic;
			}

			set
			{
				if (this.useMnemonic == value)
					return;

				this.useMnemonic = value;

				if ( !isInitializing )
					this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( GroupBoxPropertyIds.UseMnemonic );
			}
		}

		#endregion //UseMnemonic

		#region UseOsThemes

		/// <summary>
		/// Not used in this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public DefaultableBoolean UseOsThemes { get { return DefaultableBoolean.Default; } set { } }

		#endregion //UseOsThemes		

		#region VerticalTextOrientation

		/// <summary>
		/// Returns or sets the text orientation for the caption when positioned vertically on the left or right.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_VerticalTextOrientation" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( GroupBoxVerticalTextOrientation.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public GroupBoxVerticalTextOrientation VerticalTextOrientation
		{
			get
			{
				return this.verticalTextOrientation;
			}

			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxVerticalTextOrientation ), value );

				if ( this.verticalTextOrientation == value )
					return;

				this.verticalTextOrientation = value;

				if ( !this.isInitializing )
					this.ControlUIElement.DirtyChildElements( true );
                
                this.NotifyPropChange(GroupBoxPropertyIds.VerticalTextOrientation);
			}
		}
		#endregion VerticalTextOrientation		

		#region ViewStyle

		/// <summary>
		/// Returns or sets a value that determines the overall appearance of the <see cref="UltraGroupBox"/>.
		/// </summary>
		/// <remarks>
		/// View styles determine the overall rendering of the group box. View styles may change
		/// the <see cref="HeaderPosition"/> and <see cref="BorderStyle"/> and <see cref="HeaderBorderStyle"/> to 
		/// achieve the desired effect. The different view styles achieved include:
		/// <p class="body">
		/// Office 2000: Header on the border with a rectangular border style.
		/// <br/>
		/// Office 2003: Header above the content area with the header background color
		/// blending from dark to light. When the header is empty no header border is visible. The 
		/// content area has a lighter background color than the control background color.
		/// </p>
		/// </remarks>
		[LocalizedDescription( "LD_UltraGroupBox_P_ViewStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DefaultValue( GroupBoxViewStyle.Default )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public virtual GroupBoxViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}

			set
			{
				GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxViewStyle ), value );

				if ( this.viewStyle == value )
					return;

				this.viewStyle = value;

				// Unlike HeaderPosition, the cache is left alone during initialisation;
				// OnPropertyChanged clears it when the notification below reaches the base.
				if ( !this.isInitializing )
				{
					StyleUtils.DirtyCachedPropertyVals( this );

					// For the expandable group box, recalculate the size of the control
					// and refresh its panel.
					//
					if ( this is UltraExpandableGroupBox )
					{
						this.RefreshControlSize( );
						UltraExpandableGroupBox expandableGroupBox = (UltraExpandableGroupBox)this;
						if ( null != expandableGroupBox.Panel )
							expandableGroupBox.Panel.Invalidate( );
					}
					else
					{
						this.ControlUIElement.DirtyChildElements( true );
						this.ControlUIElement.VerifyChildElements( true );
						this.PerformLayout( );
					}
				}

                this.NotifyPropChange(GroupBoxPropertyIds.ViewStyle);
			}
		}

		#endregion //ViewStyle

		#region WrapText

		/// <summary>
		/// Determines whether the caption text wraps to multiple lines.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_WrapText" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( true )]
		public bool WrapText
		{
			get
			{
				return this.wrapText;
			}

			set
			{
				if ( this.wrapText == value )
					return;
				
				this.wrapText = value;

				if ( !this.isInitializing )
					this.ControlUIElement.DirtyChildElements( true );
                
                this.NotifyPropChange(GroupBoxPropertyIds.WrapText);
			}
		}

		#endregion //WrapText	

		#region ViewStyleResolved

		/// <summary>
		/// Returns the view style as resolved through the property resolution scheme.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GroupBoxViewStyle ViewStyleResolved
		{
			get
			{
				object value;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.GroupBoxViewStyle, out value ) )
				{
					// The view style is resolved through the application style and cached; XP is
					// the fallback when both the style and the ViewStyle property are Default. The
					// cache is cleared by DirtyCachedPropertyVals, so this branch runs again only
					// after a relevant change.
					value = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.GroupBoxViewStyle, StyleUtils.GetGroupBoxViewStyle( this, StyleUtils.CachedProperty.GroupBoxViewStyle ), this.ViewStyle, GroupBoxViewStyle.Default, GroupBoxViewStyle.XP );

					GroupBoxViewStyle newValue = (GroupBoxViewStyle)value;
					// Comparing with the last resolved value means OnViewStyleChanged fires only
					// when the effective style differs, not on every cache refill. A subclass
					// therefore sees the first resolution as a change from the field's default
					// enum value.
					if ( this.lastResolvedViewStyle != newValue )
					{
						this.OnViewStyleChanged( newValue );

						// The field is updated after the callback, so an override of
						// OnViewStyleChanged that reads lastResolvedViewStyle still sees the
						// previous value.
						this.lastResolvedViewStyle = newValue;
					}
				}

				return (GroupBoxViewStyle)value;
			}
		}

		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="newValue"></param>
		internal virtual void OnViewStyleChanged( GroupBoxViewStyle newValue )
		{
		}
		#endregion //ViewStyleResolved	

		#region CaptionAlignmentResolved

		/// <summary>
		/// Returns the caption alignment as resolved through the property resolution scheme.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GroupBoxCaptionAlignment CaptionAlignmentResolved
		{
			get
			{
				object value;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.GroupBoxCaptionAlignment, out value ) )
				{
					value = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.GroupBoxCaptionAlignment, this.CaptionAlignment, GroupBoxCaptionAlignment.Default, GroupBoxCaptionAlignment.Near );
				}

				return (GroupBoxCaptionAlignment)value;
			}
		}

		#endregion //CaptionAlignmentResolved

		#region BackColorInternal

		/// <summary>
		/// For internal use only -- Use to get or set the BackColor.		
		/// </summary>		
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Color BackColor
		{
			// The getter returns the colour actually in use, which SyncBackColor may have set from
			// the style or appearance rather than from the last assignment.
			get
			{
				return base.BackColor;
			}
			set
			{
				// The base colour is set directly and then recorded in BackColorInternal. That
				// setter re-resolves the colour, so the assigned value can be overridden by the
				// application style or the Appearance.
				base.BackColor = value;

				// BackColorInternal is what is serialised, keeping the user's colour separate from
				// the resolved one that BackColor reports.
				this.BackColorInternal = value;
			}
		}

		/// <summary>
		/// Indicates the internal backcolor.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( typeof( Color ), "" )]
		public Color BackColorInternal
		{
			get
			{
				return this.backColorInternal;
			}
			set
			{
				// An unchanged value is ignored, which also avoids a redundant resolution pass.
				if ( value != this.backColorInternal )
				{
					this.backColorInternal = value;

					this.SyncBackColor();
				}
			}
		}

		#endregion //BackColorInternal

		#region Dock

		/// <summary>
		/// Overridden. Returns or sets whether the control is to be docked to its container.
		/// </summary>
		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
				// The previous value is saved and restored rather than cleared, so nested Dock
				// assignments keep the flag set until the outermost one finishes, even if the base
				// setter throws.
				bool oldDocking = this.isDocking;
				try 
				{
					this.isDocking = true;

					base.Dock = value;
				}
				finally
				{
					this.isDocking = oldDocking;
				}
			}
		}
		#endregion // Dock	

		#region GetPreferredControlSize

		/// <summary>
		/// Gets the preferred size of the control that would need to be set in order to create an area
		/// in which we can display content of specified size.
		/// </summary>
		/// <param name="contentSize"></param>
		/// <returns></returns>
		public Size GetPreferredControlSize( Size contentSize )
		{
			UltraGroupBoxUIElement groupBoxUIElem = this.UIElement;
			// Before the element exists, the content size is returned unchanged, with no border or
			// padding added.
			if ( null == groupBoxUIElem )
				return contentSize;

			GroupBoxHeaderUIElement headerUIElem = groupBoxUIElem.Header;
			GroupBoxContentAreaUIElement contentAreaUIElem = groupBoxUIElem.ContentArea;

			if ( null != headerUIElem && null != contentAreaUIElem )
			{
				// For a header on the border, the border width is subtracted because the border
				// line runs through the header and would otherwise be counted twice.
				if ( this.HeaderIsHorizontal )
				{
					int headerHeight = headerUIElem.Rect.Height;
					if ( this.HeaderIsOnBorder )
						headerHeight -= this.BorderWidth;

					contentSize.Height += headerHeight;
				}
				else
				{
					int headerWidth = headerUIElem.Rect.Width;
					if ( this.HeaderIsOnBorder )
						headerWidth -= this.BorderWidth;

					contentSize.Width += headerWidth;
				}
			}

			// Example: content 100x50, RectangularSolid (width 1) and a top header 20 high on the
			// border. Height is 50+(20-1)+2=71 and width is 100+2=102, plus any ContentPadding.
			contentSize.Width += 2 * this.BorderWidth + this.ContentPadding.Left + this.ContentPadding.Right;
			contentSize.Height += 2 * this.BorderWidth + this.ContentPadding.Top + this.ContentPadding.Bottom;

			return contentSize;
		}
		#endregion // GetPreferredControlSize	

		#region Base Class Overrides

		#region Dispose

		/// <summary>
		/// Releases the resources used by the UltraGroupBox.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Each holder and the padding is unhooked from SubObjectPropChangeHandler before being
			// dropped, so objects shared with other owners no longer call back into this control.
			if ( disposing )
			{
				// unhook appearance property
				if ( this.appearanceHolder != null )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}

				// unhook contentarea appearance property
				if ( this.contentAreaAppearanceHolder != null )
				{
					this.contentAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.contentAreaAppearanceHolder = null;
				}

				// unhook contentpadding property
				if ( this.contentPadding != null && !this.contentPadding.Disposed )
				{
					this.contentPadding.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.contentPadding = null;
				}

				// dispose control UI element
				if ( this.controlElement != null && !this.controlElement.Disposed )
				{
					this.controlElement.Dispose();
					this.controlElement = null;
				}

				// unhook header appearance property
				if ( this.headerAppearanceHolder != null )
				{
					this.headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.headerAppearanceHolder = null;
				}

				// The licence is released last and the field cleared, so the
				// IUltraLicensedComponent.License getter returns null afterwards.
				if ( null != this.license )
				{
					this.license.Dispose( );
					this.license = null;
				}
			}

			// The base is called in both the disposing and the finalizer path.
			base.Dispose(disposing);
		}
		#endregion //Dispose	

		#region OnEnabledChanged

		/// <summary>
		/// Overridden. Called when the enabled state of the control has changed.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> containing event data.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);

			// Rebuilding is skipped before the handle exists or after disposal, because there is
			// nothing on screen to refresh.
			if ( !this.IsDisposed && this.Created && this.UIElement != null )
			{
				// force the element tree to get rebuilt when the enabled state changes
				// so that the proper appearance gets used.
				//
				this.UIElement.DirtyChildElements( true );
				this.UIElement.VerifyChildElements( true );
			}
		}
		#endregion //OnEnabledChanged	
    
		#region OnFontChanged
		/// <summary>
		/// Handles the <see cref="ContainerControl.FontChanged"/> event
		/// </summary>
		/// <param name="e">Event parameters</param>
		protected override void OnFontChanged(EventArgs e)
		{
			// Passes false, so only this level of the tree is dirtied, before the base raises
			// FontChanged.
			if ( this.UIElement != null )
				this.UIElement.DirtyChildElements(false);			

			base.OnFontChanged(e);
		}
		#endregion //OnFontChanged	
    
		#region OnLayout
		/// <summary>
		/// Recalculate element rects when the control is resized or ,if the control's designer has been invoked,
		/// each time PerformLayout is called.
		/// </summary>
		/// <param name="levent">Layout event data</param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			// At design time the whole tree is dirtied on every layout so designer changes show at
			// once; at run time only the top level is dirtied.
			if (this.UIElement != null)			
				this.UIElement.DirtyChildElements( this.DesignMode );
			
			base.OnLayout( levent );
		}
		#endregion //OnLayout

		#region OnResize

		/// <summary>
		/// Handles the <see cref="Control.Resize"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> containing event data.</param>
		protected override void OnResize( EventArgs e )
		{
			// The same save-and-restore pattern as Dock keeps isResizing correct across re-entrant
			// resizes.
			bool oldIsResizing = this.isResizing;
			try
			{
				this.isResizing  = true;

				// Before the handle exists, no layout pass sizes the element, so its rect is set
				// to the client area here. This keeps DisplayRectangle meaningful for controls
				// added before creation.
				if ( !this.Created )
					this.ControlUIElement.Rect = this.ClientRectangle;

				base.OnResize( e );
			}
			finally
			{
				this.isResizing = oldIsResizing;
			}
		}
		#endregion //OnResize	

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property of a sub-object that was cloned has been modified.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property that was modified</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// While initialising, element rebuilds and layout are deferred to EndInit. The
			// property notification below is still raised.
			if ( !this.IsInitializing )
			{
				// This will dirty the element tree and cause it to be rebuilt
				this.UIElement.DirtyChildElements( true );

				// A padding change alters the content rect, so cached style values are dropped and
				// a layout pass repositions child controls.
				if ( propChangeInfo.Source == this.ContentPadding )
				{
					StyleUtils.DirtyCachedPropertyVals( this );
					this.PerformLayout( );
				}

				// If the prop is changed on an appearance object, the refresh the
				// panel if there is one.
				if ( propChangeInfo.Source is AppearanceBase )
					this.RefreshPanel( );
			}

			// The back colour is synced even during initialisation, because the Appearance feeds
			// into SyncBackColor's resolution.
			if ( propChangeInfo.Source is AppearanceBase )
				this.SyncBackColor();

			// The notification is forwarded with the sub-object's own id and trigger, so listeners
			// see the nested change.
			this.NotifyPropChange( propChangeInfo.PropId, propChangeInfo.Trigger );
		}
		#endregion //OnSubObjectPropChanged

		#region OnPropertyChanged

		/// <summary>
		/// Called when a property that has been set (i.e. a property assignment has been made) has been modified.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> containing event data.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
            // Only group-box ids are handled here; any other id passes straight to the base.
            if (e.ChangeInfo.PropId is GroupBoxPropertyIds)
            {
                switch (((GroupBoxPropertyIds)e.ChangeInfo.PropId))
                {
                    case GroupBoxPropertyIds.BorderStyle:
                    case GroupBoxPropertyIds.CaptionAlignment:
                    case GroupBoxPropertyIds.ExpansionIndicator:
                    case GroupBoxPropertyIds.ExpansionIndicatorCollapsed:
                    case GroupBoxPropertyIds.ExpansionIndicatorExpanded:
                    case GroupBoxPropertyIds.HeaderBorderStyle:
                    case GroupBoxPropertyIds.HeaderPosition:
                    case GroupBoxPropertyIds.HotTracking:
                    case GroupBoxPropertyIds.ShowFocus:
                    case GroupBoxPropertyIds.VerticalTextOrientation:
                    case GroupBoxPropertyIds.ViewStyle:
                        // These properties feed the cached resolved values, so the cache is
                        // dropped before the base raises events that may read them.
                        StyleUtils.DirtyCachedPropertyVals(this);
                        break;
                    case GroupBoxPropertyIds.Appearance:
                        // An Appearance replacement can change the resolved back colour.
                        this.SyncBackColor();
                        break;
                }

            }
			// Call the base to raise events
			//
			base.OnPropertyChanged( e );
		}
		#endregion //OnPropertyChanged	

		#region ProcessMnemonic
		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode"></param>
		/// <returns>True if the mnemonic was processed, false otherwise.</returns>
		/// <remarks>
		/// <p class="body">
		/// This method is called when a character is pressed and the focus may be on 
		/// another control. It determines whether the character pressed is a valid mnemonic 
		/// and processes it accordingly.
		/// </p>
		/// <p class="body">
		/// If the mnemonic is found in the UltraGroupBox's header, SelectNextControl is called 
		/// to set focus to the next selectable control.
		/// </p>
		/// </remarks>
		protected override bool ProcessMnemonic(char charCode)
		{
			if ( this.UseMnemonic 
				&& this.Enabled 
				&& this.Visible  )
			{
				// The mnemonic is tested against the raw Text, so it depends on the & marker in
				// the caption. The group box itself is not selectable, so focus moves to the next
				// control within it.
				if ( Control.IsMnemonic( charCode, this.Text ) )
				{
					try
					{
						// The first argument is the control itself, searching forward and skipping
						// non-tab-stop controls, into nested containers, without wrapping.
						this.SelectNextControl( this, true, false, true, false );
					}
					catch ( System.Security.SecurityException )
					{
						// this could happen in a partial trust environment. Just ignore it.
					}
					// The mnemonic is reported as handled even when the focus move failed or found
					// nothing, so the key is not passed on to other controls.
					return true;
				}
			}

			return false;
		}

		#endregion ProcessMnemonic	
        
		#region RefreshControlSize

		/// <summary>
		/// Refreshes the size of the control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected void RefreshControlSize( )
		{
			if ( this.isInitializing )
				return;

			// Only the expandable subclass has a size that depends on these settings; a plain
			// group box is left unchanged.
			UltraExpandableGroupBox expandableGroupBox = this as UltraExpandableGroupBox;
			if ( null != expandableGroupBox )
			{
				// We don't want to re-raise the expansion events.
				//
				this.suppressExpansionEvents = true;

				// fool the expandable UltraGroupBox into thinking that the expandedness has changed
				// which allows it to validate the panel, reset the expand indicator, and 
				// refresh the size of the control.
				expandableGroupBox.SetExpanded( !expandableGroupBox.Expanded, false );
				// The state is toggled twice, so Expanded ends where it started; the first call
				// passes false and the second true for its second argument. Both calls are needed:
				// a single toggle would leave the box in the opposite state.
				expandableGroupBox.SetExpanded( !expandableGroupBox.Expanded, true );

				// No try/finally surrounds this block: if SetExpanded throws,
				// suppressExpansionEvents stays true.
				this.suppressExpansionEvents = false;
			}
		}
		#endregion //RefreshControlSize	

		#region RefreshPanel

		/// <summary>
		/// For internal use in this control.
		/// </summary>
		protected virtual void RefreshPanel( )
		{
		}
		#endregion // RefreshPanel

		#region CreateComponentRole

		/// <summary>
		/// Creates an object that represents the control in the AppStyling runtime.
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraGroupBox );
		}

		#endregion // CreateComponentRole

		#region OnOffice2007ColorSchemeChanged

		/// <summary>
		/// Overridden. Called when Office2007 color scheme is changed.
		/// </summary>
		protected override void OnOffice2007ColorSchemeChanged( )
		{
			// Only an Office2007 box draws from that colour table, so only it repaints, together
			// with its children.
			if ( GroupBoxViewStyle.Office2007 == this.ViewStyleResolved )
				this.Invalidate( true );
		}
		#endregion // OnOffice2007ColorSchemeChanged

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessibility object for the control.
		/// </summary>
		/// <returns>A new <see cref="GroupBoxAccessibleObject"/>.</returns>
		protected override AccessibleObject CreateAccessibilityInstance( )
		{
			return new UltraGroupBox.GroupBoxAccessibleObject( this );
		}

		#endregion // CreateAccessibilityInstance

		#endregion //Base Class Overrides

		#region Properties

		#region Public Properties

		#region About

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[DesignOnly( true )]
		[LocalizedDescription( "LD_UltraGroupBox_P_About" )]
		[LocalizedCategory( "LC_Design" )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		[Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( UITypeEditor ) )]
		[MergableProperty( false )]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion // About

		#endregion // Public Properties

		#region Protected Properties

		#region ControlUIElement

		/// <summary>
		/// Returns the ui element associated with this control
		/// </summary>
		protected override ControlUIElementBase ControlUIElement 
		{ 
			get 
			{
                // A disposed element is replaced on the next access, so callers never get a
                // disposed one; after Dispose this creates a fresh element.
                if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new UltraGroupBoxUIElement( this ); 

				return this.controlElement; 
			} 
		}
		#endregion //ControlUIElement	

		#region HasExpansionIndicator

		/// <summary>
		/// For internal use in this control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal virtual bool HasExpansionIndicator
		{
			get
			{
				return false;
			}
		}
		#endregion //HasExpansionIndicator		

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the delegate used for sub object property changed notifications
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{
				// The delegate is cached so the same instance is used for += and -=. A new
				// delegate each time would prevent Dispose from unhooking.
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion //SubObjectPropChangeHandler	

		#region SuppressExpansionEvents

		/// <summary>
		/// Returns whether the expansion events are currently being suppressed.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool SuppressExpansionEvents
		{
			get
			{
				return this.suppressExpansionEvents;
			}
		}
		#endregion // SuppressExpansionEvents	

		#endregion //Protected Properties

		#region Internal Properties

		#region HeaderIsHorizontal

		internal bool HeaderIsHorizontal
		{
			get
			{
				return this.HeaderIsOnBottom || this.HeaderIsOnTop;
			}
		}
		#endregion // HeaderIsHorizontal	
    
		#region HeaderIsVertical

		internal bool HeaderIsVertical
		{
			get
			{
				return !this.HeaderIsHorizontal;
			}
		}
		#endregion // HeaderIsVertical

		#region BorderWidth

		/// <summary>
		/// Thickness of the resolved border in pixels. Solid styles are 1, 3D styles 2 and double
		/// styles 3; Inset, Raised and Rounded are 2; None and any unlisted style are 0. It is used
		/// for layout margins and for GetPreferredControlSize.
		/// </summary>
		internal int BorderWidth
		{
			get
			{
				switch ( this.BorderStyleResolved )
				{
					case GroupBoxBorderStyle.None:
						return 0;
					case GroupBoxBorderStyle.HeaderSolid:
						return 1;
					case GroupBoxBorderStyle.Header3D:
						return 2;
					case GroupBoxBorderStyle.HeaderDoubleSolid:
						return 3;
					case GroupBoxBorderStyle.ParallelSolid:
						return 1;
					case GroupBoxBorderStyle.Parallel3D:
						return 2;
					case GroupBoxBorderStyle.ParallelDoubleSolid:
						return 3;
					case GroupBoxBorderStyle.RectangularSolid:
						return 1;
					case GroupBoxBorderStyle.Rectangular3D:
						return 2;
					case GroupBoxBorderStyle.RectangularDoubleSolid:
						return 3;
					case GroupBoxBorderStyle.RectangularInset:
					case GroupBoxBorderStyle.RectangularRaised:
						return 2;
					case GroupBoxBorderStyle.Rounded:
						return 2;

				}

				return 0;
			}
		}

		#endregion // BorderWidth

		#region ExpansionIndicatorSize

		internal Size ExpansionIndicatorSize
		{
			get
			{
				// Indicator size in pixels by view style. VisualStudio2005 and any unlisted style
				// fall through to 13x16.
				GroupBoxViewStyle viewStyle = this.ViewStyleResolved;

				switch ( viewStyle )
				{
					case GroupBoxViewStyle.Office2000:
					case GroupBoxViewStyle.XP:
						return new Size( 17, 17 );
					case GroupBoxViewStyle.Office2003:
                    case GroupBoxViewStyle.Office2007:
						return new Size( 18, 18 );
				}

				return new Size( 13, 16 );
			}
		}
		#endregion // ExpansionIndicatorSize

		#region ExpansionIndicatorOffsetFromBorder

		internal int ExpansionIndicatorOffsetFromBorder
		{
			get
			{
				if ( this.BordersAreRoundedWhenExpanded )
					return 0;

				// The value is fixed at 0 for Rounded borders and 2 otherwise.
				return 2;  // More than 2 will result in it going into client area
			}
		}
		#endregion // ExpansionIndicatorOffsetFromBorder

		#region ExpansionIndicatorOffsetFromCaption

		internal int ExpansionIndicatorOffsetFromCaption
		{
			get
			{
				return 2;
			}
		}
		#endregion // ExpansionIndicatorOffsetFromCaption
		
		#region HeaderIsOnBorder

		internal bool HeaderIsOnBorder
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;
				switch ( position )
				{
					case GroupBoxHeaderPosition.BottomOnBorder:
					case GroupBoxHeaderPosition.LeftOnBorder:
					case GroupBoxHeaderPosition.RightOnBorder:
					case GroupBoxHeaderPosition.TopOnBorder:
						return true;
				}

				return false;
			}
		}
		#endregion // HeaderIsOnBorder
		
		#region HeaderIsOutsideBorder

		internal bool HeaderIsOutsideBorder
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;
				switch ( position )
				{
					case GroupBoxHeaderPosition.BottomOutsideBorder:
					case GroupBoxHeaderPosition.LeftOutsideBorder:
					case GroupBoxHeaderPosition.RightOutsideBorder:
					case GroupBoxHeaderPosition.TopOutsideBorder:
						return true;
				}

				return false;
			}
		}
		#endregion // HeaderIsOutsideBorder

		#region HeaderIsInsideBorder

		internal bool HeaderIsInsideBorder
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;
				switch ( position )
				{
					case GroupBoxHeaderPosition.BottomInsideBorder:
					case GroupBoxHeaderPosition.LeftInsideBorder:
					case GroupBoxHeaderPosition.RightInsideBorder:
					case GroupBoxHeaderPosition.TopInsideBorder:
						return true;
				}

				return false;
			}
		}
		#endregion // HeaderIsInsideBorder

		#region HeaderIsOnTop

		internal bool HeaderIsOnTop
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;
				switch ( position )
				{
					case GroupBoxHeaderPosition.TopInsideBorder:
					case GroupBoxHeaderPosition.TopOnBorder:
					case GroupBoxHeaderPosition.TopOutsideBorder:
						return true;
				}

				return false;
			}
		}
		#endregion // HeaderIsOnTop

		#region HeaderIsOnBottom

		internal bool HeaderIsOnBottom
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;
				switch ( position )
				{
					case GroupBoxHeaderPosition.BottomInsideBorder:
					case GroupBoxHeaderPosition.BottomOnBorder:
					case GroupBoxHeaderPosition.BottomOutsideBorder:
						return true;
				}

				return false;
			}
		}
		#endregion // HeaderIsOnBottom

		#region HeaderIsOnLeft

		internal bool HeaderIsOnLeft
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;
				switch ( position )
				{
					case GroupBoxHeaderPosition.LeftInsideBorder:
					case GroupBoxHeaderPosition.LeftOnBorder:
					case GroupBoxHeaderPosition.LeftOutsideBorder:
						return true;
				}

				return false;
			}
		}
		#endregion // HeaderIsOnLeft

		#region HeaderIsOnRight

		internal bool HeaderIsOnRight
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;
				switch ( position )
				{
					case GroupBoxHeaderPosition.RightInsideBorder:
					case GroupBoxHeaderPosition.RightOnBorder:
					case GroupBoxHeaderPosition.RightOutsideBorder:
						return true;
				}

				return false;
			}
		}
		#endregion // HeaderIsOnRight

		#region HeaderInsideBorderOffset

		internal int HeaderInsideBorderOffset
		{
			get
			{
				GroupBoxViewStyle style = this.ViewStyleResolved;
				bool isOffice2003Style = style == GroupBoxViewStyle.Office2003 || style == GroupBoxViewStyle.VisualStudio2005;

                // No border means no offset. Rounded borders use 0 for the Office2003 and
                // VisualStudio2005 styles and 3 otherwise. The solid rectangle in those styles
                // uses 1. Every other style uses 3 for a vertical header and 2 for a horizontal
                // one.
                if (BorderStyleResolved == GroupBoxBorderStyle.None )
                    return 0;
                else if ( BorderStyleResolved == GroupBoxBorderStyle.Rounded )
                {
					if ( isOffice2003Style )
						return 0;
					else
						return 3;
                }
                else if (isOffice2003Style && this.BorderStyleResolved == GroupBoxBorderStyle.RectangularSolid )
                {
                    return 1;
                }
                else
				{
					if (HeaderIsVertical)
						return 3;
					else
						return 2;
				}
			}
		}
		#endregion // HeaderInsideBorderOffset
		
		#region HeaderOutsideBorderOffset

		internal int HeaderOutsideBorderOffset
		{
			get
			{
				return 2;
			}
		}
		#endregion // HeaderOutsideBorderOffset

		#region HeaderSpansEntireContentArea

		internal bool HeaderSpansEntireContentArea
		{
			get
			{
				GroupBoxViewStyle viewStyle = this.ViewStyleResolved;
				return !this.BordersAreRoundedWhenExpanded
					|| GroupBoxViewStyle.Office2003 == viewStyle
                    || GroupBoxViewStyle.VisualStudio2005 == viewStyle
                    || GroupBoxViewStyle.Office2007 == viewStyle;
			}
		}
		#endregion // HeaderSpansEntireContentArea

		#region InsideHeaderCaptionPadding

		/// <summary>
		/// Rounded borders get 2. Office2003 and VisualStudio2005 styles whose header spans the
		/// content get 0. Otherwise a header inside the border gets 0 and any other header gets
		/// CaptionOffset.
		/// </summary>
		internal int InsideHeaderCaptionPadding
		{
			get
			{
				// Adjacent layout padding
				if ( this.BordersAreRoundedWhenExpanded )
					return 2;
				else if ( this.HeaderSpansEntireContentArea )
				{
					// Don't add any caption padding if using office 2003 style.
					//
					GroupBoxViewStyle viewStyle = this.ViewStyleResolved;
					if ( GroupBoxViewStyle.Office2003 == viewStyle || GroupBoxViewStyle.VisualStudio2005 == viewStyle )
					{
						return 0;
					}
				}
				if ( this.HeaderIsInsideBorder )
					return 0;
				else
					return GroupBoxUtil.CaptionOffset;
			}
		}
		#endregion // InsideHeaderCaptionPadding
		
		#region OutsideHeaderSpacing

		internal int OutsideHeaderSpacing
		{
			get
			{
				// Spacing outside the header applies only when the header does not span the
				// content area; that requires Rounded borders outside the Office2003,
				// VisualStudio2005 and Office2007 styles.
				if ( !this.HeaderSpansEntireContentArea )
					return GroupBoxUtil.CaptionOffset;

				return 0;
			}
		}
		#endregion // OutsideHeaderSpacing

		#region HeaderImageVAlignResolved

		internal VAlign HeaderImageVAlignResolved
		{
			get
			{
				if ( this.HeaderIsHorizontal )
					return VAlign.Middle;

				VAlign vAlign = VAlign.Top;
                
                GroupBoxVerticalTextOrientation textOrientation = this.VerticalTextOrientationUnresolved;

				// For a left header, the image goes to the bottom unless the text runs top to
				// bottom. For a right header, it goes to the bottom only when the text runs bottom
				// to top.
				if ( this.HeaderIsOnLeft && textOrientation != GroupBoxVerticalTextOrientation.TopToBottom )
					vAlign = VAlign.Bottom;

				if ( this.HeaderIsOnRight && textOrientation == GroupBoxVerticalTextOrientation.BottomToTop )
					vAlign = VAlign.Bottom;

				return vAlign;
			}
		}
		#endregion // HeaderImageVAlignResolved

		#region BordersAreHeaderOnly

		internal bool BordersAreHeaderOnly
		{
			get
			{
				GroupBoxBorderStyle borderStyle = this.BorderStyleResolved;
				return GroupBoxBorderStyle.Header3D == borderStyle
					|| GroupBoxBorderStyle.HeaderDoubleSolid == borderStyle
					|| GroupBoxBorderStyle.HeaderSolid == borderStyle;
			}
		}
		#endregion // BordersAreHeaderOnly

		#region BordersAreParallel

		internal bool BordersAreParallel
		{
			get
			{
				GroupBoxBorderStyle borderStyle = this.BorderStyleResolved;
				return GroupBoxBorderStyle.Parallel3D == borderStyle
					|| GroupBoxBorderStyle.ParallelDoubleSolid == borderStyle
					|| GroupBoxBorderStyle.ParallelSolid == borderStyle;
			}
		}
		#endregion // BordersAreParallel

		#region BordersAreRectangular

		internal bool BordersAreRectangular
		{
			get
			{
				GroupBoxBorderStyle borderStyle = this.BorderStyleResolved;
				return GroupBoxBorderStyle.Rectangular3D == borderStyle
					|| GroupBoxBorderStyle.RectangularDoubleSolid == borderStyle
					|| GroupBoxBorderStyle.RectangularInset == borderStyle
					|| GroupBoxBorderStyle.RectangularRaised == borderStyle
					|| GroupBoxBorderStyle.RectangularSolid == borderStyle;
			}
		}
		#endregion // BordersAreRectangular

		#region BordersAreRoundedWhenExpanded

		internal bool BordersAreRoundedWhenExpanded
		{
			get
			{
				return GroupBoxBorderStyle.Rounded == this.BorderStyleResolved;
			}
		}
		#endregion // BordersAreRoundedWhenExpanded
			
		#region HasCaptionText

		internal bool HasCaptionText
		{
			get
			{
				if ( null == this.Text )
					return false;

				// Whitespace-only text counts as no caption.
				return this.Text.Trim( ).Length > 0;
			}
		}
		#endregion // HasCaptionText
			
		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}
		#endregion // IsDesignMode
			
		#region IsExpanded

		internal bool IsExpanded
		{
			get
			{
				// A plain group box is always treated as expanded.
				if ( this is UltraExpandableGroupBox )
					return ((UltraExpandableGroupBox)this).Expanded;

				return true;
			}
		}
		#endregion // IsExpanded
		
		#region IsInitializing

		internal bool IsInitializing
		{
			get { return this.isInitializing; }
			set { this.isInitializing = value; }
		}
		#endregion // IsInitializing

        #region BorderStyleUnresolved

        internal GroupBoxBorderStyle BorderStyleUnresolved
        {
            get
            {
                object value;

                // These Unresolved getters fall back to Default, not to a concrete value. The
                // *Resolved properties then map Default from the view style.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.GroupBoxBorderStyle, out value))
                {
                    value = StyleUtils.CachePropertyValue(
                        this,
                        StyleUtils.CachedProperty.GroupBoxBorderStyle,
                        this.BorderStyle,
                        GroupBoxBorderStyle.Default,
                        GroupBoxBorderStyle.Default);
                }

                return (GroupBoxBorderStyle)value;
            }
        }
        #endregion BorderStyleUnresolved

        #region HeaderPositionUnresolved

        internal GroupBoxHeaderPosition HeaderPositionUnresolved
        {
            get
            {
                object value;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.GroupBoxHeaderPosition, out value))
                {
                    value = StyleUtils.CachePropertyValue(
                        this,
                        StyleUtils.CachedProperty.GroupBoxHeaderPosition,
                        this.HeaderPosition,
                        GroupBoxHeaderPosition.Default,
                        GroupBoxHeaderPosition.Default);
                }

                return (GroupBoxHeaderPosition)value;
            }
        }
        #endregion HeaderPositionUnresolved

        #region HeaderBorderStyleUnresolved

        internal UIElementBorderStyle HeaderBorderStyleUnresolved
        {
            get
            {
                object value;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.HeaderBorderStyle, out value))
                {
                    value = StyleUtils.CachePropertyValue(
                        this,
                        StyleUtils.CachedProperty.HeaderBorderStyle,
                        this.HeaderBorderStyle,
                        UIElementBorderStyle.Default,
                        UIElementBorderStyle.Default);
                }

                return (UIElementBorderStyle)value;
            }
        }
        #endregion HeaderBorderStyleUnresolved

        #region VerticalTextOrientationUnresolved

        internal GroupBoxVerticalTextOrientation VerticalTextOrientationUnresolved
        {
            get
            {
                object value;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.GroupBoxVerticalTextOrientation, out value))
                {
                    value = StyleUtils.CachePropertyValue(
                        this,
                        StyleUtils.CachedProperty.GroupBoxVerticalTextOrientation,
                        this.VerticalTextOrientation,
                        GroupBoxVerticalTextOrientation.Default,
                        GroupBoxVerticalTextOrientation.Default);
                }

                return (GroupBoxVerticalTextOrientation)value;
            }
        }
        #endregion VerticalTextOrientationUnresolved

        #endregion Internal Properties

        #endregion //Properties

        #region Methods

        #region Public Methods

			#region IUltraLicensedComponent

			/// <summary>
			/// Explicit implementation so the licence is reachable only through the interface; it
			/// returns null once Dispose has released it.
			/// </summary>
			Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
			{
				get
				{
					return this.license;
				}
			}

			#endregion //IUltraLicensedComponent

			#region ISupportInitialize

			/// <summary>
			/// Sets the flag first so every property setter assigned between BeginInit and EndInit
			/// skips its layout and element work.
			/// </summary>
			void ISupportInitialize.BeginInit( )
			{
				this.IsInitializing = true;
				this.OnBeginInit( );
			}

			/// <summary>
			/// Clears the flag first, then dirties the element tree and recomputes the size that
			/// the setters deferred; RefreshControlSize returns at once while the flag is set.
			/// </summary>
			void ISupportInitialize.EndInit( )
			{
				// The flag must be cleared before RefreshControlSize, SyncBackColor and OnEndInit,
				// so that they and later changes go through the normal setter paths again.
				this.IsInitializing = false;

				if ( null != this.UIElement )
				{
					this.UIElement.DirtyChildElements( );
					this.RefreshControlSize( );
				}

				// The back colour is synced once at the end because appearance changes made during
				// initialisation may have been applied in any order.
				this.SyncBackColor( );
				this.OnEndInit( );
			}

			/// <summary>
			/// Called when the initialization of the control begins.
			/// </summary>
			protected virtual void OnBeginInit( )
			{
			}

			/// <summary>
			/// Called when the initialization of the control ends.
			/// </summary>
			protected virtual void OnEndInit( )
			{
			}

			#endregion //ISupportInitialize

        #region ResolveContentAreaAppearance

		/// <summary>
		/// Returns the <see cref="AppearanceData"/> for the content area.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> structure to be populated</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/> enumeration indicating which properties should be resolved</param>
        public void ResolveContentAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo;
			Infragistics.Win.AppStyling.UIRole uiRole = StyleUtils.GetRole( this, StyleUtils.Role.UltraGroupBoxContentArea, out orderInfo );

            // Order of precedence: the style role before the control, then the control's
            // ContentAreaAppearance, then the style role after. Whichever sets a property first
            // keeps it, and each view-style helper below only fills properties that are still
            // unset.
            if ( orderInfo.UseStyleBefore && null != uiRole )
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            if (this.HasContentAreaAppearance && orderInfo.UseControlInfo)
                this.ContentAreaAppearance.MergeData(ref appearance, ref requestedProps);

            if ( orderInfo.UseStyleAfter && null != uiRole )
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
			
			// A view style with no case here adds no defaults.
			switch ( this.ViewStyleResolved )
			{
				case GroupBoxViewStyle.Office2003:
					this.ResolveOffice2003ContentAreaAppearance( ref appearance, ref requestedProps );
					break;
				case GroupBoxViewStyle.Office2000:
					this.ResolveOffice2000ContentAreaAppearance( ref appearance, ref requestedProps );
					break;
				case GroupBoxViewStyle.VisualStudio2005:
					this.ResolveVisualStudio2005ContentAreaAppearance( ref appearance, ref requestedProps );
					break;
				case GroupBoxViewStyle.XP:
					this.ResolveXPContentAreaAppearance( ref appearance, ref requestedProps );
					break;
				case GroupBoxViewStyle.Office2007:
					this.ResolveOffice2007ContentAreaAppearance( ref appearance, ref requestedProps );
					break;
			}
		}
        #endregion //ResolveContentAreaAppearance

		#region ResolveHeaderAppearance

		/// <summary>
        /// Returns the <see cref="AppearanceData"/> for the header.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> structure to be populated</param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/> enumeration indicating which properties should be resolved</param>
		/// <remarks>
		/// <para class="body">
		/// This method can be used to obtain the actual appearance settings used 
		/// by the object without accessing the individual appearance
		/// properties of the object.
		/// </para>
		/// <para class="body">
		/// Before attempting to retrieve data from the <see cref="AppearanceData"/> structure, check 
		/// the <see cref="AppearancePropFlags"/> enumeration to ensure that the desired properties 
		/// have been populated. If an AppearancePropFlags has not been set, the property of 
		/// the <see cref="AppearanceData"/> structure will not contain valid data.
		/// </para>
		/// </remarks>
		public void ResolveHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveHeaderAppearanceInternal( ref appearance, ref requestedProps );
		}
		#endregion // ResolveHeaderAppearance

		#region ResolveAppearance

		/// <summary>
		/// Returns the <see cref="AppearanceData"/> settings in use for the <see cref="UltraGroupBox"/>.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> structure to be filled</param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/> enumeration indicating which properties should be resolved</param>
		/// <remarks>
		/// <p class="body">
		/// This method can be used to obtain the actual appearance settings used 
		/// by the control without accessing the individual appearance
		/// properties of the control.
		/// </p>
		/// <p class="body">
		/// Before attempting to retrieve data from the <see cref="AppearanceData"/> structure, check 
		/// the <see cref="AppearancePropFlags"/> enumeration to ensure that the desired properties 
		/// have been populated. If an AppearancePropFlags has not been set, the property of 
		/// the <see cref="AppearanceData"/> structure will not contain valid data.
		/// </p>
		/// </remarks>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Same before/control/after order as the content area, using the main role and the
            // control's Appearance. No view-style defaults are added here.
            Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder(this);
			Infragistics.Win.AppStyling.UIRole uiRole = StyleUtils.GetMainRole(this);

            if ( orderInfo.UseStyleBefore && null != uiRole )
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            if (this.HasAppearance && orderInfo.UseControlInfo)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            if ( orderInfo.UseStyleAfter && null != uiRole )
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
		}
		#endregion //ResolveAppearance

		#endregion //Public Methods        

        #region Internal Methods

        #region CreateDefaultContentPadding

        internal static Margins CreateDefaultContentPadding()
        {
            return new Margins( 0, 0, 0, 0, false );
        }
		#endregion //CreateDefaultContentPadding

		#region ResolveHeaderAppearanceInternal

		internal virtual void ResolveHeaderAppearanceInternal( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo;

			// GetSpecificRole may select a different header role for this instance, for example in
			// a subclass; the resolution order comes from that role.
			Infragistics.Win.AppStyling.UIRole uiRole = StyleUtils.GetRole( this, StyleUtils.GetSpecificRole( this, StyleUtils.Role.UltraGroupBoxHeader ), out orderInfo );

            if ( orderInfo.UseStyleBefore && null != uiRole )
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            if (this.HasHeaderAppearance && orderInfo.UseControlInfo)
                this.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

            if ( orderInfo.UseStyleAfter && null != uiRole )
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			switch ( this.ViewStyleResolved )
			{
				case GroupBoxViewStyle.Office2003:
					this.ResolveOffice2003HeaderAppearance( ref appearance, ref requestedProps );
					break;
				case GroupBoxViewStyle.Office2000:
					this.ResolveOffice2000HeaderAppearance( ref appearance, ref requestedProps );
					break;
				case GroupBoxViewStyle.VisualStudio2005:
					this.ResolveVisualStudio2005HeaderAppearance( ref appearance, ref requestedProps );
					break;
				case GroupBoxViewStyle.XP:
					this.ResolveXPHeaderAppearance( ref appearance, ref requestedProps );
					break;
				case GroupBoxViewStyle.Office2007:
					this.ResolveOffice2007HeaderAppearance( ref appearance, ref requestedProps );
					break;
			}

			// The header is transparent unless a back color has been resolved.
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// This runs after the view-style defaults, so Transparent applies only where no
				// style, appearance or view style set a back colour. Office2003, VisualStudio2005
				// and Office2007 always set one when it is requested.
				appearance.BackColor = Color.Transparent;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ImageHAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				HAlign resolvedImageHAlign;

				// Near maps to Left, Center to Center, and any other value to Right. A vertical
				// header always centres its image horizontally.
				if ( this.HeaderIsHorizontal )
				{
					GroupBoxCaptionAlignment captionAlignment = this.CaptionAlignmentResolved;
					if ( GroupBoxCaptionAlignment.Near == captionAlignment )
						resolvedImageHAlign = HAlign.Left;
					else if ( GroupBoxCaptionAlignment.Center == captionAlignment )
						resolvedImageHAlign = HAlign.Center;
					else
						resolvedImageHAlign = HAlign.Right;
				}
				else
				{
					resolvedImageHAlign = HAlign.Center;
				}

				appearance.ImageHAlign = resolvedImageHAlign;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.ImageHAlign );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ImageVAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = this.HeaderImageVAlignResolved;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.ImageVAlign );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextHAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				HAlign resolvedTextHAlign;
				// Caption alignment applies to the text only when the header is horizontal and
				// ShouldHonorHeaderTextHAlign agrees; otherwise the text is centred.
				if ( this.HeaderIsHorizontal && this.ShouldHonorHeaderTextHAlign( ref appearance ) )
				{
					GroupBoxCaptionAlignment captionAlignment = this.CaptionAlignmentResolved;
					if ( GroupBoxCaptionAlignment.Near == captionAlignment )
						resolvedTextHAlign = HAlign.Left;
					else if ( GroupBoxCaptionAlignment.Center == captionAlignment )
						resolvedTextHAlign = HAlign.Center;
					else
						resolvedTextHAlign = HAlign.Right;
				}
				else
				{
					resolvedTextHAlign = HAlign.Center;
				}

				appearance.TextHAlign = resolvedTextHAlign;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.TextHAlign );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextVAlign ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				VAlign resolvedTextVAlign;
				// For a vertical header, Near is the end where the text starts. On the left, Near
				// is the top for TopToBottom text and the bottom otherwise. On the right, Near is
				// the bottom only for BottomToTop text. The far alignment is the reverse in each
				// case.
				if ( this.HeaderIsVertical )
				{
					GroupBoxCaptionAlignment captionAlignment = this.CaptionAlignmentResolved;
					if ( this.HeaderIsOnLeft )
					{
						if ( GroupBoxCaptionAlignment.Near == captionAlignment )
						{
							if ( GroupBoxVerticalTextOrientation.TopToBottom == this.VerticalTextOrientationUnresolved )
								resolvedTextVAlign = VAlign.Top;
							else
								resolvedTextVAlign = VAlign.Bottom;
						}
						else if ( GroupBoxCaptionAlignment.Center == captionAlignment )
							resolvedTextVAlign = VAlign.Middle;
						else
						{
							if ( GroupBoxVerticalTextOrientation.TopToBottom == this.VerticalTextOrientationUnresolved )
								resolvedTextVAlign = VAlign.Bottom;
							else
								resolvedTextVAlign = VAlign.Top;
						}
					}
					else
					{
						if ( GroupBoxCaptionAlignment.Near == captionAlignment )
						{
							if ( GroupBoxVerticalTextOrientation.BottomToTop == this.VerticalTextOrientationUnresolved )
								resolvedTextVAlign = VAlign.Bottom;
							else
								resolvedTextVAlign = VAlign.Top;
						}
						else if ( GroupBoxCaptionAlignment.Center == captionAlignment )
							resolvedTextVAlign = VAlign.Middle;
						else
						{
							if ( GroupBoxVerticalTextOrientation.BottomToTop == this.VerticalTextOrientationUnresolved )
								resolvedTextVAlign = VAlign.Top;
							else
								resolvedTextVAlign = VAlign.Bottom;
						}
					}
				}
				else
				{
					// A horizontal header always centres its text vertically.
					resolvedTextVAlign = VAlign.Middle;
				}

				appearance.TextVAlign = resolvedTextVAlign;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.TextVAlign );
			}

		}
		#endregion //ResolveHeaderAppearanceInternal

		#region ShouldHonorHeaderTextHAlign

		/// <summary>
		/// Returns whether the caption alignment should be honored for the header text instead of
		/// centering it.
		/// </summary>
		/// <param name="appData"></param>
		/// <returns></returns>
		internal bool ShouldHonorHeaderTextHAlign( ref AppearanceData appData )
		{
			// Vertical headers always honour the alignment; this method matters only for
			// horizontal ones.
			if ( this.HeaderIsVertical )
				return true;

			// Bold text honours the alignment only at 12 points or more, taking either the
			// appearance font or the control font; smaller bold text is centred. Non-bold text
			// always honours it. Example: a 9pt bold caption is centred even when alignment is
			// Near.
			bool isBold = DefaultableBoolean.True == appData.FontData.Bold || this.Font.Bold;
			bool isEm12Plus = appData.FontData.SizeInPoints >= 12.0f || this.Font.Size >= 12.0f;
			if ( isBold )
				return isEm12Plus;

			return true;
		}
		#endregion // ShouldHonorHeaderTextHAlign

        #region ResolveOffice2003ContentAreaAppearance

        internal void ResolveOffice2003ContentAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = Color.White;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor );
            }

            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
            {
                // Empty is assigned and the flag cleared, so later stages cannot supply a content
                // border colour in this style.
                appearance.BorderColor = Color.Empty;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor );
            }
			
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor3DBase );
			}
        }
        #endregion //ResolveOffice2003ContentAreaAppearance

        #region ResolveOffice2000ContentAreaAppearance

        internal void ResolveOffice2000ContentAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor );
			}
			
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor3DBase );
			}
        }
        #endregion //ResolveOffice2000ContentAreaAppearance

        #region ResolveVisualStudio2005ContentAreaAppearance
        internal void ResolveVisualStudio2005ContentAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = VisualStudio2005ColorTable.Colors.ToolbarGradientDark;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor );
            }

            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
            {
                appearance.BackColor2 = VisualStudio2005ColorTable.Colors.ToolbarGradientLight;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor2 );
            }

            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
            {
                appearance.BackGradientStyle = GradientStyle.Circular;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackGradientStyle );
            }
			
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor3DBase );
			}
        }
	    #endregion //ResolveVisualStudio2005ContentAreaAppearance

        #region ResolveXPContentAreaAppearance

        internal void ResolveXPContentAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				// If the theme gives no group box border colour, ControlDark is used instead.
				Color color = XPThemes.Button.GroupBoxBorderColor;
				if ( Color.Empty == color ) color = SystemColors.ControlDark;

				appearance.BorderColor = color;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor );
			}
			
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor3DBase );
			}
        }
        #endregion //ResolveXPContentAreaAppearance

		#region ResolveOffice2007ContentAreaAppearance
		internal void ResolveOffice2007ContentAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Office2007ColorTable.Colors.GroupBoxContentAreaGradientDark;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = Office2007ColorTable.Colors.GroupBoxContentAreaGradientLight;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor2 );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
                appearance.BackGradientStyle = GradientStyle.GlassTop50;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackGradientStyle );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = Office2007ColorTable.Colors.GroupBoxBorderColorLight;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor );
			}
		}
		#endregion ResolveOffice2007ContentAreaAppearance

		#region AdjustAppearanceForHeaderOrientation

		internal void AdjustAppearanceForHeaderOrientation( 
			Color topColor, 
            Color bottomColor, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// The gradient always runs from the header's outer edge inward. Top goes top to bottom
			// with a vertical gradient, bottom is reversed, left runs horizontally from topColor,
			// and right runs horizontally from bottomColor.
			GradientStyle backGradientStyle = GradientStyle.None;
			Color backColor = topColor;
			Color backColor2 = bottomColor;

			switch ( this.HeaderPositionResolved )
			{
				case GroupBoxHeaderPosition.BottomOnBorder:
				case GroupBoxHeaderPosition.BottomInsideBorder:
				case GroupBoxHeaderPosition.BottomOutsideBorder:
					backGradientStyle = GradientStyle.Vertical;
					backColor = bottomColor;
					backColor2 = topColor;
					break;
				case GroupBoxHeaderPosition.LeftOnBorder:
				case GroupBoxHeaderPosition.LeftInsideBorder:
				case GroupBoxHeaderPosition.LeftOutsideBorder:
					backGradientStyle = GradientStyle.Horizontal;
					backColor = topColor;
					backColor2 = bottomColor;
					break;
				case GroupBoxHeaderPosition.RightOnBorder:
				case GroupBoxHeaderPosition.RightInsideBorder:
				case GroupBoxHeaderPosition.RightOutsideBorder:
					backGradientStyle = GradientStyle.Horizontal;
					backColor = bottomColor;
					backColor2 = topColor;
					break;
				case GroupBoxHeaderPosition.TopOnBorder:
				case GroupBoxHeaderPosition.TopInsideBorder:
				case GroupBoxHeaderPosition.TopOutsideBorder:
					backGradientStyle = GradientStyle.Vertical;
					backColor = topColor;
					backColor2 = bottomColor;
					break;
			}

			// Like the other resolvers, this fills only requested and still-unset properties, and
			// clears each flag it fills.
			if ( 0 != (long)( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != (long)( requestedProps & AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = backColor2;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
			
			if ( 0 != (long)( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = backGradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		#endregion // AdjustAppearanceForHeaderOrientation

		#region OnAppStyleChanged

		internal protected virtual void OnAppStyleChanged( )
		{
			// The back colour is synced before the rebuild, so the new elements paint over the
			// colour from the new style.
			this.SyncBackColor( );
			this.DirtyControl( );
		}
		#endregion // OnAppStyleChanged

		#region DirtyControl

		internal void DirtyControl( )
		{
			this.DirtyControl( true, true, true );
		}

		internal void DirtyControl( bool refreshPanel, bool refreshControlSize, bool performLayout )
		{
			// Does nothing while initialising, or when the element is already disposed.
			if ( !this.isInitializing )
			{
				UIElement uiElem = this.ControlUIElement;
				if ( null == uiElem || uiElem.Disposed )
					return;

				uiElem.DirtyChildElements( true );
				uiElem.VerifyChildElements( true );

				// Resizing happens before layout so PerformLayout works with the final control
				// size.
				if ( refreshControlSize )
					this.RefreshControlSize( );

				if ( performLayout )
					this.PerformLayout( );
	
				// The panel is invalidated last so it repaints with the rebuilt elements and the
				// new size.
				UltraExpandableGroupBox ultraExpandableGroupBox = this as UltraExpandableGroupBox;
				if ( null != ultraExpandableGroupBox && null != ultraExpandableGroupBox.Panel )
					ultraExpandableGroupBox.Panel.Invalidate( );
			}
		}
		#endregion // DirtyControl

        #endregion //Internal Methods        

        #region Private Methods

		#region ResolveOffice2003HeaderAppearance

        private void ResolveOffice2003HeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = Office2003ColorTable.Colors.OutlookNavPaneLabelItemGradientLight;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor );
            }

            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
            {
                appearance.BackColor2 = Office2003ColorTable.Colors.OutlookNavPaneLabelItemGradientDark;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor2 );
            }

            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
            {
                // The gradient runs across the header's thickness: vertical for a top or bottom
                // header, horizontal for a side header.
                appearance.BackGradientStyle = this.HeaderIsHorizontal ? GradientStyle.Vertical : GradientStyle.Horizontal;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackGradientStyle );
            }

            // since the design in the native control was to make the header bg differ from the content area,
            // the foreground color will stay the control text color by default.
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.ForeColor );
			}
        }
        #endregion //ResolveOffice2003HeaderAppearance

        #region ResolveOffice2000HeaderAppearance

        private void ResolveOffice2000HeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
            {
                appearance.BorderColor = SystemColors.ControlDark;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor );
            }

            // since the background color is solid the foreground color will contrast (black).
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                appearance.ForeColor = SystemColors.ControlText;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.ForeColor );
            }
        }
        #endregion //ResolveOffice2000HeaderAppearance

        #region ResolveVisualStudio2005HeaderAppearance

        private void ResolveVisualStudio2005HeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = VisualStudio2005ColorTable.Colors.ToolbarGradientLight;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor );
            }

            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
            {
                appearance.BackColor2 = VisualStudio2005ColorTable.Colors.ToolbarGradientDark;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackColor2 );
            }

            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
            {
                appearance.BackGradientStyle = this.HeaderIsHorizontal ? GradientStyle.Vertical : GradientStyle.Horizontal;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BackGradientStyle );
            }

            // since the design in the native VS2005 control was to make the header bg differ from the content area,
            // the foreground color will stay the control text color by default.
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                appearance.ForeColor = SystemColors.ControlText;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.ForeColor );
            }

            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColorDisabled ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
            {
                appearance.ForeColorDisabled = SystemColors.GrayText;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.ForeColorDisabled );
            }
        }
        #endregion //ResolveVisualStudio2005HeaderAppearance

        #region ResolveXPHeaderAppearance

        private void ResolveXPHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
            {
                Color color = XPThemes.Button.GroupBoxBorderColor;
                if ( color == Color.Empty)
                    color = SystemColors.ControlDark;

                appearance.BorderColor = color;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.BorderColor );
            }

            // since the background color is solid the foreground color will contrast (black).
            if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                // If the theme gives no text colour, ControlText is used instead.
                Color color = XPThemes.Button.GroupBoxTextColor;
                if ( color == Color.Empty)
                    color = SystemColors.ControlText;
                appearance.ForeColor = color;
                requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.ForeColor );
            }
        }
        #endregion //ResolveXPHeaderAppearance

        #region ResolveOffice2007HeaderAppearance

        private void ResolveOffice2007HeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// For Office2007 the dark colour goes on the outer edge and the light one toward the
			// content, whatever the header side.
			this.AdjustAppearanceForHeaderOrientation(
				Office2007ColorTable.Colors.GroupBoxHeaderAreaGradientDark,
				Office2007ColorTable.Colors.GroupBoxHeaderAreaGradientLight,
				ref appearance, ref requestedProps);

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;
				requestedProps = (AppearancePropFlags)( (int)requestedProps & ~(int)AppearancePropFlags.ForeColor );
			}
        }
        #endregion //ResolveOffice2007HeaderAppearance

		#region SyncBackColor

		private void SyncBackColor()
		{
			// Resolution combines the main style role, the resolution order, the Appearance (only
			// if one has been created) and the user colour. The result is written to
			// base.BackColor so this override's setter is not re-entered.
			base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor(
				StyleUtils.GetMainRole( this ),
				StyleUtils.GetResolutionOrder( this ),
				this.HasAppearance ? this.Appearance : null,
				this.backColorInternal );
		}
		#endregion //SyncBackColor	

		#endregion //Private Methods

		#endregion //Methods

		#region GroupBoxAccessibleObject

		/// <summary>
		/// The <see cref="AccessibleObject"/> class for the <see cref="UltraGroupBox"/>
		/// </summary>
		protected class GroupBoxAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			#region Private variables

			private UltraGroupBox groupBox;

			#endregion

			#region Ctor
			/// <summary>
			/// Initializes an instance of <see cref="UltraGroupBox.GroupBoxAccessibleObject"/>
			/// </summary>
			/// <param name="groupBox"></param>
			public GroupBoxAccessibleObject(UltraGroupBox groupBox)
				: base(groupBox)
			{
				this.groupBox = groupBox;
			}
			#endregion

			#region Public properties

			/// <summary>
			/// Gets the name of the object.
			/// </summary>
			public override string Name
			{
				get
				{
					// Return the AccessibleName of the groupBox
					if (groupBox.AccessibleName != null)
						return (groupBox.AccessibleName);

					return (groupBox.Text);
				}
			}

			/// <summary>
			/// Gets the role of the accessibility object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// If the groupbox's role was set let the base class handle
					// the call
					if (groupBox.AccessibleRole != AccessibleRole.Default)
						return base.Role;

					// Grouping is the role usually used by group boxes.
					return AccessibleRole.Grouping;
				}
			}

			#endregion Public properties
		}
		#endregion //GroupBoxAccessibleObject
	}
}
