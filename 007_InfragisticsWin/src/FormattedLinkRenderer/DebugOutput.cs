namespace Infragistics.Win.FormattedLinkRenderer
{
    using System.Drawing;
    using System.Collections.Generic;
    using System.Diagnostics;
	using Infragistics.Win.FormattedLinkLabel;

	/// <summary>
	/// Debug
	/// </summary>
	internal class DebugOutput
	{
		
#region Parse

		/// <summary>
		/// Debug hook called before a document is parsed.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="document">The document being parsed.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void BeginParse( string document )
		{
		}
		

#endregion // Parse
		
#region DisplayNodeTree

		/// <summary>
		/// Debug hook that walks the child nodes of the specified node.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="node">The top node of the tree.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void DisplayNodeTree( NodeBase node )
		{
			// Because the method is Conditional, callers' argument expressions are not evaluated
			// in normal builds, so a null node only reaches this loop when
			// DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
			foreach ( NodeBase child in node.ChildNodes )
			{
			}
		}
		
		
#endregion // DisplayNodeTree

#region PositionElementsInfo
		/// <summary>
		/// Debug hook that walks the line items of the current line.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="info">The position elements information.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void PositionElementsInfo( PositionElementsInfo info )
		{
			// The loop body is empty, so the only effect of this walk is forcing enumeration of
			// currLineInfo.LineItems; a null currLineInfo would throw here in debug-output builds.
			foreach ( LineItem lineItem in info.currLineInfo.LineItems )
			{
			}

		} // DebugPositionElementsInfo()


#endregion // PositionElementsInfo

#region PositionSelf

		/// <summary>
		/// Debug hook called when a node positions itself.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="node">The node being positioned.</param>
		/// <param name="info">The position elements information.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void PositionSelf( NodeBase node, PositionElementsInfo info )
		{
		}


#endregion // PositionSelf

#region PositionSelfFromCache

		/// <summary>
		/// Debug hook that walks the cached line items of a node positioned from cache.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="node">The node being positioned.</param>
		/// <param name="info">The position elements information.</param>
		/// <param name="cachedLineItems">The cached line items.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void PositionSelfFromCache( NodeBase node, 
													PositionElementsInfo info, 
													NodeBase.LineItemCache cachedLineItems )
		{
			// Enumerating the cache is the only work done; it must not modify cachedLineItems,
			// since the caller goes on to use the same cache for positioning.
			foreach ( LineItem lineItem in cachedLineItems )
			{
			}
		}


#endregion // PositionSelfFromCache

#region SplitLineItemAtBreakPointHelper

		/// <summary>
		/// Debug hook called when a line item is split at a break point.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="itemIndex">the important linetem index</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void SplitLineItemAtBreakPointHelper( int itemIndex )
		{
		} // SplitLineItemAtBreakPointHelper


#endregion // SplitLineItemAtBreakPointHelper

#region InternalAddLineItem

		/// <summary>
		/// Debug hook that walks the existing line items when a line item is added.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="lineItems">current lineItems array</param>
		/// <param name="lineItem">item being added</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void InternalAddLineItem( List<LineItem> lineItems, LineItem lineItem )
		{
			// The item being added is not yet in lineItems, so this walk sees only the items that
			// were present before the add.
			foreach ( LineItem existingItem in lineItems )
			{
			}

		} // InternalAddLineItem


#endregion // InternalAddLineItem


#region PositionHelper

		/// <summary>
		/// Debug hook called before a node is positioned.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="node">The node being positioned.</param>
		/// <param name="info">The position elements information.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void BeforePositionHelper(NodeBase node,PositionElementsInfo info)
		{
		}


		/// <summary>
		/// Debug hook called after a node is positioned.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="node">The node being positioned.</param>
		/// <param name="info">The position elements information.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void AfterPositionHelper(NodeBase node,PositionElementsInfo info)
		{
		}

#endregion // PositionHelper

#region WrapLine
		/// <summary>
		/// Debug hook called when a line is wrapped.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="wrapFromBreakPoint">Whether the line is wrapped from a break point.</param>
		/// <param name="dontWrapIfThereIsEmptySpace">Whether wrapping is skipped when there is empty space.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void WrapLine( bool wrapFromBreakPoint, bool dontWrapIfThereIsEmptySpace )
		{
		} // DebugWrapLline
	
		
#endregion // WrapLine

#region RemoveTrailingSpaces
        /// <summary>
        /// Debug hook called when trailing spaces are removed.
        /// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
        /// </summary>
        /// <param name="itemIndex">The line item index.</param>
        [Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
        internal static void RemoveTrailingSpaces(int itemIndex)
        {
        }  // RemoveTrailingSpaces

#endregion // RemoveTrailingSpaces

#region PositionElementsHelper

		/// <summary>
		/// Debug hook called when elements are positioned.
		/// Calls are compiled out unless DEBUG_OUTPUT_FORMATTEDTEXT_ON is defined.
		/// </summary>
		/// <param name="v">A description of the caller.</param>
		/// <param name="layoutRect">The layout rectangle.</param>
		/// <param name="setElemRectToIdealSize">Whether the element rectangle is set to its ideal size.</param>
		[Conditional("DEBUG_OUTPUT_FORMATTEDTEXT_ON")]
		internal static void PositionElementsHelper(string v, Rectangle layoutRect, bool setElemRectToIdealSize)
		{
		} // DebugPositionElementsHelper

#endregion // PositionElementsHelper

    } // DebugOutput
}
