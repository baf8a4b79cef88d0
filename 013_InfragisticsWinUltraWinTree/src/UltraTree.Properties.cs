using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree
	{
		#region Defaults

		internal static readonly Color defaultNodeConnectorColor = SystemColors.ControlDark;
		internal static readonly NodeConnectorStyle defaultNodeConnectorStyle = NodeConnectorStyle.Dotted;
		internal static readonly Color defaultImageTransparentColor = Color.Magenta;
		internal static readonly Size defaultExpansionIndicatorSize = Size.Empty;
		internal static readonly Size defaultExpansionIndicatorSizeStandard = new Size( 9, 9 );

		#endregion //Defaults

		#region AllowAutoDragScrolling

		private bool allowAutoDragScrolling = true;

		/// <summary>Whether the tree scrolls while something is dragged near its edge.</summary>
		[LocalizedDescription( "LD_UltraTree_P_AllowAutoDragScrolling" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool AllowAutoDragScrolling
		{
			get { return this.allowAutoDragScrolling; }
			set
			{
				if ( object.Equals( this.allowAutoDragScrolling, value ) )
					return;

				this.allowAutoDragScrolling = value;
				this.OnTreePropChanged( PropertyIds.AllowAutoDragScrolling );
			}
		}

		/// <summary>Returns true when <see cref="AllowAutoDragScrolling"/> differs from its default.</summary>
		protected bool ShouldSerializeAllowAutoDragScrolling()
		{
			return !object.Equals( this.allowAutoDragScrolling, true );
		}

		/// <summary>Resets <see cref="AllowAutoDragScrolling"/> to its default.</summary>
		public void ResetAllowAutoDragScrolling()
		{
			this.AllowAutoDragScrolling = true;
		}

		#endregion //AllowAutoDragScrolling

		#region AllowKeyboardSearch

		private bool allowKeyboardSearch = true;

		/// <summary>Whether typing moves to the next node whose text starts with the typed characters.</summary>
		[LocalizedDescription( "LD_UltraTree_P_AllowKeyboardSearch" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool AllowKeyboardSearch
		{
			get { return this.allowKeyboardSearch; }
			set
			{
				if ( object.Equals( this.allowKeyboardSearch, value ) )
					return;

				this.allowKeyboardSearch = value;
				this.OnTreePropChanged( PropertyIds.AllowKeyboardSearch );
			}
		}

		/// <summary>Returns true when <see cref="AllowKeyboardSearch"/> differs from its default.</summary>
		protected bool ShouldSerializeAllowKeyboardSearch()
		{
			return !object.Equals( this.allowKeyboardSearch, true );
		}

		/// <summary>Resets <see cref="AllowKeyboardSearch"/> to its default.</summary>
		public void ResetAllowKeyboardSearch()
		{
			this.AllowKeyboardSearch = true;
		}

		#endregion //AllowKeyboardSearch

		#region AutoDragExpandDelay

		private int autoDragExpandDelay = 500;

		/// <summary>How long, in milliseconds, something must be dragged over a collapsed node before it expands.</summary>
		[LocalizedDescription( "LD_UltraTree_P_AutoDragExpandDelay" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int AutoDragExpandDelay
		{
			get { return this.autoDragExpandDelay; }
			set
			{
				if ( object.Equals( this.autoDragExpandDelay, value ) )
					return;

				this.autoDragExpandDelay = value;
				this.OnTreePropChanged( PropertyIds.AutoDragExpandDelay );
			}
		}

		/// <summary>Returns true when <see cref="AutoDragExpandDelay"/> differs from its default.</summary>
		protected bool ShouldSerializeAutoDragExpandDelay()
		{
			return !object.Equals( this.autoDragExpandDelay, 500 );
		}

		/// <summary>Resets <see cref="AutoDragExpandDelay"/> to its default.</summary>
		public void ResetAutoDragExpandDelay()
		{
			this.AutoDragExpandDelay = 500;
		}

		#endregion //AutoDragExpandDelay

		#region AutoScrollHorizontal

		private bool autoScrollHorizontal = true;

		/// <summary>Whether the tree scrolls horizontally to show the active node.</summary>
		[LocalizedDescription( "LD_UltraTree_P_AutoScrollHorizontal" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool AutoScrollHorizontal
		{
			get { return this.autoScrollHorizontal; }
			set
			{
				if ( object.Equals( this.autoScrollHorizontal, value ) )
					return;

				this.autoScrollHorizontal = value;
				this.OnTreePropChanged( PropertyIds.AutoScrollHorizontal );
			}
		}

		/// <summary>Returns true when <see cref="AutoScrollHorizontal"/> differs from its default.</summary>
		protected bool ShouldSerializeAutoScrollHorizontal()
		{
			return !object.Equals( this.autoScrollHorizontal, true );
		}

		/// <summary>Resets <see cref="AutoScrollHorizontal"/> to its default.</summary>
		public void ResetAutoScrollHorizontal()
		{
			this.AutoScrollHorizontal = true;
		}

		#endregion //AutoScrollHorizontal

		#region BorderStyle

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		/// <summary>The border style of the tree.</summary>
		[LocalizedDescription( "LD_UltraTree_P_BorderStyle" )]
		[LocalizedCategory( "LC_Behavior" )]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( object.Equals( this.borderStyle, value ) )
					return;

				this.borderStyle = value;
				this.OnTreePropChanged( PropertyIds.BorderStyle );
			}
		}

		/// <summary>Returns true when <see cref="BorderStyle"/> differs from its default.</summary>
		protected bool ShouldSerializeBorderStyle()
		{
			return !object.Equals( this.borderStyle, UIElementBorderStyle.Default );
		}

		/// <summary>Resets <see cref="BorderStyle"/> to its default.</summary>
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		#endregion //BorderStyle

		#region DisplayStyle

		private UltraTreeDisplayStyle displayStyle = UltraTreeDisplayStyle.Default;

		/// <summary>The visual style of the tree.</summary>
		[LocalizedDescription( "LD_UltraTree_P_DisplayStyle" )]
		[LocalizedCategory( "LC_Behavior" )]
		public UltraTreeDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				if ( object.Equals( this.displayStyle, value ) )
					return;

				this.displayStyle = value;
				this.OnTreePropChanged( PropertyIds.DisplayStyle );
			}
		}

		/// <summary>Returns true when <see cref="DisplayStyle"/> differs from its default.</summary>
		protected bool ShouldSerializeDisplayStyle()
		{
			return !object.Equals( this.displayStyle, UltraTreeDisplayStyle.Default );
		}

		/// <summary>Resets <see cref="DisplayStyle"/> to its default.</summary>
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = UltraTreeDisplayStyle.Default;
		}

		#endregion //DisplayStyle

		#region DrawsFocusRect

		private DefaultableBoolean drawsFocusRect = DefaultableBoolean.Default;

		/// <summary>Whether a focus rectangle is drawn around the active node.</summary>
		[LocalizedDescription( "LD_UltraTree_P_DrawsFocusRect" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean DrawsFocusRect
		{
			get { return this.drawsFocusRect; }
			set
			{
				if ( object.Equals( this.drawsFocusRect, value ) )
					return;

				this.drawsFocusRect = value;
				this.OnTreePropChanged( PropertyIds.DrawsFocusRect );
			}
		}

		/// <summary>Returns true when <see cref="DrawsFocusRect"/> differs from its default.</summary>
		protected bool ShouldSerializeDrawsFocusRect()
		{
			return !object.Equals( this.drawsFocusRect, DefaultableBoolean.Default );
		}

		/// <summary>Resets <see cref="DrawsFocusRect"/> to its default.</summary>
		public void ResetDrawsFocusRect()
		{
			this.DrawsFocusRect = DefaultableBoolean.Default;
		}

		#endregion //DrawsFocusRect

		#region ExpansionIndicatorColor

		private Color expansionIndicatorColor = Color.Empty;

		/// <summary>The colour of the expansion indicators.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ExpansionIndicatorColor" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Color ExpansionIndicatorColor
		{
			get { return this.expansionIndicatorColor; }
			set
			{
				if ( object.Equals( this.expansionIndicatorColor, value ) )
					return;

				this.expansionIndicatorColor = value;
				this.OnTreePropChanged( PropertyIds.ExpansionIndicatorColor );
			}
		}

		/// <summary>Returns true when <see cref="ExpansionIndicatorColor"/> differs from its default.</summary>
		protected bool ShouldSerializeExpansionIndicatorColor()
		{
			return !object.Equals( this.expansionIndicatorColor, Color.Empty );
		}

		/// <summary>Resets <see cref="ExpansionIndicatorColor"/> to its default.</summary>
		public void ResetExpansionIndicatorColor()
		{
			this.ExpansionIndicatorColor = Color.Empty;
		}

		#endregion //ExpansionIndicatorColor

		#region ExpansionIndicatorImageCollapsed

		private Image expansionIndicatorImageCollapsed = null;

		/// <summary>The image of the expansion indicator of a collapsed node.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ExpansionIndicatorImageCollapsed" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Image ExpansionIndicatorImageCollapsed
		{
			get { return this.expansionIndicatorImageCollapsed; }
			set
			{
				if ( object.Equals( this.expansionIndicatorImageCollapsed, value ) )
					return;

				this.expansionIndicatorImageCollapsed = value;
				this.OnTreePropChanged( PropertyIds.ExpansionIndicatorImageCollapsed );
			}
		}

		/// <summary>Returns true when <see cref="ExpansionIndicatorImageCollapsed"/> differs from its default.</summary>
		protected bool ShouldSerializeExpansionIndicatorImageCollapsed()
		{
			return !object.Equals( this.expansionIndicatorImageCollapsed, null );
		}

		/// <summary>Resets <see cref="ExpansionIndicatorImageCollapsed"/> to its default.</summary>
		public void ResetExpansionIndicatorImageCollapsed()
		{
			this.ExpansionIndicatorImageCollapsed = null;
		}

		#endregion //ExpansionIndicatorImageCollapsed

		#region ExpansionIndicatorImageExpanded

		private Image expansionIndicatorImageExpanded = null;

		/// <summary>The image of the expansion indicator of an expanded node.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ExpansionIndicatorImageExpanded" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Image ExpansionIndicatorImageExpanded
		{
			get { return this.expansionIndicatorImageExpanded; }
			set
			{
				if ( object.Equals( this.expansionIndicatorImageExpanded, value ) )
					return;

				this.expansionIndicatorImageExpanded = value;
				this.OnTreePropChanged( PropertyIds.ExpansionIndicatorImageExpanded );
			}
		}

		/// <summary>Returns true when <see cref="ExpansionIndicatorImageExpanded"/> differs from its default.</summary>
		protected bool ShouldSerializeExpansionIndicatorImageExpanded()
		{
			return !object.Equals( this.expansionIndicatorImageExpanded, null );
		}

		/// <summary>Resets <see cref="ExpansionIndicatorImageExpanded"/> to its default.</summary>
		public void ResetExpansionIndicatorImageExpanded()
		{
			this.ExpansionIndicatorImageExpanded = null;
		}

		#endregion //ExpansionIndicatorImageExpanded

		#region ExpansionIndicatorImageCollapsedHotTracked

		private Image expansionIndicatorImageCollapsedHotTracked = null;

		/// <summary>The image of the expansion indicator of a collapsed node under the mouse.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ExpansionIndicatorImageCollapsedHotTracked" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Image ExpansionIndicatorImageCollapsedHotTracked
		{
			get { return this.expansionIndicatorImageCollapsedHotTracked; }
			set
			{
				if ( object.Equals( this.expansionIndicatorImageCollapsedHotTracked, value ) )
					return;

				this.expansionIndicatorImageCollapsedHotTracked = value;
				this.OnTreePropChanged( PropertyIds.ExpansionIndicatorImageCollapsedHotTracked );
			}
		}

		/// <summary>Returns true when <see cref="ExpansionIndicatorImageCollapsedHotTracked"/> differs from its default.</summary>
		protected bool ShouldSerializeExpansionIndicatorImageCollapsedHotTracked()
		{
			return !object.Equals( this.expansionIndicatorImageCollapsedHotTracked, null );
		}

		/// <summary>Resets <see cref="ExpansionIndicatorImageCollapsedHotTracked"/> to its default.</summary>
		public void ResetExpansionIndicatorImageCollapsedHotTracked()
		{
			this.ExpansionIndicatorImageCollapsedHotTracked = null;
		}

		#endregion //ExpansionIndicatorImageCollapsedHotTracked

		#region ExpansionIndicatorImageExpandedHotTracked

		private Image expansionIndicatorImageExpandedHotTracked = null;

		/// <summary>The image of the expansion indicator of an expanded node under the mouse.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ExpansionIndicatorImageExpandedHotTracked" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Image ExpansionIndicatorImageExpandedHotTracked
		{
			get { return this.expansionIndicatorImageExpandedHotTracked; }
			set
			{
				if ( object.Equals( this.expansionIndicatorImageExpandedHotTracked, value ) )
					return;

				this.expansionIndicatorImageExpandedHotTracked = value;
				this.OnTreePropChanged( PropertyIds.ExpansionIndicatorImageExpandedHotTracked );
			}
		}

		/// <summary>Returns true when <see cref="ExpansionIndicatorImageExpandedHotTracked"/> differs from its default.</summary>
		protected bool ShouldSerializeExpansionIndicatorImageExpandedHotTracked()
		{
			return !object.Equals( this.expansionIndicatorImageExpandedHotTracked, null );
		}

		/// <summary>Resets <see cref="ExpansionIndicatorImageExpandedHotTracked"/> to its default.</summary>
		public void ResetExpansionIndicatorImageExpandedHotTracked()
		{
			this.ExpansionIndicatorImageExpandedHotTracked = null;
		}

		#endregion //ExpansionIndicatorImageExpandedHotTracked

		#region ExpansionIndicatorPadding

		private int expansionIndicatorPadding = -1;

		/// <summary>The space around the expansion indicators; -1 uses the default.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ExpansionIndicatorPadding" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int ExpansionIndicatorPadding
		{
			get { return this.expansionIndicatorPadding; }
			set
			{
				if ( object.Equals( this.expansionIndicatorPadding, value ) )
					return;

				this.expansionIndicatorPadding = value;
				this.OnTreePropChanged( PropertyIds.ExpansionIndicatorPadding );
			}
		}

		/// <summary>Returns true when <see cref="ExpansionIndicatorPadding"/> differs from its default.</summary>
		protected bool ShouldSerializeExpansionIndicatorPadding()
		{
			return !object.Equals( this.expansionIndicatorPadding, -1 );
		}

		/// <summary>Resets <see cref="ExpansionIndicatorPadding"/> to its default.</summary>
		public void ResetExpansionIndicatorPadding()
		{
			this.ExpansionIndicatorPadding = -1;
		}

		#endregion //ExpansionIndicatorPadding

		#region ExpansionIndicatorSize

		private Size expansionIndicatorSize = defaultExpansionIndicatorSize;

		/// <summary>The size of the expansion indicators.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ExpansionIndicatorSize" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Size ExpansionIndicatorSize
		{
			get { return this.expansionIndicatorSize; }
			set
			{
				if ( object.Equals( this.expansionIndicatorSize, value ) )
					return;

				this.expansionIndicatorSize = value;
				this.OnTreePropChanged( PropertyIds.ExpansionIndicatorSize );
			}
		}

		/// <summary>Returns true when <see cref="ExpansionIndicatorSize"/> differs from its default.</summary>
		protected bool ShouldSerializeExpansionIndicatorSize()
		{
			return !object.Equals( this.expansionIndicatorSize, defaultExpansionIndicatorSize );
		}

		/// <summary>Resets <see cref="ExpansionIndicatorSize"/> to its default.</summary>
		public void ResetExpansionIndicatorSize()
		{
			this.ExpansionIndicatorSize = defaultExpansionIndicatorSize;
		}

		#endregion //ExpansionIndicatorSize

		#region FullRowSelect

		private bool fullRowSelect = false;

		/// <summary>Whether a node's selection spans the width of the tree.</summary>
		[LocalizedDescription( "LD_UltraTree_P_FullRowSelect" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool FullRowSelect
		{
			get { return this.fullRowSelect; }
			set
			{
				if ( object.Equals( this.fullRowSelect, value ) )
					return;

				this.fullRowSelect = value;
				this.OnTreePropChanged( PropertyIds.FullRowSelect );
			}
		}

		/// <summary>Returns true when <see cref="FullRowSelect"/> differs from its default.</summary>
		protected bool ShouldSerializeFullRowSelect()
		{
			return !object.Equals( this.fullRowSelect, false );
		}

		/// <summary>Resets <see cref="FullRowSelect"/> to its default.</summary>
		public void ResetFullRowSelect()
		{
			this.FullRowSelect = false;
		}

		#endregion //FullRowSelect

		#region HideExpansionIndicators

		private HideExpansionIndicators hideExpansionIndicators = HideExpansionIndicators.Default;

		/// <summary>Which nodes hide their expansion indicator.</summary>
		[LocalizedDescription( "LD_UltraTree_P_HideExpansionIndicators" )]
		[LocalizedCategory( "LC_Behavior" )]
		public HideExpansionIndicators HideExpansionIndicators
		{
			get { return this.hideExpansionIndicators; }
			set
			{
				if ( object.Equals( this.hideExpansionIndicators, value ) )
					return;

				this.hideExpansionIndicators = value;
				this.OnTreePropChanged( PropertyIds.HideExpansionIndicators );
			}
		}

		/// <summary>Returns true when <see cref="HideExpansionIndicators"/> differs from its default.</summary>
		protected bool ShouldSerializeHideExpansionIndicators()
		{
			return !object.Equals( this.hideExpansionIndicators, HideExpansionIndicators.Default );
		}

		/// <summary>Resets <see cref="HideExpansionIndicators"/> to its default.</summary>
		public void ResetHideExpansionIndicators()
		{
			this.HideExpansionIndicators = HideExpansionIndicators.Default;
		}

		#endregion //HideExpansionIndicators

		#region HideSelection

		private bool hideSelection = true;

		/// <summary>Whether the selection is hidden while the tree does not have the focus.</summary>
		[LocalizedDescription( "LD_UltraTree_P_HideSelection" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool HideSelection
		{
			get { return this.hideSelection; }
			set
			{
				if ( object.Equals( this.hideSelection, value ) )
					return;

				this.hideSelection = value;
				this.OnTreePropChanged( PropertyIds.HideSelection );
			}
		}

		/// <summary>Returns true when <see cref="HideSelection"/> differs from its default.</summary>
		protected bool ShouldSerializeHideSelection()
		{
			return !object.Equals( this.hideSelection, true );
		}

		/// <summary>Resets <see cref="HideSelection"/> to its default.</summary>
		public void ResetHideSelection()
		{
			this.HideSelection = true;
		}

		#endregion //HideSelection

		#region ImagePadding

		private int imagePadding = 3;

		/// <summary>The space between a node's images and its text.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ImagePadding" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int ImagePadding
		{
			get { return this.imagePadding; }
			set
			{
				if ( object.Equals( this.imagePadding, value ) )
					return;

				this.imagePadding = value;
				this.OnTreePropChanged( PropertyIds.ImagePadding );
			}
		}

		/// <summary>Returns true when <see cref="ImagePadding"/> differs from its default.</summary>
		protected bool ShouldSerializeImagePadding()
		{
			return !object.Equals( this.imagePadding, 3 );
		}

		/// <summary>Resets <see cref="ImagePadding"/> to its default.</summary>
		public void ResetImagePadding()
		{
			this.ImagePadding = 3;
		}

		#endregion //ImagePadding

		#region ImageTransparentColor

		private Color imageTransparentColor = Color.Empty;

		/// <summary>The colour drawn transparent in node images.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ImageTransparentColor" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				if ( object.Equals( this.imageTransparentColor, value ) )
					return;

				this.imageTransparentColor = value;
				this.OnTreePropChanged( PropertyIds.ImageTransparentColor );
			}
		}

		/// <summary>Returns true when <see cref="ImageTransparentColor"/> differs from its default.</summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return !object.Equals( this.imageTransparentColor, Color.Empty );
		}

		/// <summary>Resets <see cref="ImageTransparentColor"/> to its default.</summary>
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Empty;
		}

		#endregion //ImageTransparentColor

		#region IncludeCollapsedDescendantsOnRangeSelection

		private bool includeCollapsedDescendantsOnRangeSelection = false;

		/// <summary>Whether a range selection also selects the descendants of collapsed nodes within it.</summary>
		[LocalizedDescription( "LD_UltraTree_P_IncludeCollapsedDescendantsOnRangeSelection" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool IncludeCollapsedDescendantsOnRangeSelection
		{
			get { return this.includeCollapsedDescendantsOnRangeSelection; }
			set
			{
				if ( object.Equals( this.includeCollapsedDescendantsOnRangeSelection, value ) )
					return;

				this.includeCollapsedDescendantsOnRangeSelection = value;
				this.OnTreePropChanged( PropertyIds.IncludeCollapsedDescendantsOnRangeSelection );
			}
		}

		/// <summary>Returns true when <see cref="IncludeCollapsedDescendantsOnRangeSelection"/> differs from its default.</summary>
		protected bool ShouldSerializeIncludeCollapsedDescendantsOnRangeSelection()
		{
			return !object.Equals( this.includeCollapsedDescendantsOnRangeSelection, false );
		}

		/// <summary>Resets <see cref="IncludeCollapsedDescendantsOnRangeSelection"/> to its default.</summary>
		public void ResetIncludeCollapsedDescendantsOnRangeSelection()
		{
			this.IncludeCollapsedDescendantsOnRangeSelection = false;
		}

		#endregion //IncludeCollapsedDescendantsOnRangeSelection

		#region Indent

		private int indent = -1;

		/// <summary>The indentation of each level in pixels; -1 uses the default.</summary>
		[LocalizedDescription( "LD_UltraTree_P_Indent" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int Indent
		{
			get { return this.indent; }
			set
			{
				if ( object.Equals( this.indent, value ) )
					return;

				this.indent = value;
				this.OnTreePropChanged( PropertyIds.Indent );
			}
		}

		/// <summary>Returns true when <see cref="Indent"/> differs from its default.</summary>
		protected bool ShouldSerializeIndent()
		{
			return !object.Equals( this.indent, -1 );
		}

		/// <summary>Resets <see cref="Indent"/> to its default.</summary>
		public void ResetIndent()
		{
			this.Indent = -1;
		}

		#endregion //Indent

		#region LeftImagesSize

		private Size leftImagesSize = new Size( 16, 16 );

		/// <summary>The size of the images left of a node's text.</summary>
		[LocalizedDescription( "LD_UltraTree_P_LeftImagesSize" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Size LeftImagesSize
		{
			get { return this.leftImagesSize; }
			set
			{
				if ( object.Equals( this.leftImagesSize, value ) )
					return;

				this.leftImagesSize = value;
				this.OnTreePropChanged( PropertyIds.LeftImagesSize );
			}
		}

		/// <summary>Returns true when <see cref="LeftImagesSize"/> differs from its default.</summary>
		protected bool ShouldSerializeLeftImagesSize()
		{
			return !object.Equals( this.leftImagesSize, new Size( 16, 16 ) );
		}

		/// <summary>Resets <see cref="LeftImagesSize"/> to its default.</summary>
		public void ResetLeftImagesSize()
		{
			this.LeftImagesSize = new Size( 16, 16 );
		}

		#endregion //LeftImagesSize

		#region RightImagesSize

		private Size rightImagesSize = new Size( 16, 16 );

		/// <summary>The size of the images right of a node's text.</summary>
		[LocalizedDescription( "LD_UltraTree_P_RightImagesSize" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Size RightImagesSize
		{
			get { return this.rightImagesSize; }
			set
			{
				if ( object.Equals( this.rightImagesSize, value ) )
					return;

				this.rightImagesSize = value;
				this.OnTreePropChanged( PropertyIds.RightImagesSize );
			}
		}

		/// <summary>Returns true when <see cref="RightImagesSize"/> differs from its default.</summary>
		protected bool ShouldSerializeRightImagesSize()
		{
			return !object.Equals( this.rightImagesSize, new Size( 16, 16 ) );
		}

		/// <summary>Resets <see cref="RightImagesSize"/> to its default.</summary>
		public void ResetRightImagesSize()
		{
			this.RightImagesSize = new Size( 16, 16 );
		}

		#endregion //RightImagesSize

		#region NodeConnectorColor

		private Color nodeConnectorColor = Color.Empty;

		/// <summary>The colour of the lines connecting nodes.</summary>
		[LocalizedDescription( "LD_UltraTree_P_NodeConnectorColor" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Color NodeConnectorColor
		{
			get { return this.nodeConnectorColor; }
			set
			{
				if ( object.Equals( this.nodeConnectorColor, value ) )
					return;

				this.nodeConnectorColor = value;
				this.OnTreePropChanged( PropertyIds.NodeConnectorColor );
			}
		}

		/// <summary>Returns true when <see cref="NodeConnectorColor"/> differs from its default.</summary>
		protected bool ShouldSerializeNodeConnectorColor()
		{
			return !object.Equals( this.nodeConnectorColor, Color.Empty );
		}

		/// <summary>Resets <see cref="NodeConnectorColor"/> to its default.</summary>
		public void ResetNodeConnectorColor()
		{
			this.NodeConnectorColor = Color.Empty;
		}

		#endregion //NodeConnectorColor

		#region NodeConnectorStyle

		private NodeConnectorStyle nodeConnectorStyle = NodeConnectorStyle.Default;

		/// <summary>The style of the lines connecting nodes.</summary>
		[LocalizedDescription( "LD_UltraTree_P_NodeConnectorStyle" )]
		[LocalizedCategory( "LC_Behavior" )]
		public NodeConnectorStyle NodeConnectorStyle
		{
			get { return this.nodeConnectorStyle; }
			set
			{
				if ( object.Equals( this.nodeConnectorStyle, value ) )
					return;

				this.nodeConnectorStyle = value;
				this.OnTreePropChanged( PropertyIds.NodeConnectorStyle );
			}
		}

		/// <summary>Returns true when <see cref="NodeConnectorStyle"/> differs from its default.</summary>
		protected bool ShouldSerializeNodeConnectorStyle()
		{
			return !object.Equals( this.nodeConnectorStyle, NodeConnectorStyle.Default );
		}

		/// <summary>Resets <see cref="NodeConnectorStyle"/> to its default.</summary>
		public void ResetNodeConnectorStyle()
		{
			this.NodeConnectorStyle = NodeConnectorStyle.Default;
		}

		#endregion //NodeConnectorStyle

		#region PathSeparator

		private string pathSeparator = "\\";

		/// <summary>The separator between node texts in a node's FullPath.</summary>
		[LocalizedDescription( "LD_UltraTree_P_PathSeparator" )]
		[LocalizedCategory( "LC_Behavior" )]
		public string PathSeparator
		{
			get { return this.pathSeparator; }
			set
			{
				if ( object.Equals( this.pathSeparator, value ) )
					return;

				this.pathSeparator = value;
				this.OnTreePropChanged( PropertyIds.PathSeparator );
			}
		}

		/// <summary>Returns true when <see cref="PathSeparator"/> differs from its default.</summary>
		protected bool ShouldSerializePathSeparator()
		{
			return !object.Equals( this.pathSeparator, "\\" );
		}

		/// <summary>Resets <see cref="PathSeparator"/> to its default.</summary>
		public void ResetPathSeparator()
		{
			this.PathSeparator = "\\";
		}

		#endregion //PathSeparator

		#region Scrollable

		private Scrollbar scrollable = Scrollbar.Default;

		/// <summary>Whether the tree shows scrollbars.</summary>
		[LocalizedDescription( "LD_UltraTree_P_Scrollable" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Scrollbar Scrollable
		{
			get { return this.scrollable; }
			set
			{
				if ( object.Equals( this.scrollable, value ) )
					return;

				this.scrollable = value;
				this.OnTreePropChanged( PropertyIds.Scrollable );
			}
		}

		/// <summary>Returns true when <see cref="Scrollable"/> differs from its default.</summary>
		protected bool ShouldSerializeScrollable()
		{
			return !object.Equals( this.scrollable, Scrollbar.Default );
		}

		/// <summary>Resets <see cref="Scrollable"/> to its default.</summary>
		public void ResetScrollable()
		{
			this.Scrollable = Scrollbar.Default;
		}

		#endregion //Scrollable

		#region ScrollBounds

		private ScrollBounds scrollBounds = ScrollBounds.ScrollToLastItem;

		/// <summary>How far the tree scrolls down.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ScrollBounds" )]
		[LocalizedCategory( "LC_Behavior" )]
		public ScrollBounds ScrollBounds
		{
			get { return this.scrollBounds; }
			set
			{
				if ( object.Equals( this.scrollBounds, value ) )
					return;

				this.scrollBounds = value;
				this.OnTreePropChanged( PropertyIds.ScrollBounds );
			}
		}

		/// <summary>Returns true when <see cref="ScrollBounds"/> differs from its default.</summary>
		protected bool ShouldSerializeScrollBounds()
		{
			return !object.Equals( this.scrollBounds, ScrollBounds.ScrollToLastItem );
		}

		/// <summary>Resets <see cref="ScrollBounds"/> to its default.</summary>
		public void ResetScrollBounds()
		{
			this.ScrollBounds = ScrollBounds.ScrollToLastItem;
		}

		#endregion //ScrollBounds

		#region SelectionBehavior

		private SelectionBehavior selectionBehavior = SelectionBehavior.UseOverride;

		/// <summary>Whether selection follows the override's SelectionType.</summary>
		[LocalizedDescription( "LD_UltraTree_P_SelectionBehavior" )]
		[LocalizedCategory( "LC_Behavior" )]
		public SelectionBehavior SelectionBehavior
		{
			get { return this.selectionBehavior; }
			set
			{
				if ( object.Equals( this.selectionBehavior, value ) )
					return;

				this.selectionBehavior = value;
				this.OnTreePropChanged( PropertyIds.SelectionBehavior );
			}
		}

		/// <summary>Returns true when <see cref="SelectionBehavior"/> differs from its default.</summary>
		protected bool ShouldSerializeSelectionBehavior()
		{
			return !object.Equals( this.selectionBehavior, SelectionBehavior.UseOverride );
		}

		/// <summary>Resets <see cref="SelectionBehavior"/> to its default.</summary>
		public void ResetSelectionBehavior()
		{
			this.SelectionBehavior = SelectionBehavior.UseOverride;
		}

		#endregion //SelectionBehavior

		#region ShowLines

		private bool showLines = true;

		/// <summary>Whether lines connect the nodes.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ShowLines" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool ShowLines
		{
			get { return this.showLines; }
			set
			{
				if ( object.Equals( this.showLines, value ) )
					return;

				this.showLines = value;
				this.OnTreePropChanged( PropertyIds.ShowLines );
			}
		}

		/// <summary>Returns true when <see cref="ShowLines"/> differs from its default.</summary>
		protected bool ShouldSerializeShowLines()
		{
			return !object.Equals( this.showLines, true );
		}

		/// <summary>Resets <see cref="ShowLines"/> to its default.</summary>
		public void ResetShowLines()
		{
			this.ShowLines = true;
		}

		#endregion //ShowLines

		#region ShowRootLines

		private bool showRootLines = true;

		/// <summary>Whether lines connect the root nodes.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ShowRootLines" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool ShowRootLines
		{
			get { return this.showRootLines; }
			set
			{
				if ( object.Equals( this.showRootLines, value ) )
					return;

				this.showRootLines = value;
				this.OnTreePropChanged( PropertyIds.ShowRootLines );
			}
		}

		/// <summary>Returns true when <see cref="ShowRootLines"/> differs from its default.</summary>
		protected bool ShouldSerializeShowRootLines()
		{
			return !object.Equals( this.showRootLines, true );
		}

		/// <summary>Resets <see cref="ShowRootLines"/> to its default.</summary>
		public void ResetShowRootLines()
		{
			this.ShowRootLines = true;
		}

		#endregion //ShowRootLines

		#region SynchronizeCurrencyManager

		private bool synchronizeCurrencyManager = true;

		/// <summary>Whether the active node follows the position of the bound currency manager.</summary>
		[LocalizedDescription( "LD_UltraTree_P_SynchronizeCurrencyManager" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool SynchronizeCurrencyManager
		{
			get { return this.synchronizeCurrencyManager; }
			set
			{
				if ( object.Equals( this.synchronizeCurrencyManager, value ) )
					return;

				this.synchronizeCurrencyManager = value;
				this.OnTreePropChanged( PropertyIds.SynchronizeCurrencyManager );
			}
		}

		/// <summary>Returns true when <see cref="SynchronizeCurrencyManager"/> differs from its default.</summary>
		protected bool ShouldSerializeSynchronizeCurrencyManager()
		{
			return !object.Equals( this.synchronizeCurrencyManager, true );
		}

		/// <summary>Resets <see cref="SynchronizeCurrencyManager"/> to its default.</summary>
		public void ResetSynchronizeCurrencyManager()
		{
			this.SynchronizeCurrencyManager = true;
		}

		#endregion //SynchronizeCurrencyManager

		#region UpdateMode

		private UpdateMode updateMode = UpdateMode.OnActiveNodeChangeOrLostFocus;

		/// <summary>When changes to a bound node are written to its data source.</summary>
		[LocalizedDescription( "LD_UltraTree_P_UpdateMode" )]
		[LocalizedCategory( "LC_Behavior" )]
		public UpdateMode UpdateMode
		{
			get { return this.updateMode; }
			set
			{
				if ( object.Equals( this.updateMode, value ) )
					return;

				this.updateMode = value;
				this.OnTreePropChanged( PropertyIds.UpdateMode );
			}
		}

		/// <summary>Returns true when <see cref="UpdateMode"/> differs from its default.</summary>
		protected bool ShouldSerializeUpdateMode()
		{
			return !object.Equals( this.updateMode, UpdateMode.OnActiveNodeChangeOrLostFocus );
		}

		/// <summary>Resets <see cref="UpdateMode"/> to its default.</summary>
		public void ResetUpdateMode()
		{
			this.UpdateMode = UpdateMode.OnActiveNodeChangeOrLostFocus;
		}

		#endregion //UpdateMode

		#region ViewStyle

		private ViewStyle viewStyle = ViewStyle.Default;

		/// <summary>How the tree lays out its nodes.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ViewStyle" )]
		[LocalizedCategory( "LC_Behavior" )]
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				if ( object.Equals( this.viewStyle, value ) )
					return;

				this.viewStyle = value;
				this.OnTreePropChanged( PropertyIds.ViewStyle );
			}
		}

		/// <summary>Returns true when <see cref="ViewStyle"/> differs from its default.</summary>
		protected bool ShouldSerializeViewStyle()
		{
			return !object.Equals( this.viewStyle, ViewStyle.Default );
		}

		/// <summary>Resets <see cref="ViewStyle"/> to its default.</summary>
		public void ResetViewStyle()
		{
			this.ViewStyle = ViewStyle.Default;
		}

		#endregion //ViewStyle

		#region ImageList

		private ImageList imageList = null;

		/// <summary>The images nodes can show.</summary>
		[LocalizedDescription( "LD_UltraTree_P_ImageList" )]
		[LocalizedCategory( "LC_Behavior" )]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				if ( object.Equals( this.imageList, value ) )
					return;

				this.imageList = value;
				this.OnTreePropChanged( PropertyIds.ImageList );
			}
		}

		/// <summary>Returns true when <see cref="ImageList"/> differs from its default.</summary>
		protected bool ShouldSerializeImageList()
		{
			return !object.Equals( this.imageList, null );
		}

		/// <summary>Resets <see cref="ImageList"/> to its default.</summary>
		public void ResetImageList()
		{
			this.ImageList = null;
		}

		#endregion //ImageList

		#region SaveSettings

		private bool saveSettings = false;

		/// <summary>Whether the tree's layout is saved with the application settings when it is disposed.</summary>
		[LocalizedDescription( "LD_UltraTree_P_SaveSettings" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set
			{
				if ( object.Equals( this.saveSettings, value ) )
					return;

				this.saveSettings = value;
				this.OnTreePropChanged( PropertyIds.SaveSettings );
			}
		}

		/// <summary>Returns true when <see cref="SaveSettings"/> differs from its default.</summary>
		protected bool ShouldSerializeSaveSettings()
		{
			return !object.Equals( this.saveSettings, false );
		}

		/// <summary>Resets <see cref="SaveSettings"/> to its default.</summary>
		public void ResetSaveSettings()
		{
			this.SaveSettings = false;
		}

		#endregion //SaveSettings

		#region SaveSettingsFormat

		private SaveSettingsFormat saveSettingsFormat = SaveSettingsFormat.Binary;

		/// <summary>The format of the saved layout.</summary>
		[LocalizedDescription( "LD_UltraTree_P_SaveSettingsFormat" )]
		[LocalizedCategory( "LC_Behavior" )]
		public SaveSettingsFormat SaveSettingsFormat
		{
			get { return this.saveSettingsFormat; }
			set
			{
				if ( object.Equals( this.saveSettingsFormat, value ) )
					return;

				this.saveSettingsFormat = value;
				this.OnTreePropChanged( PropertyIds.SaveSettingsFormat );
			}
		}

		/// <summary>Returns true when <see cref="SaveSettingsFormat"/> differs from its default.</summary>
		protected bool ShouldSerializeSaveSettingsFormat()
		{
			return !object.Equals( this.saveSettingsFormat, SaveSettingsFormat.Binary );
		}

		/// <summary>Resets <see cref="SaveSettingsFormat"/> to its default.</summary>
		public void ResetSaveSettingsFormat()
		{
			this.SaveSettingsFormat = SaveSettingsFormat.Binary;
		}

		#endregion //SaveSettingsFormat

		#region SettingsKey

		private string settingsKey = string.Empty;

		/// <summary>The key the layout is saved under.</summary>
		[LocalizedDescription( "LD_UltraTree_P_SettingsKey" )]
		[LocalizedCategory( "LC_Behavior" )]
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set
			{
				if ( object.Equals( this.settingsKey, value ) )
					return;

				this.settingsKey = value;
				this.OnTreePropChanged( PropertyIds.SettingsKey );
			}
		}

		/// <summary>Returns true when <see cref="SettingsKey"/> differs from its default.</summary>
		protected bool ShouldSerializeSettingsKey()
		{
			return !object.Equals( this.settingsKey, string.Empty );
		}

		/// <summary>Resets <see cref="SettingsKey"/> to its default.</summary>
		public void ResetSettingsKey()
		{
			this.SettingsKey = string.Empty;
		}

		#endregion //SettingsKey

		#region SelectionStrategyFilter

		private ISelectionStrategyFilter selectionStrategyFilter = null;

		/// <summary>Chooses the selection strategy for a node in place of the tree.</summary>
		[LocalizedDescription( "LD_UltraTree_P_SelectionStrategyFilter" )]
		[LocalizedCategory( "LC_Behavior" )]
		public ISelectionStrategyFilter SelectionStrategyFilter
		{
			get { return this.selectionStrategyFilter; }
			set
			{
				if ( object.Equals( this.selectionStrategyFilter, value ) )
					return;

				this.selectionStrategyFilter = value;
				this.OnTreePropChanged( PropertyIds.SelectionStrategyFilter );
			}
		}

		/// <summary>Returns true when <see cref="SelectionStrategyFilter"/> differs from its default.</summary>
		protected bool ShouldSerializeSelectionStrategyFilter()
		{
			return !object.Equals( this.selectionStrategyFilter, null );
		}

		/// <summary>Resets <see cref="SelectionStrategyFilter"/> to its default.</summary>
		public void ResetSelectionStrategyFilter()
		{
			this.SelectionStrategyFilter = null;
		}

		#endregion //SelectionStrategyFilter
	}
}
