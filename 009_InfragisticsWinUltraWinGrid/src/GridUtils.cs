namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Drawing;
	using Infragistics.Win;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Globalization;
	using System.ComponentModel;
	using Infragistics.Shared;
	using System.Text;
	using System.Security;
	using System.Security.Permissions;

    #region GridUtils
    /// <summary>
	/// Utility class for the grid.
	/// </summary>
	internal class GridUtils 
	{
		internal const AppearancePropFlags ImageProperties = AppearancePropFlags.Image | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
		internal const AppearancePropFlags ImageBackgroundProps = AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
		internal const AppearancePropFlags CommonBypassProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;

		// Logical ordering of the Activation values, indexed by their numeric value.
		// 
		private static readonly int[] activationLogicalOrder = new int[] { 0, 1, 3, 2 };

		#region Constructor
        
		/// <summary>
		/// Private constructor since this is a static class.
		/// </summary>
		private GridUtils() 
		{
		}
        #endregion //Constructor

		#region IsEnumFlags

		private static bool IsEnumFlags(Type enumType) 
		{
			object[] attributes = enumType.GetCustomAttributes(typeof(FlagsAttribute), true);
			return attributes != null && attributes.Length > 0;
		}
		#endregion IsEnumFlags

		#region ValidateEnum

		/// <summary>
		/// Validates that the specifed enum falls within allowed limits.
		/// If thew value falls out of the allowed limits an InvalidEnumArgumentException is thrown.
		/// </summary>
		/// <param name="enumType">Type of the enum.</param>
		/// <param name="enumVal">Value to check.</param>
		internal static void ValidateEnum( Type enumType, object enumVal ) 
		{	
			// Any value passes for a [Flags] enum, because combined flag values are not
			// individually defined. The (int) cast in the throw assumes the boxed value is an
			// int-based enum.
			if ( !Enum.IsDefined( enumType, enumVal ) && !IsEnumFlags(enumType) )
				throw new InvalidEnumArgumentException( enumType.Name, (int)enumVal, enumType );
		}
	
		/// <summary>
		/// Validates that the specifed enum falls within allowed limits.
		/// If thew value falls out of the allowed limits an InvalidEnumArgumentException is thrown.
		/// </summary>
		/// <param name="argumentName">Name of the enum parameter.</param>
		/// <param name="enumType">Type of the enum.</param>
		/// <param name="enumVal">Value to check.</param>
		internal static void ValidateEnum( string argumentName, Type enumType, object enumVal ) 
		{
			if ( !Enum.IsDefined( enumType, enumVal ) && !IsEnumFlags(enumType) )
				throw new InvalidEnumArgumentException( argumentName, (int)enumVal, enumType );
		}
		#endregion

		#region ValidateNull

		/// <summary>
		/// Validates that a param is not null and throws an exception if it is.
		/// </summary>
		/// <param name="paramName">Name of the paramerter to use in the exception if thrown.</param>
		/// <param name="val">Value of the parameter to check for null.</param>
		internal static void ValidateNull( string paramName, object val )
		{
			// If the val is null, throw.
			if ( null == val )
				throw new ArgumentNullException( paramName );
		}

		/// <summary>
		/// Validates that the specified value is not null and if it is, it throws an argument null exception.
		/// </summary>
		/// <param name="val"></param>
		internal static void ValidateNull( object val )
		{
			// If the val is null, throw.
			if ( null == val )
				throw new ArgumentNullException( );
		}
		#endregion // ValidateNull

		#region IsPointInGroupByBox

		/// <summary>
		/// Hit tests at the given point and returns true when the element found, or one of its
		/// ancestors, is a GroupByBoxUIElement.
		/// </summary>
		internal static bool IsPointInGroupByBox( UltraGridBase grid, Point pointInControlCoords )
		{
			if ( grid.DisplayLayout.GroupByBox.HiddenResolved )
				return false;

			UIElement mainUIElem = grid.DisplayLayout.UIElementInternal;

			UIElement elem = mainUIElem.ElementFromPoint( pointInControlCoords );

			if ( null == elem )
				return false;

			elem = elem.GetAncestor( typeof( GroupByBoxUIElement ) );

			return null != elem;
		}
		#endregion // IsPointInGroupByBox

		#region IsControlKeyDown

		/// <summary>
		/// Indicates if the control key is down.
		/// </summary>
		internal static bool IsControlKeyDown
		{
			get
			{
				return ( Control.ModifierKeys & Keys.Control ) != 0;
			}
		}
		#endregion

		#region CaseToCharacterCasing

		/// <summary>
		/// Converts Case to CharacterCasing.
		/// </summary>
		/// <param name="textCase">Case value</param>
		/// <returns>CharacterCasing value.</returns>
		internal static CharacterCasing CaseToCharacterCasing( Case textCase )
		{
			switch ( textCase ) 
			{
				case Case.Lower:
					return CharacterCasing.Lower;
				case Case.Upper:
					return CharacterCasing.Upper;
			}

			return CharacterCasing.Normal;
		}
		#endregion // CaseToCharacterCasing

		#region CharacterCasingToCase

		/// <summary>
		/// Converts CharacterCasing to Case.
		/// </summary>
		/// <param name="characterCasing">CharacterCasing value</param>
		/// <returns>Case value.</returns>
		internal static Case CharacterCasingToCase( CharacterCasing characterCasing )
		{
			switch ( characterCasing ) 
			{
				case CharacterCasing.Upper:
					return Case.Upper;
				case CharacterCasing.Lower:
					return Case.Lower;
			}

			return Case.Unchanged;
		}
		#endregion // CaseToCharacterCasing

		#region Common low-level routines

		#region GetNearestDataRow 
		
		/// <summary>
		/// Returns the previous/next data row from the specified row.
		/// </summary>
		/// <param name="row">Row to get the data row for.</param>
		/// <param name="prev">True to get the previous data row and false to get the next.</param>
		/// <returns>Previous or next data row if one exists; otherwise null.</returns>
		internal static UltraGridRow GetNearestDataRow( UltraGridRow row, bool prev ) 
		{
			if ( null == row )
				return null;

			UltraGridLayout layout = row.Layout;

			// Rows are walked by scroll position; a negative position means the row is not in the
			// scrollable list, so no neighbour can be found.
			int scrollPos = row.ScrollPosition;

			// If the row does not have a valid scroll pos then we won't be able 
			// to get the nearest sibling rows.
			//
			if( scrollPos < 0 || null == layout )
				return null;

			UltraGridRow nearestDataRow;

			// Find a data row before or after this row.
			//
			do 
			{
				scrollPos += prev ? -1 : 1;

				nearestDataRow = layout.GetRowAtScrollPos( scrollPos );
			} 
			while ( null != nearestDataRow && !nearestDataRow.IsDataRow );

			return nearestDataRow;
		}

		#endregion // GetNearestDataRow

		#region Swap

		internal static void Swap( object[] arr, int i, int j )
		{
			object tmp = arr[ i ];

			arr[ i ] = arr[ j ];

			arr[ j ] = tmp;
		}

		internal static void Swap( long[] arr, int i, int j )
		{
			long tmp = arr[ i ];

			arr[ i ] = arr[ j ];

			arr[ j ] = tmp;
		}
		#endregion // Swap
		
		#region IsObjectOfType

		internal static bool IsObjectOfType( object obj, Type type ) 
		{
			return null != obj && IsObjectOfType( obj.GetType( ), type );
		}

		internal static bool IsObjectOfType( Type objectType, Type typeToCheck ) 
		{
			return objectType == typeToCheck || typeToCheck.IsAssignableFrom( objectType );
		}
		#endregion

		#region ExtractExistingElement
		
		internal static object ExtractExistingElement( ArrayList list, Type type, bool removeExtractedElement ) 
		{
			// Use a nested UIElement derived class to reach the protected static method.
			//
			return DummyUIElement.ExtractExistingElementHelper( list, type, removeExtractedElement );
		}

		#region DummyUIElement Class

		private class DummyUIElement : UIElement
		{
			private DummyUIElement( )
			{
			}

			internal static object ExtractExistingElementHelper( ArrayList list, Type type, bool removeExtractedElement ) 
			{
				return UIElement.ExtractExistingElement( list, type, removeExtractedElement );
			}
		}

		#endregion // DummyUIElement Class

		#endregion // ExtractExistingElement

		#region ResolveBackColorsToTransparent

		// Resolves the background colors to transparent for the requested properties
		// that haven't been resolved yet.
		//
		internal static void ResolveBackColorsToTransparent( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			Color empty = Color.Empty;
			Color transparent = Color.Transparent;

			GridUtils.ResolveColors( ref appData, ref flags, AppearancePropFlags.BackColor | 
				AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2,
				transparent, transparent, transparent, transparent, empty, empty, empty, empty );
		}

		#endregion // ResolveBackColorsToTransparent

		#region ResolveColors
		
		internal static void ResolveColors( ref AppearanceData appData, 
			ref AppearancePropFlags requestedPropFlags, 
			AppearancePropFlags onlyResolveTheseProps, 
			Color backColor,
			Color backColor2, 
			Color backColorDisabled,
			Color backColorDisabled2, 
			Color foreColor,
			Color foreColorDisabled, 
			Color borderColor,
			Color borderColor3DBase )
		{
			// Only flags that are both requested and allowed are resolved. Each handled flag is
			// toggled out of resolveProps, so at the end resolveProps holds only the requested
			// flags this method does not handle, for example BorderColor3DBase when it was not in
			// onlyResolveTheseProps... but any such leftover was never in the allowed mask.
			AppearancePropFlags resolveProps = requestedPropFlags & onlyResolveTheseProps;

			if ( 0 != ( resolveProps & AppearancePropFlags.BackColor ) ) 
			{
				resolveProps = resolveProps ^ AppearancePropFlags.BackColor;
				appData.BackColor = backColor;
			}
				
			if ( 0 != ( resolveProps & AppearancePropFlags.BackColor2 ) ) 
			{
				resolveProps = resolveProps ^ AppearancePropFlags.BackColor2;
				appData.BackColor2 = backColor2;
			}
				
			if ( 0 != ( resolveProps & AppearancePropFlags.ForeColor ) ) 
			{
				resolveProps = resolveProps ^ AppearancePropFlags.ForeColor;
				appData.ForeColor = foreColor;
			}
				
			if ( 0 != ( resolveProps & AppearancePropFlags.BorderColor ) ) 
			{
				resolveProps = resolveProps ^ AppearancePropFlags.BorderColor;
				appData.BorderColor = borderColor;
			}
				
			if ( 0 != ( resolveProps & AppearancePropFlags.BorderColor3DBase ) ) 
			{
				resolveProps = resolveProps ^ AppearancePropFlags.BorderColor3DBase;
				appData.BorderColor3DBase = borderColor3DBase;
			}
				
			if ( 0 != ( resolveProps & AppearancePropFlags.BackColorDisabled ) ) 
			{
				resolveProps = resolveProps ^ AppearancePropFlags.BackColorDisabled;
				appData.BackColorDisabled = backColorDisabled;
			}
				
			if ( 0 != ( resolveProps & AppearancePropFlags.BackColorDisabled2 ) ) 
			{
				resolveProps = resolveProps ^ AppearancePropFlags.BackColorDisabled2;
				appData.BackColorDisabled2 = backColorDisabled2;
			}
				
			if ( 0 != ( resolveProps & AppearancePropFlags.ForeColorDisabled ) ) 
			{
				resolveProps = resolveProps ^ AppearancePropFlags.ForeColorDisabled;
				appData.ForeColorDisabled = foreColorDisabled;
			}
				
			// resolveProps now holds only bits that were requested and allowed but matched none of
			// the branches above; those bits stay set in the caller's flags, and the bits for
			// resolved colors are cleared from requestedPropFlags.
			requestedPropFlags = ( requestedPropFlags & ~onlyResolveTheseProps ) | resolveProps;
		}
		#endregion // ResolveColors

		#region UIElementToolTipItem Classes
		internal abstract class UIElementToolTipItemBase : IToolTipItem
		{
			internal bool showToolTipOverElement = false;

			internal UIElementToolTipItemBase( )
			{
			}

			#region GetToolTipText

			protected abstract string GetToolTipText( Point mousePosition, UIElement element,
				UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault );
			#endregion // GetToolTipText

			#region IToolTipItem.GetToolTipInfo

			/// <summary>
			/// When showToolTipOverElement is set and text exists, the tooltip is placed exactly
			/// over the element's drawing rect in screen coordinates, with zero margins, so it
			/// overlays the clipped text. Empty or null text still gets written to ToolTipText.
			/// </summary>
			ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element,
				UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault )
			{
				string toolTip = this.GetToolTipText( mousePosition, element, previousToolTipElement, toolTipInfoDefault );

				if ( null != toolTip && toolTip.Length > 0 && this.showToolTipOverElement &&
					null != element && null != element.Control )
				{
					Rectangle rect = element.Control.RectangleToScreen( element.DrawingRect );

					toolTipInfoDefault.Location = rect.Location;
					// Specify a 0 margin so there are no margins around the element.
					// 
					toolTipInfoDefault.Size = rect.Size;
					toolTipInfoDefault.Margins = new Margins( 0, 0, 0, 0, false );
				}

				toolTipInfoDefault.ToolTipText = toolTip;

				return toolTipInfoDefault;
			}
			#endregion // IToolTipItem.GetToolTipInfo
		}

		internal class UIElementToolTipItem : UIElementToolTipItemBase
		{
			private string toolTipText;

			internal UIElementToolTipItem( string toolTipText )
			{
				this.toolTipText = toolTipText;
			}

			internal void Initialize( string toolTipText )
			{
				this.toolTipText = toolTipText;
			}

			protected override string GetToolTipText( Point mousePosition, UIElement element, 
				UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault )
			{
				return this.toolTipText;
			}
		}

		#region TextUIElementToolTipItem Class

		private class TextUIElementToolTipItem : UIElementToolTipItemBase
		{
			/// <summary>
			/// One shared instance serves every element. It holds no per-element state, since the
			/// text is read from the element passed in at display time. Lazy creation is not
			/// synchronized.
			/// </summary>
			private static TextUIElementToolTipItem VALUE;

			private TextUIElementToolTipItem( )
			{
				showToolTipOverElement = true;
			}

			internal static TextUIElementToolTipItem Value
			{
				get
				{
					if ( null == VALUE )
						VALUE = new TextUIElementToolTipItem( );

					return VALUE;
				}
			}

			protected override string GetToolTipText( Point mousePosition, UIElement element, 
				UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault )
			{
				TextUIElementBase textUIElement = null != element ?
					(TextUIElementBase)GridUtils.GetChild( element, typeof( TextUIElementBase ) ) : null;

				// Returns the text only when it is clipped, so a fully visible text shows no
				// tooltip.
				return null != textUIElement && ! textUIElement.IsTextFullyVisible 
					? textUIElement.Text : null;
			}
		}

		#endregion // TextUIElementToolTipItem Class
		#endregion // ToolTipItem Classes

		#region SetupElementToolTip

		/// <summary>
		/// Reuses an existing UIElementToolTipItem instead of allocating a new one. Returns null
		/// for null or empty text, and in that case existingToolTipItem is left untouched.
		/// </summary>
		internal static UIElementToolTipItem CreateToolTipItem( string toolTipText, IToolTipItem existingToolTipItem )
		{
			UIElementToolTipItem tempElemToolTipItem = null;

			if ( null != toolTipText && toolTipText.Length > 0 ) 
			{
				tempElemToolTipItem = existingToolTipItem as UIElementToolTipItem;

				if ( null == tempElemToolTipItem ) 
				{
					tempElemToolTipItem = new UIElementToolTipItem( toolTipText );
				} 
				else 
				{
					tempElemToolTipItem.Initialize( toolTipText );
				}
			}

			return tempElemToolTipItem;
		}


		/// <summary>
		/// Sets up a ui element tool tip meant for displaying a static tool tip. note that we
		/// can't set the tool tip directly on the element because it gets rendered inside the
		/// elements area which tool tip is not supposed to be.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="toolTipText"></param>
		/// <param name="useTextElemText"></param>
		/// <returns></returns>
		internal static bool SetupElementToolTip( UIElement element, string toolTipText, bool useTextElemText )
		{
			UIElementToolTipItemBase tempElemToolTipItem = null;

			// An explicit text takes priority. Only when it is null or empty, and useTextElemText
			// is true, does the element fall back to showing its own clipped text.
			if ( null == toolTipText || toolTipText.Length <= 0 )
			{
				if ( useTextElemText )
				{
					TextUIElementBase textElement = (TextUIElementBase)GridUtils.GetChild( element, typeof( TextUIElementBase ) );
					if ( null != textElement )
					{
						// These must be turned on so the text element can report
						// IsTextFullyVisible, which the shared tooltip item reads.
						textElement.TrackCharactersRendered = true;
						textElement.TrackTextArea = true;

						tempElemToolTipItem = TextUIElementToolTipItem.Value;
					}
				}
			}
			else
			{
				tempElemToolTipItem = CreateToolTipItem( toolTipText, element.ToolTipItem );
			}

			// Always assigned, so passing no text with no usable text child clears any tooltip the
			// element had.
			element.ToolTipItem = tempElemToolTipItem;

			return null != tempElemToolTipItem;
		}

		#endregion // SetupElementToolTip
		
		#region ResolveAlignments

		internal static void ResolveAlignments( ref AppearanceData appData,
			ref AppearancePropFlags flags,
			HAlign textHAlign, VAlign textVAlign,
			HAlign imageHAlign, VAlign imageVAlign
			)
		{
			// Unlike ResolveColors, each branch here clears its bit from the caller's flags
			// directly, so after this call flags no longer requests the four alignment properties.
			if ( 0 != ( AppearancePropFlags.TextHAlign & flags ) )
			{
				flags = flags ^ AppearancePropFlags.TextHAlign;
				appData.TextHAlign = textHAlign;
			}

			if ( 0 != ( AppearancePropFlags.TextVAlign & flags ) )
			{
				flags = flags ^ AppearancePropFlags.TextVAlign;
				appData.TextVAlign = textVAlign;
			}

			if ( 0 != ( AppearancePropFlags.ImageHAlign & flags ) )
			{
				flags = flags ^ AppearancePropFlags.ImageHAlign;
				appData.ImageHAlign = imageHAlign;
			}

			if ( 0 != ( AppearancePropFlags.ImageVAlign & flags ) )
			{
				flags = flags ^ AppearancePropFlags.ImageVAlign;
				appData.ImageVAlign = imageVAlign;
			}

		}
		#endregion // ResolveAlignments

		#endregion // Common low-level routines

		#region ToSingleLine

		/// <summary>
		/// Only Environment.NewLine sequences are replaced; a lone '\n' or '\r' on its own is left
		/// in place.
		/// </summary>
		internal static string ToSingleLine(string text)
		{
			// Used to replace newline characters w/ a space.
			//
			return text.Replace( Environment.NewLine, " " );
		}

		#endregion ToSingleLine

		#region IsEmpty

		internal static bool IsEmpty(string str)
		{
			return str == null || str.Length == 0;
		}

		#endregion IsEmpty


		#region ApplyDelimiters

		/// <summary>
		/// Applies the specified delemiters to the given text.
		/// </summary>
		/// <param name="text">Text</param>
		/// <param name="delim">Text delimiter that will be applied to the text param.</param>
		/// <returns>Original text with applied delimiters.</returns>
		internal static string ApplyDelimiters( string text, string delim )
		{
			// Ensures that text isn't null.
			// 
			if ( text == null )
				text = string.Empty;

			// Applies delimiters to the text.
			//
			if ( delim != null && delim.Length > 0 )
				text = delim + text + delim;
			
			return text;
		}

		#endregion // ApplyDelimiters

		#region AddPadding

		//  This routine adds padding to an image background.  Background images
		//  can have their positions adjusted, but otherwise padding cannot be applied.
		//
		internal static Bitmap AddPadding( Bitmap image, Infragistics.Win.Layout.Insets padding, Color paddingColor )
		{
			// Create the return image
			Bitmap newImage = new Bitmap(
				image,
				image.Width + padding.Left + padding.Right,
				image.Height + padding.Top + padding.Bottom
				);

			// Store the width and height, so it's not calculated twice
			int width = newImage.Width;
			int height = newImage.Height;

			// Go through each pixel
			for ( int i = 0; i < height; i++ )
				for ( int j = 0; j < width; j++ )
				{
					// Fill in the padding
					if ( j < padding.Left ||
						i < padding.Top ||
						j >= padding.Left + image.Width ||
						i >= padding.Top + image.Height )
					{
						newImage.SetPixel( j, i, paddingColor );
					}
					// Fill in the pixels of the image
					else
					{
						newImage.SetPixel( j, i,
							image.GetPixel(
							j - padding.Left,
							i - padding.Top
							)
							);
					}
				}
			return newImage;
		}
		#endregion //AddPadding


		#region GetChild
		/// <summary>
		/// Searches only the direct children, not grandchildren, and returns the first one
		/// assignable to the given type.
		/// </summary>
		internal static UIElement GetChild( UIElement parent, Type type )
		{
			if ( parent.HasChildElements )
			{
				UIElementsCollection children = parent.ChildElements;

				for ( int i = 0, count = children.Count; i < count; i++ )
				{
					UIElement child = children[ i ];

					if ( IsObjectOfType( child, type ) )
						return child;
				}
			}

			return null;
		}
		#endregion // GetChild

		#region MaxActivation

		/// <summary>
		/// Activation values are compared by rank, not by their numeric value: the table puts value
		/// 3 above value 2. For example, values 2 and 3 give ranks 3 and 2, so value 2 wins. A
		/// value outside 0 to 3 indexes past the table and throws IndexOutOfRangeException.
		/// </summary>
		internal static Activation MaxActivation( Activation a1, Activation a2 )
		{
			// Returns the activation that ranks higher in the logical ordering.
			// 
			return activationLogicalOrder[ (int)a1 ] > activationLogicalOrder[ (int)a2 ] ? a1 : a2;
		}
		#endregion // MaxActivation

		#region GetBandAssociatedWithChapteredColumn

		internal static UltraGridBand GetBandAssociatedWithChapteredColumn( UltraGridColumn chapteredColumn )
		{
			UltraGridLayout layout = null != chapteredColumn.Band ? chapteredColumn.Band.Layout : null;
			BandsCollection sortedBands = null != layout ? layout.SortedBands : null;
			
			if ( null != sortedBands )
			{
				for ( int i = 0, count = sortedBands.Count; i < count; i++ ) 
				{
					UltraGridBand band = sortedBands[i];

					if ( band.ParentColumn == chapteredColumn )
						return band;
				}
			}

			return null;
		}
		#endregion // GetBandAssociatedWithChapteredColumn

		#region RemoveAll

		/// <summary>
		/// Removes every reference-equal occurrence in one pass. Survivors are shifted left by the
		/// number of matches seen so far, then the tail is cut with a single RemoveRange. For
		/// [a,x,b,x,c] with x, num ends at 2, the list becomes [a,b,c,b,c] and RemoveRange(3,2)
		/// leaves [a,b,c].
		/// </summary>
		internal static void RemoveAll<T>( System.Collections.Generic.List<T> list, T itemToRemove ) where T : class
		{
			int num = 0;

			int listCount = list.Count;
			for ( int i = 0; i < listCount; i++ )
			{
				// This is a reference comparison (T is constrained to class), so an equal but
				// distinct object is kept.
				if ( itemToRemove == list[ i ] )
				{
					num++;
					continue;
				}

				if ( num > 0 )
					list[ i - num ] = list[ i ];
			}

			list.RemoveRange( listCount - num, num );
		}

		#endregion // RemoveAll

		#region GetDragIndicatorOffset

		/// <summary>
		/// Offset from the mouse to the union of all drag elements. When the mouse is outside, it
		/// defaults to centering horizontally and placing the union above the pointer. dragElements
		/// must be non-empty.
		/// </summary>
		internal static Point GetDragIndicatorOffset( UIElement[] dragElements )
		{
			Rectangle rect = dragElements[0].Rect;
			for ( int i = 1; i < dragElements.Length; i++ )
				rect = Rectangle.Union( rect, dragElements[i].Rect );

			Point offset = new Point( -rect.Width / 2, -rect.Height );
			UIElement elem = dragElements[0];
			if ( null != elem.Control )
			{
				Point mousePosition = elem.Control.PointToClient( Control.MousePosition );
				if ( rect.Contains( mousePosition ) )
					offset = new Point( rect.X - mousePosition.X, rect.Y - mousePosition.Y );
			}

			return offset;
		}

		#endregion // GetDragIndicatorOffset

		#region GetColumnFromLayoutItem 

		internal static UltraGridColumn GetColumnFromLayoutItem( Infragistics.Win.Layout.ILayoutItem item )
		{
			UltraGridColumn column = item as UltraGridColumn;
			if ( null == column )
			{
				ColumnHeader columnHeader = item as ColumnHeader;
				if ( null != columnHeader )
					column = columnHeader.Column;
				else if ( item is RowAutoSizeLayoutManagerHolder.CellLayoutItem )
					column = ((RowAutoSizeLayoutManagerHolder.CellLayoutItem)item).Column;
				else if ( item is SummaryLayoutItem )
					column = ((SummaryLayoutItem)item).Column;
			}

			return column;
		}

		#endregion // GetColumnFromLayoutItem

		#region SetCursorToCurrent

		internal static void SetCursorToCurrent( UltraGridBase grid, CurrentCursor currentCursor )
		{
			Cursor cursor = null;

			switch ( currentCursor )
			{
				case CurrentCursor.Valid:
					cursor = Cursors.Arrow;
					break;

				case CurrentCursor.Invalid:
					cursor = Cursors.No;
					break;
					
				case CurrentCursor.HideColumnCursor:
					cursor = grid != null
						? grid.HideColumnCursor
						: Cursors.No;
					break;
				
				default:
					cursor = Cursors.Default;
					break;
			}

			if ( null != cursor )
				Cursor.Current = cursor;
		}

		#endregion // SetCursorToCurrent

		#region InitializeArray

		internal static void InitializeArray( int[] arr, int val )
		{
			InitializeArray( arr, val, 0, arr.Length );
		}

		internal static void InitializeArray( int[] arr, int val, int startIndex, int length )
		{
			for ( int i = 0; i < length; i++ )
				arr[ startIndex + i ] = val;
		}

		#endregion // InitializeArray

		#region Deflate

		internal static void Deflate( ref Size size, int delta )
		{
			Deflate( ref size, delta, delta );
		}

		internal static void Deflate( ref Size size, int deltaWidth, int deltaHeight )
		{
			size.Width -= deltaWidth;
			size.Height -= deltaHeight;
		}

		#endregion // Deflate

		#region IsHotTracking

		/// <summary>
		/// Hot tracking is suppressed while a cell is in or entering edit mode, or while another
		/// element outside this one holds mouse capture.
		/// </summary>
		internal static bool IsHotTracking( UIElement elem, bool isHotTracking )
		{
			if ( ! isHotTracking || null == elem || ! elem.Enabled )
				return false;

			UltraGridLayout layout = (UltraGridLayout)elem.GetContext( typeof( UltraGridLayout ) );
			if ( null == layout || null != layout.CellInEditMode || null != layout.CellGoingIntoEditMode )
				return false;

			ControlUIElementBase ctrlUIElem = elem.ControlElement;
			if ( null != ctrlUIElem && null != ctrlUIElem.ElementWithMouseCapture )
			{
				UIElement capturedElem = ctrlUIElem.ElementWithMouseCapture;
				if ( ! capturedElem.IsDescendantOf( elem ) )
					return false;
			}

			return true;
		}

		internal static bool IsRowHotTracking( UIElement rowDescendantElem )
		{
			RowUIElementBase rowUIElem = null != rowDescendantElem ? (RowUIElementBase)rowDescendantElem.GetAncestor( typeof( RowUIElementBase ) ) : null;
			return null != rowUIElem && IsHotTracking( rowUIElem, rowUIElem.isMouseOverSelectorOrCellArea );
		}

		#endregion // IsHotTracking

		#region GetElemCount

		internal static int GetElemCount( Object[] arr, Object elem )
		{
			int count = 0;
			for ( int i = 0; i < arr.Length; i++ )
			{
				if ( elem == arr[ i ] )
					count++;
			} 

			return count;
		}

		#endregion // GetElemCount

		#region GetFirstItem 

		internal static T GetFirstItem<T>( System.Collections.Generic.List<T> list )
		{
			if ( null != list && list.Count > 0 )
				return list[ 0 ];

			return default( T );
		}

		#endregion // GetFirstItem 

		#region GetLastItem 

		internal static T GetLastItem<T>( System.Collections.Generic.List<T> list )
		{
			if ( null != list && list.Count > 0 )
				return list[ list.Count - 1 ];

			return default( T );
		}

		#endregion // GetLastItem 

		#region IsBackgroundOpaque

		// Returns false if the background is transparent or drawn with a partial alpha level.
		// 
		internal static bool IsBackgroundOpaque( ref AppearanceData appData )
		{
			// Under Default or UseAlphaLevel, an AlphaLevel of 0 is treated as unset, so the
			// background counts as opaque; only a level from 1 to 254 counts as translucent.
			if ( Alpha.Transparent == appData.BackColorAlpha )
				return false;

			if ( Alpha.Default == appData.BackColorAlpha || Alpha.UseAlphaLevel == appData.BackColorAlpha )
			{
				int alphaLevel = appData.AlphaLevel;
				if ( 0 != alphaLevel && alphaLevel < 255 )
					return false;
			}

			return true;
		}

		/// <summary>
		/// The background counts as fully transparent only when it has no background image, or the
		/// image's alpha is Transparent, and its back color is Empty or Transparent with no
		/// gradient, or with a gradient whose second color is also Empty or Transparent.
		/// </summary>
		internal static bool IsBackgroundFullyTransparent( ref AppearanceData appData )
		{
			if ( null == appData.ImageBackground || Alpha.Transparent == appData.ImageBackgroundAlpha )
			{
				if ( Alpha.Transparent == appData.BackColorAlpha )
					return true;

				if ( Color.Empty == appData.BackColor || Color.Transparent == appData.BackColor )
				{
					if ( GradientStyle.None == appData.BackGradientStyle
						|| GradientStyle.Default == appData.BackGradientStyle
						|| Color.Empty == appData.BackColor2
						|| Color.Transparent == appData.BackColor2 )
					{
						return true;
					}
				}
			}

			return false;
		}

		#endregion // IsBackgroundOpaque

        #region ShouldDrawBackColor

        internal static bool ShouldDrawBackColor(ref AppearanceData appData)
        {
            return !IsBackgroundFullyTransparent(ref appData);
        }

        internal static bool ShouldDrawBackColor( UltraGridLayout layout, StyleUtils.Role eRole)
        {
            Infragistics.Win.AppStyling.ResolutionOrderInfo roi;

            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(layout, eRole, out roi);

            // Only roles whose resolution order uses the style before or after the control are
            // checked; otherwise this returns false.
            if ( roi.UseStyleBefore || roi.UseStyleAfter )
            {
                if (role != null)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags aef = AppearancePropFlags.AllRender;
                    role.ResolveAppearance(ref appData, ref aef, AppStyling.RoleState.Normal);

                    return GridUtils.ShouldDrawBackColor(ref appData);
                }
            }

            return false;
        }

        #endregion //ShouldDrawBackColor

        #region GetRowScrollRegion
        internal static RowScrollRegion GetRowScrollRegion(UIElement elem)
        {
            if ( elem == null )
                return null;
            return (RowScrollRegion)elem.GetContext(typeof(RowScrollRegion));
        }
        #endregion //GetRowScrollRegion

        #region GetColScrollRegion
        internal static ColScrollRegion GetColScrollRegion(UIElement elem)
        {
            if ( elem == null )
                return null;
            return (ColScrollRegion)elem.GetContext(typeof(ColScrollRegion));
        }
        #endregion // GetColScrollRegion

        #region IsElemFromActiveRsrCsr
        internal static bool IsElemFromActiveRsrCsr(UIElement elem)
        {
            RowScrollRegion rsr = GetRowScrollRegion(elem);
            ColScrollRegion csr = GetColScrollRegion(elem);
            return rsr != null && csr != null && rsr.IsActiveScrollRegion && csr.IsActiveScrollRegion;
        }
        #endregion //IsElemFromActiveRsrCsr

        #region GetPrevItem
        internal static T GetPrevItem<T>(System.Collections.Generic.List<T> list, T item)
        {
            return GetNextPrevItem<T>(list, item, false);
        }
        #endregion // GetPrevItem

        #region GetNextPrevItem
        internal static T GetNextPrevItem<T>(System.Collections.Generic.List<T> list, T item, bool next)
        {
            if (null != list)
            {
                // When the item is absent, IndexOf gives -1, so "next" returns the first element
                // and "previous" returns the default.
                int i = list.IndexOf(item);
                if (next)
                    i++;
                else
                    i--;
                if (i >= 0 && i < list.Count)
                    return list[i];
            }

            return default(T);
        }
        #endregion // GetNextPrevItem

        #region IsFromSameRowsCollection
        /// <summary>
        /// True for an empty sequence. Every element must be an UltraGridCell, or the foreach cast
        /// throws InvalidCastException.
        /// </summary>
        internal static bool IsFromSameRowsCollection( IEnumerable cells )
		{
			UltraGridBand theBand = null;

			foreach ( UltraGridCell cell in cells )
			{
				if ( null == theBand )
					theBand = cell.Band;
				else if ( theBand != cell.Band )
					return false;
			}
			return true;
		}
		#endregion // IsFromSameRowsCollection 

        #region GetRoot
        internal static Control GetRoot(Control control)
        {
            if (null != control)
                while (null != control.Parent)
                    control = control.Parent;

            return control;
        }
        #endregion // GetRoot

        #region GetRootControlForSearching
        internal static Control GetRootControlForSearching(UltraGridBase grid)
        {
            if (null == grid)
                return null;
            // The form is preferred as the search root; when the editor container has no form, the
            // topmost parent control is used.
            Control root = grid.EditorContainerControl.FindForm();
            if (null == root)
                root = GridUtils.GetRoot(grid);

            return root;
        } 
        #endregion //GetRootControlForSearching

        #region IsBackgroundScrollable

        /// <summary>
        /// A translucent back color, a background image or a real two-color gradient each makes the
        /// background unscrollable.
        /// </summary>
        internal static bool IsBackgroundScrollable( AppearanceBase app )
		{
			if ( ! app.BackColor.IsEmpty )
			{
				if ( app.BackColor.A < 255 )
					return false;
			}

			if ( GridUtils.HasBackgroundImage( app ) )
				return false;

			GradientStyle gs = app.BackGradientStyle;
			if ( gs == GradientStyle.Default || gs == GradientStyle.None 
				|| app.BackColor2 == Color.Empty )
			{
				// We have checked/false all the conditions. therefore the background is scrollable.
				//
				return true;
			}

			return false;
		}

		internal static bool HasBackgroundImage( AppearanceBase app )
		{
			Image bgImage = app.ImageBackground;
			// An image with a zero width or height is treated as no image.
			if ( null != bgImage && bgImage.Height > 0 && bgImage.Width > 0 )
				return true;

			return false;
		}

		#endregion // IsBackgroundScrollable

		#region DisplaysTextValues

		/// <summary>
		/// Any non-ValueList IValueList counts as showing text. A ValueList also reaches the null
		/// check and returns true whatever its DisplayStyle.
		/// </summary>
		internal static bool DisplaysTextValues( UltraGridColumn column )
		{
			IValueList valueList = column.ValueList;
			ValueList valueList2 = valueList as Infragistics.Win.ValueList;

			if ( null != valueList2 )
			{
				ValueListDisplayStyle displayStyle = valueList2.DisplayStyle;
				if ( ValueListDisplayStyle.DisplayText == displayStyle
					|| ValueListDisplayStyle.DisplayTextAndPicture == displayStyle )
					return true;
			}

			if ( null != valueList )
				return true;

			// If the column uses an editor which compares by value, we should also display the text of the matching value
			// list item.
			EmbeddableEditorBase editor = column.Editor;
			if (editor != null)
			{
				if (editor.SupportsValueList == true)
				{
					if (editor.ComparesByValue(column.EditorOwnerInfo, null) == false)
						return true;
				}
			}
			return false;
		}
		#endregion // DisplaysTextValues

		#region SetCursorPosition

		/// <summary>
		/// Setting Cursor.Position can throw SecurityException under partial trust. The native call
		/// is tried next, and if that also throws, the cursor is simply left where it is.
		/// </summary>
		internal static void SetCursorPosition( Point screenPosition )
		{
			try
			{
				Cursor.Position = screenPosition;
			}
			catch ( SecurityException )
			{
				try
				{
					// run in partially trusted security zone, must interop
					NativeWindowMethods.SetCursorPosApi( screenPosition );
				}
				catch ( SecurityException )
				{
				}
			}
		}

		#endregion // SetCursorPosition

		#region FocusControl

		/// <summary>
		/// Returns the control's actual Focused state after the fallback path, since the native
		/// call reports no result here.
		/// </summary>
		internal static bool FocusControl( Control control )
		{
            try
			{
                return control.Focus();
            }
            catch ( SecurityException )
            {
				try
				{
					if ( control.CanFocus )
						NativeWindowMethods.SetFocusApi( control.Handle );
				}
				catch ( SecurityException )
				{
				}
            }
			return control.Focused;
		}

		#endregion // FocusControl

		#region FocusControlWithoutScrollingIntoView

		internal static void FocusControlWithoutScrollingIntoView( Control control )
		{
			// AutoScrollOffset is temporarily set so that a scrollable parent sees the control as
			// already in view while focusing; the finally block always restores it.
			Point originalAutoScrollOffset = control.AutoScrollOffset;

			try
			{
				Point displayControlOffset = control.Location;
				
				// Go up the parent hierarchy and compensate for the offset scroll position.
				Control parentControl = Utilities.GetParent( control );

				for ( ; null != parentControl; parentControl = Utilities.GetParent( parentControl ) )
				{
					ScrollableControl scrollableContainer = parentControl as ScrollableControl;
					bool autoScroll = null != scrollableContainer && scrollableContainer.AutoScroll;

					// Only the nearest auto-scrolling ancestor matters. Until one is found, the
					// location is accumulated through non-scrolling parents. Once found, the
					// offset is derived from the current scroll position.
					if ( autoScroll )
					{
						// If the parent container is an autoscrollable container, then get the scroll
						// position without actually scrolling the control into view and compute the
						// display control offset from it.
						//
						Point scrollPosition = Utilities.GetDisplayRectLocationToScrollControlIntoView( scrollableContainer, control );				
						displayControlOffset = new Point( 
							originalAutoScrollOffset.X + scrollableContainer.DisplayRectangle.X - scrollPosition.X,
							originalAutoScrollOffset.Y + scrollableContainer.DisplayRectangle.Y - scrollPosition.Y );
						break;
					}

					displayControlOffset.Offset( parentControl.Location );
				}

				control.AutoScrollOffset = displayControlOffset;

				// Use FocusControl if the control has the same public key as its base type.
				// 
				if ( DisposableObject.HasSamePublicKey( control.GetType() ) )
					GridUtils.FocusControl( control );
				else
					control.Focus();
			}
			finally
			{
				// Restore auto scroll position in case the explicit focused control assignment throws an exception.
				// 
				control.AutoScrollOffset = originalAutoScrollOffset;
			}
		}

		#endregion // FocusControlWithoutScrollingIntoView

        #region GetDefaultDataType
        /// <summary>
		/// Returns the .NET member type that should by default be used for columns of a particular ColumnStyle.
		/// </summary>
		/// <param name="style">ColumnStyle.</param>
		/// <returns>.NET type that should be used as the member type for the column of the given ColumnStyle. If ColumnStyle is invalid, null is returned.</returns>
		public static System.Type GetDefaultDataType( ColumnStyle style )
		{
			switch ( style )
			{
				case ColumnStyle.RadioButtonByBand:
				case ColumnStyle.RadioButtonByRowsCollection:
				case ColumnStyle.TriStateCheckBox:
                case Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox:
					return typeof( bool );

				case Infragistics.Win.UltraWinGrid.ColumnStyle.Color:
					return typeof( System.Drawing.Color );

				case ColumnStyle.CurrencyNonNegative:
				case ColumnStyle.CurrencyPositive:
				case ColumnStyle.Currency:
					return typeof( decimal );

				case ColumnStyle.TimeWithSpin:
				case Infragistics.Win.UltraWinGrid.ColumnStyle.Time:
					return typeof( System.DateTime );

				case ColumnStyle.DropDownCalendar:
				case Infragistics.Win.UltraWinGrid.ColumnStyle.Date:
				case ColumnStyle.DateWithoutDropDown:
				case ColumnStyle.DateWithSpin:
				case ColumnStyle.DateTime:
				case ColumnStyle.DateTimeWithoutDropDown:
				case ColumnStyle.DateTimeWithSpin:
					return typeof( System.DateTime );

				case ColumnStyle.TimeZone:
					return typeof( System.TimeZone );

				case ColumnStyle.DoublePositive:
				case ColumnStyle.DoublePositiveWithSpin:
				case ColumnStyle.DoubleNonNegative:
				case ColumnStyle.DoubleNonNegativeWithSpin:
				case ColumnStyle.DoubleWithSpin:
				case Infragistics.Win.UltraWinGrid.ColumnStyle.Double:
					return typeof( Double );

				case ColumnStyle.Font:
					return typeof( string );

				case ColumnStyle.IntegerPositive:
				case ColumnStyle.IntegerPositiveWithSpin:
				case ColumnStyle.IntegerNonNegative:
				case ColumnStyle.IntegerNonNegativeWithSpin:
				case ColumnStyle.IntegerWithSpin:
				case ColumnStyle.Integer:
					return typeof( int );
				default:
					return null;
			}
		}
		#endregion //GetDefaultDataType


		#region GetWeakReferenceTarget

		// WeakReference.IsAlive can throw an exception. We need to catch it.
		internal static object GetWeakReferenceTarget( WeakReference weakRef )
		{
			// IsAlive can throw InvalidOperationException, which is mapped to null along with a
			// null or dead reference. The target may still be collected between IsAlive and
			// Target, so callers must still handle null.
			try
			{
				if ( null == weakRef || ! weakRef.IsAlive )
					return null;

				return weakRef.Target;
			}
			catch ( InvalidOperationException )
			{
				return null;
			}
		}

		#endregion // GetWeakReferenceTarget


		#region GetFlattenedLayoutManager

		/// <summary>
		/// This function creates a flattened groupBagLayoutManager and copies over layout items
		/// from the grouped layout returned by the SortedColumnsTree. Any of the ILayoutItem inside
		/// a grouped layout is added to the flattened layout. Any GroupLayoutItem, is iterated over and copied
		/// as its respective content. These group layout items are then added to the flattened layoutManager.
		/// The position is all adjusted to maintain their original locations.
		/// </summary>
		/// <param name="groupedLayoutManager"></param>
		/// <returns></returns>
		internal static Infragistics.Win.Layout.LayoutManagerBase GetFlattenedLayoutManager( Infragistics.Win.Layout.LayoutManagerBase groupedLayoutManager )
		{
			// First create a flattened groupBagLayout
			//
			Infragistics.Win.Layout.LayoutManagerBase flattenedLayoutManager = UltraGridBand.CreateGridBagLayoutManager( ); 

			// Add content back to the flattened layoutManager
			//
			foreach ( Infragistics.Win.Layout.ILayoutItem item in groupedLayoutManager.LayoutItems )
			{
				GroupLayoutItemBase groupLayoutItemBase = item as GroupLayoutItemBase;

				if ( null != groupLayoutItemBase )
				{
					// First get the origin position of the grouped layout item. Since we add
					// its content with respect to the its true position
					//
					Infragistics.Win.Layout.IGridBagConstraint constraint = groupedLayoutManager.LayoutItems.GetConstraint( groupLayoutItemBase ) as Infragistics.Win.Layout.IGridBagConstraint;
					
					if ( !( groupLayoutItemBase is GroupLayoutItemHeaderContent ) )
					{
						// If the group's layout manager has no items then the group layout item
						// itself is added back to the flattened layoutManager.
						//
						if ( groupLayoutItemBase.LayoutManager.LayoutItems.Count == 0 )
						{
							object constraintLocator = groupedLayoutManager.LayoutItems.GetConstraint( item );

							flattenedLayoutManager.LayoutItems.Add( item, constraintLocator );
							continue;
						}

						groupLayoutItemBase.RowLayoutGroupInfo.CachedItemRectCell = Rectangle.Empty;
					}

					// Cycle through the contents of this group layout item and add it back
					// to the flattened layout manager with its true location
					//
					GridUtils.GetFlattenedLayoutManagerHelper( flattenedLayoutManager, groupLayoutItemBase, constraint.OriginX, constraint.OriginY ); 
				}
				else
				{
					// Add this ILayoutItem back to the flattened layoutManager
					//
					object constraintLocator = groupedLayoutManager.LayoutItems.GetConstraint( item );

					flattenedLayoutManager.LayoutItems.Add( item, constraintLocator );
				}
			}

			return flattenedLayoutManager;
		}

		#endregion // GetFlattenedLayoutManager


		#region GetFlattenedLayoutManagerHelper

		/// <summary>
		/// This is a recursive helper function for flattening a grouped layout.
		/// </summary>
		/// <param name="flattenedLayoutManager"></param>
		/// <param name="groupLayoutItemBase"></param>
		/// <param name="offSetX"></param>
		/// <param name="offSetY"></param>
		internal static void GetFlattenedLayoutManagerHelper( Infragistics.Win.Layout.LayoutManagerBase flattenedLayoutManager, GroupLayoutItemBase groupLayoutItemBase, int offSetX, int offSetY )
		{
			Infragistics.Win.Layout.LayoutManagerBase layoutManager = groupLayoutItemBase.LayoutManager;
			
			foreach ( Infragistics.Win.Layout.ILayoutItem item in layoutManager.LayoutItems )
			{
				GroupLayoutItemBase groupLayoutItemBaseInner = item as GroupLayoutItemBase;

				if ( null != groupLayoutItemBaseInner )
				{
					// First get the origin position of the grouped layout item. Since we add
					// its content with respect to the its true position
					//
					Infragistics.Win.Layout.IGridBagConstraint constraint = layoutManager.LayoutItems.GetConstraint( groupLayoutItemBaseInner ) as Infragistics.Win.Layout.IGridBagConstraint;

					// Offsets accumulate down the nesting. A group at (2,1) inside a group at
					// (3,0) places its children relative to (5,1).
					int adjustedOriginX = offSetX + constraint.OriginX;
					int adjustedOriginY = offSetY + constraint.OriginY;
					
					GetFlattenedLayoutManagerHelper( flattenedLayoutManager, groupLayoutItemBaseInner, adjustedOriginX, adjustedOriginY );
				}
				else
				{
					// Add this item back to the flattened layoutManager after adjusting its
					// origin positions
					//
					Infragistics.Win.Layout.IGridBagConstraint constraint = layoutManager.LayoutItems.GetConstraint( item ) as Infragistics.Win.Layout.IGridBagConstraint;

					GridUtils.FlattenedGridBagConstraint adjustedConstraint = new FlattenedGridBagConstraint( constraint, offSetX, offSetY );

					flattenedLayoutManager.LayoutItems.Add( item, adjustedConstraint );
				}
			}
		}

		#endregion // GetFlattenedLayoutManagerHelper


		#region GetHeaderFromLayoutItem

		internal static HeaderBase GetHeaderFromLayoutItem( Infragistics.Win.Layout.ILayoutItem item )
		{
			HeaderBase header = item as HeaderBase;
			if ( null != header )
				return header;

			UltraGridColumn column = item as UltraGridColumn;
			if ( null != column )
				return column.Header;

			GroupLayoutItemBase groupLayoutItem = item as GroupLayoutItemBase;
			if ( null != groupLayoutItem )
				return groupLayoutItem.Group.Header;

			RowAutoSizeLayoutManagerHolder.CellLayoutItem cellLayoutItem = item as RowAutoSizeLayoutManagerHolder.CellLayoutItem;
			if ( null != cellLayoutItem )
				return cellLayoutItem.Column.Header;

			SummaryLayoutItem summaryLayoutItem = item as SummaryLayoutItem;
			if ( null != summaryLayoutItem )
				return summaryLayoutItem.Column.Header;

			return null;
		}

		#endregion // GetHeaderFromLayoutItem


		#region FlattenedGridBagConstraint Class

		/// <summary>
		/// Wraps a nested item's constraint and shifts only its origin by the accumulated group
		/// offset; span, weight, fill, anchor and insets are passed through unchanged.
		/// </summary>
		public class FlattenedGridBagConstraint : Infragistics.Win.Layout.IGridBagConstraint
		{
			/// <summary>
			/// Grouped constraint.
			/// </summary>
			private Infragistics.Win.Layout.IGridBagConstraint groupedGridBagConstraint;

			private int offSetX;
			private int offSetY;

			#region Constructor(s)

			internal FlattenedGridBagConstraint( Infragistics.Win.Layout.IGridBagConstraint groupedGridBagConstraint, int offSetX, int offSetY )
			{
				this.groupedGridBagConstraint = groupedGridBagConstraint;
				this.offSetX = offSetX;
				this.offSetY = offSetY;
			}

			#endregion // Constructor(s)

			#region Properties

			public Infragistics.Win.Layout.AnchorType Anchor
			{
				get { return groupedGridBagConstraint.Anchor; }
			}

			public Infragistics.Win.Layout.FillType Fill
			{
				get { return groupedGridBagConstraint.Fill; }
			}

			public Infragistics.Win.Layout.Insets Insets
			{
				get { return groupedGridBagConstraint.Insets; }
			}

			public int OriginX
			{
				get { return groupedGridBagConstraint.OriginX + offSetX; }
			}

			public int OriginY
			{
				get { return groupedGridBagConstraint.OriginY + offSetY; }
			}

			public int SpanX
			{
				get { return groupedGridBagConstraint.SpanX; }
			}

			public int SpanY
			{
				get { return groupedGridBagConstraint.SpanY; }
			}

			public float WeightX
			{
				get { return groupedGridBagConstraint.WeightX; }
			}

			public float WeightY
			{
				get { return groupedGridBagConstraint.WeightY; }
			}

			#endregion // Properties
		}

		#endregion // FlattenedGridBagConstraint Class


		#region AlphabeticalComparer Class

		/// <summary>
		/// Utility class to sort UltraGridColumn objects in alphabetical order.
		/// </summary>
		internal class AlphabeticalComparer : IComparer
		{
			#region Private Members

			/// <summary>
			/// If true, ColumnChooserCaptionResolved is used instead of the Header.Caption.
			/// </summary>
			private bool useColumnChooserCaption;
			#endregion // Private Members

			#region Constructor
			/// <summary>
			/// Initializes a new instance of the <see cref="AlphabeticalComparer"/> class.
			/// </summary>
			internal AlphabeticalComparer() : this( false ) 
			{ }

			/// <summary>
			/// Initializes a new instance of the <see cref="AlphabeticalComparer"/> class.
			/// </summary>
			/// <param name="useColumnChooserCaption">If true, the <see cref="UltraGridColumn.ColumnChooserCaptionResolved"/> is used for comparison. Otherwise, the <see cref="UltraGridColumn.Header.Caption"/> is used for comparison.</param>
			internal AlphabeticalComparer( bool useColumnChooserCaption ) 
			{
				this.useColumnChooserCaption = useColumnChooserCaption;
			}
			#endregion Constructor

			#region Compare

			/// <summary>
			/// Columns are compared case-insensitively in the current culture. If either argument
			/// is not a column, both texts stay null and compare as equal, so mixed input does not
			/// throw.
			/// </summary>
			public int Compare( object x, object y )
			{
				string xText = null;
				string yText = null;

				// At construction, the knowledge of whether or not to use the column 
				// chooser caption is known.
				// 
				if ( x is UltraGridColumn && y is UltraGridColumn )
				{
					if ( this.useColumnChooserCaption )
					{
						xText = ((UltraGridColumn)x).ColumnChooserCaptionResolved;
						yText = ((UltraGridColumn)y).ColumnChooserCaptionResolved;
					}
					else
					{
						xText = ((UltraGridColumn)x).Header.Caption;
						yText = ((UltraGridColumn)y).Header.Caption;
					}
				}

				return string.Compare( xText, yText, StringComparison.CurrentCultureIgnoreCase );
			}

			#endregion // Compare
		} 

		#endregion // AlphabeticalComparer Class


		#region MeetsCriteriaEnumerator Class
		internal class NonNullCriteria : IMeetsCriteria
		{
			public bool MeetsCriteria( object item )
			{
				return null != item;
			}
		}

		/// <summary>
		/// Implements a custom enumerator that is used to conditionally allow enumeration.
		/// </summary>
		internal class MeetsCriteriaEnumerator : IEnumerator
		{
			private IEnumerator enumerator;
			private IMeetsCriteria meetsCriteriaCallback;
			private object currentItem;

			/// <summary>
			/// Creates a new MeetsCriteriaEnumerator.
			/// </summary>
			/// <param name="enumerator">Enumerator to use.</param>
			/// <param name="meetsCriteriaCallback">Object to use for callback to see if specific object meets any criteria for enumeration.</param>
			internal MeetsCriteriaEnumerator( IEnumerator enumerator, IMeetsCriteria meetsCriteriaCallback )
			{
				ValidateNull( enumerator );
				ValidateNull( meetsCriteriaCallback );

				this.enumerator = enumerator;
				this.meetsCriteriaCallback = meetsCriteriaCallback;
			}

			/// <summary>
			/// Resets the enumeration.
			/// </summary>
			public void Reset( )
			{
				enumerator.Reset( );
				currentItem = null;
			}

			/// <summary>
			/// Moves to the next object in the sequence.
			/// </summary>
			/// <returns>True whether there is another item in the sequence; false if all items are enumerated.</returns>
			public bool MoveNext( )
			{
				do
				{
					// Move to the next object and check to see if we've reached the end of the collection.
					if ( ! enumerator.MoveNext( ) )
						return false;

					// Save off the current object.
					this.currentItem = enumerator.Current;
				} 
				while ( ! meetsCriteriaCallback.MeetsCriteria( this.currentItem ) );

				return true;
			}

			/// <summary>
			/// Returns the current item in the enumeration.
			/// </summary>
			public object Current
			{
				get
				{
					return currentItem;
				}
			}
		}

		/// <summary>
		/// Implements a custom enumerable that is used to conditionally allow enumeration.
		/// </summary>
		internal class MeetsCriteriaEnumerable : IEnumerable
		{
			private IEnumerable enumerable;
			private IMeetsCriteria meetsCriteriaCallback;

			/// <summary>
			/// Creates a new MeetsCriteriaEnumerable.
			/// </summary>
			/// <param name="enumerable">Enumerable to use.</param>
			/// <param name="meetsCriteriaCallback">Object to use for callback to see if specific object meets any criteria for enumeration.</param>
			internal MeetsCriteriaEnumerable( IEnumerable enumerable, IMeetsCriteria meetsCriteriaCallback )
			{
				ValidateNull( enumerable );
				ValidateNull( meetsCriteriaCallback );

				this.enumerable = enumerable;
				this.meetsCriteriaCallback = meetsCriteriaCallback;
			}

			/// <summary>
			/// Returns the enumerator associated with this enumerable.
			/// </summary>
			/// <returns>The MeetsCriteriaEnumerator associated with this enumerable.</returns>
			public IEnumerator GetEnumerator( )
			{
				return new MeetsCriteriaEnumerator( enumerable.GetEnumerator( ), meetsCriteriaCallback );
			}
		}
		#endregion // MeetsCriteriaEnumerator Class

		#region HtmlEncode

		/// <summary>
		/// Escapes &lt; &gt; &amp; and " as named entities and chars 160 to 255 as numeric
		/// entities; others pass through unchanged. A StringBuilder is only created at the first
		/// char that needs escaping, so input with nothing to escape is returned as the same
		/// instance, and null or empty input is returned as given.
		/// </summary>
		internal static string HtmlEncode( string text )
		{
			if ( string.IsNullOrEmpty( text ) )
				return text;

			StringBuilder sb = null;

			for ( int i = 0; i < text.Length; i++ )
			{
				char ch = text[ i ];
				string sequence = null;

				// The special HTML characters < > & "
				// *must* be escaped for display in a browser
				switch ( ch )
				{
					case '<':
						sequence = "&lt;";
						break;
					case '>':
						sequence = "&gt;";
						break;
					case '&':
						sequence = "&amp;";
						break;
					case '\"':
						sequence = "&quot;";
						break;
					default:
						// Only the Latin-1 range 160 to 255 gets a numeric entity; chars at 256
						// and above are copied as they are. For example char 169 becomes "&#169;",
						// written with the invariant culture so the digits never depend on the
						// current locale.
						if ( ch >= 160 && ch < 256 )
							sequence = string.Format( "&#{0};", ( (int)ch ).ToString( CultureInfo.InvariantCulture ) );
						break;
				}

				if ( null == sequence )
				{
					if ( null != sb )
						sb.Append( ch );
					continue;
				}

				if ( null == sb )
				{
					sb = new StringBuilder( );

					// Append the unhandled characters (that come before)
					if ( i > 0 )
						sb.Append( text.Substring( 0, i ) );
				}

				sb.Append( sequence );
			}

			string returnVal = ( null == sb ) ? text : sb.ToString( );

			return returnVal;
		}

		#endregion // HtmlEncode

		#region GetGridFromUIElement

		internal static UltraGridBase GetGridFromUIElement( UIElement element )
		{
			// A grid found directly on the control is used first; otherwise the grid is reached
			// through the layout of the data area ancestor.
			UltraGridBase grid = element.Control as UltraGridBase;

			if ( grid != null )
				return grid;

			DataAreaUIElement dataAreaUI = element.GetAncestor( typeof( DataAreaUIElement ) ) as DataAreaUIElement;

			if ( dataAreaUI != null )
			{
				UltraGridLayout layout = dataAreaUI.Layout;

				if ( layout != null )
					return layout.Grid;
			}

			return null;
		}

		#endregion //GetGridFromUIElement

		#region BuildParentChainStack

		/// <summary>
		/// The stack holds the row's ancestors; the top-level ancestor pops first and the row
		/// itself pops last.
		/// </summary>
		internal static Stack<UltraGridRow> BuildParentChainStack( UltraGridRow row )
		{
			Stack<UltraGridRow> list = new Stack<UltraGridRow>( );

			while ( row != null )
			{
				list.Push( row );
				row = row.ParentRow;
			}

			return list;
		}

		#endregion // BuildParentChainStack

		#region IsSameString

		internal static bool IsSameString( string text1, string text2 )
		{
			return 0 == string.Compare( text1, text2, true, CultureInfo.CurrentCulture );
		}
		#endregion // IsSameString

		#region IsGroupByRowHotTracking

		internal static bool IsGroupByRowHotTracking( UIElement groupByRowDescendantElem )
		{
			GroupByRowUIElement groupByRowUIElem = null != groupByRowDescendantElem ? (GroupByRowUIElement)groupByRowDescendantElem.GetAncestor( typeof( GroupByRowUIElement ) ) : null;
			return null != groupByRowUIElem && IsHotTracking( groupByRowUIElem, groupByRowUIElem.IsMouseOver );
		}

		#endregion // IsGroupByRowHotTracking
    }
    #endregion //GridUtils
}
