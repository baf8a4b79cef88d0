/*
 * Resolves the item-related settings of one UltraListView by combining the current view, its view
 * settings object, the item settings, application styling and the item metrics defaults into
 * values the rest of the control can use directly. Most properties recompute their result on every
 * access. Only the appearance manager, created on first use, and the item border style, cached
 * until ResetCachedBorderStyle clears it, keep state. View-specific properties such as Spacing,
 * ImagePadding and ColumnWidthList return empty sizes or zero outside their views.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Class that holds cached values of item-related settings or calculations 
	/// that depend on multiple settings.
	/// </summary>
	internal class ItemSettingsResolved
	{
		#region Private Members

		private UltraListView										listView;
		private	UltraListViewItemAppearanceManager					appearanceManager;
		/// <summary>
		/// Null means not yet resolved; it is filled by the first BorderStyle read in list or
		/// details view.
		/// </summary>
		private UIElementBorderStyle?								cachedItemBorderStyle = null;

		#endregion Private Members

		#region Constructor

		internal ItemSettingsResolved( UltraListView listView )
		{
			this.listView = listView;
		}

		#endregion Constructor	

        #region Alignment
        public ItemAlignment Alignment
        {
            // Showing groups forces left-to-right, a view without iconic settings resolves to
            // top-to-bottom, and otherwise the iconic setting is used.
            get
            {
                // In grouped mode, we have to be left-to-right
                //
                if ( this.listView.ShowGroupsResolved)
                    return ItemAlignment.LeftToRight;

                UltraListViewIconicViewSettingsBase iconicViewSettings 
                    = this.listView.ViewSettings as UltraListViewIconicViewSettingsBase;
                if ( null == iconicViewSettings )
                    return ItemAlignment.TopToBottom;

                return iconicViewSettings.Alignment;
            }
        } 
        #endregion
        
        #region Control

        private UltraListView Control
		{
			get
			{
				return this.listView;
			}
		}
        #endregion
        
        #region DefaultImage

        public Image DefaultImage
		{
			get
			{
                Image customImage = this.listView.ItemSettings.DefaultImage;

                UltraListViewRole ultraListViewRole = this.listView.ComponentRole as UltraListViewRole;

                // The application styling role may supply the default image, and the item settings
                // image is passed in as its fallback value.
                object defaultImage = ultraListViewRole.GetPropertyValue(
                    UltraListViewApplicationStylingCustomProperty.DefaultImage, customImage);

                if (defaultImage is Image)
                    return defaultImage as Image;
                
				// When styling gives no image, the item settings image wins over the control's own
				// default.
				Image defaultImg = (null != customImage) ? customImage : this.listView.DefaultImage;
				
                return defaultImg;
            }
        }

		#endregion DefaultImage

		#region Editor

		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.listView.MainColumn.SettingsResolved.Editor;
			}
		}
        
		#endregion Editor

		#region FullRowSelect
		public bool FullRowSelect
		{
			get
			{
				// A single-column list always selects the full row, details view follows its own
				// setting, and any other view never does.
				if ( listView.View == UltraListViewStyle.List && !listView.ViewSettingsList.MultiColumn )
					return true;

				if ( listView.View != UltraListViewStyle.Details )
					return false;

				return listView.ViewSettingsDetails.FullRowSelect;
			}
		} 
		#endregion FullRowSelect


        #region ImageSize

        public Size ImageSize
		{
			get
			{
                Size imageSizeSettings = this.listView.ViewSettings.ImageSize;

                Size defaultImageSize = this.listView.ItemMetrics.DefaultImageSize;

                int width = imageSizeSettings.Width;
                int height = imageSizeSettings.Height;

                // When the view is iconic width and height have to be greater than 0, at least 1.
                // 
                if ( this.listView.IsViewIconic )
                {
                    // Iconic views treat zero as unset, while other views keep zero and replace
                    // only negatives; e.g. a setting of 0 by -1 gives the default width and height
                    // in icons view, but 0 by the default height in details view.
                    width = width > 0 ? width : defaultImageSize.Width;
                    height = height > 0 ? height : defaultImageSize.Height;
                }
                else
                {
                    width = width >= 0 ? width : defaultImageSize.Width;
                    height = height >= 0 ? height : defaultImageSize.Height;
                }

				return new Size( width, height );
			}
		}

		#endregion ImageSize

		#region IsMultiColumnList
		public bool IsMultiColumnList
		{
			get
			{
                return this.View == UltraListViewStyle.List && this.listView.ViewSettingsList.MultiColumn;
			}
		}
		#endregion IsMultiColumnList

		#region ImagePadding

		public Size ImagePadding
		{
			get
			{
				UltraListViewStyle view = this.View;
				Debug.Assert( view == UltraListViewStyle.Thumbnails );
				if ( view == UltraListViewStyle.Thumbnails )
				{
					Size imagePadding = this.ImageSize;
					// Padding is half the image size in each direction using integer division;
					// e.g. a 33 by 64 image gives 16 by 32.
					imagePadding.Width /= 2;
					imagePadding.Height /= 2;
					return imagePadding;
				}

				return Size.Empty;
			}
		} 
		#endregion ImagePadding

		#region SelectionType

		public SelectionType SelectionType
		{
			get
			{
				SelectionType selectionType = this.listView.ItemSettings.SelectionType;
				if ( SelectionType.Default == selectionType )
					selectionType = ItemUltimateDefaults.SelectionType;
				return selectionType;
			}
		}
		#endregion SelectionType

		#region Spacing

		public Size Spacing
		{
			get
			{
				Debug.Assert( this.listView.IsViewIconic );

				switch ( this.View )
				{
					case UltraListViewStyle.Icons:
					case UltraListViewStyle.Tiles:
					case UltraListViewStyle.Thumbnails:
						UltraListViewIconicViewSettingsBase viewSettings 
							= this.listView.ViewSettings as UltraListViewIconicViewSettingsBase;

						Size spacing = viewSettings.Spacing;

						Size defaultSpacing = this.listView.ItemMetrics.DefaultSpacing;

						// A zero spacing component is replaced by the metrics default while
						// negatives are kept; non-iconic views get an empty size.
						if ( spacing.Width == 0 )
							spacing.Width = defaultSpacing.Width;
						if ( spacing.Height == 0 )
							spacing.Height = defaultSpacing.Height;

						return spacing;
				}

				return Size.Empty;
			}
		}
		#endregion Spacing

		#region ColumnWidthList
		public int ColumnWidthList
		{
			get
			{
				UltraListViewStyle view = this.View;

				if ( UltraListViewStyle.List != view )
					return 0;

				int width = this.listView.ViewSettingsList.ColumnWidth;
				// A negative width asks for the automatic list column width from metrics, and zero
				// falls back to 200; e.g. -1 gives the auto width, while 150 stays 150.
				if ( width <= 0 )
				{
					if ( width < 0 )
						width = this.listView.ItemMetrics.AutoColumnWidthList;
					else
						width = 200;
				}

				return width;
			}
		} 
		#endregion ColumnWidthList

		#region MaxLines
		public int MaxLines
		{
			get
			{
				UltraListViewStyle view = this.View;
				// Details and list views are always single-line; iconic views use their own
				// MaxLines unless it equals the iconic settings' default value, which also
				// resolves to 1.
				if ( UltraListViewStyle.Details == view || UltraListViewStyle.List == view )
					return ItemUltimateDefaults.MaxLines;

				UltraListViewIconicViewSettingsBase viewSettings 
					= this.listView.ViewSettings as UltraListViewIconicViewSettingsBase;

				if ( null == viewSettings 
					|| UltraListViewIconicViewSettingsBase.defaultMaxLines == viewSettings.MaxLines )
					return ItemUltimateDefaults.MaxLines;

				return viewSettings.MaxLines;
			}
		} 
		#endregion MaxLines

		#region HideSelection
		public bool HideSelection
		{
			get
			{
				// Selection is hidden only when the setting is on and focus is outside the control
				// and its children.
				return this.listView.ItemSettings.HideSelection
					&& !this.listView.ContainsFocus;
			}
		} 
		#endregion HideSelection

        #region TextAreaAlignment 
        public TextAreaAlignment TextAreaAlignment
        {
            get
            {
                UltraListViewIconicViewSettingsBase viewSettings = listView.ViewSettings as UltraListViewIconicViewSettingsBase;

                if (viewSettings != null && viewSettings.TextAreaAlignment != TextAreaAlignment.Default)
                    return viewSettings.TextAreaAlignment;        // view settings override everything

                // Without an explicit iconic alignment, details and list keep Default, tiles
                // resolve to Right and the remaining views to Bottom.
                switch (listView.View)
                {
                    case UltraListViewStyle.Details:
                    case UltraListViewStyle.List:
                        return TextAreaAlignment.Default;
                    case UltraListViewStyle.Tiles:
                        return TextAreaAlignment.Right;
                    default:
                       return TextAreaAlignment.Bottom;
                }
            }
        } 
        #endregion

        #region View

        private UltraListViewStyle View
		{
			get
			{
				// With no control, the control class's default view is used.
				if (null == this.Control)
					return UltraListView.defaultView;

				return this.Control.View;
			}
		} 
		#endregion View

        #region ItemSize

        public Size ItemSize
		{
			get
			{
				return this.GetItemSize( false );
			}
		}

		/// <summary>
		/// Gets the item size.
		/// </summary>
		/// <param name="minusSpacing">Subtract spacing?</param>
		public Size GetItemSize( bool minusSpacing )
		{
			bool isViewIconic = this.listView.IsViewIconic;

			if ( isViewIconic )
				return this.GetItemSizeIconic( minusSpacing );

			// Non-iconic items use the list item height; a multi-column list takes the list column
			// width and other views span the item container's width.
			int itemHeightList = this.listView.ItemMetrics.ItemHeightList;

			if ( this.IsMultiColumnList )
				return new Size( this.listView.ItemSettingsResolved.ColumnWidthList, itemHeightList );

			return new Size( this.listView.Metrics.ItemContainerSize.Width, itemHeightList );
		}
        #endregion ItemSize

		#region AppearanceManager

		public UltraListViewItemAppearanceManager AppearanceManager
		{
			get
			{
				// Created on first access and reused for the life of this object.
				if (this.appearanceManager == null)
				{
					this.appearanceManager = new UltraListViewItemAppearanceManager(this.listView);
				}

				return this.appearanceManager;
			}
		}
		#endregion AppearanceManager

        #region ImageList

        public ImageList ImageList
		{
			get
			{
                return this.listView.ViewSettings.ImageList;	
            }
        }
        
		#endregion ImageList

        /// <summary>
        /// Gets the <see cref="UIElementBorderStyle"/> to be used for item elements
        /// </summary>
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                // Item borders apply only to list and details views; this check runs before the
                // cache is read, so a view change takes effect at once.
                if (this.listView == null || (this.listView.View != UltraListViewStyle.List && this.listView.View != UltraListViewStyle.Details))
                    return UIElementBorderStyle.None;

                if (this.cachedItemBorderStyle != null)
                    return this.cachedItemBorderStyle.Value;

                // Get the UltraListViewRole from the listView's ComponentRole to resolve
                // the border style through the ComponentRole
                UltraListViewRole listViewRole = this.listView.ComponentRole as UltraListViewRole;

                if (listViewRole != null)
                {
                    ResolutionOrderInfo orderInfo = listViewRole.GetResolutionOrderInfo();

                    // The styling role's item border style is used only when the resolution order
                    // consults styles and the role sets a non-default style.
                    if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
                    {
                        UIRole itemRole = listViewRole.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewItem));

                        if (itemRole != null && itemRole.BorderStyle != UIElementBorderStyle.Default)
                            this.cachedItemBorderStyle = itemRole.BorderStyle;
                    }
                }

                // Any other outcome caches None, so the styling lookup runs only once until the
                // cache is reset.
                if (this.cachedItemBorderStyle == null)
                    this.cachedItemBorderStyle = UIElementBorderStyle.None;

                return this.cachedItemBorderStyle.Value;
            }
        }

        #region ResetCachedBorderStyle

        /// <summary>
        /// Resets the cached border style
        /// </summary>
        internal void ResetCachedBorderStyle()
        {
            this.cachedItemBorderStyle = null;
        }

        #endregion ResetCachedBorderStyle

		#region CanEditItem

		public bool CanEditItem( UltraListViewItem item, bool observeAllowEdit )
		{
			EmbeddableEditorBase editor = this.Editor;

			// Editing first requires the editor to handle the main column's data type and the item
			// to be enabled.
			if ( ! editor.CanEditType( this.listView.MainColumn.DataType ) )
				return false;

			// If the item is disabled, then don't allow to edit it.
			// 
			if ( ! this.IsEnabled( item ) )
				return false;

			// Callers passing false skip the AllowEdit setting; a Default setting resolves to the
			// ultimate default, false, and False denies editing.
			DefaultableBoolean allowEdit = observeAllowEdit ? this.listView.ItemSettings.AllowEdit : DefaultableBoolean.True;
			switch ( allowEdit )
			{
				case DefaultableBoolean.True:
					return true;
				case DefaultableBoolean.Default:
					return ItemUltimateDefaults.AllowEdit;
			}

			return false;
		}
		#endregion // CanEditItem

		#region Private/Internal Methods

		#region GetItemSizeIconic

		public Size GetItemSizeIconic( bool minusSpacing )
		{
			UltraListViewIconicViewSettingsBase viewSettings 
				= this.listView.ViewSettings as UltraListViewIconicViewSettingsBase;

			if ( null == viewSettings )
				return Size.Empty;
			
			Size itemSettings = viewSettings.ItemSize;
			// An explicit positive item size is widened by spacing on both sides; e.g. width 100
			// with spacing width 4 gives 108.
			if ( itemSettings.Width > 0 )
				itemSettings.Width += this.Spacing.Width * 2;
			if ( itemSettings.Height > 0 )
				itemSettings.Height += this.Spacing.Height * 2;

			// An unset dimension comes from the metrics default iconic column width or row height.
			int width = itemSettings.Width > 0
				? itemSettings.Width
				: this.listView.ItemMetrics.GetDefaultIconicColumnWidth( true );

			int height = itemSettings.Height > 0
				? itemSettings.Height
				: this.listView.ItemMetrics.GetDefaultIconicRowHeight( true );

			// With minusSpacing, the spacing on both sides is taken off again, so 108 returns to
			// 100.
			Size spacing = minusSpacing
				? this.Spacing
				: Size.Empty;

			width -= spacing.Width * 2;
			height -= spacing.Height * 2;

			// Each dimension is clamped to at least 1.
			width = Math.Max( 1, width );
			height = Math.Max( 1, height );

			return new Size( width, height );
		}

		#endregion GetItemSizeIconic

		#region CanHotTrack

		public bool CanHotTrack( UltraListViewItem item )
		{
			// The control is taken from the item, so an item that belongs to no control never
			// hot-tracks.
			UltraListView listView = item.Control;

			if ( null == listView )
				return false;

			if ( item.HotTracking == DefaultableBoolean.False )
				return false;

			// An item set to True hot-tracks even when the control setting is off; False was
			// already excluded above.
			if ( item.HotTracking == DefaultableBoolean.True // means override the control settings
				|| this.listView.ItemSettings.HotTracking )
			{
				// Hot tracking also needs no mouse button held down, an enabled item and the
				// control on the active form.
				if ( MouseButtons.None == System.Windows.Forms.Control.MouseButtons )
				{
					if ( this.IsEnabled( item ) && Infragistics.Win.Utilities.IsControlOnActiveForm( listView ) )
						return true;
				}
			}

			return false;
		}

		#endregion CanHotTrack

		#region IsEnabled

		public bool IsEnabled( UltraListViewItemBase item )
		{
			if( null == item )
				return false;

			// A sub-item is checked through its parent item.
			UltraListViewItem listViewItem 
				= item is UltraListViewItem 
				? (UltraListViewItem)item 
				: ( (UltraListViewSubItem)(UltraListViewItemBase)item ).Item;

			if ( ! listViewItem.Enabled )
				return false;

			// An item in a disabled group is disabled; an item with no group skips this check.
			if ( null != listViewItem.Group && ! listViewItem.Group.Enabled )
				return false;
			
			return this.listView.Enabled;
		} 
		#endregion IsEnabled

		#region IsVisible

		public bool IsVisible( UltraListViewItemBase item )
		{
			return this.IsVisible( item, true );
		}

		public bool IsVisible( UltraListViewItemBase item, bool includeControlVisibility )
		{
			UltraListViewItem listViewItem 
				= item is UltraListViewItem 
				? (UltraListViewItem)item 
				: ( (UltraListViewSubItem)(UltraListViewItemBase)item ).Item;

			if ( ! listViewItem.Visible )
				return false;

			if ( null != listViewItem.Group && ! listViewItem.Group.Visible )
				return false;

			// When includeControlVisibility is false, only the item and its group are checked.
			return ! includeControlVisibility || this.listView.Visible;
		}

		#endregion IsVisible	

		#region IsLassoSelectSupported

		public bool IsLassoSelectSupported( MouseButtons mouseButtons )
		{
			UltraListViewItemSettings itemSettings = this.listView.ItemSettings;
			// Lasso selection needs extended selection and a lasso mode other than None.
			if ( SelectionType.Extended != this.SelectionType )
				return false;
			LassoSelectMode lassoSelectMode = itemSettings.LassoSelectMode;
			if ( LassoSelectMode.None == lassoSelectMode )
				return false;

			bool isLeftButtonPressed = 0 != ( mouseButtons & MouseButtons.Left );
			bool isRightButtonPressed = 0 != ( mouseButtons & MouseButtons.Right );

			// A pressed button counts only if the mode includes it; e.g. a left-button-only mode
			// with just the right button down returns false.
			if ( isLeftButtonPressed && 0 != ( lassoSelectMode & LassoSelectMode.LeftMouseButton ) )
				return true;

			if ( isRightButtonPressed && 0 != ( lassoSelectMode & LassoSelectMode.RightMouseButton ) )
				return true;

			return false;
		}
		#endregion // IsLassoSelectSupported

		#endregion Private/Internal Methods
	}
}
