using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Reflection;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
    #region Font Name Editor

    /// <summary>
    /// An editor that can be used to pick the name of an installed font
    /// </summary>
    /// <remarks>
    /// <para class="body">This editor exposes a string value whose drop down list holds the names of the fonts installed on the system.</para>
    /// <para class="body">When <b>ShowFontNamesInFont</b> is true, each font name in the list is drawn in its respective font; names of symbol fonts are drawn in a sans serif font followed by a sample. When <b>ShowFontTypeIndicator</b> is true, a font type indicator is drawn in front of each item.</para>
    /// </remarks>
    public class FontNameEditor : EditorWithCombo, IEmbeddableTextBoxListener, ICloneable
    {
        #region Member Variables

        List<string> fontNameList;
        EventHandler installedFontsChangedHandler;

        Bitmap trueTypeFontImage;

		private bool showFontNamesInFont = true;
		private bool showFontTypeIndicator = true;
		private bool repopulateValueList = true;

        private ValueList internalValueList;
		private int longestItemWidth = -1;

		private DrawValueListItemEventHandler drawValueListItemHandler;

		private int selectedIndexBeforeDropDown = -1;

		private const float defaultFontSize = 12.0F;

		#endregion Member Variables

		#region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public FontNameEditor()
        {
			this.Initialize();
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="defaultOwner">Owner object for this editor</param>
		public FontNameEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
        {
			this.Initialize();
        }
		#endregion Constructors

		#region Base Class Overrides

        /// <summary>
        /// Unhook our event
        /// </summary>        
        protected override void OnDispose()
        {
            // Unhook our event          
            try
            {
                this.HookIntoInstalledFontsChangedEvent( false );    
            }
            catch
            {
                // Not reliable - rare situation when it is not working
            }

            if (this.internalValueList != null)
            {
                this.internalValueList.InitializeValueListItems -= new EventHandler(this.OnInitializeValueListItems);
            }

            // Make sure we don't have any memory leaks with the value lists
            this.InternalValueList.DrawValueListItem -= this.DrawValueListItemHandler;
            this.drawValueListItemHandler = null;
            base.OnDispose();
        }

        /// <summary>
        /// Built lazily and cached. The names are sorted with the default string comparison.
        /// OnInstalledFontsChanged sets the cache to null so the next call rebuilds it.
        /// </summary>
        internal List<string> GetFontNameList()
        {
            if (this.fontNameList == null)
            {
                // Populate lists
                this.fontNameList = new List<string>(50);

                InstalledFontCollection installedFonts = new InstalledFontCollection();
                foreach (FontFamily fontFamily in installedFonts.Families)
                {
                    this.fontNameList.Add(fontFamily.Name);
                }
                this.fontNameList.Sort();
            }
            return this.fontNameList;
        }

        /// <summary>
        /// Reads the font family count fresh each time without touching the cache, so the idle
        /// handler can notice when the installed fonts change.
        /// </summary>
        internal static int GetFontNameListCount()
        {
            // Populate lists
            InstalledFontCollection installedFonts = new InstalledFontCollection();
            if (installedFonts != null)
            {
                return installedFonts.Families.GetLength(0);
            }
            else
            {
                return 0;
            }
        }

		/// <summary>
		/// Repopulation happens only after something has set repopulateValueList, and the flag is
		/// cleared first. A call made again during population therefore returns at once.
		/// </summary>
		internal void PopulateValueListWithFontNames()
		{
            if ( !this.repopulateValueList )
                return;

            this.repopulateValueList = false;

            List<string> fontNames = this.GetFontNameList();

            // When the item count already matches the installed font count, the items are kept and
            // only the contents version is bumped to force a redraw. A list whose names changed
            // but whose count stayed the same is therefore not rebuilt.
            if (this.InternalValueList.ValueListItems.Count == fontNames.Count)
            {
                this.InternalValueList.BumpContentsVersion();
                return;
            }

            this.InternalValueList.ValueListItems.Clear();

    
			ValueListItem item = null;

            foreach (string name in fontNames)
            {
                item = this.InternalValueList.ValueListItems.Add(name);

                // Gives each item its own font name, so the default drawing also uses the font's
                // face.
                if (this.showFontNamesInFont)
                    item.Appearance.FontData.Name = name;
            }

            this.InternalValueList.BumpContentsVersion();
		}


		#endregion Base Class Overrides    
    
		#region Utility Methods

        /// <summary>
        /// Reading font details needs unmanaged code permission, so it is asserted when possible.
        /// If the check throws, the fallback decides from the font's GDI character set instead.
        /// </summary>
        internal static bool PermissionsSafeIsFontHumanReadable( string fontName )
        {
            try
            {
                SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                
                // We need to check if we can assert as the demand may fail otherwise
                if (Utilities.CanAssert)
                    securityPermission.Assert();
                
                return DrawUtility.IsFontHumanReadable( fontName );
            }
            catch( Exception )
            {
                // The Font constructor does not return null, so the null test never takes effect.
                // Any substituted family still yields a font to inspect.
                Font font = new Font( fontName, 8.25F );

                if ( font == null )
                    return false;

                int fontCharSet = font.GdiCharSet;
                bool retValue = (fontCharSet == 2 );

                font.Dispose();

                return retValue;              
            }            
        }

        /// <summary>
        /// Scales the image by zoomFactor, then caps it to the bounds height minus 2 at the same
        /// aspect ratio, and centres it vertically with a 1-pixel left inset. For example, a 16x16
        /// icon at zoom 1.5 becomes 24x24. In an 18-pixel-high row it is capped to 16x16, with its
        /// top at bounds.Top + 1.
        /// </summary>
        private static Rectangle GetImageRect(Rectangle bounds, ref Image image, float zoomFactor)
        {
            if (image == null)
                return Rectangle.Empty;

            int width = (int)Math.Round((double)( image.Width * zoomFactor ));
            int height = (int)Math.Round( (double)( image.Height * zoomFactor ));

            // The image is never null past the check above. Its scaled height can still round to 0
            // for very small zoom factors, which would make this division by zero yield infinity
            // or NaN.
            float aspectRatio = (float)width / (float)height;
            Size size = new Size( width, height );
            Size maxSize = new Size( (int)( (bounds.Height - 2) * aspectRatio ), bounds.Height - 2 );

            size.Width = Math.Min( maxSize.Width, size.Width );
            size.Height = Math.Min( maxSize.Height, size.Height );

            return new Rectangle( bounds.Left + 1, bounds.Top + bounds.Height / 2 - size.Height / 2, size.Width, size.Height );
        }

        /// <summary>
        /// Cached width of the widest item, used when DropDownListWidth is -1. A value of -1 means
        /// not yet computed. It is reset by OnInstalledFontsChanged, and it stays -1 while the
        /// owner has no control.
        /// </summary>
        private int LongestItemWidth
        {
            get 
            {
                if ( this.longestItemWidth >= 0 )
                    return this.longestItemWidth;
                
                if ( this.InternalValueList.Owner.Control == null )
                    return -1;

				Graphics g = DrawUtility.GetCachedGraphics( this.InternalValueList.Owner.Control );
                
				Font symbolFont = new Font( FontFamily.GenericSansSerif.Name, 8.25F );
				Font itemFont = null;

				int height = 0;
                int tempWidth = 0;

				foreach(ValueListItem item in this.InternalValueList.ValueListItems)
                {
                    tempWidth = 0;
                    height = 0;

					string text = item.DisplayString;

                    // Mirrors the layout in OnDrawValueListItem. A symbol font's name is measured
                    // in the 8.25-point sans serif font plus 2 pixels of spacing, and the fixed
                    // sample is measured in the item font after it. The width calculation must
                    // stay in step with the drawing code, or names get clipped.
                    if ( this.ShowFontNamesInFont && !PermissionsSafeIsFontHumanReadable( text ) )
                    {
                        Size textSize = DrawUtility.MeasureString( g, text, symbolFont, DrawUtility.GetGdiDrawStringFlags( this.InternalValueList.Owner ) ).ToSize();
                        tempWidth += textSize.Width + 2;
                        text = "AbCdEfGhIj";
                        height = textSize.Height;
                    }
                    
                    AppearanceData appearance = item.Appearance.Data;
					AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

                    this.InternalValueList.Owner.ResolveValueListAppearance( ref appearance, requestedProps );

                    if (appearance.HasFontData)
                    {
                        // A size of 0 means no size was resolved, so the same 12-point default
                        // used for drawing is applied.
                        if ( appearance.FontData.SizeInPoints == 0 )
                            appearance.FontData.SizeInPoints = defaultFontSize;

                        itemFont = appearance.FontData.CreateFont( this.InternalValueList.Owner.Control.Font );
                    }

                    Font font = itemFont != null ? itemFont : this.InternalValueList.Owner.Control.Font;

                    Size size = DrawUtility.MeasureString( g, text, font ).ToSize();
                    tempWidth += size.Width;
                    height = Math.Max( height, size.Height );

                    if ( itemFont != null )
                        itemFont.Dispose();
                    
                    this.longestItemWidth = Math.Max( tempWidth, this.longestItemWidth );
                }

				// The indicator width is capped at the row height plus 2, matching how
				// GetImageRect limits the drawn image. The height used is the one from the last
				// measured item.
				if (this.ShowFontTypeIndicator)
				{
					int imageWidth = this.TrueTypeFontImage.Width;
					imageWidth = Math.Min(imageWidth, height + 2);
					this.longestItemWidth += imageWidth;
				}

				DrawUtility.ReleaseCachedGraphics( g );
				symbolFont.Dispose();

                // When more items exist than MaxDropDownItems, a vertical scroll bar will appear.
                // Its width is added so that the widest name is not covered by it.
                if ( this.InternalValueList != null && this.InternalValueList.ValueListItems.Count > this.InternalValueList.MaxDropDownItems )
                {
                    IUltraControl control = ((IValueListOwner)this).UltraControl;
                    
                    if ( control != null )
                        this.longestItemWidth += Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved( this.ScrollBarLook, control.ComponentRole );
                    else
                        this.longestItemWidth += SystemInformation.VerticalScrollBarWidth;
                }

                return this.longestItemWidth;
            }
        }

		#endregion Utility Methods

		#region Overrides (2002 Air)

		#region InternalOnEmbeddableTextBoxListenerKeyDown

        /// <summary>
        /// Performs the keydown processing, which normally will be just about whatever
        /// processing the control does on its own.
        /// </summary>
        /// <param name="e">KeyEventArgs, the event arguements.</param>
		protected internal override void InternalOnEmbeddableTextBoxListenerKeyDown(KeyEventArgs e)
        {
            // If the list is empty, repopulate it when one of the navigation keys is pressed.
            //
            if ( this.InternalValueList.ValueListItems.Count == 0)
            {
                if (this.DropDownStyle == DropDownStyle.DropDownList)
                {
                    // Right and left provide the opportunity to go to another page.
                    //
		        	if ( e.KeyData == Keys.Right || e.KeyData == Keys.Left )
					{
                        this.RefreshList( );
					}               
                }
				

                    // If any of these keys are pressed, we need to get more items.
                    //
                    if ( e.KeyData == Keys.Up
                        || e.KeyData == Keys.Down
                        || e.KeyData == Keys.Next
                        || e.KeyData == Keys.Prior
                        || e.KeyData == Keys.Home
                        || e.KeyData == Keys.End)
                    {
                        this.RefreshList( );
                }
            }


            // If Escape is pressed while dropped down, restore the selected item
            // index to what it was before the dropdown.
            //
            if ( e.KeyData == Keys.Escape && this.IsDroppedDown 
				&& this.ValueList != null )
            {
                this.ValueList.SelectedItemIndex = this.selectedIndexBeforeDropDown;
                this.ValueList.CloseUp( );

                e.Handled = true;

                return;
            }

            // If enter is pressed, handle the committing. This sets the value in the MRU list

            if ( e.KeyData == Keys.Return
                && this.HasMRUList
                && !this.IsDroppedDown )
            {
                IMRUListProvider provider = (IMRUListProvider)this;
				
                // If the dropdown is open, need to let the base class's handle the enter key.
                ValueListItem item = this.InternalValueList.SelectedItem as ValueListItem;

                if ( provider != null && item != null)
                {
                    provider.OnSelectionChangeCommitted(item);
                    
                    this.InternalValueList.BumpContentsVersion();
                    
                    e.Handled = true;
                    return;
                }
            }
            base.InternalOnEmbeddableTextBoxListenerKeyDown( e );
        }

		#endregion InternalOnEmbeddableTextBoxListenerKeyDown

		#endregion Overrides (2002 Air)

		#region Initialization

		/// <summary>
		/// Initilze internal structures
		/// </summary>
		internal void Initialize()
		{
            // Put this in a try catch block as in some cases the in memory structure needed for this method seems to have issues
            try
            {                
                this.EditorSharedObjectName = "FontNameEditor";

                // Hook into system event that is fired when font list changes
                try
                {
                    // Installed font changes only mark the list as stale. The Application.Idle
                    // hook is what performs the deferred repopulation.
                    this.HookIntoInstalledFontsChangedEvent( true );
                    this.HookIntoApplicationIdleEvent( true );
                     
                }
                catch
                {
                    // Not reliable - rare situation when it is not working
                }

				this.HasMRUList = true;

				this.InternalValueList.MaxDropDownItems = 12;

                // Owner drawing with fixed-height rows is required for OnDrawValueListItem to run
                // with a uniform item height.
                this.DrawMode = DrawMode.OwnerDrawFixed;

			    // This class requires OwnerDrawFixed.
				this.InternalValueList.DrawMode = this.DrawMode;

				this.MaxMRUItems = 10;

                // We'll specify our own width.
                //
				this.InternalValueList.DropDownListWidth = -1;

                // Restore since we are going to handle the draw
                //
				this.InternalValueList.DrawMode = DrawMode.OwnerDrawFixed;
                
                // Align left as the default
                this.InternalValueList.DropDownListAlignment = DropDownListAlignment.Left;
				this.InternalValueList.MRUListProvider = this;

                this.InternalValueList.DrawValueListItem += this.DrawValueListItemHandler;
            }
            catch
            {
            }
		}


        private void HookIntoInstalledFontsChangedEvent( bool hook )
        {
            if ( hook )
                SystemEvents.InstalledFontsChanged += this.InstalledFontsChangedHandler;
            else
            {
                // The cached delegate is reused so that the removal matches the instance that was
                // added. It is then cleared.
                SystemEvents.InstalledFontsChanged -= this.InstalledFontsChangedHandler;
                this.installedFontsChangedHandler = null;
            }
                
        }

        private void HookIntoApplicationIdleEvent( bool hook )
		{
            // Each new delegate compares equal to one built earlier on the same instance and
            // method, so the removal works without caching the delegate.
            if ( hook )
				Application.Idle += new EventHandler( OnApplicationIdle );
            else
				Application.Idle -= new EventHandler( OnApplicationIdle );
		}


		/// <summary>
		/// Returns true only when a new Font was created here, so the caller knows to dispose it.
		/// Returns false when the FontData cannot produce a font; the out font is then the owner
		/// control's font, which the caller must not dispose.
		/// </summary>
		private bool GetItemFont( FontData fontData, DrawValueListItemEventArgs args, out Font font, out int itemWidth )
		{
			Font typeFont = fontData.CreateFont( this.InternalValueList.Owner.Control.Font );

			if ( typeFont == null )
			{
				font = this.InternalValueList.Owner.Control.Font;
				Graphics g = DrawUtility.GetCachedGraphics( this.InternalValueList.Owner.Control );
				itemWidth = DrawUtility.MeasureString( g, args.ValueListItem.DisplayText, font, DrawUtility.GetGdiDrawStringFlags( this.InternalValueList.Owner ) ).ToSize().Width;
				DrawUtility.ReleaseCachedGraphics( g );

				return false;
			}

			Graphics graphics = DrawUtility.GetCachedGraphics( this.InternalValueList.Owner.Control );
			bool loopDone = false;

			itemWidth = 0;
			float origSize = typeFont.SizeInPoints;
            
            // Shrinks the font in 0.5-point steps until a line of text is shorter than the item
            // bounds, stopping at 1 point. For example, a 12-point font that measures too tall at
            // 12, 11.5 and 11 ends up at 10.5 if 10.5 fits.
            while (!loopDone)
            {
                Size textSize  = DrawUtility.MeasureString(graphics, args.ValueListItem.DisplayText, typeFont, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList.Owner)).ToSize();
                
                itemWidth = textSize.Width;

                float iTypeSize = typeFont.SizeInPoints;
                FontStyle iTypeStyle = typeFont.Style;
                string iTypeName = typeFont.Name;

                if (textSize.Height >= args.DrawItemEventArgs.Bounds.Height)
                {
                    iTypeSize = typeFont.SizeInPoints;
                    iTypeSize -= 0.5F;

                    if (iTypeSize < 1.0F)
                    {
                        iTypeSize = 1.0F;
                        loopDone = true;
                    }

                    if (typeFont != null)
                        typeFont.Dispose();

                    typeFont = new Font(iTypeName, iTypeSize, iTypeStyle);
                }
                else
                {
                    loopDone = true;

                    // When the size was reduced, this steps back up in 0.05-point increments
                    // within the last half-point gap to find the largest size that still fits
                    // below the item height.
                    if (origSize != iTypeSize)
                    {
                        for (float i = iTypeSize; i < (iTypeSize + 0.5F); i += 0.05F)
                        {
                            if (typeFont != null)
                                typeFont.Dispose();
                            typeFont = new Font(typeFont.Name, i, iTypeStyle);

                            textSize = DrawUtility.MeasureString(graphics, args.ValueListItem.DisplayText, typeFont, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList.Owner)).ToSize();

                            if (textSize.Height >= args.DrawItemEventArgs.Bounds.Height)
                            {
                                if (typeFont != null)
                                    typeFont.Dispose();
                                typeFont = new Font(typeFont.Name, i - 0.05F, iTypeStyle);
                                break;
                            }
                        }
                    }
                }
            }

			font = typeFont;

			if ( graphics != null )
				DrawUtility.ReleaseCachedGraphics( graphics );

			return true;
		}

		#endregion Initialization

		#region DoDropDown


        /// <summary>
        /// Performs the dropdown processing for the control.
        /// </summary>
        /// <returns>bool, true for success, false for failure</returns>
        /// <remarks>This is the editor.s built-in dropdown processing method.  In this editor, it performs the processing necessary
        /// to render the font names and do it's logic and display it in a dropdown.  Normally this is not something you
        /// would need to call, however it is virtual and thus could be overridden if needed.</remarks>
        protected override bool DoDropDown()
        {
            // Record this for escape key checking later on
            //
            this.selectedIndexBeforeDropDown = this.ValueList.SelectedItemIndex;

            this.ValueList.Activate( this );

            // Make sure we are ready to load
            this.PopulateValueListWithFontNames();

            // A value of -1 resolves to the measured width of the longest item. The result is then
            // widened to at least the editor element's width plus any extra width the owner
            // requests.
            this.InternalValueList.DropDownListWidth = this.DropDownListWidthResolved;

			int nAdditionalWidth = this.ElementBeingEdited.Owner.GetDropDownListAdditionalWidth( this.ElementBeingEdited.OwnerContext );
            nAdditionalWidth += this.ElementBeingEdited.Rect.Width;

			this.InternalValueList.DropDown.Parent = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );

			// If the font size is big, then the normal font width may be too small, in which case
			// reset the width of the item list so that it's at least as big as the adjacent element.
			// 
			this.InternalValueList.DropDownListWidth = Math.Max( this.InternalValueList.DropDownListWidth, nAdditionalWidth );

			// When names are drawn in their own fonts, the drop-down's base font is a sans serif
			// font at the resolved size, and the item height is measured from it. All font faces
			// therefore share one fixed row height, which GetItemFont then shrinks each face to
			// fit.
			if ( this.ShowFontNamesInFont )
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.FontSize;
				IValueListOwner owner = this;

				owner.ResolveValueListAppearance( ref appearance, requestedProps );

				if ( appearance.FontData.SizeInPoints == 0 )
					appearance.FontData.SizeInPoints = defaultFontSize;

				this.InternalValueList.DropDown.Font = new Font( FontFamily.GenericSansSerif, 
					appearance.FontData.SizeInPoints );
				this.InternalValueList.ItemHeight = this.GetItemHeight( this.InternalValueList.DropDown );
			}
			else
			{
				IValueListOwner newPerfOwner = this;

				if ( newPerfOwner != null )
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

					newPerfOwner.ResolveValueListAppearance( ref appearance, requestedProps );
					if ( appearance.HasFontData )
					{
						Font font = appearance.CreateFont( this.InternalValueList.DropDown.Font );
						if ( font != null )
							this.InternalValueList.DropDown.Font = font;
					}
					else
					{
						Control control = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );

						if ( null != control )
							this.InternalValueList.DropDown.Font = control.Font;
					}
				}
			}

            return base.DoDropDown();
        }

		#endregion DoDropDown

		#region Platform Overrides

		/// <summary>
		/// Implements the overriden method that allows this editor to specify ultimate defaults
		/// for appearance properties.
		/// </summary>
		/// <param name="appData">[in, out] The AppearanceData to set defaults for.</param>
		/// <param name="requestedProps">[in] Flags specifying the requested properties.</param>
		protected internal override void ResolveAppearanceUltimateDefaults(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps)
		{
			// Set the ultimate default size.
			//
			if ( appData.FontData.SizeInPoints == 0 )
				appData.FontData.SizeInPoints = defaultFontSize;
		}

		/// <summary>
		/// Implements resolving value list appearance specific to each editor implementation
		/// </summary>
		/// <param name="appData">[Out] Initialized appearance structure</param>
		/// <param name="requestedProps">[In] Bit filed indicating which value list on the editor to query for property values.</param>
		protected internal override void InternalResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;

			if ( element != null )
			{
				// Pass the call to the owner to resolve the appearance.
				//
				element.Owner.ResolveAppearance( element.OwnerContext, ref appData, ref requestedProps );

				// Resolve any remaining appearance properties to their ultimate defaults
				this.ResolveRemainingDefaults( ref appData, requestedProps );
			}
			else
			{
				// Resolve any remaining appearance properties to their ultimate defaults
				this.ResolveRemainingDefaults( ref appData, requestedProps );
			}
		}

		#endregion Platform Overrides

		#region Public Properties

		#region ShowFontNamesInFont
        /// <summary>
        /// Specifies whether the font name values are displayed in their own font type
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>ShowFontNamesInFont</b> property specifies whether the font name values are displayed in their own font type or displayed simply as a string. The default is <b>true.</b></p>
        /// </remarks>
        public bool ShowFontNamesInFont
        {
            get {return showFontNamesInFont;}
            set
            {
                // Item fonts are updated immediately: they are reset when turned off and set to
                // each item's own name when turned on. The list is also flagged to repopulate.
                if( value != showFontNamesInFont )
                {
                    showFontNamesInFont = value;
                
                    if ( !showFontNamesInFont )
                    {
                        foreach(ValueListItem item in this.InternalValueList.ValueListItems)
                            item.Appearance.FontData.Reset();
                    }
                    else
                    {
                        foreach(ValueListItem item in this.InternalValueList.ValueListItems)
                            item.Appearance.FontData.Name = item.DisplayText;
                    }

                    this.repopulateValueList = true;
                }
            }
        }
		#endregion ShowFontNamesInFont


		#region ShowFontTypeIndicator
        /// <summary>
        /// Determines whether or not a font type indicator is shown in the value lists
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>ShowFontTypeIndicator</b> property determines whether or not a font type indicator is shown in the value lists. Font type indicators are only shown if the <b>ShowFontNamesInFont</b> property is set to <b>true</b></p>
        /// </remarks>
        public bool ShowFontTypeIndicator
        {
            get {return showFontTypeIndicator;}

            set
            {
                // Only flags a repopulation. The cached longest width is not recomputed, so the
                // indicator width it includes stays as it was.
                if ( value != showFontTypeIndicator )
                {
                    showFontTypeIndicator = value;
                    this.repopulateValueList = true;
                }
            }
        }
		#endregion ShowFontTypeIndicator


		#region TrueTypeFontImage
        internal Bitmap TrueTypeFontImage
        {
            get 
            {
                // The icon is loaded once from the embedded resource next to this type and kept
                // for the editor's lifetime.
                if ( this.trueTypeFontImage == null )
                {
                    System.IO.Stream stream = this.GetType().Module.Assembly.GetManifestResourceStream( this.GetType(), "TrueTypeFont.ico" );
                    this.trueTypeFontImage = (Bitmap)Image.FromStream( stream );
                    stream.Close();
                }

                return this.trueTypeFontImage;
            }
        }
		#endregion TrueTypeFontImage


		#region InternalValueList
		/// <summary>
		/// Returns the inner ValueList
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns the inner valuelist used by this editor. Changes made directly to the value list by the user will not carry over to the editor.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override ValueList InternalValueList
		{
			get
			{
                // Created on first access and activated with this editor as the owner. Populating
                // is triggered when the list asks for items.
                if ( this.internalValueList == null )
                {
                    this.internalValueList = new ValueList();

                    // Activate the value list with this editor as its owner
                    IValueList iValueList = (IValueList)this.internalValueList;
                    iValueList.Activate(this);

                    this.internalValueList.InitializeValueListItems += new System.EventHandler(this.OnInitializeValueListItems);
                }
					
				// Return result
				return this.internalValueList;
			}
		}

		private void OnInitializeValueListItems(object sender, EventArgs e)
		{
			this.PopulateValueListWithFontNames();
		}

        /// <summary>
		/// Returns the value list.
		/// </summary>
		public override IValueList ValueList
		{
			get
            {
                return this.InternalValueList;
            }
		}

        internal int DropDownListWidthResolved
        {
            get 
            {
                if ( -1 == this.InternalValueList.DropDownListWidth )
                {
                    return this.LongestItemWidth;
                }
                
                return this.InternalValueList.DropDownListWidth;
            }
        }

		/// <summary>
		/// Returns a value indicating whether the specified font is a symbol font.
		/// </summary>
		/// <param name="fontName">Font name for which to find out if it's a symbol font.</param>
		/// <returns>A bool value indicating if the font specified is a symbol font.</returns>
		public bool IsSymbolFont( string fontName )
		{
			return !PermissionsSafeIsFontHumanReadable( fontName );
		}

		/// <summary>
		/// Refreshes the value list
		/// </summary>
		public void RefreshList()
		{
            this.repopulateValueList = true;
			this.PopulateValueListWithFontNames();
		}
		#endregion InternalValueList

		#region GetValueList

		/// <summary>
		/// Overrides the editor.s GetValueList method to return the internal value list.
		/// </summary>        
		/// <param name="element">UIElement for which to get the value list</param>
		/// <returns>Returns an IValueList interface for the value list.</returns>
		protected internal override IValueList GetValueList( EmbeddableUIElementBase element )
		{
			return this.ValueList;
		}

		#endregion

		#region CanEditType


        /// <summary>
        /// Determines whether the editor can edit the specified type.
        /// </summary>
        /// <param name="type">Type of the data to be edited.</param>
        /// <returns>A bool value indicating whether the editor can edit the speicified type.</returns>
        public override bool CanEditType( System.Type type )
        {
			// When a DataFilter is present, any type is accepted, because the filter converts
			// values to and from the editor's strings.
			if (null != this.DataFilter)
				return true;

            return type == typeof(System.String) ||
                   type == typeof(System.Object);
        }


		#endregion CanEditType

		#region CanRenderType


        /// <summary>
        /// Determines whether the editor can render the specified type.
        /// </summary>
        /// <param name="type">Type of the data to be edited.</param>
        /// <returns>A bool value indicating whether the editor can render the speicified type.</returns>
        public override bool CanRenderType( System.Type type )
        {
			if (null != this.DataFilter)
				return true;

            return type == typeof(System.String) ||
                   type == typeof(System.Object);
        }


		#endregion CanRenderType

		#region GetItemHeight(Control)


		// Returns the height of an item drawn in the font of the passed in control.
		// 
		internal int GetItemHeight( Control control )
		{
			if ( null == control )
				return 0;

			Font font = control.Font;

			int tempItemHeight = 0;

			try
			{
					using (Graphics g = control.CreateGraphics())
					{
						Size measureResults = Size.Ceiling( 
							DrawUtility.MeasureString( g, "Wj", font, DrawUtility.GetGdiDrawStringFlags( this.InternalValueList.Owner ) ) );

                        tempItemHeight = measureResults.Height;
					}
				

			}
			catch { }

            // In touch mode, make the items at least as high as the touch element size.
            // 
            bool enableTouchUI = TouchProviderManager.AreTouchMetricsEnabled( control );
            // In touch mode, rows are at least as tall as the infrequent-use touch element size.
            if ( enableTouchUI )
                tempItemHeight = Math.Max( tempItemHeight, TouchUtilities.GetTouchElementSize( TouchElementSizes.InfrequentUse ).Height );

			return tempItemHeight;
		}

		
		#endregion GetItemHeight(Control)
		#region InstalledFontsChangedHandler

        /// <summary>
        /// Returns the handler hooked into the event raised when the installed fonts change.
        /// </summary>
        protected EventHandler InstalledFontsChangedHandler
        {
            get 
            {
                if ( this.installedFontsChangedHandler == null )
                    this.installedFontsChangedHandler = new EventHandler( this.OnInstalledFontsChanged );

                return installedFontsChangedHandler; 
            }
        }

        
        private void OnInstalledFontsChanged( object sender, EventArgs e )
        {
            this.OnInstalledFontsChanged();
        }

        /// <summary>
        /// Called when the installed fonts change.
        /// </summary>
        protected virtual void OnInstalledFontsChanged()
		{
			if ( this.fontNameList != null )
				this.fontNameList.Clear();
			this.fontNameList = null;
			this.repopulateValueList = true;
            this.longestItemWidth = -1;
		}
		#endregion InstalledFontsChangedHandler

		#region OnApplicationIdle

        private void OnApplicationIdle( object sender, EventArgs e )
        {
            this.OnApplicationIdle();
        }

        /// <summary>
        /// Called when the application becomes idle; repopulates the value list if needed.
        /// </summary>
        protected virtual void OnApplicationIdle()
        {
            // Once nothing is pending, the handler unhooks itself so idle processing stops costing
            // a font enumeration. After that, RefreshList or dropping down are the only ways to
            // repopulate.
            if (this.repopulateValueList == false)
            {
                try
                {
                    HookIntoApplicationIdleEvent(false);
                }
                catch
                {
                    // Not reliable - rare situation when it is not working
                }

                return;
            }

            int installedFonts = FontNameEditor.GetFontNameListCount();

            // Repopulates only when the item count differs from the installed font count.
            // Otherwise the pending flag is simply cleared.
            if (this.InternalValueList != null && this.InternalValueList.ValueListItems.Count != installedFonts)
                this.PopulateValueListWithFontNames();
            else
                this.repopulateValueList = false;
        }

		#endregion OnApplicationIdle

		#region DrawValueListItemHander

        /// <summary>
        /// Returns the handler hooked into the DrawValueListItem event of the value list.
        /// </summary>
        protected DrawValueListItemEventHandler DrawValueListItemHandler
		{
			get
			{
				if ( this.drawValueListItemHandler == null )
					this.drawValueListItemHandler = new DrawValueListItemEventHandler( this.OnDrawValueListItem );

				return this.drawValueListItemHandler;
			}
		}


		internal void OnDrawValueListItem( object sender, DrawValueListItemEventArgs args )
		{
			// With names not shown in their own fonts, the default item drawing is used unchanged.
			if ( !this.ShowFontNamesInFont )
				return;

			int totalWidth = 0;

            // This handler now paints the background, image, text and selection border itself.
            args.DoDefaultDrawing = false;
            
            DrawItemEventArgs e = args.DrawItemEventArgs;
            AppearanceData dataToUse = args.ResolvedAppearance;

            bool selected = ( e.State & DrawItemState.Selected) != 0;
            Graphics g = e.Graphics;

            DrawUtility.DrawBackColor( sender as Control, e.Graphics, ref dataToUse, e.Bounds, e.Bounds, true );

			UltraControlBase control = sender as UltraControlBase;

			// The sender can be the value list rather than a control. In that case zoom and alpha
			// blending come from the owner's control, and default to 1.0 and disabled when there
			// is none.
			if (control == null)
			{
				ValueList valueList = sender as ValueList;
				if (valueList != null && valueList.Owner != null)
					control = valueList.Owner.UltraControl as UltraControlBase;
			}

			AlphaBlendMode alphaBlendMode = control != null ? control.AlphaBlendMode : AlphaBlendMode.Disabled;
			float zoomFactor = control != null ? control.ZoomFactor : 1.0f;

			DrawUtility.DrawImageBackground( e.Graphics, ref dataToUse, alphaBlendMode, e.Bounds, control, e.Bounds, null );

            int startPoint = 1;
            
            Image image = null;
            // The font type indicator replaces any image from the item's appearance.
            if ( this.ShowFontTypeIndicator )
            {
                image = this.TrueTypeFontImage;
            }
            else
            {
				if (dataToUse.Image != null)
				{

					ImageList imageList = null;
					IValueListOwner owner = this;
					if (owner != null)
						imageList = owner.ImageList;

					image = dataToUse.GetImage(imageList);
				}
            }

			Rectangle renderingArea = args.TextAndImageAreaBounds;
			bool rightToLeft = args.DrawParams.RightToLeft;

            if ( image != null )    
            {
            	// Fits the image to the item height while keeping its aspect ratio.
            	Rectangle imageRect = GetImageRect( args.TextAndImageAreaBounds, ref image, zoomFactor);

                args.DrawParams.MirrorRectIfNeeded(args.TextAndImageAreaBounds, ref imageRect, false);

				ImageAttributes imgAtrs = new ImageAttributes();
				e.Graphics.DrawImage(image, imageRect, 0, 0, imageRect.Width, imageRect.Height, GraphicsUnit.Pixel, imgAtrs);

				// In right-to-left layout the image is mirrored to the right side, so the text
				// keeps starting at the left edge and its width is reduced by the image width plus
				// 1 pixel of spacing.
				if (!rightToLeft)
				{
					startPoint = imageRect.Right + 1;
				}
				else
				{
					renderingArea.Width -= imageRect.Width + 1;
					startPoint = args.TextAndImageAreaBounds.X + 1;
				}
                totalWidth += imageRect.Width + 1;
            }

			Font symbolFont = null;
			
			SolidBrush toolBrush = Utilities.CreateSolidBrush( dataToUse.ForeColor );

			int textYPoint = 0;

            string text = args.ValueListItem.DisplayString;
            
			StringFormat formatner = new StringFormat();
			formatner.LineAlignment = StringAlignment.Near;

			if (rightToLeft)
				formatner.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			// Drawing each name in its own typeface depends on the item's font name being the font
			// name itself. This overrides whatever name the resolved appearance carried.
			dataToUse.FontData.Name = text;

			// Adjust the font size based on zoom factor when drawing.
			dataToUse.FontData.SizeInPoints *= zoomFactor;

            Rectangle bounds = args.TextAndImageAreaBounds;

            // A non-readable font is drawn in two parts. First its name appears in an 8.25-point
            // sans serif font, then a fixed sample string appears in the font itself, so both the
            // name and the glyphs can be seen.
            if ( !FontNameEditor.PermissionsSafeIsFontHumanReadable( text ))
            {
				symbolFont = new Font(FontFamily.GenericSansSerif.Name, 8.25F * zoomFactor);
                
				Size textSize = DrawUtility.MeasureString( 
					g, args.ValueListItem.DisplayString, symbolFont, DrawUtility.GetGdiDrawStringFlags( this.InternalValueList.Owner ) ).ToSize( );

                // Text should be centered vertically.
                //
				textYPoint = e.Bounds.Top + bounds.Height / 2 - textSize.Height / 2;

				DrawUtility.DrawString(g, args.ValueListItem.DisplayString,
					symbolFont, toolBrush, new Rectangle(startPoint, textYPoint, (renderingArea.Width - 2), textSize.Height), formatner, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList.Owner));

                // In left-to-right layout the next text starts after the name. In right-to-left
                // layout the available width is reduced instead, because the text is laid out from
                // the right edge.
                if (!rightToLeft)
                {
                    startPoint += textSize.Width + 2;
                }
                else
                {
                    renderingArea.Width -= textSize.Width + 2;
                }

                text = "AbCdEfGhIj";
                totalWidth += textSize.Width + 2;
            }
            
            if ( dataToUse.FontData.SizeInPoints == 0 )
                dataToUse.FontData.SizeInPoints = defaultFontSize;



            Font itemFont = null;
            int itemWidth = 0;
			// createdFont decides disposal further down. The control font returned on the false
			// path is shared and must stay alive.
			bool createdFont = this.GetItemFont( dataToUse.FontData, args, out itemFont, out itemWidth );

			// The text is centred vertically using the font's line height. itemFont is never null
			// here, because GetItemFont always assigns a font.
			textYPoint = bounds.Top + bounds.Height / 2 - itemFont.Height / 2;
            DrawUtility.DrawString( g, text, itemFont, toolBrush, new Rectangle( startPoint, textYPoint, renderingArea.Width - 2, bounds.Height ), formatner, DrawUtility.GetGdiDrawStringFlags( this.InternalValueList.Owner ) );

            totalWidth += itemWidth;

			// Selected items get a border in the style of the owner's display style. Other styles
			// draw no extra border.
			if (selected)
            {
				ValueList itemValueList = args.ValueListItem.ValueList;
				IValueListOwner owner = itemValueList != null ? itemValueList.Owner : null;

				if (owner != null)
				{
					switch (owner.DisplayStyle)
					{
						case EmbeddableElementDisplayStyle.Office2007:
							DrawUtility.DrawOffice2007RibbonButtonBorders(
								e.Graphics,
								e.Bounds,
								e.Bounds,
								Corners.All,
								args.ResolvedAppearance.BorderColor,
								args.ResolvedAppearance.BorderColor2,
								args.ResolvedAppearance.BorderColor3DBase);
							break;
						case EmbeddableElementDisplayStyle.ScenicRibbon:
							DrawUtility.DrawScenicRibbonButtonBorders(
								e.Graphics,
								e.Bounds,
								e.Bounds,
								Corners.All,
								args.ResolvedAppearance.BorderColor);
							break;
						case EmbeddableElementDisplayStyle.Office2010:
							DrawUtility.DrawOffice2010ButtonBorders(
								e.Graphics,
								e.Bounds,
								e.Bounds,
								Corners.All,
								args.ResolvedAppearance.BorderColor,
								args.ResolvedAppearance.BorderColor3DBase);
							break;
						case EmbeddableElementDisplayStyle.Office2013:
							DrawUtility.DrawOffice2013ButtonBorders(
								e.Graphics,
								e.Bounds,
								e.Bounds,
								Corners.All,
								args.ResolvedAppearance.BorderColor,
								args.ResolvedAppearance.BorderColor3DBase);
							break;
					}
				}
			}
						

            if ( null != symbolFont )
				symbolFont.Dispose();
            if (createdFont)
                itemFont.Dispose();

			if ( null != toolBrush )
				toolBrush.Dispose( );
		}



		#endregion DrawValueListItemHander

		#endregion Protected Methods

		#region Interface implementations

		#region ICloneable

		object ICloneable.Clone()
		{
			FontNameEditor clonedEditor = new FontNameEditor();

			clonedEditor.InitializeFrom( this );

			return clonedEditor;
		}

        #endregion ICloneable

        #region Platform Overrides

        /// <summary>
        /// Initializes a new editor instance to be the same as this one.
        /// </summary>
        /// <param name="source">The editor instance from which to initialize this one.</param>
        /// <remarks>
        /// <p class="body">This method should correctly override to allow derived editors to clone their data members as needed.
        /// as well as clone the data members in their base implementations.  This method is never called by users, instead
        /// it is called by the clone method to initialize new instances with the data from an existing instance.  This ensures
        /// that as each derived editor exposes new members that there is only one place where new code needs to be added to ensure
        /// that the clone method will work correctly.</p>
        /// </remarks>
        protected override void InitializeFrom( EmbeddableEditorBase source )
        {
            base.InitializeFrom( source );
        
            FontNameEditor fontNameEditor = source as FontNameEditor;

            if ( fontNameEditor != null )
            {
                // The clone keeps its own value list, which is populated on demand.
                this.repopulateValueList	= true;
                this.showFontNamesInFont	= fontNameEditor.showFontNamesInFont;
                this.showFontTypeIndicator	= fontNameEditor.showFontTypeIndicator;
            }
        }

        /// <summary>
        /// Returns a copy of this editor instance.
        /// </summary>
        /// <param name="defaultOwner">Default owner for the cloned editor instance.</param>
        /// <returns>A clone of the editor instance.</returns>
        public override Infragistics.Win.EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
        {
            // Create a new FontNameEditor
            //
            FontNameEditor clonedEditor = new FontNameEditor( defaultOwner );

            // Make the editor mirror this one
            //
            clonedEditor.InitializeFrom( this );

            return clonedEditor;
        }

     #endregion Platform Overrides
		#endregion Interface implementations

	}

    #endregion Font Name Editor
}
