/*
 * Connects a sub-item column to the embeddable-editor owner contract. Editors call these overrides
 * with an UltraListViewItem as the owner context. They get the value, format, null text, value
 * list, appearance and editor from the column, its resolved settings and the owning control. Edit
 * mode is refused on click and before entering, and no keys are mapped, so the editors serve for
 * display. A mouse down on editor text activates the item instead. Several members return a
 * default when the column has no control.
 */
using System;

using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinListView
{
    internal class SubItemEditorOwner : EmbeddableEditorOwnerBase
    {
		#region Private Vars
        private UltraListViewSubItemColumn column;
		#endregion Private Vars

		#region Constructor
        internal SubItemEditorOwner( UltraListViewSubItemColumn column)
        {
            this.column = column;
        }        
		#endregion Constructor

        #region IEditorOwner methods

        #region GetEditorElement
        /// <summary>
        /// Finds, under the item's UI element, the embeddable element tied to this column. Returns
        /// null when the context is not an item or the item has no UI element.
        /// </summary>
        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
			UltraListViewItem			item	= ownerContext as UltraListViewItem;
            UltraListViewItemUIElement	ui		= ( null != item ) ? item.UIElement : null;

            if (ui == null)
                return null;

            return ui.GetDescendant(typeof(EmbeddableUIElementBase), this.column) as EmbeddableUIElementBase;            
        }
		#endregion GetEditorElement

        #region GetEditor
        /// <summary>
        /// Every item shares the column's resolved editor, so the owner context is not used.
        /// </summary>
        public override EmbeddableEditorBase GetEditor( object ownerContext )
        {
			return this.column.SettingsResolved.Editor;
        }
		#endregion GetEditor

        #region DesignMode

        public override bool DesignMode
        {
            get
            {
                return column.Control.IsDesignMode;               
            }               
        }

        #endregion DesignMode

        #region GetValue                
        /// <summary>
        /// Reads the value from the item's sub-item for this column. Items without that sub-item
        /// give null, not an exception.
        /// </summary>
        public override object GetValue(object ownerContext)
        {
            UltraListViewItem item = ownerContext as UltraListViewItem;

			// Return null if the item has no sub item for this column
			if (item.SubItems.HasSubItem(column) == false)
				return null;

            return item.SubItems[column].Value;           
        }
        #endregion GetValue

        #region GetDataType        
        public override System.Type GetDataType(object ownerContext)
        {
            return this.column.DataType;
        }
        #endregion GetDataType

        #region GetFormatInfo
        /// <summary>
        /// A non-empty column Format and a non-null column FormatProvider each override the base
        /// values independently. For example, Format "C2" with no provider yields "C2" together
        /// with the base provider.
        /// </summary>
        public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			string rawFormat			= this.column.Format;
			IFormatProvider	rawProvider	= this.column.FormatProvider;
			string defaultFormat		= string.Empty;
			IFormatProvider defaultProvider= null;

			base.GetFormatInfo( ownerContext, out defaultFormat, out defaultProvider );

			format	= ( null != rawFormat	&& 0 < rawFormat.Length )	? rawFormat		: defaultFormat;
			provider= ( null != rawProvider )							? rawProvider	: defaultProvider;
		}		
        #endregion GetFormatInfo
        
        #region GetImageList
        /// <summary>
        /// Images come from the control's general ViewSettings image list. There is none without a
        /// control.
        /// </summary>
        public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
        {
			UltraListView						control		= this.column.Control;

			if ( null == control )
				return null;

            return control.ViewSettings.ImageList;
        }
        #endregion GetImageList

        #region GetImageTransparentColor
        /// <summary>
        /// Without a control the transparent colour is Color.Transparent.
        /// </summary>
        public override Color GetImageTransparentColor(object ownerContext)
        {
			UltraListView						control		= this.column.Control;

			if ( null == control )
				return Color.Transparent;

			return control.ImageTransparentColorResolved;
        }
        #endregion GetImageTransparentColor

        #region GetNullText
        /// <summary>
        /// Always reports that null text exists. The text itself is empty outside Details and Tiles
        /// views.
        /// </summary>
        public override bool GetNullText(object ownerContext, out string nullText)
        {
			nullText = this.column.SettingsResolved.NullText;

			return true;
        }
        #endregion GetNullText

		#region GetValueList

		/// <summary>
		/// The column's own value list wins. Otherwise the base class decides.
		/// </summary>
		public override IValueList GetValueList( object ownerContext )
		{
			IValueList			rawValueList		= this.column.ValueList;

			if ( null != rawValueList )
				return rawValueList;

			return base.GetValueList( ownerContext );
		}
		#endregion GetValueList

		#region IsEnabled
		/// <summary>
		/// Without a control every item counts as enabled. Otherwise the item's enabled state comes
		/// from the resolved item settings.
		/// </summary>
		public override bool IsEnabled(object ownerContext)
		{
			UltraListViewItem			item		= ownerContext as UltraListViewItem;
			UltraListView				control		= this.column.Control;

			if ( null == control )	return true;

			return control.ItemSettingsResolved.IsEnabled( item );
		}
		#endregion IsEnabled

		#region IsMultiLine

		public override bool IsMultiLine(object ownerContext)
        {
            return false;
        }
		#endregion IsMultiLine
		
		#region WrapText        

		public override bool WrapText(object ownerContext)
        {
            return false;
        }
		#endregion WrapText		
       
		#region ResolveAppearance
		/// <summary>
		/// Only the Default area is resolved here. Other areas return false, and so does a column
		/// without a control.
		/// </summary>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			// The default value for the area parm is Other, so we need to test for both.
			if (area == EmbeddableEditorArea.Default)
			{
				UltraListViewItem			item		= ownerContext as UltraListViewItem;
				UltraListView				control		= column.Control;

				if ( null == control )	return false;

				ItemStates					itemState	= item.GetItemState( true );
                
				// NOTE: The following will not be applied of the appearance applied to the element
				//			(in the ResolveAppearance in PaintElement, which is called prior to this)
				//			has already established a BackColor
				//
                // For FullRowSelect make background transparent
				//
				if ( control.ItemSettingsResolved.FullRowSelect && ItemStates.None != itemState )
					UltraListViewItemAppearanceManager.MakeBackColorTransparent( ref appearance, ref requestedProps );

				// Resolves the sub-item appearance for the item's state in the embeddable-editor
				// context. Any back colour made transparent above is carried into this resolution.
				control.ItemSettingsResolved.AppearanceManager.ResolveSubItemAppearance( item, this.column, ref appearance, ref requestedProps, itemState, ItemAppearanceResolutionContext.EmbeddableEditor );

				return true;
			}

			return false;
		}
		#endregion ResolveAppearance

		#region GetControl
        public override System.Windows.Forms.Control GetControl(object ownerContext)
        {
            return column.Control;
        }
		#endregion GetControl

		#region EnterEditModeOnClick
		public override bool EnterEditModeOnClick(object ownerContext)
		{
			// Clicking should not enter edit mode
			return false;
		}
		#endregion EnterEditModeOnClick

		#region OnEditorBeforeEnterEditMode
		
		protected internal override bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
		{
			// don't allow entering edit mode in list view
			return false;
		}
		#endregion OnEditorBeforeEnterEditMode

		#region OnEditorMouseDown

		/// <summary>
		/// A left, right or any other button pressed on the text part activates the item. Presses
		/// on other parts of the editor are passed on to the editor.
		/// </summary>
		public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
		{
			System.Windows.Forms.MouseButtons	mouseButtons		= e.MouseArgs.Button;
			EmbeddableClickEventArgs.EmbeddableElementType	elementType	= e.ElementType;

			if (EmbeddableClickEventArgs.EmbeddableElementType.Text == elementType)
			{
				UltraListViewItem				item		= embeddableElem.OwnerContext as UltraListViewItem;

				bool							allowActivate = item.Activate();

				// If activation is canceled, let the mouse down go through so the
				// user can still click the editor's buttons.
				if (allowActivate)
					e.EatMessage = true;
				else
					e.EatMessage = false;
			}
			else
				e.EatMessage = false;

			// This is set in every case, so the parent element is notified of the mouse down as
			// well.
			e.NotifyParentElement = true;
		}

		#endregion OnEditorMouseDown

		#region GetBorderStyle
        
		/// <summary>
		/// Reports a style of None and returns true, so editors in sub-items draw no border.
		/// </summary>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
        {
            borderStyle = UIElementBorderStyle.None;
            return true;
		}
		#endregion GetBorderStyle

		#region IsKeyMapped

		/// <summary>
		/// No keys are mapped to the editor, consistent with edit mode being refused.
		/// </summary>
		public override bool IsKeyMapped( System.Windows.Forms.Keys keyDataArg, EmbeddableUIElementBase element )
		{
			return false;
		}
		#endregion IsKeyMapped

		#region GetMaskInfo

		/// <summary>
		/// Uses the base mask information when it has any. Otherwise it gives a null mask, display
		/// mode IncludeLiterals and Raw for data and clip. The method returns true in both cases.
		/// </summary>
		public override bool GetMaskInfo(object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode)
		{
			string		rawMask				= null;
			MaskMode	rawDataMode			= MaskMode.Raw;
			MaskMode	rawDisplayMode		= MaskMode.Raw;
			MaskMode	rawClipMode			= MaskMode.Raw;

			bool		defaultHasMaskInfo	= base.GetMaskInfo( ownerContext, out rawMask, out rawDataMode, out rawDisplayMode, out rawClipMode );

			if ( true == defaultHasMaskInfo )
			{
				mask		= rawMask;
				displayMode = rawDisplayMode;
				dataMode	= rawDataMode;
				clipMode	= rawClipMode;

				return true;
			}

			mask		= null;
			displayMode = MaskMode.IncludeLiterals;
			dataMode	= MaskMode.Raw;
			clipMode	= MaskMode.Raw;
			
			return true;
		}
		#endregion GetMaskInfo

		#region UseDefaultEditorCursor
		/// <summary>
		/// Returns false for every owner context.
		/// </summary>
		public override bool UseDefaultEditorCursor( object ownerContext )
		{
			return false;
		}
		#endregion UseDefaultEditorCursor

		#region GetScrollBarLook

		/// <summary>
		/// Editors share the control's scroll bar look. There is none without a control.
		/// </summary>
		public override UltraWinScrollBar.ScrollBarLook GetScrollBarLook( object ownerContext )
		{
			UltraListView						control		= this.column.Control;

			if ( null == control )
				return null;

			return control.ScrollBarLook;
		}

		#endregion GetScrollBarLook
		
		#endregion IEditorOwner methods

		#region Column

		internal UltraListViewSubItemColumn Column
		{
			get
			{
				return this.column;
			}
		}

		#endregion Column
    }	
}
