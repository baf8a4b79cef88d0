using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;
using Infragistics.Win;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Represents the windows explorerbar control that provides both the look and feel and functionality of an explorerbar.
	/// </summary>
	public partial class UltraExplorerBar : Infragistics.Win.UltraControlBase, IImageListProvider, Infragistics.Shared.Serialization.ICodeDomSerializableEX, ISupportInitialize, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, IItemContainer, System.Configuration.IPersistComponentSettings, IValidatorClient, Infragistics.Win.Touch.IGestureConsumer, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{

		#region Reset Methods
		
		
		/// <summary>
		/// Resets <see cref="UltraExplorerBar.GroupHeaderContextMenu"/>.
		/// </summary>
		public void ResetGroupHeaderContextMenu()
		{
			// A null value means the default context menu handling applies.
			this.groupHeaderContextMenu = null;
		}
		
		/// <summary>
		/// Resets <see cref="UltraExplorerBar.GroupItemAreaContextMenu"/> to its default.
		/// </summary>
		public void ResetGroupItemAreaContextMenu()
		{
			this.groupItemAreaContextMenu = null;
		}
		
		/// <summary>
		/// Resets <see cref="UltraExplorerBar.ItemContextMenu"/> to its default.
		/// </summary>
		public void ResetItemContextMenu()
		{
			this.itemContextMenu = null;
		}

		/// <summary>
		/// Resets <see cref="UltraExplorerBar.NavigationContextMenu"/> to its default.
		/// </summary>
		public void ResetNavigationContextMenu()
		{
			this.navigationContextMenu = null;
		}

		/// <summary>
		/// Resets <see cref="UltraExplorerBar.OtherContextMenu"/> to its default.
		/// </summary>
		public void ResetOtherContextMenu()
		{
			this.otherContextMenu = null;
		}

		#endregion Reset Methods

		#region Public methods

        #region SaveAsBinary

		/// <summary>
		/// Saves the layout to the specified stream in binary format. The stream may then be used to
		/// restore the control to its saved layout by invoking the LoadFrom method. 
		/// </summary>
		/// <param name="stream">
		/// <p class="body">
		/// The stream that is to contain the layout information. The items are serialized in a binary format and the
		/// layout will be stored in soap format so you can load it on a different version of .NET. Alternatively, you
		/// can use this binary stream to just restore the control at a later point in the same execution of the program.
		/// </p>
		/// <p class="body">
		/// Note that this stream must allow writing. 
		/// </p>
		/// </param>
		/// <seealso cref="SaveAsBinary"/>
		public void SaveAsBinary( System.IO.Stream stream )
		{
			// true selects binary output. SaveAsXml passes false.
			this.SaveHelper( stream, true );
		}
		
		/// <summary>
		/// Saves the layout to the specified file in binary format. The file may then be used to restore
		/// the control to its saved layout by invoking the LoadFrom method. 
		/// </summary>
		/// <param name="filename"> Name of the file into which the layout information is to be saved. </param>
		/// <seealso cref="SaveAsXml(String)"/>
		/// <seealso cref="SaveAsBinary(System.IO.Stream)" />
		public void SaveAsBinary( string filename )
		{
			// FileMode.Create overwrites any existing file. The stream is closed in finally even
			// if saving throws.
			System.IO.FileStream fs = new FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write );
			try
			{
				this.SaveHelper( fs, true );
			}
			finally
			{
				fs.Close();
			}
		}

		#endregion

        #region SaveAsXml

		/// <summary>
		/// Saves the layout to the specified stream in xml format. The stream may then be used to
		/// restore the control to its saved layout by invoking the LoadFrom method.
		/// </summary>
		/// <param name="stream">
		/// <p class="body">
		/// The stream that is to contain the layout information. The items are serialized in a binary format and the
		/// layout will be stored in soap format so you can load it on a different version of .NET. Alternatively, you
		/// can use this binary stream to just restore the control at a later point in the same execution of the program.
		/// </p>
		/// <p class="body">
		/// Note that this stream must allow writing. 
		/// </p>
		/// </param>
		/// <seealso cref="SaveAsXml(String)"/>
		/// <seealso cref="SaveAsBinary(String)" />
		public void SaveAsXml( System.IO.Stream stream )
		{
			this.SaveHelper( stream, false );
		}

		/// <summary>
		/// Saves the layout to the specified stream in xml format. The stream may then be used to
		/// restore the control to its saved layout by invoking the LoadFrom method.
		/// </summary>
		/// <param name="filename"> Name of the file into which the layout information is to be saved. </param>
		/// <seealso cref="SaveAsXml(System.IO.Stream)"/>
		/// <seealso cref="SaveAsBinary(String)" />
		public void SaveAsXml( string filename )
		{
			// FileMode.Create overwrites any existing file. The stream is closed in finally even
			// if saving throws.
			System.IO.FileStream fs = new FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write );
			try
			{
				this.SaveHelper( fs, false );
			}
			finally
			{
				fs.Close();
			}
		}

		#endregion

		/// <summary>
		/// Resolves the UltraExplorerBar's appearance.
		/// </summary>
		/// <param name="appearance">Appearance to modify with resolved settings.</param>
		/// <param name="requestedProps">Specifies which properties are to be resolved.</param>
		public void ResolveAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

			if ( order.UseStyleBefore )
				StyleUtils.MergeAppearanceFromApplication( this, ref appearance, ref requestedProps, StyleUtils.Role.ControlArea, RoleState.Normal );

			if( this.HasAppearance && order.UseControlInfo )
				this.Appearance.MergeData(ref appearance, ref requestedProps);

			if ( order.UseStyleAfter )
				StyleUtils.MergeAppearanceFromApplication( this, ref appearance, ref requestedProps, StyleUtils.Role.ControlArea, RoleState.Normal );

			if ( this.IsViewStyleExplorerBar )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, UltraExplorerBarUtility.GetThemedBackgroundGradient( this ) );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, UltraExplorerBarUtility.GetThemedBackgroundGradient2( this ) );

				// A property is resolved only when it is still requested and not already set. XOR
				// then clears its flag so later steps leave it alone. This pattern repeats for
				// every default below.
				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = UltraExplorerBarUtility.GetThemedBackgroundGradientStyle( this );
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}
			else if ( this.IsViewStyleXP )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control );

				UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
					ref requestedProps,
					AppearancePropFlags.BackColorDisabled,
					SystemColors.ControlLightLight);
				UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
					ref requestedProps,
					AppearancePropFlags.BackColorDisabled2,
					SystemColors.Control);


				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}
			else if (IsViewStyleVisualStudio2005)
			{
				VisualStudio2005ColorTable colors = VisualStudio2005ColorTable.Colors;
				
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, colors.ToolboxItemAreaGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, colors.ToolboxItemAreaGradientDark );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}

			// The control's BackColor is the last fallback. View styles above that set a colour
			// have already cleared this flag.
			if( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = this.BackColor;
				requestedProps ^= AppearancePropFlags.BackColor;
			}

			if( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = this.ForeColor;
				requestedProps ^= AppearancePropFlags.ForeColor;
			}

			if( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				if( this.IsViewStyleXP )
					appearance.BorderColor = UltraExplorerBarUtility.XPHighlightLightColor;
				else if( this.IsViewStyleOffice2003 )
					appearance.BorderColor = Office2003Colors.OutlookNavPaneBorder;
				else if ( this.IsViewStyleOffice2007 )
					appearance.BorderColor = Office2007ColorTable.Colors.ExplorerBarBorderColor;
				else
					appearance.BorderColor = SystemColors.WindowText;

				requestedProps ^= AppearancePropFlags.BorderColor;
			}

			if( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps ^= AppearancePropFlags.BorderColor3DBase;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderAlpha ) != 0 && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BorderAlpha ) )
			{
				// The border is transparent by default, so borders only show when an appearance
				// sets BorderAlpha.
				appearance.BorderAlpha = Alpha.Transparent;
				requestedProps ^= AppearancePropFlags.BorderAlpha;
			}
		}

		/// <summary>
		/// Resolves the appearance for buttons in the navigation overflow button area of the panel.
		/// </summary>
		/// <param name="appearance">Appearance to be modified with resolved settings.</param>
		/// <param name="requestedProps">Specifies which properties are to be resolved.</param>
		public void ResolveNavigationOverflowButtonAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

			// The resolution order decides whether the application style takes precedence over the
			// control's own appearance, comes after it, or is skipped.
			if ( order.UseStyleBefore )
			{
				StyleUtils.MergeAppearanceFromApplication( this, ref appearance, ref requestedProps, StyleUtils.Role.NavigationOverflowButtonArea, RoleState.Normal );
			}

			if ( order.UseControlInfo && this.HasNavigationOverflowButtonAreaAppearance )
				this.NavigationOverflowButtonAreaAppearance.MergeData( ref appearance, ref requestedProps );

			if ( order.UseStyleAfter )
			{
				StyleUtils.MergeAppearanceFromApplication( this, ref appearance, ref requestedProps, StyleUtils.Role.NavigationOverflowButtonArea, RoleState.Normal );
			}

			if ( this.IsViewStyleExplorerBar || this.IsViewStyleOffice2003 )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneGroupHeaderGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneGroupHeaderGradientDark );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					// Explorer bar and Office 2003 share colours, but their gradients run in
					// different directions.
					if ( this.IsViewStyleExplorerBar )
						appearance.BackGradientStyle = GradientStyle.Horizontal;
					else
						appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}

				if ( this.IsViewStyleOffice2003 )
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.OutlookNavPaneBorder );
				}
			}
			else if ( this.IsViewStyleXP )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}
			else if ( this.IsViewStyleOffice2000 )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.ControlDarkDark );
			}
			else if ( this.IsViewStyleOffice2007 )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.GlassTopHalf;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}
		}

		/// <summary>
		/// Resolves the appearance for the quick customize button.
		/// </summary>
		/// <param name="appearance">Appearance to be modified with resolved settings.</param>
		/// <param name="requestedProps">Specifies which properties are to be resolved.</param>
		/// <param name="isHotTracking">Indicates whether the element is hot tracking.</param>
		public void ResolveNavigationOverflowQuickCustomizeButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking )
		{
			UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearanceHelper(ref appearance, ref requestedProps, null, isHotTracking, false, false, false, this, null, true);
		}

		/// <summary>
		/// Resolves the appearance for the navigation splitter.
		/// </summary>
		/// <param name="appearance">Appearance to be modified with resolved settings.</param>
		/// <param name="requestedProps">Specifies which properties are to be resolved.</param>
		public void ResolveNavigationSplitterAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );

			if ( order.UseStyleBefore )
			{
				StyleUtils.MergeAppearanceFromApplication( this, ref appearance, ref requestedProps, StyleUtils.Role.NavigationSplitter, RoleState.Normal );
			}

			if ( order.UseControlInfo && this.HasNavigationSplitterAppearance )
				this.NavigationSplitterAppearance.MergeData( ref appearance, ref requestedProps );

			if ( order.UseStyleAfter )
			{
				StyleUtils.MergeAppearanceFromApplication( this, ref appearance, ref requestedProps, StyleUtils.Role.NavigationSplitter, RoleState.Normal );
			}

			if ( this.IsViewStyleExplorerBar || this.IsViewStyleOffice2003 )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneSplitterGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneSplitterGradientDark );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}

				if ( this.IsViewStyleOffice2003 )
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.OutlookNavPaneBorder );
				}
			}
			else if ( this.IsViewStyleXP )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.ControlDarkDark );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}
			else if ( this.IsViewStyleOffice2000 )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.ControlDarkDark );
			}
			else if ( this.IsViewStyleOffice2007 )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneSplitterGradientDark );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneSplitterGradientLight );

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.GlassBottomHalf;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}

				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2007ColorTable.Colors.ExplorerBarBorderColor );
			}

			// ForeColor is used separately from the back colours. Every view style falls through
			// to a default, so the splitter grip always has a colour.
			if ( this.IsViewStyleOffice2003 )
			{
				UltraExplorerBarUtility.SetAppearanceColor(
					ref appearance,
					ref requestedProps,
					AppearancePropFlags.ForeColor,
					Office2003Colors.OutlookNavPaneSplitterDarkSquare );
			}
			else if ( this.IsViewStyleOffice2007 )
			{
				UltraExplorerBarUtility.SetAppearanceColor(
					ref appearance,
					ref requestedProps,
					AppearancePropFlags.ForeColor,
					Office2007ColorTable.Colors.OutlookNavPaneSplitterDarkSquare );
			}
			else
			{
				UltraExplorerBarUtility.SetAppearanceColor(
					ref appearance,
					ref requestedProps,
					AppearancePropFlags.ForeColor,
					SystemColors.ControlDarkDark );
			}
		}

		/// <summary>
		/// Attempts to show the pane flyout for the navigation pane based on the current expansion state.
		/// </summary>
		/// <seealso cref="CloseNavigationPaneFlyout()"/>
		/// <seealso cref="ShowNavigationPaneFlyout(Point)"/>
		public bool ShowNavigationPaneFlyout()
		{
			Point location = Point.Empty;

			// In left-to-right layouts the flyout opens at the control's right edge. In
			// right-to-left layouts it is placed so that its right edge meets the control's left
			// edge.
			if ( this.RightToLeft != RightToLeft.Yes )
			{
				location.Offset( this.Width, 0 );
			}
			else
			{
				location.Offset( -this.NavigationPaneFlyoutSizeResolved.Width, 0 );
			}

			GroupUIElement groupAreaUIElement = this.NavigationCurrentGroupAreaUIElement;

			if ( groupAreaUIElement != null )
			{
				UltraExplorerBarGroupHeaderUIElement groupHeaderUIElement = groupAreaUIElement.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) ) as UltraExplorerBarGroupHeaderUIElement;

				if ( groupHeaderUIElement != null )
				{
					// When the current group area shows a header, the flyout starts below the
					// header so the header stays visible.
					location.Y = groupHeaderUIElement.Rect.Bottom;
				}
			}

			this.VerifyConditionsForNavigationPaneFlyoutMethods();
			// Passing true tells the manager that this location was computed here rather than
			// given by the caller.
			return this.NavigationPaneExpansionManager.ShowNavigationPaneFlyout( location, true );
		}

		
		/// <summary>
		/// Attempts to show the pane flyout for the navigation pane based on the current expansion state.
		/// </summary>
		/// <param name="location">The location of the flyout.</param>
		/// <seealso cref="CloseNavigationPaneFlyout()"/>
		/// <seealso cref="ShowNavigationPaneFlyout()"/>
		public bool ShowNavigationPaneFlyout( Point location )
		{
			this.VerifyConditionsForNavigationPaneFlyoutMethods();
			return this.NavigationPaneExpansionManager.ShowNavigationPaneFlyout( location, false );
		}

		/// <summary>
		/// Closes the navigation pane flyout if it is visible.
		/// </summary>
		public void CloseNavigationPaneFlyout()
		{
			this.CloseNavigationPaneFlyout( false );
		}

		/// <summary>
		/// Closes the navigation pane flyout if it is visible.
		/// </summary>
		/// <param name="cancel">True to close the drop down without activating the current navigation button.</param>
		public void CloseNavigationPaneFlyout( bool cancel )
		{
			this.VerifyConditionsForNavigationPaneFlyoutMethods();
			// The manager takes the opposite flag: whether to activate the current navigation
			// button. A cancel of true closes without activating it.
			this.NavigationPaneExpansionManager.CloseNavigationPaneFlyout( !cancel );
		}

		#endregion Public methods

		#region Internal Methods

		internal void BumpItemHeightVersion()
		{
			// Bumping the version marks cached item heights as stale for code that compares
			// versions.
			itemHeightVersion++;				
		}

		internal void BumpItemPositionsVersion()
		{
			// Bumping the version marks cached item positions as stale for code that compares
			// versions.
			this.itemPositionsVersion++;				
		}

		internal void ConfigureScrollBar()
		{
			if ( this.NeedScrollBar )
			{
				if ( null == this.scrollBar )
				{
					// The scroll bar is created lazily on the first layout that needs one, and it
					// is reused afterwards.
					this.scrollBar = new ScrollBarInfo(this, System.Windows.Forms.Orientation.Vertical, this.Appearances);
					this.scrollBar.Scroll+= this.ScrollHandler;
					this.scrollBar.ValueChanged += this.ScrollValueChangedHandler;
					this.scrollBar.SmallChange	= 1;
   
					// A newly created scroll bar must have its range computed below, so the
					// metrics flag is raised here before the shared reset block runs.
					this.ResetScrollbarMetrics();

					this.SetScrollBarStyle();

					if ( null != this.scrollBarLook )
						this.scrollBar.ScrollBarLook = this.scrollBarLook;
				}
				else
				{
					// With Scrollbars set to Always, the bar can exist while the content fits, so
					// it is re-enabled on every pass.
					if ( ScrollbarStyle.Always == this.Scrollbars )
						this.scrollBar.Enabled = true;
				}

				if (this.resetScrollBarMetrics)
				{
					// The scroll range runs from 0 to the content height that does not fit,
					// ScrollHeight minus the usable height. For example, 900 pixels of groups in a
					// 600 pixel area gives a maximum of 300, and content that already fits gives
					// 0, never a negative range.
					Rectangle rect = UltraExplorerBarUtility.RectMinusMargins( this.ControlUIElement.RectInsideBorders, this.MarginsResolved );
                			int clientHeight = Math.Max(this.Height, 0);

					this.scrollBar.Initialize(0, 
						Math.Max(0, this.VisibleGroupsManager.ScrollHeight - rect.Height),
						UltraExplorerBar.SCROLLBAR_SMALL_CHANGE,
                        clientHeight );


					// Clamp before assigning Value, because a shrinking layout can leave the old
					// position past the new maximum. For example, a position of 250 with a new
					// maximum of 100 becomes 100.
					this.scrollPosition	= Math.Min(this.scrollPosition, this.scrollBar.Maximum );

					this.scrollBar.Value = this.scrollPosition;
					
					// Metrics are only rebuilt when flagged through ResetScrollbarMetrics, so
					// later calls leave the scroll range and position as they are.
					this.resetScrollBarMetrics = false;
				}
			}
		}

		internal void DirtyChildElements()
		{
			this.DirtyChildElements( true );
		}

		internal void DirtyChildElements( bool invalidate )
		{
			if ( null != this.controlUIElement )
				this.controlUIElement.DirtyChildElements( invalidate );
		}

		internal void DisplayDesignerDialog(DesignerDialogTab initialTab)
		{
			try
			{
				// Container controls are taken out of the designer selection before the dialog
				// opens.
				this.RemoveContainerControlsFromSelection();
				// The flag stays true while the modal dialog is open, and finally clears it even
				// if the dialog throws.
				this.isDisplayingDesignerDialog = true;
				DesignerDialog dlg = new DesignerDialog( this, initialTab );
				dlg.ShowDialog( this.FindForm() );
			}
			catch ( System.Exception e )
			{
				if ( this == null )
					throw e;
			}
			finally
			{
				this.isDisplayingDesignerDialog = false;
			}
		}

		/// <summary>
		/// Forces the UltraExplorerBar out of Edit mode.
		/// </summary>
		internal void ExitEditMode()
		{
			if (this.ActiveGroup != null)
				this.ExitEditMode( this.ActiveGroup );
			else if ( this.ActiveItem != null )
				this.ExitEditMode( this.ActiveItem );
		}

		internal int GetScrollBarWidth()
		{
			ScrollBarLook lookResolved = this.GetScrollBarLookIfAllocated();
			// A scroll bar look that was never allocated still resolves to a width for the
			// component role.
			return ScrollBarLook.GetVerticalScrollBarWidthResolved( lookResolved, this.ComponentRole );
		}
		
		internal void InternalSetSelectedGroup( UltraExplorerBarGroup group )
		{
			this.selectedGroup = group;
		}
		
		internal void LoadLayout( )
		{
			LoadSaveDialog dlg = new LoadSaveDialog( this, LoadSaveDialogType.Load );
			dlg.ShowDialog(this);
		}

		internal void OnDragSplitterBegin()
		{
			// Splitter dragging only applies to the Outlook navigation pane style. In other styles
			// the drag state is never set.
			if ( !this.IsOutlookNavigationPaneStyle )
				return;

			this.draggingSplitterBar = true;
		}

		internal void OnDragSplitterEnd()
		{
			if ( !this.IsOutlookNavigationPaneStyle )
				return;

			this.draggingSplitterBar = false;
		}

		internal void OnDragSplitterMove( Point clientMousePosition )
		{
			if ( !this.IsOutlookNavigationPaneStyle )
				return;

			// With no visible groups there are no header heights to measure, and indexing
			// VisibleGroups would fail.
			if ( this.VisibleGroups.Count == 0 )
				return;

			Point point = this.PointToScreen( clientMousePosition );
			NavigationSplitterBarUIElement splitterUIElement = this.NavigationSplitterBarUIElement;

			if ( splitterUIElement != null )
			{
				Rectangle rect = this.RectangleToScreen( splitterUIElement.Rect );
				bool moveUpDown = false;
				bool moveDownArrow = false;
				Rectangle barRect = UltraExplorerBarUtility.RectMinusMargins( this.UIElement.RectInsideBorders, this.MarginsResolved );

				// The pointer has moved above the splitter. The header just below the shown
				// headers would move into the splitter area, so the drag only counts once the
				// pointer passes that header's full height.
				if ( point.Y < rect.Top )
				{
					moveDownArrow = false;

					if ( this.Metrics.NavigationPane.NavigationGroupHeaderCount < this.VisibleGroupsManager.VisibleGroups.Count )
					{
						int groupHeaderHeight = this.Metrics.Header.GetHeight( (UltraExplorerBarGroup)this.VisibleGroupsManager.VisibleGroups[ this.Metrics.NavigationPane.NavigationGroupHeaderCount ], barRect.Width );
						moveUpDown = point.Y < rect.Top - groupHeaderHeight;
					}
				}
				else if ( point.Y > rect.Bottom )
				{
					moveDownArrow = true;

					// The pointer has moved below the splitter. With no headers shown there is
					// nothing to remove, and the index count minus one would be -1.
					if ( this.Metrics.NavigationPane.NavigationGroupHeaderCount > 0 )
					{
						// The last shown header sits at index NavigationGroupHeaderCount - 1. The
						// pointer must move past its height before a header is dropped.
						int groupHeaderHeight = this.Metrics.Header.GetHeight( (UltraExplorerBarGroup)this.VisibleGroupsManager.VisibleGroups[  this.Metrics.NavigationPane.NavigationGroupHeaderCount - 1 ], barRect.Width );
						moveUpDown = point.Y > rect.Bottom + groupHeaderHeight;
					}
				}

				if ( moveUpDown )
				{
					int numVisibleGroups = 0;
					// The first header may not start above the minimum current group area plus the
					// splitter. This keeps the current group area from being dragged below its
					// minimum height.
					int groupHeaderTop = Math.Max( barRect.Top + this.NavigationCurrentGroupAreaMinHeight + this.Metrics.NavigationPane.SplitterHeight, clientMousePosition.Y );

					if ( moveDownArrow )
					{
						groupHeaderTop -= this.Metrics.Header.GetHeight( this.VisibleGroups[ 0 ], barRect.Width );
					}

					for ( int i = 0; i < this.VisibleGroups.Count; i++ )
					{
						UltraExplorerBarGroup group = this.VisibleGroups[ i ];

						int groupHeaderHeight = this.Metrics.Header.GetHeight( group, barRect.Width );

						// In the explorer bar view style each header takes one extra pixel, which
						// matches the space used when the headers are laid out.
						if ( this.IsViewStyleExplorerBar )
							groupHeaderHeight++;

						// Headers are counted from the top for as long as each one, plus the
						// overflow button area below it, still fits above the bottom of the bar.
						if ( groupHeaderTop + groupHeaderHeight + this.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight > barRect.Bottom )
							break;
						else
						{
							numVisibleGroups++;
							groupHeaderTop += groupHeaderHeight;
						}
					}

					// -1 means no limit. It is stored when every visible group fits, so the count
					// keeps growing as groups are added later.
					if( numVisibleGroups == this.VisibleGroups.Count )
						this.NavigationMaxGroupHeaders = -1;
					else
						this.NavigationMaxGroupHeaders = numVisibleGroups;
				}
			}
		}

		internal void ProcessOrphanedContainerControls()
		{
			// make a copy of the collection since we don't want to
			// iterate over the control and add/remove from control
			object[] copy = new object[ this.Controls.Count ];
			this.Controls.CopyTo( copy, 0 );

			foreach ( System.Windows.Forms.Control ctrl in copy )
			{
				UltraExplorerBarContainerControl containerControl = ctrl as UltraExplorerBarContainerControl;

				if ( null != containerControl )
				{
					bool container_found_on_group = false;

					// iterate over all the groups and look for a container control match
					foreach ( UltraExplorerBarGroup group in this.Groups )
					{
						// A group that already holds this container claims it, and no fallback is
						// tried.
						if ( group.ShouldSerializeContainer()
							&& group.Container == containerControl )
						{
							container_found_on_group = true;
							group.AttachContainerControl();
							break;
						}
					}

					// if we didn't find a match on a group container then 
					// possibly the group was removed but the last used container
					// control is still sited so see if we should use that
					if ( !container_found_on_group )
					{
						UltraExplorerBarGroup groupToUse = null;

						// The group is matched by its last key first and by its last index second.
						// A group is only used if it has no container of its own to serialize.
						if ( containerControl.LastGroupKey.Length > 0
							&& this.Groups.Exists( containerControl.LastGroupKey )
							&& !this.Groups[ containerControl.LastGroupKey ].ShouldSerializeContainer() )
						{
							groupToUse = this.Groups[ containerControl.LastGroupKey ];
						}

						if ( null == groupToUse && containerControl.LastGroupIndex > -1 && containerControl.LastGroupIndex < this.Groups.Count
							&& !this.Groups[ containerControl.LastGroupIndex ].ShouldSerializeContainer() )
						{
							groupToUse = this.Groups[ containerControl.LastGroupIndex ];
						}

						if ( null != groupToUse )
						{
							// if the container isn't shown on the current group, set the style
							// so it will get shown
							if ( groupToUse.SettingsResolved.Style != GroupStyle.ControlContainer )
								groupToUse.Settings.Style = GroupStyle.ControlContainer;

							groupToUse.Container = containerControl;
							container_found_on_group = true;
						}
					}

					if ( !container_found_on_group )
					{
						// The container is detached from any group before it is removed.
						containerControl.Initialize( null, null );

						IDesignerHost host = this.DesignerHost;

						// remove the control if it was orphaned and we didn't find
						// a group to link it to
						this.IgnoreContainerControlRemoval = true;

						try
						{    
							this.Controls.Remove( containerControl );
               
							// At design time the component is also destroyed through the designer
							// host, so it does not stay sited without a parent.
							if ( host != null )
								host.DestroyComponent( containerControl );
						}
						finally
						{
							this.IgnoreContainerControlRemoval = false;
						}
					}
				}
			}
		}

		
		internal void Reset( bool resetImagelists )
		{
			this.ResetAcceptsFocus();
			this.ResetAnimationEnabled();
			this.ResetAnimationSpeed();
			this.ResetAppearance();
			this.ResetAppearances();
			this.ResetBorderStyle();
			this.ResetColumnCount();
			this.ResetColumnSpacing();
			this.ResetGroups();
			this.ResetGroupSettings();
			this.ResetGroupSpacing();

			// Image lists are reset only on request, so a caller can reset everything else while
			// keeping the image lists.
			if (resetImagelists)
			{
				this.ResetImageListLarge();
				this.ResetImageListSmall();
			}

			this.ResetImageSizeLarge();
			this.ResetImageSizeSmall();
			this.ResetImageTransparentColor();
			this.ResetItemSettings();
			this.ResetMargins();
			this.ResetScrollbars();
			this.ResetShowDefaultContextMenu();
			this.ResetStateButtonCheckStyle();
			this.ResetStyle();
			this.ResetText();
			this.ResetUseLargeGroupHeaderImages();
			this.ResetViewStyle();

			// Nav Pane Style
			this.ResetNavigationOverflowButtonAreaAppearance();
			this.ResetNavigationSplitterAppearance();
			this.ResetNavigationMaxGroupHeaders();
			this.ResetNavigationAllowGroupReorder();
			this.ResetNavigationCurrentGroupAreaMinHeight();
			this.ResetNavigationOverflowButtonAreaVisible();
			
			this.ResetNavigationPaneFlyoutMaximumSize();
			this.ResetNavigationPaneFlyoutMinimumSize();
			this.ResetNavigationPaneExpansionThreshold();
			this.ResetNavigationPaneExpansionMode();
			this.ResetNavigationPaneExpandedState();
			this.ResetNavigationContextMenu();
			this.ResetNavigationCurrentGroupAreaHeaderVisible();
			// ResetNavigationOverflowButtonAreaVisible is called twice in this list. Calling it
			// again has no further effect.
			this.ResetNavigationOverflowButtonAreaVisible();
			this.ResetNavigationPaneFlyoutSize();
		}

		internal void ResetScrollbarMetrics()
		{
			this.resetScrollBarMetrics = true;
		}

		internal void SaveLayout( )
		{
			LoadSaveDialog dlg = new LoadSaveDialog( this, LoadSaveDialogType.Save );
			dlg.ShowDialog(this);
		}
		#endregion Internal Methods
	}
}
