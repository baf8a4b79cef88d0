/*
 * Adapts an UltraGridGroup for the grid-bag layout engine as a child item, in three variants for
 * header, cell and summary content. The variants differ in when the group's label takes room from
 * the content area and in which layout manager sizes the content. The base class turns the group's
 * RowLayoutGroupInfo into the grid-bag constraints: origin, span, weights, insets, center anchor
 * and fill on both axes. When a subclass flag is set, it moves the origin past the label span or
 * subtracts the label span from the span. Sizes come from the subclass's layout manager, and group
 * membership and drop targeting are passed on to the group's header.
 */
using System;
using System.Drawing;

using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Class used to encapsulation generating an ILayoutItem given a group
	/// </summary>
	internal abstract class GroupLayoutItemBase : ILayoutChildItem
	{
		/// <summary>
		/// The adapted group; every constraint, size and visibility answer is read through it on
		/// each call.
		/// </summary>
		private UltraGridGroup group;

		private bool firstItem = false;

		#region Constructor

		public GroupLayoutItemBase( UltraGridGroup group  )
		{
			this.group = group;
		}

		#endregion Constructor

		#region Band

		public UltraGridBand Band
		{
			get { return this.group.Band; }
		}

		#endregion Band

		#region FirstItem

		public bool FirstItem
		{
			get
			{
				return this.firstItem;
			}
			set
			{
				this.firstItem = value;
			}
		}

		#endregion FirstItem

		#region Group

		/// <summary>
		/// Gets the group.
		/// </summary>
		/// <value>Returns the group.</value>
		public UltraGridGroup Group
		{
			get
			{
				return this.group;
			}
		}
		#endregion Group

		#region MinimumSize

		/// <summary>
		/// Minimum size of the group's content, computed by the subclass's layout manager from the
		/// object the group returns from GetCachedLayoutContainerCalcSize.
		/// </summary>
		internal Size MinimumSize
		{
			get
			{
				LayoutContainerCalcSize sizingComputation = this.group.GetCachedLayoutContainerCalcSize();
				return this.LayoutManager.CalculateMinimumSize( sizingComputation, null );
			}
		}

		#endregion MinimumSize

		#region PreferredSize

		internal Size PreferredSize
		{
			get
			{
				LayoutContainerCalcSize sizingComputation = this.group.GetCachedLayoutContainerCalcSize();
				Size minimumSize = this.LayoutManager.CalculateMinimumSize( sizingComputation, null );

				// The calc-size object is fetched again before the preferred calculation instead
				// of reusing the one just passed to the minimum calculation.
				sizingComputation = this.group.GetCachedLayoutContainerCalcSize();
				Size preferredSize = this.LayoutManager.CalculatePreferredSize( sizingComputation, null );

				// Ensure the preferred size is at least as large as the minimum size..
				preferredSize.Width = System.Math.Max( preferredSize.Width, minimumSize.Width );
				// Each axis is clamped on its own, for example a minimum of 40x20 and a preferred
				// size of 30x25 give 40x25.
				preferredSize.Height = System.Math.Max( preferredSize.Height, minimumSize.Height );

				return preferredSize;
			}
		}

		#endregion PreferredSize

		#region RowLayoutGroupInfo

		public RowLayoutColumnInfo RowLayoutGroupInfo
		{
			get { return this.group.RowLayoutGroupInfo; }
		}

		#endregion RowLayoutGroupInfo

		#region ILayoutChildItem Members

		System.Drawing.Size ILayoutItem.MinimumSize
		{
			get { return this.MinimumSize; }
		}

		System.Drawing.Size ILayoutItem.PreferredSize
		{
			get
			{
				// When the group shows only its label, the preferred size is the header's
				// preferred size adjusted by AccountForLabelPosition, not the size of the content
				// layout.
				if ( LabelPosition.LabelOnly == this.RowLayoutGroupInfo.LabelPositionResolved )
					return LayoutUtility.AccountForLabelPosition( this.Band, ((ILayoutItem)this.group.Header).PreferredSize );

				return this.PreferredSize; 
			}
		
		}

		/// <summary>
		/// The group is hidden when it is not visible in the layout. It is also hidden when the
		/// label shares the group's area and the label span uses up the whole span along the
		/// label's axis.
		/// </summary>
		bool ILayoutItem.IsVisible
		{
			get
			{
				if (!this.group.IsVisibleInLayout)
					return false;

				var rowLayoutColumnInfo = this.RowLayoutGroupInfo;

				if (!this.Band.AreColumnHeadersInSeparateLayoutArea && rowLayoutColumnInfo.LabelSpanResolved > 0)
				{
					LabelPosition pos = rowLayoutColumnInfo.LabelPositionResolved;

					if (LabelPosition.Left == pos || LabelPosition.Right == pos)
					{
						// For example, with a Left label, SpanX 4 and LabelSpan 4 leave 0 and the
						// group is hidden, while LabelSpan 2 leaves 2 and it stays visible.
						if (rowLayoutColumnInfo.SpanXResolved - rowLayoutColumnInfo.LabelSpanResolved <= 0)
							return false;
					}
					else if (LabelPosition.Top == pos || LabelPosition.Bottom == pos)
					{
						if (rowLayoutColumnInfo.SpanYResolved - rowLayoutColumnInfo.LabelSpanResolved <= 0)
							return false;
					}
				}

				return true;
			}
		}

		#endregion // ILayoutChildItem Members

		#region IGridBagConstraint Members

		/// <summary>
		/// Each subclass decides whether the label span shifts the origin or shrinks the span on
		/// each axis; the constraint getters below apply these flags.
		/// </summary>
		internal abstract bool AdjustOriginXForLabel { get; }
		internal abstract bool AdjustOriginYForLabel { get; }
		internal abstract bool AdjustSpanXForLabel { get; }
		internal abstract bool AdjustSpanYForLabel { get; }

		/// <summary>
		/// Layout manager used to compute the minimum and preferred sizes of this content.
		/// </summary>
		internal abstract Infragistics.Win.Layout.LayoutManagerBase LayoutManager { get; }

		Infragistics.Win.Layout.AnchorType Infragistics.Win.Layout.IGridBagConstraint.Anchor
		{
			get { return AnchorType.Center; }
		}

		Infragistics.Win.Layout.FillType Infragistics.Win.Layout.IGridBagConstraint.Fill
		{
			get { return FillType.Both; }
		}

		Infragistics.Win.Layout.Insets Infragistics.Win.Layout.IGridBagConstraint.Insets
		{
			get { return this.RowLayoutGroupInfo.CellInsets; }
		}

		/// <summary>
		/// With the flag set, the content starts after a label placed before it, for example
		/// OriginXResolved 3 and LabelSpanResolved 2 give 5.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.OriginX
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutGroupInfo;

				if (this.AdjustOriginXForLabel)
					return info.OriginXResolved + info.LabelSpanResolved;
				else
					return info.OriginXResolved;
			}
		}

		int Infragistics.Win.Layout.IGridBagConstraint.OriginY
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutGroupInfo;

				if (this.AdjustOriginYForLabel)
					return info.OriginYResolved + info.LabelSpanResolved;
				else
					return info.OriginYResolved;
			}
		}

		/// <summary>
		/// With the flag set, the label's cells are taken out of the span, for example
		/// SpanXResolved 6 and LabelSpanResolved 2 give 4.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.SpanX
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutGroupInfo;

				if (this.AdjustSpanXForLabel)
					return info.SpanXResolved - info.LabelSpanResolved;
				else
					return info.SpanXResolved;
			}
		}

		int Infragistics.Win.Layout.IGridBagConstraint.SpanY
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutGroupInfo;

				if (this.AdjustSpanYForLabel)
					return info.SpanYResolved - info.LabelSpanResolved;
				else
					return info.SpanYResolved;
			}
		}

		float Infragistics.Win.Layout.IGridBagConstraint.WeightX
		{
			get { return this.RowLayoutGroupInfo.WeightX; }
		}

		float Infragistics.Win.Layout.IGridBagConstraint.WeightY
		{
			get { return this.RowLayoutGroupInfo.WeightY; }
		}

		// Added to support being able to drop on the label
		Infragistics.Win.Layout.ILayoutGroup ILayoutChildItem.AssociatedGroup { get { return ((Infragistics.Win.Layout.ILayoutChildItem)this.Group.Header).AssociatedGroup; } }
		Infragistics.Win.Layout.ILayoutGroup ILayoutChildItem.ParentGroup { get { return ((Infragistics.Win.Layout.ILayoutChildItem)this.Group.Header).ParentGroup; } }
		/// <summary>
		/// The drop target is resolved by the group's header, so a drop on this content is handled
		/// as a drop on that header.
		/// </summary>
		Infragistics.Win.Layout.ILayoutGroup ILayoutChildItem.GetDropGroup(Infragistics.Win.Layout.GridBagLayoutDragStrategy.DropLocation dropLocation)
		{
			return ((Infragistics.Win.Layout.ILayoutChildItem)this.Group.Header).GetDropGroup(dropLocation);
		}

		#endregion IGridBagConstraint Members
	}

	/// <summary>
	/// For header content the origin moves only for a Left or Top label, which comes before the
	/// content. The span shrinks for a label on either side of the axis, so a Right label leaves
	/// the origin alone and ends the content before the label.
	/// </summary>
	internal class GroupLayoutItemHeaderContent : GroupLayoutItemBase
	{
		public GroupLayoutItemHeaderContent( UltraGridGroup group ) : base(group)
		{
		}

		internal override bool AdjustOriginXForLabel
		{
			get
			{
				return LabelPosition.Left == this.RowLayoutGroupInfo.LabelPositionResolved;
			}
		}

		internal override bool AdjustOriginYForLabel
		{
			get
			{
				return LabelPosition.Top == this.RowLayoutGroupInfo.LabelPositionResolved;
			}
		}

		internal override bool AdjustSpanXForLabel
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutGroupInfo;
				return LabelPosition.Left == info.LabelPositionResolved || LabelPosition.Right == info.LabelPositionResolved;
			}
		}

		internal override bool AdjustSpanYForLabel
		{
			get
			{
				RowLayoutColumnInfo info = this.RowLayoutGroupInfo;
				return LabelPosition.Top == info.LabelPositionResolved || LabelPosition.Bottom == info.LabelPositionResolved;
			}
		}

		internal override Infragistics.Win.Layout.LayoutManagerBase LayoutManager
		{
			get
			{
				return this.Group.HeaderLayoutManager;
			}
		}
	}

	internal class GroupLayoutItemCellContent : GroupLayoutItemBase, IGridBagConstraint
	{
		public GroupLayoutItemCellContent( UltraGridGroup group ) : base(group)
		{
		}

		/// <summary>
		/// When column headers are in a separate layout area, a label moves cell content
		/// horizontally only outside card view and vertically only in card view. Otherwise the
		/// rules match header content.
		/// </summary>
		internal override bool AdjustOriginXForLabel
		{
			get
			{
				bool columnsHaveLabels = this.Band.AreColumnHeadersInSeparateLayoutArea;
				bool isCardView = this.Band.CardView;
				LabelPosition pos = this.RowLayoutGroupInfo.LabelPositionResolved;

				if (columnsHaveLabels)
				{
					if (!isCardView && LabelPosition.Left == pos)
						return true;

					return false;
				}

				return LabelPosition.Left == pos;
			}
		}

		internal override bool AdjustOriginYForLabel
		{
			get
			{
				bool columnsHaveLabels = this.Band.AreColumnHeadersInSeparateLayoutArea;
				bool isCardView = this.Band.CardView;
				LabelPosition pos = this.RowLayoutGroupInfo.LabelPositionResolved;

				if (columnsHaveLabels)
				{
					if (isCardView && LabelPosition.Top == pos)
						return true;

					return false;
				}

				return LabelPosition.Top == pos;
			}
		}

		internal override bool AdjustSpanXForLabel
		{
			get
			{
				bool columnsHaveLabels = this.Band.AreColumnHeadersInSeparateLayoutArea;
				bool isCardView = this.Band.CardView;
				LabelPosition pos = this.RowLayoutGroupInfo.LabelPositionResolved;

				if (columnsHaveLabels)
				{
					if (!isCardView)
					{
						if (LabelPosition.Left == pos || LabelPosition.Right == pos)
							return true;
					}

					return false;
				}

				return LabelPosition.Left == pos || LabelPosition.Right == pos;
			}
		}

		internal override bool AdjustSpanYForLabel
		{
			get
			{
				bool columnsHaveLabels = this.Band.AreColumnHeadersInSeparateLayoutArea;
				bool isCardView = this.Band.CardView;
				LabelPosition pos = this.RowLayoutGroupInfo.LabelPositionResolved;

				if (columnsHaveLabels)
				{
					if (isCardView)
					{
						if (LabelPosition.Top == pos || LabelPosition.Bottom == pos)
							return true;
					}

					return false;
				}

				return LabelPosition.Top == pos || LabelPosition.Bottom == pos;
			}
		}

		internal override Infragistics.Win.Layout.LayoutManagerBase LayoutManager
		{
			get
			{
				return this.Group.RowLayoutManager;
			}
		}
	}

	/// <summary>
	/// Used to adapt an UltraGridGroup to be used as a summary container within 
	/// the layout engine.
	/// </summary>
	internal class GroupLayoutItemSummaryContent : GroupLayoutItemCellContent
	{
		/// <summary>
		/// Optional layout manager given to the constructor; when it is null the group's
		/// SummaryLayoutManager is used instead.
		/// </summary>
		private LayoutManagerBase layoutManager;

		public GroupLayoutItemSummaryContent(UltraGridGroup group) : base(group)
		{
			this.layoutManager = null;
		}

		public GroupLayoutItemSummaryContent(UltraGridGroup group, LayoutManagerBase layoutManager)
			: base(group)
		{
			this.layoutManager = layoutManager;
		}

		internal override LayoutManagerBase LayoutManager
		{
			get
			{
				// Checked on every call, so a manager passed to the constructor always takes
				// precedence over the group's summary layout manager.
				if (null != this.layoutManager)
					return this.layoutManager;

				return this.Group.SummaryLayoutManager;
			}
		}
	}
}
