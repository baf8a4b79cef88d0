/*
 * Supplies the embeddable editor that shows and edits an UltraListView item's text with everything
 * it asks about that item; the owner context passed to each member is the UltraListViewItem.
 * Editor, data type, format, value list and null text come from the list view's main column.
 * Multi-line, enabled and editability answers come from the resolved item settings. Appearance is
 * resolved for the text area only, through the item appearance manager. Mouse-down activates the
 * item on a text click and otherwise defers edit mode to the editor manager, and
 * OnEditorBeforeEnterEditMode re-checks editability and hooks editor events before editing starts.
 */
using System;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinListView
{
	#region ItemEditorOwner Class

	/// <summary>
	/// Item EmbeddableEditorOwner object.
	/// </summary>
	internal class ItemEditorOwner : EmbeddableEditorOwnerBase
	{
		#region Private Vars

		// The owner of the item's embeddable editor.
		//
		private UltraListViewItemSettings itemSettings = null;

		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// The settings are this owner's only state; the list view is reached through their Control
		/// on each call rather than being stored here.
		/// </summary>
		internal ItemEditorOwner( UltraListViewItemSettings itemSettings )
		{
			this.itemSettings = itemSettings;
		}
		#endregion Constructor

		#region OwnerContext Methods

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
            UltraListViewItem item = ownerContext as UltraListViewItem;
            // An item with no UI element yields no editor element.
            UltraListViewItemUIElement listViewItemUIElement = item == null ? null : item.UIElement;

			if ( null == listViewItemUIElement )
				return null;

            return listViewItemUIElement.ItemEmbeddableElement;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			// The editor comes from the resolved item settings rather than from the item itself,
			// so every item gets the same answer.
			return this.itemSettings.SettingsResolved.Editor;
		}

		public override bool DesignMode
		{
			get
			{
				return this.itemSettings.Control.IsDesignMode;
			}
		}

		public override object GetValue( object ownerContext )
		{
			UltraListViewItem listViewItem = ownerContext as UltraListViewItem;

			return listViewItem.Value;
		}

		public override Type GetDataType( object ownerContext )
		{
			UltraListView listView = this.itemSettings.Control;
			UltraListViewStyle view = listView.View;

			// Item values take the main column's data type whatever the current view is.
			return listView.MainColumn.DataType;
		}

		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			UltraListViewMainColumn mainColumn = this.itemSettings.Control.MainColumn;

			string mainColumnFormat = mainColumn.Format;
			IFormatProvider fp = mainColumn.FormatProvider;

			// Initialise to some default values.
			string defFormatMask    = string.Empty;
			IFormatProvider defaultFP = null;

			// Base defaults are fetched first and used only where the main column supplies
			// nothing.
			base.GetFormatInfo( ownerContext, out defFormatMask, out defaultFP );

			// A null or empty main column format falls back to the base format, and the provider
			// falls back independently of the format.
			format = (mainColumnFormat != null && mainColumnFormat.Length > 0) ? mainColumnFormat : defFormatMask;
			provider = fp != null ? fp : defaultFP;
		}

		public override ImageList GetImageList( object ownerContext )
		{
            UltraListView listView = this.itemSettings.Control;
            return listView.ViewSettings.ImageList;  
        }
        
		public override System.Drawing.Color GetImageTransparentColor( object ownerContext )
		{
			UltraListView listView = this.itemSettings.Control;
			return listView.ImageTransparentColorResolved;
		}

		public override bool GetNullText( object ownerContext, out string nullText )
		{
			// Always reports that null text is supplied, taking it from the main column's resolved
			// settings.
			nullText = this.itemSettings.Control.MainColumn.SettingsResolved.NullText;
			return true;
		}

		public override IValueList GetValueList( object ownerContext )
		{
			IValueList vlist = this.itemSettings.Control.MainColumn.ValueList;

			// The base value list is used only when the main column has none.
			if ( null == vlist )
				return base.GetValueList( ownerContext );
			else
				return vlist;
		}

		public override bool IsEnabled( object ownerContext )
		{
			UltraListViewItem listViewItem = ownerContext as UltraListViewItem;

			return itemSettings.SettingsResolved.IsEnabled( listViewItem );
		}

		public override bool IsReadOnly( object ownerContext )
		{
			return false;
		}

		public override bool IsMultiLine( object ownerContext )
		{
			// The editor is multi-line only when more than one line is allowed.
			return this.itemSettings.SettingsResolved.MaxLines > 1;
		}

		public override bool WrapText( object ownerContext )
		{
			// Wrapping follows multi-line, so a single-line editor never wraps.
			return this.IsMultiLine( ownerContext );
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			UltraListViewItem listViewItem = ownerContext as UltraListViewItem;
			UltraListView listView = this.itemSettings.Control;
			UltraListViewItemAppearanceManager appearanceMgr = listView.ItemSettingsResolved.AppearanceManager;
			ItemStates itemState = listViewItem.GetItemState( true );

			// Only the text area is resolved here; returning false reports that this owner
			// resolved nothing for any other area.
			if ( area == EmbeddableEditorArea.Text || area == EmbeddableEditorArea.Text )
			{
				UltraListViewItemAppearanceManager.MakeBackColorTransparent( ref appearance, ref requestedProps );

				// While the item is being measured and all font data and size delta bits are still
				// requested, the font is set to bold, italic and underline, and clearing each bit
				// marks that property as settled before the manager resolves the rest.
				if ( listViewItem != null && listViewItem.IsMeasuring &&
					// Let it use the appearance of the Font if there is one.
					( AppearancePropFlags.FontData | AppearancePropFlags.FontData
					| AppearancePropFlags.FontSizeDelta | AppearancePropFlags.FontSizeDelta ) 
					== ( requestedProps & ( AppearancePropFlags.FontData | AppearancePropFlags.FontData
					| AppearancePropFlags.FontSizeDelta | AppearancePropFlags.FontSizeDelta ) ) )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontBold;

					appearance.FontData.Italic = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontItalic;

					appearance.FontData.Underline = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontUnderline;
				}

				// Bits that do not apply in the EmbeddableEditor context are dropped before
				// resolution.
				UltraListViewItemAppearanceManager.RemoveNonApplicablePropertyBits( 
					ItemAppearanceResolutionContext.EmbeddableEditor, ref requestedProps );

				appearanceMgr.ResolveItemAppearanceHelper( 
					listViewItem, ref appearance, ref requestedProps, itemState,
					ItemAppearanceResolutionContext.EmbeddableEditor );

				return true;
			}

			return false;
		}

		public override Control GetControl( object ownerContext )
		{
			return this.itemSettings.Control;
		}

		public override bool EnterEditModeOnClick( object ownerContext )
		{
			return false;
		}

        public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
		{
			// If it's not the left button then don't enter edit mode.
			//
			MouseButtons mouseButtons = e.MouseArgs.Button;

			// Clicks with any button other than the left are passed to the parent element and not
			// consumed.
			if ( MouseButtons.Left != mouseButtons )
			{
				e.NotifyParentElement = true;
				e.EatMessage = false;
				return;
			}

			UltraListViewItem item = embeddableElem.OwnerContext as UltraListViewItem;
			EmbeddableClickEventArgs.EmbeddableElementType elemType = e.ElementType;
			
			// When this editor element is clicked, only activate the item.
			//
			if ( EmbeddableClickEventArgs.EmbeddableElementType.Text == elemType )
			{
				// A text click only activates the item, and the message is eaten only when
				// activation succeeds.
				bool activationSuccceeded = item.Activate( );

				if ( activationSuccceeded )
				{
					e.EatMessage = true;
					return;
				}
				else
				{
					e.EatMessage = false;
				}
			}
			else if ( null == item
				|| ! this.itemSettings.SettingsResolved.CanEditItem( item, true ) )
				return;
			else
			{
				// If a modifier key is pressed then don't enter edit mode.
				//
				if ( Control.ModifierKeys != Keys.None )
					return;

				// If it's not a single click action then don't enter edit mode 
				// since we want to first let the app handle the click.
				//
				bool isSingleClickAction = EmbeddableClickEventArgs.EmbeddableElementType.Text == elemType;

				if ( isSingleClickAction )
				{
					bool isItemActive = item.IsActive || item.Activate( );

					if ( isItemActive )
					{
						this.itemSettings.Control.EmbeddableEditorManager.BeginEdit( );
						e.EatMessage = false;
					}
				}
				else
				{
					// If a single click action is not performed, we will eventually end up
					// entering the edit mode because of the editor manager.
					this.itemSettings.Control.EmbeddableEditorManager.CanEnterEditModeOnNextMouseUp = true;
					// For other element types, with an editable item and no modifier key down, the
					// editor manager may enter edit mode on the next mouse-up instead of on this
					// mouse-down.
					return;
				}
			}
		}

		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			// No border is drawn around the embedded editor; returning true means this value is
			// supplied.
			borderStyle = UIElementBorderStyle.None;
			return true;
		}

		public override bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			string tmpMask = null;
			MaskMode tmpDataMode = MaskMode.Raw;
			MaskMode tmpDisplayMode = MaskMode.Raw;
			MaskMode tmpClipMode = MaskMode.Raw;

			// A mask supplied by the base owner is passed through unchanged.
			if ( base.GetMaskInfo( ownerContext, out tmpMask, out tmpDataMode, out tmpDisplayMode, out tmpClipMode ) )
			{
				mask = tmpMask;
				displayMode = tmpDisplayMode;
				dataMode = tmpDataMode;
				clipMode = tmpClipMode;
				return true;
			}

			// Otherwise no mask is used and display includes literals; true is still returned, so
			// the editor always takes these values.
			mask = null;
			displayMode = MaskMode.IncludeLiterals;
			dataMode = MaskMode.Raw;
			clipMode = MaskMode.Raw;
			return true;
		}

		public override bool GetMaxLines( object ownerContext, out int maxLines )
		{
			maxLines = this.itemSettings.SettingsResolved.MaxLines;
			// maxLines is always set, but false reports a single-line editor when fewer than two
			// lines are allowed, e.g. MaxLines 1.
			if ( maxLines < 2 )
				return false;

			return true;
		}

		public override bool UseDefaultEditorCursor( object ownerContext )
		{
			return false;
		}

		public override bool ShouldDrawFocus( object ownerContext )
		{
			return false;
		}

		protected internal override bool OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, EmbeddableUIElementBase element )
		{
			// The item element is found by walking up from the editor element.
			UltraListViewItemUIElement itemElement = element.GetAncestor( typeof( UltraListViewItemUIElement ) ) as UltraListViewItemUIElement;

			// observeAllowEdit is false here, so only the data type and enabled checks of
			// CanEditItem apply at this point.
			if ( null != itemElement 
				&& itemSettings.SettingsResolved.CanEditItem( itemElement.Item, false ) )
			{
				UltraListView listView = this.itemSettings.Control;
				// Editor events are hooked before edit mode is allowed to start.
				listView.EmbeddableEditorManager.HookEditorEvents( editor, true );
				return true;
			}
			
			return false;
		}

		public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			UltraListView listView = this.itemSettings.Control;
			// Key mappings are matched against the control's current state flags.
			return listView.KeyActionMappings.IsKeyMapped( keyData, (long)listView.CurrentState );
		}

		public override bool GetPadding( object ownerContext, out Size padding )
		{
			padding = Size.Empty;

			// Only iconic views add padding around the text area; other views return false with an
			// empty size.
			if ( this.itemSettings.Control.IsViewIconic )
			{
				padding = ItemMetrics.textAreaPaddingIconic;
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Gets the scroll bar look to use for the embeddable element.
		/// </summary>
		/// <param name="ownerContext"><see cref="UltraListViewItem"/> being edited.</param>
		public override ScrollBarLook GetScrollBarLook( object ownerContext )
		{
			UltraListView listView = this.itemSettings.Control;
			if ( null == listView )
				return null;

			return listView.ScrollBarLook;
		}

		public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
		{
			return EmbeddableElementDisplayStyle.Default;
		}
		#endregion OwnerContext Methods
	}
	#endregion ItemEditorOwner Class
}
