using System;

using System.Collections;
using System.Text;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.Design;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.Notifications;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Class for calculating resolved <b>UltraExplorerBarGroupSettings</b> properties
	/// for the associated <see cref="UltraExplorerBarGroup"/>.
	/// </summary>
	public class UltraExplorerBarGroupSettingsResolved
	{
		#region Member variables
		/// <summary>
		/// The 96DPI container height value.
		/// </summary>
		private const int defaultContainerHeight96Dpi = 150;

		/// <summary>
		/// Never reassigned after construction; every resolved value below is read live from this
		/// group's settings and its control's settings.
		/// </summary>
		private UltraExplorerBarGroup group;
		/// <summary>
		/// Created on first access and then reused for the lifetime of this object.
		/// </summary>
		private NotificationBadgeSettingsResolved notificationSettingsResolved;

		#endregion // Member variables

		#region Constructor

		/// <summary>
		/// Constructor used by the <see cref="UltraExplorerBarGroup.SettingsResolved"/> property.
		/// </summary>
		/// <param name="group">An <see cref="UltraExplorerBarGroup"/></param>
		public UltraExplorerBarGroupSettingsResolved( UltraExplorerBarGroup group )
		{
			this.group = group;
		}
		#endregion // Constructor

		#region GroupSettingsRes Class

		#region AllowDrag
		/// <summary>
		/// Returns whether the associated <see cref="UltraExplorerBarGroup"/> can be dragged.
		/// </summary>
		public bool AllowDrag
		{
			get
			{
				// In design mode, groups can always be dragged, whatever the settings say.
				if ( null != group.ExplorerBar && group.ExplorerBar.IsDesignMode )
				{
					return true;				
				}

				// Without a control there is no control-level setting to consult, so any value
				// other than an explicit False means true.
				if ( null == group.ExplorerBar )
				{
					if ( group.Settings.AllowDrag != DefaultableBoolean.False )
						return true;

					return false;
				}
						
				// The group setting wins, then the control's GroupSettings, then true.
				return UltraExplorerBarUtility.ResolveDefaultableBoolean(group.Settings.AllowDrag, group.ExplorerBar.GroupSettings.AllowDrag, true );
			}
		}
		#endregion // AllowDrag

		#region AllowItemDrop

		/// <summary>
		/// Returns whether item drags are supported by the group.
		/// </summary>
		/// <remarks><p class="body">This property will always return false if the <see cref="Style"/> is <see cref="GroupStyle.ControlContainer"/>.</p></remarks>
		public bool AllowItemDrop
		{
			get
			{
				// Checked before design mode, so a control container group never accepts item
				// drops, even in the designer.
				if ( this.Style == GroupStyle.ControlContainer )
					return false;

				if ( null != group.ExplorerBar && group.ExplorerBar.IsDesignMode )
				{
					return true;
				}

				if ( null == group.ExplorerBar )
				{
					if ( group.Settings.AllowItemDrop != DefaultableBoolean.False )
						return true;

					return false;
				}

				return UltraExplorerBarUtility.ResolveDefaultableBoolean(group.Settings.AllowItemDrop, group.ExplorerBar.GroupSettings.AllowItemDrop, true );
			}
		}
		#endregion // AllowItemDrop

		#region AllowItemUncheck
		/// <summary>
		/// Returns whether the user can uncheck any checked child items in the associated <see cref="UltraExplorerBarGroup"/>
		/// </summary>
		public bool AllowItemUncheck
		{
			get
			{
				// Unlike most flags here, this one is off unless explicitly set to True.
				if ( null == group.ExplorerBar )
				{
					if ( group.Settings.AllowItemUncheck != DefaultableBoolean.True )
						return false;

					return true;
				}

				// The default (unspecified) value should be False in all cases.
				return UltraExplorerBarUtility.ResolveDefaultableBoolean(group.Settings.AllowItemUncheck, group.ExplorerBar.GroupSettings.AllowItemUncheck, false );
			}
		}
		#endregion // AllowItemUncheck

		#region ContainerHeight

		/// <summary>
		/// Returns the height (in pixels) of the container or the <see cref="UltraExplorerBarGroup.Control"/> if the <see cref="Style"/> is <see cref="GroupStyle.ControlContainer"/> or the panel 
		/// containing the items if the <see cref="Style"/> is one of the remaining styles.
		/// </summary>
		public int ContainerHeight
		{
			get
			{
				if ( null == group.ExplorerBar )
				{
					// -1 means unset. Without a control there is no DPI to measure, so the
					// unscaled 96 DPI constant is used.
					if ( group.Settings.ContainerHeight != -1 )
						return group.Settings.ContainerHeight;

					return defaultContainerHeight96Dpi;
				}

				if ( group.Settings.ContainerHeight != -1 )
					return group.Settings.ContainerHeight;

				if ( group.ExplorerBar.GroupSettings.ContainerHeight != -1 )
					return group.ExplorerBar.GroupSettings.ContainerHeight;

				// Only reached when neither the group nor the control sets a height.
				return this.DefaultContainerHeight;
			}
		}
		#endregion // ContainerHeight

		#region HeaderButtonStyle

		/// <summary>
		/// Returns the header style for the associated <see cref="UltraExplorerBarGroup"/>.
		/// </summary>
		public UIElementButtonStyle HeaderButtonStyle
		{
			get
			{
				// Application styling can be consulted before the control settings, after them, or
				// not at all. The first non-Default value found wins.
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(group.ExplorerBar);

				// Use the style, if any, before checking the control info.
				//
				if (order.UseStyleBefore)
				{
					UIRole role = StyleUtils.GetRole(group.ExplorerBar, StyleUtils.Role.GroupHeader);

					UIElementButtonStyle val = role.GetButtonStyle(null);

					if (val != UIElementButtonStyle.Default)
						return val;
				}

				if (order.UseControlInfo)
				{

					UIElementButtonStyle val = group.Settings.HeaderButtonStyle;

					// Without a control, an unset group value resolves to Borderless here and
					// never reaches the view-style defaults below.
					if ( group.ExplorerBar == null )
					{
						if (val != UIElementButtonStyle.Default)
							return val;

						return UIElementButtonStyle.Borderless;
					}

					if (val != UIElementButtonStyle.Default)
						return val;

					val = group.ExplorerBar.GroupSettings.HeaderButtonStyle;
					if (val != UIElementButtonStyle.Default)
						return val;
				}

				if (order.UseStyleAfter)
				{
					UIRole role = StyleUtils.GetRole(group.ExplorerBar, StyleUtils.Role.GroupHeader);

					UIElementButtonStyle val = role.GetButtonStyle(null);

					if (val != UIElementButtonStyle.Default)
						return val;
				}

				// A null control reaches this point only when control info is not used.
				if ( group.ExplorerBar == null )
					return UIElementButtonStyle.ButtonSoft;

				// View styles are tested in this order and the first match wins. Office 2003,
				// Visual Studio 2005 and Office 2007 all map to Button3D.
				if ( group.ExplorerBar.IsViewStyleOffice2000 )
					return UIElementButtonStyle.Button;
						
				if ( group.ExplorerBar.IsViewStyleXP )
					return UIElementButtonStyle.WindowsXPCommandButton;

				if ( group.ExplorerBar.IsViewStyleOffice2003 )
					return UIElementButtonStyle.Button3D;

				if (group.ExplorerBar.IsViewStyleVisualStudio2005)
					return UIElementButtonStyle.Button3D;

				if (group.ExplorerBar.IsViewStyleOffice2007)
					return UIElementButtonStyle.Button3D;

				return UIElementButtonStyle.ButtonSoft;
			}
		}
		#endregion // HeaderButtonStyle

		#region BorderStyleItemArea

		/// <summary>
		/// Returns or sets the border style that will be applied to the group's item area.
		/// </summary>
		public UIElementBorderStyle BorderStyleItemArea
		{
			get
			{
				// Same three-stage resolution as HeaderButtonStyle, using the outer item-area
				// role.
				ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(group.ExplorerBar);

				// Use the style, if any, before checking the control info.
				//
				if (order.UseStyleBefore)
				{
					UIRole role = StyleUtils.GetRole(group.ExplorerBar, StyleUtils.Role.GroupItemAreaOuter);

					UIElementBorderStyle val = role.BorderStyle;

					if ( val != UIElementBorderStyle.Default )
						return val;
				}

				if ( order.UseControlInfo)
				{

					UIElementBorderStyle val = group.Settings.BorderStyleItemArea;

					if ( group.ExplorerBar == null )
					{
						if ( val != UIElementBorderStyle.Default )
							return val;

						return UIElementBorderStyle.None;
					}

					if ( val != UIElementBorderStyle.Default )
						return val;

					val = group.ExplorerBar.GroupSettings.BorderStyleItemArea;
					if (val != UIElementBorderStyle.Default)
						return val;
				}

				if (order.UseStyleAfter)
				{
					UIRole role = StyleUtils.GetRole(group.ExplorerBar, StyleUtils.Role.GroupItemAreaOuter);

					UIElementBorderStyle val = role.BorderStyle;

					if ( val != UIElementBorderStyle.Default )
						return val;
				}

				// Only the Office 2000 and XP view styles, in explorer bar style, get a default
				// border; every other case gets None.
				if ( group.ExplorerBar != null && group.ExplorerBar.IsExplorerBarStyle )
				{
					if ( group.ExplorerBar.IsViewStyleOffice2000 || group.ExplorerBar.IsViewStyleXP )
						return UIElementBorderStyle.RaisedSoft;
				}

				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyleItemArea

		#region HeaderVisible

		/// <summary>
		/// Returns or sets whether the <see cref="UltraExplorerBarGroup"/> header is visible. If false, then the header for the <see cref="UltraExplorerBarGroup"/>
		/// is hidden from view and the user will not be able to interact with it.
		/// </summary>
		public bool HeaderVisible
		{
			get
			{
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.HeaderVisible != DefaultableBoolean.False)
						return true;

					return false;
				}
						
				return UltraExplorerBarUtility.ResolveDefaultableBoolean(group.Settings.HeaderVisible, group.ExplorerBar.GroupSettings.HeaderVisible, true );
			}
		}
		#endregion // HeaderVisible

		#region ItemAreaOuterMargins

		/// <summary>
		/// Returns the outer margins for the item area.
		/// </summary>
		public Margins ItemAreaOuterMargins
		{
			get
			{
				// -1 marks an unset side. Each side resolves on its own: group, then control, then
				// the group settings' resolved defaults. For example, group Left 5 and control Top
				// 3, with all else -1, gives Left 5, Top 3, and default Right and Bottom.
				int left = group.Settings.ItemAreaOuterMargins.Left;
				int top = group.Settings.ItemAreaOuterMargins.Top;
				int right = group.Settings.ItemAreaOuterMargins.Right;
				int bottom = group.Settings.ItemAreaOuterMargins.Bottom;

				if ( group.ExplorerBar != null )
				{
					if ( left == -1 )
						left = group.ExplorerBar.GroupSettings.ItemAreaOuterMargins.Left;

					if ( top == -1 )
						top = group.ExplorerBar.GroupSettings.ItemAreaOuterMargins.Top;

					if ( right == -1 )
						right = group.ExplorerBar.GroupSettings.ItemAreaOuterMargins.Right;

					if ( bottom == -1 )
						bottom = group.ExplorerBar.GroupSettings.ItemAreaOuterMargins.Bottom;
				}

				if ( left == -1 )
					left = group.Settings.ItemAreaOuterMarginsResolved.Left;

				if ( top == -1 )
					top = group.Settings.ItemAreaOuterMarginsResolved.Top;

				if ( right == -1 )
					right = group.Settings.ItemAreaOuterMarginsResolved.Right;

				if ( bottom == -1 )
					bottom = group.Settings.ItemAreaOuterMarginsResolved.Bottom;

				Margins margins = new Margins( 0, 0, 0, 0, false );
				margins.Left = left;
				margins.Top = top;
				margins.Right = right;
				margins.Bottom = bottom;
				return margins;
			}
		}
		#endregion // ItemAreaOuterMargins

		#region ItemAreaInnerMargins

		/// <summary>
		/// Gets the inner margins of the item area for the group to which this 
		/// applies.
		/// </summary>
		public Margins ItemAreaInnerMargins
		{
			get
			{
				// Resolved side by side exactly as ItemAreaOuterMargins.
				int left = group.Settings.ItemAreaInnerMargins.Left;
				int top = group.Settings.ItemAreaInnerMargins.Top;
				int right = group.Settings.ItemAreaInnerMargins.Right;
				int bottom = group.Settings.ItemAreaInnerMargins.Bottom;

				if ( group.ExplorerBar != null )
				{
					if ( left == -1 )
						left = group.ExplorerBar.GroupSettings.ItemAreaInnerMargins.Left;

					if ( top == -1 )
						top = group.ExplorerBar.GroupSettings.ItemAreaInnerMargins.Top;

					if ( right == -1 )
						right = group.ExplorerBar.GroupSettings.ItemAreaInnerMargins.Right;

					if ( bottom == -1 )
						bottom = group.ExplorerBar.GroupSettings.ItemAreaInnerMargins.Bottom;
				}

				if ( left == -1 )
					left = group.Settings.ItemAreaInnerMarginsResolved.Left;

				if ( top == -1 )
					top = group.Settings.ItemAreaInnerMarginsResolved.Top;

				if ( right == -1 )
					right = group.Settings.ItemAreaInnerMarginsResolved.Right;

				if ( bottom == -1 )
					bottom = group.Settings.ItemAreaInnerMarginsResolved.Bottom;

				Margins margins = new Margins( 0, 0, 0, 0, false );
				margins.Left = left;
				margins.Top = top;
				margins.Right = right;
				margins.Bottom = bottom;
				return margins;
			}
		}
		#endregion // ItemAreaInnerMargins

		#region ItemSort

		/// <summary>
		/// Returns or sets the order that the <see cref="UltraExplorerBarItem"/> should be sorted.
		/// </summary>
		public ItemSortType ItemSort
		{
			get 
			{
				// Default means unset. None is the final fallback, both with and without a
				// control.
				ItemSortType val = group.Settings.ItemSort;

				if ( null == group.ExplorerBar )
				{
					if ( val != ItemSortType.Default )
						return val;

					return ItemSortType.None;
				}

				if ( val != ItemSortType.Default )
					return val;

				val = group.ExplorerBar.GroupSettings.ItemSort;

				if ( val != ItemSortType.Default )
					return val;

				return ItemSortType.None;
			}
		}

		/// <summary>
		/// Returns or sets the custom sorter that should be used when sorting the items.
		/// </summary>
		public System.Collections.IComparer ItemSortComparer
		{
			get 
			{
				// Without a control the group's comparer is returned even when null. A null result
				// means no custom comparer is set at any level.
				System.Collections.IComparer val = group.Settings.ItemSortComparer;

				if ( null == group.ExplorerBar )
					return val;

				if ( val != null )
					return val;

				val = group.ExplorerBar.GroupSettings.ItemSortComparer;

				if ( val != null )
					return val;

				return null;
			}
		}

		#endregion // ItemSort

		#region NavigationAllowHide
		/// <summary>
		/// Returns whether or not the <see cref="UltraExplorerBarGroup"/> supports hiding itself when navigation pane mode is active
		/// </summary>
		public bool NavigationAllowHide
		{
			get
			{
				// Without a control only an explicit True allows hiding, but once attached the
				// default becomes true.
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.NavigationAllowHide != DefaultableBoolean.True )
						return false;

					return true;
				}

				return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.NavigationAllowHide, group.ExplorerBar.GroupSettings.NavigationAllowHide, true );
			}
		}
		#endregion //NavigationAllowHide

		#region NavigationPaneCollapsedGroupAreaText

		/// <summary>
		/// Returns the text that should be shown for the item area when navigation pane mode is active and navigation pane is in minimized state
		/// </summary>
		public string NavigationPaneCollapsedGroupAreaText
		{
			get
			{
				UltraExplorerBar exp = this.group.ExplorerBar;

				// The Has flag decides whether the group value counts. When it is not set, the
				// lookup moves on to the control, and finally to the localized default text.
				string result = group.Settings.HasNavigationPaneCollapsedGroupAreaText
					? group.Settings.NavigationPaneCollapsedGroupAreaText 
					: null;

				if ( result != null )
					return result;

				result = exp != null && exp.GroupSettings.HasNavigationPaneCollapsedGroupAreaText
					? exp.GroupSettings.NavigationPaneCollapsedGroupAreaText 
					: null;

				if ( result != null )
					return result;

				return SR.GetString( "UltraExplorerBarGroupSettings_NavigationPaneCollapsedGroupAreaText_DefaultValue" );
			}
		}
		#endregion //NavigationPaneCollapsedGroupAreaText

		#region NotificationBadgeSettingsResolved

		internal NotificationBadgeSettingsResolved NotificationBadgeSettingsResolved
		{
			get
			{
				if (this.notificationSettingsResolved == null)
				{
					// These defaults place the badge outside the item area and name the UI role it
					// is styled from.
					this.notificationSettingsResolved = new NotificationBadgeSettingsResolved( this.group )
					{
						DefaultPreferredDisplayArea = DisplayArea.NonItemArea,
						DefaultUIRoleName = "ExplorerBarGroupNotificationBadge",

					};
				}

				return this.notificationSettingsResolved;
			}
		}

		#endregion //NotificationBadgeSettingsResolved

		#region Style

		/// <summary>
		/// Gets or sets the style used by the <see cref="UltraExplorerBarGroup"/>
		/// </summary>
		public GroupStyle Style
		{
			get 
			{
				GroupStyle val = group.Settings.Style;

				if ( group.ExplorerBar == null )
				{
					if ( val != GroupStyle.Default )
						return val;

					return GroupStyle.SmallImagesWithText;
				}

				if ( val != GroupStyle.Default )
					return val;

				val = group.ExplorerBar.GroupSettings.Style;

				if ( val != GroupStyle.Default )
					return val;

				// When attached and nothing is set, the default style depends on the group and the
				// control rather than being fixed.
				return UltraExplorerBarUtility.GetDefaultGroupStyle(group);
			}
		}
		#endregion // Style

		#region ShowExpansionIndicator
		/// <summary>
		/// Returns whether the group should display an expansion indicator to signify whether it is in an expanded state or not.
		/// </summary>
		public bool ShowExpansionIndicator
		{
			get
			{
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.ShowExpansionIndicator != DefaultableBoolean.False)
						return true;

					return false;
				}

				return UltraExplorerBarUtility.ResolveDefaultableBoolean(group.Settings.ShowExpansionIndicator, group.ExplorerBar.GroupSettings.ShowExpansionIndicator, true );
			}
		}
		#endregion // ShowExpansionIndicator

			#region DefaultContainerHeight

		private int DefaultContainerHeight
		{
			get
			{
				float factor = 1.0f;
				// Without a control the factor stays 1, giving the unscaled 150.
				UltraExplorerBar bar = this.group is UltraExplorerBarGroup ? ((UltraExplorerBarGroup)this.group).ExplorerBar : null;

				if ( bar != null )
				{
					// A Graphics is created and disposed on every read, only to get the vertical
					// DPI.
					using ( Graphics g = bar.CreateGraphics() )
					{
						factor = g.DpiY / 96f;
					}
				}

				// Rounded up. At 120 DPI, 150 * 1.25 = 187.5 becomes 188; at 144 DPI the result is
				// 225.
				float scaledSize = defaultContainerHeight96Dpi * factor;
				return (int)Math.Ceiling( scaledSize );
			}

		}

		#endregion //DefaultContainerHeight

		#region AllowEdit
		/// <summary>
		/// Returns whether editors are allowed to be activated for items in this group when in a standard style.
		/// </summary>
		/// <remarks>
		/// <p class="body">In the Explorer Bar styles, editing is only allowed when it has been explicitly enabled.</p>
		/// </remarks>
		public bool AllowEdit
		{
			get
			{
				// Standalone groups default to editable. Once attached, the default depends on the
				// control's style.
				if ( group.ExplorerBar == null)
				{
					if ( group.Settings.AllowEdit != DefaultableBoolean.False )
						return true;

					return false;
				}

				// For the explorer bar style, editing is off by default.
				//
				if ( group.ExplorerBar.IsExplorerBarStyle )
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.AllowEdit, group.ExplorerBar.GroupSettings.AllowEdit, false );
				else
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.AllowEdit, group.ExplorerBar.GroupSettings.AllowEdit, true );
			}
		}

		#endregion //AllowEdit

		#region Editor
		/// <summary>
		/// Returns the editor that can be used to edit values in a group.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				EmbeddableEditorBase val = group.Settings.Editor;

				// Without a control no editor is returned, even if the group has one set.
				if ( this.group.ExplorerBar == null )
				{
					return null;
				}

				// Lookup order is group Editor, group EditorComponent, control Editor, control
				// EditorComponent, then the control's DefaultEditor.
				if ( null != val )
					return val;

				IProvidesEmbeddableEditor providesEditor = group.Settings.EditorComponent as IProvidesEmbeddableEditor;

				if ( providesEditor != null )
					return providesEditor.Editor;

				val = group.ExplorerBar.GroupSettings.Editor;

				if ( null != val )
					return val;

				providesEditor = group.ExplorerBar.GroupSettings.EditorComponent as IProvidesEmbeddableEditor;

				if ( providesEditor != null )
					return providesEditor.Editor;


				return group.ExplorerBar.DefaultEditor;
			}
		}
		#endregion // Editor

		#region HotTracking
		/// <summary>
		/// Returns whether the <see cref="UltraExplorerBarGroup"/> header is hot tracked.
		/// </summary>
		public bool HotTracking
		{
			get
			{
				if ( group.ExplorerBar == null)
				{
					if ( group.Settings.HotTracking != DefaultableBoolean.False)
						return true;

					return false;
				}

				// An explicit group value wins outright, then an explicit control value.
				if ( group.Settings.HotTracking != DefaultableBoolean.Default )
				{
					if ( group.Settings.HotTracking != DefaultableBoolean.True )
						return false;

					return true;
				}

				if ( group.ExplorerBar.GroupSettings.HotTracking != DefaultableBoolean.Default )
				{
					if ( group.ExplorerBar.GroupSettings.HotTracking != DefaultableBoolean.True )
						return false;

					return true;
				}
						
				// With nothing set, hot tracking is off only for the Office 2000 view style.
				if ( group.ExplorerBar.IsViewStyleOffice2000 )
					return false;

				return true;
			}
		}
		#endregion // HotTracking

		#region MaxLines
		/// <summary>
		/// Returns the maximum number of lines of text to display in the group header.
		/// </summary>
		public int MaxLines
		{
			get 
			{
				// 0 means unset. Without a control the raw value is returned, so the result can be
				// 0 there.
				int val = group.Settings.MaxLines;

				if ( this.group.ExplorerBar == null )
					return val;

				if ( 0 != val )
					return val;

				val = group.ExplorerBar.GroupSettings.MaxLines;

				if ( 0 != val )
					return val;

				// With a control and nothing set, at least one line is shown.
				return 1;
			}
		}
		#endregion // MaxLines

		#region ShowToolTips
		/// <summary>
		/// Returns whether a tool tip is shown when hovering over an item.
		/// </summary>
		public bool ShowToolTips
		{
			get
			{
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.ShowToolTips != DefaultableBoolean.False)
						return true;

					return false;
				}
								
				return UltraExplorerBarUtility.ResolveDefaultableBoolean(group.Settings.ShowToolTips, group.ExplorerBar.GroupSettings.ShowToolTips, true );
			}
		}
		#endregion // ShowToolTips

		#region UseMnemonics

		/// <summary>
		/// Returns whether the group header will apply formatting based on the ampersand character.
		/// </summary>
		public bool UseMnemonics
		{
			get
			{
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.UseMnemonics != DefaultableBoolean.False)
						return true;

					return false;
				}
						
				// Mnemonics default to on for a standalone group but off once attached to a
				// control.
				return UltraExplorerBarUtility.ResolveDefaultableBoolean(group.Settings.UseMnemonics, group.ExplorerBar.GroupSettings.UseMnemonics, false );
			}		
		}
		#endregion // UseMnemonics

		#region ShowInkButton
		/// <summary>
		/// Gets or sets a value that determines whether the ink buttons will be exposed in the group.
		/// </summary>
		public ShowInkButton  ShowInkButton
		{
			get
			{
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.ShowInkButton != ShowInkButton.Default )
						return group.Settings.ShowInkButton;

					return ShowInkButton.Never;
				}

				if ( group.Settings.ShowInkButton != ShowInkButton.Default )
					return group.Settings.ShowInkButton;

				if ( group.ExplorerBar.GroupSettings.ShowInkButton != ShowInkButton.Default )
					return group.ExplorerBar.GroupSettings.ShowInkButton;

				// Unlike the other properties, this can still return Default when nothing is set,
				// leaving the final choice to the caller.
				return ShowInkButton.Default;
			}
		}
		#endregion //ShowInkButton

		#endregion GroupSettingsRes Class 
	}


	/// <summary>
	/// <para>UITypeEditor used for editing Groups and Items collection.</para>
	/// </summary>
	public sealed class GroupsItemsTypeEditor: UITypeEditor
	{
		#region GetEditStyle

		/// <summary>
		/// Gets the editor style for this type. Returns UITypeEditorEditStyle.Modal at design time when the designer dialog is not already displayed; otherwise UITypeEditorEditStyle.None.
		/// </summary>
		/// <param name="context"><see cref="ITypeDescriptorContext"/></param>
		/// <returns><see cref="UITypeEditorEditStyle"/></returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			UltraExplorerBar bar = this.GetExplorerBar( context );

			if ( null != bar )
			{
				// If the editor is already showing up then don't show up a modal dialog.
				//
				if ( ! bar.IsDesignMode || bar.IsDisplayingDesignerDialog )
					return UITypeEditorEditStyle.None;

				return UITypeEditorEditStyle.Modal;
			}

			return UITypeEditorEditStyle.None;
		}
		#endregion // GetEditStyle  


		#region EditValue
		/// <summary>
		/// Displays the designer dialog for the groups and items and returns the value. 
		/// </summary>
		/// <param name="context"><see cref="ITypeDescriptorContext"/></param>
		/// <param name="provider"><see cref="IServiceProvider"/></param>
		/// <param name="value">Current System.Object value.</param>
		/// <returns>The value passed in.</returns>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// Changes are made through the designer dialog, so the value passed in is always
			// returned unchanged.
			if ( null != context && null != context.Instance && null != provider )
			{
				UltraExplorerBar bar = this.GetExplorerBar( context );

				// If the editor is already showing up then don't show up a modal dialog.
				//
				if ( null != bar && ! bar.IsDisplayingDesignerDialog )
					bar.DisplayDesignerDialog( DesignerDialogTab.GroupsAndItems );
			}

			return value;
		}

		private UltraExplorerBar GetExplorerBar( ITypeDescriptorContext context )
		{
			// The edited instance may be the control itself or a group. A group with no control
			// yields null.
			UltraExplorerBar bar = context.Instance as UltraExplorerBar;
			if ( null == bar )
			{
				UltraExplorerBarGroup group = context.Instance as UltraExplorerBarGroup;
				if ( null != group )
					bar = group.ExplorerBar;
				else
					return null;
			}
			return bar;
		}

		#endregion // EditValue
	}
}
