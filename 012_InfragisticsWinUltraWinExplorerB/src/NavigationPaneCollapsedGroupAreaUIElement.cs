using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win;



namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Class that represents the area within a collapsed group that the user clicks 
	/// on to display the navigation pane flyout.
	/// </summary>
	/// <remarks>
	/// <para class="body">The NavigationPaneCollapsedGroupAreaUIElement controls the visual presentation and functionality of
	/// the 'navigation pane area' of a collapsed group. It derives from the UltraExplorerBarGroupHeaderUIElement 
	/// and thereby inherits all the related characteristics, with the exception of its layout behavior.</para>
	/// 
	/// <para class="body">A navigation pane collapsed group area appears as a tall rectangle with the navigation pane text
	/// angled vertically within the header text area.</para>
	/// </remarks>
	/// <seealso cref="UltraExplorerBarGroup.SettingsResolved"/>
	/// <seealso cref="GroupSettings.NavigationPaneCollapsedGroupAreaText"/>
	public class NavigationPaneCollapsedGroupAreaUIElement : UltraExplorerBarGroupHeaderUIElement, IToolTipItem
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public NavigationPaneCollapsedGroupAreaUIElement(GroupUIElement parent) : base(parent)
		{ 
		}

		#endregion // Constructor

		#region IsNavigationPaneHeader

		/// <summary>
		/// Returns false since a navigation pane collapsed area is not a navigation pane header. (Read Only)
		/// </summary>
		protected internal override bool IsNavigationPaneHeader
		{
			// The header base class treats navigation pane headers specially; this element shares
			// its base but must never be laid out or hit-tested as one.
			get
			{ 
				return false;
			}
		}

		#endregion // IsNavigationPaneHeader

		#region OnClick

		/// <summary>
		/// Called when the element is clicked (left mouse button). Click in this context means that
		/// the left mouse button was pressed and then released over the element.
		/// </summary>
		protected internal override void OnClick() 
		{
			try
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;

				if ( null == explorerBar )
					return;

				// The flyout keeps the element's top edge as its vertical anchor; only the
				// horizontal coordinate is adjusted below.
				Point pt = this.Rect.Location;

				// For a left-to-right layout the flyout area is anchored to the right edge of the
				// control, otherwise it is offset to the left by the width of the flyout area.
				//
				if ( !this.RightToLeftResolved )
				{
					// The flyout opens just past the control's right edge, so it sits beside the
					// collapsed pane instead of over it.
					pt.X = this.ControlElement.Rect.Right;
				}
				else
				{
					Size flyoutAreaSize = explorerBar.NavigationPaneFlyoutSizeResolved;
					// In right-to-left layouts the flyout opens to the left, so its own width is
					// subtracted. For example, with the element at X=10 and a flyout 200 wide, the
					// flyout starts at X=-190.
					pt.X -= flyoutAreaSize.Width;
				}


				explorerBar.NavigationPaneExpansionManager.ShowNavigationPaneFlyout(pt, true);
			}
			finally
			{
				// The base click handling runs in a finally block, so it still happens when the
				// flyout code throws or when there is no explorer bar.
				base.OnClick();
			}
		}

		#endregion // OnClick

		#region PositionChildElements

		/// <summary>
		/// Adds children to it's ChildElements collection
		/// </summary>
		protected override void PositionChildElements()
		{
			// The existing children are kept in a local before the field is cleared, so the text
			// element can be reused instead of being recreated on every layout pass.
			UIElementsCollection childElementsCollection = this.ChildElements;

			this.childElementsCollection = null;

			// cache the explorer bar and the group, if either is null then return from the function
			//
			UltraExplorerBar explorerBar = this.ExplorerBar;
			UltraExplorerBarGroup group = this.Group;

			// Without a group there is no text to show, and the child collection stays empty.
			if ( null == group )
				return;

			Rectangle bounds = this.RectInsideButtonBorders;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor |
				AppearancePropFlags.FontData | AppearancePropFlags.BorderColor;

			// The requested flags are passed on to the group's appearance resolution. The result
			// is not read here afterwards.
			InitAppearance( ref appearance, ref flags );

			string text = group.SettingsResolved.NavigationPaneCollapsedGroupAreaText;

			// An existing TextUIElement is reused and only its text is refreshed, which avoids
			// allocating a new element on each layout.
			TextUIElement textElem = UIElement.ExtractExistingElement( childElementsCollection, typeof( TextUIElement ), true ) as TextUIElement;

			if ( null == textElem )
				textElem = new TextUIElement( this, text );
			else
				textElem.Text = text;


			// Vertical, rotated text has to fit on one line, so it runs along the tall, narrow
			// strip.
			textElem.MultiLine = false;

			// Put the rotation inside the text orientation.
			//
			textElem.Vertical = true;
			textElem.Rotated = true;

			textElem.TextHAlign = Infragistics.Win.HAlign.Center;
			textElem.TextVAlign = Infragistics.Win.VAlign.Middle;

			// The text fills the whole area inside the button borders, and the centre alignment
			// places it in the middle of that area.
			textElem.Rect = bounds;

			this.ChildElements.Add( textElem );
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// This method is called internally to initialize the appearance for this element.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The requested appearance properties flags.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{ 
			UltraExplorerBarGroup group = this.Group;

			if ( null == group )
				return;

			// The element's State is passed along, so the appearance tracks the pinned,
			// hot-tracked and pressed states.
			group.ResolveNavigationPaneCollapsedGroupAreaAppearance( ref appearance, ref requestedProps, this.State );
		}

		#endregion // InitAppearance

		#region UIRole

		/// <summary>
		/// Gets the <see cref="UIRole"/> of this element.
		/// </summary>
		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.ExplorerBar, StyleUtils.Role.NavigationPaneCollapsedGroupArea ); }
		}

		#endregion //UIRole

		#region DrawsFocusRect

		/// <summary>
		/// Returns a boolean indicating whether this element or any of its descendants will draw a focus rect.
		/// If there are multiple elements that will draw a focus rect, then only one of them will actaully
		/// draw the focus rect when they are drawn onscreen.  Automatically returns false if the control does 
		/// not have Focus.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			// We don't want to draw focus rect for nav pane collapsed group area element.
			// 
			get { return false; }
		}

		#endregion //DrawsFocusRect

		#region State
		/// <summary>
		/// Returns the current role state of the element. (Read-Only)
		/// </summary>
		public RoleState State
		{
			get
			{
				RoleState state = RoleState.Normal;

				UltraExplorerBar bar = this.ExplorerBar;
				// A null explorer bar is treated as "no flyout showing", so the element falls back
				// to its normal, hot and pressed states.
				bool showingFlyout = null != bar && bar.NavigationPaneExpansionManager.IsFlyoutVisible;

				// While the flyout is open the area shows only as pinned. Hot-tracked and pressed
				// are suppressed, so hovering does not change its look.
				if (showingFlyout)
					state |= RoleState.Pinned;

				if (!showingFlyout && this.IsHotTracked)
					state |= RoleState.HotTracked;

				if (!showingFlyout && this.IsPressed)
					state |= RoleState.Pressed;

				return state;
			}
		}
		#endregion // State

		#region ShouldActivateGroupOnMouseDown

		/// <summary>
		/// Returns false since clicking this element does not activate the group. (Read-Only)
		/// </summary>
		protected override bool ShouldActivateGroupOnMouseDown { get { return false; } }

		#endregion // ShouldActivateGroupOnMouseDown

		#region IToolTipItem.GetToolTipInfo

		ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo )
		{
			UltraExplorerBar bar = this.ExplorerBar;
			// There is no tooltip while the flyout is open, since the flyout already covers what
			// the tooltip describes.
			if( null == bar || bar.NavigationPaneExpansionManager.IsFlyoutVisible )
				return toolTipInfo;

			toolTipInfo.ToolTipText = Shared.SR.GetString( "NavigationPaneCollapsedGroupArea_ToolTipText" );

			Point pt = Control.MousePosition;
			// The tooltip is placed one cursor height below the pointer, so the cursor does not
			// hide it.
			pt.Offset( 0, SystemInformation.CursorSize.Height );
			toolTipInfo.Location = pt;

			return toolTipInfo;
		}

		#endregion // IToolTipItem.GetToolTipInfo

		#region ExplorerBar

		/// <summary>
		/// Returns the control associated with this element. This could be null.
		/// </summary>
		public override UltraExplorerBar ExplorerBar { get { return this.ControlElement.UltraControl as UltraExplorerBar; } }

		#endregion // ExplorerBar

		#region CreateUIAutomationProvider

		/// <summary>
		/// Returns a new <see cref="NavigationPaneCollapsedGroupAreaUiaProviderStub"/> for this element.
		/// </summary>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// When the control's provider is the explorer bar stub, the provider comes from that
			// stub, so it keeps a single identity. Any other provider falls back to the base
			// creation.
			UltraExplorerBar.UltraExplorerBarUIAProviderStub providerStub = 
				Infragistics.Win.UIAutomation.Utilities.GetStub( this.ExplorerBar.UIAutomationProvider ) as UltraExplorerBar.UltraExplorerBarUIAProviderStub;

			if( providerStub != null )
				return providerStub.GetNavigationPaneCollapsedGroupAreaUiaProviderStub().Provider;

			return base.CreateUIAutomationProvider();
		}
		#endregion CreateUIAutomationProvider

		#region UIAutomationProvider

		/// <summary>
		/// Returns the associated automation peer. (Read-Only)
		/// delegates creation to the EBar
		/// </summary>
		public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
                // The provider is not cached here; every read goes through
                // CreateUIAutomationProvider.
                return this.CreateUIAutomationProvider();
			}
		}

		#endregion UIAutomationProvider

		#region IsUiaElement

		/// <summary>
		/// Returns true if the NavigationPaneCollapsedGroupArea should have a provider
		/// </summary>
		public override bool IsUiaElement 
		{ 
			// This element is only exposed to UI Automation when the control uses the Outlook
			// navigation pane style.
			get { return this.ExplorerBar.IsOutlookNavigationPaneStyle; }
		}

		#endregion IsUiaElement

		
	}
}
