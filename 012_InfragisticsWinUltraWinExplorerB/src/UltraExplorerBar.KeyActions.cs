/*
 * Turns a keyboard action code into navigation, checking, editing, scrolling or flyout work on the
 * explorer bar. Before the switch runs, KeyActionMappings is checked against CurrentState so that
 * only actions allowed in the present state go ahead. Most cases end any edit in progress first.
 * They then pick a target from ActivateableGroups, VisibleGroups or the flat
 * ActivateableGroupsAndItems list, assign it to ActiveGroup or ActiveItem, and bring its header or
 * item into view. The "AndCheck" variants also check state-button items and, for group moves,
 * clear CheckedItem unless the resolved check style is ExclusiveWithinGroup. The scroll cases move
 * ScrollPosition and then read UI element rectangles to choose what to activate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Text.RegularExpressions;
using System.Configuration;

using Infragistics.Shared;
using Infragistics.Shared.Serialization; //For ICodeDomSerializableEX
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public partial class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent,
                                                                                    Infragistics.Win.IImageListProvider,
                                                                                    System.ComponentModel.ISupportInitialize,
                                                                                    Infragistics.Shared.Serialization.ICodeDomSerializableEX,
                                                                                    Infragistics.Shared.Serialization.ICodeDomSerializable,
                                                                                    ISelectionManager, IItemContainer,
                                                                                    System.Configuration.IPersistComponentSettings,
											        Infragistics.Win.IValidatorClient,
											        Infragistics.Win.Touch.IGestureConsumer,
											        Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region PerformKeyAction

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">Supplements the ActionCode.</param>
		/// <param name="control">Supplements the ActionCode.</param>
		/// <returns>True if the action was performed.</returns>
		/// <remarks>
		/// <para class="body">Use this method to perform a UltraExplorerBarGroup navigation or UI action.</para>
		/// </remarks>
		public virtual bool PerformKeyAction(UltraExplorerBarAction actionCode, bool shift, bool control)
		{
			// Returned as-is at the end of the switch and when the mappings reject the action. The
			// two flyout-close cases return their own flag instead of this one.
			bool boolResult = false;

			#region Preparation

			// Ensure that the current UltraExplrorerBarState allows us to 
			//   perform the action requested. Some actions (i.e. GroupCheckbox actions) 
			//   depend on the current state being set for the UltraExplorerBar to work.
			//
			if (!this.KeyActionMappings.IsActionAllowed(actionCode, (long) this.CurrentState))
				return boolResult;

			// Shared by every case that asks for a neighbouring or boundary group
			// (NextVisibleGroup, PreviousVisibleGroup, FirstVisibleGroup, and so on). It is
			// declared outside the switch so that all switch sections use this one variable.
			UltraExplorerBarGroup group;
            // Read before any case runs. ClickActiveItem and CheckActiveItem test this snapshot
            // rather than reading ActiveItem again after ExitEditMode.
            UltraExplorerBarItem oldActiveItem = this.ActiveItem;

			#endregion //Preparation

			#region ActionCode
			// Every case below except EditActiveGroup, EditActiveItem and the two flyout-close
			// cases starts by calling ExitEditMode, so a rename in progress ends before the active
			// group or item changes. An action code with no matching case falls through to the
			// final return.
			switch(actionCode) 
			{
				#region ActivateAndCheckFirstCurrentlyVisibleGroupOrItem

				// All selection and checking is done by the helper.
				// ScrollPageUpThenActivateAndCheckFirstVisibleGroupOrItem reuses the same helper
				// after it scrolls.
				case UltraExplorerBarAction.ActivateAndCheckFirstCurrentlyVisibleGroupOrItem:
					this.ExitEditMode();
					this.ActivateAndCheckFirstCurrentlyVisibleGroupOrItem();
					break;

					#endregion //ActivateAndCheckFirstCurrentlyVisibleGroupOrItem


				#region ActivateAndCheckFirstItemInNextGroup
				// Uses NextVisibleGroup, a visible group that may not be activateable, while
				// ActivateLastItemInNextGroup uses NextActivateableGroup. Nothing happens unless
				// an item is already active, so pressing the key while only a group header is
				// active leaves the selection where it is.
				case UltraExplorerBarAction.ActivateAndCheckFirstItemInNextGroup:
				{
						this.ExitEditMode();
						group = this.NextVisibleGroup; 

					if (group != null && group.ActivateableItems.Count > 0 && this.ActiveItem != null)
					{
							// Takes the first activateable item, index 0, which skips items that
							// cannot be activated. If that item is a StateButton it becomes
							// checked as soon as it is activated.
							this.ActiveItem = group.ActivateableItems[0];

						if( ItemStyle.StateButton == this.ActiveItem.Settings.Style
                            || ItemStyle.StateButton == this.ActiveItem.Settings.Style)
						{
							ActiveItem.Checked = true;
						}
						//Expand the group
						if ( group != null && (group.Expanded == false) )
						{
							// The target group is expanded after its item is activated, so the
							// newly active item sits in an open group before it is scrolled into
							// view.
							group.Expanded = true;
						}
						if ( group != null && (group.Expanded == false) )
						{
							group.Expanded = true;
						}
                        if (ActiveItem.Settings.Style == ItemStyle.Button)
                        {
                            // Only Button-style items flag the visible-group list for a rebuild
                            // here. The same-group variant sets this flag no matter what the style
                            // is.
                            this.VisibleGroupsManager.VisibleGroupsDirty = true;
                        }
							//Ensure item in view
							this.ActiveItem.EnsureItemInView(true);
					}
					break;
			}
					#endregion //ActivateAndCheckFirstItemInNextGroup
					
				#region ActivateAndCheckFirstItemInSameGroup
				// Finds the target group in two steps. If ActiveGroup is set, it is used only when
				// at least one of its items resolves as Enabled. ActiveItem.Group is used only
				// when there is no ActiveGroup at all. When ActiveGroup is set but every item in
				// it is disabled, targetGroup stays null and the else-branch fallback is never
				// tried.
				case UltraExplorerBarAction.ActivateAndCheckFirstItemInSameGroup:
				{
						this.ExitEditMode();
						UltraExplorerBarGroup targetGroup = null;
						if (null != this.ActiveGroup)
						{
							UltraExplorerBarItemsCollection items = this.ActiveGroup.Items;

							if (null != items && items.Count > 0)
							{
								//Determine if Items in ActiveGroup are navigatable
								bool canNavigate = false; 
								// One enabled item is enough. For items [disabled, enabled,
								// disabled] the loop stops at the second item with canNavigate
								// true.
								foreach (UltraExplorerBarItem item in items)
								{
									//Ensure that item is Enabled
									if (item.SettingsResolved.Enabled)
									{
										canNavigate = true;
										break;
									}
								}

								//Set the target group equal to ActiveGroup if we can navigate.
								if (canNavigate)
									targetGroup = this.ActiveGroup;
							}
						}
						else if (null != this.ActiveItem 
			&& null != this.ActiveItem.Group 
			&& this.ActiveItem.Group.ActivateableItems.Count > 0)
							//Use Activeitem Group
							targetGroup = this.ActiveItem.Group;
						//End first else if

                        if (null != targetGroup && targetGroup.ActivateableItems.Count > 0)
						{
							// Unlike the last-item variant at the matching step, this case does
							// not expand the target group before it activates index 0.
							this.ActiveItem = targetGroup.ActivateableItems[0];
							if (null != this.ActiveItem)
							{
								if (ItemStyle.StateButton == this.ActiveItem.Settings.Style
                                    || ItemStyle.StateButton == this.ActiveItem.Settings.Style)
								{
									this.ActiveItem.Checked = true;
								}

                                // Set for every style here, whereas the next-group case sets it
                                // only for Button items.
                                this.VisibleGroupsManager.VisibleGroupsDirty = true;

								this.ActiveItem.EnsureItemInView(true);
							}
						}

						break;
				}
					#endregion //ActivateAndCheckFirstItemInSameGroup

					#region ActivateAndCheckFirstGroup
				// Activates the first activateable group. When the check style is anything other
				// than ExclusiveWithinGroup, the current check mark is cleared first, so only the
				// target group's own check state remains.
				case UltraExplorerBarAction.ActivateAndCheckFirstGroup:
				{
					this.ExitEditMode();
					//Does ExplorerBar contain one or more groups?
					if( this.ActivateableGroups.Count > 0 ) 
					{
						// Only for exclusive and sticky styles, move the checkmark from the item that's 
						// checked down to the item that's checked in the target group. Don't move it down 
						// for StateButtonCheckStyle.ExclusiveWithinGroup
						//
						if ( StateButtonCheckStyleResolved != StateButtonCheckStyle.ExclusiveWithinGroup 
							&& null != this.CheckedItem )
							this.CheckedItem.Checked = false;

						//Get the group to activate
						this.ActiveGroup = this.FirstActivateableGroup;

                        // The header is brought into view with true only when the assignment left
                        // a group active.
                        if ( null != this.ActiveGroup )
                            this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
					}
					break;
				}
					#endregion //ActivateAndCheckFirstGroup

					#region ActivateAndCheckLastCurrentlyVisibleGroupOrItem
				case UltraExplorerBarAction.ActivateAndCheckLastCurrentlyVisibleGroupOrItem:
					this.ExitEditMode();
					this.ActivateAndCheckLastCurrentlyVisibleGroupOrItem();
					break;
				#endregion //ActivateAndCheckLastCurrentlyVisibleGroupOrItem

					#region ActivateAndCheckLastGroup
				// Works like ActivateAndCheckFirstGroup, but its target is LastActivateableGroup.
				case UltraExplorerBarAction.ActivateAndCheckLastGroup:
				{
					this.ExitEditMode();
					//Does ExplorerBar contain one or more activateable groups?
					if( this.ActivateableGroups.Count > 0 ) 
					{
						// Only for exclusive and sticky styles, move the checkmark from the item that's 
						// checked down to the item that's checked in the target group. Don't move it down 
						// for StateButtonCheckStyle.ExclusiveWithinGroup
						//
						if ( StateButtonCheckStyleResolved != StateButtonCheckStyle.ExclusiveWithinGroup 
							&& null != this.CheckedItem )
							this.CheckedItem.Checked = false;

						//Get the Group to activate
						this.ActiveGroup = this.LastActivateableGroup;

                        // The last group can lie below the scrolled area, so its header is brought
                        // into view after activation.
                        if ( null != this.ActiveGroup )
                            this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
					}
					break;
				}
					#endregion //ActivateAndCheckLastGroup
					
					#region ActivateAndCheckLastItemInPreviousGroup
				// PreviousVisibleGroup is expanded before its activateable items are counted. A
				// previous group that has no activateable items is still expanded, even though no
				// item becomes active.
				case UltraExplorerBarAction.ActivateAndCheckLastItemInPreviousGroup:
				{
						this.ExitEditMode();
						// A visible group, not an activateable one, so a group that cannot itself
						// be activated can still supply an item.
						group = this.PreviousVisibleGroup; 
						if (group != null && group.Expanded == false)
						{
							group.Expanded = true;
						}

						if (group != null && group.ActivateableItems.Count > 0)
						{
							// Last activateable item: with four activateable items the index is 3.
							this.ActiveItem = group.ActivateableItems[group.ActivateableItems.Count - 1];
						
							if (this.ActiveItem != null)
							{
								// State-button items are checked as they are activated, the same
								// as in the next-group variant.
								if( ItemStyle.StateButton == ActiveItem.Settings.Style
                                    || ItemStyle.StateButton == this.ActiveItem.Settings.Style)
								{
									ActiveItem.Checked = true;
								}

                                // As in the next-group variant, only Button items flag the visible
                                // groups for a rebuild.
                                if (ActiveItem.Settings.Style == ItemStyle.Button)
                                {
                                    this.VisibleGroupsManager.VisibleGroupsDirty = true;
                                }

								//Ensure item in view
								ActiveItem.EnsureItemInView(false);
							}
						}
						break;
					}
					#endregion //ActivateAndCheckLastItemInPreviousGroup

					#region ActivateAndCheckLastItemInSameGroup
				// Resolves the target group the same way as ActivateAndCheckFirstItemInSameGroup:
				// first an ActiveGroup with an enabled item, and ActiveItem.Group only when no
				// group is active.
				case UltraExplorerBarAction.ActivateAndCheckLastItemInSameGroup:
				{
						this.ExitEditMode();
						UltraExplorerBarGroup targetGroup = null;
						if (null != this.ActiveGroup)
						{
							UltraExplorerBarItemsCollection items = this.ActiveGroup.Items;

							if (null != items && items.Count > 0)
							{
								//Determine if Items in ActiveGroup are navigatable
								bool canNavigate = false; 
								foreach (UltraExplorerBarItem item in items)
								{
									//Ensure that item is Enabled
									if (item.SettingsResolved.Enabled)
									{
										canNavigate = true;
										break;
									}
								}

								//Set the target group equal to ActiveGroup if we can navigate.
								if (canNavigate)
									targetGroup = this.ActiveGroup;
							}
						}
						else if (null != ActiveItem 
							&& null != this.ActiveItem.Group 
							&& this.ActiveItem.Group.ActivateableItems.Count > 0)
							//Use Activeitem Group
							targetGroup = this.ActiveItem.Group; 
						//End first else if

                        if (null != targetGroup && targetGroup.ActivateableItems.Count > 0)
						{
							// The target is expanded before activation, so the last item is shown
							// in an open group.
							if (targetGroup.Expanded == false)
							{
								targetGroup.Expanded = true;
							}

							// With five activateable items this activates index 4.
							this.ActiveItem = targetGroup.ActivateableItems[targetGroup.ActivateableItems.Count - 1];
							if (null != this.ActiveItem)
							{
								if (ItemStyle.StateButton == this.ActiveItem.Settings.Style
                                    || ItemStyle.StateButton == this.ActiveItem.Settings.Style) 
								{
									this.ActiveItem.Checked = true;
								}

                                // Set without regard to style, as in the first-item same-group
                                // case.
                                this.VisibleGroupsManager.VisibleGroupsDirty = true;

								this.ActiveItem.EnsureItemInView(false);
							}
						}

						break;
				}
					#endregion //ActivateAndCheckLastItemInSameGroup

					#region ActivateAndCheckNextGroupOrItem
				// Forward movement through groups and items that honours collapsed groups. There
				// are two stages. The first applies only when the active item sits in a collapsed
				// group: it either jumps to the next activateable group or expands the item's
				// group. The second walks either a group-only list or the flat group-and-item
				// list, depending on whether ActiveGroup is collapsed.
				case UltraExplorerBarAction.ActivateAndCheckNextGroupOrItem:
					{
						this.ExitEditMode();
	
						if (ActiveGroup != null || ActiveItem != null)
						{
							// Uses the activeItem field directly, not the ActiveItem property, for
							// the rest of this stage.
							if (this.IsActiveItemInCollapsedGroup)
							{
								// Index counts all items in the group, activateable or not. With
								// five items, the last is at 4. The branch is taken only when the
								// active item is at that last position.
								if (this.activeItem.Index == this.activeItem.Group.Items.Count - 1)
								{
									int groupIndex = -1;
									// Linear search for the item's group among activateable
									// groups. groupIndex stays -1 if that group is not
									// activateable, and then neither a move nor an expansion
									// happens.
									for( int i = 0; i < this.ActivateableGroups.Count; i++ )
									{
										if ( this.ActivateableGroups[i] == this.activeItem.Group )
										{
											groupIndex = i;
											break;
										}
									}

									if ( groupIndex > -1 )
									{
										// For activateable groups [A, B, C] with the item in B,
										// groupIndex is 1 and C becomes active. If the item is in
										// C, nothing follows, so C is expanded instead.
										if ( groupIndex < this.ActivateableGroups.Count - 1 )
										{
											this.ActiveGroup = this.ActivateableGroups[groupIndex + 1];
										}
										else
											this.activeItem.Group.Expanded = true;
									}

									// Leaves the whole switch. Once the last item of a collapsed
									// group has been handled, the flat-list walk below is skipped.
									break;
								}
								else
									this.activeItem.Group.Expanded = true;
							}

							// Second stage. It also runs after the collapsed-group branch has
							// expanded the item's group without breaking.
							int groupOrItemIndex = -1;

							//If the active group is collapsed, then ignore the items for movement
							if (ActiveGroup != null && ActiveGroup.ExpandedResolved == false)
							{
								// Filters the flat list down to groups. For [G1, i1, i2, G2, G3]
								// the list is [G1, G2, G3], so a collapsed active G1 at index 0
								// moves to G2.
								System.Collections.ArrayList groups = new System.Collections.ArrayList();
								foreach (object groupOrItem in this.ActivateableGroupsAndItems)
								{
									if (groupOrItem is UltraExplorerBarGroup)
										groups.Add(groupOrItem);
								}
								groupOrItemIndex = groups.IndexOf(this.ActiveGroup);

								//If the item is last group, then we cannot perform the action
								if (groupOrItemIndex > -1 && groupOrItemIndex < groups.Count - 1)
								{
									// Only for exclusive and sticky styles, move the checkmark from the item that's 
									// checked down to the item that's checked in the target group. Don't move it down 
									// for StateButtonCheckStyle.ExclusiveWithinGroup
									//
									if ( StateButtonCheckStyleResolved 
										!= StateButtonCheckStyle.ExclusiveWithinGroup 
										&& null != this.CheckedItem )
										this.CheckedItem.Checked = false;

									// The check mark was cleared above, before the new group is
									// assigned.
									this.ActiveGroup = groups[groupOrItemIndex + 1] as UltraExplorerBarGroup;

                                    if ( null != this.ActiveGroup )
                                        this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
								}

								// Breaks whether or not a move happened, so the flat-list branch
								// never runs for a collapsed active group.
								break;
							}
							else
							{
								// The active group is expanded, or only an item is active. The
								// step is one entry forward in the flat list. For [G1, i1, i2, G2]
								// with i1 active, the index is 1 and i2 becomes active. With i2
								// active, the index is 2 and G2 becomes active.
								groupOrItemIndex = -1;

								if (ActiveGroup != null)
									groupOrItemIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveGroup);
								else
									groupOrItemIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveItem);

								//If the item is last group or last item, then we cannot perform the action
								if (groupOrItemIndex > -1 && groupOrItemIndex < this.ActivateableGroupsAndItems.Count - 1)
								{
									//Check if this is a group object
									if ((this.ActivateableGroupsAndItems[groupOrItemIndex + 1]) is UltraExplorerBarGroup)
									{
										// Only for exclusive and sticky styles, move the checkmark from the item that's 
										// checked down to the item that's checked in the target group. Don't move it down 
										// for StateButtonCheckStyle.ExclusiveWithinGroup
										//
										if ( StateButtonCheckStyleResolved 
											!= StateButtonCheckStyle.ExclusiveWithinGroup 
											&& null != this.CheckedItem )
											this.CheckedItem.Checked = false;

										// A group entry clears CheckedItem under the same style
										// rule as the group-only branch, then the group becomes
										// active.
										this.ActiveGroup = this.ActivateableGroupsAndItems[groupOrItemIndex + 1] as UltraExplorerBarGroup;

                                        if ( null != this.ActiveGroup )
                                            this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
									}
										//Check if this is an Item object
									else if ((this.ActivateableGroupsAndItems[groupOrItemIndex + 1]) is UltraExplorerBarItem)
									{
										// An item entry does not clear CheckedItem first. It only
										// checks the new item when that item is a StateButton.
										this.ActiveItem = this.ActivateableGroupsAndItems[groupOrItemIndex + 1] as UltraExplorerBarItem;
									
										if (this.ActiveItem != null)
										{
											if( ItemStyle.StateButton == this.ActiveItem.Settings.Style
                                                || ItemStyle.StateButton == this.ActiveItem.Settings.Style)
											{
												//Set the item to checked (This will fire the AfterItemCheckChanged event)
												this.ActiveItem.Checked = true;
											}

											//Ensure item is in view
											this.ActiveItem.EnsureItemInView(false);
										}
									} 
									//End else if
								}
							}
						}
						break;
					}
					#endregion //ActivateAndCheckNextGroupOrItem

					#region ActivateAndCheckPreviousGroupOrItem
				// Backward counterpart of ActivateAndCheckNextGroupOrItem. Its first stage is
				// keyed on the active item being the first item of a collapsed group rather than
				// the last.
				case UltraExplorerBarAction.ActivateAndCheckPreviousGroupOrItem:
				{
						this.ExitEditMode();
	
						if (ActiveGroup != null || ActiveItem != null)
						{
							if (this.IsActiveItemInCollapsedGroup)
							{
								// An item at Index 0 whose group is activateable hands activation
								// to the group header and leaves the switch.
								if (this.activeItem.Index == 0 && this.activeItem.Group.IsActivateable)
								{
									//If the active item is the first item of the group and the group is activatable then activate the group
										this.ActiveGroup = this.activeItem.Group;
										// Exits the whole switch, so the walks below are skipped.
										break;
								}
								else
								{
									//it's not the first item of the group so expand the group (regardless of whether it is activatable or not)
									//Blue Triangle Note:This item model still opens collapsed groups in readonly circumstances or when 
									// an inactive item is focused
									if (this.activeItem.Index > 0)
										this.activeItem.Group.Expanded = true; 
								}
							}

							// Second stage. When a group is active, the code first looks for a
							// collapsed previous group to move to. If there is none, it falls
							// through to the flat-list walk.
							int groupOrItemIndex = -1;

							//If the active group is collapsed, then ignore the items for movement
							if (ActiveGroup != null)
							{
								// A group-only list, built the same way as in the forward case, is
								// used to find the group immediately before ActiveGroup.
								System.Collections.ArrayList groups = new System.Collections.ArrayList();
								foreach (object groupOrItem in this.ActivateableGroupsAndItems)
								{
									if (groupOrItem is UltraExplorerBarGroup)
										groups.Add(groupOrItem);
								}
								groupOrItemIndex = groups.IndexOf(this.ActiveGroup);

								//If the item is not the first group, then we can perform the action
								if (groupOrItemIndex > 0)
								{
									UltraExplorerBarGroup previousGroup = groups[groupOrItemIndex - 1] as UltraExplorerBarGroup;
									// Only a collapsed previous group is activated here. If it is
									// expanded, control goes on to the flat walk, where the entry
									// just before the active group is taken. For [G1, i1, i2, G2]
									// with G2 active and G1 expanded, this gives i2.
									if (previousGroup.ExpandedResolved == false)
									{
										// Only for exclusive and sticky styles, move the checkmark from the item that's 
										// checked down to the item that's checked in the target group. Don't move it down 
										// for StateButtonCheckStyle.ExclusiveWithinGroup
										//
										if ( StateButtonCheckStyleResolved 
											!= StateButtonCheckStyle.ExclusiveWithinGroup 
											&& null != this.CheckedItem )
											this.CheckedItem.Checked = false;

										this.ActiveGroup = previousGroup;

										// The header of the group just activated is brought into
										// view.
										if( null != this.ActiveGroup )
											this.ActiveGroup.InternalEnsureGroupHeaderInView( true );

										//This break statement exits the case statement
										break;
									}
								}
							}

							{
								// Starts again at -1 so that the index from the group-only list is
								// not reused against the flat list.
								groupOrItemIndex = -1;
								
								if (this.ActiveGroup != null)
									groupOrItemIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveGroup);
								else
									groupOrItemIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveItem);

								//If the item is not the first group or first item, then we can perform the action
								if (groupOrItemIndex > -1 && groupOrItemIndex > 0)
								{
									//Check if this is a group object
									if ((this.ActivateableGroupsAndItems[groupOrItemIndex - 1]) is UltraExplorerBarGroup)
									{
										// Only for exclusive and sticky styles, move the checkmark from the item that's 
										// checked down to the item that's checked in the target group. Don't move it down 
										// for StateButtonCheckStyle.ExclusiveWithinGroup
										//
										if ( StateButtonCheckStyleResolved 
											!= StateButtonCheckStyle.ExclusiveWithinGroup 
											&& null != this.CheckedItem )
											this.CheckedItem.Checked = false;

										// Entering a previous group by its header clears the check
										// mark under the same style rule used for forward moves.
										this.ActiveGroup = this.ActivateableGroupsAndItems[groupOrItemIndex - 1] as UltraExplorerBarGroup;

                                        if ( null != this.ActiveGroup )
                                            this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
									}
										//Check if this is an Item object
									else if ((this.ActivateableGroupsAndItems[groupOrItemIndex - 1]) is UltraExplorerBarItem)
									{
										// The item becomes active and, if it is a StateButton,
										// checked, without clearing CheckedItem first.
										this.ActiveItem = this.ActivateableGroupsAndItems[groupOrItemIndex - 1] as UltraExplorerBarItem;
									
										if (this.ActiveItem != null)
										{
											if( ItemStyle.StateButton == this.ActiveItem.Settings.Style
                                                || ItemStyle.StateButton == this.ActiveItem.Settings.Style)
											{
												//Set the item to checked (This will fire the AfterItemCheckChanged event)
												this.ActiveItem.Checked = true;
											}

											//Ensure item in view
											this.ActiveItem.EnsureItemInView(true);
										}
									}
									//End else if
								}
							}
						//End if
						}
						break;
					}
					#endregion //ActivateAndCheckPreviousGroupOrItem

					#region ActiveFirstGroup
				// Plain activation of the first activateable group. Unlike
				// ActivateAndCheckFirstGroup, CheckedItem is left unchanged.
				case UltraExplorerBarAction.ActivateFirstGroup:
				{
						this.ExitEditMode();
						group = this.FirstActivateableGroup;
						if (null != group)
						{
							this.ActiveGroup = group;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}

						break;
				}
					#endregion //ActiveFirstGroup

					#region ActivateFirstItemInActiveGroup
				// Takes the first activateable item of ActiveGroup without expanding or checking
				// anything. Nothing happens when no group is active.
				case UltraExplorerBarAction.ActivateFirstItemInActiveGroup:
				{
						this.ExitEditMode();
						if (this.ActiveGroup != null 
							&& this.ActiveGroup.ActivateableItems.Count > 0)
						{
							this.ActiveItem = this.ActiveGroup.ActivateableItems[0];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}

						break;
					}
					#endregion //ActivateFirstItemInActiveGroup

					#region ActivateFirstItemInFirstGroup
				// Uses FirstVisibleGroup, which may itself not be activateable, and activates its
				// first activateable item.
				case UltraExplorerBarAction.ActivateFirstItemInFirstGroup:
					{
						this.ExitEditMode();
						group = this.FirstVisibleGroup; 
						if (group != null && group.ActivateableItems.Count > 0)
						{
							this.ActiveItem = group.ActivateableItems[0];
							if (this.ActiveItem != null)
								this.ActiveItem.EnsureItemInView(false);
						}

						break;
					}
					#endregion //ActivateFirstItemInFirstGroup

					#region ActivateFirstItemInNextGroup
				// NextVisibleGroup's first activateable item becomes active. Nothing happens if
				// that group has none.
				case UltraExplorerBarAction.ActivateFirstItemInNextGroup:
				{
						this.ExitEditMode();
						group = this.NextVisibleGroup; 
						if (group != null && group.ActivateableItems.Count > 0)
						{
							this.ActiveItem = group.ActivateableItems[0];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}

						break;
					}
					#endregion //ActivateFirstItemInNextGroup

					#region ActivateFirstItemInPreviousGroup
				// PreviousVisibleGroup's first activateable item becomes active. Nothing happens
				// if that group has none.
				case UltraExplorerBarAction.ActivateFirstItemInPreviousGroup:
				{
						this.ExitEditMode();
						group = this.PreviousVisibleGroup; 
						if (group != null && group.ActivateableItems.Count > 0)
						{
							this.ActiveItem = group.ActivateableItems[0];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}

						break;
					}
					#endregion //ActivateFirstItemInPreviousGroup

					#region ActivateFirstItemInSameGroup
				// Resolves only from ActiveItem.Group, so this does nothing while only a group
				// header is active.
				case UltraExplorerBarAction.ActivateFirstItemInSameGroup:
				{
						this.ExitEditMode();

						if (null != this.ActiveItem
							&& null != this.ActiveItem.Group 
							&& this.ActiveItem.Group.ActivateableItems.Count > 0)
						{
							this.ActiveItem = this.ActiveItem.Group.ActivateableItems[0];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}

						break;
					}
					#endregion //ActivateFirstItemInSameGroup

					#region ActivateGroupContainingActiveItem
				// The active item's group is taken only if it can be activated. Otherwise the item
				// stays active.
				case UltraExplorerBarAction.ActivateGroupContainingActiveItem:
				{
						this.ExitEditMode();

						if (null != this.ActiveItem 
							&& null != this.ActiveItem.Group 
                            && this.ActiveItem.Group.IsActivateable)
						{
							this.ActiveGroup = this.ActiveItem.Group;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}

						break;
					}
					#endregion //ActivateGroupContainingActiveItem

					#region ActivateLastGroup
				// Activates LastActivateableGroup without touching check state.
				case UltraExplorerBarAction.ActivateLastGroup:
				{
						this.ExitEditMode();
						//Does ExplorerBar contain one or more activateable groups?
						if( this.ActivateableGroups.Count > 0 ) 
						{
							//Get the group to activate
							this.ActiveGroup = this.LastActivateableGroup;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}

						break;
					}
					#endregion //ActivateLastGroup

					#region ActivateLastItemInActiveGroup
				// Takes index Count - 1 of ActiveGroup's activateable items, for example index 2
				// of three.
				case UltraExplorerBarAction.ActivateLastItemInActiveGroup:
				{
						this.ExitEditMode();
						if (this.ActiveGroup != null 
							&& this.ActiveGroup.ActivateableItems.Count > 0)
						{
							this.ActiveItem = this.ActiveGroup.ActivateableItems[this.ActiveGroup.ActivateableItems.Count - 1];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
						break;
					}
					#endregion //ActivateLastItemInActiveGroup

					#region ActivateLastItemInLastGroup
				// LastVisibleGroup may not be activateable. Its last activateable item is used.
				case UltraExplorerBarAction.ActivateLastItemInLastGroup:
				{
						this.ExitEditMode();
						group = this.LastVisibleGroup;
						if (null != group && group.ActivateableItems.Count > 0)
						{
							this.ActiveItem = group.ActivateableItems[group.ActivateableItems.Count - 1];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
						break;
					
					}
					#endregion //ActivateLastItemInLastGroup

					#region ActivateLastItemInNextGroup
				// Unlike the first-item-in-next-group case, this uses NextActivateableGroup, so
				// the group passed to must be activateable.
				case UltraExplorerBarAction.ActivateLastItemInNextGroup:
				{
						this.ExitEditMode();
						group = this.NextActivateableGroup; 
						if (group != null && group.ActivateableItems.Count > 0)
						{
							this.ActiveItem = group.ActivateableItems[group.ActivateableItems.Count - 1];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
						break;
					}
					#endregion //ActivateLastItemInNextGroup

					#region ActivateLastItemInPreviousGroup
				// PreviousVisibleGroup's last activateable item becomes active, with no expansion.
				case UltraExplorerBarAction.ActivateLastItemInPreviousGroup:
				{
						this.ExitEditMode();
						group = this.PreviousVisibleGroup; 
						if (group != null && group.ActivateableItems.Count > 0)
						{
							this.ActiveItem = group.ActivateableItems[group.ActivateableItems.Count - 1];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
						break;
					}
					#endregion //ActivateLastItemInPreviousGroup

					#region ActivateLastItemInSameGroup
				// Prefers ActiveGroup and falls back to the active item's group. Unlike the
				// "AndCheck" variant, no Enabled scan is done, so any group with activateable
				// items qualifies.
				case UltraExplorerBarAction.ActivateLastItemInSameGroup:
				{
						this.ExitEditMode();

						if (null != this.ActiveGroup 
							&& this.ActiveGroup.ActivateableItems.Count > 0)
						{
							this.ActiveItem = this.ActiveGroup.ActivateableItems[this.ActiveGroup.ActivateableItems.Count - 1];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
						else if (null != this.ActiveItem
							&& null != this.ActiveItem.Group 
							&& this.ActiveItem.Group.ActivateableItems.Count > 0)
						{
							// Count is read from the same group that is indexed. With four
							// activateable items, index 3 is chosen.
							this.ActiveItem = this.ActiveItem.Group.ActivateableItems[this.ActiveItem.Group.ActivateableItems.Count - 1];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
						break;
					}
					#endregion //ActivateLastItemInSameGroup

					#region ActivateNextGroup
				// Activates NextActivateableGroup and brings its header into view. The last group
				// stays active when there is no next one.
				case UltraExplorerBarAction.ActivateNextGroup:
				{
						this.ExitEditMode();
						group = this.NextActivateableGroup;
						if (null != group)
						{
							this.ActiveGroup = group;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
						break;
					}
					#endregion //ActivateNextGroup

					#region ActivateNextGroupOrItem
				// Flat-list step forward with no collapsed-group handling and no checking. For
				// [G1, i1, G2] with G1 active, the index is 0 and i1 becomes active.
				case UltraExplorerBarAction.ActivateNextGroupOrItem:
				{
						this.ExitEditMode();
	
						if (ActiveGroup != null || ActiveItem != null)
						{
							int groupOrItemIndex = -1;

							if (ActiveGroup != null)
								groupOrItemIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveGroup);
							else
								groupOrItemIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveItem);

							//If the item is last group or last item, then we cannot perform the action
							if (groupOrItemIndex > -1 && groupOrItemIndex < this.ActivateableGroupsAndItems.Count - 1)
							{
								//Check if this is a group object
								if ((this.ActivateableGroupsAndItems[groupOrItemIndex + 1]) is UltraExplorerBarGroup)
								{
									this.ActiveGroup = this.ActivateableGroupsAndItems[groupOrItemIndex + 1] as UltraExplorerBarGroup;
									if ( null != this.ActiveGroup )
										this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
								}
									//Check if this is an Item object
								else if ((this.ActivateableGroupsAndItems[groupOrItemIndex + 1]) is UltraExplorerBarItem)
								{
									this.ActiveItem = this.ActivateableGroupsAndItems[groupOrItemIndex + 1] as UltraExplorerBarItem;

									if (null != this.ActiveItem)
										//Ensure item in view
										this.ActiveItem.EnsureItemInView(false);
								} 
								//End else if
							//End if
							}
						}
						break;
					}
					#endregion //ActivateNextGroupOrItem

					#region ActivateNextItem
				// ActivateableIndex is the active item's position among its group's activateable
				// items. With five activateable items, index 2 moves to 3, while index 4 fails the
				// bound and nothing happens.
				case UltraExplorerBarAction.ActivateNextItem:
				{
						this.ExitEditMode();
						if (null != this.ActiveItem
							&& this.ActiveItem.ActivateableIndex < this.ActiveItem.Group.ActivateableItems.Count - 1)
						{
							this.ActiveItem = this.ActiveItem.Group.ActivateableItems[this.ActiveItem.ActivateableIndex + 1];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
						break;
					}
					#endregion //ActivateNextItem

					#region ActivatePreviousGroup
				// When the navigation-pane quick-customize button is active, moving back goes to
				// the last activateable group. In that branch the header is not brought into view.
				case UltraExplorerBarAction.ActivatePreviousGroup:
                    this.ExitEditMode();
                    if (this.IsOutlookNavigationPaneStyle && this.IsQuickCustomizeButtonActive)
                    {
                        this.ActiveGroup = this.LastActivateableGroup;
                    } 
                    else
                    {
						// In every other case this goes to the previous activateable group, and
						// the first group stays active when there is none.
						group = this.PreviousActivateableGroup;
                        if (null != group)
                        {
                            this.ActiveGroup = group;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
                        }
                    }
                    break;
					#endregion //ActivatePreviousGroup

					#region ActivatePreviousGroupOrItem
				// Flat-list step backward with no collapsed-group handling and no checking. For
				// [G1, i1, G2] with G2 active, the index is 2 and i1 becomes active.
				case UltraExplorerBarAction.ActivatePreviousGroupOrItem:
				{
						this.ExitEditMode();
	
						if (ActiveGroup != null || ActiveItem != null)
						{
							int groupOrItemIndex = -1;

							if (ActiveGroup != null)
								groupOrItemIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveGroup);
							else
								groupOrItemIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveItem);

							//If the item is the first group or first item, then we cannot perform the action
							if (groupOrItemIndex > -1 && groupOrItemIndex > 0)
							{
								//Check if this is a group object
								if ((this.ActivateableGroupsAndItems[groupOrItemIndex - 1]) is UltraExplorerBarGroup)
								{
									this.ActiveGroup = this.ActivateableGroupsAndItems[groupOrItemIndex - 1] as UltraExplorerBarGroup;
                                    if ( null != this.ActiveGroup )
                                        this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
								}
									//Check if this is an Item object
								else if ((this.ActivateableGroupsAndItems[groupOrItemIndex - 1]) is UltraExplorerBarItem)
								{
									this.ActiveItem = this.ActivateableGroupsAndItems[groupOrItemIndex - 1] as UltraExplorerBarItem;

									if (null != this.ActiveItem)
										//Ensure item in view
										this.ActiveItem.EnsureItemInView(false);
								}
								//End else if
							}
						}
						break;
					}
					#endregion //ActivatePreviousGroupOrItem

					#region ActivatePreviousItem
				// Moves to ActivateableIndex - 1 within the same group. An item already at
				// activateable index 0 stays active.
				case UltraExplorerBarAction.ActivatePreviousItem:
				{
						this.ExitEditMode();
						if (null != this.ActiveItem
							&& this.ActiveItem.ActivateableIndex > 0)
						{
							this.ActiveItem = this.ActiveItem.Group.ActivateableItems[this.ActiveItem.ActivateableIndex - 1];
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
						break;
					}
					#endregion //ActivatePreviousItem

                #region ActivateQuickCustomizeButton
                // Only sets the flag. ActivatePreviousGroup reads it to decide whether to jump to
                // the last group.
                case UltraExplorerBarAction.ActivateQuickCustomizeButton:
                    this.ExitEditMode();
                    this.IsQuickCustomizeButtonActive = true;
                    break;
                #endregion //ActivateQuickCustomizeButton

					#region ActivateFirstGroupOrItem

				// Reads FirstActivateableGroupOrItem once as a group and once as an item. At most
				// one of the casts is non-null, which decides whether a header or an item becomes
				// active.
				case UltraExplorerBarAction.ActivateFirstGroupOrItem:
					this.ExitEditMode();

					if ( this.ActivateableGroupsAndItems.Count > 0 )
					{
						UltraExplorerBarGroup firstGroup = this.ActivateableGroupsAndItems.FirstActivateableGroupOrItem as UltraExplorerBarGroup;
						UltraExplorerBarItem firstItem = this.ActivateableGroupsAndItems.FirstActivateableGroupOrItem as UltraExplorerBarItem;

						if (null != firstGroup)
						{
							this.ActiveGroup = firstGroup;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
						else if (null != firstItem)
						{
							this.ActiveItem = firstItem;
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
					}

					break;

					#endregion //ActivateFirstGroupOrItem

					#region ActivateLastGroupOrItem

				// Mirrors ActivateFirstGroupOrItem using LastActivateableGroupOrItem.
				case UltraExplorerBarAction.ActivateLastGroupOrItem:
					this.ExitEditMode();

					if ( this.ActivateableGroupsAndItems.Count > 0 )
					{
						UltraExplorerBarGroup lastGroup = this.ActivateableGroupsAndItems.LastActivateableGroupOrItem as UltraExplorerBarGroup;
						UltraExplorerBarItem lastItem = this.ActivateableGroupsAndItems.LastActivateableGroupOrItem as UltraExplorerBarItem;

						if (null != lastGroup)
						{
							this.ActiveGroup = lastGroup;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
						else if (null != lastItem)
						{
							this.ActiveItem = lastItem;
							if (null != this.ActiveItem)
								this.ActiveItem.EnsureItemInView(false);
						}
					}

					break;

					#endregion //ActivateLastGroupOrItem

					#region ActivateFirstCurrentlyVisibleGroupOrItem

				// The target is already on screen, so no scroll-into-view call is made, and
				// nothing is checked. The "AndCheck" helper is used for that instead.
				case UltraExplorerBarAction.ActivateFirstCurrentlyVisibleGroupOrItem:
					this.ExitEditMode();

					object firstVisibleGroupOrItem = this.FirstCurrentlyVisibleActivateableGroupOrItem;

					if ( null != firstVisibleGroupOrItem )
					{
						if ( firstVisibleGroupOrItem is UltraExplorerBarGroup )
							this.ActiveGroup = firstVisibleGroupOrItem as UltraExplorerBarGroup;
						else
							this.ActiveItem = firstVisibleGroupOrItem as UltraExplorerBarItem;
					}

					break;

					#endregion //ActivateFirstCurrentlyVisibleGroupOrItem

					#region ActivateLastCurrentlyVisibleGroupOrItem

				// Mirrors the first-visible case using
				// LastCurrentlyVisibleActivateableGroupOrItem.
				case UltraExplorerBarAction.ActivateLastCurrentlyVisibleGroupOrItem:
					this.ExitEditMode();

					object lastVisibleGroupOrItem = this.LastCurrentlyVisibleActivateableGroupOrItem;

					if ( null != lastVisibleGroupOrItem )
					{
						if ( lastVisibleGroupOrItem is UltraExplorerBarGroup )
							this.ActiveGroup = lastVisibleGroupOrItem as UltraExplorerBarGroup;
						else
							this.ActiveItem = lastVisibleGroupOrItem as UltraExplorerBarItem;
					}

					break;

					#endregion //ActivateLastCurrentlyVisibleGroupOrItem

					#region TabNextFromActiveGroupOrItem

				// The tab target comes from GetTargetForTabNextFromActiveGroupOrItem. A null
				// result leaves the selection as it is. The two type tests are independent ifs,
				// and at most one matches a given object.
				case UltraExplorerBarAction.TabNextFromActiveGroupOrItem:
				{
						this.ExitEditMode();

						object tabNext = this.GetTargetForTabNextFromActiveGroupOrItem();

						if (null != tabNext)
						{
							if (tabNext is UltraExplorerBarGroup)
							{
								UltraExplorerBarGroup tabNextGroup = tabNext as UltraExplorerBarGroup;
								if (null != tabNextGroup)
								{
									this.ActiveGroup = tabNextGroup;
									if ( null != this.ActiveGroup )
										this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
								}
							}

							if (tabNext is UltraExplorerBarItem)
							{
								UltraExplorerBarItem tabNextItem = tabNext as UltraExplorerBarItem;
								if (null != tabNextItem)
								{
									this.ActiveItem = tabNextItem;
									if (null != this.ActiveItem)
										this.ActiveItem.EnsureItemInView(false);
								}
							}
						}

						break;
					}

					#endregion //TabNextFromActiveGroupOrItem

					#region TabPreviousFromActiveGroupOrItem

				// Backward counterpart that uses GetTargetForTabPreviousFromActiveGroupOrItem.
				// Groups get their header brought into view, and items get
				// EnsureItemInView(false).
				case UltraExplorerBarAction.TabPreviousFromActiveGroupOrItem:
				{
						this.ExitEditMode();

						object tabPrevious = this.GetTargetForTabPreviousFromActiveGroupOrItem();

						if (null != tabPrevious)
						{
							if (tabPrevious is UltraExplorerBarGroup)
							{
								UltraExplorerBarGroup tabPrevGroup = tabPrevious as UltraExplorerBarGroup;
								if (null != tabPrevGroup)
								{
									this.ActiveGroup = tabPrevGroup;
									if ( null != this.ActiveGroup )
										this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
								}
							}

							if (tabPrevious is UltraExplorerBarItem)
							{
								UltraExplorerBarItem tabPrevItem = tabPrevious as UltraExplorerBarItem;
								if (null != tabPrevItem)
								{
									this.ActiveItem = tabPrevItem;
									if (null != this.ActiveItem)
										this.ActiveItem.EnsureItemInView(false);
								}
							}
						}

						break;
					}

					#endregion //TabPreviousFromActiveGroupOrItem

					#region ClickActiveGroup

				// In styles with expandable groups a click toggles Expanded. In other styles it
				// selects the group if it is not already selected. GroupClick fires in both
				// branches, even when nothing changed.
				case UltraExplorerBarAction.ClickActiveGroup:
					{
						this.ExitEditMode();

						if ( null != this.ActiveGroup )
						{
							if ( this.CurrentStyleSupportsExpandableGroups )
								this.ActiveGroup.Expanded = ! this.ActiveGroup.Expanded;
							else
							{
								if ( ! this.ActiveGroup.Selected )
								{
									// Invoke the same code that the group does in OnMouseDown.
									//
									this.ActiveGroup.Selected = true;
									// Dirtying and then verifying the main element's children
									// rebuilds the child element layout right away for the newly
									// selected group.
									UIElement mainElement = this.UIElement;
									if ( null != mainElement )
									{
										mainElement.DirtyChildElements();
										mainElement.VerifyChildElements();
									}
								}
							}

							FireEvent( UltraExplorerBarEventIds.GroupClick, new GroupEventArgs( this.ActiveGroup ) );
						}

						break;
					}

					#endregion //ClickActiveGroup

					#region ClickActiveItem

				// The style test uses the snapshot taken before the switch, while the event
				// arguments carry the current ActiveItem. StateButton items fire no ItemClick from
				// this action.
				case UltraExplorerBarAction.ClickActiveItem:
				{
						this.ExitEditMode();

						if ( null != oldActiveItem )
						{
							bool isStateButton = oldActiveItem.SettingsResolved.Style == ItemStyle.StateButton;
							
							if ( ! isStateButton)
								this.FireEvent( UltraExplorerBarEventIds.ItemClick, new ItemEventArgs(ActiveItem) );
						}

						break;
					}

					#endregion //ClickActiveItem

					#region CheckActiveItem

				// Only an unchecked StateButton item is changed. An item that is already checked
				// is left alone, so its Checked setter is not called again.
				case UltraExplorerBarAction.CheckActiveItem:
					this.ExitEditMode();

                    if (null != oldActiveItem && oldActiveItem.SettingsResolved.Style == ItemStyle.StateButton
                        && ! oldActiveItem.Checked)
						oldActiveItem.Checked = true;

					break;

					#endregion //CheckActiveItem

					#region EditActiveGroup

				// Does not call ExitEditMode. The header is brought into view before Rename starts
				// editing the group.
				case UltraExplorerBarAction.EditActiveGroup:
					if ( null != this.ActiveGroup )
					{
						this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						this.ActiveGroup.Rename();
					}

					break;

					#endregion //EditActiveGroup

					#region EditActiveItem

				// Same order as for groups: the item is made visible first, then Rename is called.
				case UltraExplorerBarAction.EditActiveItem:

					if ( null != this.ActiveItem )
					{
						this.ActiveItem.EnsureItemInView( false );
						this.ActiveItem.Rename();
					}

					break;

					#endregion //EditActiveItem

					#region ExitEditMode

				case UltraExplorerBarAction.ExitEditMode:

					this.ExitEditMode();

					break;

					#endregion //ExitEditMode

					#region ScrollPageDown

				// With expandable groups and group scrolling needed, the view scrolls down one
				// group-area height and then activates something near the bottom edge. Other
				// styles scroll the list inside the active group, or inside the active item's
				// group, by a large increment.
				case UltraExplorerBarAction.ScrollPageDown:
					this.ExitEditMode();

					if ( this.CurrentStyleSupportsExpandableGroups && this.IsGroupScrollingRequired )
					{
						if ( null != this.UIElement )
						{
							GroupAreaUIElement groupAreaElem = this.UIElement.GetDescendant(typeof( GroupAreaUIElement )) as GroupAreaUIElement;
							if ( null != groupAreaElem )
							{
								// Calling ResetScrollbarMetrics() method will make sure that the new
								// ScrollPosition we are going to set is valid and within range.
								//
								this.ResetScrollbarMetrics( );

								// For a group area 300 high with ScrollPosition 120, the new
								// position is 420.
								this.ScrollPosition += groupAreaElem.RectInsideBorders.Height;
								// Update forces pending painting to finish before the element
								// rectangles are read below.
								this.Update( );
				
								GroupUIElement groupElem = null;
								ItemUIElement itemElem = null;

								// Groups are walked from the bottom up, so the lowest group on
								// screen is considered first.
								for ( int i = groupAreaElem.ChildElements.Count - 1; i > -1 ; i-- )
								{
									groupElem = groupAreaElem.ChildElements[i] as GroupUIElement;
									itemElem = null;

									if ( null != groupElem )
									{
										ItemAreaInnerUIElement itemAreaElem = groupElem.GetDescendant(typeof( ItemAreaInnerUIElement )) as ItemAreaInnerUIElement;
										if ( null != itemAreaElem )
										{
											// Items are also walked bottom-up, so the first match
											// is the lowest activateable item in the group.
											for ( int j = itemAreaElem.ChildElements.Count - 1; j > -1 ; j-- )
											{
												if ( itemAreaElem.ChildElements[j] is ItemUIElement )
												{
													ItemUIElement j_ItemElem = itemAreaElem.ChildElements[j] as ItemUIElement;
													if ( null != j_ItemElem && j_ItemElem.Item.IsActivateable )
													{
														// The item must end at or above the group area's
														// bottom. With the area bottom at 400, an item
														// ending at 410 is skipped.
														if ( j_ItemElem.Rect.Bottom <= groupAreaElem.Rect.Bottom )
														{
															itemElem = j_ItemElem;
															break;
														}
													}
												}
											}
										}
									}

									// A group with no qualifying item falls back to its own
									// header.
									if ( null == itemElem )
									{
										// If the group can't be activated or its header is not in view, then skip to next group.
										//
										if ( null == groupElem || ! groupElem.Group.IsActivateable || groupElem.Rect.Top + groupElem.Group.HeaderHeight >= groupAreaElem.Rect.Bottom )
											continue;

										// Reached only when the header fits. For an area bottom of
										// 400, a group at top 380 with a 24-pixel header reaches
										// 404 and is skipped.
										this.ActiveGroup = groupElem.Group;
										break;
									}
									else
									{
										// A fully visible item takes priority over its group's
										// header.
										this.ActiveItem = itemElem.Item;
										break;
									}
								}
							}
						}
					}
					else
					{
						// Listbar-style fallback: the active group, or else the active item's
						// group, scrolls its own content by a large increment.
						UltraExplorerBarGroup grp = this.ActiveGroup;
						if ( null == grp && null != this.ActiveItem )
							grp = this.ActiveItem.Group;

						if ( null != grp )
							grp.DoVerticalScroll_Listbar( ScrollEventType.LargeIncrement );
					}

					break;

					#endregion //ScrollPageDown

					#region ScrollPageDownThenActivateAndCheckLastVisibleGroupOrItem

				// This case is gated by CurrentStyleSupportsScrollableGroups rather than the
				// expandable-groups flag. It ends by activating and checking the last currently
				// visible group or item.
				case UltraExplorerBarAction.ScrollPageDownThenActivateAndCheckLastVisibleGroupOrItem:
					this.ExitEditMode();

					if (this.CurrentStyleSupportsScrollableGroups)
					{
						if ( this.IsGroupScrollingRequired && null != this.UIElement )
						{
							GroupAreaUIElement groupAreaElem = this.UIElement.GetDescendant(typeof( GroupAreaUIElement )) as GroupAreaUIElement;
							if ( null != groupAreaElem )
							{
								// If the last visible group is completely in view, then return.
								//    
								if ( this.VisibleGroups.Count > 0 )
								{
									// If the last visible group's element already ends inside the
									// group area, there is nothing more to scroll and the case
									// exits with the selection unchanged.
									UltraExplorerBarGroup lastVisibleGroup = this.VisibleGroups[this.VisibleGroups.Count - 1];
									if ( null != lastVisibleGroup && null != lastVisibleGroup.UIElement
										&& lastVisibleGroup.UIElement.RectInsideBorders.Bottom <= groupAreaElem.RectInsideBorders.Bottom )
										break;
								}

								// Calling ResetScrollbarMetrics() method will make sure that the new
								// ScrollPosition we are going to set is valid and within range.
								//
								this.ResetScrollbarMetrics( );

								// Same page step as ScrollPageDown: the inner height of the group
								// area.
								this.ScrollPosition += groupAreaElem.RectInsideBorders.Height;
								this.Update( );
				
								// Runs after Update, so the helper reads the scrolled layout.
								this.ActivateAndCheckLastCurrentlyVisibleGroupOrItem( );
							}
						}
					}
					else
					{
						// Listbar fallback, the same as in ScrollPageDown.
						UltraExplorerBarGroup grp = this.ActiveGroup;
						if ( null == grp && null != this.ActiveItem )
							grp = this.ActiveItem.Group;

						if ( null != grp )
							grp.DoVerticalScroll_Listbar( ScrollEventType.LargeIncrement );
					}
					break;

					#endregion //ScrollPageDownThenActivateAndCheckLastVisibleGroupOrItem

					#region ScrollPageUp

				// Mirror of ScrollPageDown that scans top-down after scrolling up one group-area
				// height. A group whose top lies strictly below the area top is activated ahead of
				// any of its items.
				case UltraExplorerBarAction.ScrollPageUp:
					this.ExitEditMode();

					if ( this.CurrentStyleSupportsExpandableGroups && this.IsGroupScrollingRequired )
					{
						if ( null != this.UIElement )
						{
							GroupAreaUIElement groupAreaElem = this.UIElement.GetDescendant(typeof( GroupAreaUIElement )) as GroupAreaUIElement;
							if ( null != groupAreaElem )
							{
								// Calling ResetScrollbarMetrics() method will make sure that the new
								// ScrollPosition we are going to set is valid and within range.
								//
								this.ResetScrollbarMetrics( );

								// For a height of 300 and ScrollPosition 420, the new position is
								// 120.
								this.ScrollPosition -= groupAreaElem.RectInsideBorders.Height;
								this.Update( );
				
								GroupUIElement groupElem = null;
								ItemUIElement itemElem = null;

								// Groups are walked from the top, so the highest qualifying target
								// wins.
								for ( int i = 0; i < groupAreaElem.ChildElements.Count; i++ )
								{
									groupElem = groupAreaElem.ChildElements[i] as GroupUIElement;
									itemElem = null;

									if ( null != groupElem )
									{
										// The comparison is strict, so a group whose top is
										// exactly on the area top does not qualify. The search
										// then moves on to its items.
										if( groupElem.Group.IsActivateable && groupElem.Rect.Top > groupAreaElem.Rect.Top )
										{
											this.ActiveGroup = groupElem.Group;
											break;
										}

										ItemAreaInnerUIElement itemAreaElem = groupElem.GetDescendant(typeof( ItemAreaInnerUIElement )) as ItemAreaInnerUIElement;
										if ( null != itemAreaElem )
										{
											// The first activateable item below the area top is
											// chosen.
											for ( int j = 0; j < itemAreaElem.ChildElements.Count; j++ )
											{
												if ( itemAreaElem.ChildElements[j] is ItemUIElement )
												{
													ItemUIElement j_ItemElem = itemAreaElem.ChildElements[j] as ItemUIElement;
													if ( null != j_ItemElem && j_ItemElem.Item.IsActivateable )
													{
														if ( j_ItemElem.Rect.Top > groupAreaElem.Rect.Top )
														{
															itemElem = j_ItemElem;
															break;
														}
													}
												}
											}
											}
										}
		
									// With no qualifying item, the loop moves on to the next group
									// element.
									if ( null != itemElem )
									{
										this.ActiveItem = itemElem.Item;
										break;
									}
								}
							}
						}
					}
					else
					{
						// Listbar fallback that scrolls up by a large decrement.
						UltraExplorerBarGroup grp = this.ActiveGroup;
						if ( null == grp && null != this.ActiveItem )
							grp = this.ActiveItem.Group;

						if ( null != grp )
							grp.DoVerticalScroll_Listbar( ScrollEventType.LargeDecrement );
					}

					break;

					#endregion //ScrollPageUp

					#region ScrollPageUpThenActivateAndCheckFirstVisibleGroupOrItem

				// Mirror of the page-down-then-check case. It stops early when the first visible
				// group's top is already inside the group area.
				case UltraExplorerBarAction.ScrollPageUpThenActivateAndCheckFirstVisibleGroupOrItem:
					this.ExitEditMode();
					if (this.CurrentStyleSupportsScrollableGroups)
					{
						if ( this.IsGroupScrollingRequired && null != this.UIElement )
						{
							GroupAreaUIElement groupAreaElem = this.UIElement.GetDescendant(typeof( GroupAreaUIElement )) as GroupAreaUIElement;
							if ( null != groupAreaElem )
							{
								// If the first visible group is completely in view, then return.
								//    
								if ( this.VisibleGroups.Count > 0 )
								{
									// The first entry of VisibleGroups is the group tested for
									// being fully in view at the top.
									UltraExplorerBarGroup firstVisibleGroup = this.VisibleGroups[0];
									if ( null != firstVisibleGroup && null != firstVisibleGroup.UIElement
										&& firstVisibleGroup.UIElement.RectInsideBorders.Top >= groupAreaElem.RectInsideBorders.Top )
										break;
								}

								// Calling ResetScrollbarMetrics() method will make sure that the new
								// ScrollPosition we are going to set is valid and within range.
								//
								this.ResetScrollbarMetrics( );

								// The position is reduced by one inner group-area height before
								// Update refreshes the layout.
								this.ScrollPosition -= groupAreaElem.RectInsideBorders.Height;
								this.Update( );
				
								// Runs after Update, so the helper picks from the scrolled layout.
								this.ActivateAndCheckFirstCurrentlyVisibleGroupOrItem( );
							}
						}
					}

					else
					{
						// Listbar fallback, the same as in ScrollPageUp.
						UltraExplorerBarGroup grp = this.ActiveGroup;
						if ( null == grp && null != this.ActiveItem )
							grp = this.ActiveItem.Group;

						if ( null != grp )
							grp.DoVerticalScroll_Listbar( ScrollEventType.LargeDecrement );
					}
					break;

					#endregion //ScrollPageUpThenActivateAndCheckFirstVisibleGroupOrItem

					#region ScrollToBottom

				// With scrollable expandable groups the position jumps to a large value after the
				// metrics reset. Otherwise the listbar group scrolls with ScrollEventType.Last.
				case UltraExplorerBarAction.ScrollToBottom:
					this.ExitEditMode();

					if ( this.CurrentStyleSupportsExpandableGroups && this.IsGroupScrollingRequired )
					{
						// Calling ResetScrollbarMetrics() method will make sure that the new
						// ScrollPosition we are going to set is valid and within range.
						//
						this.ResetScrollbarMetrics( );

						this.ScrollPosition = 999999;
					}
					else
					{
						// Uses the active group, or else the active item's group.
						UltraExplorerBarGroup grp = this.ActiveGroup;
						if ( null == grp && null != this.ActiveItem )
							grp = this.ActiveItem.Group;

						if ( null != grp )
							grp.DoVerticalScroll_Listbar( ScrollEventType.Last );
					}

					break;

					#endregion //ScrollToBottom

					#region ScrollToTop

				// The position is set to 0 after the metrics reset. Listbar styles use
				// ScrollEventType.First instead.
				case UltraExplorerBarAction.ScrollToTop:
					this.ExitEditMode();

					if ( this.CurrentStyleSupportsExpandableGroups && this.IsGroupScrollingRequired )
					{
						// Calling ResetScrollbarMetrics() method will make sure that the new
						// ScrollPosition we are going to set is valid and within range.
						//
						this.ResetScrollbarMetrics( );

						this.ScrollPosition = 0;
					}
					else
					{
						UltraExplorerBarGroup grp = this.ActiveGroup;
						if ( null == grp && null != this.ActiveItem )
							grp = this.ActiveItem.Group;

						if ( null != grp )
							grp.DoVerticalScroll_Listbar( ScrollEventType.First );
					}

					break;

					#endregion //ScrollToTop
					
					#region ActivateFirstCurrentlyVisibleItem

				// Only for styles other than explorer-bar style. The active item's group supplies
				// its first visible item.
				case UltraExplorerBarAction.ActivateFirstCurrentlyVisibleItem:
					this.ExitEditMode();

                    if (!this.IsExplorerBarStyle)
                        this.ActiveItem = this.ActiveItem.Group.FirstVisibleItem;

					break;

					#endregion //ActivateFirstCurrentlyVisibleItem

					#region ActivateLastCurrentlyVisibleItem

				// LastFullyVisibleItem is used, so an item cut off at the bottom edge is not
				// chosen.
				case UltraExplorerBarAction.ActivateLastCurrentlyVisibleItem:
					this.ExitEditMode();

					if ( ! this.IsExplorerBarStyle )
						this.ActiveItem = this.ActiveItem.Group.LastFullyVisibleItem;

					break;

					#endregion //ActivateLastCurrentlyVisibleItem
                    
                    #region DisplayQuickCustomizeMenu

                // Ends editing, then shows the quick-customize menu of the navigation overflow
                // button area.
                case UltraExplorerBarAction.DisplayQuickCustomizeMenu:
                    {
                        this.ExitEditMode();

                        this.ShowNavigationOverflowButtonAreaQuickCustomizeMenu();
                        break;
                    }

                #endregion //DisplayQuickCustomizeMenu

                #region CloseNavigationPaneFlyoutCommit
                // This label has no body, so control falls into the cancel case below. The two
                // cases differ only in the commit flag worked out there.
                case UltraExplorerBarAction.CloseNavigationPaneFlyoutCommit:
				#endregion //CloseNavigationPaneFlyoutCommit
				#region CloseNavigationPaneFlyoutCancel
				case UltraExplorerBarAction.CloseNavigationPaneFlyoutCancel:
					{
						// A bit test on the state flags: it is true only when the
						// NavigationPaneFlyoutVisible bit is set in CurrentState.
						bool retValue = (this.CurrentState & UltraExplorerBarStates.NavigationPaneFlyoutVisible) == UltraExplorerBarStates.NavigationPaneFlyoutVisible;
						if ( retValue )
						{
							// true for the commit code and false for the cancel code. The value is
							// passed on when the flyout is closed.
							bool commitChanges = actionCode == UltraExplorerBarAction.CloseNavigationPaneFlyoutCommit;
							this.NavigationPaneExpansionManager.CloseNavigationPaneFlyout( commitChanges );
						}
						// Returns straight from the method with whether the flyout was open,
						// without reaching the final return.
						return retValue;
					}
				#endregion //CloseNavigationPaneFlyoutCancel
			}
			#endregion //ActionCode

			// The shared exit for all cases that use break.
			return boolResult;
		}
		#endregion //PerformKeyAction
	}
}
