using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Drawing.Design;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// UltraGridBagLayoutPanel control, which is essentially a panel container control which
	/// is configured by default to use the UltraGridBagLayoutManager.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[System.Drawing.ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraGridBagLayoutPanel.png")]
	[UltraLicense( "UltraGridBagLayoutPanel" )]
	[LocalizedDescriptionAttribute("LD_UltraGridBagLayoutPanel")]
	[ProvideProperty("IncludeInLayout", typeof(Control))]
	[ProvideProperty("GridBagConstraint", typeof(Control))]
	[ProvideProperty("PreferredSize", typeof(Control))]
	[Designer("Infragistics.Win.Misc.Design.UltraGridBagLayoutPanelDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	public class UltraGridBagLayoutPanel : Panel, IUltraLicensedComponent, IExtenderProvider, ILayoutContainer, IUltraControlElement, ISupportInitialize
	{
		#region Private Members

		/// <summary>
		/// Our layout managers
		/// </summary>
		private UltraGridBagLayoutManagerForPanel gridBagLayoutManagerComponent;

		/// <summary>
		/// The ultra license
		/// </summary>
		private Infragistics.Shared.UltraLicense license;

		private UltraGridBagLayoutPanelUIElement controlElement;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraGridBagLayoutPanel"/>
		/// </summary>
		public UltraGridBagLayoutPanel()
		{
			this.license = Utilities.ValidateLicense(typeof(UltraGridBagLayoutPanel), this);

			// Create the UltraGridBagLayoutManager component for this control
			this.gridBagLayoutManagerComponent = new UltraGridBagLayoutManagerForPanel(); 
			this.gridBagLayoutManagerComponent.ContainerControl = this;
		}

		#endregion //Constructor

		#region About

		/// <summary>
		/// Displays an 'About' dialog (DesignOnly).
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescriptionAttribute("LD_UltraGridBagLayoutPanel_P_About")]
		[LocalizedCategoryAttribute("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[MergableProperty(false)]
		public object About
		{
			// This property has no value; it exists only so the designer can show the About
			// editor.
			get { return null; }
		}

		#endregion //About

		#region IExtenderProvider Members

		/// <summary>
		/// Determines if this instance can extend the properties of the specified extendee
		/// </summary>
		/// <param name="extendee">The extendee to check</param>
		/// <returns>True if this instance can extend the extendee</returns>
		bool IExtenderProvider.CanExtend(object extendee)
		{
			// Extender support is decided entirely by the layout manager, so the properties appear
			// on exactly the controls it accepts.
			return ((IExtenderProvider)this.gridBagLayoutManagerComponent).CanExtend(extendee);
		}

		#endregion //IExtenderProvider Members

		#region ILayoutContainer Members

		Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			return ((ILayoutContainer)this.gridBagLayoutManagerComponent).GetBounds(containerContext);
		}

		void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
		{
			// Forward the call to our layoutmanager component
			((ILayoutContainer)this.gridBagLayoutManagerComponent).PositionItem(item, rect, containerContext);
		}
		#endregion //ILayoutContainer Members

		#region ISupportInitialize Members

		/// <summary>
		/// The manager begins initialization before the virtual hook runs, and EndInit follows the
		/// same order. Overrides of OnBeginInit and OnEndInit therefore see a manager already in
		/// the matching state.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			// Call the BeginInit on our manager
			((ISupportInitialize)this.gridBagLayoutManagerComponent).BeginInit();

			// Call our virtual method
			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			// Call the EndInit on our manager
			((ISupportInitialize)this.gridBagLayoutManagerComponent).EndInit();

			// Call our virtual method
			this.OnEndInit();
		}

		#endregion //ISupportInitialize Members

		#region IUltraControlElement Members

		// Added this property to wrap the creation of the control element into a bit of logic. This way, if the designer
		// is running, we will return an element anyway.
		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				if ( this.controlElement == null && this.DesignMode )
					this.controlElement = new UltraGridBagLayoutPanelUIElement( this, new SimpleUltraControl() );

				// The element is resized to the current display rectangle on every access, so it
				// follows panel resizes without a separate hook.
				if ( this.controlElement != null )
					this.controlElement.Rect = this.DisplayRectangle;

				return this.controlElement;
			}
		}

		#endregion

		#region Private Methods

		private Size GetLayoutItemActualSize(GridBagLayoutItemDimensions gbResizeItemDim, GridBagLayoutItemDimensionsCollection actualItemDims)
		{
			Size size = Size.Empty;

			// Column and row dimensions hold cumulative edge positions. An item's extent is the
			// edge after its last span minus the edge at its origin. For example, origin 1 with
			// span 2 and edges {0,50,120,200} gives 200-50=150.
			int column0 = gbResizeItemDim.OriginX;
			int column1 = gbResizeItemDim.OriginX + gbResizeItemDim.SpanX;
			size.Width = actualItemDims.ColumnDims[column1] - actualItemDims.ColumnDims[column0];

			int row0 = gbResizeItemDim.OriginY;
			int row1 = gbResizeItemDim.OriginY + gbResizeItemDim.SpanY;
			size.Height = actualItemDims.RowDims[row1] - actualItemDims.RowDims[row0];

			return size;
		}

		/// <summary>
		/// Helper method which gets the item to be resized and calculates the preferred size for
		/// the container as well as the layout item dimensions (GridBagLayoutItemDimensionsCollection) that
		/// represent the preferred layout. Will also calculate a set of dimensions based on the containerSize.
		/// </summary>
		/// <param name="resizeItem">[up] The item to be resized. If the value passed in resizeItem is null, the ActiveLayoutItem (if any) is returned instead. 
		/// if the ActiveLayoutItem is also null it will resize the preferredItemDims instead.</param>
		/// <param name="containerSize">size of the container</param>
		/// <param name="gridBagLM">[out] layout manager</param>
		/// <param name="preferredLayoutSize">[out] preferred layout size</param>
		/// <param name="preferredItemDims">[out] preferred layout item dimensions</param>
		/// <param name="actualItemDims">[out] incoming container size item dimensions</param>
		/// <param name="recalcPreferredItemDims">[in] if passed in true the actual item dimensiona are recalculated</param>
		internal void GetLayoutResizeItems(ref ILayoutItem resizeItem, Size containerSize,
			out GridBagLayoutManager gridBagLM, out Size preferredLayoutSize,
			out GridBagLayoutItemDimensionsCollection preferredItemDims, out GridBagLayoutItemDimensionsCollection actualItemDims,
			bool recalcPreferredItemDims)
		{
			preferredLayoutSize = Size.Empty;
			gridBagLM = this.GridBagLayoutManagerComponent.GridBagLayoutManager;
			preferredItemDims = null;
			actualItemDims = null;
			// Only control-backed items can be resized. For null or any other item the outputs
			// stay null or empty, and callers must treat a null preferredItemDims as "nothing to
			// do".
			if (!(resizeItem is ControlLayoutItem))
				return;

			// calculate the preferred layout size
			preferredLayoutSize = gridBagLM.CalculatePreferredSize(new LayoutContainerCalcSize(), null);

			// calculate the layout item dimensions for the preferred layout
			preferredItemDims = gridBagLM.GetLayoutItemDimensions(new LayoutContainerCalcSize(preferredLayoutSize), null);

			if (recalcPreferredItemDims && gridBagLM != null)
				actualItemDims = null;

			// A zero width or height means that side is unknown, and the preferred layout size is
			// used in its place. An empty size therefore measures the preferred layout.
			if (containerSize.Width == 0)
				containerSize.Width = preferredLayoutSize.Width;

			if (containerSize.Height == 0)
				containerSize.Height = preferredLayoutSize.Height;

			// if the size of the container is different from the preferred layout size, calculate a new set of
			// item dimensions for the actual container size
			if (Math.Abs(containerSize.Width - preferredLayoutSize.Width) > 10 ||
				Math.Abs(containerSize.Height - preferredLayoutSize.Height) > 10 ||
				actualItemDims == null)
			{
				// calculate the layout item dimensions for the incoming container size
				actualItemDims = gridBagLM.GetLayoutItemDimensions(new LayoutContainerCalcSize(containerSize), null);
			}
		}

		/// <summary>
		/// Helper function invoked from the designer that resizes the specified layout item by an amount of pixels defined
		/// by the deltaX and deltaY parameters. Can be used to resize an individual control in the panel or the entire panel
		/// itself, in which case the resizeItem parameter should be passed in as null.
		/// </summary>
		/// <param name="resizeItem">one of the layout items in the panel, O/W null is the panel itgem itself</param>
		/// <param name="containerSize">actual container size of the panel</param>
		/// <param name="delta">size of the change in x and y dimension</param>
		internal void ResizeLayoutItem(ILayoutItem resizeItem, Size containerSize, Point delta)
		{
			// A zero delta on an axis means that axis is not modified. A zero delta on both axes
			// does nothing.
			this.ResizeLayoutItemHelper(resizeItem, containerSize, Size.Empty, delta, delta.X != 0, delta.Y != 0);
		}

		internal void ResizeLayoutItemHelper(ILayoutItem resizeItem, Size containerSize, Size itemTargetSize, Point delta, bool modifyWidthDimension, bool modifyHeightDimension)
		{
			// if both the modify dimension flags are false then just return
			if (!modifyHeightDimension && !modifyWidthDimension)
				return;

			GridBagLayoutItemDimensionsCollection preferredItemDims = null;
			GridBagLayoutItemDimensionsCollection actualItemDims = null;
			GridBagLayoutManager gridBagLM = null;
			Size preferredLayoutSize = Size.Empty;

			// resolve the resize item and initialize the preferredItemDims and actualItemDims data that we will need below
			this.GetLayoutResizeItems(ref resizeItem, containerSize, out gridBagLM, out preferredLayoutSize, out preferredItemDims, out actualItemDims, false);

			if (gridBagLM == null || preferredItemDims == null || actualItemDims == null || resizeItem == null ||
				!actualItemDims.Exists(resizeItem))
			{
				return;
			}

			GridBagLayoutItemDimensions resizeItemDim = actualItemDims[resizeItem];
			int resizeItemColumn = resizeItemDim.OriginX;
			int resizeItemSpanX = resizeItemDim.SpanX;
			int resizeItemRow = resizeItemDim.OriginY;
			int resizeItemSpanY = resizeItemDim.SpanY;

			Size currentSize = this.GetLayoutItemActualSize(resizeItemDim, actualItemDims);

			// An empty target means the size is derived from the delta. Resizing to an explicit
			// target of 0x0 therefore acts as the delta path.
			if ( itemTargetSize.IsEmpty )
			{
				itemTargetSize.Width = currentSize.Width + delta.X;
				itemTargetSize.Height = currentSize.Height + delta.Y;
			}

			// if we are not to modify a specific dimension, then just use the current value of the
			// item to keep it from changing
			if (!modifyWidthDimension)
				itemTargetSize.Width = currentSize.Width;
			if (!modifyHeightDimension)
				itemTargetSize.Height = currentSize.Height;

			Size desiredSize = itemTargetSize;

			// number of iterations to consider
			const int maxIterations = 20;

			// the overall size difference in pixels between the current rendered size of the
			// item and its target size 
			int adjustTotalX = modifyWidthDimension ? desiredSize.Width - currentSize.Width : 0;
			int adjustTotalY = modifyHeightDimension ? desiredSize.Height - currentSize.Height : 0;

			// loop the number of times determined by how quickly we approach a minimum delta 
			// (>0 and <1) between the current and target size
			for (int iteration = 0; iteration < maxIterations; iteration++)
			{
				if (iteration > 0)
				{
					// invalidate the layout so it can be recalculated
					gridBagLM.InvalidateLayout();

					// refetch all the necessary container size data we need
					this.GetLayoutResizeItems(ref resizeItem, containerSize, out gridBagLM, out preferredLayoutSize, out preferredItemDims, out actualItemDims, true);

					// Update auto-fit columns with their actual sizes so we can calculate proper proportional amounts
					this.SetAutoFitColumnsPreferredSizeOverrides(gridBagLM, actualItemDims, null);

					// Layout the whole thing one more time, as the auto-fit column adjustments may cause stuff to shift around.
					gridBagLM.InvalidateLayout();
					// A second layout is needed because pinning the auto-fit widths can move other
					// items. The measurement below must come from the settled layout.
					this.GetLayoutResizeItems(ref resizeItem, containerSize, out gridBagLM, out preferredLayoutSize, out preferredItemDims, out actualItemDims, true);

					// calc the actual size of the item now
					resizeItemDim = actualItemDims[resizeItem];
					Size newCurrentSize = this.GetLayoutItemActualSize(resizeItemDim, actualItemDims);

					// if we've matched the delta then we have nothing more to do
					if (modifyWidthDimension)
					{
						if (desiredSize.Width == newCurrentSize.Width ||	// we have the exact size
							1 + iteration == maxIterations)				// we have reached the iteration max
							break;

						int adjustRemainingWidth = desiredSize.Width - newCurrentSize.Width;
						// If the remaining gap equals the gap just applied, the last pass changed
						// nothing, so the correction is doubled. For example, a target 30 pixels
						// wider that stays 30 short is retried with 60.
						if (adjustRemainingWidth == adjustTotalX)
							adjustRemainingWidth = adjustTotalX * 2;

						adjustTotalX = modifyWidthDimension ? adjustRemainingWidth : 0;
						adjustTotalY = modifyHeightDimension ? desiredSize.Height - newCurrentSize.Height : 0;
					}
					else
					{
						if (modifyHeightDimension)
						{
							if (desiredSize.Height == newCurrentSize.Height ||	// we have the exact size
								1 + iteration == maxIterations)				// we have reached the iteration max 
								break;

							int adjustRemainingHeight = desiredSize.Height - newCurrentSize.Height;
							if (adjustRemainingHeight == adjustTotalY)
								adjustRemainingHeight = adjustTotalY * 2;

							adjustTotalY = modifyHeightDimension ? adjustRemainingHeight : 0;
							adjustTotalX = modifyWidthDimension ? desiredSize.Width - newCurrentSize.Width : 0;
						}
					}
				}

				// loop changing the preferred size of all controls whose size is to be updated
				for (int index = 0; index < gridBagLM.LayoutItems.Count; index++)
				{
					ILayoutItem lItem = gridBagLM.LayoutItems[index];
					GridBagLayoutItemDimensions sizeData = actualItemDims.Exists(lItem) ? actualItemDims[lItem] : null;
					if (sizeData == null)
						continue;

					int itemColumn = sizeData.OriginX;
					int itemSpanX = sizeData.SpanX;
					int itemRow = sizeData.OriginY;
					int itemSpanY = sizeData.SpanY;

					float ratioWidth = 1.0f;
					float ratioHeight = 1.0f;

					int targetItemWidth = preferredItemDims[lItem].Bounds.Width;
					int targetItemHeight = preferredItemDims[lItem].Bounds.Height;

					int actualItemWidth = sizeData.Bounds.Width;
					int actualItemHeight = sizeData.Bounds.Height;

					// calculate a ratio, both for x and y, which will enable us to modify the size of the
					// item by the appropriate amount of delta pixels
					if (targetItemWidth != actualItemWidth)
						ratioWidth = (float)targetItemWidth / (float)actualItemWidth;
					if (targetItemHeight != actualItemHeight)
						ratioHeight = (float)targetItemHeight / (float)actualItemHeight;

					// Only items whose right edge is on the same column line as the resize item's
					// right edge are widened or narrowed. Items ending elsewhere keep their width,
					// so the grid lines around the item stay in place.
					bool affectedByX = adjustTotalX != 0 && (itemColumn + itemSpanX == resizeItemColumn + resizeItemSpanX);
					// The same rule applies vertically: only items whose bottom edge is on the
					// resize item's bottom row line change height.
					bool affectedByY = adjustTotalY != 0 && (itemRow + itemSpanY == resizeItemRow + resizeItemSpanY);

					// only if the item is affected by the change in size then proportionately update
					// modify it's size
					if (affectedByX | affectedByY)
					{
						Size newPreferredSize = lItem.PreferredSize;
						Size newMinimumSize = lItem.MinimumSize;

						if (affectedByX)
						{
							// calc the new width based on the ratio we defined earlier and the calculated change
							if (adjustTotalX < 0)
								newPreferredSize.Width = Math.Min(newPreferredSize.Width, (int)(targetItemWidth + adjustTotalX * ratioWidth));
							else
								newPreferredSize.Width = Math.Max(newPreferredSize.Width, (int)(targetItemWidth + adjustTotalX * ratioWidth));

							// limit the item to its minimum size
							if (newPreferredSize.Width < newMinimumSize.Width)
								newPreferredSize.Width = newMinimumSize.Width;
						}
						if (affectedByY)
						{
							// calc the new height based on the ratio we defined earlier and the calculated change
							if (adjustTotalY < 0)
								newPreferredSize.Height = Math.Min(newPreferredSize.Height, (int)(targetItemHeight + adjustTotalY * ratioHeight));
							else
								newPreferredSize.Height = Math.Max(newPreferredSize.Height, (int)(targetItemHeight + adjustTotalY * ratioHeight));

							// limit the item to its minimum size
							if (newPreferredSize.Height < newMinimumSize.Height)
								newPreferredSize.Height = newMinimumSize.Height;
						}

						this.SetLayoutItemPreferredSize(lItem, newPreferredSize, affectedByX, affectedByY);
					}
				}
			}
		}

		internal void SendDesignerChangeNotification(Control control, string propertyName, object originalValue, object newValue)
		{
			PropertyDescriptor pd = TypeDescriptor.GetProperties(control)[propertyName];
			IComponentChangeService ccs = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			// Changing followed by changed lets the designer record the property edit for undo and
			// serialization. The service is taken from the site, so this only works while the
			// panel is sited in a designer.
			ccs.OnComponentChanging(control, pd);
			ccs.OnComponentChanged(control, pd, originalValue, newValue);			
		}

		private void SetAutoFitColumnsPreferredSizeOverrides(GridBagLayoutManager gblm, GridBagLayoutItemDimensionsCollection itemDims, ILayoutItem exception)
		{
			// The excepted item is skipped. Every other item with dimensions gets its rendered
			// width as its preferred width, while its height keeps the stored preferred value.
			foreach (ILayoutItem item in gblm.LayoutItems)
			{
				if (item == exception)
					continue;

				GridBagLayoutItemDimensions itemDim = itemDims.Exists(item) ? itemDims[item] : null;
				if (itemDim != null)
				{
					this.SetLayoutItemPreferredSize(item, itemDim.Bounds.Size, true, false);
				}
			}
		}

		internal void SetLayoutItemPreferredSize(ILayoutItem item, Size size, bool modifyWidth, bool modifyHeight)
		{
			ControlLayoutItem layoutItem = item as ControlLayoutItem;
			if (layoutItem != null)
			{
				// call a helper function to set the prefersize size and fire the
				// associated designer events!
				Control control = layoutItem.Control;
				// A dimension that is not being modified keeps the control's stored preferred size
				// rather than the passed value. A one-axis change then never disturbs the other
				// axis.
				if (!modifyWidth)
					size.Width = this.GetPreferredSize(control).Width;
				if (!modifyHeight)
					size.Height = this.GetPreferredSize(control).Height;

				this.SetPreferredSize(control, size, true);
			}
		}

		internal void SetPreferredSize(Control control, Size size, bool sendDesignerChangeNotification)
		{
			// The old value is read before the change so the designer notification can report both
			// the before and after values.
			Size originalPreferredSize = this.GetPreferredSize(control);
			this.GridBagLayoutManagerComponent.SetPreferredSize(control, size);

			if (sendDesignerChangeNotification)
			{
				SendDesignerChangeNotification(control, "PreferredSize", originalPreferredSize, size);
			}
		}
		#endregion //Private Methods

		#region Virtual Methods

		/// <summary>
		/// Invoked when the BeginInit method is called
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		/// <summary>
		/// Invoked when the EndInit method is called
		/// </summary>
		protected virtual void OnEndInit()
		{
		}
		#endregion //Virtual Methods

		#region Properties

		#region ExpandToFitWidth

		/// <summary>
		/// Indicates if the bag layout will expand or contract to fit the available width in the container.
		/// </summary>
		/// <remarks>
		/// <p class="body">If ExpandToFitWidth is True the grid bag layout manager will either expand or contract columns not using auto fit to take advantage of the available width. This is done after the preferred layout has been calculated. There are two cases when the ExpandToFitWidth is false and the layout is clipped:</p>
		/// <ul class="body">
		/// <li>The preferred size of the layout is wider than the available width in the container</li>
		/// <li>There are no columns using auto fit and the sum of the column widths exceeds the available width</li> 
		/// </ul>
		/// <p class="body">If ExpandToFitWidth is True and the conditions above are met, the layout will be clipped.</p>
		/// </remarks>
		/// <seealso cref="ExpandToFitHeight"/>
		[DefaultValue(false)]
		[LocalizedDescriptionAttribute("LD_UltraGridBagLayoutManager_P_ExpandToFitWidth")]
		[LocalizedCategoryAttribute("LC_Layout")]
		public bool ExpandToFitWidth
		{
			get { return this.gridBagLayoutManagerComponent.ExpandToFitWidth; }
			set { this.gridBagLayoutManagerComponent.ExpandToFitWidth = value; }
		}

		#endregion //ExpandToFitWidth	

		#region ExpandToFitHeight

		/// <summary>
		/// Indicates if the bag layout will expand or contract to fit the available height in the container
		/// </summary>
		/// <remarks>
		/// <p class="body">If ExpandToFitHeight is True the grid bag layout manager will either expand or contract rows not using auto fit to take advantage of the available height. This is done after the preferred layout has been calculated. There are two cases when the ExpandToFitHeight is false and the layout is clipped:</p>
		/// <ul class="body">
		/// <li>The preferred size of the layout is taller than the available height in the container</li>
		/// <li>There are no rows using auto fit and the sum of the row heights exceeds the available height</li> 
		/// </ul>
		/// <p class="body">If ExpandToFitHeight is True and the conditions above are met, the layout will be clipped.</p>
		/// </remarks>
		/// <seealso cref="ExpandToFitWidth"/>
		[DefaultValue(false)]
		[LocalizedDescriptionAttribute("LD_UltraGridBagLayoutManager_P_ExpandToFitHeight")]
		[LocalizedCategoryAttribute("LC_Layout")]
		public bool ExpandToFitHeight
		{
			get { return this.gridBagLayoutManagerComponent.ExpandToFitHeight; }
			set { this.gridBagLayoutManagerComponent.ExpandToFitHeight = value; }
		}
		#endregion //ExpandToFitHeight	

		#region GridBagConstraint

		/// <summary>
		/// Accessor method for the GridBagConstraint extender property
		/// </summary>
		/// <param name="control">The control to get the GridBagConstraint property for</param>
		/// <returns>The GridBagConstraint value</returns>
		[LocalizedCategoryAttribute("LC_Layout")]
		[LocalizedDescriptionAttribute("LD_UltraGridBagLayoutManager_P_GridBagConstraint")]
		[DisplayName("GridBagLayout.GridBagConstraint")]
		public GridBagConstraint GetGridBagConstraint(Control control)
		{
			return this.gridBagLayoutManagerComponent.GetGridBagConstraint(control);
		}

		/// <summary>
		/// Accessor method for the GridBagConstraint extender property
		/// </summary>
		/// <param name="control">The control to update</param>
		/// <param name="constraint">The new GridBagConstraint value</param>
		[LocalizedCategoryAttribute("LC_Layout")]
		public void SetGridBagConstraint(Control control, GridBagConstraint constraint)
		{
			this.gridBagLayoutManagerComponent.SetGridBagConstraint(control, constraint);
		}

		/// <summary>
		/// Determines if we should serialize the GridBagConstraint extender property for the specified control.
		/// </summary>
		/// <param name="control">The control to check</param>
		/// <returns>True if we need to serialize the GridBagConstraint extender property for the specified control, otherwise False</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeGridBagConstraint(Control control)
		{
			return this.gridBagLayoutManagerComponent.ShouldSerializeGridBagConstraint(control);
		}

		/// <summary>
		/// Removes the GridBagConstraint extender property for the specified control
		/// </summary>
		/// <param name="control">The control to update</param>
		public void ResetGridBagConstraint(Control control)
		{
			this.gridBagLayoutManagerComponent.ResetGridBagConstraint(control);
		}
		#endregion //GridBagConstraint

		#region IncludeInLayout

		/// <summary>
		/// Accessor method for the IncludeInLayout extender property
		/// </summary>
		/// <param name="control">The control to get the IncludeInLayout property for</param>
		/// <returns>The IncludeInLayout value</returns>
		[LocalizedCategoryAttribute("LC_Layout")]
		[LocalizedDescriptionAttribute("LD_ControlLayoutManagerBase_P_IncludeInLayout")]
		[DisplayName("GridBagLayout.IncludeInLayout")]
		public bool GetIncludeInLayout(Control control)
		{
			return this.gridBagLayoutManagerComponent.GetIncludeInLayout(control);
		}

		/// <summary>
		/// Accessor method for the IncludeInLayout extender property
		/// </summary>
		/// <param name="control">The control to update</param>
		/// <param name="includeInLayout">The new IncludeInLayout value</param>
		public void SetIncludeInLayout(Control control, bool includeInLayout)
		{
			this.gridBagLayoutManagerComponent.SetIncludeInLayout(control, includeInLayout);
		}

		/// <summary>
		/// Determines if we should serialize the IncludeInLayout extender property for the specified control.
		/// </summary>
		/// <param name="control">The control to check</param>
		/// <returns>True if we need to serialize the IncludeInLayout extender property for the specified control, otherwise False</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeIncludeInLayout(Control control)
		{
			return this.gridBagLayoutManagerComponent.ShouldSerializeIncludeInLayout(control);
		}

		/// <summary>
		/// Removes the IncludeInLayout extender property for the specified control
		/// </summary>
		/// <param name="control">The control to update</param>
		public void ResetIncludeInLayout(Control control)
		{
			this.gridBagLayoutManagerComponent.ResetIncludeInLayout(control);
		}
		#endregion //IncludeInLayout

		#region PreferredSize
		// Since we recalculate the sizes of the embedded controls when the parent control is resized, we need to maintain
		// their preferred size so that recalculation will be logical.

		/// <summary>
		/// Getter for the PreferredSize extender property.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <returns>The PreferredSize value.</returns>
		[LocalizedCategoryAttribute("LC_Layout")]
		[LocalizedDescriptionAttribute("LD_ControlLayoutManagerBase_P_PreferredSize")]
		[DisplayName("GridBagLayout.PreferredSize")]
		public Size GetPreferredSize( Control control )
		{
			return this.GridBagLayoutManagerComponent.GetPreferredSize( control );
		}

		/// <summary>
		/// Setter for the PreferredSize extender property.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="size">The new PreferredSize value.</param>
		public void SetPreferredSize( Control control, Size size )
		{
			// The public extender setter never raises designer change notifications. Only the
			// internal resize path passes true.
			this.SetPreferredSize( control, size, false );
		}

		/// <summary>
		/// Determines if we should serialize the PreferredSize extender property for the specified control.
		/// </summary>
		/// <param name="control">The control to check.</param>
		/// <returns>True if we need to serialize the PreferredSize extender property for the specified control, otherwise False.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializePreferredSize( Control control )
		{
			return this.GridBagLayoutManagerComponent.ShouldSerializePreferredSize( control );
		}

		/// <summary>
		/// Removes the PreferredSize extender property for the specified control.
		/// </summary>
		/// <param name="control">The control to update.</param>
		public void ResetPreferredSize( Control control )
		{
			this.GridBagLayoutManagerComponent.ResetPreferredSize( control );
		}
		#endregion //PreferredSize
		#endregion // Properties
		
		#region Internal Properties

		internal Rectangle LayoutBounds
		{
			get 
			{ 
				return ((ILayoutContainer)this).GetBounds(null);				 
			}

		}

		internal UltraGridBagLayoutManagerForPanel GridBagLayoutManagerComponent
		{
			get { return this.gridBagLayoutManagerComponent; }
		}
		#endregion //Internal Properties

		#region Base class overrides

		/// <summary>
		/// Handles the <see cref="Control.Paint"/> event.
		/// </summary>
		/// <param name="pe">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			// Layout item elements are drawn only in design mode. The background comes from the
			// base paint, and both element classes report that they draw nothing themselves.
			if ( this.DesignMode )
			{
				UIElement mainElem = ( (IUltraControlElement)this ).MainUIElement;

				if ( mainElem != null )
					mainElem.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), AlphaBlendMode.Disabled );
			}

			base.OnPaint( pe );
		}

		
		/// <summary>
		/// Releases resources used by this object.
		/// </summary>
		/// <param name="disposing">True to dispose of the managed objects associated with this object.</param>
		protected override void Dispose( bool disposing )
		{
			// The base disposes first, and the manager is disposed only on the managed path.
			// Setting the field to null makes a second call skip it.
			base.Dispose( disposing );

			if ( disposing )
			{
				if ( this.gridBagLayoutManagerComponent != null )
				{
					this.gridBagLayoutManagerComponent.Dispose();
					this.gridBagLayoutManagerComponent = null;
				}
			}
		}

		/// <summary>
		/// Calculate the preferred size of the rows and columns and result the preferred size.
		/// </summary>
		/// <param name="proposedSize">The proposed size for panel.</param>
		/// <returns>The preferred size.</returns>
		public override Size GetPreferredSize(Size proposedSize)
		{
			// If zero was passed in for the width or height of the proposed size, set
			// it to the size of the container area
			if (proposedSize.Width == 0)
				proposedSize.Width = int.MaxValue;

			if (proposedSize.Height == 0)
				proposedSize.Height = int.MaxValue;

			proposedSize -= this.Padding.Size;

			ILayoutContainer containerContext = new LayoutContainerCalcSize(proposedSize);
			
			Size preferredSize = this.gridBagLayoutManagerComponent.GridBagLayoutManager.CalculatePreferredSize(containerContext, null);

			// Add back the padding
			preferredSize += this.Padding.Size;

			// Adjust the preferred size if it is greater than the max or less than the min size
			Size minSize = this.MinimumSize;
			Size maxSize = this.MaximumSize;

			// MaximumSize is applied first and MinimumSize last, so if the two conflict the
			// minimum wins. A zero maximum means no limit on that axis.
			if (maxSize.Width > 0 && preferredSize.Width > maxSize.Width)
				preferredSize.Width = maxSize.Width;

			if (maxSize.Height > 0 && preferredSize.Height > maxSize.Height)
				preferredSize.Height = maxSize.Height;

			if (minSize.Width > preferredSize.Width)
				preferredSize.Width = minSize.Width;

			if (minSize.Height > preferredSize.Height)
				preferredSize.Height = minSize.Height;

			return preferredSize;
		}

		// Since we recalculate the sizes of the embedded controls when the parent control is resized, we need to maintain
		// their preferred size so that recalculation will be logical.
		/// <summary>
		/// Calculate scaled width and height for all embedded controls.
		/// </summary>
		/// <param name="factor">The greater value came from width and height.</param>
		/// <param name="specified">A value based on the flags passed as the specified parameter by the System.Windows.Forms.AnchorStyles type.</param>
		protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
		{
			// Preferred sizes are scaled along with the controls. Otherwise the next layout would
			// size the children back to their pre-scaling preferred sizes. Truncation to int can
			// lose up to one pixel per control.
			base.ScaleControl(factor, specified);

			foreach ( Control control in this.Controls )
			{
				Size currentPreferredSize = this.GetPreferredSize( control );
				Size scaledSize = new Size(
					(int)( currentPreferredSize.Width * factor.Width ),
					(int)( currentPreferredSize.Height * factor.Height ) );

				this.SetPreferredSize( control, scaledSize );
			}
		}

		public override System.ComponentModel.ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;

				// This can fix a problem with the packaged sample not being able
				// to reference a service provider during deserialization.
				this.GridBagLayoutManagerComponent.ServiceProvider = this.Site;
			}
		}
 
		#endregion //Base class overrides
 
		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion //IUltraLicensedComponent Members

		#region SimpleUltraControl

		// Added a simple UltraControlElement to be used when the control element needs to be created
		// in design time.
		private class SimpleUltraControl : IUltraControl
		{
			internal SimpleUltraControl()
			{
			}

			ComponentRole IUltraControl.ComponentRole
			{
				get { return null; }
			}

			IUIElementCreationFilter IUltraControl.CreationFilter
			{
				get { return null; }
			}

			IUIElementCursorFilter IUltraControl.CursorFilter
			{
				get { return null; }
			}

			Cursor IUltraControl.DefaultCursor
			{
				get { return null; }
			}

			IUIElementDrawFilter IUltraControl.DrawFilter
			{
				get { return null; }
			}

			void IUltraControl.FireMouseEnterElement( UIElementEventArgs e )
			{
				// We do nothing here because this is only a simple, do-nothing wrapper around the real control.
			}

			void IUltraControl.FireMouseLeaveElement( UIElementEventArgs e )
			{
				// We do nothing here because this is only a simple, do-nothing wrapper around the real control.
			}

			bool IUltraControl.IsFlatMode
			{
				get { return false; }
			}

			ISelectionManager IUltraControl.SelectionManager
			{
				get { return null; }
			}

			bool IUltraControl.SupportThemes
			{
				get { return false; }
			}
		}

		#endregion SimpleUltraControl
	}


	#region LayoutContainerCalcSize

	/// <summary>
	/// Helper class that impl the ILayoutContainer interface.
	/// This class is used to specify a container area for preferred size calculation
	/// </summary>
	internal class LayoutContainerCalcSize : ILayoutContainer
	{
		/// <summary>
		/// Parameterless construction gives an empty rectangle, so GetBounds reports a zero-size
		/// container.
		/// </summary>
		private Rectangle containerRect = Rectangle.Empty;

		#region Constructors
		internal LayoutContainerCalcSize()
		{
			this.Initialize();
		}

		internal LayoutContainerCalcSize(Size size)
		{
			this.Initialize(size);
		}

		internal LayoutContainerCalcSize(Rectangle containerRect)
		{
			this.Initialize(containerRect);
		}
		#endregion Constructors

		#region Initialize Methods
		internal void Initialize()
		{
			this.Initialize(Rectangle.Empty);
		}

		internal void Initialize(Size size)
		{
			this.Initialize(new Rectangle(new Point(0,0), size));
		}

		internal void Initialize(Rectangle rect)
		{
			this.containerRect = rect;
		}
		#endregion Initialize Methods

		#region ILayoutContainer Implementation
		/// <summary>
		/// Positioning is ignored. This container exists only so sizes can be measured without
		/// moving any control.
		/// </summary>
		void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
		{
			// no-operation
		}
		
		Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			return this.containerRect;
		}
		#endregion ILayoutContainer Implementation
	}

	#endregion LayoutContainerCalcSize

	#region UltraGridBagLayoutPanelUIElement Class

	// Added this class to provide a root UIElement for the control so that it can maintain its ChildElements. This is 
	// so we can maintain the elements across paints that don't use the full repaint.
	internal class UltraGridBagLayoutPanelUIElement : ControlUIElementBase
	{
		private GridBagLayoutPanelContainer layoutContainer;

		internal UltraGridBagLayoutPanelUIElement( UltraGridBagLayoutPanel panel, IUltraControl ultraControl )
			: base( panel, ultraControl )
		{
			// The panel is the primary context, so elements can find their owning control.
			this.PrimaryContext = panel;
		}


		private GridBagLayoutPanelContainer LayoutContainer
		{
			get
			{
				if ( this.layoutContainer == null )
					this.layoutContainer = new GridBagLayoutPanelContainer( this.Panel );

				return this.layoutContainer;
			}
		}

		private UltraGridBagLayoutPanel Panel
		{
			get
			{
				return (UltraGridBagLayoutPanel)this.Control;
			}
		}


		public override bool IsElementDrawn
		{
			get
			{
				// We are positioning child elements in the DisplayRect of the control, and the control itself is
				// painting its background, so we do not need to paint that rect.
				return false;
			}
		}

		protected override void PositionChildElements()
		{
			// Old child elements are handed to the container so existing elements are reused by
			// their layout item instead of being recreated on every positioning pass.
			ArrayList oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			this.LayoutContainer.Initialize( oldElements, this.Control.DisplayRectangle );

			this.Panel.GridBagLayoutManagerComponent.GridBagLayoutManager.LayoutContainer( this.LayoutContainer, null );
		}
	}

	#endregion UltraGridBagLayoutPanelUIElement Class

	#region LayoutContainer Class

	internal class GridBagLayoutPanelContainer : ILayoutContainer
	{
		private Rectangle clipRect;
		private UltraGridBagLayoutPanel panel;
		private ArrayList oldElements;

		internal GridBagLayoutPanelContainer( UltraGridBagLayoutPanel panel )
		{
			this.panel = panel;
		}

		internal void Initialize( ArrayList oldElements, Rectangle clipRect )
		{
			this.clipRect = clipRect;
			this.oldElements = oldElements;
		}

		
		#region ILayoutContainer Implementation

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			// Bounds come from the panel's layout manager, while clipRect only filters which items
			// receive elements.
			return this.panel.LayoutBounds;
		}

		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			// Items outside the clip rectangle get no element, so only visible items are
			// hit-testable or drawn.
			if ( rect.IntersectsWith( this.clipRect ) == false )
				return;

			LayoutItemUIElement element = LayoutItemUIElement.ExtractExistingElementImpl( this.oldElements, typeof( LayoutItemUIElement ), item ) as LayoutItemUIElement;

			if ( element == null )
				element = new LayoutItemUIElement( ( (IUltraControlElement)this.panel ).MainUIElement );

			element.Initialize( item );
			element.Rect = rect;
			( (IUltraControlElement)this.panel ).MainUIElement.ChildElements.Add( element );
		}
		#endregion ILayoutContainer Implementation
	}

	#endregion LayoutContainer Class 

	#region LayoutItemUIElement Class

	internal class LayoutItemUIElement : UIElement
	{
		internal LayoutItemUIElement( UIElement parent )
			: base( parent ) { }

		internal ILayoutItem LayoutItem
		{
			get { return this.PrimaryContext as ILayoutItem; }
		}

		internal void Initialize( ILayoutItem layoutItem )
		{
			this.PrimaryContext = layoutItem;
		}

		internal static UIElement ExtractExistingElementImpl( ArrayList oldElements, Type elementType, object context )
		{
			// The final true argument asks for the matched element to be taken out of the old
			// list, so each old element is reused at most once.
			return ExtractExistingElement( oldElements, elementType, true, context ) as UIElement;
		}

		public override bool IsElementDrawn
		{
			get
			{
				// We are positioning child elements in the DisplayRect of the control, and the control itself is
				// painting its background, so we do not need to paint that rect.
				return false;
			}
		}
	}

	#endregion LayoutItemUIElement Class

	/// <summary>
	/// Internal layout manager that disables the auto creation of constraints
	/// </summary>
	[ToolboxItem(false)]
	internal class UltraGridBagLayoutManagerForPanel : UltraGridBagLayoutManager
	{
		internal UltraGridBagLayoutManagerForPanel() : base()
		{
		}

		protected override void InitializeConstraint(ControlLayoutItem cli)
		{
			base.InitializeConstraint(cli);

			GridBagConstraint constraint = cli.Constraint as GridBagConstraint;

			if (constraint != null)
			{
				// Auto-creation is suspended while the defaults are set, and the previous flag is
				// restored in finally even if a setter throws. This keeps nested constraint
				// initialization from being triggered again.
				bool save = this.suspendAutoCreationOfConstraints;
				this.suspendAutoCreationOfConstraints = true;
				try
				{
					// New children fill their whole cell by default, and their current size
					// becomes their preferred size. A control dropped into the panel therefore
					// keeps its size.
					constraint.Fill = FillType.Both;

					// Set the preferred size explicitly.
					//
					cli.PreferredSize = cli.Control.Size;
				}
				finally
				{
					this.suspendAutoCreationOfConstraints = save;
				}
			}
		}
	}
}
