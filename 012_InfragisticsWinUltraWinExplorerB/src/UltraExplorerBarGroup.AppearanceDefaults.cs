/*
 * Supplies fallback appearance values for an explorer bar group's header, item area, scroll
 * buttons and navigation overflow button, with one method for each part and look: Office 2000,
 * Office 2003, Visual Studio 2005 and Office 2007, plus "All" methods that apply to every look.
 * Each method takes an AppearanceData and an AppearancePropFlags mask by reference. It fills only
 * properties that are requested and not already set on the appearance, and the inline blocks clear
 * the flag of each property they fill. State-specific values such as pressed, hot-tracked,
 * selected, active or edit mode are tried before the general ones, so the order of the calls
 * decides which value wins. The overflow-button "All" method calls back into the group's
 * ResolveHeaderAppearance to borrow the header image.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System.Security;
    using System.Runtime.Serialization.Formatters;
    using Infragistics.Shared;
    using System.Drawing;
    using Infragistics.Win;
	using System.Runtime.Serialization;
	using System.Reflection.Emit;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using Infragistics.Shared.Serialization;

	#region UltraExplorerBarGroup

	/// <summary>
	/// A group of items to contain within an <see cref="UltraExplorerBar"/> control.
	/// </summary>
	/// <remarks>
	/// <p class="body">The items associated with an <b>UltraExplorerBarGroup</b> are predefined <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> objects stored within an <see cref="UltraExplorerBar"/>. The group itself may be customized to display an image and text for the group header, as well as a the list of associated items and linking them to specific actions through configuration (properties) or code (events). When working with the group collection, it is important to remember that many of the items are the same items in the item collection and will fire off similar events - it is best to validate the item status of the source of a link event before attempting to perform some action on it.</p>
	///	<p class="body">In addition to the standard visibility properties (<see cref="Infragistics.Shared.SubObjectBase.Visible"/>) and the appearance (<see cref="Appearance"/>) of the group, each <b>UltraExplorerBarGroup</b> instance can retain the appearance of each specific item (<see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem.Appearance"/>) associated with its <see cref="UltraExplorerBarGroup.Items"/>. The <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> also provides an <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem.Appearance"/> property of its own which can be used when the item is first added to the explorer bar.</p>
    /// </remarks>
    /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroupCollection"/>
    /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/>
    /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItems"/>
    /// <seealso cref="Appearance"/>
    /// <seealso cref="Header"/>
    /// <seealso cref="Items"/>
    /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarClickableGroupHeaderEventArgs"/>
	public partial class UltraExplorerBarGroup : KeyedSubObjectBase, ISerializable, ISelectableItem, Infragistics.Win.Notifications.INotificationBadgeProvider
    {
		#region Methods

			#region Internal Methods

				#region ResolveRemainingItemAreaAppearanceDefaults_Office2003

		/// <summary>
		/// Fills only the item-area back color, from the Office 2003 navigation-pane palette;
		/// innerArea does not change the result.
		/// </summary>
		internal void ResolveRemainingItemAreaAppearanceDefaults_Office2003( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool innerArea )
		{
			// An empty mask means the caller has nothing left to resolve, so the method returns
			// without touching the appearance.
			if ( 0 == requestedProps )
				return;
			
			// SetAppearanceColor receives the flag mask by reference, like the inline blocks
			// further down, so this call can consume BackColor for the caller.
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				Office2003Colors.OutlookNavPaneItemAreaBackcolor );
		}

				#endregion //ResolveRemainingItemAreaAppearanceDefaults_Office2003

				#region ResolveRemainingHeaderAppearanceDefaults_Office2000

		/// <summary>
		/// Office 2000 header defaults use plain system colors. The hot-track foreground is tried
		/// first, so it takes priority over the ControlText foreground applied below.
		/// </summary>
		internal void ResolveRemainingHeaderAppearanceDefaults_Office2000( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			if ( 0 == requestedProps )
				return;

			// The hot-track color is offered only while the header reports hot-tracking. Otherwise
			// ForeColor falls through to SystemColors.ControlText further down.
			if ( this.IsHeaderHotTracking )
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
					SystemColors.HotTrack );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				SystemColors.Control );

			// BackColor2 defaults to Color.Empty, so no second gradient color is supplied for this
			// look.
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
				Color.Empty );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, 
				AppearancePropFlags.BackColorDisabled, SystemColors.Control );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
				SystemColors.ControlText );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, 
				AppearancePropFlags.ForeColorDisabled,
				SystemColors.GrayText );

			// Each non-color property follows the same pattern: act only if the flag is requested
			// and the appearance has not set it, then clear the flag so later resolution steps
			// skip it.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle)
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				// For now using Horz because Vert crashes generates an infinite recusion in DrawHelpers.
				appearance.BackGradientStyle = GradientStyle.Horizontal;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

				#endregion //ResolveRemainingHeaderAppearanceDefaults_Office2000

				#region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000

		/// <summary>
		/// This method is static and needs no group state. It gives the Office 2000 overflow button
		/// a transparent back color, so whatever is painted beneath it shows through.
		/// </summary>
		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			if ( 0 == requestedProps )
				return;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				Color.Transparent );
		}

				#endregion //ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000

				#region ResolveRemainingHeaderAppearanceDefaults_Office2003

		/// <summary>
		/// Resolves Office 2003 header colors from three state inputs. A hot-tracked header that is
		/// selected, or hot-tracked while the left mouse button is held, gets the pressed palette.
		/// A hot-tracked header otherwise gets the hot palette, and a selected header gets the
		/// selected palette. The navigation-pane header skips all of these and gets its own palette
		/// and larger font.
		/// </summary>
		internal void ResolveRemainingHeaderAppearanceDefaults_Office2003( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool isHotTracking,
			bool isSelected, bool isNavigationPaneHeader )
		{
			if ( 0 == requestedProps )
				return;
			
			// Hot-track and pressed colors apply only to ordinary headers; the navigation-pane
			// header ignores mouse state.
			if ( isHotTracking && false == isNavigationPaneHeader )
			{
				// Control.MouseButtons reads the live mouse state. For example, isHotTracking
				// true, isSelected false and the left button down gives the pressed look, whose
				// gradient runs dark-to-light instead of the hot look's light-to-dark.
				if ( isSelected || ( ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left ) )
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
						Office2003Colors.OutlookNavPanePressedGroupHeaderGradientDark );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
						Office2003Colors.OutlookNavPanePressedGroupHeaderGradientLight );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
						Office2003Colors.OutlookNavPanePressedGroupHeaderForecolor );
				}
				else
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
						Office2003Colors.OutlookNavPaneHotGroupHeaderGradientLight );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
						Office2003Colors.OutlookNavPaneHotGroupHeaderGradientDark );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
						Office2003Colors.OutlookNavPaneHotGroupHeaderForecolor );
				}
			}

			// This block comes after the hot-track block, so a selected header that is also
			// hot-tracked keeps the pressed colors that were already applied.
			if ( isSelected && false == isNavigationPaneHeader )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					Office2003Colors.OutlookNavPaneSelectedGroupHeaderGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
					Office2003Colors.OutlookNavPaneSelectedGroupHeaderGradientDark );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
					Office2003Colors.OutlookNavPaneSelectedGroupHeaderForecolor );
			}

			// The navigation-pane header is the larger caption header. It gets a vertical gradient
			// and a 13-point bold Arial font, compared with 8.25-point bold Tahoma for ordinary
			// headers.
			if ( isNavigationPaneHeader )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
					Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled,
					SystemColors.Control );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
					Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,
					AppearancePropFlags.ForeColorDisabled,
					SystemColors.GrayText );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				// A FontName that was explicitly set on the appearance is never overridden; the
				// default is used only when the name is still unset.
				if ( 0 != ( requestedProps & AppearancePropFlags.FontName )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
				{
					appearance.FontData.Name = "Arial";
					requestedProps &= ~AppearancePropFlags.FontName;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.FontSize )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
				{
					appearance.FontData.SizeInPoints = 13.0f;
					requestedProps &= ~AppearancePropFlags.FontSize;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.FontBold )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontBold;
				}
			}
			else
			{
				// Ordinary headers fall back to the base group-header gradient. These calls come
				// last, so they only fill colors that no state block above has already supplied.
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					Office2003Colors.OutlookNavPaneGroupHeaderGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
					Office2003Colors.OutlookNavPaneGroupHeaderGradientDark );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled,
					SystemColors.Control );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
					Office2003Colors.OutlookNavPaneGroupHeaderForecolor );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,
					AppearancePropFlags.ForeColorDisabled,
					SystemColors.GrayText );


				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.FontName )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
				{
					appearance.FontData.Name = "Tahoma";
					requestedProps &= ~AppearancePropFlags.FontName;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.FontSize )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
				{
					appearance.FontData.SizeInPoints = 8.25f;
					requestedProps &= ~AppearancePropFlags.FontSize;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.FontBold )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontBold;
				}

				// Only ordinary Office 2003 headers default to the hand cursor. The
				// navigation-pane branch leaves Cursor requested for a later step.
				if ( 0 != ( requestedProps & AppearancePropFlags.Cursor )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
				{
					appearance.Cursor = Cursors.Hand;
					requestedProps &= ~AppearancePropFlags.Cursor;
				}
			}
		}

				#endregion //ResolveRemainingHeaderAppearanceDefaults_Office2003

				#region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003

		/// <summary>
		/// Mirrors the Office 2003 header state logic for the overflow button: pressed, then hot,
		/// then selected, then the plain back color. The disabled back color and a vertical
		/// gradient style are filled last.
		/// </summary>
		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, bool isHotTracking,
			bool isSelected )
		{
			if ( 0 == requestedProps )
				return;

			if ( isHotTracking )
			{
				// The button looks pressed when it is selected or when the left mouse button is
				// down while the pointer is over it. As with headers, the pressed gradient swaps
				// the dark and light ends.
				if ( isSelected || ( ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left ) )
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
						Office2003Colors.OutlookNavPanePressedOverflowButtonGradientDark );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
						Office2003Colors.OutlookNavPanePressedOverflowButtonGradientLight );
				}
				else
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
						Office2003Colors.OutlookNavPaneHotOverflowButtonGradientLight );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
						Office2003Colors.OutlookNavPaneHotOverflowButtonGradientDark );
				}
			}

			if ( isSelected )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
					Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientDark );
			}

			// This plain back color is the fallback, used only when no hot, pressed or selected
			// color was applied above.
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				Office2003Colors.OutlookNavPaneOverflowButtonBackcolor );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled,
				SystemColors.Control );

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

				#endregion //ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003

				#region ResolveRemainingScrollButtonAppearanceDefaults_Office2000

		/// <summary>
		/// Office 2000 scroll-button defaults match the Office 2000 header colors. The one addition
		/// is a transparent back-color alpha.
		/// </summary>
		internal void ResolveRemainingScrollButtonAppearanceDefaults_Office2000( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			if ( 0 == requestedProps )
				return;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				SystemColors.Control );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
				Color.Empty );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled,
				SystemColors.Control );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
				SystemColors.ControlText );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,
				AppearancePropFlags.ForeColorDisabled,
				SystemColors.GrayText );

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				// For now using Horz because Vert crashes generates an infinite recusion in DrawHelpers.
				appearance.BackGradientStyle = GradientStyle.Horizontal;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			// BackColorAlpha defaults to Alpha.Transparent only when it was requested and not set,
			// so the resolved back colors are given a transparent alpha for this button.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorAlpha )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) )
			{
				appearance.BackColorAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColorAlpha;
			}
		}

				#endregion //ResolveRemainingScrollButtonAppearanceDefaults_Office2000

				#region ResolveRemainingScrollButtonAppearanceDefaults_Office2003

		/// <summary>
		/// Office 2003 scroll buttons use the toolbar gradient with a transparent border. Their
		/// gradient direction depends on whether the group is enabled.
		/// </summary>
		internal void ResolveRemainingScrollButtonAppearanceDefaults_Office2003( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			if ( 0 == requestedProps )
				return;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				Office2003Colors.ToolbarGradientLight );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
				Office2003Colors.ToolbarGradientDark );

			// A transparent border color leaves the scroll button with no visible frame unless the
			// appearance sets one.
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor,
				Color.Transparent );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,
				AppearancePropFlags.BackColorDisabled, SystemColors.Control );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
				SystemColors.ControlText );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,
				AppearancePropFlags.ForeColorDisabled,
				SystemColors.GrayText );

			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				// EnabledResolved picks the direction: an enabled group gets a Vertical gradient
				// and a disabled one gets Horizontal.
				appearance.BackGradientStyle = this.EnabledResolved ?
					GradientStyle.Vertical : GradientStyle.Horizontal;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorAlpha )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) )
			{
				appearance.BackColorAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColorAlpha;
			}
		}

				#endregion //ResolveRemainingScrollButtonAppearanceDefaults_Office2003

				#region ResolveRemainingHeaderAppearanceDefaults_All

		/// <summary>
		/// Resolves the header alignment, trimming and cursor defaults shared by every look. It
		/// runs without the empty-mask early return; with an empty mask every flag test simply
		/// fails.
		/// </summary>
		internal void ResolveRemainingHeaderAppearanceDefaults_All( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			// Every default below depends on the owning explorer bar's style, so nothing is
			// resolved for a group not attached to one.
			if ( null == explorerBar )
				return;

			// Left alignment applies to the toolbox, explorer bar, Outlook navigation pane and
			// Visual Studio 2005 toolbox styles; any other style centers the header text.
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				if ( null == explorerBar
					|| explorerBar.IsToolboxStyle
					|| explorerBar.IsExplorerBarStyle
					|| explorerBar.IsOutlookNavigationPaneStyle
					|| explorerBar.IsVisualStudio2005ToolboxStyle )
					appearance.TextHAlign = HAlign.Left;
				else
					appearance.TextHAlign = HAlign.Center;

				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				// A collapsed Outlook navigation pane shows headers as icons only, so the image is
				// centered; in every other case it is left-aligned.
				bool iconView = explorerBar.IsOutlookNavigationPaneStyle && explorerBar.IsNavigationPaneCollapsed;
				appearance.ImageHAlign = iconView ? HAlign.Center : HAlign.Left;

				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				// The image sits at the bottom only in the explorer bar view style with large
				// header images resolved on; otherwise it is vertically centered.
				if ( null == explorerBar
					|| explorerBar.IsViewStyleExplorerBar
						&& explorerBar.UseLargeGroupHeaderImagesResolved )
					appearance.ImageVAlign = VAlign.Bottom;
				else
					appearance.ImageVAlign = VAlign.Middle;

				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) )
			{
				// TextTrimming is a flags value, so both options are combined.
				appearance.TextTrimming = TextTrimming.EllipsisCharacter | TextTrimming.Word;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}

			// Only the listbar style gives headers a cursor default here; other styles leave
			// Cursor requested for their own methods.
			if ( explorerBar.IsListbarStyle )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.Cursor )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
				{
					// A disabled group keeps the default arrow cursor, so the hand appears only on
					// headers that can respond to a click.
					if ( this.EnabledResolved )
						appearance.Cursor = Cursors.Hand;
					else
						appearance.Cursor = Cursors.Default;

					requestedProps &= ~AppearancePropFlags.Cursor;
				}
			}
		}

				#endregion //ResolveRemainingHeaderAppearanceDefaults_All

				#region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All

		/// <summary>
		/// Static, so it can run with a null group; in that case the image step is skipped and
		/// ImageVAlign falls back to Bottom.
		/// </summary>
		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, UltraExplorerBarGroup group )
		{
			// The overflow button has no image of its own by default, so it borrows the group's
			// header image.
			if ( null != group &&
				0 != ( requestedProps & AppearancePropFlags.Image )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				// A fresh AppearanceData with only Image requested keeps the header lookup from
				// resolving or returning any other property.
				AppearanceData groupHeaderAppearanceData = new AppearanceData( );
				AppearancePropFlags requestedGroupHeaderProps = AppearancePropFlags.Image;

				// The header lookup receives the overflow button's own hot-track state, the
				// group's Selected flag and the large-overflow-image setting. The image therefore
				// matches the button's state and size, not the header's.
				group.ResolveHeaderAppearance( ref groupHeaderAppearanceData, ref requestedGroupHeaderProps,
					false, group.IsNavigationOverflowButtonHotTracking, false, group.Selected,
					group.ExplorerBar.UseLargeNavigationOverflowButtonImages, false );

				// The Image flag is cleared only when a header image was found, so later
				// resolution steps can still supply one.
				if ( null != groupHeaderAppearanceData.Image )
				{
					appearance.Image = groupHeaderAppearanceData.Image;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			// Overflow-button images are always left-aligned by default, with no style check.
			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				// Same rule as the header ImageVAlign default: Bottom for the explorer bar view
				// style with large header images resolved on, and Bottom as well when there is no
				// group or explorer bar.
				if ( null == group )
					appearance.ImageVAlign = VAlign.Bottom;
				else if ( group.ExplorerBar == null 
					|| group.ExplorerBar.IsViewStyleExplorerBar 
					&& group.ExplorerBar.UseLargeGroupHeaderImagesResolved )
					appearance.ImageVAlign = VAlign.Bottom;
				else
					appearance.ImageVAlign = VAlign.Middle;

				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

				#endregion //ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All

				#region ResolveRemainingHeaderAppearanceDefaults_VisualStudio2005

		/// <summary>
		/// Resolves Visual Studio 2005 header defaults from the shared color table. Navigation-pane
		/// hot, pressed and checked colors are applied first, then edit mode, then active, then the
		/// style-specific base colors, followed by disabled, border, foreground, gradient and font
		/// defaults.
		/// </summary>
		internal void ResolveRemainingHeaderAppearanceDefaults_VisualStudio2005( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected, bool isNavigationPaneHeader )
		{
			if ( 0 == requestedProps )
				return;

			// The style checks below read ExplorerBar repeatedly, so an unattached group resolves
			// nothing.
			if ( null == this.ExplorerBar )
				return;

			// VisualStudio2005ColorTable.Colors supplies every toolbox color used below; the
			// disabled, text and edit colors come from SystemColors or fixed values.
			VisualStudio2005ColorTable colorTable = VisualStudio2005ColorTable.Colors;

			// Only ordinary headers inside the Outlook navigation-pane style react to hot-tracking
			// and selection and get the hand cursor.
			if ( this.ExplorerBar.IsOutlookNavigationPaneStyle && false == isNavigationPaneHeader )
			{
				if ( isHotTracking )
				{
					// Same pressed rule as the Office 2003 methods: selected or left button down
					// while hot-tracked gives the hot-and-checked color.
					if ( isSelected || ( ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left ) )
					{
						UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
							colorTable.ToolboxItemHotTrackingAndCheckedBackColor );
					}
					else
					{
						UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
							colorTable.ToolboxItemHotTrackingBackColor );
					}
				}

				if ( isSelected )
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
						colorTable.ToolboxItemCheckedBackColor );
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.Cursor )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
				{
					appearance.Cursor = Cursors.Hand;
					requestedProps &= ~AppearancePropFlags.Cursor;
				}
			}

			// A group in edit mode gets white for both gradient colors, which is tried before the
			// active and style colors below.
			if ( this.IsInEditMode )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					Color.White );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
					Color.White );
			}

			// An active ordinary header takes the checked color. Otherwise the Visual Studio 2005
			// toolbox style gets a vertical gradient between its two header colors, and any other
			// style gets the single header back color.
			if ( this.Active && false == isNavigationPaneHeader )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					colorTable.ToolboxItemCheckedBackColor );
			}
			else if ( this.ExplorerBar.IsVisualStudio2005ToolboxStyle )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					colorTable.ToolboxGroupHeaderGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
					colorTable.ToolboxGroupHeaderBackColor );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
					&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
			else
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					colorTable.ToolboxGroupHeaderBackColor );
			}

			// Disabled headers get a gradient from ControlLightLight to Control when those colors
			// are still unset.
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled,
				SystemColors.ControlLightLight );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2,
				SystemColors.Control );

			// Only an active ordinary header gets a visible border; every other header defaults to
			// a transparent border.
			if ( false == isNavigationPaneHeader && this.Active )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor,
					colorTable.ToolboxItemBorderColor );
			}
			else
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor,
					Color.Transparent );
			}

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor,
				SystemColors.ControlText );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,
				AppearancePropFlags.ForeColorDisabled,
				SystemColors.GrayText );

			// ForwardDiagonal is the fallback gradient. In the toolbox branch the Vertical style
			// was already applied, so this only covers the other styles.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			// Visual Studio 2005 headers default to bold 8-point Tahoma, slightly smaller than the
			// 8.25-point Office 2003 header font.
			if ( 0 != ( requestedProps & AppearancePropFlags.FontName )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
			{
				appearance.FontData.Name = "Tahoma";
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.FontBold )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.FontSize )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
			{
				appearance.FontData.SizeInPoints = 8.0f;
				requestedProps &= ~AppearancePropFlags.FontSize;
			}
		}

				#endregion //ResolveRemainingHeaderAppearanceDefaults_VisualStudio2005

				#region ResolveRemainingItemAreaAppearanceDefaults_VisualStudio2005

		/// <summary>
		/// Gives the Visual Studio 2005 item area a light-to-dark forward-diagonal gradient from
		/// the color table. innerArea does not change the result.
		/// </summary>
		internal void ResolveRemainingItemAreaAppearanceDefaults_VisualStudio2005( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool innerArea )
		{
			if ( 0 == requestedProps )
				return;

			if ( null == this.ExplorerBar )
				return;

			VisualStudio2005ColorTable colorTable = VisualStudio2005ColorTable.Colors;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				colorTable.ToolboxItemAreaGradientLight );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2,
				colorTable.ToolboxItemAreaGradientDark );

			// ForwardDiagonal matches the header gradient in this look, so the header and item
			// area shade in the same direction.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;

				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

				#endregion //ResolveRemainingItemAreaAppearanceDefaults_VisualStudio2005

				#region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_VisualStudio2005

		/// <summary>
		/// Static Visual Studio 2005 overflow-button defaults use the same hot, pressed and checked
		/// color rules as navigation-pane headers. It sets back colors only, with no gradient.
		/// </summary>
		internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_VisualStudio2005( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected )
		{
			if ( 0 == requestedProps )
				return;

			VisualStudio2005ColorTable colorTable = VisualStudio2005ColorTable.Colors;

			if ( isHotTracking )
			{
				// Selected or left-button-down while hot-tracked gives the combined
				// hot-and-checked color; plain hot-tracking gives the lighter hot color.
				if ( isSelected || ( ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left ) )
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
						colorTable.ToolboxItemHotTrackingAndCheckedBackColor );
				}
				else
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
						colorTable.ToolboxItemHotTrackingBackColor );
				}
			}

			if ( isSelected )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
					colorTable.ToolboxItemCheckedBackColor );
			}

			// The transparent back color is tried last, so it only fills BackColor when no hot,
			// pressed or checked color was applied above.
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				Color.Transparent );
		}

				#endregion //ResolveRemainingNavigationOverflowButtonAppearanceDefaults_VisualStudio2005

				#region ResolveRemainingItemAreaAppearanceDefaults_Office2007

		/// <summary>
		/// The Office 2007 item area takes its single back color from Office2007ColorTable.Colors;
		/// innerArea does not change the result.
		/// </summary>
		internal void ResolveRemainingItemAreaAppearanceDefaults_Office2007( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool innerArea )
		{
			if ( 0 == requestedProps )
				return;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor,
				Office2007ColorTable.Colors.OutlookNavPaneItemAreaBackcolor );
		}

				#endregion //ResolveRemainingItemAreaAppearanceDefaults_Office2007

			#endregion // Internal Methods

		#endregion // Methods
    }

	#endregion // UltraExplorerBarGroup
}
