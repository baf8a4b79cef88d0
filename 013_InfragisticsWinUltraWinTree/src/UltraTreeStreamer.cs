/*
 * Converts a tree control's settings, appearances, overrides and node hierarchy to and from named
 * serialization entries. The constructor that takes a tree gathers its values into fields, and
 * GetObjectData writes them under fixed names. The serialization constructor reads the entries
 * back by those same names into the same fields. Nodes are not written as collection objects: the
 * nested NodeRecord type turns each node into a record tree on write and rebuilds a fresh node
 * collection from those records on read. The name strings in the writer and in the reader's switch
 * must stay identical, or a value is silently dropped when read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree.Serialization
{
	/// <summary>
	/// Carries the layout of an <see cref="UltraTree"/> (its settings, appearances, overrides and
	/// nodes) through SaveAsBinary/SaveAsXml and LoadFromBinary/LoadFromXml. Nodes are written
	/// as plain records (key, text, states, override, children) and built again when read.
	/// </summary>
	[Serializable]
	internal class UltraTreeStreamer : ISerializable
	{
		#region Fields

		/// <summary>
		/// Value-type settings such as these are written on every save, so each one has an entry
		/// when it is read back.
		/// </summary>
		internal bool allowAutoDragScrolling;
		internal bool allowKeyboardSearch;
		internal int autoDragExpandDelay;
		internal bool autoScrollHorizontal;
		internal UIElementBorderStyle borderStyle;
		internal UltraTreeDisplayStyle displayStyle;
		internal DefaultableBoolean drawsFocusRect;
		internal Color expansionIndicatorColor;
		/// <summary>
		/// Any of the four expansion-indicator images may be null. A null image produces no entry,
		/// and the field then stays null after reading.
		/// </summary>
		internal Image expansionIndicatorImageCollapsed;
		internal Image expansionIndicatorImageExpanded;
		internal Image expansionIndicatorImageCollapsedHotTracked;
		internal Image expansionIndicatorImageExpandedHotTracked;
		internal int expansionIndicatorPadding;
		internal Size expansionIndicatorSize;
		internal bool fullRowSelect;
		internal HideExpansionIndicators hideExpansionIndicators;
		internal bool hideSelection;
		internal int imagePadding;
		internal Color imageTransparentColor;
		internal bool includeCollapsedDescendantsOnRangeSelection;
		internal int indent;
		internal Size leftImagesSize;
		internal Size rightImagesSize;
		internal Color nodeConnectorColor;
		internal NodeConnectorStyle nodeConnectorStyle;
		/// <summary>
		/// Written only when it is not null. If it is absent on read, the field is left null.
		/// </summary>
		internal string pathSeparator;
		internal Scrollbar scrollable;
		internal ScrollBounds scrollBounds;
		internal SelectionBehavior selectionBehavior;
		internal bool showLines;
		internal bool showRootLines;
		internal bool synchronizeCurrencyManager;
		internal UpdateMode updateMode;
		internal ViewStyle viewStyle;
		/// <summary>
		/// Each of these reference-type objects that is null is skipped on write and so stays null
		/// after reading. The node-level overrides and the nodes are the exceptions: they are
		/// always written, as arrays that may have length zero.
		/// </summary>
		internal AppearancesCollection appearances;
		internal AppearanceHolder appearanceHolder;
		internal Override overrideObj;
		internal ScrollBarLook scrollbarLook;
		internal UltraTreeColumnSettings columnSettings;
		internal OverridesCollection nodeLevelOverrides;
		internal TreeNodesCollection nodes;

		#endregion //Fields

		#region Constructors

		/// <summary>Takes the layout of the tree.</summary>
		internal UltraTreeStreamer( UltraTree tree )
		{
			// Each field is read from the tree property of matching meaning. Nothing is written
			// until GetObjectData runs on the filled fields.
			this.allowAutoDragScrolling = tree.AllowAutoDragScrolling;
			this.allowKeyboardSearch = tree.AllowKeyboardSearch;
			this.autoDragExpandDelay = tree.AutoDragExpandDelay;
			this.autoScrollHorizontal = tree.AutoScrollHorizontal;
			this.borderStyle = tree.BorderStyle;
			this.displayStyle = tree.DisplayStyle;
			this.drawsFocusRect = tree.DrawsFocusRect;
			this.expansionIndicatorColor = tree.ExpansionIndicatorColor;
			this.expansionIndicatorImageCollapsed = tree.ExpansionIndicatorImageCollapsed;
			this.expansionIndicatorImageExpanded = tree.ExpansionIndicatorImageExpanded;
			this.expansionIndicatorImageCollapsedHotTracked = tree.ExpansionIndicatorImageCollapsedHotTracked;
			this.expansionIndicatorImageExpandedHotTracked = tree.ExpansionIndicatorImageExpandedHotTracked;
			this.expansionIndicatorPadding = tree.ExpansionIndicatorPadding;
			this.expansionIndicatorSize = tree.ExpansionIndicatorSize;
			this.fullRowSelect = tree.FullRowSelect;
			this.hideExpansionIndicators = tree.HideExpansionIndicators;
			this.hideSelection = tree.HideSelection;
			this.imagePadding = tree.ImagePadding;
			this.imageTransparentColor = tree.ImageTransparentColor;
			this.includeCollapsedDescendantsOnRangeSelection = tree.IncludeCollapsedDescendantsOnRangeSelection;
			this.indent = tree.Indent;
			this.leftImagesSize = tree.LeftImagesSize;
			this.rightImagesSize = tree.RightImagesSize;
			this.nodeConnectorColor = tree.NodeConnectorColor;
			this.nodeConnectorStyle = tree.NodeConnectorStyle;
			this.pathSeparator = tree.PathSeparator;
			this.scrollable = tree.Scrollable;
			this.scrollBounds = tree.ScrollBounds;
			this.selectionBehavior = tree.SelectionBehavior;
			this.showLines = tree.ShowLines;
			this.showRootLines = tree.ShowRootLines;
			this.synchronizeCurrencyManager = tree.SynchronizeCurrencyManager;
			this.updateMode = tree.UpdateMode;
			this.viewStyle = tree.ViewStyle;
			this.appearances = tree.Appearances;
			// The Has checks keep the holder and the override null when the tree reports none, so
			// no entry is written for an unused object.
			this.appearanceHolder = tree.HasAppearance ? tree.AppearanceHolderInternal : null;
			this.overrideObj = tree.HasOverride ? tree.Override : null;
			// This call may return null, and GetObjectData then leaves out the scrollbarLook
			// entry.
			this.scrollbarLook = tree.GetScrollBarLookIfAllocated();
			this.columnSettings = tree.ColumnSettings;
			// These two collections are not written as they are: GetObjectData turns them into
			// arrays of Override and NodeRecord respectively.
			this.nodeLevelOverrides = tree.NodeLevelOverrides;
			this.nodes = tree.Nodes;
		}

		/// <summary>Reads the layout back.</summary>
		protected UltraTreeStreamer( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name rather than read by position, so their order in the
			// stream does not matter. A name with no case below is ignored, and a field whose
			// entry is missing keeps its default value.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "allowAutoDragScrolling":
						// The current field value is passed along with the entry and the target
						// type. Before its entry is seen, the field still holds its type's
						// default, for example false for a bool or 0 for an int.
						this.allowAutoDragScrolling = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allowAutoDragScrolling );
						break;
					case "allowKeyboardSearch":
						this.allowKeyboardSearch = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allowKeyboardSearch );
						break;
					case "autoDragExpandDelay":
						this.autoDragExpandDelay = (int)Utils.DeserializeProperty( entry, typeof( int ), this.autoDragExpandDelay );
						break;
					case "autoScrollHorizontal":
						this.autoScrollHorizontal = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.autoScrollHorizontal );
						break;
					case "borderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
						break;
					case "displayStyle":
						this.displayStyle = (UltraTreeDisplayStyle)Utils.DeserializeProperty( entry, typeof( UltraTreeDisplayStyle ), this.displayStyle );
						break;
					case "drawsFocusRect":
						this.drawsFocusRect = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.drawsFocusRect );
						break;
					case "expansionIndicatorColor":
						this.expansionIndicatorColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.expansionIndicatorColor );
						break;
					case "expansionIndicatorImageCollapsed":
						this.expansionIndicatorImageCollapsed = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.expansionIndicatorImageCollapsed );
						break;
					case "expansionIndicatorImageExpanded":
						this.expansionIndicatorImageExpanded = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.expansionIndicatorImageExpanded );
						break;
					case "expansionIndicatorImageCollapsedHotTracked":
						this.expansionIndicatorImageCollapsedHotTracked = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.expansionIndicatorImageCollapsedHotTracked );
						break;
					case "expansionIndicatorImageExpandedHotTracked":
						this.expansionIndicatorImageExpandedHotTracked = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.expansionIndicatorImageExpandedHotTracked );
						break;
					case "expansionIndicatorPadding":
						this.expansionIndicatorPadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.expansionIndicatorPadding );
						break;
					case "expansionIndicatorSize":
						this.expansionIndicatorSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.expansionIndicatorSize );
						break;
					case "fullRowSelect":
						this.fullRowSelect = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.fullRowSelect );
						break;
					case "hideExpansionIndicators":
						this.hideExpansionIndicators = (HideExpansionIndicators)Utils.DeserializeProperty( entry, typeof( HideExpansionIndicators ), this.hideExpansionIndicators );
						break;
					case "hideSelection":
						this.hideSelection = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.hideSelection );
						break;
					case "imagePadding":
						this.imagePadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.imagePadding );
						break;
					case "imageTransparentColor":
						this.imageTransparentColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.imageTransparentColor );
						break;
					case "includeCollapsedDescendantsOnRangeSelection":
						this.includeCollapsedDescendantsOnRangeSelection = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.includeCollapsedDescendantsOnRangeSelection );
						break;
					case "indent":
						this.indent = (int)Utils.DeserializeProperty( entry, typeof( int ), this.indent );
						break;
					case "leftImagesSize":
						this.leftImagesSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.leftImagesSize );
						break;
					case "rightImagesSize":
						this.rightImagesSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.rightImagesSize );
						break;
					case "nodeConnectorColor":
						this.nodeConnectorColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.nodeConnectorColor );
						break;
					case "nodeConnectorStyle":
						this.nodeConnectorStyle = (NodeConnectorStyle)Utils.DeserializeProperty( entry, typeof( NodeConnectorStyle ), this.nodeConnectorStyle );
						break;
					case "pathSeparator":
						// pathSeparator has an entry only when it was non-null on write, so this
						// case is never reached when it was null.
						this.pathSeparator = (string)Utils.DeserializeProperty( entry, typeof( string ), this.pathSeparator );
						break;
					case "scrollable":
						this.scrollable = (Scrollbar)Utils.DeserializeProperty( entry, typeof( Scrollbar ), this.scrollable );
						break;
					case "scrollBounds":
						this.scrollBounds = (ScrollBounds)Utils.DeserializeProperty( entry, typeof( ScrollBounds ), this.scrollBounds );
						break;
					case "selectionBehavior":
						this.selectionBehavior = (SelectionBehavior)Utils.DeserializeProperty( entry, typeof( SelectionBehavior ), this.selectionBehavior );
						break;
					case "showLines":
						this.showLines = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.showLines );
						break;
					case "showRootLines":
						this.showRootLines = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.showRootLines );
						break;
					case "synchronizeCurrencyManager":
						this.synchronizeCurrencyManager = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.synchronizeCurrencyManager );
						break;
					case "updateMode":
						this.updateMode = (UpdateMode)Utils.DeserializeProperty( entry, typeof( UpdateMode ), this.updateMode );
						break;
					case "viewStyle":
						this.viewStyle = (ViewStyle)Utils.DeserializeProperty( entry, typeof( ViewStyle ), this.viewStyle );
						break;
					case "appearances":
						this.appearances = (AppearancesCollection)Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), this.appearances );
						break;
					case "appearanceHolder":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;
					case "overrideObj":
						this.overrideObj = (Override)Utils.DeserializeProperty( entry, typeof( Override ), this.overrideObj );
						break;
					case "scrollbarLook":
						this.scrollbarLook = (ScrollBarLook)Utils.DeserializeProperty( entry, typeof( ScrollBarLook ), this.scrollbarLook );
						break;
					case "columnSettings":
						this.columnSettings = (UltraTreeColumnSettings)Utils.DeserializeProperty( entry, typeof( UltraTreeColumnSettings ), this.columnSettings );
						break;
					case "nodeLevelOverrides":
						// The collection is built with a null owner and filled with Add in array
						// order, so the overrides keep the index order they had when written.
						this.nodeLevelOverrides = new OverridesCollection( null );
						// Each deserialized override is appended in turn; an empty array leaves
						// the collection empty.
						foreach ( Override levelOverride in (Override[])Utils.DeserializeProperty( entry, typeof( Override[] ), null ) )
							this.nodeLevelOverrides.Add( levelOverride );
						break;
					case "nodes":
						// A new node collection with no owning tree is created, and
						// NodeRecord.AddTo then rebuilds every written node into it, including all
						// descendants.
						this.nodes = new TreeNodesCollection( (UltraTree)null );
						NodeRecord.AddTo( this.nodes, (NodeRecord[])Utils.DeserializeProperty( entry, typeof( NodeRecord[] ), null ) );
						break;
				}
			}
		}

		#endregion //Constructors

		#region ISerializable

		/// <summary>
		/// The demand requires callers to hold the serialization-formatter permission before this
		/// object's data can be extracted.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each key written here must match a case label in the serialization constructor
			// exactly. A key spelled differently is still written but is never read back.
			Utils.SerializeProperty( info, "allowAutoDragScrolling", this.allowAutoDragScrolling );
			Utils.SerializeProperty( info, "allowKeyboardSearch", this.allowKeyboardSearch );
			Utils.SerializeProperty( info, "autoDragExpandDelay", this.autoDragExpandDelay );
			Utils.SerializeProperty( info, "autoScrollHorizontal", this.autoScrollHorizontal );
			Utils.SerializeProperty( info, "borderStyle", this.borderStyle );
			Utils.SerializeProperty( info, "displayStyle", this.displayStyle );
			Utils.SerializeProperty( info, "drawsFocusRect", this.drawsFocusRect );
			Utils.SerializeProperty( info, "expansionIndicatorColor", this.expansionIndicatorColor );
			// Null images are not written, so the reader finds no entry and keeps the field null.
			if ( null != this.expansionIndicatorImageCollapsed )
				Utils.SerializeProperty( info, "expansionIndicatorImageCollapsed", this.expansionIndicatorImageCollapsed );
			if ( null != this.expansionIndicatorImageExpanded )
				Utils.SerializeProperty( info, "expansionIndicatorImageExpanded", this.expansionIndicatorImageExpanded );
			if ( null != this.expansionIndicatorImageCollapsedHotTracked )
				Utils.SerializeProperty( info, "expansionIndicatorImageCollapsedHotTracked", this.expansionIndicatorImageCollapsedHotTracked );
			if ( null != this.expansionIndicatorImageExpandedHotTracked )
				Utils.SerializeProperty( info, "expansionIndicatorImageExpandedHotTracked", this.expansionIndicatorImageExpandedHotTracked );
			Utils.SerializeProperty( info, "expansionIndicatorPadding", this.expansionIndicatorPadding );
			Utils.SerializeProperty( info, "expansionIndicatorSize", this.expansionIndicatorSize );
			Utils.SerializeProperty( info, "fullRowSelect", this.fullRowSelect );
			Utils.SerializeProperty( info, "hideExpansionIndicators", this.hideExpansionIndicators );
			Utils.SerializeProperty( info, "hideSelection", this.hideSelection );
			Utils.SerializeProperty( info, "imagePadding", this.imagePadding );
			Utils.SerializeProperty( info, "imageTransparentColor", this.imageTransparentColor );
			Utils.SerializeProperty( info, "includeCollapsedDescendantsOnRangeSelection", this.includeCollapsedDescendantsOnRangeSelection );
			Utils.SerializeProperty( info, "indent", this.indent );
			Utils.SerializeProperty( info, "leftImagesSize", this.leftImagesSize );
			Utils.SerializeProperty( info, "rightImagesSize", this.rightImagesSize );
			Utils.SerializeProperty( info, "nodeConnectorColor", this.nodeConnectorColor );
			Utils.SerializeProperty( info, "nodeConnectorStyle", this.nodeConnectorStyle );
			if ( null != this.pathSeparator )
				Utils.SerializeProperty( info, "pathSeparator", this.pathSeparator );
			Utils.SerializeProperty( info, "scrollable", this.scrollable );
			Utils.SerializeProperty( info, "scrollBounds", this.scrollBounds );
			Utils.SerializeProperty( info, "selectionBehavior", this.selectionBehavior );
			Utils.SerializeProperty( info, "showLines", this.showLines );
			Utils.SerializeProperty( info, "showRootLines", this.showRootLines );
			Utils.SerializeProperty( info, "synchronizeCurrencyManager", this.synchronizeCurrencyManager );
			Utils.SerializeProperty( info, "updateMode", this.updateMode );
			Utils.SerializeProperty( info, "viewStyle", this.viewStyle );
			// Reference-type objects follow the same rule as the images: only the non-null ones
			// get an entry.
			if ( null != this.appearances )
				Utils.SerializeProperty( info, "appearances", this.appearances );
			if ( null != this.appearanceHolder )
				Utils.SerializeProperty( info, "appearanceHolder", this.appearanceHolder );
			if ( null != this.overrideObj )
				Utils.SerializeProperty( info, "overrideObj", this.overrideObj );
			if ( null != this.scrollbarLook )
				Utils.SerializeProperty( info, "scrollbarLook", this.scrollbarLook );
			if ( null != this.columnSettings )
				Utils.SerializeProperty( info, "columnSettings", this.columnSettings );

			// The collection is copied into a plain array by index, and a null collection yields
			// an empty array, so this entry is always written. With three level overrides, the
			// array has length 3 and holds indexes 0, 1 and 2 in that order.
			Override[] levelOverrides = new Override[null != this.nodeLevelOverrides ? this.nodeLevelOverrides.Count : 0];
			for ( int i = 0; i < levelOverrides.Length; i++ )
				levelOverrides[i] = this.nodeLevelOverrides[i];
			Utils.SerializeProperty( info, "nodeLevelOverrides", levelOverrides );

			// From turns the whole node hierarchy into nested records. A null nodes field gives an
			// empty array rather than no entry.
			Utils.SerializeProperty( info, "nodes", NodeRecord.From( this.nodes ) );
		}

		#endregion //ISerializable

		#region NodeRecord

		/// <summary>One node as it is written: its key, text, states, override and child nodes.</summary>
		[Serializable]
		internal class NodeRecord
		{
			/// <summary>
			/// These public fields hold the node values carried through serialization. A record
			/// holds only these values and no link to a live node or tree.
			/// </summary>
			public string Key;
			public string Text;
			public bool Expanded;
			public bool Visible;
			public bool Enabled;
			public CheckState CheckedState;
			/// <summary>
			/// Null when the node had no override of its own.
			/// </summary>
			public Override Override;
			/// <summary>
			/// Child records, or null for a node without children. The nesting mirrors the node
			/// hierarchy.
			/// </summary>
			public NodeRecord[] Nodes;

			/// <summary>
			/// Builds one record per node, in collection order, and calls itself for every node
			/// that has children, so the returned array describes the whole subtree.
			/// </summary>
			internal static NodeRecord[] From( TreeNodesCollection nodes )
			{
				// A null collection gives a zero-length array, so the loop does nothing and an
				// empty array is returned rather than null.
				NodeRecord[] records = new NodeRecord[null != nodes ? nodes.Count : 0];
				for ( int i = 0; i < records.Length; i++ )
				{
					UltraTreeNode node = nodes[i];
					NodeRecord record = new NodeRecord();
					record.Key = node.Key;
					record.Text = node.Text;
					record.Expanded = node.Expanded;
					record.Visible = node.Visible;
					record.Enabled = node.Enabled;
					record.CheckedState = node.CheckedState;
					// The override is taken only when HasOverride is true, so an unallocated
					// override is left null and AddTo skips assigning it.
					record.Override = node.HasOverride ? node.Override : null;
					// The recursion goes one level deeper per level of the tree. For a root with
					// two childless children, the root's record gets Nodes of length 2, and each
					// of those two records has Nodes set to null.
					record.Nodes = node.HasNodes ? From( node.Nodes ) : null;
					records[i] = record;
				}

				// The array has exactly as many entries as the collection has nodes, in the same
				// order.
				return records;
			}

			/// <summary>
			/// Adds one node per record to the given collection, in array order, then recurses so
			/// that each node's children land in that node's own collection.
			/// </summary>
			internal static void AddTo( TreeNodesCollection nodes, NodeRecord[] records )
			{
				// From stores null for a node with no children, so returning here ends the
				// recursion at leaf nodes. The check also covers a nodes entry that deserialized
				// to null.
				if ( null == records )
					return;

				foreach ( NodeRecord record in records )
				{
					// The node is created from its key and text first; the remaining states are
					// applied after it is in the collection.
					UltraTreeNode node = nodes.Add( record.Key, record.Text );
					node.Visible = record.Visible;
					node.Enabled = record.Enabled;
					node.CheckedState = record.CheckedState;
					// A null record override means none was written, so the new node keeps the
					// override it starts with.
					if ( null != record.Override )
						node.Override = record.Override;

					// Children are added before Expanded is set, so the expanded state is applied
					// to a node whose child nodes are already in place rather than to one that is
					// still empty.
					AddTo( node.Nodes, record.Nodes );
					node.Expanded = record.Expanded;
				}
			}
		}

		#endregion //NodeRecord
	}
}
