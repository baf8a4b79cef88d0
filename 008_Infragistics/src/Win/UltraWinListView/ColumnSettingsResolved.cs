/*
 * Works out the effective settings of one list-view column. Each answer combines three levels in
 * order: the column's own value, then the owning control's view settings for Details or Tiles,
 * then a static default that is used when the column has no control. Most answers also depend on
 * the current View. For example, moving, sizing, sorting and sort indicators are off in every view
 * except Details, and null text is empty outside Details and Tiles. The editor owner reads Editor
 * and NullText from here. The header area reads Width for the floating drag header.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Provides API similar to ColumnSettings but specific to the UltraListViewColumnHeader;
	/// </summary>
	///
	internal class ColumnSettingsResolved
	{
		private static readonly System.Drawing.Color defaultColumnHeaderBackColor		= System.Drawing.SystemColors.Control;
		private static readonly System.Drawing.Color defaultColumnHeaderForeColor		= System.Drawing.SystemColors.WindowText;

		private static readonly System.Drawing.Color defaultSubItemBackColor			= System.Drawing.SystemColors.Window;
		private static readonly System.Drawing.Color defaultSubItemForeColor			= System.Drawing.SystemColors.WindowText;

		private static readonly System.Windows.Forms.Cursor defaultCursor				= System.Windows.Forms.Cursors.Default;

		private const Infragistics.Win.HAlign defaultColumnHeaderTextHAlign				= Infragistics.Win.HAlign.Center;
		private const Infragistics.Win.VAlign defaultColumnHeaderTextVAlign				= Infragistics.Win.VAlign.Middle;

		private const Infragistics.Win.HAlign defaultImageHAlign						= Infragistics.Win.HAlign.Left;
		private const Infragistics.Win.VAlign defaultImageVAlign						= Infragistics.Win.VAlign.Middle;

		private const Infragistics.Win.TextTrimming defaultTextTrimming					= Infragistics.Win.TextTrimming.EllipsisWord;

		private const Infragistics.Win.UltraWinListView.Sorting defaultSorting			= Infragistics.Win.UltraWinListView.Sorting.Ascending;
		
		private const Infragistics.Win.VAlign defaultSubItemTextVAlign					= Infragistics.Win.VAlign.Top;

		/// <summary>
		/// Fallback width for a sub-item column whose own Width is zero or less. Width gives main
		/// columns 200 instead.
		/// </summary>
		internal const int defaultHeaderWidth											= 100;


		#region Constructor / GetSettings

		/// <summary>
		/// The column being resolved. Every property reads it and its Control. When Control is
		/// null, the properties fall back to the static defaults instead.
		/// </summary>
		private UltraListViewColumnBase			column;

		internal ColumnSettingsResolved( UltraListViewColumnBase column )
		{
			this.column = column;
		}
		#endregion

		#region Control

		private UltraListView Control
		{
			get
			{
				return this.column.Control;
			}
		}

		#endregion

		#region View

		/// <summary>
		/// Returns UltraListView.defaultView when the column has no control, so view-dependent
		/// properties still give an answer.
		/// </summary>
		private UltraListViewStyle View
		{
			get
			{
				if (this.Control != null)
					return this.Control.View;

				return UltraListView.defaultView;
			}
		}

		#endregion

		#region IsMainColumn
		internal bool IsMainColumn
		{
			get
			{
				return ( this.column is UltraListViewMainColumn );
			}
		}
		#endregion

		#region AllowMoving
		/// <summary>
		/// Returns false outside Details view. Otherwise an explicit True or False on the column
		/// wins. Default, or any other value, takes the control's
		/// ViewSettingsDetails.AllowColumnMoving, or the static details default when there is no
		/// control.
		/// </summary>
		internal bool AllowMoving
		{
			get
			{
				if ( UltraListViewStyle.Details		!= this.View)
					return false;

				UltraListView			control				= this.column.Control;
				DefaultableBoolean		rawAllowMoving		= this.column.AllowMoving;
				bool					defaultAllowMoving	= ( null != control )	? control.ViewSettingsDetails.AllowColumnMoving
																					: UltraListViewDetailsSettings.defaultAllowColumnMoving;

				switch ( rawAllowMoving )
				{
					case DefaultableBoolean.True:	return true;
					case DefaultableBoolean.False:	return false;

					case DefaultableBoolean.Default:
					default:
					
						return defaultAllowMoving;
				}
			}
		}
		#endregion

		#region AllowSizing
		/// <summary>
		/// Follows the same three-level resolution as AllowMoving. AutoSizeMode depends on this
		/// value, so columns that cannot be sized never auto-size.
		/// </summary>
		internal bool AllowSizing
		{
			get
			{
				if ( UltraListViewStyle.Details	!= this.View )
					return false;

				UltraListView			control				= this.column.Control;
				DefaultableBoolean		rawAllowSizing		= this.column.AllowSizing;
				bool					defaultAllowSizing	= ( null != control )	? control.ViewSettingsDetails.AllowColumnSizing
																					: UltraListViewDetailsSettings.defaultAllowColumnSizing;

				switch ( rawAllowSizing )
				{
					case DefaultableBoolean.True:	return true;
					case DefaultableBoolean.False:	return false;

					case DefaultableBoolean.Default:
					default:
					
						return defaultAllowSizing;
				}
			}
		}
		#endregion

		#region AllowSorting
		/// <summary>
		/// Follows the same three-level resolution as AllowMoving, using the AllowColumnSorting
		/// setting.
		/// </summary>
		internal bool AllowSorting
		{
			get
			{
				if ( UltraListViewStyle.Details	!= this.View )
					return false;

				UltraListView			control				= this.column.Control;
				DefaultableBoolean		rawAllowSorting		= this.column.AllowSorting;
				bool					defaultAllowSorting	= ( null != control )	? control.ViewSettingsDetails.AllowColumnSorting
																					: UltraListViewDetailsSettings.defaultAllowColumnSorting;
				switch ( rawAllowSorting )
				{
					case DefaultableBoolean.True:	return true;
					case DefaultableBoolean.False:	return false;

					case DefaultableBoolean.Default:
					default:
					
						return defaultAllowSorting;
				}
			}
		}
		#endregion

		#region Editor

		/// <summary>
		/// Looks for an editor in this order: the column's own Editor, then the editor of an
		/// EditorComponent that implements IProvidesEmbeddableEditor, then the control's
		/// EmbeddableEditorManager. Returns null only when the first two give nothing and the
		/// column has no control.
		/// </summary>
		internal EmbeddableEditorBase Editor
		{
			get
			{
				EmbeddableEditorBase	editor		= this.column.Editor;
				IProvidesEmbeddableEditor editorComponent	= this.column.EditorComponent as IProvidesEmbeddableEditor;

				EmbeddableEditorBase	returnValue = null != editor ? editor : null != editorComponent ? editorComponent.Editor : null;

				if ( null != returnValue )
					return returnValue;

				UltraListView			control		= this.column.Control;

				if ( null == control )
					return null;

				returnValue = control.EmbeddableEditorManager.GetEditor( this.column );

				return returnValue;
			}
		}
		#endregion // Editor

		#region NullText

		/// <summary>
		/// Returns empty text for views other than Details and Tiles. Otherwise the column's
		/// non-empty NullText wins, then the active view's settings. For example, an empty column
		/// NullText in Tiles view with ViewSettingsTiles.NullText "(none)" yields "(none)".
		/// </summary>
		internal string NullText
		{
			get
			{
				UltraListViewStyle		style		= this.View;

				switch ( style )
				{
					case UltraListViewStyle.Details:
					case UltraListViewStyle.Tiles:
						break;

					default:
						return string.Empty;
				}

				string					rawNullText		= this.column.NullText;
				string					viewNullText	= string.Empty;

				UltraListView			control			= this.Control;

				if ( null != control )
				{
					if ( UltraListViewStyle.Details == this.View )
						viewNullText = control.ViewSettingsDetails.NullText;
					else
						viewNullText = control.ViewSettingsTiles.NullText;
				}

				if ( 0 < rawNullText.Length )	return rawNullText;
				if ( 0 < viewNullText.Length )	return viewNullText;

				return string.Empty;
			}
		}

		#endregion

		#region ShowSortIndicators
		/// <summary>
		/// Follows the same three-level resolution as AllowMoving, using ColumnsShowSortIndicators.
		/// IdealHeaderWidth reserves room for the indicator only when this is true.
		/// </summary>
		internal bool ShowSortIndicators
		{
			get
			{
				if ( UltraListViewStyle.Details	!= this.View )
					return false;

				UltraListView			control			= this.column.Control;
				DefaultableBoolean		rawShow			= this.column.ShowSortIndicators;
				bool					defaultShow		= ( null != control )	? control.ViewSettingsDetails.ColumnsShowSortIndicators
																				: UltraListViewDetailsSettings.defaultColumnsShowSortIndicators;
				switch ( rawShow )
				{
					case DefaultableBoolean.True:	return true;
					case DefaultableBoolean.False:	return false;

					case DefaultableBoolean.Default:
					default:
					
						return defaultShow;
				}
			}
		}
		#endregion

		#region SubItemTipStyle
		/// <summary>
		/// A column that is not an UltraListViewSubItemColumn, such as the main column, gets Hide.
		/// Otherwise an explicit column style wins, then the details settings. When both are
		/// Default, the result is ColumnUltimateDefaults.SubItemTipStyle.
		/// </summary>
		internal SubItemTipStyle SubItemTipStyle
		{
			get
			{
				UltraListViewSubItemColumn	subItemColumn	= this.column as UltraListViewSubItemColumn;

				if (subItemColumn == null)
					return SubItemTipStyle.Hide;
                
				if (subItemColumn.SubItemTipStyle != SubItemTipStyle.Default)
				{
					return subItemColumn.SubItemTipStyle;
				}

				UltraListView control = subItemColumn.Control;
				
				if (control.ViewSettingsDetails.SubItemTipStyle == SubItemTipStyle.Default)
					return ColumnUltimateDefaults.SubItemTipStyle;

				return control.ViewSettingsDetails.SubItemTipStyle;                
			}
		}
		#endregion

		#region Visible
		/// <summary>
		/// The main column is always visible. In views other than Details and Tiles, every column
		/// counts as visible. In those two views, the column's view-specific flag is resolved
		/// against that view's visible-by-default setting.
		/// </summary>
		public bool Visible
		{
			get 
			{
				if ( this.IsMainColumn )
					return true;

				UltraListViewSubItemColumn	subItemColumn		= this.column as UltraListViewSubItemColumn;
				UltraListViewStyle			style				= this.View;
				DefaultableBoolean			rawVisible			= DefaultableBoolean.Default;
				bool						defaultVisible		= false;
				UltraListView				control				= this.Control;


				switch ( style )
				{
					case UltraListViewStyle.Details:

						rawVisible			= subItemColumn.VisibleInDetailsView;
						defaultVisible		= ( null != control ) ? control.ViewSettingsDetails.SubItemColumnsVisibleByDefault
																: UltraListViewDetailsSettings.defaultSubItemColumnsVisibleByDefault;
						break;

					case UltraListViewStyle.Tiles:

						rawVisible			= subItemColumn.VisibleInTilesView;
						defaultVisible		= ( null != control ) ? control.ViewSettingsTiles.SubItemsVisibleByDefault
																: UltraListViewTilesSettings.defaultSubItemsVisibleByDefault;
						break;

					default:
						return true;
				}
				
				switch ( rawVisible )
				{
					case DefaultableBoolean.True:	return true;
					case DefaultableBoolean.False:	return false;

					case DefaultableBoolean.Default:
					default:
					
						return defaultVisible;
				}
			}
		}
		#endregion

		#region VisiblePosition

		/// <summary>
		/// Uses the current view, so the result is -1 outside Details and Tiles.
		/// </summary>
		public int VisiblePosition
		{
			get 
			{
				return this.GetVisiblePosition( this.View );
			}
		}

		#endregion

		#region Text
		/// <summary>
		/// An empty Text falls back to the Key. If the Key is null as well, the result is an empty
		/// string.
		/// </summary>
		internal string Text
		{
			get
			{
				string					text	= this.column.Text;

				if (text.Length > 0)
					return text;

				string					key		= this.column.Key;

				return key ?? string.Empty;
			}
		}
		#endregion

		#region Width
		/// <summary>
		/// In List view with a control, returns the item column width from ItemSettingsResolved.
		/// Otherwise a width of zero or less is replaced and then clamped to
		/// ControlMetrics.minimumColumnWidth. For example, a sub-item column with Width 0 becomes
		/// 100, and a main column with Width -1 becomes 200.
		/// </summary>
		internal int Width
		{
			get
			{
				// Column width is not meaningful in list view;
				// ItemSettings.ColumnWidthList is used instead per item
				//
				if (this.View == UltraListViewStyle.List)
				{
					UltraListView control = this.column.Control;
					if (control != null)
					{
						return control.ItemSettingsResolved.ColumnWidthList;
					}
				}

				int columnWidth = this.column.Width;
				if (columnWidth <= 0)
					columnWidth = this.IsMainColumn ? 200 : defaultHeaderWidth;

				return Math.Max(columnWidth, ControlMetrics.minimumColumnWidth);
			}
		}
		#endregion

		#region VisibleInToolTip
		/// <summary>
		/// Returns false without a control and true for any column that is not a sub-item column. A
		/// sub-item column uses its explicit flag, or
		/// ItemSettings.SubItemsVisibleInToolTipByDefault when the flag is Default.
		/// </summary>
		internal bool VisibleInToolTip
		{
			get
			{
				UltraListView control = this.column.Control;
				if (control == null)
					return false;

				UltraListViewSubItemColumn subItemColumn = this.column as UltraListViewSubItemColumn;
				if (subItemColumn == null)
					return true;

				DefaultableBoolean rawVisibleInToolTip = subItemColumn.VisibleInToolTip;
				switch (rawVisibleInToolTip)
				{
					case DefaultableBoolean.True:
						return true;

					case DefaultableBoolean.False:
						return false;

					case DefaultableBoolean.Default:
					default:
						bool defaultVisibleInToolTip = control.ItemSettings.SubItemsVisibleInToolTipByDefault;
						return defaultVisibleInToolTip;
				}
			}
		}
		#endregion

		#region AutoSizeMode

		/// <summary>
		/// Returns None whenever sizing is not allowed, which includes every view other than
		/// Details. Otherwise a non-Default column value wins, then the control's details setting.
		/// Without a control the result is None.
		/// </summary>
		internal ColumnAutoSizeMode AutoSizeMode
		{
			get
			{
				UltraListView			control		= this.Control;
				ColumnAutoSizeMode		rawValue	= this.column.AutoSizeMode;

				if ( false == this.AllowSizing )	return ColumnAutoSizeMode.None;
				if ( ColumnAutoSizeMode.Default		!= rawValue )
					return rawValue;

				ColumnAutoSizeMode		defaultValue= ( null != control )	? control.ViewSettingsDetails.ColumnAutoSizeMode
																			: ColumnAutoSizeMode.None;
				if ( ColumnAutoSizeMode.None		!= defaultValue )
					return defaultValue;

				return ColumnAutoSizeMode.None;
			}
		}
		#endregion

		#region IdealHeaderWidth

		/// <summary>
		/// The width needed to show the whole header. It is the measured text plus horizontal text
		/// padding on both sides, plus any image, plus any sort indicator, plus the left and right
		/// border widths. For example, text measuring 60 pixels contributes 60 plus twice
		/// columnHeaderTextPadding.Width. Returns 0 when the column has no control.
		/// </summary>
		internal int IdealHeaderWidth
		{
			get
			{
				if ( null == this.Control )
					return 0;

				UltraListViewDetailsSettings	settings	= this.Control.ViewSettingsDetails;				
				AppearanceData					resolvedAppearance	= new AppearanceData();
				AppearancePropFlags				requestedProps		= AppearancePropFlags.FontData
																		| AppearancePropFlags.TextHAlign
																		| AppearancePropFlags.TextVAlign
																		| AppearancePropFlags.ImageHAlign
																		| AppearancePropFlags.ImageVAlign
																		| AppearancePropFlags.TextTrimming;

				// The two-argument overload resolves ultimate defaults as well, so the font used
				// for measuring is fully determined.
				this.ResolveColumnHeaderAppearance( ref resolvedAppearance, ref requestedProps );

				string					text		= this.Text;
				Size					textSize	= this.Control.Metrics.MeasureString( text, ref resolvedAppearance );

				textSize.Width		+= ControlMetrics.columnHeaderTextPadding.Width * 2;

				Image					image		= resolvedAppearance.GetImage( settings.ColumnHeaderImageList);
				// The image adds width only when it exists and is aligned Left or Right. Any other
				// image alignment adds no width.
				bool					showImage	= ( null != image ) &&
													  ( ( Infragistics.Win.HAlign.Left == resolvedAppearance.ImageHAlign ) ||
														( Infragistics.Win.HAlign.Right== resolvedAppearance.ImageHAlign ) );

				int						imageWidth	= ( showImage ) ? settings.ColumnHeaderImageSize.Width + ControlMetrics.columnHeaderImagePadding.Width * 2 : 0;

				// A sort indicator is counted only when the column is sorted and indicators are
				// shown, which requires Details view.
				bool					showSortIndicator	= ( Sorting.None	!= this.column.Sorting ) && ( this.ShowSortIndicators );
				int						sortIndicatorWidth	= ( showSortIndicator ) ? ControlMetrics.sortIndicatorSize.Width + ControlMetrics.sortIndicatorPadding.Width * 2 : 0;

				UIElementBorderStyle	borderStyle		= settings.ColumnHeaderBorderStyleResolved;
				UIElementBorderWidths	borderWidths	= DrawUtility.CalculateBorderWidths( borderStyle );
				int						borderWidth		= borderWidths.Left + borderWidths.Right;

				int						totalWidth		= textSize.Width + imageWidth + sortIndicatorWidth + borderWidth;

				return totalWidth;
			}
		}

		#endregion

		#region ResolveColumnHeaderAppearance
		/// <summary>
		/// Resolves with ultimate defaults included.
		/// </summary>
		internal void ResolveColumnHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveColumnHeaderAppearance(ref appearance, ref requestedProps, true);
		}

		/// <summary>
		/// The column's own HeaderAppearance is merged first, so its values take precedence over
		/// the control-level appearance resolved afterwards. The resolveUltimateDefaults flag is
		/// passed through to the control.
		/// </summary>
		internal void ResolveColumnHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveUltimateDefaults)
		{
			// Make sure the BuildinUIProvidePropsOnly flag is preserved after the appearance data
			// is merged. This property informs the appearance not to request props it doesn't
			// expose.
			bool BuildinUIProvidePropsOnly = ((requestedProps & AppearancePropFlags.BuildinUIProvidePropsOnly) == AppearancePropFlags.BuildinUIProvidePropsOnly);

			// Clear the BuildinUIProvidePropsOnly since we dont' want to pass that flag on to the appearance
			requestedProps &= ~AppearancePropFlags.BuildinUIProvidePropsOnly;

			UltraListViewColumnBase column = this.column;

			if (column != null && column.HasHeaderAppearance == true)
				column.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

			if (BuildinUIProvidePropsOnly)
				requestedProps |= AppearancePropFlags.BuildinUIProvidePropsOnly;

			// The flag was restored just above, so the control's resolution still sees it.
			UltraListView control = column.Control;
			if (control != null)
				control.ResolveColumnHeaderAppearance(ref appearance, ref requestedProps, resolveUltimateDefaults);
		}

		#endregion // ResolveColumnHeaderAppearance

		#region GetVisiblePosition

		/// <summary>
		/// Details uses the position stored on the column. Tiles has a position only for sub-item
		/// columns. Every other case, including the main column in Tiles view, yields -1.
		/// </summary>
		internal int GetVisiblePosition( UltraListViewStyle view )
		{
			switch ( view )
			{
				case UltraListViewStyle.Details:
					return this.column.VisiblePositionInDetailsView;

				case UltraListViewStyle.Tiles:
				{
					UltraListViewSubItemColumn		subItemColumn	= this.column as UltraListViewSubItemColumn;

					if ( null == subItemColumn )		return -1;

					return subItemColumn.VisiblePositionInTilesView;
				}
			}

			return -1;
		}

		#endregion // GetVisiblePosition

		#region ResolveSubItemAppearance

		internal void ResolveSubItemAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
            // Main columns should not have a subitem appearance so let's just return.
            UltraListView ctl = this.Control;
            if (null != ctl && ctl.MainColumn == this.column)
                return;

			UltraListViewSubItemColumn	subItemColumn	= this.column as UltraListViewSubItemColumn;

			// The merge happens only when a sub-item appearance exists and reports properties set
			// among those requested. Otherwise appData is left untouched.
			if (subItemColumn != null && subItemColumn.HasSubItemAppearance &&
				subItemColumn.SubItemAppearance.HavePropertiesBeenSet(requestedProps))
				subItemColumn.SubItemAppearance.MergeData(ref appData, ref requestedProps);
		}

		#endregion ResolveSubItemAppearance
	}
}
