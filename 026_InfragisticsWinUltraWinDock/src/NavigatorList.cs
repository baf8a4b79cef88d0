using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// This is the primary control of the <see cref="NavigatorForm">NavigatorForm</see>,
	/// it displays a virtual scrolling list of items available for the end user to select from.
	/// </summary>
	internal class NavigatorList : UltraControlBase
	{
		#region Private Members

		private NavigatorListUIElement controlUIElement = null;
		private int firstVisibleItemIndex = 0;
		private Infragistics.Win.ValueList items = null;

		private int maxColumns = 4;
		private int maxItemsPerColumn = 15;
		private NavigatorListMetrics metrics = null;
		private NavigatorForm navigatorForm;

		int prevColumnCount = 0;

		private NavigatorListScrollButtonUIElement scrollButtonDown;
		private NavigatorListScrollButtonUIElement scrollButtonUp;

		private int selectedIndex = -1;

		private bool wasScrollButtonDownRequired = false;

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigatorList"/> class.
		/// </summary>
		/// <param name="navigatorForm">A <see cref="NavigatorForm"/> whom the <see cref="NavigatorList"/> is a child of.</param>
		/// <param name="maxColumns">Maximum number of columns the <see cref="NavigatorList"/> will render at any one time.</param>
		/// <param name="maxItemsPerColumn">Maximum number of rows the <see cref="NavigatorList"/> will display per column at any one time.</param>
		public NavigatorList( NavigatorForm navigatorForm, int maxColumns, int maxItemsPerColumn )
		{
			this.navigatorForm = navigatorForm;
			this.maxColumns = maxColumns;
			this.maxItemsPerColumn = maxItemsPerColumn;

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
		}
		#endregion Constructor


		#region Public Events

		/// <summary>
		/// Occurs when the value of the <see cref="SelectedIndex"/> property changes.
		/// </summary>
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Occurs when the current <see cref="Infragistics.Win.ValueListItem"/> has been activated.
		/// </summary>
		/// 		
		/// <remarks>
		/// <para class="body">Use the <see cref="SelectedItemActivated"/> event to handle the activation of the selected item.
		/// It triggers when in one of the following scenarios:
		/// <ul>
		/// <li>The <b>SelectedIndex</b> property has been explicitly set to that of an item's index that lies within the bounds of the <see cref="NavigatorList"/>.
		/// The event is executed one time for each assignment of this property.</li>
		/// <li>While the <see cref="NavigatorForm"/> is active and the end user presses the ENTER key</li>
		/// </ul>
		/// </para>
		/// 
		/// <para class="note"><b>Note: </b>
		/// If the <see cref="NavigatorList.SelectedIndex"/> property is assigned the same index more than once in succession then the <b>SelectedItemActivated</b> event will not execute for any of the assignments following the first.
		/// </para>		/// 
		/// </remarks>
		/// 		
		/// <seealso cref="NavigatorList.SelectedIndex"/>
		/// <seealso cref="NavigatorList.SelectedItem"/>	
		public event EventHandler SelectedItemActivated;


		#endregion Public Events

		#region Public Properties

		#region ControlUIElement

		/// <summary>
		/// Returns the control's main UI element
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlUIElement == null )
				{
					this.controlUIElement = new NavigatorListUIElement(this, navigatorForm.DockManager );
				}
		
				return this.controlUIElement;
			}
		}
		#endregion ControlUIElement

		#region DefaultSize
		
		/// <summary>
		/// Returns the default size for this control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new Size(700, 400);
			}
		}
		#endregion DefaultSize

		#region FirstVisibleItemIndex

		/// <summary>
		/// Gets or sets the first visible item index.
		/// </summary>
		public int FirstVisibleItemIndex
		{
			get
			{
				return this.firstVisibleItemIndex;
			}
			set
			{
				if ( this.firstVisibleItemIndex == value )
					return;

                // constrain value index above 0
                int valueIndexAbove0 = value < 0 ? 0 : value;

                // constrain value index below count
                int countIndex = ItemCount - 1;
                int valueIndexBelowCount = valueIndexAbove0 > countIndex ? countIndex : valueIndexAbove0;

                this.firstVisibleItemIndex = valueIndexBelowCount;

				if ( this.ControlUIElement != null )
					this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion FirstVisibleItemIndex

		#region ItemCount

		/// <summary>
		/// Gets the number of value list items contained within the <see cref="NavigatorList.Items"/> collection.
		/// </summary>
		public int ItemCount
		{
			get
			{
				return this.Items.ValueListItems.Count;
			}
		}
		#endregion ItemCount

		#region Items

		/// <summary>
		/// Returns a <see cref="ValueList"/>  
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>Items</b> collection to manage the <see cref="Infragistics.Win.ValueListItem"/>'s displayed in the <see cref="NavigatorList"/>.
		/// Items can be directly added and removed by invoking the collection's method properties such as Add() and Remove().</p>
		/// <p class="body">Also each item can be setup with its own formatting by using the <see cref="Infragistics.Win.ValueListItem.Appearance"/> property of the individual items.</p>
		/// </remarks>
		public Infragistics.Win.ValueList Items
		{
			get
			{
				if ( this.items == null )
					this.items = new Infragistics.Win.ValueList();

				return this.items;
			}
		}
		#endregion Items

		#region LastVisibleItemIndex

		/// <summary>
		/// Gets or sets the last visible item index.
		/// </summary>
		internal int LastVisibleItemIndex
		{
			get
			{
                if (!this.Metrics.ScrollButtonsRequired)
					return this.ItemCount - 1;

				// Make sure we take the scroll button at the top into consideration.
				//
				int topOffset = this.MaxItemsPerColumnResolved == 1 ? 0 : 1;

				// With scroll buttons shown, the top slot of a column can be the up button, so one
				// fewer item is visible; a single-row column has no such top slot, so no offset is
				// taken off there.
				return this.FirstVisibleItemIndex + (this.Metrics.MaxVisibleItemsResolved - topOffset);
			}
			set
			{
				if ( this.LastVisibleItemIndex == value )
					return;

				// constrain value index above 0
				int valueIndexAbove0 = value < 0 ? 0 : value;

				// constrain value index below items count
				int itemsCount = this.ItemCount - 1;				
				int constrainedValueIndex = valueIndexAbove0 > itemsCount ? itemsCount : valueIndexAbove0;

				int maxVisibleItems = this.Metrics.MaxVisibleItemsResolved;
				int projectedFirstVisibleItemIndex = constrainedValueIndex - (maxVisibleItems - 1 );
				
				if (constrainedValueIndex < this.ItemCount - 1) //not showing the last item
				{
					if (this.Metrics.ScrollButtonsRequired && this.FirstVisibleItemIndex == 0) //not scrolled to the bottom
					{
                        // At index 0 no up button is shown yet, but once the list scrolls one will
                        // appear at the top, so the first visible index moves one further to keep
                        // the target item in view.
                        projectedFirstVisibleItemIndex++; //compensate for the scroll button which will be at the top
					}
				}
                else // showing the last item
				{
					if (this.Metrics.ScrollButtonDownRequired && this.Metrics.ScrollButtonUpRequired) //not scrolled to the bottom
					{
                        // When both buttons are shown and the last item is the target, the first
                        // visible index moves back one so that the down button stays at the bottom
                        // of the column.
                        projectedFirstVisibleItemIndex--; //make new first visible item index show the scroll button at the bottom
					}
				}

				this.FirstVisibleItemIndex = projectedFirstVisibleItemIndex;
			}
		}
		#endregion LastVisibleItemIndex

		#region MaxColumns

		/// <summary>
		/// Returns or sets the maximum number of columns the <see cref="NavigatorList"/> will render at any one time.	
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the maximum number of columns the <see cref="NavigatorList"/> will render at maximum.
		/// The actual number of columns rendererd is depended on the fit of all the items within the <see cref="NavigatorList"/>.</p>
		/// </remarks>
		public int MaxColumns
		{
			get
			{
				return this.maxColumns;
			}
		}
		#endregion MaxColumns

		#region MaxColumnsResolved
		
		/// <summary>
		/// Returns the maximum number of columns the <see cref="NavigatorList"/> will render for the current <see cref="NavigatorForm.ConstrainingSize"/> and
		/// <see cref="MaxColumns"/> property.
		/// </summary>
		internal int MaxColumnsResolved
		{
			get
			{
				// Get the complete column width
				int navigatorListWidth = this.ClientSize.Width;
				// One inter-column gap is added because PaddedColumnWidth includes trailing
				// spacing the last column does not need. Example: width 590 + spacing 10 = 600,
				// with a padded width of 200, fits 3 columns.
				navigatorListWidth += this.Metrics.InterColumnSpacing;

				// Determine the maxium number of columns that can be displayed.
				int maxColumnsRecommended = navigatorListWidth / this.Metrics.PaddedColumnWidth;
				
				// Get the minimum between the amount of cols that will fit and the MaxColumns
				return System.Math.Min( this.MaxColumns, maxColumnsRecommended );
			}
		}
		#endregion MaxColumnsResolved

		#region MaxItemsPerColumn

		/// <summary>
		/// Returns or sets the maximum number of rows the <see cref="NavigatorList"/> will display per column at any one time.	
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the maximum number of rows the <see cref="NavigatorList"/> will display per column at maximum.
		/// The actual number of rows diplayed is depended on the fit of all items within the <see cref="NavigatorList"/>
		/// as well as the setting of the <see cref="NavigatorList.MaxColumns"/> property.</p>
		/// </remarks>
		public int MaxItemsPerColumn
		{
			get
			{
				return this.maxItemsPerColumn;
			}
		}
		#endregion MaxItemsPerColumn

		#region MaxItemsPerColumnResolved

		/// <summary>
		/// Returns the maximum number of rows the <see cref="NavigatorList"/> will draw per column for the current <see cref="NavigatorForm.ConstrainingSize"/> property setting.
		/// </summary>
		internal int MaxItemsPerColumnResolved
		{
			get
			{
				int navigatorListHeight = this.ClientSize.Height - this.Metrics.VerticalItemPadding * 2;
				// The height is capped by both the client area less top and bottom padding and the
				// form's ConstrainingSize height. Example: a height of 30 plus 2 rows of padding =
				// 28 and a padded item height of 14 fit 2 rows.
				int constrainingSizeHight = System.Math.Min(navigatorListHeight, navigatorForm.ConstrainingSize.Height);

				int numItemsPerColumn_Height = constrainingSizeHight / this.Metrics.PaddedItemHeight;

				int resultingMaxItemsPerColumn = System.Math.Min( this.MaxItemsPerColumn, numItemsPerColumn_Height );

				// Need to allow a single column with a single item if we're only operating in single column mode.
				if (this.MaxColumns == 1 && resultingMaxItemsPerColumn < 3)
					return 3;
				// One row is raised to two when the items do not all fit in the allowed columns,
				// so there is still room to scroll.
				if (resultingMaxItemsPerColumn == 1 && this.ItemCount > this.MaxColumns)
					return 2;

				return resultingMaxItemsPerColumn;
			}
		}
		#endregion MaxItemsPerColumnResolved

		#region Metrics

		/// <summary>
		/// Returns the <see cref="NavigatorList"/> instance's related metrics.
		/// </summary>
		internal NavigatorListMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
					this.metrics = new NavigatorListMetrics( this );

				return this.metrics;
			}
		}
		#endregion Metrics

		#region NavigatorForm

		/// <summary>
		/// Returns the <see cref="NavigatorForm"/> the <see cref="NavigatorList"/> instance belongs to.
		/// </summary>
		public NavigatorForm NavigatorForm
		{
			get
			{
				return this.navigatorForm;
			}
		}
		#endregion NavigatorForm

		#region SelectedIndex

		/// <summary>
		/// Returns or sets the index within the collection of <see cref="NavigatorList.Items"/> of the currently selected item.
		/// </summary>
		/// <remarks>
		/// <p class="body">The selected item is represented by the <see cref="NavigatorList.SelectedItem"/> property of the <see cref="NavigatorList"/>. 
		/// The <b>SelectedIndex</b> property specifies the index in the <see cref="NavigatorList.Items"/> collection of the <b>NavigatorList</b>.
		/// In a multi-column scenario the <b>SelectedIndex</b> specifies the index of the item across all columns as if they were continously listed in one list.
		/// If no item is selected then the property will return -1.</p>
		/// <p class="body">Use the <b>SelectedIndex</b> property to programatically set the selected item. If an index less than 0 is assigned no item
		/// is selected. If an index greater then the top index within the items collection is assigned no item is select either.</p>
		/// </remarks>
		public int SelectedIndex
		{
			get
			{
				return this.selectedIndex;
			}
			set
			{
				// Out-of-range values are ignored and not clamped; -1 clears the selection.
				// Setting the same index again raises no event.
				if ( this.SelectedIndex == value || value < -1 || value >= this.ItemCount )
					return;

				this.selectedIndex = value;

				if ( this.selectedIndex > -1 )
				{
					// Scrolling is done before the change event is raised, so handlers see a list
					// in which the new selection is already visible.
					if ( value < this.FirstVisibleItemIndex )
						this.Scroll( true, true );

					if ( this.LastVisibleItemIndex < value )
						this.Scroll( false, true );
				}

				if ( this.ControlUIElement != null )
					this.ControlUIElement.DirtyChildElements();

				this.OnSelectedIndexChanged( EventArgs.Empty );
			}
		}
		#endregion SelectedIndex

		#region SelectedItem

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.ValueListItem"/> instance which is currently selected.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to get the selected item. The selected item is the <see cref="Infragistics.Win.ValueListItem"/> in the collection of <see cref="NavigatorList.Items"/>
		/// at the index specified by the <see cref="NavigatorList.SelectedIndex"/> property. If no item is selected the property will return null.</p>
		/// </remarks>
		public ValueListItem SelectedItem
		{
			get
			{
				if ( this.SelectedIndex < 0 || this.ItemCount <= this.SelectedIndex )
					return null;

				return this.Items.ValueListItems[this.SelectedIndex];
			}
		}
		#endregion SelectedItem

		#region SelectedItemVisibleIndex

		/// <summary>
		/// Gets the selected item's visible index.
		/// </summary>
		public int SelectedItemVisibleIndex
		{
			get
			{
				// Before the UI element is created there is no layout, so -1 is returned and the
				// element is not created here.
				if ( this.controlUIElement == null )
					return -1;

				return this.UIElement.GetVisibleIndexFromListIndex( this.SelectedIndex );
			}
		}
		#endregion SelectedItemVisibleIndex

		#region UIElement

		/// <summary>
		/// Returns the <see cref="NavigatorListUIElement"/>
		/// </summary>
		public NavigatorListUIElement UIElement
		{
			get
			{
				return this.ControlUIElement as NavigatorListUIElement;
			}
		}
		#endregion UIElement

		#endregion Public Properties

		#region Public Methods

		#region ActivateSelectedItem
		/// <summary>
		/// Activates the selected index, firing the <strong> SelectedItemActivated </strong>
		/// </summary>
		internal void ActivateSelectedItem()
		{
			if ( this.SelectedItem == null )
				return;

			this.OnSelectedItemActivated( EventArgs.Empty );
		}
		#endregion ActivateSelectedItem

		#region AutoFit

		/// <summary>
		/// Sets the <see cref="NavigatorList"/> size so that all items are visible on the first level lists
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>AutoFit</b> will cause the list to display all its items without additional scrolling.
		/// In order to accomodate all items, the width of the list will be increased and multiple columns may be displayed
		/// if the number of items exceeds the list height.</p>
		/// </remarks>
		public Size AutoFit( )
		{
			return this.AutoFit( false );
		}

		/// <summary>
		/// Sets the width and height of the <see cref="NavigatorList"/> to display all its items.
		/// The size of the list is constrained by the available screen area and the number
		/// of levels available in the containing form.
		/// </summary>
		/// <param name="constrained">true if the available screen space and levels should be taken into account; otherwise, false</param>
		/// <remarks>
		/// <p class="body"><b>AutoFit</b> will cause the list to display all its items without additional scrolling.
		/// In order to accomodate all items, the width of the list will be increased and multiple columns may be displayed
		/// if the number of items exceeds the list height.</p>
		/// <p class="body">If the constrained flag is true then the available screen area will be taken into account
		/// when calculating the width and height to display the items. When the constrained flag is false, the
		/// width and height will be based on the requirements without regard for the system metrics.
		/// </p>
		/// </remarks>
		public Size AutoFit( bool constrained )
		{
			return this.Size = this.GetAutoFitSize( constrained );
		}
		#endregion AutoFit

		#region GetAutoFitSize
		/// <summary>
		/// Calculates the width and height to display the items similarly to the <see cref="AutoFit()"/> method.
		/// </summary>
		/// <param name="constrained">true if the available screen space and levels should be taken into account; otherwise, false</param>
		/// <returns>Size structure containing the width and height to display all the items</returns>
		/// <remarks>
		/// <p class="body"><b>AutoFit</b> will cause the list to display all its items without additional scrolling.
		/// In order to accomodate all items, the width of the list will be increased and multiple columns may be displayed
		/// if the number of items exceeds the list height.</p>
		/// <p class="body">If the constrained flag is true then the available screen area will be taken into account
		/// when calculating the width and height to display the items. When the constrained flag is false, the
		/// width and height will be based on the requirements without regard for the system metrics.
		/// </p>
		/// </remarks>
		public Size GetAutoFitSize( bool constrained )
		{
			NavigatorListMetrics metrics = this.Metrics;

			// The width is outer padding on both sides plus the padded columns, less the one gap
			// the last column does not have; the height works the same way with the row gap.
			int width = metrics.OuterColumnPadding.Width * 2;
			width += metrics.PaddedColumnWidth * metrics.GetNumColumns( constrained );
			width -= metrics.InterColumnSpacing;

			int height = metrics.OuterColumnPadding.Height * 2;
			height += metrics.VerticalItemPadding * 2;
			height += metrics.PaddedItemHeight * metrics.NumItemsInFirstColumn;
			height -= metrics.InterItemSpacing;

			return new Size( width, height );
		}
		#endregion GetAutoFitSize

		#region GetCachedScrollButton

		/// <summary>
		/// One up button and one down button are kept for the life of the list and moved to
		/// whichever column needs them, not created for each layout.
		/// </summary>
		internal NavigatorListScrollButtonUIElement GetCachedScrollButton( NavigatorListColumnUIElement column, bool upButton )
		{
			if ( upButton )
			{
				if ( this.scrollButtonUp == null )
					this.scrollButtonUp = new NavigatorListScrollButtonUIElement( column, ScrollButton.Up );
				else if ( this.scrollButtonUp.Parent != column )
					this.scrollButtonUp.Reparent( column );

				return this.scrollButtonUp;
			}

			if ( this.scrollButtonDown == null )
				this.scrollButtonDown = new NavigatorListScrollButtonUIElement( column, ScrollButton.Down );
			else if ( this.scrollButtonDown.Parent != column )
				this.scrollButtonDown.Reparent( column );

			return this.scrollButtonDown;
		}
		#endregion GetCachedScrollButton

		#region ResolveAppearance

		internal void ResolveAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			AppStyling.ResolutionOrderInfo resolutionInfo;
			AppStyling.UIRole role = StyleUtils.GetRole(this.navigatorForm.DockManager, StyleUtils.Role.NavigatorItemArea, out resolutionInfo);
			if (resolutionInfo.UseStyleBefore)
				role.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);
			if (resolutionInfo.UseControlInfo)
			{
				//Ensure the back color and alpha properties are not resolved from the 
				//control level appearance.
				AppearancePropFlags assignedAlphaVals = requestedProps & ( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.AlphaLevel );
				requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.AlphaLevel );

				NavigatorSettings settings = navigatorForm.NavigatorSettings;

				if ( settings.Appearance != null )
					settings.Appearance.MergeData( ref appearanceData, ref requestedProps );

				requestedProps |= assignedAlphaVals;
			}
			if (resolutionInfo.UseStyleAfter)
				role.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);
		}

		internal void ResolveItemAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, int itemIndex )
		{
			this.ResolveItemAppearance( ref appearanceData, ref requestedProps, itemIndex, false );
		}

		internal void ResolveItemAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, int itemIndex, bool isHotTracked )
		{
			if (itemIndex < 0 || this.ItemCount <= itemIndex)
				return;

			ValueListItem item = this.Items.ValueListItems[ itemIndex ];
			if ( item == null )
				return;

			AppStyling.ResolutionOrderInfo navItemResolutionInfo;
			AppStyling.UIRole navItemRole = StyleUtils.GetRole(this.navigatorForm.DockManager, StyleUtils.Role.NavigatorItem, out navItemResolutionInfo); 
			AppStyling.UIRole navItemAreaRole = StyleUtils.GetRole(this.navigatorForm.DockManager, StyleUtils.Role.NavigatorItemArea);
			
			NavigatorSettings settings = this.navigatorForm.NavigatorSettings;


			// Selected and hot-tracked states are resolved before the normal state, so the first
			// value set for each property wins and state-specific values take priority.
			if ( this.SelectedIndex == itemIndex )
			{
				if (navItemResolutionInfo.UseStyleBefore)
					navItemRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Selected);

				if (navItemResolutionInfo.UseControlInfo)
				{
					if ( settings.SelectedItemAppearance != null )
						settings.SelectedItemAppearance.MergeData( ref appearanceData, ref requestedProps );
				}
		
				if (navItemResolutionInfo.UseStyleAfter)
					navItemRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Selected);

                // The flat-style defaults apply only to properties nothing earlier has set, and
                // the flag is cleared so later merges leave them alone.
                if ( this.navigatorForm.ButtonStyleItem == UIElementButtonStyle.Flat )
				{
					switch ( this.navigatorForm.NavigatorSettings.NavigatorStyleResolved )
					{
						#region VisualStudio2008XP

						case NavigatorStyle.VisualStudio2008XP:

							if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								appearanceData.BackColor = System.Drawing.SystemColors.Highlight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}
							
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = System.Drawing.SystemColors.Control;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
							{
								appearanceData.ForeColor = System.Drawing.SystemColors.HighlightText;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}

							break;
	
						#endregion VisualStudio2008XP

						#region VisualStudio2008Vista
	
						case NavigatorStyle.VisualStudio2008Vista:
	
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							break;
	
						#endregion VisualStudio2008Vista

						#region VisualStudio2005

						case NavigatorStyle.VisualStudio2005:

							if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								appearanceData.BackColor = VisualStudio2005ColorTable.Colors.HighlightPopupMenuItem;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) > 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								appearanceData.BackColor2 = VisualStudio2005ColorTable.Colors.ToolboxItemHotTrackingAndCheckedBackColor;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = this.navigatorForm.BorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							break;

						#endregion VisualStudio2005

					}// switch ( this.navigatorForm.NavigatorSettings.NavigatorStyleResolved ) 
				}
			}


			if ( isHotTracked )
			{
				if (navItemResolutionInfo.UseStyleBefore)
					navItemRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.HotTracked);
                if (navItemResolutionInfo.UseControlInfo)
                {
				    if ( settings.HasHotTrackedItemAreaAppearance )
					    settings.HotTrackedItemAreaAppearance.MergeData( ref appearanceData, ref requestedProps );
                }
				if (navItemResolutionInfo.UseStyleAfter)
					navItemRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.HotTracked);

				if ( this.navigatorForm.ButtonStyleItem == UIElementButtonStyle.Flat )
				{
					switch ( this.navigatorForm.NavigatorSettings.NavigatorStyleResolved )
					{
						#region VisualStudio2008XP

						case NavigatorStyle.VisualStudio2008XP:

							if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								appearanceData.BackColor = System.Drawing.SystemColors.Highlight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = System.Drawing.SystemColors.Control;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
							 
							break;

						#endregion VisualStudio2008XP

						#region VisualStudio2008Vista

						case NavigatorStyle.VisualStudio2008Vista:

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
							break;

						#endregion VisualStudio2008Vista

					}// switch ( this.navigatorForm.NavigatorSettings.NavigatorStyleResolved ) 
				}
			}


            if (navItemResolutionInfo.UseStyleBefore)
				navItemRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);
			if (navItemResolutionInfo.UseControlInfo)
			{
				if ( item.HasAppearance )
					item.Appearance.MergeData( ref appearanceData, ref requestedProps );

				if ( settings.ItemAppearance != null )
					settings.ItemAppearance.MergeData( ref appearanceData, ref requestedProps );
			}
			if (navItemResolutionInfo.UseStyleAfter)
				navItemRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal); 

			// The item-area appearance merged next may fill other properties, but it must not give
			// an item its back colour or alpha; those flags are held back and restored afterwards.
			AppearancePropFlags assignedAlphaVals = requestedProps & (AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.AlphaLevel);
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.AlphaLevel );

			if (navItemResolutionInfo.UseStyleBefore)
				navItemAreaRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);
			if (navItemResolutionInfo.UseControlInfo)
			{
				if ( settings.Appearance != null )
					settings.Appearance.MergeData( ref appearanceData, ref requestedProps );
			}
			if (navItemResolutionInfo.UseStyleAfter)
				navItemAreaRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);

			requestedProps |= assignedAlphaVals;

			// Items that are not selected get a transparent border by default, so that only the
			// selected item shows a frame.
			if ( this.SelectedIndex != itemIndex && ( requestedProps & AppearancePropFlags.BorderColor ) > 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearanceData.BorderColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			
			if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) > 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
			{
				appearanceData.ThemedElementAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			if ( ( requestedProps & AppearancePropFlags.Cursor ) > 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				appearanceData.Cursor = Cursors.Hand;
				requestedProps &= ~AppearancePropFlags.Cursor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				// A style without a case here still has ForeColor cleared from the request,
				// leaving it unset in this call.
				switch ( this.navigatorForm.NavigatorSettings.NavigatorStyleResolved ) 
				{
					case NavigatorStyle.VisualStudio2008XP:
						appearanceData.ForeColor = Color.FromArgb( 64, 64, 64 );
						break;
					case NavigatorStyle.VisualStudio2008Vista:
						appearanceData.ForeColor = Color.FromArgb( 67, 78, 84 );
						break;
					case NavigatorStyle.VisualStudio2005:
						appearanceData.ForeColor = Color.Black;
						break;
				}

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

        // Scroll Buttons
        //
        internal void ResolveScrollButtonAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool isMouseOver, bool isHotTracked )
        {
            ResolutionOrderInfo navBtnResolutionInfo;
			AppStyling.UIRole navBtnRole = StyleUtils.GetRole(this.navigatorForm.DockManager, StyleUtils.Role.NavigatorScrollButtonItem, out navBtnResolutionInfo);
            AppStyling.UIRole navItemAreaRole = StyleUtils.GetRole(this.navigatorForm.DockManager, StyleUtils.Role.NavigatorItemArea);
            
			NavigatorSettings settings = this.navigatorForm.NavigatorSettings;

            // Remove the gradient style that has been inherited.
            requestedProps &= ~AppearancePropFlags.BackGradientStyle;

            if ( isHotTracked )
            {
                // A hot-tracked button uses the style's hot-tracked state whenever any style
                // resolution is on, before or after.
                if (navBtnResolutionInfo.UseStyleBefore || navBtnResolutionInfo.UseStyleAfter)
                    navBtnRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.HotTracked);
            }

			if (navBtnResolutionInfo.UseStyleBefore)
				navBtnRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);
			if (navBtnResolutionInfo.UseControlInfo)
			{
				if ( settings.HasItemAppearance )
					settings.ItemAppearance.MergeData( ref appearanceData, ref requestedProps );
			}
			if (navBtnResolutionInfo.UseStyleAfter)
				navBtnRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);

			AppearancePropFlags assignedAlphaVals = requestedProps & (AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.AlphaLevel);
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.AlphaLevel );

            if (navBtnResolutionInfo.UseStyleBefore)
				navItemAreaRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);
			if (navBtnResolutionInfo.UseControlInfo)
			{
				if ( settings.HasAppearance )
					settings.Appearance.MergeData( ref appearanceData, ref requestedProps );
			}
			if (navBtnResolutionInfo.UseStyleAfter)
				navItemAreaRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);

			requestedProps |= assignedAlphaVals;

            if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appearanceData.BackColor = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
			
			if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) > 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
			{
				appearanceData.ThemedElementAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			if ( this.navigatorForm.ButtonStyleScrollButton == UIElementButtonStyle.Flat )
			{
				if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appearanceData.BorderColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
        }

		#endregion ResolveAppearance
	
		#region Scroll

		/// <summary>
		/// Scrolls the list up or down.
		/// </summary>
		/// <param name="scrollUp">True if list should scroll up</param>
		internal void Scroll( bool scrollUp )
		{
			this.Scroll( scrollUp, false );
		}

		/// <summary>
		/// Scrolls the list up or down.
		/// </summary>
		/// <param name="scrollUp">True if list should scroll up</param>
		/// <param name="ensureSelectedItemIsVisible">True to ensure that the currently selected item is still visible after the scroll operation</param>
		internal void Scroll( bool scrollUp, bool ensureSelectedItemIsVisible )
		{
			// With one row per column there is no room for scroll buttons, so scrolling is turned
			// off.
			if ( this.MaxItemsPerColumnResolved == 1 )
				return;
	
			if ( scrollUp )
			{
				if ( ensureSelectedItemIsVisible )
					this.FirstVisibleItemIndex = this.SelectedIndex == 1 ? 0 : this.SelectedIndex;
				else
				{
					// Scrolling up from 2 lands on 0 rather than 1, since going back to the top
					// removes the up scroll button and its slot is filled by an item again.
					if (this.FirstVisibleItemIndex == 2)
						this.FirstVisibleItemIndex = 0;
					else
						this.FirstVisibleItemIndex--;
				}
			}
			else
			{
				if ( ensureSelectedItemIsVisible )
					this.LastVisibleItemIndex = this.SelectedIndex;
				else
				{
					// From the top, the first step down moves to index 2, because the up scroll
					// button then takes a slot as well; this pairs with the jump from 2 back to 0
					// when scrolling up.
					if ( this.FirstVisibleItemIndex == 0 ) //we're in an undefined state
						this.FirstVisibleItemIndex = 2;
					else
						this.LastVisibleItemIndex++;
				}
			}
		}
		#endregion Scroll

		#region SetSelectedIndexFromVisibleIndex

		/// <summary>
		/// Sets the value of the <see cref="NavigatorList.SelectedIndex"/> property using the displayed location of the list item instead of its index within the <see cref="NavigatorList.Items"/> collection.
		/// </summary>
		/// <param name="visibleIndex">The item's visible location.</param>
		/// <param name="firstColumn">A boolean value where true represents that the <paramref name="visibleIndex"/> is within the first column and false in the second.</param>
		/// <remarks>
		/// <p class="body">This method can only be used with the <b>NavigatorList</b>'s whose <see cref="NavigatorList.MaxColumns"/> property	
		/// is set to either 1 or 2. In the case of 1 just the <paramref name="visibleIndex"/> needs to be specified, since it is the only
		/// column, it will always be used no matter what <paramref name="firstColumn"/> is set to. If multiple columns are present then the <paramref name="firstColumn"/> 
		/// specifies from which of the two columns the <paramref name="visibleIndex"/> belongs to.</p>
		/// </remarks>
		public void SetSelectedIndexFromVisibleIndex(int visibleIndex, bool firstColumn )
		{
			// When the columns are not yet built this does nothing; with a single column,
			// FirstColumn and LastColumn resolve to the same column.
			if ( this.controlUIElement == null || this.UIElement.FirstColumn == null )
				return;

			if ( firstColumn )
				this.SelectedIndex = this.UIElement.FirstColumn.GetIndexOfItemAtVisibleIndex( visibleIndex );
			else
				this.SelectedIndex = this.UIElement.LastColumn.GetIndexOfItemAtVisibleIndex( visibleIndex );
		}
		#endregion SetSelectedIndexFromVisibleIndex

		#endregion Public Methods

		#region Protected Methods

		#region Dispose

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if ( this.items != null )
				{
					this.items.Dispose();
					this.items = null;
				}

				// Buttons that are already disposed are skipped and their fields are left as they
				// are.
				if ( this.scrollButtonDown != null && !this.scrollButtonDown.Disposed )
				{
					this.scrollButtonDown.Dispose();
					this.scrollButtonDown = null;
				}

				if ( this.scrollButtonUp != null && !this.scrollButtonUp.Disposed )
				{
					this.scrollButtonUp.Dispose();
					this.scrollButtonUp = null;
				}
			}
		
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region IsInputKey

		/// <summary>
		/// Overriden. Indicates what input keys special should be send to the <see cref="NavigatorList.OnKeyDown(KeyEventArgs)"/>
		/// </summary>
		/// <param name="keyData">Key value to evaluate.</param>
		/// <returns>True if the key is to be sent to control otherwise false.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// With no columns laid out there is nothing to move through, so no key is claimed as
			// input.
			if ( this.UIElement.ColumnCount == 0 )
				return false;

			Keys keyValue = keyData;

			// Alt is masked off so that Alt plus an arrow or Tab is also treated as a navigation
			// key; the unmasked value still goes to the base class.
			keyData = keyData & ~Keys.Alt;

			if (Keys.Up == keyData || Keys.Down == keyData || Keys.Left == keyData || Keys.Right == keyData
				|| Keys.Tab == keyData || (Keys.Tab | Keys.Shift) == keyData)
				return true;

			return base.IsInputKey( keyValue );
		}
		#endregion IsInputKey
	
		#region OnKeyDown

		/// <summary>
		/// Overriden. Handles key functionality such as TAB, arrow keys and Enter.
		/// </summary>
		/// <param name="e">Provides datat for the <strong>KeyDown</strong> event.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			this.PerformKeyboardNavigation( e );
			base.OnKeyDown (e);
		}
		#endregion OnKeyDown
	
		#region OnResize

		/// <summary>
		/// Called when the size of the control has changed, this method is overriden to keep track of the original column count.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> instance contianing event data.</param>
		protected override void OnResize( EventArgs e)
		{
			if ( this.controlUIElement != null && this.IsHandleCreated )
			{
				this.prevColumnCount = this.UIElement.ColumnCount;
				// The down button counts as shown only while it sits in the current last column,
				// because the cached button is moved between columns rather than created again.
				this.wasScrollButtonDownRequired = this.scrollButtonDown != null && this.scrollButtonDown.Parent == this.UIElement.LastColumn;

				// The adjustment is posted with BeginInvoke so it runs after the layout for the
				// new size is done; the column count and the down button's place are taken
				// beforehand so the old layout can be compared with the new one.
				this.BeginInvoke( new MethodInvoker( this.PerformPostResizeFirstVisibleItemIndexAdjustment ) );
			}

			base.OnResize (e);
		}
		#endregion OnResize
	
		#region OnSelectedIndexChange

		/// <summary>
		/// Raises the <see cref="NavigatorList.SelectedIndexChanged"/> event.
		/// </summary>
		/// <param name="e">Provides data for the <see cref="SelectedIndexChanged"/> event.</param>
		protected virtual void OnSelectedIndexChanged( EventArgs e )
		{
			if ( this.SelectedIndexChanged != null )
				this.SelectedIndexChanged( this, e );
		}
		#endregion OnSelectedIndexChange

        #region OnSelectedItemActivatedd

        /// <summary>
        /// Raises the <see cref="NavigatorList.SelectedItemActivated"/> event.
        /// </summary>
        /// <param name="e">Provides data for the <see cref="SelectedItemActivated"/> event.</param>
        protected virtual void OnSelectedItemActivated( EventArgs e )
        {
            if ( this.SelectedItemActivated != null )
                this.SelectedItemActivated( this, e );
        }
        #endregion OnSelectedItemActivatedd

        #endregion Protected Methods

        #region Private Methods

        #region GetEquivalentItemIndex

        private int GetEquivalentItemIndex( bool nextColumn )
		{
			//For single column, the equivalent item index is the same as selected index
			if ( this.UIElement.FirstColumn == this.UIElement.LastColumn )
				return this.SelectedIndex;

			return this.UIElement.GetIndexOfItemAtEquivalentIndex( this.SelectedIndex, nextColumn );
		}
		#endregion GetEquivalentItemIndex

		#region PerformKeyboardNavigation
		
		internal void PerformKeyboardNavigation( KeyEventArgs e )
		{
			// Tab and Shift+Tab are matched on the full key data with Alt removed, so that Shift
			// can tell them apart; the arrows and Enter are matched on KeyCode only.
			Keys keyValue = e.KeyData & ~Keys.Alt;

			if ( Keys.Up == e.KeyCode )
			{
				if ( this.SelectedIndex > 0 )
					this.SelectedIndex--;
				// The Up and Down arrows wrap around the column if there is only one column.
				else if (this.NavigatorForm.NavigatorListCount == 1)
					this.SelectedIndex = this.ItemCount - 1;
				else
					this.navigatorForm.DeactivateList( this, e.KeyCode );
			}
			else if ( Keys.Down == e.KeyCode )
			{
				if ( this.SelectedIndex < this.ItemCount - 1 )
					this.SelectedIndex++;
				// The Up and Down arrows wrap around the column if there is only one column.
				else
					if (this.NavigatorForm.NavigatorListCount == 1)
						this.SelectedIndex = 0;
					else
						this.navigatorForm.DeactivateList( this, e.KeyCode );
			}
			else if ( Keys.Tab == keyValue )
			{
				// Tab wraps from the last item to the first and Shift+Tab wraps from the first to
				// the last, within this list only.
				if (this.SelectedIndex == this.ItemCount - 1)
					this.SelectedIndex = 0;
				else
					this.SelectedIndex++;
			}
			else if ( (Keys.Tab | Keys.Shift) == keyValue )
			{
				if (this.SelectedIndex == 0)
					this.SelectedIndex = this.ItemCount - 1;
				else
					this.SelectedIndex--;
			}
			else if ( Keys.Left == e.KeyCode )
			{
				NavigatorListColumnUIElement firstColumn = this.UIElement.FirstColumn;

				if ( firstColumn != null && firstColumn.ContainsItem( this.SelectedIndex ) )
				{
					// When only a single list is being operated, the left arrow positions the selection at the same visual 
					// index in the last column.
					if (this.NavigatorForm.NavigatorListCount == 1)
					{
						int visibleIndex = firstColumn.GetVisibleIndexFromListIndex(this.SelectedIndex);

						NavigatorListColumnUIElement lastColumn = this.UIElement.LastColumn;
						if (lastColumn != null)
							this.SelectedIndex = lastColumn.GetIndexOfItemAtVisibleIndex(visibleIndex);
					}
					else
						this.navigatorForm.DeactivateList( this, e.KeyCode );
				}
				else if ( this.SelectedIndex > -1 )
					this.SelectedIndex = this.GetEquivalentItemIndex( false );
			}
			else if ( Keys.Right == e.KeyCode )
			{
				NavigatorListColumnUIElement lastColumn = this.UIElement.LastColumn;

				if ( lastColumn != null && lastColumn.ContainsItem( this.SelectedIndex ) )
				{
					// When only a single list is being operated, the right arrow positions the selection at the same visual 
					// index in the first column.
					if (this.NavigatorForm.NavigatorListCount == 1)
					{
						int visibleIndex = this.UIElement.LastColumn.GetVisibleIndexFromListIndex(this.SelectedIndex);

						NavigatorListColumnUIElement firstColumn = this.UIElement.FirstColumn;
						if (firstColumn != null)
							this.SelectedIndex = firstColumn.GetIndexOfItemAtVisibleIndex(visibleIndex);
					}
					else
						this.navigatorForm.DeactivateList( this, e.KeyCode );
				}
				else if ( this.SelectedIndex > -1 )
					this.SelectedIndex = this.GetEquivalentItemIndex( true );
			}
			else if ( Keys.Return == e.KeyCode && this.SelectedItem != null )
				this.ActivateSelectedItem();
		}
		#endregion PerformKeyboardNavigation

        #region PerformPostResizeFirstVisibleItemIndexAdjustment

        private void PerformPostResizeFirstVisibleItemIndexAdjustment()
        {
            // make sure that the columnCount is larger by 1 and that no scroll button wasn't added
            int columnCountDelta = this.UIElement.ColumnCount - this.prevColumnCount;

            // The first visible index moves back only when the resize added columns and no down
            // button was shown before or after it. Example: with 10 rows per column, a first index
            // of 25 and one more column, it becomes 15.
            if ( 0 < columnCountDelta &&
                !this.wasScrollButtonDownRequired && !this.Metrics.ScrollButtonDownRequired )
            {
                // calculate the project first visible item index based on the column change
                int projectedValue = this.FirstVisibleItemIndex - (int)( this.MaxItemsPerColumnResolved * columnCountDelta );

				// Index 1 is never left as the first visible item: the scrolling code treats 0 as
				// the top and jumps between 0 and 2, because at index 0 the first slot holds an
				// item rather than the up scroll button.
				if ( projectedValue == 1 )
					projectedValue = 0;

				this.FirstVisibleItemIndex = projectedValue;
			}
        }

        #endregion PerformPostResizeFirstVisibleItemIndexAdjustment

        #endregion Private Methods
    }
}
