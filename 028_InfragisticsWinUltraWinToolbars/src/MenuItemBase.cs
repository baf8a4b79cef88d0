using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Drawing;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Collections.Generic;
using System.Drawing.Text;
using Infragistics.Win.AppStyling;

using Infragistics.Win.Notifications;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;

namespace Infragistics.Win.UltraWinToolbars
{
	#region MenuItemBase Class

	/// <summary>
	/// Base class for all menu items.
	/// </summary>
    /// <seealso cref="ToolBase"/>
    internal abstract class MenuItemBase : Shared.KeyedSubObjectBase, IProcessMnemonic, INotificationBadgeProvider
	{

		#region Private Variables

		// accessibility
		private MenuItemBaseUiaProviderStub uiaProviderStub;
		private Infragistics.Win.UIElement uiElement;
		private AccessibleObject accessibleObject;

		private int cachedIndex;

		private Size cachedSize;

		// cache the last used width constraint
		// as well as the toolbar version
		private int lastWidthConstraint			= -1;
		private int lastLayoutVersion			= -1;

		internal const int PaddingAboveDescription = 8;

		#endregion //Private Variables

		#region Constructor

		internal MenuItemBase( )
        {
		}

        #endregion //Constructor

        #region Abstract Methods

        // Implemented comparison logic for determining if menu items are same within a toolbar
        //
        internal abstract bool IsSameMenuItem( MenuItemBase menuItem );

        /// <summary>
        /// Returns the role used to resolve the app style settings of the menu item.
        /// </summary>
        public abstract UIRole UIRole
        {
            get;
        }

        /// <summary>
        /// Drops down the menu associated with the menu item at the specified location.
        /// </summary>
        protected internal abstract void DropDown(Control owningControl, Point point, Rectangle exclusionRect, Infragistics.Win.DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown);

        /// <summary>
        /// Returns the element that represents the menu item.
        /// </summary>
        protected abstract UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement);

        /// <summary>
        /// Resolves the appearance of the menu item.
        /// </summary>
        protected internal abstract void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive);

        #endregion // Abstract Methods

        #region Methods

			#region Public/Internal/Protected Methods

        #region Protected/Internal Methods

        #region GetTextArea

        protected internal Rectangle GetTextArea()
        {
            TextUIElement textElement = this.UIElement.GetDescendant(typeof(TextUIElement)) as TextUIElement;

            if (textElement != null)
                return textElement.Rect;

            return Rectangle.Empty;
        }
        #endregion //GetTextArea

        #region GetImageArea

        protected internal Rectangle GetImageArea()
        {
            ImageAndTextUIElementEx imageElement = this.UIElement.GetDescendant(typeof(ImageAndTextUIElementEx)) as ImageAndTextUIElementEx;

            if (imageElement != null && imageElement.ImageElement != null)
                return imageElement.ImageElement.Rect;

            return Rectangle.Empty;
        }

        #endregion //GetImageArea

        #region NotificationBadgeBounds

        /// <summary>
        /// Returns the bounds for the notification badge for the menu item.  This method may return Rectangle.Empty if the item isn't laid out or hasn't been associated with a tool instance.
        /// </summary>
        /// <returns>The notification badge bounds.</returns>
        protected Rectangle NotificationBadgeBounds() 
        {
            UIElement itemElement = this.UIElement;

            if (null == itemElement)
                return Rectangle.Empty;

            Rectangle bounds = itemElement.Rect;
            
            // guarantee we verify our child element layout
            itemElement.VerifyChildElements();

            // The badge prefers the image rectangle, then the text rectangle, then the whole item.
            // The Text setting falls back straight to the whole item.
            DisplayArea displayArea = this.NotificationBadgeSettingsResolved.PreferredDisplayArea;

			switch (displayArea)
			{
                case DisplayArea.Automatic:
				case DisplayArea.Image:
					Rectangle imgArea = this.GetImageArea();

                    // we want to place it on the image if possible
                    if (imgArea != Rectangle.Empty)
                        bounds = imgArea;
                    else
                    {
                        Rectangle textArea = this.GetTextArea();

                        if (textArea != Rectangle.Empty)
                            bounds = textArea;
                    }

					break;

                case DisplayArea.Text:
                    Rectangle txtArea = this.GetTextArea();

                    if (txtArea != Rectangle.Empty)
                        bounds = txtArea;

					break;
			}

            return bounds;
		}
        #endregion //NotificationBadgeBounds

        #endregion //Protected/Internal Methods

        #endregion  //Public/Internal/Protected Methods

        #region Private Methods

        #region GetDescriptionSize

        private Size GetDescriptionSize(int widthConstraint)
        {
            // The popup control is used for measuring when it exists. Otherwise the top dock area
            // is used, so the size can be computed before the popup is created. With neither, or
            // with no description, the size is empty.
            Control control = this.MenuAgent.PopupControl;
            if (control == null)
                control = this.MenuAgent.ToolbarsManager.GetValidDockArea(DockedPosition.Top);
            
            FormattedLinkLabel.ParsedFormattedTextValue formattedDescriptionOnMenu = this.FormattedDescriptionOnMenu;

            if ( control != null && formattedDescriptionOnMenu != null)
            {

                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flagsResolved = AppearancePropFlags.Image | AppearancePropFlags.FontData | AppearancePropFlags.TextHAlign;
                
                this.ResolveAppearance(ref appData, ref flagsResolved, this.DrawAsActive);

                Size result = formattedDescriptionOnMenu.CalcSize(control, ref appData, widthConstraint);
                // The measured description width is clamped to the constraint, in case CalcSize
                // returns something wider.
                result.Width = Math.Min(widthConstraint, result.Width);
                return result;
            }
            return Size.Empty;
        }
        #endregion //GetDescriptionSize
        #endregion //Private Methods

        #region Internal Methods

        internal MenuItemBaseUiaProviderStub AutomationProviderStub
		{
			get
			{
				// Use CreateUIAutomationStub so a derived class
				// can override and provide a derived UI automation provider.
				// 
				if ( null == this.uiaProviderStub )
					this.uiaProviderStub = this.CreateUIAutomationStub( );

				return this.uiaProviderStub;
			}
		}

		internal virtual MenuItemBase.MenuItemBaseUiaProviderStub CreateUIAutomationStub( )
		{
			return new MenuItemBase.MenuItemBaseUiaProviderStub( this );
		}

        internal virtual AccessibleRole AccessibleRole
		{
			get
			{
				return AccessibleRole.MenuItem;
			}
		}

		internal virtual AccessibleStates AccessibleState
		{
			get
			{
				AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

				if ( !this.Enabled )
					state |= System.Windows.Forms.AccessibleStates.Unavailable;
				else
					state |= System.Windows.Forms.AccessibleStates.Focusable;

				if ( this.IsCheckedAsVisible )
					state |= System.Windows.Forms.AccessibleStates.Checked;

				// Focused is reported only for the active item, and only when its popup is the
				// manager's current popup. This keeps stale popups from claiming focus.
				if ( this.MenuAgent != null &&
					this == this.MenuAgent.ActiveMenuItem &&
                    // Check if the popup on which the menu item was clicked is the one that's being
                    // accessed.
                    this.MenuAgent.PopupControl == this.MenuAgent.ToolbarsManager.CurrentPopupControl )
                {
					state |= System.Windows.Forms.AccessibleStates.Focused;
                }

				return state;
			}
		}

		/// <summary>
		/// Gets or sets the value of the menu item to accessibility clients.
		/// </summary>
		protected virtual string AccessibleValue
		{
			get { return null;  }
			set { }
		}

		/// <summary>
		/// Gets whether this UIElement allows resizing at all.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property returns false then the element will never display a resize affordance and cannot be resized by the end user.</p>
		/// </remarks>
		protected internal virtual bool AllowResize
		{
			get	{ return false; }
		}

		internal virtual Rectangle Bounds
		{
			get
			{
				UIElement element = this.UIElement;

				if ( null != element )
				{
					Control control = element.Control;

					// Bounds are empty until the owning control has a handle, because screen
					// conversion needs one.
					if ( null != control && control.IsHandleCreated )
						return control.RectangleToScreen( element.Rect );
				}

				return Rectangle.Empty;
			}
		}

		internal virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Inactive items always draw flat and borderless. Active items follow the manager
				// style, falling back to a 3D button.
				if ( !this.DrawAsActive )
					return UIElementButtonStyle.FlatBorderless;

				UltraToolbarsManager tbsManager = this.ToolbarsManager;
                
				if ( null != tbsManager )
				{
					switch ( tbsManager.StyleResolved )
					{
						case ToolbarStyle.Office2007:
							return UIElementButtonStyle.Office2007RibbonButton;
						case ToolbarStyle.WindowsVista:
							return UIElementButtonStyle.WindowsVistaButton;
						case ToolbarStyle.ScenicRibbon:
							return UIElementButtonStyle.ScenicRibbonButton;
						case ToolbarStyle.Office2010:
							return UIElementButtonStyle.Office2010Button;
						case ToolbarStyle.Office2013:
							return UIElementButtonStyle.Office2013Button;
					}
				}

				return UIElementButtonStyle.Button3D;
			}
		}

		internal Size CachedSize
		{
			get
			{
				// When the width constraint changes we need to recalculate
				// the size of menu items that have to take that into 
				// consideration (i.e. tools with captions).
                // Additionally we want to make sure the cached size gets flushed
				// when the overall toolbar version is changed since the tool
				// may have had its properties changed.
				int w = this.MenuAgent.GetWidthConstraint( this );

				// The cache is rebuilt when empty, when the width constraint differs from the
				// last one used, or when the manager's tool layout version moves on.
				if ( this.cachedSize.IsEmpty || w != this.lastWidthConstraint || this.lastLayoutVersion != this.ToolbarsManager.ToolLayoutVersion )
				{
					this.cachedSize	= this.Size;
					// The tool may adjust the freshly measured size before it is cached, so every
					// reader of CachedSize sees the adjusted value.
					if ( this.Tool != null )
						this.Tool.AdjustMenuItemSize( ref this.cachedSize );

					// The constraint used for this measurement is stored as the comparison point,
					// so any later change of constraint forces a remeasure.
					this.lastWidthConstraint	= w;
					this.lastLayoutVersion		= this.ToolbarsManager.ToolLayoutVersion;
				}

				return this.cachedSize; 
			}
		}

        internal virtual void ResetCachedSize()
        {
            this.cachedSize = System.Drawing.Size.Empty;
        }

        /// <summary>
		/// Gets whether the menu item could potentially be activated. Defaults to true.
		/// </summary>
		protected internal virtual bool CanActivate
		{
			get { return true;  }
		}

        /// <summary>
		/// Gets whether the menu item supports showing a tooltip when it is activated. Defaults to false.
		/// </summary>
		protected internal virtual bool CanDisplayToolTip
		{
			get { return false;  }
		}

		internal virtual string DefaultAction
		{
			get
			{
				if ( !this.Enabled )
					return null;

				if ( this.IsPopup )
					return this.IsOpen
						? Infragistics.Shared.SR.GetString("DefaultAction_Popup_Opened")
						: Infragistics.Shared.SR.GetString("DefaultAction_Popup_Closed");
				else
					return Infragistics.Shared.SR.GetString("DefaultAction_Item_On_Menu");
			}
		}

		/// <summary>
		/// Gets whether the menu item image should be displayed. Defaults to true.
		/// </summary>
		protected internal virtual bool DisplayImage
		{
			get { return true;  }
		}

		/// <summary>
		/// Gets whether the menu item text should be displayed. Defaults to true.
		/// </summary>
		protected internal virtual bool DisplayText
		{
			get { return true;  }
		}

		/// <summary>
		/// Gets whether the menu item should display any sort of border
		/// regardless of whether it is canActive or not. Defaults to false.
		/// </summary>
		protected internal virtual bool DrawAsActive
		{
			get { return false;  }
		}

		/// <summary>
		/// Gets whether the menu item should always display as 
		/// though it's in a pressed state. Defaults to false.
		/// </summary>
		protected internal virtual bool DrawAsPressed
		{
			get { return false;  }
		}

		/// <summary>
		/// Gets whether the menuitem should render it's checked state by keeping it pressed rather than displaying a checkmark.
		/// </summary>
		protected internal virtual bool DrawStateUsingCheckmark
		{
			get { return false; }
		}

		/// <summary>
		/// Gets additional space allocated for the drop down arrow at the end of the menuItem
		/// </summary>
		protected internal virtual DropDownArrowStyle DropDownArrowStyle
		{
			get 
			{ 
				return DropDownArrowStyle.None;
			}
		}

		internal virtual IKeyTipProvider DropDownKeyTipProvider
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the editor being hosted by the menu item.
		/// </summary>
		protected internal virtual Infragistics.Win.EmbeddableEditorBase Editor
		{
			get { return null; }
		}

		/// <summary>
		/// If the menu item is disabled this returns false otherwise true.
		/// </summary>
		protected internal virtual bool Enabled
		{
			get { return true;  }
		}

		internal virtual Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the preferred prefix style to use when drawing hotkey characters in this menu Item.
		/// </summary>
		protected internal virtual HotkeyPrefix HotkeyPrefix
		{
			get
			{
				ToolBase toolBase = this.Tool;
				if (toolBase != null)
					return toolBase.HotkeyPrefix;

				UltraToolbarsManager tbsMgr = this.ToolbarsManager;
				if (tbsMgr != null)
					return tbsMgr.HotkeyPrefix;

				// Used when the item has neither a tool nor a manager.
				return System.Drawing.Text.HotkeyPrefix.Show;
			}
		}

		/// <summary>
		/// Returns the image list used by the menu item. Returns null by default;
		/// derived classes can override this behavior.
		/// </summary>
		protected internal virtual System.Windows.Forms.ImageList ImageList
		{
			get { return null; }
		}

		protected internal virtual VAlign ImageVerticalAlignment
		{
			get { return VAlign.Middle; }
		}

		internal virtual bool IsActive
		{
			get { return this.DrawAsActive; }
		}

		/// <summary>
		/// Gets/sets whether menu is in edit mode. Only applies to items with editors embedded in them (StateEditorTool and ComboBoxTool).
		/// </summary>
		protected internal virtual bool IsBeingCustomized
		{
			get { return false; }
			set { }
		}

		/// <summary>
		/// Gets whether the item is currently checked. Only applies to tools that
		/// can be checked like ButtonTool.
		/// </summary>
		protected internal virtual bool IsCheckedAsVisible
		{
			get { return false; }
		}

		/// <summary>
		/// Checks if the menu item is enabled, displaying some text and if the
		/// specified char corresponds to a mnemonic in the text associated with menu item.
		/// </summary>
		/// <param name="charCode"></param>
		/// <returns></returns>
		protected internal virtual bool IsMnemonic( char charCode )
		{
			// Don't allow us to say we have a mnemonic when we don't
			// allow the ability to activate the item.
			if (this.Enabled == false || this.CanActivate == false || this.DisplayText == false)
				return false;

			return System.Windows.Forms.Control.IsMnemonic(charCode, this.Text);
		}

		/// <summary>
		/// Gets whether the popup is open or not so we can show it's pressed state.
		/// </summary>
		protected internal virtual bool IsOpen
		{
			get { return false;  }
		}

		/// <summary>
		/// Gets whether the menu Item has a popup.
		/// </summary>
		protected internal virtual bool IsPopup
		{
			get { return false;  }
		}

		/// <summary>
		/// Returns an indication as to whether the menu item should be positioned at the start of a group and have a separator drawn before it.
		/// </summary>
		/// <remarks>Depending on the menu item an indication based on the sharedprops or other properties will be returned.</remarks>
		protected internal virtual bool IsFirstInGroup
		{
			get 
			{ 
				// label headers are not the start of a group
				return this.IsLabelHeader == false;
			}
		}
        
		#region KeyboardShortcut

		internal virtual string KeyboardShortcut
		{
			get
			{
				if ( !this.Enabled )
					return null;

				string text = this.Text;
				// Text is dereferenced without a null check, so an override of Text must never
				// return null here.
				int ampIdx = text.IndexOf( '&' );

				if ( ampIdx < 0 )
					return null;

				// The loop stops two characters before the end, so an ampersand in the last or
				// second-to-last position is never looked at as a mnemonic marker. Each pass reads
				// the character after the ampersand. "&&" is skipped because '&' is not a letter
				// or digit, and the search resumes after the pair.
				for ( int i = ampIdx; i < text.Length - 2; i = ampIdx )
				{
					char ch = text[i + 1];

					if ( char.IsLetterOrDigit( ch ) )
						return new string( ch, 1 );

					// find the next occurrence of &
					ampIdx = text.IndexOf( '&', i + 2 );
					
					// IndexOf returns -1 when no more ampersands exist, which is not greater than
					// i, so this ends the loop. It also guards against the index failing to
					// advance.
					if ( ampIdx <= i )
						break;
				}

				return null;
			}
		}

		#endregion KeyboardShortcut 

		/// <summary>
		/// Gets the maximum size of the menu item.
		/// </summary>
		protected internal virtual Size MaximumSize
		{
			get 
			{ 
				Size maxSize = this.CachedSize;

				return maxSize;
			}
		}

		/// <summary>
		/// Gets the minimum size of the menu item.
		/// </summary>
		protected internal virtual Size MinimumSize
		{
			get 
			{ 
				Size minSize = this.CachedSize;

				return minSize;
			}
		}

		/// <summary>
		/// Gets the padding on the top and left of the menu item
		/// </summary>
		protected internal virtual Size Padding
		{
			get
			{
				return Size.Empty;
			}
		}
	    
		/// <summary>
		/// Gets the preferred minimum size of the menu item.
		/// </summary>
		protected internal virtual Size PreferredMinimumSize
		{
			get 
			{ 
				Size minSize = this.MinimumSize;

				return minSize;
			}
		}

		/// <summary>
		/// Gets the preferred size of the menu item.
		/// </summary>
		protected internal virtual Size PreferredSize
		{
			get 
			{ 
				Size size = this.CachedSize;

				return size;
			}
		}

        /// <summary>
        /// Returns a value indicating whether the associated tool is recently used.
        /// </summary>
        protected internal virtual bool RecentlyUsed
        {
            get
            {
                return true;
            }
        }
        /// <summary>
		/// Gets whether the menu item, usually a popup tool should be shown as partial(ie. wider than specified)
		/// </summary>
        internal virtual bool ResizeWhenPartial
		{
			get { return false;  }
		}

		/// <summary>
		/// Gets the text that's displayed in the shortcut column
		/// </summary>
		protected internal virtual string ShortcutText
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets whether the menu item should or can show partially when the menu associated with it is on a shrunked down tear off menu.
		/// </summary>
		internal virtual bool ShowPartially
		{
			get
			{
                switch (this.MenuAgent.ToolbarsManager.StyleResolved)
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
                        return true;
                    case ToolbarStyle.WindowsVista:
                    default:
                        return false;
                }
			}
		}

		/// <summary>
		/// The size of the menu item.
		/// </summary>
		protected internal virtual System.Drawing.Size Size
		{
			get
			{
				// Get this value once since 
				// it can be an expensive operation and will get used several 
				// times in this method.
				// 

				Size nonTextArea = this.GetNonTextAreaSize();

				int widthConstraint = this.MenuAgent.GetWidthConstraint( this );

				// The text gets whatever width remains after the image, padding, side strips and
				// check column. For example, a constraint of 300 with a non-text width of 60
				// leaves 240 for the text.
				Size textArea	= this.GetTextAreaSize( widthConstraint - nonTextArea.Width );

				// The height is the larger of the text-driven height (text plus top and bottom
				// padding and borders) and the image or check column height already in
				// nonTextArea.
				nonTextArea.Height = Math.Max( textArea.Height + 
					2 * MenuAgent.Metrics.MenuitemPaddingTopBottom + 
					2 * MenuAgent.Metrics.MenuItemBorderThickness,
					nonTextArea.Height );

				nonTextArea.Width += textArea.Width;
				// Touch mode may enlarge the size after measuring, so the final clamp below runs
				// after it. This keeps the result within the width constraint either way.
				nonTextArea = this.ToolbarsManager.AdjustSizeForTouchMode( nonTextArea, false );

				if (nonTextArea.Width > widthConstraint)
					nonTextArea.Width = widthConstraint;

				return nonTextArea;
			}
        }

		/// <summary>
		/// Gets the text to be displayed for the menu item.
		/// </summary>
		protected internal virtual string Text
		{
			get { return string.Empty;  }
		}

		protected internal virtual Size GetTextAreaSize( int widthConstraint )
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			

			this.ResolveAppearance( ref appearance, ref flags, this.DrawAsActive );

			Size textSize;

			if ( this.CanSetToolWidth )
			{
				textSize = this.Tool.CalculateLogicalSizeOfToolInstance();

				// if a width was specified, use it as a width constraint
				if( this.Tool.InstanceProps != null )
				{
					//Get the width with any value in the InstanceProps taken into account.
					textSize.Width = Tool.WidthResolved;

					// An explicit width on the instance or shared properties caps the constraint
					// at the resolved tool width. A width of 0 or less means none was set.
					if ( this.Tool.InstanceProps.Width > 0 || this.Tool.SharedProps.Width > 0 ) 
					{
						widthConstraint = Math.Min( widthConstraint, textSize.Width );
					}
				}
			}
			else
				textSize = this.GetTextSize( ref appearance );

			// add the size of the shortcut text
			Size shortcutSize = Size.Empty;

			string shortCutText = this.ShortcutText;

            // the shortcut text is not taken into account when an editor is embedded
            if (this.Editor == null && !ToolbarsManagerUtilities.IsNullOrEmpty(shortCutText))
				shortcutSize = this.MeasureString( ref appearance, null, shortCutText );

			if (shortcutSize.Width > 0)
				textSize.Width += MenuAgent.Metrics.MenuitemTextToShortcutPadding + shortcutSize.Width;

            // Keep the arrow area within the width constraint so the menu item
            // does not end up wider than the constraint imposed on it.
            //
			int modifiedWidthConstraint = widthConstraint - MenuAgent.Metrics.MenuitemArrowAreaWidth;
            textSize.Width = Math.Min( textSize.Width, modifiedWidthConstraint );

            // Support for word-wrapping instead of being clipped.
            //
            Size descriptionSize = this.GetDescriptionSize(modifiedWidthConstraint);

            // The padding above the description is added only when both text and description have
            // height. A lone text or lone description gets no gap.
            if (textSize.Height > 0 && descriptionSize.Height > 0)
                textSize.Height += MenuItemBase.PaddingAboveDescription;

            textSize.Height += descriptionSize.Height;
            // The item is as wide as the wider of the caption and the description.
            textSize.Width = Math.Max(textSize.Width, descriptionSize.Width);
            textSize.Width += MenuAgent.Metrics.MenuitemArrowAreaWidth;

			return textSize;
		}

		/// <summary>
		/// Returns the tool.
		/// </summary>
		protected internal virtual ToolBase Tool
		{
			get { return null; }
		}

        #endregion //Internal Methods

        #region Internal Methods

        #region AccessibilityObject

        internal AccessibleObject AccessibilityObject
		{
			get
			{
				if ( this.accessibleObject == null )
					this.accessibleObject = this.CreateAccessibilityInstance();

				return this.accessibleObject;
			}
		}
		#endregion //AccessibilityObject

        #region CanSetToolWidth

		internal virtual bool CanSetToolWidth
		{
			get
			{
				return null != this.Tool && this.Tool.CanSetToolWidth;
			}
		}
		#endregion //CanSetToolWidth

		internal virtual bool CloseAllMenusWhenClicked
		{
			get { return true; }
		}

		internal bool DrawAsButtonOnNavigationMenu
		{
			get { return this.Editor == null && !this.IsPopup; }
		}

        #region Index

        [ EditorBrowsable(EditorBrowsableState.Never) ]
		internal int Index
		{
			get
			{
				if ( this.ParentCollection != null )
				{
					// use the cached index if it is still valid,
					// otherwise use the IndexOf method
					if ( this.cachedIndex < 0 || 
						 this.cachedIndex >= this.ParentCollection.Count ||
						 this.ParentCollection[this.cachedIndex] != this )
						this.cachedIndex = this.ParentCollection.IndexOf(this);

					return this.cachedIndex;
				}

				return -1;
			}
		}

        #endregion //Index
        
        internal bool IsInEditMode
        {
            get
            {
                if ( null == this.ToolbarsManager )
                    return false;

                if ( null != this.Editor )
                {
                    // An item whose tool is not itself in edit mode reports false, even when the
                    // editor does.
                    if ( null != this.Tool && !this.Tool.IsToolInEditMode )
                        return false;

                    return this.Editor.IsInEditMode;
                }

                return false;
            }
            set
            {
                if (null == this.Editor || (null != this.Tool && !this.Tool.CanEnterEditMode))
                    return;

                if ( this.IsInEditMode != value )
                {
                    if ( value )
                    {
                        // Entering edit mode dereferences Tool, so this path needs an
                        // editor-hosting item with a tool.
                        this.Tool.EnterEditMode( EnterEditModeSource.Unspecified, false, true );
                    }
                    else
                    {
                        // Without a tool, edit mode is left on the editor directly.
                        if ( null != this.Tool )
                            this.Tool.ExitEditMode( false, true );
                        else
                            this.Editor.ExitEditMode( false, true );
                    }
                }
            }
        }

        internal bool IsFirstInGroupResolved
		{
			get
			{
				// the first item never starts a group
				if (this.Index == 0)
					return false;

                if (this.IsFirstInGroup == false)
                    return false;

				// only the first item in the group should draw the separator
				if (this.Index > 0)
				{
					MenuItemsCollection parentCollection = this.ParentCollection;

					if (parentCollection != null)
					{
						// see if the previous applicable menu item is first in the group - this prevents us 
						// from adding separators in groups when hiding menu items
						MenuItemBase previous = parentCollection.GetPreviousMenuItem(this, false, this.MenuAgent.HideNonRecentlyUsedItems, false);

						// if there is no previous item, the previous item is this item or it
						// doesn't support trailing separators then this item is not the first in the group
						if ( previous == null || previous == this || previous.SupportsTrailingSeparators == false )
							return false;
					}

				}

				return true;
			}
		}

		internal virtual bool IsLabelHeader
		{
			get { return false; }
		}

		#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get 
			{ 
				MenuItemsCollection parentCollection = this.ParentCollection; 
				
				if (parentCollection == null)
					return null;

				return parentCollection.MenuAgent;
			}
		}

		#endregion //MenuAgent

		#region ParentCollection

		internal MenuItemsCollection ParentCollection
		{
			get 
			{ 
				return this.PrimaryCollection as MenuItemsCollection; 
			}
		}

		#endregion //ParentCollection

        #region ToolbarsManager

        internal virtual UltraToolbarsManager ToolbarsManager
		{
			get 
			{ 
				if (this.MenuAgent == null)
					return null;

				return this.MenuAgent.ToolbarsManager; 
			}
		}

        #endregion //ToolbarsManager

        internal virtual bool SupportsTrailingSeparators
        {
            get
            {
                return ! this.IsLabelHeader;
            }
        }

        #region UIElement

        internal Infragistics.Win.UIElement UIElement
		{
			get
			{                
                // A disposed element is dropped, so callers receive null rather than a disposed
                // element.
                if(this.uiElement != null && this.uiElement.Disposed)
                {
                    this.uiElement = null;
                }
				return this.uiElement;
			}
		} 
		#endregion //UIElement

        #endregion //Internal Methods

        #region Protected/Internal Methods

        #region DropDown

        internal void DropDown(bool delay, bool closeIfAlreadyOpen, bool autocloseDropdown)
        {
            // if the item isn't in a collection just return
            if (this.ParentCollection == null)
                return;

            Win.UltraWinToolbars.PopupControlBase popup = this.MenuAgent.PopupControl;

            // The method does nothing if the popup is gone or disposing, or if the item has no
            // element or owning control. Dropping down then has no valid anchor.
            if (null == popup || popup.IsDisposed || popup.Disposing)
                return;

            // otherwise calculate the drop down location (which is the right side
            // of the button, level with the top of the button) and set the container's
            // location
            UIElement element = this.UIElement;

            if (element == null)
                return;

            Rectangle rectangle = element.Rect;

            if (this.ToolbarsManager.IsNonOffice2000Style == true)
            {
                // In non-Office2000 styles the drop-down anchors to the whole popup container's
                // width at this item's vertical position. It is inset by one pixel on each side so
                // the sub-menu overlaps the border.
                PopupMenuControlUIElement itemContainer = element.GetAncestor(typeof(PopupMenuControlUIElement)) as PopupMenuControlUIElement;

                if (itemContainer != null)
                {
                    rectangle = itemContainer.Rect;
                    rectangle.Y = element.Rect.Y;
                    rectangle.Inflate(-1, -1);
                }
            }

            Control owningControl = element.Control as Control;

            if (owningControl == null || owningControl.IsDisposed || owningControl.Disposing)
                return;

            Rectangle screenRect = owningControl.RectangleToScreen(rectangle);
            Rectangle exclusionRect = screenRect;
            bool rightAlign = this.ToolbarsManager.RightAlignedMenusResolved;

            Point point;

            // if the tool is nested in an application menu then don't use
            // the popup anchor point
            if (this.Tool != null && this.Tool.OwningApplicationMenuArea is ApplicationMenuLeftArea)
            {
                // Tools in the application menu's left area drop down at a fixed rectangle of the
                // ribbon's application menu instead of beside the item.
                point = owningControl.PointToScreen(this.ToolbarsManager.Ribbon.ApplicationMenu.LeftAreaOwnedMenuDropDownRect.Location);
            }
            else if (rightAlign)
            {
                point = new Point(
                     screenRect.Left,
                     screenRect.Top
                );

            }
            else
            {
                point = new Point(
                     screenRect.Right,
                     screenRect.Top
                );
            }

            // we want the menu dropped down under the tool
            this.DropDown(popup, point, exclusionRect, rightAlign
                ? Win.DropDownPosition.LeftOfExclusionRect
                : Win.DropDownPosition.RightOfExclusionRect, delay, closeIfAlreadyOpen, rightAlign, autocloseDropdown);
        }
        #endregion //DropDown

        #region GetKeyTipProviders

        internal virtual IKeyTipProvider[] GetKeyTipProviders()
        {
            return new IKeyTipProvider[0];
        }
        #endregion //GetKeyTipProviders

        #region GetMenuItemUIElement
        internal UIElement GetMenuItemUIElement(UIElement parentElement, UIElement previousElement)
        {
            // The element returned by the derived class is cached here, and UIElement reads it
            // back.
            this.uiElement = this.GetMenuUIElement(parentElement, previousElement);

            return this.uiElement;
        }
        #endregion GetMenuItemUIElement

        #region GetNonTextAreaSize

        internal Size GetNonTextAreaSize()
        {
            System.Drawing.Size rSize = new Size(0, 0);

            Size imageSize = this.MenuAgent.GetImageSize(this);
           

            rSize.Width = this.MenuAgent.Metrics.MenuitemTextPaddingLeft;

            bool isHeader = this.IsLabelHeader;

            if (!isHeader && this.MenuAgent.ShouldShowImages(this))
            {
                rSize.Width += imageSize.Width + MenuAgent.Metrics.MenuitemImagePaddingLeft + MenuAgent.Metrics.MenuitemImagePaddingRight;
            }
                // when no image is shown the image height is only reserved if touch metrics are enabled
            else if (!this.ToolbarsManager.TouchMetricsEnabledResolved)
                imageSize.Height = 0;

                // side strips
                // Add space allocated for the side strips.
                //
            if (this.MenuAgent.IsSideStripVisible)
                rSize.Width += this.MenuAgent.SideStripWidth;

            if (this.ToolbarsManager.IsNonOffice2000Style == true)
            {
                // add in 2 pixels for the padding after the image support (now that we
                // got rid of the check mark space)
                rSize.Width += 2;
            }
            else
            {
                UIElementBorderWidths widths = this.ToolbarsManager.CalculateBorderWidths(UIElementBorderStyle.Raised);

                rSize.Width += widths.Left + widths.Right;
            }

            Size checkBorderSize;

            // Don't always show the add/remove checkbox. Support for hiding this column.
            //
            if (!isHeader && this.MenuAgent.ShouldShowAddRemoveCheckColumn(this))
            {
                checkBorderSize = this.ToolbarsManager.CheckMarkElementSize;
                // The extra 2 pixels pad the check column beside the check mark element width.
                rSize.Width += checkBorderSize.Width + 2;
            }
            else
                checkBorderSize = new Size(0, 0);

            // The row height is the larger of the image height with padding and borders, and the
            // check box height.
            rSize.Height += Math.Max((imageSize.Height + 2 * MenuAgent.Metrics.MenuitemPaddingTopBottom +
                2 * MenuAgent.Metrics.MenuItemBorderThickness),
                checkBorderSize.Height);



            return rSize;

        }
        #endregion //GetNonTextAreaSize

        #region MeasureString

        // The ToolbarsManager.MeasureString performs the text elliding using a Graphics object for
        // measurements, which may differ from the Graphics object used by GDI+ for drawing (which
        // in the end results in part of the text to be cut off).
        //
        internal Size MeasureString(ref AppearanceData appearance, Font font, string stringToMeasure)
        {
            return this.ToolbarsManager.MeasureString(ref appearance, font, stringToMeasure, false, this.HotkeyPrefix);
        }
        #endregion //MeasureString

         #region ProcessEnterKey
        /// <summary>
        /// Determines how to handle an enter key press when a menu
		/// item has captures.
        /// </summary>
        /// <returns></returns>
        protected internal virtual bool ProcessEnterKey()
        {
			// Plain items and segmented drop-down buttons close the whole menu chain before the
			// click runs. A pure popup item stays open, so the click can show its sub-menu.
			if (this.IsPopup == false ||
				this.DropDownArrowStyle == Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented ||
				this.DropDownArrowStyle == Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton)
			{
				// deactivate as well as close all popups.
				//
				this.Deactivate();
				this.ToolbarsManager.PopupManager.CloseAllPopups(true);
			}

            this.OnClick();

            return true;
        }
        #endregion //ProcessEnterKey

        #region SetSizeInternal

        internal virtual void SetSizeInternal(Size newSize)
		{
			
			// The cache is cleared before the drop-down is recalculated, so the recalculation
			// measures afresh.
			this.cachedSize = Size.Empty;

            // Recalculate the menu size whenever the size of a menu item changes.
            // 
            this.MenuAgent.RecalculateDropdownSize(true);
		}
		#endregion //SetSizeInternal

		#region GetImageRect
		internal Rectangle GetImageRect( UIElement element )
		{
			if ( this.MenuAgent == null )
				return Rectangle.Empty;

			return this.MenuAgent.GetImageRect( element, this.DrawAsActive, this.ImageVerticalAlignment );
		} 
		#endregion //GetImageRect
        #endregion //Protected/Internal Methods

        #region Protected/Virtual Methods

        #region Activate

        /// <summary>
        /// Called whenever a tool is activated.
        /// </summary>
        protected internal virtual void Activate()
        {
            if (this.MenuAgent != null)
                this.MenuAgent.OnMenuItemActivated(this);

            Infragistics.Win.UIElement mainElement = this.UIElement;

            if (mainElement != null)
                mainElement.DirtyChildElements();


        }
        #endregion //Activate

        #region CalculateMinimumMenuItemRect

        
        internal virtual void CalculateMinimumMenuItemRect(ref Rectangle rectWork, int itemTop, ref AppearanceData appearanceData)
        {
            // Accomodate the Padding
            rectWork.X += Padding.Width;
            rectWork.Width -= (2 * Padding.Width);

            // CalculateMinimumMenuItemRect is used for determining the size where all the widths are the same.
            // This is what's used for calculating the size for the add/remove tools command. So we need to 
            // use MinimumSize instead of CachedSize to calculate the size.
            //
            rectWork.Y = itemTop;
            rectWork.Height = MinimumSize.Height + 2 * Padding.Height;
        }
        #endregion //CalculateMinimumMenuItemRect

        #region CalculateMenuItemRect

        /// <summary>
        /// Calculates the rectangle of the menu item from the Top edge of the menu, and its height.
        /// </summary>
        /// <param name="rectWork">Reference to the base rectangle</param>
        /// <param name="itemTop">Top of the menu item</param>
        /// <param name="appearanceData"></param>
        internal virtual void CalculateMenuItemRect(ref Rectangle rectWork, int itemTop, ref AppearanceData appearanceData)
        {
            //Accomodate the Padding
            rectWork.X += Padding.Width;
            rectWork.Width -= (2 * Padding.Width);

            rectWork.Y = itemTop;
            rectWork.Height = this.CachedSize.Height + 2 * Padding.Height;
        }
        #endregion //CalculateMenuItemRect

        #region CloseDropDown

        /// <summary>
        /// Closes the associated drop down menu if there is one.
        /// </summary>
        protected internal virtual void CloseDropDown(bool delay)
        {
            PopupToolBase popup = null;

            if (null != this.Tool)
                popup = this.Tool.PopupTool;

            if (popup != null && popup.IsMenuAgentCreated)
            {
                // A child popup with its own agent is asked to close it. An agent shared with this
                // item is left alone.
                if (this.MenuAgent != popup.MenuAgent)
                    popup.MenuAgent.CloseDropDown(delay);

                Infragistics.Win.UIElement element = this.UIElement;

                // make sure the child elements dirty regardless of 
                // if we ask the child menu to close in case the child
                // isn't visible and received the command but we were moved
                // or resized
                if ( element != null )
                    element.DirtyChildElements( true );
            }
        }
		#endregion //CloseDropDown

        #region CreateAccessibilityInstance

        /// <summary>
		/// Creates the accessibility object for the menu item.
		/// </summary>
		/// <returns>The accessibility object for the element</returns>
		protected internal virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new MenuItemAccessibleObject(this).AccessibleObject;
		}
		#endregion //CreateAccessibilityInstance

		#region Deactivate

		/// <summary>
		/// Called whenever an tool is deactivated.
		/// </summary>
		protected internal virtual void Deactivate()
		{
            if (this.MenuAgent != null)
                this.MenuAgent.OnMenuItemDeactivated(this);

            Infragistics.Win.UIElement mainElement = this.UIElement;

            if (mainElement != null)
            {
                // The transition starts before the children are dirtied, so it captures the old
                // visual state.
                if (this.MenuAgent != null && this.MenuAgent.AreTransitionsEnabled)
                {
                    mainElement.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings,
                            UIElementTransitionType.InternalStateChanged);
                }

                mainElement.DirtyChildElements();
            }
		}
        #endregion //Deactivate

        #region DisplayCustomizeContextMenu

        /// <summary>
        /// Shows the context menu for the customize dialog.
        /// </summary>
        /// <param name="location"></param>
        protected internal virtual void DisplayCustomizeContextMenu( Point location )
        {
        }
		#endregion //DisplayCustomizeContextMenu

		#region DisplayToolTip
		/// <summary>
		/// Displays a ToolTip if one has been defined.
		/// </summary>
		protected internal virtual void DisplayToolTip() { }
		#endregion //DisplayToolTip

		#region DoDefaultAction

		/// <summary>
		/// Performs the default action as indicated via the DefaultAction propert.
		/// </summary>
		internal virtual void DoDefaultAction()
		{
			if ( !this.Enabled )
				return;

			this.OnClick( );
		}
		#endregion //DoDefaultAction

		#region GetContext

		/// <summary>
		/// Returns the particular tool instance associated with the specified Context.
		/// </summary>
		/// <param name="type"></param>
		/// <returns>null if the context doesn't match, the associated tool otherwise</returns>
		protected internal virtual object GetContext( System.Type type )
		{
            ToolBase toolBase = this.Tool;

            if ( type != null && toolBase != null && type.IsAssignableFrom( toolBase.GetType( ) ) )
                return toolBase;

            return null;
        }
		#endregion //GetContext

		#region GetMenuUIElementType
        /// <summary>
        /// Returns the type of the UIElement to be dispensed based on the context.
        /// </summary>
        /// <returns>Returns the type of the uielement</returns>
        protected internal abstract System.Type GetMenuUIElementType();
        #endregion //GetMenuUIElementType

        #region HideToolTip
        /// <summary>
		/// Hides the tooltip if one is being displayed for the
		/// tool.
		/// </summary>
		protected internal virtual void HideToolTip() { }

        #endregion //HideToolTip

		#region OnClick

		/// <summary>
		/// Called by the container control in response to the left mouse button being pressed
		/// or enter key being pressed if this element currently has the input focus.
		/// </summary>
		protected internal virtual void OnClick() { }
		#endregion //OnClick

        #region GetRequiredHeight
        // Calculates the required height of a particular menu item
        internal virtual int GetRequiredHeight(int itemWidth)
		{
			return this.CachedSize.Height;
		}
		#endregion //GetRequiredHeight

        #region GetTextSize

        protected internal virtual Size GetTextSize()
        {
			return Size.Empty;
        }
		#endregion //GetTextSize

        #region GetTextSize
        /// <summary>
        /// Returns the size that is required to draw the text.
        /// </summary>
        /// <returns></returns>
        protected internal virtual Size GetTextSize( ref AppearanceData appearance )
		{
			return Size.Empty;
		}
		#endregion //GetTextSize

		#region IncrementClickCount
		/// <summary>
		/// Increments the InstancePropertyChangedCount of the Tool.
		/// </summary>
		protected internal virtual int IncrementClickCount() 
		{ 
			return 0; 
		}
		#endregion //IncrementClickCount

		#region OnMnemonicPressed

        protected internal virtual void OnMnemonicPressed()
		{
            this.OnClick();
        }
		#endregion //OnMnemonicPressed

		#region RepositionDropDown

		/// <summary>
		/// Repositions the currently opened drop down menu.
		/// </summary>
		/// <param name="newLocation">In screen coordinates.</param>
		/// <param name="newExclusionRect">In screen coordinates.</param>
		protected internal virtual void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
		{
			if (this.IsPopup == false || this.IsOpen == false)
				return;

            PopupToolBase popupTool = null;

            if (null != this.Tool)
                popupTool = this.Tool.PopupTool;

			if (popupTool != null)
				popupTool.RepositionDropDown(newLocation, newExclusionRect);
		}
        #endregion //RepositionDropDown

        #region Notification Badge Support

        /// <summary>
        /// Returns the owner of the notification badge settings for the menu item.
        /// </summary>
        protected virtual INotificationBadgeSettingsOwner GetMenuItemNotificationBadgeOwner()
        {
            return this.Tool;
        }

        /// <summary>
        /// Returns the notification badge text for the menu item.
        /// </summary>
        protected virtual string GetMenuItemNotificationBadgeText()
        {
            if (this.Tool == null)
                return null;

            return ((INotificationBadgeProvider)this.Tool).NotificationBadgeText;
        }

        /// <summary>
        /// Returns the resolved notification badge settings for the menu item.
        /// </summary>
        protected virtual NotificationBadgeSettingsResolved GetMenuItemNotificationBadgeSettingsResolved()
        {
            if (this.Tool != null)
                return ((INotificationBadgeProvider)this.Tool).NotificationBadgeSettingsResolved;

            return null;
        }

        #endregion //Notification Badge Support

        #endregion	// Protected Methods

        #region Private Methods
        #endregion //Private Methods

        #endregion //Methods

    
		#region From IProcessMnemonic


        #region IProcessMnemonic.IsActive

        bool IProcessMnemonic.IsActive
        {
            get
            {
                MenuAgentBase agent = this.MenuAgent;

                if (agent == null)
                    return false;

                return agent.ActiveMenuItem == this;
            }
        }
        #endregion //IProcessMnemonic.IsActive

        #region IProcessMnemonic.Activate

        bool IProcessMnemonic.Activate()
        {
            MenuAgentBase menuAgent = this.MenuAgent;

            if (menuAgent == null)
                return false;

            // A different active item is deactivated first, so only one item is active at a time.
            // The return value confirms that the agent really accepted the activation.
            if (menuAgent.ActiveMenuItem != this)
            {
                if (menuAgent.ActiveMenuItem != null)
                    menuAgent.ActiveMenuItem.Deactivate();

                this.Activate();
            }                


            return menuAgent.ActiveMenuItem == this;

            
        }
        #endregion //IProcessMnemonic.Activate

        #region IProcessMnemonic.ProcessMnemonic

        bool IProcessMnemonic.ProcessMnemonic()
        {
            MenuAgentBase menuAgent = this.MenuAgent;

            if (menuAgent == null)
                return false;

            // A mnemonic runs the Enter-key behaviour only after activation succeeds.
            if (!((IProcessMnemonic)this).Activate())
                return false;

            return this.ProcessEnterKey();
        }
        #endregion //IProcessMnemonic.ProcessMnemonic

        #endregion //From IProcessMnemonic

        #region From INotificationBadgeProvider

        /// <summary>
        /// Returns the bounds of the notification badge.
        /// </summary>
        public Rectangle GetNotificationBadgeBounds()
        {
            return this.NotificationBadgeBounds();
        }

        /// <summary>
        /// Returns the owner of the notification badge settings.
        /// </summary>
        public INotificationBadgeSettingsOwner NotificationBadgeOwner
        {
            get { return this.GetMenuItemNotificationBadgeOwner(); }
        }

        /// <summary>
        /// Returns the resolved notification badge settings.
        /// </summary>
        public NotificationBadgeSettingsResolved NotificationBadgeSettingsResolved
        {
            get { return this.GetMenuItemNotificationBadgeSettingsResolved(); }
        }

        /// <summary>
        /// Returns the notification badge text.
        /// </summary>
        public string NotificationBadgeText
        {
            get { return this.GetMenuItemNotificationBadgeText(); }
        }

        /// <summary>
        /// Returns the component role of the owning toolbars manager.
        /// </summary>
        public ComponentRole ComponentRole
        {
            get { return StyleUtils.GetComponentRole(this.ToolbarsManager); }
        }

        #endregion //From INotificationBadgeProvider

        #region MenuItemAccessibleObject Class

        internal class MenuItemAccessibleObject : AccessibleObjectWrapper
        {

			#region Private Variables

			private MenuItemBase menuItem;
            #endregion //Private Variables

            #region Constructor
          
            public MenuItemAccessibleObject(MenuItemBase menuItem)
            {
                this.menuItem = menuItem;
            }

            #endregion //Constructor

            #region Base Class Overrides

            #region Bounds

            public override Rectangle Bounds
            {
                get 
                {
					return this.menuItem.Bounds;
                }
            }
            #endregion //Bounds
            #region DefaultAction

            public override string DefaultAction
            {
                get
                {
                    return this.menuItem.DefaultAction;
                }
            }
            #endregion //DefaultAction

            #region Description

            [ SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors" ) ]
            public override string Description
            {
                get 
                { 
                    // Prevent lazy initializaton of appearances in this property getter
                    return null;
                }
            }
            #endregion //Description
            #region DoDefaultAction

            public override void DoDefaultAction()
            {
                this.menuItem.DoDefaultAction();

            }
            #endregion //DoDefaultAction
            #region GetChild

            public override AccessibleObject GetChild(int index)
            {
                return null;
            }
            #endregion //GetChild

            #region GetChildCount

            public override int GetChildCount()
            {
                return 0;
            }
            #endregion //GetChildCount

            #region GetFocused

            public override AccessibleObject GetFocused()
            {
                return null;
            }
            #endregion //GetFocused

            #region GetMarshallingControl

            /// <summary>
            /// Returns the associated control to be used as the main thread/marshalling object.
            /// </summary>
            /// <returns>Control</returns>
            protected override Control GetMarshallingControl()
            {
                if (this.menuItem.ToolbarsManager == null)
                    return null;

                return this.menuItem.ToolbarsManager.DockWithinContainer;
            }
            #endregion //GetMarshallingControl

            #region GetSelected

            public override AccessibleObject GetSelected()
            {
                return null;
            }
            #endregion //GetSelected

            #region HitTest

            public override AccessibleObject HitTest(int x, int y)
            {
                return base.HitTest(x, y);
            }
            #endregion //HitTest

            #region KeyboardShortcut

            public override string KeyboardShortcut
            {
                get 
                { 
                    return this.menuItem.KeyboardShortcut; 
                }
            }
            #endregion //KeyboardShortcut
            #region Name

            [ SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors" ) ]
            public override string Name
            {
                get
                {
                    string name = base.Name;
                    
                    if (name != null && name.Length > 0)
                        return name;

                    // Need to remove '&' (ampersand) from Name
                    //
                    return Infragistics.Win.Utilities.StripMnemonics(this.menuItem.Text);
                }
                set
                {
                    base.Name = value;
                }


            }
            #endregion //Name

            #region Navigate

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                return null;
            }
            #endregion //Navigate
            #region Parent

            public override AccessibleObject Parent
            {
                get 
                {
                    // return the accessibility object of the popup tool that owns the menu
					MenuAgentBase menuAgent = this.menuItem.MenuAgent;
					if ( null != menuAgent )
					{
						// The accessible parent is the popup tool that owns this menu. It is null
						// when the item is detached.
						PopupToolBase popupTool = menuAgent.PopupTool;
						if ( null != popupTool )
							return popupTool.AccessibilityObject;
					}

					return null;
                }
            }
            #endregion //Parent

            #region Role

            public override AccessibleRole Role
            {
                get
                {
					return this.menuItem.AccessibleRole;
                }
            }
            #endregion //Role
            #region Select

            public override void Select(AccessibleSelection flags)
            {
            }
            #endregion //Select
            #region State
            public override AccessibleStates State
            {
                get
                {
                    return this.menuItem.AccessibleState;
                }
            }
            #endregion //State
            #region Value

            public override string Value
            {
                get
                {
                    return this.menuItem.AccessibleValue;
                }
                set
                {
                    this.menuItem.AccessibleValue = value;
                }
            }
            #endregion //Value
            #endregion //Base Class Overrides
        }
        #endregion //MenuItemAccessibleObject Class

        #region MenuItemBaseUiaProviderStub Class

        internal class MenuItemBaseUiaProviderStub : FragmentUIAProviderStub, 
            IInvokeProvider, IScrollItemProvider, IAutomationProviderFromPoint
		{
			internal MenuItemBaseUiaProviderStub( MenuItemBase menuItem ) : base( menuItem )
			{
			}


			#region Base Class Overrides



			#region CreateAutomationId
			protected override string CreateAutomationId()
			{
				// returns the key and the index of the menu item
				return string.Format("Menu Item : {0} - Index : {1} ", this.MenuItem.Key, this.Index);
			}
			#endregion //CreateAutomationId

			#region GetAcceleratorKey

			protected override string GetAcceleratorKey()
			{
				return this.MenuItem.KeyboardShortcut;
			}

			#endregion //GetAcceleratorKey

			#region GetBoundingRectangle
			public override Rectangle GetBoundingRectangle()
			{
                UIElement mainelement = this.UIElement;

                // Converts the element rectangle to screen coordinates via its control, as UI
                // Automation expects.
                if (mainelement != null)
                    return mainelement.Control.RectangleToScreen(mainelement.Rect);

				return Rectangle.Empty;
			}
			#endregion //GetBoundingRectangle

			#region GetControlType
			public override ControlType GetControlType()
			{
				Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorStub =
						this.EditorUIAProviderStub;

				if (editorStub != null)
					return editorStub.GetControlType();

				// list tool menu items are exposed as list items
				if ( this.MenuItem is ListToolMenuItem )
					return ControlType.ListItem;


				return ControlType.MenuItem;
			}
			#endregion //GetControlType

			#region GetDefaultName

			protected internal override string GetDefaultName()
			{
				MenuItemBase m = this.MenuItem;
				string text = m.Text;

				if (string.IsNullOrEmpty(text))
				{
					ToolBase tool = m.Tool;

					// Assumes a tool exists when the item has no text. Without one this
					// dereferences null.
					text = tool.CaptionResolved;

					if (string.IsNullOrEmpty(text))
						text = tool.ToolTipTextResolved;
				}


				return text;

			}
			#endregion //GetDefaultName

			#region GetFragmentRoot
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				IRawElementProviderFragment parent = this.GetParent();
                return parent != null ? parent.FragmentRoot : null;
					
			}
			#endregion //GetFragmentRoot

			#region GetIsEnabled
			protected override bool GetIsEnabled()
			{
				return this.MenuItem.Enabled;
			}
			#endregion //GetIsEnabled

			#region GetIsPassword
			public override bool GetIsPassword()
			{
				return this.EditorUIAProviderStub != null && 
					this.EditorUIAProviderStub.GetIsPassword();
			}
			#endregion //GetIsPassword

			#region GetIsKeyboardFocusable
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}
			#endregion //GetIsKeyboardFocusable

        
			#region GetIsOffscreen
			protected override bool GetIsOffscreen(out bool isOffScreen)
			{
				// if we don't have an element then consider this offscreen
				isOffScreen = this.UIElement == null;

				// Returning true marks the offscreen value as determined. It is offscreen exactly
				// when no element is laid out.
				return true;
			}
			#endregion //GetIsOffscreen

			#region GetMarshallingControl
			protected override Control GetMarshallingControl()
			{
				return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
			}
			#endregion //GetMarshallingControl

			#region GetOrderedChildStubList
			protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
			{
				// The list holds the editor stub, which is null for items with no editor.
				return new List<FragmentUIAProviderStub>(
					new FragmentUIAProviderStub[] { this.EditorUIAProviderStub } );
			}
			#endregion //GetOrderedChildStubList


			#region GetParent
			public override IRawElementProviderFragment GetParent()
			{
				IProvideUIAutomation provider = this.MenuItem.ParentCollection;
				
				return provider != null ? provider.UIAutomationProvider : null;

			}
			#endregion //GetParent

			#endregion //Base Class Overrides


			#region Public Methods

			#region EditorUIAutomationStub

			public Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorUIAProviderStub
			{
				get
				{
					
					if (this.editorUIAProviderStub == null)
					{
						EmbeddableEditorBase editor		= this.MenuItem.Editor;						
					
						if (editor != null)		
						{
							IRawElementProviderFragmentRoot root = this.GetFragmentRoot();

							FragmentRootUIAProviderStub rootStub = Infragistics.Win.UIAutomation.Utilities.GetStub(root) as FragmentRootUIAProviderStub;
							UltraToolbarsManager toolbarsManager = this.MenuItem.ToolbarsManager;

							editorUIAProviderStub = editor.CreateUIAutomationProvider(this, rootStub, toolbarsManager.EmbeddableEditorOwner, this);
						}
					}

					return this.editorUIAProviderStub;
				}

			} 
			#endregion //EditorUIAutomationStub

			#region Index
			internal int Index
			{
				get
				{
					return this.MenuItem.Index;
				}
			} 
			#endregion //Index
			#region MenuItem
			internal MenuItemBase MenuItem
			{
				get { return this.Context as MenuItemBase; }
			} 
			#endregion //MenuItem
			#region UIElement
			internal UIElement UIElement
			{
				get
				{
					return this.MenuItem.UIElement;
				}
			} 
			#endregion //UIElement

			#endregion //Public Methods


			#region Private Methods
			
			#region GetProviderFromPoint

			internal virtual IRawElementProviderFragment GetProviderFromPoint(Point clientPoint)
			{
				// The editor handles hit-testing when one is hosted. Otherwise the element under
				// the point is mapped, which is null by default.
				if (this.EditorUIAProviderStub != null)
					return this.editorUIAProviderStub.ElementProviderFromPoint(clientPoint);

				// get the main menu item element
				UIElement elem = this.UIElement;

				if (elem == null)
					return null;

				// get the element beneath the point. note: We need to pass this through the context
				// in case the shortcut element is nested inside it
				UIElement elementUnderPoint = elem.ElementFromPoint(clientPoint);

				if (elementUnderPoint != null)
					return this.GetProviderFromUIElement(elementUnderPoint);

				return null;
			} 
			#endregion //GetProviderFromPoint

			#region GetProviderFromUIElement

			internal virtual IRawElementProviderFragment GetProviderFromUIElement(Infragistics.Win.UIElement elementUnderPoint)
			{
				// nothing to retrieve by default - the row or shortcut returns the appropriate element
				return null;
			} 
			#endregion //GetProviderFromUIElement
			#endregion //Private Methods

			#region Private Varibles
			private Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorUIAProviderStub;
			#endregion //Private Varibles

			#region IAutomationProviderFromPoint

			// needed by the UIA framework to get the provider (if one exists)
			// at the specified point
			IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(Point clientPoint)
			{
				return GetProviderFromPoint(clientPoint);
			}

			#endregion //IAutomationProviderFromPoint

			#region IInvokeProvider

			void IInvokeProvider.Invoke()
			{
				this.MenuItem.DoDefaultAction();
			} 

			#endregion //IInvokeProvider

			#region IScrollItemProvider

			void IScrollItemProvider.ScrollIntoView()
			{
				MenuItemBase menuItem = this.MenuItem;
				ToolBase tool = menuItem.Tool;

				// Backstage tools are scrolled within the backstage view. Other items are made
				// visible by activating them in their menu.
				if (tool != null && tool.IsOnBackStage)
				{
					BackStageViewControl control = 
						menuItem.ToolbarsManager.Ribbon.ApplicationMenu2010.BackStageMenuAgent.PopupControl as BackStageViewControl;

					if (control != null)
						control.BringIntoView(tool);
				}
				else
				{
					menuItem.MenuAgent.ActivateMenuItem(menuItem);
				}
			} 
			#endregion //IScrollItemProvider
		}
		#endregion //MenuItemBaseUiaProviderStub Class
    }

	#endregion //MenuItemBase Class
}
